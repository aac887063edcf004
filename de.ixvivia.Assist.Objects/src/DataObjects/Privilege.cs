/*
 * Extends the Charis Privilege type with CsvHelper columns for the common ID, LOID, timestamps and
 * sort key. It also adds a Name property that is read from the header "Bezeichnung".
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class Privilege : Charis.Objects.DataObjects.Privilege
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

        [Name("Bezeichnung")]
        public string Name { get; set; }
    }
}
