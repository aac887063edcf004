/*
 * A flat record for one CSV row of generator options, with each property bound to the column whose
 * header matches its Name attribute. Most columns are nullable bool switches plus one
 * target-folder string. Each switch may therefore be true, false or absent, and this class
 * supplies no default for the absent case.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class CodeGeneratorSettings
{
    [Name("ID")]                                      public int?       Id          { get; set; } 
    [Name("LOID")]                                    public Guid?      Loid        { get; set; } 
    [Name("created on")]                              public DateTime?  CreatedOn   { get; set; } 
    [Name("updated on")]                              public DateTime?  UpdatedOn   { get; set; } 
    [Name("sort key")]                                public int?       SortKey     { get; set; } 
    [Name("owner")]                                   public Guid?      Owner       { get; set; } 
    /// <summary>
    /// The property name has a space before its opening brace, unlike its neighbours; it binds to
    /// the "validate model" header like the others.
    /// </summary>
    [Name("validate model")]                          public bool?      ValidateModel { get; set; } 
    [Name("assure objects project is published")]     public bool?      AssureObjectsProjectIsPublished{ get; set; } 
    /// <summary>
    /// The hyphen is part of the header text "re-generate all entities", so a column headed without
    /// it will not match.
    /// </summary>
    [Name("re-generate all entities")]                public bool?      ReGenerateAllEntities{ get; set; } 
    [Name("increment version")]                       public bool?      IncrementVersion{ get; set; } 
    [Name("update package references")]               public bool?      UpdatePackageReferences{ get; set; } 
    [Name("generate application projects")]           public bool?      GenerateApplicationProjects{ get; set; } 
    [Name("generate service projects")]               public bool?      GenerateServiceProjects{ get; set; } 
    [Name("generate database file")]                  public bool?      GenerateDatabaseFile{ get; set; } 
    [Name("generate database backup")]                public bool?      GenerateDatabaseBackup{ get; set; } 
    /// <summary>
    /// The folder is a plain string, and this class does not check it as a path.
    /// </summary>
    [Name("target folder")]                           public string?    TargetFolder{ get; set; } 
}
