/*
 * Holds logging settings as public static fields and writes start, settings and end messages.
 * LogSettings emits the product, database and source-code blocks in that order.
 */
using de.ixvivia.Charis.Conf.Tracing;
using System;

namespace de.ixvivia.Charis.Conf
{
    public static class Logging
    {
        public static string OutputTemplate = "{Timestamp:HH:mm:ss.fff} [{Level}] {Message:lj}{NewLine}{Exception}";
        public static string RootDirectory;
        public static string Filename;

        /// <summary>
        /// Duration thresholds per log level; each background threshold is five to ten times its
        /// foreground one.
        /// </summary>
        public static double DurationForDebugLogging = 200;
        public static double DurationForWarningLogging = 500;
        public static double DurationForErrorLogging = 1000;

        public static double DurationForBackgroundDebugLogging = 1000;
        public static double DurationForBackgroundWarningLogging = 5000;
        public static double DurationForBackgroundErrorLogging = 10000;

        public static void LogStart()
        {
            // Uses Identification, so both name and version appear, and the user name may fall
            // back to a SID string.
            Log.Information(Product.Identification + " started for user " + UserEnvironment.CurrentUserName() + ".");
            Log.Verbose("assembly GUID: " + Product.AssemblyGuid);
        }

        public static void LogSettings()
        {
            Product.LogInformation();
            DatabaseSettings.LogInformation();
            SourceCodeSettings.LogInformation();
        }

        public static void LogEnd()
        {
            Log.Information(Product.Identification + " terminated for user " + UserEnvironment.CurrentUserName() + ".");
        }

    }

}
