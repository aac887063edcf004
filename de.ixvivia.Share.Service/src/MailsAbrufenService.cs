/*
 * Background service whose Run fetches e-mails from the mailboxes and then updates the
 * communications, with the wait times handed to the base class.
 */
using System.ComponentModel;
using de.ixvivia.Charis.ServiceBase;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Service
{
	public class MailsAbrufenService : CharisServiceBase
	{
		/// <summary>
		/// The installer registers the service under this same name.
		/// </summary>
		public static string Name => "ixviviaShareMailsAbrufen-Echt";
		public MailsAbrufenService(int waitTimeInSeconds, int? initialWaitTimeInSeconds = null) :
			base(Name, waitTimeInSeconds, initialWaitTimeInSeconds)
		{ }

		protected override void Run()
		{
			VerwaltungVonEMailPostfächer.EmailsAbrufen((BackgroundWorker)null);
			VerwaltungVonKommunikationen.AlleAktualisieren();
		}
	}
}
