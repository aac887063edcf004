/*
 * Deletes the current user's stored column configurations for one table view. It builds a SQL
 * query filtered by user name, the view's entity name and the view name. It then loads the
 * matching objects and deletes each one in the database.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class ColumnConfiguration : ColumnConfigurationBase, IColumnConfiguration
{
    #region public methods

    public static void Delete(TableView tableView)
    {
        var instances = getColumnConfigurations(tableView);
        // Nothing is deleted when the view, its entity or the current user has no name.
        if (instances == null)
            return;
        foreach (var instance in instances)
        {
            instance.DeleteInDatabase();
        }
    }

    private static IList<ColumnConfiguration> getColumnConfigurations(TableView tableView)
    {
        var tableViewName = tableView?.Name;
        if (string.IsNullOrEmpty(tableViewName))
            return null;
        var entityName = tableView.Entity?.Name;
        if (string.IsNullOrEmpty(entityName))
            return null;
        var userName = CurrentUser()?.UserName;
        if (string.IsNullOrEmpty(userName))
            return null;

        // Each value goes through ToSqlString before it is placed between quotes in the statement.
        var selectionStatement =
            $@"select
    {GetColumnNamesAsString("x")}
from
    {DatabaseTables.ColumnConfiguration} x
where
    x.{Attributes.ColumnConfiguration.UserName}='{userName.ToSqlString()}'
    and x.{Attributes.ColumnConfiguration.EntityNameOfTableView}='{entityName.ToSqlString()}'
    and x.{Attributes.ColumnConfiguration.TableViewName}='{tableViewName.ToSqlString()}'";
        return ObjectsUsingSql<ColumnConfiguration>(selectionStatement);
    }

    #endregion
}
