/*
 * Imports two XML resources through the administration-of-entities own object.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using IMigrationTask = de.ixvivia.Charis.Interfaces.IMigrationTask;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;
using System;
using System.IO;
using System.Text;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class AssureEntityColumnConfiguration : IMigrationTask
    {
        public void Run()
        {
			// The resource texts are written into a fresh temp folder, which is then passed to
			// ImportFromFolder, so the import reads exactly these two files.
			importCoreEntities();
        }

        private void importCoreEntities()
        {
            // Unlike most tasks here, a missing own object throws instead of returning.
            var ownObject = Object.OwnObject<AdministrationOfEntities>();
            if (ownObject == null)
                throw new Exception("no own object found for administration of entities");

            var tempPath = Path.Combine(Path.GetTempPath(), "CharisCoreEntities");

            // Deleting the folder first keeps leftover files from an earlier run out of the
            // import.
            if (Directory.Exists(tempPath))
                Directory.Delete(tempPath, true);

            Directory.CreateDirectory(tempPath);

            writeFileFromResource(tempPath, "ColumnConfiguration.xml", Properties.Resources.ColumnConfiguration);
            writeFileFromResource(tempPath, "VerwaltungVonSpaltenkonfigurationen.xml", Properties.Resources.VerwaltungVonSpaltenkonfigurationen);

            ownObject.ImportFromFolder(tempPath);
		}

        private static void writeFileFromResource(string folderPath, string fileName, string content)
        {
	        var fullName = Path.Combine(folderPath, fileName);
	        // Encoding.UTF8 writes a byte order mark ahead of the text.
	        File.WriteAllText(fullName, content, Encoding.UTF8);
        }
    }
}
