/*
 * String names for the document-template administration attributes. nameof makes each value match
 * its property exactly, including case, so DocumentTemplates returns "DocumentTemplates".
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class AdministrationOfDocumentTemplates
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string DocumentTemplates => nameof(DocumentTemplates);

        public static string SelectedDocumentTemplate => nameof(SelectedDocumentTemplate);
    }
}
