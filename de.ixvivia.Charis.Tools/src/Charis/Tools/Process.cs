using System.Diagnostics;

namespace de.ixvivia.Charis.Tools
{
    /// <summary>
    /// Extensions for <see cref="Process"/>-functions.
    /// </summary>
    public static class Process
    {
        /// <summary>
        /// Start a process with certain parameter.
        /// </summary>
        /// <param name="filePath">Absolute path to a file.</param>
        public static void Start(string filePath)
        {
            // This is fully qualified because this class's own name hides
            // System.Diagnostics.Process inside the namespace.
            var process = new System.Diagnostics.Process();
            var startInfo = new ProcessStartInfo(filePath)
            {
                UseShellExecute = true // Needed for opening files normally
            };
            process.StartInfo = startInfo;
            // Returns right after launching without waiting for the program.
            process.Start();
        }
    }
}
