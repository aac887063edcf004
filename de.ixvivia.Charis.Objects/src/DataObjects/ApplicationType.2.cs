/*
 * A flat record for one CSV row, with each property bound to the column whose header matches its
 * Name attribute. It holds the shared key and timestamp columns, two names and a template project
 * Guid.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class ApplicationType
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    [Name("name")]                                    public string?    Name        { get; set; } 
    [Name("technical name")]                          public string?    TechnicalName{ get; set; } 
    /// <summary>
    /// The header text includes the capitalised "GUID", and binding requires that exact text.
    /// </summary>
    [Name("template project GUID")]                   public Guid?      TemplateProjectGuid{ get; set; } 
}
