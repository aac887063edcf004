/*
 * Replaces the user, privilege and language entities with versions imported from embedded XML
 * resources. Run unhides every hidden entity, deletes the old entities by technical name, writes
 * the resource texts into a fresh temp folder and imports them through the own
 * AdministrationOfEntities object. Then an SQL update repoints reference attributes. That update
 * runs after the import and reads the user entity's Id by a fixed Loid. Nothing is wrapped in a
 * try, so an exception, such as the one for a missing AdministrationOfEntities, ends Run before
 * the later steps.
 */
using System;
using System.IO;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Properties;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class ReplaceCoreEntities : IMigrationTask
    {
        public void Run()
        {
            unhideEntities();
            deleteUserRelatedEntities();
            importCoreEntities();
            runMigrationSqlForUserReference();
            assignIcons();
        }

        private void runMigrationSqlForUserReference()
        {
            // If no entity has that Loid, @userEntityId is null and the matching attributes get a
            // null ReferencedEntity.
            Database.ExecuteNonQuery($@"declare @userEntityId int = (select Id from Entity e where e.Loid='4BDA2FBA-E568-49B0-8763-E9AD0BF03FDE')

update a
set
	a.ReferencedEntity=@userEntityId
from
	Attribute a
where
	a.AttributeType=7
	and a.ReferencedEntity=2");
        }

        private void deleteUserRelatedEntities()
        {
            // Each name is looked up on its own; a name without an entity leads to no delete.
            deleteEntity("User");
            deleteEntity("Privilege");
            deleteEntity("UserPrivilege");
            deleteEntity("VerwaltungVonBenutzer");
            deleteEntity("VerwaltungVonBerechtigungen");
            deleteEntity("UserPrivilege");
        }

        private void assignIcons()
        {
        }

        private void importCoreEntities()
        {
            var administrationOfEntities = Object.OwnObject<AdministrationOfEntities>();
            if (administrationOfEntities == null)
                throw new Exception("no own object found for administration of entities");

            // The folder is deleted with its contents and recreated on each run, so the import
            // sees only the files written below.
            var tempFolder = Path.Combine(Path.GetTempPath(), "CharisCoreEntities");
            if (Directory.Exists(tempFolder)) Directory.Delete(tempFolder, true);
            Directory.CreateDirectory(tempFolder);

            writeFileFromResource(tempFolder, "User.xml", Resources.User);
            writeFileFromResource(tempFolder, "UserPrivilege.xml", Resources.UserPrivilege);
            writeFileFromResource(tempFolder, "Privilege.xml", Resources.Privilege);
            writeFileFromResource(tempFolder, "Language.xml", Resources.Language);
            writeFileFromResource(tempFolder, "LanguageConfiguration.xml", Resources.LanguageConfiguration);
            writeFileFromResource(tempFolder, "LanguageReference.xml", Resources.LanguageReference);
            writeFileFromResource(tempFolder, "VerwaltungVonBenutzerCore.xml", Resources.VerwaltungVonBenutzerCore);
            writeFileFromResource(tempFolder, "VerwaltungVonBerechtigungenCore.xml", Resources.VerwaltungVonBerechtigungenCore);
            writeFileFromResource(tempFolder, "VerwaltungVonSprachenCore.xml", Resources.VerwaltungVonSprachenCore);
            // The import reads every file in the folder just filled.
            administrationOfEntities.ImportFromFolder(tempFolder);
        }

        private static void writeFileFromResource(string folderPath, string fileName, string content)
        {
            // An existing file of that name is overwritten, and the text is written as UTF-8.
            File.WriteAllText(Path.Combine(folderPath, fileName), content, System.Text.Encoding.UTF8);
        }

        private void deleteEntity(string technicalName)
        {
            // Single quotes are doubled so the name stays one SQL string literal; the object
            // returned is deleted, and a null result is skipped.
            Object
                .ObjectUsingSql<Entity>($"select x.* from [Entity] x where x.TechnicalName='{technicalName?.Replace("'", "''")}'")
                ?.DeleteInDatabase();
        }

        private void unhideEntities()
        {
            // Clears Hidden, BackColor and ForeColor on every entity with Hidden=1 and stamps
            // UpdatedOn.
            Database.ExecuteNonQuery($@"update e
set
	e.Hidden=null,
	e.BackColor=null,
	e.ForeColor=null,
	e.UpdatedOn=getdate()
from
	Entity e
where
	e.Hidden=1");
        }
    }
}
