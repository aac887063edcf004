/*
 * Attribute names for entity administration, each the property's own identifier through nameof.
 * Next to the six shared names it has SearchString, UserMessage, Entities, FilteredEntities,
 * NumberOfDirtyObjects and SelectedEntity.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfEntities
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string SearchString => nameof(SearchString);

        public static string UserMessage => nameof(UserMessage);

        /// <summary>
        /// nameof(Entities) binds to this property, not to the Names.Entities class; the result is
        /// "Entities" either way.
        /// </summary>
        public static string Entities => nameof(Entities);

        public static string FilteredEntities => nameof(FilteredEntities);

        public static string NumberOfDirtyObjects => nameof(NumberOfDirtyObjects);

        public static string SelectedEntity => nameof(SelectedEntity);
    }
}
