/*
 * Defines the shared base for an object that manages contact persons (Ansprechperson) and is
 * stored in its own table with the columns Owner and Suche. Instance members keep both column
 * values in value holders created by the constructor. They move those values between the holders
 * and the database (update assignments, parameters, persistent value dictionaries), XML and a flat
 * data object. The child list is loaded lazily through the abstract GetAnsprechpersonen and cached
 * until RefreshDynamicValues clears it. Static members wrap the generic loaders and SQL builders
 * with the concrete VerwaltungVonAnsprechpersonen type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System;
using System.Reflection;
using System.Data.Common;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects;

public abstract class VerwaltungVonAnsprechpersonenBase : de.ixvivia.Charis.Objects.Abstract.Object
{
    public override string DbTableName { get { return VerwaltungVonAnsprechpersonen.TableName; } }

    /// <summary>
    /// Cache for the Ansprechpersonen property. Null means it is not loaded yet. It is filled on
    /// first access and reset in RefreshDynamicValues.
    /// </summary>
    protected IList<Ansprechperson> ansprechpersonen;

    public abstract IList<Ansprechperson> GetAnsprechpersonen();

    /// <summary>
    /// The match is case-sensitive: only the exact name "Ansprechpersonen" yields a new child
    /// object, and any other attribute name returns null.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case "Ansprechpersonen":
                return NewObject<Ansprechperson>();
            default:
                return null;
        }
    }

    /// <summary>
    /// This and the four commands below pass the list attribute name "Ansprechpersonen" to the
    /// administration UI and return null.
    /// </summary>
    public virtual string AnsprechpersonAusAnsprechpersonenÖffnen(IObjectAdministration admin)
    {
        admin.ActivateSelectedRow("Ansprechpersonen");
        return null;
    }

    public virtual string AnsprechpersonInAnsprechpersonenAnlegen(IObjectAdministration admin)
    {
        admin.AddRow("Ansprechpersonen", true);
        return null;
    }

    public virtual string AnsprechpersonAusAnsprechpersonenLöschen(IObjectAdministration admin)
    {
        admin.DeleteSelectedRow("Ansprechpersonen");
        return null;
    }

    public virtual string AnsprechpersonAusAnsprechpersonenNachOben(IObjectAdministration admin)
    {
        admin.MoveUpSelectedRow("Ansprechpersonen");
        return null;
    }

    public virtual string AnsprechpersonAusAnsprechpersonenNachUnten(IObjectAdministration admin)
    {
        admin.MoveDownSelectedRow("Ansprechpersonen");
        return null;
    }

    /// <summary>
    /// Always reports one composition object, whatever state the instance is in.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        var result = 1;
        return result;
    }

    /// <summary>
    /// A null source still reaches base.DeepCopyFrom, and the null-conditional reads then set Owner
    /// and Suche to null. The child list is not copied here.
    /// </summary>
    public virtual void DeepCopyFrom(VerwaltungVonAnsprechpersonen source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);

        // The finally block makes sure StopQuietMode runs even if an assignment throws.
        StartQuietMode();
        try
        {
            Owner = source?.Owner;
            Suche = source?.Suche;
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void DeepLoad()
    {
        // Taken before base.DeepLoad so the logged duration includes the base load.
        var timestamp = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // These checks have empty bodies, so missing values are left as they are.
            if (!Id.HasValue)
            {
            }

            if (!Loid.HasValue)
            {
            }

            if (!CreatedOn.HasValue)
            {
            }

            if (!UpdatedOn.HasValue)
            {
            }

            if (!SortKey.HasValue)
            {
            }

            if (Owner is null)
            {
            }

            if (Suche is null)
            {
            }
        }
        finally
        {
            StopQuietMode();
            // Runs in finally, so the duration is logged even when loading fails.
            Log.LogDuration(MethodBase.GetCurrentMethod(), timestamp, ToString());
        }
    }

    protected VerwaltungVonAnsprechpersonenBase()
    {
        // The names given here are the same keys used for persistence and XML below.
        v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
        v_Suche = new StringValue(this, "Suche");
    }

    public User Owner
    {
        get { return v_Owner._Value; }
        set
        {
            // Skips the write when the value is unchanged; the static Equals also covers two
            // nulls. The Suche setter has no such check.
            if (Equals(v_Owner._Value, value))
                return;
            v_Owner._Value = value;
        }
    }
    public ReferenceByIdValue<User> v_Owner { get; }
    public IList<Ansprechperson> Ansprechpersonen
    {
        // Loads on first access only. If GetAnsprechpersonen returns null, nothing is cached, so
        // every later access calls it again.
        get { return ansprechpersonen ?? (ansprechpersonen = GetAnsprechpersonen()); }
    }

    public string Suche
    {
        get { return v_Suche._Value; }
        set { v_Suche._Value = value; }
    }
    public StringValue v_Suche { get; }

    public override void OnAmended()
    {
        base.OnAmended();
    }

    public override bool IsAmended()
    {
        // Checks the base first, then each value holder, and returns on the first amended one.
        if (base.IsAmended()) return true;

        if (v_Owner.IsAmended()) return true;
        if (v_Suche.IsAmended()) return true;

        return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Owner.Reinit();
        v_Suche.Reinit();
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

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        // Drops the cached child list so that the next Ansprechpersonen access loads it again.
        ansprechpersonen = null;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Only keys present in the dictionary are applied; absent columns keep their current
        // values.
        if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        if (value.ContainsKey("Suche")) v_Suche.AssignValueQuietly(value["Suche"], "Suche");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Owner");
        AddUpdateAssignment(assignments, "Suche");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // Owner is written as the referenced record's Id from the value holder, not as the User
        // object.
        AddDbParameter(parameters, "Owner", v_Owner.Id);
        AddDbParameter(parameters, "Suche", Suche);
    }

    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);

        StartQuietMode();
        try
        {
            // Elements are handled in document order, and element names without a case are
            // ignored.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var value = childNode.InnerText;
                // Reference elements carry the target's Loid in an attribute, not in their inner
                // text.
                var refAttributeValue = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Loid":
                        // An empty element sets Loid to null; otherwise the text must parse as a
                        // Guid or the constructor throws.
                        if (!string.IsNullOrEmpty(value))
                            Loid = new Guid(value);
                        else
                            Loid = null;
                        // The write happens at the point the Loid element is read. Owner or Suche
                        // elements that come after it in the XML are assigned only after this
                        // write.
                        WriteToDatabase(true);
                        break;
                    case "Owner":
                        // Looks up the User whose Loid column equals the attribute value. A
                        // missing or empty attribute clears Owner.
                        Owner = !string.IsNullOrEmpty(refAttributeValue)
                            ? ObjectByValue<User>("Loid", Guid.Parse(refAttributeValue))
                            : null;
                        break;
                    case "Suche":
                        Suche = value;
                        break;
                }
            }
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("Owner", Owner);
        // Reading this property triggers the lazy load of the children. UpdateFromXml has no case
        // for this element, so it is skipped on read.
        writer.WriteElement("Ansprechpersonen", Ansprechpersonen?.Select(x => (Object) x).ToArray());
        writer.WriteElement("Suche", Suche);
    }

    public DataObjects.VerwaltungVonAnsprechpersonen ToDataObject()
    {
        var result = new DataObjects.VerwaltungVonAnsprechpersonen();
        result.Id = Id;
        result.Loid = Loid;
        result.CreatedOn = CreatedOn;
        result.UpdatedOn = UpdatedOn;
        result.SortKey = SortKey;
        result.Owner = Owner?.Loid;
        // Children without a Loid are dropped. For example, three children of which one has no
        // Loid yield a list of two Guids.
        result.Ansprechpersonen = Ansprechpersonen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        result.Suche = Suche;
        return result;
    }

    /// <summary>
    /// Id, SortKey and the child list are not taken from the data object. Owner is resolved from
    /// its Loid.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.VerwaltungVonAnsprechpersonen from)
    {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        Owner = ObjectByLoid<User>(from.Owner);
        Suche = from.Suche;
    }

    public override string EntityName { get { return "Verwaltung von Ansprechpersonen"; } }
    
    public static readonly string TableName = "VerwaltungVonAnsprechpersonen";
    /// <summary>
    /// The order of these names sets the column order of generated selects such as AllObjects
    /// below.
    /// </summary>
    public static readonly string[] ColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner","Suche"};
    public static readonly string[] AllColumnNames = {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner","Suche"};
    public static readonly string[] CompositionPropertyNames = {};
    public static readonly string IdentifyingAttributeName = "";
    /// <summary>
    /// For prefix "x" this yields x.[Id], x.[Loid] and so on through x.[Suche], joined by
    /// ToCommaSeparatedString.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }
    public static VerwaltungVonAnsprechpersonen NewObject()
    {
        return NewObject<VerwaltungVonAnsprechpersonen>();
    }

    /// <summary>
    /// Keys combine the display text with the technical Id, and values are the Ids. Objects without
    /// an Id are skipped. ToDictionary throws if two objects produce the same key. A target that is
    /// not an Object is filtered with a null Id.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects<VerwaltungVonAnsprechpersonen>()
                : ObjectsByValue<VerwaltungVonAnsprechpersonen>(inverseAttributeName, inverseAttributeTargetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x.ToString()} {x.v_Id.ToTechnicalString()}",
                x => x.Id.GetValueOrDefault());
    }

    public static IList<VerwaltungVonAnsprechpersonen> AllObjects(DatabaseSettings settings = null)
    {
        return AllObjects<VerwaltungVonAnsprechpersonen>(settings);
    }

    /// <summary>
    /// Returns at most ten rows, ordered by UpdatedOn and then Id, so a caller can pass the last
    /// seen pair as knownUpTo and knownUpToId to continue. Both the joins and the conditions are
    /// inserted into the SQL text verbatim. The "1=1" lets each appended condition start with
    /// "and".
    /// </summary>
    public static IList<VerwaltungVonAnsprechpersonen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        var sqlCmd = $@"select top 10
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

        return ObjectsUsingSql<VerwaltungVonAnsprechpersonen>(sqlCmd);
    }

    public static VerwaltungVonAnsprechpersonen ObjectById(int? id, DatabaseSettings settings = null)
    {
        return ObjectById<VerwaltungVonAnsprechpersonen>(id, settings);
    }
    public static VerwaltungVonAnsprechpersonen ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<VerwaltungVonAnsprechpersonen>(loid, settings);
    }

    public static VerwaltungVonAnsprechpersonen OwnObject()
    {
        return OwnObject<VerwaltungVonAnsprechpersonen>();
    }

    /// <summary>
    /// These overloads differ only in the value type; each one forwards the column name and value
    /// to the generic lookup.
    /// </summary>
    public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, bool? value)
    {
        return ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
    }

    public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
    }

    public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
    }

    public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
    }

    public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
    }

    public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
    }
    
    public static IList<VerwaltungVonAnsprechpersonen> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<VerwaltungVonAnsprechpersonen>(sql, settings);
    }
    
    /// <summary>
    /// A value that is not a string becomes null through the "as" cast before the LIKE condition is
    /// built.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        return BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), new LikeCondition(columnName, value as string));
    }

    /// <summary>
    /// The column is compared for equality with the given value.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), new EqualCondition(new EqualColumn(columnName), value));
    }

    /// <summary>
    /// Each of these overloads passes the concrete type to the shared builder, with null for any
    /// omitted ordering or name.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition, (OrderByColumn) null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single order column is wrapped in a one-element array, and null stays null.
        return BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition, orderByColumns, tableNameInSql);
    }
}
