/*
 * Describes one form view row for CSV: its owning entity Guid, flags, colors and Guid lists of
 * widgets, behaviors and entry points, each bound to a header by CsvHelper's Name attribute. The
 * three Obsolete lists keep their old headers so older files still map, while the "view behaviors"
 * lists carry the same roles under new headers. No code here copies values between the two sets.
 */
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;


namespace de.ixvivia.Charis.Objects.DataObjects
{
	public class FormView
    {
		[Name("ID")]
		public int? Id { get; set; } = null;

		[Name("LOID")]
		public Guid? Loid { get; set; } = null;

		[Name("created on")]
		public DateTime? CreatedOn { get; set; } = null;

		[Name("updated on")]
		public DateTime? UpdatedOn { get; set; } = null;

		[Name("sort key")]
		public int? SortKey { get; set; } = null;

		[Name("entity")]
		public Guid? Entity { get; set; } = null;

		[Name("name")]
		public string Name { get; set; } = null;

		[Name("comment")]
		public string Comment { get; set; } = null;

		[Name("widgets")]
		public IList<Guid> Widgets { get; set; } = null;

		[Name("view behaviors")]
		public IList<Guid> ViewBehaviors { get; set; } = null;

		[Name("additional view behaviors")]
		public IList<Guid> AdditionalViewBehaviors { get; set; } = null;

		[Name("auto start view behaviors")]
		public IList<Guid> AutoStartViewBehaviors { get; set; } = null;

		/// <summary>
		/// Obsolete only causes a build-time warning where code uses the property; the property is
		/// still mapped and read or written like any other.
		/// </summary>
		[Obsolete("replaced by attribute using \"view behavior\"")]
		[Name("behaviors")]
		public IList<Guid> Behaviors { get; set; } = null;

		[Obsolete("replaced by attribute using \"view behavior\"")]
		[Name("additional behaviors")]
		public IList<Guid> AdditionalBehaviors { get; set; } = null;

		[Obsolete("replaced by attribute using \"view behavior\"")]
		[Name("auto start behaviors")]
		public IList<Guid> AutoStartBehaviors { get; set; } = null;

		/// <summary>
		/// Nullable flags keep null apart from false, so a missing setting is not read as off.
		/// </summary>
		[Name("read-only")]
		public bool? ReadOnly { get; set; } = null;

		[Name("auto-save")]
		public bool? AutoSave { get; set; } = null;

		[Name("hidden")]
		public bool? Hidden { get; set; } = null;

		[Name("hide title bar")]
		public bool? HideTitleBar { get; set; } = null;

		[Name("fore color")]
		public string ForeColor { get; set; } = null;

		[Name("back color")]
		public string BackColor { get; set; } = null;

		[Name("no code generation")]
		public bool? NoCodeGeneration { get; set; } = null;

		[Name("user entry points")]
		public IList<Guid> UserEntryPoints { get; set; } = null;

		[Name("fullname")]
		public string Fullname { get; set; } = null;
    }
}
