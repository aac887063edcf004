/*
 * A flat record for one CSV row describing a model attribute, with each property bound to the
 * column whose header matches its Name attribute. Relations to other records are held as Guid
 * values, or as lists of them, never as objects. Behaviour switches are nullable bools, so each
 * may be true, false or absent. No property here checks any other, so combinations such as a
 * minimum above the maximum pass through as read.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class Attribute
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    /// <summary>
    /// The owning entity is held only as a Guid, so this record alone does not tell which entity it
    /// belongs to.
    /// </summary>
    [Name("entity")]                                  public Guid?      Entity      { get; set; } 
    [Name("name")]                                    public string?    Name        { get; set; } 
    [Name("technical name")]                          public string?    TechnicalName{ get; set; } 
    [Name("attribute type")]                          public Guid?      AttributeType{ get; set; } 
    [Name("format string")]                           public string?    FormatString{ get; set; } 
    [Name("comment")]                                 public string?    Comment     { get; set; } 
    /// <summary>
    /// The two cardinality bounds are separate nullable ints. Nothing here keeps MinimumCardinality
    /// at or below MaximumCardinality.
    /// </summary>
    [Name("minimum cardinality")]                     public int?       MinimumCardinality{ get; set; } 
    [Name("maximum cardinality")]                     public int?       MaximumCardinality{ get; set; } 
    /// <summary>
    /// IsReference and ReferencedEntity are independent columns. A row may set the flag with no
    /// Guid, or a Guid with the flag false.
    /// </summary>
    [Name("is reference")]                            public bool?      IsReference { get; set; } 
    [Name("referenced entity")]                       public Guid?      ReferencedEntity{ get; set; } 
    /// <summary>
    /// The inverse attribute and its target are both bare Guids, and neither is checked against the
    /// other here.
    /// </summary>
    [Name("inverse attribute")]                       public Guid?      InverseAttribute{ get; set; } 
    [Name("inverse attribute target")]                public Guid?      InverseAttributeTarget{ get; set; } 
    [Name("allowed values attribute")]                public Guid?      AllowedValuesAttribute{ get; set; } 
    [Name("suggested values attribute")]              public Guid?      SuggestedValuesAttribute{ get; set; } 
    [Name("run code when changed")]                   public bool?      RunCodeWhenChanged{ get; set; } 
    [Name("run code for value")]                      public bool?      RunCodeForValue{ get; set; } 
    [Name("embed in export")]                         public bool?      EmbedInExport{ get; set; } 
    [Name("exclude from export")]                     public bool?      ExcludeFromExport{ get; set; } 
    [Name("hidden")]                                  public bool?      Hidden      { get; set; } 
    /// <summary>
    /// The three conditions and the three messages that follow are all Guid references, not text,
    /// so resolving them requires the records they point to.
    /// </summary>
    [Name("visibility condition")]                    public Guid?      VisibilityCondition{ get; set; } 
    [Name("enabling condition")]                      public Guid?      EnablingCondition{ get; set; } 
    [Name("editable condition")]                      public Guid?      EditableCondition{ get; set; } 
    [Name("error message")]                           public Guid?      ErrorMessage{ get; set; } 
    [Name("warn message")]                            public Guid?      WarnMessage { get; set; } 
    [Name("info message")]                            public Guid?      InfoMessage { get; set; } 
    /// <summary>
    /// The two colours are plain strings that this class does not parse.
    /// </summary>
    [Name("fore color")]                              public string?    ForeColor   { get; set; } 
    [Name("back color")]                              public string?    BackColor   { get; set; } 
    [Name("is valid")]                                public bool?      IsValid     { get; set; } 
    [Name("transient")]                               public bool?      Transient   { get; set; } 
    [Name("inherited")]                               public bool?      Inherited   { get; set; } 
    /// <summary>
    /// The columns from here through AllowedValuesForStringAttributes map to lists of Guid values.
    /// Each list pairs by name with a single-Guid or flag property above it.
    /// </summary>
    [Name("allowed inverse attributes")]              public IList<Guid>  AllowedInverseAttributes  {get; set;} 
    [Name("allowed values for allowed values attribute")] public IList<Guid>  AllowedValuesForAllowedValuesAttribute  {get; set;} 
    [Name("allowed values for suggested values attribute")] public IList<Guid>  AllowedValuesForSuggestedValuesAttribute  {get; set;} 
    [Name("allowed values for inverse attribute target")] public IList<Guid>  AllowedValuesForInverseAttributeTarget  {get; set;} 
    [Name("allowed values for boolean attributes")]   public IList<Guid>  AllowedValuesForBooleanAttributes  {get; set;} 
    [Name("allowed values for string attributes")]    public IList<Guid>  AllowedValuesForStringAttributes  {get; set;} 
    /// <summary>
    /// These enabled flags are separate columns from EmbedInExport and ExcludeFromExport. Each
    /// value is read from its own column, with no link to the other.
    /// </summary>
    [Name("embed in export enabled")]                 public bool?      EmbedInExportEnabled{ get; set; } 
    [Name("exclude from export enabled")]             public bool?      ExcludeFromExportEnabled{ get; set; } 
    [Name("use lazy loading")]                        public bool?      UseLazyLoading{ get; set; } 
    [Name("can have suggested values")]               public bool?      CanHaveSuggestedValues{ get; set; } 
    [Name("implementation")]                          public string?    Implementation{ get; set; } 
    /// <summary>
    /// The three obsolete flags and ObsoleteMessage are independent columns, and no rule here ties
    /// the message to any of the flags.
    /// </summary>
    [Name("obsolete warning")]                        public bool?      ObsoleteWarning{ get; set; } 
    [Name("obsolete error")]                          public bool?      ObsoleteError{ get; set; } 
    [Name("is obsolete")]                             public bool?      IsObsolete  { get; set; } 
    [Name("obsolete message")]                        public string?    ObsoleteMessage{ get; set; } 
    [Name("multi-valued")]                            public bool?      MultiValued { get; set; } 
    [Name("language specific")]                       public bool?      LanguageSpecific{ get; set; } 
    /// <summary>
    /// This is the only list in the class holding strings rather than Guid values.
    /// </summary>
    [Name("suggested groups")]                        public IList<string>  SuggestedGroups  {get; set;} 
    /// <summary>
    /// Group is a single string, separate from the SuggestedGroups list, and is not required to be
    /// one of its entries.
    /// </summary>
    [Name("group")]                                   public string?    Group       { get; set; } 
    /// <summary>
    /// Unlike ErrorMessage above, which is a Guid reference, this message is held directly as a
    /// string.
    /// </summary>
    [Name("error message for technical name")]       public string?    ErrorMessageForTechnicalName{ get; set; } 
}
