/*
 * The abstract base of a persistent entity stored in table "AdministrationOfLanguages", whose only
 * own stored field is the Owner reference to a User. It plugs into the persistence,
 * change-tracking, XML and data-object hooks of the Object base class, and its overrides call the
 * base implementation first. Languages is not a column: it is loaded lazily from every Language in
 * the DbSettings database and is dropped again by RefreshDynamicValues. The UI handlers pass row
 * actions on the "Languages" grid to an IObjectAdministration. The static helpers call the base
 * class's generic finders and SQL builders with AdministrationOfLanguages as the type.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.Data.Common;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class AdministrationOfLanguagesBase : Object
    {
        #region --- attribute descriptors
        
        public static readonly string TableName = "AdministrationOfLanguages";
        /// <summary>
        /// GetColumnNamesAsString builds the select list from this array, so each entry must be a
        /// real column of TableName.
        /// </summary>
        public static readonly string[] ColumnNames =
            new string[] {
                "Id",
                "Loid",
                "CreatedOn",
                "UpdatedOn",
                "SortKey",
                
                "Owner"
            };

        public static readonly string[] AllColumnNames = 
            new string[] {
                "Id",
                "Loid",
                "CreatedOn",
                "UpdatedOn",
                "SortKey",
                
                "Owner"
            };
        
        #endregion
        #region --- composition attribute descriptors
        
        /// <summary>
        /// This list is empty, so the type has no composition children to copy, write or delete.
        /// </summary>
        public static readonly string[] CompositionPropertyNames =
            new string[] {
                
            };

        #endregion

        public static readonly string IdentifyingAttributeName = "";


		public override string DbTableName => TableName;

        #region attribute accessors

		/// <summary>
		/// The setter assigns only when Equals reports a change, so setting the same User again
		/// leaves v_Owner untouched.
		/// </summary>
		public de.ixvivia.Charis.Objects.Objects.User Owner { get => v_Owner._Value;  set { if (!Equals(v_Owner._Value, value)) v_Owner._Value = value; } }


        /// <summary>
        /// This holds the Owner reference, and its Id is the value sent to the database. It is
        /// created in the constructor, so it is never null afterwards.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }


        #endregion
        #region collection accessors


        protected IList<Language> languages;
		/// <summary>
		/// The result is cached in the languages field. It holds every Language in the database,
		/// not only those linked to this object, and it is fetched again after RefreshDynamicValues
		/// sets the field back to null.
		/// </summary>
		public IList<Language> Languages  { get { return this.languages ?? (this.languages = LanguageBase.AllObjects(DbSettings)); }}






        #endregion
		#region --- AddXYZ() ---



        /// <summary>
        /// Only "Languages" produces a new object, an unsaved Language; any other attribute name
        /// yields null.
        /// </summary>
        public override Object AddObjectFor(string attributeName){
            switch(attributeName){
                case "Languages":
                    return NewObject<Language>();
                default:
                    return null;
            }
        }			
		#endregion
        #region --- UI

        public virtual string OpenLanguageFromLanguages(IObjectAdministration admin){
            admin.ActivateSelectedRow("Languages");
			return null;
        }
        public virtual string CreateLanguageInLanguages(IObjectAdministration admin){
            admin.AddRow("Languages", true);
			return null;
        }
        public virtual string DeleteLanguageFromLanguages(IObjectAdministration admin){
            admin.DeleteSelectedRow("Languages");
            // Unlike the other handlers, this one returns a message for the caller to show after
            // the row is deleted.
            return "Please use data migration tasks in order to delete model data in target databases.";
        }
        public virtual string MoveUpLanguageFromLanguages(IObjectAdministration admin){
            admin.MoveUpSelectedRow("Languages");
			return null;
        }
        public virtual string MoveDownLanguageFromLanguages(IObjectAdministration admin){
            admin.MoveDownSelectedRow("Languages");
			return null;
        }
        #endregion

        #region utilities

        /// <summary>
        /// Major number + this number is exactly the number of 
        /// sheets in the Excel Export.
        /// </summary>
        public int GetCompositionObjectsCount() {
            // CompositionPropertyNames is empty, so nothing is added to the starting value and the
            // result is always 1.
            var sum = 1;
            return sum;
        }

		///<summary>
		///If we do a deep copy of an object, we do not intend to copy
		///references of any kind willy-nilly, but only those listed below,
		///which are part of our composition tree.
		///</summary>
        public virtual void DeepCopyFrom(AdministrationOfLanguages source, ProgressObserver progressObserver = null) {
            // A null source sends a null message to the observer.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode is stopped in the finally block, so it ends even if the assignment
            // throws. Owner is copied as the same User reference, not as a deep copy, and a null
            // source sets it to null.
            StartQuietMode();
            try {
                this.Owner = source?.Owner;
            } finally {
                StopQuietMode();
            }
        }

        public override void DeepLoad() {
		  MethodBase mi = null;
		  // The start time is taken before base.DeepLoad, so the logged duration includes the base
		  // load. It is logged in the finally block, so it is also logged when loading throws.
		  var started = DateTime.Now;
          base.DeepLoad();
            StartQuietMode();
            try {
                if (Id == null) { }
                if (Loid == null) { }
                if (CreatedOn == null) { }
                if (UpdatedOn == null) { }
                if (SortKey == null) { }
                if (this.Owner == null) { }
            } finally {
                StopQuietMode();
				mi = MethodBase.GetCurrentMethod();
				if (mi != null) {
				Log.LogDuration(mi, started, ToString());
				}
            }
        }
        #endregion
		

		#region --- Initialization
		
		///<summary>
		///Constructor.
		///</summary>
		protected AdministrationOfLanguagesBase()
		{
            // The name "Owner" must match the column and the key used in
            // UpdateObjectFromPersistentValues.
            this.v_Owner = new ReferenceByIdValue<User>(this, "Owner");
		}
		#endregion
		
		#region --- members and methods ---
		#region --- control state
        #region --- amended

		public override void OnAmended() {
			base.OnAmended();
		}

        public override bool IsAmended()
        {
            // The object counts as changed if the base values or the Owner reference changed.
            if (base.IsAmended()) return true;
            if (this.v_Owner.IsAmended()) return true;
            return false;
        }

		public override void ReinitValues()
		{
			base.ReinitValues();
            this.v_Owner.Reinit();
		}
        #endregion
        #region --- mute

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }
        #endregion
        #endregion
        #region --- persistence

        protected override void WriteSingleValueCompositions() {
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions() {
			base.DeleteCompositions();
		}
		
		protected override void RefreshDynamicValues() {
			base.RefreshDynamicValues();
            // Clearing the cache makes the next read of Languages query the database again.
            this.languages = null;
		}
		#endregion
        #region --- DB

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            // The key is checked first, so a row without "Owner" leaves the current reference as
            // it is. The value is assigned quietly, which keeps a value loaded from the database
            // apart from an edit.
            if (value.ContainsKey("Owner")) this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            // This assignment and the parameter added in AddUpdateCommandParameters both use the
            // name "Owner", so the two must stay in step.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            // The parameter carries the referenced User's id, taken from v_Owner, not the User
            // object itself.
            AddDbParameter(parameters, "Owner", this.v_Owner.Id);
        }
        #endregion

        #region --- XML

        public override void UpdateFromXml(XmlNode node)
        {
			base.UpdateFromXml(node);
            
			StartQuietMode();
            try
            {
                // Each child element is matched by name. Names not listed below are ignored, and
                // "Languages" is skipped on purpose.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var value = childNode.InnerText;
                    var loid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name) {
                        
                    case "Loid":
                        // An empty text sets Loid to null, and text that is not a valid Guid makes
                        // the constructor throw. The new Loid is written to the database at once,
                        // while the loop is still running.
                        Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
                        UpdateObjectInDatabase();
                        break;
                        
                        case "Owner":
                            // With no Loid attribute, Owner is set to null. Otherwise the User is
                            // first looked up by Loid; if none is found, it is looked up by
                            // Fullname using the element text, and if that also fails the result
                            // is null.
                            Owner = string.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", (Guid?)Guid.Parse(loid)) ?? ObjectByValue<User>("Fullname", value);
                            break;
                        case "Languages":
                            break;
					}
                }
            }
            finally
            {
				StopQuietMode();
            }
        }

		///<summary>
		///Does *not* write the value of the <code>SortKey</code> attribute.
		///
		///It happens that the sort key is needed by other peers due to
		///dependencies between object instances.
		///
		///In this case it is the other responsibility of the client
		///to set it (the sort key) correctly.
		///</summary>
		public override void WriteXml(XmlWriter writer){
			base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            // A null Languages list passes null, and the items are cast to Object so the array
            // overload of WriteElement is used.
            writer.WriteElement("Languages", Languages?.Select(x => (Object)x).ToArray());
		}       
        #endregion
        #region --- DataObject

        /// <summary>
        /// This version leaves out Languages; ToDataObject below adds it.
        /// </summary>
        public DataObjects.AdministrationOfLanguages ToLightWeightDataObject()
		{
			return new DataObjects.AdministrationOfLanguages
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				Owner = this.Owner?.Loid,
			};
		}
        public DataObjects.AdministrationOfLanguages ToDataObject() {
			var result = new DataObjects.AdministrationOfLanguages
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				Owner = this.Owner?.Loid,
			};
            // Languages without a Loid are skipped. For example, three languages with one not yet
            // saved give a list of two Guids.
            result.Languages = this.Languages?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			return result;
		}

		/// <summary>
		/// Id and SortKey are not copied. Owner is resolved by its Loid, so an unknown Loid yields
		/// whatever ObjectByLoid returns for it.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.AdministrationOfLanguages from) {
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Owner = ObjectByLoid<User>(from.Owner);
		}
		#endregion
		#endregion


        public override string EntityName => "administration of languages";


        #region --- formerly generated global convenience methods ---
        public static string GetColumnNamesAsString(string prefix) {
			// With prefix "x", each column becomes x.[Id], x.[Loid] and so on, joined with commas.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

        public static AdministrationOfLanguages NewObject() {
            return NewObject<AdministrationOfLanguages>();
        }

        public static IDictionary<string, int> KeyIdMap(
            string inverseAttributeName = null,
            object inverseAttributeTarget = null) {
            // A target that is not an Object gives a null id, which is then used as the filter
            // value.
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // With no attribute name, all objects are used. Objects without an Id are dropped, and
            // each key is the object's text plus its technical id. ToDictionary throws if two keys
            // are the same.
            return (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<AdministrationOfLanguages>()
                    : ObjectsByValue<AdministrationOfLanguages>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
		
		/// <summary>
        /// Get all persistent objects which exist in the db.
        /// </summary>
		public static IList<AdministrationOfLanguages> AllObjects(DatabaseSettings settings = null) {
            return AllObjects<AdministrationOfLanguages>(settings);
        }

        public static IList<AdministrationOfLanguages> AllObjects(
			string additionalJoins,
			string additionalConditions,
			DateTime? knownUpTo,
			int? knownUpToId) {
            // At most 10 rows are returned, oldest UpdatedOn first with Id as the tie-breaker.
            // Because of "1=1", additionalConditions must start with a connector such as "and".
            // additionalJoins and additionalConditions are placed into the SQL as raw text.
            var sql = $@"select top 10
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
            return ObjectsUsingSql<AdministrationOfLanguages>(sql);
        }

        public static AdministrationOfLanguages ObjectById(
            int? id,
            DatabaseSettings settings = null) {
            return ObjectById<AdministrationOfLanguages>(id, settings);
        }

        public static AdministrationOfLanguages ObjectByLoid(
            Guid? loid,
            DatabaseSettings settings = null) {
            return ObjectByLoid<AdministrationOfLanguages>(loid, settings);
        }
        
        public static AdministrationOfLanguages OwnObject() {
            return OwnObject<AdministrationOfLanguages>();
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, bool? value) {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }
        
        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, decimal? value) {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsUsingSql(
            string sql,
            DatabaseSettings settings = null) {
            return ObjectsUsingSql<AdministrationOfLanguages>(sql, settings);
        }
		
		/// <summary>
		/// A value that is not a string becomes null in the LIKE condition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) {
			return BuildSelectStatement(
				typeof(AdministrationOfLanguages),
				new LikeCondition(columnName, value as string));
		}
		
		public static string BuildSelectStatement(string columnName, object value) {
			return BuildSelectStatement(
				typeof(AdministrationOfLanguages),
				new EqualCondition(new EqualColumn(columnName), value));
		}
		
		public static string BuildSelectStatement(SqlCondition condition) {
			return BuildSelectStatement(
				typeof(AdministrationOfLanguages),
				condition,
				(OrderByColumn)null);
		}

		public static string BuildSelectStatement(
			SqlCondition condition,
			OrderByColumn orderByColumns) {
			return BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns, (string)null);
		}

		public static string BuildSelectStatement(
			SqlCondition condition,
			OrderByColumn orderByColumns,
			string name) {
			// A single order column is wrapped in a one-element array, and null stays null.
			return BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns == null ? null : new []{orderByColumns}, name);
		}

		public static string BuildSelectStatement(
			SqlCondition condition,
			IList<OrderByColumn> orderByColumns) {
			return BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns, (string)null);
		}

		public static string BuildSelectStatement(
			SqlCondition condition,
			IList<OrderByColumn> orderByColumns,
			string tableNameInSql) {
			return BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns, tableNameInSql);
		}
        #endregion
    }
}
