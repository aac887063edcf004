/*
 * A flat record for one CSV row describing a behavior, with each property bound to the column
 * whose header matches its Name attribute. It holds references to an entity and to several form
 * views as Guids. It also holds display text, an image index and an image string, a parameter
 * entity with its form view, and flags that control those parts. No property here checks any
 * other.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class Behavior
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    [Name("entity")]                                  public Guid?      Entity      { get; set; } 
    /// <summary>
    /// Four form-view Guids are held as separate columns, and none of them is required to be set or
    /// to differ from the others.
    /// </summary>
    [Name("form view")]                               public Guid?      FormView    { get; set; } 
    [Name("additional form view")]                    public Guid?      AdditionalFormView{ get; set; } 
    [Name("auto start form view")]                    public Guid?      AutoStartFormView{ get; set; } 
    [Name("form view widget")]                        public Guid?      FormViewWidget{ get; set; } 
    [Name("name")]                                    public string?    Name        { get; set; } 
    [Name("technical name")]                          public string?    TechnicalName{ get; set; } 
    [Name("confirmation question")]                   public string?    ConfirmationQuestion{ get; set; } 
    [Name("comment")]                                 public string?    Comment     { get; set; } 
    [Name("keyboard shortcut")]                       public string?    KeyboardShortcut{ get; set; } 
    /// <summary>
    /// ImageIndex and Image are independent columns, so a row may carry either, both or neither.
    /// </summary>
    [Name("image index")]                             public int?       ImageIndex  { get; set; } 
    [Name("image")]                                   public string?    Image       { get; set; } 
    [Name("implementation")]                          public string?    Implementation{ get; set; } 
    [Name("requires validity")]                       public bool?      RequiresValidity{ get; set; } 
    [Name("align right")]                             public bool?      AlignRight  { get; set; } 
    /// <summary>
    /// The parameter entity, ParameterFormView and RunCodeForInitParameter are separate columns.
    /// Each has its own enabled flag at the end of the class.
    /// </summary>
    [Name("parameter entity")]                        public Guid?      ParameterEntity{ get; set; } 
    [Name("run code for init parameter")]             public bool?      RunCodeForInitParameter{ get; set; } 
    [Name("parameter form view")]                     public Guid?      ParameterFormView{ get; set; } 
    [Name("inherited")]                               public bool?      Inherited   { get; set; } 
    [Name("preferred caption")]                       public string?    PreferredCaption{ get; set; } 
    [Name("show caption")]                            public bool?      ShowCaption { get; set; } 
    [Name("enabling condition")]                      public Guid?      EnablingCondition{ get; set; } 
    /// <summary>
    /// This maps to a list of Guid values, while every other reference in the class is a single
    /// nullable Guid.
    /// </summary>
    [Name("allowed values for boolean attributes")]   public IList<Guid>  AllowedValuesForBooleanAttributes  {get; set;} 
    /// <summary>
    /// These enabled flags sit apart from ParameterFormView and RunCodeForInitParameter. Each value
    /// is read from its own column, with no link to the property it names.
    /// </summary>
    [Name("parameter form view enabled")]             public bool?      ParameterFormViewEnabled{ get; set; } 
    [Name("run code for init parameter enabled")]     public bool?      RunCodeForInitParameterEnabled{ get; set; } 
}
