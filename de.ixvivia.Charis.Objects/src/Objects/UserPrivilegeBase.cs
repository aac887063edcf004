/*
 * Base class for a persisted record that links a User to a Privilege, with the privilege held
 * twice: once as a reference stored by Id and once as a reference stored by Loid. The constructor
 * creates one value wrapper per reference, and the public properties read and write through those
 * wrappers. Data comes in from database value dictionaries, XML, data objects and JSON. It goes
 * out as XML, SQL update assignments and parameters, and data objects. Most overrides call the
 * base first and then handle the three reference columns. Bulk assignments run inside quiet or
 * batch mode, which is always stopped in a finally block. The static members forward to the
 * generic base queries with UserPrivilege as the type argument.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Text.Json;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Humanizer;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// UserPrivilege is the concrete type behind this base; DeepCopyFrom takes it as its source, and
/// every static helper below passes it as the generic argument.
/// </summary>
public abstract class UserPrivilegeBase : Abstract.Object
{
    /// <summary>
    /// Same string as the static TableName below, so instance-level and static SQL hit one table.
    /// </summary>
    public override string DbTableName => "UserPrivilege";
    /// <summary>
    /// Returns the fixed constant 1 whatever state the instance is in.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        const int count = 1; // do not forget to adjust also after making model changes, even of associated objects

        return count;
    }

    /// <summary>
    /// Ticks the optional progress observer once, with the source's ToString (or null when source
    /// is null), before any copying. At this level only PrivilegeRef is copied; the base call
    /// handles the shared fields. A null source sets PrivilegeRef to null.
    /// </summary>
    public virtual void DeepCopyFrom(UserPrivilege source,
        ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        base.DeepCopyFrom(source);

        // The assignment runs in quiet mode, and the finally block turns quiet mode off even if
        // the setter throws.
        StartQuietMode();
        try
        {
            PrivilegeRef = source?.PrivilegeRef;

        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Records the start time so the finally block can log the load duration with this object's
    /// ToString, even when the base load throws.
    /// </summary>
    public override void DeepLoad()
    {
        var beginTime = DateTime.Now;
        
        base.DeepLoad();
        StartQuietMode();
        try
        {
            if (!Id.HasValue)
            {
                doNothing();
            }
            if (!Loid.HasValue)
            {
                doNothing();
            }
            if (!CreatedOn.HasValue)
            {
                doNothing();
            }
            if (!UpdatedOn.HasValue)
            {
                doNothing();
            }
            if (!SortKey.HasValue)
            {
                doNothing();
            }
            if (User == default)
            {
                doNothing();
            }
            if (PrivilegeRef == default)
            {
                doNothing();
            }
        }
        finally
        {
            StopQuietMode();
            Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), beginTime, ToString());
        }
    }

    /// <summary>
    /// The column names given to the wrappers must match the dictionary keys in
    /// UpdateObjectFromPersistentValues, the names in AddUpdateAssignments and the entries in
    /// ColumnNames.
    /// </summary>
    protected UserPrivilegeBase() :
        base()
    {
        v_User = new ReferenceByIdValue<User>(this, "User", false, false);
        v_Privilege = new ReferenceByIdValue<Privilege>(this, "Privilege", false, false);
        v_PrivilegeRef = new ReferenceByLoidValue<Privilege>(this, "PrivilegeRef", false, false);
    }

    /// <summary>
    /// The setter writes to the wrapper only when Equals reports a difference, so assigning the
    /// same User again leaves the wrapper untouched.
    /// </summary>
    public User User
    {
        get => v_User._Value;
        set
        {
            if (!Equals(v_User._Value, value))
            {
                v_User._Value = value;
            }
        }
    }

    public ReferenceByIdValue<User> v_User { get; }
    /// <summary>
    /// Refers to a privilege through its Id column, while PrivilegeRef below refers to one through
    /// its Loid; the two are stored in separate columns and can point to different privileges.
    /// </summary>
    [Obsolete("please use attribute PrivilegeRef instead")]
    public Privilege Privilege
    {
        get => v_Privilege._Value;
        set
        {
            if (!Equals(v_Privilege._Value, value))
            {
                v_Privilege._Value = value;
            }
        }
    }

    public ReferenceByIdValue<Privilege> v_Privilege { get; }
    public Privilege PrivilegeRef
    {
        get => v_PrivilegeRef._Value;
        set
        {
            if (!Equals(v_PrivilegeRef._Value, value))
            {
                v_PrivilegeRef._Value = value;
            }
        }
    }

    public ReferenceByLoidValue<Privilege> v_PrivilegeRef { get; }

    /// <summary>
    /// Amendment is passed on to the referenced User only, not to either privilege reference.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
        User?.OnAmended();
    }

    /// <summary>
    /// True when the base or any of the three wrappers reports a change; the checks stop at the
    /// first hit.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;
        if (v_User.IsAmended()) return true;
        if (v_Privilege.IsAmended()) return true;
        if (v_PrivilegeRef.IsAmended()) return true;

        return false;
    }

    /// <summary>
    /// Each wrapper is reinitialised after the base, so all three references go back to their
    /// initial state together.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        v_User.Reinit();
        v_Privilege.Reinit();
        v_PrivilegeRef.Reinit();
    }
    
    public override void ResetTransientValues()
    {
        base.ResetTransientValues();

    }

    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }

    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();

    }

    /// <summary>
    /// Only the User reference is refreshed; a null User is skipped.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();

        User?.Refresh();

    }

    /// <summary>
    /// Each key is checked on its own, so a dictionary holding only some columns updates just those
    /// references, and it does so quietly.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("User"))
        {
            v_User.AssignValueQuietly(value["User"], "User");
        }
        if (value.ContainsKey("Privilege"))
        {
            v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
        }
        if (value.ContainsKey("PrivilegeRef"))
        {
            v_PrivilegeRef.AssignValueQuietly(value["PrivilegeRef"], "PrivilegeRef");
        }
    }

    /// <summary>
    /// These column names pair one-to-one with the parameter names added in
    /// AddUpdateCommandParameters.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "User");
        AddUpdateAssignment(assignments, "Privilege");
        AddUpdateAssignment(assignments, "PrivilegeRef");
    }

    /// <summary>
    /// User and Privilege are written by Id, PrivilegeRef by Loid. For example, if one privilege
    /// with Id 7 fills both references, the Privilege column gets 7 and the PrivilegeRef column
    /// gets that privilege's Loid.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "User", v_User.Id);
        AddDbParameter(parameters, "Privilege", v_Privilege.Id);
        AddDbParameter(parameters, "PrivilegeRef", v_PrivilegeRef.Loid);
    }

    /// <summary>
    /// Goes through the child elements and ignores any name it does not know. A Loid element sets
    /// the Loid and writes the object to the database at once. Each reference is looked up by the
    /// Loid attribute first, then by Fullname or Name using the inner text. If the attribute is
    /// missing or empty, the reference is set to null even when inner text is present. A malformed
    /// Guid string throws FormatException from the Guid constructor.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                var innerText = child.InnerText;
                var externalLoid = child.Attributes?["Loid"]?.Value;

                switch (child.Name)
                {
                    case "Loid":
                        Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : null;
                        UpdateObjectInDatabase();
                        break;
                    case "User":
                        User = !string.IsNullOrEmpty(externalLoid) ? ObjectByValue<User>("Loid", new Guid(externalLoid)) ?? ObjectByValue<User>("Fullname", innerText) : null;
                        break;
                    case "Privilege":
                        Privilege = !string.IsNullOrEmpty(externalLoid) ? ObjectByValue<Privilege>("Loid", new Guid(externalLoid)) ?? ObjectByValue<Privilege>("Name", innerText) : null;
                        break;
                    case "PrivilegeRef":
                        PrivilegeRef = !string.IsNullOrEmpty(externalLoid) ? ObjectByValue<Privilege>("Loid", new Guid(externalLoid)) ?? ObjectByValue<Privilege>("Name", innerText) : null;
                        break;
                }
            }
            // Runs once after every child has been applied, still inside quiet mode.
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// The element names written here are the same names UpdateFromXml switches on, so the output
    /// can be read back in.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("User", User);
        writer.WriteElement("Privilege", Privilege);
        writer.WriteElement("PrivilegeRef", PrivilegeRef);
    }

    /// <summary>
    /// The scalar fields are always filled. The object is returned early when the form view is not
    /// found or the entity has no attributes. Each reference Loid is added only when the form view
    /// needs data for the attribute matched by its fixed Loid; if no attribute matches,
    /// FirstOrDefault hands null to NeedsDataFor.
    /// </summary>
    public DataObjects.UserPrivilege ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new DataObjects.UserPrivilege
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (formView == null) return dataObject;
        var attributes = EntityBase.ObjectByLoid(Guid.Parse("c123b9a7-5fc0-4e08-b160-77b5a7bceb3f"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any()) return dataObject;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("77787c01-5248-4fe5-b6d4-ee1342621d68"))))
        {
            dataObject.User = User?.Loid;
        }
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("0e0cad49-73fa-4d93-96b9-a658e07fb4f7"))))
        {
            dataObject.Privilege = Privilege?.Loid;
        }
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("4f3d9a3b-9a48-41ca-b294-a7dd0a01aa9e"))))
        {
            dataObject.PrivilegeRef = PrivilegeRef?.Loid;
        }
        return dataObject;
    }

    /// <summary>
    /// Follows the same steps as the form-view variant, using the same fixed entity and attribute
    /// Loids, which must be kept identical in both methods.
    /// </summary>
    public DataObjects.UserPrivilege ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new DataObjects.UserPrivilege
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (tableView == null) return dataObject;
        var attributes = EntityBase.ObjectByLoid(Guid.Parse("c123b9a7-5fc0-4e08-b160-77b5a7bceb3f"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any()) return dataObject;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("77787c01-5248-4fe5-b6d4-ee1342621d68"))))
        {
            dataObject.User = User?.Loid;
        }
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("0e0cad49-73fa-4d93-96b9-a658e07fb4f7"))))
        {
            dataObject.Privilege = Privilege?.Loid;
        }
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("4f3d9a3b-9a48-41ca-b294-a7dd0a01aa9e"))))
        {
            dataObject.PrivilegeRef = PrivilegeRef?.Loid;
        }
        return dataObject;
    }

    /// <summary>
    /// Copies only the identity, timestamp and sort fields and leaves all references unset.
    /// </summary>
    public DataObjects.UserPrivilege ToLightWeightDataObject()
    {
        return new DataObjects.UserPrivilege
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
    }

    /// <summary>
    /// Exports all three references as Loids, each null when unset, including Privilege, which is
    /// stored by Id.
    /// </summary>
    public DataObjects.UserPrivilege ToDataObject()
    {
        return new DataObjects.UserPrivilege
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            User = User?.Loid,
            Privilege = Privilege?.Loid,
            PrivilegeRef = PrivilegeRef?.Loid
        };
    }

    /// <summary>
    /// Loid and the timestamps keep their current values when the incoming ones are null. The three
    /// references are always reassigned from the looked-up Loids instead. Id and SortKey are not
    /// taken from the source. The assignments run in batch mode, which the finally block always
    /// ends.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.UserPrivilege from)
    {
        StartBatchMode();
        try
        {
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            User = ObjectByLoid<User>(from.User);
            Privilege = ObjectByLoid<Privilege>(from.Privilege);
            PrivilegeRef = ObjectByLoid<Privilege>(from.PrivilegeRef);
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Null or empty input returns null without logging. The JSON keys for references carry a Loid
    /// suffix (UserLoid, PrivilegeLoid, PrivilegeRefLoid), and no Id is read. Any parse or read
    /// exception is logged along with the JSON text, and the method returns null.
    /// </summary>
    public static DataObjects.UserPrivilege Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json)) return null;
        try
        {
            using var jsonDocument = JsonDocument.Parse(json);
            var root = jsonDocument.RootElement;
            return new DataObjects.UserPrivilege
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                User = root.GetGuidValue("UserLoid"),
                Privilege = root.GetGuidValue("PrivilegeLoid"),
                PrivilegeRef = root.GetGuidValue("PrivilegeRefLoid"),
            };
        }
        catch (Exception exception)
        {
            Log.Error(exception, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            
            return null;
        }
    }

    public override string EntityName => "user-privilege";

    public override string EntityTechnicalName => "UserPrivilege";

    /// <summary>
    /// Marks these records as runtime data rather than model data.
    /// </summary>
    public override bool IsModelData => false;

    public static readonly string TableName = "UserPrivilege";

    /// <summary>
    /// ColumnNames and AllColumnNames list the same eight columns in the same order;
    /// GetColumnNamesAsString uses ColumnNames.
    /// </summary>
    public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege", "PrivilegeRef" };

    public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege", "PrivilegeRef" };

    /// <summary>
    /// Empty, matching the no-op composition overrides above.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = { };

    public static readonly string IdentifyingAttributeName = "";

    /// <summary>
    /// Wraps each column as prefix.[Name]; with prefix "x" this gives x.[Id], x.[Loid] and so on,
    /// joined by ToCommaSeparatedString.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) => 
        ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();

    public static UserPrivilege NewObject()
    {
        return NewObject<UserPrivilege>();
    }

    /// <summary>
    /// With no inverse attribute name, all objects are included. Otherwise it keeps objects whose
    /// column equals the target's Id; a target that is not an Abstract.Object gives a null Id.
    /// Objects without an Id are dropped. Each key combines ToString with the technical Id text,
    /// and duplicate keys make ToDictionary throw ArgumentException.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        var targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    public static IList<UserPrivilege> AllObjects(DatabaseSettings settings = null)
    {
        return AllObjects<UserPrivilege>(settings);
    }

    /// <summary>
    /// Returns pages of at most ten rows, ordered by UpdatedOn and then Id. A caller passes the
    /// last UpdatedOn and Id it saw so that GetKnownUpToSqlCondition can continue after them.
    /// Because the clause starts with "where 1=1", additionalConditions is inserted as written and
    /// has to begin with its own "and"; additionalJoins is also inserted as written.
    /// </summary>
    public static IList<UserPrivilege> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        var sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
        return ObjectsUsingSql<UserPrivilege>(sql);
    }

    public static UserPrivilege ObjectById(int? id, DatabaseSettings settings = null)
    {
        return ObjectById<UserPrivilege>(id, settings);
    }

    public static UserPrivilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<UserPrivilege>(loid, settings);
    }

    public static UserPrivilege OwnObject()
    {
        return OwnObject<UserPrivilege>();
    }

    /// <summary>
    /// Each ObjectsByValue overload covers one value type and forwards to the generic lookup
    /// unchanged.
    /// </summary>
    public static IList<UserPrivilege> ObjectsByValue(string columnName, bool? value)
    {
        return ObjectsByValue<UserPrivilege>(columnName, value);
    }

    public static IList<UserPrivilege> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<UserPrivilege>(columnName, value);
    }

    public static IList<UserPrivilege> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<UserPrivilege>(columnName, value);
    }

    public static IList<UserPrivilege> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<UserPrivilege>(columnName, value);
    }

    public static IList<UserPrivilege> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<UserPrivilege>(columnName, value);
    }

    public static IList<UserPrivilege> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<UserPrivilege>(columnName, value);
    }

    public static IList<UserPrivilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<UserPrivilege>(sql, settings);
    }

    /// <summary>
    /// The value is cast with "as string", so any non-string value reaches LikeCondition as null.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        return BuildSelectStatement(typeof(UserPrivilege), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(UserPrivilege), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(UserPrivilege), condition, (OrderByColumn)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null);
    }

    /// <summary>
    /// A single order column is wrapped in a one-element array; null stays null instead of becoming
    /// an array holding null.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, tableNameInSql);
    }
}
