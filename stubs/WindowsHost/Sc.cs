// Stand-in for sc.exe, the service control manager's command line, on ServiceStore:
// sc.exe create NAME binPath= PATH, and sc.exe delete NAME; prints what sc.exe prints. Run
// through stubs/bin/sc.exe. Not part of the product.
using System;
using System.Collections.Generic;

namespace WindowsHost
{
    public static class Sc
    {
        public static int Main(string[] args)
        {
            // Only this four-argument form of create is accepted. Real sc.exe also takes options
            // after the path, such as start= and DisplayName=, but here any extra argument sends
            // the call to the usage text.
            if (args.Length == 4 && args[0].Equals("create", StringComparison.OrdinalIgnoreCase) && args[2].Equals("binPath=", StringComparison.OrdinalIgnoreCase))
            {
                return Create(args[1], args[3]);
            }

            if (args.Length == 2 && args[0].Equals("delete", StringComparison.OrdinalIgnoreCase))
            {
                return Delete(args[1]);
            }

            Console.WriteLine("USAGE:");
            Console.WriteLine("        sc.exe create [service name] binPath= <BinaryPathName to the .exe file>");
            Console.WriteLine("        sc.exe delete [service name]");
            return 1;
        }

        private static int Create(string name, string binPath)
        {
            var existing = ServiceStore.Find(name);
            if (existing != null)
            {
                return Fail("CreateService", existing.ContainsKey("DeletePending") ? 1072 : 1073, existing.ContainsKey("DeletePending") ? "The specified service has been marked for deletion." : "The specified service already exists.");
            }

            if (name.Length == 0 || name.Length > 256 || name.Contains("/") || name.Contains("\\"))
            {
                return Fail("CreateService", 123, "The filename, directory name, or volume label syntax is incorrect.");
            }

            ServiceStore.Save(new Dictionary<string, string>
            {
                { "Name", name },
                { "DisplayName", name },
                { "PathName", binPath },
                { "StartMode", "Manual" },
                { "StartName", "LocalSystem" }
            });
            Console.WriteLine("[SC] CreateService SUCCESS");
            return 0;
        }

        /// <summary>
        /// A running service is only marked for deletion; it goes when its process ends.
        /// </summary>
        private static int Delete(string name)
        {
            var service = ServiceStore.Find(name);
            if (service == null)
            {
                return Fail("OpenService", 1060, "The specified service does not exist as an installed service.");
            }

            if (service.ContainsKey("DeletePending"))
            {
                return Fail("DeleteService", 1072, "The specified service has been marked for deletion.");
            }

            if (ServiceStore.GetProcessId(service["Name"]) != 0)
            {
                service["DeletePending"] = "True";
                ServiceStore.Save(service);
            }
            else
            {
                ServiceStore.Delete(service["Name"]);
            }

            Console.WriteLine("[SC] DeleteService SUCCESS");
            return 0;
        }

        private static int Fail(string function, int error, string message)
        {
            Console.WriteLine("[SC] " + function + " FAILED " + error + ":");
            Console.WriteLine();
            Console.WriteLine(message);
            Console.WriteLine();
            return 1;
        }
    }
}
