using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Bootstrap;
using de.ixvivia.Charis.Objects.CodeGenerator;
using de.ixvivia.Charis.Objects.Objects;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Xunit;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using File = System.IO.File;

namespace de.ixvivia.Tests.CharisObjects
{
    [Collection("CharisConf")]
    public class CodeGeneratorTests
    {
        /// <summary>
        /// A new solution "Demo", its model a user database that the bootstrap makes from Charis'
        /// model: two entities, one referencing the other, one with a file. The code generated for it
        /// compiles against 016.
        /// </summary>
        [Fact]
        public void CodeGeneratedForASmallModelCompiles()
        {
            using var db = new CharisDatabase(false);
            RuntimeSettings.ApplyUserDatabaseSettings(new DatabaseSettings(Path.Combine(db.Folder, "Demo.sqlite3")));
            Bootstrapper.CheckUserDatabase();
            SourceCodeSettings.SolutionFolder = Path.Combine(db.Folder, "solution");
            // The model validation reads with T-SQL statements (SQL Server only); without it the
            // folders it assures are made here, and the objects project isn't published either.
            SourceCodeSettings.AssureFolders();
            var customer = newEntity("Customer");
            newAttribute(customer, "Name", AttributeTypeBase.String);
            newAttribute(customer, "Photo", AttributeTypeBase.File);
            // a document template whose name holds quotes and a backslash
            var template = DocumentTemplate.NewObject();
            template.Entity = customer;
            template.Name = "Offer \"Standard\" A\\B";
            template.WriteToDatabase();
            newAttribute(newEntity("Order"), "Customer", AttributeTypeBase.ReferenceByID, customer);
            // a service whose project a former run made: its wait time is written into the project
            var service = Service.NewObject();
            service.Name = service.TechnicalName = "Mailer";
            service.WaitTimeInSeconds = 120;
            service.WriteToDatabase();
            var worker = Path.Combine(SourceCodeSettings.SolutionFolder, "Demo.Service.Mailer", "Worker.cs");
            Directory.CreateDirectory(Path.GetDirectoryName(worker));
            File.WriteAllText(worker, "        private const int waitTimeInSeconds = 30;");
            var generator = new CodeGenerator(DesignerCaller.Create())
            {
                ValidateModel = false,
                AssureObjectsProjectIsPublished = false,
                GenerateDatabaseBackup = false,
                UpdatePackageReferences = false
            };

            Assert.StartsWith("code generated", generator.Generate());
            Assert.True(File.Exists(Path.Combine(SourceCodeSettings.SolutionFolder, "Demo.sqlite3")));
            Assert.Contains("private const int waitTimeInSeconds = 120;", File.ReadAllText(worker));
            // The objects project of a solution builds against 016 with the SDK's implicit usings, as 016 does.
            var files = Directory.GetFiles(SourceCodeSettings.ProjectFolder, "*.cs", SearchOption.AllDirectories);
            var implicitUsings = "global using System; global using System.Collections.Generic; global using System.IO; global using System.Linq; global using System.Net.Http; global using System.Threading; global using System.Threading.Tasks;";
            var runtime = Path.GetDirectoryName(typeof(object).Assembly.Location);
            var charis = typeof(Entity).Assembly;
            var references = ((string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES")).Split(Path.PathSeparator).Where(x => x.StartsWith(runtime))
                .Concat(charis.GetReferencedAssemblies().Select(x => Assembly.Load(x).Location)).Append(charis.Location).Distinct()
                .Select(x => MetadataReference.CreateFromFile(x));
            var compilation = CSharpCompilation.Create("Demo.Objects", files.Select(x => File.ReadAllText(x)).Append(implicitUsings).Select(x => CSharpSyntaxTree.ParseText(x)), references,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary, nullableContextOptions: NullableContextOptions.Enable));

            Assert.Contains(files, x => x.EndsWith(Path.Combine("Model", "OrderBase.cs")));
            Assert.Contains(files, x => x.EndsWith(Path.Combine("DocumentTemplates", "Customer.cs")));
            Assert.Empty(compilation.GetDiagnostics().Where(x => x.Severity == DiagnosticSeverity.Error));
        }

        /// <summary>Application projects switched off and on again in the settings select the application types again.</summary>
        [Fact]
        public void ApplicationTypesAreSelectedAgainWhenApplicationProjectsAreSwitchedOnAgain()
        {
            using var db = DesignerDatabase.Open();
            var type = ApplicationType.NewObject();
            type.Name = type.TechnicalName = "WebAPI";
            type.WriteToDatabase();
            var settings = CodeGeneratorSettings.NewObject();
            settings.WriteToDatabase();

            foreach (var on in new bool?[] { false, true, false, true })
                settings.GenerateApplicationProjects = on;

            Assert.Single(ApplicationTypeReference.ObjectsByValue<ApplicationTypeReference>("CodeGeneratorSettingsOwner", settings.Id));
        }

        /// <summary>A template folder as zip tools write it: an entry for the folder itself, then its file.</summary>
        [Fact]
        public void TemplateFolderWithFolderEntriesIsCopied()
        {
            var folder = Path.Combine(Path.GetTempPath(), "charis-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var zip = Path.Combine(folder, "template.zip");
                using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                {
                    archive.CreateEntry("Template/");
                    using var writer = new StreamWriter(archive.CreateEntry("Template/Program.cs").Open());
                    writer.Write("class Program {}");
                }

                ArchiveHelper.CopyArchiveFolder(zip, "Template/", Path.Combine(folder, "copy"));

                Assert.Equal("class Program {}", File.ReadAllText(Path.Combine(folder, "copy", "Program.cs")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A multi-valued text per language, the model in German and English: each language's data
        /// object property has a JSON name of its own (one name twice makes serializing fail).
        /// </summary>
        [Fact]
        public void LanguagePropertiesOfADataObjectHaveJsonNamesOfTheirOwn()
        {
            using var db = DesignerDatabase.Open();
            var configuration = LanguageConfiguration.NewObject();
            configuration.BaseLanguage = Language.GetLanguage("de");
            configuration.WriteToDatabase();
            foreach (var isoCode in new[] { "de", "en" })
            {
                var reference = configuration.NewComposition<LanguageReference>("LanguageConfiguration");
                reference.Language = Language.GetLanguage(isoCode);
                reference.WriteToDatabase();
            }
            var notes = Attribute.NewObject();
            notes.Entity = newEntity("Customer");
            notes.Name = notes.TechnicalName = "Notes";
            notes.AttributeType = AttributeTypeBase.String;
            notes.MaximumCardinality = -1;
            notes.LanguageSpecific = true;

            var code = notes.SourceCodeForPocoProperty();

            Assert.Contains("[JsonPropertyName(\"notes\")]", code);
            Assert.Contains("[JsonPropertyName(\"notes_en\")]", code);
        }

        /// <summary>With the core attributes, as Charis' own entities have them (see its data objects).</summary>
        private static Entity newEntity(string name)
        {
            var entity = Entity.NewObject();
            entity.Name = name;
            entity.TechnicalName = name;
            entity.DatabaseTableName = name;
            entity.WriteToDatabase();
            foreach (var (core, type) in new[] { ("Id", AttributeTypeBase.IntegralNumber), ("Loid", AttributeTypeBase.GUID), ("CreatedOn", AttributeTypeBase.Instant), ("UpdatedOn", AttributeTypeBase.Instant), ("SortKey", AttributeTypeBase.IntegralNumber) })
                newAttribute(entity, core, type);
            return entity;
        }

        private static void newAttribute(Entity entity, string name, AttributeType type, Entity referenced = null)
        {
            var attribute = Attribute.NewObject();
            attribute.Entity = entity;
            attribute.Name = name;
            attribute.TechnicalName = name;
            attribute.AttributeType = type;
            attribute.MaximumCardinality = 1;
            attribute.IsReference = referenced != null;
            attribute.ReferencedEntity = referenced;
            attribute.WriteToDatabase();
        }
    }
}
