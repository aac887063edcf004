using System;
using System.Linq;
using System.IO;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// Extensions for <see cref="Path"/>-functions.
    /// </summary>
    public static class PathExtension
    {
        /// <summary>
        /// Gets a temporary file name and ensures, that the file is not existing and the folder is created.
        /// </summary>
        /// <param name="extension">Extension independently of .'</param>
        /// <param name="subfolder">A subfolder of the temp folder to put the file into.</param>
        /// <returns>Path to a temp file inside <paramref name="subfolder"/> of <see cref="Path.GetTempPath()"/> with <paramref name="extension"/>.</returns>
        public static string GetTempFileName(this string extension, string subfolder)
        {
            // A null or empty extension yields null. The extension is appended as given, so it
            // must carry its own dot, e.g. ".txt".
            if (string.IsNullOrEmpty(extension)) return null;
            string tempPath = Path.GetTempPath();
            var file = null as string;
            do
            {
                // The name is the current tick count in hexadecimal. Ticks advance between passes,
                // so a name that already exists is replaced by a later one on the next pass.
                string filename = DateTime.Now.Ticks.ToString("X");
                // Path.Combine throws on a null subfolder. A rooted subfolder replaces the temp
                // path.
                file = Path.Combine(tempPath, subfolder, filename + extension);
                string folder = Path.GetDirectoryName(file);
                // The folder is created on every pass so the returned path's folder always exists.
                // CreateDirectory does nothing when the folder is already there.
                if (folder != null)
                    Directory.CreateDirectory(folder);
            }
            while (File.Exists(file));
            // No file is created here; the existence check only holds at the moment it ran.
            return file;
        }

        /// <summary>
        /// Gets a temporary file name and ensures, that the file is not existing.
        /// </summary>
        /// <param name="extension">Extension independently of .'</param>
        /// <returns>Path to a temp file inside <see cref="Path.GetTempPath()"/> with <paramref name="extension"/>.<returns>
        public static string GetTempFileName(this string extension)
            => GetTempFileFromExtension(extension);

        /// <summary>
        /// Gets a temporary file name from an extension and ensures, that the file is not existing.
        /// </summary>
        /// <param name="extension">Extension independently of .'</param>
        /// <returns>Path to a temp file inside <see cref="Path.GetTempPath()"/> with <paramref name="extension"/>.<returns>
        public static string GetTempFileFromExtension(this string extension)
        {
            if (string.IsNullOrEmpty(extension)) return null;
            string tempPath = Path.GetTempPath();
            var file = null as string;
            // Unlike the subfolder overload, no directory is created; the file goes straight into
            // the temp folder.
            do
            {
                string filename = DateTime.Now.Ticks.ToString("X");
                file = Path.Combine(tempPath, filename + extension);
            }
            while (File.Exists(file));
            return file;
        }

        /// <summary>
        /// Gets a temporary file name from a file name with extension and ensures, that the file is not existing.
        /// </summary>
        /// <param name="nameWithExtension"><see cref="Path.GetFileName(string)"/>.</param>
        /// <returns>Path to a temp file inside <see cref="Path.GetTempPath()"/> with <paramref name="nameWithExtension"/>.<returns>
        public static string GetTempFileFromFileNameWithExtension(this string nameWithExtension)
        {
            // There is no existence check here, so the returned path may name a file that already
            // exists.
            if (string.IsNullOrEmpty(nameWithExtension)) return null;
            string tempPath = Path.GetTempPath();
            return Path.Combine(tempPath, nameWithExtension);
        }

        /// <summary>
        /// Gets a file from the largest folder recursive.
        /// </summary>
        /// <param name="directory">Root folder.</param>
        /// <param name="filenamePattern">Wildcard filename pattern.</param>
        /// <returns>Path to a file with pattern <paramref name="filenamePattern"/> in root <paramref name="directory"/> in any directory including the subdirectories.</returns>
        public static string GetFileFromLargestFolderRecursive(this string directory, string filenamePattern)
        {
            // Directory.GetFiles throws when the root folder is missing. Matches come from all
            // subfolders.
            var files = Directory.GetFiles(directory, filenamePattern, SearchOption.AllDirectories);
            if (files.Length > 0)
            {
                // The match whose folder holds the most files wins. On ties, MaxBy keeps the first
                // match in enumeration order. Each match recounts its folder.
                return files.MaxBy(x => GetNumberOfFiles(Path.GetDirectoryName(x)));
            }
            else
            {
                return null;
            }
        }

        private static int GetNumberOfFiles(string folderPath)
        {
            // GetDirectoryName returns null for a root path, which counts as zero files.
            if (string.IsNullOrWhiteSpace(folderPath)) return 0;

            // This counts every file in that folder, not only pattern matches, and no subfolders.
            return Directory.GetFiles(folderPath, "*.*", SearchOption.TopDirectoryOnly).Length;
        }

        /// <summary>
        /// Gets the most recent file in a folder recursive.
        /// </summary>
        /// <param name="directory">Root folder.</param>
        /// <param name="filenamePattern">Wildcard filename pattern.</param>
        /// <returns>Path to a file with pattern <paramref name="filenamePattern"/> in root <paramref name="directory"/> in any directory including the subdirectories.</returns>
        public static string GetMostRecentFileRecursive(this string directory, string filenamePattern)
        {
            var files = Directory.GetFiles(directory, filenamePattern, SearchOption.AllDirectories);
            if (files.Length > 0)
            {
                // The newest local last-write time wins. On ties, the first match in enumeration
                // order is kept.
                return files.MaxBy(x => File.GetLastWriteTime(x));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Renames a file.
        /// </summary>
        /// <param name="sourceFilePath">File path of the file to be renamed.</param>
        /// <param name="targetFilename">Final filename of the file (filename only, no absolute path).</param>
        /// <returns>Absolute file path of the new file.</returns>
        public static string RenameFile(this string sourceFilePath, string targetFilename)
        {
            string folderpath = Path.GetDirectoryName(sourceFilePath);
            // A source without a folder part leaves the target relative to the current directory.
            var targetFilePath = string.IsNullOrEmpty(folderpath) ? targetFilename : Path.Combine(folderpath, targetFilename);

            if (string.Equals(Path.GetFullPath(sourceFilePath), Path.GetFullPath(targetFilePath), StringComparison.Ordinal))
                return targetFilePath;
            // An existing target is deleted first because File.Move without overwrite throws when
            // the destination exists.
            if (File.Exists(targetFilePath))
                File.Delete(targetFilePath);

            File.Move(sourceFilePath, targetFilePath);
            return targetFilePath;
        }
    }
}
