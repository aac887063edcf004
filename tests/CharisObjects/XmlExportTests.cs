/*
 * Tests the designer's round trip of entity definitions through XML. Entities are exported into
 * the model folder, for example Language.xml, and importing that folder undoes later edits. A
 * deleted attribute comes back with its old Loid, and the attribute count is restored. Two smaller
 * tests cover details the import relies on. An object collected by the garbage collector and
 * loaded again is cached again. A language configuration's base language is resolved by Loid among
 * the imported languages.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Objects;
using Xunit;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using File = System.IO.File;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.CharisObjects
{
    [Collection("CharisConf")]
    public class XmlExportTests
    {
        [Fact]
        public void EntitiesAreExportedAsXmlAndImportedBack()
        {
            using var db = DesignerDatabase.Open();
            SourceCodeSettings.SolutionFolder = Path.Combine(db.Folder, "solution");
            var caller = DesignerCaller.Create();
            var administration = Object.NewObject<AdministrationOfEntities>();
            // The attribute count is taken before any change; after IsoCode is deleted and the
            // folder imported, the count must match again.
            var attributes = Object.AllObjects<Attribute>().Count;
            // a template that came as bare base64, without a name or an extension
            var language = Object.ObjectByValue<Entity>("TechnicalName", "Language");
            language.HtmlTemplate = de.ixvivia.Charis.Objects.Objects.File.FromBase64String(Convert.ToBase64String("<p/>"u8.ToArray()));
            language.WriteToDatabase();
            // With no name to go by, the local copy is only checked to lie under the temp path.
            Assert.StartsWith(Path.GetTempPath(), language.HtmlTemplate.GetLocalCopySync());

            // ExportAsXml returns a message that ends with the folder it wrote to.
            Assert.EndsWith("entities exported to " + SourceCodeSettings.ModelFolder, administration.ExportAsXml(caller));
            var xml = File.ReadAllText(Path.Combine(SourceCodeSettings.ModelFolder, "Language.xml"));
            Assert.Contains("<TechnicalName>IsoCode</TechnicalName>", xml);

            var isoCode = language.Attributes.Single(x => x.TechnicalName == "IsoCode");
            // These two edits, a deleted attribute and a renamed entity, are what the import must
            // undo.
            isoCode.DeleteInDatabase();
            language.Name = "changed";
            language.WriteToDatabase();

            administration.ImportFromFolder(caller, new ParameterForFolder { Folder = SourceCodeSettings.ModelFolder });

            // The name comes back as exported from the model database, "Sprache (Core)", not the
            // "changed" written afterwards.
            Assert.Equal("Sprache (Core)", Object.ObjectByValue<Entity>("TechnicalName", "Language").Name);
            // Matching the old Loid shows the import recreates the attribute with its exported
            // identity rather than a new one.
            Assert.Equal(isoCode.Loid, Object.ObjectsByValue<Attribute>("Entity", language.Id).Single(x => x.TechnicalName == "IsoCode").Loid);
            Assert.Equal(attributes, Object.AllObjects<Attribute>().Count);
        }

        /// <summary>
        /// The import matches the compositions it reads against the loaded ones by identity, which
        /// the cache gives only if an object loaded again after being collected is cached again.
        /// </summary>
        [Fact]
        public void ObjectLoadedAgainAfterBeingCollectedIsCachedAgain()
        {
            using var db = new CharisDatabase();
            // The object is loaded in a separate method marked NoInlining. That way no local in
            // this frame keeps it alive when GC.Collect runs.
            loadLanguage();
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Same holds only if the first load after collection put the object back into the
            // cache, so the second call returns that instance.
            Assert.Same(Object.ObjectById<Language>(1), Object.ObjectById<Language>(1));
        }

        [Fact]
        public void LanguageConfigurationImportFindsItsBaseLanguageAmongTheImportedLanguages()
        {
            using var db = new CharisDatabase();
            var language = Object.ObjectById<Language>(1);
            var configuration = Object.NewObject<LanguageConfiguration>();
            configuration.WriteToDatabase();
            var xml = new XmlDocument();
            // Language and BaseLanguage carry the same Loid, and the LanguageReference gets a
            // fresh one; BaseLanguage comes after Languages, so it must resolve against the
            // language read just before.
            xml.LoadXml($"<LanguageConfiguration><Languages><LanguageReference><Loid>{Guid.NewGuid()}</Loid>" +
                        $"<Language Loid=\"{language.Loid}\">{language.Name}</Language></LanguageReference></Languages>" +
                        $"<BaseLanguage Loid=\"{language.Loid}\">{language.Name}</BaseLanguage></LanguageConfiguration>");

            configuration.UpdateFromXml(xml.DocumentElement);

            // The ?. lets a null BaseLanguage fail the assertion instead of throwing.
            Assert.Equal(language.Loid, configuration.BaseLanguage?.Loid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void loadLanguage() => Object.ObjectById<Language>(1);
    }
}
