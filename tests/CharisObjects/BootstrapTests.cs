/*
 * Two tests of Bootstrapper.CheckUserDatabase on the temporary databases of CharisDatabase. The
 * first prepares an empty user database by hand, with two data migration tasks in the model and a
 * User table of an earlier release, then checks that one bootstrap adds the missing tables and
 * columns, copies the model's languages and privileges and records each task's execution, even
 * when the task fails. The second bootstraps first, then fakes the next release: a new model task
 * and an older version in DatabaseProperty. A second bootstrap must run just that task and stamp
 * the project's version.
 */
using System.Data;
using System.IO;
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools.CodeFiles;
using Xunit;

namespace de.ixvivia.Tests.CharisObjects
{
    /// <summary>
    /// CharisDatabase sets static settings, and xUnit runs the tests of one collection one after
    /// another, never in parallel.
    /// </summary>
    [Collection("CharisConf")]
    public class BootstrapTests
    {
        [Fact]
        public void UserDatabaseGetsTablesColumnsModelDataAndRunsPendingMigrationsOnce()
        {
            // Without the bootstrap, the tasks and the old table are in place before the first
            // CheckUserDatabase.
            using var db = new CharisDatabase(bootstrap: false);
            // two pending data migration tasks in the model: one that runs, one whose class is missing
            foreach (var (name, className) in new[] { ("ok", typeof(de.ixvivia.Charis.Objects.MigrationTasks.AssignPrivilegeRefUsingPrivilege).FullName), ("broken", "de.ixvivia.Charis.Objects.MigrationTasks.Missing") })
            {
                var task = Object.NewObject<DataMigrationTask>(db.Model);
                task.Name = name;
                task.ClassName = className;
                task.ForceCoreInsertIntoDatabase(db.Model);
            }

            // a user table of an earlier release, without the standard columns
            Database.ExecuteTextCommandNonQuery(db.User.ConnectionString(), "create table [User] ([Id] integer primary key, [UserName] nvarchar(4000))", null, "earlier table");
            // This row has no Loid or CreatedOn, so the asserts on ada show that the bootstrap
            // fills both for existing rows.
            Database.ExecuteTextCommandNonQuery(db.User.ConnectionString(), "insert into [User] ([UserName]) values ('ada')", null, "earlier user");

            Bootstrapper.CheckUserDatabase();

            var ada = User.AllObjects(db.User).Single(x => x.UserName == "ada");
            Assert.NotNull(ada.Loid);
            Assert.NotNull(ada.CreatedOn);
            var tables = Database.ExistingTables(db.User);
            Assert.Subset(tables.ToHashSet(), new[] { "File", "DatabaseProperty", "Language", "LanguageConfiguration", "LanguageReference", "User", "Privilege", "UserPrivilege", "DataMigrationTask", "DataMigrationTaskExecution", "MigrationTask" }.ToHashSet());
            var userColumns = Database.ExistingColumns("User", db.User);
            Assert.Contains("PasswordHash", userColumns);
            Assert.Contains("Language", userColumns);
            // Transient attributes get no column.
            Assert.DoesNotContain("Password", userColumns); // transient
            Assert.DoesNotContain("Privileges", userColumns); // composition

            Assert.Equal(new[] { "English", "German" }, Language.AllObjects(db.User).Select(x => x.Name));
            Assert.Equal("Administrator", Privilege.ObjectByLoid(Privilege.Administrator.Loid, db.User).Name);

            var executions = Object.AllObjects<DataMigrationTaskExecution>();
            // The task whose class is missing still gets an execution, with a finish time and the
            // exception text as its message.
            Assert.Equal(2, executions.Count);
            Assert.All(executions, x => Assert.NotNull(x.ExecutionFinishedOn));
            Assert.Null(executions.Single(x => x.DataMigrationTaskRef.Name == "ok").Message);
            Assert.Contains("NullReferenceException", executions.Single(x => x.DataMigrationTaskRef.Name == "broken").Message);
            // Nothing is left pending after one run, the failed task included, so a second
            // bootstrap would not retry it.
            Assert.Empty(Bootstrapper.GetNewDataMigrationTasks());
        }

        [Fact]
        public void VersionRaiseAppliesAModelChange()
        {
            // started once: the user database is validated under the version of the Objects assembly
            using var db = new CharisDatabase();
            // the next release: a new data migration task in the model, the database validated under an older version
            var task = Object.NewObject<DataMigrationTask>(db.Model);
            task.Name = "next";
            task.ClassName = typeof(de.ixvivia.Charis.Objects.MigrationTasks.AssignPrivilegeRefUsingPrivilege).FullName;
            task.ForceCoreInsertIntoDatabase(db.Model);
            // The update has no where clause, so every DatabaseProperty row gets the older
            // version.
            var older = SqlFactory.CreateDbParameter(db.User, "@older", DbType.String);
            older.Value = "0.9.0.0";
            Database.ExecuteTextCommandNonQuery(db.User.ConnectionString(), "update [DatabaseProperty] set [Value]=@older", new[] { older }, "older version");

            Bootstrapper.CheckUserDatabase();

            // Single also fails if any other task has an execution, so the version raise ran only
            // the new task.
            Assert.Equal("next", Object.AllObjects<DataMigrationTaskExecution>().Single().DataMigrationTaskRef.Name);
            // the database now holds the version the Objects project file gives (the one CsProjFile stamps)
            var projectFile = Path.Combine(System.AppContext.BaseDirectory, "../../../../de.ixvivia.Charis.Objects/de.ixvivia.Charis.Objects.csproj");
            Assert.Equal(new CsProjFile(projectFile).GetVersion(), Database.Fetch1Row(db.User.ConnectionString(), "select [Value] from [DatabaseProperty]")["Value"]);
        }
    }
}
