/*
 * Checks the task administration VerwaltungVonAufgaben and marking tasks done. The tests cover
 * filtering by assignee, search term and done state, the count text, marking the selected row in
 * the GUI as done, and that copying into a new task leaves its source in place. AlleFilterLöschen
 * first clears a search term, and AlleTrefferAnzeigen is set so the query runs without a limit.
 */
using System.Linq;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Progress.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.Progress
{
    [Collection("CharisConf")]
    public class TaskListTests
    {
        [Fact]
        public void FiltersSelectTasksAndTheSelectedOneIsMarkedDone()
        {
            using var db = new ProgressDatabase();
            var (admin, gui) = Gui.Create();
            var anna = Mitarbeiter.NewObject();
            anna.Vorname = "Anna";
            anna.WriteToDatabase(true);
            Aufgabe aufgabe(string titel, Mitarbeiter an = null)
            {
                var a = Aufgabe.NewObject();
                a.Titel = titel;
                a.ZugewiesenAn = an;
                a.WriteToDatabase(true);
                return a;
            }
            var angebot = aufgabe("Angebot", anna);
            var bericht = aufgabe("Bericht");
            var erledigt = aufgabe("Ablage");
            // Marking done returns null when it works.
            Assert.Null(erledigt.AlsErledigtMarkieren());

            var verwaltung = Object.OwnObject<VerwaltungVonAufgaben>();
            verwaltung.Suchbegriff = "x";
            // Clearing the filters drops the search term "x", so the tasks become visible again.
            Assert.Null(verwaltung.AlleFilterLöschen(admin));
            // Without a limit: "top 50" is T-SQL.
            verwaltung.AlleTrefferAnzeigen = true;
            // By default only tasks not yet done are listed, so Ablage is missing.
            Assert.Equal(new[] { angebot.Id, bericht.Id }, verwaltung.GetAufgaben().Select(x => x.Id));
            Assert.Equal("2 Einträge", verwaltung.GetAnzeige());

            verwaltung.ZugewiesenAn = anna;
            Assert.Equal(new[] { angebot.Id }, verwaltung.GetAufgaben().Select(x => x.Id));
            verwaltung.ZugewiesenAn = null;
            // "ich" matches inside "Bericht", so the search finds parts of the title.
            verwaltung.Suchbegriff = "ich";
            Assert.Equal(new[] { bericht.Id }, verwaltung.GetAufgaben().Select(x => x.Id));
            verwaltung.Suchbegriff = null;
            // Only done tasks are listed now.
            verwaltung.Erledigt = true;
            verwaltung.NichtErledigt = false;
            Assert.Equal(new[] { erledigt.Id }, verwaltung.GetAufgaben().Select(x => x.Id));
            verwaltung.Erledigt = false;
            // With both done and not done unticked, no task can match.
            Assert.Empty(verwaltung.GetAufgaben());

            // With no row selected the action does nothing and still returns null.
            Assert.Null(verwaltung.AlsErledigtMarkieren(admin));
            // Selects the task in the Aufgaben table of the fake GUI, which the action then marks
            // done.
            gui.Rows["Aufgaben"] = angebot;
            Assert.Null(verwaltung.AlsErledigtMarkieren(admin));
            Assert.True(Aufgabe.ObjectById(angebot.Id).Erledigt);
        }

        [Fact]
        public void UntickingNotDoneAfterClearingTheFiltersShowsNoTask()
        {
            using var db = new ProgressDatabase();
            var (admin, _) = Gui.Create();
            var offen = Aufgabe.NewObject();
            offen.Titel = "Offen";
            offen.WriteToDatabase(true);
            var verwaltung = Object.OwnObject<VerwaltungVonAufgaben>();
            Assert.Null(verwaltung.AlleFilterLöschen(admin));
            verwaltung.AlleTrefferAnzeigen = true;

            // Unticking "not done" with every other filter cleared leaves no task listed, not
            // every task.
            verwaltung.NichtErledigt = false;
            Assert.Empty(verwaltung.GetAufgaben());
        }

        [Fact]
        public void CopyingIntoANewTaskKeepsTheOtherTasks()
        {
            using var db = new ProgressDatabase();
            var quelle = Aufgabe.NewObject();
            quelle.Titel = "Quelle";
            quelle.WriteToDatabase(true);

            // The copy is never written, and the source task is still there afterwards.
            Aufgabe.NewObject().DeepCopyFrom(quelle);
            Assert.Contains(Aufgabe.AllObjects(), x => x.Id == quelle.Id);
        }
    }
}
