/*
 * Tests two folder helpers on throwaway trees under the temp folder. CopyAllContent copies a
 * folder's files and subfolders into a target, keeping their relative paths. DeleteAllContent
 * empties a folder, removing a symbolic link inside it without deleting what the link points to.
 * Each test deletes its root only after its assertions pass.
 */
using System.IO;
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class FileManagerTests
    {
        [Fact]
        public void CopyAllContentKeepsTheTreeUnderTheTarget()
        {
            var root = Directory.CreateTempSubdirectory("charis-tools-").FullName;
            // Parent of data/sub is data, which becomes the source with one file and one
            // subfolder.
            var source = Directory.CreateDirectory(Path.Combine(root, "data", "sub")).Parent.FullName;
            var target = Directory.CreateDirectory(Path.Combine(root, "backup")).FullName;
            File.WriteAllText(Path.Combine(source, "a.txt"), "a");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "b");

            // The source is given with a trailing separator; the assertions show that its contents
            // land directly under the target, not under a data folder.
            FileManager.CopyAllContent(source + Path.DirectorySeparatorChar, target);

            Assert.Equal("a", File.ReadAllText(Path.Combine(target, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            Directory.Delete(root, true);
        }

        [Fact]
        public void DeleteAllContentRemovesALinkedFolderButNotWhatItPointsTo()
        {
            var root = Directory.CreateTempSubdirectory("charis-tools-").FullName;
            var emptied = Directory.CreateDirectory(Path.Combine(root, "temp")).FullName;
            var kept = Directory.CreateDirectory(Path.Combine(root, "kept")).FullName;
            File.WriteAllText(Path.Combine(kept, "k.txt"), "k");
            // The link points outside the folder being emptied, at a folder holding k.txt.
            Directory.CreateSymbolicLink(Path.Combine(emptied, "link"), kept);

            FileManager.DeleteAllContent(emptied);

            Assert.Empty(Directory.GetFileSystemEntries(emptied));
            // k.txt still existing shows that the link was removed without its target's contents
            // being deleted.
            Assert.True(File.Exists(Path.Combine(kept, "k.txt")));
            Directory.Delete(root, true);
        }
    }
}
