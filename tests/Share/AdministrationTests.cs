/*
 * Drives the administration of communication channels through its GUI actions: two channels are
 * added and named, then one is moved up and deleted. After each step a newly created
 * administration object is asked for the channel order, so the check reads stored state rather
 * than the instance being edited.
 */
using System.Linq;
using de.ixvivia.Share.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Share
{
    [Collection("CharisConf")]
    public class AdministrationTests
    {
        [Fact]
        public void AdministrationAddsMovesAndDeletesItsEntities()
        {
            ShareDatabase.Use();
            var admin = Gui.Create();
            var verwaltung = Object.NewObject<VerwaltungVonKommunikationskanäle>();
            foreach (var bezeichnung in new[] { "Telefon 9", "Fax 9" })
            {
                // Each Anlegen selects the new channel, so its name is set on
                // SelektierterKommunikationskanal and written before the next one is added.
                verwaltung.KommunikationskanalAnlegen(admin);
                verwaltung.SelektierterKommunikationskanal.Bezeichnung = bezeichnung;
                verwaltung.SelektierterKommunikationskanal.WriteToDatabase();
            }
            string[] namen() => Object.NewObject<VerwaltungVonKommunikationskanäle>().Kommunikationskanäle.Select(x => x.Bezeichnung).ToArray();
            // The existing E-Mail channel stays first; new channels follow in the order they were
            // added.
            Assert.Equal(new[] { "E-Mail", "Telefon 9", "Fax 9" }, namen());

            var fax = verwaltung.Kommunikationskanäle.Single(x => x.Bezeichnung == "Fax 9");
            verwaltung.KommunikationskanalNachOben(admin, fax);
            Assert.Equal(new[] { "E-Mail", "Fax 9", "Telefon 9" }, namen());
            verwaltung.KommunikationskanalLöschen(admin, fax);
            Assert.Equal(new[] { "E-Mail", "Telefon 9" }, namen());
        }
    }
}
