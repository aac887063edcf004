/*
 * A flat record for one CSV row, with each property bound to the column whose header matches its
 * Name attribute. The users column maps to a list of Guid values, and the other columns are
 * nullable.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class AdministrationOfUsers
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    /// <summary>
    /// Unlike some sibling records, which use "Besitzer", this one matches the header text "owner".
    /// </summary>
    [Name("owner")]                                   public Guid?      Owner       { get; set; } 
    [Name("users")]                                   public IList<Guid>  Users  {get; set;} 
}
