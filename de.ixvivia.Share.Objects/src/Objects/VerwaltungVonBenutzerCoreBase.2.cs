/*
 * Holds a search term and an owning user, and derives from the search term a list of matching
 * users and a count of that list for display. Owner and Suchbegriff are persisted through value
 * wrappers that are created in the constructor and feed amendment tracking, SQL updates, copying
 * and XML. Benutzer and Anzeige are computed on first read and cached. RefreshDynamicValues clears
 * both caches, so the next read runs the user query again. The static members forward to the
 * generic Object helpers with this type filled in.
 */
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Attributes;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using Serilog;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects {
	public abstract class VerwaltungVonBenutzerCoreBase : Object {

		#region constructor

		protected VerwaltungVonBenutzerCoreBase() {
			// Both wrappers must exist before any property, amendment, copy or XML member runs,
			// because all of them dereference v_Owner and v_Suchbegriff without null checks.
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
			v_Suchbegriff = new StringValue(this, "Suchbegriff");
		}

		#endregion

		#region events


		#endregion

		#region properties

		/// <summary>
		///   * sql-datatype: NTEXT(1)
		///   * isCompositionEnd: False
		///   * expandListObject: 
		///   * isAssociationEnd: False
		///   * length: 75
		/// </summary>
		public string Anzeige {
			get {
				// When GetAnzeige returns null, because Benutzer is null, nothing is cached and
				// every read calls it again.
				if (anzeige != null) return anzeige;
				anzeige = GetAnzeige();
				return anzeige;
			}
		}
		protected string anzeige;

		/// <summary>
		///   * sql-datatype: NTEXT(1)
		///   * isCompositionEnd: False
		///   * expandListObject: Benutzer
		///   * isAssociationEnd: False
		///   * length: 65535
		/// </summary>
		public IList<User> Benutzer => benutzer ??= GetBenutzer();
		/// <summary>
		/// Cache for Benutzer; the ??= assignment runs the query only while this field is null.
		/// </summary>
		protected IList<User> benutzer;

		/// <summary>
		///   * sql-datatype: NTEXT(1)
		///   * isCompositionEnd: False
		///   * expandListObject: 
		///   * isAssociationEnd: False
		///   * length: 65535
		/// </summary>
		public ReferenceByIdValue<User> v_Owner {
			get;
		}

		/// <summary>
		///   * sql-datatype: NTEXT(1)
		///   * isCompositionEnd: False
		///   * expandListObject: 
		///   * isAssociationEnd: False
		///   * length: 255
		/// </summary>
		public User Owner {
			get => v_Owner._Value;
			set {
				// The Equals check means assigning the same user again leaves the wrapper
				// untouched, while Suchbegriff below is always reassigned.
				lock (this) {
					if (!Equals(v_Owner._Value, value))
						v_Owner._Value = value;
				}
			}
		}

		/// <summary>
		///   * sql-datatype: NTEXT(1)
		///   * isCompositionEnd: False
		///   * expandListObject: 
		///   * isAssociationEnd: False
		///   * length: 4000
		/// </summary>
		public StringValue v_Suchbegriff {
			get;
		}

		/// <summary>
		///   * sql-datatype: NTEXT(1)
		///   * isCompositionEnd: False
		///   * expandListObject: 
		///   * isAssociationEnd: False
		///   * length: 4000
		/// </summary>
		public string Suchbegriff {
			get => v_Suchbegriff._Value;
			set {
				lock (this) {
					v_Suchbegriff._Value = value;
				}
			}
		}

		public override string DbTableName => "VerwaltungVonBenutzerCore";

		public static readonly string TableName = "VerwaltungVonBenutzerCore";
		/// <summary>
		/// Lists the five base columns followed by this type's two persisted columns, Owner and
		/// Suchbegriff, in the order the update members use them.
		/// </summary>
		public static readonly string[] ColumnNames = new[]{
		"Id",
		"Loid",
		"CreatedOn",
		"UpdatedOn",
		"SortKey",
		"Owner",
		"Suchbegriff"
		};

		public static readonly string[] AllColumnNames = new[]{
		"Id",
		"Loid",
		"CreatedOn",
		"UpdatedOn",
		"SortKey",
		"Owner",
		"Suchbegriff"
		};

		public static readonly string[] CompositionPropertyNames = new string[] {
		};

		public static readonly string IdentifyingAttributeName = "";

		#endregion

		#region methods

		#region standard methods for collaboration type flows

		public virtual string BenutzerAusBenutzerÖffnen(IObjectAdministration admin) {
			// Each collaboration flow acts on the list named "Benutzer" through the administration
			// object and returns null.
			admin.ActivateSelectedRow("Benutzer");
			return null;
		}
		public virtual string BenutzerInBenutzerAnlegen(IObjectAdministration admin) {
			admin.AddRow("Benutzer", true);
			return null;
		}
		public virtual string BenutzerAusBenutzerLöschen(IObjectAdministration admin) {
			admin.DeleteSelectedRow("Benutzer");
			return null;
		}

		#endregion

		#region outdated methods for collaboration type flows

		/// <summary>
		/// Builds the display text from the number of users in Benutzer, so reading it may trigger
		/// the user query.
		/// </summary>
		public virtual string GetAnzeige() { return Benutzer?.Count.ToDisplayStringDe(); }
		public virtual IList<User> GetBenutzer() {
			var splittedSuchbegriff = Suchbegriff?.ToSqlString();
			// The empty-or-null test uses the raw Suchbegriff. With no term, every user is loaded,
			// sorted by first and last name. Otherwise the converted term is wrapped in % on both
			// sides, so a user qualifies when FirstName, LastName or UserName contains it
			// anywhere, for example a term "an" inside "Hansen".
			var condition = string.IsNullOrEmpty(Suchbegriff) ? "select x.* from [User] x order by x.FirstName, x.LastName" : "select x.* from [User] x where x.FirstName like '%"+ splittedSuchbegriff +"%' or x.LastName like '%"+ splittedSuchbegriff +"%' or x.UserName like '%"+ splittedSuchbegriff +"%'order by x.FirstName, x.LastName";
			var result = Object.ObjectsUsingSql<User>(condition);
			return result;
		}

		#endregion

		public int GetCompositionObjectsCount() {
			var result = 1;

			return result;
		}

		#endregion

		#region copy methods


		public virtual void DeepCopyFrom(VerwaltungVonBenutzerCore source, ProgressObserver progressObserver = null) {

			// Concatenating with "" turns a null source into an empty message instead of calling
			// ToString on null.
			progressObserver?.IncrementCountAndUpdateMessage("" + source);


			base.DeepCopyFrom(source);

			// The two assignments run in quiet mode. The finally block ends quiet mode even if an
			// assignment throws. With a null source, both properties are set to null.
			StartQuietMode();

			try {
				Owner = source?.Owner;
				Suchbegriff = source?.Suchbegriff;

			}
			finally {
				StopQuietMode();
			}
		}

		#endregion

		#region load methods

		public override void DeepLoad() {
			DateTime dt = DateTime.Now;

			base.DeepLoad();

			StartQuietMode();

			try {

				// Reads every persistent property once inside quiet mode and discards the results.
				// Owner is dereferenced to its Id here, so the referenced user is reached too.
				var dummyInteger = Id ?? 0;
				var dummyLong = Loid ?? 0;
				var dummyDateTime = CreatedOn;
				dummyDateTime = UpdatedOn;
				dummyDateTime = SortKey;
				dummyInteger = Owner?.Id ?? 0;
				var dummyString = Suchbegriff;
			}
			finally {
				StopQuietMode();
				// Logs the time since dt was taken at entry, even when loading throws.
				Logging.LogDuration(MethodBase.GetCurrentMethod(), dt, ToString());
			}
		}

		#endregion

		#region amendment methods

		public override void OnAmended() {
			base.OnAmended();
		}

		public override bool IsAmended() {
			// Checks the base first and stops at the first amended value, so later wrappers are
			// not asked once one reports a change.
			if (base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			if (v_Suchbegriff.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues() {
			base.ReinitValues();
			v_Owner.Reinit();
			v_Suchbegriff.Reinit();
		}

		public override void ResetTransientValues() {
			base.ResetTransientValues();
		}

		#endregion

		#region delete and update methods

		protected override void WriteSingleValueCompositions() {
			base.WriteSingleValueCompositions();
		}
		protected override void DeleteCompositions() {
			base.DeleteCompositions();
		}

		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
			// Clearing both caches makes the next read of Anzeige or Benutzer run the query again
			// with the current Suchbegriff.
			this.anzeige = null;
			this.benutzer = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are assigned, so a partial row leaves the other
			// values unchanged. Assignment goes through the quiet path.
			if (value.ContainsKey("Owner"))
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if (value.ContainsKey("Suchbegriff"))
				v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
		}
		protected override void AddUpdateAssignments(List<string> assignments) {
			base.AddUpdateAssignments(assignments);
			// The assignment names here must match, in order and spelling, the parameters added in
			// AddUpdateCommandParameters.
			base.AddUpdateAssignment(assignments, "Owner");
			base.AddUpdateAssignment(assignments, "Suchbegriff");
		}
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
			base.AddUpdateCommandParameters(parameters);
			// The owner is stored by its Id from the reference wrapper, not as the User object.
			base.AddDbParameter(parameters, "Owner", v_Owner.Id);
			base.AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
		}

		#endregion

		#region xml methods

		public override void UpdateFromXml(XmlNode node) {
			base.UpdateFromXml(node);
			// Unknown child elements are skipped, and values whose elements are missing keep their
			// current state.
			foreach (XmlNode partNode in node.ChildNodes) {
				var value = partNode.InnerText;
				var loid = partNode.Attributes?["Loid"]?.Value;
				switch (partNode.Name) {
					case "Owner":
						// A non-empty Loid attribute is parsed as a Guid, and Guid.Parse throws on
						// a malformed value. The user is looked up by Loid first, then by its
						// string form from the element text. Without a Loid, Owner becomes null
						// even when the element has text.
						Owner = loid?.Length > 0 ? Object.ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<User>("AsString", value) : null;
						break;
					case "Suchbegriff":
						Suchbegriff = value;
						break;
				}
			}
		}

		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Suchbegriff", Suchbegriff);
			// The derived Anzeige and Benutzer are written as well, which can run the user query.
			// UpdateFromXml ignores both elements when reading back.
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Benutzer", Benutzer?.Select((x) => (Object)x).ToArray());
		}

		#endregion

		#region entity methods

		public override string EntityName => "Verwaltung von Benutzer (Core)";

		#endregion

		#region static methods

		public static VerwaltungVonBenutzerCore NewObject() => NewObject<VerwaltungVonBenutzerCore>();

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
			var inverseId = (inverseAttributeTarget as Object)?.Id;
			// With no attribute name, all objects are used. Otherwise only objects whose attribute
			// equals the target's Id are used, and that Id is null when the target is not an
			// Object. Objects without an Id are dropped. Each key joins the object's string form
			// with its technical Id string, and ToDictionary throws if two keys are equal.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonBenutzerCore>() : ObjectsByValue<VerwaltungVonBenutzerCore>(inverseAttributeName, inverseId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<VerwaltungVonBenutzerCore> AllObjects(DatabaseSettings settings = null) => AllObjects<VerwaltungVonBenutzerCore>(settings);

		public static VerwaltungVonBenutzerCore ObjectById(int? id, DatabaseSettings settings = null) => Object.ObjectById<VerwaltungVonBenutzerCore>(id, settings);

		public static VerwaltungVonBenutzerCore ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => Object.ObjectByLoid<VerwaltungVonBenutzerCore>(loid, settings);

		public static VerwaltungVonBenutzerCore OwnObject() => Object.OwnObject<VerwaltungVonBenutzerCore>();

		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, bool? value) => Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);

		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, Guid? value) => Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);

		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, DateTime? value) => Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);

		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, int? value) => Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);

		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, decimal? value) => Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);

		public static IList<VerwaltungVonBenutzerCore> ObjectsByValue(string columnName, string value) => Object.ObjectsByValue<VerwaltungVonBenutzerCore>(columnName, value);

		public static IList<VerwaltungVonBenutzerCore> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<VerwaltungVonBenutzerCore>(sql, settings);

		/// <summary>
		/// The as-cast turns any non-string value into null before it reaches the LIKE condition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), new LikeCondition(columnName, value as string));
		public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), new EqualCondition(new EqualColumn(columnName), value));
		public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, (OrderByColumn)null);
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, null);
		/// <summary>
		/// The single order column is wrapped by FromArray so it can use the list-based overload.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns?.FromArray(), name);
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, null);
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(VerwaltungVonBenutzerCore), condition, orderByColumns, tableNameInSql);

		#endregion
	}
}
