/*
 * Reads the embedded resource named modelDatabaseFile from this assembly and returns its whole
 * content as a new byte array.
 */
using System.IO;

namespace de.ixvivia.SolutionManager.Service.Updater.Properties
{
    /// <summary>The model database of SolutionManager (Model/*.sql), embedded by ModelDatabase.targets.</summary>
    public static class Resources
    {
        public static byte[] modelDatabaseFile
        {
            get
            {
                // Each get opens and copies the whole stream again, so a caller needing the bytes
                // twice should keep the returned array.
                using var stream = typeof(Resources).Assembly.GetManifestResourceStream("modelDatabaseFile");
                using var bytes = new MemoryStream();
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }
}
