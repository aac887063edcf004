/*
 * Installs the service process to run under a user account rather than a built-in system account.
 */
using System.ServiceProcess;

namespace de.ixvivia.Charis.ServiceBase {
    public class CharisProcessInstaller : ServiceProcessInstaller {
        public CharisProcessInstaller() {
            Account = ServiceAccount.User;
        }
    }
}
