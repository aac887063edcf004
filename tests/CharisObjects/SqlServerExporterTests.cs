/*
 * Tests two rules of the SQL Server export helper without needing a database. Before the export
 * tool runs, an earlier output file with the same name is deleted, and a tool that fails raises an
 * exception. A split export made of numbered files is joined back into the main file.
 */
using System;
using System.IO;
using de.ixvivia.Charis.Objects;
using Xunit;

namespace de.ixvivia.Tests.CharisObjects
{
    /// <summary>
    /// The export itself runs a Windows console tool; of its own rules, those before the tool run
    /// here: the earlier export is removed and a failing tool is reported.
    /// </summary>
    public class SqlServerExporterTests
    {
        [Fact]
        public void EarlierExportIsRemovedAndFailingToolReported()
        {
            var folder = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, "Shop.sql");
            File.WriteAllText(path, "earlier export");
            try
            {
                // The call has to fail. By the time it does, the Shop.sql written above is already
                // gone, so the old file is removed before the tool starts.
                var exception = Assert.Throws<Exception>(() => new SqlServerExporter(folder, "Shop.sql").ExportDatabase(null, 0, 4));
                Assert.StartsWith("ExportDatabase failed", exception.Message);
                Assert.False(File.Exists(path));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SplitExportIsJoinedInNumericOrderLeavingOtherFiles()
        {
            var folder = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, "Shop.sql");
            // Creates Shop.sql, Shop1.sql, Shop2.sql, Shop10.sql and Shopping.sql. Each holds its
            // own suffix plus a semicolon, so the merged text shows which parts went in and in
            // what order.
            foreach (var part in new[] { "", "1", "2", "10", "ping" })
                File.WriteAllText(Path.Combine(folder, "Shop" + part + ".sql"), part + ";");
            try
            {
                path.MergeFiles();
                // In numeric order part 10 comes after part 2. Sorting the names as text would
                // give ";1;10;2;".
                Assert.Equal(";1;2;10;", File.ReadAllText(path));
                // Only Shop.sql and Shopping.sql are left, which shows the numbered parts are
                // deleted after joining.
                Assert.Equal(2, Directory.GetFiles(folder).Length);
                // Shopping.sql has the same prefix, but its suffix is not a number, so it is
                // neither merged nor deleted.
                Assert.Equal("ping;", File.ReadAllText(Path.Combine(folder, "Shopping.sql")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
