/*
 * Holds a base URL, read once from an environment variable, with a built-in default.
 */
namespace de.ixvivia.Charis.Conf;

public class StatusMonitorSettings
{
    public StatusMonitorSettings() { }
    public static string BaseUrl = Environment.GetEnvironmentVariable("CHARIS_CREDENTIALS_URL") ?? "https://credentials.example/Prod/API";
}
