/*
 * A sorting-direction record that holds only a name beside the shared ID, LOID, timestamp and
 * sort-key columns, read and written through CsvHelper header names.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class SortingDirection
    {
        #region Properties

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
        /// TableViewColumn points to a sorting direction through a Guid-typed property, not through
        /// this class or this name.
        /// </summary>
        [Name("name")]
        public string Name { get; set; }

        #endregion Properties
    }

}
