/*
 * Holds one CSV record that ties a user Guid and a table Guid to a field name and a width. It also
 * carries text copies of the user name, entity name and table view name.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
    public class ColumnConfiguration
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

        /// <summary>
        /// The headers "user Loid" and "table Loid" mix lower and upper case and must be matched
        /// exactly as written.
        /// </summary>
        [Name("user Loid")]
        public Guid? UserLoid { get; set; }

        [Name("table Loid")]
        public Guid? TableLoid { get; set; }

        [Name("fieldname")]
        public string Fieldname { get; set; }

        /// <summary>
        /// Nullable, so a record without a width value holds null rather than 0.
        /// </summary>
        [Name("width")]
        public int? Width { get; set; }

        /// <summary>
        /// These three property names equal the strings returned by
        /// VerwaltungVonSpaltenkonfigurationen.UserName, EntityNameOfTableView and TableViewName.
        /// </summary>
        [Name("user name")]
        public string UserName { get; set; }

        [Name("entity name of table view")]
        public string EntityNameOfTableView { get; set; }

        [Name("table view name")]
        public string TableViewName { get; set; }
    }
}
