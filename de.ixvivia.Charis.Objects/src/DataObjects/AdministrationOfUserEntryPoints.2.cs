/*
 * A flat record for one CSV row, with each property bound to the column whose header matches its
 * Name attribute. It holds a list of entry-point Guids plus one separate selected Guid.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class AdministrationOfUserEntryPoints
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    [Name("owner")]                                   public Guid?      Owner       { get; set; } 
    [Name("user entry points")]                       public IList<Guid>  UserEntryPoints  {get; set;} 
    /// <summary>
    /// This is a single nullable Guid kept apart from UserEntryPoints. Nothing in this class checks
    /// that it equals one of that list's entries.
    /// </summary>
    [Name("selected user entry point")]               public Guid?      SelectedUserEntryPoint{ get; set; } 
}
