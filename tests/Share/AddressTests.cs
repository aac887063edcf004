/*
 * Exercises addresses and phone numbers in the Share database. A street line is split into street
 * and house number, and a blank postcode leaves the town alone. Free-text phone numbers are
 * normalised, shown per usage category, and rejected when unreadable. The phone test builds its
 * numbers through a local helper that adds each one as a composition of one stored contact.
 */
using de.ixvivia.Share.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Share
{
    [Collection("CharisConf")]
    public class AddressTests
    {
        [Fact]
        public void HouseNumberIsSplitOffAndABlankPostcodeKeepsTheTown()
        {
            ShareDatabase.Use();
            var anschrift = Object.NewObject<Anschrift>();
            anschrift.Ort = "Berlin";
            anschrift.Straße = "Hauptstr. 12 a";
            Assert.Equal(("Hauptstr.", "12 a", "Hauptstr. 12 a"), (anschrift.Straße, anschrift.Hausnummer, anschrift.StraßeUndHausnummer));
            // The expected one-line text keeps two spaces after the comma while no postcode is
            // set.
            Assert.Equal("Hauptstr. 12 a,  Berlin", anschrift.EinzeiligerText);
            // the town from the postcode is looked up with T-SQL ("top 1"), a blank postcode looks up nothing
            anschrift.Postleitzahl = "  ";
            // The blank postcode is trimmed to an empty string, and the town set earlier is kept.
            Assert.Equal(("", "Berlin"), (anschrift.Postleitzahl, anschrift.Ort));
        }

        [Fact]
        public void PhoneNumbersAreNormalisedAndShownByCategory()
        {
            ShareDatabase.Use();
            var person = Object.NewObject<Ansprechperson>();
            // Stored before the numbers are added, since each helper call writes its number as a
            // composition of this contact.
            person.WriteToDatabase();
            Telefonnummer nummer(string text, string kategorie)
            {
                var telefon = person.NewComposition<Telefonnummer>("Ansprechperson");
                telefon.Nummer = text;
                telefon.Kategorie = Object.ObjectByValue<Verwendungskategorie>("Bezeichnung", kategorie);
                // Only the mobile number is flagged for emergency use, which is what gives the
                // mobile display its Nur im Notfall prefix.
                telefon.NurImNotfallBenutzen = kategorie == "mobil";
                telefon.WriteToDatabase();
                return telefon;
            }
            nummer("+49 (30) 1234-567", "geschäftlich");
            nummer("+49 170 7654321", "mobil");
            var ungültig = nummer("keine Nummer", "privat");

            // Normalisation drops brackets, hyphen and the spaces after the area part: +49 (30)
            // 1234-567 becomes +49 301234567.
            Assert.Equal("+49 301234567", person.GetTelefonnummerAnzeige());
            Assert.Equal("Nur im Notfall: +49 1707654321", person.GetMobiltelefonnummerAnzeige());
            // Text without digits leaves Nummer null and marks the value as rejected instead of
            // storing the text.
            Assert.Null(ungültig.Nummer);
            Assert.True(ungültig.v_Nummer.InvalidValueRejected);
        }
    }
}
