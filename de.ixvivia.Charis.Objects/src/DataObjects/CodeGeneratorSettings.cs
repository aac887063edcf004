/*
 * Carries the options for one code generator run: nullable flags, a list of application type Guids
 * and a target folder. Each property is mapped to a CSV header and a JSON key by its attributes.
 * Every bool is nullable, so a consumer must decide how to treat null. The class sets no defaults
 * and checks no combination, for example ApplicationTypes being filled while
 * GenerateApplicationProjects is false.
 */
using CsvHelper.Configuration.Attributes;
using System.Text.Json.Serialization;

namespace de.ixvivia.Charis.Objects.DataObjects;

public class CodeGeneratorSettings
{
    [Name("ID")]
    [JsonPropertyName("id")]
    public int? Id { get; set; }

    [Name("LOID")]
    [JsonPropertyName("loid")]
    public Guid? Loid { get; set; }

    [Name("created on")]
    [JsonPropertyName("createdOn")]
    public DateTime? CreatedOn { get; set; }

    [Name("updated on")]
    [JsonPropertyName("updatedOn")]
    public DateTime? UpdatedOn { get; set; }

    [Name("sort key")]
    [JsonPropertyName("sortKey")]
    public int? SortKey { get; set; }

    [Name("owner")]
    [JsonPropertyName("owner")]
    public Guid? Owner { get; set; }

    [Name("validate model")]
    [JsonPropertyName("validateModel")]
    public bool? ValidateModel { get; set; }

    [Name("assure objects project is published")]
    [JsonPropertyName("assureObjectsProjectIsPublished")]
    public bool? AssureObjectsProjectIsPublished { get; set; }

    /// <summary>
    /// The CSV header is hyphenated while the JSON key is reGenerateAllEntities. A CSV file must
    /// use the hyphenated text exactly for this column to bind.
    /// </summary>
    [Name("re-generate all entities")]
    [JsonPropertyName("reGenerateAllEntities")]
    public bool? ReGenerateAllEntities { get; set; }

    [Name("increment version")]
    [JsonPropertyName("incrementVersion")]
    public bool? IncrementVersion { get; set; }

    [Name("update package references")]
    [JsonPropertyName("updatePackageReferences")]
    public bool? UpdatePackageReferences { get; set; }

    [Name("generate application projects")]
    [JsonPropertyName("generateApplicationProjects")]
    public bool? GenerateApplicationProjects { get; set; }

    /// <summary>
    /// Not initialised, so it is null unless filled from input or by a caller.
    /// </summary>
    [Name("application types")]
    [JsonPropertyName("applicationTypes")]
    public IList<Guid> ApplicationTypes { get; set; }

    [Name("generate service projects")]
    [JsonPropertyName("generateServiceProjects")]
    public bool? GenerateServiceProjects { get; set; }

    [Name("generate database file")]
    [JsonPropertyName("generateDatabaseFile")]
    public bool? GenerateDatabaseFile { get; set; }

    [Name("generate database backup")]
    [JsonPropertyName("generateDatabaseBackup")]
    public bool? GenerateDatabaseBackup { get; set; }

    /// <summary>
    /// A plain string with no check that it is a valid or existing path.
    /// </summary>
    [Name("target folder")]
    [JsonPropertyName("targetFolder")]
    public string TargetFolder { get; set; }
}
