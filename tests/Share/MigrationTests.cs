/*
 * Checks the Share data-migration tasks run during bootstrap. Each task has exactly one execution
 * record, whose Message is empty on success. The seeded usage categories appear in their expected
 * order. Rerunning one task by its loid fills in the shown name and domain of a contact stored
 * with only its address.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Share.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.Share
{
    [Collection("CharisConf")]
    public class MigrationTests
    {
        [Fact]
        public void ShareMigrationTasksRunOnceAtBootstrapAndUpdateContacts()
        {
            ShareDatabase.Use();
            // each task of the model ran once; the T-SQL "update … from" one records its failure
            var ausführungen = Object.AllObjects<DataMigrationTaskExecution>();
            // Single fails the test if a task ran more than once or not at all.
            string meldung(string loid) => ausführungen.Single(x => x.DataMigrationTaskRef?.Loid == new Guid(loid)).Message;
            Assert.Null(meldung("61221064-a2d0-49aa-a4dd-6d270b3cfb48"));
            Assert.NotNull(meldung("36f1622b-5f86-4676-b519-dce65ffe5bcf"));
            Assert.Null(meldung("da4178c9-808e-4a32-ba6b-a80b6df0357b"));
            Assert.Equal(new[] { "geschäftlich", "Homeoffice", "privat", "mobil", "mobil geschäftlich", "mobil privat" },
                Object.AllObjects<Verwendungskategorie>().Select(x => x.Bezeichnung));

            // a contact stored with its address only is named by "Ansprechpersonen aktualisieren"
            var person = Object.NewObject<Ansprechperson>();
            // Assigned quietly, so the values derived from the address are left for the migration
            // task to set.
            person.v_EMailAdresse.AssignValueQuietly("ute.lang@kunde8.example");
            person.WriteToDatabase();
            Bootstrapper.RunDataMigrationTask(DataMigrationTask.ObjectByLoid(new Guid("da4178c9-808e-4a32-ba6b-a80b6df0357b")));
            // Read by SQL from the table, so the check sees the stored row.
            var gespeichert = Object.ObjectsUsingSql<Ansprechperson>("select x.* from Ansprechperson x where x.Id=" + person.Id).Single();
            Assert.Equal(("Ute Lang", "kunde8.example"), (gespeichert.Anzeige, gespeichert.Domäne));
        }
    }
}
