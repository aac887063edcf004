/*
 * Runs the solution workflows on a fresh SolutionManager database in each test. The tests create a
 * solution from the configured defaults, read project files from its folder, reference other
 * solutions and their entities, run the model's data migration tasks and filter the server list.
 * Objects are written with WriteToDatabase(true), and values set by the code under test are
 * checked after rereading the object by its Id.
 */
using System.IO;
using System.Linq;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Bootstrap;
using DataMigrationTask = de.ixvivia.Charis.Objects.Objects.DataMigrationTask;
using DataMigrationTaskExecution = de.ixvivia.Charis.Objects.Objects.DataMigrationTaskExecution;
using de.ixvivia.SolutionManager.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.SolutionManager
{
    /// <summary>
    /// The solutions' own model and user databases are SQL Server databases (Datenbankzugangsdaten
    /// need a server): what reads them is only joined up; these tests cover what runs on the
    /// SolutionManager database.
    /// </summary>
    [Collection("CharisConf")]
    public class SolutionTests
    {
        [Fact]
        public void NewSolutionsTakeTheDefaultsAndProjectsAreReadFromTheirFolder()
        {
            using var db = new SolutionManagerDatabase();
            var (admin, gui) = Gui.Create();
            // LösungAnlegen copies these model database defaults into the new solution, split into
            // server and instance just as in the access data.
            var konfiguration = Object.AssureObject<KonfigurationSolutionManager>();
            konfiguration.StandardwerteFürModelldatenbanken.Servername = @"db01\SQL2019";
            konfiguration.StandardwerteFürModelldatenbanken.WriteToDatabase(true);
            var organisation = Organisation.NewObject();
            organisation.Domäne = "ixvivia.de";
            // The namespace derived from the domain becomes the prefix of the solution's folder
            // name.
            organisation.UpdateNamensraum();
            organisation.WriteToDatabase(true);
            var verwaltung = new VerwaltungVonLösungen { Organisation = organisation };
            verwaltung.PersönlicheEinstellungenSicherstellen(admin);
            var eigene = HostAbhängigeEinstellungenSolutionManager.GetOwn();
            // Pointing the root folder at db.Folder keeps the solution folders inside the test
            // database's folder.
            eigene.StammverzeichnisFürLösungen = db.Folder;
            eigene.WriteToDatabase(true);

            gui.Shown = verwaltung;
            // LösungAnlegen runs with the administration shown in the gui stub and creates exactly
            // one solution, which Single requires.
            verwaltung.LösungAnlegen(admin);
            var lösung = Lösung.AllObjects<Lösung>().Single();
            Assert.Equal("db01", lösung.Modelldatenbank.Servername);
            Assert.Equal("SQL2019", lösung.Modelldatenbank.Instanzname);
            lösung.Name = "Shop";
            lösung.WriteToDatabase(true);
            // The folder is the root joined with namespace and name: de.ixvivia plus Shop gives
            // de.ixvivia.Shop.
            Assert.Equal(Path.Combine(db.Folder, "de.ixvivia.Shop"), lösung.Verzeichnis);

            // A project folder named after the solution with an .Objects suffix holds a
            // version.txt and a csproj.
            var projekt = Directory.CreateDirectory(Path.Combine(lösung.Verzeichnis, "de.ixvivia.Shop.Objects")).FullName;
            File.WriteAllText(Path.Combine(projekt, "version.txt"), "1.4.2\n");
            File.WriteAllText(Path.Combine(projekt, "de.ixvivia.Shop.Objects.csproj"),
                "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup><TargetFramework>net10.0</TargetFramework></PropertyGroup>" +
                "<ItemGroup><PackageReference Include=\"ixvivia.de.Charis.Objects\" Version=\"18.0.1\" /></ItemGroup></Project>");
            // AlleProjekteAktualisieren reads three values into the solution: the version from
            // version.txt without its trailing newline, the TargetFramework, and the version of
            // the Charis package reference.
            verwaltung.AlleProjekteAktualisieren(admin);
            // Rereading by Id shows what the update stored, not the stale instance.
            lösung = Lösung.ObjectById(lösung.Id);
            Assert.Equal(("1.4.2", "net10.0", "18.0.1"), (lösung.Version, lösung.DotNetVersion, lösung.CharisVersion));
        }

        [Fact]
        public void AReferenceOffersTheOtherSolutionsAndItsEntities()
        {
            using var db = new SolutionManagerDatabase();
            var (admin, _) = Gui.Create();
            var basis = Lösung.NewObject();
            basis.Name = "Basis";
            basis.WriteToDatabase(true);
            var shop = Lösung.NewObject();
            shop.Name = "Shop";
            shop.WriteToDatabase(true);
            var kunde = Entität.NewObject();
            kunde.Lösung = basis;
            kunde.Name = "Kunde";
            kunde.TechnischerName = "Kunde";
            kunde.WriteToDatabase(true);

            var verweis = Lösungsverweis.NewObject();
            verweis.VerweisendeLösung = shop;
            // Without a used solution, EntitätenAktualisieren returns a message.
            Assert.Equal("Es ist keine verwendete Lösung angegeben.", verweis.EntitätenAktualisieren(admin));
            // GetMöglicheLösungen leaves out the referring solution, so only Basis remains.
            Assert.Equal(basis.Id, verweis.GetMöglicheLösungen().Single().Id);
            verweis.VerwieseneLösung = basis;
            verweis.WriteToDatabase(true);
            // Basis has no model database given: there is nothing to take over.
            Assert.Null(verweis.EntitätenAktualisieren(admin));

            var entitätenverweis = Entitätenverweis.NewObject();
            entitätenverweis.Lösungsverweis = verweis;
            entitätenverweis.Entität = kunde;
            // Anzeige shows the entity's name, and the only possible entity is Kunde, which
            // belongs to the referenced Basis.
            Assert.Equal("Kunde", entitätenverweis.Anzeige);
            Assert.Equal(kunde.Id, entitätenverweis.GetMöglicheEntitäten().Single().Id);
            // A null result means there was no message.
            Assert.Null(entitätenverweis.GeerbteAttributeSicherstellen(admin));
        }

        [Fact]
        public void MigrationTasksOfTheModelRunOnTheSolutionManagerData()
        {
            using var db = new SolutionManagerDatabase();
            var organisation = Organisation.NewObject();
            organisation.Domäne = "ixvivia.de";
            organisation.WriteToDatabase(true);
            var lösung = Lösung.NewObject();
            lösung.Organisation = organisation;
            lösung.ModelldatenbankHost = "db01";
            lösung.Modelldatenbankname = "ShopModell";
            lösung.WriteToDatabase(true);

            // Executions already present are counted, so that Skip checks only those added by the
            // three runs below.
            var bootstrap = Object.AllObjects<DataMigrationTaskExecution>().Count;
            // Each task is looked up by its TechnicalName and run directly, in this order.
            foreach (var name in new[] { "OrganisationNamensraumAktualisieren", "AnzahlLösungenBeiOrganisationSetzen", "DatenbankzugangsdatenMigrieren" })
                Bootstrapper.RunDataMigrationTask(Object.ObjectByValue<DataMigrationTask>("TechnicalName", name));

            Assert.All(Object.AllObjects<DataMigrationTaskExecution>().Skip(bootstrap), x => Assert.Null(x.Message));
            organisation = Organisation.ObjectById(organisation.Id);
            // The namespace comes from the domain, and the count reflects the one solution.
            Assert.Equal(("de.ixvivia", 1), (organisation.Namensraum, organisation.AnzahlLösungen));
            lösung = Lösung.ObjectById(lösung.Id);
            // The migration moves the old host and name fields into Modelldatenbank, sets
            // integrated security and clears ModelldatenbankHost.
            Assert.Null(lösung.ModelldatenbankHost);
            Assert.Equal(("db01", "ShopModell", true), (lösung.Modelldatenbank.Servername, lösung.Modelldatenbank.Datenbankname, lösung.Modelldatenbank.IntegrierteSicherheit));
        }

        [Fact]
        public void AdministrationsListBySearchTermAndOrganisation()
        {
            using var db = new SolutionManagerDatabase();
            var ixvivia = Organisation.NewObject();
            ixvivia.Kurzform = "IXV";
            ixvivia.WriteToDatabase(true);
            // Two servers belong to the organisation with short form IXV, and backup belongs to
            // none.
            foreach (var (hostname, organisation) in new[] { ("srv-web", ixvivia), ("srv-db", ixvivia), ("backup", null) })
            {
                var server = Server.NewObject();
                server.Hostname = hostname;
                server.Organisation = organisation;
                server.WriteToDatabase(true);
            }

            // The search term matches host names and, as the second case shows, the organisation's
            // short form regardless of case; results come sorted by host name, srv-db before
            // srv-web.
            var verwaltung = new VerwaltungVonServer { Suchbegriff = "db" };
            Assert.Equal(new[] { "srv-db" }, verwaltung.GetServer().Select(x => x.Hostname));
            verwaltung = new VerwaltungVonServer { Suchbegriff = "ixv" };
            Assert.Equal(new[] { "srv-db", "srv-web" }, verwaltung.GetServer().Select(x => x.Hostname));
            // Filtering by organisation returns the two servers that belong to it.
            verwaltung = new VerwaltungVonServer { Organisation = ixvivia };
            Assert.Equal(2, verwaltung.GetServer().Count);
        }
    }
}
