using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.CharisObjects
{
    [Collection("CharisConf")]
    public class BootstrapTests
    {
        [Fact]
        public void UserDatabaseGetsTablesColumnsModelDataAndRunsPendingMigrationsOnce()
        {
            using var db = new CharisDatabase(bootstrap: false);
            // two pending data migration tasks in the model: one that runs, one whose class is missing
            foreach (var (name, className) in new[] { ("ok", typeof(de.ixvivia.Charis.Objects.MigrationTasks.AssignPrivilegeRefUsingPrivilege).FullName), ("broken", "de.ixvivia.Charis.Objects.MigrationTasks.Missing") })
            {
                var task = Object.NewObject<DataMigrationTask>(db.Model);
                task.Name = name;
                task.ClassName = className;
                task.ForceCoreInsertIntoDatabase(db.Model);
            }

            Bootstrapper.CheckUserDatabase();

            var tables = Database.ExistingTables(db.User);
            Assert.Subset(tables.ToHashSet(), new[] { "File", "DatabaseProperty", "Language", "LanguageConfiguration", "LanguageReference", "User", "Privilege", "UserPrivilege", "DataMigrationTask", "DataMigrationTaskExecution", "MigrationTask" }.ToHashSet());
            var userColumns = Database.ExistingColumns("User", db.User);
            Assert.Contains("PasswordHash", userColumns);
            Assert.Contains("Language", userColumns);
            Assert.DoesNotContain("Password", userColumns); // transient
            Assert.DoesNotContain("Privileges", userColumns); // composition

            Assert.Equal(new[] { "English", "German" }, Language.AllObjects(db.User).Select(x => x.Name));
            Assert.Equal("Administrator", Privilege.ObjectByLoid(Privilege.Administrator.Loid, db.User).Name);

            var executions = Object.AllObjects<DataMigrationTaskExecution>();
            Assert.Equal(2, executions.Count);
            Assert.All(executions, x => Assert.NotNull(x.ExecutionFinishedOn));
            Assert.Null(executions.Single(x => x.DataMigrationTaskRef.Name == "ok").Message);
            Assert.Contains("NullReferenceException", executions.Single(x => x.DataMigrationTaskRef.Name == "broken").Message);
            Assert.Empty(Bootstrapper.GetNewDataMigrationTasks());
        }
    }
}
