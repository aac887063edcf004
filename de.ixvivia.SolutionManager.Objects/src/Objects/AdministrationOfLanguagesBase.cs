/*
 * Stores one administrative record that references a User as owner and exposes a list of Language
 * objects, and supplies the edit actions, persistence, XML and data-object plumbing around it. The
 * constructor creates the ReferenceByIdValue for Owner, and the change check, reinitialisation,
 * update assignments and parameters, and loading from persistent values all go through that
 * wrapper. Sprachen is loaded lazily from the object's database settings, and RefreshDynamicValues
 * clears it so the next read reloads it. The static helpers forward to the generic base methods
 * with AdministrationOfLanguages as the concrete type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.Data.Common;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.SolutionManager.Objects;
using de.ixvivia.Charis.Objects.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	public abstract class AdministrationOfLanguagesBase : Object
	{
		/// <summary>
		/// Cache behind Sprachen: null means not loaded yet. The getter fills it, and
		/// RefreshDynamicValues resets it to null.
		/// </summary>
		protected IList<Language> sprachen;
		public static readonly string TableName = "VerwaltungVonSprachenCore";
		/// <summary>
		/// GetColumnNamesAsString builds select lists from this array, so it has to match the
		/// columns of TableName.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] CompositionPropertyNames = new string[] {  };
		public static readonly string IdentifyingAttributeName = "";
		public override string DbTableName
		{
			get
			{
				return "VerwaltungVonSprachenCore";
			}
		}
		/// <summary>
		/// The comparison is case-sensitive. Only "Sprachen" yields a new Language, and any other
		/// name returns null.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			if (attributeName == "Sprachen")
			{
				return NewObject<Language>();
			}
			return default(Object);
		}
		/// <summary>
		/// Each row action passes the list name "Sprachen" to the administration. A null return
		/// means there is no message to show.
		/// </summary>
		public virtual string SpracheAusSprachenÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Sprachen");
			// Don't want to manage result
			return default(string);
		}
		public virtual string SpracheInSprachenAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Sprachen", true);
			// Don't want to manage result
			return default(string);
		}
		public virtual string SpracheAusSprachenLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Sprachen");
			// Unlike the other actions, this one returns a notice telling the user to use data
			// migration tasks to delete model data in the target databases.
			return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
		}
		public virtual string SpracheAusSprachenNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Sprachen");
			// Don't want to manage result
			return default(string);
		}
		public virtual string SpracheAusSprachenNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Sprachen");
			// Don't want to manage result
			return default(string);
		}
		public int GetCompositionObjectsCount()
		{
			return 1;
		}
		/// <summary>
		/// Progress is reported with the source's text, or with null when source is null. Owner is
		/// then assigned in quiet mode, and the finally block ends quiet mode even if that
		/// assignment throws.
		/// </summary>
		public virtual void DeepCopyFrom(AdministrationOfLanguages source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom((Object) source
				);
			StartQuietMode();
			try
			{
				Owner = source?.Owner;
			}
			finally
			{
				StopQuietMode();
			}
		}
		public override void DeepLoad()
		{
			// The start time is taken before base.DeepLoad, so the logged duration includes the
			// base load. The log call sits in finally, so it runs even when loading throws.
			var start = DateTime.Now;
				base.DeepLoad();
				StartQuietMode();
				try
				{
					if ((Id ?? default(int)) != default(int)) ;
					if (Loid != null) ;
					if (CreatedOn != null) ;
					if (UpdatedOn != null) ;
					if (SortKey != null) ;
					if (Owner is Object x6) ;
				}
				finally
				{
					StopQuietMode();
					Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), start, this.ToString());
				}
		}
		protected AdministrationOfLanguagesBase()
		{
			// Owner's getter and setter dereference this wrapper, so it must exist before any
			// Owner access. "Owner" is the name that the persistence methods below also use.
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
		}
		public User Owner
		{ 
			get
			{
				return v_Owner._Value;
			}
			set
			{
				// System.Object.Equals handles null on either side. Assigning the user already
				// held leaves the wrapper untouched.
				if (!System.Object.Equals(v_Owner._Value, value))
					v_Owner._Value = value;
			}
		}
		public  ReferenceByIdValue<User> v_Owner { get; }
		public IList<Language> Sprachen
		{
			get
			{
				// The first read queries Language.AllObjects with this object's DbSettings and
				// caches the list. Later reads return that same list until RefreshDynamicValues
				// clears it.
				return sprachen ?? (sprachen = Language.AllObjects(DbSettings));
			}
		}
		public override void OnAmended()
		{
			base.OnAmended();
		}
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			// The record counts as changed when the base reports a change or the Owner wrapper
			// does.
			if (v_Owner.IsAmended()) return true;
			return false;
		}
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
		}
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		/// <summary>
		/// Writes the data in all 1:1-compositions. See <see cref="Object.WriteSingleValueCompositions"/>.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Deletes all compositions. See <see cref="Object.DeleteCompositions"/>.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// This means: The next read-out will reload the list
			sprachen = null;
		}
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Owner is assigned only when the key is present, so a dictionary without "Owner"
			// leaves the current owner unchanged.
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The assignment name here and the parameter name in AddUpdateCommandParameters must
			// both stay "Owner" so they pair up in the update command.
			AddUpdateAssignment(assignments, "Owner");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The parameter carries the referenced user's Id taken from the wrapper, not the User
			// object.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				// For each child element, value is its text and locid is its Loid attribute. locid
				// is null when the node has no attributes or lacks that one.
				foreach (XmlNode cnode in node.ChildNodes)
				{
					string value = cnode.InnerText;
					string locid = cnode.Attributes?["Loid"]?.Value;
					switch (cnode.Name)
					{
						case "Loid": 
							// Empty text sets Loid to null. Otherwise new Guid parses the text and
							// throws FormatException on malformed input. The record is then
							// written to the database right away.
							Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value)
							; UpdateObjectInDatabase();
							break;
						// The owner is found by looking up a User whose Loid equals the attribute.
						// A missing attribute clears Owner, and Guid.Parse throws on a malformed
						// one.
						case "Owner": Owner = string.IsNullOrEmpty(locid) ? null : ObjectByValue<User>("Loid", Guid.Parse(locid)); break;
						// WriteXml emits a Sprachen element, but on import it is skipped and
						// changes nothing.
						case "Sprachen": break;
						default: break ;
					}
				}
			} finally
			{
				StopQuietMode();
			}
		}
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			// Every language is cast to the base Object type for the writer.
			writer.WriteElement("Sprachen", Sprachen?.Select(x => (Object)x).ToArray());
		}

		
		/// <summary>
		/// The light version leaves out Sprachen and stores Owner only as its Loid, or null when
		/// there is no owner.
		/// </summary>
		public DataObjects.AdministrationOfLanguages ToLightWeightDataObject()
		{
			return new DataObjects.AdministrationOfLanguages
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
				
				,Owner =  ((Object) Owner)?.Loid
			};
		}

		public DataObjects.AdministrationOfLanguages ToDataObject()
		{
			var result = new DataObjects.AdministrationOfLanguages
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
			 result.Owner =  ((Object) Owner)?.Loid;
			 // Languages without a Loid are dropped. For example, three languages of which one has
			 // a null Loid yield a list of two Guids.
			 result.Sprachen = Sprachen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
			return result;
		}


		public void UpdateFromDataObject(DataObjects.AdministrationOfLanguages from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			// The Loid is turned back into a User through ObjectByLoid, so an owner that cannot be
			// found there is not restored.
			Owner = ObjectByLoid<User>(from.Owner);
		}


		public override string EntityName { get { return "Verwaltung von Sprachen (Core)"; } }
		/// <summary>
		/// For prefix "x" this yields x.[Id], x.[Loid] and so on through x.[Owner], joined by
		/// commas.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix){ return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString(); }
		public static AdministrationOfLanguages NewObject()
		{
			return NewObject<AdministrationOfLanguages>();
		}
		public static System.Collections.Generic.IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var targetId = (inverseAttributeTarget as Object)?.Id;
			// With no attribute name, all records are used. Otherwise the records are those whose
			// column equals the target's Id, or null when the target is not an Object. Records
			// without an Id are skipped, and each key joins the record's text with its technical
			// Id.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
		}
		public static System.Collections.Generic.IList<AdministrationOfLanguages> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<AdministrationOfLanguages>(settings);
		}
		public static System.Collections.Generic.IList<AdministrationOfLanguages> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// The result has at most ten rows, ordered by UpdatedOn and then Id. Because the where
			// clause starts with 1=1, additionalConditions and the known-up-to condition can each
			// begin with "and" whether or not the other is empty.
			return ObjectsUsingSql<AdministrationOfLanguages>($@"select top 10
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
		public static AdministrationOfLanguages ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<AdministrationOfLanguages>(id, settings);
		}
		public static AdministrationOfLanguages ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<AdministrationOfLanguages>(loid, settings);
		}
		public static AdministrationOfLanguages OwnObject()
		{
			return OwnObject<AdministrationOfLanguages>();
		}
		public static System.Collections.Generic.IList<AdministrationOfLanguages> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
		}
		public static System.Collections.Generic.IList<AdministrationOfLanguages> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
		}
		public static System.Collections.Generic.IList<AdministrationOfLanguages> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
		}
		public static System.Collections.Generic.IList<AdministrationOfLanguages> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
		}
		public static System.Collections.Generic.IList<AdministrationOfLanguages> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
		}
		public static System.Collections.Generic.IList<AdministrationOfLanguages> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
		}
		public static System.Collections.Generic.IList<AdministrationOfLanguages> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<AdministrationOfLanguages>(sql, settings);
		}
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The value is read with "as string", so any non-string value reaches LikeCondition as
			// null.
			return BuildSelectStatement(typeof(AdministrationOfLanguages), new LikeCondition(columnName, value as string));
		}
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(AdministrationOfLanguages), new EqualCondition(new EqualColumn(columnName), value));
		}
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(AdministrationOfLanguages), condition);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array, and a null column is passed
			// on as null.
			return BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns, tableNameInSql);
		}
	}
}
