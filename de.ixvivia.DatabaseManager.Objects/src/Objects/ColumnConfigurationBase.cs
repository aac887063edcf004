/*
 * Base class for a persisted column configuration record. It keeps seven typed value wrappers (two
 * Guids, one int and four strings) on top of the inherited Id, Loid, CreatedOn, UpdatedOn and
 * SortKey, and moves those values between database rows, SQL update statements, XML and the plain
 * ColumnConfiguration data object. Every public property reads and writes through its v_ wrapper,
 * so amendment checks and reinitialisation work per wrapper. Bulk assignments in copy and XML
 * loading run between StartQuietMode and StopQuietMode, with the stop call in a finally block so
 * it runs even when an assignment throws. Static helpers pass ColumnConfiguration as the type
 * argument to the generic Object query and SQL builder methods.
 */
using System.Data.Common;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.DataObjects;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// Abstract with a protected constructor, so instances come from the concrete ColumnConfiguration
/// type, which is what NewObject and the static queries return.
/// </summary>
public abstract class ColumnConfigurationBase : Object
{
    /// <summary>
    /// Used as the FROM table in the raw SQL of AllObjects. DbTableName repeats the same literal,
    /// so both must change together.
    /// </summary>
    public static readonly string TableName = "ColumnConfiguration";

    /// <summary>
    /// Includes the inherited columns Id through SortKey. The order here is the order of the select
    /// list built by GetColumnNamesAsString.
    /// </summary>
    public static readonly string[] ColumnNames =
        ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserLoid", "TableLoid", "Fieldname", "Width", "UserName", "EntityNameOfTableView", "TableViewName"];

    /// <summary>
    /// Currently holds the same twelve names in the same order as ColumnNames.
    /// </summary>
    public static readonly string[] AllColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserLoid", "TableLoid", "Fieldname", "Width", "UserName", "EntityNameOfTableView", "TableViewName"];

    /// <summary>
    /// Empty because this type has no compositions, which matches GetCompositionObjectsCount
    /// counting only the object itself.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = [];

    public static readonly string IdentifyingAttributeName = "";

    public override string DbTableName => "ColumnConfiguration";

    public int GetCompositionObjectsCount()
    {
        return 1; // ourselves only
    }

    /// <summary>
    /// When source is null, every ?. yields null and all seven own fields are cleared. Inherited
    /// fields are left to base.DeepCopyFrom, which runs first. The observer is advanced once for
    /// this object, and source.ToString() becomes its message.
    /// </summary>
    public virtual void DeepCopyFrom(ColumnConfiguration source, ProgressObserver? progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        
        StartQuietMode();
        try
        {
            UserLoid = source?.UserLoid;
            TableLoid = source?.TableLoid;
            Fieldname = source?.Fieldname;
            Width = source?.Width;
            UserName = source?.UserName;
            EntityNameOfTableView = source?.EntityNameOfTableView;
            TableViewName = source?.TableViewName;
        }
        finally
        {
            StopQuietMode();
        }
    }
    
    /// <summary>
    /// Reads every property, inherited ones included, and discards the results, so whatever a
    /// getter does on first access happens here in one pass.
    /// </summary>
    public override void DeepLoad()
    {
        // Taken before base.DeepLoad, so the logged duration covers the base work as well.
        var start = DateTime.Now;
        base.DeepLoad();
        
        StartQuietMode();
        try
        {
            _ = Id;
            _ = Loid;
            _ = CreatedOn;
            _ = UpdatedOn;
            _ = SortKey;
            _ = UserLoid;
            _ = TableLoid;
            _ = Fieldname;
            _ = Width;
            _ = UserName;
            _ = EntityNameOfTableView;
            _ = TableViewName;
        }
        finally
        {
            StopQuietMode(); 
            // The duration is logged inside finally, so a getter that throws still produces a log
            // entry. The method is looked up by reflection rather than named by hand.
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            if (method != null) Log.LogDuration(method, start, this.ToString()); 
        }
    }

    /// <summary>
    /// Each wrapper is created with this owner and a name. The same name is the dictionary key in
    /// UpdateObjectFromPersistentValues, the column in AddUpdateAssignments, and the XML element
    /// name in WriteXml and UpdateFromXml.
    /// </summary>
    protected ColumnConfigurationBase()
    {
        v_UserLoid = new GuidValue(this, "UserLoid");
        v_TableLoid = new GuidValue(this, "TableLoid");
        v_Fieldname = new StringValue(this, "Fieldname");
        v_Width = new IntegerValue(this, "Width");
        v_UserName = new StringValue(this, "UserName");
        v_EntityNameOfTableView = new StringValue(this, "EntityNameOfTableView");
        v_TableViewName = new StringValue(this, "TableViewName");
    }

    /// <summary>
    /// Like the properties below, this is nullable and holds no state of its own: the value lives
    /// in the wrapper's _Value.
    /// </summary>
    public Guid? UserLoid
    {
        get => v_UserLoid._Value;
        set => v_UserLoid._Value = value;
    }

    /// <summary>
    /// Get-only and set once in the constructor. Callers reach wrapper methods such as IsAmended
    /// and Reinit through this property.
    /// </summary>
    public GuidValue v_UserLoid { get; }

    public Guid? TableLoid
    {
        get => v_TableLoid._Value;
        set => v_TableLoid._Value = value;
    }

    public GuidValue v_TableLoid { get; }

    public string? Fieldname
    {
        get => v_Fieldname._Value;
        set => v_Fieldname._Value = value;
    }

    public StringValue v_Fieldname { get; }

    public int? Width
    {
        get => v_Width._Value;
        set => v_Width._Value = value;
    }

    public IntegerValue v_Width { get; }

    public string? UserName
    {
        get => v_UserName._Value;
        set => v_UserName._Value = value;
    }

    public StringValue v_UserName { get; }

    public string? EntityNameOfTableView
    {
        get => v_EntityNameOfTableView._Value;
        set => v_EntityNameOfTableView._Value = value;
    }

    public StringValue v_EntityNameOfTableView { get; }

    public string? TableViewName
    {
        get => v_TableViewName._Value;
        set => v_TableViewName._Value = value;
    }

    public StringValue v_TableViewName { get; }

    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Checks the base first, then stops at the first amended wrapper. It returns false only when
    /// the base and all seven wrappers report no change.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;
        if (v_UserLoid.IsAmended()) return true;
        if (v_TableLoid.IsAmended()) return true;
        if (v_Fieldname.IsAmended()) return true;
        if (v_Width.IsAmended()) return true;
        if (v_UserName.IsAmended()) return true;
        if (v_EntityNameOfTableView.IsAmended()) return true;
        if (v_TableViewName.IsAmended()) return true;
        return false;
    }
    
    /// <summary>
    /// Resets the base values first, then each of the seven wrappers.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        v_UserLoid.Reinit();
        v_TableLoid.Reinit();
        v_Fieldname.Reinit();
        v_Width.Reinit();
        v_UserName.Reinit();
        v_EntityNameOfTableView.Reinit();
        v_TableViewName.Reinit();
    }

    /// <summary>
    /// There are no transient values of its own, so only the base reset applies. The same holds for
    /// the composition overrides below, since this type has none.
    /// </summary>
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

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
    }

    /// <summary>
    /// Keys missing from the dictionary leave that wrapper untouched. For example, a dictionary
    /// holding only "Width" changes v_Width alone. Values are assigned through AssignValueQuietly
    /// rather than the property setters.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("UserLoid")) v_UserLoid.AssignValueQuietly(value["UserLoid"], "UserLoid");
        if (value.ContainsKey("TableLoid")) v_TableLoid.AssignValueQuietly(value["TableLoid"], "TableLoid");
        if (value.ContainsKey("Fieldname")) v_Fieldname.AssignValueQuietly(value["Fieldname"], "Fieldname");
        if (value.ContainsKey("Width")) v_Width.AssignValueQuietly(value["Width"], "Width");
        if (value.ContainsKey("UserName")) v_UserName.AssignValueQuietly(value["UserName"], "UserName");
        if (value.ContainsKey("EntityNameOfTableView")) v_EntityNameOfTableView.AssignValueQuietly(value["EntityNameOfTableView"], "EntityNameOfTableView");
        if (value.ContainsKey("TableViewName")) v_TableViewName.AssignValueQuietly(value["TableViewName"], "TableViewName");
    }

    /// <summary>
    /// Appends one assignment for each of the seven own columns, after the base entries.
    /// AddUpdateCommandParameters below adds parameters under the same names and in the same order.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "UserLoid");
        AddUpdateAssignment(assignments, "TableLoid");
        AddUpdateAssignment(assignments, "Fieldname");
        AddUpdateAssignment(assignments, "Width");
        AddUpdateAssignment(assignments, "UserName");
        AddUpdateAssignment(assignments, "EntityNameOfTableView");
        AddUpdateAssignment(assignments, "TableViewName");
    }

    /// <summary>
    /// Parameter values come from the current property values, so a null property is passed as a
    /// null value.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "UserLoid", UserLoid);
        AddDbParameter(parameters, "TableLoid", TableLoid);
        AddDbParameter(parameters, "Fieldname", Fieldname);
        AddDbParameter(parameters, "Width", Width);
        AddDbParameter(parameters, "UserName", UserName);
        AddDbParameter(parameters, "EntityNameOfTableView", EntityNameOfTableView);
        AddDbParameter(parameters, "TableViewName", TableViewName);
    }

    /// <summary>
    /// Each child element is matched by name, and names not listed in the switch are ignored. Empty
    /// text becomes null for Guid and int fields, but string fields receive the text as it is, so
    /// an empty element yields an empty string rather than null.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                var text = child.InnerText;
                var nId = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    // UpdateObjectInDatabase runs at the moment the Loid element is met. Fields
                    // from elements that come after it in the node are set only after that call.
                    // Malformed Guid text makes new Guid throw FormatException.
                    case "Loid":
                        Loid =
                            (text is { Length: > 0 }
                                ? new Guid(text)
                                : null);
                        UpdateObjectInDatabase();
                        break;

                    case "UserLoid":
                        UserLoid =
                            (text is { Length: > 0 }
                                ? new Guid(text)
                                : null);
                        break;
                    case "TableLoid":
                        TableLoid =
                            (text is { Length: > 0 }
                                ? new Guid(text)
                                : null);
                        break;
                    case "Fieldname":
                        Fieldname = text;
                        break;
                    // Parsed with the invariant culture: "120" gives 120 and "" gives null. Text
                    // such as "1.5" throws FormatException, and "3000000000" throws
                    // OverflowException.
                    case "Width":
                        Width =
                            (text is { Length: > 0 }
                                ? int.Parse(text, System.Globalization.CultureInfo.InvariantCulture)
                                : null);
                        break;
                    case "UserName":
                        UserName = text;
                        break;
                    case "EntityNameOfTableView":
                        EntityNameOfTableView = text;
                        break;
                    case "TableViewName":
                        TableViewName = text;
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
    /// Writes the seven own elements after the base content. The element names match the cases in
    /// UpdateFromXml, so this output can be read back by that method.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        XmlWriterExtension.WriteElement(writer, "UserLoid", UserLoid);
        XmlWriterExtension.WriteElement(writer, "TableLoid", TableLoid);
        XmlWriterExtension.WriteElement(writer, "Fieldname", Fieldname);
        XmlWriterExtension.WriteElement(writer, "Width", Width);
        XmlWriterExtension.WriteElement(writer, "UserName", UserName);
        XmlWriterExtension.WriteElement(writer, "EntityNameOfTableView", EntityNameOfTableView);
        XmlWriterExtension.WriteElement(writer, "TableViewName", TableViewName);
    }

    /// <summary>
    /// Copies all twelve columns, including Id and SortKey, into a new data object.
    /// </summary>
    public ColumnConfiguration ToDataObject()
    {
        return new ColumnConfiguration
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            UserLoid = UserLoid,
            TableLoid = TableLoid,
            Fieldname = Fieldname,
            Width = Width,
            UserName = UserName,
            EntityNameOfTableView = EntityNameOfTableView,
            TableViewName = TableViewName,
        };
    }

    /// <summary>
    /// Copies ten values. Id and SortKey keep their current values here, unlike in ToDataObject.
    /// The setters run outside quiet mode, unlike in DeepCopyFrom.
    /// </summary>
    public void UpdateFromDataObject(ColumnConfiguration from)
    {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        UserLoid = from.UserLoid;
        TableLoid = from.TableLoid;
        Fieldname = from.Fieldname;
        Width = from.Width;
        UserName = from.UserName;
        EntityNameOfTableView = from.EntityNameOfTableView;
        TableViewName = from.TableViewName;
    }

    public override string EntityName => "Spaltenkonfiguration (Core)";

    /// <summary>
    /// Wraps each name as prefix.[name], for example "x.[Width]", and joins them with
    /// ToCommaSeparatedString in ColumnNames order.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames
            .Select(name => prefix + ".[" + name + "]")
            .ToCommaSeparatedString();
    }

    public static ColumnConfiguration NewObject()
    {
        return Object.NewObject<ColumnConfiguration>();
    }

    /// <summary>
    /// targetId is the target's Id when the target is an Object, and null otherwise. A null or
    /// empty attribute name returns all objects instead of filtering. Objects without an Id are
    /// skipped, so the ?? default fallback is never used. Each key is ToString() plus the technical
    /// form of the Id. Duplicate keys make ToDictionary throw ArgumentException.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        var targetId = (inverseAttributeTarget as Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName)
                ? Object.AllObjects<ColumnConfiguration>()
                : Object.ObjectsByValue<ColumnConfiguration>(inverseAttributeName!, targetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default);
    }

    public static IList<ColumnConfiguration> AllObjects(DatabaseSettings? settings = null)
    {
        return Object.AllObjects<ColumnConfiguration>(settings);
    }

    /// <summary>
    /// Returns at most 10 rows, ordered by UpdatedOn and then Id, both ascending. The joins and
    /// conditions are inserted verbatim. Because the conditions follow "1=1" directly, a non-empty
    /// additionalConditions must begin with a connective such as "and".
    /// </summary>
    public static IList<ColumnConfiguration> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        return Object.ObjectsUsingSql<ColumnConfiguration>(
            $"""
             select top 10
                 {GetColumnNamesAsString("x")} 
             from 
                 {TableName} x
                 {additionalJoins}
             where
                 1=1
                 {additionalConditions}
                 {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
             order by
                 x.UpdatedOn asc,
                 x.Id asc
             """);
    }

    /// <summary>
    /// A thin forwarder. The lookups below also pass ColumnConfiguration as the type argument to
    /// the matching Object method.
    /// </summary>
    public static ColumnConfiguration? ObjectById(int? id, DatabaseSettings? settings = null)
    {
        return Object.ObjectById<ColumnConfiguration>(id, settings);
    }

    public static ColumnConfiguration? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
    {
        return Object.ObjectByLoid<ColumnConfiguration>(loid, settings);
    }

    public static ColumnConfiguration OwnObject()
    {
        return Object.OwnObject<ColumnConfiguration>();
    }

    /// <summary>
    /// There is one overload per value type, so the typed value reaches the generic ObjectsByValue
    /// without boxing at the call site.
    /// </summary>
    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, bool? value)
    {
        return Object.ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, Guid? value)
    {
        return Object.ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, DateTime? value)
    {
        return Object.ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, int? value)
    {
        return Object.ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, decimal? value)
    {
        return Object.ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, string? value)
    {
        return Object.ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
    {
        return Object.ObjectsUsingSql<ColumnConfiguration>(sql, settings);
    }

    /// <summary>
    /// Only a string value becomes a LIKE pattern. Any other value passes as null through the as
    /// cast.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object? value)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), new SqlHelper.LikeCondition(columnName, value as string));
    }

    /// <summary>
    /// Builds an equality condition on one column and hands it to the generic builder together with
    /// the concrete type.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object? value)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), condition);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn? orderByColumns)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns);
    }

    /// <summary>
    /// A single order column is wrapped in a one-element list, and null stays null, before the list
    /// overload is called with the name.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn? orderByColumns, string? name)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns == null ? null : [orderByColumns], name);
    }

    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn>? orderByColumns)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns);
    }

    /// <summary>
    /// The final parameter is passed as the table name used in the generated SQL.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn>? orderByColumns, string? tableNameInSql)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, tableNameInSql);
    }
}
