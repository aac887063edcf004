/*
 * Checks the SolutionManager's validity and deletion rules against a fresh SolutionManagerDatabase
 * in each test. The tests cover the configuration, database access data, deleting customers and
 * organisations, and server lookup. Each test disposes its database through using and gets its
 * admin, plus a gui stub where needed, from Gui.Create. Being in the CharisConf collection keeps
 * these tests from running in parallel with the other tests in that collection.
 */
using System.IO;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.SolutionManager.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.SolutionManager
{
    [Collection("CharisConf")]
    public class RuleTests
    {
        [Fact]
        public void ConfigurationIsValidWithARootFolderOnThisHostAndAccessDataWithTheirParts()
        {
            using var db = new SolutionManagerDatabase();
            var (admin, _) = Gui.Create();
            // The configuration stays invalid until personal settings are ensured for the admin,
            // which also gives this host a root folder ending in source/repos.
            Assert.False(KonfigurationSolutionManager.IsValid);
            Object.OwnObject<PersönlicheEinstellungenSolutionManager>().PersönlicheEinstellungenSicherstellen(admin);
            Assert.True(KonfigurationSolutionManager.IsValid);
            var eigene = HostAbhängigeEinstellungenSolutionManager.GetOwn();
            Assert.EndsWith(Path.Combine("source", "repos"), eigene.StammverzeichnisFürLösungen);
            // Once written, a whitespace-only root folder makes the configuration invalid again,
            // so blank counts as missing.
            eigene.StammverzeichnisFürLösungen = " ";
            eigene.WriteToDatabase(true);
            Assert.False(KonfigurationSolutionManager.IsValid);

            var zugang = Datenbankzugangsdaten.NewObject();
            // A backslash in the server name splits it: the part before it stays in Servername,
            // the part after goes to Instanzname, and GetHost joins them again.
            zugang.Servername = @"db01\SQL2019";
            Assert.Equal("db01", zugang.Servername);
            Assert.Equal("SQL2019", zugang.Instanzname);
            Assert.Equal(@"db01\SQL2019", zugang.GetHost());
            zugang.Datenbankname = "Kunden";
            zugang.IntegrierteSicherheit = true;
            // With a database name and integrated security, no user name or password is needed for
            // validity.
            Assert.True(zugang.IsValid());
            var mitAnmeldung = Datenbankzugangsdaten.NewObject();
            mitAnmeldung.Servername = "db01";
            mitAnmeldung.Datenbankname = "Kunden";
            // Without integrated security user name and password are needed.
            Assert.False(mitAnmeldung.IsValid());
        }

        [Fact]
        public void CustomersAndOrganisationsFollowTheirRules()
        {
            using var db = new SolutionManagerDatabase();
            var (admin, gui) = Gui.Create();
            var kunde = Kunde.NewObject();
            kunde.Organisation.Homepage = "https://www.ixvivia.de/kontakt";
            // UpdateNamensraum derives the namespace from the homepage's host, reversed and
            // without the www prefix.
            kunde.UpdateNamensraum();
            Assert.Equal("de.ixvivia", kunde.Namensraum);

            var kunden = new VerwaltungVonKunden();
            // KundeLöschen returns null on success and a message otherwise: first because no row
            // is selected, then because the customer has a Debitor; gui.Deleted counts the one
            // removal.
            Assert.Equal("Es ist kein Kunde selektiert.", kunden.KundeLöschen(admin));
            gui.Rows["Kunden"] = kunde;
            kunde.Debitor = "4711";
            Assert.Equal("Dieser Kunde kann nicht gelöscht werden.", kunden.KundeLöschen(admin));
            kunde.Debitor = null;
            Assert.Null(kunden.KundeLöschen(admin));
            Assert.Equal(1, gui.Deleted);

            var organisationen = new VerwaltungVonOrganisationen();
            // With no organisation selected, deletion counts as possible; selecting one that has a
            // solution makes it impossible.
            Assert.True(organisationen.GetLöschenMöglich());
            organisationen.SelektierteOrganisation = kunde.Organisation;
            kunde.Organisation.AnzahlLösungen = 1;
            Assert.False(organisationen.GetLöschenMöglich());

            // A blank address or host name finds no server before any query.
            Assert.Null(Server.Find(" ", "srv01"));
            // A blank host name likewise gives null.
            Assert.Null(Server.Find("10.0.0.1", ""));
        }
    }
}
