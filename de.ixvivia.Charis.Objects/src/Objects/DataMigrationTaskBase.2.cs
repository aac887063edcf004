/*
 * Maps data migration tasks to rows of the "DataMigrationTask" table and to lightweight data
 * objects, on top of the MigrationTask base behaviour. Instance members mostly forward to the base
 * class, add progress reporting and quiet-mode brackets, and read a Loid from XML. Static members
 * wrap the generic Abstract.Object helpers for lookup, paging, raw SQL and SELECT building, fixed
 * to the DataMigrationTask type. The column lists and table name here feed both the hand-built
 * paging query and the generated statements.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml;
using Serilog;
using Newtonsoft.Json;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class DataMigrationTaskBase : MigrationTask
    {
        public override string DbTableName
        {
            get { return "DataMigrationTask"; }
        }
        
        public override string ToString()
        {
            // A task with a Name shows that name; otherwise it falls back to the base text, and
            // KeyIdMap keys are built from this result.
            return (Name == null) ? base.ToString() : Name.ToString();
        }
            
    	/// <summary>
    	/// Gets a count, including compositions, of all objects referenced by the current object.
    	/// </summary>
    	public int GetCompositionObjectsCount()
    	{
    		// Fixed at 1, so only the object itself is counted and nothing is added for referenced
    		// objects.
    		int result = 1;

    		return result;
    	}

        public virtual void DeepCopyFrom(DataMigrationTask source, ProgressObserver progressObserver = null)
        {
            // The observer is advanced before copying, with the source's text; a null observer or
            // source is tolerated by the null-conditional operators.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            
            // Quiet mode is stopped in the finally block, so it is released even if copying
            // throws.
            StartQuietMode();
            
            try
            {

            }
            finally
            {
                StopQuietMode();
            }
        }
        
        public override void DeepLoad()
        {
        	// The timing starts before base.DeepLoad, so the logged duration includes the base
        	// load; if base.DeepLoad throws, nothing is logged because the try begins later.
        	DateTime start = DateTime.Now;
        	
        	base.DeepLoad();
        	
            StartQuietMode();
            try
            {
            	if (Id == null) {}
            	if (Loid == null) {}
            	if (CreatedOn == null) {}
            	if (UpdatedOn == null) {}
            	if (SortKey == null) {}
            }
            finally              
            {
                StopQuietMode();

                // The duration is logged in the finally block, so it is recorded after a failure
                // inside the try as well, tagged with this method and the object's text.
                var m = System.Reflection.MethodInfo.GetCurrentMethod();

                if (m != null)
                {
                    Conf.Tracing.Log.LogDuration(m, start, this.ToString());
                }
            }
        }
        
        protected DataMigrationTaskBase()
        {

        }
        
        public override void OnAmended()
        {
            base.OnAmended();

        }
        
        public override bool IsAmended()
        {
            // The result is simply the base class's amended state.
            if (base.IsAmended()) return true;
            return false;
        }
        
        public override void ReinitValues()
        {
            base.ReinitValues();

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

        }
        
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

        }
        
        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

        }
        
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();
            try
            {
                // Only children named "Loid" are applied; any other child hits continue and skips
                // the database write below.
                foreach (XmlNode child in node.ChildNodes)
                {
                    var xmlString = child.InnerText;
                    var loidString = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            // An empty or missing text sets Loid to null; text that is not a valid
                            // Guid makes the Guid constructor throw, and the finally block still
                            // ends quiet mode.
                            Loid = (string.IsNullOrEmpty(xmlString)) ? null : new Guid(xmlString);
                            break;
                        default:
                            continue;
                    }
                    // Runs once per "Loid" child, so a node with two such children writes to the
                    // database twice.
                    UpdateObjectInDatabase();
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
            
        }

    	/// <summary>
    	/// Returns an object of type DataMigrationTask with all properties of the
    	/// current entity that do not represent compositions or dependencies.
    	/// </summary>
    	public DataObjects.DataMigrationTask ToLightWeightDataObject()
    	{   
            // Carries the same nine fields as ToDataObject.
            return new DataObjects.DataMigrationTask()  { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, Name = Name, TechnicalName = TechnicalName, ClassName = ClassName, Description = Description };
    	}

    	public DataObjects.DataMigrationTask ToDataObject()
    	{   
            return new DataObjects.DataMigrationTask()  { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, Name = Name, TechnicalName = TechnicalName, ClassName = ClassName, Description = Description };
    	}

    	public void UpdateFromDataObject(DataObjects.DataMigrationTask from)
    	{
    		// The base update runs first; the three assignments after it then take Loid, CreatedOn
    		// and UpdatedOn from the data object, replacing whatever the base set for them.
    		base.UpdateFromDataObject(from);

    		Loid = from.Loid;
    		CreatedOn = from.CreatedOn;
    		UpdatedOn = from.UpdatedOn;
    	}
    	
        public override string EntityName
        {
            get
            {
                return "data migration task";
            }
        }

    	/// <summary>
    	/// Same name that DbTableName returns; the paging query uses this field.
    	/// </summary>
    	public static readonly string TableName = "DataMigrationTask";

        /// <summary>
        /// The paging query selects exactly these columns, so a column missing here is left out of
        /// AllObjects(additionalJoins, ...) results.
        /// </summary>
        public static readonly string[] ColumnNames = new[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Name",
            "TechnicalName",
            "ClassName",
            "Description"
        };
    	
        public static string GetColumnNamesAsString(string prefix)
        {
            // Each name is qualified and bracketed, e.g. prefix "x" turns "Id" into "x.[Id]"; the
            // parts are joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name+"]").ToCommaSeparatedString();
        }

        /// <summary>
        /// Holds the same nine names as ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames =
            new[]
            {
                "Id",
                "Loid",
                "CreatedOn",
                "UpdatedOn",
                "SortKey",
                "Name",
                "TechnicalName",
                "ClassName",
                "Description"
            };

        public static readonly string[] CompositionPropertyNames = new string[]
        {

        };

        /// <summary>
        /// Name serves as the identifying attribute, matching the text ToString returns.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";

        public static DataMigrationTask NewObject()
        {
            return Abstract.Object.NewObject<DataMigrationTask>();
        }

    	public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    	{
    		// A target that is not an Abstract.Object, or is null, gives a null Id for the filter.
    		var inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
    	
            return
    		(
             	from x in  (string.IsNullOrEmpty(inverseAttributeName) ? Abstract.Object.AllObjects<DataMigrationTask>() : Abstract.Object.ObjectsByValue<DataMigrationTask>(inverseAttributeName, inverseAttributeTargetId))
    			where x.Id != null
    			select new 
    			{
    				// The key is the task's text plus its Id in technical form; tasks without an
    				// Id are excluded, and two equal keys make ToDictionary throw.
    				Key = $"{x} {x.v_Id.ToTechnicalString()}",
    				Id = x.Id.GetValueOrDefault()
    			}
    		).ToDictionary(obj => obj.Key, obj => obj.Id);
    	}

    	/// <summary>
    	/// Gets all objects from the local database.
    	/// </summary>
    	public static IList<DataMigrationTask> AllObjects(DatabaseSettings settings = null)
    	{
    		return Abstract.Object.AllObjects<DataMigrationTask>(settings);
    	}

    	/// <summary>
    	/// Gets up to ten objects from the local database.
    	/// </summary>
    	public static IList<DataMigrationTask> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    	{
    		// Keyset paging: at most 10 rows ordered by UpdatedOn then Id, and the known-up-to
    		// condition lets a caller pass the last UpdatedOn and Id it saw to fetch the next
    		// batch. "1=1" lets additionalConditions begin with "and"; both extra strings are
    		// inserted into the SQL text as given.
    		var sql =
    		$@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";

    		return ObjectsUsingSql(sql);
    	}

    	/// <summary>
    	/// Gets a single object from the local database.
    	/// </summary>
    	public static DataMigrationTask ObjectById(int? id, DatabaseSettings settings = null)
    	{
    		return Abstract.Object.ObjectById<DataMigrationTask>(id, settings);
    	}

    	/// <summary>
    	/// Gets a single object from the local database.
    	/// </summary>
    	public static DataMigrationTask ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    	{
    		return Abstract.Object.ObjectByLoid<DataMigrationTask>(loid, settings);
    	}

    	public static DataMigrationTask OwnObject()
    	{
    		return Abstract.Object.OwnObject<DataMigrationTask>();
    	}

    	/// <summary>
    	/// Gets a multiple objects from the local database.
    	/// </summary>
    	public static IList<DataMigrationTask> ObjectsByValue(string columnName, bool? value)
    	{
    		return Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    	}

    	/// <summary>
    	/// Gets a multiple objects from the local database.
    	/// </summary>
    	public static IList<DataMigrationTask> ObjectsByValue(string columnName, Guid? value)
    	{
    		return Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    	}

    	/// <summary>
    	/// Gets a multiple objects from the local database.
    	/// </summary>
    	public static IList<DataMigrationTask> ObjectsByValue(string columnName, DateTime? value)
    	{
    		return Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    	}

    	/// <summary>
    	/// Gets a multiple objects from the local database.
    	/// </summary>
    	public static IList<DataMigrationTask> ObjectsByValue(string columnName, int? value)
    	{
    		return Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    	}

    	/// <summary>
    	/// Gets a multiple objects from the local database.
    	/// </summary>
    	public static IList<DataMigrationTask> ObjectsByValue(string columnName, decimal? value)
    	{
    		return Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    	}

    	/// <summary>
    	/// Gets a multiple objects from the local database.
    	/// </summary>
    	public static IList<DataMigrationTask> ObjectsByValue(string columnName, string value)
    	{
    		return Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    	}

    	public static IList<DataMigrationTask> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    	{
    		return Abstract.Object.ObjectsUsingSql<DataMigrationTask>(sql, settings);
    	}
        
    	public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with "as string", so a non-string value reaches the LIKE condition
            // as null.
            return Abstract.Object.BuildSelectStatement
            (
                typeof(DataMigrationTask),
                new LikeCondition(columnName, value as string),
                areAllColumnsSelected: false
            );
        }

    	/// <summary>
    	/// Builds an equality condition on one column, passing the value through unchanged.
    	/// </summary>
    	public static string BuildSelectStatement(string columnName, object value)
        {
            return Abstract.Object.BuildSelectStatement
            (
                typeof(DataMigrationTask),
                new EqualCondition(new EqualColumn(columnName), value),
                areAllColumnsSelected: false
            );
        }

    	public static string BuildSelectStatement(SqlCondition condition)
        {
            // The null is cast to OrderByColumn so the call resolves to the single-column overload
            // of BuildSelectStatement.
            return Abstract.Object.BuildSelectStatement
            (
                typeof(DataMigrationTask),
                condition,
                (OrderByColumn)null,
                areAllColumnsSelected: false
            );
        }

    	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement
            (
                typeof(DataMigrationTask),
                condition,
                orderByColumns,
                (string)null,
                areAllColumnsSelected: false
            );
        }

    	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single sort column is wrapped in a one-element array; a null one passes null,
            // meaning no ordering is supplied.
            return Abstract.Object.BuildSelectStatement
            (
                typeof(DataMigrationTask),
                condition,
                (orderByColumns == null) ? null : new [] { orderByColumns },
                name,
                areAllColumnsSelected: false
            );
        }

    	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement
            (
                typeof(DataMigrationTask),
                condition,
                orderByColumns,
                (string)null,
                areAllColumnsSelected: false
            );
        }

    	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // Forwards every argument unchanged; tableNameInSql is handed to the helper as the
            // table name to use in the generated SQL.
            return Abstract.Object.BuildSelectStatement
            (
                typeof(DataMigrationTask),
                condition,
                orderByColumns,
                tableNameInSql,
                areAllColumnsSelected: false
            );
        }
    }
}
