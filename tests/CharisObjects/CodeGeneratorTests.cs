using System.IO;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.CodeGenerator;
using Xunit;
using File = System.IO.File;

namespace de.ixvivia.Tests.CharisObjects
{
    [Collection("CharisConf")]
    public class CodeGeneratorTests
    {
        [Fact]
        public void SourceFilesAreGeneratedForTheEntitiesOfTheModel()
        {
            using var db = DesignerDatabase.Open();
            SourceCodeSettings.SolutionFolder = Path.Combine(db.Folder, "solution");
            // The model validation reads with T-SQL statements (SQL Server only); without it the
            // folders it assures are made here, and the objects project isn't published either.
            SourceCodeSettings.AssureFolders();
            var generator = new CodeGenerator(DesignerCaller.Create())
            {
                ValidateModel = false,
                AssureObjectsProjectIsPublished = false,
                GenerateDatabaseBackup = false,
                UpdatePackageReferences = false
            };

            Assert.StartsWith("code generated", generator.Generate());
            Assert.Contains("class LanguageBase", File.ReadAllText(Path.Combine(SourceCodeSettings.BaseFolder, "LanguageBase.cs")));
            Assert.Contains("interface ILanguage", File.ReadAllText(Path.Combine(SourceCodeSettings.InterfaceFolder, "ILanguage.cs")));
            Assert.Contains("IsoCode", File.ReadAllText(Path.Combine(SourceCodeSettings.AttributeNamesFolder, "Language.cs")));
            Assert.True(File.Exists(Path.Combine(SourceCodeSettings.SolutionFolder, "de.ixvivia.Charis.sqlite3")));
        }
    }
}
