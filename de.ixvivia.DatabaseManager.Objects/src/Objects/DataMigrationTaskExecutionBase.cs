using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    /// <summary>
    /// Abstract base for a record of one run of a data migration task. It maps to the
    /// DataMigrationTaskExecution table and holds two references to the task: one by Id and one by
    /// Loid.
    /// </summary>
    public abstract class DataMigrationTaskExecutionBase :de.ixvivia.Charis.Objects.Objects.DataMigrationTaskExecution
    {
        /// <summary>
        /// The table name comes from the static TableName, so instance writes and static queries
        /// target the same table.
        /// </summary>
        public override string DbTableName { get; } = DataMigrationTaskExecution.TableName;

    #region Object value
    /// <summary>Not documented yet</summary>
    ///<remarks>Static type: DataMigrationTask. Cardinality: DataMigrationTask (in DataMigrationTaskExecution). Static cardinality: DataMigrationTask may have 0..N. More documentation needed.</remarks>      
    public new DataMigrationTask DataMigrationTask
    {
      // The task is fetched again by Id on every read, so each access reflects the stored row
      // rather than a held instance. A null base reference or Id passes null to the lookup.
      get => Object.ObjectById<DataMigrationTask>(base.DataMigrationTask?.Id);
      set
      {
        // The Id is written only when it differs, so assigning the same task again leaves the
        // stored value untouched. Assigning null clears the Id.
        if (base.DataMigrationTask?.Id != value?.Id)
          v_DataMigrationTask.Id = value?.Id; 
      }
    }
    #endregion Object Value

    #region Object value
    /// <summary>Not documented yet</summary>
    ///<remarks>Static type: DataMigrationTask. Cardinality: DataMigrationTaskRef (in DataMigrationTaskExecution). Static cardinality: DataMigrationTask may have 0..N. More documentation needed.</remarks>      
    public new DataMigrationTask DataMigrationTaskRef
    {
      // This reference is resolved by Loid, not Id, on every read. A null reference passes a null
      // Loid to the lookup.
      get => Object.ObjectByLoid<DataMigrationTask>(base.DataMigrationTaskRef?.Loid);
      set
      {
        // Only a different Loid is stored. A null value clears the stored Loid.
        if (base.DataMigrationTaskRef?.Loid != value?.Loid)
          v_DataMigrationTaskRef.Loid = value?.Loid; 
      }
    }
    #endregion Object Value


    ///<summary>
    /// Get number of objects that compose this one
    ///</summary>
    public int GetCompositionObjectsCount()
    {
      // This always reports 1, because CompositionPropertyNames is empty for this entity too.
      return 1;    
    }

    #region Copy Methods
    
  /// <summary>
  /// Set the content of this object instance to that of the source.
  /// </summary>
  public virtual void DeepCopyFrom(DataMigrationTaskExecution source, ProgressObserver progressObserver = null)
  {
    // Progress is counted before the base copy runs, so a failing copy still advances the
    // observer. A null source yields a null message.
    progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
    base.DeepCopyFrom(source);
      // Quiet mode is entered after the base copy. The finally block guarantees it ends even if
      // the step inside throws.
      StartQuietMode();
      // last step: activate OnAmend
      try
      {
        // Nothing to do. Override in derived classes (if needed).
      }
      finally { StopQuietMode(); }
  }
    
    #endregion
    
    /// <summary>
    /// Read both single value compositions to this object.
    /// </summary>
    public override void DeepLoad()
    {
      // The start time covers the base load too. An exception from base.DeepLoad skips the try
      // block and the log entry.
      DateTime start = DateTime.Now; 
    base.DeepLoad();
    StartQuietMode();
      // use all DataGroup properties to ensure their data is loaded
      try 
        { 
        // Only the getter calls count. The comparisons have empty bodies and their results are
        // discarded.
        if (Id == null) {}
        if (Loid == null) {}
        if (CreatedOn == null) {}
        if (UpdatedOn == null) {}
        if (SortKey == null) {}
        }  
      finally 
        { 
        StopQuietMode();
        // Logging sits in the finally block, so a failing property read still produces a duration
        // entry.
        MethodBase method = MethodBase.GetCurrentMethod();
        if(method != null)
          Log.LogDuration(method, start, ToString());
        }
    }

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DataMigrationTaskExecutionBase"/> class.
    /// </summary>
    protected DataMigrationTaskExecutionBase()
    {
    }

    #endregion Constructors

    #region Change Management
    
    public override void OnAmended()
    {
    
      base.OnAmended();
    
    }

    public override bool IsAmended()
    {
  // No own fields are tracked, so the base alone decides whether the record is amended.
  if(base.IsAmended())
    return true;

       
      return false;
    }
    
    #endregion Change Management
    
    #region Initialization

    public override void ReinitValues()
    {
    base.ReinitValues();


    
    }

    /// <summary>
    /// Sets all transient attributes and properties to its initial state.
    /// </summary>
    public override void ResetTransientValues()
    {
    base.ResetTransientValues();




    }
    #endregion Initialization

    #region Database

    /// <summary>Write all single value compositions</summary>
    protected override void WriteSingleValueCompositions()
    {
    base.WriteSingleValueCompositions();

    }


    /// <summary>Write all collection valued compositions</summary>
    protected override void DeleteCompositions()
    {
    base.DeleteCompositions();

        // delete owned collection valued compositions


    }

    /// <summary>
    /// Refresh all calculated attributes
    /// </summary>
    protected override void RefreshDynamicValues()
    {
    base.RefreshDynamicValues();

      // attach any dynamic calculations here
    }
    
    
        
    #endregion Database

    #region Setter Support

    /// <summary>
    /// Updates an existing product with values retrieved from a single row read in the database.
    /// </summary>    
    /// <param name="value">The dictionary containing the single row read from the database upon which the current instance is updated.</param>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
    base.UpdateObjectFromPersistentValues(value);




    }

    /// <summary>
    /// Adds current instance values to the StringBuilder instance for updating.
    /// </summary>
    /// <param name="assignments">List of assignments to assign this product to an SQL statement.</param>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
    base.AddUpdateAssignments(assignments);




    }

    /// <summary>
    /// Adds current instance parameters to the database command parameter list for updating.
    /// </summary>
    /// <param name="parameters">The list of parameters retrieved from a database command.</param>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {   
    base.AddUpdateCommandParameters(parameters);
    }





    #endregion Setter Support

    #region Xml serializiaiton support

    /// <summary>
    /// Update the content of this object with the one of the given node
    /// </summary>
    public override  void UpdateFromXml(XmlNode node)
    {
    base.UpdateFromXml(node);
    // Quiet mode is entered after the base import and wraps only the loop. The finally block
    // releases it even when GUID parsing fails.
    StartQuietMode();    
      // last step: activate OnAmend
      try
      {
        // Only the "Loid" child element is processed. Any other children are left to the base
        // import or ignored.
        foreach (XmlNode child in node.ChildNodes)
        {
          string elementValueString = $"{child.InnerText}";
          string idString = child.Attributes?["Loid"]?.Value;
          
          switch (child.Name)
          {                  
                case "Loid":
                // An empty element resets Loid to null. Text that is not a GUID makes the Guid
                // constructor throw FormatException, which ends the loop.
                Loid = !string.IsNullOrEmpty(elementValueString) ? new Guid(elementValueString) : null;
                
                // The row is updated as soon as Loid is set, still inside quiet mode. Each "Loid"
                // child in the node causes its own write.
                UpdateObjectInDatabase();
                break;
                    
              default:
                break; 
          }
        }
      }
      finally { StopQuietMode(); }
    }




    public override void WriteXml(XmlWriter writer)
    {
    base.WriteXml(writer);

    
    }
#endregion Xml serializiaiton support

    #region Data Transfer Object support

    /// <summary>
    /// Returns a corresponding <see cref="DataObjects.DataMigrationTaskExecution"/> instance.
    /// </summary>
    public DataObjects.DataMigrationTaskExecution ToDataObject()
    {
      // Both task references are exported as the task's Loid, not its Id. Each one resolves the
      // task from the database first, and yields null when no task is found.
      return new DataObjects.DataMigrationTaskExecution
      {
                            Id = Id,
                            Loid = Loid,
                            CreatedOn = CreatedOn,
                            UpdatedOn = UpdatedOn,
                            SortKey = SortKey,
                            DataMigrationTask = DataMigrationTask?.Loid,
                            DataMigrationTaskRef = DataMigrationTaskRef?.Loid,
                            ExecutionStartedOn = ExecutionStartedOn,
                            ExecutionFinishedOn = ExecutionFinishedOn
      };
    }

    public void UpdateFromDataObject(DataObjects.DataMigrationTaskExecution from)
    {
    // The base copies the remaining fields. Loid and the two timestamps are then taken from the
    // transfer object unchanged, nulls included.
    base.UpdateFromDataObject(from);
      Loid = from.Loid;
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;
    }

    /// <summary>
    /// Display name of this entity type.
    /// </summary>
    public override string EntityName => "Datenmigrationsaufgabenausführung";

    #endregion Data Transfer Object support

    #region Database - Static

    public static string GetColumnNamesAsString(string prefix)
    {
      // Each name is qualified and bracketed; prefix "x" turns "ExecutionStartedOn" into
      // "x.[ExecutionStartedOn]". The prefix must equal the alias in the SQL.
      return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
    }

    ///<summary>
    ///   Creates a new <see cref="DataMigrationTaskExecution"/> instance and handles the initial insert operation.
    ///</summary>
    /// <returns>
    ///   The new instance of <see cref="DataMigrationTaskExecution"/>.
    /// </returns>
    public static new DataMigrationTaskExecution NewObject() {
      // The summary states the returned instance has already been inserted.
      return Object.NewObject<DataMigrationTaskExecution>();
    }
    
    #endregion Database - Static
    
    #region Static retrieval support
    
    
    /// <summary>
    /// Table name corresponding to DataMigrationTaskExecution. Useful for writing custom SQL.
    /// </summary>
    public static readonly string TableName = "DataMigrationTaskExecution";

    /// <summary>
    /// All column names corresponding to DataMigrationTaskExecution.
    /// </summary>
    public static readonly string[] ColumnNames = {
      "Id","Loid","CreatedOn","UpdatedOn","SortKey","DataMigrationTask","DataMigrationTaskRef","ExecutionStartedOn","ExecutionFinishedOn"
    };

    /// <summary>
    /// All the persistent column names corresponding to DataMigrationTaskExecution.
    /// </summary>
    public static readonly string[] AllColumnNames = {
      "Id","Loid","CreatedOn","UpdatedOn","SortKey","DataMigrationTask","DataMigrationTaskRef","ExecutionStartedOn","ExecutionFinishedOn"
    };

    /// <summary>
    /// All the names of composition valued properties
    /// </summary>
    public static readonly string[] CompositionPropertyNames = {
    
    };    

    /// <summary>Name of the identifying attribute (may be null)</summary>
    public static readonly string IdentifyingAttributeName = "";
    
    /// <summary>
    /// Returns key (instance name) - id map for direct instances without any restrictions,
    /// optionally filtered thru an inverse relation to an owning instance.
    /// </summary>
    /// <remarks>If several instance have the same name, only the first one will be returned.</remarks>
    public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
      // The id is null when the target is not an Object or lacks an Id. The column filter then
      // runs with null.
      int? id = (inverseAttributeTarget as Object)?.Id;
      // Rows without an Id are skipped, so "?? 0" never applies. The key is the display text
      // followed by the technical id, e.g. "<text> 7". A repeated key makes ToDictionary throw
      // ArgumentException.
      return (
      string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id))
        .Where(x => x.Id is not null)
        .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
                      x => x.Id ?? 0);
    }

    /// <summary>
    /// All <see cref="DataMigrationTaskExecution"/> instances in database.
    /// <remarks>It is highly recommended to state an explicit restriction instead of sifting thru the results yourself.</remarks>
    /// </summary>
    public static new IList<DataMigrationTaskExecution> AllObjects(DatabaseSettings settings = null)
    {
      return Object.AllObjects<DataMigrationTaskExecution>(settings);
    }

    ///<summary>
    /// Returns DataMigrationTaskExecution instances by using the provided <paramref name="additionalJoins"/>
    /// and <paramref name="additionalConditions"/>. To restrict the result and only find new instances use
    /// <paramref name="knownUpTo"/> and <paramref name="knownUpToId"/> as well.</p>
    /// </summary>
    /// <remarks>
    /// Both the joins and condition arguments are regular free form SQL snippets and you are responsible for the validity.
    /// To enhance efficencieny you should always use  <paramref name="knownUpTo"/> and <paramref name="knownUpToId"/> to
    /// restrict your result and only return new instances. For this, use <paramref name="knownUpTo"/> as an public extended attribute
    /// in your instances. See available options with the Generator.
    /// </remarks>
    public static IList<DataMigrationTaskExecution> AllObjects(string additionalJoins, string additionalConditions,  DateTime? knownUpTo, int? knownUpToId)
    {
      // At most 10 rows are returned, oldest UpdatedOn first with Id as tiebreaker for a stable
      // order. "1=1" allows additionalConditions to begin with "and". Joins and conditions are
      // inserted verbatim and must refer to alias x.
      return ObjectsUsingSql($@"select top 10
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

    /// <summary>
    /// Returns instance with the given <paramref name="id"/>.
    /// </summary>
    public static DataMigrationTaskExecution ObjectById(int? id, DatabaseSettings settings = null)
    {
      // A null id is forwarded to the generic lookup unchanged.
      return Object.ObjectById<DataMigrationTaskExecution>(id, settings);
    }

    /// <summary>
    /// Returns instance with the given <paramref name="loid"/> (Long Object ID).
    /// </summary>
    public static new DataMigrationTaskExecution ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
      return Object.ObjectByLoid<DataMigrationTaskExecution>(loid, settings);
    }

    /// <summary>
    /// Returns own instance (must exist).
    /// </summary>
    public static new DataMigrationTaskExecution OwnObject()
    {
      return Object.OwnObject<DataMigrationTaskExecution>();
    }
    
    /// <summary>
    /// Returns instances of create by executing the given sql string.
    /// The sql should use * as column names to return all columns.
    /// </summary>
    public static IList<DataMigrationTaskExecution> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
      return Object.ObjectsUsingSql<DataMigrationTaskExecution>(sql, settings);
    }
        
    /// <summary>
    /// Return sql that would be used by <c>ObjectsByValue</c>. For diagnostic purposes.
    /// </summary>
    /// <param name="columnName">The column name.</param>
    /// <param name="value">The value.</param>
    /// <returns>The SQL</returns>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // A value that is not a string is converted to null before the LIKE condition is built.
      return BuildSelectStatement(typeof(DataMigrationTaskExecution), new LikeCondition(columnName, value as string));
    }
    
    /// <summary>
    /// Return sql that would be used by <c>ObjectsByValue</c>. For diagnostic purposes.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value)
    {
      return BuildSelectStatement(typeof(DataMigrationTaskExecution), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
      // The cast selects the single-column overload with no ORDER BY column.
      return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, (OrderByColumn)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
      // One order column becomes a one-element array. A null column stays null.
      return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns is null ? null : new OrderByColumn[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
      return BuildSelectStatement(typeof(DataMigrationTaskExecution), condition, orderByColumns, tableNameInSql);
    }
    
    /// <summary>
    /// Returns a list of instances of DataMigrationTaskExecution that have the given value in the given column.
    /// </summary>
    public static new IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, bool? value)
    {     
      return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTaskExecution that have the given value in the given column.
    /// </summary>
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, Guid? value)
    {     
      return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTaskExecution that have the given value in the given column.
    /// </summary>
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, DateTime? value)
    {     
      return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTaskExecution that have the given value in the given column.
    /// </summary>
    public static new IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, int? value)
    {     
      return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTaskExecution that have the given value in the given column.
    /// </summary>
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, decimal? value)
    {     
      return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTaskExecution that have the given value in the given column.
    /// </summary>
    public static IList<DataMigrationTaskExecution> ObjectsByValue(string columnName, string value)
    {     
      return Object.ObjectsByValue<DataMigrationTaskExecution>(columnName, value);
    }

    #endregion Static retrieval support
    }
}
