/*
 * Checks how e-mail addresses are matched to contacts, and contacts to organisations by domain. It
 * covers a contact made before its organisation existed, and an organisation's domain taken from
 * its mail address or, for a public mail provider, from its homepage. It also covers a contact
 * named from the address's local part, and lookups that ignore letter case and display names.
 */
using de.ixvivia.Share.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Share
{
    [Collection("CharisConf")]
    public class ContactTests
    {
        [Fact]
        public void ContactsAndOrganisationsAreRecognisedFromAddressesAndDomains()
        {
            ShareDatabase.Use();
            // a contact whose organisation is not known yet
            var früher = EMailAdresse.AssureByEMailAdresse("Jan Ohm <Jan.Ohm@Kunde5.example>");
            Assert.Null(früher.Ansprechperson.Organisation);

            var firma = Object.NewObject<Organisation>();
            firma.Name = "Kunde5 AG";
            firma.EMailAdresse = "info@kunde5.example";
            firma.WriteToDatabase();
            var verein = Object.NewObject<Organisation>();
            verein.EMailAdresse = "verein5@gmx.de"; // a public provider tells nothing
            Assert.Null(verein.Domäne);
            verein.Homepage = "https://www.verein5.example/kontakt";
            Assert.Equal("verein5.example", verein.Domäne);
            Assert.Equal(firma.Id, Organisation.FindByDomäne("kunde5.example").Id);

            var adresse = EMailAdresse.AssureByEMailAdresse("lea.sommer@kunde5.example");
            var lea = adresse.Ansprechperson;
            // First and last name come from the part before the @, split at the dot and
            // capitalised; the organisation is found by the address's domain.
            Assert.Equal(("Lea", "Sommer", "Lea Sommer", firma.Id), (lea.Vorname, lea.Nachname, lea.Anzeige, lea.Organisation?.Id));
            Assert.Equal(adresse.Id, EMailAdresse.FindByEMailAdresse("Lea <LEA.SOMMER@kunde5.example>").Id);
            // A second Assure returns the existing address instead of making a new one.
            Assert.Equal(adresse.Id, EMailAdresse.AssureByEMailAdresse("lea.sommer@kunde5.example").Id);

            var jan = früher.Ansprechperson;
            // Running recognition again now finds the organisation that was added after the
            // contact was made.
            jan.AutomatischeErkennung(null);
            Assert.Equal(firma.Id, jan.Organisation?.Id);
        }
    }
}
