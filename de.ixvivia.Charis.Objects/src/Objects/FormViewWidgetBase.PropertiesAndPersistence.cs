/*
 * Holds the persisted and derived settings of a form view widget, and the code that loads, tracks,
 * resets and writes them. Each persisted setting sits in a value holder (the v_ properties), and a
 * plain property forwards to that holder's _Value. The same set of holders is walked by IsAmended,
 * ReinitValues, UpdateObjectFromPersistentValues and AddUpdateAssignments, so a persisted value is
 * kept in step across all four. Derived values and lists of related objects are computed on first
 * read and cached in fields. RefreshDynamicValues clears those caches so that the next read
 * recomputes them. Amendment and refresh are also passed on to the object in FormView.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract partial class FormViewWidgetBase : de.ixvivia.Charis.Objects.Abstract.Object
{
    /// <summary>
    /// Holder for the reference stored under the key EmbeddedFormView. It is checked,
    /// reinitialised, loaded and listed for update together with the other holders below.
    /// </summary>
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<FormView> v_EmbeddedFormView { get; }
    
    /// <summary>
    /// Like the other plain properties in this class, both accessors go straight to the holder's
    /// _Value. The holder object is what IsAmended, Reinit and AssignValueQuietly act on; this
    /// class keeps no copy of the value.
    /// </summary>
    public String NameForSingular
    {
        get
        {
            return this.v_NameForSingular._Value;
        }
        set
        {
            this.v_NameForSingular._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.StringValue v_NameForSingular { get; }

    /// <summary>
    /// Nullable, so a stored null stays distinct from false. The same holds for the other bool?
    /// settings here.
    /// </summary>
    public System.Nullable<bool> Mandatory
    {
        get
        {
            return this.v_Mandatory._Value;
        }
        set
        {
            this.v_Mandatory._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_Mandatory { get; }

    public System.Nullable<bool> ReadOnly
    {
        get
        {
            return this.v_ReadOnly._Value;
        }
        set
        {
            this.v_ReadOnly._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_ReadOnly { get; }

    public System.Nullable<bool> ValueInvisible
    {
        get
        {
            return this.v_ValueInvisible._Value;
        }
        set
        {
            this.v_ValueInvisible._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_ValueInvisible { get; }

    public String WidgetClass
    {
        get
        {
            return this.v_WidgetClass._Value;
        }
        set
        {
            this.v_WidgetClass._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.StringValue v_WidgetClass { get; }

    public String DisplayValue
    {
        get
        {
            return this.v_DisplayValue._Value;
        }
        set
        {
            this.v_DisplayValue._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.StringValue v_DisplayValue { get; }

    public System.Nullable<bool> RunCodeWhenActivated
    {
        get
        {
            return this.v_RunCodeWhenActivated._Value;
        }
        set
        {
            this.v_RunCodeWhenActivated._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_RunCodeWhenActivated { get; }

    /// <summary>
    /// Loaded on first read through ObjectsByValue&lt;ViewBehavior&gt;, keyed by "FormViewWidget"
    /// and this widget's Id, and then cached in viewBehaviors. The cache lasts until
    /// RefreshDynamicValues sets it to null. If the lookup returns null, nothing is cached, and the
    /// query runs again on the next read.
    /// </summary>
    public IList<ViewBehavior> ViewBehaviors
    {
        get
        {
            return viewBehaviors ?? (viewBehaviors = ObjectsByValue<ViewBehavior>("FormViewWidget", this.Id, this.DbSettings));
        }
    }

    /// <summary>
    /// Works like ViewBehaviors, with the same "FormViewWidget"/Id lookup but for Behavior objects,
    /// cached in behaviors. DeleteCompositions still reads it, so related Behavior rows are removed
    /// when the widget's compositions are deleted.
    /// </summary>
    [Obsolete("replaced by attribute using \"view behavior\"")]
    public IList<Behavior> Behaviors
    {
        get
        {
            return behaviors ?? (behaviors = ObjectsByValue<Behavior>("FormViewWidget", this.Id, this.DbSettings));
        }
    }

    public ViewBehavior DefaultViewBehavior
    {
        get
        {
            return this.v_DefaultViewBehavior._Value;
        }
        set
        {
            // The static Equals treats two nulls as equal and otherwise calls the instance Equals.
            // Assigning the object already held, or null when null is held, therefore leaves the
            // holder untouched. The other reference-by-id setters in this class follow the same
            // guard.
            if (!Equals(this.v_DefaultViewBehavior._Value, value))
            {
                this.v_DefaultViewBehavior._Value = value;
            }
        }
    }
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<ViewBehavior> v_DefaultViewBehavior { get; }

    [Obsolete("This property is obsolete.")]
    public Behavior DefaultBehavior
    {
        get
        {
            return this.v_DefaultBehavior._Value;
        }
        set
        {
            if (!Equals(this.v_DefaultBehavior._Value, value))
            {
                this.v_DefaultBehavior._Value = value;
            }
        }
    }
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Behavior> v_DefaultBehavior { get; }

    public Attribute TargetAttribute
    {
        get
        {
            return this.v_TargetAttribute._Value;
        }
        set
        {
            if (!Equals(this.v_TargetAttribute._Value, value))
            {
                this.v_TargetAttribute._Value = value;
            }
        }
    }
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Attribute> v_TargetAttribute { get; }

    public Attribute AllowedTargetValues
    {
        get
        {
            return this.v_AllowedTargetValues._Value;
        }
        set
        {
            if (!Equals(this.v_AllowedTargetValues._Value, value))
            {
                this.v_AllowedTargetValues._Value = value;
            }
        }
    }
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Attribute> v_AllowedTargetValues { get; }

    /// <summary>
    /// Computed once by GetIsFormatStringEnabled and kept in isFormatStringEnabled. Null is the
    /// "not yet computed" marker, so if the method returns null, it runs again on every read. The
    /// five Is...Enabled properties below work the same way, and RefreshDynamicValues clears each
    /// of them.
    /// </summary>
    public bool? IsFormatStringEnabled
    {
        get
        {
            if (this.isFormatStringEnabled != null)
            {
                return this.isFormatStringEnabled;
            }
            this.isFormatStringEnabled = this.GetIsFormatStringEnabled();
            return this.isFormatStringEnabled;
        }
    }

    public bool? IsRowsEnabled
    {
        get
        {
            if (this.isRowsEnabled != null)
            {
                return this.isRowsEnabled;
            }
            this.isRowsEnabled = this.GetIsRowsEnabled();
            return this.isRowsEnabled;
        }
    }

    public bool? IsTableViewEnabled
    {
        get
        {
            if (this.isTableViewEnabled != null)
            {
                return this.isTableViewEnabled;
            }
            this.isTableViewEnabled = this.GetIsTableViewEnabled();
            return this.isTableViewEnabled;
        }
    }

    public bool? IsDetailsFormViewEnabled
    {
        get
        {
            if (this.isDetailsFormViewEnabled != null)
            {
                return this.isDetailsFormViewEnabled;
            }
            this.isDetailsFormViewEnabled = this.GetIsDetailsFormViewEnabled();
            return this.isDetailsFormViewEnabled;
        }
    }

    public bool? IsEmbeddedFormViewEnabled
    {
        get
        {
            if (this.isEmbeddedFormViewEnabled != null)
            {
                return this.isEmbeddedFormViewEnabled;
            }
            this.isEmbeddedFormViewEnabled = this.GetIsEmbeddedFormViewEnabled();
            return this.isEmbeddedFormViewEnabled;
        }
    }

    public bool? IsTargetAttributeEnabled
    {
        get
        {
            if (this.isTargetAttributeEnabled != null)
            {
                return this.isTargetAttributeEnabled;
            }
            this.isTargetAttributeEnabled = this.GetIsTargetAttributeEnabled();
            return this.isTargetAttributeEnabled;
        }
    }

    /// <summary>
    /// The ?? cache: GetAllowedWidgetTypes runs only while allowedWidgetTypes is null. An empty
    /// list is cached, but a null result is not. The allowed-values lists and AvailableTableViews
    /// below behave the same and are also cleared by RefreshDynamicValues.
    /// </summary>
    public IList<WidgetType> AllowedWidgetTypes
    {
        get
        {
            return this.allowedWidgetTypes ?? (this.allowedWidgetTypes = this.GetAllowedWidgetTypes());
        }
    }

    /// <summary>
    /// Candidate attributes for AttributeForFocusedRow, produced by
    /// GetAllowedValuesForAttributeForFocusedRow and cached as above.
    /// </summary>
    public IList<Attribute> AllowedValuesForAttributeForFocusedRow
    {
        get
        {
            return this.allowedValuesForAttributeForFocusedRow ??
                   (this.allowedValuesForAttributeForFocusedRow = this.GetAllowedValuesForAttributeForFocusedRow());
        }
    }

    public IList<Attribute> AllowedValuesForAttributeForFilteredList
    {
        get
        {
            return this.allowedValuesForAttributeForFilteredList ??
                   (this.allowedValuesForAttributeForFilteredList =
                       this.GetAllowedValuesForAttributeForFilteredList());
        }
    }

    /// <summary>
    /// Candidate attributes for TargetAttribute. The list is cached independently of the
    /// TargetAttribute value itself, so changing that value does not clear it; only
    /// RefreshDynamicValues does.
    /// </summary>
    public IList<Attribute> AllowedValuesForTargetAttribute
    {
        get
        {
            return this.allowedValuesForTargetAttribute ??
                   (this.allowedValuesForTargetAttribute = this.GetAllowedValuesForTargetAttribute());
        }
    }

    public IList<Attribute> AllowedValuesForAllowedTargetValues
    {
        get
        {
            return this.allowedValuesForAllowedTargetValues ??
                   (this.allowedValuesForAllowedTargetValues = this.GetAllowedValuesForAllowedTargetValues());
        }
    }

    public IList<TableView> AvailableTableViews
    {
        get
        {
            return this.availableTableViews ?? (this.availableTableViews = this.GetAvailableTableViews());
        }
    }

    public String ForeColor
    {
        get
        {
            return this.v_ForeColor._Value;
        }
        set
        {
            this.v_ForeColor._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.StringValue v_ForeColor { get; }

    public String BackColor
    {
        get
        {
            return this.v_BackColor._Value;
        }
        set
        {
            this.v_BackColor._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.StringValue v_BackColor { get; }

    public System.Nullable<bool> NoBorderEnabled
    {
        get
        {
            return this.v_NoBorderEnabled._Value;
        }
        set
        {
            this.v_NoBorderEnabled._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_NoBorderEnabled { get; }

    public System.Nullable<bool> NoBorder
    {
        get
        {
            return this.v_NoBorder._Value;
        }
        set
        {
            this.v_NoBorder._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_NoBorder { get; }

    public System.Nullable<bool> FilterByContains
    {
        get
        {
            return this.v_FilterByContains._Value;
        }
        set
        {
            this.v_FilterByContains._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_FilterByContains { get; }

    public System.Nullable<bool> FilterByContainsEnabled
    {
        get
        {
            return this.v_FilterByContainsEnabled._Value;
        }
        set
        {
            this.v_FilterByContainsEnabled._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_FilterByContainsEnabled { get; }

    public System.Nullable<bool> NoTrim
    {
        get
        {
            return this.v_NoTrim._Value;
        }
        set
        {
            this.v_NoTrim._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_NoTrim { get; }

    public System.Nullable<bool> NoTrimEnabled
    {
        get
        {
            return this.v_NoTrimEnabled._Value;
        }
        set
        {
            this.v_NoTrimEnabled._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_NoTrimEnabled { get; }

    /// <summary>
    /// Nullable int from an IntegerValue holder; null means no stored number, as distinct from 0.
    /// </summary>
    public int? PeriodicallyUpdateValue
    {
        get
        {
            return this.v_PeriodicallyUpdateValue._Value;
        }
        set
        {
            this.v_PeriodicallyUpdateValue._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.IntegerValue v_PeriodicallyUpdateValue { get; }

    public int? AutomaticallyCommitValue
    {
        get
        {
            return this.v_AutomaticallyCommitValue._Value;
        }
        set
        {
            this.v_AutomaticallyCommitValue._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.IntegerValue v_AutomaticallyCommitValue { get; }

    public String FontName
    {
        get
        {
            return this.v_FontName._Value;
        }
        set
        {
            this.v_FontName._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.StringValue v_FontName { get; }

    /// <summary>
    /// FontSize is kept in a RealValue holder and exposed as decimal?.
    /// </summary>
    public decimal? FontSize
    {
        get
        {
            return this.v_FontSize._Value;
        }
        set
        {
            this.v_FontSize._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.RealValue v_FontSize { get; }

    public System.Nullable<bool> IsFontNameEnabled
    {
        get
        {
            return this.v_IsFontNameEnabled._Value;
        }
        set
        {
            this.v_IsFontNameEnabled._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_IsFontNameEnabled { get; }

    public System.Nullable<bool> IsFontSizeEnabled
    {
        get
        {
            return this.v_IsFontSizeEnabled._Value;
        }
        set
        {
            this.v_IsFontSizeEnabled._Value = value;
        }
    }
    public de.ixvivia.Charis.Objects.Values.BooleanValue v_IsFontSizeEnabled { get; }

    /// <summary>
    /// Transient: ResetTransientValues sets it back to null. It is absent from IsAmended,
    /// UpdateObjectFromPersistentValues and AddUpdateAssignments, so it is neither detected as a
    /// change, loaded nor written. ReinitValues still reinitialises its holder.
    /// </summary>
    public Behavior SelectedBehavior
    {
        get
        {
            return this.v_SelectedBehavior._Value;
        }
        set
        {
            if (!Equals(this.v_SelectedBehavior._Value, value))
            {
                this.v_SelectedBehavior._Value = value;
            }
        }
    }
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Behavior> v_SelectedBehavior { get; }

    /// <summary>
    /// Transient in the same way as SelectedBehavior: cleared by ResetTransientValues,
    /// reinitialised by ReinitValues, and never loaded or written with the persisted values.
    /// </summary>
    public ViewBehavior SelectedViewBehavior
    {
        get
        {
            return this.v_SelectedViewBehavior._Value;
        }
        set
        {
            if (!Equals(this.v_SelectedViewBehavior._Value, value))
            {
                this.v_SelectedViewBehavior._Value = value;
            }
        }
    }
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<ViewBehavior> v_SelectedViewBehavior { get; }

    /// <summary>
    /// After the base handling, the amendment is passed on to the object in FormView, if there is
    /// one. A change to a widget is therefore also reported on that form view.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
        this.FormView?.OnAmended();
    }

	/// <summary>
	/// Returns true at the first holder that reports a change, after the base check. The order of
	/// checks only affects how soon it stops. The holders checked are exactly those loaded in
	/// UpdateObjectFromPersistentValues and listed in AddUpdateAssignments. The SelectedBehavior
	/// and SelectedViewBehavior holders are not checked. A holder added to persistence but left out
	/// here would not make this method return true when that holder changes.
	/// </summary>
	public override bool IsAmended()
	{
		if (base.IsAmended())
		{
			return true;
		}
		if (this.v_FormView.IsAmended())
		{
			return true;
		}
		if (this.v_Attribute.IsAmended())
		{
			return true;
		}
		if (this.v_AttributeType.IsAmended())
		{
			return true;
		}
		if (this.v_WidgetType.IsAmended())
		{
			return true;
		}
		if (this.v_ReferencedEntity.IsAmended())
		{
			return true;
		}
		if (this.v_FormatString.IsAmended())
		{
			return true;
		}
		if (this.v_Name.IsAmended())
		{
			return true;
		}
		if (this.v_Name_de.IsAmended())
		{
			return true;
		}
		if (this.v_LabelOnTop.IsAmended())
		{
			return true;
		}
		if (this.v_LabelAsTab.IsAmended())
		{
			return true;
		}
		if (this.v_Comment.IsAmended())
		{
			return true;
		}
		if (this.v_Width.IsAmended())
		{
			return true;
		}
		if (this.v_UseAdditionalWidth.IsAmended())
		{
			return true;
		}
		if (this.v_Height.IsAmended())
		{
			return true;
		}
		if (this.v_UseAdditionalHeight.IsAmended())
		{
			return true;
		}
		if (this.v_Rows.IsAmended())
		{
			return true;
		}
		if (this.v_AdjacentToPredecessor.IsAmended())
		{
			return true;
		}
		if (this.v_TableView.IsAmended())
		{
			return true;
		}
		if (this.v_AttributeForFocusedRow.IsAmended())
		{
			return true;
		}
		if (this.v_AttributeForFilteredList.IsAmended())
		{
			return true;
		}
		if (this.v_DetailsFormView.IsAmended())
		{
			return true;
		}
		if (this.v_EmbeddedFormView.IsAmended())
		{
			return true;
		}
		if (this.v_NameForSingular.IsAmended())
		{
			return true;
		}
		if (this.v_Mandatory.IsAmended())
		{
			return true;
		}
		if (this.v_ReadOnly.IsAmended())
		{
			return true;
		}
		if (this.v_ValueInvisible.IsAmended())
		{
			return true;
		}
		if (this.v_WidgetClass.IsAmended())
		{
			return true;
		}
		if (this.v_DisplayValue.IsAmended())
		{
			return true;
		}
		if (this.v_RunCodeWhenActivated.IsAmended())
		{
			return true;
		}
		if (this.v_DefaultViewBehavior.IsAmended())
		{
			return true;
		}
		if (this.v_DefaultBehavior.IsAmended())
		{
			return true;
		}
		if (this.v_TargetAttribute.IsAmended())
		{
			return true;
		}
		if (this.v_AllowedTargetValues.IsAmended())
		{
			return true;
		}
		if (this.v_ForeColor.IsAmended())
		{
			return true;
		}
		if (this.v_BackColor.IsAmended())
		{
			return true;
		}
		if (this.v_NoBorderEnabled.IsAmended())
		{
			return true;
		}
		if (this.v_NoBorder.IsAmended())
		{
			return true;
		}
		if (this.v_FilterByContains.IsAmended())
		{
			return true;
		}
		if (this.v_FilterByContainsEnabled.IsAmended())
		{
			return true;
		}
		if (this.v_NoTrim.IsAmended())
		{
			return true;
		}
		if (this.v_NoTrimEnabled.IsAmended())
		{
			return true;
		}
		if (this.v_PeriodicallyUpdateValue.IsAmended())
		{
			return true;
		}
		if (this.v_AutomaticallyCommitValue.IsAmended())
		{
			return true;
		}
		if (this.v_FontName.IsAmended())
		{
			return true;
		}
		if (this.v_FontSize.IsAmended())
		{
			return true;
		}
		if (this.v_IsFontNameEnabled.IsAmended())
		{
			return true;
		}
		if (this.v_IsFontSizeEnabled.IsAmended())
		{
			return true;
		}
		return false;
	}
	
    /// <summary>
    /// Calls Reinit on every holder of this class, including the two transient Selected holders,
    /// after the base values. The cached derived lists are not touched here; RefreshDynamicValues
    /// clears those.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        this.v_FormView.Reinit();
		this.v_Attribute.Reinit();
		this.v_AttributeType.Reinit();
		this.v_WidgetType.Reinit();
		this.v_ReferencedEntity.Reinit();
		this.v_FormatString.Reinit();
		this.v_Name.Reinit();
		this.v_Name_de.Reinit();
		this.v_LabelOnTop.Reinit();
		this.v_LabelAsTab.Reinit();
		this.v_Comment.Reinit();
		this.v_Width.Reinit();
		this.v_UseAdditionalWidth.Reinit();
		this.v_Height.Reinit();
		this.v_UseAdditionalHeight.Reinit();
		this.v_Rows.Reinit();
		this.v_AdjacentToPredecessor.Reinit();
		this.v_TableView.Reinit();
		this.v_AttributeForFocusedRow.Reinit();
		this.v_AttributeForFilteredList.Reinit();
		this.v_DetailsFormView.Reinit();
		this.v_EmbeddedFormView.Reinit();
		this.v_NameForSingular.Reinit();
		this.v_Mandatory.Reinit();
		this.v_ReadOnly.Reinit();
		this.v_ValueInvisible.Reinit();
		this.v_WidgetClass.Reinit();
		this.v_DisplayValue.Reinit();
		this.v_RunCodeWhenActivated.Reinit();
		this.v_DefaultViewBehavior.Reinit();
		this.v_DefaultBehavior.Reinit();
		this.v_TargetAttribute.Reinit();
		this.v_AllowedTargetValues.Reinit();
		this.v_ForeColor.Reinit();
		this.v_BackColor.Reinit();
		this.v_NoBorderEnabled.Reinit();
		this.v_NoBorder.Reinit();
		this.v_FilterByContains.Reinit();
		this.v_FilterByContainsEnabled.Reinit();
		this.v_NoTrim.Reinit();
		this.v_NoTrimEnabled.Reinit();
		this.v_PeriodicallyUpdateValue.Reinit();
		this.v_AutomaticallyCommitValue.Reinit();
		this.v_FontName.Reinit();
		this.v_FontSize.Reinit();
		this.v_IsFontNameEnabled.Reinit();
		this.v_IsFontSizeEnabled.Reinit();
		this.v_SelectedBehavior.Reinit();
		this.v_SelectedViewBehavior.Reinit();
    }
	
	/// <summary>
	/// Clears only the two transient selections, and goes through the property setters. Because of
	/// their Equals guard, a selection that is already null is left as it is.
	/// </summary>
	public override void ResetTransientValues()
	{
		base.ResetTransientValues();
		this.SelectedBehavior = null;
		this.SelectedViewBehavior = null;
	}

	/// <summary>
	/// Adds nothing beyond the base behaviour.
	/// </summary>
	protected override void WriteSingleValueCompositions()
	{
		base.WriteSingleValueCompositions();
	}
	
	/// <summary>
	/// Base compositions are deleted first, then every ViewBehavior and every Behavior found for
	/// this widget. Reading the two properties here runs their lookups if they are not cached yet.
	/// A cached list that is out of date is used as it stands, unless RefreshDynamicValues has
	/// cleared it before.
	/// </summary>
	protected override void DeleteCompositions()
	{
		base.DeleteCompositions();
		// The null check covers a lookup that returned null. An empty list simply deletes nothing.
		if (this.ViewBehaviors != null)
		{
			foreach (ViewBehavior cur in this.ViewBehaviors)
			{
					// Each object is deleted on its own through its own DeleteInDatabase call.
					cur.DeleteInDatabase();
			}
		}
		// Obsolete Behavior objects linked to this widget are deleted too, in the same way.
		if (this.Behaviors != null)
		{
			foreach (Behavior cur in this.Behaviors)
			{
					cur.DeleteInDatabase();
			}
		}
	}

	/// <summary>
	/// Drops every lazily computed value of this class, along with entity and the allowed details
	/// and embedded form view lists, by setting each field to null. Nothing is recomputed here;
	/// each value is rebuilt on its next read through its property.
	/// </summary>
	protected override void RefreshDynamicValues()
    {
		base.RefreshDynamicValues();
        entity = null;
        allowedDetailsFormViews = null;
        allowedEmbeddedFormViews = null;
		this.viewBehaviors = null;
		this.behaviors = null;
        this.isFormatStringEnabled = null;
        this.isRowsEnabled = null;
        this.isTableViewEnabled = null;
        this.isDetailsFormViewEnabled = null;
        this.isEmbeddedFormViewEnabled = null;
        this.isTargetAttributeEnabled = null;
        this.allowedWidgetTypes = null;
        this.allowedValuesForAttributeForFocusedRow = null;
        this.allowedValuesForAttributeForFilteredList = null;
        this.allowedValuesForTargetAttribute = null;
        this.allowedValuesForAllowedTargetValues = null;
        this.availableTableViews = null;
        // Refreshes the form view in FormView afterwards, if one is set.
        this.FormView?.Refresh();
    }
    
	/// <summary>
	/// Loads values from a dictionary keyed by persisted name, after the base class has taken its
	/// own keys. A holder is assigned only when its key is present, so a partial dictionary updates
	/// only those holders. For example, a dictionary holding only "Width" changes v_Width and
	/// leaves every other holder, including FormView, as it was. AssignValueQuietly receives the
	/// same name as its second argument.
	/// </summary>
	protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
	{
		base.UpdateObjectFromPersistentValues(value);
		// ContainsKey guards the indexer, which would throw for an absent key. A key that is
		// present with a null value is still assigned.
		if (value.ContainsKey("FormView"))
		{
			this.v_FormView.AssignValueQuietly(value["FormView"], "FormView");
		}
		if (value.ContainsKey("Attribute"))
		{
			this.v_Attribute.AssignValueQuietly(value["Attribute"], "Attribute");
		}
		if (value.ContainsKey("AttributeType"))
		{
			this.v_AttributeType.AssignValueQuietly(value["AttributeType"], "AttributeType");
		}
		if (value.ContainsKey("WidgetType"))
		{
			this.v_WidgetType.AssignValueQuietly(value["WidgetType"], "WidgetType");
		}
		if (value.ContainsKey("ReferencedEntity"))
		{
			this.v_ReferencedEntity.AssignValueQuietly(value["ReferencedEntity"], "ReferencedEntity");
		}
		if (value.ContainsKey("FormatString"))
		{
			this.v_FormatString.AssignValueQuietly(value["FormatString"], "FormatString");
		}
		if (value.ContainsKey("Name"))
		{
			this.v_Name.AssignValueQuietly(value["Name"], "Name");
		}
		if (value.ContainsKey("Name_de"))
		{
			this.v_Name_de.AssignValueQuietly(value["Name_de"], "Name_de");
		}
		if (value.ContainsKey("LabelOnTop"))
		{
			this.v_LabelOnTop.AssignValueQuietly(value["LabelOnTop"], "LabelOnTop");
		}
		if (value.ContainsKey("LabelAsTab"))
		{
			this.v_LabelAsTab.AssignValueQuietly(value["LabelAsTab"], "LabelAsTab");
		}
		if (value.ContainsKey("Comment"))
		{
			this.v_Comment.AssignValueQuietly(value["Comment"], "Comment");
		}
		if (value.ContainsKey("Width"))
		{
			this.v_Width.AssignValueQuietly(value["Width"], "Width");
		}
		if (value.ContainsKey("UseAdditionalWidth"))
		{
			this.v_UseAdditionalWidth.AssignValueQuietly(value["UseAdditionalWidth"], "UseAdditionalWidth");
		}
		if (value.ContainsKey("Height"))
		{
			this.v_Height.AssignValueQuietly(value["Height"], "Height");
		}
		if (value.ContainsKey("UseAdditionalHeight"))
		{
			this.v_UseAdditionalHeight.AssignValueQuietly(value["UseAdditionalHeight"], "UseAdditionalHeight");
		}
		if (value.ContainsKey("Rows"))
		{
			this.v_Rows.AssignValueQuietly(value["Rows"], "Rows");
		}
		if (value.ContainsKey("AdjacentToPredecessor"))
		{
			this.v_AdjacentToPredecessor.AssignValueQuietly(value["AdjacentToPredecessor"], "AdjacentToPredecessor");
		}
		if (value.ContainsKey("TableView"))
		{
			this.v_TableView.AssignValueQuietly(value["TableView"], "TableView");
		}
		if (value.ContainsKey("AttributeForFocusedRow"))
		{
			this.v_AttributeForFocusedRow.AssignValueQuietly(value["AttributeForFocusedRow"], "AttributeForFocusedRow");
		}
		if (value.ContainsKey("AttributeForFilteredList"))
		{
			this.v_AttributeForFilteredList.AssignValueQuietly(value["AttributeForFilteredList"], "AttributeForFilteredList");
		}
		if (value.ContainsKey("DetailsFormView"))
		{
			this.v_DetailsFormView.AssignValueQuietly(value["DetailsFormView"], "DetailsFormView");
		}
		if (value.ContainsKey("EmbeddedFormView"))
		{
			this.v_EmbeddedFormView.AssignValueQuietly(value["EmbeddedFormView"], "EmbeddedFormView");
		}
		if (value.ContainsKey("NameForSingular"))
		{
			this.v_NameForSingular.AssignValueQuietly(value["NameForSingular"], "NameForSingular");
		}
		if (value.ContainsKey("Mandatory"))
		{
			this.v_Mandatory.AssignValueQuietly(value["Mandatory"], "Mandatory");
		}
		if (value.ContainsKey("ReadOnly"))
		{
			this.v_ReadOnly.AssignValueQuietly(value["ReadOnly"], "ReadOnly");
		}
		if (value.ContainsKey("ValueInvisible"))
		{
			this.v_ValueInvisible.AssignValueQuietly(value["ValueInvisible"], "ValueInvisible");
		}
		if (value.ContainsKey("WidgetClass"))
		{
			this.v_WidgetClass.AssignValueQuietly(value["WidgetClass"], "WidgetClass");
		}
		if (value.ContainsKey("DisplayValue"))
		{
			this.v_DisplayValue.AssignValueQuietly(value["DisplayValue"], "DisplayValue");
		}
		if (value.ContainsKey("RunCodeWhenActivated"))
		{
			this.v_RunCodeWhenActivated.AssignValueQuietly(value["RunCodeWhenActivated"], "RunCodeWhenActivated");
		}
		if (value.ContainsKey("DefaultViewBehavior"))
		{
			this.v_DefaultViewBehavior.AssignValueQuietly(value["DefaultViewBehavior"], "DefaultViewBehavior");
		}
		if (value.ContainsKey("DefaultBehavior"))
		{
			this.v_DefaultBehavior.AssignValueQuietly(value["DefaultBehavior"], "DefaultBehavior");
		}
		if (value.ContainsKey("TargetAttribute"))
		{
			this.v_TargetAttribute.AssignValueQuietly(value["TargetAttribute"], "TargetAttribute");
		}
		if (value.ContainsKey("AllowedTargetValues"))
		{
			this.v_AllowedTargetValues.AssignValueQuietly(value["AllowedTargetValues"], "AllowedTargetValues");
		}
		if (value.ContainsKey("ForeColor"))
		{
			this.v_ForeColor.AssignValueQuietly(value["ForeColor"], "ForeColor");
		}
		if (value.ContainsKey("BackColor"))
		{
			this.v_BackColor.AssignValueQuietly(value["BackColor"], "BackColor");
		}
		if (value.ContainsKey("NoBorderEnabled"))
		{
			this.v_NoBorderEnabled.AssignValueQuietly(value["NoBorderEnabled"], "NoBorderEnabled");
		}
		if (value.ContainsKey("NoBorder"))
		{
			this.v_NoBorder.AssignValueQuietly(value["NoBorder"], "NoBorder");
		}
		if (value.ContainsKey("FilterByContains"))
		{
			this.v_FilterByContains.AssignValueQuietly(value["FilterByContains"], "FilterByContains");
		}
		if (value.ContainsKey("FilterByContainsEnabled"))
		{
			this.v_FilterByContainsEnabled.AssignValueQuietly(value["FilterByContainsEnabled"], "FilterByContainsEnabled");
		}
		if (value.ContainsKey("NoTrim"))
		{
			this.v_NoTrim.AssignValueQuietly(value["NoTrim"], "NoTrim");
		}
		if (value.ContainsKey("NoTrimEnabled"))
		{
			this.v_NoTrimEnabled.AssignValueQuietly(value["NoTrimEnabled"], "NoTrimEnabled");
		}
		if (value.ContainsKey("PeriodicallyUpdateValue"))
		{
			this.v_PeriodicallyUpdateValue.AssignValueQuietly(value["PeriodicallyUpdateValue"], "PeriodicallyUpdateValue");
		}
		if (value.ContainsKey("AutomaticallyCommitValue"))
		{
			this.v_AutomaticallyCommitValue.AssignValueQuietly(value["AutomaticallyCommitValue"], "AutomaticallyCommitValue");
		}
		if (value.ContainsKey("FontName"))
		{
			this.v_FontName.AssignValueQuietly(value["FontName"], "FontName");
		}
		if (value.ContainsKey("FontSize"))
		{
			this.v_FontSize.AssignValueQuietly(value["FontSize"], "FontSize");
		}
		if (value.ContainsKey("IsFontNameEnabled"))
		{
			this.v_IsFontNameEnabled.AssignValueQuietly(value["IsFontNameEnabled"], "IsFontNameEnabled");
		}
		if (value.ContainsKey("IsFontSizeEnabled"))
		{
			this.v_IsFontSizeEnabled.AssignValueQuietly(value["IsFontSizeEnabled"], "IsFontSizeEnabled");
		}
	}
	
	/// <summary>
	/// Adds the names of the persisted values of this class to the update list, after the base
	/// names. They are the same names, in the same order, that UpdateObjectFromPersistentValues
	/// reads and whose holders IsAmended checks. The two transient Selected values are left out.
	/// Whether a given name ends up in the statement is decided inside AddUpdateAssignment.
	/// </summary>
	protected override void AddUpdateAssignments(List<string> assignments)
	{
		base.AddUpdateAssignments(assignments);
		AddUpdateAssignment(assignments, "FormView");
		AddUpdateAssignment(assignments, "Attribute");
		AddUpdateAssignment(assignments, "AttributeType");
		AddUpdateAssignment(assignments, "WidgetType");
		AddUpdateAssignment(assignments, "ReferencedEntity");
		AddUpdateAssignment(assignments, "FormatString");
		AddUpdateAssignment(assignments, "Name");
		AddUpdateAssignment(assignments, "Name_de");
		AddUpdateAssignment(assignments, "LabelOnTop");
		AddUpdateAssignment(assignments, "LabelAsTab");
		AddUpdateAssignment(assignments, "Comment");
		AddUpdateAssignment(assignments, "Width");
		AddUpdateAssignment(assignments, "UseAdditionalWidth");
		AddUpdateAssignment(assignments, "Height");
		AddUpdateAssignment(assignments, "UseAdditionalHeight");
		AddUpdateAssignment(assignments, "Rows");
		AddUpdateAssignment(assignments, "AdjacentToPredecessor");
		AddUpdateAssignment(assignments, "TableView");
		AddUpdateAssignment(assignments, "AttributeForFocusedRow");
		AddUpdateAssignment(assignments, "AttributeForFilteredList");
		AddUpdateAssignment(assignments, "DetailsFormView");
		AddUpdateAssignment(assignments, "EmbeddedFormView");
		AddUpdateAssignment(assignments, "NameForSingular");
		AddUpdateAssignment(assignments, "Mandatory");
		AddUpdateAssignment(assignments, "ReadOnly");
		AddUpdateAssignment(assignments, "ValueInvisible");
		AddUpdateAssignment(assignments, "WidgetClass");
		AddUpdateAssignment(assignments, "DisplayValue");
		AddUpdateAssignment(assignments, "RunCodeWhenActivated");
		AddUpdateAssignment(assignments, "DefaultViewBehavior");
		AddUpdateAssignment(assignments, "DefaultBehavior");
		AddUpdateAssignment(assignments, "TargetAttribute");
		AddUpdateAssignment(assignments, "AllowedTargetValues");
		AddUpdateAssignment(assignments, "ForeColor");
		AddUpdateAssignment(assignments, "BackColor");
		AddUpdateAssignment(assignments, "NoBorderEnabled");
		AddUpdateAssignment(assignments, "NoBorder");
		AddUpdateAssignment(assignments, "FilterByContains");
		AddUpdateAssignment(assignments, "FilterByContainsEnabled");
		AddUpdateAssignment(assignments, "NoTrim");
		AddUpdateAssignment(assignments, "NoTrimEnabled");
		AddUpdateAssignment(assignments, "PeriodicallyUpdateValue");
		AddUpdateAssignment(assignments, "AutomaticallyCommitValue");
		AddUpdateAssignment(assignments, "FontName");
		AddUpdateAssignment(assignments, "FontSize");
		AddUpdateAssignment(assignments, "IsFontNameEnabled");
		AddUpdateAssignment(assignments, "IsFontSizeEnabled");
	}
}
