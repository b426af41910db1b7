// Stand-in for System.ServiceProcess's ServiceController, which Mono does not implement: the
// services are those of ServiceStore; Start runs the service's program under mono-service, Stop
// sends it SIGTERM (mono-service then calls its OnStop), Status follows that process. Only the
// members the tool calls. Not part of the product.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using WindowsHost;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4
    }

    public class ServiceController : IDisposable
    {
        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        /// <summary>
        /// Throws InvalidOperationException when the service is not installed.
        /// </summary>
        public ServiceControllerStatus Status
        {
            get
            {
                if (ServiceStore.Find(ServiceName) == null)
                {
                    throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
                }

                var pid = ServiceStore.GetProcessId(ServiceName);
                if (pid == 0)
                {
                    return ServiceControllerStatus.Stopped;
                }

                try
                {
                    return ServiceStore.IsStarted(pid) ? ServiceControllerStatus.Running : ServiceControllerStatus.StartPending;
                }
                catch (IOException)
                {
                    // The process ended between the two reads.
                    return ServiceControllerStatus.Stopped;
                }
            }
        }

        public static ServiceController[] GetServices()
        {
            return ServiceStore.GetAll().Select(item => new ServiceController(item["Name"])).ToArray();
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException("Cannot start service " + ServiceName + ": an instance of the service is already running.");
            }

            ServiceStore.Start(ServiceName);
        }

        public void Stop()
        {
            if (Status != ServiceControllerStatus.Running)
            {
                throw new InvalidOperationException("Cannot stop service " + ServiceName + ": it is not running or cannot accept control messages at this time.");
            }

            ServiceStore.Stop(ServiceStore.GetProcessId(ServiceName));
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.UtcNow > end)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }

                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Nothing is held open here; the tool disposes its controllers as on Windows.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The tool's Program only names this type; the service builds against the real
    /// System.ServiceProcess, which mono-service runs.
    /// </summary>
    public class ServiceBase
    {
    }
}
