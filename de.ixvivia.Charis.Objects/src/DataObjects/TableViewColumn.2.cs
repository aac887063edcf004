/*
 * Describes one column of a table view as a CsvHelper record. It points to its table view, entity,
 * attribute, widget type, alignment and sorting direction by Guid. It also carries width, format,
 * visibility and color settings, with the shared ID, LOID, timestamp and sort-key columns first.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class TableViewColumn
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
        /// This is the back-reference to the owning table view as a Guid. TableView.Columns holds
        /// the forward list on its own.
        /// </summary>
        [Name("table view")]
        public Guid? TableView { get; set; }

        [Name("entity")]
        public Guid? Entity { get; set; }

        [Name("attribute")]
        public Guid? Attribute { get; set; }

        /// <summary>
        /// Name_en and Name are both tagged with the header "name", so changing the header string
        /// on one leaves the other bound as before.
        /// </summary>
        [Name("name")]
        public string Name_en { get; set; }

        [Name("name")]
        public string Name { get; set; }

        [Name("referenced entity")]
        public Guid? ReferencedEntity { get; set; }

        [Name("embedded table view")]
        public Guid? EmbeddedTableView { get; set; }

        /// <summary>
        /// The allowed widget types are a list, while the chosen WidgetType is a single Guid. The
        /// class does not require the choice to be one of the allowed ones.
        /// </summary>
        [Name("allowed widget types")]
        public IList<Guid> AllowedWidgetTypes { get; set; }

        [Name("widget type")]
        public Guid? WidgetType { get; set; }

        [Name("widget class")]
        public string WidgetClass { get; set; }

        [Name("comment")]
        public string Comment { get; set; }

        [Name("example value")]
        public string ExampleValue { get; set; }

        /// <summary>
        /// Width, FixedWidth and HasOwnWidth are three independent nullable values, and none is
        /// derived from another here.
        /// </summary>
        [Name("width")]
        public int? Width { get; set; }

        [Name("fixed width")]
        public bool? FixedWidth { get; set; }

        [Name("format string")]
        public string FormatString { get; set; }

        [Name("horizontal alignment")]
        public Guid? HorizontalAlignment { get; set; }

        [Name("has own width")]
        public bool? HasOwnWidth { get; set; }

        [Name("is name enabled")]
        public bool? IsNameEnabled { get; set; }

        [Name("is embedded table view enabled")]
        public bool? IsEmbeddedTableViewEnabled { get; set; }

        [Name("sorting direction")]
        public Guid? SortingDirection { get; set; }

        [Name("invisible")]
        public bool? Invisible { get; set; }

        /// <summary>
        /// Unlike TableView, whose colors are Guids, this column stores its colors as strings.
        /// </summary>
        [Name("background color")]
        public string BackgroundColor { get; set; }

        [Name("foreground color")]
        public string ForegroundColor { get; set; }

        #endregion Properties
    }

}
