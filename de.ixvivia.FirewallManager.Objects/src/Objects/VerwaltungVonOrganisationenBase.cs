/*
 * A persisted object with two stored attributes, an owner and a search term, and two derived
 * values, a display text and an organisation list. The derived values come from abstract methods
 * on first read and stay cached in fields until RefreshDynamicValues clears them. The stored
 * attributes live in value wrappers built in the constructor. Amendment checks, reinitialisation,
 * loading from a value dictionary, SQL update assignments and parameters, XML reading and writing,
 * and the data-object conversion all go through those wrappers. Static helpers forward to the
 * generic base-class queries and SQL builders with this concrete type, and the GUI methods forward
 * row actions on the "Organisationen" grid to an administration object.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Xml;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using User = de.ixvivia.Charis.Objects.Objects.User;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	/// <summary>
	/// Angehängt: Sammel-Verwaltung von Organisationen
	/// </summary>
	public abstract class VerwaltungVonOrganisationenBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		// Members
		protected string anzeige;
		/// <summary>
		/// Together with anzeige, caches a derived value; null means not yet computed or cleared by
		/// RefreshDynamicValues.
		/// </summary>
		protected IList<Organisation> organisationen;

		/// <summary>
		/// Anzeige: Anzahl von Organisationen
		/// </summary>
		public abstract string GetAnzeige();

		/// <summary>
		/// Called by the Organisationen property whenever its cache is null.
		/// </summary>
		public abstract IList<Organisation> GetOrganisationen();


		public override string DbTableName => "VerwaltungVonOrganisationen";

		/// <summary>
		/// Creates a new Organisation when a row is added to the "Organisationen" attribute; any
		/// other attribute name yields null.
		/// </summary>
		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "Organisationen":
					return NewObject<Organisation>();
				default:
					return null;
			}
		}


		#region GUI Methods
		/// <summary>
		/// Each GUI handler passes the fixed attribute name "Organisationen" to the administration
		/// object and returns null.
		/// </summary>
		public virtual string OrganisationAusOrganisationenÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Organisationen");
			return null;
		}

		public virtual string OrganisationInOrganisationenAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Organisationen", true);
			return null;
		}

		public virtual string OrganisationAusOrganisationenLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Organisationen");
			return null;
		}

		public virtual string OrganisationAusOrganisationenNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Organisationen");
			return null;
		}

		public virtual string OrganisationAusOrganisationenNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Organisationen");
			return null;
		}
		#endregion

		/// <summary>
		/// Returns 1 whatever the object's state.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int count = 1;
			return count;
		}

		/// <summary>
		/// Notifies the observer with the source's text, copies base state, then assigns Owner and
		/// Suchbegriff in quiet mode. The finally block ends quiet mode even if an assignment
		/// throws. The null-conditional reads give both attributes null when source is null.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonOrganisationen source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				Owner = source?.Owner;
				Suchbegriff = source?.Suchbegriff;
			}
			finally
			{
				StopQuietMode();
			}
		}
	
		/// <summary>
		/// Records the start time so that the finally block can log how long the load took,
		/// together with ToString(), even when loading throws; quiet mode is ended in the same
		/// finally block.
		/// </summary>
		public override void DeepLoad()
		{
			DateTime start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (!Id.HasValue) { }
				if (!Loid.HasValue) { }
				if (!CreatedOn.HasValue) { }
				if (!UpdatedOn.HasValue) { }
				if (!SortKey.HasValue) { }
				if (Owner == null) { }
				if (Suchbegriff == null) { }
			}
			finally
			{
				StopQuietMode();
				Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString(),default);
			}
		}

		/// <summary>
		/// Owner and Suchbegriff read and write only through these wrappers, so they must exist
		/// before any attribute is accessed.
		/// </summary>
		protected VerwaltungVonOrganisationenBase()
		{
			v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner), false);
			v_Suchbegriff = new StringValue(this, nameof(Suchbegriff));
		}

		// Attribute: Owner
		public User Owner
		{
			get => v_Owner._Value;
			set
			{
				// Locks on the instance and assigns only when the new user differs by Equals; the
				// Suchbegriff setter below assigns without that comparison.
				lock (this)
				{
					if (!Equals(v_Owner._Value, value))
						v_Owner._Value = value;
				}
			}
		}
		public ReferenceByIdValue<User> v_Owner { get; }

		// Attribute: Suchbegriff
		public string Suchbegriff
		{
			get => v_Suchbegriff._Value;
			set
			{
				lock (this)
				{
					v_Suchbegriff._Value = value;
				}
			}
		}
		public StringValue v_Suchbegriff { get; }

		// Property: Anzeige
		public string Anzeige
		{
			// Only a non-null result is cached; if GetAnzeige returns null, it runs again on the
			// next read.
			get
			{
				if (anzeige != null)
					return anzeige;
				else
				{
					anzeige = GetAnzeige();
					return anzeige;
				}
			}
		}

		// Property: Organisationen
		public IList<Organisation> Organisationen
		{
			// Same lazy pattern as Anzeige: a null result from GetOrganisationen is not kept, so
			// it is requested again on the next read.
			get => organisationen ?? (organisationen = GetOrganisationen());
		}

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// The object counts as amended if the base or either attribute wrapper reports a change;
		/// the derived values are not checked.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended())
				return true;
			else if (v_Owner.IsAmended())
				return true;
			else if (v_Suchbegriff.IsAmended())
				return true;
			else
				return false;
		}

		/// <summary>
		/// Resets both attribute wrappers after the base values.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
			v_Suchbegriff.Reinit();
		}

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
			// Clearing both caches makes Anzeige and Organisationen recompute on their next read.
			anzeige = null;
			organisationen = null;
		}

		/// <summary>
		/// A key missing from the dictionary leaves that attribute unchanged; present keys are
		/// assigned quietly.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Owner"))
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if (value.ContainsKey("Suchbegriff"))
				v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
		}

		/// <summary>
		/// Column names match the parameters added in AddUpdateCommandParameters: Owner, then
		/// Suchbegriff.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "Suchbegriff");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Owner is stored by the wrapper's Id, not by the user object.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
		}

		// XML
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			// Each child element is handled by name, and elements other than Owner and Suchbegriff
			// are ignored. Owner is resolved through its Loid attribute: a missing or empty value
			// gives null, and a non-GUID value makes Guid.Parse throw. Suchbegriff takes the
			// element's inner text.
			foreach (XmlNode child in node.ChildNodes)
			{
				string value = child.InnerText;
				string loid = child.Attributes?["Loid"]?.Value;
				switch (child.Name)
				{
					case "Owner":
						Owner = string.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", (Guid?)Guid.Parse(loid));
						break;
					case "Suchbegriff":
						Suchbegriff = value;
						break;
				}
			}
		}

		/// <summary>
		/// Writing Anzeige and Organisationen triggers their lazy computation; UpdateFromXml reads
		/// back only Owner and Suchbegriff.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("Suchbegriff", Suchbegriff);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Organisationen", Organisationen?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());
		}

		/// <summary>
		/// Owner and the organisations become Loids; organisations without a Loid are left out of
		/// the list.
		/// </summary>
		public DataObjects.VerwaltungVonOrganisationen ToDataObject()
		{
			var result = new DataObjects.VerwaltungVonOrganisationen
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Owner = Owner?.Loid,
				Suchbegriff = Suchbegriff,
				Anzeige = Anzeige,
				Organisationen = Organisationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
			};
			return result;
		}

		public override string EntityName => "Verwaltung von Organisationen";

		// Spaltennamen
		public static readonly string TableName = "VerwaltungVonOrganisationen";
		/// <summary>
		/// Lists only the stored columns; Anzeige and Organisationen are derived and have no column
		/// here.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };
		public static readonly string[] CompositionPropertyNames = new string[] {  };
		public static readonly string IdentifyingAttributeName = "";
		/// <summary>
		/// Example: prefix "t" yields t.[Id], t.[Loid], t.[CreatedOn] and so on, joined by
		/// ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static VerwaltungVonOrganisationen NewObject()
		{
			return NewObject<VerwaltungVonOrganisationen>();
		}

		/// <summary>
		/// With no inverse attribute name, all objects are used. Otherwise only objects whose
		/// attribute equals the target's Id are used; that Id is null when the target is not an
		/// Object. Objects without an Id are skipped. Each key is the object's text plus its
		/// technical id string, and ToDictionary throws if two keys coincide.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = default(string),
			object inverseAttributeTarget = default(object))
		{
			int? inverseAttributeId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects()
				: ObjectsByValue(inverseAttributeName, inverseAttributeId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
					x => x.Id ?? 0);
		}


		public static IList<VerwaltungVonOrganisationen> AllObjects(DatabaseSettings settings = default(DatabaseSettings))
		{
			return AllObjects<VerwaltungVonOrganisationen>(settings);
		}

		public static VerwaltungVonOrganisationen ObjectById(int? id,
			DatabaseSettings settings = default(DatabaseSettings))
		{
			return ObjectById<VerwaltungVonOrganisationen>(id, settings);
		}

		public static VerwaltungVonOrganisationen ObjectByLoid(Guid? loid,
			DatabaseSettings settings = default(DatabaseSettings))
		{
			return ObjectByLoid<VerwaltungVonOrganisationen>(loid, settings);
		}

		public static VerwaltungVonOrganisationen OwnObject()
		{
			return OwnObject<VerwaltungVonOrganisationen>();
		}

		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		}

		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		}

		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		}

		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		}

		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		}

		public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
		}

		public static IList<VerwaltungVonOrganisationen> ObjectsUsingSql(string sql,
			DatabaseSettings settings = default(DatabaseSettings))
		{
			return ObjectsUsingSql<VerwaltungVonOrganisationen>(sql, settings);
		}

		/// <summary>
		/// The value is cast with as string, so a non-string value becomes a null pattern.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), new LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, (OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, (string)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array; null is passed on as null.
			return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)    // ordered by
		{
			return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, (string)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, tableNameInSql, false);
		}
	}
}
