/*
 * Fetches new e-mail for each active mailbox in turn and reports progress to an optional
 * BackgroundWorker. A mailbox whose Aktiv is null counts as inactive. Steps start at 1, so with
 * three mailboxes the reports are steps 1, 2 and 3 of 3, each sent before that mailbox is fetched.
 */
using System.ComponentModel;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
    public class VerwaltungVonEMailPostfächer : VerwaltungVonEMailPostfächerBase, IVerwaltungVonEMailPostfächer
    {
        public static void EmailsAbrufen(BackgroundWorker worker = null)
        {
            var postfächer = EMailPostfachBase.AllObjects().Where(x => x.Aktiv ?? false).ToList();
            if (!postfächer.Any())
            {
                return;
            }

            var numberOfSteps = postfächer.Count;
            var currentStep = 1;

            foreach (var postfach in postfächer)
            {
                worker?.ReportProgress(currentStep.PercentageFrom(numberOfSteps), postfach);
                postfach.NeueEMailsAbrufen(worker);
                currentStep++;
            }
        }
    }
}
