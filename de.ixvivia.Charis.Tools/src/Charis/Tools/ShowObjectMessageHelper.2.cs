/*
 * Passes a show-object request through a text file with a fixed name in the temp directory.
 * PutMessage writes the two Guids as "view|object", GetMessage parses them back, and DeleteMessage
 * removes the file to reset it. Reading does not remove the file, so GetMessage keeps returning
 * the same request until DeleteMessage runs.
 */
using System;
using System.IO;
using System.Text;

namespace de.ixvivia.Charis.Tools
{
    public static class ShowObjectMessageHelper
    {
        #region Members

        /// <summary>
        /// The writer and the reader share this fixed name, so both sides must resolve the same
        /// temp path to find the file.
        /// </summary>
        private const string filename = "519201FE-BFD1-4ECB-9F1B-EAEF489057ED.txt";

        #endregion

        #region Methods

        /// <summary>
        /// Schreibe eine Nachricht für den Portal-Task "ShowObject"
        /// </summary>
        /// <param name="formViewLoid">ViewLoid für die Ansicht</param>
        /// <param name="objectLoid">Loid des Objekts</param>
        public static void PutMessage(Guid formViewLoid, Guid objectLoid)
        {
            string tempPath = Path.GetTempPath();
            string fileName = Path.Combine(tempPath, filename);

            if (!File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            // Format D gives hyphenated 36-character Guids joined by '|'. WriteAllText overwrites
            // any existing file, so only the latest request is kept.
            string content = $"{formViewLoid:D}|{objectLoid:D}";
            File.WriteAllText(fileName, content, Encoding.Default);
        }

        /// <summary>
        /// Lese die auszuführende Anweisung für Charis
        /// </summary>
        /// <returns>ViewLoid und Objekt-Loid</returns>
        public static ShowObjectMessage? GetMessage()
        {
            string tempPath = Path.GetTempPath();
            string fileName = Path.Combine(tempPath, filename);

            // A missing, empty or wrongly split file returns null instead of a message.
            if (!File.Exists(fileName)) return null;

            string content = File.ReadAllText(fileName, Encoding.Default);

            if (string.IsNullOrEmpty(content)) return null;

            // Empty entries are dropped, so "a||b" still yields two parts, while a third part
            // makes the count wrong.
            string[] parts = content.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

            if (parts.Length != 2) return null;

            // A part that is not a valid Guid makes the Guid constructor throw here.
            return new ShowObjectMessage
            {
                FormViewLoid = new Guid(parts[0].Trim()),
                ObjectLoid = new Guid(parts[1].Trim())
            };
        }

        /// <summary>
        /// Nachricht löschen (zum Zurücksetzen)
        /// </summary>
        public static void DeleteMessage()
        {
            string tempPath = Path.GetTempPath();
            string fileName = Path.Combine(tempPath, filename);

            // Nothing is done when no message is pending.
            if (!File.Exists(fileName)) return;

            File.Delete(fileName);
        }

        #endregion
    }
}
