/*
 * Persists one record with an Owner, a Suchbegriff text and an Organisation. Three computed
 * members, the Server list, the ErlaubteOrgniasationen list and the Anzeige text, are left to
 * abstract getters in a subclass. Each stored attribute lives in a value holder created in the
 * constructor. Amendment checks, reinitialisation, loading from database rows, UPDATE assignments
 * and parameters, and XML and data-object conversion all walk the same three attributes, so a new
 * column touches each of these places and the column name arrays. Computed members are cached on
 * first read and reset only in RefreshDynamicValues.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Xml;
using System.Collections;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using User = de.ixvivia.Charis.Objects.Objects.User;

public abstract class VerwaltungVonServerBase : de.ixvivia.Charis.Objects.Abstract.Object
{
    public static readonly string TableName = "VerwaltungVonServer";

    /// <summary>
    /// These are the stored columns; Server, ErlaubteOrgniasationen and Anzeige are computed and so
    /// are not listed. AllColumnNames holds the same eight names.
    /// </summary>
    public static readonly string[] ColumnNames = {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Owner",
        "Suchbegriff",
        "Organisation",
    };

    public static readonly string[] AllColumnNames = {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Owner",
        "Suchbegriff",
        "Organisation",
    };

    public static readonly string[] CompositionPropertyNames = {
    };

    public static readonly string IdentifyingAttributeName = "";

    public override string DbTableName { get { return TableName; } }

    #region compositions

    /// <summary>
    /// Creates an empty element for a list attribute name, where ErlaubteOrgniasationen maps to
    /// Organisation. Any name other than Server or ErlaubteOrgniasationen yields null, so callers
    /// have to handle null.
    /// </summary>
    public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case "Server":
                return NewObject<Server>();
            case "ErlaubteOrgniasationen":
                return NewObject<Organisation>();
            default:
                return null;
        }
    }

    #endregion compositions

    #region operations

    /// <summary>
    /// Each of the five row operations forwards to the admin with the attribute name "Server" and
    /// returns null.
    /// </summary>
    public virtual string ServerAusServerÖffnen(IObjectAdministration admin)
    {
        admin.ActivateSelectedRow("Server");

        return null;
    }

    public virtual string ServerInServerAnlegen(IObjectAdministration admin)
    {
        admin.AddRow("Server", true);

        return null;
    }

    public virtual string ServerAusServerLöschen(IObjectAdministration admin)
    {
        admin.DeleteSelectedRow("Server");

        return null;
    }

    public virtual string ServerAusServerNachOben(IObjectAdministration admin)
    {
        admin.MoveUpSelectedRow("Server");

        return null;
    }

    public virtual string ServerAusServerNachUnten(IObjectAdministration admin)
    {
        admin.MoveDownSelectedRow("Server");

        return null;
    }

    #endregion operations

    /// <summary>
    /// Returns the fixed value 1; no list is counted.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        var count = 1;

        return count;
    }

    /// <summary>
    /// Copies the base values, then Owner, Suchbegriff and Organisation. The computed lists are not
    /// copied, and their caches on this object are left as they are. With a null source the three
    /// attributes become null.
    /// </summary>
    public virtual void DeepCopyFrom(VerwaltungVonServer source, ProgressObserver progressObserver = null)
    {
        // Progress is reported before any copying, using the source's ToString text.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        base.DeepCopyFrom((de.ixvivia.Charis.Objects.Abstract.Object)source);

        // Quiet mode wraps the assignments, and the finally block ends it even if a setter throws.
        StartQuietMode();

        try
        {
            Owner = source?.Owner;
            Suchbegriff = source?.Suchbegriff;
            Organisation = source?.Organisation;
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void DeepLoad()
    {
        // The start time is taken before base.DeepLoad so the logged duration covers the base load
        // too; the finally block logs even when loading throws.
        var start = DateTime.Now;

        base.DeepLoad();

        StartQuietMode();

        try
        {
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

            if (Owner == null)
            {
            }

            if (Suchbegriff == null)
            {
            }

            if (Organisation == null)
            {
            }
        }
        finally
        {
            StopQuietMode();

            Tracing.Log.LogDuration(MethodInfo.GetCurrentMethod(), start, ToString());
        }
    }

    #region accessible collection attributes

    /// <summary>
    /// The setter locks on this object and assigns only when the new reference differs by
    /// object.Equals.
    /// </summary>
    public User Owner { get { return v_Owner._Value; } set { lock (this) { if (!object.Equals(v_Owner._Value, value)) v_Owner._Value = value; } } }

    /// <summary>
    /// Holds the Owner reference. The database gets its Id (see AddUpdateCommandParameters), while
    /// XML and data objects use its Loid.
    /// </summary>
    public ReferenceByIdValue<User> v_Owner { get; }

    /// <summary>
    /// Computed once through GetServer and cached in server until RefreshDynamicValues clears it. A
    /// null result is not cached, so GetServer runs again on each read.
    /// </summary>
    public IList<Server> Server { get { return server ?? (server = GetServer()); } }

    /// <summary>
    /// Unlike Owner and Organisation, this setter assigns without an equality check. Changing it
    /// does not clear the cached Server list.
    /// </summary>
    public string Suchbegriff { get { return v_Suchbegriff._Value; } set { lock (this) { v_Suchbegriff._Value = value; } } }

    public StringValue v_Suchbegriff { get; }

    /// <summary>
    /// Cached in the same way as Server, through GetErlaubteOrgniasationen.
    /// </summary>
    public IList<Organisation> ErlaubteOrgniasationen { get { return erlaubteOrgniasationen ?? (erlaubteOrgniasationen = GetErlaubteOrgniasationen()); } }

    public Organisation Organisation { get { return v_Organisation._Value; } set { lock (this) { if (!object.Equals(v_Organisation._Value, value)) v_Organisation._Value = value; } } }

    public ReferenceByIdValue<Organisation> v_Organisation { get; }

    #endregion

    #region dynamic attributes

    /// <summary>
    /// Backing caches for the computed members; null means not yet computed.
    /// </summary>
    protected IList<Server> server;

    protected IList<Organisation> erlaubteOrgniasationen;

    protected string anzeige;

    public abstract IList<Server> GetServer();

    public abstract IList<Organisation> GetErlaubteOrgniasationen();

    public abstract string GetAnzeige();

    /// <summary>
    /// A null display text is not cached and is recomputed on every read.
    /// </summary>
    public string Anzeige { get { if (anzeige != null) return anzeige; anzeige = GetAnzeige(); return anzeige; } }

    #endregion dynamic attributes

    #region constructor

    /// <summary>
    /// Each holder is bound to this object under its column name. The same strings serve as keys in
    /// UpdateObjectFromPersistentValues, AddUpdateAssignments and the XML members.
    /// </summary>
    protected VerwaltungVonServerBase()
    {
        v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
        v_Suchbegriff = new StringValue(this, "Suchbegriff");
        v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
    }

    #endregion constructor

    #region IAmendable members

    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Checks the base first and stops at the first amended holder; the computed lists never count
    /// as changes.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;

        if (v_Owner.IsAmended()) return true;

        if (v_Suchbegriff.IsAmended()) return true;

        if (v_Organisation.IsAmended()) return true;

        return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();

        v_Owner.Reinit();
        v_Suchbegriff.Reinit();
        v_Organisation.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
    }

    #endregion

    #region bookkeeping members

    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }

    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
    }

    /// <summary>
    /// This is the only place the three caches are reset. For example, after Suchbegriff changes,
    /// the Server list reflects the new value only once this has run.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();

        server = null;

        erlaubteOrgniasationen = null;

        anzeige = null;
    }

    /// <summary>
    /// Only keys present in the row are applied, so a missing key leaves the current value
    /// unchanged. Values go in through AssignValueQuietly, not through the setters.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);

        if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");

        if (value.ContainsKey("Suchbegriff")) v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");

        if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
    }

    #endregion

    #region database persistence members

    /// <summary>
    /// Adds the three column names to the UPDATE assignments. AddUpdateCommandParameters adds a
    /// parameter under each same name, so the two methods change together.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);

        AddUpdateAssignment(assignments, "Owner");

        AddUpdateAssignment(assignments, "Suchbegriff");

        AddUpdateAssignment(assignments, "Organisation");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);

        // References are written as their Id, while Suchbegriff is written as its text.
        AddDbParameter(parameters, "Owner", this.v_Owner.Id);

        AddDbParameter(parameters, "Suchbegriff", Suchbegriff);

        AddDbParameter(parameters, "Organisation", this.v_Organisation.Id);
    }

    #endregion

    #region xml members

    /// <summary>
    /// Reads only Owner, Suchbegriff and Organisation; the Server, ErlaubteOrgniasationen and
    /// Anzeige elements that WriteXml emits are ignored on the way back in. Assignments go through
    /// the public setters.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);

        foreach (XmlNode childNode in node.ChildNodes)
        {
            var content = childNode.InnerText;
            // Null when the element has no Loid attribute. Guid.Parse below throws FormatException
            // for a non-empty value that is not a GUID.
            var loidAsString = childNode.Attributes?["Loid"]?.Value;

            switch (childNode.Name)
            {
                case "Owner":
                    // An empty or missing Loid clears Owner.
                    Owner = string.IsNullOrEmpty(loidAsString) ? null : ObjectByValue<User>("Loid", Guid.Parse(loidAsString));
                    break;
                case "Suchbegriff":
                    Suchbegriff = content;
                    break;
                case "Organisation":
                    // Looks up by Loid first and falls back to matching Anzeige against the
                    // element text, but only when a Loid is present. For example, a Loid that
                    // matches no object plus the text "X" yields the Organisation whose Anzeige is
                    // "X", while no Loid yields null without any fallback.
                    Organisation = string.IsNullOrEmpty(loidAsString) ? null : (ObjectByValue<Organisation>("Loid", Guid.Parse(loidAsString)) ?? ObjectByValue<Organisation>("Anzeige", content));
                    break;
            }
        }
    }

    /// <summary>
    /// Writes the base content, then the elements in property order. Reading Server,
    /// ErlaubteOrgniasationen and Anzeige here triggers their computation if they are not cached.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);

        writer.WriteElement("Owner", Owner);
        writer.WriteElement("Server", Server == null ? null : Server.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
        writer.WriteElement("Suchbegriff", Suchbegriff);
        writer.WriteElement("ErlaubteOrgniasationen", ErlaubteOrgniasationen == null ? null : ErlaubteOrgniasationen.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
        writer.WriteElement("Organisation", Organisation);
        writer.WriteElement("Anzeige", Anzeige);
    }

    #endregion

    #region data transfer members

    /// <summary>
    /// Flattens references to Loids. List entries without a Loid are dropped: three servers of
    /// which one has no Loid give a list of two GUIDs. An unset Owner or Organisation gives null.
    /// </summary>
    public DataObjects.VerwaltungVonServer ToDataObject()
    {
        var result = new DataObjects.VerwaltungVonServer
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
        };

        result.Owner = this.Owner?.Loid;

        result.Server = Server == null ? null : Server.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

        result.Suchbegriff = this.Suchbegriff;

        result.ErlaubteOrgniasationen = ErlaubteOrgniasationen == null ? null : ErlaubteOrgniasationen.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

        result.Organisation = this.Organisation?.Loid;

        result.Anzeige = Anzeige;

        return result;
    }

    #endregion

    #region Object members

    public override string EntityName { get { return "Verwaltung von Server"; } }

    /// <summary>
    /// Prefixes and brackets every column (prefix "t" gives t.[Id], t.[Loid] and so on), joined by
    /// ToCommaSeparatedString.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString(); }

    public static VerwaltungVonServer NewObject() { return NewObject<VerwaltungVonServer>(); }

    /// <summary>
    /// Uses all objects when no inverse attribute name is given; otherwise uses those whose column
    /// equals the target's Id, and a target that is not an Object gives a null id. Objects without
    /// an Id are skipped, and two objects with the same key make ToDictionary throw.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        var id = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;

        // Keys are the object's ToString text followed by v_Id.ToTechnicalString(); values are the
        // Id.
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonServer>() : ObjectsByValue<VerwaltungVonServer>(inverseAttributeName, id)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    #endregion Object members

    #region static accessor members

    /// <summary>
    /// The static accessors pass this concrete type to the generic Object lookups; settings default
    /// to null.
    /// </summary>
    public static IList<VerwaltungVonServer> AllObjects(DatabaseSettings settings = null)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<VerwaltungVonServer>(settings);
    }

    public static VerwaltungVonServer ObjectById(int? id, DatabaseSettings settings = null)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<VerwaltungVonServer>(id, settings);
    }

    public static VerwaltungVonServer ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<VerwaltungVonServer>(loid, settings);
    }

    public static VerwaltungVonServer OwnObject()
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<VerwaltungVonServer>();
    }

    public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, bool? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonServer>(columnName, value);
    }

    public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, Guid? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonServer>(columnName, value);
    }

    public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, DateTime? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonServer>(columnName, value);
    }

    public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, int? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonServer>(columnName, value);
    }

    public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, decimal? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonServer>(columnName, value);
    }

    public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<VerwaltungVonServer>(columnName, value);
    }

    public static IList<VerwaltungVonServer> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<VerwaltungVonServer>(sql, settings);
    }

    /// <summary>
    /// Non-string values become null through the as cast before the LIKE condition is built.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value) { return BuildSelectStatement(typeof(VerwaltungVonServer), new LikeCondition(columnName, value as string)); }

    public static string BuildSelectStatement(string columnName, object value) { return BuildSelectStatement(typeof(VerwaltungVonServer), new EqualCondition(new EqualColumn(columnName), value)); }

    public static string BuildSelectStatement(SqlCondition condition) { return BuildSelectStatement(typeof(VerwaltungVonServer), condition, (OrderByColumn)null); }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return BuildSelectStatement(typeof(VerwaltungVonServer), condition, orderByColumns, null); }

    /// <summary>
    /// Wraps the single order column in an array, and a null column passes null.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return BuildSelectStatement(typeof(VerwaltungVonServer), condition, (orderByColumns == null) ? null : new OrderByColumn[] { orderByColumns }, name); }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) { return BuildSelectStatement(typeof(VerwaltungVonServer), condition, orderByColumns, null); }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) { return BuildSelectStatement(typeof(VerwaltungVonServer), condition, orderByColumns, tableNameInSql); }

    #endregion static accessor members
}
