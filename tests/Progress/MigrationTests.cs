/*
 * Checks the data migration task AufgabenAktualisieren, which stores each task's creator display
 * name. It checks that the bootstrap ran the task without a message, and that running the task
 * again after a staff member's name has changed writes the new name into the tasks they created.
 */
using System.Linq;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Progress.Objects.DataMigrationTasks;
using de.ixvivia.Progress.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.Progress
{
    [Collection("CharisConf")]
    public class MigrationTests
    {
        [Fact]
        public void AufgabenAktualisierenRunsAtBootstrapAndRenewsTheDisplayNames()
        {
            using var db = new ProgressDatabase();
            var execution = DataMigrationTaskExecution.AllObjects().Single(x => x.DataMigrationTaskRef?.TechnicalName == "AufgabenAktualisieren");
            Assert.Null(execution.Message);

            var bert = Mitarbeiter.NewObject();
            bert.Vorname = "Bert";
            bert.WriteToDatabase(true);
            var aufgabe = Aufgabe.NewObject();
            aufgabe.Titel = "Ablage";
            aufgabe.ErstelltVon = bert;
            aufgabe.WriteToDatabase(true);
            // The name is stored when the task is written: with no surname yet it is the first
            // name and a trailing space.
            Assert.Equal("Bert ", aufgabe.ErstelltVonAnzeige);
            bert.Nachname = "Meyer";
            bert.WriteToDatabase(true);

            new AufgabenAktualisieren().Run();

            // Read back through ObjectById so the renewed value comes from the database.
            Assert.Equal("Bert Meyer", Aufgabe.ObjectById(aufgabe.Id).ErstelltVonAnzeige);
        }
    }
}
