/*
 * Supplies the attribute keys for ColumnConfiguration as string properties whose values repeat
 * their names.
 */
namespace de.ixvivia.Share.Objects.Names.Attributes
{

  public static class ColumnConfiguration
  {
    public static string Id => "Id";
    public static string Loid => "Loid";
    public static string CreatedOn => "CreatedOn";
    public static string UpdatedOn => "UpdatedOn";
    public static string SortKey => "SortKey";
    public static string UserLoid => "UserLoid";
    public static string TableLoid => "TableLoid";
    public static string Fieldname => "Fieldname";
    public static string Width => "Width";

    /// <summary>
    /// These three keys sit after a blank line, apart from UserLoid, TableLoid, Fieldname and Width
    /// above, but each is still a plain literal like the rest.
    /// </summary>
    public static string UserName => "UserName";
    public static string EntityNameOfTableView => "EntityNameOfTableView";
    public static string TableViewName => "TableViewName";
  }
}
