/*
 * A flat record for one CSV row storing a user's column width for a table, with each property
 * bound to the column whose header matches its Name attribute. Rows are identified by user, table
 * and field name, and the names are repeated as plain strings beside the Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class ColumnConfiguration
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    /// <summary>
    /// These three common columns use German header text, unlike the English text the other records
    /// use. A file with "created on", "updated on" or "sort key" headers will not bind here.
    /// </summary>
    [Name("Erstellt am")]                             public DateTime?  CreatedOn   { get; set; } 
    [Name("Aktualisiert am")]                         public DateTime?  UpdatedOn   { get; set; } 
    [Name("Sortierschlüssel")]                        public int?       SortKey     { get; set; } 
    [Name("user Loid")]                               public Guid?      UserLoid    { get; set; } 
    [Name("table Loid")]                              public Guid?      TableLoid   { get; set; } 
    [Name("fieldname")]                               public string?    Fieldname   { get; set; } 
    [Name("width")]                                   public int?       Width       { get; set; } 
    /// <summary>
    /// UserName, EntityNameOfTableView and TableViewName are stored beside UserLoid and TableLoid,
    /// and nothing here keeps the names in step with those Guids.
    /// </summary>
    [Name("user name")]                               public string?    UserName    { get; set; } 
    [Name("entity name of table view")]               public string?    EntityNameOfTableView{ get; set; } 
    [Name("table view name")]                         public string?    TableViewName{ get; set; } 
}
