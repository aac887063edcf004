/*
 * Supplies the service administration attribute names. Each getter returns its own identifier
 * through nameof, fixed at compile time.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfServices
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string Services => nameof(Services);

        public static string SelectedService => nameof(SelectedService);
    }
}
