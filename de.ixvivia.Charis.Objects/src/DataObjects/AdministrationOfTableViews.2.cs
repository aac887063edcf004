/*
 * A flat record for one CSV row, with each property bound to the column whose header matches its
 * Name attribute. It pairs nullable scalars, including free-text search and message strings, with
 * a list of Guid values for the table-views column.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class AdministrationOfTableViews
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    [Name("owner")]                                   public Guid?      Owner       { get; set; } 
    [Name("search string")]                           public string?    SearchString{ get; set; } 
    /// <summary>
    /// The entity is held only as a nullable Guid, not as an object. Any lookup of what it points
    /// to happens outside this record.
    /// </summary>
    [Name("entity")]                                  public Guid?      Entity      { get; set; } 
    [Name("user message")]                            public string?    UserMessage { get; set; } 
    /// <summary>
    /// The list type carries no `?`, unlike the scalar properties above it.
    /// </summary>
    [Name("table views")]                             public IList<Guid>  TableViews  {get; set;} 
}
