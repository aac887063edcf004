/*
 * Holds one public static base URL that any code can reassign.
 */
namespace de.ixvivia.Charis.Conf
{
    public class CredentialSettings
    {
        public static string BaseUrl = "https://software.example/de.ixvivia.Credentials/Prod/API";
    }
}
