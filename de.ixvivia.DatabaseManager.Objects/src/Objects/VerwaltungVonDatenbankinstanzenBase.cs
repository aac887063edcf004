/*
 * Defines the abstract base for a persistent record that stores an owner, a search term and an
 * organisation, plus lists of allowed organisations and database instances that subclasses
 * compute. Each stored property is held in a value wrapper created in the constructor. Amendment
 * checks, reinitialising, loading from persisted values and building update statements each walk
 * those same three wrappers. The computed members are cached in protected fields until
 * RefreshDynamicValues clears them. The static helpers forward to the generic query methods of
 * Object with the concrete type VerwaltungVonDatenbankinstanzen filled in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects {
	public abstract class VerwaltungVonDatenbankinstanzenBase : Object {
		#region Constants
		public static readonly string TableName = "VerwaltungVonDatenbankinstanzen";
		/// <summary>
		/// Only stored columns are listed; the computed members have no column.
		/// GetColumnNamesAsString builds its select list from this array.
		/// </summary>
		public static readonly string[] ColumnNames = {
			"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Organisation"
		};
		public static readonly string[] AllColumnNames = {
			"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Organisation"
		};
		public static readonly string[] CompositionPropertyNames = {
		};

		public static readonly string IdentifyingAttributeName = "";
		#endregion Constants

		#region Attributes
		public override string DbTableName => "VerwaltungVonDatenbankinstanzen";

		/// <summary>
		/// Maps a collection attribute name to a fresh element object and returns null for any
		/// other name. The case strings must match the property names exactly, including their
		/// spelling.
		/// </summary>
		public override Object AddObjectFor(string attributeName) {
			switch (attributeName) {
				case "ErlaubteOrgniasationen": return NewObject<Organisation>();
				case "Datenbankinstanzen": return NewObject<Datenbankinstanz>();
				default: return null;
			}
		}
		#endregion Attributes

		#region Actions
		/// <summary>
		/// These row actions all pass nameof(Datenbankinstanzen) to the admin, so the name stays in
		/// step with the property. Each returns null.
		/// </summary>
		public virtual string DatenbankinstanzAusDatenbankinstanzenÖffnen(IObjectAdministration admin) {
			admin.ActivateSelectedRow(nameof(Datenbankinstanzen));
			return null;
		}

		public virtual string DatenbankinstanzInDatenbankinstanzenAnlegen(IObjectAdministration admin) {
			admin.AddRow(nameof(Datenbankinstanzen), true);
			return null;
		}

		public virtual string DatenbankinstanzAusDatenbankinstanzenLöschen(IObjectAdministration admin) {
			admin.DeleteSelectedRow(nameof(Datenbankinstanzen));
			return null;
		}

		public virtual string DatenbankinstanzAusDatenbankinstanzenNachOben(IObjectAdministration admin) {
			admin.MoveUpSelectedRow(nameof(Datenbankinstanzen));
			return null;
		}

		public virtual string DatenbankinstanzAusDatenbankinstanzenNachUnten(IObjectAdministration admin) {
			admin.MoveDownSelectedRow(nameof(Datenbankinstanzen));
			return null;
		}
		#endregion Actions

		#region Create, Copy, Load
		public int GetCompositionObjectsCount() {
			return 1;
		}
		
		/// <summary>
		/// The progress observer counts this object before any copying starts. Only the three
		/// stored properties are copied here; they become null when source is null. The finally
		/// block ends quiet mode even if an assignment throws.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonDatenbankinstanzen source, ProgressObserver progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try {
				Owner = source?.Owner;
				Suchbegriff = source?.Suchbegriff;
				Organisation = source?.Organisation;
			} finally {
				StopQuietMode();
			}
		}

		/// <summary>
		/// Reads every stored property and throws the result away, so each getter runs once inside
		/// the load. The duration is logged in the finally block, so it is logged even when loading
		/// fails.
		/// </summary>
		public override void DeepLoad() {
			DateTime startTime = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try {
				_ = Id.HasValue;
				_ = Loid.HasValue;
				_ = CreatedOn.HasValue;
				_ = UpdatedOn.HasValue;
				_ = SortKey.HasValue;
				_ = Owner;
				_ = Suchbegriff;
				_ = Organisation;
			} finally {
				StopQuietMode();
				MethodBase meth = MethodBase.GetCurrentMethod();
				if (meth == null) {
				} else {
					Log.LogDuration(meth, startTime, ToString());
				}
			}
		}

		/// <summary>
		/// The other members use these wrappers without null checks, so the constructor must create
		/// all three before any property access.
		/// </summary>
		protected VerwaltungVonDatenbankinstanzenBase() {
			v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner));
			v_Suchbegriff = new StringValue(this, nameof(Suchbegriff));
			v_Organisation = new ReferenceByIdValue<Organisation>(this, nameof(Organisation));
		}
		#endregion Create, Copy, Load

		#region Properties
		public User Owner {
			get => v_Owner._Value;
			set {
				// The wrapper is written only when Equals reports a change. Assigning the same
				// object again therefore leaves the wrapper untouched, whereas the Suchbegriff
				// setter always writes.
				if (!Equals(v_Owner._Value, value)) {
					v_Owner._Value = value;
				}
			}
		}
		public ReferenceByIdValue<User> v_Owner { get; }
		public string Suchbegriff {
			get => v_Suchbegriff._Value;
			set => v_Suchbegriff._Value = value;
		}
		public StringValue v_Suchbegriff { get; }
		protected IList<Organisation> erlaubteOrgniasationen;
		/// <summary>
		/// The cached list is computed on first access. If GetErlaubteOrgniasationen returns null,
		/// it is computed again on every access.
		/// </summary>
		public IList<Organisation> ErlaubteOrgniasationen => erlaubteOrgniasationen ?? (erlaubteOrgniasationen = GetErlaubteOrgniasationen());
		public abstract IList<Organisation> GetErlaubteOrgniasationen();

		public Organisation Organisation {
			get => v_Organisation._Value;
			set {
				if (!Equals(v_Organisation._Value, value)) {
					v_Organisation._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Organisation> v_Organisation { get; }
		protected string anzeige;
		/// <summary>
		/// The same lazy caching applies here: a null result from GetAnzeige is not cached and is
		/// recomputed next time.
		/// </summary>
		public string Anzeige {
			get {
				if (anzeige != null) {
					return anzeige;
				}
				anzeige = GetAnzeige();
				return anzeige;
			}
		}
		public abstract string GetAnzeige();
		public abstract string AutomatischErkennen(IObjectAdministration admin);

		protected IList<Datenbankinstanz> datenbankinstanzen;
		public IList<Datenbankinstanz> Datenbankinstanzen => datenbankinstanzen ?? (datenbankinstanzen = GetDatenbankinstanzen());

		public abstract IList<Datenbankinstanz> GetDatenbankinstanzen();
		#endregion Properties

		#region Value Operations
		public override void OnAmended() {
			base.OnAmended();
		}

		/// <summary>
		/// Returns true if the base or any stored wrapper is amended. A new stored property must
		/// also be added to ReinitValues, UpdateObjectFromPersistentValues, AddUpdateAssignments
		/// and AddUpdateCommandParameters.
		/// </summary>
		public override bool IsAmended() {
			if (base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			if (v_Suchbegriff.IsAmended()) return true;
			if (v_Organisation.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues() {
			base.ReinitValues();
			v_Owner.Reinit();
			v_Suchbegriff.Reinit();
			v_Organisation.Reinit();
		}

		public override void ResetTransientValues() {
			base.ResetTransientValues();
		}
		#endregion Value Operations

		#region Database Operations
		protected override void WriteSingleValueCompositions() {
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions() {
			base.DeleteCompositions();
		}

		/// <summary>
		/// Clears the three caches so that their next access calls the abstract getters again.
		/// </summary>
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			erlaubteOrgniasationen = null;
			anzeige = null;
			datenbankinstanzen = null;
		}

		/// <summary>
		/// Only keys present in the dictionary are assigned, so a partial dictionary leaves the
		/// other values as they were.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if (value.ContainsKey("Suchbegriff")) v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
			if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
		}

		/// <summary>
		/// The names here must match the entries in ColumnNames and the parameter names added in
		/// AddUpdateCommandParameters.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "Suchbegriff");
			AddUpdateAssignment(assignments, "Organisation");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			// References are stored by their Id, not by their Loid.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
		}
		#endregion Database Operations

		#region XML Operations
		/// <summary>
		/// Child elements with other names, including the computed ones that WriteXml emits, are
		/// ignored. A Loid element is written to the database at once, in the middle of the import.
		/// </summary>
		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);
			StartQuietMode();
			try {
				foreach (XmlNode childNode in node.ChildNodes) {
					string innerText = childNode.InnerText;
					string loidAttribute = childNode.Attributes?["Loid"]?.Value;
					switch (childNode.Name) {
						case "Loid": Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText); UpdateObjectInDatabase(); break;
						// Owner is resolved by the Loid attribute and not by the inner text.
						// Guid.Parse throws if the attribute is not a valid Guid.
						case "Owner": Owner = string.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<User>("Loid", Guid.Parse(loidAttribute)); break;
						case "Suchbegriff": Suchbegriff = innerText; break;
						// Organisation is looked up only among ErlaubteOrgniasationen. A match on
						// Loid is tried first; if none is found, the first entry whose Anzeige
						// equals the inner text is used. An empty Loid attribute yields null even
						// when the text matches, for example Loid="" with text "X".
						case "Organisation": Organisation = string.IsNullOrEmpty(loidAttribute) ? null : ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(x.Anzeige, innerText)); break;
					}
				}
			} finally {
				StopQuietMode();
			}
		}

		/// <summary>
		/// Also writes the computed members, which UpdateFromXml does not read back.
		/// </summary>
		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Suchbegriff", Suchbegriff);
			writer.WriteElement("ErlaubteOrgniasationen", ErlaubteOrgniasationen?.Select(x => (Object)x)?.ToArray());
			writer.WriteElement("Organisation", Organisation);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Datenbankinstanzen", Datenbankinstanzen?.Select(x => (Object)x)?.ToArray());
		}
		#endregion XML Operations

		#region Data Object Conversion
		/// <summary>
		/// References and lists are reduced to Loids. List elements that have no Loid are dropped
		/// without notice.
		/// </summary>
		public DataObjects.VerwaltungVonDatenbankinstanzen ToDataObject() {
			return new DataObjects.VerwaltungVonDatenbankinstanzen {
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Owner = Owner?.Loid,
				Suchbegriff = Suchbegriff,
				ErlaubteOrgniasationen = ErlaubteOrgniasationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
				Organisation = Organisation?.Loid,
				Anzeige = Anzeige,
				Datenbankinstanzen = Datenbankinstanzen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
			};
		}

		/// <summary>
		/// Id, SortKey and the computed lists are not taken over. Unlike UpdateFromXml, the
		/// assignments here run outside quiet mode.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonDatenbankinstanzen from) {
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Owner = ObjectByLoid<User>(from.Owner);
			Suchbegriff = from.Suchbegriff;
			Organisation = ObjectByLoid<Organisation>(from.Organisation);
		}
		#endregion Data Object Conversion

		public override string EntityName {
			get {
				return "Verwaltung von Datenbankinstanzen";
			}
		}

		/// <summary>
		/// With prefix "x" this yields "x.[Id]" through "x.[Organisation]", joined by
		/// ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) {
			return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}

		public static VerwaltungVonDatenbankinstanzen NewObject() {
			return NewObject<VerwaltungVonDatenbankinstanzen>();
		}

		/// <summary>
		/// Each key is the object's ToString text plus its technical Id, and objects without an Id
		/// are skipped. A target that is not an Object gives a null id. Duplicate keys make
		/// ToDictionary throw.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
			int? id = (inverseAttributeTarget as Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<VerwaltungVonDatenbankinstanzen> AllObjects(DatabaseSettings settings = null) {
			return AllObjects<VerwaltungVonDatenbankinstanzen>(settings);
		}

		/// <summary>
		/// Returns at most 10 rows, ordered by UpdatedOn and then Id, the same pair as knownUpTo
		/// and knownUpToId. The joins and conditions are inserted as raw text after "1=1", so each
		/// condition must start with its own "and".
		/// </summary>
		public static IList<VerwaltungVonDatenbankinstanzen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
			return ObjectsUsingSql<VerwaltungVonDatenbankinstanzen>($@"select top 10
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

		public static VerwaltungVonDatenbankinstanzen ObjectById(int? id, DatabaseSettings settings = null) {
			return ObjectById<VerwaltungVonDatenbankinstanzen>(id, settings);
		}

		public static VerwaltungVonDatenbankinstanzen ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
			return ObjectByLoid<VerwaltungVonDatenbankinstanzen>(loid, settings);
		}

		public static VerwaltungVonDatenbankinstanzen OwnObject() {
			return OwnObject<VerwaltungVonDatenbankinstanzen>();
		}

		public static IList<VerwaltungVonDatenbankinstanzen> ObjectsByValue(string columnName, bool? value) {
			return ObjectsByValue<VerwaltungVonDatenbankinstanzen>(columnName, value);
		}
		public static IList<VerwaltungVonDatenbankinstanzen> ObjectsByValue(string columnName, Guid? value) {
			return ObjectsByValue<VerwaltungVonDatenbankinstanzen>(columnName, value);
		}
		public static IList<VerwaltungVonDatenbankinstanzen> ObjectsByValue(string columnName, DateTime? value) {
			return ObjectsByValue<VerwaltungVonDatenbankinstanzen>(columnName, value);
		}
		public static IList<VerwaltungVonDatenbankinstanzen> ObjectsByValue(string columnName, int? value) {
			return ObjectsByValue<VerwaltungVonDatenbankinstanzen>(columnName, value);
		}
		public static IList<VerwaltungVonDatenbankinstanzen> ObjectsByValue(string columnName, decimal? value) {
			return ObjectsByValue<VerwaltungVonDatenbankinstanzen>(columnName, value);
		}
		public static IList<VerwaltungVonDatenbankinstanzen> ObjectsByValue(string columnName, string value) {
			return ObjectsByValue<VerwaltungVonDatenbankinstanzen>(columnName, value);
		}
		public static IList<VerwaltungVonDatenbankinstanzen> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
			return ObjectsUsingSql<VerwaltungVonDatenbankinstanzen>(sql, settings);
		}
		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			// A value that is not a string becomes null through the as cast.
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbankinstanzen), new LikeCondition(columnName, value as string));
		}
		public static string BuildSelectStatement(string columnName, object value) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbankinstanzen), new EqualCondition(new EqualColumn(columnName), value));
		}
		public static string BuildSelectStatement(SqlCondition condition) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbankinstanzen), condition, (OrderByColumn)null);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbankinstanzen), condition, orderByColumns, (string)null);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
			// A single order column is wrapped in an array, and null is passed on as null.
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbankinstanzen), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbankinstanzen), condition, orderByColumns, (string)null);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenbankinstanzen), condition, orderByColumns, tableNameInSql);
		}
	}
}
