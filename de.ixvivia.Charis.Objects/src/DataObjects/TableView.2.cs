/*
 * Describes a table view of an entity as one CsvHelper record: name, color settings, its list of
 * columns and display flags. References to other records are Guids, and lists of them are
 * IList<Guid>.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class TableView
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

        [Name("entity")]
        public Guid? Entity { get; set; }

        [Name("name")]
        public string Name { get; set; }

        /// <summary>
        /// ColorAttributes is a list of Guids, while the foreground and background colors are
        /// single Guids. TableViewColumn instead keeps its own colors as strings.
        /// </summary>
        [Name("color attributes")]
        public IList<Guid> ColorAttributes { get; set; }

        [Name("foreground color")]
        public Guid? ForegroundColor { get; set; }

        [Name("background color")]
        public Guid? BackgroundColor { get; set; }

        [Name("comment")]
        public string Comment { get; set; }

        /// <summary>
        /// The view lists its columns as Guids, and TableViewColumn separately holds a table view
        /// Guid. Nothing here keeps those two sides in step.
        /// </summary>
        [Name("columns")]
        public IList<Guid> Columns { get; set; }

        [Name("dynamic row height")]
        public bool? DynamicRowHeight { get; set; }

        [Name("hidden")]
        public bool? Hidden { get; set; }

        #endregion Properties
    }

}
