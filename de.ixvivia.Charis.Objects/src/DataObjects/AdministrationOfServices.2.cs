/*
 * A flat record for one CSV row, with each property bound to the column whose header matches its
 * Name attribute. The last column maps to a list of Guid values, and every other column is a
 * nullable value.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class AdministrationOfServices
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    /// <summary>
    /// The header here is "Besitzer", while several sibling records use "owner". Binding matches
    /// this exact text, so a file headed "owner" will not fill this property.
    /// </summary>
    [Name("Besitzer")]                                public Guid?      Owner       { get; set; } 
    [Name("services")]                                public IList<Guid>  Services  {get; set;} 
}
