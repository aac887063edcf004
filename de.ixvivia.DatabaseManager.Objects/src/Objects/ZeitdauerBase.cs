/*
 * Abstract persistent object for the Zeitdauer table: six nullable integer columns (Jahre through
 * Sekunden), the display string Anzeige and a reference to a Datenbanksicherung. Each property
 * reads and writes a value holder created in the constructor, and IsAmended, ReinitValues and
 * UpdateObjectFromPersistentValues go through those holders one by one. Saving goes through
 * AddUpdateAssignments and AddUpdateCommandParameters, which must name the same columns, while XML
 * and the flat DataObjects.Zeitdauer give two other round trips. Bulk assignments run between
 * StartQuietMode and StopQuietMode, and the static members bind the base class's generic queries
 * and SQL builders to Zeitdauer.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.DataObjects;

namespace de.ixvivia.DatabaseManager.Objects.Objects;


public abstract class ZeitdauerBase : global::de.ixvivia.Charis.Objects.Abstract.Object {
        
    /// <summary>
    /// Same text as TableName and EntityName below, so the three must be changed together.
    /// </summary>
    public override string DbTableName => "Zeitdauer";

    public override string ToString() {
        // Only a null Anzeige falls back to the base text; an empty Anzeige returns an empty
        // string.
        if (Anzeige != null) {
            return Anzeige.ToString();
        }
        return base.ToString();
    }

	
	/// <summary>
	/// The object itself counts as one; with CompositionPropertyNames empty, no composed objects
	/// add to the count.
	/// </summary>
	public int GetCompositionObjectsCount()
	{
		var count = 1;
		return count;
	}

	public virtual void DeepCopyFrom(Zeitdauer source, ProgressObserver progressObserver = null) {
		
		// The observer is told about the source before anything is copied; with no observer the
		// call is skipped.
		progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			
		// The base part is copied first, then this type's columns; each value is read with ?., so
		// a null source leaves them null here.
		base.DeepCopyFrom(source);
		
		// The try/finally ensures StopQuietMode runs even if a setter throws, so quiet mode never
		// stays switched on.
		StartQuietMode();
		try {
			
			//deep copy the values
			
			this.Jahre = source?.Jahre;
			
			this.Monate = source?.Monate;
			
			this.Tage = source?.Tage;
			
			this.Stunden = source?.Stunden;
			
			this.Minuten = source?.Minuten;
			
			this.Sekunden = source?.Sekunden;
			
			this.Anzeige = source?.Anzeige;
			
			//no event
		
			// no associations
			
		} finally {
			StopQuietMode();
		}
	}
	
	/// <summary>
	/// Each property is read once to force its value to load; the results themselves are never used.
	/// </summary>
	public override void DeepLoad() {
		// Start time is captured before base.DeepLoad so the logged duration covers the base load
		// as well.
		var startTime = DateTime.Now;
		base.DeepLoad();
		StartQuietMode();
		try {
			_ = Id;
			_ = Loid;
			_ = CreatedOn;
			_ = UpdatedOn;
			_ = SortKey;
			_ = Datenbanksicherung;
			_ = Jahre;
			_ = Monate;
			_ = Tage;
			_ = Stunden;
			_ = Minuten;
			_ = Sekunden;
			_ = Anzeige;
		} finally {
			StopQuietMode();
			// Logging sits in finally, so the duration is written even when a read throws; the
			// message uses ToString, hence Anzeige.
			Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), startTime, this.ToString());
		}
	}
	
	/// <summary>Creates a new instance using column initializers.</summary>
	protected ZeitdauerBase() {
		// The name given to each holder is its column name and must match ColumnNames and the keys
		// used in the persistence and XML methods below.
		v_Datenbanksicherung = new ReferenceByIdValue<Datenbanksicherung>(this, "Datenbanksicherung");
		v_Jahre = new IntegerValue(this, "Jahre");
		v_Monate = new IntegerValue(this, "Monate");
		v_Tage = new IntegerValue(this, "Tage");
		v_Stunden = new IntegerValue(this, "Stunden");
		v_Minuten = new IntegerValue(this, "Minuten");
		v_Sekunden = new IntegerValue(this, "Sekunden");
		v_Anzeige = new StringValue(this, "Anzeige");
	}

	

	/// <summary>Gets or sets the Datenbanksicherung.</summary>
	/// <value>The database column's value.</value>
	public Datenbanksicherung Datenbanksicherung {
		get { return v_Datenbanksicherung._Value; }
		set {
			// Unlike the other setters, this one skips the write when the new reference equals the
			// current one; the static Equals also handles null on either side.
			if (!Equals(v_Datenbanksicherung._Value, value)) {
				v_Datenbanksicherung._Value = value;
			}
		}
	}
	/// <summary>Gets or sets the Datenbanksicherung's internal value and state information.</summary>
	/// <value>The database column's internal value and state information.</value>
	public ReferenceByIdValue<Datenbanksicherung> v_Datenbanksicherung { get; }

	/// <summary>Gets or sets the Jahre.</summary>
	/// <value>The database column's value.</value>
	public Int32? Jahre {
		get { return v_Jahre._Value; }
		// Integer and string setters write straight to their holder; the holder is what IsAmended,
		// Reinit and the SQL parameters later consult.
		set { v_Jahre._Value = value; }
	}
	/// <summary>Gets or sets the Jahre's internal value and state information.</summary>
	/// <value>The database column's internal value and state information.</value>
	public IntegerValue v_Jahre { get; }

	/// <summary>Gets or sets the Monate.</summary>
	/// <value>The database column's value.</value>
	public Int32? Monate {
		get { return v_Monate._Value; }
		set { v_Monate._Value = value; }
	}
	/// <summary>Gets or sets the Monate's internal value and state information.</summary>
	/// <value>The database column's internal value and state information.</value>
	public IntegerValue v_Monate { get; }

	/// <summary>Gets or sets the Tage.</summary>
	/// <value>The database column's value.</value>
	public Int32? Tage {
		get { return v_Tage._Value; }
		set { v_Tage._Value = value; }
	}
	/// <summary>Gets or sets the Tage's internal value and state information.</summary>
	/// <value>The database column's internal value and state information.</value>
	public IntegerValue v_Tage { get; }

	/// <summary>Gets or sets the Stunden.</summary>
	/// <value>The database column's value.</value>
	public Int32? Stunden {
		get { return v_Stunden._Value; }
		set { v_Stunden._Value = value; }
	}
	/// <summary>Gets or sets the Stunden's internal value and state information.</summary>
	/// <value>The database column's internal value and state information.</value>
	public IntegerValue v_Stunden { get; }

	/// <summary>Gets or sets the Minuten.</summary>
	/// <value>The database column's value.</value>
	public Int32? Minuten {
		get { return v_Minuten._Value; }
		set { v_Minuten._Value = value; }
	}
	/// <summary>Gets or sets the Minuten's internal value and state information.</summary>
	/// <value>The database column's internal value and state information.</value>
	public IntegerValue v_Minuten { get; }

	/// <summary>Gets or sets the Sekunden.</summary>
	/// <value>The database column's value.</value>
	public Int32? Sekunden {
		get { return v_Sekunden._Value; }
		set { v_Sekunden._Value = value; }
	}
	/// <summary>Gets or sets the Sekunden's internal value and state information.</summary>
	/// <value>The database column's internal value and state information.</value>
	public IntegerValue v_Sekunden { get; }

	/// <summary>Gets or sets the Anzeige.</summary>
	/// <value>The database column's value.</value>
	public String Anzeige {
		get { return v_Anzeige._Value; }
		set { v_Anzeige._Value = value; }
	}
	/// <summary>Gets or sets the Anzeige's internal value and state information.</summary>
	/// <value>The database column's internal value and state information.</value>
	public StringValue v_Anzeige { get; }

	
	/// <summary>Set object's state to "amended".</summary>
	public override void OnAmended() {
		// Marking this object amended also marks the referenced Datenbanksicherung; an unset
		// reference is skipped.
		base.OnAmended();
		if (Datenbanksicherung != null) {
			Datenbanksicherung.OnAmended();
		}
	}

	/// <summary>Determines whether this object was amended.</summary>
	/// <returns>bool</returns>
	public override bool IsAmended() {
		// Checks stop at the first amended part: base state first, then each holder in column
		// order.
		if (base.IsAmended()) {
			return true;
		}
		if (v_Datenbanksicherung.IsAmended()) {
			return true;
		}
		if (v_Jahre.IsAmended()) {
			return true;
		}
		if (v_Monate.IsAmended()) {
			return true;
		}
		if (v_Tage.IsAmended()) {
			return true;
		}
		if (v_Stunden.IsAmended()) {
			return true;
		}
		if (v_Minuten.IsAmended()) {
			return true;
		}
		if (v_Sekunden.IsAmended()) {
			return true;
		}
		if (v_Anzeige.IsAmended()) {
			return true;
		}
		// Reached only when the base and all eight holders report no change.
		return false;
	}

	/// <summary>Re-initializes all values. Required by bulk-delete.</summary>
	public override void ReinitValues() {
		// Every holder must be listed here; a holder added to the constructor but left out would
		// keep its old value after reinit.
		base.ReinitValues();
		v_Datenbanksicherung.Reinit();
		v_Jahre.Reinit();
		v_Monate.Reinit();
		v_Tage.Reinit();
		v_Stunden.Reinit();
		v_Minuten.Reinit();
		v_Sekunden.Reinit();
		v_Anzeige.Reinit();
	}
	
	/// <summary>
	/// This type has no transient values of its own, so only the base reset runs.
	/// </summary>
	public override void ResetTransientValues() {
		base.ResetTransientValues();

	}
	

	/// <summary>
	/// No compositions exist (CompositionPropertyNames is empty), so there is nothing to write
	/// beyond the base.
	/// </summary>
	protected override void WriteSingleValueCompositions() {
		base.WriteSingleValueCompositions();
		
	}
	
	protected override void DeleteCompositions() {
		base.DeleteCompositions();
		
	}

	/// <summary>Cascade Refresh() to all N:1 associations.</summary>
	protected override void RefreshDynamicValues() {
		// The referenced Datenbanksicherung is refreshed after this object's base refresh; an
		// unset reference is skipped.
		base.RefreshDynamicValues();
		
		if (Datenbanksicherung != null) {
			Datenbanksicherung.Refresh();
		}
		
	}

	/// <summary>
	/// Works on partial dictionaries: a missing key leaves that holder as it was, so a dictionary
	/// holding only "Jahre" changes Jahre alone.
	/// </summary>
	protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
		
		base.UpdateObjectFromPersistentValues(value);
		
		// The ContainsKey guard is what keeps an absent column from throwing KeyNotFoundException.
		if (value.ContainsKey("Datenbanksicherung")) { 
			v_Datenbanksicherung.AssignValueQuietly(value["Datenbanksicherung"], "Datenbanksicherung");
		}
		
		if (value.ContainsKey("Jahre")) { 
			v_Jahre.AssignValueQuietly(value["Jahre"], "Jahre");
		}
		
		if (value.ContainsKey("Monate")) { 
			v_Monate.AssignValueQuietly(value["Monate"], "Monate");
		}
		
		if (value.ContainsKey("Tage")) { 
			v_Tage.AssignValueQuietly(value["Tage"], "Tage");
		}
		
		if (value.ContainsKey("Stunden")) { 
			v_Stunden.AssignValueQuietly(value["Stunden"], "Stunden");
		}
		
		if (value.ContainsKey("Minuten")) { 
			v_Minuten.AssignValueQuietly(value["Minuten"], "Minuten");
		}
		
		if (value.ContainsKey("Sekunden")) { 
			v_Sekunden.AssignValueQuietly(value["Sekunden"], "Sekunden");
		}
		
		if (value.ContainsKey("Anzeige")) { 
			v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
		}
		
	}

	/// <summary>
	/// Column names added here must pair one-to-one with the parameters added in
	/// AddUpdateCommandParameters.
	/// </summary>
	protected override void AddUpdateAssignments(List<string> assignments) {
		base.AddUpdateAssignments(assignments);
		
		AddUpdateAssignment(assignments, "Datenbanksicherung");
		
		AddUpdateAssignment(assignments, "Jahre");
		
		AddUpdateAssignment(assignments, "Monate");
		
		AddUpdateAssignment(assignments, "Tage");
		
		AddUpdateAssignment(assignments, "Stunden");
		
		AddUpdateAssignment(assignments, "Minuten");
		
		AddUpdateAssignment(assignments, "Sekunden");
		
		AddUpdateAssignment(assignments, "Anzeige");
	}

	protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
		base.AddUpdateCommandParameters(parameters);
		
		// The reference is written to the database as the holder's Id, not as the object.
		AddDbParameter(parameters, "Datenbanksicherung", v_Datenbanksicherung.Id);

		// Nullable values are passed as they are, so a null property goes into its column as null.
		AddDbParameter(parameters, "Jahre", Jahre);

		AddDbParameter(parameters, "Monate", Monate);

		AddDbParameter(parameters, "Tage", Tage);

		AddDbParameter(parameters, "Stunden", Stunden);

		AddDbParameter(parameters, "Minuten", Minuten);

		AddDbParameter(parameters, "Sekunden", Sekunden);

		AddDbParameter(parameters, "Anzeige", Anzeige);
	}

	/// <summary>
	/// Each child element is matched by name; unknown names are ignored, empty text sets the value
	/// to null, and integers are parsed with the invariant culture, so "12" gives 12 and "abc"
	/// throws FormatException. Quiet mode still ends through finally.
	/// </summary>
	public override void UpdateFromXml(XmlNode node) {
		
		base.UpdateFromXml(node);
		
		StartQuietMode();
		try {
			foreach(XmlNode child in node.ChildNodes) {
			
				var value = child.InnerText;
				// Only the Loid attribute identifies a referenced object; ?. covers child nodes
				// with no attributes.
				var referencedLoid = child.Attributes?["Loid"]?.Value;
				switch(child.Name) {
					case "Loid":	
						// The database is updated as soon as the Loid element is read, before
						// later elements in the loop are applied; malformed text makes new Guid
						// throw.
						Loid = string.IsNullOrEmpty(value)? null : new Guid(value);
						UpdateObjectInDatabase();
						break;
					case "Datenbanksicherung":				
						// Without a Loid attribute the reference becomes null whatever the element
						// text is; otherwise the lookup tries Loid first and, when that finds
						// nothing, the Anzeige of the referenced object using the element text.
						Datenbanksicherung = string.IsNullOrEmpty(referencedLoid)? null : Datenbanksicherung.ObjectByValue<Datenbanksicherung>("Loid", Guid.Parse(referencedLoid)) ?? Datenbanksicherung.ObjectByValue<Datenbanksicherung>("Anzeige", value);
						break;
					case "Jahre": 
						Jahre = string.IsNullOrEmpty(value)? null : int.Parse(value, CultureInfo.InvariantCulture);
						break;
					case "Monate": 
						Monate = string.IsNullOrEmpty(value)? null : int.Parse(value, CultureInfo.InvariantCulture);
						break;
					case "Tage": 
						Tage = string.IsNullOrEmpty(value)? null : int.Parse(value, CultureInfo.InvariantCulture);
						break;
					case "Stunden": 
						Stunden = string.IsNullOrEmpty(value)? null : int.Parse(value, CultureInfo.InvariantCulture);
						break;
					case "Minuten": 
						Minuten = string.IsNullOrEmpty(value)? null : int.Parse(value, CultureInfo.InvariantCulture);
						break;
					case "Sekunden": 
						Sekunden = string.IsNullOrEmpty(value)? null : int.Parse(value, CultureInfo.InvariantCulture);
						break;
					// Anzeige takes the text as it is, so an empty element gives "" rather than
					// null, unlike the integer columns.
					case "Anzeige": Anzeige = value;
						break;
				}
			}
		} finally {
			StopQuietMode();
		}
	}

	/// <summary>Write this object as XML node.</summary>
	/// <param name="writer">the xml writer</param>
	public override void WriteXml(XmlWriter writer) {
	
		// Element names written here must equal the case labels in UpdateFromXml for an export to
		// read back in.
		base.WriteXml(writer);
		
		writer.WriteElement("Datenbanksicherung", Datenbanksicherung);
		
		writer.WriteElement("Jahre", Jahre);
		
		writer.WriteElement("Monate", Monate);
		
		writer.WriteElement("Tage", Tage);
		
		writer.WriteElement("Stunden", Stunden);
		
		writer.WriteElement("Minuten", Minuten);
		
		writer.WriteElement("Sekunden", Sekunden);
		
		writer.WriteElement("Anzeige", Anzeige);
	}

		/// <summary>
		/// A flat copy in which the reference becomes its Loid (null when unset), while the
		/// database stores it by Id.
		/// </summary>
		public DataObjects.Zeitdauer ToDataObject() {
		var result = new DataObjects.Zeitdauer {
			Id = this.Id,
			Loid = this.Loid,
			CreatedOn = this.CreatedOn,
			UpdatedOn = this.UpdatedOn,
			SortKey = this.SortKey,
			Datenbanksicherung = Datenbanksicherung?.Loid,
			Jahre = this.Jahre,
			Monate = this.Monate,
			Tage = this.Tage,
			Stunden = this.Stunden,
			Minuten = this.Minuten,
			Sekunden = this.Sekunden,
			Anzeige = this.Anzeige
		};
		return result;
	}

	/// <summary>
	/// Id and SortKey are not taken from the data object, so this object keeps its own; the
	/// reference is looked up by Loid. It runs outside quiet mode, unlike UpdateFromXml.
	/// </summary>
	public void UpdateFromDataObject(DataObjects.Zeitdauer from) {
		Loid = from.Loid;
		CreatedOn = from.CreatedOn;
		UpdatedOn = from.UpdatedOn;
		Datenbanksicherung = Datenbanksicherung.ObjectByLoid<Datenbanksicherung>(from.Datenbanksicherung);
		Jahre = from.Jahre;
		Monate = from.Monate;
		Tage = from.Tage;
		Stunden = from.Stunden;
		Minuten = from.Minuten;
		Sekunden = from.Sekunden;
		Anzeige = from.Anzeige;
	}

	public override string EntityName => "Zeitdauer";

	public static readonly string TableName = "Zeitdauer";

	/// <summary>
	/// Order here sets the column order of the select list built by GetColumnNamesAsString.
	/// </summary>
	public static readonly string[] ColumnNames = new [] { 
		"Id",
		"Loid",
		"CreatedOn",
		"UpdatedOn",
		"SortKey",
		"Datenbanksicherung",
		"Jahre",
		"Monate",
		"Tage",
		"Stunden",
		"Minuten",
		"Sekunden",
		"Anzeige"
	};

	/// <summary>
	/// Currently has the same entries as ColumnNames.
	/// </summary>
	public static readonly string[] AllColumnNames = new [] { 
		"Id",
		"Loid",
		"CreatedOn",
		"UpdatedOn",
		"SortKey",
		"Datenbanksicherung",
		"Jahre",
		"Monate",
		"Tage",
		"Stunden",
		"Minuten",
		"Sekunden",
		"Anzeige"
	};

	/// <summary>
	/// Empty, which is why the composition overrides above add nothing.
	/// </summary>
	public static readonly string[] CompositionPropertyNames = new string[0];

	/// <summary>
	/// Anzeige is also the text that ToString returns.
	/// </summary>
	public static readonly string IdentifyingAttributeName = "Anzeige";

	public static string GetColumnNamesAsString(string prefix) {
		// Each name is bracketed and prefixed, so prefix "x" gives x.[Id], x.[Loid] and so on,
		// which ToCommaSeparatedString then joins.
		return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
	}


	public static Zeitdauer NewObject() => NewObject<Zeitdauer>();


	/// <summary>
	/// With no inverse attribute name all objects are used; otherwise only those whose column
	/// equals the target's Id. A target that is not an Object yields a null Id for that filter.
	/// </summary>
	public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) { 

		var inverseAttributeTargetId = (inverseAttributeTarget as global::de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
		// Objects without an Id are dropped first, so the ?? 0 fallback never produces 0; each key
		// combines the object's text with its technical Id.
		return (string.IsNullOrEmpty(inverseAttributeName)? AllObjects<Zeitdauer>() : ObjectsByValue<Zeitdauer>(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id != null)
				.ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id ?? 0);
	}
	
	public static IList<Zeitdauer> AllObjects(DatabaseSettings settings = null) => AllObjects<Zeitdauer>(settings);

	/// <summary>
	/// Returns at most 10 rows. "1=1" lets additionalConditions begin with "and", and both strings
	/// are inserted into the SQL text verbatim. The order by UpdatedOn and then Id gives rows a
	/// stable order around the known-up-to condition.
	/// </summary>
	public new static IList<Zeitdauer> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => ObjectsUsingSql<Zeitdauer>($@"select top 10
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

	public static Zeitdauer ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<Zeitdauer>(id, settings);
	
	public static Zeitdauer ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<Zeitdauer>(loid, settings);
	
	public static Zeitdauer OwnObject() => OwnObject<Zeitdauer>();
	
	/// <summary>
	/// One overload per value type lets a typed argument bind to the matching generic call; a bare
	/// null literal would be ambiguous among them and fail to compile.
	/// </summary>
	public static IList<Zeitdauer> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<Zeitdauer>(columnName, value);

    public static IList<Zeitdauer> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<Zeitdauer>(columnName, value);

    public static IList<Zeitdauer> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<Zeitdauer>(columnName, value);

    public static IList<Zeitdauer> ObjectsByValue(string columnName, int? value) => ObjectsByValue<Zeitdauer>(columnName, value);

    public static IList<Zeitdauer> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<Zeitdauer>(columnName, value);
	
	public static IList<Zeitdauer> ObjectsByValue(string columnName, string value) => ObjectsByValue<Zeitdauer>(columnName, value);

	public static IList<Zeitdauer> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<Zeitdauer>(sql, settings);
	
	/// <summary>
	/// The value is cast with as, so any non-string value turns into a null pattern.
	/// </summary>
	public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(Zeitdauer), new LikeCondition(columnName, value as string));

	public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(Zeitdauer), new EqualCondition(new EqualColumn(columnName), value));

	/// <summary>
	/// The (OrderByColumn)null cast picks the single-column overload instead of the list overload.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(Zeitdauer), condition, (OrderByColumn)null);

	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(Zeitdauer), condition, orderByColumns, null);

	/// <summary>
	/// A single order column is wrapped in a one-element list, and a null column stays a null list.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(Zeitdauer), condition, (orderByColumns == null? null : [ orderByColumns ]), name);

	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(Zeitdauer), condition, orderByColumns);

	/// <summary>
	/// tableNameInSql is passed through unchanged to the base builder.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(Zeitdauer), condition, orderByColumns, tableNameInSql);
}
