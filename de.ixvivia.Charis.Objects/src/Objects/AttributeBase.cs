/*
 * Persists one Attribute row. Each stored field lives in a value holder created in the
 * constructor, and the plain properties read and write through it. Every persistence path walks
 * the same field list in ColumnNames order: loading from a row dictionary, building update
 * assignments and parameters, reading and writing XML, and converting to and from
 * DataObjects.Attribute and JSON. Eleven dynamic values come from abstract Get methods and are
 * cached in protected fields until RefreshDynamicValues clears them. Copying and XML import run in
 * quiet mode and data-object import in batch mode, each ended in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects;

// this is an generated object, do not amend it,
// amending this file will not have any effect at all

public abstract class AttributeBase : Object
{
    /// <summary>
    /// The table the rows live in; it equals the static TableName that the paged AllObjects query
    /// puts into its from clause.
    /// </summary>
    public override string DbTableName => "Attribute";

    public override string ToString()
    {
        // A new object may have no Name yet, in which case the base text is used. KeyIdMap keys
        // and the progress messages of DeepCopyFrom are built from this text.
        return Name != null ? Name.ToString() : base.ToString();
    }

    /// <summary>
    /// The lists of allowed values hold attributes; unknown names return null.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
        // Each of the six list names yields a new Attribute from NewObject, with the default
        // settings and not yet written; the caller decides whether it is stored.
        switch (attributeName)
        {
            case "AllowedInverseAttributes":
                return NewObject<Attribute>();
            case "AllowedValuesForAllowedValuesAttribute":
                return NewObject<Attribute>();
            case "AllowedValuesForSuggestedValuesAttribute":
                return NewObject<Attribute>();
            case "AllowedValuesForInverseAttributeTarget":
                return NewObject<Attribute>();
            case "AllowedValuesForBooleanAttributes":
                return NewObject<Attribute>();
            case "AllowedValuesForStringAttributes":
                return NewObject<Attribute>();
            default:
                return null;
        }
    }

    #region methods

    /// <summary>
    /// These abstract Get methods compute the dynamic values. Each is called through its caching
    /// property near the end of the values region, at most once until RefreshDynamicValues runs,
    /// unless it returned null.
    /// </summary>
    public abstract bool? GetIsValid();

    public abstract IList<Attribute> GetAllowedInverseAttributes();

    public abstract IList<Attribute> GetAllowedValuesForAllowedValuesAttribute();

    public abstract IList<Attribute> GetAllowedValuesForSuggestedValuesAttribute();

    public abstract IList<Attribute> GetAllowedValuesForInverseAttributeTarget();

    public abstract IList<Attribute> GetAllowedValuesForBooleanAttributes();

    public abstract IList<Attribute> GetAllowedValuesForStringAttributes();

    /// <summary>
    /// Groups are plain strings, unlike the other lists; WriteXml joins them into one
    /// comma-separated text.
    /// </summary>
    public abstract IList<string> GetSuggestedGroups();

    public abstract string GetErrorMessageForTechnicalName();

    public abstract string GetWarnMessageForAttributeType();

    /// <summary>
    /// A bool? result; as with IsValid, a null answer is not kept in the cache.
    /// </summary>
    public abstract bool? GetEnforceUniqueValuesEnabled();

    #endregion

    #region methods related to DataAdministration tool

    /// <summary>
    /// Returns 1 whatever the object holds; CompositionPropertyNames is empty, so the object counts
    /// only itself.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        return 1;
    }

    /// <summary>
    /// Entity is not copied: the copy keeps its own owner, which the caller sets.
    /// </summary>
    public virtual void DeepCopyFrom(Attribute source, ProgressObserver progressObserver = null)
    {
        // The source is counted before anything is copied; a null source still counts, with null
        // as its message.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        // The base part runs before quiet mode starts; only the field assignments below run
        // between StartQuietMode and StopQuietMode.
        base.DeepCopyFrom(source);
        StartQuietMode();
        try
        {
            // Each assignment uses ?., so a null source sets every field to null instead of
            // throwing.
            Name = source?.Name;
            TechnicalName = source?.TechnicalName;
            AttributeType = source?.AttributeType;
            FormatString = source?.FormatString;
            Comment = source?.Comment;
            MinimumCardinality = source?.MinimumCardinality;
            MaximumCardinality = source?.MaximumCardinality;
            IsReference = source?.IsReference;
            // References are copied as the same target objects, not duplicated. The copy points to
            // the source's ReferencedEntity, inverse attributes, and condition and message
            // attributes.
            ReferencedEntity = source?.ReferencedEntity;
            InverseAttribute = source?.InverseAttribute;
            InverseAttributeTarget = source?.InverseAttributeTarget;
            AllowedValuesAttribute = source?.AllowedValuesAttribute;
            SuggestedValuesAttribute = source?.SuggestedValuesAttribute;
            RunCodeWhenChanged = source?.RunCodeWhenChanged;
            RunCodeForValue = source?.RunCodeForValue;
            EmbedInExport = source?.EmbedInExport;
            ExcludeFromExport = source?.ExcludeFromExport;
            Hidden = source?.Hidden;
            VisibilityCondition = source?.VisibilityCondition;
            EnablingCondition = source?.EnablingCondition;
            EditableCondition = source?.EditableCondition;
            ErrorMessage = source?.ErrorMessage;
            WarnMessage = source?.WarnMessage;
            InfoMessage = source?.InfoMessage;
            ForeColor = source?.ForeColor;
            BackColor = source?.BackColor;
            Transient = source?.Transient;
            Inherited = source?.Inherited;
            EmbedInExportEnabled = source?.EmbedInExportEnabled;
            ExcludeFromExportEnabled = source?.ExcludeFromExportEnabled;
            UseLazyLoading = source?.UseLazyLoading;
            CanHaveSuggestedValues = source?.CanHaveSuggestedValues;
            Implementation = source?.Implementation;
            ObsoleteWarning = source?.ObsoleteWarning;
            ObsoleteError = source?.ObsoleteError;
            IsObsolete = source?.IsObsolete;
            ObsoleteMessage = source?.ObsoleteMessage;
            MultiValued = source?.MultiValued;
            LanguageSpecific = source?.LanguageSpecific;
            Group = source?.Group;
            EnforceUniqueValues = source?.EnforceUniqueValues;
        }
        finally
        {
            // In finally, so a setter that throws does not leave the object in quiet mode.
            StopQuietMode();
        }
    }

    public override void DeepLoad()
    {
        // The start time is taken before base.DeepLoad, so the logged duration covers the base
        // part as well.
        var now = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Each line reads one property so that its value holder's getter runs for every field.
            // The value itself is not kept, and doNothing is called only when it is null.
            if (Id is null) doNothing();
            if (Loid is null) doNothing();
            if (CreatedOn is null) doNothing();
            if (UpdatedOn is null) doNothing();
            if (SortKey is null) doNothing();
            if (Entity is null) doNothing();
            if (Name is null) doNothing();
            if (TechnicalName is null) doNothing();
            if (AttributeType is null) doNothing();
            if (FormatString is null) doNothing();
            if (Comment is null) doNothing();
            if (MinimumCardinality is null) doNothing();
            if (MaximumCardinality is null) doNothing();
            if (IsReference is null) doNothing();
            if (ReferencedEntity is null) doNothing();
            if (InverseAttribute is null) doNothing();
            if (InverseAttributeTarget is null) doNothing();
            if (AllowedValuesAttribute is null) doNothing();
            if (SuggestedValuesAttribute is null) doNothing();
            if (RunCodeWhenChanged is null) doNothing();
            if (RunCodeForValue is null) doNothing();
            if (EmbedInExport is null) doNothing();
            if (ExcludeFromExport is null) doNothing();
            if (Hidden is null) doNothing();
            if (VisibilityCondition is null) doNothing();
            if (EnablingCondition is null) doNothing();
            if (EditableCondition is null) doNothing();
            if (ErrorMessage is null) doNothing();
            if (WarnMessage is null) doNothing();
            if (InfoMessage is null) doNothing();
            if (ForeColor is null) doNothing();
            if (BackColor is null) doNothing();
            if (Transient is null) doNothing();
            if (Inherited is null) doNothing();
            if (EmbedInExportEnabled is null) doNothing();
            if (ExcludeFromExportEnabled is null) doNothing();
            if (UseLazyLoading is null) doNothing();
            if (CanHaveSuggestedValues is null) doNothing();
            if (Implementation is null) doNothing();
            if (ObsoleteWarning is null) doNothing();
            if (ObsoleteError is null) doNothing();
            if (IsObsolete is null) doNothing();
            if (ObsoleteMessage is null) doNothing();
            if (MultiValued is null) doNothing();
            if (LanguageSpecific is null) doNothing();
            if (Group is null) doNothing();
            if (EnforceUniqueValues is null) doNothing();
        }
        finally
        {
            StopQuietMode();
            // Also in finally, so the duration and the ToString text are logged even when loading
            // throws.
            Log.LogDuration(MethodBase.GetCurrentMethod(), now, ToString());
        }
    }

    #endregion

    #region protected constructor

    /// <summary>
    /// Every stored field gets its holder here, before any property can be read. The name passed to
    /// each holder is the field's column name as listed in ColumnNames.
    /// </summary>
    protected AttributeBase() : base()
    {
        // Reference holders expose the target's Id, which AddUpdateCommandParameters writes, while
        // _Value gives the referenced object to the property getter.
        v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false, false);
        // Each holder receives this object as its owner; IsAmended and ReinitValues then address
        // every holder one by one.
        v_Name = new StringValue(this, "Name", false);
        v_TechnicalName = new StringValue(this, "TechnicalName", false);
        v_AttributeType = new ReferenceByIdValue<AttributeType>(this, "AttributeType", false, false);
        v_FormatString = new StringValue(this, "FormatString", false);
        v_Comment = new StringValue(this, "Comment", false);
        // IntegerValue backs the nullable int cardinalities; BooleanValue and StringValue back the
        // flags and texts in the same way.
        v_MinimumCardinality = new IntegerValue(this, "MinimumCardinality", false);
        v_MaximumCardinality = new IntegerValue(this, "MaximumCardinality", false);
        v_IsReference = new BooleanValue(this, "IsReference", false);
        v_ReferencedEntity = new ReferenceByIdValue<Entity>(this, "ReferencedEntity", false, false);
        // Attribute references point to other rows of this same table.
        v_InverseAttribute = new ReferenceByIdValue<Attribute>(this, "InverseAttribute", false, false);
        v_InverseAttributeTarget = new ReferenceByIdValue<Attribute>(this, "InverseAttributeTarget", false, false);
        v_AllowedValuesAttribute = new ReferenceByIdValue<Attribute>(this, "AllowedValuesAttribute", false, false);
        v_SuggestedValuesAttribute = new ReferenceByIdValue<Attribute>(this, "SuggestedValuesAttribute", false, false);
        v_RunCodeWhenChanged = new BooleanValue(this, "RunCodeWhenChanged", false);
        v_RunCodeForValue = new BooleanValue(this, "RunCodeForValue", false);
        v_EmbedInExport = new BooleanValue(this, "EmbedInExport", false);
        v_ExcludeFromExport = new BooleanValue(this, "ExcludeFromExport", false);
        v_Hidden = new BooleanValue(this, "Hidden", false);
        v_VisibilityCondition = new ReferenceByIdValue<Attribute>(this, "VisibilityCondition", false, false);
        v_EnablingCondition = new ReferenceByIdValue<Attribute>(this, "EnablingCondition", false, false);
        v_EditableCondition = new ReferenceByIdValue<Attribute>(this, "EditableCondition", false, false);
        v_ErrorMessage = new ReferenceByIdValue<Attribute>(this, "ErrorMessage", false, false);
        v_WarnMessage = new ReferenceByIdValue<Attribute>(this, "WarnMessage", false, false);
        v_InfoMessage = new ReferenceByIdValue<Attribute>(this, "InfoMessage", false, false);
        v_ForeColor = new StringValue(this, "ForeColor", false);
        v_BackColor = new StringValue(this, "BackColor", false);
        v_Transient = new BooleanValue(this, "Transient", false);
        v_Inherited = new BooleanValue(this, "Inherited", false);
        v_EmbedInExportEnabled = new BooleanValue(this, "EmbedInExportEnabled", false);
        v_ExcludeFromExportEnabled = new BooleanValue(this, "ExcludeFromExportEnabled", false);
        v_UseLazyLoading = new BooleanValue(this, "UseLazyLoading", false);
        v_CanHaveSuggestedValues = new BooleanValue(this, "CanHaveSuggestedValues", false);
        v_Implementation = new StringValue(this, "Implementation", false);
        v_ObsoleteWarning = new BooleanValue(this, "ObsoleteWarning", false);
        v_ObsoleteError = new BooleanValue(this, "ObsoleteError", false);
        v_IsObsolete = new BooleanValue(this, "IsObsolete", false);
        v_ObsoleteMessage = new StringValue(this, "ObsoleteMessage", false);
        v_MultiValued = new BooleanValue(this, "MultiValued", false);
        v_LanguageSpecific = new BooleanValue(this, "LanguageSpecific", false);
        v_Group = new StringValue(this, "Group", false);
        v_EnforceUniqueValues = new BooleanValue(this, "EnforceUniqueValues", false);
    }

    #endregion
    #region values

    /// <summary>
    /// Reference setters assign only when the new value differs by Equals, so setting the current
    /// target again leaves the holder untouched. The plain value setters below always assign.
    /// </summary>
    public Entity Entity
    {
        get => v_Entity._Value;
        set
        {
            if (!Equals(v_Entity._Value, value))
                v_Entity._Value = value;
        }
    }

    /// <summary>
    /// The holder is public so callers can reach its Id and change state directly, as
    /// AddUpdateCommandParameters and IsAmended do.
    /// </summary>
    public ReferenceByIdValue<Entity> v_Entity { get; }

    /// <summary>
    /// Name is the IdentifyingAttributeName and the text of ToString. On XML import an empty
    /// element sets an empty string, not null.
    /// </summary>
    public string Name
    {
        get => v_Name._Value;
        set => v_Name._Value = value;
    }

    public StringValue v_Name { get; }

    public string TechnicalName
    {
        get => v_TechnicalName._Value;
        set => v_TechnicalName._Value = value;
    }

    public StringValue v_TechnicalName { get; }

    /// <summary>
    /// On XML import, AttributeType, Entity and ReferencedEntity are looked up through
    /// ObjectByValue among all rows of their type, not in an allowed list.
    /// </summary>
    public AttributeType AttributeType
    {
        get => v_AttributeType._Value;
        set
        {
            if (!Equals(v_AttributeType._Value, value))
                v_AttributeType._Value = value;
        }
    }

    public ReferenceByIdValue<AttributeType> v_AttributeType { get; }

    public string FormatString
    {
        get => v_FormatString._Value;
        set => v_FormatString._Value = value;
    }

    public StringValue v_FormatString { get; }

    public string Comment
    {
        get => v_Comment._Value;
        set => v_Comment._Value = value;
    }

    public StringValue v_Comment { get; }

    /// <summary>
    /// Nullable; XML import parses it with the invariant culture and turns an empty element into
    /// null.
    /// </summary>
    public int? MinimumCardinality
    {
        get => v_MinimumCardinality._Value;
        set => v_MinimumCardinality._Value = value;
    }

    public IntegerValue v_MinimumCardinality { get; }

    public int? MaximumCardinality
    {
        get => v_MaximumCardinality._Value;
        set => v_MaximumCardinality._Value = value;
    }

    public IntegerValue v_MaximumCardinality { get; }

    /// <summary>
    /// Null stays distinct from false on every path here: XML import, JSON, the data object and the
    /// update parameters.
    /// </summary>
    public bool? IsReference
    {
        get => v_IsReference._Value;
        set => v_IsReference._Value = value;
    }

    public BooleanValue v_IsReference { get; }

    public Entity ReferencedEntity
    {
        get => v_ReferencedEntity._Value;
        set
        {
            if (!Equals(v_ReferencedEntity._Value, value))
                v_ReferencedEntity._Value = value;
        }
    }

    public ReferenceByIdValue<Entity> v_ReferencedEntity { get; }

    /// <summary>
    /// WriteXml writes AllowedInverseAttributes just before it and ToDataObject carries both; its
    /// JSON key is InverseAttributeLoid.
    /// </summary>
    public Attribute InverseAttribute
    {
        get => v_InverseAttribute._Value;
        set
        {
            if (!Equals(v_InverseAttribute._Value, value))
                v_InverseAttribute._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_InverseAttribute { get; }

    /// <summary>
    /// Candidates come from AllowedValuesForInverseAttributeTarget; its JSON key is
    /// InverseAttributeTargetLoid.
    /// </summary>
    public Attribute InverseAttributeTarget
    {
        get => v_InverseAttributeTarget._Value;
        set
        {
            if (!Equals(v_InverseAttributeTarget._Value, value))
                v_InverseAttributeTarget._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_InverseAttributeTarget { get; }

    /// <summary>
    /// Candidates come from AllowedValuesForAllowedValuesAttribute; its JSON key is
    /// AllowedValuesAttributeLoid.
    /// </summary>
    public Attribute AllowedValuesAttribute
    {
        get => v_AllowedValuesAttribute._Value;
        set
        {
            if (!Equals(v_AllowedValuesAttribute._Value, value))
                v_AllowedValuesAttribute._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_AllowedValuesAttribute { get; }

    /// <summary>
    /// Candidates come from AllowedValuesForSuggestedValuesAttribute, which WriteXml puts just
    /// before this reference.
    /// </summary>
    public Attribute SuggestedValuesAttribute
    {
        get => v_SuggestedValuesAttribute._Value;
        set
        {
            if (!Equals(v_SuggestedValuesAttribute._Value, value))
                v_SuggestedValuesAttribute._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_SuggestedValuesAttribute { get; }

    public bool? RunCodeWhenChanged
    {
        get => v_RunCodeWhenChanged._Value;
        set => v_RunCodeWhenChanged._Value = value;
    }

    public BooleanValue v_RunCodeWhenChanged { get; }

    public bool? RunCodeForValue
    {
        get => v_RunCodeForValue._Value;
        set => v_RunCodeForValue._Value = value;
    }

    public BooleanValue v_RunCodeForValue { get; }

    /// <summary>
    /// EmbedInExport and ExcludeFromExport are stored flags, separate from EmbedInExportEnabled and
    /// ExcludeFromExportEnabled; nothing here ties their values together.
    /// </summary>
    public bool? EmbedInExport
    {
        get => v_EmbedInExport._Value;
        set => v_EmbedInExport._Value = value;
    }

    public BooleanValue v_EmbedInExport { get; }

    public bool? ExcludeFromExport
    {
        get => v_ExcludeFromExport._Value;
        set => v_ExcludeFromExport._Value = value;
    }

    public BooleanValue v_ExcludeFromExport { get; }

    public bool? Hidden
    {
        get => v_Hidden._Value;
        set => v_Hidden._Value = value;
    }

    public BooleanValue v_Hidden { get; }

    /// <summary>
    /// VisibilityCondition, EnablingCondition and EditableCondition all point to other attributes
    /// and share AllowedValuesForBooleanAttributes as their list on XML import.
    /// </summary>
    public Attribute VisibilityCondition
    {
        get => v_VisibilityCondition._Value;
        set
        {
            if (!Equals(v_VisibilityCondition._Value, value))
                v_VisibilityCondition._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_VisibilityCondition { get; }

    public Attribute EnablingCondition
    {
        get => v_EnablingCondition._Value;
        set
        {
            if (!Equals(v_EnablingCondition._Value, value))
                v_EnablingCondition._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_EnablingCondition { get; }

    public Attribute EditableCondition
    {
        get => v_EditableCondition._Value;
        set
        {
            if (!Equals(v_EditableCondition._Value, value))
                v_EditableCondition._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_EditableCondition { get; }

    /// <summary>
    /// ErrorMessage, WarnMessage and InfoMessage hold references to other attributes, not message
    /// text; XML import resolves them from AllowedValuesForStringAttributes.
    /// </summary>
    public Attribute ErrorMessage
    {
        get => v_ErrorMessage._Value;
        set
        {
            if (!Equals(v_ErrorMessage._Value, value))
                v_ErrorMessage._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_ErrorMessage { get; }

    public Attribute WarnMessage
    {
        get => v_WarnMessage._Value;
        set
        {
            if (!Equals(v_WarnMessage._Value, value))
                v_WarnMessage._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_WarnMessage { get; }

    public Attribute InfoMessage
    {
        get => v_InfoMessage._Value;
        set
        {
            if (!Equals(v_InfoMessage._Value, value))
                v_InfoMessage._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_InfoMessage { get; }

    /// <summary>
    /// Kept as free text; no format is checked here, and XML import takes the element text as is.
    /// </summary>
    public string ForeColor
    {
        get => v_ForeColor._Value;
        set => v_ForeColor._Value = value;
    }

    public StringValue v_ForeColor { get; }

    public string BackColor
    {
        get => v_BackColor._Value;
        set => v_BackColor._Value = value;
    }

    public StringValue v_BackColor { get; }

    public bool? Transient
    {
        get => v_Transient._Value;
        set => v_Transient._Value = value;
    }

    public BooleanValue v_Transient { get; }

    public bool? Inherited
    {
        get => v_Inherited._Value;
        set => v_Inherited._Value = value;
    }

    public BooleanValue v_Inherited { get; }

    public bool? EmbedInExportEnabled
    {
        get => v_EmbedInExportEnabled._Value;
        set => v_EmbedInExportEnabled._Value = value;
    }

    public BooleanValue v_EmbedInExportEnabled { get; }

    public bool? ExcludeFromExportEnabled
    {
        get => v_ExcludeFromExportEnabled._Value;
        set => v_ExcludeFromExportEnabled._Value = value;
    }

    public BooleanValue v_ExcludeFromExportEnabled { get; }

    public bool? UseLazyLoading
    {
        get => v_UseLazyLoading._Value;
        set => v_UseLazyLoading._Value = value;
    }

    public BooleanValue v_UseLazyLoading { get; }

    public bool? CanHaveSuggestedValues
    {
        get => v_CanHaveSuggestedValues._Value;
        set => v_CanHaveSuggestedValues._Value = value;
    }

    public BooleanValue v_CanHaveSuggestedValues { get; }

    /// <summary>
    /// Free text, copied unchanged by every path here.
    /// </summary>
    public string Implementation
    {
        get => v_Implementation._Value;
        set => v_Implementation._Value = value;
    }

    public StringValue v_Implementation { get; }

    /// <summary>
    /// ObsoleteWarning, ObsoleteError, IsObsolete and ObsoleteMessage are separate stored values;
    /// nothing here derives one from another.
    /// </summary>
    public bool? ObsoleteWarning
    {
        get => v_ObsoleteWarning._Value;
        set => v_ObsoleteWarning._Value = value;
    }

    public BooleanValue v_ObsoleteWarning { get; }

    public bool? ObsoleteError
    {
        get => v_ObsoleteError._Value;
        set => v_ObsoleteError._Value = value;
    }

    public BooleanValue v_ObsoleteError { get; }

    public bool? IsObsolete
    {
        get => v_IsObsolete._Value;
        set => v_IsObsolete._Value = value;
    }

    public BooleanValue v_IsObsolete { get; }

    public string ObsoleteMessage
    {
        get => v_ObsoleteMessage._Value;
        set => v_ObsoleteMessage._Value = value;
    }

    public StringValue v_ObsoleteMessage { get; }

    public bool? MultiValued
    {
        get => v_MultiValued._Value;
        set => v_MultiValued._Value = value;
    }

    public BooleanValue v_MultiValued { get; }

    public bool? LanguageSpecific
    {
        get => v_LanguageSpecific._Value;
        set => v_LanguageSpecific._Value = value;
    }

    public BooleanValue v_LanguageSpecific { get; }

    /// <summary>
    /// Free text; SuggestedGroups only offers values and does not limit what is stored here.
    /// </summary>
    public string Group
    {
        get => v_Group._Value;
        set => v_Group._Value = value;
    }

    public StringValue v_Group { get; }

    /// <summary>
    /// The stored flag; EnforceUniqueValuesEnabled is the computed value that WriteXml and
    /// ToDataObject write next to it.
    /// </summary>
    public bool? EnforceUniqueValues
    {
        get => v_EnforceUniqueValues._Value;
        set => v_EnforceUniqueValues._Value = value;
    }

    public BooleanValue v_EnforceUniqueValues { get; }

    // attributes with dynamic values, generated
    public bool? IsValid => isValid ??= GetIsValid();
    /// <summary>
    /// Null means not computed yet. Because ??= cannot tell that apart from a computed null, a null
    /// result from GetIsValid is computed again on every read.
    /// </summary>
    protected bool? isValid;

    /// <summary>
    /// Computed on first read and reused until RefreshDynamicValues. UpdateFromXml, WriteXml and
    /// ToDataObject all read through this property, so any of them may trigger the computation.
    /// </summary>
    public IList<Attribute> AllowedInverseAttributes => allowedInverseAttributes ??= GetAllowedInverseAttributes();
    protected IList<Attribute> allowedInverseAttributes;

    public IList<Attribute> AllowedValuesForAllowedValuesAttribute => allowedValuesForAllowedValuesAttribute ??= GetAllowedValuesForAllowedValuesAttribute();
    protected IList<Attribute> allowedValuesForAllowedValuesAttribute;

    public IList<Attribute> AllowedValuesForSuggestedValuesAttribute => allowedValuesForSuggestedValuesAttribute ??= GetAllowedValuesForSuggestedValuesAttribute();
    protected IList<Attribute> allowedValuesForSuggestedValuesAttribute;

    public IList<Attribute> AllowedValuesForInverseAttributeTarget => allowedValuesForInverseAttributeTarget ??= GetAllowedValuesForInverseAttributeTarget();
    protected IList<Attribute> allowedValuesForInverseAttributeTarget;

    /// <summary>
    /// Shared by VisibilityCondition, EnablingCondition and EditableCondition on XML import, so it
    /// is computed once for all three.
    /// </summary>
    public IList<Attribute> AllowedValuesForBooleanAttributes => allowedValuesForBooleanAttributes ??= GetAllowedValuesForBooleanAttributes();
    protected IList<Attribute> allowedValuesForBooleanAttributes;

    /// <summary>
    /// Shared in the same way by ErrorMessage, WarnMessage and InfoMessage.
    /// </summary>
    public IList<Attribute> AllowedValuesForStringAttributes => allowedValuesForStringAttributes ??= GetAllowedValuesForStringAttributes();
    protected IList<Attribute> allowedValuesForStringAttributes;

    /// <summary>
    /// WriteXml drops null entries and joins the rest with commas.
    /// </summary>
    public IList<string> SuggestedGroups => suggestedGroups ??= GetSuggestedGroups();
    protected IList<string> suggestedGroups;

    /// <summary>
    /// Cached like the lists: an empty string counts as computed, and only null is computed again.
    /// </summary>
    public string ErrorMessageForTechnicalName => errorMessageForTechnicalName ??= GetErrorMessageForTechnicalName();
    protected string errorMessageForTechnicalName;

    public string WarnMessageForAttributeType => warnMessageForAttributeType ??= GetWarnMessageForAttributeType();
    protected string warnMessageForAttributeType;

    public bool? EnforceUniqueValuesEnabled => enforceUniqueValuesEnabled ??= GetEnforceUniqueValuesEnabled();
    protected bool? enforceUniqueValuesEnabled;

    #endregion

    #region virtual methods in Abstract.Object

    /// <summary>
    /// A change to an attribute also marks its Entity as amended; nothing is passed on when Entity
    /// is null.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
        Entity?.OnAmended();
    }

    /// <summary>
    /// True when the base part or any single holder reports a change; the || chain stops at the
    /// first true.
    /// </summary>
    public override bool IsAmended()
    {
        return
            base.IsAmended() ||
            v_Entity.IsAmended() ||
            v_Name.IsAmended() ||
            v_TechnicalName.IsAmended() ||
            v_AttributeType.IsAmended() ||
            v_FormatString.IsAmended() ||
            v_Comment.IsAmended() ||
            v_MinimumCardinality.IsAmended() ||
            v_MaximumCardinality.IsAmended() ||
            v_IsReference.IsAmended() ||
            v_ReferencedEntity.IsAmended() ||
            v_InverseAttribute.IsAmended() ||
            v_InverseAttributeTarget.IsAmended() ||
            v_AllowedValuesAttribute.IsAmended() ||
            v_SuggestedValuesAttribute.IsAmended() ||
            v_RunCodeWhenChanged.IsAmended() ||
            v_RunCodeForValue.IsAmended() ||
            v_EmbedInExport.IsAmended() ||
            v_ExcludeFromExport.IsAmended() ||
            v_Hidden.IsAmended() ||
            v_VisibilityCondition.IsAmended() ||
            v_EnablingCondition.IsAmended() ||
            v_EditableCondition.IsAmended() ||
            v_ErrorMessage.IsAmended() ||
            v_WarnMessage.IsAmended() ||
            v_InfoMessage.IsAmended() ||
            v_ForeColor.IsAmended() ||
            v_BackColor.IsAmended() ||
            v_Transient.IsAmended() ||
            v_Inherited.IsAmended() ||
            v_EmbedInExportEnabled.IsAmended() ||
            v_ExcludeFromExportEnabled.IsAmended() ||
            v_UseLazyLoading.IsAmended() ||
            v_CanHaveSuggestedValues.IsAmended() ||
            v_Implementation.IsAmended() ||
            v_ObsoleteWarning.IsAmended() ||
            v_ObsoleteError.IsAmended() ||
            v_IsObsolete.IsAmended() ||
            v_ObsoleteMessage.IsAmended() ||
            v_MultiValued.IsAmended() ||
            v_LanguageSpecific.IsAmended() ||
            v_Group.IsAmended() ||
            v_EnforceUniqueValues.IsAmended();
    }

    /// <summary>
    /// Reinit runs on every holder after the base part, in the same order as the constructor;
    /// IsAmended and the persistence methods below walk the same list.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Entity.Reinit();
        v_Name.Reinit();
        v_TechnicalName.Reinit();
        v_AttributeType.Reinit();
        v_FormatString.Reinit();
        v_Comment.Reinit();
        v_MinimumCardinality.Reinit();
        v_MaximumCardinality.Reinit();
        v_IsReference.Reinit();
        v_ReferencedEntity.Reinit();
        v_InverseAttribute.Reinit();
        v_InverseAttributeTarget.Reinit();
        v_AllowedValuesAttribute.Reinit();
        v_SuggestedValuesAttribute.Reinit();
        v_RunCodeWhenChanged.Reinit();
        v_RunCodeForValue.Reinit();
        v_EmbedInExport.Reinit();
        v_ExcludeFromExport.Reinit();
        v_Hidden.Reinit();
        v_VisibilityCondition.Reinit();
        v_EnablingCondition.Reinit();
        v_EditableCondition.Reinit();
        v_ErrorMessage.Reinit();
        v_WarnMessage.Reinit();
        v_InfoMessage.Reinit();
        v_ForeColor.Reinit();
        v_BackColor.Reinit();
        v_Transient.Reinit();
        v_Inherited.Reinit();
        v_EmbedInExportEnabled.Reinit();
        v_ExcludeFromExportEnabled.Reinit();
        v_UseLazyLoading.Reinit();
        v_CanHaveSuggestedValues.Reinit();
        v_Implementation.Reinit();
        v_ObsoleteWarning.Reinit();
        v_ObsoleteError.Reinit();
        v_IsObsolete.Reinit();
        v_ObsoleteMessage.Reinit();
        v_MultiValued.Reinit();
        v_LanguageSpecific.Reinit();
        v_Group.Reinit();
        v_EnforceUniqueValues.Reinit();
    }

    /// <summary>
    /// Only forwards to the base; nothing of this type is reset here.
    /// </summary>
    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
    }

    /// <summary>
    /// Only forwards to the base, as do DeleteCompositions below. CompositionPropertyNames is
    /// empty, so the type has nothing of its own to write or delete.
    /// </summary>
    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }

    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
    }

    /// <summary>
    /// Clears the cached dynamic values, so the next access computes them again.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        // Clearing a cache field makes the next read call its Get method again. Entity.Refresh is
        // called as well, unless Entity is null.
        base.RefreshDynamicValues();
        isValid = null;
        allowedInverseAttributes = null;
        allowedValuesForAllowedValuesAttribute = null;
        allowedValuesForSuggestedValuesAttribute = null;
        allowedValuesForInverseAttributeTarget = null;
        allowedValuesForBooleanAttributes = null;
        allowedValuesForStringAttributes = null;
        suggestedGroups = null;
        errorMessageForTechnicalName = null;
        warnMessageForAttributeType = null;
        enforceUniqueValuesEnabled = null;
        Entity?.Refresh();
    }

    /// <summary>
    /// Only keys present in the dictionary are assigned, so a partial row leaves the other fields
    /// as they are. Each value goes in through AssignValueQuietly together with its column name.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Reference columns hand their raw column value to the holder unchanged.
        if (value.ContainsKey("Entity")) v_Entity.AssignValueQuietly(value["Entity"], "Entity");
        if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
        if (value.ContainsKey("TechnicalName")) v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
        if (value.ContainsKey("AttributeType")) v_AttributeType.AssignValueQuietly(value["AttributeType"], "AttributeType");
        if (value.ContainsKey("FormatString")) v_FormatString.AssignValueQuietly(value["FormatString"], "FormatString");
        if (value.ContainsKey("Comment")) v_Comment.AssignValueQuietly(value["Comment"], "Comment");
        if (value.ContainsKey("MinimumCardinality")) v_MinimumCardinality.AssignValueQuietly(value["MinimumCardinality"], "MinimumCardinality");
        if (value.ContainsKey("MaximumCardinality")) v_MaximumCardinality.AssignValueQuietly(value["MaximumCardinality"], "MaximumCardinality");
        if (value.ContainsKey("IsReference")) v_IsReference.AssignValueQuietly(value["IsReference"], "IsReference");
        if (value.ContainsKey("ReferencedEntity")) v_ReferencedEntity.AssignValueQuietly(value["ReferencedEntity"], "ReferencedEntity");
        if (value.ContainsKey("InverseAttribute")) v_InverseAttribute.AssignValueQuietly(value["InverseAttribute"], "InverseAttribute");
        if (value.ContainsKey("InverseAttributeTarget")) v_InverseAttributeTarget.AssignValueQuietly(value["InverseAttributeTarget"], "InverseAttributeTarget");
        if (value.ContainsKey("AllowedValuesAttribute")) v_AllowedValuesAttribute.AssignValueQuietly(value["AllowedValuesAttribute"], "AllowedValuesAttribute");
        if (value.ContainsKey("SuggestedValuesAttribute")) v_SuggestedValuesAttribute.AssignValueQuietly(value["SuggestedValuesAttribute"], "SuggestedValuesAttribute");
        if (value.ContainsKey("RunCodeWhenChanged")) v_RunCodeWhenChanged.AssignValueQuietly(value["RunCodeWhenChanged"], "RunCodeWhenChanged");
        if (value.ContainsKey("RunCodeForValue")) v_RunCodeForValue.AssignValueQuietly(value["RunCodeForValue"], "RunCodeForValue");
        if (value.ContainsKey("EmbedInExport")) v_EmbedInExport.AssignValueQuietly(value["EmbedInExport"], "EmbedInExport");
        if (value.ContainsKey("ExcludeFromExport")) v_ExcludeFromExport.AssignValueQuietly(value["ExcludeFromExport"], "ExcludeFromExport");
        if (value.ContainsKey("Hidden")) v_Hidden.AssignValueQuietly(value["Hidden"], "Hidden");
        if (value.ContainsKey("VisibilityCondition")) v_VisibilityCondition.AssignValueQuietly(value["VisibilityCondition"], "VisibilityCondition");
        if (value.ContainsKey("EnablingCondition")) v_EnablingCondition.AssignValueQuietly(value["EnablingCondition"], "EnablingCondition");
        if (value.ContainsKey("EditableCondition")) v_EditableCondition.AssignValueQuietly(value["EditableCondition"], "EditableCondition");
        if (value.ContainsKey("ErrorMessage")) v_ErrorMessage.AssignValueQuietly(value["ErrorMessage"], "ErrorMessage");
        if (value.ContainsKey("WarnMessage")) v_WarnMessage.AssignValueQuietly(value["WarnMessage"], "WarnMessage");
        if (value.ContainsKey("InfoMessage")) v_InfoMessage.AssignValueQuietly(value["InfoMessage"], "InfoMessage");
        if (value.ContainsKey("ForeColor")) v_ForeColor.AssignValueQuietly(value["ForeColor"], "ForeColor");
        if (value.ContainsKey("BackColor")) v_BackColor.AssignValueQuietly(value["BackColor"], "BackColor");
        if (value.ContainsKey("Transient")) v_Transient.AssignValueQuietly(value["Transient"], "Transient");
        if (value.ContainsKey("Inherited")) v_Inherited.AssignValueQuietly(value["Inherited"], "Inherited");
        if (value.ContainsKey("EmbedInExportEnabled")) v_EmbedInExportEnabled.AssignValueQuietly(value["EmbedInExportEnabled"], "EmbedInExportEnabled");
        if (value.ContainsKey("ExcludeFromExportEnabled")) v_ExcludeFromExportEnabled.AssignValueQuietly(value["ExcludeFromExportEnabled"], "ExcludeFromExportEnabled");
        if (value.ContainsKey("UseLazyLoading")) v_UseLazyLoading.AssignValueQuietly(value["UseLazyLoading"], "UseLazyLoading");
        if (value.ContainsKey("CanHaveSuggestedValues")) v_CanHaveSuggestedValues.AssignValueQuietly(value["CanHaveSuggestedValues"], "CanHaveSuggestedValues");
        if (value.ContainsKey("Implementation")) v_Implementation.AssignValueQuietly(value["Implementation"], "Implementation");
        if (value.ContainsKey("ObsoleteWarning")) v_ObsoleteWarning.AssignValueQuietly(value["ObsoleteWarning"], "ObsoleteWarning");
        if (value.ContainsKey("ObsoleteError")) v_ObsoleteError.AssignValueQuietly(value["ObsoleteError"], "ObsoleteError");
        if (value.ContainsKey("IsObsolete")) v_IsObsolete.AssignValueQuietly(value["IsObsolete"], "IsObsolete");
        if (value.ContainsKey("ObsoleteMessage")) v_ObsoleteMessage.AssignValueQuietly(value["ObsoleteMessage"], "ObsoleteMessage");
        if (value.ContainsKey("MultiValued")) v_MultiValued.AssignValueQuietly(value["MultiValued"], "MultiValued");
        if (value.ContainsKey("LanguageSpecific")) v_LanguageSpecific.AssignValueQuietly(value["LanguageSpecific"], "LanguageSpecific");
        if (value.ContainsKey("Group")) v_Group.AssignValueQuietly(value["Group"], "Group");
        if (value.ContainsKey("EnforceUniqueValues")) v_EnforceUniqueValues.AssignValueQuietly(value["EnforceUniqueValues"], "EnforceUniqueValues");
    }

    /// <summary>
    /// Adds one assignment per column after the base ones, in ColumnNames order; these are the same
    /// names that AddUpdateCommandParameters uses below.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Entity");
        AddUpdateAssignment(assignments, "Name");
        AddUpdateAssignment(assignments, "TechnicalName");
        AddUpdateAssignment(assignments, "AttributeType");
        AddUpdateAssignment(assignments, "FormatString");
        AddUpdateAssignment(assignments, "Comment");
        AddUpdateAssignment(assignments, "MinimumCardinality");
        AddUpdateAssignment(assignments, "MaximumCardinality");
        AddUpdateAssignment(assignments, "IsReference");
        AddUpdateAssignment(assignments, "ReferencedEntity");
        AddUpdateAssignment(assignments, "InverseAttribute");
        AddUpdateAssignment(assignments, "InverseAttributeTarget");
        AddUpdateAssignment(assignments, "AllowedValuesAttribute");
        AddUpdateAssignment(assignments, "SuggestedValuesAttribute");
        AddUpdateAssignment(assignments, "RunCodeWhenChanged");
        AddUpdateAssignment(assignments, "RunCodeForValue");
        AddUpdateAssignment(assignments, "EmbedInExport");
        AddUpdateAssignment(assignments, "ExcludeFromExport");
        AddUpdateAssignment(assignments, "Hidden");
        AddUpdateAssignment(assignments, "VisibilityCondition");
        AddUpdateAssignment(assignments, "EnablingCondition");
        AddUpdateAssignment(assignments, "EditableCondition");
        AddUpdateAssignment(assignments, "ErrorMessage");
        AddUpdateAssignment(assignments, "WarnMessage");
        AddUpdateAssignment(assignments, "InfoMessage");
        AddUpdateAssignment(assignments, "ForeColor");
        AddUpdateAssignment(assignments, "BackColor");
        AddUpdateAssignment(assignments, "Transient");
        AddUpdateAssignment(assignments, "Inherited");
        AddUpdateAssignment(assignments, "EmbedInExportEnabled");
        AddUpdateAssignment(assignments, "ExcludeFromExportEnabled");
        AddUpdateAssignment(assignments, "UseLazyLoading");
        AddUpdateAssignment(assignments, "CanHaveSuggestedValues");
        AddUpdateAssignment(assignments, "Implementation");
        AddUpdateAssignment(assignments, "ObsoleteWarning");
        AddUpdateAssignment(assignments, "ObsoleteError");
        AddUpdateAssignment(assignments, "IsObsolete");
        AddUpdateAssignment(assignments, "ObsoleteMessage");
        AddUpdateAssignment(assignments, "MultiValued");
        AddUpdateAssignment(assignments, "LanguageSpecific");
        AddUpdateAssignment(assignments, "Group");
        AddUpdateAssignment(assignments, "EnforceUniqueValues");
    }

    /// <summary>
    /// References go in as the holder's Id and scalar fields as their current value, null included.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // v_Entity.Id is used rather than Entity?.Id, so the key is read from the holder without
        // going through the property getter.
        AddDbParameter(parameters, "Entity", v_Entity.Id);
        AddDbParameter(parameters, "Name", Name);
        AddDbParameter(parameters, "TechnicalName", TechnicalName);
        AddDbParameter(parameters, "AttributeType", v_AttributeType.Id);
        AddDbParameter(parameters, "FormatString", FormatString);
        AddDbParameter(parameters, "Comment", Comment);
        AddDbParameter(parameters, "MinimumCardinality", MinimumCardinality);
        AddDbParameter(parameters, "MaximumCardinality", MaximumCardinality);
        AddDbParameter(parameters, "IsReference", IsReference);
        AddDbParameter(parameters, "ReferencedEntity", v_ReferencedEntity.Id);
        AddDbParameter(parameters, "InverseAttribute", v_InverseAttribute.Id);
        AddDbParameter(parameters, "InverseAttributeTarget", v_InverseAttributeTarget.Id);
        AddDbParameter(parameters, "AllowedValuesAttribute", v_AllowedValuesAttribute.Id);
        AddDbParameter(parameters, "SuggestedValuesAttribute", v_SuggestedValuesAttribute.Id);
        AddDbParameter(parameters, "RunCodeWhenChanged", RunCodeWhenChanged);
        AddDbParameter(parameters, "RunCodeForValue", RunCodeForValue);
        AddDbParameter(parameters, "EmbedInExport", EmbedInExport);
        AddDbParameter(parameters, "ExcludeFromExport", ExcludeFromExport);
        AddDbParameter(parameters, "Hidden", Hidden);
        AddDbParameter(parameters, "VisibilityCondition", v_VisibilityCondition.Id);
        AddDbParameter(parameters, "EnablingCondition", v_EnablingCondition.Id);
        AddDbParameter(parameters, "EditableCondition", v_EditableCondition.Id);
        AddDbParameter(parameters, "ErrorMessage", v_ErrorMessage.Id);
        AddDbParameter(parameters, "WarnMessage", v_WarnMessage.Id);
        AddDbParameter(parameters, "InfoMessage", v_InfoMessage.Id);
        AddDbParameter(parameters, "ForeColor", ForeColor);
        AddDbParameter(parameters, "BackColor", BackColor);
        AddDbParameter(parameters, "Transient", Transient);
        AddDbParameter(parameters, "Inherited", Inherited);
        AddDbParameter(parameters, "EmbedInExportEnabled", EmbedInExportEnabled);
        AddDbParameter(parameters, "ExcludeFromExportEnabled", ExcludeFromExportEnabled);
        AddDbParameter(parameters, "UseLazyLoading", UseLazyLoading);
        AddDbParameter(parameters, "CanHaveSuggestedValues", CanHaveSuggestedValues);
        AddDbParameter(parameters, "Implementation", Implementation);
        AddDbParameter(parameters, "ObsoleteWarning", ObsoleteWarning);
        AddDbParameter(parameters, "ObsoleteError", ObsoleteError);
        AddDbParameter(parameters, "IsObsolete", IsObsolete);
        AddDbParameter(parameters, "ObsoleteMessage", ObsoleteMessage);
        AddDbParameter(parameters, "MultiValued", MultiValued);
        AddDbParameter(parameters, "LanguageSpecific", LanguageSpecific);
        AddDbParameter(parameters, "Group", Group);
        AddDbParameter(parameters, "EnforceUniqueValues", EnforceUniqueValues);
    }

    /// <summary>
    /// References are matched by the Loid attribute first and by the element text second;
    /// references with a list of allowed values are looked up in that list only.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        // The base fields come first. Then each child element sets the field of the same name, and
        // elements with other names are ignored.
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            // Elements are applied in document order, so a repeated element overwrites the earlier
            // value.
            foreach (XmlNode child in node.ChildNodes)
            {
                // InnerText joins the text of all descendants, so markup inside an element is read
                // as plain text.
                var innerText = child.InnerText;
                // Null when the element has no attributes or no Loid attribute.
                var loidAttribute = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    // An empty element gives a null Loid. Text that is not a Guid throws
                    // FormatException, which passes through once the finally has stopped quiet
                    // mode.
                    case "Loid":
                        Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : default(Guid?);
                        // UpdateObjectInDatabase is called right after the Loid is set, before the
                        // elements that follow are applied.
                        UpdateObjectInDatabase();
                        break;
                    case "Entity":
                        // An element without a Loid attribute clears the reference whatever its
                        // text; a malformed Loid attribute throws FormatException from Guid.Parse.
                        Entity = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Entity>("Name", innerText) : null;
                        break;
                    case "Name":
                        // Text elements take InnerText as is, so an empty element sets an empty
                        // string, not null.
                        Name = innerText;
                        break;
                    case "TechnicalName":
                        TechnicalName = innerText;
                        break;
                    case "AttributeType":
                        AttributeType = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<AttributeType>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<AttributeType>("Name", innerText) : null;
                        break;
                    case "FormatString":
                        FormatString = innerText;
                        break;
                    case "Comment":
                        Comment = innerText;
                        break;
                    case "MinimumCardinality":
                        // An empty element gives null. Text such as 1.5 or abc throws
                        // FormatException, and a number beyond the int range throws
                        // OverflowException.
                        MinimumCardinality = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture) : default(int?);
                        break;
                    case "MaximumCardinality":
                        MaximumCardinality = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, System.Globalization.CultureInfo.InvariantCulture) : default(int?);
                        break;
                    case "IsReference":
                        // bool.Parse accepts True or False in any case, with surrounding white
                        // space, and throws on 1, 0 or any other text.
                        IsReference = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "ReferencedEntity":
                        ReferencedEntity = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Entity>("Name", innerText) : null;
                        break;
                    case "InverseAttribute":
                        // A null list or no match gives null. Reading AllowedInverseAttributes
                        // here computes it if it is not cached yet.
                        InverseAttribute = !string.IsNullOrEmpty(loidAttribute) ? AllowedInverseAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedInverseAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "InverseAttributeTarget":
                        // Same lookup, in AllowedValuesForInverseAttributeTarget.
                        InverseAttributeTarget = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForInverseAttributeTarget?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedValuesForInverseAttributeTarget?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "AllowedValuesAttribute":
                        // Same lookup, in AllowedValuesForAllowedValuesAttribute.
                        AllowedValuesAttribute = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForAllowedValuesAttribute?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedValuesForAllowedValuesAttribute?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "SuggestedValuesAttribute":
                        // Same lookup, in AllowedValuesForSuggestedValuesAttribute.
                        SuggestedValuesAttribute = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForSuggestedValuesAttribute?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedValuesForSuggestedValuesAttribute?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "RunCodeWhenChanged":
                        RunCodeWhenChanged = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "RunCodeForValue":
                        RunCodeForValue = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "EmbedInExport":
                        EmbedInExport = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "ExcludeFromExport":
                        ExcludeFromExport = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "Hidden":
                        Hidden = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "VisibilityCondition":
                        // Same lookup in AllowedValuesForBooleanAttributes, shared with
                        // EnablingCondition and EditableCondition.
                        VisibilityCondition = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "EnablingCondition":
                        EnablingCondition = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "EditableCondition":
                        EditableCondition = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedValuesForBooleanAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "ErrorMessage":
                        // Same lookup in AllowedValuesForStringAttributes, shared with WarnMessage
                        // and InfoMessage.
                        ErrorMessage = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForStringAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedValuesForStringAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "WarnMessage":
                        WarnMessage = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForStringAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedValuesForStringAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "InfoMessage":
                        InfoMessage = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForStringAttributes?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                  AllowedValuesForStringAttributes?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "ForeColor":
                        ForeColor = innerText;
                        break;
                    case "BackColor":
                        BackColor = innerText;
                        break;
                    case "Transient":
                        Transient = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "Inherited":
                        Inherited = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "EmbedInExportEnabled":
                        EmbedInExportEnabled = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "ExcludeFromExportEnabled":
                        ExcludeFromExportEnabled = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "UseLazyLoading":
                        UseLazyLoading = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "CanHaveSuggestedValues":
                        CanHaveSuggestedValues = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "Implementation":
                        Implementation = innerText;
                        break;
                    case "ObsoleteWarning":
                        ObsoleteWarning = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "ObsoleteError":
                        ObsoleteError = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "IsObsolete":
                        IsObsolete = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "ObsoleteMessage":
                        ObsoleteMessage = innerText;
                        break;
                    case "MultiValued":
                        MultiValued = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "LanguageSpecific":
                        LanguageSpecific = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "Group":
                        Group = innerText;
                        break;
                    case "EnforceUniqueValues":
                        EnforceUniqueValues = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                }
            }

            // Runs after all elements are applied and before quiet mode ends.
            ExecuteSubsequentTasks();
        }
        finally
        {
            // Stops quiet mode even when an element fails to parse or a lookup throws.
            StopQuietMode();
        }
    }

    public override void WriteXml(XmlWriter writer)
    {
        // Writes the fields after the base part, each list of allowed values just before the
        // reference it allows. The dynamic values sit among the stored ones, so writing may call
        // their Get methods.
        base.WriteXml(writer);
        // References are cast to Object so that the object form of WriteElement is used for them.
        writer.WriteElement("Entity", (Object)Entity);
        writer.WriteElement("Name", Name);
        writer.WriteElement("TechnicalName", TechnicalName);
        writer.WriteElement("AttributeType", (Object)AttributeType);
        writer.WriteElement("FormatString", FormatString);
        writer.WriteElement("Comment", Comment);
        writer.WriteElement("MinimumCardinality", MinimumCardinality);
        writer.WriteElement("MaximumCardinality", MaximumCardinality);
        writer.WriteElement("IsReference", IsReference);
        writer.WriteElement("ReferencedEntity", (Object)ReferencedEntity);
        // The list is turned into an Object array for the array form of WriteElement; a null list
        // passes null.
        writer.WriteElement("AllowedInverseAttributes", AllowedInverseAttributes?.Select(x => (Object)x).ToArray());
        writer.WriteElement("InverseAttribute", (Object)InverseAttribute);
        writer.WriteElement("AllowedValuesForInverseAttributeTarget", AllowedValuesForInverseAttributeTarget?.Select(x => (Object)x).ToArray());
        writer.WriteElement("InverseAttributeTarget", (Object)InverseAttributeTarget);
        writer.WriteElement("AllowedValuesForAllowedValuesAttribute", AllowedValuesForAllowedValuesAttribute?.Select(x => (Object)x).ToArray());
        writer.WriteElement("AllowedValuesAttribute", (Object)AllowedValuesAttribute);
        writer.WriteElement("AllowedValuesForSuggestedValuesAttribute", AllowedValuesForSuggestedValuesAttribute?.Select(x => (Object)x).ToArray());
        writer.WriteElement("SuggestedValuesAttribute", (Object)SuggestedValuesAttribute);
        writer.WriteElement("RunCodeWhenChanged", RunCodeWhenChanged);
        writer.WriteElement("RunCodeForValue", RunCodeForValue);
        writer.WriteElement("EmbedInExport", EmbedInExport);
        writer.WriteElement("ExcludeFromExport", ExcludeFromExport);
        writer.WriteElement("Hidden", Hidden);
        writer.WriteElement("AllowedValuesForBooleanAttributes", AllowedValuesForBooleanAttributes?.Select(x => (Object)x).ToArray());
        writer.WriteElement("VisibilityCondition", (Object)VisibilityCondition);
        writer.WriteElement("EnablingCondition", (Object)EnablingCondition);
        writer.WriteElement("EditableCondition", (Object)EditableCondition);
        writer.WriteElement("AllowedValuesForStringAttributes", AllowedValuesForStringAttributes?.Select(x => (Object)x).ToArray());
        writer.WriteElement("ErrorMessage", (Object)ErrorMessage);
        writer.WriteElement("WarnMessage", (Object)WarnMessage);
        writer.WriteElement("InfoMessage", (Object)InfoMessage);
        writer.WriteElement("ForeColor", ForeColor);
        writer.WriteElement("BackColor", BackColor);
        // IsValid is written between BackColor and Transient and is computed here if it is not
        // cached.
        writer.WriteElement("IsValid", IsValid);
        writer.WriteElement("Transient", Transient);
        writer.WriteElement("Inherited", Inherited);
        writer.WriteElement("EmbedInExportEnabled", EmbedInExportEnabled);
        writer.WriteElement("ExcludeFromExportEnabled", ExcludeFromExportEnabled);
        writer.WriteElement("UseLazyLoading", UseLazyLoading);
        writer.WriteElement("CanHaveSuggestedValues", CanHaveSuggestedValues);
        writer.WriteElement("Implementation", Implementation);
        writer.WriteElement("ObsoleteWarning", ObsoleteWarning);
        writer.WriteElement("ObsoleteError", ObsoleteError);
        writer.WriteElement("IsObsolete", IsObsolete);
        writer.WriteElement("ObsoleteMessage", ObsoleteMessage);
        writer.WriteElement("MultiValued", MultiValued);
        writer.WriteElement("LanguageSpecific", LanguageSpecific);
        // Null entries are left out before joining.
        writer.WriteElement("SuggestedGroups", SuggestedGroups?.Where(x => x != null).ToCommaSeparatedString());
        writer.WriteElement("Group", Group);
        writer.WriteElement("ErrorMessageForTechnicalName", ErrorMessageForTechnicalName);
        writer.WriteElement("WarnMessageForAttributeType", WarnMessageForAttributeType);
        writer.WriteElement("EnforceUniqueValues", EnforceUniqueValues);
        writer.WriteElement("EnforceUniqueValuesEnabled", EnforceUniqueValuesEnabled);
    }

    #endregion

    #region DataObject

    /// <summary>
    /// Carries only the identity fields and Name, the column named by IdentifyingAttributeName.
    /// </summary>
    public DataObjects.Attribute ToLightWeightDataObject()
    {
        return new DataObjects.Attribute()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Name = this.Name,
        };
    }

    public DataObjects.Attribute ToDataObject()
    {
        // References become the Loid of their targets, null when unset. Lists of allowed values
        // become Loid lists that skip targets without a Loid. The dynamic values are read and
        // computed here if not cached.
        return new DataObjects.Attribute()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Entity = this.Entity?.Loid,
            Name = this.Name,
            TechnicalName = this.TechnicalName,
            AttributeType = this.AttributeType?.Loid,
            FormatString = this.FormatString,
            Comment = this.Comment,
            MinimumCardinality = this.MinimumCardinality,
            MaximumCardinality = this.MaximumCardinality,
            IsReference = this.IsReference,
            ReferencedEntity = this.ReferencedEntity?.Loid,
            AllowedInverseAttributes = AllowedInverseAttributes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            InverseAttribute = this.InverseAttribute?.Loid,
            AllowedValuesForInverseAttributeTarget = AllowedValuesForInverseAttributeTarget?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            InverseAttributeTarget = this.InverseAttributeTarget?.Loid,
            AllowedValuesForAllowedValuesAttribute = AllowedValuesForAllowedValuesAttribute?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            AllowedValuesAttribute = this.AllowedValuesAttribute?.Loid,
            AllowedValuesForSuggestedValuesAttribute = AllowedValuesForSuggestedValuesAttribute?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            SuggestedValuesAttribute = this.SuggestedValuesAttribute?.Loid,
            RunCodeWhenChanged = this.RunCodeWhenChanged,
            RunCodeForValue = this.RunCodeForValue,
            EmbedInExport = this.EmbedInExport,
            ExcludeFromExport = this.ExcludeFromExport,
            Hidden = this.Hidden,
            AllowedValuesForBooleanAttributes = AllowedValuesForBooleanAttributes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            VisibilityCondition = this.VisibilityCondition?.Loid,
            EnablingCondition = this.EnablingCondition?.Loid,
            EditableCondition = this.EditableCondition?.Loid,
            AllowedValuesForStringAttributes = AllowedValuesForStringAttributes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            ErrorMessage = this.ErrorMessage?.Loid,
            WarnMessage = this.WarnMessage?.Loid,
            InfoMessage = this.InfoMessage?.Loid,
            ForeColor = this.ForeColor,
            BackColor = this.BackColor,
            IsValid = this.IsValid,
            Transient = this.Transient,
            Inherited = this.Inherited,
            EmbedInExportEnabled = this.EmbedInExportEnabled,
            ExcludeFromExportEnabled = this.ExcludeFromExportEnabled,
            UseLazyLoading = this.UseLazyLoading,
            CanHaveSuggestedValues = this.CanHaveSuggestedValues,
            Implementation = this.Implementation,
            ObsoleteWarning = this.ObsoleteWarning,
            ObsoleteError = this.ObsoleteError,
            IsObsolete = this.IsObsolete,
            ObsoleteMessage = this.ObsoleteMessage,
            MultiValued = this.MultiValued,
            LanguageSpecific = this.LanguageSpecific,
            SuggestedGroups = this.SuggestedGroups,
            Group = this.Group,
            ErrorMessageForTechnicalName = this.ErrorMessageForTechnicalName,
            WarnMessageForAttributeType = this.WarnMessageForAttributeType,
            EnforceUniqueValues = this.EnforceUniqueValues,
            EnforceUniqueValuesEnabled = this.EnforceUniqueValuesEnabled,
        };
    }

    /// <summary>
    /// Id and SortKey are never taken from the transfer object, and the dynamic values are ignored.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.Attribute from)
    {
        // Batch mode covers all assignments and is ended in finally, even when a lookup throws.
        StartBatchMode();
        try
        {
            // Loid, CreatedOn and UpdatedOn keep their current value when the transfer object
            // holds null; all other fields are overwritten, null included.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            // References are resolved by Loid through ObjectByLoid, cache first; a null or unknown
            // Loid clears the reference.
            Entity = ObjectByLoid<Entity>(from.Entity);
            Name = from.Name;
            TechnicalName = from.TechnicalName;
            AttributeType = ObjectByLoid<AttributeType>(from.AttributeType);
            FormatString = from.FormatString;
            Comment = from.Comment;
            MinimumCardinality = from.MinimumCardinality;
            MaximumCardinality = from.MaximumCardinality;
            IsReference = from.IsReference;
            ReferencedEntity = ObjectByLoid<Entity>(from.ReferencedEntity);
            InverseAttribute = ObjectByLoid<Attribute>(from.InverseAttribute);
            InverseAttributeTarget = ObjectByLoid<Attribute>(from.InverseAttributeTarget);
            AllowedValuesAttribute = ObjectByLoid<Attribute>(from.AllowedValuesAttribute);
            SuggestedValuesAttribute = ObjectByLoid<Attribute>(from.SuggestedValuesAttribute);
            RunCodeWhenChanged = from.RunCodeWhenChanged;
            RunCodeForValue = from.RunCodeForValue;
            EmbedInExport = from.EmbedInExport;
            ExcludeFromExport = from.ExcludeFromExport;
            Hidden = from.Hidden;
            VisibilityCondition = ObjectByLoid<Attribute>(from.VisibilityCondition);
            EnablingCondition = ObjectByLoid<Attribute>(from.EnablingCondition);
            EditableCondition = ObjectByLoid<Attribute>(from.EditableCondition);
            ErrorMessage = ObjectByLoid<Attribute>(from.ErrorMessage);
            WarnMessage = ObjectByLoid<Attribute>(from.WarnMessage);
            InfoMessage = ObjectByLoid<Attribute>(from.InfoMessage);
            ForeColor = from.ForeColor;
            BackColor = from.BackColor;
            Transient = from.Transient;
            Inherited = from.Inherited;
            EmbedInExportEnabled = from.EmbedInExportEnabled;
            ExcludeFromExportEnabled = from.ExcludeFromExportEnabled;
            UseLazyLoading = from.UseLazyLoading;
            CanHaveSuggestedValues = from.CanHaveSuggestedValues;
            Implementation = from.Implementation;
            ObsoleteWarning = from.ObsoleteWarning;
            ObsoleteError = from.ObsoleteError;
            IsObsolete = from.IsObsolete;
            ObsoleteMessage = from.ObsoleteMessage;
            MultiValued = from.MultiValued;
            LanguageSpecific = from.LanguageSpecific;
            Group = from.Group;
            EnforceUniqueValues = from.EnforceUniqueValues;
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Null or empty text gives null; a parse error is logged with the JSON text and gives null.
    /// </summary>
    public static DataObjects.Attribute Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json)) return null;
        try
        {
            // The JsonDocument is disposed when the method returns; the Get...Value helpers read
            // named properties of the root element.
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            // Reference fields come from properties with the suffix Loid, e.g. EntityLoid for
            // Entity; Id and the dynamic values are not read.
            return new DataObjects.Attribute()
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                Entity = root.GetGuidValue("EntityLoid"),
                Name = root.GetStringValue("Name"),
                TechnicalName = root.GetStringValue("TechnicalName"),
                AttributeType = root.GetGuidValue("AttributeTypeLoid"),
                FormatString = root.GetStringValue("FormatString"),
                Comment = root.GetStringValue("Comment"),
                MinimumCardinality = root.GetIntegerValue("MinimumCardinality"),
                MaximumCardinality = root.GetIntegerValue("MaximumCardinality"),
                IsReference = root.GetBooleanValue("IsReference"),
                ReferencedEntity = root.GetGuidValue("ReferencedEntityLoid"),
                InverseAttribute = root.GetGuidValue("InverseAttributeLoid"),
                InverseAttributeTarget = root.GetGuidValue("InverseAttributeTargetLoid"),
                AllowedValuesAttribute = root.GetGuidValue("AllowedValuesAttributeLoid"),
                SuggestedValuesAttribute = root.GetGuidValue("SuggestedValuesAttributeLoid"),
                RunCodeWhenChanged = root.GetBooleanValue("RunCodeWhenChanged"),
                RunCodeForValue = root.GetBooleanValue("RunCodeForValue"),
                EmbedInExport = root.GetBooleanValue("EmbedInExport"),
                ExcludeFromExport = root.GetBooleanValue("ExcludeFromExport"),
                Hidden = root.GetBooleanValue("Hidden"),
                VisibilityCondition = root.GetGuidValue("VisibilityConditionLoid"),
                EnablingCondition = root.GetGuidValue("EnablingConditionLoid"),
                EditableCondition = root.GetGuidValue("EditableConditionLoid"),
                ErrorMessage = root.GetGuidValue("ErrorMessageLoid"),
                WarnMessage = root.GetGuidValue("WarnMessageLoid"),
                InfoMessage = root.GetGuidValue("InfoMessageLoid"),
                ForeColor = root.GetStringValue("ForeColor"),
                BackColor = root.GetStringValue("BackColor"),
                Transient = root.GetBooleanValue("Transient"),
                Inherited = root.GetBooleanValue("Inherited"),
                EmbedInExportEnabled = root.GetBooleanValue("EmbedInExportEnabled"),
                ExcludeFromExportEnabled = root.GetBooleanValue("ExcludeFromExportEnabled"),
                UseLazyLoading = root.GetBooleanValue("UseLazyLoading"),
                CanHaveSuggestedValues = root.GetBooleanValue("CanHaveSuggestedValues"),
                Implementation = root.GetStringValue("Implementation"),
                ObsoleteWarning = root.GetBooleanValue("ObsoleteWarning"),
                ObsoleteError = root.GetBooleanValue("ObsoleteError"),
                IsObsolete = root.GetBooleanValue("IsObsolete"),
                ObsoleteMessage = root.GetStringValue("ObsoleteMessage"),
                MultiValued = root.GetBooleanValue("MultiValued"),
                LanguageSpecific = root.GetBooleanValue("LanguageSpecific"),
                Group = root.GetStringValue("Group"),
                EnforceUniqueValues = root.GetBooleanValue("EnforceUniqueValues"),
            };
        }
        catch (Exception e)
        {
            Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }

    #endregion
    #region Class Name, everything that documents the class or table in the database

    /// <summary>
    /// EntityName is the lower-case form; EntityTechnicalName equals the table name.
    /// </summary>
    public override string EntityName
    {
        get { return "attribute"; }
    }

    public override string EntityTechnicalName
    {
        get { return "Attribute"; }
    }

    #endregion
    #region ModelData

    public override bool IsModelData
    {
        get { return false; }
    }
    #endregion

    /// <summary>
    /// The prefix x gives x.[Id], x.[Loid], x.[CreatedOn] and so on over all ColumnNames, joined
    /// with commas.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    /// <summary>
    /// Uses the default settings; the object has no row until it is written.
    /// </summary>
    public static Attribute NewObject()
    {
        return NewObject<Attribute>();
    }

    // foreign key to target object
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // A target that is not an Object gives a null Id.
        var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
        // Without an attribute name every attribute is loaded; otherwise only those whose named
        // column holds the target's Id. Objects without an Id are left out, and each key pairs
        // ToString with the technical text of the Id.
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Attribute>(null) : ObjectsByValue<Attribute>(inverseAttributeName, inverseAttributeTargetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    //Loading complete database
    public static IList<Attribute> AllObjects(DatabaseSettings settings = null)
    {
        // Loads every row of the table in SortKey order with the given settings.
        return AllObjects<Attribute>(settings);
    }

    /// <summary>
    /// Returns at most ten rows after the known position in UpdatedOn, Id order. A caller passes
    /// the UpdatedOn and Id of the last row it received to read the next ten.
    /// </summary>
    public static IList<Attribute> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // additionalJoins and additionalConditions go into the text as given. A condition follows
        // 1=1, so it has to start with and, as the text from GetKnownUpToSqlCondition does.
        return ObjectsUsingSql<Attribute>($@"select top 10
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

    public static Attribute ObjectById(int? id, DatabaseSettings settings = null)
    {
        return ObjectById<Attribute>(id, settings);
    }
    public static Attribute ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<Attribute>(loid, settings);
    }
    public static Attribute OwnObject()
    {
        return OwnObject<Attribute>();
    }

    //loads the object with the given value
    public static IList<Attribute> ObjectsByValue(string columnName, bool? value)
    {
        // These overloads pass no settings, so they query the default database.
        return ObjectsByValue<Attribute>(columnName, value);
    }
    public static IList<Attribute> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<Attribute>(columnName, value);
    }
    public static IList<Attribute> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<Attribute>(columnName, value);
    }
    public static IList<Attribute> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<Attribute>(columnName, value);
    }
    public static IList<Attribute> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<Attribute>(columnName, value);
    }
    public static IList<Attribute> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<Attribute>(columnName, value);
    }
    public static IList<Attribute> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<Attribute>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // The value is taken with as string, so a non-string value becomes null in the
        // LikeCondition.
        return Object.BuildSelectStatement(typeof(Attribute), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        // The value goes into an EqualCondition on the named column as given.
        return Object.BuildSelectStatement(typeof(Attribute), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        // The cast picks the overload with one order column; null keeps the SortKey order.
        return Object.BuildSelectStatement(typeof(Attribute), condition, (OrderByColumn)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        // The (string)null picks the overload with a table name, which wraps the single column.
        return Object.BuildSelectStatement(typeof(Attribute), condition, orderByColumns, (string)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // Wraps a single order column in a one-element array; null stays null, so SortKey applies.
        return Object.BuildSelectStatement(typeof(Attribute), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        // The (string)null selects the main overload, which takes a list of order columns.
        return Object.BuildSelectStatement(typeof(Attribute), condition, orderByColumns, (string)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return Object.BuildSelectStatement(typeof(Attribute), condition, orderByColumns, tableNameInSql);
    }

    /// <summary>
    /// Used without brackets in the paged AllObjects query.
    /// </summary>
    public static readonly string TableName = "Attribute";
    /// <summary>
    /// GetColumnNamesAsString and the paged AllObjects query select these columns in this order;
    /// the first five are the fields that ToLightWeightDataObject carries besides Name.
    /// </summary>
    public static readonly string[] ColumnNames = [ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Entity", "Name", "TechnicalName", "AttributeType", "FormatString", "Comment", "MinimumCardinality", "MaximumCardinality", "IsReference", "ReferencedEntity", "InverseAttribute", "InverseAttributeTarget", "AllowedValuesAttribute", "SuggestedValuesAttribute", "RunCodeWhenChanged", "RunCodeForValue", "EmbedInExport", "ExcludeFromExport", "Hidden", "VisibilityCondition", "EnablingCondition", "EditableCondition", "ErrorMessage", "WarnMessage", "InfoMessage", "ForeColor", "BackColor", "Transient", "Inherited", "EmbedInExportEnabled", "ExcludeFromExportEnabled", "UseLazyLoading", "CanHaveSuggestedValues", "Implementation", "ObsoleteWarning", "ObsoleteError", "IsObsolete", "ObsoleteMessage", "MultiValued", "LanguageSpecific", "Group", "EnforceUniqueValues" ];
    /// <summary>
    /// The same array instance as ColumnNames, not a copy; a change to one shows in the other.
    /// </summary>
    public static readonly string[] AllColumnNames = ColumnNames;
    /// <summary>
    /// Empty: the type has no composition properties, so the composition overrides above only
    /// forward to the base.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = [ ];

    /// <summary>
    /// Whenever Name is set, ToString returns it.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "Name";
}

// this is an generated class, do not amend it,
// amending this file will not have any effect at all
