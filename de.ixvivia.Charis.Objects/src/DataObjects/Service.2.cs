/*
 * Describes a service as a CsvHelper record: a display name, a technical name and two wait times,
 * beside the shared ID, LOID, timestamp and sort-key columns.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class Service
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

        [Name("name")]
        public string Name { get; set; }

        [Name("technical name")]
        public string TechnicalName { get; set; }

        /// <summary>
        /// Both wait times are int? counted in seconds, as their headers say. The class enforces no
        /// range, so zero, negative or missing values pass through as read.
        /// </summary>
        [Name("wait time in seconds")]
        public int? WaitTimeInSeconds { get; set; }

        [Name("initial wait time in seconds")]
        public int? InitialWaitTimeInSeconds { get; set; }

        #endregion Properties
    }

}
