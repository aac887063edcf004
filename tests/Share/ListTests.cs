/*
 * Tests of the Share communications list view on the shared Share database. One checks that
 * refreshing all stored views advances each view's UpdatedOn; the other sets up a customer
 * organisation with three communications, narrows the hit list with the view's filters, then
 * hides, unhides and purges communications through the proxy administration from Gui.Create().
 */
using System.Linq;
using System.Threading;
using de.ixvivia.Share.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Share
{
    /// <summary>
    /// The tests change static Charis settings, and xUnit runs the tests of one collection one
    /// after another.
    /// </summary>
    [Collection("CharisConf")]
    public class ListTests
    {
        [Fact]
        public void AlleAktualisierenTouchesEveryStoredView()
        {
            ShareDatabase.Use();
            var view = Object.NewObject<VerwaltungVonKommunikationen>();
            view.WriteToDatabase();
            var vorher = Object.AllObjects<VerwaltungVonKommunikationen>().ToDictionary(x => x.Id, x => x.UpdatedOn);
            // The pause lets the refreshed timestamps differ from the snapshot, so the strict
            // greater-than below can hold.
            Thread.Sleep(20);

            VerwaltungVonKommunikationen.AlleAktualisieren();

            // Each view must be in the snapshot, or the lookup vorher[x.Id] below throws.
            Assert.Contains(view.Id, vorher.Keys);
            Assert.All(Object.AllObjects<VerwaltungVonKommunikationen>(), x => Assert.True(x.UpdatedOn > vorher[x.Id]));
        }

        [Fact]
        public void ListFiltersHideShowAndPurgeBySubject()
        {
            ShareDatabase.Use();
            var admin = Gui.Create();
            var kunde = Object.NewObject<Organisation>();
            kunde.Domäne = "kunde3.example";
            kunde.WriteToDatabase();
            var eingang = CommunicationTests.Übernehmen("Rechnung 3-1", "kai.roth@kunde3.example", "ich@localhost");
            var ausgang = CommunicationTests.Übernehmen("Rechnung 3-2", "ich@localhost", "kai.roth@kunde3.example");
            var rundschreiben = CommunicationTests.Übernehmen("Rundschreiben 3", "news@kunde3.example", "ich@localhost");

            var view = Object.NewObject<VerwaltungVonKommunikationen>();
            // Clears every filter first, so only the filters set below narrow the list.
            view.AlleFilterLöschen(admin);
            view.AlleTrefferAnzeigen = true; // "top 50" is T-SQL
            int?[] ids() => view.GetKommunikationen().Select(x => x.Id).OrderBy(x => x).ToArray();
            view.Organisation = kunde;
            Assert.Equal(new[] { eingang.Id, ausgang.Id, rundschreiben.Id }, ids());
            // The contact of eingang's creator also took part in ausgang, but not in the circular
            // from news@, which drops out.
            view.Ansprechperson = eingang.Ersteller.Ansprechperson;
            Assert.Equal(new[] { eingang.Id, ausgang.Id }, ids());
            view.EingängeAnzeigen = false;
            Assert.Equal(new[] { ausgang.Id }, ids());

            // hide the whole hit list, then the list shows hidden ones only on request
            view.GesamteTrefferlisteAusblenden(admin);
            Assert.Empty(ids());
            view.AuchAusgeblendeteAnzeigen = true;
            Assert.Equal(new[] { ausgang.Id }, ids());
            rundschreiben.Ausblenden(admin);
            Assert.Equal((true, "DarkGray", "White"), (rundschreiben.Ausgeblendet, rundschreiben.BackColor, rundschreiben.ForeColor));
            rundschreiben.Einblenden(admin);
            Assert.Equal("Gold", rundschreiben.BackColor);

            var ohneSuchbegriff = Object.NewObject<ParameterFürKommunkationenAufräumen>();
            ohneSuchbegriff.LöschungBestätigt = true;
            // This parameter is confirmed but has no search term, so the missing term is reported
            // before confirmation is checked.
            Assert.Equal("Kein Suchbegriff angegeben!", view.EMailsAufräumen(admin, ohneSuchbegriff));
            var parameter = Object.NewObject<ParameterFürKommunkationenAufräumen>();
            parameter.Suchbegriff = "Rechnung 3-";
            Assert.Equal("Löschung wurde nicht bestätigt!", view.EMailsAufräumen(admin, parameter));
            parameter.LöschungBestätigt = true;
            // "Rechnung 3-" matches both invoices but not "Rundschreiben 3", hence 2, which the
            // two lookups below confirm.
            Assert.Equal("Es wurden 2 Kommunikationen gelöscht", view.EMailsAufräumen(admin, parameter));
            Assert.Empty(Object.ObjectsByValue<Kommunikation>("Betreff", "Rechnung 3-1"));
            Assert.Single(Object.ObjectsByValue<Kommunikation>("Betreff", "Rundschreiben 3"));
        }
    }
}
