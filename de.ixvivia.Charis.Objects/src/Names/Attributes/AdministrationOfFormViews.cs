/*
 * Names the form-view administration attributes as strings equal to their property names through
 * nameof. Beyond the six shared fields it includes Entity, AllowedPrivileges, Privilege and
 * PrivilegeRef.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    /// <summary>
    /// Shares its name with Names.FormViews.AdministrationOfFormViews, so code that imports both
    /// namespaces must qualify the class.
    /// </summary>
    public static class AdministrationOfFormViews
    {
        public static string Id => nameof(Id);

        public static string Loid => nameof(Loid);

        public static string CreatedOn => nameof(CreatedOn);

        public static string UpdatedOn => nameof(UpdatedOn);

        public static string SortKey => nameof(SortKey);

        public static string Owner => nameof(Owner);

        public static string SearchString => nameof(SearchString);

        public static string Entity => nameof(Entity);

        public static string AllowedPrivileges => nameof(AllowedPrivileges);

        public static string Privilege => nameof(Privilege);

        public static string PrivilegeRef => nameof(PrivilegeRef);

        public static string UserMessage => nameof(UserMessage);

        public static string FormViews => nameof(FormViews);

        public static string SelectedFormView => nameof(SelectedFormView);
    }
}
