/*
 * Checks how staff members and organisations are shown, searched and found. Staff show their staff
 * number or else their outside organisation. The staff administration's search leaves out people
 * who have left and outside staff unless asked. Only staff without a staff number can be deleted.
 * An organisation takes a domain from its e-mail address or home page, and FindByDomäne looks
 * organisations up by it.
 */
using System.Linq;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Progress.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.Progress
{
    [Collection("CharisConf")]
    public class StaffTests
    {
        private static Mitarbeiter mitarbeiter(string vorname, string nachname, string personalnummer, string fremdorganisation = null, bool? ausgetreten = null)
        {
            var m = Mitarbeiter.NewObject();
            m.Vorname = vorname;
            m.Nachname = nachname;
            m.Personalnummer = personalnummer;
            m.Fremdorganisation = fremdorganisation;
            m.Ausgetreten = ausgetreten;
            m.WriteToDatabase(true);
            return m;
        }

        [Fact]
        public void StaffAreNamedSearchedAndOnlyThoseWithoutStaffNumberDeleted()
        {
            using var db = new ProgressDatabase();
            var anna = mitarbeiter("Anna", "Meyer", "4711");
            // The staff number follows the name in brackets.
            Assert.Equal("Anna Meyer (4711)", anna.Anzeige);
            var bert = mitarbeiter("Bert", "Meyer", null, "ACME");
            // Without a staff number, the outside organisation takes its place.
            Assert.Equal("Bert Meyer (ACME)", bert.Anzeige);
            var carl = mitarbeiter("Carl", "Meyer", "4712", ausgetreten: true);
            mitarbeiter("Dora", "Schulz", "4713");

            var verwaltung = Object.OwnObject<VerwaltungVonMitarbeiter>();
            // "meyer" matches "Meyer", so the search ignores case. Bert is outside staff and Carl
            // has left, so only Anna is listed at first.
            verwaltung.Suchbegriff = "meyer";
            Assert.Equal(new[] { anna.Id }, verwaltung.GetMitarbeiter().Select(x => x.Id));
            verwaltung.AuchAusgetretene = true;
            verwaltung.AuchVonFremdorganisationen = true;
            // Dora never matches the surname; the other three are listed in the order they were
            // created.
            Assert.Equal(new[] { anna.Id, bert.Id, carl.Id }, verwaltung.GetMitarbeiter().Select(x => x.Id));

            verwaltung.SelektierterMitarbeiter = anna;
            // Anna has a staff number and can't be deleted; Bert has none and can.
            Assert.False(verwaltung.GetLöschenMöglich());
            verwaltung.SelektierterMitarbeiter = bert;
            Assert.True(verwaltung.GetLöschenMöglich());
        }

        [Fact]
        public void OrganisationTakesItsDomainOnceAndIsFoundByIt()
        {
            using var db = new ProgressDatabase();
            var muster = Organisation.NewObject();
            muster.Name = "Muster GmbH";
            muster.EMailAdresse = "info@Muster.de";
            muster.Homepage = "https://www.muster-gruppe.de/kontakt";
            muster.WriteToDatabase(true);
            // The domain comes from the e-mail address and is lower-cased, not taken from the home
            // page's muster-gruppe.de.
            Assert.Equal("muster.de", muster.Domäne);
            Assert.Equal("Muster GmbH", muster.Anzeige);
            muster.Kurzform = "MG";
            // A short form replaces the name in the display right away, without being written.
            Assert.Equal("MG", muster.Anzeige);

            var beispiel = Organisation.NewObject();
            beispiel.Homepage = "www.beispiel.de";
            beispiel.WriteToDatabase(true);

            Assert.Equal(muster.Id, Organisation.FindByDomäne("muster.de").Id);
            Assert.Equal(beispiel.Id, Organisation.FindByDomäne("beispiel.de").Id);
            // An empty domain finds nothing, even though organisations exist.
            Assert.Null(Organisation.FindByDomäne(""));
        }
    }
}
