/*
 * Creates three tickets for one organisation: one plain, one merged into it and one with a
 * surcharge. It runs the combined billing preview and compares the CSV that the preview writes
 * into the opened database folder, line by line.
 */
using System.IO;
using System.Linq;
using de.ixvivia.Assist.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    /// <summary>
    /// The billing run's number (select top 1) is T-SQL and left out.
    /// </summary>
    [Collection("CharisConf")]
    public class BillingTests
    {
        [Fact]
        public void PreviewListsMinutesPerOrganisationAndTicket()
        {
            AssistDatabase.Use();
            var organisation = Object.NewObject<Organisation>();
            organisation.Kurzform = "Abrechnung GmbH";
            organisation.WriteToDatabase(true);
            // Local helper: each ticket gets a single event carrying its minutes in Aufwand, and
            // that event is written before the ticket itself.
            Ticket ticket(string titel, int aufwand, Ticket zusammengeführtMit = null, bool aufschlag = false)
            {
                var t = Object.NewObject<Ticket>();
                t.Titel = titel;
                t.Organisation = organisation;
                t.ZusammengeführtMit = zusammengeführtMit;
                t.Aufschlag = aufschlag;
                var ereignis = t.NewComposition<Ereignis>("Ticket");
                ereignis.Aufwand = aufwand;
                ereignis.WriteToDatabase(true);
                t.WriteToDatabase(true);
                return t;
            }
            var server = ticket("Server", 30);
            // Merged into server, so its 45 minutes are billed on server's row: 30 + 45 = 75, and
            // the merged ticket gets no line of its own.
            ticket("Server auch", 45, server);
            // With Aufschlag set, 20 minutes are expected as 40, and the description gains a "100%
            // " prefix.
            var eilig = ticket("Eilig", 20, aufschlag: true);

            var abrechnungen = Object.OwnObject<VerwaltungVonTicketabbrechnungen>();
            abrechnungen.Organisation = organisation;
            abrechnungen.KombinierteVorschau(Gui.Create().Admin);

            // Single requires exactly one preview file matching the pattern in the folder.
            var csv = File.ReadAllLines(Directory.GetFiles(AssistDatabase.Opened(), "Supportabrechnung *.csv").Single());
            // OrderBy on a bool moves the eilig line last, because false sorts before true; the
            // stable sort keeps the other lines in file order.
            Assert.Equal(new[]
            {
                "Ticket,Beschreibung,Minuten,Art,Gutschreibung,",
                ",,,,,Abrechnung GmbH",
                $"{server.Nummer},Server,75,,,",
                $"{eilig.Nummer},100% Eilig,40,,,",
            }, csv.OrderBy(x => x.StartsWith(eilig.Nummer)));
        }
    }
}
