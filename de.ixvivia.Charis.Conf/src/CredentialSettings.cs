/*
 * Holds the credentials base URL, read once from an environment variable at type initialisation,
 * with a built-in default when the variable is missing.
 */
using System.Diagnostics.CodeAnalysis;

namespace de.ixvivia.Charis.Conf;

[SuppressMessage("ReSharper", "RedundantNameQualifier")]
public class CredentialSettings
{
    public CredentialSettings() { }
    public static string BaseUrl = Environment.GetEnvironmentVariable("CHARIS_CREDENTIALS_URL") ?? "https://credentials.example/Prod/API";
}
