using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects
{
    /// <summary>
    /// Extension helpers for file objects whose Content is a byte array; a null file is treated the
    /// same as missing content.
    /// </summary>
    public static class FileExtension
    {
        public static string ToBase64(this Objects.File file)
        {
            // Returns null rather than an empty string when there is no content, so callers can
            // tell "none" from "empty".
            return file?.Content == null ? null : Convert.ToBase64String(file.Content);
        }

        public static bool HasContent(this Objects.File file)
        {
            if (file?.Content == null) return false;
            return file.Content.Length != 0;
        }

        public static bool IsEmpty(this Objects.File file)
        {
            if (file?.Content == null) return true;
            return file.Content.Length == 0;
        }

        /// <summary>
        /// merge different files with same name i.e. "dsfsdf.pdf", "dsfsdf1.pdf" and "dfsdfs2.pdf" --> to "dsfsdf.pdf"
        /// </summary>
        /// <param name="filePath">any file path</param>
        public static void MergeFiles(this string filePath)
        {
            string directory = Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(directory))
                return;
            string fileName = Path.GetFileNameWithoutExtension(filePath);
            string fileExtension = Path.GetExtension(filePath);
            // The pattern fileName + "*" + extension catches "a.pdf", "a1.pdf" and "a2.pdf", but
            // also any other name that starts with the same stem, such as "ab.pdf". Only the stem
            // with an optional numeric suffix is kept, ordered by the suffix's numeric value.
            List<string> similar = Directory.GetFiles(directory, fileName + "*" + fileExtension, SearchOption.TopDirectoryOnly)
                .Where(x => partSuffix(x, fileName, fileExtension) != null)
                .OrderBy(x => partSuffix(x, fileName, fileExtension).Length)
                .ThenBy(x => partSuffix(x, fileName, fileExtension), StringComparer.Ordinal).ToList();
            // A single match is the target file itself, so there is nothing to merge.
            if (similar.Count <= 1)
                return;
            mergeFiles(similar, filePath);
        }

        private static string partSuffix(string path, string fileName, string fileExtension)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            if (!string.Equals(Path.GetExtension(path), fileExtension, StringComparison.OrdinalIgnoreCase)
                || !name.StartsWith(fileName, StringComparison.OrdinalIgnoreCase))
                return null;
            string suffix = name.Substring(fileName.Length);
            return suffix.All(c => c >= '0' && c <= '9') ? suffix : null;
        }

        private static void mergeFiles(List<string> filePaths, string targetFilePath)
        {
            if (filePaths.Count == 0)
                return;
            // The target is also one of the sources, so the parts are written to a temporary
            // file first and moved to the target path afterwards.
            string tempFilePath = Path.GetTempFileName();
            using (FileStream targetStream = System.IO.File.Create(tempFilePath))
            {
                foreach (string filePath in filePaths)
                {
                    using (FileStream sourceStream = System.IO.File.Open(filePath, FileMode.Open))
                        sourceStream.CopyTo(targetStream);
                }
                // Every source is deleted, and that includes the target path itself when it was
                // among the matches.
                foreach (string file in filePaths)
                {
                    System.IO.File.Delete(file);
                }
            }
            System.IO.File.Move(tempFilePath, targetFilePath);
        }
    }
}
