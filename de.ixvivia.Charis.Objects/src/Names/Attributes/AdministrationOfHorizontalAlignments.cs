/*
 * Names for the horizontal-alignment administration attributes, each equal to its property through
 * nameof. After the six common fields it pairs HorizontalAlignments with
 * SelectedHorizontalAlignment.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfHorizontalAlignments
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string HorizontalAlignments => nameof(HorizontalAlignments);

        public static string SelectedHorizontalAlignment => nameof(SelectedHorizontalAlignment);
    }
}
