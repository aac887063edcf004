/*
 * Holds logging configuration, such as target directory, file name, output template and duration
 * thresholds, and writes start, settings and end messages. LogSettings writes the product,
 * database and source code blocks in that order. The start and end messages include
 * Product.Identification and the current user name.
 */
namespace de.ixvivia.Charis.Conf;

public static class Logging
{
    public static string RootDirectory;
    public static string Filename;

    public static string OutputTemplate = @"{Timestamp:HH:mm:ss.fff} [{Level}] {Message:lj}{NewLine}{Exception}";
    /// <summary>
    /// The thresholds come in a foreground set and a background set, each rising from debug to
    /// warning to error.
    /// </summary>
    public static double DurationForDebugLogging = 200d;
    public static double DurationForWarningLogging = 500d;
    public static double DurationForErrorLogging = 1000d;
    public static double DurationForBackgroundDebugLogging = 1000d;
    public static double DurationForBackgroundWarningLogging = 5000d;
    public static double DurationForBackgroundErrorLogging = 10000d;

    public static void LogStart()
    {
        Tracing.Log.Information($"{Product.Identification} started for user {UserEnvironment.CurrentUserName()}.");
        Tracing.Log.Verbose($"assembly GUID: {Product.AssemblyGuid}");
    }

    public static void LogSettings()
    {
        Product.LogInformation();
        DatabaseSettings.LogInformation();
        SourceCodeSettings.LogInformation();
    }

    public static void LogEnd()
    {
        Tracing.Log.Information($"{Product.Identification} terminated for user {UserEnvironment.CurrentUserName()}.");
    }
}
