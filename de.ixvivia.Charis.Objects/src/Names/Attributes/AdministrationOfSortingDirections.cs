/*
 * Attribute names for sorting-direction administration, produced with nameof so that each string
 * equals its property name, SelectedSortingDirection included.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfSortingDirections
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string SortingDirections => nameof(SortingDirections);

        public static string SelectedSortingDirection => nameof(SelectedSortingDirection);
    }
}
