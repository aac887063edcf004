using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using System.Linq;
using System;
using de.ixvivia.Charis.Conf.Tracing;
using static de.ixvivia.Charis.Objects.Abstract.Object;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract class AdministrationOfSortingDirectionsBase : Abstract.Object
{
    #region Attributes
    #region AllObjects-Backed

    protected IList<SortingDirection> sortingDirections = null;

    #endregion

    #endregion

    #region Actions

    public override string DbTableName
    {
        get { return "AdministrationOfSortingDirections"; }
    }

    /// <summary>
    /// Only the exact, case-sensitive name "SortingDirections" yields a new object. Any other name
    /// returns null.
    /// </summary>
    public override Abstract.Object? AddObjectFor(string attributeName)
    {
        if (attributeName == "SortingDirections")
        {
            return NewObject<SortingDirection>();
        }
        else return null;
    }

    public virtual string? OpenSortingDirectionFromSortingDirections(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, SortingDirection targetObject)
    {
        admin.ShowObject(targetObject, FormViews.SortingDirection.SortingDirection_, new ObjectList<SortingDirection>(admin, this, Attributes.AdministrationOfSortingDirections.SortingDirections, Attributes.AdministrationOfSortingDirections.SelectedSortingDirection, FormViews.SortingDirection.SortingDirection_));
        return null;
    }

    public virtual string? CreateSortingDirectionInSortingDirections(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
    {
        SortingDirection newObject = NewObject<SortingDirection>();
        // The new object becomes the selection before the view opens.
        SelectedSortingDirection = newObject;

        admin.ShowObject(newObject, FormViews.SortingDirection.SortingDirection_, new ObjectList<SortingDirection>(admin, this, Attributes.AdministrationOfSortingDirections.SortingDirections, Attributes.AdministrationOfSortingDirections.SelectedSortingDirection, FormViews.SortingDirection.SortingDirection_));
        return null;
    }

    public virtual string? DeleteSortingDirectionFromSortingDirections(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, SortingDirection targetObject)
    {
        if(targetObject != null)
        {
            targetObject.DeleteInDatabase();
        }
        
        // The same message is returned whether or not a target was given and deleted.
        return "Please use data migration tasks in order to delete model data in target databases.";
    }
    public virtual string? MoveUpSortingDirectionFromSortingDirections(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, SortingDirection targetObject)
    {
        var selectedObjects = SortingDirections;
        // Without a list there is nothing to reorder, so the call returns without change.
        if (selectedObjects == null)
        {
            return null;
        }

        ObjectListExtension.MoveUp(selectedObjects, targetObject);

        return null;
    }
    public virtual string? MoveDownSortingDirectionFromSortingDirections(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, SortingDirection targetObject)
    {
        var selectedObjects = SortingDirections;
        if (selectedObjects == null)
        {
            return null;
        }

        ObjectListExtension.MoveDown(selectedObjects, targetObject);

        return null;
    }

    #endregion

    #region DEEP-Operations

    public int GetCompositionObjectsCount()
    {
        // Always 1 for this type.
        return 1;
    }

    public virtual void DeepCopyFrom(AdministrationOfSortingDirections source, ProgressObserver? progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage($"{source}");

        // The base copy runs first, then the references are copied in quiet mode. A null source
        // leaves Owner and SelectedSortingDirection null.
        base.DeepCopyFrom(source);

        StartQuietMode();

        try
        {
            // References are shared with the source. The referenced objects are not copied.
            Owner = source?.Owner;
            SelectedSortingDirection = source?.SelectedSortingDirection;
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
            // Each check only reads the property so its getter runs. The branches themselves do
            // nothing.
            if (!Id.HasValue) { doNothing(); }
            if (!Loid.HasValue) { doNothing(); }
            if (!CreatedOn.HasValue) { doNothing(); }
            if (!UpdatedOn.HasValue) { doNothing(); }
            if (!SortKey.HasValue) { doNothing(); }
            if (Owner == null) { doNothing(); }
            if (SelectedSortingDirection == null) { doNothing(); }
        }
        finally
        {
            StopQuietMode();
            // Runs in finally, so the duration is logged even when loading fails.
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            if (method != null)
                Log.LogDuration(method, start, ToString());
        }
    }

    #endregion

    #region Property Accessor Implementations

    protected AdministrationOfSortingDirectionsBase()
    {
        // Owner is stored in a column (see ColumnNames). SelectedSortingDirection has no column
        // and is cleared by ResetTransientValues.
        v_Owner = new Values.ReferenceByIdValue<User>(this, "Owner", false, false);
        v_SelectedSortingDirection = new Values.ReferenceByIdValue<SortingDirection>(this, "SelectedSortingDirection", false, true);
    }

    public User? Owner
    {
        get { return v_Owner._Value; }
        set
        {
            // Assigning only on a real change keeps equal values from going through the value
            // holder's setter.
            if (!Object.Equals(v_Owner._Value, value))
                v_Owner._Value = value;
        }
    }
    public Values.ReferenceByIdValue<User> v_Owner { get; }
    public IList<SortingDirection> SortingDirections
    {
        // The list holds every SortingDirection in the DbSettings database, not only entries tied
        // to this object. It is loaded on first read and cached in sortingDirections until
        // RefreshDynamicValues clears it.
        get { return sortingDirections ?? (sortingDirections = SortingDirectionBase.AllObjects(DbSettings)); }
    }
    public SortingDirection? SelectedSortingDirection
    {
        get { return v_SelectedSortingDirection._Value; }
        set
        {
            if (!Object.Equals(v_SelectedSortingDirection._Value, value))
                v_SelectedSortingDirection._Value = value;
        }
    }
    public Values.ReferenceByIdValue<SortingDirection> v_SelectedSortingDirection { get; }
    #endregion

    #region CRUD-Operations

    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Only Owner is checked because SelectedSortingDirection has no column. Changing just the
    /// selection does not mark the object as amended.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;
        else if (v_Owner.IsAmended()) return true;
        else return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Owner.Reinit();
        v_SelectedSortingDirection.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
        // Clears the only value that has no column.
        SelectedSortingDirection = null;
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
        
        // Drops the cached list so the next read of SortingDirections reloads it.
        sortingDirections = null;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
    {
        base.UpdateObjectFromPersistentValues(value);

        // Owner is only overwritten when the key is present. A missing key keeps the current
        // value.
        if(value.ContainsKey("Owner"))
            v_Owner.AssignValueQuietly(value["Owner"], "Owner");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Owner");
    }

    protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // The parameter carries the Id of the referenced User, not its Loid. The name must match
        // the "Owner" assignment added in AddUpdateAssignments.
        AddDbParameter(parameters, "Owner", v_Owner.Id);
    }

    #endregion

    #region XML (De-)Serialization

    public override void UpdateFromXml(System.Xml.XmlNode node)
    {
        base.UpdateFromXml(node);

        StartQuietMode();
        try
        {
            foreach (System.Xml.XmlNode child in node.ChildNodes)
            {
                var text = child.InnerText;
                var loidAttr = child.Attributes?["Loid"]?.Value;

                switch (child.Name)
                {
                    case "Loid":
                        Loid = string.IsNullOrEmpty(text) ? null : new System.Guid(text);
                        // Writes the new Loid to the database at once, before any later child
                        // elements of this node are applied. Empty text sets Loid to null first.
                        UpdateObjectInDatabase();
                        break;

                    case "Owner":
                        // The Loid attribute decides the result. If it is missing or empty, Owner
                        // becomes null even when the element has text. Otherwise lookup by Loid
                        // comes first and Fullname is the fallback. A malformed Loid makes
                        // Guid.Parse throw, and the finally block still ends quiet mode.
                        Owner = string.IsNullOrEmpty(loidAttr) ? null
                                 : ObjectByValue<User>("Loid", Guid.Parse(loidAttr))
                                   ?? ObjectByValue<User>("Fullname", text);
                        break;

                    case "SelectedSortingDirection":
                        // Same rule as Owner, with Name as the fallback key.
                        SelectedSortingDirection = string.IsNullOrEmpty(loidAttr) ? null
                                                 : ObjectByValue<SortingDirection>("Loid", Guid.Parse(loidAttr))
                                                   ?? ObjectByValue<SortingDirection>("Name", text);
                        break;
                }
            }
                
            // Runs once after all child elements are applied, still inside quiet mode.
            ExecuteSubsequentTasks();
        }
        finally { StopQuietMode(); }
    }

    public override void WriteXml(System.Xml.XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("Owner", Owner);
        // Writes every loaded SortingDirection, as the getter returns the full list.
        writer.WriteElement("SortingDirections", SortingDirections == null ? null : (from x in SortingDirections select (Abstract.Object)x).ToArray() );
        writer.WriteElement("SelectedSortingDirection", SelectedSortingDirection);
    }

    #endregion

    #region LightWeightDataObject

    /// <summary>
    /// Converts this object to a lightweight data object suitable for use in form views. According to the data needs of other of the referenced form view, only a subset of all instance properties is populated by calling this function. Which properties are populated or not depends on the data needs of the referenced form view.
    /// </summary>
    /// <param name="formViewLoid">Loid of the form view for which to populate the lightweight data object.</param>
    /// <returns>Dto.</returns>
    public DataObjects.AdministrationOfSortingDirections ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        FormView? view = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        DataObjects.AdministrationOfSortingDirections dto = new DataObjects.AdministrationOfSortingDirections
        {
            Id = this.Id, // Always transfer Ids in order to be able to update lightweight objects.
            Loid = this.Loid, // Transfer Loid needed, e.g., for UnpersistedObject() detections
            CreatedOn = this.CreatedOn, // Transfer CreatedOn because it can be needed by the client to display the data age
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey, // Transfer SortKey in order to be able to order by this property on the client side.
        };
        
        // Without a known view, only the system fields are sent.
        if(view == null) return dto;
        
        var entity = EntityBase.ObjectByLoid(new Guid("8b02bad3-1aa3-4eaa-bf4c-13aabd4800e4"), DatabaseSettings.ModelDatabase);

        var attributes = entity?.Attributes;

        // Without model attributes no view-specific value is filled in.
        if(attributes == null || !attributes.Any())
            return dto;
        
        // If no attribute has this Loid, FirstOrDefault passes null to NeedsDataFor.
        if(view.NeedsDataFor(attributes.FirstOrDefault(x => (x.Loid == new Guid("699f0ef7-1a09-44b4-b545-4b63dec0818e"))))) dto.Owner = Owner?.Loid;
        // Entries without a Loid are dropped, so unsaved entries never reach the dto.
        if(view.NeedsDataFor(attributes.FirstOrDefault(x => (x.Loid == new Guid("0496d3a4-b1ad-4ef1-8de0-4474c6129d70"))))) dto.SortingDirections = SortingDirections?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        if(view.NeedsDataFor(attributes.FirstOrDefault(x => (x.Loid == new Guid("1c0875b4-30c7-4086-8159-a1be50c1d809"))))) dto.SelectedSortingDirection = SelectedSortingDirection?.Loid;
        return dto;
    }

    /// <summary>
    /// Converts this object to a lightweight data object suitable for use in table views. According to the data needs of other of the referenced table view, only a subset of all instance properties is populated by calling this function. Which properties are populated or not depends on the data needs of the referenced table view.
    /// </summary>
    /// <param name="tableViewLoid">Loid of the table view for which to populate the lightweight data object.</param>
    /// <returns>Dto.</returns>
    public DataObjects.AdministrationOfSortingDirections ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        TableView? view = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        DataObjects.AdministrationOfSortingDirections dto = new DataObjects.AdministrationOfSortingDirections
        {
            Id = this.Id, // Always transfer Ids in order to be able to update lightweight objects.
            Loid = this.Loid, // Transfer Loid needed, e.g., for UnpersistedObject() detections
            CreatedOn = this.CreatedOn, // Transfer CreatedOn because it can be needed by the client to display the data age
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey, // Transfer SortKey in order to be able to order by this property on the client side.
        };
        
        if(view == null) return dto;
        
        var entity = EntityBase.ObjectByLoid(new Guid("8b02bad3-1aa3-4eaa-bf4c-13aabd4800e4"), DatabaseSettings.ModelDatabase);

        var attributes = entity?.Attributes;

        if(attributes == null || !attributes.Any())
            return dto;
        
        if(view.NeedsDataFor(attributes.FirstOrDefault(x => (x.Loid == new Guid("699f0ef7-1a09-44b4-b545-4b63dec0818e"))))) dto.Owner = Owner?.Loid;
        if(view.NeedsDataFor(attributes.FirstOrDefault(x => (x.Loid == new Guid("0496d3a4-b1ad-4ef1-8de0-4474c6129d70"))))) dto.SortingDirections = SortingDirections?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        if(view.NeedsDataFor(attributes.FirstOrDefault(x => (x.Loid == new Guid("1c0875b4-30c7-4086-8159-a1be50c1d809"))))) dto.SelectedSortingDirection = SelectedSortingDirection?.Loid;
        return dto;
    }

    /// <summary>
    /// Converts this object to a lightweight transfer object that contains only the basic informations of this object but no values of any attribute.
    /// </summary>
    /// <returns>Complete representation as dto.</returns>
    public DataObjects.AdministrationOfSortingDirections ToLightWeightDataObject()
    {
        return new DataObjects.AdministrationOfSortingDirections
        {
            Id = this.Id, // Always transfer Ids in order to be able to update lightweight objects.
            Loid = this.Loid, // Transfer Loid needed, e.g., for UnpersistedObject() detections
            CreatedOn = this.CreatedOn, // Transfer CreatedOn because it can be needed by the client to display the data age
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey, // Transfer SortKey in order to be able to order by this property on the client side.
        };
    }

    /// <summary>
    /// Converts this object to a dto object suitable for Json serializaton purposes. All non system values of the object to convert are populated.
    /// </summary>
    /// <returns>Complete representation as dto.</returns>
    public DataObjects.AdministrationOfSortingDirections ToDataObject()
    {
        var result = new DataObjects.AdministrationOfSortingDirections
        {
            Id = this.Id, // Always transfer Ids in order to be able to update lightweight objects.
            Loid = this.Loid, // Transfer Loid needed, e.g., for UnpersistedObject() detections
            CreatedOn = this.CreatedOn, // Transfer CreatedOn because it can be needed by the client to display the data age
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey, // Transfer SortKey in order to be able to order by this property on the client side.
        };

        result.Owner = this.Owner?.Loid;
        result.SortingDirections = this.SortingDirections?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        result.SelectedSortingDirection = this.SelectedSortingDirection?.Loid;
        return result;
    }

    /// <summary>
    /// Updates this object with the values of the given lightweight transport object.
    /// </summary>
    /// <param name="from">Lightweight data object to transfer values from.</param>
    public void UpdateFromDataObject(DataObjects.AdministrationOfSortingDirections from)
    {
        // All assignments run in batch mode. The finally block ends batch mode even if a lookup
        // throws.
        StartBatchMode();
        try {
            // System fields fall back to the current value when the dto has null. Owner and
            // SelectedSortingDirection are always reassigned from the dto with no fallback.
            // SortKey and SortingDirections are not taken from the dto.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            Owner = ObjectByLoid<User>(from.Owner);
            SelectedSortingDirection = ObjectByLoid<SortingDirection>(from.SelectedSortingDirection);
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Deserializes the given json into a data object.
    /// </summary>
    /// <param name="json">Json to deserialize.</param>
    /// <returns>Dto-object.</returns>
    public static DataObjects.AdministrationOfSortingDirections Deserialize(string json)
    {
        // Empty or null input returns null. Parse errors are logged with the json and also return
        // null. JSON keys carry a "Loid" suffix ("OwnerLoid", "SelectedSortingDirectionLoid") that
        // the dto properties lack. Id is not read.
        if(string.IsNullOrEmpty(json)) return null;
        try{
            using var document = System.Text.Json.JsonDocument.Parse(json);
            var item = document.RootElement;

            return new DataObjects.AdministrationOfSortingDirections
            {
                Loid = item.GetGuidValue("Loid"),
                CreatedOn = item.GetInstantValue("CreatedOn"),
                UpdatedOn = item.GetInstantValue("UpdatedOn"),
                SortKey = item.GetIntegerValue("SortKey"),
                Owner = item.GetGuidValue("OwnerLoid"),
                SelectedSortingDirection = item.GetGuidValue("SelectedSortingDirectionLoid"),
            };
        }
        catch(Exception ex)
        {
            Log.Error(ex, $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            return null;
        }
    }
    #endregion

    #region Static Meta Informations

    public static readonly string TableName = "AdministrationOfSortingDirections";
    /// <summary>
    /// Both lists name the same six columns. SelectedSortingDirection is absent because it is never
    /// stored.
    /// </summary>
    public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
    public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
    public static readonly string[] CompositionPropertyNames = new string[0];
    public static readonly string IdentifyingAttributeName = "";

    public override string EntityName
    {
        get { return "administration of sorting directions"; }
    }

    public override string EntityTechnicalName
    {
        get { return "AdministrationOfSortingDirections"; }
    }

    public override bool IsModelData
    {
        get { return true; }
    }

    #endregion

    #region Class Management

    public static string GetColumnNamesAsString(string prefix)
    {
        // With prefix "x" this gives "x.[Id]", "x.[Loid]" and so on up to "x.[Owner]", joined by
        // commas. The order follows ColumnNames.
        return ColumnNames.Select(name=>$"{prefix}.[{name}]").ToCommaSeparatedString(); 
    }

    public static AdministrationOfSortingDirections NewObject()
    {
        return NewObject<AdministrationOfSortingDirections>();
    }

    /// <summary>
    /// Objects without an Id are skipped. Keys join ToString() with the technical Id. ToDictionary
    /// throws if two objects produce the same key. targetId is null when the target is not an
    /// Abstract.Object.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        var targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName)
            ? AllObjects<AdministrationOfSortingDirections>()
            : ObjectsByValue<AdministrationOfSortingDirections>(inverseAttributeName, targetId))
        .Where(x=>x.Id.HasValue)
        .ToDictionary(
            x => $"{x} {x.v_Id.ToTechnicalString()}", 
            x => x.Id.GetValueOrDefault()
        );
    }

    public static IList<Objects.AdministrationOfSortingDirections> AllObjects(DatabaseSettings? settings = null)
    {
        return AllObjects<AdministrationOfSortingDirections>(settings);
    }

    public static IList<Objects.AdministrationOfSortingDirections> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most 10 rows, oldest UpdatedOn first, with Id breaking ties so rows with
        // equal timestamps keep a fixed order across calls. additionalJoins and
        // additionalConditions are inserted into the SQL text as given. Conditions follow "1=1",
        // so they must begin with "and".
        return ObjectsUsingSql<AdministrationOfSortingDirections>($@"select top 10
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

    public static Objects.AdministrationOfSortingDirections? ObjectById(int? id, DatabaseSettings? settings = null)
    {
        return ObjectById<AdministrationOfSortingDirections>(id, settings);
    }

    public static Objects.AdministrationOfSortingDirections? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
    {
        return ObjectByLoid<AdministrationOfSortingDirections>(loid, settings);
    }

    public static Objects.AdministrationOfSortingDirections OwnObject()
    {
        return OwnObject<AdministrationOfSortingDirections>();
    }

    public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, bool? value)
    {
        return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
    }

    public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
    }

    public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
    }

    public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
    }

    public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
    }

    public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, string? value)
    {
        return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
    }

    public static IList<AdministrationOfSortingDirections> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
    {
        return ObjectsUsingSql<AdministrationOfSortingDirections>(sql, settings);
    }

    #endregion

    #region SQL Helper

    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // Non-string values become null through the cast.
        return BuildSelectStatement(typeof(AdministrationOfSortingDirections), new SqlHelper.LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(AdministrationOfSortingDirections), 
            new SqlHelper.EqualCondition(
                new SqlHelper.EqualColumn(columnName),
                value));
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
    {
        return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, (SqlHelper.OrderByColumn?)null);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, orderByColumns, (string?)null);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
    {
        // A null column passes null instead of a one-element array.
        return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, orderByColumns, tableNameInSql);
    }

    #endregion
}
