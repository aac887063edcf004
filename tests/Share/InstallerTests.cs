/*
 * Runs the Share project installer and reads the resulting service list by reflection from the
 * assembly of CharisServiceInstaller's base class. The mail service must be registered to start
 * automatically under a user account and must be running.
 */
using System.Collections;
using System.Linq;
using de.ixvivia.Charis.ServiceBase;
using de.ixvivia.Share.Service;
using Xunit;

namespace de.ixvivia.Tests.Share
{
    [Collection("CharisConf")]
    public class InstallerTests
    {
        [Fact]
        public void ProjectInstallerRegistersAndStartsTheMailService()
        {
            new ProjectInstaller().Install(new Hashtable());

            // the stand-in's ServiceController, by reflection: the real package's type has the same name here
            var controller = typeof(CharisServiceInstaller).BaseType.Assembly.GetType("System.ServiceProcess.ServiceController");
            var installed = ((IEnumerable)controller.GetProperty("InstalledServices").GetValue(null)).Cast<dynamic>();
            var service = installed.Last(x => x.ServiceName == MailsAbrufenService.Name);
            // The values are read through dynamic and compared as strings, so the check needs none
            // of the property types at compile time.
            Assert.Equal(("Automatic", "User", true), (service.StartType.ToString(), service.Account.ToString(), (bool)service.Started));
        }
    }
}
