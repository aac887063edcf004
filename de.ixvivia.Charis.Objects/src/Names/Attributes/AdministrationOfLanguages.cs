/*
 * Returns the language administration attribute names as plain strings. Each value is the property
 * identifier itself, resolved by the compiler through nameof.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfLanguages
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string Languages => nameof(Languages);

        public static string SelectedLanguage => nameof(SelectedLanguage);
    }
}
