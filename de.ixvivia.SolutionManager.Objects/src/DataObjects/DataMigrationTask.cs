/*
 * Extends the Charis DataMigrationTask with CSV bindings for the common columns and four
 * descriptive text fields.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
    /// <summary>
    /// The base type must be written fully qualified. Inside this namespace, the simple name
    /// DataMigrationTask would resolve to this class itself.
    /// </summary>
    public class DataMigrationTask : de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask
    {
        [Name("ID")]
        public int? Id { get; set; }

        [Name("LOID")]
        public Guid? Loid { get; set; }

        [Name("created on")]
        public DateTime? CreatedOn { get; set; }

        [Name("updated on")]
        public DateTime? UpdatedOn { get; set; }

        [Name("sort key")]
        public int? SortKey { get; set; }

        /// <summary>
        /// The Name property binds to the header "Bezeichnung", not "Name". The timestamp headers
        /// here are the English forms "created on" and "updated on".
        /// </summary>
        [Name("Bezeichnung")]
        public string Name { get; set; }

        [Name("Technischer Name")]
        public string TechnicalName { get; set; }

        [Name("Klassenname")]
        public string ClassName { get; set; }

        [Name("Beschreibung")]
        public string Description { get; set; }
    }
}
