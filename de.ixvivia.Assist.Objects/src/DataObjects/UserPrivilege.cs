/*
 * Links one user to one privilege. The "Benutzer" column binds to User and "Berechtigung" to
 * Privilege, both nullable Guids, alongside the shared ID, LOID, timestamp and sort-key columns.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Assist.Objects.DataObjects
{
    public class UserPrivilege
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

        [Name("Benutzer")]
        public Guid? User { get; set; }

        [Name("Berechtigung")]
        public Guid? Privilege { get; set; }
    }
}
