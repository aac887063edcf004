/*
 * Represents a persisted record that has an Owner user and manages Privilege objects, with a
 * transient selected privilege that drives the form actions. Two ReferenceByIdValue wrappers,
 * created in the constructor, hold the Owner and selection references. Every property and
 * change-tracking override reads through them. Berechtigungen is not stored in this record's
 * table: it loads every Privilege lazily and caches the list until RefreshDynamicValues clears it.
 * Data moves in and out through SQL rows, XML, JSON and lightweight data objects, and only Owner
 * is written back as a column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.Share.Objects.Names;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Objects;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;
using Attributes = de.ixvivia.Share.Objects.Names.Attributes;

namespace de.ixvivia.Share.Objects.Objects
{
    public abstract class VerwaltungVonBerechtigungenCoreBase : Charis.Objects.Abstract.Object
    {
		public override string DbTableName
		{
			get
			{
				return "VerwaltungVonBerechtigungenCore";
			}
		}

		/// <summary>
		/// Only the "Berechtigungen" attribute gets a new Privilege; any other attribute name
		/// returns null.
		/// </summary>
		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			if (attributeName == "Berechtigungen")
			{
				return NewObject<Privilege>();
			}
			return null;
		}

		public virtual string BerechtigungAusBerechtigungenÖffnen(Charis.Interfaces.IObjectAdministration admin, Privilege targetObject)
		{
			// Opens the privilege in its form view and passes an ObjectList built from this
			// object, the Berechtigungen attribute and the selection attribute. Returns null,
			// whereas the delete action returns a message text.
			admin.ShowObject(targetObject, FormViews.Privilege.BerechtigungCoreBerechtigung, new ObjectList<Privilege>(admin, this, Attributes.VerwaltungVonBerechtigungenCore.Berechtigungen, Attributes.VerwaltungVonBerechtigungenCore.SelektierteBerechtigungCore, FormViews.Privilege.BerechtigungCoreBerechtigung));
			return null;
		}

		public virtual string BerechtigungInBerechtigungenAnlegen(Charis.Interfaces.IObjectAdministration admin)
		{
			Privilege newCreatedObject = NewObject<Privilege>();
			// The new privilege becomes the selection before the form opens, so the selection
			// already points at it while it is being edited.
			SelektierteBerechtigungCore = newCreatedObject;
			admin.ShowObject(newCreatedObject, "Berechtigung (Core) => Berechtigung", new ObjectList<Privilege>(admin, this, Attributes.VerwaltungVonBerechtigungenCore.Berechtigungen, Attributes.VerwaltungVonBerechtigungenCore.SelektierteBerechtigungCore, FormViews.Privilege.BerechtigungCoreBerechtigung));
			return null;
		}

		public virtual string BerechtigungAusBerechtigungenLöschen(Charis.Interfaces.IObjectAdministration admin, Privilege targetObject)
		{
			// A null target skips the delete, but the fixed message text is returned either way.
			if (targetObject != null)
			{
				targetObject.DeleteInDatabase();
			}
			return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
		}

		public virtual string BerechtigungAusBerechtigungenNachOben(Charis.Interfaces.IObjectAdministration admin, Privilege targetObject)
		{
			// The null-conditional makes the move a no-op if the list is null. Reading
			// Berechtigungen may first load it from the database.
			Berechtigungen?.MoveUp(targetObject);
			return null;
		}

		public virtual string BerechtigungAusBerechtigungenNachUnten(Charis.Interfaces.IObjectAdministration admin, Privilege targetObject)
		{
			Berechtigungen?.MoveDown(targetObject);
			return null;
		}

		public int GetCompositionObjectsCount()
	    {
	        // Always reports one, whatever the object's state.
	        return 1;
	    }
		
		public virtual void DeepCopyFrom(VerwaltungVonBerechtigungenCore source, Charis.Tools.ProgressObserver progressObserver = null)
		{
			// The progress step is counted before any copying, so a failing copy has still
			// advanced the observer.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			
			base.DeepCopyFrom(source);
			
			// Quiet mode surrounds the reference assignments, and the finally block ends it even
			// if an assignment throws.
			StartQuietMode();
			try
			{
				// The same User and Privilege instances are assigned, not clones. A null source
				// leaves both references null.
				Owner = source?.Owner;
				SelektierteBerechtigungCore = source?.SelektierteBerechtigungCore;
			}
			finally
			{
				StopQuietMode();
			}
		}
		
		public override void DeepLoad()
		{
			// The start time is taken before base.DeepLoad, so the logged duration covers the base
			// load as well as this override.
			var start = DateTime.Now;
			
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (Id == null) {}
				if (Loid == null) {}
				if (CreatedOn == null) {}
				if (UpdatedOn == null) {}
				if (SortKey == null) {}
				if (Owner == null) {}
				if (SelektierteBerechtigungCore == null) {}
			}
			finally
			{
				StopQuietMode();
				// Logging happens in the finally block, so the duration is recorded even when
				// loading throws.
				var method = System.Reflection.MethodBase.GetCurrentMethod();
				if (method != null) Charis.Conf.Tracing.Log.LogDuration(method, start, ToString());
			}
		}
		
		protected VerwaltungVonBerechtigungenCoreBase() : base()
		{
			// Both wrappers are created once here and never replaced, because the properties and
			// change-tracking overrides read them without null checks.
			v_Owner = new Charis.Objects.Values.ReferenceByIdValue<User>(this, nameof(Owner), false, false);
			v_SelektierteBerechtigungCore = new Charis.Objects.Values.ReferenceByIdValue<Privilege>(this, nameof(SelektierteBerechtigungCore), false, true);
		}

		public User Owner
		{
			get
			{
				return this.v_Owner._Value;
			}
			set
			{
				// The wrapper is written only when the new value differs by Equals, so setting the
				// current owner again leaves the wrapper untouched.
				if (!Equals(this.v_Owner._Value, value))
				{
					this.v_Owner._Value = value;
				}
			}
		}

		public Charis.Objects.Values.ReferenceByIdValue<User> v_Owner {get;}

		protected IList<Privilege> berechtigungen;

		
		public IList<Privilege> Berechtigungen
		{
			get
			{
				// Loads all Privilege objects for this object's DbSettings on first read and
				// caches them. Later reads reuse the cached list until RefreshDynamicValues sets
				// the field back to null.
				return berechtigungen = berechtigungen ?? PrivilegeBase.AllObjects(DbSettings);
			}
		}

		public Privilege SelektierteBerechtigungCore
		{
			get
			{
				return v_SelektierteBerechtigungCore._Value;
			}
			set
			{
				if (!Equals(v_SelektierteBerechtigungCore._Value, value))
				{
					// As with Owner, the wrapper is only written when the value actually changes.
					v_SelektierteBerechtigungCore._Value = value;
				}
			}
		}

		public Charis.Objects.Values.ReferenceByIdValue<Privilege> v_SelektierteBerechtigungCore {get;}

		public override void OnAmended()
		{
			base.OnAmended();
			
		}
		
		public override bool IsAmended()
		{
			// Returns true as soon as the base or the Owner wrapper reports a change.
			if (base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			// Both wrappers are reinitialised after the base values, so that all tracked state
			// starts from the same point.
			v_Owner.Reinit();
			v_SelektierteBerechtigungCore.Reinit();
		}

		public override void ResetTransientValues() {
			base.ResetTransientValues();
			// The selection is treated as transient: it has no column in ColumnNames and is
			// cleared here.
			SelektierteBerechtigungCore = null;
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
			
			// Dropping the cached list makes the next Berechtigungen read query the privileges
			// again.
			berechtigungen = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			// Owner is assigned only when the dictionary has the key, so a partial value set
			// leaves the current owner in place. The quiet assignment does not go through the
			// property setter.
			if (value.ContainsKey("Owner"))
			{
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			}

		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);

			// The assignment name must match the parameter name added in
			// AddUpdateCommandParameters, because both refer to the same "Owner" column.
			AddUpdateAssignment(assignments, "Owner");
		}

		protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);

			// The owner's id, not the User object, is bound as the column value.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}

		public override void UpdateFromXml(System.Xml.XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				// Child elements are handled by name, and any name other than the three below is
				// ignored.
				foreach (System.Xml.XmlNode innerNode in node.ChildNodes)
				{
					var innerText = innerNode.InnerText;
					var innerLoid = innerNode.Attributes?["Loid"]?.Value;
					switch (innerNode.Name)
					{

						case "Loid":
							Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : (Guid?)null;
							// The object is written to the database as soon as the Loid element is
							// read, before later child elements are applied.
							UpdateObjectInDatabase();
							break;

						case "Owner":
							// The owner is found only through the Loid attribute of the element;
							// an empty or missing attribute clears Owner.
							Owner = !string.IsNullOrEmpty(innerLoid) ? ObjectByValue<User>("Loid", Guid.Parse(innerLoid)) : null;
							break;

						case "SelektierteBerechtigungCore":
							Privilege selektierteBerechtigungCoreEntitiy = null;
							if (!string.IsNullOrEmpty(innerLoid)) selektierteBerechtigungCoreEntitiy = ObjectByValue<Privilege>("Loid", Guid.Parse(innerLoid));
							// If no privilege matches the Loid attribute, the element's text is
							// used as a name lookup. For example, an element with no Loid
							// attribute and the text "Admin" selects the privilege whose Name is
							// "Admin".
							if (selektierteBerechtigungCoreEntitiy == null && !string.IsNullOrEmpty(innerText)) selektierteBerechtigungCoreEntitiy = ObjectByValue<Privilege>("Name", innerText);
							SelektierteBerechtigungCore = selektierteBerechtigungCoreEntitiy;
							break;
					}
				}
				// The follow-up tasks run after every child element has been applied, while quiet
				// mode is still active.
				ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteElement("Owner", Owner);
			// Reading Berechtigungen here can trigger the lazy load of all privileges. Each one is
			// cast to the base object type before it is written.
			writer.WriteElement("Berechtigungen", Berechtigungen?.Select(x => (Charis.Objects.Abstract.Object)x)?.ToArray());
			writer.WriteElement("SelektierteBerechtigungCore", SelektierteBerechtigungCore);
		}

		public DataObjects.VerwaltungVonBerechtigungenCore ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			var formView = Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, Charis.Conf.DatabaseSettings.ModelDatabase);
			var result = new DataObjects.VerwaltungVonBerechtigungenCore() { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };

			// Without a matching form view, only the base fields Id, Loid, CreatedOn, UpdatedOn
			// and SortKey are filled.
			if (formView == null) return result;
			
			// The attribute definitions come from the model database. Each fixed Loid below picks
			// one attribute, and the following reference is filled only if the view needs data for
			// it.
			var attributes = Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("ba646cde-4937-4513-af34-67d43e05c8dc"), Charis.Conf.DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any()) return result;

			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c1940f48-1eee-45b4-bdc8-d22d3437537e")))) result.Owner = Owner?.Loid;

			// Privileges without a Loid are skipped. For example, three privileges of which one
			// has no Loid give a list of two Guids.
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("cfd425e2-0e5a-4308-a303-ba1c8aa1355a")))) result.Berechtigungen = Berechtigungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("23586adc-d6b6-4c3a-a5d9-d8879e0a41f3")))) result.SelektierteBerechtigungCore = SelektierteBerechtigungCore?.Loid;

			return result;
		}

		public DataObjects.VerwaltungVonBerechtigungenCore ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			var tableView = Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, Charis.Conf.DatabaseSettings.ModelDatabase);
			var result = new DataObjects.VerwaltungVonBerechtigungenCore() { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };

			// Behaves like the form-view variant, but asks the table view which attributes need
			// data.
			if (tableView == null) return result;
			
			var attributes = Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("ba646cde-4937-4513-af34-67d43e05c8dc"), Charis.Conf.DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any()) return result;

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c1940f48-1eee-45b4-bdc8-d22d3437537e")))) result.Owner = Owner?.Loid;

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("cfd425e2-0e5a-4308-a303-ba1c8aa1355a")))) result.Berechtigungen = Berechtigungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("23586adc-d6b6-4c3a-a5d9-d8879e0a41f3")))) result.SelektierteBerechtigungCore = SelektierteBerechtigungCore?.Loid;

			return result;
		}

	    public DataObjects.VerwaltungVonBerechtigungenCore ToLightWeightDataObject()
		{
			// Carries only the base fields and no references, so the privilege list is never
			// loaded.
			return new DataObjects.VerwaltungVonBerechtigungenCore() { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
		}

	    public DataObjects.VerwaltungVonBerechtigungenCore ToDataObject()
		{
			// Fills every reference regardless of any view, so the privilege list is loaded here.
			var result = new DataObjects.VerwaltungVonBerechtigungenCore() { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
			result.Owner = Owner?.Loid;
			result.Berechtigungen = Berechtigungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			result.SelektierteBerechtigungCore = SelektierteBerechtigungCore?.Loid;
			return result;
		}
		
		public void UpdateFromDataObject(DataObjects.VerwaltungVonBerechtigungenCore from)
		{
			// Batch mode wraps all assignments, and the finally block ends it even if a lookup
			// throws.
			StartBatchMode();
			try
			{
				// A null incoming Loid or timestamp keeps the current value instead of clearing
				// it.
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				
                // The owner and selection are always reassigned from the incoming Loids, unlike
                // the base fields above.
                Owner = ObjectByLoid<User>(from.Owner);
				SelektierteBerechtigungCore = ObjectByLoid<Privilege>(from.SelektierteBerechtigungCore);
			}
			finally
			{
				StopBatchMode();
			}
		}
		
		public static DataObjects.VerwaltungVonBerechtigungenCore Deserialize(string json)
		{
			// Null or empty input returns null without attempting to parse.
			if (string.IsNullOrEmpty(json)) return null;
			var result = (DataObjects.VerwaltungVonBerechtigungenCore)null;

			try
			{
				using var jsonDocument = System.Text.Json.JsonDocument.Parse(json);
				var jsonElement = jsonDocument.RootElement;
				
				// Reads the references from the keys "OwnerLoid" and
				// "SelektierteBerechtigungCoreLoid". Id is not read from the JSON.
				result = new DataObjects.VerwaltungVonBerechtigungenCore { Loid = jsonElement.GetGuidValue("Loid"), CreatedOn = jsonElement.GetInstantValue("CreatedOn"), UpdatedOn = jsonElement.GetInstantValue("UpdatedOn"), SortKey = jsonElement.GetIntegerValue("SortKey"), Owner = jsonElement.GetGuidValue("OwnerLoid"), SelektierteBerechtigungCore = jsonElement.GetGuidValue("SelektierteBerechtigungCoreLoid") };
			}
			catch (Exception ex)
			{
#pragma warning disable 0612, 0618
				// Any parse or read error is logged together with the JSON text, and the method
				// then returns null.
				Charis.Conf.Tracing.Log.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
#pragma warning restore 0612, 0618
			}
			return result;
		}

        public override string EntityName => "Verwaltung von Berechtigungen (Core)";
		public override string EntityTechnicalName => "VerwaltungVonBerechtigungenCore";
        public override bool IsModelData => true;

		public static readonly string TableName = "VerwaltungVonBerechtigungenCore";

		/// <summary>
		/// These column names feed GetColumnNamesAsString and so the select list of the paged
		/// query.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		
		/// <summary>
		/// The list is empty, in line with the empty composition overrides above.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {  };

		public static readonly string IdentifyingAttributeName = "";

		public static string GetColumnNamesAsString(string prefix)
		{
			// With the prefix "x" this produces a comma-separated list of x.[Id], x.[Loid] and so
			// on, one entry for each column name.
			return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}

		public static VerwaltungVonBerechtigungenCore NewObject()
		{
			return NewObject<VerwaltungVonBerechtigungenCore>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// The inverse target's Id is used only when a value is given for inverseAttributeName;
			// otherwise all objects are read.
			var id = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			
			// Each key combines the object's text with its technical id, and objects without an Id
			// are left out. Duplicate keys make ToDictionary throw.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonBerechtigungenCore>() : ObjectsByValue<VerwaltungVonBerechtigungenCore>(inverseAttributeName, id)).Where(x => x.Id.HasValue).ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}


		public static IList<VerwaltungVonBerechtigungenCore> AllObjects(Charis.Conf.DatabaseSettings settings = null)
		{
			return AllObjects<VerwaltungVonBerechtigungenCore>(settings);
		}

		public static IList<VerwaltungVonBerechtigungenCore> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most ten rows, ordered by UpdatedOn and then Id, after the known-up-to
			// condition. The "1=1" lets additionalConditions be appended directly after it.
			return ObjectsUsingSql<VerwaltungVonBerechtigungenCore>($@"select top 10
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
		
		public static VerwaltungVonBerechtigungenCore ObjectById(int? id, Charis.Conf.DatabaseSettings settings = null)
		{
			return ObjectById<VerwaltungVonBerechtigungenCore>(id, settings);
		}

		public static VerwaltungVonBerechtigungenCore ObjectByLoid(Guid? loid, Charis.Conf.DatabaseSettings settings = null)
		{
			return ObjectByLoid<VerwaltungVonBerechtigungenCore>(loid, settings);
		}
		
		public static VerwaltungVonBerechtigungenCore OwnObject()
		{
			return OwnObject<VerwaltungVonBerechtigungenCore>();
		}


		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		public static IList<VerwaltungVonBerechtigungenCore> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<VerwaltungVonBerechtigungenCore>(columnName, value);
		}

		public static IList<VerwaltungVonBerechtigungenCore> ObjectsUsingSql(string sql, Charis.Conf.DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<VerwaltungVonBerechtigungenCore>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string becomes null through the "as" cast before the condition
			// is built.
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array, and null is passed on as
			// null.
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(VerwaltungVonBerechtigungenCore), condition, orderByColumns, tableNameInSql);
		}
    }
}
