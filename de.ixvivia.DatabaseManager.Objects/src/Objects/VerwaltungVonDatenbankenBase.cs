/*
 * Holds and persists a record from the "VerwaltungVonDatenbanken" table. It has four stored values
 * (Owner, Suchbegriff, Organisation, Lösung), one transient selection (SelektierteDatenbank) and
 * three computed members that a subclass supplies and this class caches. Values come in from
 * database rows, XML, a data object or another instance. They go out through the paired update
 * assignment and parameter lists, WriteXml and ToDataObject. The static helpers pass the concrete
 * VerwaltungVonDatenbanken type to the generic Object query and SQL-building methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects {
	/// <summary>
	/// Abstract because the three Get methods behind the cached computed properties must be
	/// implemented by a subclass.
	/// </summary>
	public  abstract  class VerwaltungVonDatenbankenBase : Object {
		/// <summary>
		/// Caches for the computed properties; null means "not computed yet", and
		/// RefreshDynamicValues sets them back to null.
		/// </summary>
		protected IList<Organisation> erlaubteOrgniasationen;
		protected string anzeige;
		protected IList<Datenbank> datenbanken;

		/// <summary>
		/// Called lazily by ErlaubteOrgniasationen, Anzeige and Datenbanken, not on construction.
		/// </summary>
		public abstract IList<Organisation> GetErlaubteOrgniasationen();
		public abstract string GetAnzeige();
		public abstract IList<Datenbank> GetDatenbanken();


		public override string DbTableName { get { return "VerwaltungVonDatenbanken"; } }


		/// <summary>
		/// Creates a fresh element for the two list-valued attributes; any other attribute name
		/// yields null.
		/// </summary>
		public override Object AddObjectFor(string attributeName) {
			switch (attributeName) {
				case "ErlaubteOrgniasationen": return Object.NewObject<Organisation>();
				case "Datenbanken": return Object.NewObject<Datenbank>();
				default: return null;
			}
		}


		/// <summary>
		/// Each row action forwards to the administration UI with the list attribute name
		/// "Datenbanken" and returns null.
		/// </summary>
		public virtual string DatenbankAusDatenbankenÖffnen(IObjectAdministration admin) { admin.ActivateSelectedRow("Datenbanken"); return null; }
		public virtual string DatenbankInDatenbankenAnlegen(IObjectAdministration admin) { admin.AddRow("Datenbanken", true); return null; }
		public virtual string DatenbankAusDatenbankenLöschen(IObjectAdministration admin) { admin.DeleteSelectedRow("Datenbanken"); return null; }
		public virtual string DatenbankAusDatenbankenNachOben(IObjectAdministration admin) { admin.MoveUpSelectedRow("Datenbanken"); return null; }
		public virtual string DatenbankAusDatenbankenNachUnten(IObjectAdministration admin) { admin.MoveDownSelectedRow("Datenbanken"); return null; }

		public int GetCompositionObjectsCount() { return 1; }


		/// <summary>
		/// The progress observer is notified before any copying. If source is null, the
		/// null-conditional reads make all five values null.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonDatenbanken source, ProgressObserver progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);

			// Quiet mode wraps the assignments, and StopQuietMode sits in finally so an exception
			// in a setter still ends quiet mode.
			this.StartQuietMode();
			try {
				this.Owner = source?.Owner;
				this.Suchbegriff = source?.Suchbegriff;
				this.Organisation = source?.Organisation;
				this.Lösung = source?.Lösung;
				this.SelektierteDatenbank = source?.SelektierteDatenbank;
			} finally {
				this.StopQuietMode();
			}
		}

		/// <summary>
		/// Reads each value property and discards the result, so any work those getters do happens
		/// here, inside quiet mode. The computed list and display properties are not read. The
		/// logged duration includes base.DeepLoad because time is captured before it.
		/// </summary>
		public override void DeepLoad() {
			var time = DateTime.Now;
			base.DeepLoad();
			this.StartQuietMode();
			try {
				_ = this.Id.HasValue;
				_ = this.Loid.HasValue;
				_ = this.CreatedOn.HasValue;
				_ = this.UpdatedOn.HasValue;
				_ = this.SortKey.HasValue;
				_ = this.Owner;
				_ = this.Suchbegriff;
				_ = this.Organisation;
				_ = this.Lösung;
				_ = this.SelektierteDatenbank;
			} finally {
				this.StopQuietMode();
				Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), time, this.ToString());
			}
		}

		/// <summary>
		/// Each holder gets this object and an attribute name that matches the column and XML
		/// element names used elsewhere in the class.
		/// </summary>
		protected VerwaltungVonDatenbankenBase() {
			this.v_Owner = new ReferenceByIdValue<User>(this, "Owner");
			this.v_Suchbegriff = new StringValue(this, "Suchbegriff");
			this.v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation");
			this.v_Lösung = new ReferenceByIdValue<Lösung>(this, "Lösung");
			this.v_SelektierteDatenbank = new ReferenceByIdValue<Datenbank>(this, "SelektierteDatenbank");
		}

		/// <summary>
		/// The holder is written only when the new value differs by Equals, so assigning the same
		/// object leaves the holder untouched. Suchbegriff's setter, by contrast, always assigns.
		/// </summary>
		public User Owner { 
			get { return this.v_Owner._Value; }
			set {
				if (!Equals(this.v_Owner._Value, value)) {
					this.v_Owner._Value = value;
				}
			}
		}

		public ReferenceByIdValue<User> v_Owner { get; }

		public string Suchbegriff { 
			get { return this.v_Suchbegriff._Value; }
			set { this.v_Suchbegriff._Value = value; }
		}

		public StringValue v_Suchbegriff { get; }

		/// <summary>
		/// Lazily cached. A null result from GetErlaubteOrgniasationen is not cached, so every
		/// later read calls it again.
		/// </summary>
		public IList<Organisation> ErlaubteOrgniasationen { 
			get {
				return this.erlaubteOrgniasationen ?? (this.erlaubteOrgniasationen = this.GetErlaubteOrgniasationen());
			}
		}

		public Organisation Organisation { 
			get { return this.v_Organisation._Value; }
			set {
				if (!Equals(this.v_Organisation._Value, value)) {
					this.v_Organisation._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Organisation> v_Organisation { get; }

		public Lösung Lösung { 
			get { return this.v_Lösung._Value; }
			set {
				if (!Equals(this.v_Lösung._Value, value)) {
					this.v_Lösung._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Lösung> v_Lösung { get; }

		/// <summary>
		/// Same caching rule as the lists: a null from GetAnzeige is recomputed on the next read.
		/// </summary>
		public string Anzeige {
			get { 
				if (this.anzeige != null) {
					return this.anzeige;
				}

				this.anzeige = this.GetAnzeige();
				return this.anzeige;
			}
		}

		/// <summary>
		/// Lazy and cached like ErlaubteOrgniasationen, and reset by RefreshDynamicValues.
		/// </summary>
		public IList<Datenbank> Datenbanken { 
			get {
				return this.datenbanken ?? (this.datenbanken = this.GetDatenbanken());
			}
		}

		public Datenbank SelektierteDatenbank { 
			get { return this.v_SelektierteDatenbank._Value; }
			set {
				if (!Equals(this.v_SelektierteDatenbank._Value, value)) {
					this.v_SelektierteDatenbank._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Datenbank> v_SelektierteDatenbank { get; }

		public override void OnAmended() {
			base.OnAmended();
		}

		/// <summary>
		/// Short-circuits on the first amended source: the base object first, then the five holders
		/// in declaration order.
		/// </summary>
		public override bool IsAmended() {
			if (base.IsAmended()) {
				return true;
			}

			if (this.v_Owner.IsAmended()) { return true; }
			if (this.v_Suchbegriff.IsAmended()) { return true; }
			if (this.v_Organisation.IsAmended()) { return true; }
			if (this.v_Lösung.IsAmended()) { return true; }
			if (this.v_SelektierteDatenbank.IsAmended()) { return true; }
			return false;
		}

		/// <summary>
		/// Base state is reinitialised before the five holders.
		/// </summary>
		public override void ReinitValues() {
			base.ReinitValues();
			this.v_Owner.Reinit();
			this.v_Suchbegriff.Reinit();
			this.v_Organisation.Reinit();
			this.v_Lösung.Reinit();
			this.v_SelektierteDatenbank.Reinit();
		}

		/// <summary>
		/// Only SelektierteDatenbank is cleared. It is absent from ColumnNames and from both update
		/// lists, so it never reaches the table.
		/// </summary>
		public override void ResetTransientValues() {
			base.ResetTransientValues();
			this.SelektierteDatenbank = null;
		}

		protected override void WriteSingleValueCompositions() {
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions() {
			base.DeleteCompositions();
		}

		/// <summary>
		/// Dropping the caches makes the next read of each computed property call its Get method
		/// again.
		/// </summary>
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			this.erlaubteOrgniasationen = null;
			this.anzeige = null;
			this.datenbanken = null;
		}

		/// <summary>
		/// Only keys present in the row are applied, so a partial row leaves the other values as
		/// they are. SelektierteDatenbank is not read here because it has no column.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Owner")) {
				this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			}

			if (value.ContainsKey("Suchbegriff")) {
				this.v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
			}

			if (value.ContainsKey("Organisation")) {
				this.v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			}

			if (value.ContainsKey("Lösung")) {
				this.v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");
			}
		}

		/// <summary>
		/// Must stay in step with AddUpdateCommandParameters: each column name added here needs a
		/// parameter of the same name there.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			this.AddUpdateAssignment(assignments, "Owner");
			this.AddUpdateAssignment(assignments, "Suchbegriff");
			this.AddUpdateAssignment(assignments, "Organisation");
			this.AddUpdateAssignment(assignments, "Lösung");
		}

		/// <summary>
		/// Reference values are written as the referenced object's Id, and Suchbegriff is written
		/// as plain text.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			this.AddDbParameter(parameters, "Owner", this.v_Owner.Id);
			this.AddDbParameter(parameters, "Suchbegriff", this.Suchbegriff);
			this.AddDbParameter(parameters, "Organisation", this.v_Organisation.Id);
			this.AddDbParameter(parameters, "Lösung", this.v_Lösung.Id);
		}

		/// <summary>
		/// Child elements are matched by name and unknown elements are skipped. That includes the
		/// computed ones WriteXml emits (ErlaubteOrgniasationen, Anzeige, Datenbanken). Quiet mode
		/// is ended in finally even if parsing throws.
		/// </summary>
		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);
			this.StartQuietMode();
			try {
				foreach (XmlNode child in node.ChildNodes) {
					var innerText = child.InnerText;
					var loidAttribute = child.Attributes?["Loid"]?.Value;
					switch (child.Name) {
						// An empty Loid becomes null. Otherwise new Guid throws on malformed text.
						// UpdateObjectInDatabase runs at once, before later children are applied.
						case "Loid": { this.Loid = !string.IsNullOrEmpty(innerText) ? new Guid?(new Guid(innerText)) : null; this.UpdateObjectInDatabase(); break; }
						// The reference is resolved only from the Loid attribute; without that
						// attribute the value becomes null whatever the inner text says.
						case "Owner": { this.Owner = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<User>("Loid", new Guid?(Guid.Parse(loidAttribute)), null) : null; break; }
						case "Suchbegriff": this.Suchbegriff = innerText; break;
						// Lookup is restricted to ErlaubteOrgniasationen: first by Loid, then by
						// Anzeige equal to the inner text. Example: Loid unknown, inner text "A",
						// one allowed organisation whose Anzeige is "A" gives that organisation.
						// The fallback runs only when the Loid attribute is present.
						case "Organisation": { this.Organisation = !string.IsNullOrEmpty(loidAttribute) ? this.ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? this.ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(x.Anzeige, innerText)) : null; break; }
						// Falls back from a Loid match to a VollständigerName match on the inner
						// text. A missing Loid attribute still yields null.
						case "Lösung": { this.Lösung = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Lösung>("Loid", new Guid?(Guid.Parse(loidAttribute)), null) ?? ObjectByValue<Lösung>("VollständigerName", innerText, null) : null; break; }

						case "SelektierteDatenbank": { this.SelektierteDatenbank = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Datenbank>("Loid", new Guid?(Guid.Parse(loidAttribute)), null) : null; break; }
					}
				}
			} finally {
				this.StopQuietMode();
			}
		}



		/// <summary>
		/// Also writes the computed members, so calling this triggers their lazy Get methods if
		/// they are not yet cached.
		/// </summary>
		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteElement("Owner", this.Owner);
			writer.WriteElement("Suchbegriff", this.Suchbegriff);
			writer.WriteElement("ErlaubteOrgniasationen", this.ErlaubteOrgniasationen?.Select(x => (Object)x).ToArray());
			writer.WriteElement("Organisation", this.Organisation);
			writer.WriteElement("Lösung", this.Lösung);
			writer.WriteElement("Anzeige", this.Anzeige);
			writer.WriteElement("Datenbanken", this.Datenbanken?.Select(x => (Object)x).ToArray());
			writer.WriteElement("SelektierteDatenbank", this.SelektierteDatenbank);
		}

		/// <summary>
		/// References are reduced to their Loid. Example: three Datenbanken, one with a null Loid,
		/// produce a list of two Guids.
		/// </summary>
		public DataObjects.VerwaltungVonDatenbanken ToDataObject() {
			var result = new de.ixvivia.DatabaseManager.Objects.DataObjects.VerwaltungVonDatenbanken() {
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
			result.Owner = this.Owner?.Loid;
			result.Suchbegriff = this.Suchbegriff;
			result.ErlaubteOrgniasationen = this.ErlaubteOrgniasationen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			result.Organisation = this.Organisation?.Loid;
			result.Lösung = this.Lösung?.Loid;
			result.Anzeige = this.Anzeige;
			result.Datenbanken = this.Datenbanken?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			result.SelektierteDatenbank = this.SelektierteDatenbank?.Loid;
			return result;
		}

		/// <summary>
		/// Id and SortKey are not copied, and the computed lists and Anzeige are not read back.
		/// Each reference is looked up by its Loid.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonDatenbanken from) {
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
			this.Owner = ObjectByLoid<User>(from.Owner);
			this.Suchbegriff = from.Suchbegriff;
			this.Organisation = ObjectByLoid<Organisation>(from.Organisation);
			this.Lösung = ObjectByLoid<Lösung>(from.Lösung);
			this.SelektierteDatenbank = ObjectByLoid<Datenbank>(from.SelektierteDatenbank);
		}

		public override string EntityName => "Verwaltung von Datenbanken";

		public static readonly string TableName = "VerwaltungVonDatenbanken";
		/// <summary>
		/// Its order sets the column order of the generated select lists. Both arrays currently
		/// hold the same names.
		/// </summary>
		public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Organisation", "Lösung" };
		public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Organisation", "Lösung" };
		public static readonly string[] CompositionPropertyNames = new string [] {  };

		/// <summary>
		/// Example: prefix "x" turns each name into entries like x.[Id] and x.[Owner], joined by
		/// ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) {
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}


		public static readonly string IdentifyingAttributeName = "";

		public static VerwaltungVonDatenbanken NewObject() {
			return Object.NewObject<VerwaltungVonDatenbanken>();
		}
	

		/// <summary>
		/// With no attribute name, all objects are used. Otherwise the objects whose
		/// inverseAttributeName column matches the target's Id are used; a target that is not an
		/// Object gives a null Id. Objects without an Id are skipped. Two objects producing the
		/// same key text would make ToDictionary throw ArgumentException.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
			int? inverseTargetId = (inverseAttributeTarget as Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseTargetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
		}

		public static IList<VerwaltungVonDatenbanken> AllObjects(DatabaseSettings settings = null) {
			return Object.AllObjects<VerwaltungVonDatenbanken>(settings);
		}


		/// <summary>
		/// Returns at most 10 rows ordered by UpdatedOn then Id, with knownUpTo/knownUpToId
		/// narrowing the range for paging. additionalJoins and additionalConditions are inserted
		/// verbatim after the table and after "1=1", so each condition must begin with its own
		/// "and".
		/// </summary>
		public static IList<VerwaltungVonDatenbanken> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
			return Object.ObjectsUsingSql<VerwaltungVonDatenbanken>($@"select top 10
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
    x.Id asc", (DatabaseSettings) null);
		}		

		public static VerwaltungVonDatenbanken ObjectById(int? id, DatabaseSettings settings = null) {
			return Object.ObjectById<VerwaltungVonDatenbanken>(id, settings);
		}

		public static VerwaltungVonDatenbanken ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
			return Object.ObjectByLoid<VerwaltungVonDatenbanken>(loid, settings);
		}

		public static VerwaltungVonDatenbanken OwnObject() {
			return de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<VerwaltungVonDatenbanken>();
		}

		/// <summary>
		/// These overloads differ only in the value type and forward with a null third argument.
		/// </summary>
		public static IList<VerwaltungVonDatenbanken> ObjectsByValue(string columnName, bool? value) {
			return Object.ObjectsByValue<VerwaltungVonDatenbanken>(columnName, value, null);
		}

		public static IList<VerwaltungVonDatenbanken> ObjectsByValue(string columnName, Guid? value) {
			return Object.ObjectsByValue<VerwaltungVonDatenbanken>(columnName, value, null);
		}

		public static IList<VerwaltungVonDatenbanken> ObjectsByValue(string columnName, DateTime? value) {
			return Object.ObjectsByValue<VerwaltungVonDatenbanken>(columnName, value, null);
		}

		public static IList<VerwaltungVonDatenbanken> ObjectsByValue(string columnName, int? value) {
			return Object.ObjectsByValue<VerwaltungVonDatenbanken>(columnName, value, null);
		}

		public static IList<VerwaltungVonDatenbanken> ObjectsByValue(string columnName, decimal? value) {
			return Object.ObjectsByValue<VerwaltungVonDatenbanken>(columnName, value, null);
		}

		public static IList<VerwaltungVonDatenbanken> ObjectsByValue(string columnName, string value) {
			return Object.ObjectsByValue<VerwaltungVonDatenbanken>(columnName, value, null);
		}		


		public static IList<VerwaltungVonDatenbanken> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
			return Object.ObjectsUsingSql<VerwaltungVonDatenbanken>(sql, settings);
		}


		/// <summary>
		/// A value that is not a string becomes null through the as cast before the LikeCondition
		/// is built.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbanken), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbanken), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbanken), condition, null as OrderByColumn, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbanken), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
			// A single order column is wrapped in a one-element array; null stays null rather than
			// becoming an empty array.
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbanken), condition, orderByColumns == null ? (OrderByColumn[])null : new [] { orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbanken), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbanken), condition, orderByColumns, tableNameInSql, false);
		}
	}
}
