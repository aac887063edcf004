/*
 * Migration gated on DatabaseSettings.UserIsCore: when that flag is false, Run returns
 * immediately.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class InitializeEnablingFlagsOfAttribute: IMigrationTask {
        public void Run() {
            if (!DatabaseSettings.UserIsCore) {
                return;
            }
        }
    }
}
