/*
 * A CsvHelper record that holds a single file value as a string, beside the shared ID, LOID,
 * created, updated and sort-key columns.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class ParameterForFile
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
        /// This is a plain string, and the class does no checking on it.
        /// </summary>
        [Name("file")] 
        public string File { get; set; }
        
        #endregion Properties
    }
}
