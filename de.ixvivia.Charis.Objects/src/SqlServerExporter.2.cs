/*
 * Produces a SQL script of the user database by running export2sqlce.exe in the target folder and
 * then post-processing its output. ExportDatabase removes any old file and starts the tool through
 * ConsoleProcess with the quoted connection string and the file name. It then merges the resulting
 * files at the target path and rewrites the result without its first line. Progress goes to the
 * optional BackgroundWorker before and after the run.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects;

public class SqlServerExporter {
    private readonly string fileName;
    private readonly string folder;

    public SqlServerExporter(string folder, string fileName) {
        this.folder = folder;
        this.fileName = fileName;
    }

    /// <summary>
    /// count and max set the progress shown while the tool runs; a null worker means nothing is
    /// reported.
    /// </summary>
    public void ExportDatabase(BackgroundWorker worker, int count, int max) {
        worker?.ReportProgress(count.PercentageFrom(max), $"write sql file (sql server)");

        string path = Path.Combine(folder, fileName);

        Directory.CreateDirectory(folder);

        // Deleting a leftover file first keeps an earlier export from being merged or trimmed
        // along with the new output.
        if (File.Exists(path)) File.Delete(path);

        // Quoting the connection string keeps it as a single argument despite its spaces and
        // semicolons; a null UserDatabase gives an empty quoted argument.
        ProcessStartInfo processStartInfo = new() {
            FileName         = $"export2sqlce.exe",
            Arguments        = $@"""{DatabaseSettings.UserDatabase?.ConnectionString()}"" {fileName}",
            WorkingDirectory = folder
        };

        ConsoleProcess cp = new(processStartInfo, worker, count.PercentageFrom(max), $"write sql file (sql server)");

        // A failure in the run, the merge or the trim is rethrown with the method name and the
        // tool's captured output, and the original exception is kept as the inner exception.
        try {
            cp.Start();
            FileExtension.MergeFiles(path);
            removeFirstLine(path);
        }
        catch(Exception e) {
            throw new Exception($"{MethodBase.GetCurrentMethod()?.Name} failed: {cp.Output()}", e);
        }

        worker?.ReportProgress(max.PercentageFrom(max), $"sql file written (sql server)");
    }

    private void removeFirstLine(string filePath) {
        // If the expected file is missing, the method falls back to the first numbered part, so
        // folder\db.sql becomes folder\db_0000.sql. When the path has no directory part, the
        // original path stays, and reading it throws.
        if (File.Exists(filePath) == false) {
            string fn = Path.GetFileNameWithoutExtension(filePath) + "_0000" + Path.GetExtension(filePath);
            string fp = Path.GetDirectoryName(filePath);

            if (string.IsNullOrEmpty(fp) == false) {
                filePath = Path.Combine(fp, fn);
            }
        }

        // The file is read as UTF-16 and written back as UTF-8, so the trim also converts the
        // encoding.
        string[] lines = File.ReadAllLines(filePath, Encoding.Unicode);

        File.Delete(filePath);

        // An empty file is written back empty.
        if (lines.Length > 0)
            lines = lines.Skip(1).ToArray();

        File.WriteAllLines(filePath, lines, Encoding.UTF8);
    }
}
