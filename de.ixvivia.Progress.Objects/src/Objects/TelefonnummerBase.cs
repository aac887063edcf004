using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using Serilog;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Verwendungskategorie = de.ixvivia.Share.Objects.Objects.Verwendungskategorie;
// ReSharper disable UnusedMember.Global
// ReSharper disable MemberCanBeProtected.Global
// ReSharper disable ArrangeAccessorOwnerBody
// ReSharper disable UnusedMethodReturnValue.Global
namespace de.ixvivia.Progress.Objects.Objects
{
/// <summary>
/// Generated class that combines all code parts for the type Telefonnummer.
/// </summary>
public abstract class TelefonnummerBase : Object
{
    #region class TelefonnummerBase

    #region Database mapping

    /// <summary>
    /// Table name of the Telefonnummer type in the database.
    /// </summary>
    public override string DbTableName => TableName;

    #endregion Database mapping

    #region Lookup arrays

    /// <summary>
    /// Constant holding the database table name of the type <see cref="Telefonnummer"/>.
    /// </summary>
    public static readonly string TableName = @"Telefonnummer";

    /// <summary>
    /// Array that holds all column names of this type, including those of the base type<br />
    /// <see cref="de.ixvivia.Progress.Objects.Objects.TelefonnummerBase.AllColumnNames"/>.
    /// </summary>
    public new static readonly string[] ColumnNames =
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Ansprechperson",
        "Nummer",
        "NurImNotfallBenutzen",
        "Bemerkung",
        "Kategorie",
    };

    /// <summary>
    /// Array that holds all column names, including those of the base type.
    /// </summary>
    public new static readonly string[] AllColumnNames =
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Ansprechperson",
        "Nummer",
        "NurImNotfallBenutzen",
        "Bemerkung",
        "Kategorie",
    };

    /// <summary>
    /// Array that holds the names of all 1:n compositions (including the base class)
    /// </summary>
    public new static readonly string[] CompositionPropertyNames = 
    {
    };

    /// <summary>
    /// Name of the identifying attribute of this type.
    /// </summary>
    public new static readonly string IdentifyingAttributeName = "";
    #endregion Lookup arrays

    #region Object count

    /// <summary>
    /// Always 1 for this type: there are no composition collections, so the count is only this
    /// instance itself.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        int result;
        result = 1;
        return result;
    }

    #endregion Object count

    #region Deep-Copy

    /// <summary>
    /// Copies all properties from <paramref name="source"/> to this instance.
    /// Compositions and Loids are left untouched
    /// </summary>
    /// <param name="source">The instance to copy from.</param>
    /// <param name="progressObserver"></param>
    public virtual void DeepCopyFrom(Telefonnummer source, ProgressObserver progressObserver = null)
    {
        // Progress is reported before the copy and is skipped entirely when no observer is passed.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);

        // Quiet mode wraps the value assignments; the finally block ensures it is switched off
        // again even if a setter throws.
        StartQuietMode();
        try
        { 
            // A null source yields null for every field here, so copying from null clears the
            // values instead of throwing at this point.
            Nummer = source?.Nummer;
            NurImNotfallBenutzen = source?.NurImNotfallBenutzen;
            Bemerkung = source?.Bemerkung;
            Kategorie = source?.Kategorie;
        }
        finally
        {
             StopQuietMode();
        }
    }

    /// <summary>
    /// Loads all composition objects and references within this object instance.
    /// </summary>
    public override void DeepLoad()
    {
        // The start time is taken before the base load so the logged duration covers the whole
        // deep load.
        var start = DateTime.Now;
        base.DeepLoad();

        StartQuietMode();
        try
        { 
            // Each property is read only for its getter's side effect, which is assumed to be
            // loading the value; the values themselves are never used.
            _ = Id;
            _ = Loid;
            _ = CreatedOn;
            _ = UpdatedOn;
            _ = SortKey;
            _ = Ansprechperson;
            _ = Nummer;
            _ = NurImNotfallBenutzen;
            _ = Bemerkung;
            _ = Kategorie;
        }
        finally
        {
             StopQuietMode();
             // Logged in finally, so the duration is recorded even when loading fails.
             Charis.Conf.Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, ToString());
        }
    }
    #endregion Deep-Copy

    #region Constructors

    /// <summary>
    /// Every value holder must exist before any property is touched, because each getter and setter
    /// dereferences its holder without a null check.
    /// </summary>
    protected TelefonnummerBase()
    { 
        // The false argument is passed to both reference holders, Ansprechperson and Kategorie,
        // alike.
        v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson", false);
        v_Nummer = new PhoneNumberValue(this, "Nummer");
        v_NurImNotfallBenutzen = new BooleanValue(this, "NurImNotfallBenutzen");
        v_Bemerkung = new StringValue(this, "Bemerkung");
        v_Kategorie = new ReferenceByIdValue<Verwendungskategorie>(this, "Kategorie", false);
    }

    #endregion Constructors

    #region Property handling 

    public Ansprechperson Ansprechperson
    {
        get => v_Ansprechperson._Value;
        // The reference setters assign only when the value differs by object.Equals, so setting
        // the same reference does not reach the holder; the plain value setters below always
        // assign.
        set { lock (this) {if (!object.Equals(v_Ansprechperson._Value, value)) v_Ansprechperson._Value = value; } }
    }
    public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get;}

    public string Nummer
    {
        get => v_Nummer._Value;
        set { lock (this) { v_Nummer._Value = value; } }
    }

    public PhoneNumberValue v_Nummer { get;}

    public bool? NurImNotfallBenutzen
    {
        get => v_NurImNotfallBenutzen._Value;
        set { lock (this) { v_NurImNotfallBenutzen._Value = value; } }
    }

    public BooleanValue v_NurImNotfallBenutzen { get;}

    public string Bemerkung
    {
        get => v_Bemerkung._Value;
        set { lock (this) { v_Bemerkung._Value = value; } }
    }

    public StringValue v_Bemerkung { get;}

    /// <summary>
    /// Declared new, so it hides a base member of the same name; code that calls through the base
    /// type reaches the hidden member, not this one.
    /// </summary>
    public new Verwendungskategorie Kategorie
    {
        get => v_Kategorie._Value;
        set { lock (this) {if (!object.Equals(v_Kategorie._Value, value)) v_Kategorie._Value = value; } }
    }
    public new ReferenceByIdValue<Verwendungskategorie> v_Kategorie { get;}
    #endregion Property handling 

    #region Object behavior methods 

    public override void OnAmended()
    {
        base.OnAmended();

        // Amending this record also amends the referenced contact person, if one is set.
        Ansprechperson?.OnAmended();
    }

    public override bool IsAmended()
    {
        // Returns at the first amended value; the base state is checked before this type's own
        // values.
        if(base.IsAmended()) return true;
        if(v_Ansprechperson.IsAmended()) return true;
        if(v_Nummer.IsAmended()) return true;
        if(v_NurImNotfallBenutzen.IsAmended()) return true;
        if(v_Bemerkung.IsAmended()) return true;
        if(v_Kategorie.IsAmended()) return true;
        return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Ansprechperson.Reinit();
        v_Nummer.Reinit();
        v_NurImNotfallBenutzen.Reinit();
        v_Bemerkung.Reinit();
        v_Kategorie.Reinit();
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

        // Refreshing dynamic values also refreshes the referenced contact person, if one is set.
        Ansprechperson?.Refresh();
    }

    #endregion Object behavior methods 

    #region Database write methods

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Only keys present in the dictionary are applied, so a partial row leaves the other
        // values as they are.
        if(value.ContainsKey("Ansprechperson")) v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
        if(value.ContainsKey("Nummer")) v_Nummer.AssignValueQuietly(value["Nummer"], "Nummer");
        if(value.ContainsKey("NurImNotfallBenutzen")) v_NurImNotfallBenutzen.AssignValueQuietly(value["NurImNotfallBenutzen"], "NurImNotfallBenutzen");
        if(value.ContainsKey("Bemerkung")) v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
        if(value.ContainsKey("Kategorie")) v_Kategorie.AssignValueQuietly(value["Kategorie"], "Kategorie");
    }

    /// <summary>
    /// These column names must stay in step with the parameters added in
    /// AddUpdateCommandParameters.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Ansprechperson");
        AddUpdateAssignment(assignments, "Nummer");
        AddUpdateAssignment(assignments, "NurImNotfallBenutzen");
        AddUpdateAssignment(assignments, "Bemerkung");
        AddUpdateAssignment(assignments, "Kategorie");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // References are written as their Id, not as the object, so an unset reference writes its
        // Id value.
        AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
        AddDbParameter(parameters, "Nummer", Nummer);
        AddDbParameter(parameters, "NurImNotfallBenutzen", NurImNotfallBenutzen);
        AddDbParameter(parameters, "Bemerkung", Bemerkung);
        AddDbParameter(parameters, "Kategorie", v_Kategorie.Id);
    }

    #endregion Database write methods 

    #region XML methods

    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        foreach(XmlNode n in node.ChildNodes)
        {
            string text = n.InnerText;
            // The null-conditional operators make a missing Loid attribute yield null, which is
            // treated the same as an empty one.
            string loid = n.Attributes?["Loid"]?.Value;
            switch(n.Name)
            {
                case "Ansprechperson":
                    // A reference is resolved by Loid first and falls back to matching the element
                    // text against Anzeige; with no Loid the reference is set to null even if text
                    // is present. Guid.Parse throws on a malformed Loid.
                    Ansprechperson = !string.IsNullOrEmpty(loid) ? Ansprechperson.ObjectByValue<Ansprechperson>("Loid", Guid.Parse(loid)) ?? Ansprechperson.ObjectByValue<Ansprechperson>("Anzeige", text) : null;
                    break;               
                case "Nummer":
                    Nummer = text;
                    break;               
                case "NurImNotfallBenutzen":
                    // Empty text maps to null; anything other than a valid Boolean string throws a
                    // FormatException from bool.Parse.
                    NurImNotfallBenutzen = string.IsNullOrEmpty(text) ? (bool?)null : bool.Parse(text);
                    break;               
                case "Bemerkung":
                    Bemerkung = text;
                    break;               
                case "Kategorie":
                    // Same lookup as for Ansprechperson, but the text fallback matches
                    // Bezeichnung.
                    Kategorie = !string.IsNullOrEmpty(loid) ? Verwendungskategorie.ObjectByValue<Verwendungskategorie>("Loid", Guid.Parse(loid)) ?? Verwendungskategorie.ObjectByValue<Verwendungskategorie>("Bezeichnung", text) : null;
                    break;               
            }
        }
    }

    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        // Elements are written in the same names that UpdateFromXml switches on, so output can be
        // read back in.
        writer.WriteElement("Ansprechperson", Ansprechperson);
        writer.WriteElement("Nummer", Nummer);
        writer.WriteElement("NurImNotfallBenutzen", NurImNotfallBenutzen);
        writer.WriteElement("Bemerkung", Bemerkung);
        writer.WriteElement("Kategorie", Kategorie);
    }
    #endregion XML methods

    #region Misc

    /// <summary>
    /// Gets the entity name of the type.
    /// </summary>
    /// <value>The entity name.</value>
    public override string EntityName =>"Telefonnummer";

    /// <summary>
    /// Gets all column names prefixed with the specified prefix, separated by commas.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        // For example, prefix "t" gives "t.Id", "t.Loid", … , "t.Kategorie" joined by commas.
        return ColumnNames
                    .Select(name => prefix + "." + name).ToCommaSeparatedString();
    }

    /// <summary>
    /// The static constructor for Telefonnummer (please use, if your constructor is
    /// overridden).
    /// </summary>
    public static new Telefonnummer NewObject()
    {
        return NewObject<Telefonnummer>();
    }

    /// <summary>
    /// Constructs an identity map (primary key based!) describing available Telefonnummer objects.
    /// </summary>
    public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // When the target is not an Object, the filter id is null.
        int? idFilter = (inverseAttributeTarget as Object)?.Id;
        // The dictionary key combines ToString with the technical Id string, for example "text
        // 42"; objects without an Id are skipped. ToDictionary throws if two keys come out the
        // same.
        return (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<Telefonnummer>()
                    : ObjectsByValue<Telefonnummer>(inverseAttributeName, idFilter))
            .Where(x => x.Id != null)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
                 x => (int)x.Id);
    }


    /// <summary>
    /// Loads all <see cref="Telefonnummer"/> instances filtered by the specified criteria.
    /// </summary>
    /// <param name="settings">Optional <see cref="DatabaseSettings"/> object if not using
    /// <see cref="DatabaseSettingsFactory.ExplicitDatabaseSettings"/>.</param>
    public new static IList<Telefonnummer> AllObjects(DatabaseSettings settings = null)
    {
        return AllObjects<Telefonnummer>(settings);
    }

    /// <summary>
    /// Gets an object that is identified by the specified id.
    /// </summary>
    /// <param name="settings">Optional <see cref="DatabaseSettings"/> object if not using
    /// <see cref="DatabaseSettingsFactory.ExplicitDatabaseSettings"/>.</param>
    /// <param name="id">The id.</param>
    public new static Telefonnummer ObjectById(int? id, DatabaseSettings settings = null)
    {
        return ObjectById<Telefonnummer>(id, settings);
    }

    /// <summary>
    /// Gets the object that is identified by the <see cref="Object.Loid"/>.
    /// </summary>
    /// <param name="settings">Optional <see cref="DatabaseSettings"/> object if not using
    /// <see cref="DatabaseSettingsFactory.ExplicitDatabaseSettings"/>.</param>
    /// <param name="loid">The unique identfier.</param>
    public new static Telefonnummer ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<Telefonnummer>(loid, settings);
    }

    /// <summary>
    /// Gets an empty Telefonnummer instance that does NOT connect to the database yet,
    /// i.e. can be assigned to another (parent) Object before this is persisted.
    /// </summary>
    public new static Telefonnummer OwnObject()
    {
        return OwnObject<Telefonnummer>();
    }

    /// <summary>
    /// Loads objects by a boolean value.
    /// </summary>
    public new static IList<Telefonnummer> ObjectsByValue(string columnName, bool? value)
    {
        return ObjectsByValue<Telefonnummer>(columnName, value);
    }

    /// <summary>
    /// Loads objects by a unique identifier value.
    /// </summary>
    public new static IList<Telefonnummer> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<Telefonnummer>(columnName, value);
    }

    /// <summary>
    /// Loads objects by a date/time value.
    /// </summary>
    public new static IList<Telefonnummer> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<Telefonnummer>(columnName, value);
    }

    /// <summary>
    /// Loads objects by an int value.
    /// </summary>
    public new static IList<Telefonnummer> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<Telefonnummer>(columnName, value);
    }

    /// <summary>
    /// Loads objects by a decimal value.
    /// </summary>
    public new static IList<Telefonnummer> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<Telefonnummer>(columnName, value);
    }

    /// <summary>
    /// Loads objects by a string value.
    /// </summary>
    public new static IList<Telefonnummer> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<Telefonnummer>(columnName, value);
    }

    /// <summary>
    /// Loads objects specified by the given sql statement.
    /// </summary>
    public new static IList<Telefonnummer> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<Telefonnummer>(sql, settings);
    }

    /// <summary>
    /// Builds a SQL SELECT statement for specified column value.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // A value that is not a string becomes null through the as cast.
        return BuildSelectStatement(typeof(Telefonnummer), new LikeCondition(columnName, value as string), false);
    }

    /// <summary>
    /// Builds a SQL SELECT statement for specified column value.
    /// </summary>
    public new static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(Telefonnummer), new EqualCondition(new EqualColumn(columnName), value), false);
    }

    /// <summary>
    /// Builds a SQL SELECT statement for specified condition.
    /// </summary>
    public new static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(Telefonnummer), condition, (OrderByColumn) null, false);
    }

    /// <summary>
    /// Builds a SQL SELECT statement for specified <paramref name="condition"/> and
    /// <paramref name="orderByColumns"/>.
    /// </summary>
    public new static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns, null, false);
    }

    /// <summary>
    /// Builds a SQL SELECT statement for specified <paramref name="condition"/>,
    /// <paramref name="orderByColumns"/>
    /// and <paramref name="name" />.
    /// </summary>
    public new static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single order column is wrapped in an array; null is passed through as null rather than
        // as an empty list.
        return BuildSelectStatement(typeof(Telefonnummer), condition,
                                    orderByColumns == null ? null : new [] { orderByColumns }, name, false);
    }

    /// <summary>
    /// Builds a SQL SELECT statement for specified condition and
    /// <paramref name="orderByColumns"/>.
    /// </summary>
    /// <param name="condition">The condition.</param>
    /// <param name="orderByColumns">The column names which should be used for sorting</param>
    public new static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns, null, false);
    }

    /// <summary>
    /// Builds a SQL SELECT statement for specified condition and
    /// <paramref name="orderByColumns"/>.
    /// </summary>
    /// <param name="condition">The condition.</param>
    /// <param name="orderByColumns">The column names which should be used for sorting</param>
    /// <param name="tableNameInSql">The table alias to be used in the sql statemet</param>
    public new static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(Telefonnummer), condition, orderByColumns, tableNameInSql, false);
    }
    #endregion Misc
    #endregion class TelefonnummerBase
}
} // of namespace de.ixvivia.Progress.Objects.Objects
