/*
 * A piece of template content: Inhalt holds the text and Anzeige a second string. Template is a
 * nullable Guid, the same value type as the LOID column. These three bind by property name, next
 * to the shared columns.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Templateinhalt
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

        public string Inhalt { get; set; }

        public Guid? Template { get; set; }

        public string Anzeige { get; set; }
    }
}
