/*
 * A flat record for one CSV row, with each property bound to the column whose header matches its
 * Name attribute. Each scalar column is nullable, and the sorting-directions column maps to a list
 * of Guid values.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class AdministrationOfSortingDirections
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    /// <summary>
    /// Binding matches the header text "Besitzer", not the "owner" header that several sibling
    /// records use.
    /// </summary>
    [Name("Besitzer")]                                public Guid?      Owner       { get; set; } 
    [Name("sorting directions")]                      public IList<Guid>  SortingDirections  {get; set;} 
}
