using System.IO.Compression;
using System.Net;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects;

/// <summary>
/// Hilfsklasse für das Arbeiten mit charisSolutionTemplate.zip.
/// </summary>
public static class ArchiveHelper
{
    /// <summary>
    /// Extrahiert das Modell-Skript aus der charisSolutionTemplate.zip.
    /// </summary>
    /// <returns>SQL-Inhalt des Modells</returns>
    public static string GetInitModelScript()
    {
        // Any failure, whether in download, lookup or read, is rethrown wrapped as "init model
        // script not found", with the cause kept as the inner exception.
        try
        {
            string templatePath = DownloadCharisSolutionTemplate();
            try
            {
                return GetArchiveFileContent(templatePath, "de.ixvivia.Training01.sql");
            }
            finally
            {
                // The downloaded archive is deleted even when reading fails, so no template stays
                // in the temp folder.
                File.Delete(templatePath);
            }
        }
        catch (Exception ex)
        {
            throw new Exception("init model script not found", ex);
        }
    }

    /// <summary>
    /// Extrahiert Projektdateien aus der charisSolutionTemplate.zip in den Zielordner.
    /// </summary>
    /// <param name="targetFolder">Zielordner für extrahierte Dateien</param>
    /// <param name="templateNamespace">Template-Namensraum (z.B. Beispiel.Wissensdatenbank)</param>
    /// <param name="templateApplicationType">Template-Anwendungstyp (z.B. Web)</param>
    /// <param name="templateApplicationName">Template-Anwendungsname (z.B. Training/Extended)</param>
    public static void CopyProject(string targetFolder, string templateNamespace,
                                   string templateApplicationType, string templateApplicationName)
    {
        string templatePath = DownloadCharisSolutionTemplate();
        try
        {
            // The trailing slash keeps the prefix match from also taking sibling folders that
            // share the name, e.g. "A.Web.Training" versus "A.Web.TrainingX".
            string sourceFolder = $"{templateNamespace}.{templateApplicationType}.{templateApplicationName}/";
            CopyArchiveFolder(templatePath, sourceFolder, targetFolder);
        }
        finally
        {
            File.Delete(templatePath);
        }
    }

    /// <summary>
    /// Kopiert einen Ordner aus der ZIP-Vorlage in den Zielordner.
    /// </summary>
    /// <param name="solutionTemplate">Pfad zur charisSolutionTemplate.zip</param>
    /// <param name="sourceFolder">Quell-Pfad im ZIP-Archiv</param>
    /// <param name="targetFolder">Ziel-Ordner auf dem Dateisystem</param>
    public static void CopyArchiveFolder(string solutionTemplate, string sourceFolder, string targetFolder)
    {
        using ZipArchive archive = ZipFile.OpenRead(solutionTemplate);
        IEnumerable<ZipArchiveEntry> entries =
            archive.Entries.Where(x => x.FullName.StartsWith(sourceFolder));
        // An empty target falls back to the current directory, so the containment check below has
        // an absolute base to compare against.
        string baseFolder = Path.GetFullPath(string.IsNullOrEmpty(targetFolder) ? "." : targetFolder);

        foreach (ZipArchiveEntry entry in entries)
        {
            // Replace removes every occurrence of the prefix, not only the leading one, and
            // archive separators are turned into backslashes.
            string relativePath = entry.FullName.Replace(sourceFolder, "").Replace("/", "\\");
            string fullPath     = Path.GetFullPath(Path.Combine(targetFolder, relativePath));

            // Entries whose resolved path leaves the target folder, through ".." segments or a
            // rooted path, abort the copy with an IOException. Files already extracted stay in
            // place.
            string pathInBase = Path.GetRelativePath(baseFolder, fullPath);
            if (Path.IsPathRooted(pathInBase)
                || pathInBase == ".."
                || pathInBase.StartsWith(".." + Path.DirectorySeparatorChar)
                || pathInBase.StartsWith(".." + Path.AltDirectorySeparatorChar))
                throw new IOException("archive entry \"" + entry.FullName + "\" is outside of the target folder");

            if (string.IsNullOrEmpty(entry.Name))
            {
                Directory.CreateDirectory(fullPath);
                continue;
            }

            // Creating the parent first lets nested files extract into folders not yet present.
            string? dir = Path.GetDirectoryName(fullPath);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);

            // Existing files in the target are overwritten.
            entry.ExtractToFile(fullPath, true);
        }
    }

    /// <summary>
    /// Liest den Inhalt einer einzelnen Datei aus dem ZIP-Archiv.
    /// </summary>
    /// <param name="solutionTemplate">Pfad zur charisSolutionTemplate.zip</param>
    /// <param name="archiveFilePath">Vollständiger Pfad im ZIP</param>
    /// <returns>Inhalt der Datei als String</returns>
    /// <exception cref="Exception">Datei nicht im Archiv gefunden</exception>
    public static string GetArchiveFileContent(string solutionTemplate, string archiveFilePath)
    {
        using ZipArchive archive = ZipFile.OpenRead(solutionTemplate);
        // The match is exact and case-sensitive on the full archive path, including folders.
        ZipArchiveEntry? entry = archive.Entries.FirstOrDefault(x => Equals(x.FullName, archiveFilePath));

        if (entry == null)
            throw new Exception("file \"" + archiveFilePath + "\" not found in archive");

        // The entry is written under its bare file name in the shared temp folder, so an existing
        // file of that name is overwritten and then deleted.
        string tempFile = Path.Combine(Path.GetTempPath(), entry.Name);
        entry.ExtractToFile(tempFile, true);
        string content = File.ReadAllText(tempFile);
        File.Delete(tempFile);
        return content;
    }

    /// <summary>
    /// Lädt charisSolutionTemplate.zip in den Temp-Ordner.
    /// </summary>
    /// <returns>Pfad zur heruntergeladenen ZIP-Datei</returns>
    public static string DownloadCharisSolutionTemplate()
    {
        // The fixed file name means concurrent callers share and overwrite the same temp file.
        string tempFile = Path.Combine(Path.GetTempPath(), "charisSolutionTemplate.zip");
        DownloadFile("https://software.example/SolutionManager/Prod/charisSolutionTemplate.zip", tempFile);
        return tempFile;
    }

    /// <summary>
    /// Lädt eine Datei von einer URL herunter.
    /// </summary>
    /// <param name="url">Quell-URL</param>
    /// <param name="dateipfad">Zieldateipfad</param>
    public static void DownloadFile(string url, string dateipfad)
    {
        using WebClient client = new();
        client.DownloadFile(url, dateipfad);
    }
}
