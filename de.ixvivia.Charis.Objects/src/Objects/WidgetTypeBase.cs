/*
 * Defines the persistent base for widget type records, each holding a reference to an attribute
 * type, names, a cardinality range, two layout suggestions and a full name. Every value lives in a
 * typed wrapper created in the constructor, and change tracking, refresh, database reads and
 * writes, XML and JSON exchange all go through those wrappers or the matching properties. The same
 * literal names ("Name", "Fullname" and so on) serve as wrapper names, row dictionary keys, update
 * assignments, XML element names and entries of ColumnNames, so adding or renaming a value means
 * changing every one of these places together. Static members give typed entry points to the
 * generic loading and SQL building helpers inherited from the base object, plus fixed widget type
 * records found by Loid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data.Common;
using System.Reflection;
using System.Xml.Serialization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.DataObjects;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

#nullable disable

namespace de.ixvivia.Charis.Objects.Objects;

public abstract class WidgetTypeBase : Abstract.Object
{
    /// <summary>
    /// Names the table that the inherited persistence code works against; it matches the static
    /// TableName further down.
    /// </summary>
    public override string DbTableName => "WidgetType";

    public override string ToString()
    {
        // Falls back to the base text only when Fullname is null, so an empty full name still
        // yields an empty string. KeyIdMap builds its keys from this text.
        return Fullname != null ? Fullname.ToString() : base.ToString();
    }

    public int GetCompositionObjectsCount()
    {
        // Returns the constant 1 whatever the object holds; no state is consulted.
        return 1;
    }

    #region Deep copy & load

    public virtual void DeepCopyFrom(WidgetType source, ProgressObserver progressObserver = null)
    {
        // The observer is optional, and with a null source the message passed is null rather than
        // an exception being thrown.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        base.DeepCopyFrom(source);
        // Quiet mode wraps only the value copies, and the finally block ends it even when a setter
        // throws, so the object never stays in quiet mode.
        StartQuietMode();
        try
        {
            // Each value is taken through ?., so a null source sets every copied value to null
            // instead of throwing here.
            Name = source?.Name;
            TechnicalName = source?.TechnicalName;
            MinimumCardinality = source?.MinimumCardinality;
            MaximumCardinality = source?.MaximumCardinality;
            SuggestUseAdditionalWidth = source?.SuggestUseAdditionalWidth;
            SuggestUseAdditionalHeight = source?.SuggestUseAdditionalHeight;
            Fullname = source?.Fullname;
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void DeepLoad()
    {
        // The start time is taken before the base load so the logged duration covers both the base
        // work and this class's part.
        DateTime deepLoadStart = DateTime.Now;

        base.DeepLoad();
        StartQuietMode();
        try
        {
            // The if bodies do nothing; only the property getters called in the conditions have
            // any effect, and each value of this object is read once in turn.
            if (Id == null) { doNothing(); }
            if (Loid == null) { doNothing(); }
            if (CreatedOn == null) { doNothing(); }
            if (UpdatedOn == null) { doNothing(); }
            if (SortKey == null) { doNothing(); }

            if (this.AttributeType == null) { doNothing(); }
            if (Name == null) { doNothing(); }
            if (TechnicalName == null) { doNothing(); }
            if (MinimumCardinality == null) { doNothing(); }
            if (MaximumCardinality == null) { doNothing(); }
            if (SuggestUseAdditionalWidth == null) { doNothing(); }
            if (SuggestUseAdditionalHeight == null) { doNothing(); }
            if (Fullname == null) { doNothing(); }
        }
        finally
        {
            StopQuietMode();
            // Logging sits in the finally block, so a duration is recorded even when the base load
            // or a getter throws.
            Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), deepLoadStart, this.ToString());
        }
    }

    #endregion

    #region Value properties

    protected WidgetTypeBase()
    {
        // The name string given to each wrapper equals the key used in
        // UpdateObjectFromPersistentValues, the column passed to AddUpdateAssignment and the entry
        // in ColumnNames, so these must stay identical.
        v_AttributeType = new Values.ReferenceByIdValue<AttributeType>(this, "AttributeType", false, false);
        v_Name = new Values.StringValue(this, "Name", false);
        v_TechnicalName = new Values.StringValue(this, "TechnicalName", false);
        v_MinimumCardinality = new Values.IntegerValue(this, "MinimumCardinality", false);
        v_MaximumCardinality = new Values.IntegerValue(this, "MaximumCardinality", false);
        v_SuggestUseAdditionalWidth = new Values.BooleanValue(this, "SuggestUseAdditionalWidth", false);
        v_SuggestUseAdditionalHeight = new Values.BooleanValue(this, "SuggestUseAdditionalHeight", false);
        v_Fullname = new Values.StringValue(this, "Fullname", false);
    }

    public AttributeType AttributeType
    {
        get
        {
            return v_AttributeType._Value;
        }
        set
        {
            // The old and new values are compared first, so assigning an equal reference, or null
            // over null, leaves the wrapper untouched; the other setters assign unconditionally.
            if (!Object.Equals(v_AttributeType._Value, value))
            {
                v_AttributeType._Value = value;
            }
        }
    }
    /// <summary>
    /// The wrapper behind AttributeType; it also exposes Id, which the update parameters use
    /// instead of the referenced object.
    /// </summary>
    public Values.ReferenceByIdValue<AttributeType> v_AttributeType { get; }

    public string Name
    {
        get
        {
            return v_Name._Value;
        }
        set
        {
            v_Name._Value = value;
        }
    }
    public Values.StringValue v_Name { get; }

    public string TechnicalName
    {
        get
        {
            return v_TechnicalName._Value;
        }
        set
        {
            v_TechnicalName._Value = value;
        }
    }
    public Values.StringValue v_TechnicalName { get; }

    public int? MinimumCardinality
    {
        get
        {
            return v_MinimumCardinality._Value;
        }
        set
        {
            v_MinimumCardinality._Value = value;
        }
    }
    public Values.IntegerValue v_MinimumCardinality { get; }

    public int? MaximumCardinality
    {
        get
        {
            return v_MaximumCardinality._Value;
        }
        set
        {
            v_MaximumCardinality._Value = value;
        }
    }
    public Values.IntegerValue v_MaximumCardinality { get; }

    public bool? SuggestUseAdditionalWidth
    {
        get
        {
            return v_SuggestUseAdditionalWidth._Value;
        }
        set
        {
            v_SuggestUseAdditionalWidth._Value = value;
        }
    }
    public Values.BooleanValue v_SuggestUseAdditionalWidth { get; }

    public bool? SuggestUseAdditionalHeight
    {
        get
        {
            return v_SuggestUseAdditionalHeight._Value;
        }
        set
        {
            v_SuggestUseAdditionalHeight._Value = value;
        }
    }
    public Values.BooleanValue v_SuggestUseAdditionalHeight { get; }

    public string Fullname
    {
        get
        {
            return v_Fullname._Value;
        }
        set
        {
            v_Fullname._Value = value;
        }
    }
    public Values.StringValue v_Fullname { get; }

    #endregion

    #region Change tracking, dirty marks

    public override void OnAmended()
    {
        // After the base work, the amendment is passed on to the referenced attribute type when
        // one is set; with no reference only the base runs.
        base.OnAmended();
        this.AttributeType?.OnAmended();
    }

    public override bool IsAmended()
    {
        // Checks stop at the first amended part: the base, then each wrapper in declaration order.
        // The result is false only when none of the nine reports a change.
        if (base.IsAmended()) { return true; }
        if (v_AttributeType.IsAmended()) { return true; }
        if (v_Name.IsAmended()) { return true; }
        if (v_TechnicalName.IsAmended()) { return true; }
        if (v_MinimumCardinality.IsAmended()) { return true; }
        if (v_MaximumCardinality.IsAmended()) { return true; }
        if (v_SuggestUseAdditionalWidth.IsAmended()) { return true; }
        if (v_SuggestUseAdditionalHeight.IsAmended()) { return true; }
        if (v_Fullname.IsAmended()) { return true; }
        return false;
    }

    public override void ReinitValues()
    {
        // The base runs first, then every wrapper; a wrapper added to the constructor and left out
        // of this list would not be reinitialized.
        base.ReinitValues();
        v_AttributeType.Reinit();
        v_Name.Reinit();
        v_TechnicalName.Reinit();
        v_MinimumCardinality.Reinit();
        v_MaximumCardinality.Reinit();
        v_SuggestUseAdditionalWidth.Reinit();
        v_SuggestUseAdditionalHeight.Reinit();
        v_Fullname.Reinit();
    }

    public override void ResetTransientValues()
    {
        // No transient values of its own exist here, so only the base reset runs.
        base.ResetTransientValues();
    }

    #endregion

    #region Save & delete in database

    protected override void WriteSingleValueCompositions()
    {
        // No single-value compositions are declared (CompositionPropertyNames is empty), so the
        // base handles all of them.
        base.WriteSingleValueCompositions();
    }

    protected override void DeleteCompositions()
    {
        // Deletes nothing beyond what the base deletes, matching the empty composition list.
        base.DeleteCompositions();
    }

    #endregion

    #region Read from database

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        // The referenced attribute type is refreshed as well, after the base; a null reference is
        // skipped.
        this.AttributeType?.Refresh();
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        // Each key is optional: a value whose key is missing from the dictionary keeps its current
        // content, so a partial row updates only the columns it carries.
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("AttributeType"))
        {
            // The raw stored value for the reference is handed to the wrapper as is; turning it
            // into an object is left to ReferenceByIdValue.
            v_AttributeType.AssignValueQuietly(value["AttributeType"], "AttributeType");
        }
        if (value.ContainsKey("Name"))
        {
            v_Name.AssignValueQuietly(value["Name"], "Name");
        }
        if (value.ContainsKey("TechnicalName"))
        {
            v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
        }
        if (value.ContainsKey("MinimumCardinality"))
        {
            v_MinimumCardinality.AssignValueQuietly(value["MinimumCardinality"], "MinimumCardinality");
        }
        if (value.ContainsKey("MaximumCardinality"))
        {
            v_MaximumCardinality.AssignValueQuietly(value["MaximumCardinality"], "MaximumCardinality");
        }
        if (value.ContainsKey("SuggestUseAdditionalWidth"))
        {
            v_SuggestUseAdditionalWidth.AssignValueQuietly(value["SuggestUseAdditionalWidth"], "SuggestUseAdditionalWidth");
        }
        if (value.ContainsKey("SuggestUseAdditionalHeight"))
        {
            v_SuggestUseAdditionalHeight.AssignValueQuietly(value["SuggestUseAdditionalHeight"], "SuggestUseAdditionalHeight");
        }
        if (value.ContainsKey("Fullname"))
        {
            v_Fullname.AssignValueQuietly(value["Fullname"], "Fullname");
        }
    }

    #endregion

    #region Update in database

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        // Base assignments come first; the column names appended here must match the parameter
        // names in AddUpdateCommandParameters.
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "AttributeType");
        AddUpdateAssignment(assignments, "Name");
        AddUpdateAssignment(assignments, "TechnicalName");
        AddUpdateAssignment(assignments, "MinimumCardinality");
        AddUpdateAssignment(assignments, "MaximumCardinality");
        AddUpdateAssignment(assignments, "SuggestUseAdditionalWidth");
        AddUpdateAssignment(assignments, "SuggestUseAdditionalHeight");
        AddUpdateAssignment(assignments, "Fullname");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // The reference is written as the wrapper's Id, not as the object itself; every other
        // parameter takes the plain property value.
        AddDbParameter(parameters, "AttributeType", v_AttributeType.Id);
        AddDbParameter(parameters, "Name", Name);
        AddDbParameter(parameters, "TechnicalName", TechnicalName);
        AddDbParameter(parameters, "MinimumCardinality", MinimumCardinality);
        AddDbParameter(parameters, "MaximumCardinality", MaximumCardinality);
        AddDbParameter(parameters, "SuggestUseAdditionalWidth", SuggestUseAdditionalWidth);
        AddDbParameter(parameters, "SuggestUseAdditionalHeight", SuggestUseAdditionalHeight);
        AddDbParameter(parameters, "Fullname", Fullname);
    }

    #endregion

    #region Export to and import from XML

    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        // Quiet mode covers the whole element loop and ExecuteSubsequentTasks, and the finally
        // block ends it even when parsing throws part way through.
        StartQuietMode();
        try
        {
            // Child elements are handled in document order and matched by name; any element not
            // named in the switch is ignored.
            foreach (XmlNode primitive in node.ChildNodes)
            {
                string value = primitive.InnerText;
                // Only the reference element is expected to carry a Loid attribute; for the others
                // this is unused and may be null.
                string referenceLoid = primitive.Attributes?["Loid"]?.Value;

                switch (primitive.Name)
                {
                    case "Loid":
                        // Empty text gives a null Loid; any other text must be a valid GUID or the
                        // constructor throws FormatException, which leaves quiet mode through the
                        // finally block.
                        Loid = !string.IsNullOrEmpty(value) ? (Guid?)new Guid(value) : null;
                        // The database row is updated at the moment the Loid element is read, so
                        // values from elements that come later are not part of this write.
                        UpdateObjectInDatabase();
                        break;

                    case "AttributeType":
                        // With a Loid attribute the reference is looked up by Loid first and, if
                        // nothing is found, by the element text matched against Name. Without a
                        // Loid attribute the reference becomes null even when the element has
                        // text. Guid.Parse throws on a malformed attribute.
                        this.AttributeType = !string.IsNullOrEmpty(referenceLoid)
                            ? (Abstract.Object.ObjectByValue<AttributeType>("Loid", (Guid?)Guid.Parse(referenceLoid)) ?? Abstract.Object.ObjectByValue<AttributeType>("Name", value))
                            : null;
                        break;

                    case "Name":
                        // Text is taken as read, so an empty element sets an empty string rather
                        // than null.
                        Name = value;
                        break;

                    case "TechnicalName":
                        TechnicalName = value;
                        break;

                    case "MinimumCardinality":
                        // Invariant culture keeps parsing independent of the machine's settings:
                        // "12" gives 12, empty text gives null, and text such as "1.5" throws
                        // FormatException.
                        MinimumCardinality = !string.IsNullOrEmpty(value) ? int.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : null;
                        break;

                    case "MaximumCardinality":
                        MaximumCardinality = !string.IsNullOrEmpty(value) ? int.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : null;
                        break;

                    case "SuggestUseAdditionalWidth":
                        // bool.Parse accepts "true" or "false" in any letter case; "1" or "yes"
                        // throws FormatException, while empty text gives null.
                        SuggestUseAdditionalWidth = !string.IsNullOrEmpty(value) ? bool.Parse(value) : null;
                        break;

                    case "SuggestUseAdditionalHeight":
                        SuggestUseAdditionalHeight = !string.IsNullOrEmpty(value) ? bool.Parse(value) : null;
                        break;

                    case "Fullname":
                        Fullname = value;
                        break;
                }
            }
            // Runs once after all elements are applied and while quiet mode is still on.
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void WriteXml(XmlWriter writer)
    {
        // Elements follow the base output in a fixed order, and their names are exactly the cases
        // UpdateFromXml reads back.
        base.WriteXml(writer);

        writer.WriteElement("AttributeType", this.AttributeType);
        writer.WriteElement("Name", Name);
        writer.WriteElement("TechnicalName", TechnicalName);
        writer.WriteElement("MinimumCardinality", MinimumCardinality);
        writer.WriteElement("MaximumCardinality", MaximumCardinality);
        writer.WriteElement("SuggestUseAdditionalWidth", SuggestUseAdditionalWidth);
        writer.WriteElement("SuggestUseAdditionalHeight", SuggestUseAdditionalHeight);
        writer.WriteElement("Fullname", Fullname);
    }

    #endregion

    #region Lightweight data object starting with access permissions

    public de.ixvivia.Charis.Objects.DataObjects.WidgetType ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // The form view is loaded from the model database; when no view exists for the Loid, only
        // the entity fields below are filled.
        var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        // Id, Loid, timestamps and SortKey are always copied; every other value is included only
        // if the view asks for it.
        var dataObject = new de.ixvivia.Charis.Objects.DataObjects.WidgetType
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (formView == null)
        {
            return dataObject;
        }
        // The attribute list of the entity stored under this fixed Loid decides which values are
        // passed on. A missing entity or an empty list both lead to the early return below.
        var attributeTypeList = EntityBase.ObjectByLoid(new Guid("2f8962fb-6078-43de-914e-152aa0716e33"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributeTypeList == null || !attributeTypeList.Any())
        {
            return dataObject;
        }
        // Each value has its own fixed attribute Loid. If no attribute matches, FirstOrDefault
        // hands null to NeedsDataFor. For example, a view that needs only the Name attribute
        // yields an object with the entity fields and Name set, and all other values left as the
        // data object initializes them.
        if (formView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("f208c635-a280-47f5-ab40-bc2716696435")))))
        {
            // The reference is passed on as the target's Loid, or null when no attribute type is
            // set.
            dataObject.AttributeType = AttributeType?.Loid;
        }
        if (formView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("19999f51-64bb-45bc-ba3d-0bc77a326a0e")))))
        {
            dataObject.Name = Name;
        }
        if (formView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("2d0a9261-56f5-462f-a149-be64f7998c1f")))))
        {
            dataObject.TechnicalName = TechnicalName;
        }
        if (formView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("a3b546eb-31c9-4589-965f-6fb6939d3bb9")))))
        {
            dataObject.MinimumCardinality = MinimumCardinality;
        }
        if (formView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("1a3a06c2-c885-444e-a577-90d0870b5664")))))
        {
            dataObject.MaximumCardinality = MaximumCardinality;
        }
        if (formView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("b0d0b1f4-c541-4338-a817-2b615d6e714a")))))
        {
            dataObject.SuggestUseAdditionalWidth = SuggestUseAdditionalWidth;
        }
        if (formView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("456a666e-c0ae-46a1-94df-e02039699615")))))
        {
            dataObject.SuggestUseAdditionalHeight = SuggestUseAdditionalHeight;
        }
        if (formView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("82bcde7a-32d3-453e-8a92-60173af564bd")))))
        {
            dataObject.Fullname = Fullname;
        }
        return dataObject;
    }

    public de.ixvivia.Charis.Objects.DataObjects.WidgetType ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        // Works like the form view variant but asks a table view; the fixed Loids and the order of
        // checks are the same, so changes need to go into both methods.
        var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new de.ixvivia.Charis.Objects.DataObjects.WidgetType
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (tableView == null)
        {
            return dataObject;
        }
        // The same fixed entity Loid as in the form view variant; without attributes only the
        // entity fields are returned.
        var attributeTypeList = EntityBase.ObjectByLoid(new Guid("2f8962fb-6078-43de-914e-152aa0716e33"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributeTypeList == null || !attributeTypeList.Any())
        {
            return dataObject;
        }
        if (tableView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("f208c635-a280-47f5-ab40-bc2716696435")))))
        {
            dataObject.AttributeType = AttributeType?.Loid;
        }
        if (tableView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("19999f51-64bb-45bc-ba3d-0bc77a326a0e")))))
        {
            dataObject.Name = Name;
        }
        if (tableView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("2d0a9261-56f5-462f-a149-be64f7998c1f")))))
        {
            dataObject.TechnicalName = TechnicalName;
        }
        if (tableView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("a3b546eb-31c9-4589-965f-6fb6939d3bb9")))))
        {
            dataObject.MinimumCardinality = MinimumCardinality;
        }
        if (tableView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("1a3a06c2-c885-444e-a577-90d0870b5664")))))
        {
            dataObject.MaximumCardinality = MaximumCardinality;
        }
        if (tableView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("b0d0b1f4-c541-4338-a817-2b615d6e714a")))))
        {
            dataObject.SuggestUseAdditionalWidth = SuggestUseAdditionalWidth;
        }
        if (tableView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("456a666e-c0ae-46a1-94df-e02039699615")))))
        {
            dataObject.SuggestUseAdditionalHeight = SuggestUseAdditionalHeight;
        }
        if (tableView.NeedsDataFor(attributeTypeList.FirstOrDefault(x => Equals(x.Loid, new Guid("82bcde7a-32d3-453e-8a92-60173af564bd")))))
        {
            dataObject.Fullname = Fullname;
        }
        return dataObject;
    }

    #endregion

    #region Lightweight data object

    public de.ixvivia.Charis.Objects.DataObjects.WidgetType ToLightWeightDataObject()
    {
        // Carries the entity fields plus Fullname, which is the IdentifyingAttributeName, and
        // leaves all other values unset.
        return new de.ixvivia.Charis.Objects.DataObjects.WidgetType
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Fullname = Fullname,
        };
    }

    #endregion

    #region As data objects

    public de.ixvivia.Charis.Objects.DataObjects.WidgetType ToDataObject()
    {
        // Copies every value; the reference becomes the target's Loid, so a caller never receives
        // the AttributeType object itself.
        var dataObject = new de.ixvivia.Charis.Objects.DataObjects.WidgetType
        {
            // Entity
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            AttributeType = this.AttributeType?.Loid,
            Name = Name,
            TechnicalName = TechnicalName,
            MinimumCardinality = MinimumCardinality,
            MaximumCardinality = MaximumCardinality,
            SuggestUseAdditionalWidth = SuggestUseAdditionalWidth,
            SuggestUseAdditionalHeight = SuggestUseAdditionalHeight,
            Fullname = Fullname,
        };
        return dataObject;
    }

    public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.WidgetType from)
    {
        // Batch mode brackets all assignments, and the finally block ends it even when a lookup or
        // setter throws. A null argument throws NullReferenceException at the first read.
        StartBatchMode();
        try
        {
            // Entity
            Loid                        = from.Loid                                     ?? Loid;
            CreatedOn                   = from.CreatedOn                                ?? CreatedOn;
            UpdatedOn                   = from.UpdatedOn                                ?? UpdatedOn;
            // WidgetType
            this.AttributeType          = Abstract.Object.ObjectByLoid<AttributeType>(from.AttributeType);
            // Unlike the entity fields, these overwrite even with null, so a data object with Name
            // null clears Name.
            Name                        = from.Name;
            TechnicalName               = from.TechnicalName;
            MinimumCardinality          = from.MinimumCardinality;
            MaximumCardinality          = from.MaximumCardinality;
            SuggestUseAdditionalWidth   = from.SuggestUseAdditionalWidth;
            SuggestUseAdditionalHeight  = from.SuggestUseAdditionalHeight;
            Fullname                    = from.Fullname;
        }
        finally
        {
            StopBatchMode();
        }
    }

    #endregion

    #region JSON import and export

    public static de.ixvivia.Charis.Objects.DataObjects.WidgetType Deserialize(string json)
    {
        // Null and empty input return null without parsing or logging.
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        try
        {
            // The document is disposed when the method returns, after all values have been read
            // out of it.
            using var document = System.Text.Json.JsonDocument.Parse(json);
            var root = document.RootElement;
            return new de.ixvivia.Charis.Objects.DataObjects.WidgetType
            {
                // Entity
                Loid                       = root.GetGuidValue      ("Loid"),
                CreatedOn                  = root.GetInstantValue   ("CreatedOn"),
                UpdatedOn                  = root.GetInstantValue   ("UpdatedOn"),
                SortKey                    = root.GetIntegerValue   ("SortKey"),
                // WidgetType
                AttributeType              = root.GetGuidValue      ("AttributeTypeLoid"),
                Name                       = root.GetStringValue    ("Name"),
                TechnicalName              = root.GetStringValue    ("TechnicalName"),
                MinimumCardinality         = root.GetIntegerValue   ("MinimumCardinality"),
                MaximumCardinality         = root.GetIntegerValue   ("MaximumCardinality"),
                SuggestUseAdditionalWidth  = root.GetBooleanValue   ("SuggestUseAdditionalWidth"),
                SuggestUseAdditionalHeight = root.GetBooleanValue   ("SuggestUseAdditionalHeight"),
                Fullname                   = root.GetStringValue    ("Fullname"),
            };
        }
        catch (Exception error)
        {
            // Any parse or read failure is logged together with the full input text and turned
            // into a null result, so callers must handle null for both empty and broken input.
            Tracing.Log.Error(error, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            return null;
        }
    }

    #endregion

    #region Global object access

    /// <summary>
    /// Each property runs a new ObjectByLoid lookup in the model database on every read, with a
    /// fixed Loid per property.
    /// </summary>
    public static WidgetType StringForString            => WidgetType.ObjectByLoid(new Guid("7bab82b3-4617-471d-bc19-ff34375aec7f"), DatabaseSettings.ModelDatabase);
    public static WidgetType IntegerForIntegralNumber   => WidgetType.ObjectByLoid(new Guid("f4f6f927-aad6-4ff9-8e07-e25ad409d3d1"), DatabaseSettings.ModelDatabase);
    public static WidgetType RealForRealNumber          => WidgetType.ObjectByLoid(new Guid("b17f65c8-baf8-45ad-af6c-eb9b7f2751a7"), DatabaseSettings.ModelDatabase);
    public static WidgetType BooleanForBoolean          => WidgetType.ObjectByLoid(new Guid("8a258ada-828c-4975-a406-19740a6beeed"), DatabaseSettings.ModelDatabase);
    public static WidgetType InstantForInstant          => WidgetType.ObjectByLoid(new Guid("4abaecdb-117e-47f2-b697-3d581dc65bc6"), DatabaseSettings.ModelDatabase);
    public static WidgetType DateForDate                => WidgetType.ObjectByLoid(new Guid("c7df3f9c-51d1-4911-ba9f-e67b59bb528f"), DatabaseSettings.ModelDatabase);
    public static WidgetType TimeForTime                => WidgetType.ObjectByLoid(new Guid("7eb5bc15-1597-407b-b959-f506c86600fd"), DatabaseSettings.ModelDatabase);
    public static WidgetType GUIDForGUID                => WidgetType.ObjectByLoid(new Guid("fe4529dd-acf9-44d1-8b30-4290ae04992d"), DatabaseSettings.ModelDatabase);
    public static WidgetType KeyboardShortcutForKeyboardShortcut
                                                        => WidgetType.ObjectByLoid(new Guid("c94ccbbb-9a92-4707-a63d-746f8020e635"), DatabaseSettings.ModelDatabase);
    public static WidgetType ReferenceForReferenceByID  => WidgetType.ObjectByLoid(new Guid("bf7278a3-6302-42ed-add7-271b7b9e9735"), DatabaseSettings.ModelDatabase);
    public static WidgetType ReferencesForReferenceByID => WidgetType.ObjectByLoid(new Guid("135cf1de-94e5-40d2-b719-3efcbe0a85f7"), DatabaseSettings.ModelDatabase);
    public static WidgetType URLForURL                  => WidgetType.ObjectByLoid(new Guid("d8396c49-de3c-4c35-aa52-15ae3aff42da"), DatabaseSettings.ModelDatabase);
    public static WidgetType EmailAddressForEmailAddress
                                                        => WidgetType.ObjectByLoid(new Guid("d95eebf9-48db-4cb8-884e-918be4192416"), DatabaseSettings.ModelDatabase);
    public static WidgetType PhoneNumberForPhoneNumber  => WidgetType.ObjectByLoid(new Guid("4e0fa769-7d4f-4818-bf5a-95344e1f8499"), DatabaseSettings.ModelDatabase);
    public static WidgetType FileForFile                => WidgetType.ObjectByLoid(new Guid("a03b19d5-52ae-4a42-8aa2-14abed8b1429"), DatabaseSettings.ModelDatabase);
    public static WidgetType ImageFileForFile           => WidgetType.ObjectByLoid(new Guid("ac894262-efd6-49d6-bf5c-bf6128552a75"), DatabaseSettings.ModelDatabase);
    public static WidgetType EmbeddedFormViewForReferenceByID
                                                        => WidgetType.ObjectByLoid(new Guid("31536871-4916-41a7-a253-1c19a778c849"), DatabaseSettings.ModelDatabase);
    public static WidgetType BytesForBytes              => WidgetType.ObjectByLoid(new Guid("99d45d99-cfc8-4f45-9f8a-6edceac54f09"), DatabaseSettings.ModelDatabase);
    public static WidgetType CheckboxGroupForReferenceByID
                                                        => WidgetType.ObjectByLoid(new Guid("ba2afd8d-8e9b-433b-a0c5-b88264a71e97"), DatabaseSettings.ModelDatabase);
    public static WidgetType StringForMemo              => WidgetType.ObjectByLoid(new Guid("5cf8e6a0-d534-46de-83cd-3ad01e7880c5"), DatabaseSettings.ModelDatabase);
    public static WidgetType DateForInstant             => WidgetType.ObjectByLoid(new Guid("5abf0518-7de0-4918-826f-5f2784a1e520"), DatabaseSettings.ModelDatabase);
    public static WidgetType LabelForString             => WidgetType.ObjectByLoid(new Guid("5016bc03-7837-4406-abf4-dbde7cfdf336"), DatabaseSettings.ModelDatabase);
    public static WidgetType TrafficLightForIntegralNumber
                                                        => WidgetType.ObjectByLoid(new Guid("84e896e8-bc0c-4352-b73c-73b611f64b82"), DatabaseSettings.ModelDatabase);
    public static WidgetType ImageFileToolbarForFile    => WidgetType.ObjectByLoid(new Guid("1682ba5e-fa52-42e8-b63e-14cdc67c0fd2"), DatabaseSettings.ModelDatabase);
    public static WidgetType ReferenceForReferenceByLOID=> WidgetType.ObjectByLoid(new Guid("a46d42de-a996-408b-b119-5f4d905e6f04"), DatabaseSettings.ModelDatabase);
    public static WidgetType ReferencesForReferenceByLOID
                                                        => WidgetType.ObjectByLoid(new Guid("aec1c88e-3ca8-470f-8f4d-c247f7f9eead"), DatabaseSettings.ModelDatabase);
    public static WidgetType EmbeddedFormViewForReferenceByLOID
                                                        => WidgetType.ObjectByLoid(new Guid("c80d0c5c-06a3-4903-92ae-68980f979bb6"), DatabaseSettings.ModelDatabase);
    public static WidgetType CheckboxGroupForReferenceByLOID
                                                        => WidgetType.ObjectByLoid(new Guid("ce30a5a0-af30-4359-ab76-cca24ebf3428"), DatabaseSettings.ModelDatabase);
    public static WidgetType YesNoForBoolean            => WidgetType.ObjectByLoid(new Guid("78ce4d22-40f3-4fe1-b460-921db48939e8"), DatabaseSettings.ModelDatabase);
    public static WidgetType GeographyMapForGeography   => WidgetType.ObjectByLoid(new Guid("577ba907-614b-4271-9788-b7aa093b50ef"), DatabaseSettings.ModelDatabase);
    public static WidgetType GeographiesMapForReferenceByID
                                                        => WidgetType.ObjectByLoid(new Guid("54572809-dcc1-409b-b525-32b938facf82"), DatabaseSettings.ModelDatabase);
    public static WidgetType MapForReferenceByLOID      => WidgetType.ObjectByLoid(new Guid("d43de1d2-4859-426b-b72a-c6613dd12b4f"), DatabaseSettings.ModelDatabase);
    public static WidgetType GeographiesMapForGeography => WidgetType.ObjectByLoid(new Guid("d9e04e2b-5f58-4180-aeb4-ba984fccfefc"), DatabaseSettings.ModelDatabase);
    public static WidgetType ImageURLForURL             => WidgetType.ObjectByLoid(new Guid("c6c135d9-c6c8-4702-be43-55231a79be36"), DatabaseSettings.ModelDatabase);
    public static WidgetType QRCodeForString            => WidgetType.ObjectByLoid(new Guid("be66aede-30ae-436d-bdc1-2a3ec49bd462"), DatabaseSettings.ModelDatabase);

    #endregion

    #region Type information

    public override string EntityName => "widget type";

    public override string EntityTechnicalName => "WidgetType";

    /// <summary>
    /// Marks records of this type as model data rather than application data.
    /// </summary>
    public override bool IsModelData => true;

    #endregion

    #region Database mapping

    public readonly static string TableName = "WidgetType";
    /// <summary>
    /// Thirteen columns, in the order used by GetColumnNamesAsString; AllColumnNames holds the same
    /// list.
    /// </summary>
    public readonly static string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "AttributeType", "Name", "TechnicalName", "MinimumCardinality", "MaximumCardinality", "SuggestUseAdditionalWidth", "SuggestUseAdditionalHeight", "Fullname" };
    public readonly static string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "AttributeType", "Name", "TechnicalName", "MinimumCardinality", "MaximumCardinality", "SuggestUseAdditionalWidth", "SuggestUseAdditionalHeight", "Fullname" };
    /// <summary>
    /// Empty, which matches the overrides above that only call the base for compositions.
    /// </summary>
    public readonly static string[] CompositionPropertyNames = { };
    /// <summary>
    /// Names the value that ToLightWeightDataObject copies next to the entity fields.
    /// </summary>
    public readonly static string IdentifyingAttributeName = "Fullname";

    public static string GetColumnNamesAsString(string prefix)
    {
        // Each name gets the prefix and brackets, so prefix "x" turns Id into x.[Id]; the items
        // are then joined by ToCommaSeparatedString.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    #endregion

    #region Creating and loading

    public static WidgetType NewObject() => NewObject<WidgetType>();

    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // A target that is null or not an Abstract.Object gives a null Id, and that null is the
        // value filtered on.
        int? inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
        // With no attribute name all objects are loaded; otherwise only those whose column equals
        // the target's Id. The int? type of that Id chooses the int? overload of ObjectsByValue.
        return (string.IsNullOrEmpty(inverseAttributeName) ? WidgetType.AllObjects() : WidgetType.ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
          .Where(x => x.Id != null)
          .ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id ?? default);
    }

    public static IList<WidgetType> AllObjects(DatabaseSettings settings = null) => AllObjects<WidgetType>(settings);

    public static IList<WidgetType> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most ten rows ordered by UpdatedOn and then Id, which lets callers page
        // forward with knownUpTo and knownUpToId. The joins and conditions are placed into the SQL
        // text verbatim after "1=1", so a condition must start with its own connective, for
        // example "and x.Name = ...".
        string sql =
$@"select top 10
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
    x.Id asc";
        return ObjectsUsingSql<WidgetType>(sql);
    }

    public static WidgetType ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<WidgetType>(id, settings);

    public static WidgetType ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<WidgetType>(loid, settings);

    public static WidgetType OwnObject() => OwnObject<WidgetType>();

    #endregion

    #region Special loading

    /// <summary>
    /// The overload is picked by the static type of the value; a bare null literal fits several
    /// overloads and does not compile without a cast.
    /// </summary>
    public static IList<WidgetType> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<WidgetType>(columnName, value);

    public static IList<WidgetType> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<WidgetType>(columnName, value);

    public static IList<WidgetType> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<WidgetType>(columnName, value);

    public static IList<WidgetType> ObjectsByValue(string columnName, int? value) => ObjectsByValue<WidgetType>(columnName, value);

    public static IList<WidgetType> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<WidgetType>(columnName, value);

    public static IList<WidgetType> ObjectsByValue(string columnName, string value) => ObjectsByValue<WidgetType>(columnName, value);

    public static IList<WidgetType> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<WidgetType>(sql, settings);

    #endregion

    #region Internals

    /// <summary>
    /// Any value that is not a string reaches the LIKE condition as null.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(WidgetType), new LikeCondition(columnName, value as string));

    /// <summary>
    /// Builds an equality condition on one column; the generic builder it passes to produces the
    /// actual statement text.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(WidgetType), new EqualCondition(new EqualColumn(columnName), value));

    public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(WidgetType), condition);

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(WidgetType), condition, orderByColumns);

    /// <summary>
    /// A single order column is wrapped into a one-element array, and a null order column stays
    /// null instead of becoming an array holding null.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(WidgetType), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(WidgetType), condition, orderByColumns);

    /// <summary>
    /// Passes the given table name on to the generic builder, together with the condition and the
    /// list of order columns.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(WidgetType), condition, orderByColumns, tableNameInSql);

    #endregion
}
