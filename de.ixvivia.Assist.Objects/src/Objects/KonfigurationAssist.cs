/*
 * Holds the configuration and starts fetching new mails from the intake mailbox as a background
 * job.
 */
namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Interfaces;
  using de.ixvivia.Charis.Objects.Abstract;
  using de.ixvivia.Charis.Tools;
  using System.ComponentModel;

  /// <summary>
  /// KonfigurationAssist
  /// </summary>
  public class KonfigurationAssist : KonfigurationAssistBase, IKonfigurationAssist {

    /// <summary>
    /// Created once, through AssureObject, when the type is first used.
    /// </summary>
    public static readonly KonfigurationAssist Singleton = AssureObject<KonfigurationAssist>();

    public override string? NeueEMailsAbrufen(IObjectAdministration admin) {
      admin.Await(neueEMailsAbrufen);
      return null;
    }

    private void neueEMailsAbrufen(BackgroundWorker worker) {
      // Does nothing when no intake mailbox is configured.
      EMailPostfachFürTicketeingang?.NeueEMailsAbrufen(worker);
    }
  }
}
