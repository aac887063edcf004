/*
 * A flat record for one CSV row, with each property bound to the column whose header matches its
 * Name attribute. Beside the shared Id, Loid, timestamp and sort-key columns, it holds names, a
 * type Guid, two image file names with their own on/off flags, and two colour strings.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class Application
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    [Name("name")]                                    public string?    Name        { get; set; } 
    [Name("technical name")]                          public string?    TechnicalName{ get; set; } 
    /// <summary>
    /// The type is stored as a Guid, not as an ApplicationType object, so the two classes are
    /// linked only by value.
    /// </summary>
    [Name("type")]                                    public Guid?      Type        { get; set; } 
    [Name("windows icon file")]                       public string?    WindowsIconFile{ get; set; } 
    [Name("png image file")]                          public string?    PngImageFile{ get; set; } 
    /// <summary>
    /// Each enabled flag is a column of its own, apart from its file-name string. A row may name a
    /// file while its flag is false or null, and nothing here reconciles the two.
    /// </summary>
    [Name("windows icon file enabled")]               public bool?      WindowsIconFileEnabled{ get; set; } 
    [Name("png image file enabled")]                  public bool?      PngImageFileEnabled{ get; set; } 
    /// <summary>
    /// The colours are kept as plain strings. This class neither parses nor checks them as CSS.
    /// </summary>
    [Name("accent color 1 css")]                      public string?    AccentColor1Css{ get; set; } 
    [Name("accent color 2 css")]                      public string?    AccentColor2Css{ get; set; } 
}
