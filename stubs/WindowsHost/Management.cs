// Stand-in for WMI's Win32_Service class (System.Management), which Mono does not implement:
// the instances are the records of ServiceStore. Answers the query by Name or DisplayName, and the
// methods ChangeStartMode and Change (the logon account; the password is taken but not kept, as
// nothing here runs the service under another account), which refuse a service marked for
// deletion as Windows does. Only the members the tool calls. Not part of the product.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using WindowsHost;

namespace System.Management
{
    public class ManagementBaseObject : IDisposable
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string propertyName]
        {
            get
            {
                if (!properties.ContainsKey(propertyName))
                {
                    throw new ArgumentException("Not found: " + propertyName);
                }

                return properties[propertyName];
            }
            set { properties[propertyName] = value; }
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        // WMI takes the start mode "Automatic" and reports it as "Auto".
        private static readonly Dictionary<string, string> StartModes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Automatic", "Auto" }, { "Manual", "Manual" }, { "Disabled", "Disabled" }
        };

        private readonly string name;

        /// <summary>
        /// path is the object path Win32_Service.Name='NAME' (quotes and backslashes in NAME
        /// escaped with a backslash).
        /// </summary>
        public ManagementObject(string path)
        {
            var match = Regex.Match(path, @"^Win32_Service\.Name=(['""])((?:\\.|(?!\1).)*)\1$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                throw new ArgumentException("Invalid object path: " + path);
            }

            name = Regex.Replace(match.Groups[2].Value, @"\\(.)", "$1");
        }

        public ManagementObject(ManagementPath path) : this(path.Path)
        {
        }

        internal ManagementObject(Dictionary<string, string> service)
        {
            name = service["Name"];
            foreach (var property in service.Where(item => item.Key != "DeletePending"))
            {
                this[property.Key] = property.Value;
            }
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            if (methodName != "ChangeStartMode")
            {
                throw new ArgumentException("Not found: " + methodName);
            }

            var inParameters = new ManagementBaseObject();
            inParameters["StartMode"] = null;
            return inParameters;
        }

        /// <summary>
        /// ChangeStartMode; its ReturnValue is 0 on success, 21 for an unknown start mode, 16 for a
        /// service marked for deletion.
        /// </summary>
        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            var service = GetService();
            var outParameters = new ManagementBaseObject();
            var startMode = inParameters["StartMode"] as string;
            if (methodName != "ChangeStartMode" || startMode == null || !StartModes.ContainsKey(startMode))
            {
                outParameters["ReturnValue"] = 21u;
                return outParameters;
            }

            if (service.ContainsKey("DeletePending"))
            {
                outParameters["ReturnValue"] = 16u;
                return outParameters;
            }

            service["StartMode"] = StartModes[startMode];
            ServiceStore.Save(service);
            outParameters["ReturnValue"] = 0u;
            return outParameters;
        }

        /// <summary>
        /// Change, with Win32_Service.Change's eleven arguments in their order; only StartName
        /// (the seventh) is taken, and a null leaves it unchanged. Returns 0, or 16 for a service
        /// marked for deletion.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            var service = GetService();
            if (methodName != "Change" || args.Length != 11)
            {
                throw new ArgumentException("Invalid method or parameters: " + methodName);
            }

            if (service.ContainsKey("DeletePending"))
            {
                return 16u;
            }

            if (args[6] != null)
            {
                service["StartName"] = (string)args[6];
                ServiceStore.Save(service);
            }

            return 0u;
        }

        private Dictionary<string, string> GetService()
        {
            var service = ServiceStore.Find(name);
            if (service == null)
            {
                throw new InvalidOperationException("Not found: Win32_Service.Name='" + name + "'");
            }

            return service;
        }
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class InvokeMethodOptions
    {
    }

    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(string queryString)
        {
            this.queryString = queryString;
        }

        /// <summary>
        /// Answers Select * from Win32_Service where Name="NAME" or DisplayName="NAME" (quotes and
        /// backslashes in NAME escaped with a backslash); WQL compares strings without regard to
        /// case.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            var match = Regex.Match(queryString, @"^\s*select\s+\*\s+from\s+Win32_Service\s+where\s+(Name|DisplayName)\s*=\s*(['""])((?:\\.|(?!\2).)*)\2\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                throw new ArgumentException("Invalid query: " + queryString);
            }

            var value = Regex.Replace(match.Groups[3].Value, @"\\(.)", "$1");
            return new ManagementObjectCollection(ServiceStore.GetAll()
                .Where(item => string.Equals(item[match.Groups[1].Value], value, StringComparison.OrdinalIgnoreCase))
                .Select(item => new ManagementObject(item))
                .ToList());
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }
}
