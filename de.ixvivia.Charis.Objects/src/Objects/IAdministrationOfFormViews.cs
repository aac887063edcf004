/*
 * Declares the form view list, a user message and the privileges allowed for selection, with
 * per-view open, create, delete and reorder operations and list-wide XML export, import and
 * migration actions, all returning a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using System.Collections.Generic;
    using Interfaces;
    #pragma warning disable CS8019 // there is something wrong with needs.cs (=> IDE0005 did not help)
    #pragma warning restore CS8019

    internal interface IAdministrationOfFormViews
    {
        IList<Privilege> GetAllowedPrivileges();

        string GetUserMessage();

        IList<FormView> GetFormViews();

        string OpenFormView(IObjectAdministration admin, FormView targetObject);

        string CreateFormView(IObjectAdministration admin);

        string DeleteFormView(IObjectAdministration admin, FormView targetObject);

        string MoveUpFormView(IObjectAdministration admin, FormView targetObject);

        string MoveDownFormView(IObjectAdministration admin, FormView targetObject);

        string ExportAsXml(IObjectAdministration admin);

        /// <summary>
        /// Only import needs a ParameterForFile; export and migration take just the administration.
        /// </summary>
        string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter);

        string MigrateToAttributeForFocusedRow(IObjectAdministration admin);
    }
}
