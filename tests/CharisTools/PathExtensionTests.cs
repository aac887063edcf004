/*
 * Tests the path helpers: temp file names in a created subfolder, finding the newest file in a
 * folder tree, and renaming a file to its own name.
 */
using System;
using System.IO;
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class PathExtensionTests
    {
        [Fact]
        public void TempFileNameLiesInItsCreatedSubfolderAndIsFree()
        {
            var subfolder = "charis-tools-" + Guid.NewGuid().ToString("N");

            // Called on the extension string. It creates the subfolder under the temp path but not
            // the file.
            var file = ".pdf".GetTempFileName(subfolder);

            Assert.Equal(Path.Combine(Path.GetTempPath(), subfolder), Path.GetDirectoryName(file));
            Assert.True(Directory.Exists(Path.GetDirectoryName(file)));
            Assert.EndsWith(".pdf", file);
            Assert.False(File.Exists(file));
            // Deleting without recursion succeeds only because the folder is empty, which shows no
            // file was created.
            Directory.Delete(Path.GetDirectoryName(file));
        }

        [Fact]
        public void MostRecentFileIsFoundInSubfolders()
        {
            var root = Directory.CreateTempSubdirectory("charis-tools-").FullName;
            var older = Path.Combine(root, "a.log");
            var newer = Path.Combine(Directory.CreateDirectory(Path.Combine(root, "sub")).FullName, "b.log");
            File.WriteAllText(older, "");
            File.WriteAllText(newer, "");
            // Excluded by the "*.log" pattern even though it was written last.
            File.WriteAllText(Path.Combine(root, "c.txt"), "");
            // Moved back one hour, so b.log is clearly the newest regardless of timer resolution
            // between the writes.
            File.SetLastWriteTime(older, DateTime.Now.AddHours(-1));

            // b.log lies in a subfolder, so the search has to descend into it.
            Assert.Equal(newer, root.GetMostRecentFileRecursive("*.log"));
            Directory.Delete(root, true);
        }

        [Fact]
        public void RenamingAFileToItsOwnNameKeepsIt()
        {
            var file = Path.Combine(Directory.CreateTempSubdirectory("charis-tools-").FullName, "a.txt");
            File.WriteAllText(file, "data");

            // RenameFile takes a bare file name and returns the resulting path. With the same
            // name, the path is unchanged and the content stays.
            Assert.Equal(file, file.RenameFile("a.txt"));
            Assert.Equal("data", File.ReadAllText(file));
            Directory.Delete(Path.GetDirectoryName(file), true);
        }
    }
}
