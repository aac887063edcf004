using System.Security.Principal;

namespace de.ixvivia.Charis.Conf
{
    public static class UserEnvironment
    {

        public static string CurrentUserName()
        {
            var identity = WindowsIdentity.GetCurrent();

            var result = identity.Name;
            // When the account name is empty, the SID string is used instead.
            return string.IsNullOrEmpty(result) ? identity.User?.Value : result;
        }

    }
}
