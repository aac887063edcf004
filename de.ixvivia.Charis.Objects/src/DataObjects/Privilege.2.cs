/*
 * A privilege record that carries only a name beside the shared ID, LOID, created, updated and
 * sort-key columns, bound to CSV headers through CsvHelper's Name attribute.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class Privilege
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
        /// Privilege is referred to by Guid in User, UserPrivilege and UserEntryPointPrivilege, not
        /// by this name.
        /// </summary>
        [Name("name")]
        public string Name { get; set; }

        #endregion Properties
    }

}
