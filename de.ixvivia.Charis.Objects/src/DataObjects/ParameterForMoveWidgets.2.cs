/*
 * Gathers the inputs for moving widgets into one CsvHelper record: an entity, a source and a
 * target form view, lists of available and selected widgets, and a copy flag. Columns with many
 * values are IList<Guid>, while single references are Guid?.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{
    public class ParameterForMoveWidgets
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

        /// <summary>
        /// The available and selected lists are independent properties. Nothing in this class keeps
        /// the selection inside the available set, or the target apart from the source.
        /// </summary>
        [Name("available form views")]
        public IList<Guid> AvailableFormViews { get; set; }

        [Name("target form view")]
        public Guid? TargetFormView { get; set; }

        [Name("source form view")]
        public Guid? SourceFormView { get; set; }

        [Name("available form view widgets")]
        public IList<Guid> AvailableFormViewWidgets { get; set; }

        [Name("selected form view widgets")]
        public IList<Guid> SelectedFormViewWidgets { get; set; }

        /// <summary>
        /// Because the flag is nullable, a row can leave copying unspecified rather than false.
        /// </summary>
        [Name("copy widgets")]
        public bool? CopyWidgets { get; set; }
        
        #endregion Properties
    }
}
