/*
 * Describes a widget type as a CsvHelper record: its attribute type Guid, names, a cardinality
 * range and two layout hints, beside the shared ID, LOID, timestamp and sort-key columns.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class WidgetType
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

        [Name("attribute type")]
        public Guid? AttributeType { get; set; }

        [Name("name")]
        public string Name { get; set; }

        [Name("technical name")]
        public string TechnicalName { get; set; }

        /// <summary>
        /// The minimum and maximum cardinality are each int? with no check between them, so a row
        /// may hold a minimum above the maximum, or leave either one unset.
        /// </summary>
        [Name("minimum cardinality")]
        public int? MinimumCardinality { get; set; }

        [Name("maximum cardinality")]
        public int? MaximumCardinality { get; set; }

        /// <summary>
        /// These are two independent nullable hints, one for width and one for height.
        /// </summary>
        [Name("suggest use additional width")]
        public bool? SuggestUseAdditionalWidth { get; set; }

        [Name("suggest use additional height")]
        public bool? SuggestUseAdditionalHeight { get; set; }

        [Name("fullname")]
        public string Fullname { get; set; }

        #endregion Properties
    }

}
