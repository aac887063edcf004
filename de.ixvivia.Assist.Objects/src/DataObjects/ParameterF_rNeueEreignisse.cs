/*
 * Parameter row for creating new events: the chosen Ereignistyp Guid, the list of allowed type
 * Guids, the event text, attachment Guids and an effort value.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class ParameterFürNeueEreignisse
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public System.Guid? Loid { get; set; }

        [Name("Erstellt am")]
        public System.DateTime? CreatedOn { get; set; }

        [Name("Aktualisiert am")]
        public System.DateTime? UpdatedOn { get; set; }

        [Name("Sortierschlüssel")]
        public int? SortKey { get; set; }

        /// <summary>
        /// The chosen type is a separate value from ErlaubteEreignistypen, and this class does not
        /// check it against that list.
        /// </summary>
        public System.Guid? Ereignistyp { get; set; }

        [Name("Erlaubte Ereignistypen")]
        public System.Collections.Generic.IList<System.Guid> ErlaubteEreignistypen { get; set; }

        public string Ereignisinhalt { get; set; }

        public System.Collections.Generic.IList<System.Guid> Ereignisanhänge { get; set; }

        public int? Aufwand { get; set; }

    }
}
