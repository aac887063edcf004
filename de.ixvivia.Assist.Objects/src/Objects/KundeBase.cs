/*
 * Base persistent object for the Kunde table, with three string columns (Name, Debitor, Anzeige).
 * Each column sits in a StringValue wrapper that tracks changes and reinitialisation. The instance
 * overrides plug those columns into the base object's lifecycle: loading from a persisted row
 * dictionary, building update assignments with matching parameters, XML reading and writing, deep
 * copy, and mapping to and from DataObjects.Kunde. The static members pass Kunde as the type
 * argument to the base class's generic query helpers and expose the column metadata those helpers
 * use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using System.Reflection;
using System;

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class KundeBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        public override string DbTableName => "Kunde";

        #region standard instance methods -----------------------------------------------------------

        public override string ToString()
        {
            // A null Name falls back to the base text; this string also appears in progress
            // messages, the DeepLoad duration log and the KeyIdMap keys.
            return Name != null ? Name.ToString() : base.ToString();
        }

        public int GetCompositionObjectsCount()
        {
            // No composition properties are declared (CompositionPropertyNames is empty), so only
            // the entry itself is counted and the result is always 1.
            var result = 1; // 1 for the default entry itself!
            return result;
        }

        /// <summary>
        /// The base copy runs first, then the three columns are assigned in quiet mode; with a null
        /// source the ?. operators assign null to each of the three.
        /// </summary>
        public virtual void DeepCopyFrom(Kunde source, ProgressObserver progressObserver = null)
        {
            // The observer is optional and is advanced once per copied object, before any data is
            // copied.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            this.StartQuietMode();
            try
            {
                Name = source?.Name;
                Debitor = source?.Debitor;
                Anzeige = source?.Anzeige;
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before the base load, so the logged duration includes the
            // base work.
            var start = DateTime.Now;
            base.DeepLoad();
            this.StartQuietMode();
            // There are no compositions to load, so the try is empty; the finally block still
            // leaves quiet mode and writes the duration log.
            try
            {
            }
            finally
            {
                this.StopQuietMode();
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }


        /*
         * initialization
         */

        protected KundeBase()
        {
            // The name passed to each wrapper matches its column in ColumnNames and its key in
            // UpdateObjectFromPersistentValues and AddUpdateAssignments, so the strings must
            // change together.
            v_Name = new StringValue(this, "Name");
            v_Debitor = new StringValue(this, "Debitor");
            v_Anzeige = new StringValue(this, "Anzeige");
        }

        // ValueProperty


        public string Name
        {
            get => v_Name._Value;
            set { v_Name._Value = value; }
        }

        /// <summary>
        /// The wrapper is exposed separately from the string property so that IsAmended and
        /// ReinitValues can reach its change state.
        /// </summary>
        public StringValue v_Name { get; }

        public string Debitor
        {
            get => v_Debitor._Value;
            set { v_Debitor._Value = value; }
        }

        public StringValue v_Debitor { get; }

        public string Anzeige
        {
            get => v_Anzeige._Value;
            set { v_Anzeige._Value = value; }
        }

        public StringValue v_Anzeige { get; }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // The checks short-circuit: the first amended part, base or any of the three columns,
            // returns true.
            if (base.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_Debitor.IsAmended()) return true;
            if (v_Anzeige.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();

            // Each column wrapper is reset after the base values, so all three columns take part
            // in reinitialisation.
            v_Name.Reinit();
            v_Debitor.Reinit();
            v_Anzeige.Reinit();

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
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are assigned, so a partial row updates just the
            // columns it contains and leaves the others as they are.
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("Debitor")) v_Debitor.AssignValueQuietly(value["Debitor"], "Debitor");
            if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");

        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The same three column names are used as parameter names in
            // AddUpdateCommandParameters, so each assignment finds its value there.
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "Debitor");
            AddUpdateAssignment(assignments, "Anzeige");

        }

        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "Debitor", Debitor);
            AddDbParameter(parameters, "Anzeige", Anzeige);
        }

        #region Xml reading/writing

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            this.StartQuietMode();
            try
            {
                // Child elements are matched by name, so their order does not matter for the three
                // columns, and unknown element names are ignored.
                foreach (XmlNode curNode in node.ChildNodes)
                {
                    // An empty element yields an empty string, not null, so it sets the column to
                    // "".
                    var value = curNode.InnerText; // read the value
                    var loidAttributeString = curNode.Attributes?["Loid"]?.Value;

                    switch (curNode.Name)
                    {
                        case "Loid":
                            // An empty Loid becomes null, and a malformed one throws from the Guid
                            // constructor; the finally block still ends quiet mode. The object is
                            // written to the database as soon as the Loid element is reached, so
                            // with children ordered Loid, Name the write happens before Name is
                            // assigned in this loop.
                            this.Loid = !string.IsNullOrEmpty(value) ? new System.Guid(value) : default(System.Guid?);
                            this.WriteToDatabase(true);
                            break;
                        case "Name":
                            Name = value;
                            break;
                        case "Debitor":
                            Debitor = value;
                            break;
                        case "Anzeige":
                            Anzeige = value;
                            break;
                    }
                }
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
           // The columns follow the base elements under the same names that UpdateFromXml switches
           // on, so written XML can be read back.
           writer.WriteElement("Name", Name);
           writer.WriteElement("Debitor", Debitor);
           writer.WriteElement("Anzeige", Anzeige);

        }

        #endregion

        #region Data object Mapper

        public DataObjects.Kunde ToDataObject()
        {
            // Id and SortKey are copied here, but UpdateFromDataObject does not copy them back.
            return new DataObjects.Kunde
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Name = Name
                , Debitor = Debitor
                , Anzeige = Anzeige
            };
        }

        public void UpdateFromDataObject(DataObjects.Kunde from)
        {
            // Only Loid, the timestamps and the three columns are taken over; this object's Id and
            // SortKey keep their current values.
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            Name = from.Name;
            Debitor = from.Debitor;
            Anzeige = from.Anzeige;
        }

        #endregion Data object Mapper

        public override string EntityName => "Kunde";

        #endregion standard instance methods --------------------------------------------------------

        #region columns -----------------------------------------------------------------------------

        public new static readonly string TableName = "Kunde";
        /// <summary>
        /// Both arrays list the base columns followed by the three Kunde columns in the same order;
        /// GetColumnNamesAsString relies on ColumnNames.
        /// </summary>
        public new static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "Debitor", "Anzeige" };
        public new static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "Debitor", "Anzeige" };
        public static readonly string[] CompositionPropertyNames = {
        };
        /// <summary>
        /// Name is the identifying attribute, the same value ToString shows.
        /// </summary>
        public new static readonly string IdentifyingAttributeName = "Name";

        public new static string GetColumnNamesAsString(string prefix)
        {
            // Each name gets the alias and brackets, so prefix "x" yields x.[Id], x.[Loid] and so
            // on through x.[Anzeige], joined by commas.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        #endregion columns --------------------------------------------------------------------------

        #region static methods ----------------------------------------------------------------------

        public static Kunde NewObject()
        {
            return NewObject<Kunde>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is null or not a base Object gives a null id for the ObjectsByValue
            // filter. Objects without an Id are skipped, and each key is the object's text plus
            // its technical id string.
            var inverseIdTarget = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Kunde>() : ObjectsByValue<Kunde>(inverseAttributeName, inverseIdTarget))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<Kunde> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Kunde>(settings);
        }

        public static IList<Kunde> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // At most 10 rows are returned, ordered by UpdatedOn and then Id. The joins and
            // conditions are inserted as given, and the fixed 1=1 lets each condition start with
            // "and". The known-up-to condition uses the same x alias.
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
            return ObjectsUsingSql<Kunde>(sql);
        }

        public static Kunde ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Kunde>(id, settings);
        }

        public static Kunde ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Kunde>(loid, settings);
        }

        public static Kunde OwnObject()
        {
            return OwnObject<Kunde>();
        }

        public static IList<Kunde> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Kunde>(columnName, value);
        }

        public static IList<Kunde> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Kunde>(columnName, value);
        }

        public static IList<Kunde> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Kunde>(columnName, value);
        }

        public static IList<Kunde> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Kunde>(columnName, value);
        }

        public static IList<Kunde> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Kunde>(columnName, value);
        }

        public static IList<Kunde> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Kunde>(columnName, value);
        }

        public static IList<Kunde> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Kunde>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // Passing a value that is not a string gives the like condition a null value.
            return BuildSelectStatement(typeof(Kunde), new LikeCondition(columnName, value as string));
        }
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Kunde), new EqualCondition(new EqualColumn(columnName), value));
        }
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Kunde), condition);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Kunde), condition, orderByColumns);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null is passed on as
            // null.
            return BuildSelectStatement(typeof(Kunde), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Kunde), condition, orderByColumns);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Kunde), condition, orderByColumns, tableNameInSql);
        }

        #endregion static methods -------------------------------------------------------------------
    }
}
