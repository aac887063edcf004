/*
 * Migration whose Run first tests DatabaseSettings.UserIsCore and returns at once when it is
 * false.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class MakePrivilegeAttributesInherited : IMigrationTask {
        public void Run() {
            if (!DatabaseSettings.UserIsCore) {
                return;
            }
        }
    }
}
