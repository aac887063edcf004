/*
 * Declares the table view list and a user message, plus open, create, delete and reorder
 * operations that take the object administration and return a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using System.Collections.Generic;
    using Interfaces;

    internal interface IAdministrationOfTableViews
    {
        string GetUserMessage();

        IList<TableView> GetTableViews();

        string OpenTableView(IObjectAdministration admin, TableView targetObject);

        string CreateTableView(IObjectAdministration admin);

        string DeleteTableView(IObjectAdministration admin, TableView targetObject);

        string MoveUpTableView(IObjectAdministration admin, TableView targetObject);

        string MoveDownTableView(IObjectAdministration admin, TableView targetObject);
    }
}
