/*
 * Maps an address record to the "Adresse" table, holding four attributes in value wrappers plus
 * one owned Anschrift that lives in its own table and points back through its "Adresse" column.
 * The constructor creates the wrappers, and the Anschrift is found or created on first access.
 * Overridden database hooks load the four columns from a persisted dictionary, add them to update
 * statements and write or delete the Anschrift alongside the row. Deep copy, deep load, XML import
 * and XML export walk the same attributes. The static helpers forward to the generic base queries
 * with Adresse as the type.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace de.ixvivia.Share.Objects.Objects
{
	/// <summary>
	/// UML-Class: Adresse: Die Adresse des Supervisors. Folgt der Anschrift auf das Geschäftspapier.
	/// </summary>
	public abstract class AdresseBase : Charis.Objects.Abstract.Object
	{

		/// <summary>
		/// Copies the properties of the source object into this object.
		/// </summary>
		public virtual void DeepCopyFrom(Adresse source, Charis.Tools.ProgressObserver progressObserver = null)
		{
			// The observer, if one is given, counts each copied Adresse once, before the base copy
			// runs.
			progressObserver?.IncrementCountAndUpdateMessage("Adresse "+source);
			base.DeepCopyFrom(source);
			// StopQuietMode sits in the finally block, so it runs even when a copy step throws.
			StartQuietMode();			
			try
			{ 
			{
				// With a null source, Kategorie, Bemerkung and Anzeige become null, and
				// CopyAnschriftFrom is handed null.
				Kategorie = source?.Kategorie;
				Bemerkung = source?.Bemerkung;
				Anzeige = source?.Anzeige;
				this.CopyAnschriftFrom(source?.Anschrift, progressObserver);
			}}
			finally
			{
				StopQuietMode();
			}
		}

		#region 'copy compositions'

		/// <summary>
		/// Copies into this object's own Anschrift, which the getter creates or loads on first use.
		/// The copy then points its back-reference at this object and writes it at once with true.
		/// `this as Adresse` yields null for any other subclass of AdresseBase.
		/// </summary>
		public void CopyAnschriftFrom(Anschrift sourceComp, Charis.Tools.ProgressObserver progressObserver = null)
		{
			this.Anschrift.DeepCopyFrom(sourceComp, progressObserver);
			this.Anschrift.Adresse = this as Adresse;
			this.Anschrift.WriteToDatabase(true);
		}

		#endregion
				
		public override void DeepLoad()
		{			
			var startTime = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{ 
			{
				if (Id == null) { }
				if (Loid == null) { }
				if (CreatedOn == null) { }
				if (UpdatedOn == null) { }
				if (SortKey == null) { }
				if (Ansprechperson == null) { }
				if (Kategorie == null) { }
				if (Bemerkung == null) { }
				if (Anzeige == null) { }
				// Loading recurses into the owned Anschrift, which the getter creates or loads
				// first if needed.
				this.Anschrift.DeepLoad();
			}
			}
			finally
			{
				StopQuietMode();
				// The logged duration runs from before base.DeepLoad, so it includes loading the
				// Anschrift, and it is logged even if loading throws.
				Logging.LogDuration(MethodInfo.GetCurrentMethod(), startTime, this.ToString());
			}
		}

		/// <summary>
		/// The names given to the wrappers are the same keys read in
		/// UpdateObjectFromPersistentValues and the column names used for updates. The Anschrift
		/// wrapper is not made here; v_Anschrift creates it lazily.
		/// </summary>
		protected AdresseBase() : base()
		{
			v_Ansprechperson = new Charis.Objects.Values.ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson");
			v_Kategorie = new Charis.Objects.Values.ReferenceByIdValue<Verwendungskategorie>(this, "Kategorie");
			v_Bemerkung = new Charis.Objects.Values.StringValue(this, "Bemerkung");
			v_Anzeige = new Charis.Objects.Values.StringValue(this, "Anzeige");
		}



		#region 'major attributes'

		#region 'Ansprechperson'
		/// <summary>
		/// Attribute: Ansprechperson
		/// </summary>
		public Ansprechperson Ansprechperson 
		{ 
			get
			{
				return v_Ansprechperson._Value;
			}
			set
			{
				lock (this)
				{
				// Under a lock on this object, the wrapper is assigned only when the new reference
				// differs. The Bemerkung and Anzeige setters assign unconditionally.
				if (!Equals(v_Ansprechperson._Value, value)) v_Ansprechperson._Value = value;
				}
			}
		}

		public Charis.Objects.Values.ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }

		#endregion
		#region 'Anschrift'
		/// <summary>
		/// Attribute: Anschrift
		/// </summary>
		Charis.Objects.Values.ReferenceByIdValue<Anschrift> anschrift;
		/// <summary>
		/// There is no setter. Reading goes through v_Anschrift, so the first read looks up or
		/// creates the composition.
		/// </summary>
		public Anschrift Anschrift { get { return v_Anschrift._Value; } }

		public Charis.Objects.Values.ReferenceByIdValue<Anschrift> v_Anschrift
		{
			get
			{
				// On first access, the Anschrift whose "Adresse" column equals this Id is fetched
				// with ObjectByValueDeleteOthers. If none is found, a new composition is created,
				// and the value is assigned quietly. Later accesses reuse the field, but every
				// access calls AssureUptoDate on a non-null value.
				if(anschrift == null) {
					anschrift = new Charis.Objects.Values.ReferenceByIdValue<Anschrift>(this, "Anschrift");
					var value = Anschrift.ObjectByValueDeleteOthers<Anschrift>("Adresse", Id) ?? NewComposition<Anschrift>("Adresse");
					anschrift.AssignValueQuietly(value);
				}
				if(anschrift._Value != null) anschrift._Value.AssureUptoDate();
				return anschrift;
			}
		}

		#endregion
		#region 'Kategorie'
		/// <summary>
		/// Attribute: Kategorie Optionale Kategorien-Zuweisung
		/// </summary>
		public Verwendungskategorie Kategorie 
		{ 
			get
			{
				return v_Kategorie._Value;
			}
			set
			{
				lock (this)
				{
				if (!Equals(v_Kategorie._Value, value)) v_Kategorie._Value = value;
				}
			}
		}

		public Charis.Objects.Values.ReferenceByIdValue<Verwendungskategorie> v_Kategorie { get; }

		#endregion
		#region 'Bemerkung'
		/// <summary>
		/// Attribute: Bemerkung Optionale Kommentarfeld 
		/// </summary>
		public string Bemerkung 
		{ 
			get
			{
				return v_Bemerkung._Value;
			}
			set
			{
				lock (this)
				{
					v_Bemerkung._Value = value;
				}
			}
		}

		public Charis.Objects.Values.StringValue v_Bemerkung { get; }

		#endregion
		#region 'Anzeige'
		/// <summary>
		/// Attribute: Anzeige Anzeige-Name des Datensatzes.
		/// </summary>
		public string Anzeige 
		{ 
			get
			{
				return v_Anzeige._Value;
			}
			set
			{
				lock (this)
				{
					v_Anzeige._Value = value;
				}
			}
		}

		public Charis.Objects.Values.StringValue v_Anzeige { get; }

		#endregion
		#region "OnAmended-method"
		public override void OnAmended()
		{
			base.OnAmended();
			// Marking this object as amended also marks the referenced Ansprechperson, when one is
			// set.
			Ansprechperson?.OnAmended();
		}
		#endregion

		#endregion

		#region 'Check if attributes are amended'
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_Ansprechperson.IsAmended()) return true;
			if (v_Kategorie.IsAmended()) return true;
			if (v_Bemerkung.IsAmended()) return true;
			if (v_Anzeige.IsAmended()) return true;
			// Reads the backing field instead of the Anschrift property, so an Anschrift that was
			// never touched is not created just to be checked. Checks stop at the first amended
			// part.
			if (anschrift?._Value?.IsAmended() == true) return true;
			return false;
		}

		#endregion

		#region 'database-methods'
		public int GetCompositionObjectsCount()
		{
			// Counts this object as one, then adds the Anschrift's own count. For example, if the
			// Anschrift reports 1, the result is 2. Reading Anschrift creates it if it does not
			// exist yet.
			var count = 1;
			 count += this.Anschrift.GetCompositionObjectsCount();
			return count;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Ansprechperson.Reinit();
			v_Kategorie.Reinit();
			v_Bemerkung.Reinit();
			v_Anzeige.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
			// The owned Anschrift is written after the base values, here with false, where
			// CopyAnschriftFrom passes true.
			Anschrift?.WriteToDatabase(false);
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			Anschrift?.DeleteInDatabase();
		}

		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			Ansprechperson?.Refresh();
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are applied, so a partial dictionary leaves the
			// other values as they were.
			if (value.ContainsKey("Ansprechperson")) this.v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
			if (value.ContainsKey("Kategorie")) this.v_Kategorie.AssignValueQuietly(value["Kategorie"], "Kategorie");
			if (value.ContainsKey("Bemerkung")) this.v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
			if (value.ContainsKey("Anzeige")) this.v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The assignment names here match the parameter names added in
			// AddUpdateCommandParameters.
			AddUpdateAssignment(assignments, "Ansprechperson");
			AddUpdateAssignment(assignments, "Kategorie");
			AddUpdateAssignment(assignments, "Bemerkung");
			AddUpdateAssignment(assignments, "Anzeige");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// References are stored by the Id of the referenced object, and strings are stored as
			// they are.
			AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
			AddDbParameter(parameters, "Kategorie", v_Kategorie.Id);
			AddDbParameter(parameters, "Bemerkung", Bemerkung);
			AddDbParameter(parameters, "Anzeige", Anzeige);
		}

		#endregion

		
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			// Each child element gives its inner text and an optional Loid attribute. Element
			// names not matched below are ignored.
			foreach (XmlNode n in node.ChildNodes)
			{
				var value0 = n.InnerText;
				var value1 = n.Attributes?["Loid"]?.Value;
				switch (n.Name)
				{
					case "Ansprechperson":
						// When a Loid is present, the object is looked up by Loid, with the
						// display text matched against Anzeige as a fallback. Without a Loid, the
						// reference is cleared. A malformed Loid makes Guid.Parse throw
						// FormatException.
						Ansprechperson = !string.IsNullOrEmpty(value1)
						 ? ObjectByValue<Ansprechperson>("Loid", Guid.Parse(value1)) ?? ObjectByValue<Ansprechperson>("Anzeige", value0)
						 : null;
						break;
					case "Anschrift":
						// Every child of the Anschrift element updates the Anschrift found by this
						// Id, or a new composition. It then sets the back-reference and writes at
						// once.
						foreach (XmlNode xmlNode4 in n.ChildNodes)
						{
							var v = ObjectByValue<Anschrift>("Adresse", this.Id) ?? NewComposition<Anschrift>("Adresse");
							v.UpdateFromXml(xmlNode4);
							v.Adresse = this as Adresse;
							v.WriteToDatabase(true);
						}
						break;
					case "Kategorie":
						// Works like Ansprechperson, but the fallback matches the element text
						// against the Bezeichnung column.
						Kategorie = !string.IsNullOrEmpty(value1)
						 ? ObjectByValue<Verwendungskategorie>("Loid", Guid.Parse(value1)) ?? ObjectByValue<Verwendungskategorie>("Bezeichnung", value0)
						 : null;
						break;
					case "Bemerkung":
						Bemerkung = value0;
						break;
					case "Anzeige":
						Anzeige = value0;
						break;
				}
			}
		}
		
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Ansprechperson", this.Ansprechperson);
			// The Anschrift goes through IncludeElement, while the other attributes use
			// WriteElement. The element names match those read in UpdateFromXml.
			writer.IncludeElement("Anschrift", this.Anschrift);
			writer.WriteElement("Kategorie", Kategorie);
			writer.WriteElement("Bemerkung", Bemerkung);
			writer.WriteElement("Anzeige", Anzeige);
		}

	
		/// <summary> Name of the entity in the database. </summary>
		public override string EntityName { get { return "Adresse"; } }

		/// <summary> Name of the table in the database. </summary>
		public override string DbTableName { get { return "Adresse"; } }

		#region 'database-methods for specific values'


		#endregion

		#region 'static methods to retrieve objects from database'

		public static Adresse NewObject() {
			return NewObject<Adresse>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// The target Id is null when inverseAttributeTarget is null or is not a Charis object.
			var target = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			System.Collections.Generic.IEnumerable<Adresse> objects;
			if (string.IsNullOrEmpty(inverseAttributeName)) {
				// Objects without an Id are filtered out because the Id becomes the dictionary
				// value.
				objects = AllObjects<Adresse>(null).Where(x => x.Id != null);
			}
			else {
				objects = ObjectsByValue<Adresse>(inverseAttributeName, target, null).Where(x => x.Id != null);
			}
			// Each key joins the object's ToString and the technical Id string with a space.
			// ToDictionary throws ArgumentException if two keys are equal.
			return objects.ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => (int)x.Id);
		}

		public static IList<Adresse> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Adresse>(settings);
		}

		public static Adresse ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<Adresse>(id, settings);
		}

		public static Adresse ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<Adresse>(loid, settings);
		}

		public static Adresse OwnObject()
		{
			return OwnObject<Adresse>();
		}

		/// <summary>
		/// These overloads differ only in the value type, and each forwards with null settings.
		/// </summary>
		public static IList<Adresse> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Adresse>(columnName, value, null);
		}

		public static IList<Adresse> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Adresse>(columnName, value, null);
		}

		public static IList<Adresse> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Adresse>(columnName, value, null);
		}

		public static IList<Adresse> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Adresse>(columnName, value, null);
		}

		public static IList<Adresse> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Adresse>(columnName, value, null);
		}

		public static IList<Adresse> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Adresse>(columnName, value, null);
		}

		public static IList<Adresse> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<Adresse>(sql, settings);
		}



		#endregion

		#region 'static methods for supporting select statements'

		public static readonly string TableName = "Adresse";

		/// <summary>
		/// Lists the same names as AllColumnNames. Anschrift is not a column, because it is stored
		/// in its own table.
		/// </summary>
		public static readonly string[] ColumnNames = new string[]
		{
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Ansprechperson",
			"Kategorie",
			"Bemerkung",
			"Anzeige"
		};

		public static readonly string[] AllColumnNames = new string[]
		{
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Ansprechperson",
			"Kategorie",
			"Bemerkung",
			"Anzeige"
		};

		/// <summary>
		/// Anschrift is the only composition, and it is reached through its "Adresse" column, as in
		/// the v_Anschrift lookup.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[]
		{
			"Anschrift"
		};

		public static readonly string IdentifyingAttributeName = "";

		/// <summary>
		/// Creates an sql select statement for retrieving a list of Adresse from the database.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{			
			// The value is cast with `as string`, so any value that is not a string becomes a null
			// condition value.
			return BuildSelectStatement(typeof(Adresse), new LikeCondition(columnName, value as string));
		}

		/// <summary>
		/// Creates an sql select statement for retrieving a list of Adresse from the database.
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value)
		{			
			return BuildSelectStatement(typeof(Adresse), new EqualCondition(new EqualColumn(columnName), value));
		}

		/// <summary>
		/// Creates an sql select statement for retrieving a list of Adresse from the database.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition)
		{			
			return BuildSelectStatement(typeof(Adresse), condition, (OrderByColumn)null);
		}

		/// <summary>
		/// Creates an sql select statement for retrieving a list of Adresse from the database.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{			
			return BuildSelectStatement(typeof(Adresse), condition, orderByColumns, null);
		}

		/// <summary>
		/// Creates an sql select statement for retrieving a list of Adresse from the database.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{			
			// A single order column is wrapped in a one-element array, and a null order column
			// stays null.
			return BuildSelectStatement(typeof(Adresse), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}



		/// <summary>
		/// Creates an sql select statement for retrieving a list of Adresse from the database.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{			
			return BuildSelectStatement(typeof(Adresse), condition, orderByColumns, null);
		}

		/// <summary>
		/// Creates an sql select statement for retrieving a list of Adresse from the database.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{			
			return BuildSelectStatement(typeof(Adresse), condition, orderByColumns, tableNameInSql);
		}

		#endregion
	}
}
