/*
 * Registers the named service to start automatically at boot. Once installation finishes, it also
 * starts the service through a ServiceController, so it runs without a manual start or reboot.
 */
using System.ServiceProcess;
namespace de.ixvivia.Charis.ServiceBase {
    public class CharisServiceInstaller : ServiceInstaller {
        public CharisServiceInstaller(string serviceName) {
            ServiceName = serviceName;
            StartType = ServiceStartMode.Automatic;
            AfterInstall += afterInstall;
        }
        private void afterInstall(object sender,System.Configuration.Install.InstallEventArgs e) {
            var serviceController = new ServiceController(ServiceName);
            serviceController.Start();
        }
    }
}
