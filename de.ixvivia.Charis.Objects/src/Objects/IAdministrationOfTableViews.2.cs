/*
 * Two argument-free queries return a message and the table view list. They sit beside five
 * string-returning commands, each taking an IObjectAdministration.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfTableViews
{
    string GetUserMessage();
    IList<TableView> GetTableViews();
    string OpenTableView(IObjectAdministration admin);
    string CreateTableView(IObjectAdministration admin);
    string DeleteTableView(IObjectAdministration admin);
    string MoveUpTableView(IObjectAdministration admin);
    string MoveDownTableView(IObjectAdministration admin);
}
