/*
 * ViewBehaviorBase is the persistent base for a view-behavior record, stored in the ViewBehavior
 * table, and links a Behavior to a form view, an extra form view, an auto-start form view or a
 * widget, with caption, icon, shortcut and visibility and enabling conditions. Each column lives
 * in a value holder (the v_ properties) built in the constructor, and plain properties read and
 * write through those holders. Loading, amendment tracking, reinitialising and SQL update building
 * all walk that same column list. XML, data-object and JSON conversions map the same columns, and
 * references are carried by Loid. The static members at the end wrap the generic query helpers for
 * the subclass ViewBehavior.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data.Common;
using System.Reflection;
using System.Text.Json;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// The visibility of a behavior on a view
/// </summary>
public abstract class ViewBehaviorBase : Abstract.Object
{
	/// <summary>
	/// Cache for AllowedBehaviors, filled on first read from the abstract GetAllowedBehaviors and
	/// set back to null by RefreshDynamicValues, so the next read asks the subclass again.
	/// </summary>
	protected IList<Behavior> allowedBehaviors;
	/// <summary>
	/// Cache for AllowedValuesForBooleanAttributes, filled and cleared in the same way as
	/// allowedBehaviors, from GetAllowedValuesForBooleanAttributes.
	/// </summary>
	protected IList<Attribute> allowedValuesForBooleanAttributes;

	/// <summary>
	/// Supplies the candidates that UpdateFromXml searches when it resolves a Behavior element, and
	/// the list that is written to XML and to data objects.
	/// </summary>
	public abstract IList<Behavior> GetAllowedBehaviors();

	/// <summary>
	/// Supplies the candidates that UpdateFromXml searches for VisibilityCondition and
	/// EnablingCondition, so a condition outside this list cannot be restored from XML.
	/// </summary>
	public abstract IList<Attribute> GetAllowedValuesForBooleanAttributes();

	/// <summary>
	/// Column data is read and written against this table name, the same text as the static
	/// TableName used by the SQL helpers at the end.
	/// </summary>
	public override string DbTableName => "ViewBehavior";

	/// <summary>
	/// A record with no Name falls back to the base text. The same text opens each key built in
	/// KeyIdMap and is passed to the duration log and to the progress observer.
	/// </summary>
	public override string ToString()
	{
		return Name?.ToString() ?? base.ToString();
	}

	/// <summary>
	/// Returns a fresh, unsaved element for one of the two list attributes, and null for any other
	/// name, including single references such as Behavior.
	/// </summary>
	public override Abstract.Object AddObjectFor(string attributeName)
	{
		switch (attributeName)
		{
			case "AllowedBehaviors":
				return Abstract.Object.NewObject<Behavior>();
			case "AllowedValuesForBooleanAttributes":
				return Abstract.Object.NewObject<Attribute>();
			default: return null;
		}
	}

	/// <summary>
	/// Returns the constant 1 whatever the record holds; nothing here counts real composition
	/// objects.
	/// </summary>
	public int GetCompositionObjectsCount()
	{
		return 1;
	}

	/// <summary>
	/// Progress is reported before any copying, using the source's display text, and a null source
	/// makes every copied field null through the ?. chain. FormView, AdditionalFormView,
	/// AutoStartFormView and FormViewWidget are not copied, so the target keeps its own view and
	/// widget links.
	/// </summary>
	public virtual void DeepCopyFrom(ViewBehavior source, ProgressObserver progressObserver = null)
	{
		progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
		base.DeepCopyFrom(source);

		// Quiet mode spans all assignments and is ended in finally, so an exception during a copy
		// cannot leave the object stuck in quiet mode.
		StartQuietMode();
		try
		{
			Behavior = source?.Behavior;
			ConfirmationQuestion = source?.ConfirmationQuestion;
			Comment = source?.Comment;
			KeyboardShortcut = source?.KeyboardShortcut;
			ImageIndex = source?.ImageIndex;
			// Goes through the Image setter, which first loads all columns and then copies the
			// source file into this object's own File record and writes it to the database.
			Image = source?.Image;
			RequiresValidity = source?.RequiresValidity;
			AlignRight = source?.AlignRight;
			PreferredCaption = source?.PreferredCaption;
			ShowCaption = source?.ShowCaption;
			VisibilityCondition = source?.VisibilityCondition;
			EnablingCondition = source?.EnablingCondition;
			Name = source?.Name;
		}
		finally
		{
			StopQuietMode();
		}
	}

	/// <summary>
	/// Forces every column to be read, including the lazily loaded Image, so the object is complete
	/// before it is used or serialised. Its duration is logged even when loading fails.
	/// </summary>
	public override void DeepLoad()
	{
		// The start time is taken before base.DeepLoad so the logged duration covers the base load
		// as well.
		var startTime = System.DateTime.Now;
		base.DeepLoad();
		StartQuietMode();
		try
		{
			// Access all attributes
			if (Id == null) doNothing();
			// Each getter is evaluated only for its side effect. doNothing gives the if a body, so
			// nothing else happens whatever the value is.
			if (Loid == null) doNothing();
			if (CreatedOn == null) doNothing();
			if (UpdatedOn == null) doNothing();
			if (SortKey == null) doNothing();
			if (FormView == null) doNothing();
			if (AdditionalFormView == null) doNothing();
			if (AutoStartFormView == null) doNothing();
			if (FormViewWidget == null) doNothing();
			if (Behavior == null) doNothing();
			if (ConfirmationQuestion == null) doNothing();
			if (Comment == null) doNothing();
			if (KeyboardShortcut == null) doNothing();
			if (ImageIndex == null) doNothing();
			// Reading Image runs the lazy getter, which can trigger a full-row read from the
			// database. Content is read as well so the file's payload is touched too.
			if (Image?.Content == null) doNothing();
			if (RequiresValidity == null) doNothing();
			if (AlignRight == null) doNothing();
			if (PreferredCaption == null) doNothing();
			if (ShowCaption == null) doNothing();
			if (VisibilityCondition == null) doNothing();
			if (EnablingCondition == null) doNothing();
			if (Name == null) doNothing();
		}
		finally
		{
			StopQuietMode();
			// GetCurrentMethod can return null, and then the duration is not logged.
			var methodBase = System.Reflection.MethodBase.GetCurrentMethod();
			if (methodBase != null)
			{
				Log.LogDuration(methodBase, startTime, ToString());
			}
		}
	}

	/// <summary>
	/// Every column gets its value holder here, bound to this owner and named after its column.
	/// These names must match the keys used in UpdateObjectFromPersistentValues,
	/// AddUpdateAssignments and AddDbParameter.
	/// </summary>
	protected ViewBehaviorBase()
	{
		v_FormView = new ReferenceByIdValue<FormView>(this, "FormView", false, false);
		v_AdditionalFormView = new ReferenceByIdValue<FormView>(this, "AdditionalFormView", false, false);
		v_AutoStartFormView = new ReferenceByIdValue<FormView>(this, "AutoStartFormView", false, false);
		v_FormViewWidget = new ReferenceByIdValue<FormViewWidget>(this, "FormViewWidget", false, false);
		v_Behavior = new ReferenceByIdValue<Behavior>(this, "Behavior", false, false);
		v_ConfirmationQuestion = new StringValue(this, "ConfirmationQuestion", false);
		v_Comment = new StringValue(this, "Comment", false);
		v_KeyboardShortcut = new KeyboardShortcutValue(this, "KeyboardShortcut", false);
		v_ImageIndex = new IntegerValue(this, "ImageIndex", false);
		// Image is the only FileValue; its getter and setter load the full row on demand instead
		// of relying on the normal column read.
		v_Image = new FileValue(this, "Image", false);
		v_RequiresValidity = new BooleanValue(this, "RequiresValidity", false);
		v_AlignRight = new BooleanValue(this, "AlignRight", false);
		v_PreferredCaption = new StringValue(this, "PreferredCaption", false);
		v_ShowCaption = new BooleanValue(this, "ShowCaption", false);
		v_VisibilityCondition = new ReferenceByIdValue<Attribute>(this, "VisibilityCondition", false, false);
		v_EnablingCondition = new ReferenceByIdValue<Attribute>(this, "EnablingCondition", false, false);
		v_Name = new StringValue(this, "Name", false);
	}

	/// <summary>
	/// specifies the entity where the behavior controls the visibility
	/// </summary>
	public FormView FormView { get => v_FormView._Value; set { if (!Equals(v_FormView._Value, value)) v_FormView._Value = value; } }

	/// <summary>
	/// Holds the FormView reference. AddUpdateCommandParameters stores its Id, while ToDataObject
	/// exposes the referenced object's Loid.
	/// </summary>
	public ReferenceByIdValue<FormView> v_FormView { get; }

	/// <summary>
	/// The form
	/// </summary>
	public FormView AdditionalFormView { get => v_AdditionalFormView._Value; set { if (!Equals(v_AdditionalFormView._Value, value)) v_AdditionalFormView._Value = value; } }

	public ReferenceByIdValue<FormView> v_AdditionalFormView { get; }

	/// <summary>
	/// The form
	/// </summary>
	public FormView AutoStartFormView { get => v_AutoStartFormView._Value; set { if (!Equals(v_AutoStartFormView._Value, value)) v_AutoStartFormView._Value = value; } }

	public ReferenceByIdValue<FormView> v_AutoStartFormView { get; }

	/// <summary>
	/// Widget which controls the visibility
	/// </summary>
	public FormViewWidget FormViewWidget { get => v_FormViewWidget._Value; set { if (!Equals(v_FormViewWidget._Value, value)) v_FormViewWidget._Value = value; } }

	public ReferenceByIdValue<FormViewWidget> v_FormViewWidget { get; }

	/// <summary>
	/// Attribute which control the visibility
	/// </summary>
	public IList<Behavior> AllowedBehaviors
	{
		// The assignment inside the ?? fills the cache on first use. If the subclass returns null,
		// nothing is cached and the next read calls GetAllowedBehaviors again.
		get
		{
			return allowedBehaviors ?? (allowedBehaviors = GetAllowedBehaviors());
		}
	}
	/// <summary>
	/// Like the other reference setters, this one skips the assignment when Equals reports the
	/// current and new value as the same. The string, number and boolean setters below always
	/// assign.
	/// </summary>
	public Behavior Behavior { get => v_Behavior._Value; set { if (!Equals(v_Behavior._Value, value)) v_Behavior._Value = value; } }

	public ReferenceByIdValue<Behavior> v_Behavior { get; }

	/// <summary>
	/// specifies the hidden questions to confirm the behavior
	/// </summary>
	public string ConfirmationQuestion { get => v_ConfirmationQuestion._Value; set => v_ConfirmationQuestion._Value = value; }

	public StringValue v_ConfirmationQuestion { get; }


	/// <summary>
	/// Unlike the reference properties, this setter assigns even when the text is unchanged.
	/// </summary>
	public string Comment { get => v_Comment._Value; set => v_Comment._Value = value; }

	public StringValue v_Comment { get; }

	public string KeyboardShortcut { get => v_KeyboardShortcut._Value; set => v_KeyboardShortcut._Value = value; }

	public KeyboardShortcutValue v_KeyboardShortcut { get; }

	/// <summary>
	/// the icon index for the ribbon button
	/// </summary>
	public int? ImageIndex { get => v_ImageIndex._Value; set => v_ImageIndex._Value = value; }

	public IntegerValue v_ImageIndex { get; }

	/// <summary>
	/// the icon for the ribbon button
	/// </summary>
	public File Image
	{
		// Image is loaded lazily: a present value is returned at once, and otherwise one full-row
		// read is done, unless all columns have already been read.
		get
		{
			if (v_Image._Value != null)
				return v_Image._Value;
			// After a full read, null really means there is no image, so no further database round
			// trip is made.
			if (ReadAllColumns)
				return v_Image._Value;
			// The flag is set before ReadFromDatabase, so the read fetches all columns and later
			// calls take the shortcut above. OnAmended then notifies the views and widget that
			// this record changed.
			ReadAllColumns = true;
			ReadFromDatabase();
			OnAmended();
			return v_Image._Value;
		}
		set
		{
			// The full row is loaded before writing, so a later read cannot overwrite the new
			// image with stale data from the database.
			if (!ReadAllColumns)
			{
				ReadAllColumns = true;
				ReadFromDatabase();
				OnAmended();
			}

			// Clearing only empties the holder; the File record it pointed to is not deleted here.
			if (value == null)
			{
				v_Image._Value = null;
				return;
			}
			// Assigning an object equal to the current image does nothing, so no needless copy or
			// database write happens.
			if (v_Image._Value != null && Equals(v_Image._Value, value))
				return;
			// An existing File is reused and overwritten in place; a new one is created only when
			// there was none.
			v_Image._Value ??= NewObject<File>();
			v_Image._Value.DeepCopyFrom(value);
			// The File record is written right away, separately from this row's own update, which
			// then stores the reference.
			v_Image._Value.WriteToDatabase(true);
		}
	}

	/// <summary>
	/// Write-only property: the FileValue holder reads the file at this path and takes it as the
	/// image.
	/// </summary>
	public string Image_AsFilePath
	{
		set
		{
			v_Image.ValueAsFilePath = value;
		}
	}

	/// <summary>
	/// Empty or null Base64 clears the image. Otherwise the bytes go through a temporary file
	/// because the FileValue holder takes its input by path.
	/// </summary>
	public void UpdateImageAsBase64(string base64String, string fileNameWithExtension)
	{
		if (string.IsNullOrEmpty(base64String))
		{
			Image = null;
		}
		else
		{
			// With no file name, the current tick count in hexadecimal with a .tmp extension is
			// used, for example ticks 0x8DC1A2B3C4D5E6F give "8DC1A2B3C4D5E6F.tmp".
			fileNameWithExtension ??= $"{DateTime.Now.Ticks:X}.tmp";
			var file = PathExtension.GetTempFileFromFileNameWithExtension(fileNameWithExtension) ?? throw new Exception("temp file can not be crated");
			// Convert.FromBase64String throws a FormatException on text that is not valid Base64.
			// The exception propagates, and the current image is left unchanged.
			var bytes = Convert.FromBase64String(base64String);
			System.IO.File.WriteAllBytes(file, bytes);
			Image_AsFilePath = file;
			// The temporary file is removed after the holder has taken the value, so only the
			// stored image remains.
			System.IO.File.Delete(file);
		}
	}

	public System.Drawing.Image Image_Image
	{
		get
		{
			// Null when there is no image. The argument passed to GetImage is fixed at true for
			// every caller of this property.
			return Image?.GetImage(true);
		}
	}

	public FileValue v_Image { get; }

	/// <summary>
	/// only display if the property is set
	/// </summary>
	public bool? RequiresValidity { get => v_RequiresValidity._Value; set => v_RequiresValidity._Value = value; }

	public BooleanValue v_RequiresValidity { get; }

	/// <summary>
	/// should align right (for ribbon buttons)
	/// </summary>
	public bool? AlignRight { get => v_AlignRight._Value; set => v_AlignRight._Value = value; }

	public BooleanValue v_AlignRight { get; }

	/// <summary>
	/// should be shorter than 255 to use it in the generated UI
	/// </summary>
	public string PreferredCaption { get => v_PreferredCaption._Value; set => v_PreferredCaption._Value = value; }

	public StringValue v_PreferredCaption { get; }

	/// <summary>
	/// ShowCaption is a nullable flag like RequiresValidity and AlignRight; null means the value is
	/// unset, not false.
	/// </summary>
	public bool? ShowCaption { get => v_ShowCaption._Value; set => v_ShowCaption._Value = value; }

	public BooleanValue v_ShowCaption { get; }

	/// <summary>
	/// Options for Boolean attributes that control visibility
	/// </summary>
	public IList<Attribute> AllowedValuesForBooleanAttributes
	{
		get
		{
			// Same lazy caching as AllowedBehaviors, cleared together with it in
			// RefreshDynamicValues.
			return allowedValuesForBooleanAttributes ?? (allowedValuesForBooleanAttributes = GetAllowedValuesForBooleanAttributes());
		}
	}
	/// <summary>
	/// Attribute which control the visibility
	/// </summary>
	public Attribute VisibilityCondition { get => v_VisibilityCondition._Value; set { if (!Equals(v_VisibilityCondition._Value, value)) v_VisibilityCondition._Value = value; } }

	public ReferenceByIdValue<Attribute> v_VisibilityCondition { get; }

	/// <summary>
	/// Attribute which control the visibility
	/// </summary>
	public Attribute EnablingCondition { get => v_EnablingCondition._Value; set { if (!Equals(v_EnablingCondition._Value, value)) v_EnablingCondition._Value = value; } }

	public ReferenceByIdValue<Attribute> v_EnablingCondition { get; }

	/// <summary>
	/// Name is the identifying attribute (see IdentifyingAttributeName) and the text ToString
	/// returns.
	/// </summary>
	public string Name { get => v_Name._Value; set => v_Name._Value = value; }

	public StringValue v_Name { get; }

	/// <summary>
	/// Marks the record itself as changed, then does the same for each referenced form view and the
	/// widget. Reading these properties may load the referenced objects.
	/// </summary>
	public override void OnAmended()
	{
		base.OnAmended();
		FormView?.OnAmended();
		AdditionalFormView?.OnAmended();
		AutoStartFormView?.OnAmended();
		FormViewWidget?.OnAmended();
	}

	/// <summary>
	/// Stops at the first changed holder, so the result is true if the base object or any single
	/// column has changed.
	/// </summary>
	public override bool IsAmended()
	{
		if (base.IsAmended())
			return true;

		if (v_FormView.IsAmended())
			return true;
		if (v_AdditionalFormView.IsAmended())
			return true;
		if (v_AutoStartFormView.IsAmended())
			return true;
		if (v_FormViewWidget.IsAmended())
			return true;
		if (v_Behavior.IsAmended())
			return true;
		if (v_ConfirmationQuestion.IsAmended())
			return true;
		if (v_Comment.IsAmended())
			return true;
		if (v_KeyboardShortcut.IsAmended())
			return true;
		if (v_ImageIndex.IsAmended())
			return true;
		if (v_Image.IsAmended())
			return true;
		if (v_RequiresValidity.IsAmended())
			return true;
		if (v_AlignRight.IsAmended())
			return true;
		if (v_PreferredCaption.IsAmended())
			return true;
		if (v_ShowCaption.IsAmended())
			return true;
		if (v_VisibilityCondition.IsAmended())
			return true;
		if (v_EnablingCondition.IsAmended())
			return true;
		if (v_Name.IsAmended())
			return true;

		// Reached only when neither the base nor any of the seventeen holders reports a change.
		return false;
	}

	/// <summary>
	/// Reinitialises every holder after the base, so the object returns to its freshly constructed
	/// state; the two list caches are not touched here.
	/// </summary>
	public override void ReinitValues()
	{
		base.ReinitValues();

		v_FormView.Reinit();
		v_AdditionalFormView.Reinit();
		v_AutoStartFormView.Reinit();
		v_FormViewWidget.Reinit();
		v_Behavior.Reinit();
		v_ConfirmationQuestion.Reinit();
		v_Comment.Reinit();
		v_KeyboardShortcut.Reinit();
		v_ImageIndex.Reinit();
		v_Image.Reinit();
		v_RequiresValidity.Reinit();
		v_AlignRight.Reinit();
		v_PreferredCaption.Reinit();
		v_ShowCaption.Reinit();
		v_VisibilityCondition.Reinit();
		v_EnablingCondition.Reinit();
		v_Name.Reinit();
	}

	/// <summary>
	/// Adds nothing to the base; no transient values are kept at this level.
	/// </summary>
	public override void ResetTransientValues()
	{
		base.ResetTransientValues();

	}


	/// <summary>
	/// This level has no single-value compositions of its own, so only the base runs.
	/// </summary>
	protected override void WriteSingleValueCompositions ()
	{
		base.WriteSingleValueCompositions();
	}

	/// <summary>
	/// The image File is treated as owned by this record and deleted with it. Reading Image here
	/// can trigger a lazy full-row read first.
	/// </summary>
	protected override void DeleteCompositions()
	{
		base.DeleteCompositions();
		Image?.DeleteInDatabase();
	}

	/// <summary>
	/// Besides the base refresh, both allowed-list caches are dropped and the four referenced view
	/// objects are refreshed, so the next read reflects current data.
	/// </summary>
	protected override void RefreshDynamicValues()
	{
		base.RefreshDynamicValues();
		allowedBehaviors = null;
		allowedValuesForBooleanAttributes = null;
		FormView?.Refresh();
		AdditionalFormView?.Refresh();
		AutoStartFormView?.Refresh();
		FormViewWidget?.Refresh();
	}

	/// <summary>
	/// Only keys present in the dictionary are applied, so a partial row, for example one read with
	/// ColumnNames and therefore without Image, leaves the absent holders as they are. Values are
	/// assigned quietly.
	/// </summary>
	protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
	{
		base.UpdateObjectFromPersistentValues(value);
		if (value.ContainsKey("FormView"))
			v_FormView.AssignValueQuietly(value["FormView"], "FormView");
		if (value.ContainsKey("AdditionalFormView"))
			v_AdditionalFormView.AssignValueQuietly(value["AdditionalFormView"], "AdditionalFormView");
		if (value.ContainsKey("AutoStartFormView"))
			v_AutoStartFormView.AssignValueQuietly(value["AutoStartFormView"], "AutoStartFormView");
		if (value.ContainsKey("FormViewWidget"))
			v_FormViewWidget.AssignValueQuietly(value["FormViewWidget"], "FormViewWidget");
		if (value.ContainsKey("Behavior"))
			v_Behavior.AssignValueQuietly(value["Behavior"], "Behavior");
		if (value.ContainsKey("ConfirmationQuestion"))
			v_ConfirmationQuestion.AssignValueQuietly(value["ConfirmationQuestion"], "ConfirmationQuestion");
		if (value.ContainsKey("Comment"))
			v_Comment.AssignValueQuietly(value["Comment"], "Comment");
		if (value.ContainsKey("KeyboardShortcut"))
			v_KeyboardShortcut.AssignValueQuietly(value["KeyboardShortcut"], "KeyboardShortcut");
		if (value.ContainsKey("ImageIndex"))
			v_ImageIndex.AssignValueQuietly(value["ImageIndex"], "ImageIndex");
		if (value.ContainsKey("Image"))
			v_Image.AssignValueQuietly(value["Image"], "Image");
		if (value.ContainsKey("RequiresValidity"))
			v_RequiresValidity.AssignValueQuietly(value["RequiresValidity"], "RequiresValidity");
		if (value.ContainsKey("AlignRight"))
			v_AlignRight.AssignValueQuietly(value["AlignRight"], "AlignRight");
		if (value.ContainsKey("PreferredCaption"))
			v_PreferredCaption.AssignValueQuietly(value["PreferredCaption"], "PreferredCaption");
		if (value.ContainsKey("ShowCaption"))
			v_ShowCaption.AssignValueQuietly(value["ShowCaption"], "ShowCaption");
		if (value.ContainsKey("VisibilityCondition"))
			v_VisibilityCondition.AssignValueQuietly(value["VisibilityCondition"], "VisibilityCondition");
		if (value.ContainsKey("EnablingCondition"))
			v_EnablingCondition.AssignValueQuietly(value["EnablingCondition"], "EnablingCondition");
		if (value.ContainsKey("Name"))
			v_Name.AssignValueQuietly(value["Name"], "Name");
	}

	/// <summary>
	/// Adds one assignment per stored column after those of the base. The names must match the
	/// columns and the parameters added in AddUpdateCommandParameters.
	/// </summary>
	protected override void AddUpdateAssignments(List<string> assignments)
	{
		base.AddUpdateAssignments(assignments);

		AddUpdateAssignment(assignments, "FormView");
		AddUpdateAssignment(assignments, "AdditionalFormView");
		AddUpdateAssignment(assignments, "AutoStartFormView");
		AddUpdateAssignment(assignments, "FormViewWidget");
		AddUpdateAssignment(assignments, "Behavior");
		AddUpdateAssignment(assignments, "ConfirmationQuestion");
		AddUpdateAssignment(assignments, "Comment");
		AddUpdateAssignment(assignments, "KeyboardShortcut");
		AddUpdateAssignment(assignments, "ImageIndex");
		AddUpdateAssignment(assignments, "Image");
		AddUpdateAssignment(assignments, "RequiresValidity");
		AddUpdateAssignment(assignments, "AlignRight");
		AddUpdateAssignment(assignments, "PreferredCaption");
		AddUpdateAssignment(assignments, "ShowCaption");
		AddUpdateAssignment(assignments, "VisibilityCondition");
		AddUpdateAssignment(assignments, "EnablingCondition");
		AddUpdateAssignment(assignments, "Name");
	}

	/// <summary>
	/// References are passed as their Id, taken from the holder without loading the target. Scalar
	/// columns pass the property value, which may be null.
	/// </summary>
	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
	{
		base.AddUpdateCommandParameters(parameters);

		AddDbParameter(parameters, "FormView", v_FormView.Id);
		AddDbParameter(parameters, "AdditionalFormView", v_AdditionalFormView.Id);
		AddDbParameter(parameters, "AutoStartFormView", v_AutoStartFormView.Id);
		AddDbParameter(parameters, "FormViewWidget", v_FormViewWidget.Id);
		AddDbParameter(parameters, "Behavior", v_Behavior.Id);
		AddDbParameter(parameters, "ConfirmationQuestion", ConfirmationQuestion);
		AddDbParameter(parameters, "Comment", Comment);
		AddDbParameter(parameters, "KeyboardShortcut", KeyboardShortcut);
		AddDbParameter(parameters, "ImageIndex", ImageIndex);
		// Reading Image here can trigger the lazy full-row read, so a save never writes an image
		// that was never loaded.
		AddDbParameter(parameters, "Image", Image);
		AddDbParameter(parameters, "RequiresValidity", RequiresValidity);
		AddDbParameter(parameters, "AlignRight", AlignRight);
		AddDbParameter(parameters, "PreferredCaption", PreferredCaption);
		AddDbParameter(parameters, "ShowCaption", ShowCaption);
		AddDbParameter(parameters, "VisibilityCondition", v_VisibilityCondition.Id);
		AddDbParameter(parameters, "EnablingCondition", v_EnablingCondition.Id);
		AddDbParameter(parameters, "Name", Name);
	}

	/// <summary>
	/// Applies child elements by name in quiet mode. Unknown element names are ignored, and the
	/// list elements written by WriteXml have no case here, so they are not read back.
	/// </summary>
	public override void UpdateFromXml(XmlNode node)
	{
		base.UpdateFromXml(node);
		StartQuietMode();
		try
		{
			foreach (XmlNode childNode in node.ChildNodes)
			{
				var innerText = childNode.InnerText;
				// References are resolved from the Loid attribute. If the attribute is missing or
				// empty, the reference becomes null even when the element has text.
				var loidAttribute = childNode.Attributes?["Loid"]?.Value;
				switch (childNode.Name)
				{
					case "Loid":
						Loid = string.IsNullOrEmpty(innerText) ? new Guid?() : new Guid(innerText);
						// A changed Loid is written to the database at once, before the remaining
						// elements are applied.
						UpdateObjectInDatabase();
						break;

					case "FormView":
						// The Loid lookup comes first, and the Fullname text is tried only when
						// that finds nothing. A malformed Loid makes Guid.Parse throw, which
						// aborts the import; quiet mode is still ended in finally.
						FormView = string.IsNullOrEmpty(loidAttribute) ? null : (ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute), null)?? ObjectByValue<FormView>("Fullname", innerText, null));

						break;
					case "AdditionalFormView":
						AdditionalFormView = string.IsNullOrEmpty(loidAttribute) ? null : (ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute), null)?? ObjectByValue<FormView>("Fullname", innerText, null));

						break;
					case "AutoStartFormView":
						AutoStartFormView = string.IsNullOrEmpty(loidAttribute) ? null : (ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute), null)?? ObjectByValue<FormView>("Fullname", innerText, null));

						break;
					case "FormViewWidget":
						// Widgets fall back to their DisplayValue text instead of a Fullname.
						FormViewWidget = string.IsNullOrEmpty(loidAttribute) ? null : (ObjectByValue<FormViewWidget>("Loid", Guid.Parse(loidAttribute), null)?? ObjectByValue<FormViewWidget>("DisplayValue", innerText, null));

						break;
					case "Behavior":
						// Behavior is matched only within AllowedBehaviors, first by Loid and then
						// by Name. A behavior outside that list, or a null list, gives null.
						Behavior = string.IsNullOrEmpty(loidAttribute) ? null : (AllowedBehaviors?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedBehaviors?.FirstOrDefault(x => Equals(x.Name, innerText)));

						break;
					case "ConfirmationQuestion":
						ConfirmationQuestion = innerText;

						break;
					case "Comment":
						Comment = innerText;

						break;
					case "KeyboardShortcut":
						KeyboardShortcut = innerText;

						break;
					case "ImageIndex":
						// Parsed with the invariant culture, so "12" gives 12 whatever the machine
						// locale is; non-numeric text throws a FormatException.
						ImageIndex = string.IsNullOrEmpty(innerText) ? new int?() : int.Parse(innerText, CultureInfo.InvariantCulture);

						break;
					case "Image":
						// The File is built from the whole element, and the Image setter then
						// copies it into this record's own File and writes it.
						Image = File.FromXmlNode(childNode);

						break;
					case "RequiresValidity":
						// bool.Parse accepts "True" or "false" in any letter case, with
						// surrounding whitespace; "1" or "yes" throw a FormatException.
						RequiresValidity = string.IsNullOrEmpty(innerText) ? new bool?() : bool.Parse(innerText);

						break;
					case "AlignRight":
						AlignRight = string.IsNullOrEmpty(innerText) ? new bool?() : bool.Parse(innerText);

						break;
					case "PreferredCaption":
						PreferredCaption = innerText;

						break;
					case "ShowCaption":
						ShowCaption = string.IsNullOrEmpty(innerText) ? new bool?() : bool.Parse(innerText);

						break;
					case "VisibilityCondition":
						// Conditions are matched only among AllowedValuesForBooleanAttributes, by
						// Loid first and then by Name, in the same way as Behavior.
						VisibilityCondition = string.IsNullOrEmpty(loidAttribute) ? null : (AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)));

						break;
					case "EnablingCondition":
						EnablingCondition = string.IsNullOrEmpty(loidAttribute) ? null : (AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)));

						break;
					case "Name":
						Name = innerText;

						break;
				}
			}
		
			// Runs after all elements are applied and still inside quiet mode.
			ExecuteSubsequentTasks();
		}
		finally
		{
			StopQuietMode();
		}
	}

	/// <summary>
	/// Writes the base elements, then one element per property in a fixed order, including the two
	/// computed allowed lists, which UpdateFromXml does not read back.
	/// </summary>
	public override void WriteXml(XmlWriter writer)
	{
		base.WriteXml(writer);
		writer.WriteElement("FormView", FormView);
		writer.WriteElement("AdditionalFormView", AdditionalFormView);
		writer.WriteElement("AutoStartFormView", AutoStartFormView);
		writer.WriteElement("FormViewWidget", FormViewWidget);
		// The lists are cast to Abstract.Object so the array overload of WriteElement is used; a
		// null list passes null.
		writer.WriteElement("AllowedBehaviors", AllowedBehaviors?.Select(x => (Abstract.Object)x)?.ToArray());
		writer.WriteElement("Behavior", Behavior);
		writer.WriteElement("ConfirmationQuestion", ConfirmationQuestion);
		writer.WriteElement("Comment", Comment);
		writer.WriteElement("KeyboardShortcut", KeyboardShortcut);
		writer.WriteElement("ImageIndex", ImageIndex);
		writer.WriteElement("Image", Image);
		writer.WriteElement("RequiresValidity", RequiresValidity);
		writer.WriteElement("AlignRight", AlignRight);
		writer.WriteElement("PreferredCaption", PreferredCaption);
		writer.WriteElement("ShowCaption", ShowCaption);
		writer.WriteElement("AllowedValuesForBooleanAttributes", AllowedValuesForBooleanAttributes?.Select(x => (Abstract.Object)x)?.ToArray());
		writer.WriteElement("VisibilityCondition", VisibilityCondition);
		writer.WriteElement("EnablingCondition", EnablingCondition);
		writer.WriteElement("Name", Name);
	}

    /// <summary>
    /// Builds a data object for the given form view. The identity and timestamp fields are always
    /// filled, and each other field is filled only when the view reports that it needs data for the
    /// matching attribute.
    /// </summary>
    public DataObjects.ViewBehavior ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // The view is loaded from the model database. If it is missing, only the identity fields
        // are returned.
        var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

        var result = new DataObjects.ViewBehavior
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };

		if (formView == null)
			return result;

		// The attribute list of the entity with this fixed Loid drives the filtering; when it is
		// unavailable or empty, the result again holds identity fields only.
		var attributes = EntityBase.ObjectByLoid(new Guid("F216D750-B674-4AE8-BA07-AD02A1F17185"), DatabaseSettings.ModelDatabase)?.Attributes;

		if (attributes == null || !attributes.Any())
			return result;

        // Each line looks up one attribute by its fixed Loid and copies the field only if the view
        // needs it. A Loid missing from the list passes null to NeedsDataFor.
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("D83F24AB-8C28-46B3-92AA-082314466EE1"))))) result.FormView = FormView?.Loid;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("0E399C42-36B9-491B-9E69-57AD3C97D2C2"))))) result.AdditionalFormView = AdditionalFormView?.Loid;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("50CE0C07-57B4-4CB2-8EF8-401A92C6D36C"))))) result.AutoStartFormView = AutoStartFormView?.Loid;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("18A4A246-B8D6-4156-BF41-DA5254B9A640"))))) result.FormViewWidget = FormViewWidget?.Loid;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("A956A01C-1DD6-4FFD-8C80-999AADBA1102"))))) result.AllowedBehaviors = AllowedBehaviors?.Where(x=>x.Loid != null).Select(x => x.Loid!.Value).ToList();
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("0AB19461-6A30-4E1E-97F7-DC14E93AD6D3"))))) result.Behavior = Behavior?.Loid;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("53FB8306-B5CF-4344-B7DA-8F87F9C8E9C5"))))) result.ConfirmationQuestion = ConfirmationQuestion;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("DC48E0CE-3CA3-4F4F-9664-C041EB38196A"))))) result.Comment = Comment;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("58C98571-28DB-4D99-8CCB-A12BB699CC41"))))) result.KeyboardShortcut = KeyboardShortcut;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("F7E398A6-8A49-4C64-BDB0-FC1E803FE037"))))) result.ImageIndex = ImageIndex;
        // The image is sent as Base64, together with its name plus extension, so that
        // UpdateImageAsBase64 can rebuild the file on the receiving side.
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("5B25F2F7-ADCE-423A-8BEC-D80E59D2471C"))))) {result.Image = Image?.ToBase64(); result.Image_FileName = Image?.Name + Image?.Extension;}
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("4BDA15B0-B841-49F0-BCE9-091598F32BCE"))))) result.RequiresValidity = RequiresValidity;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("AFE898F1-B626-44C3-9D91-4CE2EB9FB78D"))))) result.AlignRight = AlignRight;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("36034C59-834D-4E9B-959F-A7911255E1F9"))))) result.PreferredCaption = PreferredCaption;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("69A612C5-0FE2-41F0-BCE6-E7572F2E7C7B"))))) result.ShowCaption = ShowCaption;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("7250D702-03C3-498F-BA22-CB1C906DFEC7"))))) result.AllowedValuesForBooleanAttributes = AllowedValuesForBooleanAttributes?.Where(x=>x.Loid != null).Select(x => x.Loid!.Value).ToList();
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("BFCB4DC9-9EC1-4268-B5E2-800ABDF596D8"))))) result.VisibilityCondition = VisibilityCondition?.Loid;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("0914C4A2-4480-484F-A4C9-D35CE472B3B4"))))) result.EnablingCondition = EnablingCondition?.Loid;
        if (formView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("BEA43449-9600-4FFF-8386-527809515298"))))) result.Name = Name;

        // Fields the view does not need keep the data object's defaults.
        return result;
    }

    /// <summary>
    /// The same field-by-field filtering as the form-view variant, but the needs come from the
    /// table view with the given Loid.
    /// </summary>
    public DataObjects.ViewBehavior ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

        var result = new DataObjects.ViewBehavior
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };

		// An unknown table view yields only the identity and timestamp fields.
		if (tableView == null)
			return result;

		// Uses the same fixed entity Loid and the same empty-list cut-off as the form-view
		// variant.
		var attributes = EntityBase.ObjectByLoid(new Guid("F216D750-B674-4AE8-BA07-AD02A1F17185"), DatabaseSettings.ModelDatabase)?.Attributes;

		if (attributes == null || !attributes.Any())
			return result;

        // Each field is copied only when the table view reports that it needs the attribute with
        // this Loid.
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("D83F24AB-8C28-46B3-92AA-082314466EE1"))))) result.FormView = FormView?.Loid;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("0E399C42-36B9-491B-9E69-57AD3C97D2C2"))))) result.AdditionalFormView = AdditionalFormView?.Loid;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("50CE0C07-57B4-4CB2-8EF8-401A92C6D36C"))))) result.AutoStartFormView = AutoStartFormView?.Loid;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("18A4A246-B8D6-4156-BF41-DA5254B9A640"))))) result.FormViewWidget = FormViewWidget?.Loid;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("A956A01C-1DD6-4FFD-8C80-999AADBA1102"))))) result.AllowedBehaviors = AllowedBehaviors?.Where(x=>x.Loid != null).Select(x => x.Loid!.Value).ToList();
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("0AB19461-6A30-4E1E-97F7-DC14E93AD6D3"))))) result.Behavior = Behavior?.Loid;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("53FB8306-B5CF-4344-B7DA-8F87F9C8E9C5"))))) result.ConfirmationQuestion = ConfirmationQuestion;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("DC48E0CE-3CA3-4F4F-9664-C041EB38196A"))))) result.Comment = Comment;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("58C98571-28DB-4D99-8CCB-A12BB699CC41"))))) result.KeyboardShortcut = KeyboardShortcut;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("F7E398A6-8A49-4C64-BDB0-FC1E803FE037"))))) result.ImageIndex = ImageIndex;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("5B25F2F7-ADCE-423A-8BEC-D80E59D2471C"))))) {result.Image = Image?.ToBase64(); result.Image_FileName = Image?.Name + Image?.Extension;}
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("4BDA15B0-B841-49F0-BCE9-091598F32BCE"))))) result.RequiresValidity = RequiresValidity;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("AFE898F1-B626-44C3-9D91-4CE2EB9FB78D"))))) result.AlignRight = AlignRight;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("36034C59-834D-4E9B-959F-A7911255E1F9"))))) result.PreferredCaption = PreferredCaption;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("69A612C5-0FE2-41F0-BCE6-E7572F2E7C7B"))))) result.ShowCaption = ShowCaption;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("7250D702-03C3-498F-BA22-CB1C906DFEC7"))))) result.AllowedValuesForBooleanAttributes = AllowedValuesForBooleanAttributes?.Where(x=>x.Loid != null).Select(x => x.Loid!.Value).ToList();
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("BFCB4DC9-9EC1-4268-B5E2-800ABDF596D8"))))) result.VisibilityCondition = VisibilityCondition?.Loid;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("0914C4A2-4480-484F-A4C9-D35CE472B3B4"))))) result.EnablingCondition = EnablingCondition?.Loid;
        if (tableView.NeedsDataFor(attributes .FirstOrDefault(x=>Equals(x.Loid, new Guid ("BEA43449-9600-4FFF-8386-527809515298"))))) result.Name = Name;

        return result;
    }

	/// <summary>
	/// The minimal form: identity, timestamps, sort key and Name, without any reference lookups or
	/// image loading.
	/// </summary>
	public DataObjects.ViewBehavior ToLightWeightDataObject()
	{
		return new DataObjects.ViewBehavior
		{
			Id = Id,
			Loid = Loid,
			CreatedOn = CreatedOn,
			UpdatedOn = UpdatedOn,
			SortKey = SortKey,
			Name = Name,
		};
	}


	/// <summary>
	/// Full conversion. References become Loids, list members without a Loid are dropped, and
	/// reading Image may load the full row and encode it as Base64.
	/// </summary>
	public DataObjects.ViewBehavior ToDataObject()
	{
		return new DataObjects.ViewBehavior
		{
			Id = Id,
			Loid = Loid,
			CreatedOn = CreatedOn,
			UpdatedOn = UpdatedOn,
			SortKey = SortKey,
			FormView = FormView?.Loid,
			AdditionalFormView = AdditionalFormView?.Loid,
			AutoStartFormView = AutoStartFormView?.Loid,
			FormViewWidget = FormViewWidget?.Loid,
			AllowedBehaviors = AllowedBehaviors?.Where(x=>x.Loid != null).Select(x => x.Loid!.Value).ToList(),
			Behavior = Behavior?.Loid,
			ConfirmationQuestion = ConfirmationQuestion,
			Comment = Comment,
			KeyboardShortcut = KeyboardShortcut,
			ImageIndex = ImageIndex,
			Image = Image?.ToBase64(),
			Image_FileName = Image?.Name + Image?.Extension,
			RequiresValidity = RequiresValidity,
			AlignRight = AlignRight,
			PreferredCaption = PreferredCaption,
			ShowCaption = ShowCaption,
			AllowedValuesForBooleanAttributes = AllowedValuesForBooleanAttributes?.Where(x=>x.Loid != null).Select(x => x.Loid!.Value).ToList(),
			VisibilityCondition = VisibilityCondition?.Loid,
			EnablingCondition = EnablingCondition?.Loid,
			Name = Name,
		};
	}

	/// <summary>
	/// Applies a data object in batch mode, ended in finally. Loid and both timestamps keep their
	/// current values when the incoming ones are null; Id and SortKey are not taken over.
	/// </summary>
	public void UpdateFromDataObject(DataObjects.ViewBehavior from)
	{
		StartBatchMode();

		try
		{
			Loid = from.Loid ?? Loid;
			CreatedOn = from.CreatedOn ?? CreatedOn;
			UpdatedOn = from.UpdatedOn ?? UpdatedOn;
			// References are replaced outright by the objects found for the incoming Loids, so a
			// reference missing from the data object is not kept.
			FormView = ObjectByLoid<FormView>(from.FormView);
			AdditionalFormView = ObjectByLoid<FormView>(from.AdditionalFormView);
			AutoStartFormView = ObjectByLoid<FormView>(from.AutoStartFormView);
			FormViewWidget = ObjectByLoid<FormViewWidget>(from.FormViewWidget);
			Behavior = ObjectByLoid<Behavior>(from.Behavior);
			ConfirmationQuestion = from.ConfirmationQuestion;
			Comment = from.Comment;
			KeyboardShortcut = from.KeyboardShortcut;
			ImageIndex = from.ImageIndex;
			// A null or empty image clears the current image. Otherwise the Base64 payload is
			// stored through a temporary file named after Image_FileName.
			UpdateImageAsBase64(from.Image, from.Image_FileName);
			RequiresValidity = from.RequiresValidity;
			AlignRight = from.AlignRight;
			PreferredCaption = from.PreferredCaption;
			ShowCaption = from.ShowCaption;
			VisibilityCondition = ObjectByLoid<Attribute>(from.VisibilityCondition);
			EnablingCondition = ObjectByLoid<Attribute>(from.EnablingCondition);
			Name = from.Name;
		}
		finally
		{
			StopBatchMode();
		}
	}

	/// <summary>
	/// Hides the base Deserialize and returns a data object, not a live record. Empty or null input
	/// gives null without logging.
	/// </summary>
	public static new DataObjects.ViewBehavior Deserialize(string json)
	{
		if (string.IsNullOrEmpty(json)) return null;

		try
		{
			// The JsonDocument is disposed when the method leaves, after the data object has been
			// built.
			using var doc = JsonDocument.Parse(json);
			var root = doc.RootElement;

			// Reference keys carry a Loid suffix, for example "BehaviorLoid", while the data
			// object property is named Behavior. Image and Id are not read.
			return new DataObjects.ViewBehavior
			{
				Loid = root.GetGuidValue("Loid"),
				CreatedOn = root.GetInstantValue("CreatedOn"),
				UpdatedOn = root.GetInstantValue("UpdatedOn"),
				SortKey = root.GetIntegerValue("SortKey"),
				FormView = root.GetGuidValue("FormViewLoid"),
				AdditionalFormView = root.GetGuidValue("AdditionalFormViewLoid"),
				AutoStartFormView = root.GetGuidValue("AutoStartFormViewLoid"),
				FormViewWidget = root.GetGuidValue("FormViewWidgetLoid"),
				Behavior = root.GetGuidValue("BehaviorLoid"),
				ConfirmationQuestion = root.GetStringValue("ConfirmationQuestion"),
				Comment = root.GetStringValue("Comment"),
				KeyboardShortcut = root.GetKeyboardShortcutValue("KeyboardShortcut"),
				ImageIndex = root.GetIntegerValue("ImageIndex"),
				RequiresValidity = root.GetBooleanValue("RequiresValidity"),
				AlignRight = root.GetBooleanValue("AlignRight"),
				PreferredCaption = root.GetStringValue("PreferredCaption"),
				ShowCaption = root.GetBooleanValue("ShowCaption"),
				VisibilityCondition = root.GetGuidValue("VisibilityConditionLoid"),
				EnablingCondition = root.GetGuidValue("EnablingConditionLoid"),
				Name = root.GetStringValue("Name"),
			};
		}
		catch (Exception ex)
		{
			// Any parse or conversion failure is logged with the method name and the raw JSON, and
			// the caller receives null instead of an exception.
			Log.Error(ex, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
			return null;
		}
	}

	/// <summary>
	/// Human-readable entity name, while EntityTechnicalName matches the table name.
	/// </summary>
	public override string EntityName
	{
		get => "view behavior";
	}

	public override string EntityTechnicalName
	{
		get => "ViewBehavior";
	}
			 
	/// <summary>
	/// Always false: records of this type are never treated as model data.
	/// </summary>
	public override bool IsModelData
	{
		get
		{
			return false;
		}
	}






	/// <summary>
	/// Used by the SQL built in AllObjects(string, string, DateTime?, int?).
	/// </summary>
	public static readonly string TableName = "ViewBehavior";

	/// <summary>
	/// The standard column list, identical to AllColumnNames except that Image is left out, so
	/// queries built from it do not fetch image data.
	/// </summary>
	public static readonly string[] ColumnNames = new string[]
		{"Id","Loid","CreatedOn","UpdatedOn","SortKey","FormView","AdditionalFormView","AutoStartFormView","FormViewWidget","Behavior","ConfirmationQuestion","Comment","KeyboardShortcut","ImageIndex",
							"RequiresValidity","AlignRight","PreferredCaption","ShowCaption","VisibilityCondition","EnablingCondition","Name", };

	/// <summary>
	/// Qualifies and brackets each column with the given alias; with prefix "x" the list starts
	/// with x.[Id] and x.[Loid], and ToCommaSeparatedString joins the entries.
	/// </summary>
	public static string GetColumnNamesAsString(string prefix)
	{
		return ColumnNames.Select(name => $"{prefix}.[{name}]")
			.ToCommaSeparatedString();
	}

	/// <summary>
	/// The full column set, including Image, in table order.
	/// </summary>
	public static readonly string[] AllColumnNames = new string[]
		{"Id","Loid","CreatedOn","UpdatedOn","SortKey","FormView","AdditionalFormView","AutoStartFormView","FormViewWidget","Behavior","ConfirmationQuestion","Comment","KeyboardShortcut","ImageIndex",
							"Image","RequiresValidity","AlignRight","PreferredCaption","ShowCaption","VisibilityCondition","EnablingCondition","Name", };

	/// <summary>
	/// Empty: this entity has no composition properties.
	/// </summary>
	public static readonly string[] CompositionPropertyNames = new string[]
		{};

	/// <summary>
	/// Name is the attribute that identifies a record, the same value ToString shows.
	/// </summary>
	public static readonly string IdentifyingAttributeName = "Name";



	/// <summary>
	/// Creates a new ViewBehavior through the generic factory, not through a constructor.
	/// </summary>
	public static ViewBehavior NewObject()
	{
		return Abstract.Object.NewObject<ViewBehavior>();
	}

	/// <summary>
	/// Key is generated by: <code><![CDATA[$"{x} {x.v_Id.ToTechnicalString()}";]]></code>
	/// </summary>
	/// <param name="inverseAttributeName">the attribute whose value objects to retrieve</param>
	/// <param name="inverseAttributeTarget">the object whose values to retrieve</param>
	/// <returns></returns>
	public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
	{
		// A non-object target gives a null Id. The by-value query then filters on a null value.
		var inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
		// With no attribute name, every record is loaded; otherwise only records whose given
		// column matches the target's Id.
		var collection = string.IsNullOrEmpty(inverseAttributeName)
			? AllObjects()
			: ObjectsByValue<ViewBehavior>(inverseAttributeName, inverseAttributeTargetId);

		// Records without an Id are skipped. ToDictionary throws an ArgumentException if two
		// records produce the same key text.
		return collection.Where(x => x.Id != null)
			.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
	}

	/// <summary>
	/// Loads every record, optionally from other database settings.
	/// </summary>
	public static IList<ViewBehavior> AllObjects(DatabaseSettings settings = null)
	{
		return AllObjects<ViewBehavior>(settings);
	}

    /// <summary>
    /// Pages through records ten at a time, ordered by UpdatedOn and then Id. The known-up-to
    /// condition keeps rows already seen out of the next page.
    /// </summary>
    public static IList<ViewBehavior> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // additionalJoins and additionalConditions are inserted into the SQL text as given. The
        // 1=1 lets each condition start with "and". Only the ColumnNames set is selected, so Image
        // stays unloaded until it is read.
        return ObjectsUsingSql<ViewBehavior>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
    }

	/// <summary>
	/// Null or unknown ids are handled by the generic lookup.
	/// </summary>
	public static ViewBehavior ObjectById(int? id, DatabaseSettings settings = null)
	{
		return ObjectById<ViewBehavior>(id, settings);
	}


	/// <summary>
	/// Looks up by Loid, optionally in other database settings.
	/// </summary>
	public static ViewBehavior ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
	{
		return ObjectByLoid<ViewBehavior>(loid, settings);
	}

	/// <summary>
	/// special method for getting the first usable object. used for special objects which exist only once and can not be found by other means
	/// </summary>
	/// <returns>the view behavior</returns>
	public static ViewBehavior OwnObject()
	{
		// Returns the first usable record through the generic helper.
		return OwnObject<ViewBehavior>();
	}

	/// <summary>
	/// Each overload fixes the value type, so the generic query can compare the column with a typed
	/// parameter.
	/// </summary>
	public static IList<ViewBehavior> ObjectsByValue(string columnName, bool? value)
	{
		return ObjectsByValue<ViewBehavior>(columnName, value);
	}

	public static IList<ViewBehavior> ObjectsByValue(string columnName, Guid? value)
	{
		return ObjectsByValue<ViewBehavior>(columnName, value);
	}

	public static IList<ViewBehavior> ObjectsByValue(string columnName, DateTime? value)
	{
		return ObjectsByValue<ViewBehavior>(columnName, value);
	}

	public static IList<ViewBehavior> ObjectsByValue(string columnName, int? value)
	{
		return ObjectsByValue<ViewBehavior>(columnName, value);
	}

	public static IList<ViewBehavior> ObjectsByValue(string columnName, decimal? value)
	{
		return ObjectsByValue<ViewBehavior>(columnName, value);
	}

	public static IList<ViewBehavior> ObjectsByValue(string columnName, string value)
	{
		return ObjectsByValue<ViewBehavior>(columnName, value);
	}

	/// <summary>
	/// The SQL must return the columns the loader expects, ColumnNames or AllColumnNames.
	/// </summary>
	public static IList<ViewBehavior> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
	{
		return ObjectsUsingSql<ViewBehavior>(sql, settings);
	}

	/// <summary>
	/// A non-string value becomes null through the as cast before the LIKE condition is built.
	/// </summary>
	public static string BuildSelectStatementUsingLike(string columnName, object value)
	{
		// The type argument tells the builder which table and columns to use.
		return BuildSelectStatement(typeof (ViewBehavior), new LikeCondition(columnName, value as string));
	}

	/// <summary>
	/// Builds an equality condition on one column.
	/// </summary>
	public static string BuildSelectStatement(string columnName, object value)
	{
		return BuildSelectStatement(typeof (ViewBehavior), new EqualCondition(new EqualColumn(columnName), value));
	}

	public static string BuildSelectStatement(SqlCondition condition)
	{
		return BuildSelectStatement(typeof (ViewBehavior), condition);
	}

	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
	{
		return BuildSelectStatement(typeof (ViewBehavior), condition, orderByColumns);
	}

	/// <summary>
	/// A single order column is wrapped into a one-element array, and null stays null, so the list
	/// overload receives no ordering.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
	{
		return BuildSelectStatement(typeof (ViewBehavior), condition, orderByColumns == null?null:new []{orderByColumns}, name);
	}

	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
	{
		return BuildSelectStatement(typeof (ViewBehavior), condition, orderByColumns);
	}

	/// <summary>
	/// tableNameInSql is passed on as the name the table has in the generated SQL.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
	{
		return BuildSelectStatement(typeof (ViewBehavior), condition, orderByColumns, tableNameInSql);
	}

}
