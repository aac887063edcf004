/* This is generated. Do not change this file. */

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using TableName = de.ixvivia.SolutionManager.Objects.Objects.Privilege;
using DataObject = de.ixvivia.SolutionManager.Objects.DataObjects.Privilege;
using ObjectHistory = de.ixvivia.SolutionManager.Objects.Objects.PrivilegeHistory;

namespace de.ixvivia.SolutionManager.Objects.Objects {

	public abstract class PrivilegeBase : de.ixvivia.Charis.Objects.Objects.Privilege {

		public static readonly string TableName = "Privilege";
		/// <summary>
		/// ColumnNames is the list that GetColumnNamesAsString prefixes and brackets to build
		/// select lists. AllColumnNames holds the same six names in the same order.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name" };
		/// <summary>
		/// This array is empty. GetCompositionObjectsCount below returns the constant 1 whatever
		/// the object holds.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = { };

		public override string DbTableName { get { return "Privilege"; } } 

		/// <summary>
		/// The identifying attribute is Name, which is also the property that ToString prefers.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Name";
		#region implicit conversions: to string

		/// <summary>
		/// When Name is null this falls back to the base text. The progress messages in
		/// DeepCopyFrom and the keys built by KeyIdMap use this text.
		/// </summary>
		public override string ToString() { return Name != null ? Name.ToString() : base.ToString(); }
		#endregion

		public int GetCompositionObjectsCount() {
			return 1;
		}

		/// <summary>
		/// Progress is reported first with the source's text; the ?. makes a null source give a
		/// null message. The base copy then gets null instead of the observer, so the observer is
		/// incremented once per call at this level. StartQuietMode and StopQuietMode are paired
		/// through finally.
		/// </summary>
		public virtual void DeepCopyFrom(Privilege source, ProgressObserver? progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source, null);
			StartQuietMode();
			try {
			} finally {
				StopQuietMode();
			}
		} 
		
		#region DeepLoad
		public override void DeepLoad() {
			// t1 is taken before base.DeepLoad runs, so the logged duration includes the base load
			// time.
			var t1 = System.DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try {
				if (Id != null) { }
				if (Loid != null) { }
				if (CreatedOn != null) { }
				if (UpdatedOn != null) { }
				if (SortKey != null) { }
			} finally {
					// The finally covers only the try block, so quiet mode is ended whether or not
					// that block throws. The duration is logged in the same place.
					StopQuietMode();

					// GetCurrentMethod is declared as possibly returning null, and in that case no
					// duration is logged.
					var m = System.Reflection.MethodBase.GetCurrentMethod();
					if (m != null) Log.LogDuration(m, t1, ToString());
				}
		}
		#endregion DeepLoad

		/// <summary>
		/// do not call this directly, instead call <see cref="Privilege.NewObject()"/>
		/// </summary>
		protected PrivilegeBase() { 
		}

		#region AmendmentHandling
		public override void OnAmended() {
			base.OnAmended();
		}

		/// <summary>
		/// At this level the answer comes only from the base amendment state; nothing is added
		/// here.
		/// </summary>
		public override bool IsAmended() {
			if (base.IsAmended()) return true;
			return false; 
		}
		#endregion AmendmentHandling

		#region ObjectLifecycle 
		public override void ReinitValues() {
			base.ReinitValues();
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
		#endregion ObjectLifecycle

		#region PersistentValues
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
		}

		protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object?> value) {
			base.UpdateObjectFromPersistentValues(value);
		}

		protected override void AddUpdateAssignments(System.Collections.Generic.List<string> assignments) {
			base.AddUpdateAssignments(assignments);
		}

		protected override void AddUpdateCommandParameters(System.Collections.Generic.List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
		}
		#endregion PersistentValues

		/// <summary>
		/// The base class reads its own elements first. This loop then acts only on child elements
		/// named Loid and passes over the others.
		/// </summary>
		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);
			StartQuietMode();
			try {
				foreach (System.Xml.XmlNode? rowItem in node.ChildNodes) {
				var value = rowItem.InnerText;
				var link = rowItem.Attributes?["Loid"]?.Value;
					switch (rowItem.Name) {
				case "Loid":
					// Empty or missing text sets Loid to null. Any other text goes to new Guid,
					// which throws FormatException when the text is not in a GUID format.
					Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
					// Each Loid element causes an immediate database update while quiet mode is
					// still on.
					UpdateObjectInDatabase();
					break;
					}
				}
			} finally {
				StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
		}

		/// <summary>
		/// Both conversions copy the same six column values into a new data object.
		/// </summary>
		public DataObject ToLightWeightDataObject() {
			return new DataObject {
				Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, Name = Name
				};
		}

		public DataObject ToDataObject() {
			return new DataObject {
				Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, Name = Name
				};
		}

		/// <summary>
		/// The cast to the base data type makes overload resolution choose the base overload rather
		/// than this method. Afterwards Loid, CreatedOn and UpdatedOn are assigned from the same
		/// source again.
		/// </summary>
		public void UpdateFromDataObject(DataObject from) {
			UpdateFromDataObject((de.ixvivia.Charis.Objects.DataObjects.Privilege) from);
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
		}
		#region static Factory
		/// <summary>
		/// Each of these properties calls ObjectByLoid with a fixed Loid on every get and stores
		/// nothing here. The result is nullable, so a caller must handle a missing row.
		/// </summary>
		public static Privilege? Mitarbeiter { get => ObjectByLoid(Guid.Parse("79464907-ad6c-421c-b640-d118d77ae06d")); 
		}
		public static Privilege? Entwicklung { get => ObjectByLoid(Guid.Parse("3437f30d-3051-4c5c-ad92-f2f3b43f5bc9")); 
		}
		public static Privilege? Abteilungsleitung { get => ObjectByLoid(Guid.Parse("8837d458-dd58-48ad-9aa2-12bc18dc1817")); 
		}
		public static Privilege? Personal { get => ObjectByLoid(Guid.Parse("45dc1db5-4910-4cae-88e0-6b4924d26043")); 
		}
		public static Privilege? Verwaltung { get => ObjectByLoid(Guid.Parse("f16d246e-50a6-459a-a701-41606c9d1f42")); 
		}
		public static Privilege? Administrator { get => ObjectByLoid(Guid.Parse("e99c2f53-7f5d-4187-babd-0c77cbe54d9e")); 
		}
		#endregion static Factory

		#region static entity information
		public override string EntityName => "Berechtigung (Core)";
		#region static AllColumnNamesAsString

		/// <summary>
		/// Each column name becomes prefix + ".[" + name + "]"; for example, prefix "x" turns Id
		/// into x.[Id]. The pieces are then joined by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) {
			return ColumnNames.Select(name => prefix + "." + "[" + name 
			                    + "]").ToList().ToCommaSeparatedString();
		}
		#endregion static AllColumnNamesAsString

		public static Privilege NewObject() {
			return NewObject<Privilege>();
		} 
		
		/// <summary>
		/// With no attribute name, every object is used. Otherwise the query matches objects whose
		/// column equals the target's Id, and that Id is null when the target is not an Object.
		/// Rows with a null Id are filtered out, so the ?? 0 fallback is never reached. Each key is
		/// the object's text plus its technical Id, and ToDictionary throws ArgumentException if
		/// two keys are the same.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName= default, object? inverseAttributeTarget = default) {
			var value = ((inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id);
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<TableName>(inverseAttributeName, value))
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id??0);
		}

		public static IList<Privilege> AllObjects(DatabaseSettings? settings = default) {
			var result = AllObjects<Privilege>(settings);
			return result;
		}

		/// <summary>
		/// The 1=1 lets additionalConditions be appended as they stand, so they need their own
		/// leading "and". Sorting by UpdatedOn and then Id gives rows with equal timestamps a fixed
		/// order. The query returns at most 10 rows per call.
		/// </summary>
		public static IList<Privilege> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
			return ObjectsUsingSql($@"select top 10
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

		public static Privilege? ObjectById(int? id, DatabaseSettings? settings = default) {
			var result = ObjectById<Privilege>(id, settings);
			return result;
		}

		public static Privilege? ObjectByLoid(Guid? loid, DatabaseSettings? settings = default) {
			var result = ObjectByLoid<Privilege>(loid, settings);
			return result;
		}

		public static Privilege OwnObject() {
			var result = OwnObject<Privilege>();
			return result;
		}

		/// <summary>
		/// These overloads differ only in the static type of the value. That type selects which
		/// generic ObjectsByValue call runs.
		/// </summary>
		public static IList<Privilege?> ObjectsByValue(string columnName, bool? value) {
			var result = ObjectsByValue<Privilege?>(columnName, value);
			return result;
		}

		public static IList<Privilege?> ObjectsByValue(string columnName, Guid? value) {
			var result = ObjectsByValue<Privilege?>(columnName, value);
			return result;
		}

		public static IList<Privilege?> ObjectsByValue(string columnName, DateTime? value) {
			var result = ObjectsByValue<Privilege?>(columnName, value);
			return result;
		}

		public static IList<Privilege?> ObjectsByValue(string columnName, int? value) {
			var result = ObjectsByValue<Privilege?>(columnName, value);
			return result;
		}

		public static IList<Privilege?> ObjectsByValue(string columnName, decimal? value) {
			var result = ObjectsByValue<Privilege?>(columnName, value);
			return result;
		}

		public static IList<Privilege?> ObjectsByValue(string columnName, string? value) {
			var result = ObjectsByValue<Privilege?>(columnName, value);
			return result;
		}

		public static IList<Privilege> ObjectsUsingSql(string sql, DatabaseSettings? settings = default) {
			var result = ObjectsUsingSql<Privilege>(sql, settings);
			return result;
		}

		/// <summary>
		/// The "as string" cast turns any non-string value into null before it reaches
		/// LikeCondition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			return BuildSelectStatement(typeof(TableName), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value) {
			return BuildSelectStatement(typeof(TableName), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition) {
			return BuildSelectStatement(typeof(TableName), condition, (OrderByColumn?)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
			return BuildSelectStatement(typeof(TableName), condition, orderByColumns, (string?)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
			// A single order column is wrapped in a one-element array, and a null order column is
			// passed on as a null list.
			return BuildSelectStatement(typeof(TableName), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
			return BuildSelectStatement(typeof(TableName), condition, orderByColumns, (string?)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
			return BuildSelectStatement(typeof(TableName), condition, orderByColumns, tableNameInSql, false);
		}

		#endregion static entity information
	}
}
