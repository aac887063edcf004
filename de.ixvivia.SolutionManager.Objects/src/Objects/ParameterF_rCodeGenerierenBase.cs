/*
 * Maps one table row of code-generation parameters (a nullable flag and a target-folder string)
 * onto an object that the shared base class persists, tracks for changes and serializes. The two
 * attribute properties are thin wrappers over value holders created in the constructor; the
 * override methods always call the base first and then add these two columns, for loading from the
 * database, building update statements, XML import and export, deep copying and amendment checks.
 * Static methods wrap the base class's generic queries for this type and build select statements
 * or SQL text from ColumnNames and TableName.
 */
using System;
using System.Xml;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using Drawing = System.Drawing; // shorten namespace for stronger distinction
using System.Reflection;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.SolutionManager.Objects.DataObjects;
using de.ixvivia.SolutionManager.Objects;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    [Serializable()]
    public abstract class ParameterFürCodeGenerierenBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public static readonly string TableName = "ParameterFürCodeGenerieren";

        /// <summary>
        /// ColumnNames feeds GetColumnNamesAsString and so every column list this class writes into
        /// SQL; adding a column means extending this array together with the update, load, XML and
        /// data-object methods below.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "SwiftModellGenerieren", "ZielordnerFürSwiftModell" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "SwiftModellGenerieren", "ZielordnerFürSwiftModell" };
        public static readonly string[] CompositionPropertyNames = { };

        /// <summary>
        /// Empty string: the type declares no identifying attribute.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";

        // Table Name
        public override string DbTableName
        {
            get
            {
                return TableName;
            }
        }

        // Count Compositions
        public int GetCompositionObjectsCount()
        {
            // Composition attribute count
            var result = 1;


            return result;
        }

        // copy values
        public virtual void DeepCopyFrom(ParameterFürCodeGenerieren source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
        {
            // The observer is told about each copied object, receiving the source's ToString text,
            // or null when there is no source.
            if (progressObserver != null)
            {
                progressObserver.IncrementCountAndUpdateMessage(source != null ? source.ToString() : null);
            }


            // The base copy runs before quiet mode is entered, so only the two attribute
            // assignments below are made quietly.
            base.DeepCopyFrom(source); // handles sort-key for no commit
            StartQuietMode();
            try
            {
                // With a null source both attributes become null, because the null-conditional
                // access yields null.
                SwiftModellGenerieren = source?.SwiftModellGenerieren;
                ZielordnerFürSwiftModell = source?.ZielordnerFürSwiftModell;
            }
            finally
            {
                // In the finally block so that quiet mode ends even if an assignment throws.
                StopQuietMode();
            }
        }

        // deep loading
        public override void DeepLoad()
        {
            // Start time captured before the base load so the logged duration covers the whole
            // deep load.
            DateTime loadStart = DateTime.Now;



            base.DeepLoad();


            // load all attributes quietly
            StartQuietMode();
            try
            {
                if (Id.HasValue) { }
                if (Loid.HasValue) { }
                if (CreatedOn.HasValue) { }
                if (UpdatedOn.HasValue) { }
                if (SortKey.HasValue) { }
                if (SwiftModellGenerieren.HasValue) { }
                if (ZielordnerFürSwiftModell != null) { }
            }
            finally
            {
                StopQuietMode();
                // Logging happens in the finally block, so the duration is recorded even when
                // loading fails; the current method is looked up by reflection and logging is
                // skipped if it comes back null.
                var method = MethodBase.GetCurrentMethod();
                if (method != null)
                {
                    Log.LogDuration(method, loadStart, ToString());
                }
            }
        }

        /// <summary>
        /// Each value holder gets this object as owner and its column name; the properties and all
        /// persistence methods below go through these holders.
        /// </summary>
        protected ParameterFürCodeGenerierenBase()
        {
            v_SwiftModellGenerieren = new BooleanValue(this, "SwiftModellGenerieren");
            v_ZielordnerFürSwiftModell = new StringValue(this, "ZielordnerFürSwiftModell");
        }

        // SwiftModellGenerieren
        public bool? SwiftModellGenerieren
        {
            get
            {
                return v_SwiftModellGenerieren._Value;
            }
            set
            {
                v_SwiftModellGenerieren._Value = value;
            }
        }

        /// <summary>
        /// Get-only and set once in the constructor, so the holder instance never changes while the
        /// object lives.
        /// </summary>
        public BooleanValue v_SwiftModellGenerieren { get; }

        // ZielordnerFürSwiftModell
        public string ZielordnerFürSwiftModell
        {
            get
            {
                return v_ZielordnerFürSwiftModell._Value;
            }
            set
            {
                v_ZielordnerFürSwiftModell._Value = value;
            }
        }

        public StringValue v_ZielordnerFürSwiftModell { get; }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // Short-circuits: if the base reports a change, the attribute holders are not checked;
            // otherwise the first amended holder decides.
            if (base.IsAmended())
            {
                return true;
            }

            if (v_SwiftModellGenerieren.IsAmended()) { return true; }
            if (v_ZielordnerFürSwiftModell.IsAmended()) { return true; }
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();

            // Reinit is applied to both holders after the base so that every attribute is covered,
            // not only the inherited ones.
            v_SwiftModellGenerieren.Reinit();
            v_ZielordnerFürSwiftModell.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        // update single value compositions
        protected override void WriteSingleValueCompositions()
        {


            base.WriteSingleValueCompositions();
        }

        // delete compositions
        protected override void DeleteCompositions()
        {


            base.DeleteCompositions();
        }

        //! refresh calculated values
        protected override void RefreshDynamicValues()
        {


            base.RefreshDynamicValues();
        }

        //! update in memory state with database content
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // A key missing from the dictionary leaves the current value untouched; present keys
            // are assigned quietly, so loading from the database does not itself count as a user
            // change.
            if (value.ContainsKey("SwiftModellGenerieren"))
            {
                v_SwiftModellGenerieren.AssignValueQuietly(value["SwiftModellGenerieren"], "SwiftModellGenerieren");
            }
            if (value.ContainsKey("ZielordnerFürSwiftModell"))
            {
                v_ZielordnerFürSwiftModell.AssignValueQuietly(value["ZielordnerFürSwiftModell"], "ZielordnerFürSwiftModell");
            }
        }

        //! add attribute assignments for update statement
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);


            // Uses the same column names as AddUpdateCommandParameters; a new persisted column has
            // to be added in both places, in ColumnNames and in UpdateObjectFromPersistentValues.
            AddUpdateAssignment(assignments, "SwiftModellGenerieren");
            AddUpdateAssignment(assignments, "ZielordnerFürSwiftModell");
        }

        //! add parameters for update statement
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);


            // Parameters carry the current property values, so a null flag or folder is passed on
            // as a null value.
            AddDbParameter(parameters, "SwiftModellGenerieren", SwiftModellGenerieren);
            AddDbParameter(parameters, "ZielordnerFürSwiftModell", ZielordnerFürSwiftModell);
        }

        //! update from xml file
        public override void UpdateFromXml(XmlNode node)
        {
            // Base fields are read first; then each child element is matched by name, and elements
            // with other names are ignored here.
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string value = childNode.InnerText;
                    // Read from the child's "Loid" attribute when it exists, otherwise null; the
                    // attributes handled below do not use it.
                    string referenceGuid = (childNode.Attributes?["Loid"] != null) ? childNode.Attributes["Loid"].Value : null;
                    switch (childNode.Name)
                    {
                        // Loid
                        case "Loid":
                            // An empty Loid element keeps the current Loid; a malformed GUID
                            // string makes the Guid constructor throw a FormatException.
                            if (!String.IsNullOrEmpty(value))
                            {
                                Loid = new Guid(value);
                                // The new Loid is written to the database at once, while the loop
                                // is still running, not at a later save.
                                UpdateObjectInDatabase(); // write loid
                            }
                            break;
                        // Attribute SwiftModellGenerieren
                        case "SwiftModellGenerieren":
                            // Empty text gives null; otherwise bool.Parse accepts only "true" or
                            // "false" in any letter case, so "True" gives true and "1" or "yes"
                            // throws a FormatException.
                            SwiftModellGenerieren = string.IsNullOrEmpty(value) ? null : (bool?)bool.Parse(value);
                            break;
                        case "ZielordnerFürSwiftModell":
                            // Attribute ZielordnerFürSwiftModell
                            ZielordnerFürSwiftModell = value;
                            break;
                    }
                }
            }
            finally
            {
                // Quiet mode is left even if parsing throws partway, though attributes set before
                // the failure keep their new values.
                StopQuietMode();
            }
        }

        // write xml file
        public override void WriteXml(XmlWriter writer)
        {
            // Base elements are written first, then the two attributes, under the same element
            // names that UpdateFromXml reads back.
            base.WriteXml(writer);
#pragma warning disable CS0612
            writer.WriteElement("SwiftModellGenerieren", SwiftModellGenerieren);
            writer.WriteElement("ZielordnerFürSwiftModell", ZielordnerFürSwiftModell);
#pragma warning restore CS0612
        }

        //! convert to lightweight object
        public DataObjects.ParameterFürCodeGenerieren ToLightWeightDataObject()
        {
            // Copies all seven columns, including Id and SortKey, into a detached data object.
            return new DataObjects.ParameterFürCodeGenerieren
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                SwiftModellGenerieren = SwiftModellGenerieren,
                ZielordnerFürSwiftModell = ZielordnerFürSwiftModell,
            };
        }

        //! convert to lightweight object
        public DataObjects.ParameterFürCodeGenerieren ToDataObject()
        {
            // Both conversions return the same shape because the type has no compositions to
            // include.
            return ToLightWeightDataObject(); // no composition relevant -> alias
        }

        //! update from lightweight object
        public void UpdateFromDataObject(DataObjects.ParameterFürCodeGenerieren from)
        {
            // from must not be null; Id and SortKey are not copied, so the target keeps its own
            // identity and ordering while Loid, timestamps and both attributes are overwritten.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            SwiftModellGenerieren = from.SwiftModellGenerieren;
            ZielordnerFürSwiftModell = from.ZielordnerFürSwiftModell;
        }

        // get technical name of class
        public override string EntityName
        {
            get
            {
                // Returns a readable name with spaces, not the table name.
                return "Parameter für Code generieren";
            }
        }

        // get all column names as comma separated string
        public static string GetColumnNamesAsString(string prefix)
        {
            // all column names
            return de.ixvivia.Charis.Tools.StringListExtension.ToCommaSeparatedString(
                ColumnNames.Select(name => prefix + ".[" + name + "]"));
        }


        // generate a new object and use the object creator for initial values
        public static ParameterFürCodeGenerieren NewObject()
        {
            return NewObject<ParameterFürCodeGenerieren>();
        }

        // dictionary containing keys and ids for web services
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not a base Object, or has no Id, yields a null id for the filter.
            int? inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            // Without an attribute name every object is read, otherwise only those whose column
            // equals the target's id; objects without Id are skipped, and two objects producing
            // the same key make ToDictionary throw an ArgumentException.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => x.ToString() + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
        }

        // get all objects
        public static IList<ParameterFürCodeGenerieren> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<ParameterFürCodeGenerieren>(settings);
        }

        // all objects up to known date and id - used for replication
        //! additionalJoins can be used if localization or an additional value is required
        public static IList<ParameterFürCodeGenerieren> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, ordered by UpdatedOn and then Id, so a caller can page
            // forward by passing the last row's UpdatedOn and Id as knownUpTo and knownUpToId;
            // additionalJoins and additionalConditions are inserted verbatim, and because the
            // where clause starts with 1=1, conditions must begin with "and".
            string query =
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
            return ObjectsUsingSql<ParameterFürCodeGenerieren>(query);
        }

        // Object by Id
        public static ParameterFürCodeGenerieren ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<ParameterFürCodeGenerieren>(id, settings);
        }

        // Object by Loid
        public static ParameterFürCodeGenerieren ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<ParameterFürCodeGenerieren>(loid, settings);
        }

        //! get own object
        public static ParameterFürCodeGenerieren OwnObject()
        {
            return OwnObject<ParameterFürCodeGenerieren>();
        }

        //! dynamic select by value
        public static IList<ParameterFürCodeGenerieren> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<ParameterFürCodeGenerieren>(columnName, value);
        }

        //! dynamic select by value
        public static IList<ParameterFürCodeGenerieren> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<ParameterFürCodeGenerieren>(columnName, value);
        }

        //! dynamic select by value
        public static IList<ParameterFürCodeGenerieren> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<ParameterFürCodeGenerieren>(columnName, value);
        }

        //! dynamic select by value
        public static IList<ParameterFürCodeGenerieren> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<ParameterFürCodeGenerieren>(columnName, value);
        }

        //! dynamic select by value
        public static IList<ParameterFürCodeGenerieren> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<ParameterFürCodeGenerieren>(columnName, value);
        }

        //! dynamic select by value
        public static IList<ParameterFürCodeGenerieren> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<ParameterFürCodeGenerieren>(columnName, value);
        }

        //! dynamic select by user sql
        public static IList<ParameterFürCodeGenerieren> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<ParameterFürCodeGenerieren>(sql, settings);
        }

        // build select statement
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null through the as-cast before the like
            // condition is built.
            var condition = new LikeCondition(columnName, value as string);

            // build statement without composition filter
            return BuildSelectStatement(typeof(ParameterFürCodeGenerieren), condition, false);
        }

        // build select statement
        public static string BuildSelectStatement(string columnName, object value)
        {
            // Builds an equality condition on the named column; the final false argument selects a
            // statement without a composition filter, as in the overloads below.
            var column = new EqualColumn(columnName);
            var condition = new EqualCondition(column, value);

            return BuildSelectStatement(typeof(ParameterFürCodeGenerieren), condition, false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            // build statement without composition filter
            return BuildSelectStatement(typeof(ParameterFürCodeGenerieren), condition, (OrderByColumn)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            // build statement without composition filter
            return BuildSelectStatement(typeof(ParameterFürCodeGenerieren), condition, orderByColumns, null, false);
        }

        /// <summary>
        /// A single order column is wrapped in a one-element array, and null stays null, so both
        /// reach the same list-based builder.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // build statement without composition filter
            return BuildSelectStatement(typeof(ParameterFürCodeGenerieren), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            // build statement without composition filter
            return BuildSelectStatement(typeof(ParameterFürCodeGenerieren), condition, orderByColumns, null, false);
        }

        /// <summary>
        /// tableNameInSql is handed on to the builder, which decides how the table is named in the
        /// generated SQL.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // build statement without composition filter
            return BuildSelectStatement(typeof(ParameterFürCodeGenerieren), condition, orderByColumns, tableNameInSql, false);
        }

    }
}
