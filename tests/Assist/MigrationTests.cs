/*
 * Checks that bootstrapping the test database recorded exactly one execution for each listed data
 * migration task. It then runs the colouring task by hand on a fresh queued event and expects that
 * event to get its background colour.
 */
using System.Linq;
using de.ixvivia.Assist.Objects.DataMigrationTasks;
using de.ixvivia.Assist.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    [Collection("CharisConf")]
    public class MigrationTests
    {
        [Fact]
        public void BootstrapRunsEachAssistTaskOnceAndTheColourTaskColoursPendingMails()
        {
            AssistDatabase.Use();
            var ausgeführt = Object.AllObjects<de.ixvivia.Charis.Objects.Objects.DataMigrationTaskExecution>()
                .Select(x => x.DataMigrationTaskRef?.TechnicalName).ToList();
            // Assert.Single with a value counts the matches, so a task that ran twice or never ran
            // fails here.
            foreach (var aufgabe in new[] { "KundenZuOrganisationWechseln", "EreignisseAktualisieren", "StatusfarbeSetzenBeiEreignissen", "FarbeFürEreignisseSetzen" })
            {
                Assert.Single(ausgeführt, aufgabe);
            }

            var ticket = Object.NewObject<Ticket>();
            var ereignis = ticket.NewComposition<Ereignis>("Ticket");
            ereignis.EMailZuVersenden = true;
            ereignis.WriteToDatabase(true);
            // The task runs directly, outside the bootstrap, so the event written just before it
            // counts as a pending mail that it must colour.
            new StatusfarbeSetzenBeiEreignissen().Run();
            Assert.Equal("DarkSalmon", Object.ObjectById<Ereignis>(ereignis.Id).Hintergrundfarbe);
        }
    }
}
