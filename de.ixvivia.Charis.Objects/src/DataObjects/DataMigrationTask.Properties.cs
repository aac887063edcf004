/*
 * Declares the CSV-mapped properties of a partial class that derives from MigrationTask, with each
 * property bound to the column whose header matches its Name attribute. It holds the shared key
 * and timestamp columns plus name, technical name, class name and description strings.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public partial class DataMigrationTask:MigrationTask
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    [Name("name")]                                    public string?    Name        { get; set; } 
    [Name("technical name")]                          public string?    TechnicalName{ get; set; } 
    /// <summary>
    /// ClassName is held as a plain string, and nothing in this declaration resolves it to a type.
    /// </summary>
    [Name("class name")]                              public string?    ClassName   { get; set; } 
    [Name("description")]                             public string?    Description { get; set; }
}
