/*
 * Exercises ticket workflows against the Assist test database: creating a ticket through the
 * ticket administration, adding events, logging title changes, clearing organisation and solution,
 * and merging and splitting tickets. The ereignisse helper reads events back from the database by
 * their Ticket reference, so the asserts see stored rows rather than only in-memory collections.
 * Gui.Create supplies the acting admin and a recorder of the calls made to the GUI.
 */
using System.Linq;
using de.ixvivia.Assist.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    [Collection("CharisConf")]
    public class TicketTests
    {
        /// <summary>
        /// Loads every event whose Ticket column holds the ticket's Id. The array is a snapshot, so
        /// it is fetched again after each change.
        /// </summary>
        private static Ereignis[] ereignisse(Ticket ticket) => Object.ObjectsByValue<Ereignis>("Ticket", ticket.Id).ToArray();

        [Fact]
        public void NewTicketGetsItsIncomingEventNewEventsAndChangesAreLogged()
        {
            AssistDatabase.Use();
            var (admin, gui) = Gui.Create();
            var neu = Object.NewObject<ParameterFürNeuesTicket>();
            neu.Titel = "VPN fällt aus";
            neu.EMail = "bernd@kunde.example";
            neu.Inhalt = "Seit heute früh.";
            neu.Aufwand = 5;
            // The action creates the ticket and its incoming event from the parameter object, and
            // Gui.Save runs before the ticket is looked up by its title.
            Object.OwnObject<VerwaltungVonTickets>().TicketInTicketsAnlegen(admin, neu);
            Gui.Save();
            var ticket = Object.ObjectsByValue<Ticket>("Titel", "VPN fällt aus").Single();
            // The generated number is 15 characters long, and the GUI was asked to show the ticket
            // under that number.
            Assert.Equal(15, ticket.Nummer.Length);
            Assert.Contains(gui.Calls, x => x.StartsWith("ShowObject(" + ticket.Nummer));
            var eingang = ereignisse(ticket).Single();
            Assert.Same(Ereignistyp.TicketEingegangen, eingang.Typ);
            Assert.Equal(("bernd@kunde.example", "Seit heute früh.", 5), (eingang.EMailVon, eingang.Inhalt, eingang.Aufwand));

            (admin, _) = Gui.Create(ticket);
            var parameter = Object.NewObject<ParameterFürNeueEreignisse>();
            parameter.Ereignistyp = Ereignistyp.SachverhaltAnalysiert;
            parameter.Ereignisinhalt = "Zertifikat abgelaufen";
            parameter.Aufwand = 30;
            ticket.EreignisInEreignisseAnlegen(admin, parameter);
            var analyse = ereignisse(ticket).Single(x => Equals(x.Typ, Ereignistyp.SachverhaltAnalysiert));
            Assert.Equal(("Zertifikat abgelaufen", 30), (analyse.Inhalt, analyse.Aufwand));

            // Only the property is set, with no write, yet a title-change event holding both the
            // old and the new title must already exist.
            ticket.Titel = "VPN: Zertifikat";
            var änderung = ereignisse(ticket).Single(x => Equals(x.Typ, Ereignistyp.TitelGeändert));
            Assert.Contains("VPN fällt aus", änderung.Inhalt);
            Assert.Contains("VPN: Zertifikat", änderung.Inhalt);
        }

        [Fact]
        public void ClearingOrganisationOrSolutionOfATicketWithEventsClearsTheirDisplay()
        {
            AssistDatabase.Use();
            var organisation = Object.NewObject<Organisation>();
            organisation.WriteToDatabase(true);
            var lösung = Object.NewObject<Lösung>();
            lösung.WriteToDatabase(true);
            var ticket = Object.NewObject<Ticket>();
            // The event is stored before organisation and solution change, so it is there to have
            // its display values updated.
            ticket.NewComposition<Ereignis>("Ticket").WriteToDatabase(true);
            ticket.Organisation = organisation;
            ticket.Lösung = lösung;
            // Both references are set and then cleared again, and every event's display values
            // must be null afterwards.
            ticket.Organisation = null;
            ticket.Lösung = null;
            Assert.All(ticket.Ereignisse, x => Assert.Equal((null, null), (x.OrganisationAnzeige, x.LösungAnzeige)));
        }

        [Fact]
        public void MergedTicketHandsOnItsEventsAndSplitTicketTakesTheFocusedEvent()
        {
            AssistDatabase.Use();
            var (admin, _) = Gui.Create();
            var a = Object.NewObject<Ticket>();
            a.WriteToDatabase(true);
            var b = Object.NewObject<Ticket>();
            var mail = b.NewComposition<Ereignis>("Ticket");
            mail.Typ = Ereignistyp.FeedbackEingegangen;
            mail.Aufwand = 20;
            mail.WriteToDatabase(true);

            var zusammenführung = Object.NewObject<ParameterFürTicketzusammenführung>();
            // Merging b into a. The prepare step must succeed before TicketA is chosen.
            Assert.True(b.TicketZusammenführen_PrepareParameter(admin, zusammenführung));
            zusammenführung.TicketA = a;
            // A null return means the merge succeeded. Afterwards b points to a, only a still
            // needs action, b logs a merge event, and a's events include b's feedback mail.
            Assert.Null(b.TicketZusammenführen(admin, zusammenführung));
            Gui.Save();
            Assert.Same(a, b.ZusammengeführtMit);
            Assert.True(a.HatHandlungsbedarf);
            Assert.Null(b.HatHandlungsbedarf);
            Assert.Contains(ereignisse(b), x => Equals(x.Typ, Ereignistyp.Zusammenführung));
            Assert.Contains(a.GetEreignisse(), x => x.Id == mail.Id);

            // Splitting works on the event focused in b's event table, so the focus is set first.
            b.TabellenfokusEreignis = mail;
            b.TicketSplitten(admin);
            var gesplittet = Object.ObjectsByValue<Ticket>("GesplittetMit", b.Id).Single();
            Assert.Equal("Ticket gesplittet - " + b.Titel, gesplittet.Titel);
            var kopie = ereignisse(gesplittet).Single(x => Equals(x.Typ, Ereignistyp.FeedbackEingegangen));
            // The copy keeps the event's type but not its effort: its Aufwand is 0, although the
            // original had 20.
            Assert.Equal(0, kopie.Aufwand);
            Assert.Contains(ereignisse(b), x => Equals(x.Typ, Ereignistyp.TicketGesplittet));
        }
    }
}
