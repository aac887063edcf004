/*
 * Holds the display switches for an entity diagram as one CsvHelper record: five nullable flags
 * beside the shared ID, LOID, timestamp and sort-key columns.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class ParameterForEntityDiagram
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
        /// Each flag is a bool?, so an option has three states: true, false or unset. The header
        /// text, spaces included, is what binds the column.
        /// </summary>
        [Name("show administration entities")] public bool? ShowAdministrationEntities { get; set; }

        [Name("show parameter entities")] public bool? ShowParameterEntities { get; set; }

        [Name("show all references")] public bool? ShowAllReferences { get; set; }

        [Name("show self references")] public bool? ShowSelfReferences { get; set; }

        /// <summary>
        /// A CSV column must carry this whole phrase as its header to fill the property.
        /// </summary>
        [Name("show network of the selected entity only")] public bool? ShowNetworkOfTheSelectedEntityOnly { get; set; }
        
        #endregion Properties
    }
}
