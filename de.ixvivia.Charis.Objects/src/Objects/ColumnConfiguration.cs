/*
 * Deletes the column configurations stored for the current user and one table view. The rows are
 * matched by user name, the view's entity name and the view name. If any of these is null or
 * empty, no query runs and nothing is deleted.
 */
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes.ColumnConfiguration;

namespace de.ixvivia.Charis.Objects.Objects;

public class ColumnConfiguration : ColumnConfigurationBase, IColumnConfiguration
{
  #region Methods
  #region HelperMethods
  #region Delete

  public static void Delete(TableView? tableView)
  {
    var columnConfigurations = getColumnConfigurations(tableView);
    if (columnConfigurations == null)
      return;

    foreach (var columnConfiguration in columnConfigurations)
      columnConfiguration.DeleteInDatabase();
  }

  private static IList<ColumnConfiguration>? getColumnConfigurations(TableView? tableView)
  {
    var tableViewName = tableView?.Name;
    if (string.IsNullOrEmpty(tableViewName))
      return null;

    // The null-forgiving operator holds here, because a non-empty tableViewName means tableView is
    // not null.
    var entityNameOfTableView = tableView!.Entity?.Name;
    if (string.IsNullOrEmpty(entityNameOfTableView))
      return null;

    var userName = CurrentUser()?.UserName;
    if (string.IsNullOrEmpty(userName))
      return null;

    // Each value passes through ToSqlString before it is embedded between quotes in the where
    // clause.
    return ObjectsUsingSql<ColumnConfiguration>(
      $$"""
      select
          {{GetColumnNamesAsString("x")}}
      from
          {{DatabaseTables.ColumnConfiguration}} x
      where
          x.{{Attributes.UserName}}='{{userName.ToSqlString()}}'
          and x.{{Attributes.EntityNameOfTableView}}='{{entityNameOfTableView.ToSqlString()}}'
          and x.{{Attributes.TableViewName}}='{{tableViewName.ToSqlString()}}'
      """, null);
  }
  #endregion
  #endregion
  #endregion
}
