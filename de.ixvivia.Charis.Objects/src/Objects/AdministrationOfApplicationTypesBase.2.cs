/*
 * Persists and edits an administration record whose only stored reference is an owning User, and
 * exposes every ApplicationType in the database as a lazily loaded list that UI row operations act
 * on. The Owner travels through one value holder: database rows fill it quietly, update statements
 * write its Id, XML and data objects carry it as a Loid, and amendment checks consult it. The type
 * list is cached after first access and dropped by RefreshDynamicValues, so later reads query
 * again. Static helpers build SQL from TableName and ColumnNames and delegate loading to the
 * generic Object methods.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Xml;
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Configuration;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Interfaces.Events;
using de.ixvivia.Charis.Objects.Events;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Query;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Util.CloneFilter;
using de.ixvivia.Charis.Objects.Util;
using de.ixvivia.Charis.Objects.Util.ExtensionMethods;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Values;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Abstract base for the persistent type; everything below adds the Owner column and the
    /// ApplicationTypes list on top of the common Id, Loid, CreatedOn, UpdatedOn and SortKey
    /// handling of Object.
    /// </summary>
    public abstract class AdministrationOfApplicationTypesBase : Object
    {
        #region Attributes and their access methods
        #region composition attributes

        /// <summary>
        /// Cache for the ApplicationTypes property; null means not loaded yet, and
        /// RefreshDynamicValues resets it to null.
        /// </summary>
        protected IList<ApplicationType> applicationTypes;
        /// <summary>
        /// Loads every ApplicationType for this object's DbSettings on first read, not only ones
        /// tied to this record, and reuses that list until the cache is cleared.
        /// </summary>
        public IList<ApplicationType> ApplicationTypes { get { return applicationTypes ?? (applicationTypes = ApplicationTypeBase.AllObjects(DbSettings)); } }
        #endregion
        #region attribute fields for composite values

        public User Owner
        {
            get { return v_Owner._Value; }
            // Assigns only when the new User differs by object.Equals, so setting the same owner
            // again leaves the value holder untouched.
            set { if ( !object.Equals(v_Owner._Value, value) ) v_Owner._Value = value; }
        }
        #endregion

        #region helper attribute
        /// <summary>
        /// Holds the Owner reference and is what amendment checks, reinit, persistence and update
        /// parameters read, rather than the Owner property.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }
        #endregion
        #endregion

        protected AdministrationOfApplicationTypesBase()
        {
            // The holder must exist before any Owner access, so it is created in the constructor
            // under the attribute name "Owner" that persistence and XML code use as a key.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
        }

        public override string DbTableName
        {
            get { return TableName; }
        }

        #region composition object management

        /// <summary>
        /// Factory used when a row is added to a named composition; only "ApplicationTypes" yields
        /// a new ApplicationType, any other name gets null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "ApplicationTypes": return NewObject<ApplicationType>();
                default: return null;
            }
        }

        #region Application operations
        /// <summary>
        /// The UI actions below forward to the administration grid named "ApplicationTypes"; their
        /// string result is a message for the user, and null means nothing to show.
        /// </summary>
        public virtual string OpenApplicationTypeFromApplicationTypes( IObjectAdministration admin )
        {
            admin.ActivateSelectedRow( "ApplicationTypes" );
            return null;
        }

        public virtual string CreateApplicationTypeInApplicationTypes( IObjectAdministration admin)
        {
            admin.AddRow( "ApplicationTypes", true );
            return null;
        }

        public virtual string DeleteApplicationTypeFromApplicationTypes( IObjectAdministration admin )
        {
            admin.DeleteSelectedRow( "ApplicationTypes" );
            // The row is removed from the grid, and the returned text tells the user that model
            // data in target databases is removed through data migration tasks.
            return "Please use data migration tasks in order to delete model data in target databases.";
        }

        public virtual string MoveUpApplicationTypeFromApplicationTypes( IObjectAdministration admin )
        {
            admin.MoveUpSelectedRow( "ApplicationTypes" );
            return null;
        }

        public virtual string MoveDownApplicationTypeFromApplicationTypes( IObjectAdministration admin )
        {
            admin.MoveDownSelectedRow( "ApplicationTypes" );
            return null;
        }
        #endregion
        #endregion

        #region aggregations

        public int GetCompositionObjectsCount()
        {
            var result = 1;
            
            return result;
        }
        #endregion

        #region Creation method

        public virtual void DeepCopyFrom(AdministrationOfApplicationTypes source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            // Base fields are copied first, then Owner is set inside quiet mode, which is ended in
            // finally even if the assignment throws; a null source leaves Owner null.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
            } finally
            {
                StopQuietMode();
            }
        }
        
        #endregion
        #region Management methods

        public override void DeepLoad()
        {
            // Start time is taken before base.DeepLoad so the logged duration covers the base load
            // as well.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each property is read and discarded to force its value to load while quiet mode
                // is on.
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = Owner;
            }
            finally
            {
                // Runs in finally, so quiet mode ends and the duration is logged even when loading
                // throws.
                StopQuietMode();
                MethodBase method = MethodBase.GetCurrentMethod();
                if (method != null) Log.LogDuration(method, start, ToString());
            }
        }

        public override string EntityName => "administration of application types";
        
        #endregion

        #region Object management methods

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // The object counts as amended when the base fields or the Owner holder report a
            // change.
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
            // Clearing the cache makes the next ApplicationTypes read query the database again.
            this.applicationTypes = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Owner is assigned quietly and only when the row dictionary has an "Owner" key, so
            // partial rows leave the current owner as it is.
            if ( value.ContainsKey("Owner") ) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Adds the Owner column to the update statement; it must stay paired with the "Owner"
            // parameter added in AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The stored value is the referenced User's Id from the holder, not the User object.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }
        #endregion

        #region XML import and export

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Child elements are matched by name; names not listed in the switch are skipped
                // here.
                foreach (XmlNode child in node.ChildNodes)
                {
                    var text = child.InnerText;
                    var loidText = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            // Empty text clears the Loid; otherwise the text must be a valid Guid
                            // or the constructor throws, and the new Loid is written to the
                            // database at once.
                            Loid = string.IsNullOrEmpty(text) ? (Guid?)null : new Guid(text);
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            // The owner is looked up by the element's Loid attribute first and by
                            // Fullname using the element text if that finds nothing; with no Loid
                            // attribute or an empty one, Owner becomes null even if text is
                            // present.
                            Owner = !string.IsNullOrEmpty(loidText)
                                ? ObjectByValue<User>("Loid", (Guid?)Guid.Parse(loidText)) ?? ObjectByValue<User>("Fullname", text)
                                : null;
                            break;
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
            XmlWriterExtension.WriteElement(writer, "Owner", (Object)Owner);
            // Reading ApplicationTypes here triggers the lazy load, so the export holds every
            // ApplicationType in the database.
            XmlWriterExtension.WriteElement(writer, "ApplicationTypes", ApplicationTypes?.Select(x => (Object)x).ToArray());
        }
        #endregion

        #region data objects

        /// <summary>
        /// Flat copy of the stored columns with Owner reduced to its Loid, without loading the
        /// ApplicationTypes list.
        /// </summary>
        public DataObjects.AdministrationOfApplicationTypes ToLightWeightDataObject()
        {
            return new DataObjects.AdministrationOfApplicationTypes
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid
            };
        }

        public DataObjects.AdministrationOfApplicationTypes ToDataObject()
        {
            var result = new DataObjects.AdministrationOfApplicationTypes
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            result.Owner = Owner?.Loid;
            // Loads the list if needed and keeps only Loids of types that have one; a type without
            // a Loid is left out.
            result.ApplicationTypes = ApplicationTypes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            return result;
        }

        public void UpdateFromDataObject(DataObjects.AdministrationOfApplicationTypes from)
        {
            // Id and SortKey are not taken from the data object; Owner is resolved by its Loid
            // into a User.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Owner = ObjectByLoid<User>(from.Owner);
        }
        #endregion

        #region object creation

        public static string GetColumnNamesAsString(string prefix)
        {
            // Qualifies each column with the prefix, for example prefix "x" gives x.[Id], x.[Loid]
            // up to x.[Owner], joined by commas.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static AdministrationOfApplicationTypes NewObject()
        {
            return NewObject<AdministrationOfApplicationTypes>();
        }
        #endregion

        #region Collecting objects for UI

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // The inverse filter matches on the target's Id; a target that is not an Object gives
            // a null Id.
            var idValue = (inverseAttributeTarget as Object)?.Id;
            var objects = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<AdministrationOfApplicationTypes>() : ObjectsByValue<AdministrationOfApplicationTypes>(inverseAttributeName, idValue);
            // Objects without an Id are skipped; each key is the object's text plus its technical
            // Id, and two objects producing the same key make ToDictionary throw.
            return objects.Where(x => x.Id.HasValue).ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
        }
        #endregion
			
        #region Data access methods

        public static readonly string TableName = "AdministrationOfApplicationTypes";
        /// <summary>
        /// Order of columns used by GetColumnNamesAsString for select lists.
        /// </summary>
        public static readonly string[] ColumnNames = new [] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] AllColumnNames = new [] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] CompositionPropertyNames = new string[0];
        public static readonly string IdentifyingAttributeName = "";


        public static IList<AdministrationOfApplicationTypes> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<AdministrationOfApplicationTypes>(settings);
        }

        public static IList<AdministrationOfApplicationTypes> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows ordered by UpdatedOn then Id; additionalJoins and
            // additionalConditions are inserted into the SQL as given, and since the where clause
            // starts with 1=1, each condition needs its own leading and.
            var sql =
@$"select top 10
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

            return ObjectsUsingSql<AdministrationOfApplicationTypes>(sql);
        }

        public static AdministrationOfApplicationTypes ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<AdministrationOfApplicationTypes>(id, settings);
        }

        public static AdministrationOfApplicationTypes ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<AdministrationOfApplicationTypes>(loid, settings);
        }

        public static AdministrationOfApplicationTypes OwnObject()
        {
            return OwnObject<AdministrationOfApplicationTypes>();
        }

        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }

        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }

        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }

        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }

        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }

        public static IList<AdministrationOfApplicationTypes> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<AdministrationOfApplicationTypes>(columnName, value);
        }

        public static IList<AdministrationOfApplicationTypes> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<AdministrationOfApplicationTypes>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // Non-string values become a null pattern, because the value is cast with as string.
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds an equality condition on one column with the given value.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// The overloads below pass their arguments down with null for the missing ordering or name
        /// and always select from this type's table.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition, orderByColumns, (string)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array; null order stays null.
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition, orderByColumns == null ? null : new [] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition, orderByColumns, (string)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(AdministrationOfApplicationTypes), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
