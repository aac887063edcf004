/*
 * Imports the column-configuration entities. It writes two XML resources into a freshly emptied
 * temp folder and passes that folder to ImportFromFolder on the AdministrationOfEntities object.
 */
using System;
using System.IO;
using System.Text;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Properties;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AssureEntityColumnConfiguration : IMigrationTask
{
	public void Run()
	{
		importCoreEntities();
	}

	private void importCoreEntities()
	{
		var administrationOfEntities = Object.OwnObject<AdministrationOfEntities>();
		// Without this object nothing could be imported, so the migration fails loudly instead of
		// silently skipping.
		if (administrationOfEntities == null) throw new Exception("no own object found for administration of entities");
		var importFolder = Path.Combine(Path.GetTempPath(), "CharisCoreEntities");
		// Clearing leftovers first ensures that only the two files written below are imported.
		if (Directory.Exists(importFolder))
		{
			Directory.Delete(importFolder, true);
		}

		Directory.CreateDirectory(importFolder);
		writeFileFromResource(importFolder, "ColumnConfiguration.xml", Resources.ColumnConfiguration);
		writeFileFromResource(importFolder, "VerwaltungVonSpaltenkonfigurationen.xml",
			Resources.VerwaltungVonSpaltenkonfigurationen);
		administrationOfEntities.ImportFromFolder(importFolder);
	}

	/// <summary>
	/// Writes the content as UTF-8 under the given name and replaces any file of that name.
	/// </summary>
	private static void writeFileFromResource(string folderPath, string fileName, string content)
	{
		var filePath = Path.Combine(folderPath, fileName);
		File.WriteAllText(filePath, content, Encoding.UTF8);
	}
}
