/*
 * Implements a persistent object stored in the FormViewWidget table. Each column lives in a typed
 * value holder that the constructor creates and a plain property exposes. Loading, change
 * tracking, writing and reset all walk the same field list: UpdateObjectFromPersistentValues,
 * IsAmended, AddUpdateAssignments with AddUpdateCommandParameters, and ReinitValues. ViewBehaviors
 * and Behaviors are composition lists loaded lazily through the FormViewWidget column.
 * Allowed-value lists and enabled flags are cached results of abstract Get methods, and
 * RefreshDynamicValues clears them. XML import and export, deep copy and data-object conversion
 * map the same fields, and bulk edits run between StartQuietMode and StopQuietMode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract partial class FormViewWidgetBase
        : Object
    {
        /// <summary>
        /// Table this instance reads and writes. It must stay equal to the static TableName near
        /// the end of the class, which is what the static SQL helpers use.
        /// </summary>
        public override string DbTableName { get { return "FormViewWidget"; } }

        /// <summary>
        /// Falls back to the base text only when DisplayValue is null; an empty DisplayValue is
        /// returned as an empty string. DisplayValue is also the IdentifyingAttributeName declared
        /// at the end of the class.
        /// </summary>
        public override string ToString() { return DisplayValue == null ? base.ToString() : DisplayValue.ToString(); }

		/// <summary>
		/// Returns a new, unsaved object of the element type behind a list attribute, so that a
		/// caller can add a row to that list. The composition lists get NewComposition with the
		/// inverse column name FormViewWidget. The allowed-value and available lists get plain
		/// NewObject instances. Any other name, including one with different letter case, falls
		/// through to null, so callers must check the result.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
		    switch (attributeName)
			{
				// Both form-view lists yield a blank FormView that is not linked to this widget.
				case "AllowedDetailsFormViews":
					return NewObject<FormView>();

				case "AllowedEmbeddedFormViews":
					return NewObject<FormView>();

				// ViewBehaviors uses the same inverse column name that the ViewBehaviors getter
				// queries by, so the new row belongs to the list that getter loads.
				case "ViewBehaviors":
					return NewComposition<ViewBehavior>(nameof(FormViewWidget));

				// Behaviors is the obsolete list, but new rows are still created for it the same
				// way.
				case "Behaviors":
					return NewComposition<Behavior>(nameof(FormViewWidget));

				// The remaining lists are computed candidate lists, so a new entry is an
				// independent object of the element type.
				case "AllowedWidgetTypes":
					return NewObject<WidgetType>();

				case "AllowedValuesForAttributeForFocusedRow":
					return NewObject<Attribute>();

				case "AllowedValuesForAttributeForFilteredList":
					return NewObject<Attribute>();

				case "AllowedValuesForTargetAttribute":
					return NewObject<Attribute>();

				case "AllowedValuesForAllowedTargetValues":
					return NewObject<Attribute>();

				case "AvailableTableViews":
					return NewObject<TableView>();

				// Unknown attribute names are not an error here; the caller receives null.
				default:
					return null;
			}
		}

		/// <summary>
		/// Row commands for the obsolete Behaviors list. Each one forwards the list's property name
		/// to the administration object, which acts on its currently selected row, and each returns
		/// null. nameof keeps the string in step with the property name.
		/// </summary>
		public virtual string OpenBehavior(IObjectAdministration admin) { admin.ActivateSelectedRow(nameof(Behaviors)); return null; } 
        public virtual string CreateBehavior(IObjectAdministration admin) { admin.AddRow(nameof(Behaviors), true); return null; }
        public virtual string DeleteBehavior(IObjectAdministration admin) { admin.DeleteSelectedRow(nameof(Behaviors)); return null; }
        public virtual string MoveUpBehavior(IObjectAdministration admin) { admin.MoveUpSelectedRow(nameof(Behaviors)); return null; }
        public virtual string MoveDownBehavior(IObjectAdministration admin) { admin.MoveDownSelectedRow(nameof(Behaviors)); return null; }

        /// <summary>
        /// The same five row operations (open, create, delete, move up, move down) for the
        /// ViewBehaviors list.
        /// </summary>
        public virtual string OpenViewBehaviorFromViewBehaviors(IObjectAdministration admin){ admin.ActivateSelectedRow(nameof(ViewBehaviors)); return null; } 
        public virtual string CreateViewBehaviorInViewBehaviors(IObjectAdministration admin){ admin.AddRow(nameof(ViewBehaviors), true); return null; }
        public virtual string DeleteViewBehaviorFromViewBehaviors(IObjectAdministration admin){ admin.DeleteSelectedRow(nameof(ViewBehaviors)); return null; }
        public virtual string MoveUpViewBehaviorFromViewBehaviors(IObjectAdministration admin){ admin.MoveUpSelectedRow(nameof(ViewBehaviors)); return null; }
        public virtual string MoveDownViewBehaviorFromViewBehaviors(IObjectAdministration admin){ admin.MoveDownSelectedRow(nameof(ViewBehaviors)); return null; }

        /// <summary>
        /// Counts this widget plus whatever each ViewBehavior reports for itself; Behaviors are not
        /// counted. With a null list the ?? yields 0, so the result is 1. For example, two view
        /// behaviors reporting 1 and 3 give 1 + 4 = 5.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int result = 1;
            result += ViewBehaviors?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return result;
        }

		/// <summary>
		/// Copies every persistent field of source onto this object, then replaces this widget's
		/// ViewBehaviors in the database with fresh copies of the source's. References such as
		/// Entity or TableView are shared, not cloned, so both widgets then point at the same
		/// objects. For a null source the ?. chain sets each field assigned here to null. The
		/// observer counts this widget once and is handed on to every view-behavior copy.
		/// </summary>
		public virtual void DeepCopyFrom(FormViewWidget source, ProgressObserver progressObserver = null)
		{
			// The observer is incremented before any copying, with the source's display text as
			// its message, or null when there is no source.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			// The base copy runs before quiet mode starts; every assignment from here on happens
			// quietly.
			base.DeepCopyFrom(source);
			StartQuietMode();

			// The finally block runs StopQuietMode even if an assignment or a database write below
			// throws, so the object does not stay in quiet mode.
			try
			{
				// Reference fields are copied first, each through its property setter, which skips
				// the assignment when the value is already equal.
				Entity = source?.Entity;
				Attribute = source?.Attribute;
				AttributeType = source?.AttributeType;
				WidgetType = source?.WidgetType;
				ReferencedEntity = source?.ReferencedEntity;
				FormatString = source?.FormatString;
				Name_en = source?.Name_en;
				Name = source?.Name;
				LabelOnTop = source?.LabelOnTop;
				LabelAsTab = source?.LabelAsTab;
				Comment = source?.Comment;
				Width = source?.Width;
				UseAdditionalWidth = source?.UseAdditionalWidth;
				Height = source?.Height;
				UseAdditionalHeight = source?.UseAdditionalHeight;
				Rows = source?.Rows;
				AdjacentToPredecessor = source?.AdjacentToPredecessor;
				TableView = source?.TableView;
				AttributeForFocusedRow = source?.AttributeForFocusedRow;
				AttributeForFilteredList = source?.AttributeForFilteredList;
				DetailsFormView = source?.DetailsFormView;
				EmbeddedFormView = source?.EmbeddedFormView;
				NameForSingular = source?.NameForSingular;
				Mandatory = source?.Mandatory;
				ReadOnly = source?.ReadOnly;
				ValueInvisible = source?.ValueInvisible;
				WidgetClass = source?.WidgetClass;
				DisplayValue = source?.DisplayValue;
				RunCodeWhenActivated = source?.RunCodeWhenActivated;
				DefaultViewBehavior = source?.DefaultViewBehavior;
				TargetAttribute = source?.TargetAttribute;
				AllowedTargetValues = source?.AllowedTargetValues;
				ForeColor = source?.ForeColor;
				BackColor = source?.BackColor;
				NoBorderEnabled = source?.NoBorderEnabled;
				NoBorder = source?.NoBorder;
				FilterByContains = source?.FilterByContains;
				FilterByContainsEnabled = source?.FilterByContainsEnabled;
				NoTrim = source?.NoTrim;
				NoTrimEnabled = source?.NoTrimEnabled;
				PeriodicallyUpdateValue = source?.PeriodicallyUpdateValue;
				AutomaticallyCommitValue = source?.AutomaticallyCommitValue;
				FontName = source?.FontName;
				FontSize = source?.FontSize;
				IsFontNameEnabled = source?.IsFontNameEnabled;
				IsFontSizeEnabled = source?.IsFontSizeEnabled;
				// Deleting first removes this widget's current view behavior rows from the
				// database before the source's items are added as new compositions.
				DeleteAllViewBehaviors();
				CopyViewBehaviorsFrom(source?.ViewBehaviors, progressObserver);
			}
			finally
			{
				// Quiet mode ends only after the view-behavior copies have been written.
				StopQuietMode();
			}
		}

       /// <summary>
       /// Deletes each loaded view behavior row through its own DeleteInDatabase; a null list
       /// counts as nothing to delete. The cached viewBehaviors field is left unchanged by this
       /// method.
       /// </summary>
       public void DeleteAllViewBehaviors()
        {
            if (ViewBehaviors == null)
                return;

            foreach (ViewBehavior i in ViewBehaviors)
            {
                i.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Counterpart of DeleteAllViewBehaviors for the obsolete Behaviors list. DeepCopyFrom
        /// calls only the view-behavior variant.
        /// </summary>
        public void DeleteAllBehaviors()
        {
            if (Behaviors == null)
                return;

            foreach (Behavior i in Behaviors)
            {
                i.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Creates one new composition per source item: a blank ViewBehavior tied to the
        /// FormViewWidget column, deep-copied from the item, pointed at this widget and written
        /// with WriteToDatabase(true). The parent is set after DeepCopyFrom, so any parent value
        /// copied from the item is overwritten with this widget. A null list copies nothing, and an
        /// empty list writes nothing.
        /// </summary>
        public void CopyViewBehaviorsFrom(IList<ViewBehavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;

            foreach (ViewBehavior i in sourceComps)
            {
                // Each item gets its own new composition, so source rows are never reused; a
                // source with three items yields three new rows.
                ViewBehavior x = NewComposition<ViewBehavior>(nameof(FormViewWidget));
                x.DeepCopyFrom(i, progressObserver);
                // The as cast yields null when the runtime type is not FormViewWidget, and the
                // copy then gets no parent.
                x.FormViewWidget = this as FormViewWidget;
                // Each copy is written right away, one database write per item, before the next
                // item is copied.
                x.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// The same per-item copy for the obsolete Behaviors list, with the same order of copy,
        /// parent assignment and write.
        /// </summary>
        public void CopyBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;

            foreach (Behavior i in sourceComps)
            {
                Behavior x = NewComposition<Behavior>(nameof(FormViewWidget));
                x.DeepCopyFrom(i, progressObserver);
                x.FormViewWidget = this as FormViewWidget;
                x.WriteToDatabase(true);
            }
        }

/// <summary>
/// Forces a full load of this widget and its compositions inside quiet mode, then logs how long the
/// load took. Each field property is read once. ViewBehaviors and Behaviors are enumerated, which
/// fills their caches, and every element is deep-loaded in turn.
/// </summary>
public override void DeepLoad()
		{
            // Timing starts before base.DeepLoad, so the logged duration includes the base work.
            DateTime deepLoadBegin = DateTime.Now;

			base.DeepLoad();

			// Quiet mode covers only the reads below; base.DeepLoad has already run without it.
			StartQuietMode();

			try
			{
				// Each line only reads a property through its getter and discards the comparison,
				// so any effect comes from the getter itself.
				if (Id == null) {} 
				if (Loid == null) {} 
				if (CreatedOn == null) {} 
				if (UpdatedOn == null) {} 
				if (SortKey == null) {} 
				if (FormView == null) {} 
				if (Entity == null) {} 
				if (Attribute == null) {} 
				if (AttributeType == null) {} 
				if (WidgetType == null) {} 
				if (ReferencedEntity == null) {} 
				if (FormatString == null) {} 
				if (Name == null) {} 
				if (LabelOnTop == null) {} 
				if (LabelAsTab == null) {} 
				if (Comment == null) {} 
				if (Width == null) {} 
				if (UseAdditionalWidth == null) {} 
				if (Height == null) {} 
				if (UseAdditionalHeight == null) {} 
				if (Rows == null) {} 
				if (AdjacentToPredecessor == null) {} 
				if (TableView == null) {} 
				if (AttributeForFocusedRow == null) {} 
				if (AttributeForFilteredList == null) {} 
				if (DetailsFormView == null) {} 
				if (EmbeddedFormView == null) {} 
				if (NameForSingular == null) {} 
				if (Mandatory == null) {} 
				if (ReadOnly == null) {} 
				if (ValueInvisible == null) {} 
				if (WidgetClass == null) {} 
				if (DisplayValue == null) {} 
				if (RunCodeWhenActivated == null) {} 
				if (DefaultViewBehavior == null) {} 
				if (TargetAttribute == null) {} 
				if (AllowedTargetValues == null) {} 
				if (ForeColor == null) {} 
				if (BackColor == null) {} 
				if (NoBorderEnabled == null) {} 
				if (NoBorder == null) {} 
				if (FilterByContains == null) {} 
				if (FilterByContainsEnabled == null) {} 
				if (NoTrim == null) {} 
				if (NoTrimEnabled == null) {} 
				if (PeriodicallyUpdateValue == null) {} 
				if (AutomaticallyCommitValue == null) {} 
				if (FontName == null) {} 
				if (FontSize == null) {} 
				if (IsFontNameEnabled == null) {} 
				if (IsFontSizeEnabled == null) {} 
				// Reading ViewBehaviors and Behaviors runs the lazy query by the FormViewWidget
				// column when the cache is empty; each element then deep-loads its own fields.
				foreach (ViewBehavior a in  ViewBehaviors) { a.DeepLoad(); }
				foreach (Behavior a in  Behaviors) { a.DeepLoad(); }
			}
			finally
			{
				// The duration is logged in finally as well, so it is written even when loading
				// throws.
				StopQuietMode();
                // GetCurrentMethod is evaluated inside DeepLoad, so the log entry names this
                // method; ToString supplies DisplayValue or the base text as the label.
                MethodBase mb = MethodBase.GetCurrentMethod();
                mb?.LogDuration(deepLoadBegin, ToString());
			}
		}

		/// <summary>
		/// Creates one value holder per column, bound to this object and to a name that matches the
		/// database column, the key read in UpdateObjectFromPersistentValues and the XML element
		/// name. Reference holders expose the referenced object's Id, which
		/// AddUpdateCommandParameters reads through .Id. The holders are get-only properties, so
		/// they last for the object's whole life and ReinitValues resets them rather than replacing
		/// them.
		/// </summary>
		protected FormViewWidgetBase()
		{
			// The owning FormView is held like any other reference holder; OnAmended and
			// RefreshDynamicValues also reach the FormView through it.
			v_FormView = new ReferenceByIdValue<FormView>(this, nameof(FormView), false);
			v_Entity = new ReferenceByIdValue<Entity>(this, nameof(Entity), false);
			v_Attribute = new ReferenceByIdValue<Attribute>(this, nameof(Attribute), false);
			v_AttributeType = new ReferenceByIdValue<AttributeType>(this, nameof(AttributeType), false);
			v_WidgetType = new ReferenceByIdValue<WidgetType>(this, nameof(WidgetType), false);
			v_ReferencedEntity = new ReferenceByIdValue<Entity>(this, nameof(ReferencedEntity), false);
			v_FormatString = new StringValue(this, nameof(FormatString));
			v_Name_en = new StringValue(this, nameof(Name_en));
			v_Name = new StringValue(this, nameof(Name));
			v_LabelOnTop = new BooleanValue(this, nameof(LabelOnTop));
			v_LabelAsTab = new BooleanValue(this, nameof(LabelAsTab));
			v_Comment = new StringValue(this, nameof(Comment));
			v_Width = new IntegerValue(this, nameof(Width));
			v_UseAdditionalWidth = new BooleanValue(this, nameof(UseAdditionalWidth));
			v_Height = new IntegerValue(this, nameof(Height));
			v_UseAdditionalHeight = new BooleanValue(this, nameof(UseAdditionalHeight));
			v_Rows = new IntegerValue(this, nameof(Rows));
			v_AdjacentToPredecessor = new BooleanValue(this, nameof(AdjacentToPredecessor));
			v_TableView = new ReferenceByIdValue<TableView>(this, nameof(TableView), false);
			v_AttributeForFocusedRow = new ReferenceByIdValue<Attribute>(this, nameof(AttributeForFocusedRow), false);
			v_AttributeForFilteredList = new ReferenceByIdValue<Attribute>(this, nameof(AttributeForFilteredList), false);
			v_DetailsFormView = new ReferenceByIdValue<FormView>(this, nameof(DetailsFormView), false);
			v_EmbeddedFormView = new ReferenceByIdValue<FormView>(this, nameof(EmbeddedFormView), false);
			v_NameForSingular = new StringValue(this, nameof(NameForSingular));
			v_Mandatory = new BooleanValue(this, nameof(Mandatory));
			v_ReadOnly = new BooleanValue(this, nameof(ReadOnly));
			v_ValueInvisible = new BooleanValue(this, nameof(ValueInvisible));
			v_WidgetClass = new StringValue(this, nameof(WidgetClass));
			v_DisplayValue = new StringValue(this, nameof(DisplayValue));
			v_RunCodeWhenActivated = new BooleanValue(this, nameof(RunCodeWhenActivated));
			v_DefaultViewBehavior = new ReferenceByIdValue<ViewBehavior>(this, nameof(DefaultViewBehavior), false);
			// This name is a literal rather than nameof, but it must still equal the
			// DefaultBehavior property and column name used throughout the class.
			v_DefaultBehavior = new ReferenceByIdValue<Behavior>(this, "DefaultBehavior", false);
			v_TargetAttribute = new ReferenceByIdValue<Attribute>(this, nameof(TargetAttribute), false);
			v_AllowedTargetValues = new ReferenceByIdValue<Attribute>(this, nameof(AllowedTargetValues), false);
			v_ForeColor = new StringValue(this, nameof(ForeColor));
			v_BackColor = new StringValue(this, nameof(BackColor));
			v_NoBorderEnabled = new BooleanValue(this, nameof(NoBorderEnabled));
			v_NoBorder = new BooleanValue(this, nameof(NoBorder));
			v_FilterByContains = new BooleanValue(this, nameof(FilterByContains));
			v_FilterByContainsEnabled = new BooleanValue(this, nameof(FilterByContainsEnabled));
			v_NoTrim = new BooleanValue(this, nameof(NoTrim));
			v_NoTrimEnabled = new BooleanValue(this, nameof(NoTrimEnabled));
			v_PeriodicallyUpdateValue = new IntegerValue(this, nameof(PeriodicallyUpdateValue));
			v_AutomaticallyCommitValue = new IntegerValue(this, nameof(AutomaticallyCommitValue));
			v_FontName = new StringValue(this, nameof(FontName));
			v_FontSize = new RealValue(this, nameof(FontSize));
			v_IsFontNameEnabled = new BooleanValue(this, nameof(IsFontNameEnabled));
			v_IsFontSizeEnabled = new BooleanValue(this, nameof(IsFontSizeEnabled));
		}

		/// <summary>
		/// Reference properties compare with Equals before assigning, so setting the current
		/// referent again leaves the holder untouched; the scalar properties below assign
		/// unconditionally. Each property is paired with a public holder such as v_FormView, which
		/// exposes Id, amendment state and quiet assignment.
		/// </summary>
		public FormView FormView
		{
			get { return v_FormView._Value; }
			set { if (!Equals(v_FormView._Value, value)) { v_FormView._Value = value; } }
		} public ReferenceByIdValue<FormView> v_FormView { get; }

		public Entity Entity
		{
			get { return v_Entity._Value; }
			set { if (!Equals(v_Entity._Value, value)) { v_Entity._Value = value; } }
		} public ReferenceByIdValue<Entity> v_Entity { get; }

		public Attribute Attribute
		{
			get { return v_Attribute._Value; }
			set { if (!Equals(v_Attribute._Value, value)) { v_Attribute._Value = value; } }
		} public ReferenceByIdValue<Attribute> v_Attribute { get; }

		public AttributeType AttributeType
		{
			get { return v_AttributeType._Value; }
			set { if (!Equals(v_AttributeType._Value, value)) { v_AttributeType._Value = value; } }
		} public ReferenceByIdValue<AttributeType> v_AttributeType { get; }

		public WidgetType WidgetType
		{
			get { return v_WidgetType._Value; }
			set { if (!Equals(v_WidgetType._Value, value)) { v_WidgetType._Value = value; } }
		} public ReferenceByIdValue<WidgetType> v_WidgetType { get; }

		public Entity ReferencedEntity
		{
			get { return v_ReferencedEntity._Value; }
			set { if (!Equals(v_ReferencedEntity._Value, value)) { v_ReferencedEntity._Value = value; } }
		} public ReferenceByIdValue<Entity> v_ReferencedEntity { get; }

		/// <summary>
		/// String, boolean, integer and decimal properties pass straight through to their holders.
		/// Null means "not set", and the nullable types keep that state distinct from false or
		/// zero.
		/// </summary>
		public string FormatString
		{
			get { return v_FormatString._Value; }
			set { v_FormatString._Value = value; }
		} public StringValue v_FormatString { get; }

		public string Name_en
		{
			get { return v_Name_en._Value; }
			set { v_Name_en._Value = value; }
		} public StringValue v_Name_en { get; }

		public string Name
		{
			get { return v_Name._Value; }
			set { v_Name._Value = value; }
		} public StringValue v_Name { get; }

		public bool? LabelOnTop
		{
			get { return v_LabelOnTop._Value; }
			set { v_LabelOnTop._Value = value; }
		} public BooleanValue v_LabelOnTop { get; }

		public bool? LabelAsTab
		{
			get { return v_LabelAsTab._Value; }
			set { v_LabelAsTab._Value = value; }
		} public BooleanValue v_LabelAsTab { get; }

		public string Comment
		{
			get { return v_Comment._Value; }
			set { v_Comment._Value = value; }
		} public StringValue v_Comment { get; }

		/// <summary>
		/// Width and Height are nullable integers; no unit or range is enforced here, and XML
		/// import parses them with the invariant culture.
		/// </summary>
		public int? Width
		{
			get { return v_Width._Value; }
			set { v_Width._Value = value; }
		} public IntegerValue v_Width { get; }

		public bool? UseAdditionalWidth
		{
			get { return v_UseAdditionalWidth._Value; }
			set { v_UseAdditionalWidth._Value = value; }
		} public BooleanValue v_UseAdditionalWidth { get; }

		public int? Height
		{
			get { return v_Height._Value; }
			set { v_Height._Value = value; }
		} public IntegerValue v_Height { get; }

		public bool? UseAdditionalHeight
		{
			get { return v_UseAdditionalHeight._Value; }
			set { v_UseAdditionalHeight._Value = value; }
		} public BooleanValue v_UseAdditionalHeight { get; }

		public int? Rows
		{
			get { return v_Rows._Value; }
			set { v_Rows._Value = value; }
		} public IntegerValue v_Rows { get; }

		public bool? AdjacentToPredecessor
		{
			get { return v_AdjacentToPredecessor._Value; }
			set { v_AdjacentToPredecessor._Value = value; }
		} public BooleanValue v_AdjacentToPredecessor { get; }

		/// <summary>
		/// TableView is one of the references that XML import resolves only among a computed
		/// candidate list, here AvailableTableViews.
		/// </summary>
		public TableView TableView
		{
			get { return v_TableView._Value; }
			set { if (!Equals(v_TableView._Value, value)) { v_TableView._Value = value; } }
		} public ReferenceByIdValue<TableView> v_TableView { get; }

		public Attribute AttributeForFocusedRow
		{
			get { return v_AttributeForFocusedRow._Value; }
			set { if (!Equals(v_AttributeForFocusedRow._Value, value)) { v_AttributeForFocusedRow._Value = value; } }
		} public ReferenceByIdValue<Attribute> v_AttributeForFocusedRow { get; }

		public Attribute AttributeForFilteredList
		{
			get { return v_AttributeForFilteredList._Value; }
			set { if (!Equals(v_AttributeForFilteredList._Value, value)) { v_AttributeForFilteredList._Value = value; } }
		} public ReferenceByIdValue<Attribute> v_AttributeForFilteredList { get; }

		/// <summary>
		/// Allowed-value lists are computed once by the abstract Get method and cached in the
		/// protected field. A null result is not cached, so the Get method runs again on the next
		/// read. RefreshDynamicValues sets every such cache back to null.
		/// </summary>
		protected IList<FormView> allowedDetailsFormViews = null;
		public IList<FormView> AllowedDetailsFormViews { get { return allowedDetailsFormViews ?? (allowedDetailsFormViews = GetAllowedDetailsFormViews()); } }
		/// <summary>
		/// XML import looks DetailsFormView up only in AllowedDetailsFormViews, so it resolves only
		/// when the candidate list contains it.
		/// </summary>
		public FormView DetailsFormView
		{
			get { return v_DetailsFormView._Value; }
			set { if (!Equals(v_DetailsFormView._Value, value)) { v_DetailsFormView._Value = value; } }
		} public ReferenceByIdValue<FormView> v_DetailsFormView { get; }

		/// <summary>
		/// AllowedEmbeddedFormViews is cached the same way and is the only list EmbeddedFormView is
		/// looked up in during XML import.
		/// </summary>
		protected IList<FormView> allowedEmbeddedFormViews = null;
		public IList<FormView> AllowedEmbeddedFormViews { get { return allowedEmbeddedFormViews ?? (allowedEmbeddedFormViews = GetAllowedEmbeddedFormViews()); } }
		public FormView EmbeddedFormView
		{
			get { return v_EmbeddedFormView._Value; }
			set { if (!Equals(v_EmbeddedFormView._Value, value)) { v_EmbeddedFormView._Value = value; } }
		} public ReferenceByIdValue<FormView> v_EmbeddedFormView { get; }

		public string NameForSingular
		{
			get { return v_NameForSingular._Value; }
			set { v_NameForSingular._Value = value; }
		} public StringValue v_NameForSingular { get; }

		public bool? Mandatory
		{
			get { return v_Mandatory._Value; }
			set { v_Mandatory._Value = value; }
		} public BooleanValue v_Mandatory { get; }

		public bool? ReadOnly
		{
			get { return v_ReadOnly._Value; }
			set { v_ReadOnly._Value = value; }
		} public BooleanValue v_ReadOnly { get; }

		public bool? ValueInvisible
		{
			get { return v_ValueInvisible._Value; }
			set { v_ValueInvisible._Value = value; }
		} public BooleanValue v_ValueInvisible { get; }

		public string WidgetClass
		{
			get { return v_WidgetClass._Value; }
			set { v_WidgetClass._Value = value; }
		} public StringValue v_WidgetClass { get; }

		/// <summary>
		/// DisplayValue is an ordinary stored string, but it also serves as the text ToString
		/// returns and as the identifying attribute.
		/// </summary>
		public string DisplayValue
		{
			get { return v_DisplayValue._Value; }
			set { v_DisplayValue._Value = value; }
		} public StringValue v_DisplayValue { get; }

		public bool? RunCodeWhenActivated
		{
			get { return v_RunCodeWhenActivated._Value; }
			set { v_RunCodeWhenActivated._Value = value; }
		} public BooleanValue v_RunCodeWhenActivated { get; }

		/// <summary>
		/// Loaded on first read: every ViewBehavior whose FormViewWidget column equals this
		/// object's Id, queried with this object's DbSettings. While Id is still null, the query is
		/// given a null key. The list stays cached until RefreshDynamicValues clears it.
		/// </summary>
		protected IList<ViewBehavior> viewBehaviors = null;
		public IList<ViewBehavior> ViewBehaviors { get { return viewBehaviors ?? (viewBehaviors = ObjectsByValue<ViewBehavior>(nameof(FormViewWidget), Id, DbSettings)); } }

		/// <summary>
		/// Same lazy load for the obsolete Behaviors list. It is still deleted with this widget,
		/// imported, exported and converted alongside ViewBehaviors.
		/// </summary>
		protected IList<Behavior> behaviors = null;
		[Obsolete("replaced by attribute using \"view behavior\"")]
		public IList<Behavior> Behaviors { get { return behaviors ?? (behaviors = ObjectsByValue<Behavior>(nameof(FormViewWidget), Id, DbSettings)); } }

		/// <summary>
		/// DefaultViewBehavior is a plain reference column. XML import resolves it among this
		/// widget's own ViewBehaviors, by Loid and then by Name.
		/// </summary>
		public ViewBehavior DefaultViewBehavior
		{
			get { return v_DefaultViewBehavior._Value; }
			set { if (!Equals(v_DefaultViewBehavior._Value, value)) { v_DefaultViewBehavior._Value = value; } }
		} public ReferenceByIdValue<ViewBehavior> v_DefaultViewBehavior { get; }

        /// <summary>
        /// Obsolete, yet still stored, imported, exported and converted like every other reference
        /// field.
        /// </summary>
        [Obsolete("This property is obsolete.")]
		public Behavior DefaultBehavior
		{
			get { return v_DefaultBehavior._Value; }
			set { if (!Equals(v_DefaultBehavior._Value, value)) { v_DefaultBehavior._Value = value; } }
		} public ReferenceByIdValue<Behavior> v_DefaultBehavior { get; }

		public Attribute TargetAttribute
		{
			get { return v_TargetAttribute._Value; }
			set { if (!Equals(v_TargetAttribute._Value, value)) { v_TargetAttribute._Value = value; } }
		} public ReferenceByIdValue<Attribute> v_TargetAttribute { get; }

		public Attribute AllowedTargetValues
		{
			get { return v_AllowedTargetValues._Value; }
			set { if (!Equals(v_AllowedTargetValues._Value, value)) { v_AllowedTargetValues._Value = value; } }
		} public ReferenceByIdValue<Attribute> v_AllowedTargetValues { get; }

		/// <summary>
		/// Enabled flags are computed lazily like the allowed lists. Because the cache test is !=
		/// null, a Get method that returns null is called again on every read; true or false is
		/// kept until RefreshDynamicValues clears it. None of these six flags is a stored column.
		/// </summary>
		protected bool? isFormatStringEnabled = null;
		public bool? IsFormatStringEnabled { get { if (isFormatStringEnabled != null) { return isFormatStringEnabled; } else { isFormatStringEnabled = GetIsFormatStringEnabled(); return isFormatStringEnabled; } } }

		protected bool? isRowsEnabled = null;
		public bool? IsRowsEnabled { get { if (isRowsEnabled != null) { return isRowsEnabled; } else { isRowsEnabled = GetIsRowsEnabled(); return isRowsEnabled; } } }

		protected bool? isTableViewEnabled = null;
		public bool? IsTableViewEnabled { get { if (isTableViewEnabled != null) { return isTableViewEnabled; } else { isTableViewEnabled = GetIsTableViewEnabled(); return isTableViewEnabled; } } }

		protected bool? isDetailsFormViewEnabled = null;
		public bool? IsDetailsFormViewEnabled { get { if (isDetailsFormViewEnabled != null) { return isDetailsFormViewEnabled; } else { isDetailsFormViewEnabled = GetIsDetailsFormViewEnabled(); return isDetailsFormViewEnabled; } } }

		protected bool? isEmbeddedFormViewEnabled = null;
		public bool? IsEmbeddedFormViewEnabled { get { if (isEmbeddedFormViewEnabled != null) { return isEmbeddedFormViewEnabled; } else { isEmbeddedFormViewEnabled = GetIsEmbeddedFormViewEnabled(); return isEmbeddedFormViewEnabled; } } }

		protected bool? isTargetAttributeEnabled = null;
		public bool? IsTargetAttributeEnabled { get { if (isTargetAttributeEnabled != null) { return isTargetAttributeEnabled; } else { isTargetAttributeEnabled = GetIsTargetAttributeEnabled(); return isTargetAttributeEnabled; } } }

		/// <summary>
		/// Candidate widget types. XML import resolves WidgetType only among them, and WriteXml and
		/// ToDataObject export them.
		/// </summary>
		protected IList<WidgetType> allowedWidgetTypes = null;
		public IList<WidgetType> AllowedWidgetTypes { get { return allowedWidgetTypes ?? (allowedWidgetTypes = GetAllowedWidgetTypes()); } }

		/// <summary>
		/// The four attribute candidate lists feed the XML lookups for AttributeForFocusedRow,
		/// AttributeForFilteredList, TargetAttribute and AllowedTargetValues.
		/// </summary>
		protected IList<Attribute> allowedValuesForAttributeForFocusedRow = null;
		public IList<Attribute> AllowedValuesForAttributeForFocusedRow { get { return allowedValuesForAttributeForFocusedRow ?? (allowedValuesForAttributeForFocusedRow = GetAllowedValuesForAttributeForFocusedRow()); } }

		protected IList<Attribute> allowedValuesForAttributeForFilteredList = null;
		public IList<Attribute> AllowedValuesForAttributeForFilteredList { get { return allowedValuesForAttributeForFilteredList ?? (allowedValuesForAttributeForFilteredList = GetAllowedValuesForAttributeForFilteredList()); } }

		protected IList<Attribute> allowedValuesForTargetAttribute = null;
		public IList<Attribute> AllowedValuesForTargetAttribute { get { return allowedValuesForTargetAttribute ?? (allowedValuesForTargetAttribute = GetAllowedValuesForTargetAttribute()); } }

		protected IList<Attribute> allowedValuesForAllowedTargetValues = null;
		public IList<Attribute> AllowedValuesForAllowedTargetValues { get { return allowedValuesForAllowedTargetValues ?? (allowedValuesForAllowedTargetValues = GetAllowedValuesForAllowedTargetValues()); } }

		protected IList<TableView> availableTableViews = null;
		public IList<TableView> AvailableTableViews { get { return availableTableViews ?? (availableTableViews = GetAvailableTableViews()); } }

        /// <summary>
        /// Abstract hooks that a concrete subclass implements. The lazy properties above call the
        /// Get methods and cache their results, so each runs again only after its cache has been
        /// cleared.
        /// </summary>
        public abstract string GenerateBehaviors(IObjectAdministration admin);

		/// <summary>
		/// A null return here counts as "not computed", so the property keeps calling it; an empty
		/// list is cached.
		/// </summary>
		public abstract IList<FormView> GetAllowedDetailsFormViews();

		public abstract IList<FormView> GetAllowedEmbeddedFormViews();

		public abstract bool? GetIsFormatStringEnabled();

		public abstract bool? GetIsRowsEnabled();

		public abstract bool? GetIsTableViewEnabled();

		public abstract bool? GetIsDetailsFormViewEnabled();

		public abstract bool? GetIsEmbeddedFormViewEnabled();

		public abstract bool? GetIsTargetAttributeEnabled();

		public abstract IList<WidgetType> GetAllowedWidgetTypes();

		public abstract IList<Attribute> GetAllowedValuesForAttributeForFocusedRow();

		public abstract IList<Attribute> GetAllowedValuesForAttributeForFilteredList();

		public abstract IList<Attribute> GetAllowedValuesForTargetAttribute();

		public abstract IList<Attribute> GetAllowedValuesForAllowedTargetValues();

		public abstract IList<TableView> GetAvailableTableViews();

		/// <summary>
		/// The colours are stored and exported as plain strings; this class does not parse them.
		/// </summary>
		public string ForeColor
		{
			get { return v_ForeColor._Value; }
			set { v_ForeColor._Value = value; }
		} public StringValue v_ForeColor { get; }

		public string BackColor
		{
			get { return v_BackColor._Value; }
			set { v_BackColor._Value = value; }
		} public StringValue v_BackColor { get; }

		/// <summary>
		/// NoBorderEnabled, FilterByContainsEnabled and NoTrimEnabled are stored columns, unlike
		/// the computed Is...Enabled flags above. IsFontNameEnabled and IsFontSizeEnabled below are
		/// stored columns as well.
		/// </summary>
		public bool? NoBorderEnabled
		{
			get { return v_NoBorderEnabled._Value; }
			set { v_NoBorderEnabled._Value = value; }
		} public BooleanValue v_NoBorderEnabled { get; }

		public bool? NoBorder
		{
			get { return v_NoBorder._Value; }
			set { v_NoBorder._Value = value; }
		} public BooleanValue v_NoBorder { get; }

		/// <summary>
		/// Filter By Contains
		/// </summary>
		public bool? FilterByContains
		{
			get { return v_FilterByContains._Value; }
			set { v_FilterByContains._Value = value; }
		} public BooleanValue v_FilterByContains { get; }

		public bool? FilterByContainsEnabled
		{
			get { return v_FilterByContainsEnabled._Value; }
			set { v_FilterByContainsEnabled._Value = value; }
		} public BooleanValue v_FilterByContainsEnabled { get; }

		public bool? NoTrim
		{
			get { return v_NoTrim._Value; }
			set { v_NoTrim._Value = value; }
		} public BooleanValue v_NoTrim { get; }

		public bool? NoTrimEnabled
		{
			get { return v_NoTrimEnabled._Value; }
			set { v_NoTrimEnabled._Value = value; }
		} public BooleanValue v_NoTrimEnabled { get; }

		/// <summary>
		/// The two integer settings below are stored as given; nothing here interprets their
		/// numbers.
		/// </summary>
		public int? PeriodicallyUpdateValue
		{
			get { return v_PeriodicallyUpdateValue._Value; }
			set { v_PeriodicallyUpdateValue._Value = value; }
		} public IntegerValue v_PeriodicallyUpdateValue { get; }

		public int? AutomaticallyCommitValue
		{
			get { return v_AutomaticallyCommitValue._Value; }
			set { v_AutomaticallyCommitValue._Value = value; }
		} public IntegerValue v_AutomaticallyCommitValue { get; }

		public string FontName
		{
			get { return v_FontName._Value; }
			set { v_FontName._Value = value; }
		} public StringValue v_FontName { get; }

		/// <summary>
		/// FontSize is held in a RealValue but exposed as decimal?. XML import parses it with the
		/// invariant culture.
		/// </summary>
		public decimal? FontSize
		{
			get { return v_FontSize._Value; }
			set { v_FontSize._Value = value; }
		} public RealValue v_FontSize { get; }

		public bool? IsFontNameEnabled
		{
			get { return v_IsFontNameEnabled._Value; }
			set { v_IsFontNameEnabled._Value = value; }
		} public BooleanValue v_IsFontNameEnabled { get; }

		public bool? IsFontSizeEnabled
		{
			get { return v_IsFontSizeEnabled._Value; }
			set { v_IsFontSizeEnabled._Value = value; }
		} public BooleanValue v_IsFontSizeEnabled { get; }

		/// <summary>
		/// Marks this widget as amended, then passes the notice on to the owning FormView when
		/// there is one.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
			FormView?.OnAmended();
		}

		/// <summary>
		/// Returns true as soon as the base or any single value holder reports a change; checking
		/// stops at the first hit. Every holder created in the constructor must appear here,
		/// otherwise a change to that holder alone would not mark the object as amended.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended())
				return true;

			if (v_FormView.IsAmended()) return true;
			if (v_Entity.IsAmended()) return true;
			if (v_Attribute.IsAmended()) return true;
			if (v_AttributeType.IsAmended()) return true;
			if (v_WidgetType.IsAmended()) return true;
			if (v_ReferencedEntity.IsAmended()) return true;
			if (v_FormatString.IsAmended()) return true;
			if (v_Name_en.IsAmended()) return true;
			if (v_Name.IsAmended()) return true;
			if (v_LabelOnTop.IsAmended()) return true;
			if (v_LabelAsTab.IsAmended()) return true;
			if (v_Comment.IsAmended()) return true;
			if (v_Width.IsAmended()) return true;
			if (v_UseAdditionalWidth.IsAmended()) return true;
			if (v_Height.IsAmended()) return true;
			if (v_UseAdditionalHeight.IsAmended()) return true;
			if (v_Rows.IsAmended()) return true;
			if (v_AdjacentToPredecessor.IsAmended()) return true;
			if (v_TableView.IsAmended()) return true;
			if (v_AttributeForFocusedRow.IsAmended()) return true;
			if (v_AttributeForFilteredList.IsAmended()) return true;
			if (v_DetailsFormView.IsAmended()) return true;
			if (v_EmbeddedFormView.IsAmended()) return true;
			if (v_NameForSingular.IsAmended()) return true;
			if (v_Mandatory.IsAmended()) return true;
			if (v_ReadOnly.IsAmended()) return true;
			if (v_ValueInvisible.IsAmended()) return true;
			if (v_WidgetClass.IsAmended()) return true;
			if (v_DisplayValue.IsAmended()) return true;
			if (v_RunCodeWhenActivated.IsAmended()) return true;
			if (v_DefaultViewBehavior.IsAmended()) return true;
			if (v_DefaultBehavior.IsAmended()) return true;
			if (v_TargetAttribute.IsAmended()) return true;
			if (v_AllowedTargetValues.IsAmended()) return true;
			if (v_ForeColor.IsAmended()) return true;
			if (v_BackColor.IsAmended()) return true;
			if (v_NoBorderEnabled.IsAmended()) return true;
			if (v_NoBorder.IsAmended()) return true;
			if (v_FilterByContains.IsAmended()) return true;
			if (v_FilterByContainsEnabled.IsAmended()) return true;
			if (v_NoTrim.IsAmended()) return true;
			if (v_NoTrimEnabled.IsAmended()) return true;
			if (v_PeriodicallyUpdateValue.IsAmended()) return true;
			if (v_AutomaticallyCommitValue.IsAmended()) return true;
			if (v_FontName.IsAmended()) return true;
			if (v_FontSize.IsAmended()) return true;
			if (v_IsFontNameEnabled.IsAmended()) return true;
			if (v_IsFontSizeEnabled.IsAmended()) return true;
			// Reached only when the base and every listed holder report no change.
			return false;
		}

		/// <summary>
		/// Resets each value holder after the base has reset its own. The list must cover the same
		/// holders as the constructor so that no field keeps stale state.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();

			v_FormView.Reinit();
			v_Entity.Reinit();
			v_Attribute.Reinit();
			v_AttributeType.Reinit();
			v_WidgetType.Reinit();
			v_ReferencedEntity.Reinit();
			v_FormatString.Reinit();
			v_Name_en.Reinit();
			v_Name.Reinit();
			v_LabelOnTop.Reinit();
			v_LabelAsTab.Reinit();
			v_Comment.Reinit();
			v_Width.Reinit();
			v_UseAdditionalWidth.Reinit();
			v_Height.Reinit();
			v_UseAdditionalHeight.Reinit();
			v_Rows.Reinit();
			v_AdjacentToPredecessor.Reinit();
			v_TableView.Reinit();
			v_AttributeForFocusedRow.Reinit();
			v_AttributeForFilteredList.Reinit();
			v_DetailsFormView.Reinit();
			v_EmbeddedFormView.Reinit();
			v_NameForSingular.Reinit();
			v_Mandatory.Reinit();
			v_ReadOnly.Reinit();
			v_ValueInvisible.Reinit();
			v_WidgetClass.Reinit();
			v_DisplayValue.Reinit();
			v_RunCodeWhenActivated.Reinit();
			v_DefaultViewBehavior.Reinit();
			v_DefaultBehavior.Reinit();
			v_TargetAttribute.Reinit();
			v_AllowedTargetValues.Reinit();
			v_ForeColor.Reinit();
			v_BackColor.Reinit();
			v_NoBorderEnabled.Reinit();
			v_NoBorder.Reinit();
			v_FilterByContains.Reinit();
			v_FilterByContainsEnabled.Reinit();
			v_NoTrim.Reinit();
			v_NoTrimEnabled.Reinit();
			v_PeriodicallyUpdateValue.Reinit();
			v_AutomaticallyCommitValue.Reinit();
			v_FontName.Reinit();
			v_FontSize.Reinit();
			v_IsFontNameEnabled.Reinit();
			v_IsFontSizeEnabled.Reinit();
		}

		/// <summary>
		/// Adds nothing to the base behaviour; no transient values are declared at this level.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		/// <summary>
		/// Only the base writes run here. The two composition lists are written item by item in
		/// CopyViewBehaviorsFrom and UpdateFromXml.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}
		/// <summary>
		/// Deleting this widget also deletes its composition rows: first the base deletions, then
		/// each ViewBehavior, then each Behavior. A null list is skipped.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			if (ViewBehaviors != null)
			{
				foreach (ViewBehavior i in ViewBehaviors)
					i.DeleteInDatabase();
			}
			if (Behaviors != null)
			{
				foreach (Behavior i in Behaviors)
					i.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Drops every lazily computed cache, the composition lists included, so the next read
		/// reloads or recomputes the value. It then refreshes the owning FormView. Any new cached
		/// property has to be cleared here too.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			allowedDetailsFormViews = null;
			allowedEmbeddedFormViews = null;
			viewBehaviors = null;
			behaviors = null;
			isFormatStringEnabled = null;
			isRowsEnabled = null;
			isTableViewEnabled = null;
			isDetailsFormViewEnabled = null;
			isEmbeddedFormViewEnabled = null;
			isTargetAttributeEnabled = null;
			allowedWidgetTypes = null;
			allowedValuesForAttributeForFocusedRow = null;
			allowedValuesForAttributeForFilteredList = null;
			allowedValuesForTargetAttribute = null;
			allowedValuesForAllowedTargetValues = null;
			availableTableViews = null;

			// The parent is refreshed after this widget's caches have been cleared; with no
			// FormView nothing more happens.
			FormView?.Refresh();
		}

		/// <summary>
		/// Fills the holders from a map of column names to values, assigning quietly. Only keys
		/// that are present are applied. For example, a map holding just Name and Width changes
		/// those two holders and leaves every other holder as it is. The keys are the names listed
		/// in ColumnNames.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Reference columns receive the raw stored value from the map; converting that value
			// to an object is left to the holder's AssignValueQuietly.
			if (value.ContainsKey("FormView"))  { v_FormView.AssignValueQuietly(value["FormView"], nameof(FormView)); }
			if (value.ContainsKey("Entity"))  { v_Entity.AssignValueQuietly(value["Entity"], nameof(Entity)); }
			if (value.ContainsKey("Attribute"))  { v_Attribute.AssignValueQuietly(value["Attribute"], nameof(Attribute)); }
			if (value.ContainsKey("AttributeType"))  { v_AttributeType.AssignValueQuietly(value["AttributeType"], nameof(AttributeType)); }
			if (value.ContainsKey("WidgetType"))  { v_WidgetType.AssignValueQuietly(value["WidgetType"], nameof(WidgetType)); }
			if (value.ContainsKey("ReferencedEntity"))  { v_ReferencedEntity.AssignValueQuietly(value["ReferencedEntity"], nameof(ReferencedEntity)); }
			if (value.ContainsKey("FormatString")) { v_FormatString.AssignValueQuietly(value["FormatString"], nameof(FormatString)); }
			if (value.ContainsKey("Name_en")) { v_Name_en.AssignValueQuietly(value["Name_en"], nameof(Name_en)); }
			if (value.ContainsKey("Name")) { v_Name.AssignValueQuietly(value["Name"], nameof(Name)); }
			if (value.ContainsKey("LabelOnTop")) { v_LabelOnTop.AssignValueQuietly(value["LabelOnTop"], nameof(LabelOnTop)); }
			if (value.ContainsKey("LabelAsTab")) { v_LabelAsTab.AssignValueQuietly(value["LabelAsTab"], nameof(LabelAsTab)); }
			if (value.ContainsKey("Comment")) { v_Comment.AssignValueQuietly(value["Comment"], nameof(Comment)); }
			if (value.ContainsKey("Width")) { v_Width.AssignValueQuietly(value["Width"], nameof(Width)); }
			if (value.ContainsKey("UseAdditionalWidth")) { v_UseAdditionalWidth.AssignValueQuietly(value["UseAdditionalWidth"], nameof(UseAdditionalWidth)); }
			if (value.ContainsKey("Height")) { v_Height.AssignValueQuietly(value["Height"], nameof(Height)); }
			if (value.ContainsKey("UseAdditionalHeight")) { v_UseAdditionalHeight.AssignValueQuietly(value["UseAdditionalHeight"], nameof(UseAdditionalHeight)); }
			if (value.ContainsKey("Rows")) { v_Rows.AssignValueQuietly(value["Rows"], nameof(Rows)); }
			if (value.ContainsKey("AdjacentToPredecessor")) { v_AdjacentToPredecessor.AssignValueQuietly(value["AdjacentToPredecessor"], nameof(AdjacentToPredecessor)); }
			if (value.ContainsKey("TableView"))  { v_TableView.AssignValueQuietly(value["TableView"], nameof(TableView)); }
			if (value.ContainsKey("AttributeForFocusedRow"))  { v_AttributeForFocusedRow.AssignValueQuietly(value["AttributeForFocusedRow"], nameof(AttributeForFocusedRow)); }
			if (value.ContainsKey("AttributeForFilteredList"))  { v_AttributeForFilteredList.AssignValueQuietly(value["AttributeForFilteredList"], nameof(AttributeForFilteredList)); }
			if (value.ContainsKey("DetailsFormView"))  { v_DetailsFormView.AssignValueQuietly(value["DetailsFormView"], nameof(DetailsFormView)); }
			if (value.ContainsKey("EmbeddedFormView"))  { v_EmbeddedFormView.AssignValueQuietly(value["EmbeddedFormView"], nameof(EmbeddedFormView)); }
			if (value.ContainsKey("NameForSingular")) { v_NameForSingular.AssignValueQuietly(value["NameForSingular"], nameof(NameForSingular)); }
			if (value.ContainsKey("Mandatory")) { v_Mandatory.AssignValueQuietly(value["Mandatory"], nameof(Mandatory)); }
			if (value.ContainsKey("ReadOnly")) { v_ReadOnly.AssignValueQuietly(value["ReadOnly"], nameof(ReadOnly)); }
			if (value.ContainsKey("ValueInvisible")) { v_ValueInvisible.AssignValueQuietly(value["ValueInvisible"], nameof(ValueInvisible)); }
			if (value.ContainsKey("WidgetClass")) { v_WidgetClass.AssignValueQuietly(value["WidgetClass"], nameof(WidgetClass)); }
			if (value.ContainsKey("DisplayValue")) { v_DisplayValue.AssignValueQuietly(value["DisplayValue"], nameof(DisplayValue)); }
			if (value.ContainsKey("RunCodeWhenActivated")) { v_RunCodeWhenActivated.AssignValueQuietly(value["RunCodeWhenActivated"], nameof(RunCodeWhenActivated)); }
			if (value.ContainsKey("DefaultViewBehavior"))  { v_DefaultViewBehavior.AssignValueQuietly(value["DefaultViewBehavior"], nameof(DefaultViewBehavior)); }
			if (value.ContainsKey("DefaultBehavior"))  { v_DefaultBehavior.AssignValueQuietly(value["DefaultBehavior"], nameof(DefaultBehavior)); }
			if (value.ContainsKey("TargetAttribute"))  { v_TargetAttribute.AssignValueQuietly(value["TargetAttribute"], nameof(TargetAttribute)); }
			if (value.ContainsKey("AllowedTargetValues"))  { v_AllowedTargetValues.AssignValueQuietly(value["AllowedTargetValues"], nameof(AllowedTargetValues)); }
			if (value.ContainsKey("ForeColor")) { v_ForeColor.AssignValueQuietly(value["ForeColor"], nameof(ForeColor)); }
			if (value.ContainsKey("BackColor")) { v_BackColor.AssignValueQuietly(value["BackColor"], nameof(BackColor)); }
			if (value.ContainsKey("NoBorderEnabled")) { v_NoBorderEnabled.AssignValueQuietly(value["NoBorderEnabled"], nameof(NoBorderEnabled)); }
			if (value.ContainsKey("NoBorder")) { v_NoBorder.AssignValueQuietly(value["NoBorder"], nameof(NoBorder)); }
			if (value.ContainsKey("FilterByContains")) { v_FilterByContains.AssignValueQuietly(value["FilterByContains"], nameof(FilterByContains)); }
			if (value.ContainsKey("FilterByContainsEnabled")) { v_FilterByContainsEnabled.AssignValueQuietly(value["FilterByContainsEnabled"], nameof(FilterByContainsEnabled)); }
			if (value.ContainsKey("NoTrim")) { v_NoTrim.AssignValueQuietly(value["NoTrim"], nameof(NoTrim)); }
			if (value.ContainsKey("NoTrimEnabled")) { v_NoTrimEnabled.AssignValueQuietly(value["NoTrimEnabled"], nameof(NoTrimEnabled)); }
			if (value.ContainsKey("PeriodicallyUpdateValue")) { v_PeriodicallyUpdateValue.AssignValueQuietly(value["PeriodicallyUpdateValue"], nameof(PeriodicallyUpdateValue)); }
			if (value.ContainsKey("AutomaticallyCommitValue")) { v_AutomaticallyCommitValue.AssignValueQuietly(value["AutomaticallyCommitValue"], nameof(AutomaticallyCommitValue)); }
			if (value.ContainsKey("FontName")) { v_FontName.AssignValueQuietly(value["FontName"], nameof(FontName)); }
			if (value.ContainsKey("FontSize")) { v_FontSize.AssignValueQuietly(value["FontSize"], nameof(FontSize)); }
			if (value.ContainsKey("IsFontNameEnabled")) { v_IsFontNameEnabled.AssignValueQuietly(value["IsFontNameEnabled"], nameof(IsFontNameEnabled)); }
			if (value.ContainsKey("IsFontSizeEnabled")) { v_IsFontSizeEnabled.AssignValueQuietly(value["IsFontSizeEnabled"], nameof(IsFontSizeEnabled)); }
		}

		/// <summary>
		/// Adds one update assignment per column name after the base assignments.
		/// AddUpdateCommandParameters builds its parameters from the same names, so a column added
		/// to one method must be added to the other as well.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, nameof(FormView));
			AddUpdateAssignment(assignments, nameof(Entity));
			AddUpdateAssignment(assignments, nameof(Attribute));
			AddUpdateAssignment(assignments, nameof(AttributeType));
			AddUpdateAssignment(assignments, nameof(WidgetType));
			AddUpdateAssignment(assignments, nameof(ReferencedEntity));
			AddUpdateAssignment(assignments, nameof(FormatString));
			AddUpdateAssignment(assignments, nameof(Name_en));
			AddUpdateAssignment(assignments, nameof(Name));
			AddUpdateAssignment(assignments, nameof(LabelOnTop));
			AddUpdateAssignment(assignments, nameof(LabelAsTab));
			AddUpdateAssignment(assignments, nameof(Comment));
			AddUpdateAssignment(assignments, nameof(Width));
			AddUpdateAssignment(assignments, nameof(UseAdditionalWidth));
			AddUpdateAssignment(assignments, nameof(Height));
			AddUpdateAssignment(assignments, nameof(UseAdditionalHeight));
			AddUpdateAssignment(assignments, nameof(Rows));
			AddUpdateAssignment(assignments, nameof(AdjacentToPredecessor));
			AddUpdateAssignment(assignments, nameof(TableView));
			AddUpdateAssignment(assignments, nameof(AttributeForFocusedRow));
			AddUpdateAssignment(assignments, nameof(AttributeForFilteredList));
			AddUpdateAssignment(assignments, nameof(DetailsFormView));
			AddUpdateAssignment(assignments, nameof(EmbeddedFormView));
			AddUpdateAssignment(assignments, nameof(NameForSingular));
			AddUpdateAssignment(assignments, nameof(Mandatory));
			AddUpdateAssignment(assignments, nameof(ReadOnly));
			AddUpdateAssignment(assignments, nameof(ValueInvisible));
			AddUpdateAssignment(assignments, nameof(WidgetClass));
			AddUpdateAssignment(assignments, nameof(DisplayValue));
			AddUpdateAssignment(assignments, nameof(RunCodeWhenActivated));
			AddUpdateAssignment(assignments, nameof(DefaultViewBehavior));
			AddUpdateAssignment(assignments, nameof(DefaultBehavior));
			AddUpdateAssignment(assignments, nameof(TargetAttribute));
			AddUpdateAssignment(assignments, nameof(AllowedTargetValues));
			AddUpdateAssignment(assignments, nameof(ForeColor));
			AddUpdateAssignment(assignments, nameof(BackColor));
			AddUpdateAssignment(assignments, nameof(NoBorderEnabled));
			AddUpdateAssignment(assignments, nameof(NoBorder));
			AddUpdateAssignment(assignments, nameof(FilterByContains));
			AddUpdateAssignment(assignments, nameof(FilterByContainsEnabled));
			AddUpdateAssignment(assignments, nameof(NoTrim));
			AddUpdateAssignment(assignments, nameof(NoTrimEnabled));
			AddUpdateAssignment(assignments, nameof(PeriodicallyUpdateValue));
			AddUpdateAssignment(assignments, nameof(AutomaticallyCommitValue));
			AddUpdateAssignment(assignments, nameof(FontName));
			AddUpdateAssignment(assignments, nameof(FontSize));
			AddUpdateAssignment(assignments, nameof(IsFontNameEnabled));
			AddUpdateAssignment(assignments, nameof(IsFontSizeEnabled));
		}

		/// <summary>
		/// Reference columns pass the holder's Id, so a TableView reference is stored as that
		/// object's Id. Scalar columns pass the nullable value directly, null included.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, nameof(FormView), v_FormView.Id);
			AddDbParameter(parameters, nameof(Entity), v_Entity.Id);
			AddDbParameter(parameters, nameof(Attribute), v_Attribute.Id);
			AddDbParameter(parameters, nameof(AttributeType), v_AttributeType.Id);
			AddDbParameter(parameters, nameof(WidgetType), v_WidgetType.Id);
			AddDbParameter(parameters, nameof(ReferencedEntity), v_ReferencedEntity.Id);
			AddDbParameter(parameters, nameof(FormatString), FormatString);
			AddDbParameter(parameters, nameof(Name_en), Name_en);
			AddDbParameter(parameters, nameof(Name), Name);
			AddDbParameter(parameters, nameof(LabelOnTop), LabelOnTop);
			AddDbParameter(parameters, nameof(LabelAsTab), LabelAsTab);
			AddDbParameter(parameters, nameof(Comment), Comment);
			AddDbParameter(parameters, nameof(Width), Width);
			AddDbParameter(parameters, nameof(UseAdditionalWidth), UseAdditionalWidth);
			AddDbParameter(parameters, nameof(Height), Height);
			AddDbParameter(parameters, nameof(UseAdditionalHeight), UseAdditionalHeight);
			AddDbParameter(parameters, nameof(Rows), Rows);
			AddDbParameter(parameters, nameof(AdjacentToPredecessor), AdjacentToPredecessor);
			AddDbParameter(parameters, nameof(TableView), v_TableView.Id);
			AddDbParameter(parameters, nameof(AttributeForFocusedRow), v_AttributeForFocusedRow.Id);
			AddDbParameter(parameters, nameof(AttributeForFilteredList), v_AttributeForFilteredList.Id);
			AddDbParameter(parameters, nameof(DetailsFormView), v_DetailsFormView.Id);
			AddDbParameter(parameters, nameof(EmbeddedFormView), v_EmbeddedFormView.Id);
			AddDbParameter(parameters, nameof(NameForSingular), NameForSingular);
			AddDbParameter(parameters, nameof(Mandatory), Mandatory);
			AddDbParameter(parameters, nameof(ReadOnly), ReadOnly);
			AddDbParameter(parameters, nameof(ValueInvisible), ValueInvisible);
			AddDbParameter(parameters, nameof(WidgetClass), WidgetClass);
			AddDbParameter(parameters, nameof(DisplayValue), DisplayValue);
			AddDbParameter(parameters, nameof(RunCodeWhenActivated), RunCodeWhenActivated);
			AddDbParameter(parameters, nameof(DefaultViewBehavior), v_DefaultViewBehavior.Id);
			AddDbParameter(parameters, nameof(DefaultBehavior), v_DefaultBehavior.Id);
			AddDbParameter(parameters, nameof(TargetAttribute), v_TargetAttribute.Id);
			AddDbParameter(parameters, nameof(AllowedTargetValues), v_AllowedTargetValues.Id);
			AddDbParameter(parameters, nameof(ForeColor), ForeColor);
			AddDbParameter(parameters, nameof(BackColor), BackColor);
			AddDbParameter(parameters, nameof(NoBorderEnabled), NoBorderEnabled);
			AddDbParameter(parameters, nameof(NoBorder), NoBorder);
			AddDbParameter(parameters, nameof(FilterByContains), FilterByContains);
			AddDbParameter(parameters, nameof(FilterByContainsEnabled), FilterByContainsEnabled);
			AddDbParameter(parameters, nameof(NoTrim), NoTrim);
			AddDbParameter(parameters, nameof(NoTrimEnabled), NoTrimEnabled);
			AddDbParameter(parameters, nameof(PeriodicallyUpdateValue), PeriodicallyUpdateValue);
			AddDbParameter(parameters, nameof(AutomaticallyCommitValue), AutomaticallyCommitValue);
			AddDbParameter(parameters, nameof(FontName), FontName);
			AddDbParameter(parameters, nameof(FontSize), FontSize);
			AddDbParameter(parameters, nameof(IsFontNameEnabled), IsFontNameEnabled);
			AddDbParameter(parameters, nameof(IsFontSizeEnabled), IsFontSizeEnabled);
		}

		/// <summary>
		/// Applies the child elements of node to this widget in quiet mode, one element at a time
		/// in document order. Scalars are parsed from the inner text, and empty text becomes null.
		/// References are looked up by their Loid attribute with a name fallback. The two
		/// composition elements are synchronised with the database row by row. Elements without a
		/// case here, such as the Allowed... lists and Is...Enabled flags that WriteXml emits, fall
		/// to default and are ignored.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			// Quiet mode starts after the base import and is ended in finally, even when parsing
			// throws partway through.
			StartQuietMode();
			try
			{
				foreach (XmlNode i in node.ChildNodes)
				{
					// The inner text holds the value for scalar elements and the fallback name for
					// reference elements.
					string innerText = i.InnerText;
					// Loid is read from an attribute on the element; a missing attribute, or an
					// element without attributes, yields null.
					string loidAttribute = i.Attributes?["Loid"]?.Value;
					switch (i.Name)
					{
						// Empty text clears Loid; otherwise new Guid throws on malformed text. The
						// object is written to the database as soon as its Loid is set.
						case "Loid": { Loid = string.IsNullOrEmpty(innerText) ? (Guid? )null : new Guid(innerText); UpdateObjectInDatabase(); break; }
						// ?? binds tighter than ?:, so an empty or missing Loid attribute clears
						// the reference regardless of the text. Otherwise the lookup by Loid runs
						// first, and the element text is used as a name only if that finds
						// nothing. FormView falls back on Fullname, while Entity and the next two
						// fall back on Name.
						case "FormView": { FormView = string.IsNullOrEmpty(loidAttribute) ? null : FormView.ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute)) ?? FormView.ObjectByValue<FormView>("Fullname", innerText); break; }
						case "Entity": { Entity = string.IsNullOrEmpty(loidAttribute) ? null : Entity.ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) ?? Entity.ObjectByValue<Entity>("Name", innerText); break; }
						case "Attribute": { Attribute = string.IsNullOrEmpty(loidAttribute) ? null : Attribute.ObjectByValue<Attribute>("Loid", Guid.Parse(loidAttribute)) ?? Attribute.ObjectByValue<Attribute>("Name", innerText); break; }
						case "AttributeType": { AttributeType = string.IsNullOrEmpty(loidAttribute) ? null : AttributeType.ObjectByValue<AttributeType>("Loid", Guid.Parse(loidAttribute)) ?? AttributeType.ObjectByValue<AttributeType>("Name", innerText); break; }
						// WidgetType is matched only within AllowedWidgetTypes, first by Loid and
						// then by Fullname. A type outside that list, or a null list, leaves the
						// property null. TableView, the focused-row and filtered-list attributes,
						// and the details and embedded form views follow the same pattern with
						// their own candidate lists.
						case "WidgetType": { WidgetType = string.IsNullOrEmpty(loidAttribute) ? null : AllowedWidgetTypes?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedWidgetTypes?.FirstOrDefault(x => Equals(x.Fullname, innerText)); break; }
						case "ReferencedEntity": { ReferencedEntity = string.IsNullOrEmpty(loidAttribute) ? null : Entity.ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) ?? Entity.ObjectByValue<Entity>("Name", innerText); break; }
						// Strings are taken verbatim, so an empty element stores an empty string
						// rather than null.
						case "FormatString": { FormatString = innerText; break; }
						case "Name_en": { Name_en = innerText; break; }
						case "Name": { Name = innerText; break; }
						// bool.Parse accepts True or False in any letter case and throws on
						// anything else, such as 1 or yes; empty text gives null.
						case "LabelOnTop": { LabelOnTop = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "LabelAsTab": { LabelAsTab = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "Comment": { Comment = innerText; break; }
						// Parsed with the invariant culture, so 1200 becomes 1200, while 1.200 or
						// 1,200 throws.
						case "Width": { Width = string.IsNullOrEmpty(innerText) ? (int? )null : Int32.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture); break; }
						case "UseAdditionalWidth": { UseAdditionalWidth = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "Height": { Height = string.IsNullOrEmpty(innerText) ? (int? )null : Int32.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture); break; }
						case "UseAdditionalHeight": { UseAdditionalHeight = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "Rows": { Rows = string.IsNullOrEmpty(innerText) ? (int? )null : Int32.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture); break; }
						case "AdjacentToPredecessor": { AdjacentToPredecessor = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						// TableView falls back on Name rather than Fullname, unlike the form-view
						// and widget-type lookups.
						case "TableView": { TableView = string.IsNullOrEmpty(loidAttribute) ? null : AvailableTableViews?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AvailableTableViews?.FirstOrDefault(x => Equals(x.Name, innerText)); break; }
						case "AttributeForFocusedRow": { AttributeForFocusedRow = string.IsNullOrEmpty(loidAttribute) ? null : AllowedValuesForAttributeForFocusedRow?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedValuesForAttributeForFocusedRow?.FirstOrDefault(x => Equals(x.Name, innerText)); break; }
						case "AttributeForFilteredList": { AttributeForFilteredList = string.IsNullOrEmpty(loidAttribute) ? null : AllowedValuesForAttributeForFilteredList?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedValuesForAttributeForFilteredList?.FirstOrDefault(x => Equals(x.Name, innerText)); break; }
						case "DetailsFormView": { DetailsFormView = string.IsNullOrEmpty(loidAttribute) ? null : AllowedDetailsFormViews?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedDetailsFormViews?.FirstOrDefault(x => Equals(x.Fullname, innerText)); break; }
						case "EmbeddedFormView": { EmbeddedFormView = string.IsNullOrEmpty(loidAttribute) ? null : AllowedEmbeddedFormViews?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedEmbeddedFormViews?.FirstOrDefault(x => Equals(x.Fullname, innerText)); break; }
						case "NameForSingular": { NameForSingular = innerText; break; }
						case "Mandatory": { Mandatory = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "ReadOnly": { ReadOnly = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "ValueInvisible": { ValueInvisible = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "WidgetClass": { WidgetClass = innerText; break; }
						case "DisplayValue": { DisplayValue = innerText; break; }
						case "RunCodeWhenActivated": { RunCodeWhenActivated = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						// Synchronises the child rows. This widget is written first. Each child
						// element is then matched to an existing composition by Loid, else by
						// Name, else a new one is created. Matched rows are struck from
						// toBeDeleted, and whatever remains afterwards is deleted. For example,
						// stored A, B and C with XML listing A and D updates A, creates D, and
						// deletes B and C.
						case "ViewBehaviors":
						{
							// Writing this widget before touching its children means the parent
							// row is stored before any child is pointed at it and written.
							UpdateObjectInDatabase();
							// The snapshot is taken from the list as currently loaded; only rows
							// in it are candidates for deletion.
							var toBeDeleted = ViewBehaviors.Cast<Object>().ToList();
							foreach (XmlNode childNode in i.ChildNodes)
							{
								// The child's Loid is parsed with Guid.Parse below, which throws
								// on text that is not a GUID.
								var loid = XmlNodeExtension.GetChildNodeValue(childNode, "Loid");
								var name = XmlNodeExtension.GetChildNodeValue(childNode, "Name");
								// Matching is scoped to this widget's compositions by the
								// FormViewWidget column, so a Loid or Name that belongs to another
								// widget's row does not match.
								var comp = CompositionByValue<ViewBehavior>(nameof(FormViewWidget), nameof(Loid), Guid.Parse(loid)) ?? CompositionByValue<ViewBehavior>(nameof(FormViewWidget), nameof(Name), name) ?? NewComposition<ViewBehavior>(nameof(FormViewWidget));
								// Remove uses the list's equality. A newly created composition is
								// not in the snapshot, so removing it changes nothing.
								toBeDeleted.Remove(comp);
								comp.UpdateFromXml(childNode);
								// The parent is set after UpdateFromXml, so it overrides any
								// FormViewWidget value read from the child element.
								comp.FormViewWidget = this as FormViewWidget;
								comp.UpdateObjectInDatabase();
							}
							// Deletion runs only after every child element has been processed, so
							// a row matched late in the element is not deleted.
							foreach (Object o in toBeDeleted)
								o.DeleteInDatabase();
							break;
						}
						// The same synchronisation for the obsolete Behaviors list.
						case "Behaviors":
						{
							UpdateObjectInDatabase();
							var toBeDeleted = Behaviors.Cast<Object>().ToList();
							foreach (XmlNode childNode in i.ChildNodes)
							{
								var loid = XmlNodeExtension.GetChildNodeValue(childNode, "Loid");
								var name = XmlNodeExtension.GetChildNodeValue(childNode, "Name");
								var comp = CompositionByValue<Behavior>(nameof(FormViewWidget), nameof(Loid), Guid.Parse(loid)) ?? CompositionByValue<Behavior>(nameof(FormViewWidget), nameof(Name), name) ?? NewComposition<Behavior>(nameof(FormViewWidget));
								toBeDeleted.Remove(comp);
								comp.UpdateFromXml(childNode);
								comp.FormViewWidget = this as FormViewWidget;
								comp.UpdateObjectInDatabase();
							}
							foreach (Object o in toBeDeleted)
								o.DeleteInDatabase();
							break;
						}
						// The default view behavior is resolved only among this widget's own
						// ViewBehaviors, by Loid and then by Name.
						case "DefaultViewBehavior": { DefaultViewBehavior = string.IsNullOrEmpty(loidAttribute) ? null : ViewBehaviors?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? ViewBehaviors?.FirstOrDefault(x => Equals(x.Name, innerText)); break; }
						// DefaultBehavior is resolved the same way, among the obsolete Behaviors
						// list.
						case "DefaultBehavior": { DefaultBehavior = string.IsNullOrEmpty(loidAttribute) ? null : Behaviors?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? Behaviors?.FirstOrDefault(x => Equals(x.Name, innerText)); break; }
						case "TargetAttribute": { TargetAttribute = string.IsNullOrEmpty(loidAttribute) ? null : AllowedValuesForTargetAttribute?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedValuesForTargetAttribute?.FirstOrDefault(x => Equals(x.Name, innerText)); break; }
						case "AllowedTargetValues": { AllowedTargetValues = string.IsNullOrEmpty(loidAttribute) ? null : AllowedValuesForAllowedTargetValues?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedValuesForAllowedTargetValues?.FirstOrDefault(x => Equals(x.Name, innerText)); break; }
						case "ForeColor": { ForeColor = innerText; break; }
						case "BackColor": { BackColor = innerText; break; }
						case "NoBorderEnabled": { NoBorderEnabled = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "NoBorder": { NoBorder = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "FilterByContains": { FilterByContains = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "FilterByContainsEnabled": { FilterByContainsEnabled = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "NoTrim": { NoTrim = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "NoTrimEnabled": { NoTrimEnabled = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "PeriodicallyUpdateValue": { PeriodicallyUpdateValue = string.IsNullOrEmpty(innerText) ? (int? )null : Int32.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture); break; }
						case "AutomaticallyCommitValue": { AutomaticallyCommitValue = string.IsNullOrEmpty(innerText) ? (int? )null : Int32.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture); break; }
						case "FontName": { FontName = innerText; break; }
						// Invariant culture: 10.5 is read as ten and a half, while 10,5 throws.
						case "FontSize": { FontSize = string.IsNullOrEmpty(innerText) ? (decimal? )null : decimal.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture); break; }
						case "IsFontNameEnabled": { IsFontNameEnabled = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						case "IsFontSizeEnabled": { IsFontSizeEnabled = string.IsNullOrEmpty(innerText) ? (bool? )null : bool.Parse(innerText); break; }
						// Unknown elements, including computed values emitted by WriteXml, are
						// skipped without error.
						default:
							break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writes each field as a child element after the base elements. UpdateFromXml dispatches
		/// by element name, so it does not rely on this order. Besides the stored fields, it also
		/// emits the computed allowed-value lists, available table views and Is...Enabled flags;
		/// reading them here runs their Get methods when no cached value exists.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// References are handed to WriteElement as objects; the Loid attribute and fallback
			// name that UpdateFromXml reads back come from how WriteElement renders them.
			writer.WriteElement(nameof(FormView), FormView);
			writer.WriteElement(nameof(Entity), Entity);
			writer.WriteElement(nameof(Attribute), Attribute);
			writer.WriteElement(nameof(AttributeType), AttributeType);
			writer.WriteElement(nameof(WidgetType), WidgetType);
			writer.WriteElement(nameof(ReferencedEntity), ReferencedEntity);
			writer.WriteElement(nameof(FormatString), FormatString);
			writer.WriteElement(nameof(Name_en), Name_en);
			writer.WriteElement(nameof(Name), Name);
			writer.WriteElement(nameof(LabelOnTop), LabelOnTop);
			writer.WriteElement(nameof(LabelAsTab), LabelAsTab);
			writer.WriteElement(nameof(Comment), Comment);
			writer.WriteElement(nameof(Width), Width);
			writer.WriteElement(nameof(UseAdditionalWidth), UseAdditionalWidth);
			writer.WriteElement(nameof(Height), Height);
			writer.WriteElement(nameof(UseAdditionalHeight), UseAdditionalHeight);
			writer.WriteElement(nameof(Rows), Rows);
			writer.WriteElement(nameof(AdjacentToPredecessor), AdjacentToPredecessor);
			writer.WriteElement(nameof(TableView), TableView);
			writer.WriteElement(nameof(AttributeForFocusedRow), AttributeForFocusedRow);
			writer.WriteElement(nameof(AttributeForFilteredList), AttributeForFilteredList);
			XmlWriter allowedDetailsFormViewsWriter = writer;
			string allowedDetailsFormViewsXmlNodeName = nameof(AllowedDetailsFormViews);
			// The list is copied into an Object[] for WriteElement; a null list passes a null
			// array.
			Object[] allowedDetailsFormViewsResult = AllowedDetailsFormViews?.Select(x => (Object)x)?.ToArray();
			allowedDetailsFormViewsWriter.WriteElement(allowedDetailsFormViewsXmlNodeName, allowedDetailsFormViewsResult);
			writer.WriteElement(nameof(DetailsFormView), DetailsFormView);
			XmlWriter allowedEmbeddedFormViewsWriter = writer;
			string allowedEmbeddedFormViewsXmlNodeName = nameof(AllowedEmbeddedFormViews);
			Object[] allowedEmbeddedFormViewsResult = AllowedEmbeddedFormViews?.Select(x => (Object)x)?.ToArray();
			allowedEmbeddedFormViewsWriter.WriteElement(allowedEmbeddedFormViewsXmlNodeName, allowedEmbeddedFormViewsResult);
			writer.WriteElement(nameof(EmbeddedFormView), EmbeddedFormView);
			writer.WriteElement(nameof(NameForSingular), NameForSingular);
			writer.WriteElement(nameof(Mandatory), Mandatory);
			writer.WriteElement(nameof(ReadOnly), ReadOnly);
			writer.WriteElement(nameof(ValueInvisible), ValueInvisible);
			writer.WriteElement(nameof(WidgetClass), WidgetClass);
			writer.WriteElement(nameof(DisplayValue), DisplayValue);
			writer.WriteElement(nameof(RunCodeWhenActivated), RunCodeWhenActivated);
			// Compositions go through IncludeElement, unlike the allowed lists, which use
			// WriteElement. Each composition element is what UpdateFromXml later reads back as a
			// child node with its own Loid and Name.
			XmlWriter writer_ViewBehaviors_Write = writer;
			string node_ViewBehaviors_Write = nameof(ViewBehaviors);
			Object[] obj_ViewBehaviors_Write = ViewBehaviors?.Select(x => (Object)x)?.ToArray();
			writer_ViewBehaviors_Write.IncludeElement(node_ViewBehaviors_Write, obj_ViewBehaviors_Write);
			XmlWriter writer_Behaviors_Write = writer;
			string node_Behaviors_Write = nameof(Behaviors);
			Object[] obj_Behaviors_Write = Behaviors?.Select(x => (Object)x)?.ToArray();
			writer_Behaviors_Write.IncludeElement(node_Behaviors_Write, obj_Behaviors_Write);
			writer.WriteElement(nameof(DefaultViewBehavior), DefaultViewBehavior);
			writer.WriteElement(nameof(DefaultBehavior), DefaultBehavior);
			writer.WriteElement(nameof(TargetAttribute), TargetAttribute);
			writer.WriteElement(nameof(AllowedTargetValues), AllowedTargetValues);
			// The computed enabled flags are exported even though no column stores them and import
			// ignores them.
			writer.WriteElement(nameof(IsFormatStringEnabled), IsFormatStringEnabled);
			writer.WriteElement(nameof(IsRowsEnabled), IsRowsEnabled);
			writer.WriteElement(nameof(IsTableViewEnabled), IsTableViewEnabled);
			writer.WriteElement(nameof(IsDetailsFormViewEnabled), IsDetailsFormViewEnabled);
			writer.WriteElement(nameof(IsEmbeddedFormViewEnabled), IsEmbeddedFormViewEnabled);
			writer.WriteElement(nameof(IsTargetAttributeEnabled), IsTargetAttributeEnabled);
			XmlWriter allowedWidgetTypesWriter = writer;
			string allowedWidgetTypesXmlNodeName = nameof(AllowedWidgetTypes);
			Object[] allowedWidgetTypesResult = AllowedWidgetTypes?.Select(x => (Object)x)?.ToArray();
			allowedWidgetTypesWriter.WriteElement(allowedWidgetTypesXmlNodeName, allowedWidgetTypesResult);
			XmlWriter allowedValuesForAttributeForFocusedRowWriter = writer;
			string allowedValuesForAttributeForFocusedRowXmlNodeName = nameof(AllowedValuesForAttributeForFocusedRow);
			Object[] allowedValuesForAttributeForFocusedRowResult = AllowedValuesForAttributeForFocusedRow?.Select(x => (Object)x)?.ToArray();
			allowedValuesForAttributeForFocusedRowWriter.WriteElement(allowedValuesForAttributeForFocusedRowXmlNodeName, allowedValuesForAttributeForFocusedRowResult);
			XmlWriter allowedValuesForAttributeForFilteredListWriter = writer;
			string allowedValuesForAttributeForFilteredListXmlNodeName = nameof(AllowedValuesForAttributeForFilteredList);
			Object[] allowedValuesForAttributeForFilteredListResult = AllowedValuesForAttributeForFilteredList?.Select(x => (Object)x)?.ToArray();
			allowedValuesForAttributeForFilteredListWriter.WriteElement(allowedValuesForAttributeForFilteredListXmlNodeName, allowedValuesForAttributeForFilteredListResult);
			XmlWriter allowedValuesForTargetAttributeWriter = writer;
			string allowedValuesForTargetAttributeXmlNodeName = nameof(AllowedValuesForTargetAttribute);
			Object[] allowedValuesForTargetAttributeResult = AllowedValuesForTargetAttribute?.Select(x => (Object)x)?.ToArray();
			allowedValuesForTargetAttributeWriter.WriteElement(allowedValuesForTargetAttributeXmlNodeName, allowedValuesForTargetAttributeResult);
			XmlWriter allowedValuesForAllowedTargetValuesWriter = writer;
			string allowedValuesForAllowedTargetValuesXmlNodeName = nameof(AllowedValuesForAllowedTargetValues);
			Object[] allowedValuesForAllowedTargetValuesResult = AllowedValuesForAllowedTargetValues?.Select(x => (Object)x)?.ToArray();
			allowedValuesForAllowedTargetValuesWriter.WriteElement(allowedValuesForAllowedTargetValuesXmlNodeName, allowedValuesForAllowedTargetValuesResult);
			XmlWriter availableTableViewsWriter = writer;
			string availableTableViewsXmlNodeName = nameof(AvailableTableViews);
			Object[] availableTableViewsResult = AvailableTableViews?.Select(x => (Object)x)?.ToArray();
			availableTableViewsWriter.WriteElement(availableTableViewsXmlNodeName, availableTableViewsResult);
			writer.WriteElement(nameof(ForeColor), ForeColor);
			writer.WriteElement(nameof(BackColor), BackColor);
			writer.WriteElement(nameof(NoBorderEnabled), NoBorderEnabled);
			writer.WriteElement(nameof(NoBorder), NoBorder);
			writer.WriteElement(nameof(FilterByContains), FilterByContains);
			writer.WriteElement(nameof(FilterByContainsEnabled), FilterByContainsEnabled);
			writer.WriteElement(nameof(NoTrim), NoTrim);
			writer.WriteElement(nameof(NoTrimEnabled), NoTrimEnabled);
			writer.WriteElement(nameof(PeriodicallyUpdateValue), PeriodicallyUpdateValue);
			writer.WriteElement(nameof(AutomaticallyCommitValue), AutomaticallyCommitValue);
			writer.WriteElement(nameof(FontName), FontName);
			writer.WriteElement(nameof(FontSize), FontSize);
			writer.WriteElement(nameof(IsFontNameEnabled), IsFontNameEnabled);
			writer.WriteElement(nameof(IsFontSizeEnabled), IsFontSizeEnabled);
		}

		/// <summary>
		/// Flat copy without any list property. References become the referent's Loid, or null when
		/// unset. The computed Is...Enabled flags are still included, so calling this may run their
		/// Get methods.
		/// </summary>
		public DataObjects.FormViewWidget ToLightWeightDataObject()
		{
			return new DataObjects.FormViewWidget
			{
				Id = Id
				, Loid = Loid
				, CreatedOn = CreatedOn
				, UpdatedOn = UpdatedOn
				, SortKey = SortKey
				, FormView = FormView?.Loid
				, Entity = Entity?.Loid
				, Attribute = Attribute?.Loid
				, AttributeType = AttributeType?.Loid
				, WidgetType = WidgetType?.Loid
				, ReferencedEntity = ReferencedEntity?.Loid
				, FormatString = FormatString
				, Name_en = Name_en
				, Name = Name
				, LabelOnTop = LabelOnTop
				, LabelAsTab = LabelAsTab
				, Comment = Comment
				, Width = Width
				, UseAdditionalWidth = UseAdditionalWidth
				, Height = Height
				, UseAdditionalHeight = UseAdditionalHeight
				, Rows = Rows
				, AdjacentToPredecessor = AdjacentToPredecessor
				, TableView = TableView?.Loid
				, AttributeForFocusedRow = AttributeForFocusedRow?.Loid
				, AttributeForFilteredList = AttributeForFilteredList?.Loid
				, DetailsFormView = DetailsFormView?.Loid
				, EmbeddedFormView = EmbeddedFormView?.Loid
				, NameForSingular = NameForSingular
				, Mandatory = Mandatory
				, ReadOnly = ReadOnly
				, ValueInvisible = ValueInvisible
				, WidgetClass = WidgetClass
				, DisplayValue = DisplayValue
				, RunCodeWhenActivated = RunCodeWhenActivated
				, DefaultViewBehavior = DefaultViewBehavior?.Loid
				, DefaultBehavior = DefaultBehavior?.Loid
				, TargetAttribute = TargetAttribute?.Loid
				, AllowedTargetValues = AllowedTargetValues?.Loid
				, IsFormatStringEnabled = IsFormatStringEnabled
				, IsRowsEnabled = IsRowsEnabled
				, IsTableViewEnabled = IsTableViewEnabled
				, IsDetailsFormViewEnabled = IsDetailsFormViewEnabled
				, IsEmbeddedFormViewEnabled = IsEmbeddedFormViewEnabled
				, IsTargetAttributeEnabled = IsTargetAttributeEnabled
				, ForeColor = ForeColor
				, BackColor = BackColor
				, NoBorderEnabled = NoBorderEnabled
				, NoBorder = NoBorder
				, FilterByContains = FilterByContains
				, FilterByContainsEnabled = FilterByContainsEnabled
				, NoTrim = NoTrim
				, NoTrimEnabled = NoTrimEnabled
				, PeriodicallyUpdateValue = PeriodicallyUpdateValue
				, AutomaticallyCommitValue = AutomaticallyCommitValue
				, FontName = FontName
				, FontSize = FontSize
				, IsFontNameEnabled = IsFontNameEnabled
				, IsFontSizeEnabled = IsFontSizeEnabled
			};
		}

		/// <summary>
		/// Full data object: the lightweight fields plus every list, each turned into a list of
		/// Loids. Items whose Loid is null are dropped, so a list of three with one entry lacking a
		/// Loid yields two Guids. A null list stays null. Reading the lists may run their queries
		/// or Get methods.
		/// </summary>
		public DataObjects.FormViewWidget ToDataObject()
		{
			return new DataObjects.FormViewWidget
			{
				Id = Id
				, Loid = Loid
				, CreatedOn = CreatedOn
				, UpdatedOn = UpdatedOn
				, SortKey = SortKey
				, FormView = FormView?.Loid
				, Entity = Entity?.Loid
				, Attribute = Attribute?.Loid
				, AttributeType = AttributeType?.Loid
				, WidgetType = WidgetType?.Loid
				, ReferencedEntity = ReferencedEntity?.Loid
				, FormatString = FormatString
				, Name_en = Name_en
				, Name = Name
				, LabelOnTop = LabelOnTop
				, LabelAsTab = LabelAsTab
				, Comment = Comment
				, Width = Width
				, UseAdditionalWidth = UseAdditionalWidth
				, Height = Height
				, UseAdditionalHeight = UseAdditionalHeight
				, Rows = Rows
				, AdjacentToPredecessor = AdjacentToPredecessor
				, TableView = TableView?.Loid
				, AttributeForFocusedRow = AttributeForFocusedRow?.Loid
				, AttributeForFilteredList = AttributeForFilteredList?.Loid
				, AllowedDetailsFormViews = AllowedDetailsFormViews?.Where((FormView x) => x.Loid != null).Select((FormView x) => x.Loid.Value).ToList()
				, DetailsFormView = DetailsFormView?.Loid
				, AllowedEmbeddedFormViews = AllowedEmbeddedFormViews?.Where((FormView x) => x.Loid != null).Select((FormView x) => x.Loid.Value).ToList()
				, EmbeddedFormView = EmbeddedFormView?.Loid
				, NameForSingular = NameForSingular
				, Mandatory = Mandatory
				, ReadOnly = ReadOnly
				, ValueInvisible = ValueInvisible
				, WidgetClass = WidgetClass
				, DisplayValue = DisplayValue
				, RunCodeWhenActivated = RunCodeWhenActivated
				, ViewBehaviors = ViewBehaviors?.Where((ViewBehavior x) => x.Loid != null).Select((ViewBehavior x) => x.Loid.Value).ToList()
				, Behaviors = Behaviors?.Where((Behavior x) => x.Loid != null).Select((Behavior x) => x.Loid.Value).ToList()
				, DefaultViewBehavior = DefaultViewBehavior?.Loid
				, DefaultBehavior = DefaultBehavior?.Loid
				, TargetAttribute = TargetAttribute?.Loid
				, AllowedTargetValues = AllowedTargetValues?.Loid
				, IsFormatStringEnabled = IsFormatStringEnabled
				, IsRowsEnabled = IsRowsEnabled
				, IsTableViewEnabled = IsTableViewEnabled
				, IsDetailsFormViewEnabled = IsDetailsFormViewEnabled
				, IsEmbeddedFormViewEnabled = IsEmbeddedFormViewEnabled
				, IsTargetAttributeEnabled = IsTargetAttributeEnabled
				, AllowedWidgetTypes = AllowedWidgetTypes?.Where((WidgetType x) => x.Loid != null).Select((WidgetType x) => x.Loid.Value).ToList()
				, AllowedValuesForAttributeForFocusedRow = AllowedValuesForAttributeForFocusedRow?.Where((Attribute x) => x.Loid != null).Select((Attribute x) => x.Loid.Value).ToList()
				, AllowedValuesForAttributeForFilteredList = AllowedValuesForAttributeForFilteredList?.Where((Attribute x) => x.Loid != null).Select((Attribute x) => x.Loid.Value).ToList()
				, AllowedValuesForTargetAttribute = AllowedValuesForTargetAttribute?.Where((Attribute x) => x.Loid != null).Select((Attribute x) => x.Loid.Value).ToList()
				, AllowedValuesForAllowedTargetValues = AllowedValuesForAllowedTargetValues?.Where((Attribute x) => x.Loid != null).Select((Attribute x) => x.Loid.Value).ToList()
				, AvailableTableViews = AvailableTableViews?.Where((TableView x) => x.Loid != null).Select((TableView x) => x.Loid.Value).ToList()
				, ForeColor = ForeColor
				, BackColor = BackColor
				, NoBorderEnabled = NoBorderEnabled
				, NoBorder = NoBorder
				, FilterByContains = FilterByContains
				, FilterByContainsEnabled = FilterByContainsEnabled
				, NoTrim = NoTrim
				, NoTrimEnabled = NoTrimEnabled
				, PeriodicallyUpdateValue = PeriodicallyUpdateValue
				, AutomaticallyCommitValue = AutomaticallyCommitValue
				, FontName = FontName
				, FontSize = FontSize
				, IsFontNameEnabled = IsFontNameEnabled
				, IsFontSizeEnabled = IsFontSizeEnabled
			};
		}

		/// <summary>
		/// Applies a data object back onto this widget. Scalars are assigned directly, and each
		/// Loid is resolved with ObjectByLoid. Id and SortKey are not taken from the data object,
		/// and the list properties, ViewBehaviors included, are left unchanged. The computed
		/// Is...Enabled values in the data object are not read.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.FormViewWidget from)
		{
			// Loid, CreatedOn and UpdatedOn are taken over as is, so this object adopts the data
			// object's identity and timestamps.
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			// A null Loid in the data object is passed to ObjectByLoid like any other value; the
			// setter then applies whatever object that call returns.
			FormView = ObjectByLoid<FormView>(from.FormView);
			Entity = ObjectByLoid<Entity>(from.Entity);
			Attribute = ObjectByLoid<Attribute>(from.Attribute);
			AttributeType = ObjectByLoid<AttributeType>(from.AttributeType);
			WidgetType = ObjectByLoid<WidgetType>(from.WidgetType);
			ReferencedEntity = ObjectByLoid<Entity>(from.ReferencedEntity);
			FormatString = from.FormatString;
			Name_en = from.Name_en;
			Name = from.Name;
			LabelOnTop = from.LabelOnTop;
			LabelAsTab = from.LabelAsTab;
			Comment = from.Comment;
			Width = from.Width;
			UseAdditionalWidth = from.UseAdditionalWidth;
			Height = from.Height;
			UseAdditionalHeight = from.UseAdditionalHeight;
			Rows = from.Rows;
			AdjacentToPredecessor = from.AdjacentToPredecessor;
			TableView = ObjectByLoid<TableView>(from.TableView);
			AttributeForFocusedRow = ObjectByLoid<Attribute>(from.AttributeForFocusedRow);
			AttributeForFilteredList = ObjectByLoid<Attribute>(from.AttributeForFilteredList);
			DetailsFormView = ObjectByLoid<FormView>(from.DetailsFormView);
			EmbeddedFormView = ObjectByLoid<FormView>(from.EmbeddedFormView);
			NameForSingular = from.NameForSingular;
			Mandatory = from.Mandatory;
			ReadOnly = from.ReadOnly;
			ValueInvisible = from.ValueInvisible;
			WidgetClass = from.WidgetClass;
			DisplayValue = from.DisplayValue;
			RunCodeWhenActivated = from.RunCodeWhenActivated;
			DefaultViewBehavior = ObjectByLoid<ViewBehavior>(from.DefaultViewBehavior);
			DefaultBehavior = ObjectByLoid<Behavior>(from.DefaultBehavior);
			TargetAttribute = ObjectByLoid<Attribute>(from.TargetAttribute);
			AllowedTargetValues = ObjectByLoid<Attribute>(from.AllowedTargetValues);
			ForeColor = from.ForeColor;
			BackColor = from.BackColor;
			NoBorderEnabled = from.NoBorderEnabled;
			NoBorder = from.NoBorder;
			FilterByContains = from.FilterByContains;
			FilterByContainsEnabled = from.FilterByContainsEnabled;
			NoTrim = from.NoTrim;
			NoTrimEnabled = from.NoTrimEnabled;
			PeriodicallyUpdateValue = from.PeriodicallyUpdateValue;
			AutomaticallyCommitValue = from.AutomaticallyCommitValue;
			FontName = from.FontName;
			FontSize = from.FontSize;
			IsFontNameEnabled = from.IsFontNameEnabled;
			IsFontSizeEnabled = from.IsFontSizeEnabled;
		}
		/// <summary>
		/// Readable name of the entity type, distinct from the table name.
		/// </summary>
		public override string EntityName
		{
			get
			{
				return "form view widget";
			}
		}

		/// <summary>
		/// Must match DbTableName above; the static helpers build SQL from this field.
		/// </summary>
		public static readonly String TableName = "FormViewWidget";
		/// <summary>
		/// Column list in table order, including the base columns Id, Loid, CreatedOn, UpdatedOn
		/// and SortKey; GetColumnNamesAsString builds select lists from it. A new column has to be
		/// added here, to AllColumnNames, to the constructor and to each per-field method.
		/// </summary>
		public static readonly String[] ColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FormView", "Entity", "Attribute", "AttributeType", "WidgetType", "ReferencedEntity", "FormatString", "Name_en", "Name", "LabelOnTop", "LabelAsTab", "Comment", "Width", "UseAdditionalWidth", "Height", "UseAdditionalHeight", "Rows", "AdjacentToPredecessor", "TableView", "AttributeForFocusedRow", "AttributeForFilteredList", "DetailsFormView", "EmbeddedFormView", "NameForSingular", "Mandatory", "ReadOnly", "ValueInvisible", "WidgetClass", "DisplayValue", "RunCodeWhenActivated", "DefaultViewBehavior", "DefaultBehavior", "TargetAttribute", "AllowedTargetValues", "ForeColor", "BackColor", "NoBorderEnabled", "NoBorder", "FilterByContains", "FilterByContainsEnabled", "NoTrim", "NoTrimEnabled", "PeriodicallyUpdateValue", "AutomaticallyCommitValue", "FontName", "FontSize", "IsFontNameEnabled", "IsFontSizeEnabled"};	
		/// <summary>
		/// Holds the same names in the same order as ColumnNames.
		/// </summary>
		public static readonly String[] AllColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FormView", "Entity", "Attribute", "AttributeType", "WidgetType", "ReferencedEntity", "FormatString", "Name_en", "Name", "LabelOnTop", "LabelAsTab", "Comment", "Width", "UseAdditionalWidth", "Height", "UseAdditionalHeight", "Rows", "AdjacentToPredecessor", "TableView", "AttributeForFocusedRow", "AttributeForFilteredList", "DetailsFormView", "EmbeddedFormView", "NameForSingular", "Mandatory", "ReadOnly", "ValueInvisible", "WidgetClass", "DisplayValue", "RunCodeWhenActivated", "DefaultViewBehavior", "DefaultBehavior", "TargetAttribute", "AllowedTargetValues", "ForeColor", "BackColor", "NoBorderEnabled", "NoBorder", "FilterByContains", "FilterByContainsEnabled", "NoTrim", "NoTrimEnabled", "PeriodicallyUpdateValue", "AutomaticallyCommitValue", "FontName", "FontSize", "IsFontNameEnabled", "IsFontSizeEnabled"};	
		/// <summary>
		/// Lists loaded through the FormViewWidget column of their element type; they are not
		/// columns of this table.
		/// </summary>
		public static readonly String[] CompositionPropertyNames = {"ViewBehaviors", "Behaviors"};
		/// <summary>
		/// DisplayValue identifies an object, matching the text ToString returns.
		/// </summary>
		public static readonly String IdentifyingAttributeName = "DisplayValue";
	}
}
