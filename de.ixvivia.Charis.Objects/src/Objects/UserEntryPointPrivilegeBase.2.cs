/*
 * Maps one link row between a UserEntryPoint and a Privilege to the UserEntryPointPrivilege table,
 * to XML and to flat data objects. The constructor builds two reference holders, and every path
 * goes through them: the property setters, amendment checks, reinitialisation, loading from
 * persistent values and building update parameters. Bulk assignments in deep copy, deep load and
 * XML import run in quiet mode, and a finally block always ends it, even when an exception is
 * thrown. The static members pass the concrete type UserEntryPointPrivilege to the generic Object
 * helpers, so callers can query without type arguments.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Inheritance;
using de.ixvivia.Charis.Objects.Search;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Pipe;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects {
/// <summary>
/// Abstract base for the concrete UserEntryPointPrivilege type; the static helpers and DeepCopyFrom
/// work with that derived type.
/// </summary>
public abstract class UserEntryPointPrivilegeBase : Object {
    /// <summary>
    /// Used as the FROM table in the hand-written AllObjects query and holds the same text that
    /// DbTableName returns.
    /// </summary>
    public static readonly String TableName = "UserEntryPointPrivilege";

    /// <summary>
    /// The order of these names sets the select-list order that GetColumnNamesAsString produces.
    /// </summary>
    public static readonly String[] ColumnNames = new String[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserEntryPoint", "Privilege" };

    public static readonly String[] AllColumnNames = new String[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserEntryPoint", "Privilege" };

    public static readonly String[] CompositionPropertyNames = new String[0];

    public static readonly string IdentifyingAttributeName = "";

    public override string DbTableName {
        get {
            return "UserEntryPointPrivilege";
        }
    }

    /// <summary>
    /// Always returns 1; CompositionPropertyNames is empty, so nothing else is counted.
    /// </summary>
    public int GetCompositionObjectsCount() {
        int result = 1;
        return result;
    }

    /// <summary>
    /// Reports progress with the source's text before copying anything. The base copy runs first,
    /// then Privilege is assigned in quiet mode; a null source gives a null message and sets
    /// Privilege to null.
    /// </summary>
    public virtual void DeepCopyFrom(UserEntryPointPrivilege source, ProgressObserver progressObserver = null) {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        StartQuietMode();
        try {
            Privilege = source?.Privilege;
        }
        finally {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Runs the base load, checks the fields in quiet mode, and logs the elapsed time in the
    /// finally block, so a failed load is still timed.
    /// </summary>
    public override void DeepLoad() {
        // Taken before base.DeepLoad so the logged duration includes the base load.
        var quietModeStart = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try {
            if (!Id.HasValue) { }
            if (!Loid.HasValue) { }
            if (!CreatedOn.HasValue) { }
            if (!UpdatedOn.HasValue) { }
            if (!SortKey.HasValue) { }
            if (UserEntryPoint == null) { }
            if (Privilege == null) { }
        }
        finally {
            StopQuietMode();
            // GetCurrentMethod can return null, and logging is skipped in that case.
            var method = MethodBase.GetCurrentMethod();
            if (method != null)
                Log.LogDuration(method, quietModeStart, ToString());
        }
    }

    /// <summary>
    /// Each holder gets this object as owner and a property name that matches its column name,
    /// which the update and persistence code use as keys.
    /// </summary>
    protected UserEntryPointPrivilegeBase() {
        v_UserEntryPoint = new ReferenceByIdValue<UserEntryPoint>(this, "UserEntryPoint");
        v_Privilege = new ReferenceByIdValue<Privilege>(this, "Privilege");
    }

    public UserEntryPoint UserEntryPoint {
        get {
            return v_UserEntryPoint._Value;
        }
        set {
            // Writes only when Equals reports a different value, so assigning the same object, or
            // null over null, leaves the holder untouched.
            if (!Equals(v_UserEntryPoint._Value, value)) {
                v_UserEntryPoint._Value = value;
            }
        }
    }
    /// <summary>
    /// Its Id, rather than the object, is what goes into the update command parameters.
    /// </summary>
    public ReferenceByIdValue<UserEntryPoint> v_UserEntryPoint { get; }

    public Privilege Privilege {
        get {
            return v_Privilege._Value;
        }
        set {
            if (!Equals(v_Privilege._Value, value)) {
                v_Privilege._Value = value;
            }
        }
    }
    public ReferenceByIdValue<Privilege> v_Privilege { get; }

    /// <summary>
    /// Passes the amendment on to the linked UserEntryPoint when one is set; a null reference is
    /// skipped.
    /// </summary>
    public override void OnAmended() {
        base.OnAmended();
        UserEntryPoint?.OnAmended();
    }

    /// <summary>
    /// True as soon as the base or either reference holder reports a change; later checks are
    /// skipped once one returns true.
    /// </summary>
    public override bool IsAmended() {
        if (base.IsAmended())
            return true;
        if (v_UserEntryPoint.IsAmended())
            return true;
        if (v_Privilege.IsAmended())
            return true;
        return false;
    }

    public override void ReinitValues() {
        base.ReinitValues();
        v_UserEntryPoint.Reinit();
        v_Privilege.Reinit();
    }

    public override void ResetTransientValues() {
        base.ResetTransientValues();
    }

    protected override void WriteSingleValueCompositions() {
        base.WriteSingleValueCompositions();
    }

    protected override void DeleteCompositions() {
        base.DeleteCompositions();
    }

    /// <summary>
    /// Refreshes the linked UserEntryPoint after the base values; a null reference is skipped.
    /// </summary>
    protected override void RefreshDynamicValues() {
        base.RefreshDynamicValues();
        UserEntryPoint?.Refresh();
    }

    /// <summary>
    /// A key missing from the dictionary leaves that holder unchanged, and values are assigned
    /// quietly.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("UserEntryPoint"))
            v_UserEntryPoint.AssignValueQuietly(value["UserEntryPoint"], "UserEntryPoint");
        if (value.ContainsKey("Privilege"))
            v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
    }

    /// <summary>
    /// These names must match the names used in AddUpdateCommandParameters, so a new reference
    /// column has to be added in both places.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments) {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "UserEntryPoint");
        AddUpdateAssignment(assignments, "Privilege");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
        base.AddUpdateCommandParameters(parameters);
        // Sends the referenced object's Id, taken from the holder, rather than its Loid.
        AddDbParameter(parameters, "UserEntryPoint", v_UserEntryPoint.Id);
        AddDbParameter(parameters, "Privilege", v_Privilege.Id);
    }

    /// <summary>
    /// Visits each child element and ignores names other than Loid, UserEntryPoint and Privilege,
    /// so unknown elements are silently skipped.
    /// </summary>
    public override void UpdateFromXml(XmlNode node) {
        base.UpdateFromXml(node);
        StartQuietMode();
        try {
            foreach (XmlNode currentNode in node.ChildNodes) {
                var value1 = currentNode.InnerText;
                var loid1 = currentNode.Attributes?["Loid"]?.Value;
                switch (currentNode.Name) {
                    case "Loid":
                        // Empty text clears the Loid. Other text goes to the Guid constructor,
                        // which throws FormatException on malformed input, and the object is then
                        // written to the database at once, in document order.
                        Loid = String.IsNullOrEmpty(value1) ? null : new Guid(value1);
                        UpdateObjectInDatabase();
                        break;
                    case "UserEntryPoint":
                        // The reference resolves only when a Loid attribute is present: first by
                        // that Loid, then by Name using the element text. For example, an element
                        // with a Loid attribute and the text Home falls back to the object named
                        // Home. Without the attribute the result is null whatever the text, and a
                        // malformed attribute makes Guid.Parse throw.
                        UserEntryPoint = !String.IsNullOrEmpty(loid1) ? ObjectByValue<UserEntryPoint>("Loid", Guid.Parse(loid1)) ?? ObjectByValue<UserEntryPoint>("Name", value1) : null;
                        break;
                    case "Privilege":
                        Privilege = !String.IsNullOrEmpty(loid1) ? ObjectByValue<Privilege>("Loid", Guid.Parse(loid1)) ?? ObjectByValue<Privilege>("Name", value1) : null;
                        break;
                    default:
                        break;
                }
            }
        }
        finally {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Writes the base elements first, then the two references in a fixed order.
    /// </summary>
    public override void WriteXml(XmlWriter writer) {
        base.WriteXml(writer);
        writer.WriteElement("UserEntryPoint", UserEntryPoint);
        writer.WriteElement("Privilege", Privilege);
    }

    /// <summary>
    /// References are flattened to their Loids, which are null when a reference is not set.
    /// </summary>
    public DataObjects.UserEntryPointPrivilege ToLightWeightDataObject() {
        return new DataObjects.UserEntryPointPrivilege {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            UserEntryPoint = UserEntryPoint?.Loid,
            Privilege = Privilege?.Loid
        };
    }

    public DataObjects.UserEntryPointPrivilege ToDataObject() {
        return new DataObjects.UserEntryPointPrivilege {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            UserEntryPoint = UserEntryPoint?.Loid,
            Privilege = Privilege?.Loid
        };
    }

    /// <summary>
    /// Turns the data object's Loids back into objects through ObjectByLoid; the assignments go
    /// through the normal setters, so they are not quiet.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.UserEntryPointPrivilege from) {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        UserEntryPoint = ObjectByLoid<UserEntryPoint>(from.UserEntryPoint);
        Privilege = ObjectByLoid<Privilege>(from.Privilege);
    }

    public override string EntityName {
        get {
            return "user entry point-privilege";
        }
    }

    /// <summary>
    /// With prefix "x" this yields x.[Id], x.[Loid], … x.[Privilege], in ColumnNames order.
    /// </summary>
    public static string GetColumnNamesAsString(String prefix) {
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static UserEntryPointPrivilege NewObject() {
        return NewObject<UserEntryPointPrivilege>();
    }

    /// <summary>
    /// Without an inverse attribute name, all objects are used. With one, objects are filtered by
    /// the target's Id, which is null when the target is not an Object. Objects without an Id are
    /// dropped. Each key is the object's text, a space and its technical Id; two equal keys make
    /// ToDictionary throw ArgumentException.
    /// </summary>
    public static IDictionary<String, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
        int? target = (inverseAttributeTarget as Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<UserEntryPointPrivilege>() : ObjectsByValue<UserEntryPointPrivilege>(inverseAttributeName, target)).Where(x => x.Id != null).ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
    }

    /// <summary>
    /// Returns all UserEntryPointPrivilege objects
    /// </summary>
    /// <param name="settings">alternative database connection settings</param>
    /// <returns>domain objects</returns>
    public static IList<UserEntryPointPrivilege> AllObjects(DatabaseSettings settings = null) {
        return AllObjects<UserEntryPointPrivilege>(settings);
    }

    /// <summary>
    /// Returns all UserEntryPointPrivilege objects
    /// </summary>
    /// <param name="additionalJoins">expressions for additional joins</param>
    /// <param name="additionalConditions">expressions for where conditions</param>
    /// <returns>domain objects</returns>
    public static IList<UserEntryPointPrivilege> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
        // The 1=1 lets additionalConditions start with a connective such as "and". Ordering by
        // UpdatedOn then Id gives a stable order for the known-up-to condition built on alias x,
        // and at most ten rows are returned per call.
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
        return ObjectsUsingSql<UserEntryPointPrivilege>(sql);
    }

    /// <summary>
    /// Returns the UserEntryPointPrivilege with a given Id
    /// </summary>
    /// <param name="id">unique Id</param>
    /// <param name="settings">alternative database connection settings</param>
    /// <returns>domain object</returns>
    public static UserEntryPointPrivilege ObjectById(int? id, DatabaseSettings settings = null) {
        return ObjectById<UserEntryPointPrivilege>(id, settings);
    }

    /// <summary>
    /// Returns the UserEntryPointPrivilege with a given Loid
    /// </summary>
    /// <param name="loid">logical, worlwide unique object id</param>
    /// <param name="settings">alternative database connection settings</param>
    /// <returns>domain object</returns>
    public static UserEntryPointPrivilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
        return ObjectByLoid<UserEntryPointPrivilege>(loid, settings);
    }

    /// <summary>
    /// Gets you a new UserEntryPointPrivilege with standard properties for the physical user
    /// </summary>
    /// <returns></returns>
    public static UserEntryPointPrivilege OwnObject() {
        return OwnObject<UserEntryPointPrivilege>();
    }

    /// <summary>
    /// Returns all UserEntryPointPrivilege objects matching given value
    /// </summary>
    public static IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, Boolean? value) {
        return ObjectsByValue<UserEntryPointPrivilege>(columnName, value);
    }

    /// <summary>
    /// Returns all UserEntryPointPrivilege objects matching given value
    /// </summary>
    public static IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, Guid? value) {
        return ObjectsByValue<UserEntryPointPrivilege>(columnName, value);
    }

    /// <summary>
    /// Returns all UserEntryPointPrivilege objects matching given value
    /// </summary>
    public static IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, DateTime? value) {
        return ObjectsByValue<UserEntryPointPrivilege>(columnName, value);
    }

    /// <summary>
    /// Returns all UserEntryPointPrivilege objects matching given value
    /// </summary>
    public static IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, int? value) {
        return ObjectsByValue<UserEntryPointPrivilege>(columnName, value);
    }

    /// <summary>
    /// Returns all UserEntryPointPrivilege objects matching given value
    /// </summary>
    public static IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, decimal? value) {
        return ObjectsByValue<UserEntryPointPrivilege>(columnName, value);
    }

    /// <summary>
    /// Returns all UserEntryPointPrivilege objects matching given value
    /// </summary>
    public static IList<UserEntryPointPrivilege> ObjectsByValue(string columnName, string value) {
        return ObjectsByValue<UserEntryPointPrivilege>(columnName, value);
    }

    /// <summary>
    /// Returns all UserEntryPointPrivilege objects using a self-defined sql statement
    /// </summary>
    /// <param name="sql">Sql statement</param>
    /// <param name="settings">alternative database connection settings</param>
    /// <returns></returns>
    public static IList<UserEntryPointPrivilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
        return ObjectsUsingSql<UserEntryPointPrivilege>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value) {
        // A value that is not a string becomes null through the as cast.
        return BuildSelectStatement(typeof(UserEntryPointPrivilege), new LikeCondition(columnName, value as string), false);
    }

    public static string BuildSelectStatement(string columnName, object value) {
        return BuildSelectStatement(typeof(UserEntryPointPrivilege), new EqualCondition(new EqualColumn(columnName), value), false);
    }

    public static string BuildSelectStatement(SqlCondition condition) {
        // The null is cast so that the single-OrderByColumn overload is chosen.
        return BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, (OrderByColumn) null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
        return BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, orderByColumns, null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
        // Wraps one order column in an array; a null column stays null rather than becoming an
        // array holding null.
        return BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, orderByColumns == null ? null : new OrderByColumn[]{orderByColumns}, name, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
        return BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, orderByColumns, null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
        return BuildSelectStatement(typeof(UserEntryPointPrivilege), condition, orderByColumns, tableNameInSql, false);
    }

}
}
