using System.Security.Principal;

namespace de.ixvivia.Charis.Conf;

public static class UserEnvironment
{
    /// <summary>
    /// Windows identity; elsewhere the login name. An empty account name falls back to the SID string.
    /// </summary>
    public static string CurrentUserName()
    {
        if (!OperatingSystem.IsWindows())
        {
            return Environment.UserName;
        }

        var identity = WindowsIdentity.GetCurrent();

        var result = identity.Name;
        if (!string.IsNullOrEmpty(result))
        {
            return result;
        }

        result = identity.User?.Value;
        return result;
    }
}
