/*
 * Language settings record listing languages, allowed languages and active languages as Guid
 * lists, with one base language Guid. The JSON keys are English, while the CSV headers are German.
 */
namespace de.ixvivia.Share.Objects.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;
    using CsvHelper.Configuration.Attributes;

    public class LanguageConfiguration
    {
        [JsonPropertyName("id")] [Name("ID")] 
        public int? Id { get; set; }

        [JsonPropertyName("loid")] [Name("LOID")] 
        public Guid? Loid { get; set; }

        [JsonPropertyName("createdOn")] [Name("created on")] 
        public DateTime? CreatedOn { get; set; }

        [JsonPropertyName("updatedOn")] [Name("updated on")] 
        public DateTime? UpdatedOn { get; set; }

        [JsonPropertyName("sortKey")] [Name("sort key")] 
        public int? SortKey { get; set; }

        /// <summary>
        /// The three lists and BaseLanguage are independent properties. Nothing here requires
        /// active or base languages to appear among the allowed ones, and any list stays null when
        /// its JSON key is missing.
        /// </summary>
        [JsonPropertyName("languages")] [Name("Sprachen")]
        public IList<Guid> Languages { get; set; }

        [JsonPropertyName("allowedLanguages")] [Name("Mögliche Sprachen")]
        public IList<Guid> AllowedLanguages { get; set; }

        [JsonPropertyName("baseLanguage")] [Name("Basissprache")]
        public Guid? BaseLanguage { get; set; }

        [JsonPropertyName("activeLanguages")] [Name("Aktive Sprachen")]
        public IList<Guid> ActiveLanguages { get; set; }
    }

}
