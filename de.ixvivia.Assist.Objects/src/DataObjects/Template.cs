/*
 * A template record with the shared key, timestamp and sort-key columns and a single Bezeichnung
 * column. Bezeichnung has no [Name] attribute, so it binds by its property name.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Template
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]    
        public Guid? Loid { get; set; }

        [Name("Erstellt am")]        
        public DateTime? CreatedOn { get; set; }

        [Name("Aktualisiert am")]
        public DateTime? UpdatedOn { get; set; }

        [Name("Sortierschlüssel")]
        public int? SortKey { get; set; }

        public string Bezeichnung { get; set; }
    }
}
