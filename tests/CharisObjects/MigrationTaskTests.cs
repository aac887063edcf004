/*
 * Checks that a migration task's class name comes from its display name, with the spaces removed
 * and the MigrationTasks namespace in front. Running the task applies that class, which here
 * leaves a single language configuration with German as both the base language and the only
 * language.
 */
using System.Linq;
using de.ixvivia.Charis.Objects.Abstract;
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
            task.Name = "Assign default language German";
            Assert.Equal("de.ixvivia.Charis.Objects.MigrationTasks.AssignDefaultLanguageGerman", task.ClassName);

            task.Run();

            var configuration = Object.AllObjects<LanguageConfiguration>().Single();
            Assert.Equal(LanguageBase.German.Loid, configuration.BaseLanguage.Loid);
            Assert.Equal(LanguageBase.German.Loid, configuration.Languages.Single().Language.Loid);
        }
    }
}
