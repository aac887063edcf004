/*
 * Checks two parts of the FirewallManager administration. First, opening a test database runs the
 * bootstrap, which runs the data migration task ServerZuweisen once and stores its result. Second,
 * VerwaltungVonServer lists servers by search term and then also by organisation, and it offers
 * only the organisations that exist.
 */
using System.Linq;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.FirewallManager.Objects.Objects;
using Xunit;
using DataMigrationTaskExecution = de.ixvivia.Charis.Objects.Objects.DataMigrationTaskExecution;

namespace de.ixvivia.Tests.FirewallManager
{
    [Collection("CharisConf")]
    public class AdministrationTests
    {
        [Fact]
        public void BootstrapRunsTheDataMigrationTaskServerZuweisenOnceAndKeepsItsOutcome()
        {
            using var db = new FirewallManagerDatabase();

            // The execution row exists right after the database is created, so the bootstrap ran
            // inside the FirewallManagerDatabase constructor.
            var execution = DataMigrationTaskExecution.AllObjects().Single(x => x.DataMigrationTaskRef?.TechnicalName == "ServerZuweisen");
            Assert.NotNull(execution.ExecutionFinishedOn);
            // Its statement ran: "update … from" is T-SQL, which a SQL Server takes and SQLite refuses.
            Assert.Contains("executeNonQuery: update x", execution.Message);
            // No task is left pending, so a later bootstrap won't run ServerZuweisen again.
            Assert.Empty(Bootstrapper.GetNewDataMigrationTasks());
        }

        [Fact]
        public void AdministrationListsItsObjectsBySearchTermAndOrganisation()
        {
            using var db = new FirewallManagerDatabase();
            var organisation = Organisation.NewObject();
            organisation.Kurzform = "ACME";
            organisation.WriteToDatabase(true);
            // fw2 has no organisation, so it drops out once an organisation filter is set; web1
            // never matches "fw".
            foreach (var (hostname, owner) in new[] { ("fw1", organisation), ("fw2", null), ("web1", organisation) })
            {
                var server = Server.NewObject();
                server.Hostname = hostname;
                server.Organisation = owner;
                server.WriteToDatabase(true);
            }
            var verwaltung = VerwaltungVonServer.NewObject();

            verwaltung.Suchbegriff = "fw";
            // The expected order puts fw2 before fw1, not the order in which they were created.
            Assert.Equal(new[] { "fw2", "fw1" }, verwaltung.GetServer().Select(x => x.Hostname));
            verwaltung.Organisation = organisation;
            Assert.Equal(new[] { "fw1" }, verwaltung.GetServer().Select(x => x.Hostname));
            // Only the one organisation written above is offered.
            Assert.Equal(new[] { "ACME" }, verwaltung.GetErlaubteOrgniasationen().Select(x => x.Kurzform));
        }
    }
}
