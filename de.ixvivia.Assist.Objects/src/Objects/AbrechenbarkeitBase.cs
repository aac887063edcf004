/*
 * Declares the abstract persistence base for Abrechenbarkeit records, whose only writable field is
 * the string Bezeichnung. Each instance moves that value between the database (update assignments
 * and parameters, persistent-value dictionaries), XML elements, a separate data object and deep
 * copies. Bulk assignments run inside StartQuietMode/StopQuietMode pairs that are closed in
 * finally blocks. Static members wrap the generic lookup and SQL-building helpers with the
 * concrete Abrechenbarkeit type, and two properties fetch fixed records by constant Loid.
 */
namespace de.ixvivia.Assist.Objects.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using de.ixvivia.Charis.Conf;
    using de.ixvivia.Charis.Conf.Tracing;
    using de.ixvivia.Charis.Objects;
    using de.ixvivia.Charis.Objects.Abstract;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Objects.Values;
    using de.ixvivia.Charis.Tools;

    public abstract class AbrechenbarkeitBase: de.ixvivia.Charis.Objects.Abstract.Object
    {

        public static readonly string TableName = "Abrechenbarkeit";
        public override string DbTableName => "Abrechenbarkeit";
        /// <summary>
        /// Lists the six table columns in SELECT order; GetColumnNamesAsString builds its column
        /// list from this array, so its order decides the order of selected columns.
        /// </summary>
        public static readonly string[] ColumnNames = {
            "Id",     //not writable, int?
            "Loid", //not writable, Guid?
            "CreatedOn", //not writable, DateTime?
            "UpdatedOn", //not writable, DateTime?
            "SortKey", //not writable, decimal?
            "Bezeichnung" //writable, string
        };

        /// <summary>
        /// Holds the same six entries in the same order as ColumnNames, because this entity has no
        /// further columns.
        /// </summary>
        public static readonly string[] AllColumnNames = {
            "Id",     //not writable,int?
            "Loid", //not writable,Guid?
            "CreatedOn", //not writable,DateTime?
            "UpdatedOn", //not writable,DateTime?
            "SortKey", //not writable,decimal?
            "Bezeichnung" //writable,string
        };

        /// <summary>
        /// Stays empty because the entity owns no composed objects, which is why
        /// GetCompositionObjectsCount returns only 1.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = {};
        public static readonly string IdentifyingAttributeName = "Bezeichnung";

        /// <summary>
        /// Returns the Bezeichnung text when it is set, so Bezeichnung serves both as
        /// IdentifyingAttributeName and as display text; a null Bezeichnung falls back to the base
        /// text.
        /// </summary>
        public override string ToString()
        {
            if (Bezeichnung != null) { return Bezeichnung.ToString(); }
            return base.ToString();
        }

        //scalar value attributes
        public string Bezeichnung
        {
            // Reads and writes go through the StringValue wrapper, so amendment tracking and quiet
            // mode apply to plain property assignments too.
            get { return v_Bezeichnung._Value; }
            set { v_Bezeichnung._Value = value; }
        }

        public StringValue v_Bezeichnung { get; }

        /// <summary>
        /// Reports progress with the source's display text, lets the base copy its part, then
        /// copies Bezeichnung in quiet mode; a null source sets Bezeichnung to null.
        /// </summary>
        public virtual void DeepCopyFrom(Abrechenbarkeit source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Bezeichnung = source?.Bezeichnung;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad so the logged duration covers the whole
            // load; logging sits in finally and so also runs when loading throws.
            var now = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id == null) { }
                if (Loid == null) { }
                if (CreatedOn == null) { }
                if (UpdatedOn == null) { }
                if (SortKey == null) { }
                if (Bezeichnung == null) { }
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(MethodInfo.GetCurrentMethod(), now, ToString());
            }
        }

        /// <summary>
        /// The wrapper is created here, once per instance, because v_Bezeichnung has no setter;
        /// Bezeichnung cannot be read or written before this runs.
        /// </summary>
        protected AbrechenbarkeitBase() : base()
        {
        //scalar value properties
            v_Bezeichnung = new StringValue(this, "Bezeichnung");

            }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Reports a change when either the base values or the Bezeichnung wrapper are amended, so
        /// each new writable value needs its own check here.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) { return true; }
            if (v_Bezeichnung.IsAmended()) { return true; }
            return false;
        }

        public override void ReinitValues()
        {
            // Reinitialises the base values first, then the Bezeichnung wrapper, so the whole
            // object returns to its reinitialised state together.
            base.ReinitValues();
            v_Bezeichnung.Reinit();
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
            // Assigns only when the key is present, so a dictionary without Bezeichnung leaves the
            // current value unchanged; the quiet assignment avoids the change signalling that a
            // normal set would go through.
            if (value.ContainsKey("Bezeichnung")) { v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung"); }
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Adds the Bezeichnung column after the base assignments; it is the only column this
            // class adds to an update.
            AddUpdateAssignment(assignments, "Bezeichnung");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Supplies the value for the Bezeichnung assignment added in AddUpdateAssignments
            // under the same name, so the two methods must be changed together.
            AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
        }
	/// <summary>
	/// Reads one child element per field, with all assignments made in quiet mode and the mode
	/// always ended in finally.
	/// </summary>
	public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var value = childNode.InnerText;
                    var entityLinkLoid = childNode.Attributes?["Loid"]?.Value; //if value points to an entity, we have an loid
                    switch (childNode.Name)
                    {
                        //our own Loid
                        case "Loid":
                            // Empty or missing text gives a null Loid; malformed text makes the
                            // Guid constructor throw a FormatException, which ends the loop after
                            // StopQuietMode has run.
                            Loid = string.IsNullOrEmpty(value) ? (Guid?) null : new Guid(value);
                            // The record is written to the database as soon as the Loid element is
                            // read, so fields in later elements are not part of this write.
                            WriteToDatabase();
                            break;
                        case "Bezeichnung": Bezeichnung = value; break;
                            //not writable
                        case "Id":
                        case "CreatedOn":
                        case "UpdatedOn":
                        case "SortKey":
                        default:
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
            // Written under the element name that UpdateFromXml reads back, so Bezeichnung
            // survives a write-and-read round trip.
            writer.WriteElement("Bezeichnung", Bezeichnung);
        }

	public de.ixvivia.Assist.Objects.DataObjects.Abrechenbarkeit ToDataObject()
	{
	    // Copies all six column values, including the non-writable ones, into the data object.
	    return new de.ixvivia.Assist.Objects.DataObjects.Abrechenbarkeit
	    {
	        Id = Id,
	        Loid = Loid,
	        CreatedOn = CreatedOn,
	        UpdatedOn = UpdatedOn,
	        SortKey = SortKey,
	        Bezeichnung = Bezeichnung
	    };
	}

	public void UpdateFromDataObject(de.ixvivia.Assist.Objects.DataObjects.Abrechenbarkeit from)
	{
	    // Copies Loid, CreatedOn, UpdatedOn and Bezeichnung; Id and SortKey are not taken from the
	    // data object.
	    Loid = from.Loid;
	    CreatedOn = from.CreatedOn;
	    UpdatedOn = from.UpdatedOn;
	    Bezeichnung = from.Bezeichnung;
	}

        public override string EntityName
        {
            get { return "Abrechenbarkeit"; }
        }

        public int GetCompositionObjectsCount()
        {
            var result = 1; //me
            return result;
        }

        /// <summary>
        /// Each access runs a new lookup by this fixed Loid; nothing is cached here, and the result
        /// is whatever ObjectByLoid returns for that Loid.
        /// </summary>
        public static Abrechenbarkeit Support
            => ObjectByLoid(new Guid("ddc25425-693f-41f0-b76a-bf39b3c3919b"));
        public static Abrechenbarkeit Gewährleistung
            => ObjectByLoid(new Guid("856a4265-9f86-4fdc-91f9-20e9e44a9b68"));

        public static string GetColumnNamesAsString(string prefix)
        {
            // Qualifies and brackets each column; for example, prefix "x" turns "Id" into
            // "x.[Id]", and the results are joined by the comma-separating helper.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
  
        public static Abrechenbarkeit NewObject()
        {
            return NewObject<Abrechenbarkeit>();
        }
  
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not a framework object, or has no Id, gives a null Id for the value
            // filter.
            var inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            var result = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId);
            // Rows without an Id are dropped, so the "?? 0" fallback never applies; the key joins
            // the display text and the Id's technical string, and ToDictionary throws if two keys
            // are equal.
            return result.Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
        }

        public static IList<Abrechenbarkeit> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Abrechenbarkeit>(settings);
        }
        
        public static IList<Abrechenbarkeit> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Caps each call at ten rows, ordered by UpdatedOn then Id, so the knownUpTo time and
            // Id pair lets a caller resume after the last row it received.
            const int maxNumberOfObjects = 10;
            string x = 
                $@"select top {maxNumberOfObjects}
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
            return ObjectsUsingSql<Abrechenbarkeit>(x);
        }
        
        public static Abrechenbarkeit ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Abrechenbarkeit>(id, settings);
        }
                
        public static Abrechenbarkeit ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Abrechenbarkeit>(loid, settings);
        }
        
        public static Abrechenbarkeit OwnObject()
        {
            return OwnObject<Abrechenbarkeit>();
        }
        
        /// <summary>
        /// The typed overloads only choose the generic ObjectsByValue with a matching value type;
        /// the column name is passed on unchanged.
        /// </summary>
        public static IList<Abrechenbarkeit> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Abrechenbarkeit>(columnName, value);
        }
        
        public static IList<Abrechenbarkeit> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Abrechenbarkeit>(columnName, value);
        }

        public static IList<Abrechenbarkeit> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Abrechenbarkeit>(columnName, value);
        }

        public static IList<Abrechenbarkeit> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Abrechenbarkeit>(columnName, value);
        }

        public static IList<Abrechenbarkeit> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Abrechenbarkeit>(columnName, value);
        }
        
        public static IList<Abrechenbarkeit> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Abrechenbarkeit>(columnName, value);
        }

        public static IList<Abrechenbarkeit> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Abrechenbarkeit>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(
                typeof(Abrechenbarkeit), 
                new LikeCondition(columnName, value as string)
            );
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(
                typeof(Abrechenbarkeit), 
                new EqualCondition(new EqualColumn(columnName), value)
            );
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(
                typeof(Abrechenbarkeit), 
                condition: condition
            );
        }
        
        public static string BuildSelectStatement(
            SqlCondition condition,
            OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(
                typeof(Abrechenbarkeit), 
                condition,
                orderByColumns
            );
        }
        
        public static string BuildSelectStatement(
            SqlCondition condition,
            OrderByColumn orderByColumns,
            string name)
        {
            return BuildSelectStatement(
                typeof(Abrechenbarkeit), 
                condition,
                orderByColumns == null ? null : new []{orderByColumns}, 
                name
            );
        }

        public static string BuildSelectStatement(
            SqlCondition condition,
            IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(
                typeof(Abrechenbarkeit), 
                condition,
                orderByColumns: orderByColumns
            );
        }
       
        public static string BuildSelectStatement(
            SqlCondition condition,
            IList<OrderByColumn> orderByColumns, 
            string tableNameInSql)
        {
            return BuildSelectStatement(
                typeof(Abrechenbarkeit), 
                condition,
                orderByColumns,
                tableNameInSql);
        }
    }
}
