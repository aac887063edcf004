/*
 * Defines the abstract persisted base for a communication history. Owner, Betreff and
 * SelektierteKommunikation are stored in table Kommunikationsverlauf, while the four display flags
 * live only in memory and are nulled by ResetTransientValues. Each property wraps a value holder
 * created in the constructor, and these holders feed change tracking, reinitialisation, database
 * updates and XML round trips. Kommunikationen and Anzeige are computed lazily through the
 * abstract getters and cached until RefreshDynamicValues clears them. Static helpers forward
 * queries to the generic Object methods with this type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Hints;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Texts;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
	public abstract class KommunikationsverlaufBase : Object
	{
		public static readonly string TableName = "Kommunikationsverlauf";

		/// <summary>
		/// These are only the stored columns. The display flags have no column here, so they are
		/// never read from or written to the table.
		/// </summary>
		public static readonly string[] ColumnNames = new string[]
		{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Betreff",
			"SelektierteKommunikation" };

		public static readonly string[] AllColumnNames = new string[]
		{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Betreff",
			"SelektierteKommunikation" };

		/// <summary>
		/// This is empty, so there are no owned child objects to copy, write or delete, and the
		/// composition overrides below only call the base.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[]
		{
		};

		public static readonly string IdentifyingAttributeName = "";

		public override string DbTableName => TableName;

		//abstract member declarations ------------------------------
		public abstract string AlleFilterLöschen(IObjectAdministration admin);

		/// <summary>
		/// The default only activates the selected row of the Kommunikationen grid; the derived
		/// class overrides it to open the entry instead.
		/// </summary>
		public virtual string KommunikationÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Kommunikationen");
			return null;
		}

		public int GetCompositionObjectsCount()
		{
			// This stays 1 because CompositionPropertyNames is empty.
			var result = 1; //Add this object itself

			return result;
		}

		/// <summary>
		/// Copies all own values inside quiet mode, including the transient flags but not the
		/// cached Kommunikationen. For a null source the ?. operators yield null for every one of
		/// them.
		/// </summary>
		public virtual void DeepCopyFrom(Kommunikationsverlauf source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// Quiet mode starts after the base copy and stops in finally, so an exception during
			// assignment cannot leave it switched on.
			StartQuietMode();

			try
			{
				Owner = source?.Owner;
				Betreff = source?.Betreff;
				EingängeAnzeigen = source?.EingängeAnzeigen;
				AusgängeAnzeigen = source?.AusgängeAnzeigen;
				InterneAnzeigen = source?.InterneAnzeigen;
				AuchAusgeblendeteAnzeigen = source?.AuchAusgeblendeteAnzeigen;
				SelektierteKommunikation = source?.SelektierteKommunikation;
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			var start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();

			try
			{
				// Each getter is evaluated once in quiet mode, so any loading the holders do on
				// read happens here. The duration since start is logged in finally even if a
				// getter throws.
				var b = Id.HasValue;
				b = Loid.HasValue;
				b = CreatedOn.HasValue;
				b = UpdatedOn.HasValue;
				b = SortKey.HasValue;
				b = Owner != null;
				b = Betreff != null;
				b = EingängeAnzeigen.HasValue;
				b = AusgängeAnzeigen.HasValue;
				b = InterneAnzeigen.HasValue;
				b = AuchAusgeblendeteAnzeigen.HasValue;
				b = SelektierteKommunikation != null;
			}
			finally
			{
				StopQuietMode();
				Logging.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
		/// <summary>
		/// Each holder gets this object and the property name. The name matches the key used by the
		/// persistence and XML members below.
		/// </summary>
		protected KommunikationsverlaufBase() : base()
		{
			v_Owner = new ReferenceByIdValue<User>(this, "Owner");
			v_Betreff = new StringValue(this, "Betreff");
			v_EingängeAnzeigen = new BooleanValue(this, "EingängeAnzeigen");
			v_AusgängeAnzeigen = new BooleanValue(this, "AusgängeAnzeigen");
			v_InterneAnzeigen = new BooleanValue(this, "InterneAnzeigen");
			v_AuchAusgeblendeteAnzeigen = new BooleanValue(this, "AuchAusgeblendeteAnzeigen");
			v_SelektierteKommunikation = new ReferenceByIdValue<Kommunikation>(this, "SelektierteKommunikation");
		}
		public User Owner
		{
			get
			{
				return v_Owner._Value;
			}

			set
			{
				// Setters lock on the instance. Reference setters skip the assignment when the new
				// value Equals the current one, while plain value setters always assign.
				lock(this)
				{
					if(!Equals(v_Owner._Value, value))
						v_Owner._Value = value;
				}
			}
		}

		public ReferenceByIdValue<User> v_Owner { get; }

		public string Betreff
		{
			get
			{
				return v_Betreff._Value;
			}

			set
			{
				lock(this)
				{
					v_Betreff._Value = value;
				}
			}
		}

		public StringValue v_Betreff { get; }


		/// <summary>
		/// Null means not loaded. A null result from GetKommunikationen is not cached, so the query
		/// runs again on the next read.
		/// </summary>
		protected IList<Kommunikation> kommunikationen;

		public IList<Kommunikation> Kommunikationen
		{
			get
			{
				return kommunikationen ?? (kommunikationen = GetKommunikationen());
			}
		}

		public bool? EingängeAnzeigen
		{
			get
			{
				return v_EingängeAnzeigen._Value;
			}

			set
			{
				lock(this)
				{
					v_EingängeAnzeigen._Value = value;
				}
			}
		}

		public BooleanValue v_EingängeAnzeigen { get; }

		public bool? AusgängeAnzeigen
		{
			get
			{
				return v_AusgängeAnzeigen._Value;
			}

			set
			{
				lock(this)
				{
					v_AusgängeAnzeigen._Value = value;
				}
			}
		}

		public BooleanValue v_AusgängeAnzeigen { get; }

		public bool? InterneAnzeigen
		{
			get
			{
				return v_InterneAnzeigen._Value;
			}

			set
			{
				lock(this)
				{
					v_InterneAnzeigen._Value = value;
				}
			}
		}

		public BooleanValue v_InterneAnzeigen { get; }

		public bool? AuchAusgeblendeteAnzeigen
		{
			get
			{
				return v_AuchAusgeblendeteAnzeigen._Value;
			}

			set
			{
				lock(this)
				{
					v_AuchAusgeblendeteAnzeigen._Value = value;
				}
			}
		}

		public BooleanValue v_AuchAusgeblendeteAnzeigen { get; }

		protected string anzeige;

		public string Anzeige
		{
			get
			{
				// This follows the same caching rule as Kommunikationen: a null display text is
				// recomputed on each read.
				if(anzeige != null) { return anzeige; }
				anzeige = GetAnzeige();
				return anzeige;
			}
		}

		public abstract IList<Kommunikation> GetKommunikationen();

		public abstract string GetAnzeige();

		public Kommunikation SelektierteKommunikation
		{
			get
			{
				return v_SelektierteKommunikation._Value;
			}

			set
			{
				lock(this)
				{
					if(!Equals(v_SelektierteKommunikation._Value, value))
						v_SelektierteKommunikation._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Kommunikation> v_SelektierteKommunikation { get; }

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Returns at the first changed holder, transient flags included, so changing only a filter
		/// flag also marks the object amended.
		/// </summary>
		public override bool IsAmended()
		{
			if(base.IsAmended()) return true;
			if(v_Owner.IsAmended()) return true;
			if(v_Betreff.IsAmended()) return true;
			if(v_EingängeAnzeigen.IsAmended()) return true;
			if(v_AusgängeAnzeigen.IsAmended()) return true;
			if(v_InterneAnzeigen.IsAmended()) return true;
			if(v_AuchAusgeblendeteAnzeigen.IsAmended()) return true;
			if(v_SelektierteKommunikation.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
			v_Betreff.Reinit();
			v_EingängeAnzeigen.Reinit();
			v_AusgängeAnzeigen.Reinit();
			v_InterneAnzeigen.Reinit();
			v_AuchAusgeblendeteAnzeigen.Reinit();
			v_SelektierteKommunikation.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
			// Nulls the four flags. With all direction flags null, the derived direction filter
			// matches nothing until a flag is set to true.
			EingängeAnzeigen = null;
			AusgängeAnzeigen = null;
			InterneAnzeigen = null;
			AuchAusgeblendeteAnzeigen = null;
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
			// Dropping both caches makes the next read of Kommunikationen or Anzeige run the query
			// again.
			kommunikationen = null;
			anzeige = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the map are assigned, and quietly, so a partial row leaves the
			// other values untouched.
			if(value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if(value.ContainsKey("Betreff")) v_Betreff.AssignValueQuietly(value["Betreff"], "Betreff");
			if(value.ContainsKey("SelektierteKommunikation")) v_SelektierteKommunikation.AssignValueQuietly(value["SelektierteKommunikation"], "SelektierteKommunikation");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// Only the three stored columns take part in updates; the flags are never written.
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "Betreff");
			AddUpdateAssignment(assignments, "SelektierteKommunikation");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// References are written by their Id, not as objects.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "Betreff", Betreff);
			AddDbParameter(parameters, "SelektierteKommunikation", v_SelektierteKommunikation.Id);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			// Children with other names are ignored, including the Kommunikationen and Anzeige
			// elements that WriteXml emits, so the computed values are not read back.
			foreach(XmlNode child in node.ChildNodes)
			{
				var text = child.InnerText;
				var loid = child.Attributes?["Loid"]?.Value;

				switch(child.Name)
				{
					case "Owner":
						// With a non-empty Loid attribute the user is looked up by Loid, then by
						// its AsString text. Without one the reference becomes null even if text
						// is present. A malformed Loid makes new Guid throw.
						Owner = !string.IsNullOrEmpty(loid) 
							? Object.ObjectByValue<User>("Loid", new Guid(loid)) ?? Object.ObjectByValue<User>("AsString", text)
							: null;
						break;

					case "Betreff":
						Betreff = text;
						break;

					case "EingängeAnzeigen":
						// Empty text gives null. Any other text must be parseable by bool.Parse,
						// such as True or false, or it throws.
						EingängeAnzeigen = !string.IsNullOrEmpty(text) ? bool.Parse(text) : (bool?)null;
						break;

					case "AusgängeAnzeigen":
						AusgängeAnzeigen = !string.IsNullOrEmpty(text) ? bool.Parse(text) : (bool?)null;
						break;

					case "InterneAnzeigen":
						InterneAnzeigen = !string.IsNullOrEmpty(text) ? bool.Parse(text) : (bool?)null;
						break;

					case "AuchAusgeblendeteAnzeigen":
						AuchAusgeblendeteAnzeigen = !string.IsNullOrEmpty(text) ? bool.Parse(text) : (bool?)null;
						break;

					case "SelektierteKommunikation":
						SelektierteKommunikation = !string.IsNullOrEmpty(loid) 
							? Object.ObjectByValue<Kommunikation>("Loid", new Guid(loid)) ?? Object.ObjectByValue<Kommunikation>("AsString", text)
							: null;
						break;
				}
			}
		}

		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Betreff", Betreff);
			// Reading Kommunikationen and Anzeige here runs the query if nothing is cached yet.
			writer.WriteElement("Kommunikationen", Kommunikationen?.Select(x => (Object)x).ToArray());
			writer.WriteElement("EingängeAnzeigen", EingängeAnzeigen);
			writer.WriteElement("AusgängeAnzeigen", AusgängeAnzeigen);
			writer.WriteElement("InterneAnzeigen", InterneAnzeigen);
			writer.WriteElement("AuchAusgeblendeteAnzeigen", AuchAusgeblendeteAnzeigen);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("SelektierteKommunikation", SelektierteKommunikation);
		}


		public override string EntityName => "Kommunikationsverlauf";

		public static Kommunikationsverlauf NewObject()
		{
			return Object.NewObject<Kommunikationsverlauf>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not an Object yields a null id, which selects the int? overload of
			// ObjectsByValue.
			var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;

			// Without an attribute name all objects are used. Objects without an Id are skipped.
			// Each key is the object's text, a space and the technical form of its Id, mapped to
			// the Id value; ToDictionary throws if two keys coincide.
			return (string.IsNullOrEmpty(inverseAttributeName)
					? AllObjects()
					: ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}


		public static IList<Kommunikationsverlauf> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<Kommunikationsverlauf>(settings);
		}

		public static Kommunikationsverlauf ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<Kommunikationsverlauf>(id, settings);
		}

		public static Kommunikationsverlauf ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<Kommunikationsverlauf>(loid, settings);
		}

		public static Kommunikationsverlauf OwnObject()
		{
			return Object.OwnObject<Kommunikationsverlauf>();
		}

		public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<Kommunikationsverlauf>(columnName, value);
		}

		public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<Kommunikationsverlauf>(columnName, value);
		}

		public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<Kommunikationsverlauf>(columnName, value);
		}

		public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<Kommunikationsverlauf>(columnName, value);
		}

		public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<Kommunikationsverlauf>(columnName, value);
		}

		public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<Kommunikationsverlauf>(columnName, value);
		}

		public static IList<Kommunikationsverlauf> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<Kommunikationsverlauf>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The as cast turns non-string values into null before the like condition is built.
			return Object.BuildSelectStatement(typeof(Kommunikationsverlauf), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(Kommunikationsverlauf), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return Object.BuildSelectStatement(typeof(Kommunikationsverlauf), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(Kommunikationsverlauf), condition, orderByColumns, (string)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array, while null is passed on as null.
			return Object.BuildSelectStatement(typeof(Kommunikationsverlauf), condition, orderByColumns == null ? null : new OrderByColumn[]{orderByColumns}, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(Kommunikationsverlauf), condition, orderByColumns, (string)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Object.BuildSelectStatement(typeof(Kommunikationsverlauf), condition, orderByColumns, tableNameInSql);
		}
	}
}
