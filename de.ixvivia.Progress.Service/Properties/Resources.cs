/*
 * Reads the manifest resource named "modelDatabaseFile" from this assembly and returns its full
 * content as a new byte array on each access.
 */
using System.IO;

namespace de.ixvivia.Progress.Service.ErinnerungVersenden.Properties
{
    /// <summary>The model database of Progress (Model/*.sql), embedded by ModelDatabase.targets.</summary>
    public static class Resources
    {
        public static byte[] modelDatabaseFile
        {
            get
            {
                using var stream = typeof(Resources).Assembly.GetManifestResourceStream("modelDatabaseFile");
                using var bytes = new MemoryStream();
                stream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }
    }
}
