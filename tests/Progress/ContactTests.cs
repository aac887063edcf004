/*
 * Walks a contact through its whole life: an organisation gets a contact person through the GUI's
 * add action, and the person gets an e-mail address, a phone number and a postal address the same
 * way. The organisation is then reloaded from the database after being evicted from memory,
 * written to XML, and imported into a new organisation. assertContact checks the same full set of
 * data after the reload and after the import.
 */
using System.Linq;
using System.Text;
using System.Xml;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Progress.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.Progress
{
    [Collection("CharisConf")]
    public class ContactTests
    {
        [Fact]
        public void ContactPersonWithItsAddressesIsAddedSavedLoadedAndGoesThroughXml()
        {
            using var db = new ProgressDatabase();
            var (admin, gui) = Gui.Create();
            var organisation = Organisation.NewObject();
            organisation.Name = "Muster GmbH";
            organisation.WriteToDatabase(true);

            // Shown tells the fake GUI which object an add action belongs to, and Added returns
            // the object that action created.
            gui.Shown = organisation;
            organisation.AnsprechpersonInAnsprechpersonenAnlegen(admin);
            var person = (Ansprechperson)gui.Added;
            person.Vorname = "Eva";
            person.Nachname = "Roth";
            person.WriteToDatabase(true);
            gui.Shown = person;
            person.EMailAdresseInEMailAdressenAnlegen(admin);
            ((EMailAdresse)gui.Added).Adresse = "eva.roth@muster.example";
            gui.Added.WriteToDatabase(true);
            person.TelefonnummerInTelefonnummernAnlegen(admin);
            ((Telefonnummer)gui.Added).Nummer = "+49 301234567";
            gui.Added.WriteToDatabase(true);
            person.AdresseInAdressenAnlegen(admin);
            var adresse = (Adresse)gui.Added;
            adresse.Anschrift.Straße = "Hauptstr. 12";
            adresse.Anschrift.Postleitzahl = "10115";
            adresse.Anschrift.Ort = "Berlin";
            adresse.WriteToDatabase(true);

            Assert.Equal("Eva Roth", Assert.Single(Organisation.ObjectById(organisation.Id).Ansprechpersonen).Anzeige);
            // Removing the objects from memory forces the next ObjectById to read from the
            // database, which NotSame then proves.
            ObjectService.RemoveObject(organisation);
            ObjectService.RemoveObject(person);
            ObjectService.RemoveObject(adresse);
            var loaded = Organisation.ObjectById(organisation.Id);
            Assert.NotSame(organisation, loaded);
            // DeepLoad also loads the person and the person's lists, which assertContact reads.
            loaded.DeepLoad();
            assertContact(loaded);

            var xml = new StringBuilder();
            using (var writer = XmlWriter.Create(xml))
            {
                // The whole organisation, with its contact persons, is written as one element
                // named Organisation.
                writer.IncludeElement("Organisation", loaded);
            }
            var document = new XmlDocument();
            document.LoadXml(xml.ToString());
            var imported = Organisation.NewObject();
            imported.UpdateFromXml(document.DocumentElement);
            imported.WriteToDatabase(true);
            // Removed again so that the check reads the imported data back from the database.
            ObjectService.RemoveObject(imported);
            assertContact(Organisation.ObjectById(imported.Id));
            // The import made a second contact person instead of reusing the original one.
            Assert.Equal(2, Ansprechperson.AllObjects().Count);
        }

        private static void assertContact(Organisation organisation)
        {
            Assert.Equal("Muster GmbH", organisation.Name);
            var person = Assert.Single(organisation.Ansprechpersonen);
            Assert.Equal("Eva Roth", person.Anzeige);
            Assert.Equal(organisation.Id, person.Organisation.Id);
            Assert.Equal("eva.roth@muster.example", Assert.Single(person.EMailAdressen).Adresse);
            Assert.Equal("+49 301234567", Assert.Single(person.Telefonnummern).Nummer);
            var adresse = Assert.Single(person.Adressen);
            // The address display joins street, postcode and town as "street, postcode town".
            Assert.Equal("Hauptstr. 12, 10115 Berlin", adresse.Anzeige);
            var anschrift = adresse.Anschrift;
            Assert.Equal(("Hauptstr. 12", "10115", "Berlin"), (anschrift.Straße, anschrift.Postleitzahl, anschrift.Ort));
        }
    }
}
