/*
 * Describes the input for creating a ticket as one flat CsvHelper record. Each [Name] attribute
 * binds a property to a German column header, for example "Erstellt am" to CreatedOn. Properties
 * without one, such as Titel, Inhalt or Aufwand, bind by default to a header equal to the property
 * name. Scalars are nullable, so an unset value is null rather than a default such as 0.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class ParameterFürNeuesTicket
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

        public string Titel { get; set; }

        public Guid? Organisation { get; set; }

        public Guid? Lösung { get; set; }

        [Name("Mögliche Lösungen")]
        public System.Collections.Generic.IList<Guid> MöglicheLösungen { get; set; }
        
        public Guid? Dringlichkeit { get; set; }

        public Guid? Abrechenbarkeit { get; set; }

        [Name("E-Mail")]
        public string EMail { get; set; }
        
        public string CC { get; set; }

        public string Inhalt { get; set; }

        public int? Aufwand { get; set; }

        public System.Collections.Generic.IList<Guid> Anhänge { get; set; }
    }
}
