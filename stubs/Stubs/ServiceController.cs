// Stand-in for System.ServiceProcess, whose ServiceController Mono does not implement. This
// machine's service manager is a folder with one file per installed service: its first line is
// the state, its second line the display name. Start and Stop change the state at once.
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class TimeoutException : SystemException
    {
        public TimeoutException(string message) : base(message)
        {
        }
    }

    public class ServiceController : IDisposable
    {
        /// <summary>The folder of installed services; the README's start command installs the program's service there.</summary>
        public static readonly string ServicesFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ServiceManager");

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        public string DisplayName
        {
            get
            {
                string[] lines = ReadService();
                return lines.Length > 1 ? lines[1] : ServiceName;
            }
        }

        public ServiceControllerStatus Status
        {
            // Read from the file on every access, whereas the .NET ServiceController caches the
            // status until Refresh is called.
            get { return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), ReadService()[0]); }
        }

        public static ServiceController[] GetServices()
        {
            if (!Directory.Exists(ServicesFolder))
                return new ServiceController[0];
            return Directory.GetFiles(ServicesFolder).Select(file => new ServiceController(Path.GetFileName(file))).ToArray();
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException(string.Format("Cannot start service {0} on computer '.'.", ServiceName));
            WriteStatus(ServiceControllerStatus.Running);
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
                throw new InvalidOperationException(string.Format("Cannot stop {0} service on computer '.'.", ServiceName));
            // Stops only this service; the .NET class first stops the services that depend on it.
            WriteStatus(ServiceControllerStatus.Stopped);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
                Thread.Sleep(250);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now >= end)
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                Thread.Sleep(250);
            }
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }

        private string ServiceFile
        {
            get { return Path.Combine(ServicesFolder, ServiceName); }
        }

        private string[] ReadService()
        {
            if (!File.Exists(ServiceFile))
                throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", ServiceName));
            return File.ReadAllLines(ServiceFile);
        }

        private void WriteStatus(ServiceControllerStatus status)
        {
            string[] lines = ReadService();
            lines[0] = status.ToString();
            File.WriteAllLines(ServiceFile, lines);
        }
    }
}
