/*
 * The title uses a hyphen, "user-privilege", which the member name drops.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class UserPrivilege
    {
        public static string UserPrivilege_ => "user-privilege";
    }
}
