/*
 * Holds a reference to a Datenbankname object, a file name and a target database name, plus one
 * composed Datenbankzugangsdaten object, and maps them to and from a database row, XML and a flat
 * data object. Each value sits in a wrapper that tracks amendment; rows arrive as a column
 * dictionary and leave as update assignments with DbParameters. The lists of possible file names
 * and target database names come from abstract methods that subclasses implement, and they are
 * cached until RefreshDynamicValues clears them. The credentials composition is looked up or
 * created lazily through v_Zugangsdaten, and its owner saves, deletes, copies and deep-loads it
 * together with itself.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects;
using System.Linq;
using System.Xml;
using Humanizer;
using CsvHelper.Configuration.Attributes;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.DatabaseManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using System.Reflection;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects {
	public abstract class ParameterFürVonSicherungWiederherstellenBase : Object {
		
		/// <summary>
		/// The three column-backed wrappers are created eagerly, so every instance has them. The
		/// credentials wrapper is created lazily in v_Zugangsdaten instead. The names passed here
		/// match the entries in ColumnNames.
		/// </summary>
		protected ParameterFürVonSicherungWiederherstellenBase()
		{
			v_Datenbankname = new ReferenceByIdValue<Datenbankname>(this, "Datenbankname");
			v_Dateiname = new StringValue(this, "Dateiname");
			v_Zieldatenbankname = new StringValue(this, "Zieldatenbankname");
		}
		
		#region Properties 
		public Datenbankname Datenbankname {
			get { 
				return v_Datenbankname._Value;
			}
			set {
				// Assigning a value equal to the current one leaves the wrapper untouched.
				if (!object.Equals(v_Datenbankname._Value, value)) { 
					v_Datenbankname._Value = value; 
				}
			}
			
		}
		
		public ReferenceByIdValue<Datenbankname> v_Datenbankname { get; }
		
		/// <summary>
		/// Cache for MöglicheDateinamen. A null value means it is not computed yet or was cleared
		/// by RefreshDynamicValues.
		/// </summary>
		protected IList<string> möglicheDateinamen;
		
		/// <summary>
		/// Computed on first read and then reused. If GetMöglicheDateinamen returns null, nothing
		/// is cached and the next read calls it again.
		/// </summary>
		public IList<string> MöglicheDateinamen {
			get {
				if (möglicheDateinamen != null) return möglicheDateinamen;
				möglicheDateinamen = GetMöglicheDateinamen();
				return möglicheDateinamen;
			}
		}
		public abstract IList<string> GetMöglicheDateinamen();
		public string Dateiname {
			get { return v_Dateiname._Value; }
			set { v_Dateiname._Value = value; }
		}
		
		public StringValue v_Dateiname { get; }
		
		protected IList<string> möglicheZieldatenbanknamen;
		
		public IList<string> MöglicheZieldatenbanknamen {
			get {
				if (möglicheZieldatenbanknamen != null) return möglicheZieldatenbanknamen;
				möglicheZieldatenbanknamen = GetMöglicheZieldatenbanknamen();
				return möglicheZieldatenbanknamen;
			}
		}
		public abstract IList<string> GetMöglicheZieldatenbanknamen();
		public string Zieldatenbankname {
			get { return v_Zieldatenbankname._Value; }
			set { v_Zieldatenbankname._Value = value; }
		}
		
		public StringValue v_Zieldatenbankname { get; }
		/// <summary>
		/// Stays null until v_Zugangsdaten is first read. IsAmended reads this field directly, so
		/// checking amendment never creates the composition.
		/// </summary>
		protected ReferenceByIdValue<Datenbankzugangsdaten> zugangsdaten;
		
		public Datenbankzugangsdaten Zugangsdaten {
			get { return v_Zugangsdaten._Value; }
		}
		
		/// <summary>
		/// Reading this has side effects. It creates the wrapper if needed, then fills an empty
		/// wrapper with the composition that points back to this owner's Id, or with a new one,
		/// without raising change notifications. It also calls AssureUptoDate on every read.
		/// Through the Zugangsdaten property, this runs from WriteXml, ToDataObject, the write and
		/// delete hooks, and the copy methods.
		/// </summary>
		public ReferenceByIdValue<Datenbankzugangsdaten> v_Zugangsdaten {
			get {
				if (zugangsdaten == null) zugangsdaten = new ReferenceByIdValue<Datenbankzugangsdaten>(this, "Zugangsdaten");
				if (zugangsdaten._Value == null) {
					var comp = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("ParameterFürVonSicherungWiederherstellen", Id) 
						?? NewComposition<Datenbankzugangsdaten>("ParameterFürVonSicherungWiederherstellen");
					zugangsdaten.AssignValueQuietly(comp);
				}
				zugangsdaten._Value?.AssureUptoDate();
				return zugangsdaten;
			}
		}
		
		
		#endregion
		
		#region lifecycle methods
		
		public override void OnAmended() {
			base.OnAmended();
		}
		
		public override bool IsAmended()
		{
			if(base.IsAmended()) {
				return true;
			}
			if(v_Datenbankname.IsAmended()) {
				return true;
			}
			if(v_Dateiname.IsAmended()) {
				return true;
			}
			if(v_Zieldatenbankname.IsAmended()) {
				return true;
			}
			// Reports false when the composition was never loaded, because the null-conditional
			// chain stops at the unset field.
			if(zugangsdaten?._Value?.IsAmended() ?? false) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Only the three column wrappers are reinitialised; the credentials composition keeps its
		/// state.
		/// </summary>
		public override void ReinitValues(){
			base.ReinitValues();
			v_Datenbankname.Reinit();
			v_Dateiname.Reinit();
			v_Zieldatenbankname.Reinit();
		}
		
		public override void ResetTransientValues(){
			base.ResetTransientValues();
		}
		
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
			// Going through the Zugangsdaten property can look up or create the composition just
			// before it is written.
			Zugangsdaten?.WriteToDatabase();
		}
		
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			// The same lazy lookup applies here, so a composition that is not loaded yet is
			// fetched first and then deleted.
			Zugangsdaten?.DeleteInDatabase();
		}
		
		/// <summary>
		/// Dropping both caches makes the next read of MöglicheDateinamen or
		/// MöglicheZieldatenbanknamen call the abstract getters again.
		/// </summary>
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			möglicheDateinamen = null;
			möglicheZieldatenbanknamen = null;
		}
		
		#endregion
		
		#region database columns
		
		/// <summary>
		/// Only keys present in the dictionary are applied; a missing column keeps the value
		/// already held. The credentials composition has no column here and is not touched.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Datenbankname")) { 
				v_Datenbankname.AssignValueQuietly(value["Datenbankname"], "Datenbankname"); 
			}
			if (value.ContainsKey("Dateiname")) { 
				v_Dateiname.AssignValueQuietly(value["Dateiname"], "Dateiname"); 
			}
			if (value.ContainsKey("Zieldatenbankname")) { 
				v_Zieldatenbankname.AssignValueQuietly(value["Zieldatenbankname"], "Zieldatenbankname"); 
			}
		}
		
		/// <summary>
		/// Only the three own columns take part. The composition is linked from its own side
		/// through its ParameterFürVonSicherungWiederherstellen value.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Datenbankname");
			AddUpdateAssignment(assignments, "Dateiname");
			AddUpdateAssignment(assignments, "Zieldatenbankname");
		}
		
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			// The reference is stored as the wrapper's Id, not as the object.
			AddDbParameter(parameters, "Datenbankname", v_Datenbankname.Id);
			AddDbParameter(parameters, "Dateiname", Dateiname);
			AddDbParameter(parameters, "Zieldatenbankname", Zieldatenbankname);
		}
		
		#endregion
		
		#region xml support methods
		/// <summary>
		/// Runs inside quiet mode so the assignments below are not reported one by one, and the
		/// finally block always ends quiet mode. Child elements without a matching case, such as
		/// the MöglicheDateinamen lists written by WriteXml, are ignored.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try {
				foreach (XmlNode child in node.ChildNodes)
				{
					var text = child.InnerText;
					var loid = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						case "Loid":
							// Empty text clears Loid, and other text must be a valid Guid or the
							// constructor throws. The row is updated at once with the new Loid.
							Loid = !string.IsNullOrEmpty(text) ? new Guid(text) : null;
							UpdateObjectInDatabase();
							break;
						case "Datenbankname":
							// Resolution goes by the Loid attribute first and falls back to a
							// lookup by Name using the element text. Without a Loid attribute the
							// result is null even if text is present; for example, a Datenbankname
							// element with Loid="" and text X yields null. A malformed Loid
							// attribute makes Guid.Parse throw.
							Datenbankname = string.IsNullOrEmpty(loid)
								? null
								: ObjectByValue<Datenbankname>("Loid", Guid.Parse(loid)) 
									?? ObjectByValue<Datenbankname>("Name", text);
							break;
						case "Dateiname":
							Dateiname = text;
							break;
						case "Zieldatenbankname":
							Zieldatenbankname = text;
							break;
						case "Zugangsdaten":{
								// Each child node updates the same composition, found by this
								// owner's Id or newly created. With several children, the last one
								// wins for any field they share.
								foreach (XmlNode comp in child.ChildNodes){
									var compObj = (Datenbankzugangsdaten)(
										ObjectByValue<Datenbankzugangsdaten>("ParameterFürVonSicherungWiederherstellen", Id)
										?? NewComposition<Datenbankzugangsdaten>("ParameterFürVonSicherungWiederherstellen")
										);
									compObj.UpdateFromXml(comp);
									// The cast yields null if this instance is not a
									// ParameterFürVonSicherungWiederherstellen, which would leave
									// the composition without an owner link.
									compObj.ParameterFürVonSicherungWiederherstellen = this as ParameterFürVonSicherungWiederherstellen;
									compObj.UpdateObjectInDatabase();
								}
							}
							break;
					}
				}
			} finally {
				StopQuietMode();
			}
		}
		
		/// <summary>
		/// Reading the two Möglich… properties here can call the abstract getters. Null entries are
		/// skipped, and the rest are joined into a comma-separated string.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Datenbankname", Datenbankname);
			writer.WriteElement("MöglicheDateinamen", MöglicheDateinamen?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
			writer.WriteElement("Dateiname", Dateiname);
			writer.WriteElement("MöglicheZieldatenbanknamen", MöglicheZieldatenbanknamen?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
			writer.WriteElement("Zieldatenbankname", Zieldatenbankname);
			writer.IncludeElement("Zugangsdaten", Zugangsdaten);					
		}
		#endregion
		#region DataObject support methods
		
		/// <summary>
		/// References are flattened to their Loid values. The possible-name lists are copied into
		/// new lists without nulls, and reading Zugangsdaten may create the composition first.
		/// </summary>
		public DataObjects.ParameterFürVonSicherungWiederherstellen ToDataObject()
		{
			var value = new DataObjects.ParameterFürVonSicherungWiederherstellen
			{
			    Id = this.Id,
			    Loid = this.Loid,
			    CreatedOn = this.CreatedOn,
			    UpdatedOn = this.UpdatedOn,
			    SortKey = this.SortKey,
			    Datenbankname = Datenbankname?.Loid,
			    MöglicheDateinamen = MöglicheDateinamen?.Where(x => x != null).Select(x => x).ToList(),
			    Dateiname = Dateiname,
			    MöglicheZieldatenbanknamen = MöglicheZieldatenbanknamen?.Where(x => x != null).Select(x => x).ToList(),
			    Zieldatenbankname = Zieldatenbankname,
			    Zugangsdaten = Zugangsdaten?.Loid
			};
			return value;
		}
		
		
		/// <summary>
		/// Id, SortKey and the credentials composition are not taken over. Datenbankname is
		/// resolved from its Loid, so an unknown Loid gives whatever ObjectByLoid returns for it.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.ParameterFürVonSicherungWiederherstellen from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Datenbankname = ObjectByLoid<Datenbankname>(from.Datenbankname);
			Dateiname = from.Dateiname;
			Zieldatenbankname = from.Zieldatenbankname;
		}
		
		#endregion
		
		public static readonly string TableName = "ParameterFürVonSicherungWiederherstellen";
		/// <summary>
		/// Both column arrays hold the same eight names. Zugangsdaten appears only under
		/// CompositionPropertyNames because it has no column in this table.
		/// </summary>
		public static readonly string[] ColumnNames = new string[]{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Datenbankname", "Dateiname", "Zieldatenbankname"};
		public static readonly string[] AllColumnNames = new string[]{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Datenbankname", "Dateiname", "Zieldatenbankname"};
		public static readonly string[] CompositionPropertyNames = new string[]{"Zugangsdaten"};
		public static readonly string IdentifyingAttributeName = "";
		
		public override string DbTableName {
			get {
				return TableName;
			}
		}
		
		public override string EntityName {
			get {
				return "Parameter für Von Sicherung wiederherstellen";
			}
		}
		
		/// <summary>
		/// Qualifies each column with the alias. For example, the prefix x gives x.[Id], x.[Loid]
		/// and so on, joined by commas.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) 
			=> ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		
		public static ParameterFürVonSicherungWiederherstellen NewObject() {
			return Object.NewObject<ParameterFürVonSicherungWiederherstellen>();
		}
		
		/// <summary>
		/// Without an attribute name, every object is included; otherwise only objects whose given
		/// column equals the target's Id. Objects without an Id are dropped. The key combines
		/// ToString with the technical Id string, and ToDictionary throws if two keys still
		/// collide.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
			int? inverseId = (inverseAttributeTarget as Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName)
			        	? AllObjects<ParameterFürVonSicherungWiederherstellen>()
			        	: ObjectsByValue<ParameterFürVonSicherungWiederherstellen>(inverseAttributeName, inverseId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.Value);
		}
		
		public static IList<ParameterFürVonSicherungWiederherstellen> AllObjects(DatabaseSettings settings = null) {
			return AllObjects<ParameterFürVonSicherungWiederherstellen>(settings);
		}
		
		/// <summary>
		/// Returns at most 10 rows, oldest UpdatedOn first with Id as tie-breaker, and continues
		/// after the point given by knownUpTo and knownUpToId. additionalConditions is inserted
		/// right after where 1=1, so it must begin with a connective such as and.
		/// </summary>
		public static IList<ParameterFürVonSicherungWiederherstellen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			return ObjectsUsingSql<ParameterFürVonSicherungWiederherstellen>($@"select top {
				10}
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
		}
		
		public static ParameterFürVonSicherungWiederherstellen ObjectById(int? id, DatabaseSettings settings = null) {
			return ObjectById<ParameterFürVonSicherungWiederherstellen>(id, settings);
		}
		
		public static ParameterFürVonSicherungWiederherstellen ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
			return ObjectByLoid<ParameterFürVonSicherungWiederherstellen>(loid, settings);
		}
		
		public static ParameterFürVonSicherungWiederherstellen OwnObject() {
			return OwnObject<ParameterFürVonSicherungWiederherstellen>();
		}
		
		public static IList<ParameterFürVonSicherungWiederherstellen> ObjectsByValue(string columnName, bool? value) {
			return ObjectsByValue<ParameterFürVonSicherungWiederherstellen>(columnName, value);
		}
		
		public static IList<ParameterFürVonSicherungWiederherstellen> ObjectsByValue(string columnName, Guid? value) {
			return ObjectsByValue<ParameterFürVonSicherungWiederherstellen>(columnName, value);
		}
		
		public static IList<ParameterFürVonSicherungWiederherstellen> ObjectsByValue(string columnName, DateTime? value) {
			return ObjectsByValue<ParameterFürVonSicherungWiederherstellen>(columnName, value);
		}
		
		public static IList<ParameterFürVonSicherungWiederherstellen> ObjectsByValue(string columnName, int? value) {
			return ObjectsByValue<ParameterFürVonSicherungWiederherstellen>(columnName, value);
		}
		
		public static IList<ParameterFürVonSicherungWiederherstellen> ObjectsByValue(string columnName, decimal? value) {
			return ObjectsByValue<ParameterFürVonSicherungWiederherstellen>(columnName, value);
		}
		
		public static IList<ParameterFürVonSicherungWiederherstellen> ObjectsByValue(string columnName, string value) {
			return ObjectsByValue<ParameterFürVonSicherungWiederherstellen>(columnName, value);
		}
		
		public static IList<ParameterFürVonSicherungWiederherstellen> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
			return ObjectsUsingSql<ParameterFürVonSicherungWiederherstellen>(sql, settings);
		}
		
		/// <summary>
		/// A non-string value becomes null through the as cast before it reaches LikeCondition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			return Object.BuildSelectStatement(typeof(ParameterFürVonSicherungWiederherstellen), new LikeCondition(columnName, value as String), false);
		}
		
		public static string BuildSelectStatement(string columnName, object value) {
			return Object.BuildSelectStatement(typeof(ParameterFürVonSicherungWiederherstellen), new EqualCondition(new EqualColumn(columnName), value), false);
		}
		
		public static string BuildSelectStatement(SqlCondition condition) {
			return Object.BuildSelectStatement(typeof(ParameterFürVonSicherungWiederherstellen), condition, (OrderByColumn)null, false);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
			return Object.BuildSelectStatement(typeof(ParameterFürVonSicherungWiederherstellen), condition, orderByColumns, null, false);
		}
		
		/// <summary>
		/// A single order column is wrapped in a one-element array; null is passed on as null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
			return Object.BuildSelectStatement(typeof(ParameterFürVonSicherungWiederherstellen), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
			return Object.BuildSelectStatement(typeof(ParameterFürVonSicherungWiederherstellen), condition, orderByColumns, null, false);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
			return Object.BuildSelectStatement(typeof(ParameterFürVonSicherungWiederherstellen), condition, orderByColumns, tableNameInSql, false);
		}
		
		/// <summary>
		/// Counts this object plus everything under its composition. Reading Zugangsdaten can
		/// create the composition, and the ! operator only silences nullability analysis.
		/// </summary>
		public int GetCompositionObjectsCount() => 
			/* own */ 1 + 
			/* compositions */
			Zugangsdaten!.GetCompositionObjectsCount();
		
		/// <summary>
		/// A null source copies null into every value. The progress observer counts this object
		/// once, and the composition reports its own progress through CopyZugangsdatenFrom.
		/// </summary>
		public virtual void DeepCopyFrom(ParameterFürVonSicherungWiederherstellen source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try {
				Datenbankname = source?.Datenbankname;
				Dateiname = source?.Dateiname;
				Zieldatenbankname = source?.Zieldatenbankname;
				CopyZugangsdatenFrom(source?.Zugangsdaten, progressObserver);
			} finally {
				StopQuietMode();
			}
		}
		
		/// <summary>
		/// Copies into this owner's own composition, created through the property if needed. It
		/// then points that composition back at this owner and saves it with the argument true.
		/// </summary>
		public void CopyZugangsdatenFrom(Datenbankzugangsdaten sourceComp, ProgressObserver progressObserver = null)
		{
			this.Zugangsdaten.DeepCopyFrom(sourceComp, progressObserver);
			this.Zugangsdaten.ParameterFürVonSicherungWiederherstellen = this as ParameterFürVonSicherungWiederherstellen;
			this.Zugangsdaten.WriteToDatabase(true);
		}
		
		public override void DeepLoad()
		{
			DateTime start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try {
				// The loop body is empty. Building the array evaluates each property getter, so
				// the reference and column values are loaded before the composition's DeepLoad.
				foreach(var x in new object[] {
				    Id,
				    Loid,
				    CreatedOn,
				    UpdatedOn,
				    SortKey,
				    Datenbankname,
				    Dateiname,
				    Zieldatenbankname
				}) { }
				Zugangsdaten!.DeepLoad();
			} finally {
				StopQuietMode();
				// Sits in the finally block, so the duration is logged even when loading throws.
				MethodBase.GetCurrentMethod()?.LogDuration(start, ToString());
			}
		}
	}
}
