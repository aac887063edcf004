/*
 * Writes a SQL dump of the user database into a folder by running the external export2sqlce.exe
 * tool with the user connection string. ExportDatabase removes old output, runs the tool, calls
 * FileExtension.MergeFiles on the target path and strips the first line of the result. It reports
 * progress to an optional BackgroundWorker.
 */
using System.ComponentModel;
using System.Diagnostics;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

#nullable enable

namespace de.ixvivia.Charis.Objects;

public class SqlServerExporter
{
    private readonly string folder;
    private readonly string fileName;

    public SqlServerExporter(string folder, string fileName)
    {
        this.folder = folder;
        this.fileName = fileName;
    }

    public void ExportDatabase(BackgroundWorker? worker, int count, int max)
    {
        worker?.ReportProgress(count.PercentageFrom(max), "write sql file (sql server)");
        var path = Path.Combine(folder, fileName);

        Directory.CreateDirectory(folder);

        // The old file is removed first so that a previous dump is never mistaken for this run's
        // output.
        if (File.Exists(path))
        {
            File.Delete(path);
        }

        var process = new ConsoleProcess(new ProcessStartInfo
        {
            FileName = "export2sqlce.exe",
            Arguments = "\"" +
                        DatabaseSettings.UserDatabase?.ConnectionString() + "\" " +
                        fileName,
            WorkingDirectory = folder
        }, worker, count.PercentageFrom(max), "write sql file (sql server)");

        try
        {
            process.Start();
            FileExtension.MergeFiles(path);
            removeFirstLine(path);
        }
        catch (Exception exception)
        {
            // A failure is rethrown with the method name and the tool's console output, and the
            // original exception is kept as the inner exception.
            throw new Exception(System.Reflection.MethodBase.GetCurrentMethod()?.Name +
                                " failed: " + process.Output(), exception);
        }

        worker?.ReportProgress(max.PercentageFrom(max), "sql file written (sql server)");
    }

    private void removeFirstLine(string filePath)
    {
        // When the target file is missing, the numbered part is used instead: "dump.sql" becomes
        // "dump_0000.sql" in the same folder.
        if (!File.Exists(filePath))
        {
            var newFileName = Path.GetFileNameWithoutExtension(filePath) + "_0000" +
                              Path.GetExtension(filePath);
            var directoryName = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directoryName))
            {
                filePath = Path.Combine(directoryName, newFileName);
            }
        }

        // The file is read as UTF-16 and written back as UTF-8, so this step also converts the
        // encoding; an empty file is written back empty.
        var lines = File.ReadAllLines(filePath, System.Text.Encoding.Unicode);
        File.Delete(filePath);
        if (lines.Length != 0)
        {
            lines = lines.Skip(1).ToArray();
        }

        File.WriteAllLines(filePath, lines, System.Text.Encoding.UTF8);
    }
}
