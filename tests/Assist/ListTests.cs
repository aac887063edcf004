/*
 * Exercises the ticket and event list filters on three tickets of one organisation. One ticket is
 * plain and open, one is a merge target marked as needing no action, and one is merged into that
 * target. Every title ends in a random id, so searches and assertions see only this run's rows.
 */
using System.Linq;
using de.ixvivia.Assist.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Assist
{
    /// <summary>
    /// The lists' T-SQL parts (top 50, convert(date, …)) are left out: all hits, no date range.
    /// </summary>
    [Collection("CharisConf")]
    public class ListTests
    {
        [Fact]
        public void TicketAndEventListsFollowTheirFilters()
        {
            AssistDatabase.Use();
            // ToString("N") gives 32 hex digits, so with the joining space Titel[..^33] cuts each
            // title back to its bare name.
            var kennung = System.Guid.NewGuid().ToString("N");
            var organisation = Object.NewObject<Organisation>();
            organisation.Name = "Listen GmbH";
            organisation.WriteToDatabase(true);
            Ticket ticket(string titel)
            {
                var t = Object.NewObject<Ticket>();
                t.Titel = titel + " " + kennung;
                t.Organisation = organisation;
                t.WriteToDatabase(true);
                return t;
            }
            var ziel = ticket("Ziel");
            var offen = ticket("Offen");
            var zusammengeführt = ticket("Zusammengeführt");
            zusammengeführt.ZusammengeführtMit = ziel;
            zusammengeführt.WriteToDatabase(true);
            ziel.HatHandlungsbedarf = false;
            ziel.WriteToDatabase(true);

            var tickets = Object.OwnObject<VerwaltungVonTickets>();
            tickets.FilterOrganisation = organisation;
            tickets.AlleTrefferAnzeigen = true;
            Assert.Equal(new[] { "Offen", "Ziel" }, tickets.GetTickets().Select(x => x.Titel[..^33]).OrderBy(x => x));
            tickets.AuchZusammengeführte = true;
            // Merged tickets are left out at first and all three appear once AuchZusammengeführte
            // is true.
            Assert.Equal(3, tickets.GetTickets().Count);
            tickets.AuchZusammengeführte = null;
            tickets.MitHandlungsbedarf = true;
            // tickets needing action, and the target a merged one needing action points to
            Assert.Equal(new[] { "Offen", "Ziel" }, tickets.GetTickets().Select(x => x.Titel[..^33]).OrderBy(x => x));
            // unchecked: no limit to tickets needing action
            offen.HatHandlungsbedarf = false;
            offen.WriteToDatabase(true);
            tickets.MitHandlungsbedarf = false;
            Assert.Equal(new[] { "Offen", "Ziel" }, tickets.GetTickets().Select(x => x.Titel[..^33]).OrderBy(x => x));

            var ereignisse = Object.OwnObject<VerwaltungVonEreignisse>();
            ereignisse.Suchbegriff = kennung;
            ereignisse.Ereignistyp = Ereignistyp.TitelGeändert;
            // All three titles carry the id, so one TitelGeändert event per ticket is expected.
            Assert.Equal(3, ereignisse.GetEreignisse().Count);
            var behandelt = ereignisse.GetEreignisse().First();
            behandelt.IstBehandelt = true;
            behandelt.WriteToDatabase(true);
            ereignisse.Behandelt = false;
            // After one event is marked handled, Behandelt = false hides it: 3 - 1 = 2.
            Assert.Equal(2, ereignisse.GetEreignisse().Count);
            ereignisse.Suchbegriff = "Zusammengeführt " + kennung;
            // The longer term matches only the merged ticket's title, which leaves its single
            // event.
            Assert.Single(ereignisse.GetEreignisse());
        }
    }
}
