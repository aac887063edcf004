/*
 * Links a user to a privilege as a CsvHelper record, with one Guid for each side beside the shared
 * ID, LOID, timestamp and sort-key columns.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class UserPrivilege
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
        /// Either Guid may be null, and this class checks neither against User.Privileges.
        /// </summary>
        [Name("user")]
        public Guid? User { get; set; }

        [Name("privilege")]
        public Guid? Privilege { get; set; }

        #endregion Properties
    }

}
