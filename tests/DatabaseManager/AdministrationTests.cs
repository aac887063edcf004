/*
 * Tests the database manager's administration objects. Automatic recognition turns stored database
 * credentials into instances and servers, and a repeated run creates nothing new. The server
 * listing is filtered by search term and organisation.
 */
using System.Linq;
using de.ixvivia.DatabaseManager.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.DatabaseManager
{
    [Collection("CharisConf")]
    public class AdministrationTests
    {
        [Fact]
        public void RecognisingCreatesInstancesAndServersFromStoredCredentialsOnce()
        {
            using var db = new DatabaseManagerDatabase();
            var organisation = Organisation.NewObject();
            organisation.Kurzform = "ACME";
            organisation.WriteToDatabase(true);
            var datenbank = Datenbank.NewObject();
            datenbank.Organisation = organisation;
            datenbank.WriteToDatabase(true);
            // Spaces around the name and mixed case are deliberate. The expected instance has both
            // parts trimmed, lower-cased and split at the backslash.
            datenbank.Zugangsdaten.Servername = @" SQL01 \Prod";
            datenbank.Zugangsdaten.Benutzername = "sa";
            datenbank.WriteToDatabase(true);
            var server = Server.NewObject();
            // This server exists beforehand, so recognition has to link to it instead of creating
            // another.
            server.Hostname = "sql01";
            server.WriteToDatabase(true);
            var verwaltung = VerwaltungVonDatenbankinstanzen.NewObject();

            verwaltung.AutomatischErkennen(Gui.Create());
            // Recognition runs twice, and Single below proves it adds no second instance.
            verwaltung.AutomatischErkennen(Gui.Create());

            var instanz = Datenbankinstanz.AllObjects().Single();
            Assert.Equal(("sql01", "prod", "sa"), (instanz.Servername, instanz.Instanzname, instanz.Benutzername));
            Assert.Equal(server.Id, instanz.Server.Id);
            // The server had no organisation. It takes over the one of the database whose
            // credentials named it.
            Assert.Equal("ACME", instanz.Server.Organisation.Kurzform);
            Assert.Equal("ACME", instanz.Organisation.Kurzform);
        }

        [Fact]
        public void AdministrationListsItsObjectsBySearchTermAndOrganisation()
        {
            using var db = new DatabaseManagerDatabase();
            var organisation = Organisation.NewObject();
            organisation.Kurzform = "ACME";
            organisation.WriteToDatabase(true);
            foreach (var (hostname, owner) in new[] { ("db1", organisation), ("db2", null), ("web1", organisation) })
            {
                var server = Server.NewObject();
                server.Hostname = hostname;
                server.Organisation = owner;
                server.WriteToDatabase(true);
            }
            var verwaltung = VerwaltungVonServer.NewObject();

            verwaltung.Suchbegriff = "db";
            // "db" matches db1 and db2 but not web1. Equal also compares order, so db2 must come
            // before db1.
            Assert.Equal(new[] { "db2", "db1" }, verwaltung.GetServer().Select(x => x.Hostname));
            verwaltung.Organisation = organisation;
            // The organisation filter works together with the search term, leaving out db2, which
            // has no owner.
            Assert.Equal(new[] { "db1" }, verwaltung.GetServer().Select(x => x.Hostname));
        }
    }
}
