using System;
using System.IO;
using System.Linq;

namespace de.ixvivia.Charis.Tools
{
    public static class FileManager
    {
        /// <summary>
        /// Empties the directory but keeps the directory itself. Files go first, then subfolders.
        /// The read-only flag is cleared first, because deleting a read-only file fails.
        /// </summary>
        public static void DeleteAllContent(string directory, bool continueOnError = false)
        {
            var directoryInfo = new DirectoryInfo(directory);

            var files = directoryInfo.GetFiles();
            foreach (var file in files)
            {
                try
                {
                    File.SetAttributes(file.FullName, FileAttributes.Normal);
                    file.Delete();
                }
                catch (Exception)
                {
                    if (continueOnError == false)
                    {
                        throw;
                    }
                }
            }

            var directories = directoryInfo.GetDirectories();
            foreach (var subDirectory in directories)
            {
                try
                {
                    // The recursive call uses the default continueOnError of false. The first
                    // failure inside a subfolder therefore aborts that subfolder, which is then
                    // skipped as a whole when this call continues on error.
                    // A linked folder is removed as a link; what it points to stays.
                    if (subDirectory.LinkTarget == null)
                    {
                        DeleteAllContent(subDirectory.FullName);
                    }
                    // Non-recursive Directory.Delete requires an empty folder, which is why its
                    // content is cleared first.
                    Directory.Delete(subDirectory.FullName);
                }
                catch (Exception)
                {
                    if (continueOnError == false)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the folder tree first so that File.Copy finds its target folders. Only
        /// subfolders are created, so targetDirectory itself must already exist for top-level
        /// files. Paths are mapped by their part relative to sourceDirectory. Existing
        /// target files make File.Copy throw, or are skipped when continueOnError is set.
        /// </summary>
        public static void CopyAllContent(string sourceDirectory, string targetDirectory, bool continueOnError = false)
        {
            // copy directories
            var directories = Directory.GetDirectories(sourceDirectory, "*", SearchOption.AllDirectories);
            foreach (var directory in directories)
            {
                Directory.CreateDirectory(Path.Combine(targetDirectory, Path.GetRelativePath(sourceDirectory, directory)));
            }

            // copy files
            var files = Directory.GetFiles(sourceDirectory, "*.*", SearchOption.AllDirectories);
            foreach (var file in files)
            {
                try
                {
                    File.Copy(file, Path.Combine(targetDirectory, Path.GetRelativePath(sourceDirectory, file)));
                }
                catch (Exception)
                {
                    if (continueOnError == false)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// The newest write time among files directly inside the folder, ignoring subfolders.
        /// Returns null for a null or empty path, or when the folder holds no files.
        /// </summary>
        public static DateTime? GetMaxTimestamp(string directory)
        {
            if (!string.IsNullOrEmpty(directory))
            {
                return new DirectoryInfo(directory).GetFiles().OrderByDescending(f => f.LastWriteTime)
                    .FirstOrDefault()?.LastWriteTime;
            }

            return null;
        }
    }
}
