/*
 * Attribute names for attribute-type administration, produced by nameof so that each value equals
 * its property's name. Id through Owner are the same six names that every sibling class here
 * starts with.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfAttributeTypes
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string AttributeTypes => nameof(AttributeTypes);

        public static string SelectedAttributeType => nameof(SelectedAttributeType);
    }
}
