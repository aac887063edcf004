/*
 * Each property returns its own name as text through nameof; for example, SelectedApplication
 * returns "SelectedApplication". The values are compile-time constants, so reading them allocates
 * nothing.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfApplications
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string Applications => nameof(Applications);

        public static string SelectedApplication => nameof(SelectedApplication);
    }
}
