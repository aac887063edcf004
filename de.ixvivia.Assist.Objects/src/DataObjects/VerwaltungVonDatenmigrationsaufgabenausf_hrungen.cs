/*
 * Has the same layout as the Datenmigrationsaufgaben record: shared identity and timestamp
 * columns, Owner from "Besitzer", and a Guid list named Datenmigrationsaufgabenausführungen. The
 * list's header is that property name, umlaut included.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class VerwaltungVonDatenmigrationsaufgabenausführungen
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

        [Name("Besitzer")]
        public Guid? Owner { get; set; }

        public IList<Guid> Datenmigrationsaufgabenausführungen { get; set; }
    }
}
