/*
 * Checks the work-session cycle of an Aufgabe against a fresh Progress database. Sessions are
 * started and ended through the task's messages, and completion is refused while a session runs. A
 * session's duration and end time derive from each other and add up to the task's sum. Completing
 * the task closes the GUI and recolours it.
 */
using System;
using de.ixvivia.Progress.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.Progress
{
    [Collection("CharisConf")]
    public class WorkTrackingTests
    {
        [Fact]
        public void SessionsBlockCompletionAndSumUpToTheTasksHours()
        {
            // The using declaration disposes the database object when the test method ends.
            using var db = new ProgressDatabase();
            var (admin, gui) = Gui.Create();
            var anna = Mitarbeiter.NewObject();
            anna.Vorname = "Anna";
            anna.WriteToDatabase(true);
            var aufgabe = Aufgabe.NewObject();
            aufgabe.Titel = "Angebot schreiben";
            aufgabe.WriteToDatabase(true);
            // As the GUI shows it: loaded, so its sessions refer back to this instance.
            aufgabe = Aufgabe.ObjectById(aufgabe.Id);

            Assert.Equal("Einsatz begonnen.", aufgabe.EinsatzBeginnen());
            // A second start while one runs is answered with a message and opens no second
            // session; the running session turns the task Gold.
            Assert.Equal("Einsatz ist bereits begonnen.", aufgabe.EinsatzBeginnen());
            Assert.Equal("Gold", aufgabe.BackColor);
            Assert.Equal("Es sind noch laufende Einsätze vorhanden.", aufgabe.AlsErledigtMarkieren());
            Assert.Equal("Einsatz beendet.", aufgabe.EinsatzBeenden());
            Assert.Equal("Es ist kein begonnener Einsatz vorhanden.", aufgabe.EinsatzBeenden());

            // A session entered by hand: begin and end give the duration, date and time follow.
            var einsatz = aufgabe.Einsätze[0];
            einsatz.Beginn = new DateTime(2025, 3, 1, 8, 0, 0);
            einsatz.Ende = new DateTime(2025, 3, 1, 10, 45, 0);
            // Worked number: 8:00 to 10:45 is 2 h 45 min, that is 2.75 hours.
            Assert.Equal(2.75m, einsatz.DauerInStunden);
            Assert.Equal(new TimeSpan(10, 45, 0), einsatz.EndeUhrzeit);
            // Setting the duration moves the end, not the beginning: 8:00 plus 1.5 hours gives
            // 9:30, and the task's sum follows from its single session.
            einsatz.DauerInStunden = 1.5m;
            Assert.Equal(new DateTime(2025, 3, 1, 9, 30, 0), einsatz.Ende);
            Assert.Equal(1.5m, aufgabe.SummeArbeitseinsätzeInStunden);
            einsatz.WriteToDatabase(true);

            aufgabe.Erledigen(admin);
            Assert.Contains("Close()", gui.Calls);
            // Read back by id, so the assertion checks the stored flag and not only the in-memory
            // one.
            Assert.True(Aufgabe.ObjectById(aufgabe.Id).Erledigt);
            Assert.Equal("LightGreen", aufgabe.BackColor);

            // The reminder time is set first; the due date set after it is expected to clear that
            // time again, so the order of these two steps matters.
            aufgabe.ErinnerungGesendetAm = DateTime.Now;
            aufgabe.ZuErledigenBis = DateTime.Today;
            Assert.Null(aufgabe.ErinnerungGesendetAm);
        }
    }
}
