/*
 * Defines the persisted fields, database mapping and XML/data-object conversion for the
 * "VerwaltungVonTemplates" table, a record with a single Owner reference to a User. The Owner is
 * held in a ReferenceByIdValue, which all of amendment tracking, reinitialisation, SQL update
 * assignments and parameters, XML import and data-object conversion go through. The Templates list
 * is not stored in this table: it is loaded on first access, cached in a field, and cleared again
 * by RefreshDynamicValues. Static helpers forward lookups and SELECT building to the generic
 * Object base with this type plugged in.
 */
using System;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
	// Verwaltung von Templates
    public abstract class VerwaltungVonTemplatesBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
	    public static readonly string TableName = "VerwaltungVonTemplates";
		/// <summary>
		/// Columns read by GetColumnNamesAsString and so by the paged AllObjects query; a new
		/// persisted attribute has to be added here as well as in the update assignment and
		/// parameter overrides.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] CompositionPropertyNames = new string[0];
		public static readonly string IdentifyingAttributeName = "";
		/// <summary>
		/// Cache behind the Templates property; null means "not loaded yet", and
		/// RefreshDynamicValues resets it to null so the next access reloads.
		/// </summary>
		protected IList<Template> templates = null;
		
		public override string DbTableName
		{
			get { return TableName; }
		}
		
		/// <summary>
		/// Only the "Templates" attribute yields a new, unsaved Template; any other attribute name
		/// falls through to null.
		/// </summary>
		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
            switch (attributeName)
            {
			case "Templates": return Charis.Objects.Abstract.Object.NewObject<Template>();
            }
            return null;
		}
        
        /// <summary>
        /// The row actions act on the "Templates" grid of the administration UI, and a null return
        /// means there is no message to show.
        /// </summary>
        public virtual string TemplateAusTemplatesÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Templates");
            return null;
        }

        public virtual string TemplateInTemplatesAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.AddRow("Templates", true);
            return null;
        }
 
        /// <summary>
        /// Unlike the other row actions, this returns a fixed notice telling the user to delete
        /// model data in target databases through data migration tasks, so the caller receives a
        /// message every time a row is deleted.
        /// </summary>
        public virtual string TemplateAusTemplatesLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Templates");
            return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
        }

        public virtual string TemplateAusTemplatesNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Templates");
            return null;
        }

        public virtual string TemplateAusTemplatesNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Templates");
            return null;
        }

        /// <summary>
        /// Always reports one composition object, whatever the object holds.
        /// </summary>
        public int GetCompositionObjectsCount()
		{
			int compositionObjectsCount = 1;
			return compositionObjectsCount;
		}
		
		/// <summary>
		/// The progress observer is optional; when given, it is advanced once per copied object
		/// using the source's text. A null source leaves Owner null.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonTemplates source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(
					source?.ToString());
			
			base.DeepCopyFrom(source);
			
			// Quiet mode wraps only the Owner assignment, and the finally block stops it even if
			// the assignment throws, so the object never stays quiet.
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
		
		/// <summary>
		/// The duration is logged in the finally block, so it is also recorded when loading fails
		/// partway.
		/// </summary>
		public override void DeepLoad()
		{
			DateTime start = DateTime.Now;
			base.DeepLoad();
			
			StartQuietMode();
			try
			{
				if (!Id.HasValue) {}
				if (!Loid.HasValue) {}
				if (!CreatedOn.HasValue) {}
				if (!UpdatedOn.HasValue) {}
				if (!SortKey.HasValue) {}
				if (Owner == default(de.ixvivia.Assist.Objects.Objects.User)) {}
			}
			finally
			{
				StopQuietMode();
			
				Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
        
		protected VerwaltungVonTemplatesBase() : base()
		{
			// The Owner reference must exist before any property access, because Owner, IsAmended,
			// ReinitValues and the SQL/XML methods all use v_Owner without a null check.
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
				// Assigns only when the new user differs by Equals, so setting the same owner
				// again leaves the reference untouched.
				if (!Equals(v_Owner._Value, value)) v_Owner._Value = value;
			}
		}
        public ReferenceByIdValue<User> v_Owner { get; }
						public IList<Template> Templates
		{
			get
			{
				// Loads every Template through TemplateBase.AllObjects with this object's database
				// settings; the list is not filtered by owner or by this record.
				if (templates == null) templates = TemplateBase.AllObjects(DbSettings);
				return templates;
			}
		}

		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended() 
		{ 
			// The base fields are checked first, then the Owner reference; either one being
			// amended is enough.
			if (base.IsAmended()) return true;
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
			this.templates = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string,object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// A missing "Owner" key keeps the current reference instead of clearing it; the value
			// is assigned quietly since it comes from persisted data.
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// This assignment and the "Owner" parameter added in AddUpdateCommandParameters must
			// stay paired, or the UPDATE statement would refer to a parameter that is never
			// supplied.
			AddUpdateAssignment(assignments, "Owner");
		}
		
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The column stores the referenced user's Id, not the User object itself.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}
		
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				// Elements other than Loid and Owner are passed over by the switch, and Templates
				// is skipped explicitly, so the template list is never rebuilt from XML.
				foreach (XmlNode childNode in node.ChildNodes)
				{
					string elementName = childNode.Name;
					string innerText = childNode.InnerText;
					string loid = childNode.Attributes?["Loid"]?.Value; 
	                switch (elementName) {
	                case "Loid":
	                    Guid? loidValue = null;
	                    // An empty Loid element clears the Loid; a non-empty one that is not a
	                    // GUID makes the Guid constructor throw.
	                    if (!string.IsNullOrEmpty(innerText)) loidValue = new Guid(innerText);
	                    Loid = loidValue;
	                    // The object is written to the database as soon as its Loid is read,
	                    // before any later elements such as Owner are applied.
	                    WriteToDatabase(true);
	                    break;
	                case "Owner": 
	                    // The owner is found by the element's Loid attribute, not by its text:
	                    // with no attribute the owner is cleared, otherwise the User whose Loid
	                    // column matches is looked up, and a malformed GUID makes Guid.Parse
	                    // throw.
	                    Owner =
	                        string.IsNullOrEmpty(loid) 
	                        ? null
	                        : Object.ObjectByValue<User>(
	                            "Loid", Guid.Parse(loid));
	                    break;
	                case "Templates": continue;
	                }
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			// Templates are written as the whole cached list from the Templates property, cast to
			// the base Object type for the writer.
			writer.WriteElement("Templates", Templates?.Select(x => (Object) x).ToArray());
		}
        
        public DataObjects.VerwaltungVonTemplates ToDataObject()
        {
            DataObjects.VerwaltungVonTemplates dataObject = 
	            new DataObjects.VerwaltungVonTemplates { 
                    Id = Id, 
                    Loid = Loid, 
                    CreatedOn = CreatedOn, 
                    UpdatedOn = UpdatedOn, 
                    SortKey = SortKey
                    };
							// References become Loids in the data object: Owner as its Loid, or
							// null when there is no owner.
							dataObject.Owner = Owner?.Loid;
			// Templates without a Loid are dropped, so a list of three templates where one is
			// unsaved gives two GUIDs.
			dataObject.Templates = Templates?.Where(x => x.Loid != null).Select(x => (System.Guid) x.Loid).ToList();
	        return dataObject;
        }
        
        public void UpdateFromDataObject(DataObjects.VerwaltungVonTemplates from)
        {
            // Id and SortKey are not taken from the data object, so the local values stay as they
            // are.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
							// Owner is resolved by its Loid through the object cache/database.
							Owner = Object.ObjectByLoid<User>(from.Owner);
            }

		public override string EntityName => "Verwaltung von Templates";
        
        public static string GetColumnNamesAsString(String prefix) 
        {
            // With prefix "x" this gives x.[Id], x.[Loid] … x.[Owner], one entry per ColumnNames
            // item, joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        /// Neues Verwaltung von Templates Objekt
        /// </summary>    
        public static VerwaltungVonTemplates NewObject()
        {
            return Object.NewObject<VerwaltungVonTemplates>();
        }

        public static IDictionary<string,int> KeyIdMap(
            string inverseAttributeName = null, 
            object inverseAttributeTarget = null)
        {
	        // A target that is not an Object gives a null Id, so the by-value lookup then matches
	        // on null.
	        int? inverseAttributeId = (inverseAttributeTarget as Object)?.Id;
            // Without an inverse attribute name every object is used; otherwise only those whose
            // inverse attribute holds the target's Id. Objects without an Id are left out, and the
            // key joins the object's text with its technical Id, so equal display texts still give
            // separate keys; a duplicate key would make ToDictionary throw.
            return (string.IsNullOrEmpty(inverseAttributeName)
                ? VerwaltungVonTemplates.AllObjects()
                : ObjectsByValue<VerwaltungVonTemplates>(inverseAttributeName, inverseAttributeId))
                .Where(x => x.Id != null)
                .ToDictionary(
                    x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => (int) x.Id);
        }
        
        public static IList<VerwaltungVonTemplates> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<VerwaltungVonTemplates>(settings);
        }

        public static IList<VerwaltungVonTemplates> AllObjects(
            string additionalJoins,
            string additionalConditions, 
            DateTime? knownUpTo, 
            int? knownUpToId
            )
        {
            // Returns at most ten rows per call, sorted by UpdatedOn and then Id so rows with the
            // same timestamp keep a fixed order. Joins and conditions are inserted as raw SQL
            // text; because the WHERE clause starts with 1=1, each added condition has to begin
            // with its own "and".
            string sql = 
$@"select top 10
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
    x.Id asc";
            return Object.ObjectsUsingSql<VerwaltungVonTemplates>(sql);
        }

        /// <summary>
        /// VerwaltungVonTemplates Objekt anhand von Id identifizieren
        /// </summary>    
        public static VerwaltungVonTemplates ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<VerwaltungVonTemplates>(id, settings);
        }

        /// <summary>
        /// VerwaltungVonTemplates Objekt anhand von Loid identifizieren
        /// </summary>    
        public static VerwaltungVonTemplates ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<VerwaltungVonTemplates>(loid, settings);
        }

        /// <summary>
        /// Erstes VerwaltungVonTemplates Objekt
        /// </summary>    
        public static VerwaltungVonTemplates OwnObject()
        {
           return Object.OwnObject<VerwaltungVonTemplates>();
        }

        /// <summary>
        /// VerwaltungVonTemplates Objekte mit einem bestimmten Attributwert ermitteln
        /// </summary> 
        /// <param name="columnName">
        /// Der Name des Attributs bzw. der Tabellenspalte 
        /// </param>   
        public static IList<VerwaltungVonTemplates> ObjectsByValue(
            string columnName, bool? value)
        {
            return Object.ObjectsByValue<VerwaltungVonTemplates>(columnName, value);
        }

        /// <summary>
        /// VerwaltungVonTemplates Objekte mit einem bestimmten Attributwert ermitteln
        /// </summary> 
        /// <param name="columnName">
        /// Der Name des Attributs bzw. der Tabellenspalte 
        /// </param>   
        public static IList<VerwaltungVonTemplates> ObjectsByValue(
            string columnName, Guid? value)
        {
            return Object.ObjectsByValue<VerwaltungVonTemplates>(columnName, value);
        }

        /// <summary>
        /// VerwaltungVonTemplates Objekte mit einem bestimmten Attributwert ermitteln
        /// </summary> 
        /// <param name="columnName">
        /// Der Name des Attributs bzw. der Tabellenspalte 
        /// </param>   
        public static IList<VerwaltungVonTemplates> ObjectsByValue(
            string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<VerwaltungVonTemplates>(columnName, value);
        }

        /// <summary>
        /// VerwaltungVonTemplates Objekte mit einem bestimmten Attributwert ermitteln
        /// </summary> 
        /// <param name="columnName">
        /// Der Name des Attributs bzw. der Tabellenspalte 
        /// </param>   
        public static IList<VerwaltungVonTemplates> ObjectsByValue(
            string columnName, int? value)
        {
            return Object.ObjectsByValue<VerwaltungVonTemplates>(columnName, value);
        }

        /// <summary>
        /// VerwaltungVonTemplates Objekte mit einem bestimmten Attributwert ermitteln
        /// </summary> 
        /// <param name="columnName">
        /// Der Name des Attributs bzw. der Tabellenspalte 
        /// </param>   
        public static IList<VerwaltungVonTemplates> ObjectsByValue(
            string columnName, decimal? value)
        {
            return Object.ObjectsByValue<VerwaltungVonTemplates>(columnName, value);
        }

        /// <summary>
        /// VerwaltungVonTemplates Objekte mit einem bestimmten Attributwert ermitteln
        /// </summary> 
        /// <param name="columnName">
        /// Der Name des Attributs bzw. der Tabellenspalte 
        /// </param>   
        public static IList<VerwaltungVonTemplates> ObjectsByValue(
            string columnName, string value)
        {
            return Object.ObjectsByValue<VerwaltungVonTemplates>(columnName, value);
        }

		#region SqlHelper			
		public static IList<VerwaltungVonTemplates> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<VerwaltungVonTemplates>(sql, settings);
        }

		/// <summary>
		/// A value that is not a string turns into a null LIKE pattern.
		/// </summary>
		public static string BuildSelectStatementUsingLike(
			string columnName, 
			object value)
		{
			return BuildSelectStatement(
				typeof(VerwaltungVonTemplates),
                new LikeCondition(columnName, value as string),
                false
                );
		}

		public static string BuildSelectStatement(
			string columnName, 
			object value)
		{
			return BuildSelectStatement(
				typeof(VerwaltungVonTemplates),
                new EqualCondition(new EqualColumn(columnName), value),
                false
                );
		}
		
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(
				typeof(VerwaltungVonTemplates),
				condition, 
				(OrderByColumn)null,
                false
                );
		}
		
		public static string BuildSelectStatement(
			SqlCondition condition, 
			OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(
				typeof(VerwaltungVonTemplates),
				condition, 
				orderByColumns, 
				(string)null, 
                false
                );
		}
		
		public static string BuildSelectStatement(
			SqlCondition condition, 
			OrderByColumn orderByColumns, 
			string name)
		{
			// A single order column is wrapped into a one-element array, and a null one is passed
			// on as null so no ordering is applied.
			return BuildSelectStatement(
				typeof(VerwaltungVonTemplates),
				condition, 
				orderByColumns == null 
				? null
				: new OrderByColumn[] { orderByColumns }
				, 
				name, 
                false
                );
		}
		
		public static string BuildSelectStatement(
			SqlCondition condition, 
			IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(
				typeof(VerwaltungVonTemplates),
				condition, 
				orderByColumns, 
				(string)null, 
                false
                );
		}
		
		public static string BuildSelectStatement(
			SqlCondition condition, 
			IList<OrderByColumn> orderByColumns, 
			string tableNameInSql)
		{
			return BuildSelectStatement(
				typeof(VerwaltungVonTemplates),
				condition, 
				orderByColumns, 
				tableNameInSql, 
                false
                );
		}

		#endregion
	}
}
