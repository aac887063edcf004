/*
 * Migration that replaces the user, privilege and language entities with the versions embedded as
 * resources. Run first unhides hidden entities and deletes the current user and privilege entities
 * by technical name. It then writes the resource XML into a fresh temp folder, imports it through
 * the own administration-of-entities object, and finally repoints user references with SQL that
 * reads the entity Id by Loid after the import.
 */
using System.Text;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Properties;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks {
    public class ReplaceCoreEntities : IMigrationTask {
        public void Run() {
            unhideEntities();
            deleteUserRelatedEntities();
            importCoreEntities();
            runMigrationSqlForUserReference();
            assignIcons();
        }

        private void runMigrationSqlForUserReference() {
            // The variable gets the Id of the entity with this Loid, or null if none exists. The
            // update then sets ReferencedEntity to that value on every attribute with
            // AttributeType 7 that currently points at entity Id 2.
            var sql = @"declare @userEntityId int = (select Id from Entity e where e.Loid='4BDA2FBA-E568-49B0-8763-E9AD0BF03FDE')

update a
set
	a.ReferencedEntity=@userEntityId
from
	Attribute a
where
	a.AttributeType=7
	and a.ReferencedEntity=2";
            Database.ExecuteNonQuery(sql);
        }

        private void deleteUserRelatedEntities() {
            // Each call removes at most the first entity found with that technical name.
            deleteEntity("User");
            deleteEntity("Privilege");
            deleteEntity("UserPrivilege");
            deleteEntity("VerwaltungVonBenutzer");
            deleteEntity("VerwaltungVonBerechtigungen");
            deleteEntity("UserPrivilege");
        }

        private void assignIcons() {

        }

        private void importCoreEntities() {
            // The import depends on this object; without it an exception stops the run after the
            // unhide and delete steps have already been applied.
            var admin = Object.OwnObject<Objects.AdministrationOfEntities>();
            if (admin == null) {
                throw new Exception("no own object found for administration of entities");
            }
            var folderPath = Path.Combine(Path.GetTempPath(), "CharisCoreEntities");
            // Deleting and recreating the folder means only the nine files written below are in
            // it.
            if (Directory.Exists(folderPath)) {
                Directory.Delete(folderPath, true);
            }
            Directory.CreateDirectory(folderPath);
            writeFileFromResource(folderPath, "User.xml", Resources.User);
            writeFileFromResource(folderPath, "UserPrivilege.xml", Resources.UserPrivilege);
            writeFileFromResource(folderPath, "Privilege.xml", Resources.Privilege);
            writeFileFromResource(folderPath, "Language.xml", Resources.Language);
            writeFileFromResource(folderPath, "LanguageConfiguration.xml", Resources.LanguageConfiguration);
            writeFileFromResource(folderPath, "LanguageReference.xml", Resources.LanguageReference);
            writeFileFromResource(folderPath, "VerwaltungVonBenutzerCore.xml", Resources.VerwaltungVonBenutzerCore);
            writeFileFromResource(folderPath, "VerwaltungVonBerechtigungenCore.xml", Resources.VerwaltungVonBerechtigungenCore);
            writeFileFromResource(folderPath, "VerwaltungVonSprachenCore.xml", Resources.VerwaltungVonSprachenCore);
            admin.ImportFromFolder(folderPath);
        }

        /// <summary>
        /// Overwrites any file with the same name; Encoding.UTF8 writes the text with a byte order
        /// mark.
        /// </summary>
        private static void writeFileFromResource(string folderPath, string fileName, string content) {
            var filePath = Path.Combine(folderPath, fileName);
            File.WriteAllText(filePath, content, Encoding.UTF8);
        }


        private void deleteEntity(string technicalName) {
            // Single quotes in the name are doubled for the SQL literal, so Don't becomes
            // 'Don''t'; a null name leaves the literal empty.
            var sql = $"select x.* from [{de.ixvivia.Charis.Objects.Names.DatabaseTables.Entity}] x where x.{Names.Attributes.Entity.TechnicalName}='{technicalName?.Replace("'", "''")}'";
            var admin = Object.ObjectUsingSql<de.ixvivia.Charis.Objects.Objects.Entity>(sql);
            if (admin == null) {
                return;
            }
            admin.DeleteInDatabase();
        }


        private void unhideEntities() {
            // Every entity with Hidden=1 gets Hidden, BackColor and ForeColor set to null and
            // UpdatedOn set to the server time.
            var sql = $@"update e
set
	e.Hidden=null,
	e.BackColor=null,
	e.ForeColor=null,
	e.UpdatedOn=getdate()
from
	{de.ixvivia.Charis.Objects.Names.DatabaseTables.Entity} e
where
	e.Hidden=1";
            Database.ExecuteNonQuery(sql);
        }
    }
}
