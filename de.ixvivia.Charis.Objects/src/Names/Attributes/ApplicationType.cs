/*
 * Names the attributes of ApplicationType as static strings equal to their property names. These
 * are properties rather than consts, so referencing code reads them at run time instead of copying
 * the text in at compile time.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class ApplicationType
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        public static string Name { get; } = "Name";
        public static string TechnicalName { get; } = "TechnicalName";
        public static string TemplateProjectGuid { get; } = "TemplateProjectGuid";
    }
}
