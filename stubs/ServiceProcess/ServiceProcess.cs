// Stand-in for the Windows service control manager types of System.ServiceProcess, which .NET on
// Linux does not have; only the members the services call. ServiceBase.Run starts each service
// (OnStart), waits for SIGTERM or Ctrl+C, then stops each (OnStop). The service installer records
// what it registers in ServiceController.InstalledServices; ServiceController.Start marks an
// installed service as started.
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.ServiceProcess
{
    public class ServiceBase
    {
        public string ServiceName { get; set; }

        protected virtual void OnStart(string[] args) { }

        protected virtual void OnStop() { }

        public static void Run(ServiceBase service) => Run(new[] { service });

        public static void Run(ServiceBase[] services)
        {
            var stopRequested = new ManualResetEventSlim();
            void requestStop(PosixSignalContext context)
            {
                context.Cancel = true;
                stopRequested.Set();
            }
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, requestStop))
            using (PosixSignalRegistration.Create(PosixSignal.SIGINT, requestStop))
            {
                foreach (var service in services)
                    service.OnStart(Array.Empty<string>());
                stopRequested.Wait();
            }
            foreach (var service in services)
                service.OnStop();
        }
    }

    public enum ServiceControllerStatus { Stopped = 1, Running = 4 }

    public class ServiceController
    {
        /// <summary>
        /// The services the installers registered, as the service control manager keeps them.
        /// </summary>
        public static List<InstalledService> InstalledServices { get; } = new List<InstalledService>();

        public ServiceController() { }

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; set; }

        private InstalledService service => InstalledServices.LastOrDefault(s => s.ServiceName == ServiceName)
                                            ?? throw new InvalidOperationException($"Service {ServiceName} was not found on computer '.'.");

        public ServiceControllerStatus Status => service.Started ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;

        public void Start() => service.Started = true;

        public void Stop() => service.Started = false;

        /// <summary>The stand-in changes state at once, so there is nothing to wait for.</summary>
        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            if (Status != desiredStatus)
                throw new System.TimeoutException($"Service {ServiceName} did not reach {desiredStatus}.");
        }
    }

    public class InstalledService
    {
        public string ServiceName { get; init; }
        public ServiceStartMode StartType { get; init; }
        public ServiceAccount? Account { get; init; }
        public bool Started { get; set; }
    }

    public enum ServiceAccount
    {
        User = 3
    }

    public enum ServiceStartMode
    {
        Automatic = 2
    }

    public class ServiceProcessInstaller : Installer
    {
        public ServiceAccount Account { get; set; }
    }

    public class ServiceInstaller : Installer
    {
        public string ServiceName { get; set; }
        public ServiceStartMode StartType { get; set; }

        public override void Install(IDictionary stateSaver)
        {
            // The account comes from the process installer beside this one, as with the real one.
            var account = Parent?.Installers.OfType<ServiceProcessInstaller>().FirstOrDefault()?.Account;
            ServiceController.InstalledServices.Add(new InstalledService
                { ServiceName = ServiceName, StartType = StartType, Account = account });
            base.Install(stateSaver);
        }
    }
}
