using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml;
using System.Data.SqlClient;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Actions;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Language reference in table 'LanguageReference'
    /// </summary>
    public abstract class LanguageReferenceBase: de.ixvivia.Charis.Objects.Abstract.Object
    {
        public override string DbTableName => TableName;

        /// <summary>
        /// The count is always 1, since CompositionPropertyNames is empty.
        /// </summary>
        public int GetCompositionObjectsCount() => 1; // Own

        #region Initialization
        /// <summary>
        /// Create a deep copy of the other object. Redefine this method and provide mappings for all attributes if needed.
        /// </summary>
        /// <param name="source">Copy from this objected</param>
        public virtual void DeepCopyFrom(LanguageReference source, ProgressObserver progressObserver = null)
        {
            // source may be null. The reference is then cleared, but the null is still passed to
            // base.DeepCopyFrom.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode is turned on only after the base copy has run, so it covers the reference
            // assignments and nothing before them. The finally block turns it off again even if an
            // assignment throws.
            StartQuietMode();
            try
            {
                // Only Language is copied here; LanguageConfiguration is left as it was.
                Language = source?.Language;
            }
            finally
            {
                StopQuietMode();
            }
        }
        #endregion

        #region General information
        public override void DeepLoad()
        {
            var startedOn = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Reading each property forces it to load. The discard keeps the value from being
                // used. These reads run inside quiet mode.
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = LanguageConfiguration;
                _ = Language;
            }
            finally
            {
                StopQuietMode();
                // This runs in the finally block, so the duration is logged even when loading
                // throws.
                Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), startedOn, ToString());
            }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Initialize all references, includes and value objects
        /// </summary>
        protected LanguageReferenceBase() : base()
        {
            v_LanguageConfiguration = new ReferenceByIdValue<LanguageConfiguration>(this, "LanguageConfiguration");
            v_Language = new ReferenceByIdValue<Language>(this, "Language");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reference to an object of type LanguageConfiguration
        /// </summary>
        public LanguageConfiguration LanguageConfiguration
        {
            get => v_LanguageConfiguration._Value;
            // Assigning only when the value differs keeps a same-value write from reaching the
            // value object.
            set { if (!Equals(v_LanguageConfiguration._Value, value)) v_LanguageConfiguration._Value = value; }
        }
        /// <summary>
        /// Read or change the reference to an object of type LanguageConfiguration by Value object
        /// </summary>
        public ReferenceByIdValue<LanguageConfiguration> v_LanguageConfiguration { get; }
        /// <summary>
        /// Reference to an object of type Language
        /// </summary>
        public Language Language
        {
            get => v_Language._Value;
            set { if (!Equals(v_Language._Value, value)) v_Language._Value = value; }
        }
        /// <summary>
        /// Read or change the reference to an object of type Language by Value object
        /// </summary>
        public ReferenceByIdValue<Language> v_Language { get; }
        public override void OnAmended()
        {
            base.OnAmended();
            // A change to this record is passed on to its LanguageConfiguration; nothing is passed
            // on to Language.
            LanguageConfiguration?.OnAmended();
        }
        public override bool IsAmended()
        {
            // The record counts as changed when the base or either reference reports a change.
            if (base.IsAmended()) return true;
            if (v_LanguageConfiguration.IsAmended()) return true;
            if (v_Language.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_LanguageConfiguration.Reinit();
            v_Language.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }
        #endregion
        #region Methods
        #region Persistence and read/write
        protected override void WriteSingleValueCompositions() => base.WriteSingleValueCompositions();

        protected override void DeleteCompositions() => base.DeleteCompositions();

        #region Dynamic values
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Only the LanguageConfiguration target is refreshed, and only when one is set.
            LanguageConfiguration?.Refresh();
        }
        #endregion
        #region update from database
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Update attribute LanguageConfiguration using update helper to respect amended values
            if (value.ContainsKey("LanguageConfiguration")) this.v_LanguageConfiguration.AssignValueQuietly(value["LanguageConfiguration"], "LanguageConfiguration");
            // Update attribute Language using update helper to respect amended values
            if (value.ContainsKey("Language")) this.v_Language.AssignValueQuietly(value["Language"], "Language");
        }
        #endregion
        #region update to database
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // LanguageConfiguration
            AddUpdateAssignment(assignments, "LanguageConfiguration");
            // Language
            AddUpdateAssignment(assignments, "Language");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // LanguageConfiguration
            AddDbParameter(parameters, "LanguageConfiguration", v_LanguageConfiguration.Id);
            // Language
            AddDbParameter(parameters, "Language", v_Language.Id);
        }
        #endregion
        #region upload/import from other systems
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Elements are applied in document order, and names without a case here are
                // ignored. A name that appears twice is applied twice, so the last one wins.
                foreach (XmlNode child in node.ChildNodes)
                {
                    var value = child.InnerText;
                    // Reference elements carry the target's Loid as an attribute. The inner text
                    // is read as well, but only the Language case uses it.
                    var loid = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            // Setting Loid writes the record straight away, partway through the
                            // loop. Child elements that come after Loid in the XML are applied
                            // after this write, so they are not part of it. An empty Loid element
                            // stores null, and text that is not a GUID throws.
                            Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                            UpdateObjectInDatabase();
                            break;
                        case "LanguageConfiguration":
                            // A LanguageConfiguration is only matched by the element's Loid
                            // attribute, not by its text. A missing or empty attribute clears the
                            // reference. A Loid that is not a valid GUID throws a FormatException.
                            LanguageConfiguration = string.IsNullOrEmpty(loid) ? null : Abstract.Object.ObjectByValue<LanguageConfiguration>("Loid", new Guid(loid));
                            break;
                        case "Language":
                            // A Language element is matched first by its Loid attribute and then
                            // by its inner text as Name. The Name lookup is only reached when a
                            // Loid attribute is present but no object has that Loid. If the
                            // attribute is missing or empty, the reference is cleared, even when
                            // the element has text.
                            Language = string.IsNullOrEmpty(loid) ? null : Abstract.Object.ObjectByValue<Language>("Loid", new Guid(loid)) ?? Abstract.Object.ObjectByValue<Language>("Name", value);
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }
        #endregion
        #region download/export for external systems

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("LanguageConfiguration", LanguageConfiguration);
            writer.WriteElement("Language", Language);
        }
        #endregion

        #region import and export
        public DataObjects.LanguageReference ToLightWeightDataObject() => new DataObjects.LanguageReference
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            // Composition properties
            SortKey = SortKey,
            // Own properties
            LanguageConfiguration = LanguageConfiguration?.Loid,
            Language = Language?.Loid
        };
        /// <summary>
        /// Same content as ToLightWeightDataObject. References are exported by Loid, so null is
        /// written when a target is unset or has no Loid.
        /// </summary>
        public DataObjects.LanguageReference ToDataObject() => new DataObjects.LanguageReference
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            // Composition properties
            SortKey = SortKey,
            // Own properties
            LanguageConfiguration = LanguageConfiguration?.Loid,
            Language = Language?.Loid
        };
        /// <summary>
        /// Id and SortKey are not taken from the data object. References are looked up by Loid, so
        /// a Loid with no match leaves the reference with whatever ObjectByLoid returns for it.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.LanguageReference from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            // Own properties
            LanguageConfiguration = Abstract.Object.ObjectByLoid<LanguageConfiguration>(from.LanguageConfiguration);
            Language = Abstract.Object.ObjectByLoid<Language>(from.Language);
        }
        #endregion
        #endregion
        #region Properties
        public override string EntityName => "language reference";
        #endregion
        #endregion

        #region Static Methods
        /// <summary>
        /// Returns a list of all columns names with prefix 'prefix' in DB table notation to use in select 
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        /// <summary>
        /// Create a new object
        /// </summary>
        public static LanguageReference NewObject() => NewObject<LanguageReference>();
        /// <summary>
        /// Returns a map from object names to database id for all known objects
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            // With no inverse attribute, every record is listed. Otherwise only records whose
            // inverseAttributeName column equals the target's Id are listed, and a target that is
            // not an Abstract.Object or has no Id gives a null targetId.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<LanguageReference>() : ObjectsByValue<LanguageReference>(inverseAttributeName, targetId))
                .Where(x => x.Id.HasValue) // ignore new, not yet persisted objects
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", // add Id for identification
                              x => x.Id.GetValueOrDefault()); // The GetValueOrDefault is only to avoid a cast warning, the Where already made sure the value isn't null
        }
        /// <summary>
        /// Returns all objects. The action to be used is the custom action db.LanguageReference.<customAction>.  
        /// </summary>
        public static IList<LanguageReference> AllObjects(DatabaseSettings settings = null) => AllObjects<LanguageReference>(settings);
        /// <summary>
        /// Returns all objects using additional conditions, joins and known up to dates for high performance.
        /// The action to be used is the custom action db.LanguageReference.<customAction>.
        /// </summary>
        public static IList<LanguageReference> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows. Ordering by UpdatedOn and then Id gives a stable sequence,
            // so the last row's UpdatedOn and Id can be passed back as knownUpTo and knownUpToId
            // to page forward. additionalJoins and additionalConditions are pasted into the text
            // unchanged. A condition must therefore start with its own "and", which "1=1" allows,
            // and may refer to the table through the alias "x".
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
            return ObjectsUsingSql<LanguageReference>(sql);
        }
        /// <summary>
        /// Returns the first LanguageReference found by id.
        /// You can adapt the logic by adding a custom action db.LanguageReference.OnObjectById;
        /// </summary>
        public static LanguageReference ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<LanguageReference>(id,  settings);
        /// <summary>
        /// Returns the first LanguageReference found by Loid.
        /// You can adapt the logic by adding a custom action db.LanguageReference.OnObjectById;
        /// </summary>
        public static LanguageReference ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<LanguageReference>(loid, settings);
        /// <summary>
        /// Create an empty, not yet persisted object.
        /// You can adapt the logic by adding a custom action db.LanguageReference.OwnObject;
        /// </summary>
        public static LanguageReference OwnObject() => OwnObject<LanguageReference>();
        /// <summary>
        /// Returns all LanguageReference matching a value. Default columns are Loid and Name
        /// The action to be used is the custom action db.LanguageReference.OnObjectsByValue;
        /// </summary>
        public static IList<LanguageReference> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<LanguageReference>(columnName, value);
        /// <summary>
        /// Returns all LanguageReference matching a value. Default columns are Loid and Name
        /// The action to be used is the custom action db.LanguageReference.OnObjectsByValue;
        /// </summary>
        public static IList<LanguageReference> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<LanguageReference>(columnName, value);
        /// <summary>
        /// Returns all LanguageReference matching a value. Default columns are Loid and Name
        /// The action to be used is the custom action db.LanguageReference.OnObjectsByValue;
        /// </summary>
        public static IList<LanguageReference> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<LanguageReference>(columnName, value);
        /// <summary>
        /// Returns all LanguageReference matching a value. Default columns are Loid and Name
        /// The action to be used is the custom action db.LanguageReference.OnObjectsByValue;
        /// </summary>
        public static IList<LanguageReference> ObjectsByValue(string columnName, int? value) => ObjectsByValue<LanguageReference>(columnName, value);
        /// <summary>
        /// Returns all LanguageReference matching a value. Default columns are Loid and Name
        /// The action to be used is the custom action db.LanguageReference.OnObjectsByValue;
        /// </summary>
        public static IList<LanguageReference> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<LanguageReference>(columnName, value);
        /// <summary>
        /// Returns all LanguageReference matching a value. Default columns are Loid and Name
        /// The action to be used is the custom action db.LanguageReference.OnObjectsByValue;
        /// </summary>
        public static IList<LanguageReference> ObjectsByValue(string columnName, string value) => ObjectsByValue<LanguageReference>(columnName, value);
        /// <summary>
        /// Return a list of objects using SQL to query the database.
        /// SQL must be an sql statement which returns the columns in the same order as defined in LanguageReference.AllColumnNames or LanguageReference.ColumnNames
        /// The action to be used is the custom action db.LanguageReference.OnObjectsUsingSql.
        /// </summary>
        public static IList<LanguageReference> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<LanguageReference>(sql, settings);

        /// <summary>
        /// Returns an SQL statement to get an object like a column with the name 'columnName'.
        /// The SQL statement uses an SQL like condition when comparing the value of the property named columnName.
        /// </summary>
        /// <param name="columnName">columnName has to be a known attribute of the object of type LanguageReference</param>
        /// <param name="value">value to compare. The object type of this value has to match the object type of the attribute to avoid SQL exceptions</param>
        /// <returns>An SQL statement to get an object</returns>
        public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(LanguageReference), new LikeCondition(columnName, value as string), false);

        /// <summary>
        /// Returns an SQL statement to get an object with property attribute named columnName = value.
        /// </summary>
        /// <param name="columnName">columnName has to be a known attribute of the generating object</param>
        /// <param name="value">value to compare. The object type of this value has to match the object type of the attribute to avoid SQL exceptions</param>
        /// <returns>An SQL statement to get an object</returns>
        public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(LanguageReference), new EqualCondition(new EqualColumn(columnName), value), false);
        /// <summary>
        /// Returns an SQL statement to get an set of objects fulfilling the condition
        /// </summary>
        /// <param name="condition">condition to used to select the objects</param>
        /// <returns>An SQL statement to get an object</returns>
        public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(LanguageReference), condition, null, false);
        /// <summary>
        /// Returns an SQL statement to get an object with a certain column value as defined by condition
        /// </summary>
        /// <param name="condition">condition to used to select the object</param>
        /// <param name="orderByColumns">orderByColumns to be used</param>
        /// <returns>An SQL statement to get an object</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, null, false);
        /// <summary>
        /// Returns an SQL statement to get an object with a certain column value as defined by condition using a given table or alias name 'name' for the table
        /// </summary>
        /// <param name="condition">condition to used to select the object</param>
        /// <param name="orderByColumns">orderByColumns to be used</param>
        /// <param name="name">Name of the table in the SQL statements</param>
        /// <returns>An SQL statement to get an object</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns == null ? null : new [] {orderByColumns}, name, false);
        /// <summary>
        /// Returns an SQL statement to get an object with a certain column value as defined by condition using a given table or alias name 'name' for the table
        /// </summary>
        /// <param name="condition">condition to used to select the object</param>
        /// <param name="orderByColumns">orderByColumns to be used</param>
        /// <returns>An SQL statement to get an object</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, null, false);
        /// <summary>
        /// Returns an SQL statement to get an object with a certain column value as defined by condition using a given table or alias name 'name' for the table
        /// </summary>
        /// <param name="condition">condition to used to select the object</param>
        /// <param name="orderByColumns">orderByColumns to be used</param>
        /// <param name="name">Name of the table in the SQL statements</param>
        /// <returns>An SQL statement to get an object</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, tableNameInSql, false);
        #endregion

        #region Static Members
        public static readonly string TableName = "LanguageReference";
        /// <summary>
        /// The column order must match the column order that ObjectsUsingSql expects from a query.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language" };
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language" };
        public static readonly string[] CompositionPropertyNames = new string[]{};
        /// <summary>
        /// The empty name means no attribute is declared as the identifying one.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";
        #endregion
    }
}
