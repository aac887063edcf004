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
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    /// <summary>
    /// Abstract base for a data migration task entity. It maps to the DataMigrationTask table and
    /// adds loading, XML import, transfer-object conversion and typed lookups on top of the
    /// inherited DataMigrationTask.
    /// </summary>
    public abstract class DataMigrationTaskBase :de.ixvivia.Charis.Objects.Objects.DataMigrationTask
    {
        /// <summary>
        /// The table name is taken from the static TableName so that instance and static SQL always
        /// address the same table.
        /// </summary>
        public override string DbTableName { get; } = DataMigrationTask.TableName;

    /// <summary>
    /// Display the single most important attribute of this object
    /// </summary>
    public override string ToString()
    {
    // Name is the identifying attribute, so it is shown when set. When Name is null, the base text
    // is used instead.
    if(Name != null)
        return Name.ToString();

    return base.ToString();
    }
    ///<summary>
    /// Get number of objects that compose this one
    ///</summary>
    public int GetCompositionObjectsCount()
    {
      // This always reports 1, because the entity has no composition properties
      // (CompositionPropertyNames is empty).
      return 1;    
    }

    #region Copy Methods
    
  /// <summary>
  /// Set the content of this object instance to that of the source.
  /// </summary>
  public virtual void DeepCopyFrom(DataMigrationTask source, ProgressObserver progressObserver = null)
  {
    // The observer is advanced before copying, so progress counts the attempt even if the base
    // copy throws. With a null source, the message passed is null.
    progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
    base.DeepCopyFrom(source);
      // Quiet mode wraps the post-copy step. The finally block ensures it is stopped even when
      // that step throws.
      StartQuietMode();
      // last step: activate OnAmend
      try
      {
        
      }
      finally { StopQuietMode(); }
  }
    
    #endregion
    
    /// <summary>
    /// Read both single value compositions to this object.
    /// </summary>
    public override void DeepLoad()
    {
      // The start time is taken before the base load so the logged duration includes it. If
      // base.DeepLoad throws, the try block is never entered and nothing is logged.
      DateTime start = DateTime.Now; 
    base.DeepLoad();
    StartQuietMode();
      // use all DataGroup properties to ensure their data is loaded
      try 
        { 
        // Only the getter calls matter here. Each comparison has an empty body and its result is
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
        // The duration is logged from the finally block, so it is written even when reading a
        // property throws.
        MethodBase method = MethodBase.GetCurrentMethod();
        if(method != null)
          Log.LogDuration(method, start, ToString());
        }
    }

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DataMigrationTaskBase"/> class.
    /// </summary>
    protected DataMigrationTaskBase()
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
  // With no own tracked fields, the amended state is exactly the base state.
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
    // Quiet mode is entered only after the base import, so it covers just the child-element loop
    // below. The finally block ends it even if parsing a Loid throws.
    StartQuietMode();    
      // last step: activate OnAmend
      try
      {
        // Only a child named "Loid" is handled. Every other child element is ignored here.
        foreach (XmlNode child in node.ChildNodes)
        {
          string elementValueString = $"{child.InnerText}";
          string idString = child.Attributes?["Loid"]?.Value;
          
          switch (child.Name)
          {                  
                case "Loid":
                // An empty element clears Loid to null. Non-empty text must be a valid GUID
                // string, or the Guid constructor throws FormatException and the loop stops.
                Loid = !string.IsNullOrEmpty(elementValueString) ? new Guid(elementValueString) : null;
                
                // The row is written as soon as Loid is assigned, still inside quiet mode. A later
                // Loid child in the same node triggers another write.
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
    /// Returns a corresponding <see cref="DataObjects.DataMigrationTask"/> instance.
    /// </summary>
    public DataObjects.DataMigrationTask ToDataObject()
    {
      // A flat transfer object carrying the nine persistent columns in ColumnNames order.
      // Properties not in that list are not carried over.
      return new DataObjects.DataMigrationTask
      {
                            Id = Id,
                            Loid = Loid,
                            CreatedOn = CreatedOn,
                            UpdatedOn = UpdatedOn,
                            SortKey = SortKey,
                            Name = Name,
                            TechnicalName = TechnicalName,
                            ClassName = ClassName,
                            Description = Description
      };
    }

    public void UpdateFromDataObject(DataObjects.DataMigrationTask from)
    {
    // The base copies the remaining fields. Loid and both timestamps are then taken from the
    // transfer object as-is, including null values.
    base.UpdateFromDataObject(from);
      Loid = from.Loid;
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;
    }

    /// <summary>
    /// Display name of this entity type.
    /// </summary>
    public override string EntityName => "Datenmigrationsaufgabe";

    #endregion Data Transfer Object support

    #region Database - Static

    public static string GetColumnNamesAsString(string prefix)
    {
      // Each column name is bracketed and qualified with the prefix; for prefix "x", "Id" becomes
      // "x.[Id]". The prefix must match the table alias used in the SQL.
      return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
    }

    ///<summary>
    ///   Creates a new <see cref="DataMigrationTask"/> instance and handles the initial insert operation.
    ///</summary>
    /// <returns>
    ///   The new instance of <see cref="DataMigrationTask"/>.
    /// </returns>
    public static new DataMigrationTask NewObject() {
      // Per the summary, the instance returned is already inserted.
      return Object.NewObject<DataMigrationTask>();
    }
    
    #endregion Database - Static
    
    #region Static retrieval support
    
    
    /// <summary>
    /// Table name corresponding to DataMigrationTask. Useful for writing custom SQL.
    /// </summary>
    public static readonly string TableName = "DataMigrationTask";

    /// <summary>
    /// All column names corresponding to DataMigrationTask.
    /// </summary>
    public static readonly string[] ColumnNames = {
      "Id","Loid","CreatedOn","UpdatedOn","SortKey","Name","TechnicalName","ClassName","Description"
    };

    /// <summary>
    /// All the persistent column names corresponding to DataMigrationTask.
    /// </summary>
    public static readonly string[] AllColumnNames = {
      "Id","Loid","CreatedOn","UpdatedOn","SortKey","Name","TechnicalName","ClassName","Description"
    };

    /// <summary>
    /// All the names of composition valued properties
    /// </summary>
    public static readonly string[] CompositionPropertyNames = {
    
    };    

    /// <summary>Name of the identifying attribute (may be null)</summary>
    public static readonly string IdentifyingAttributeName = "Name";
    
    /// <summary>
    /// Returns key (instance name) - id map for direct instances without any restrictions,
    /// optionally filtered thru an inverse relation to an owning instance.
    /// </summary>
    /// <remarks>If several instance have the same name, only the first one will be returned.</remarks>
    public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
      // The id is null when the target is not an Object or has no Id yet. The filtered lookup then
      // runs with a null value.
      int? id = (inverseAttributeTarget as Object)?.Id;
      // Rows without an Id are dropped, so the "?? 0" fallback is never reached. Each key is the
      // display text plus the technical id, e.g. "Import customers 42", so tasks with the same
      // Name still get distinct keys. Two rows producing the same key would make ToDictionary
      // throw ArgumentException.
      return (
      string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id))
        .Where(x => x.Id is not null)
        .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
                      x => x.Id ?? 0);
    }

    /// <summary>
    /// All <see cref="DataMigrationTask"/> instances in database.
    /// <remarks>It is highly recommended to state an explicit restriction instead of sifting thru the results yourself.</remarks>
    /// </summary>
    public static new IList<DataMigrationTask> AllObjects(DatabaseSettings settings = null)
    {
      return Object.AllObjects<DataMigrationTask>(settings);
    }

    ///<summary>
    /// Returns DataMigrationTask instances by using the provided <paramref name="additionalJoins"/>
    /// and <paramref name="additionalConditions"/>. To restrict the result and only find new instances use
    /// <paramref name="knownUpTo"/> and <paramref name="knownUpToId"/> as well.</p>
    /// </summary>
    /// <remarks>
    /// Both the joins and condition arguments are regular free form SQL snippets and you are responsible for the validity.
    /// To enhance efficencieny you should always use  <paramref name="knownUpTo"/> and <paramref name="knownUpToId"/> to
    /// restrict your result and only return new instances. For this, use <paramref name="knownUpTo"/> as an public extended attribute
    /// in your instances. See available options with the Generator.
    /// </remarks>
    public static IList<DataMigrationTask> AllObjects(string additionalJoins, string additionalConditions,  DateTime? knownUpTo, int? knownUpToId)
    {
      // The query returns at most 10 rows, ordered by UpdatedOn and then Id, so the oldest changes
      // come first and ties stay in a stable order. "1=1" lets additionalConditions start with
      // "and", e.g. "and x.Name like 'A%'". Joins and conditions are inserted as raw text and must
      // use the alias x.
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
    public static DataMigrationTask ObjectById(int? id, DatabaseSettings settings = null)
    {
      // A null id is passed through unchanged.
      return Object.ObjectById<DataMigrationTask>(id, settings);
    }

    /// <summary>
    /// Returns instance with the given <paramref name="loid"/> (Long Object ID).
    /// </summary>
    public static new DataMigrationTask ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
      return Object.ObjectByLoid<DataMigrationTask>(loid, settings);
    }

    /// <summary>
    /// Returns own instance (must exist).
    /// </summary>
    public static new DataMigrationTask OwnObject()
    {
      return Object.OwnObject<DataMigrationTask>();
    }
    
    /// <summary>
    /// Returns instances of create by executing the given sql string.
    /// The sql should use * as column names to return all columns.
    /// </summary>
    public static IList<DataMigrationTask> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
      return Object.ObjectsUsingSql<DataMigrationTask>(sql, settings);
    }
        
    /// <summary>
    /// Return sql that would be used by <c>ObjectsByValue</c>. For diagnostic purposes.
    /// </summary>
    /// <param name="columnName">The column name.</param>
    /// <param name="value">The value.</param>
    /// <returns>The SQL</returns>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // A non-string value becomes null through the "as string" conversion before the LIKE
      // condition is built.
      return BuildSelectStatement(typeof(DataMigrationTask), new LikeCondition(columnName, value as string));
    }
    
    /// <summary>
    /// Return sql that would be used by <c>ObjectsByValue</c>. For diagnostic purposes.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value)
    {
      return BuildSelectStatement(typeof(DataMigrationTask), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
      // The cast selects the single-column overload, so no ORDER BY columns are passed.
      return BuildSelectStatement(typeof(DataMigrationTask), condition, (OrderByColumn)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
      // A single order column is wrapped in a one-element array. A null column stays null rather
      // than becoming an array holding null.
      return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns is null ? null : new OrderByColumn[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, null);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
      return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, tableNameInSql);
    }
    
    /// <summary>
    /// Returns a list of instances of DataMigrationTask that have the given value in the given column.
    /// </summary>
    public static new IList<DataMigrationTask> ObjectsByValue(string columnName, bool? value)
    {     
      // The explicit bool? parameter fixes the overload, so callers need no cast.
      return Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTask that have the given value in the given column.
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, Guid? value)
    {     
      return Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTask that have the given value in the given column.
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, DateTime? value)
    {     
      return Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTask that have the given value in the given column.
    /// </summary>
    public static new IList<DataMigrationTask> ObjectsByValue(string columnName, int? value)
    {     
      return Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTask that have the given value in the given column.
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, decimal? value)
    {     
      return Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    }

    /// <summary>
    /// Returns a list of instances of DataMigrationTask that have the given value in the given column.
    /// </summary>
    public static IList<DataMigrationTask> ObjectsByValue(string columnName, string value)
    {     
      return Object.ObjectsByValue<DataMigrationTask>(columnName, value);
    }

    #endregion Static retrieval support
    }
}
