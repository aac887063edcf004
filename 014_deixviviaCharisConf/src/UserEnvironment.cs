using System.Security.Principal;

namespace de.ixvivia.Charis.Conf;

public static class UserEnvironment
{
    /// <summary>
    /// Windows identity only. An empty account name falls back to the SID string.
    /// </summary>
    public static string CurrentUserName()
    {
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
