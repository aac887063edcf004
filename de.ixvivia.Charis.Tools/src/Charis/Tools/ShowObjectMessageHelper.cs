using System;
using System.Text;
using System.IO;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// Communication container between Charis-Client-form and CharisClient-form.
    /// </summary>
    public static class ShowObjectMessageHelper
    {
        /// <summary>
        /// Filename for cross process communication.
        /// </summary>
        const string filename = "519201FE-BFD1-4ECB-9F1B-EAEF489057ED.txt";

        /// <summary>
        /// Put a message by hidden win-form.
        /// </summary>
        /// <param name="formViewLoid">Constant grid-view value in <paramref name="objectLoid"/>.</param>
        /// <param name="objectLoid"> Object to be put into the grid view <paramref name="formViewLoid"/>.</param>
        public static void PutMessage(Guid formViewLoid, Guid objectLoid)
        {
            var tempPath = Path.GetTempPath();
            // This fixed name in the temp folder is the meeting point, so both processes must
            // resolve the same temp path.
            var path = Path.Combine(tempPath, filename);
            // Any earlier message is removed, so only the latest message is kept.
            if (File.Exists(path))
                File.Delete(path);

            // "D" writes 36 characters with hyphens, giving two GUIDs joined by '|'.
            var message = $"{formViewLoid:D}|{objectLoid:D}";
            // Writer and reader both use Encoding.Default, which is UTF-8 on .NET 9.
            File.WriteAllText(path, message, Encoding.Default);
        }

        /// <summary>
        /// Hidden win-form gets a message (based on <see cref="PutMessage(Guid, Guid)"/>).
        /// </summary>
        /// <returns>Message.</returns>
        public static ShowObjectMessage GetMessage()
        {
            var tempPath = Path.GetTempPath();
            var path = Path.Combine(tempPath, filename);
            // Reading never deletes the file, so DeleteMessage is needed to stop the same message
            // being read again.
            if (!File.Exists(path))
                return null;

            string content = File.ReadAllText(path, Encoding.Default);
            if (string.IsNullOrEmpty(content))
                return null;

            // Empty entries are dropped, so "|x" leaves one part and returns null.
            string[] parts = content.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2)
                return null;

            return new ShowObjectMessage
            {
                FormViewLoid = new Guid(parts[0].Trim()),
                ObjectLoid = new Guid(parts[1].Trim())
            };
        }

        /// <summary>
        /// Clean up message exchange file.
        /// </summary>
        public static void DeleteMessage()
        {
            var tempPath = Path.GetTempPath();
            var path = Path.Combine(tempPath, filename);
            // A missing file is not treated as an error.
            if (!File.Exists(path))
                return;

            File.Delete(path);
        }
    }
}
