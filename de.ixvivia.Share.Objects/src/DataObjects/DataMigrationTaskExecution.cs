/*
 * Extends the inherited migration execution record with one Message string, written as "message"
 * in JSON and under the CSV header "Meldung".
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class DataMigrationTaskExecution : de.ixvivia.Charis.Objects.DataObjects.DataMigrationTaskExecution
    {
        [JsonPropertyName("message")]
        [Name("Meldung")]
        public string Message { get; set; }
    }

}
