/*
 * Persistent base type for a record that holds a single Owner user reference and exposes
 * Dringlichkeit objects as a lazily loaded list. The Owner reference lives in v_Owner, which
 * stores it by id; database reads go through UpdateObjectFromPersistentValues, and updates go
 * through the paired assignment and parameter methods. Bulk assignments in DeepCopyFrom, DeepLoad
 * and UpdateFromXml run between StartQuietMode and StopQuietMode. ToDataObject and
 * UpdateFromDataObject convert to and from a data object keyed by Loid values. Static helpers wrap
 * the generic base queries with this type and its table.
 */
#pragma warning disable CS1591

using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Data.Common;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects {

	public abstract class VerwaltungVonDringlichkeitenBase : global::de.ixvivia.Charis.Objects.Abstract.Object {

		protected VerwaltungVonDringlichkeitenBase() : base() {
			// v_Owner is created here because the Owner getter and setter, IsAmended, ReinitValues
			// and the persistence methods all dereference it without a null check.
			this.v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
		}

		public override string DbTableName {
			get { return "VerwaltungVonDringlichkeiten"; }
		}

		/// <summary>
		/// Only "Dringlichkeiten" yields a new child object; any other attribute name returns null.
		/// </summary>
		public override global::de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName) {
			switch(attributeName) {
			case "Dringlichkeiten":
				return NewObject<global::de.ixvivia.Assist.Objects.Objects.Dringlichkeit>();
			default:
				return null;
			}
		}

		public virtual string DringlichkeitAusDringlichkeitenÖffnen(IObjectAdministration admin) {
			admin.ActivateSelectedRow("Dringlichkeiten");
			return null;
		}

		public virtual string DringlichkeitInDringlichkeitenAnlegen(IObjectAdministration admin) {
			admin.AddRow("Dringlichkeiten", true);
			return null;
		}

		/// <summary>
		/// Unlike its sibling row actions, this returns a user-facing notice after the selected row
		/// is deleted, not null.
		/// </summary>
		public virtual string DringlichkeitAusDringlichkeitenLöschen(IObjectAdministration admin) {
			admin.DeleteSelectedRow("Dringlichkeiten");
			return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
		}

		public virtual string DringlichkeitAusDringlichkeitenNachOben(IObjectAdministration admin) {
			admin.MoveUpSelectedRow("Dringlichkeiten");
			return null;
		}

		public virtual string DringlichkeitAusDringlichkeitenNachUnten(IObjectAdministration admin) {
			admin.MoveDownSelectedRow("Dringlichkeiten");
			return null;
		}


		public int GetCompositionObjectsCount() {
			// The count is the constant 1 and does not depend on this object's state.
			int compositionsCount = 1;
			return compositionsCount;
		}

		/// <summary>
		/// The progress observer is advanced before copying; a null source leaves Owner null
		/// because of the null-conditional access.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonDringlichkeiten source, ProgressObserver progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			base.StartQuietMode();
			try {
				this.Owner = source?.Owner;
			} finally {
				base.StopQuietMode();
			}
		}

		[SuppressMessage("Style", "IDE0022:Use expression body for methods", Justification = "Generated code.")]
		[SuppressMessage("CodeQuality", "IDE0052:Remove unread private members", Justification = "Generated code.")]
		public override void DeepLoad() {
			// The start time is taken before base.DeepLoad, so the logged duration includes the
			// base load. base.DeepLoad runs outside the try, so if it throws, neither
			// StopQuietMode nor the duration log runs.
			var startTime = DateTime.Now;
			base.DeepLoad();
			base.StartQuietMode();
			try {
				if(!this.Id.HasValue) {}
				if(!this.Loid.HasValue) {}
				if(!this.CreatedOn.HasValue) {}
				if(!this.UpdatedOn.HasValue) {}
				if(!this.SortKey.HasValue) {}
				if(this.Owner == null) {}
			} finally {
				base.StopQuietMode();
				Log.LogDuration(MethodInfo.GetCurrentMethod(), startTime, this.ToString());
			}
		}
		public User Owner { 
			get {
				return this.v_Owner._Value;
			}
			// Assigning the value that is already set, as judged by object.Equals, leaves v_Owner
			// untouched.
			set {
				if(!object.Equals(this.v_Owner._Value, value))
					this.v_Owner._Value = value;
			}
		}

		public ReferenceByIdValue<User> v_Owner { get; }




		/// <summary>
		/// Cache for the Dringlichkeiten getter; null means not loaded yet.
		/// </summary>
		protected IList<global::de.ixvivia.Assist.Objects.Objects.Dringlichkeit> dringlichkeiten;
		public IList<global::de.ixvivia.Assist.Objects.Objects.Dringlichkeit> Dringlichkeiten {
			get {
				// On first access this loads every Dringlichkeit through
				// DringlichkeitBase.AllObjects with this object's DbSettings, without filtering by
				// this record, and keeps the result until RefreshDynamicValues clears it.
				return this.dringlichkeiten ?? (this.dringlichkeiten = global::de.ixvivia.Assist.Objects.Objects.DringlichkeitBase.AllObjects(DbSettings));
			}
		}



		public override void OnAmended() {
			base.OnAmended();
		}

		/// <summary>
		/// True if the base reports a change or the Owner reference has changed since it was last
		/// initialised.
		/// </summary>
		public override bool IsAmended() {
			if(base.IsAmended())
				return true;
			if(this.v_Owner.IsAmended())
				return true;
			return false;
		}
		public override void ReinitValues() {
			base.ReinitValues();
			// The base values are reinitialised first, then the Owner reference.
			this.v_Owner.Reinit();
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

		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			// Clearing the cache makes the next read of Dringlichkeiten query the database again.
			this.dringlichkeiten = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			// If the Owner key is missing, the current Owner is kept, so a partial value set does
			// not clear it.
			if(value.ContainsKey("Owner"))
				this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}

		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			// Adds the "Owner" column assignment. It must stay paired with the "Owner" parameter
			// added below.
			this.AddUpdateAssignment(assignments, "Owner");
		}
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			// The parameter carries the referenced user's id from v_Owner, not the object itself.
			this.AddDbParameter(parameters,"Owner", this.v_Owner.Id);
		}

		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);
			base.StartQuietMode();
			try {
				// Only child elements named Loid or Owner are applied; any other element is
				// ignored.
				foreach(XmlNode childNode in node.ChildNodes) {
					string innerText = childNode.InnerText;
					string innerLoidText = childNode.Attributes?["Loid"]?.Value;
					switch(childNode.Name) {
					case "Loid":
						// Empty text gives a null Loid. The object is then written to the database
						// at once, before any later elements are read, so an Owner element after
						// Loid changes Owner only after that write.
						this.Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
						this.WriteToDatabase(true);
						break;
					case "Owner":
						// The user is looked up by the Loid attribute of the Owner element. An
						// empty or missing attribute clears Owner, and a malformed Guid makes
						// Guid.Parse throw.
						this.Owner = string.IsNullOrEmpty(innerLoidText) ? null : ObjectByValue<User>("Loid", Guid.Parse(innerLoidText));
						break;
					}
				}
			} finally {
				base.StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteElement("Owner", this.Owner);
			// Reading Dringlichkeiten here may trigger the lazy load. The items are cast to the
			// base object type for the element writer.
			writer.WriteElement("Dringlichkeiten", this.Dringlichkeiten?.Select(x => (global::de.ixvivia.Charis.Objects.Abstract.Object)x)?.ToArray());
		}

		public global::de.ixvivia.Assist.Objects.DataObjects.VerwaltungVonDringlichkeiten ToDataObject() {
			var dataObject = new global::de.ixvivia.Assist.Objects.DataObjects.VerwaltungVonDringlichkeiten {
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
			// Owner is exported as its Loid, and a null Owner gives null.
			dataObject.Owner = this.Owner?.Loid;
			// Children without a Loid are dropped; for example, three children of which one has no
			// Loid give a list of two Guids.
			dataObject.Dringlichkeiten = this.Dringlichkeiten?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			return dataObject;
		}

		/// <summary>
		/// Id, SortKey and Dringlichkeiten are not taken from the data object. Owner is resolved by
		/// Loid through ObjectByLoid.
		/// </summary>
		public void UpdateFromDataObject(global::de.ixvivia.Assist.Objects.DataObjects.VerwaltungVonDringlichkeiten @from) {
			this.Loid = @from.Loid;
			this.CreatedOn = @from.CreatedOn;
			this.UpdatedOn = @from.UpdatedOn;
			this.Owner = ObjectByLoid<User>(@from.Owner);
		}

		public override string EntityName {
			get { return "Verwaltung von Dringlichkeiten"; }
		}

		public static readonly string TableName = "VerwaltungVonDringlichkeiten";
		/// <summary>
		/// Both column arrays list the same six columns; the Id-based Owner reference is the only
		/// column added to the base fields.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] CompositionPropertyNames = new string[] { };
		public static readonly string IdentifyingAttributeName = "";

		public static string GetColumnNamesAsString(string prefix) {
			// With prefix "x", each column becomes a string such as x.[Id], and the results are
			// joined by ToCommaSeparatedString.
			return (from name in ColumnNames select prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static VerwaltungVonDringlichkeiten NewObject() {
			return Object.NewObject<VerwaltungVonDringlichkeiten>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
			// A target that is not a base object gives a null value for the inverse attribute.
			int? inverseAttributeValue = (inverseAttributeTarget as Object)?.Id;
			// With no inverse attribute name, all objects are used. Objects without an Id are
			// skipped, and each key is the object's text plus its technical id string, so two
			// equal keys would make ToDictionary throw.
			return (from x in (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonDringlichkeiten>() : ObjectsByValue<VerwaltungVonDringlichkeiten>(inverseAttributeName, inverseAttributeValue)) where x.Id.HasValue select x).ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<VerwaltungVonDringlichkeiten> AllObjects(DatabaseSettings settings = null) {
			return AllObjects<VerwaltungVonDringlichkeiten>(settings);
		}

		public static IList<VerwaltungVonDringlichkeiten> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
			// Returns at most ten rows, ordered by UpdatedOn and then Id. additionalJoins and
			// additionalConditions are inserted verbatim; the 1=1 lets each appended condition
			// start with "and".
			string sql = $@"select top 10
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
			return ObjectsUsingSql<VerwaltungVonDringlichkeiten>(sql);
		}

		public static VerwaltungVonDringlichkeiten ObjectById(int? id, DatabaseSettings settings = null) {
			return ObjectById<VerwaltungVonDringlichkeiten>(id, settings);
		}

		public static VerwaltungVonDringlichkeiten ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
			return ObjectByLoid<VerwaltungVonDringlichkeiten>(loid, settings);
		}

		public static VerwaltungVonDringlichkeiten OwnObject() {
			return OwnObject<VerwaltungVonDringlichkeiten>();
		}

		public static IList<VerwaltungVonDringlichkeiten> ObjectsByValue(string columnName, bool? value) {
			return ObjectsByValue<VerwaltungVonDringlichkeiten>(columnName, value);
		}

		public static IList<VerwaltungVonDringlichkeiten> ObjectsByValue(string columnName, Guid? value) {
			return ObjectsByValue<VerwaltungVonDringlichkeiten>(columnName, value);
		}

		public static IList<VerwaltungVonDringlichkeiten> ObjectsByValue(string columnName, DateTime? value) {
			return ObjectsByValue<VerwaltungVonDringlichkeiten>(columnName, value);
		}

		public static IList<VerwaltungVonDringlichkeiten> ObjectsByValue(string columnName, int? value) {
			return ObjectsByValue<VerwaltungVonDringlichkeiten>(columnName, value);
		}

		public static IList<VerwaltungVonDringlichkeiten> ObjectsByValue(string columnName, decimal? value) {
			return ObjectsByValue<VerwaltungVonDringlichkeiten>(columnName, value);
		}

		public static IList<VerwaltungVonDringlichkeiten> ObjectsByValue(string columnName, string value) {
			return ObjectsByValue<VerwaltungVonDringlichkeiten>(columnName, value);
		}

		public static IList<VerwaltungVonDringlichkeiten> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
			return ObjectsUsingSql<VerwaltungVonDringlichkeiten>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			// A value that is not a string reaches the LIKE condition as null.
			return Object.BuildSelectStatement(typeof(VerwaltungVonDringlichkeiten), new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDringlichkeiten), new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDringlichkeiten), condition, null, false);
		}

		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDringlichkeiten), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name) {
			// A single order column is wrapped into an array, and null stays null.
			IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumnList = orderByColumns == null ? null : new Charis.Objects.SqlHelper.OrderByColumn[] { orderByColumns };
			return Object.BuildSelectStatement(typeof(VerwaltungVonDringlichkeiten), condition, orderByColumnList, name, false);
		}

		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDringlichkeiten), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDringlichkeiten), condition, orderByColumns, tableNameInSql, false);
		}

	}
}
#pragma warning restore CS1591
