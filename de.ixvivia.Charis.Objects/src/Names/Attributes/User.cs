// ReSharper disable All

namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Attribute-name constants for User. Fullname is declared alongside FirstName and LastName as
    /// a separate name. Password, PasswordHash and PasswordSalt are three distinct names. The class
    /// holds only these strings, never any user's values.
    /// </summary>
    public static class User
    {
        public static string Id => "Id";
        public static string Loid => "Loid";
        public static string CreatedOn => "CreatedOn";
        public static string UpdatedOn => "UpdatedOn";
        public static string SortKey => "SortKey";
        public static string FirstName => "FirstName";
        public static string LastName => "LastName";
        public static string UserName => "UserName";
        public static string Comment => "Comment";
        public static string Fullname => "Fullname";
        public static string Privileges => "Privileges";
        public static string Hidden => "Hidden";
        public static string Password => "Password";
        public static string PasswordHash => "PasswordHash";
        public static string PasswordSalt => "PasswordSalt";
        public static string Language => "Language";
    }
}
