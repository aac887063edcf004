/*
 * Base class for the model entity that manages horizontal alignments. It keeps a persisted Owner
 * reference, a transient selected alignment and a lazily cached list of every HorizontalAlignment
 * object. Command methods open, create, delete and reorder alignments through an
 * IObjectAdministration, and keep the selection in step with the form being shown. Only Owner
 * travels through the database columns: rows are read into it, and update statements and
 * parameters are built from it. The remaining members convert the object to and from XML, full or
 * view-filtered data objects and JSON, and static helpers pass this type and table name to the
 * generic Abstract.Object queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;

namespace de.ixvivia.Charis.Objects.Objects;


public abstract class AdministrationOfHorizontalAlignmentsBase : de.ixvivia.Charis.Objects.Abstract.Object
{


    public override string DbTableName { get => "AdministrationOfHorizontalAlignments"; }

    // Creates and returns new object instances for the given attribute name.
    // If the attribute cannot be found or does not support createable objects, returns null.
    public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
    {
        // The match is exact and case-sensitive, and HorizontalAlignments is the only attribute
        // with addable objects; any other name, including null, falls through to null.
        switch (attributeName)
        {
            case "HorizontalAlignments":
                return NewObject<HorizontalAlignment>();
        }
        return null;
    }

    #region Commands

    public virtual String OpenHorizontalAlignment(IObjectAdministration admin, HorizontalAlignment targetObject)
    {
        // The ObjectList ties the shown object to this object's collection and selection
        // attributes, so the form can navigate the list and move the selection. Returning null
        // means the command has no message, unlike DeleteHorizontalAlignment.
        admin.ShowObject(targetObject, FormViews.HorizontalAlignment.HorizontalAlignment_, new ObjectList<HorizontalAlignment>(admin, this, Attributes.AdministrationOfHorizontalAlignments.HorizontalAlignments, Attributes.AdministrationOfHorizontalAlignments.SelectedHorizontalAlignment, FormViews.HorizontalAlignment.HorizontalAlignment_), null);
        return null;
    }

    public virtual String CreateHorizontalAlignment(IObjectAdministration admin)
    {
        var newObject = NewObject<HorizontalAlignment>();
        // The selection is set before the form opens, so the ObjectList built below already points
        // at the new object.
        SelectedHorizontalAlignment = newObject;
        admin.ShowObject(newObject, FormViews.HorizontalAlignment.HorizontalAlignment_, new ObjectList<HorizontalAlignment>(admin, this, Attributes.AdministrationOfHorizontalAlignments.HorizontalAlignments, Attributes.AdministrationOfHorizontalAlignments.SelectedHorizontalAlignment, FormViews.HorizontalAlignment.HorizontalAlignment_), null);
        return null;
    }

    public virtual String DeleteHorizontalAlignment(IObjectAdministration admin, HorizontalAlignment targetObject)
    {
        // A null target skips the deletion, but the same message is returned either way.
        targetObject?.DeleteInDatabase();
        return "Please use data migration tasks in order to delete model data in target databases.";
    }

    public virtual String MoveUpHorizontalAlignment(IObjectAdministration admin, HorizontalAlignment targetObject)
    {
        // Reordering works on the cached list, which the first access loads from every
        // HorizontalAlignment in DbSettings.
        HorizontalAlignments?.MoveUp(targetObject);
        return null;
    }

    public virtual String MoveDownHorizontalAlignment(IObjectAdministration admin, HorizontalAlignment targetObject)
    {
        HorizontalAlignments?.MoveDown(targetObject);
        return null;
    }

    #endregion

    public int GetCompositionObjectsCount()
    {
        return 1;
    }

    public virtual void DeepCopyFrom(AdministrationOfHorizontalAlignments source, ProgressObserver progressObserver = null)
    {
        // The progress message uses the source's text, or null when no source is given.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        // Quiet mode is stopped in finally, so an exception while copying leaves the object out of
        // quiet mode.
        StartQuietMode();
        try
        {
            Owner = source?.Owner;
            // The copy shares the source's referenced objects rather than cloning them;
            // HorizontalAlignments is not copied, and the copy rebuilds its own list on first
            // access.
            SelectedHorizontalAlignment = source?.SelectedHorizontalAlignment;
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void DeepLoad()
    {
        var start = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Each check only reads a property through its getter; both branches do nothing.
            if (!Id.HasValue) doNothing();
            if (!Loid.HasValue) doNothing();
            if (!CreatedOn.HasValue) doNothing();
            if (!UpdatedOn.HasValue) doNothing();
            if (!SortKey.HasValue) doNothing();
            if (Owner == null) doNothing();
            if (SelectedHorizontalAlignment == null) doNothing();
        }
        finally
        {
            StopQuietMode();
            // The duration is logged in finally, so a failing load still records how long it ran.
            var method = MethodBase.GetCurrentMethod();
            if (method != null)
                Log.LogDuration(method, start, ToString(), null);
        }
    }

    protected AdministrationOfHorizontalAlignmentsBase()
    {
        // Both references use the same value type and differ only in the last flag.
        v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
        v_SelectedHorizontalAlignment = new ReferenceByIdValue<HorizontalAlignment>(this, "SelectedHorizontalAlignment", false, true);
    }

    #region Model properties

    public User Owner
    {
        get
        {
            return v_Owner._Value;
        }
        set
        {
            // Assigning an equal value, for example the same User again, leaves v_Owner untouched.
            if (!Equals(v_Owner._Value, value))
            {
                v_Owner._Value = value;
            }
        }
    }
    public ReferenceByIdValue<User> v_Owner { get; }



    /// <summary>
    /// Null means not yet loaded; RefreshDynamicValues sets it back to null so the next read
    /// queries again.
    /// </summary>
    protected IList<HorizontalAlignment> horizontalAlignments = null;
    /// <summary>
    /// The list holds all HorizontalAlignment objects from this object's DbSettings, not only ones
    /// linked to it, and is loaded once and then cached.
    /// </summary>
    public IList<HorizontalAlignment> HorizontalAlignments { get => horizontalAlignments ?? (horizontalAlignments = HorizontalAlignmentBase.AllObjects(settings: DbSettings)); }


    public HorizontalAlignment SelectedHorizontalAlignment
    {
        get
        {
            return v_SelectedHorizontalAlignment._Value;
        }
        set
        {
            // Same rule as Owner: only a differing value reaches v_SelectedHorizontalAlignment.
            if (!Equals(v_SelectedHorizontalAlignment._Value, value))
            {
                v_SelectedHorizontalAlignment._Value = value;
            }
        }
    }
    public ReferenceByIdValue<HorizontalAlignment> v_SelectedHorizontalAlignment { get; }

    #endregion

    #region Persistence methods

    public override void OnAmended()
    {
        base.OnAmended();
    }

    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;
        // The selection is not checked here; it has no column and is cleared by
        // ResetTransientValues, so changing it never marks the object amended.
        if (v_Owner.IsAmended()) return true;
        return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Owner.Reinit();
        v_SelectedHorizontalAlignment.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
        // The selection is session state and is dropped on reset, while Owner is kept.
        SelectedHorizontalAlignment = null;
    }

    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }

    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
    }

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        // Drops the cached list so that alignments added or removed elsewhere show up on the next
        // read.
        horizontalAlignments = null;
    }
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);

        // Only Owner is read from a row; a dictionary without that key leaves the current Owner as
        // it is.
        if (value.ContainsKey("Owner"))
            v_Owner.AssignValueQuietly(value["Owner"], "Owner");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        // The assignment and the parameter added in AddUpdateCommandParameters both use the name
        // "Owner", so they must stay in step with ColumnNames.
        AddUpdateAssignment(assignments, "Owner");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // The parameter carries the referenced user's Id, not the object itself.
        AddDbParameter(parameters, "Owner", v_Owner.Id);
    }


    /// <summary>
    /// Update attributes of the given object instance from the attributes
    /// defined in the XML node.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            // Child elements with unknown names are skipped, and for repeated elements the last
            // one wins.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var text = childNode.InnerText;
                var loidString = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Loid":
                        // An empty Loid element clears the Loid; a malformed one makes the Guid
                        // constructor throw.
                        Loid = string.IsNullOrEmpty(text) ? null : new Guid(text);
                        // The object is written to the database right after its Loid changes,
                        // before the remaining child elements are read.
                        UpdateObjectInDatabase();
                        break;
                    case "Owner":
                        // Without a Loid attribute Owner becomes null and the text is ignored;
                        // with one, the Loid is looked up first and the Fullname text is used only
                        // if no user matches, e.g. an unknown Loid with text "Jane Doe" falls back
                        // to a Fullname match.
                        Owner = string.IsNullOrEmpty(loidString) ? null : ObjectByValue<User>("Loid", (Guid?)Guid.Parse(loidString))
                            ?? ObjectByValue<User>("Fullname", text);
                        break;
                    case "SelectedHorizontalAlignment":
                        // Same pattern as Owner, with Name as the fallback column.
                        SelectedHorizontalAlignment = string.IsNullOrEmpty(loidString) ? null : ObjectByValue<HorizontalAlignment>("Loid", (Guid?)Guid.Parse(loidString))
                            ?? ObjectByValue<HorizontalAlignment>("Name", text);
                        break;
                }
            }
            // Runs with quiet mode still on, since StopQuietMode only happens in finally.
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }


    /// <summary>
    /// Write the XML elements for the given object instance.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("Owner", Owner);
        // The list is written as an array of base objects; reading it triggers the full load of
        // all alignments if it is not cached yet.
        writer.WriteElement("HorizontalAlignments", HorizontalAlignments?.Select(x => (Abstract.Object)x)?.ToArray());
        writer.WriteElement("SelectedHorizontalAlignment", SelectedHorizontalAlignment);
    }

    public DataObjects.AdministrationOfHorizontalAlignments ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // Identity fields are filled in every case; the referenced values are added only when the
        // view asks for them.
        var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new DataObjects.AdministrationOfHorizontalAlignments()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        // An unknown form view or an entity without attributes returns only the identity fields.
        if (formView is null) return dataObject;
        var entityView = EntityBase.ObjectByLoid(new Guid("80473021-733f-4471-92ce-d9609afb357d"), DatabaseSettings.ModelDatabase);
        var attributes = entityView?.Attributes;
        if (attributes is null || attributes.Count() < 1) return dataObject;
        // Each fixed Loid selects one attribute of the entity, and its property is copied only
        // when the form view needs data for it.
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("501fe0b7-534e-46c3-bb4a-9f698cd4d1fe")))))
            dataObject.Owner = Owner?.Loid;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b5b310eb-ddea-403e-a5a7-2ffba32cca32")))))
            dataObject.HorizontalAlignments = HorizontalAlignments?.Where(x => x.Loid.HasValue)?.Select(x => x.Loid.Value)?.ToList();
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("39664b4d-7d2f-4e4d-864c-952033daef73")))))
            dataObject.SelectedHorizontalAlignment = SelectedHorizontalAlignment?.Loid;
        return dataObject;
    }

    /// <summary>
    /// Works like ToLightWeightDataObjectForFormView, with a table view deciding which attributes
    /// are filled.
    /// </summary>
    public DataObjects.AdministrationOfHorizontalAlignments ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new DataObjects.AdministrationOfHorizontalAlignments()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        if (tableView is null) return dataObject;
        var entityView = EntityBase.ObjectByLoid(new Guid("80473021-733f-4471-92ce-d9609afb357d"), DatabaseSettings.ModelDatabase);
        var attributes = entityView?.Attributes;
        if (attributes is null || attributes.Count() < 1) return dataObject;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("501fe0b7-534e-46c3-bb4a-9f698cd4d1fe")))))
            dataObject.Owner = Owner?.Loid;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b5b310eb-ddea-403e-a5a7-2ffba32cca32")))))
            dataObject.HorizontalAlignments = HorizontalAlignments?.Where(x => x.Loid.HasValue)?.Select(x => x.Loid.Value)?.ToList();
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("39664b4d-7d2f-4e4d-864c-952033daef73")))))
            dataObject.SelectedHorizontalAlignment = SelectedHorizontalAlignment?.Loid;
        return dataObject;
    }

    public DataObjects.AdministrationOfHorizontalAlignments ToLightWeightDataObject()
    {
        // Holds identity fields only, with no references and no list.
        return new DataObjects.AdministrationOfHorizontalAlignments()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
    }

    public DataObjects.AdministrationOfHorizontalAlignments ToDataObject()
    {
        var dataObject = new DataObjects.AdministrationOfHorizontalAlignments()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        // References are stored as Loids, and a missing reference becomes null.
        dataObject.Owner = Owner?.Loid;
        // Unlike the view-based variants, this always loads and exports the full alignment list.
        dataObject.HorizontalAlignments = HorizontalAlignments?.Where(x => x.Loid.HasValue)?.Select(x => x.Loid.Value)?.ToList();
        dataObject.SelectedHorizontalAlignment = SelectedHorizontalAlignment?.Loid;
        return dataObject;
    }

    public void UpdateFromDataObject(DataObjects.AdministrationOfHorizontalAlignments from)
    {
        // Batch mode is stopped in finally so that a failed lookup doesn't leave it on.
        StartBatchMode();
        try
        {
            // Null identity fields in the source keep the current values instead of erasing them.
            Loid = from.Loid ?? this.Loid;
            CreatedOn = from.CreatedOn ?? this.CreatedOn;
            UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;


            // Unlike the identity fields, the references are replaced even when the source leaves
            // them null.
            Owner = ObjectByLoid<User>(from.Owner);

            SelectedHorizontalAlignment = ObjectByLoid<HorizontalAlignment>(from.SelectedHorizontalAlignment);

        }
        finally
        {
            StopBatchMode();
        }
    }


    /// <summary>
    /// Empty input and any parse or conversion error both give null; errors are logged along with
    /// the raw JSON.
    /// </summary>
    public static new DataObjects.AdministrationOfHorizontalAlignments Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json))
            return null;
        try
        {
            using var document = JsonDocument.Parse(json);
            var jsonObject = document.RootElement;
            // The reference keys carry a Loid suffix ("OwnerLoid"), unlike the property names; Id
            // and the alignment list are not read.
            var dataObject = new DataObjects.AdministrationOfHorizontalAlignments
            {
                Loid = jsonObject.GetGuidValue("Loid"),
                CreatedOn = jsonObject.GetInstantValue("CreatedOn"),
                UpdatedOn = jsonObject.GetInstantValue("UpdatedOn"),
                SortKey = jsonObject.GetIntegerValue("SortKey"),
                Owner = jsonObject.GetGuidValue("OwnerLoid"),
                SelectedHorizontalAlignment = jsonObject.GetGuidValue("SelectedHorizontalAlignmentLoid"),
            };
            return dataObject;
        }
        catch (Exception ex)
        {
            Log.Error(ex, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }

    #endregion

    public override string EntityName { get => "administration of horizontal alignments"; }

    public override string EntityTechnicalName { get => "AdministrationOfHorizontalAlignments"; }

    public override bool IsModelData { get => true; }

    #region static methods

    public static string GetColumnNamesAsString(string prefix)
    {
        // With prefix "x" each column becomes "x.[Id]", "x.[Loid]" and so on, joined into one
        // comma-separated string.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static AdministrationOfHorizontalAlignments NewObject()
    {
        return NewObject<AdministrationOfHorizontalAlignments>();
    }

    /// <summary>
    /// Returns a dictionary with a unique string key and the Id as integer for each instance.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // A target that is not an Abstract.Object gives a null Id to match against.
        var targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
        // Without an inverse attribute name every object is used; objects without an Id are left
        // out, and each key adds the technical Id to the display text so equal texts still give
        // separate keys.
        return (string.IsNullOrEmpty(inverseAttributeName)
            ? AllObjects()
            : ObjectsByValue<AdministrationOfHorizontalAlignments>(inverseAttributeName, targetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    /// <summary>
    /// Returns a list with all instances of the class.
    /// </summary>
    public static new IList<AdministrationOfHorizontalAlignments> AllObjects(DatabaseSettings settings = null)
    {
        return Abstract.Object.AllObjects<AdministrationOfHorizontalAlignments>(settings);
    }

    public static IList<AdministrationOfHorizontalAlignments> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most 10 rows ordered by UpdatedOn and then Id; the extra joins and conditions
        // are pasted into the SQL as given, and the known-up-to condition lets the caller continue
        // after the last row seen.
        return ObjectsUsingSql($"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");
    }

    public static AdministrationOfHorizontalAlignments ObjectById(int? id, DatabaseSettings settings = null)
    {
        return Abstract.Object.ObjectById<AdministrationOfHorizontalAlignments>(id, settings);
    }

    public static AdministrationOfHorizontalAlignments ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return Abstract.Object.ObjectByLoid<AdministrationOfHorizontalAlignments>(loid, settings);
    }

    public static AdministrationOfHorizontalAlignments OwnObject()
    {
        return Abstract.Object.OwnObject<AdministrationOfHorizontalAlignments>();
    }

    public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, bool? value)
    {
        return Abstract.Object.ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value);
    }

    public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, Guid? value)
    {
        return Abstract.Object.ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value);
    }

    public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, DateTime? value)
    {
        return Abstract.Object.ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value);
    }

    public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, int? value)
    {
        return Abstract.Object.ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value);
    }

    public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, decimal? value)
    {
        return Abstract.Object.ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value);
    }

    public static IList<AdministrationOfHorizontalAlignments> ObjectsByValue(string columnName, string value)
    {
        return Abstract.Object.ObjectsByValue<AdministrationOfHorizontalAlignments>(columnName, value);
    }

    /// <summary>
    /// Returns a list of all objects of this class found in the database
    /// for the given SQL string.
    /// </summary>
    public static IList<AdministrationOfHorizontalAlignments> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return Abstract.Object.ObjectsUsingSql<AdministrationOfHorizontalAlignments>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // A non-string value becomes null through the as-cast before the LIKE condition is built.
        return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), new SqlHelper.LikeCondition(columnName, value as string), false);
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value), false);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
    {
        return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, (SqlHelper.OrderByColumn)null, false);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, orderByColumns, null, false);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
    {
        // A single order column is wrapped in an array, and null stays null.
        return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, orderByColumns == null ? null : new[] {orderByColumns}, name, false);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, orderByColumns, null, false);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(AdministrationOfHorizontalAlignments), condition, orderByColumns, tableNameInSql, false);
    }

    public static readonly string TableName = "AdministrationOfHorizontalAlignments";


    /// <summary>
    /// Only Owner is listed besides the identity columns, so the selection and the alignment list
    /// never reach the table.
    /// </summary>
    public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };

    public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };

    public static readonly string[] CompositionPropertyNames = new string[0];

    /// <summary>
    /// An empty name here means no attribute is set as identifying.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "";

    #endregion static methods
}
