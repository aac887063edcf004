/*
 * Abstract base for a persisted administration object that holds four stored values: Owner,
 * SearchString, Entity and Privilege. Each value sits in a wrapper created in the constructor, and
 * that wrapper handles change tracking, reinitialisation and quiet assignment. Three derived
 * members, AllowedPrivileges, UserMessage and FormViews, come from abstract accessors and are
 * cached until RefreshDynamicValues clears them. Data enters from database dictionaries, XML or
 * data objects and leaves as SQL update assignments and parameters, XML, or data objects. The row
 * actions operate on the "FormViews" list of an IObjectAdministration, and the static helpers
 * forward to the generic Object queries with AdministrationOfFormViews as the type.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Schema;

namespace de.ixvivia.Charis.Objects.Objects
{
	public abstract class AdministrationOfFormViewsBase : Object
	{
		public static readonly new string TableName = "AdministrationOfFormViews";
		/// <summary>
		/// The first five names are the base columns and the last four are this type's stored
		/// values; GetColumnNamesAsString turns this array into the select list of the paged query.
		/// </summary>
		public static readonly new string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString", "Entity", "Privilege" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString", "Entity", "Privilege" };
		/// <summary>
		/// Empty because this type owns no composition objects, which matches
		/// GetCompositionObjectsCount counting only the object itself.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {  };
		public static readonly string IdentifyingAttributeName = "";

#region Properties

		/// <summary>
		/// The setter writes to the wrapper only when Object.Equals reports a change; SearchString,
		/// by contrast, always writes through.
		/// </summary>
		public User Owner { get => v_Owner._Value; set { if(!Object.Equals(v_Owner._Value, value)) { v_Owner._Value = value; } } }
		/// <summary>
		/// The name passed to the wrapper, "Owner", is the same key used for update assignments,
		/// command parameters and persistent-value dictionaries.
		/// </summary>
		public ReferenceByIdValue<User> v_Owner { get; }

		public string SearchString { get => v_SearchString._Value; set { v_SearchString._Value = value; } }
		public StringValue v_SearchString { get; }

		public Entity Entity { get => v_Entity._Value; set { if(!Object.Equals(v_Entity._Value, value)) { v_Entity._Value = value; } } }
		public ReferenceByIdValue<Entity> v_Entity { get; }

		[NotMapped]
		public IList<Privilege> AllowedPrivileges { get => allowedPrivileges ?? (allowedPrivileges = GetAllowedPrivileges()); }

		public Privilege Privilege { get => v_Privilege._Value; set { if(!Object.Equals(v_Privilege._Value, value)) { v_Privilege._Value = value; } } }
		public ReferenceByIdValue<Privilege> v_Privilege { get; }

		[NotMapped]
		public string UserMessage { get { if(userMessage != null) return userMessage; else { userMessage = GetUserMessage(); return userMessage; } } }
		[NotMapped]
		public IList<FormView> FormViews { get => formViews ?? (formViews = GetFormViews()); }

#endregion Properties

#region protected declarations
            
		/// <summary>
		/// A null in any of these caches means "not yet computed"; RefreshDynamicValues resets all
		/// three to null.
		/// </summary>
		protected IList<Privilege> allowedPrivileges;
		protected string userMessage;
		protected IList<FormView> formViews;
            
#endregion protected declarations
        
#region AddObject

		/// <summary>
		/// Returns a fresh instance for the two list attributes only; any other name, including the
		/// reference attributes, gives null.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "AllowedPrivileges": return Object.NewObject<Privilege>();
				case "FormViews": return Object.NewObject<FormView>();
				default: return null;
			}
		}

#endregion AddObject
		
#region DbTableName

		public override string DbTableName { get { return "AdministrationOfFormViews"; } }

#endregion DbTableName
		
#region Constructor

		/// <summary>
		/// The wrappers must exist before any property is touched, because every property getter
		/// and setter dereferences its wrapper.
		/// </summary>
		protected AdministrationOfFormViewsBase()
		{
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
			v_SearchString = new StringValue(this, "SearchString");
			v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false);
			v_Privilege = new ReferenceByIdValue<Privilege>(this, "Privilege", false);
		}

#endregion Constructor

#region EntityActions

		public abstract string ExportAsXml(IObjectAdministration admin);

		public abstract string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter);

		/// <summary>
		/// Each action forwards to the admin for the "FormViews" rows and returns null in every
		/// case.
		/// </summary>
		public virtual string OpenFormView(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("FormViews");
			return null;
		}
		public virtual string CreateFormView(IObjectAdministration admin)
		{
			admin.AddRow("FormViews", true);
			return null;
		}
		public virtual string DeleteFormView(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("FormViews");
			return null;
		}
		public virtual string MoveUpFormView(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("FormViews");
			return null;
		}
		public virtual string MoveDownFormView(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("FormViews");
			return null;
		}

#endregion EntityActions
		
#region Accessor Methods

		public abstract IList<Privilege> GetAllowedPrivileges();
		public abstract string GetUserMessage();
		public abstract IList<FormView> GetFormViews();

#endregion Accessor Methods

#region Size of object Methods

		/// <summary>
		/// Starts at 1 for the object itself and adds nothing, since this type has no compositions.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
            var count = 1; // for this object itself
            return count;
        }

#endregion Size of object Methods
		
#region deep copy

		/// <summary>
		/// The base copy runs first, then the four values are assigned inside quiet mode; the
		/// finally block ends quiet mode even if a setter throws. References are shared, not
		/// cloned, so the copy points to the same User, Entity and Privilege objects.
		/// </summary>
		public virtual void DeepCopyFrom(AdministrationOfFormViews source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage($"{source}");
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				// Because of the null-conditional reads, a null source would set all four values
				// to null once the earlier calls have accepted it.
				Owner = source?.Owner;
				SearchString = source?.SearchString;
				Entity = source?.Entity;
				Privilege = source?.Privilege;
			}
			finally
			{
				StopQuietMode();
			}
		}

#endregion deep copy
		
#region DeepLoad et al

		/// <summary>
		/// After the base load, each stored value is read once inside quiet mode; the if bodies are
		/// empty, so only the property reads themselves take effect.
		/// </summary>
		public override void DeepLoad()
		{
			var startDate = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if(!Id.HasValue) { };
				if(!Loid.HasValue) { };
				if(!CreatedOn.HasValue) { };
				if(!UpdatedOn.HasValue) { };
				if(!SortKey.HasValue) { };
				if(Owner == null) { };
				if(SearchString == null) { };
				if(Entity == null) { };
				if(Privilege == null) { };
			}
			finally
			{
				StopQuietMode();
				// Logged in finally, so the duration is recorded even when loading throws.
				Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), startDate, ToString());
			}
		}

		/// <summary>
		/// Clearing the three caches makes the next read of AllowedPrivileges, UserMessage or
		/// FormViews call its accessor again.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			allowedPrivileges = null;
			userMessage = null;
			formViews = null;
		}

#endregion DeepLoad et al
		
#region Behavior

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Short-circuits: the base state is checked first, then each wrapper in declaration order,
		/// and the first amended one returns true.
		/// </summary>
		public override bool IsAmended()
		{
			if(base.IsAmended()) return true;
			else if(v_Owner.IsAmended()) return true;
			else if(v_SearchString.IsAmended()) return true;
			else if(v_Entity.IsAmended()) return true;
			else if(v_Privilege.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
			v_SearchString.Reinit();
			v_Entity.Reinit();
			v_Privilege.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

#endregion Behavior
		
#region UpdateObjectInDatabase et al

		/// <summary>
		/// Must name exactly the columns for which AddUpdateCommandParameters adds parameters, so
		/// each assignment has a matching parameter.
		/// </summary>
		protected override void AddUpdateAssignments(List<String> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "SearchString");
			AddUpdateAssignment(assignments, "Entity");
			AddUpdateAssignment(assignments, "Privilege");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Reference values are written as their wrapper's Id, and the string is written as-is.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "SearchString", SearchString);
			AddDbParameter(parameters, "Entity", v_Entity.Id);
			AddDbParameter(parameters, "Privilege", v_Privilege.Id);
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>
		/// Only keys present in the dictionary are applied, so a partial dictionary leaves the
		/// other values untouched.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<String, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if(value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if(value.ContainsKey("SearchString")) v_SearchString.AssignValueQuietly(value["SearchString"], "SearchString");
			if(value.ContainsKey("Entity")) v_Entity.AssignValueQuietly(value["Entity"], "Entity");
			if(value.ContainsKey("Privilege")) v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
		}

#endregion UpdateObjectInDatabase et al
		
#region Xml

		/// <summary>
		/// Each child element is matched by name inside quiet mode, and unknown names are skipped.
		/// This includes AllowedPrivileges, UserMessage and FormViews, which WriteXml emits but
		/// this method does not read back.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode subNode in node.ChildNodes)
				{
					var content = subNode.InnerText;
					var loid = subNode.Attributes?["Loid"]?.Value;
					switch (subNode.Name)
					{
						// An empty element clears Loid. The object is then written to the database
						// at once, so the Loid is stored before later elements are handled.
						case "Loid": Loid = !String.IsNullOrEmpty(content) ? new Guid(content) : (Guid?)null; UpdateObjectInDatabase(); break;
						// The lookup uses the Loid attribute first and falls back to the Fullname
						// text. Without a Loid attribute, Owner becomes null even if the element
						// has text, and a malformed attribute makes Guid.Parse throw.
						case "Owner": Owner = !String.IsNullOrEmpty(loid) ? (Object.ObjectByValue<User>("Loid", (Guid?)Guid.Parse(loid), null) ?? Object.ObjectByValue<User>("Fullname", content)) : null; break;
						case "SearchString": SearchString = content; break;
						// Uses the same scheme as Owner, but the fallback matches on Name.
						case "Entity": Entity = !String.IsNullOrEmpty(loid) ? (Object.ObjectByValue<Entity>("Loid", (Guid?)Guid.Parse(loid), null) ?? Object.ObjectByValue<Entity>("Name", content)) : null; break;
						// Only AllowedPrivileges is searched, so a privilege outside that list, or
						// a null list, leaves Privilege null. Guid.Parse runs once per item
						// compared.
						case "Privilege": Privilege = !String.IsNullOrEmpty(loid) ? (AllowedPrivileges?.FirstOrDefault(x => x.Loid == Guid.Parse(loid)) ?? AllowedPrivileges?.FirstOrDefault(x => x.Name == content)) : null; break;
					}
				}            
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Reading AllowedPrivileges, UserMessage and FormViews here computes them if they are not
		/// already cached; list items are cast to Object arrays for the writer.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			XmlWriterExtension.WriteElement(writer, "Owner", Owner);
			XmlWriterExtension.WriteElement(writer, "SearchString", SearchString);
			XmlWriterExtension.WriteElement(writer, "Entity", Entity);
			XmlWriterExtension.WriteElement(writer, "AllowedPrivileges", AllowedPrivileges?.Select(x => (Object)x).ToArray());
			XmlWriterExtension.WriteElement(writer, "Privilege", Privilege);
			XmlWriterExtension.WriteElement(writer, "UserMessage", UserMessage);
			XmlWriterExtension.WriteElement(writer, "FormViews", FormViews?.Select(x => (Object)x).ToArray());
		}

		#endregion
		
#region ToDataObject

		/// <summary>
		/// Leaves out both lists, so they are not computed, but UserMessage is still evaluated.
		/// </summary>
		public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfFormViews ToLightWeightDataObject()
		{
			var result = new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfFormViews();
			result.Id = Id;
			result.Loid = Loid;
			result.CreatedOn = CreatedOn;
			result.UpdatedOn = UpdatedOn;
			result.SortKey = SortKey;
			result.Owner = Owner?.Loid;
			result.SearchString = SearchString;
			result.Entity = Entity?.Loid;
			result.Privilege = Privilege?.Loid;
			result.UserMessage = UserMessage;
			return result;
		}

		public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfFormViews ToDataObject()
		{
			var result = new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfFormViews();
			result.Id = Id;
			result.Loid = Loid;
			result.CreatedOn = CreatedOn;
			result.UpdatedOn = UpdatedOn;
			result.SortKey = SortKey;
			result.Owner = Owner?.Loid;
			result.SearchString = SearchString;
			result.Entity = Entity?.Loid;
			// Items without a Loid are dropped, and a null list stays null; for example, three
			// privileges with one missing Loid give two Guids.
			result.AllowedPrivileges = AllowedPrivileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			result.Privilege = Privilege?.Loid;
			result.UserMessage = UserMessage;
			result.FormViews = FormViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			return result;
		}

		/// <summary>
		/// Id and SortKey are not taken from the data object. References are resolved by Loid, so
		/// an unknown or null Loid presumably yields no match.
		/// </summary>
		public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.AdministrationOfFormViews from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Owner = Object.ObjectByLoid<User>(from.Owner);
			SearchString = from.SearchString;
			Entity = Object.ObjectByLoid<Entity>(from.Entity);
			Privilege = Object.ObjectByLoid<Privilege>(from.Privilege);
		}

#endregion ToDataObject

#region misc

        public override string EntityName { get { return "administration of form views"; } }

#endregion misc

#region Static access

        /// <summary>
        /// Each name becomes prefix.[name], for example "x.[Id]", and ToCommaSeparatedString joins
        /// them.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        public static AdministrationOfFormViews NewObject()
        {
            return Object.NewObject<AdministrationOfFormViews>();
        }

        /// <summary>
        /// Objects without an Id are skipped, and ToDictionary throws if two objects produce the
        /// same key. A target that is not an Object gives a null id for the filter.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var id = (inverseAttributeTarget as Object)?.Id;
            var candidates = String.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<AdministrationOfFormViews>(inverseAttributeName, id);
            var relevant = candidates.Where(x => x.Id.HasValue);
            // The key combines the object's ToString text with the technical form of its Id.
            return relevant.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<AdministrationOfFormViews> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<AdministrationOfFormViews>(settings);
        }

        /// <summary>
        /// Returns at most 10 rows, ordered by UpdatedOn then Id, after the known-up-to position,
        /// so callers can page by passing the last row's values.
        /// </summary>
        public static IList<AdministrationOfFormViews> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            var sql = $@"select top 10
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
    x.Id asc";
            return Object.ObjectsUsingSql<AdministrationOfFormViews>(sql);
        }

        public static AdministrationOfFormViews ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<AdministrationOfFormViews>(id, settings);
        }

        public static AdministrationOfFormViews ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<AdministrationOfFormViews>(loid, settings);
        }

        public static AdministrationOfFormViews OwnObject()
        {
            return Object.OwnObject<AdministrationOfFormViews>();
        }

        public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<AdministrationOfFormViews>(columnName, value);
        }

        public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<AdministrationOfFormViews>(columnName, value);
        }

        public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<AdministrationOfFormViews>(columnName, value);
        }

        public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<AdministrationOfFormViews>(columnName, value);
        }

        public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<AdministrationOfFormViews>(columnName, value);
        }

        public static IList<AdministrationOfFormViews> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<AdministrationOfFormViews>(columnName, value);
        }

        public static IList<AdministrationOfFormViews> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<AdministrationOfFormViews>(sql, settings);
        }

        /// <summary>
        /// The value is cast with "as string", so a non-string value reaches LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(de.ixvivia.Charis.Objects.Objects.AdministrationOfFormViews), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(de.ixvivia.Charis.Objects.Objects.AdministrationOfFormViews), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Object.BuildSelectStatement(typeof(de.ixvivia.Charis.Objects.Objects.AdministrationOfFormViews), condition);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(de.ixvivia.Charis.Objects.Objects.AdministrationOfFormViews), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null is passed on as
            // null.
            return Object.BuildSelectStatement(typeof(de.ixvivia.Charis.Objects.Objects.AdministrationOfFormViews), condition, orderByColumns == null ? null : new [] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(de.ixvivia.Charis.Objects.Objects.AdministrationOfFormViews), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Object.BuildSelectStatement(typeof(de.ixvivia.Charis.Objects.Objects.AdministrationOfFormViews), condition, orderByColumns, tableNameInSql);
        }

#endregion Static access
	}
}
