/*
 * Describes a behavior attached to a form view or widget as one CsvHelper record. It holds several
 * form-view Guids, the allowed and chosen behavior, caption and image settings, a confirmation
 * question, a keyboard shortcut and an enabling condition. List columns are IList<Guid>.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.DataObjects
{                                
    public class ViewBehavior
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
        /// FormView, AdditionalFormView, AutoStartFormView and FormViewWidget are separate nullable
        /// Guids, and this class sets none from another.
        /// </summary>
        [Name("form view")]
        public Guid? FormView { get; set; }

        [Name("additional form view")]
        public Guid? AdditionalFormView { get; set; }

        [Name("auto start form view")]
        public Guid? AutoStartFormView { get; set; }

        [Name("form view widget")]
        public Guid? FormViewWidget { get; set; }

        /// <summary>
        /// The allowed behaviors are a list and Behavior is one Guid. The class does not require
        /// Behavior to be among the allowed ones.
        /// </summary>
        [Name("allowed behaviors")]
        public IList<Guid> AllowedBehaviors { get; set; }

        [Name("behavior")]
        public Guid? Behavior { get; set; }

        /// <summary>
        /// Stored as plain text, and this class gives no special meaning to an empty value.
        /// </summary>
        [Name("confirmation question")]
        public string ConfirmationQuestion { get; set; }

        [Name("comment")]
        public string Comment { get; set; }

        [Name("keyboard shortcut")]
        public string KeyboardShortcut { get; set; }

        [Name("image index")]
        public int? ImageIndex { get; set; }

        [Name("image")]
        public string Image { get; set; }

        [Name("requires validity")]
        public bool? RequiresValidity { get; set; }

        [Name("align right")]
        public bool? AlignRight { get; set; }

        [Name("preferred caption")]
        public string PreferredCaption { get; set; }

        [Name("show caption")]
        public bool? ShowCaption { get; set; }

        /// <summary>
        /// This is a list of Guids for boolean attribute values, separate from EnablingCondition,
        /// which is a single Guid.
        /// </summary>
        [Name("allowed values for boolean attributes")]
        public IList<Guid> AllowedValuesForBooleanAttributes { get; set; }

        [Name("enabling condition")]
        public Guid? EnablingCondition { get; set; }

        /// <summary>
        /// Name comes after the other settings here, but it binds by its header "name", not by its
        /// position.
        /// </summary>
        [Name("name")]
        public string Name { get; set; }

        #endregion Properties
    }

}
