/*
 * Maps the Kommunikationskanal table onto an object of the shared Object base. Besides the
 * inherited Id, Loid, timestamps and SortKey, the table has one text column, Bezeichnung. Every
 * lifecycle hook calls the base first and then handles the single StringValue field, so loading,
 * change tracking, SQL updates and XML round trips all pass through v_Bezeichnung. The static
 * helpers fix the generic base queries to the concrete Kommunikationskanal type, and the empty
 * subclass at the end is the type they create and return.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace de.ixvivia.Share.Objects.Objects;

public abstract class KommunikationskanalBase : de.ixvivia.Charis.Objects.Abstract.Object
{
    #region db mapping
    public static readonly string TableName = "Kommunikationskanal";
    /// <summary>
    /// Both column lists carry the same six names, and CompositionPropertyNames is empty because
    /// the type owns no composed child objects.
    /// </summary>
    public static readonly String[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung" };
    public static readonly String[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung" };
    public static readonly String[] CompositionPropertyNames = new String[0];
    public override string DbTableName => "Kommunikationskanal";
    #endregion

    #region Constructor
    protected KommunikationskanalBase()
    {
        // The value holder is created before any load or copy can reach it, and it is bound to
        // this object under the column name that the persistence and XML code use.
        v_Bezeichnung = new StringValue(this, "Bezeichnung");
    }
    #endregion

    #region Standard methods
    public override string ToString()
    {
        // Falls back to the base text when Bezeichnung is null. KeyIdMap builds its keys from this
        // text.
        return (Bezeichnung == null) ? base.ToString() : Bezeichnung.ToString();
    }
    #endregion

    #region Countable
    public  int GetCompositionObjectsCount()
    {
        // Counts only the object itself, because there are no compositions, so the result is
        // always 1.
        int retval = 1;
        return retval;
    }
    #endregion

    #region Deep Copy and Load
    public virtual void DeepCopyFrom(Kommunikationskanal source, ProgressObserver progressObserver= null)
    {
        // The observer is optional and gets one increment per copied object. The base copy runs
        // first, then the name is assigned between StartQuietMode and StopQuietMode, and the
        // finally block ends the quiet mode even if the assignment throws.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        base.DeepCopyFrom(source);
        StartQuietMode();
        try
        {
            Bezeichnung = source.Bezeichnung;
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void DeepLoad()
    {
        // There are no compositions to load, so the try block is empty. The method only measures
        // the base load and logs its duration from this timestamp.
        var time = DateTime.Now;

        base.DeepLoad();
        StartQuietMode();
        try
        {
        }
        finally
        {
            StopQuietMode();
            Charis.Conf.Logging.LogDuration(MethodBase.GetCurrentMethod(), time, ToString());
        }
    }
    #endregion

    #region Properties
    public static readonly string IdentifyingAttributeName = "Bezeichnung";
    /// <summary>
    /// Reads take no lock, but writes lock on this, so setters called from UpdateFromXml,
    /// DeepCopyFrom or elsewhere store their values one at a time.
    /// </summary>
    public string Bezeichnung
    {
        get => v_Bezeichnung._Value;
        set
        {
            lock (this)
            {
                v_Bezeichnung._Value = value;
            }
        }
    }
    // values of properties
    public StringValue v_Bezeichnung { get; }
    #endregion

    #region Change detection & Value refreshing
    public override void OnAmended()
    {
        base.OnAmended();
    }

    public override bool IsAmended()
    {
        // The object counts as amended as soon as the base or the name value reports a change.
        if (base.IsAmended()) return true;
        if (v_Bezeichnung.IsAmended()) return true;
        return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Bezeichnung.Reinit();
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
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Only keys present in the dictionary are applied, so a partial row leaves Bezeichnung
        // unchanged. The value goes through AssignValueQuietly rather than the locking setter.
        if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        // This method and AddUpdateCommandParameters must name the same columns, because each
        // assignment added here needs a matching parameter there.
        AddUpdateAssignment(assignments, "Bezeichnung");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
    }
    #endregion

    #region Xml Serializing
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        // After the base has read its own elements, children other than Bezeichnung are ignored.
        // The value is set through the property, so it takes the same lock as any other write.
        foreach (XmlNode childNode in node.ChildNodes)
        {
            var innerText = childNode.InnerText;
            switch (childNode.Name)
            {
                case "Bezeichnung":
                    Bezeichnung = innerText;
                    break;
            }
        }
    }

    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("Bezeichnung", Bezeichnung);
    }
    #endregion

    #region Utility methods
    public override string EntityName => "Kommunikationskanal";

    public static Kommunikationskanal NewObject()
    {
        return NewObject<Kommunikationskanal>();
    }

    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // Each key joins the display text and the technical form of the Id, so two channels with
        // the same Bezeichnung still get distinct keys for ToDictionary. Objects without an Id are
        // skipped. Without inverseAttributeName all channels are used; otherwise only those whose
        // named column equals the target's Id, which is null when the target is not an Object.
        var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
        return (
            from x in string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Kommunikationskanal>() : ObjectsByValue<Kommunikationskanal>(inverseAttributeName, targetId)
            where x.Id is not null
            select x)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }
    #endregion

    #region Db access methods
    public static IList<Kommunikationskanal> AllObjects(DatabaseSettings settings = null)
    {
        return AllObjects<Kommunikationskanal>(settings);
    }

    public static Kommunikationskanal ObjectById(int? id, DatabaseSettings settings = null)
    {
        return ObjectById<Kommunikationskanal>(id, settings);
    }

    public static Kommunikationskanal ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<Kommunikationskanal>(loid, settings);
    }

    public static Kommunikationskanal OwnObject()
    {
        return OwnObject<Kommunikationskanal>();
    }

    public static IList<Kommunikationskanal> ObjectsByValue(string columnName, bool? value)
    {
        return ObjectsByValue<Kommunikationskanal>(columnName, value);
    }

    public static IList<Kommunikationskanal> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<Kommunikationskanal>(columnName, value);
    }

    public static IList<Kommunikationskanal> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<Kommunikationskanal>(columnName, value);
    }

    public static IList<Kommunikationskanal> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<Kommunikationskanal>(columnName, value);
    }

    public static IList<Kommunikationskanal> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<Kommunikationskanal>(columnName, value);
    }

    public static IList<Kommunikationskanal> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<Kommunikationskanal>(columnName, value);
    }

    public static IList<Kommunikationskanal> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<Kommunikationskanal>(sql, settings); // note: if <T> is Object the caller must type cast, else .
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // A value that is not a string becomes null through the as cast.
        return BuildSelectStatement(typeof(Kommunikationskanal), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        // Every overload below ends in the base method that takes the Type, fixed here to
        // Kommunikationskanal.
        return BuildSelectStatement(typeof(Kommunikationskanal), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(Kommunikationskanal), condition, null as OrderByColumn);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(Kommunikationskanal), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single order column is wrapped in a one-element array, and null stays null so that no
        // ordering is passed on.
        return BuildSelectStatement(typeof(Kommunikationskanal), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(Kommunikationskanal), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(Kommunikationskanal), condition, orderByColumns, tableNameInSql);
    }
    #endregion
}

/// <summary>
/// Concrete type that the static helpers instantiate and return; it adds the IKommunikationskanal
/// interface.
/// </summary>
public class Kommunikationskanal : KommunikationskanalBase, IKommunikationskanal
{
}
