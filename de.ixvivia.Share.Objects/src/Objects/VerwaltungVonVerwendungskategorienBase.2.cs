/*
 * Persists an entity with one own value, Owner, a reference by id to a User, alongside the
 * standard Id, Loid, CreatedOn, UpdatedOn and SortKey columns of table
 * "VerwaltungVonVerwendungskategorien". Its command handlers pass row actions on the
 * "Verwendungskategorien" table to the administration object. It also exposes a lazily loaded list
 * of Verwendungskategorie objects, which RefreshDynamicValues clears. Every persistence and XML
 * override calls the base method first and then handles Owner, so Owner has to stay consistent
 * across constructor, amendment checks, update SQL, parameters and XML. Static members forward to
 * the generic base finders with this type as argument.
 */
namespace de.ixvivia.Share.Objects.Objects
{
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Data;
	using System.Linq;
	using System.Reflection;
	using System.Xml;
	using de.ixvivia.Charis.Conf;
	using de.ixvivia.Charis.Objects;
	using de.ixvivia.Charis.Objects.Abstract;
	using de.ixvivia.Charis.Objects.SqlHelper;
	using de.ixvivia.Charis.Objects.Values;
	using de.ixvivia.Charis.Tools;

	public abstract class VerwaltungVonVerwendungskategorienBase : Charis.Objects.Abstract.Object
	{
		public override string DbTableName => "VerwaltungVonVerwendungskategorien";
		
		/// <summary>
		/// Each of the five command handlers below passes the same table name
		/// "Verwendungskategorien" to one admin row action and returns null.
		/// </summary>
		public virtual string VerwendungskategorieAusVerwendungskategorienÖffnen(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Verwendungskategorien");
			
			return null;
		}

		public virtual string VerwendungskategorieInVerwendungskategorienAnlegen(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.AddRow("Verwendungskategorien", true);
			
			return null;
		}

		public virtual string VerwendungskategorieAusVerwendungskategorienLöschen(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Verwendungskategorien");
			
			return null;
		}

		public virtual string VerwendungskategorieAusVerwendungskategorienNachOben(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Verwendungskategorien");
			
			return null;
		}

		public virtual string VerwendungskategorieAusVerwendungskategorienNachUnten(Charis.Interfaces.IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Verwendungskategorien");
			
			return null;
		}

		
		
		/// <summary>
		/// Returns the constant 1 no matter how many Verwendungskategorien are loaded.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int ret = 1;
			
			return ret;
		}
		
		public virtual void DeepCopyFrom(VerwaltungVonVerwendungskategorien source, ProgressObserver progressObserver = null)
		{
			// The progress step is counted before anything is copied; with a null source the
			// message text is null.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			// Base values are copied first, and Owner is set afterwards under quiet mode.
			base.DeepCopyFrom(source);

			// Owner is assigned inside quiet mode, and the finally block ends quiet mode even if
			// the assignment throws; a null source sets Owner to null.
			StartQuietMode();
			try {
				
				Owner = source?.Owner;
			}
			finally
			{
				StopQuietMode();
			}

		}

		public override void DeepLoad()
		{
			// Start is taken before base.DeepLoad, so the logged duration includes the base load.
			var start = DateTime.Now;
			
			base.DeepLoad();
			
			StartQuietMode();
			try
			{
				var fullyLoaded = Id == null | Loid == null | CreatedOn == null | UpdatedOn == null | SortKey == null 
					| Owner == null;
			}
			finally
			{
				StopQuietMode();

				// Runs in the finally block, so the duration is logged even when the try body
				// throws.
				Logging.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}

		protected VerwaltungVonVerwendungskategorienBase() : base()
		{
			// The name "Owner" given here is the same string used for the column, the update
			// parameter and the XML element.
			v_Owner = new ReferenceByIdValue<User>(this, "Owner");
		}

		#region Functional

		#region Owner
		/// <summary>
		/// The setter locks on the instance and skips the assignment when the new user equals the
		/// current one, so setting the same user again leaves v_Owner untouched.
		/// </summary>
		public User Owner { get { return v_Owner._Value; } set { lock (this) { if (!Equals(v_Owner._Value, value)) v_Owner._Value = value; } } }
		#endregion


		#endregion

		#region Values

		public ReferenceByIdValue<User> v_Owner { get; }
		#endregion

		#region Compositions

		/// <summary>
		/// Cache for the list below; null means it has not been loaded yet or was cleared.
		/// </summary>
		IList<Verwendungskategorie> verwendungskategorien;
		
		public IList<Verwendungskategorie> Verwendungskategorien
		{ 
			// The first read loads every Verwendungskategorie from the database given by
			// DbSettings and caches the list; later reads return that same list until
			// RefreshDynamicValues sets the field back to null.
			get { return verwendungskategorien ?? (verwendungskategorien = Verwendungskategorie.AllObjects(DbSettings)); }
		}
		#endregion

		#region Reimplementations
		// properties that must be amended (i.e. shall be written to db) on next save
		public override void OnAmended()
		{
			base.OnAmended();
			
		}
		
		public override bool IsAmended()
		{
			// Checks the base values first and returns as soon as any check reports an amendment.
			if (base.IsAmended()) return true;
			
			
			if (v_Owner.IsAmended()) return true;
			
			
			return false;
		}
		
		// resets property amendments
		public override void ReinitValues()
		{
			base.ReinitValues();
			
			// Resets the Owner amendment state after the base values.
			v_Owner.Reinit();
		}

		
		// resets properties to null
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
			
			// Clearing the cache forces the next read of Verwendungskategorien to query the
			// database again.
			verwendungskategorien = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			
			// If the dictionary has no "Owner" key, Owner keeps its current value instead of being
			// cleared.
			if (value.ContainsKey("Owner"))
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			
			// Adds the Owner column to the UPDATE statement; its parameter is added under the same
			// name in AddUpdateCommandParameters.
			AddUpdateAssignment(assignments, "Owner");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			
			// Passes the id of the referenced user rather than the User object.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}
		#endregion

		#region XML

		// update an object according to xmlnode that has previously been generated via WriteXml() method
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			
			foreach (XmlNode n in node.ChildNodes)
			{
				var value = n.InnerText;
				// A missing Loid attribute gives null here, which clears Owner below.
				var loidAttribute = n.Attributes?["Loid"]?.Value;

				switch (n.Name)
				{

					case "Owner":
						// With a Loid present, Guid.Parse throws on text that is not a GUID; if no
						// user has that Loid, the element's text is matched against AsString
						// instead; an empty or missing Loid sets Owner to null even when the
						// element has text.
						Owner = !string.IsNullOrEmpty(loidAttribute)
							? ObjectByValue<User>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<User>("AsString", value)
							: null;
						break;

				}
			}
		}

		// write an object (including it's sub-objects according to their sort key) to xml writer
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			
			writer.WriteElement("Owner", Owner);
			// Reading Verwendungskategorien here triggers the lazy load; the elements are cast to
			// the base Object type for WriteElement.
			writer.WriteElement("Verwendungskategorien", Verwendungskategorien?.Select(x => (Charis.Objects.Abstract.Object) x).ToArray());
		}
		#endregion

		public override string EntityName => "Verwaltung von Verwendungskategorien";

		public static readonly string TableName = "VerwaltungVonVerwendungskategorien";
		/// <summary>
		/// Both arrays list the same six columns, and Owner is the only one beyond the standard
		/// ones, matching the Owner handling in the update overrides.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] CompositionPropertyNames = {  };
		public static readonly string IdentifyingAttributeName = "";
		
		#region static
		// creates a new, transient, instance of VerwaltungVonVerwendungskategorien
		public static VerwaltungVonVerwendungskategorien NewObject() => NewObject<VerwaltungVonVerwendungskategorien>();

		/// <summary>
		/// default key-id-Map
		/// </summary>
		/// <param name="inverseAttributeName">name of attribute to select objects from</param>
		/// <param name="inverseAttributeTarget">target of attribute</param>
		/// <returns>dict</returns>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not a Charis Object, or null, gives a null targetId for the filter.
			var targetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			// Without an attribute name all objects are used; otherwise only those whose column
			// equals targetId. Objects without an Id are dropped, and each key is the object's
			// text plus the technical form of its Id, so an object shown as "A" with Id 7 maps its
			// key to 7. ToDictionary throws if two objects produce the same key.
			return (string.IsNullOrEmpty(inverseAttributeName)
					? AllObjects<VerwaltungVonVerwendungskategorien>()
					: ObjectsByValue<VerwaltungVonVerwendungskategorien>(inverseAttributeName, targetId))
				.Where(x => x.Id != null)
				.ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id ?? 0);
		}

		// returns list of all objects in database ordered according to their sort key
		public static IList<VerwaltungVonVerwendungskategorien> AllObjects(DatabaseSettings settings = null) => AllObjects<VerwaltungVonVerwendungskategorien>(settings);

		// returns object with given id or null
		public static VerwaltungVonVerwendungskategorien ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<VerwaltungVonVerwendungskategorien>(id, settings);
		/// <summary>
		/// Returns the object with the given Loid, or null.
		/// </summary>
		public static VerwaltungVonVerwendungskategorien ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<VerwaltungVonVerwendungskategorien>(loid, settings);
		
		// returns own object
		public static VerwaltungVonVerwendungskategorien OwnObject() => OwnObject<VerwaltungVonVerwendungskategorien>();

		// loads objects by given value
		
		public static IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value);
		
		public static IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value);
		
		public static IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value);
		
		public static IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, int? value) => ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value);
		
		public static IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value);
		
		public static IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, string value) => ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value);
		
		public static IList<VerwaltungVonVerwendungskategorien> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<VerwaltungVonVerwendungskategorien>(sql, settings);
		
		// creates an sql SELECT statement for this object type
		public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), new LikeCondition(columnName, value as string));

		public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), new EqualCondition(new EqualColumn(columnName), value));
		public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition);
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition, orderByColumns, null);

		/// <summary>
		/// Wraps a single order column in an array; a null order column stays null instead of
		/// becoming an array holding null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition, orderByColumns, null);

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition, orderByColumns, tableNameInSql);
		#endregion
	}
}
