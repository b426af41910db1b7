// Stand-in for the Windows service control manager's database: one record file per installed
// service in a folder shared by sc.exe (Sc.cs), ServiceController and WMI. The folder is
// $WINDOWS_SERVICES_DIR, or windows-services under the temp folder. A running service is a
// mono-service process whose pid is written in the service's lock file in that folder. Not part of
// the product.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace WindowsHost
{
    public static class ServiceStore
    {
        private const int SIGTERM = 15;

        public static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("WINDOWS_SERVICES_DIR");
                return string.IsNullOrWhiteSpace(folder) ? Path.Combine(Path.GetTempPath(), "windows-services") : folder;
            }
        }

        /// <summary>
        /// Every installed service, as the Win32_Service properties Name, DisplayName, PathName,
        /// StartMode and StartName. A service marked for deletion is dropped once its process has
        /// ended, as the service control manager does.
        /// </summary>
        public static List<Dictionary<string, string>> GetAll()
        {
            var services = new List<Dictionary<string, string>>();
            if (!Directory.Exists(Folder))
            {
                return services;
            }

            foreach (var file in Directory.GetFiles(Folder, "*.service").OrderBy(item => item, StringComparer.Ordinal))
            {
                var service = File.ReadAllLines(file)
                    .Where(line => line.Contains("="))
                    .ToDictionary(line => line.Substring(0, line.IndexOf('=')), line => line.Substring(line.IndexOf('=') + 1));

                if (service.ContainsKey("DeletePending") && GetProcessId(service["Name"]) == 0)
                {
                    Delete(service["Name"]);
                    continue;
                }

                services.Add(service);
            }

            return services;
        }

        /// <summary>
        /// Service names are compared without regard to case, as Windows does. Null when the
        /// service is not installed.
        /// </summary>
        public static Dictionary<string, string> Find(string name)
        {
            return GetAll().FirstOrDefault(item => string.Equals(item["Name"], name, StringComparison.OrdinalIgnoreCase));
        }

        public static void Save(Dictionary<string, string> service)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllLines(GetPath(service["Name"], ".service"), service.Select(item => item.Key + "=" + item.Value));
        }

        public static void Delete(string name)
        {
            File.Delete(GetPath(name, ".service"));
            File.Delete(GetPath(name, ".lock"));
        }

        /// <summary>
        /// The pid that mono-service wrote into the service's lock file, while that process still
        /// runs mono-service; otherwise 0.
        /// </summary>
        public static int GetProcessId(string name)
        {
            int pid;
            var lockPath = GetPath(name, ".lock");
            if (!File.Exists(lockPath) || !int.TryParse(File.ReadAllText(lockPath).Trim(), out pid))
            {
                return 0;
            }

            var commandLine = "/proc/" + pid + "/cmdline";
            return File.Exists(commandLine) && File.ReadAllText(commandLine).Contains("mono-service") ? pid : 0;
        }

        /// <summary>
        /// mono-service takes SIGTERM only once the service's OnStart has returned, so a process
        /// that catches it has finished starting.
        /// </summary>
        public static bool IsStarted(int pid)
        {
            var line = File.ReadAllLines("/proc/" + pid + "/status").FirstOrDefault(item => item.StartsWith("SigCgt:"));
            return line != null && (Convert.ToUInt64(line.Substring(7).Trim(), 16) & (1UL << (SIGTERM - 1))) != 0;
        }

        /// <summary>
        /// Runs mono-service on the service's PathName, in the folder of that file, with the lock
        /// file of this store. mono-service's script splits its arguments at spaces, so neither
        /// path may hold one.
        /// </summary>
        public static void Start(string name)
        {
            var service = Find(name);
            var lockPath = GetPath(name, ".lock");
            // A lock file left by a service process that ended without stopping (Environment.Exit)
            // would keep mono-service from starting.
            File.Delete(lockPath);

            var startInfo = new ProcessStartInfo("mono-service", string.Format("-l:{0} -d:{1} {2}", lockPath, Path.GetDirectoryName(service["PathName"]), service["PathName"]));
            startInfo.UseShellExecute = false;
            using (var process = Process.Start(startInfo))
            {
                process.WaitForExit();
            }

            // The script returns at once and mono-service goes on in the background; like the
            // service control manager, return once the service's process is there.
            var end = DateTime.UtcNow.AddSeconds(30);
            while (!File.Exists(lockPath))
            {
                if (DateTime.UtcNow > end)
                {
                    throw new InvalidOperationException("The service did not respond to the start or control request in a timely fashion.");
                }

                Thread.Sleep(100);
            }
        }

        public static void Stop(int pid)
        {
            if (kill(pid, SIGTERM) != 0)
            {
                throw new InvalidOperationException("Could not signal service process " + pid + ", errno " + Marshal.GetLastWin32Error());
            }
        }

        private static string GetPath(string name, string extension)
        {
            // Service names do not differ by case alone; escaping keeps any name a single file
            // name.
            return Path.Combine(Folder, Uri.EscapeDataString(name.ToLowerInvariant()) + extension);
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int kill(int pid, int sig);
    }
}
