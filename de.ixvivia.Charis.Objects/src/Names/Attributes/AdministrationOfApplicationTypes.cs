/*
 * Provides attribute names for application-type administration as strings: each getter returns its
 * own identifier through nameof, so Owner yields "Owner", and renaming a property also changes its
 * value.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfApplicationTypes
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string ApplicationTypes => nameof(ApplicationTypes);

        public static string SelectedApplicationType => nameof(SelectedApplicationType);
    }
}
