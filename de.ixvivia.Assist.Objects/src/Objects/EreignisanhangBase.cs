/*
 * Maps one row of the Ereignisanhang table onto the framework's Object base, keeping each column
 * in a typed value holder created in the constructor: the name Bezeichnung, the file Datei, and
 * by-Id references to an Ereignis and three parameter objects. Values come in from database rows
 * (UpdateObjectFromPersistentValues), XML (UpdateFromXml), data objects (UpdateFromDataObject) or
 * a deep copy. They go out as update SQL parameters, XML elements or a data object. References are
 * stored in the database by Id but exchanged in XML and data objects by Loid. The static members
 * wrap the base class's generic query helpers with the type fixed to Ereignisanhang.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using System.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects;

public abstract class EreignisanhangBase :
    Object

{
    /// <summary>
    /// Same value as the static TableName and EntityName below.
    /// </summary>
    public override string DbTableName => "Ereignisanhang"; 

    /// <summary>
    /// Falls back to the base text when Bezeichnung is null, which matches
    /// IdentifyingAttributeName.
    /// </summary>
    public override string ToString() =>
        Bezeichnung?.ToString() ?? base.ToString();

    /// <summary>
    /// Always returns the constant 1, whatever the object's state.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        var result = 1;
        return result;
    }

    /// <summary>
    /// The progress observer is optional and is told about the source before any copying starts.
    /// Quiet mode is stopped in finally, so it ends even if an assignment throws. A null source
    /// sets Bezeichnung and Datei to null. Assigning Datei goes through its setter, which copies
    /// the file into this object's own File and writes it to the database.
    /// </summary>
    public virtual void DeepCopyFrom(Ereignisanhang source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        StartQuietMode();
        try
        {
            Bezeichnung = source?.Bezeichnung;
            Datei = source?.Datei;
        }
        finally
        {
            StopQuietMode();
        }
    }
    public override void DeepLoad()
    {
        // The start time is taken before base.DeepLoad, so the logged duration covers the base
        // load as well.
        var start = System.DateTime.Now;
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
            if (Ereignis == null)
            {
		    }
            if (Bezeichnung == null)
            {
		    }
            if (Datei?.Content == null)
            {
		    }
            if (ParameterEreignis == null)
            {
		    }
            if (ParameterTicketAnlegen == null)
            {
		    }
            if (ParameterFürEMailVersand == null)
            {
		    }
        }
        finally
        {
            StopQuietMode();
            // Runs in finally, so the duration is logged even when loading throws.
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, $"{this}");
        }
    }	
    // attributes
    protected EreignisanhangBase() : base()
    {
        // Each holder gets this object and its column name. The same names are used as keys in
        // UpdateObjectFromPersistentValues, AddUpdateAssignments and the XML elements.
        v_Ereignis = new ReferenceByIdValue<Ereignis>(this, "Ereignis", false);
        v_Bezeichnung = new StringValue(this, "Bezeichnung");
        v_Datei = new FileValue(this, "Datei");
        v_ParameterEreignis = new ReferenceByIdValue<ParameterFürNeueEreignisse>(this, "ParameterEreignis", false);
        v_ParameterTicketAnlegen = new ReferenceByIdValue<ParameterFürNeuesTicket>(this, "ParameterTicketAnlegen", false);
        v_ParameterFürEMailVersand = new ReferenceByIdValue<ParameterFürEMailVersand>(this, "ParameterFürEMailVersand", false);
    }

	public Ereignis Ereignis 
    {
        get => v_Ereignis._Value;
        set
        {
			// Assigns only when the new reference differs by Equals, so setting the same object
			// again leaves the holder untouched. The other reference setters follow the same
			// pattern.
			if (!Equals(v_Ereignis._Value, value))
            	v_Ereignis._Value = value;
        }
    }	
    public ReferenceByIdValue<Ereignis> v_Ereignis { get; }	
	public string Bezeichnung 
    {
        get => v_Bezeichnung._Value;
        set
        {
			// Unlike the reference setters, this assigns without an equality check.
			v_Bezeichnung._Value = value;
        }
    }	
    public StringValue v_Bezeichnung { get; }	
	public de.ixvivia.Charis.Objects.Objects.File Datei 
    {
        get => v_Datei._Value;
        set
        {
			// Null clears the reference. Any other value is copied into a File owned by this
			// object rather than stored as the caller's instance. That File is created on first
			// use and written to the database straight away, so it has its own row before this
			// object's update runs.
			if (value == null)
            {
            	v_Datei._Value = null;
            }
            else
            {
            	if (v_Datei._Value == null)
            	{
                	v_Datei._Value = NewObject<de.ixvivia.Charis.Objects.Objects.File>();
                }
                v_Datei._Value.DeepCopyFrom(value);
                v_Datei._Value.WriteToDatabase(true);
            }
        }
    }

    /// <summary>
    /// Write-only; the FileValue holder loads the file from the given path.
    /// </summary>
    public string Datei_AsFilePath
    {
		set => v_Datei.ValueAsFilePath = value;
    }
    public FileValue v_Datei { get; }	
	public ParameterFürNeueEreignisse ParameterEreignis 
    {
        get => v_ParameterEreignis._Value;
        set
        {
			if (!Equals(v_ParameterEreignis._Value, value))
            	v_ParameterEreignis._Value = value;
        }
    }	
    public ReferenceByIdValue<ParameterFürNeueEreignisse> v_ParameterEreignis { get; }	
	public ParameterFürNeuesTicket ParameterTicketAnlegen 
    {
        get => v_ParameterTicketAnlegen._Value;
        set
        {
			if (!Equals(v_ParameterTicketAnlegen._Value, value))
            	v_ParameterTicketAnlegen._Value = value;
        }
    }	
    public ReferenceByIdValue<ParameterFürNeuesTicket> v_ParameterTicketAnlegen { get; }	
	public ParameterFürEMailVersand ParameterFürEMailVersand 
    {
        get => v_ParameterFürEMailVersand._Value;
        set
        {
			if (!Equals(v_ParameterFürEMailVersand._Value, value))
            	v_ParameterFürEMailVersand._Value = value;
        }
    }	
    public ReferenceByIdValue<ParameterFürEMailVersand> v_ParameterFürEMailVersand { get; }	
	
    /// <summary>
    /// Passes the amendment notice on to every referenced object that is set, after the base has
    /// handled it.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
        Ereignis?.OnAmended();
        ParameterEreignis?.OnAmended();
        ParameterTicketAnlegen?.OnAmended();
        ParameterFürEMailVersand?.OnAmended();
    }

    public override bool IsAmended()
    {
        // Short-circuits, returning true at the first amended holder in this fixed order. It
        // returns false only when the base and all six holders report no change.
        if (base.IsAmended()) return true;
        else if (v_Ereignis.IsAmended()) return true;
        else if (v_Bezeichnung.IsAmended()) return true;
        else if (v_Datei.IsAmended()) return true;
        else if (v_ParameterEreignis.IsAmended()) return true;
        else if (v_ParameterTicketAnlegen.IsAmended()) return true;
        else if (v_ParameterFürEMailVersand.IsAmended()) return true;
        else return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();
        // Resets every holder after the base values, so the object again matches its last loaded
        // state as the holders define it.
        v_Ereignis.Reinit();
        v_Bezeichnung.Reinit();
        v_Datei.Reinit();
        v_ParameterEreignis.Reinit();
        v_ParameterTicketAnlegen.Reinit();
        v_ParameterFürEMailVersand.Reinit();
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
        // Deletes the owned File after the base's compositions. This pairs with the Datei setter
        // creating that File.
        Datei?.DeleteInDatabase();
    }

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        // Reloads each referenced object that is set, null ones are skipped.
        Ereignis?.Refresh();
        ParameterEreignis?.Refresh();
        ParameterTicketAnlegen?.Refresh();
        ParameterFürEMailVersand?.Refresh();
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // A key missing from the dictionary leaves that holder unchanged, so partial rows only
        // overwrite the columns they contain. Values are assigned quietly, through the holder
        // rather than the property setters, so the Datei setter's copy-and-write does not run
        // here.
        if (value.ContainsKey("Ereignis")) v_Ereignis.AssignValueQuietly(value["Ereignis"], "Ereignis");
        if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
        if (value.ContainsKey("Datei")) v_Datei.AssignValueQuietly(value["Datei"], "Datei");
        if (value.ContainsKey("ParameterEreignis")) v_ParameterEreignis.AssignValueQuietly(value["ParameterEreignis"], "ParameterEreignis");
        if (value.ContainsKey("ParameterTicketAnlegen")) v_ParameterTicketAnlegen.AssignValueQuietly(value["ParameterTicketAnlegen"], "ParameterTicketAnlegen");
        if (value.ContainsKey("ParameterFürEMailVersand")) v_ParameterFürEMailVersand.AssignValueQuietly(value["ParameterFürEMailVersand"], "ParameterFürEMailVersand");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        // The column names here must match those passed to AddDbParameter in
        // AddUpdateCommandParameters, since each assignment needs its parameter.
        AddUpdateAssignment(assignments, "Ereignis");
        AddUpdateAssignment(assignments, "Bezeichnung");
        AddUpdateAssignment(assignments, "Datei");
        AddUpdateAssignment(assignments, "ParameterEreignis");
        AddUpdateAssignment(assignments, "ParameterTicketAnlegen");
        AddUpdateAssignment(assignments, "ParameterFürEMailVersand");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // References are written as the holder's Id, not as the object. Datei is passed as the
        // File object itself.
        AddDbParameter(parameters, "Ereignis", v_Ereignis.Id);
        AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
        AddDbParameter(parameters, "Datei", Datei);
        AddDbParameter(parameters, "ParameterEreignis", v_ParameterEreignis.Id);
        AddDbParameter(parameters, "ParameterTicketAnlegen", v_ParameterTicketAnlegen.Id);
        AddDbParameter(parameters, "ParameterFürEMailVersand", v_ParameterFürEMailVersand.Id);
    }

    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            // Child elements with names not listed below are ignored. Order matters only for Loid,
            // which is persisted the moment it is read.
            foreach (XmlNode child in node.ChildNodes)
            {
                var value = child.InnerText;
                // References carry their key in a Loid attribute, while InnerText holds the value
                // text. For example, <Ereignis Loid="…">text</Ereignis> looks up by that Guid
                // first.
                var loid = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    case "Loid":
                        // An empty element clears Loid. Any other text must be a valid Guid, or
                        // the Guid constructor throws.
                        Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
                        WriteToDatabase(true);
                        break;
                    case "Ereignis":
                        // A missing or empty Loid attribute clears the reference. Otherwise the
                        // lookup is by Loid, falling back to an Ereignis whose Anzeige equals the
                        // element text. Guid.Parse throws on a malformed attribute.
                        Ereignis = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Ereignis>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Ereignis>("Anzeige", value);
                        break;
                    case "Bezeichnung":
                        Bezeichnung = value;
                        break;
                    case "Datei":
                        // The parsed File then passes through the Datei setter, which copies it
                        // into this object's own File and saves it.
                        Datei = de.ixvivia.Charis.Objects.Objects.File.FromXmlNode(child);
                        break;
                    case "ParameterEreignis":
                        // These three parameter references are looked up by Loid only, with no
                        // fallback.
                        ParameterEreignis = string.IsNullOrEmpty(loid) ? null : ObjectByValue<ParameterFürNeueEreignisse>("Loid", Guid.Parse(loid));
                        break;
                    case "ParameterTicketAnlegen":
                        ParameterTicketAnlegen = string.IsNullOrEmpty(loid) ? null : ObjectByValue<ParameterFürNeuesTicket>("Loid", Guid.Parse(loid));
                        break;
                    case "ParameterFürEMailVersand":
                        ParameterFürEMailVersand = string.IsNullOrEmpty(loid) ? null : ObjectByValue<ParameterFürEMailVersand>("Loid", Guid.Parse(loid));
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
        // Element names match the cases in UpdateFromXml, so written XML can be read back.
        writer.WriteElement("Ereignis", Ereignis);
        writer.WriteElement("Bezeichnung", Bezeichnung);
        writer.WriteElement("Datei", Datei);
        writer.WriteElement("ParameterEreignis", ParameterEreignis);
        writer.WriteElement("ParameterTicketAnlegen", ParameterTicketAnlegen);
        writer.WriteElement("ParameterFürEMailVersand", ParameterFürEMailVersand);
    }

    /// <summary>
    /// Flattens references to their Loid, or null when unset, and encodes the file content as
    /// Base64 text.
    /// </summary>
    public de.ixvivia.Assist.Objects.DataObjects.Ereignisanhang ToDataObject()
        => new()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Ereignis = Ereignis?.Loid,
            Bezeichnung = Bezeichnung,
            Datei = Datei == null ? null : System.Convert.ToBase64String(Datei.Content),
            ParameterEreignis = ParameterEreignis?.Loid,
            ParameterTicketAnlegen = ParameterTicketAnlegen?.Loid,
            ParameterFürEMailVersand = ParameterFürEMailVersand?.Loid,
		};

    /// <summary>
    /// Id and SortKey are not taken from the data object; only Loid, the timestamps and the six
    /// attributes are. References are resolved by Loid through ObjectByLoid. Datei is decoded from
    /// Base64 and stored through its setter, which writes the file to the database.
    /// </summary>
    public void UpdateFromDataObject(de.ixvivia.Assist.Objects.DataObjects.Ereignisanhang from)
    {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        Ereignis = ObjectByLoid<Ereignis>(from.Ereignis);
        Bezeichnung = from.Bezeichnung;
        Datei = de.ixvivia.Charis.Objects.Objects.File.FromBase64String(from.Datei);
        ParameterEreignis = ObjectByLoid<ParameterFürNeueEreignisse>(from.ParameterEreignis);
        ParameterTicketAnlegen = ObjectByLoid<ParameterFürNeuesTicket>(from.ParameterTicketAnlegen);
        ParameterFürEMailVersand = ObjectByLoid<ParameterFürEMailVersand>(from.ParameterFürEMailVersand);
    }

    public override string EntityName => "Ereignisanhang";
    // static
    public static readonly string TableName = "Ereignisanhang"; 
    /// <summary>
    /// Drives GetColumnNamesAsString and so the select list of the paged AllObjects query. The
    /// order matches AllColumnNames.
    /// </summary>
    public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ereignis", "Bezeichnung", "Datei", "ParameterEreignis", "ParameterTicketAnlegen", "ParameterFürEMailVersand" };
    public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ereignis", "Bezeichnung", "Datei", "ParameterEreignis", "ParameterTicketAnlegen", "ParameterFürEMailVersand" };
    public static readonly string[] CompositionPropertyNames = {  };
    public static readonly string IdentifyingAttributeName = "Bezeichnung"; 

    public static string GetColumnNamesAsString(string prefix)
    {
        // Prefixes and brackets each column; for prefix "x" the result begins with x.[Id] and
        // x.[Loid], joined by ToCommaSeparatedString.
        return ColumnNames.Select(name => (string) $"{prefix}.[{name}]").ToCommaSeparatedString();
    }


    public static Ereignisanhang NewObject() => NewObject<Ereignisanhang>();

    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // A target that is not an Object, or is null, gives a null Id, which is then used as the
        // filter value.
        var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
        // With no inverse attribute name, all objects are mapped. Otherwise only those whose named
        // column equals the target's Id are mapped. Objects without an Id are dropped. Each key is
        // the object's text plus its technical Id string, so two objects with the same Bezeichnung
        // still get separate keys.
        return
            (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<Ereignisanhang>()
                    : ObjectsByValue<Ereignisanhang>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(
                    x => (string)$"{x} {x.v_Id.ToTechnicalString()}", 
                    x => x.Id.GetValueOrDefault());
    }
    
    public static IList<Ereignisanhang> AllObjects(DatabaseSettings settings = null) => 
        AllObjects<Ereignisanhang>(settings);

    public static IList<Ereignisanhang> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) 
    {
        // Returns at most 10 rows, oldest UpdatedOn first with Id as tie-breaker, after the
        // known-up-to condition. A caller can page through the table by passing the last row's
        // UpdatedOn and Id. additionalJoins and additionalConditions are inserted into the SQL
        // text as given, so conditions must begin with their own "and".
        string sql = (string)$@"select top 10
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

        return ObjectsUsingSql<Ereignisanhang>(sql);
    }
    
    public static Ereignisanhang ObjectById(int? id, DatabaseSettings settings = null)
        => ObjectById<Ereignisanhang>(id, settings);

    public static Ereignisanhang ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        => ObjectByLoid<Ereignisanhang>(loid, settings);

    public static Ereignisanhang OwnObject()
        => OwnObject<Ereignisanhang>();

    public static IList<Ereignisanhang> ObjectsByValue(string columnName, bool? value)
        => ObjectsByValue<Ereignisanhang>(columnName, value);

    public static IList<Ereignisanhang> ObjectsByValue(string columnName, Guid? value)
        => ObjectsByValue<Ereignisanhang>(columnName, value);

    public static IList<Ereignisanhang> ObjectsByValue(string columnName, DateTime? value)
        => ObjectsByValue<Ereignisanhang>(columnName, value);

    public static IList<Ereignisanhang> ObjectsByValue(string columnName, int? value)
        => ObjectsByValue<Ereignisanhang>(columnName, value);

    public static IList<Ereignisanhang> ObjectsByValue(string columnName, decimal? value)
        => ObjectsByValue<Ereignisanhang>(columnName, value);

    public static IList<Ereignisanhang> ObjectsByValue(string columnName, string value)
        => ObjectsByValue<Ereignisanhang>(columnName, value);

    public static IList<Ereignisanhang> ObjectsUsingSql(string sql, DatabaseSettings settings = null) =>
        ObjectsUsingSql<Ereignisanhang>(sql, settings);

    /// <summary>
    /// A non-string value becomes null through the as cast before it reaches LikeCondition.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
        => BuildSelectStatement(typeof(Ereignisanhang), new LikeCondition(columnName, value as string), false);

	public static string BuildSelectStatement(string columnName, object value)
        => BuildSelectStatement(typeof(Ereignisanhang), new EqualCondition(new EqualColumn(columnName), value), false);
        
    public static string BuildSelectStatement(SqlCondition condition)
        => BuildSelectStatement(typeof(Ereignisanhang), condition, null, false);

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        => BuildSelectStatement(typeof(Ereignisanhang), condition, orderByColumns, null, false);
    /// <summary>
    /// A single order column is wrapped in a one-element list, and null stays null. The name is
    /// passed in the position the next overload calls tableNameInSql.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        => BuildSelectStatement(typeof(Ereignisanhang), condition, orderByColumns is null ? (IList<OrderByColumn>) null : new[] { orderByColumns }, name, false);
        
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        => BuildSelectStatement(typeof(Ereignisanhang), condition, orderByColumns, null, false);
    
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        => BuildSelectStatement(typeof(Ereignisanhang), condition, orderByColumns, tableNameInSql, false);

    
}
