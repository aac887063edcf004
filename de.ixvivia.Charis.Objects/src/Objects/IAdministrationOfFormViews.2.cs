/*
 * Argument-free queries return the allowed privileges, a message and the form views. The other
 * members are string-returning commands that take an IObjectAdministration, and XML import also
 * receives a ParameterForFile.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfFormViews
{
    IList<Privilege> GetAllowedPrivileges();
    string GetUserMessage();
    IList<FormView> GetFormViews();
    string OpenFormView(IObjectAdministration admin);
    string CreateFormView(IObjectAdministration admin);
    string DeleteFormView(IObjectAdministration admin);
    string MoveUpFormView(IObjectAdministration admin);
    string MoveDownFormView(IObjectAdministration admin);
    string ExportAsXml(IObjectAdministration admin);
    string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter);
}
