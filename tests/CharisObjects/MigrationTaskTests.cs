/*
 * Tests that migration tasks change the database they run on. One task is created as a model
 * object, and its class is taken from its name. The other is instantiated directly against a
 * designer database that holds the model's tables. Each test opens its own database in a using
 * block, so it is disposed when the test ends. The CharisConf collection keeps these tests from
 * running in parallel with the other tests of that xUnit collection.
 */
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.MigrationTasks;
using de.ixvivia.Charis.Objects.Objects;
using Xunit;

namespace de.ixvivia.Tests.CharisObjects
{
    [Collection("CharisConf")]
    public class MigrationTaskTests
    {
        [Fact]
        public void TaskNamedAfterItsClassRunsIt()
        {
            using var db = new CharisDatabase();
            var task = Object.NewObject<MigrationTask>(db.Model);
            // The name's words are joined without spaces and put under the MigrationTasks
            // namespace, as the next assertion checks: "Assign default language German" gives
            // AssignDefaultLanguageGerman.
            task.Name = "Assign default language German";
            Assert.Equal("de.ixvivia.Charis.Objects.MigrationTasks.AssignDefaultLanguageGerman", task.ClassName);

            task.Run();

            // Single throws on zero or several, so Run must leave exactly one
            // LanguageConfiguration, with German as both its base language and its only language.
            var configuration = Object.AllObjects<LanguageConfiguration>().Single();
            Assert.Equal(LanguageBase.German.Loid, configuration.BaseLanguage.Loid);
            Assert.Equal(LanguageBase.German.Loid, configuration.Languages.Single().Language.Loid);
        }

        /// <summary>
        /// A user form showing the user's privileges: the widget's new target, the privilege
        /// reference, is stored.
        /// </summary>
        [Fact]
        public void PrivilegeWidgetOfAUserFormStoresThePrivilegeReferenceAsTarget()
        {
            // Open copies the model database over the user database, so Entity rows such as User
            // and UserPrivilege can be looked up by TechnicalName.
            using var db = DesignerDatabase.Open();
            var user = Object.ObjectByValue<Entity>("TechnicalName", "User");
            var formView = Object.NewObject<FormView>();
            formView.Entity = user;
            // inserted alone: the tasks after writing a form view run T-SQL (SQL Server only)
            formView.ForceCoreInsertIntoDatabase(db.User);
            var widget = Object.NewObject<FormViewWidget>();
            widget.FormView = formView;
            widget.Attribute = user.Attributes.Single(x => x.TechnicalName == "Privileges");
            widget.WriteToDatabase();

            // The task is constructed and run directly, with no MigrationTask object or class name
            // involved.
            new ChangeTargetAttributeInFormViewWidgetPrivileges().Run();

            var privilegeRef = Object.ObjectByValue<Entity>("TechnicalName", "UserPrivilege").Attributes.Single(x => x.TechnicalName == "PrivilegeRef");
            // The value is read with raw SQL from the FormViewWidget table, so the assertion
            // checks what was stored rather than a cached object; Fetch1Row takes the first row,
            // the only widget written here.
            Assert.Equal(privilegeRef.Id, Database.Fetch1Row(db.User.ConnectionString(), "select [TargetAttribute] from [FormViewWidget]")["TargetAttribute"]);
        }
    }
}
