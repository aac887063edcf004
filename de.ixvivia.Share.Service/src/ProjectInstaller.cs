/*
 * Picked up by install tools through RunInstaller, this adds a process installer and a service
 * installer under the mail service's name.
 */
using System.ComponentModel;
using System.Configuration.Install;
using de.ixvivia.Charis.ServiceBase;

namespace de.ixvivia.Share.Service
{
	[RunInstaller(true)]
	public class ProjectInstaller : Installer
	{
		public ProjectInstaller()
		{
			Installers.AddRange(new Installer[]
			{
				new CharisProcessInstaller(),
				new CharisServiceInstaller(MailsAbrufenService.Name)
			});
		}
	}
}
