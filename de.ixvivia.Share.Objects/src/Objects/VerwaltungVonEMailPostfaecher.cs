/*
 * Fetches new e-mail for every mailbox whose Aktiv is exactly true, one mailbox after another,
 * with all of them reporting to the same optional BackgroundWorker.
 */
using de.ixvivia.Charis.Interfaces;
using System.ComponentModel;
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects.Objects {
    public class VerwaltungVonEMailPostfächer : VerwaltungVonEMailPostfächerBase, IVerwaltungVonEMailPostfächer {
        /// <summary>
        /// ruft die E-Mails aller aktiven E-Mail-Postfächer ab
        /// </summary>
        public static void EmailsAbrufen(BackgroundWorker worker = null) {
            var eMailPostfächer = EMailPostfach
                .AllObjects()
                .Where(x => x.Aktiv == true)
                .ToList();
            if (!eMailPostfächer.Any())
                return;

            var count = eMailPostfächer.Count;
            int i = 1;
            // No exception is caught here. A failure inside one mailbox's NeueEMailsAbrufen ends
            // the loop, and the remaining mailboxes are not fetched in that run.
            foreach (var eMailPostfach in eMailPostfächer) {
                worker?.ReportProgress(i++.PercentageFrom(count), eMailPostfach);
                eMailPostfach.NeueEMailsAbrufen(worker);
            }
        }
    }
}
