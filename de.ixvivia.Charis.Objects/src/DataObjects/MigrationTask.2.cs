/*
 * Describes one migration task as a CSV record for CsvHelper. Each Name attribute sets the column
 * header its property binds to, so a header string can change apart from the C# property name.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class MigrationTask
    {
        #region Properties

        /// <summary>
        /// ID is an int and LOID a Guid. Both are nullable, as is every value-typed property here,
        /// so a row may leave either one unset.
        /// </summary>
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

        [Name("name")]
        public string Name { get; set; }

        [Name("technical name")]
        public string TechnicalName { get; set; }

        [Name("class name")]
        public string ClassName { get; set; }

        [Name("description")]
        public string Description { get; set; }

        #endregion Properties
    }

}
