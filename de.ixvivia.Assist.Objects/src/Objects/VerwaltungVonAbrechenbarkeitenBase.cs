/*
 * Gives an abstract persistent entity one owning User, stored by id, and a lazily loaded list of
 * Abrechenbarkeit objects. Loading, saving and change tracking run through base-class hooks:
 * UpdateObjectFromPersistentValues reads the Owner column, AddUpdateAssignments and
 * AddUpdateCommandParameters write it back, and IsAmended and ReinitValues follow the v_Owner
 * wrapper. The same Owner value is also carried through XML import and export, deep copy and the
 * DataObjects DTO. Bulk assignments run between StartQuietMode and StopQuietMode, with the stop in
 * finally so quiet mode never stays on after an exception. The static members pass the concrete
 * type VerwaltungVonAbrechenbarkeiten to the generic helpers of Object for finding objects and
 * building SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using Microsoft.Win32;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Assist.Objects.Objects
{
/// <summary>
/// Abstract base. The static finders and NewObject create and cast to the derived type
/// VerwaltungVonAbrechenbarkeiten, so that type must derive from this class.
/// </summary>
public abstract class VerwaltungVonAbrechenbarkeitenBase : Object
{


    /// <summary>
    /// Cache behind Abrechenbarkeiten. Null means it is not loaded yet, and RefreshDynamicValues
    /// sets it back to null to force a reload.
    /// </summary>
    protected IList<Abrechenbarkeit> abrechenbarkeiten;

    #region Properties

    public override string DbTableName 
    {
        get { return TableName; }
    }


    /// <summary>
    /// Only the exact, case-sensitive name "Abrechenbarkeiten" yields a new Abrechenbarkeit. Any
    /// other attribute name returns null.
    /// </summary>
    public override Object AddObjectFor(string attributeName) 
    {
        switch(attributeName)
        {
            case "Abrechenbarkeiten":
                return Object.NewObject<Abrechenbarkeit>();
        }
        return null;
    }

    #endregion

    #region Methods

    #region Compositions



    #region Abrechenbarkeiten

    /// <summary>
    /// Each of these list actions passes the composition name to the administration object and
    /// returns null, meaning no message is shown.
    /// </summary>
    public virtual string AbrechenbarkeitAusAbrechenbarkeitenÖffnen(IObjectAdministration admin)
    {
        admin.ActivateSelectedRow(nameof(Abrechenbarkeiten));
        return null!;
    }

    public virtual string AbrechenbarkeitInAbrechenbarkeitenAnlegen(IObjectAdministration admin)
    {
        admin.AddRow(nameof(Abrechenbarkeiten), true);
        return null!;
    }

    public virtual string AbrechenbarkeitAusAbrechenbarkeitenLöschen(IObjectAdministration admin)
    {
        admin.DeleteSelectedRow(nameof(Abrechenbarkeiten));
        // Unlike the other actions, deletion always returns a fixed notice text after the selected
        // row is deleted.
        return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
    }

    public virtual string AbrechenbarkeitAusAbrechenbarkeitenNachOben(IObjectAdministration admin)
    {
        admin.MoveUpSelectedRow(nameof(Abrechenbarkeiten));
        return null!;
    }

    public virtual string AbrechenbarkeitAusAbrechenbarkeitenNachUnten(IObjectAdministration admin)
    {
        admin.MoveDownSelectedRow(nameof(Abrechenbarkeiten));
        return null!;
    }

    #endregion

    /// <summary>
    /// Returns the constant 1 whatever the list holds.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        var result = 1;
        return result;
    }

    /// <summary>
    /// The base copy runs first, then Owner is copied in quiet mode. A null source gives a null
    /// Owner through the null-conditional operator. The Abrechenbarkeiten list is not copied.
    /// </summary>
    public virtual void DeepCopyFrom(VerwaltungVonAbrechenbarkeiten source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        base.DeepCopyFrom(source);

        StartQuietMode();
        try 
        {
            Owner = source?.Owner;
        }
        finally
        {
            StopQuietMode();
        }
    }

    #endregion
    #endregion
    #region Basic

    public override void DeepLoad()
    {
        // Each attribute is read once, apparently so that lazily loaded values such as Owner get
        // resolved inside quiet mode. The time taken is logged in finally, so it is recorded even
        // when loading fails.
        DateTime start = DateTime.Now;

        // The base load runs before the attribute reads below, outside quiet mode.
        base.DeepLoad();

        StartQuietMode();
        try 
        {
    
            _ = Id;

            _ = Loid;

            _ = CreatedOn;

            _ = UpdatedOn;

            _ = SortKey;

            _ = Owner;

        }
        finally 
        {
            StopQuietMode();
            Log.LogDuration(MethodInfo.GetCurrentMethod(), start, ToString());
        }
    }

    #region Constructor

    /// <summary>
    /// v_Owner must be created here, before any access to Owner, because the property getter and
    /// setter use it without a null check.
    /// </summary>
    protected VerwaltungVonAbrechenbarkeitenBase() : base()
    {

        v_Owner = new ReferenceByIdValue<User>(this, "Owner");

    }

    #endregion

    #region Attributes

    /// <summary>
    /// The setter skips the assignment when the new user equals the current one, so assigning the
    /// same user leaves the value wrapper untouched.
    /// </summary>
    public User Owner
    {
        get { return v_Owner._Value; }
        set
        {
            if (!Equals(v_Owner._Value, value))
                v_Owner._Value = value;
        }
    }

    #endregion

    #region Values

 	/// <summary>
 	/// Holds the referenced User together with its Id. AddUpdateCommandParameters writes that Id to
 	/// the Owner column.
 	/// </summary>
 	public ReferenceByIdValue<User> v_Owner { get; }

    #endregion

    #region Compositions

    /// <summary>
    /// On first access this loads every Abrechenbarkeit object for DbSettings, not filtered by this
    /// object, and caches the list until RefreshDynamicValues clears it.
    /// </summary>
    public IList<Abrechenbarkeit> Abrechenbarkeiten
    {
        get { return abrechenbarkeiten ??= AbrechenbarkeitBase.AllObjects(DbSettings); }
    }

    #endregion
    #region Status

 	public override void OnAmended()
 	{
		base.OnAmended();

	}

	/// <summary>
	/// Reports a change when the base attributes changed or the Owner reference changed.
	/// </summary>
	public override bool IsAmended()
	{
		if (base.IsAmended()) return true;
		if (v_Owner.IsAmended()) return true;

		return false;
	} 
    #endregion

    #region Persistence

    public override void ReinitValues()
    {
        base.ReinitValues();

        // Resets the Owner wrapper after the base values, so both are re-initialised together.
        v_Owner.Reinit();

    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();

    }

    #region
    #endregion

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

        // Drops the cached list so the next read of Abrechenbarkeiten queries the database again.
        abrechenbarkeiten = null!;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);

        // Owner is assigned only when the row carries that key, so a missing column leaves the
        // current value in place. The assignment is quiet.
        if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);

        // The assignment here and the parameter added in AddUpdateCommandParameters both use the
        // name "Owner".
        AddUpdateAssignment(assignments, "Owner");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);

        AddDbParameter(parameters, "Owner", v_Owner.Id);
    }

    #endregion
    #region XML

    /// <summary>
    /// Reads child elements after the base import. A Loid element is parsed from its inner text,
    /// and an empty text gives null. An Owner element is resolved through its Loid attribute to the
    /// User whose Loid column matches. A missing or empty attribute gives a null Owner. Other
    /// element names are skipped here.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);

        StartQuietMode();

        try 
        {
            foreach (XmlNode x in node.ChildNodes)
            {
                var attrValue = x.InnerText;
                var refAttrValue = x.Attributes?["Loid"]?.Value;
                switch (x.Name)
                {
                    case nameof(Loid):
                        Loid = (string.IsNullOrEmpty(attrValue)
                        ? null
                        : new Guid(attrValue));
                        // Saves straight after the Loid is set, while quiet mode is still on and
                        // before any later elements such as Owner are read.
                        WriteToDatabase();
                        continue;
                    case "Owner":
                        // Guid.Parse throws a FormatException on a malformed Loid attribute. The
                        // finally block still ends quiet mode.
                        Owner = string.IsNullOrEmpty(refAttrValue) ? null : ObjectByValue<User>("Loid", Guid.Parse(refAttrValue));
                        continue;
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
        
        // Reading Abrechenbarkeiten here triggers the lazy load, so the export holds the full
        // unfiltered list.
        writer.WriteElement("Abrechenbarkeiten", Abrechenbarkeiten?.Select(x => x).ToArray());
    }


    #endregion
    #region DTO

    #region ToDataObject

    /// <summary>
    /// Owner becomes its Loid. List entries without a Loid are dropped, so three entries of which
    /// one lacks a Loid give a list of two Guids.
    /// </summary>
    public DataObjects.VerwaltungVonAbrechenbarkeiten ToDataObject()
    {
        return new DataObjects.VerwaltungVonAbrechenbarkeiten()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Owner = this.Owner?.Loid,
            Abrechenbarkeiten = this.Abrechenbarkeiten?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
        };
    }

    #endregion
    #region UpdateFromDataObject

    /// <summary>
    /// Only Loid, the two timestamps and Owner are taken. Id, SortKey and the list are left
    /// unchanged, and quiet mode is not used. Owner is looked up by Loid.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.VerwaltungVonAbrechenbarkeiten from)
    {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        Owner = Object.ObjectByLoid<User>(from.Owner);
    }

    #endregion

    #endregion

    public override string EntityName
    {
        get { return "Verwaltung von Abrechenbarkeiten"; }
    }

    #region Static

    public static string GetColumnNamesAsString(string prefix)
    {
        // With prefix "x" this yields x.[Id], x.[Loid] and so on for each name in ColumnNames,
        // comma separated.
        return ColumnNames.Select(name => $"{prefix + ".[" + name + "]"}").ToCommaSeparatedString();
    }

    public static VerwaltungVonAbrechenbarkeiten NewObject()
    {
        return (VerwaltungVonAbrechenbarkeiten) Object.NewObject<VerwaltungVonAbrechenbarkeiten>();
    }

    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // Uses the Id of the target when it is an Object, otherwise null.
        var inverseValue = (inverseAttributeTarget as Object)?.Id;
        // With no inverse attribute name, all objects are used. Otherwise only those whose column
        // equals inverseValue are used. Objects without an Id are skipped. Keys join ToString with
        // the technical Id string, and ToDictionary throws if two keys are equal.
        return (string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects<VerwaltungVonAbrechenbarkeiten>()
                : ObjectsByValue<VerwaltungVonAbrechenbarkeiten>(inverseAttributeName, inverseValue)
            )
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
    }

    public static IList<VerwaltungVonAbrechenbarkeiten> AllObjects(DatabaseSettings settings = null)
    {
        return Object.AllObjects<VerwaltungVonAbrechenbarkeiten>(settings);
    }

    /// <summary>
    /// Returns at most 10 rows, oldest UpdatedOn first and then by Id, after the condition built
    /// from knownUpTo and knownUpToId. Joins and conditions are inserted as written, so
    /// additionalConditions must begin with "and" to follow "1=1".
    /// </summary>
    public static IList<VerwaltungVonAbrechenbarkeiten> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        var sql =
            $@"select top 10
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
    x.Id asc";
        return Object.ObjectsUsingSql<VerwaltungVonAbrechenbarkeiten>(sql);
    }

    public static VerwaltungVonAbrechenbarkeiten ObjectById(int? id, DatabaseSettings settings = null)
    {
        return Object.ObjectById<VerwaltungVonAbrechenbarkeiten>(id, settings);
    }

    public static VerwaltungVonAbrechenbarkeiten ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return Object.ObjectByLoid<VerwaltungVonAbrechenbarkeiten>(loid, settings);
    }

    /// <summary>
    /// Delegates to the generic OwnObject for the derived type.
    /// </summary>
    public static VerwaltungVonAbrechenbarkeiten OwnObject()
    {
        return Object.OwnObject<VerwaltungVonAbrechenbarkeiten>();
    }

    /// <summary>
    /// One overload per value type, so a null literal needs a cast to pick an overload. Each one
    /// delegates to the generic ObjectsByValue.
    /// </summary>
    public static IList<VerwaltungVonAbrechenbarkeiten> ObjectsByValue(string columnName, bool? value)
    {

        return Object.ObjectsByValue<VerwaltungVonAbrechenbarkeiten>(columnName, value);
    }

    public static IList<VerwaltungVonAbrechenbarkeiten> ObjectsByValue(string columnName, Guid? value)
    {

        return Object.ObjectsByValue<VerwaltungVonAbrechenbarkeiten>(columnName, value);
    }

    public static IList<VerwaltungVonAbrechenbarkeiten> ObjectsByValue(string columnName, DateTime? value)
    {

        return Object.ObjectsByValue<VerwaltungVonAbrechenbarkeiten>(columnName, value);
    }

    public static IList<VerwaltungVonAbrechenbarkeiten> ObjectsByValue(string columnName, int? value)
    {

        return Object.ObjectsByValue<VerwaltungVonAbrechenbarkeiten>(columnName, value);
    }

    public static IList<VerwaltungVonAbrechenbarkeiten> ObjectsByValue(string columnName, decimal? value)
    {

        return Object.ObjectsByValue<VerwaltungVonAbrechenbarkeiten>(columnName, value);
    }

    public static IList<VerwaltungVonAbrechenbarkeiten> ObjectsByValue(string columnName, string value)
    {

        return Object.ObjectsByValue<VerwaltungVonAbrechenbarkeiten>(columnName, value);
    }

    public static IList<VerwaltungVonAbrechenbarkeiten> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return Object.ObjectsUsingSql<VerwaltungVonAbrechenbarkeiten>(sql, settings);
    }

    #region
    #endregion

    #endregion

    public static readonly string TableName = "VerwaltungVonAbrechenbarkeiten";
    /// <summary>
    /// GetColumnNamesAsString builds its select list from this array.
    /// </summary>
    public static readonly string[] ColumnNames = new [] {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner"};
    public static readonly string[] AllColumnNames = new [] {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner"};
    /// <summary>
    /// Empty: no composition property names are listed.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = new string[0];
    public static readonly string IdentifyingAttributeName = "";

    #endregion

    #region SqlSugar

    /// <summary>
    /// Build statement to load objects from database.
    /// </summary>
    /// <param name="columnName">Name of column of table</param>
    /// <param name="value">Wert</param>
    /// <returns>SQL statement string</returns>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // The value is cast with as string, so any non-string value reaches LikeCondition as null.
        bool selectDistinctColumnNames = false;
        return BuildSelectStatement(typeof(VerwaltungVonAbrechenbarkeiten), new LikeCondition(columnName, value as string), selectDistinctColumnNames);
    }

    /// <summary>
    /// Build statement to load objects from database.
    /// </summary>
    /// <param name="columnName">Name of column of table</param>
    /// <param name="value">Wert</param>
    /// <returns>SQL statement string</returns>
    public static string BuildSelectStatement(string columnName, object value)
    {
        bool selectDistinctColumnNames = false;
        // Builds an equality condition on the named column. Distinct selection is off.
        return BuildSelectStatement(typeof(VerwaltungVonAbrechenbarkeiten), new EqualCondition(new EqualColumn(columnName), value), selectDistinctColumnNames);
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        OrderByColumn orderByColumns = null;
        bool selectDistinctColumnNames = false;

        // Fills the defaults of no ordering and no distinct selection before calling the generic
        // builder.
        return BuildSelectStatement(typeof(VerwaltungVonAbrechenbarkeiten), condition, orderByColumns, selectDistinctColumnNames);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        string name = null;
        bool selectDistinctColumnNames = false;
        // Passes a null table name and distinct selection off along with the given ordering.
        return BuildSelectStatement(typeof(VerwaltungVonAbrechenbarkeiten), condition, orderByColumns, name, selectDistinctColumnNames);
    }


    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        bool selectDistinctColumnNames = false;
        // Wraps a single order column in a one-element array and keeps null as null, so the
        // list-based builder is used.
        return BuildSelectStatement(typeof(VerwaltungVonAbrechenbarkeiten), condition, (orderByColumns == null 
                            ? null : new [] {orderByColumns}
                        ), name, selectDistinctColumnNames);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>  orderByColumns)
    {
        string name = null;
        bool selectDistinctColumnNames = false;
        // Same as the single-column case, but with a list of order columns and a null table name.
        return BuildSelectStatement(typeof(VerwaltungVonAbrechenbarkeiten), condition, orderByColumns, name, selectDistinctColumnNames);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        bool selectDistinctColumnNames = false;
        // Passes tableNameInSql through to the builder with distinct selection off.
        return BuildSelectStatement(typeof(VerwaltungVonAbrechenbarkeiten), condition, orderByColumns, tableNameInSql, selectDistinctColumnNames);
    }

    #endregion

}

}
