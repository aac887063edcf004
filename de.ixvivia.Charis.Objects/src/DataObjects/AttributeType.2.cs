/*
 * A flat record for one CSV row, with each property bound to the column whose header matches its
 * Name attribute. It holds names, code and database type strings, formatting and loading defaults,
 * and a list of widget-type Guids.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class AttributeType
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    [Name("name")]                                    public string?    Name        { get; set; } 
    [Name("technical name")]                          public string?    TechnicalName{ get; set; } 
    [Name("code type")]                               public string?    CodeType    { get; set; } 
    [Name("database type")]                           public string?    DatabaseType{ get; set; } 
    /// <summary>
    /// This is a second Guid column, separate from Loid. Nothing here links the two values.
    /// </summary>
    [Name("legacy loid")]                             public Guid?      LegacyLoid  { get; set; } 
    [Name("comment")]                                 public string?    Comment     { get; set; } 
    [Name("default format string")]                   public string?    DefaultFormatString{ get; set; } 
    /// <summary>
    /// The property name copies the spelling of its header text, "coulmn", and binding needs that
    /// exact header.
    /// </summary>
    [Name("default coulmn width")]                    public int?       DefaultCoulmnWidth{ get; set; } 
    [Name("default lazy loading")]                    public bool?      DefaultLazyLoading{ get; set; } 
    /// <summary>
    /// Widget types are a list of Guid values, each a bare reference resolved outside this class.
    /// </summary>
    [Name("widget types")]                            public IList<Guid>  WidgetTypes  {get; set;} 
}
