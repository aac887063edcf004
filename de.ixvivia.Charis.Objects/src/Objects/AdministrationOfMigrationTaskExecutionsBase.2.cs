/*
 * Maps one database table to an object with an Owner reference to a User and a lazily cached list
 * of MigrationTaskExecution objects. Owner flows in from persisted values, XML or data objects
 * through its ReferenceByIdValue and flows out through update statements, XML and data objects.
 * The action methods pass the composition name to an IObjectAdministration, and static helpers
 * wrap the generic Object queries with this type. The cached execution list is cleared by
 * RefreshDynamicValues, so the next read reloads it.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using NuGet.Protocol.Plugins;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
  public abstract class AdministrationOfMigrationTaskExecutionsBase : Object
  {
    public static readonly string TableName = "AdministrationOfMigrationTaskExecutions";
    /// <summary>
    /// GetColumnNamesAsString reads this array, so the prefixed select list in the paged AllObjects
    /// query has exactly these six columns.
    /// </summary>
    public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
    public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"};
    public static readonly string[] CompositionPropertyNames = new string[] { };
    public static readonly string IdentifyingAttributeName = "";

    public override string DbTableName => "AdministrationOfMigrationTaskExecutions";

    /// <summary>
    /// Filled on first read of MigrationTaskExecutions and reset to null in RefreshDynamicValues.
    /// </summary>
    protected IList<MigrationTaskExecution> migrationTaskExecutions;

    /// <summary>
    /// Only the exact name "MigrationTaskExecutions" gets a new MigrationTaskExecution. Any other
    /// name, including a different casing, returns null.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
      switch ( attributeName )
      {
        case "MigrationTaskExecutions": return NewObject<MigrationTaskExecution>();
        default: return null;
      }
    }

    #region Actions

    /// <summary>
    /// Each action forwards the composition name "MigrationTaskExecutions" to the administration
    /// and returns null.
    /// </summary>
    public virtual string OpenMigrationTaskExecution(Interfaces.IObjectAdministration admin)
    {
      admin.ActivateSelectedRow("MigrationTaskExecutions");
      return null;
    }

    public virtual string CreateMigrationTaskExecution(Interfaces.IObjectAdministration admin)
    {
      admin.AddRow("MigrationTaskExecutions", true);
      return null;
    }

    public virtual string DeleteMigrationTaskExecution(Interfaces.IObjectAdministration admin)
    {
      admin.DeleteSelectedRow("MigrationTaskExecutions");
      return null;
    }

    public virtual string MoveUpMigrationTaskExecution(Interfaces.IObjectAdministration admin)
    {
      admin.MoveUpSelectedRow("MigrationTaskExecutions");
      return null;
    }

    public virtual string MoveDownMigrationTaskExecution(Interfaces.IObjectAdministration admin)
    {
      admin.MoveDownSelectedRow("MigrationTaskExecutions");
      return null;
    }
    #endregion

    #region progress observer support
    /// <summary>
    /// Returns a fixed 1 whatever the compositions hold. DeepCopyFrom also reports a single step to
    /// its observer.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
      var result = 1;
      return result;
    }
    /// <summary>
    /// With a null source the observer message is null and Owner becomes null. The observer is
    /// optional and skipped when null.
    /// </summary>
    public virtual void DeepCopyFrom(AdministrationOfMigrationTaskExecutions source, ProgressObserver progressObserver = null)
    {
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
      base.DeepCopyFrom(source);
      
      StartQuietMode();
      {
        Owner = source?.Owner;
      }
      StopQuietMode();
    }

    public override void DeepLoad()
    {
      // Taken before base.DeepLoad, so the logged duration includes the base load. If
      // base.DeepLoad throws, quiet mode is never started and no duration is logged.
      var start = DateTime.Now;
      
      base.DeepLoad();
      StartQuietMode();
      try
      {
        // Each check only evaluates the property getter and discards the result. No branch does
        // anything.
        if(Id is null) { /* noop */ };
        if(Loid is null) { /* noop */ };
        if(CreatedOn is null) { /* noop */ };
        if(UpdatedOn is null) { /* noop */ };
        if(SortKey is null) { /* noop */ };
        if(Owner is null) { /* noop */ };
      }
      finally
      {
        // Runs in finally, so quiet mode is ended and the duration logged even if a getter throws.
        StopQuietMode();
        
        MethodBase.GetCurrentMethod()?.LogDuration(start, ToString());
      }
    }
    #endregion

    protected AdministrationOfMigrationTaskExecutionsBase()
    {
      // Owner's value lives in this holder. IsAmended, ReinitValues, persistence and update
      // parameters all go through it.
      v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner), false);
    }

    #region Values

    public User Owner
    {
      get => v_Owner._Value;
      // Assigns only when the new value differs by Equals, so setting the same User leaves the
      // holder untouched.
      set { if (!Equals(v_Owner._Value, value)) v_Owner._Value = value; }
    }
    public ReferenceByIdValue<User> v_Owner { get; }
    #endregion

    #region Compositions

    public IList<MigrationTaskExecution> MigrationTaskExecutions
    { 
      get 
      {
        // Loads every object returned by MigrationTaskExecutionBase.AllObjects for this object's
        // DbSettings and keeps that list until RefreshDynamicValues clears the cache.
        return  migrationTaskExecutions ?? (  migrationTaskExecutions = MigrationTaskExecutionBase.AllObjects(DbSettings) );
      }
    }
    #endregion

    #region override IsAmended
    public override void OnAmended()
    {
      base.OnAmended();
    }

    public override bool IsAmended()
    {
      if (base.IsAmended()) return true;

      // Owner is the only value this class adds to the base amendment check.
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
    #endregion

    #region override DB accessors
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
      // Dropping the cache makes the next MigrationTaskExecutions read query again.
      migrationTaskExecutions = null;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
      base.UpdateObjectFromPersistentValues(value);
      // Owner changes only when the row dictionary has the key. A missing key keeps the current
      // Owner.
      if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
      base.AddUpdateAssignments(assignments);
      
      // This assignment and the "Owner" parameter added in AddUpdateCommandParameters must stay
      // paired, or the update statement references a parameter that is never supplied.
      AddUpdateAssignment(assignments, "Owner");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);
      
      // Stores the referenced User's Id, not its Loid.
      AddDbParameter(parameters, "Owner", v_Owner.Id);
    }

    #endregion

    #region override IXmlSerializable
    public override void UpdateFromXml(XmlNode node)
    {
      base.UpdateFromXml(node);
      
      StartQuietMode();
      try
      {
        foreach (XmlNode xmlNode in node.ChildNodes)
        {
          // Owner uses the element text only as a fallback lookup key. The Loid attribute decides
          // whether a lookup happens at all.
          var xmlValue = xmlNode.InnerText;
          var xmlLoidValue = xmlNode.Attributes?["Loid"]?.Value;
          
          switch ( xmlNode.Name )
          {
            case "Loid":
              // An empty element sets Loid to null, and text that is not a Guid makes the Guid
              // constructor throw. The object is written to the database right after, in the
              // middle of the loop.
              Loid = !String.IsNullOrEmpty(xmlValue) ? new Guid(xmlValue) : (Guid?)null;
              UpdateObjectInDatabase(); /* save immediately, referenced objects may be saved already */
              break;
            case "Owner":
              // Example: an element with a Loid attribute looks up the User by that Guid first and
              // then by Fullname equal to the element text. Without the attribute, Owner becomes
              // null even when text is present. A malformed attribute makes Guid.Parse throw.
              Owner = !String.IsNullOrEmpty(xmlLoidValue) ? (ObjectByValue<User>("Loid", Guid.Parse(xmlLoidValue)) ?? ObjectByValue<User>("Fullname", xmlValue)) : null;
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
      
      writer.WriteElement("Owner", Owner);
      // Writes the whole cached execution list, cast to Object so it serializes as an array of
      // base objects.
      writer.WriteElement("MigrationTaskExecutions", MigrationTaskExecutions?.Select(x => (Object) x).ToArray());
    }
    #endregion

    #region ToDataObject
    /// <summary>
    /// Omits the execution list, so no composition query runs. Owner is given as the User's Loid.
    /// </summary>
    public DataObjects.AdministrationOfMigrationTaskExecutions ToLightWeightDataObject()
    {
      return new DataObjects.AdministrationOfMigrationTaskExecutions
      {
        Id = this.Id,
        Loid = this.Loid,
        CreatedOn = this.CreatedOn,
        UpdatedOn = this.UpdatedOn,
        SortKey = this.SortKey,
        Owner = this.Owner?.Loid,
      };
    }

    public DataObjects.AdministrationOfMigrationTaskExecutions ToDataObject()
    {
      return new DataObjects.AdministrationOfMigrationTaskExecutions
      {
        Id = this.Id,
        Loid = this.Loid,
        CreatedOn = this.CreatedOn,
        UpdatedOn = this.UpdatedOn,
        SortKey = this.SortKey,
        Owner = this.Owner?.Loid,
        MigrationTaskExecutions = this.MigrationTaskExecutions?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
      };
    }

    /// <summary>
    /// Id, SortKey and the execution list are not taken from the data object. Owner is resolved by
    /// Loid and becomes null if no User matches.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.AdministrationOfMigrationTaskExecutions from)
    {
      Loid = from.Loid;
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;
      Owner = Object.ObjectByLoid<User>(from.Owner);
    }
    #endregion

    public override string EntityName
    {
      get { return "administration of migration task executions"; }
    }

    #region prefix column names

    public static string GetColumnNamesAsString(string prefix)
    {
      // Example: prefix "x" turns each column into a form like x.[Id], joined by
      // ToCommaSeparatedString.
      return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }
    #endregion

    public static new AdministrationOfMigrationTaskExecutions NewObject()
    {
      return Object.NewObject<AdministrationOfMigrationTaskExecutions>();
    }

    /// <summary>
    /// An empty attribute name returns all objects. Otherwise it filters by the inverse attribute
    /// equal to the target's Id, which is null if the target is not an Object. Objects without an
    /// Id are dropped. Two objects yielding the same key string make ToDictionary throw.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = default, object inverseAttributeTarget = default)
    {
      var valueId = (inverseAttributeTarget as Object)?.Id;
      return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<AdministrationOfMigrationTaskExecutions>() : ObjectsByValue<AdministrationOfMigrationTaskExecutions>(inverseAttributeName, valueId))
        .Where(x => x.Id.HasValue)
        .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    public static IList<AdministrationOfMigrationTaskExecutions> AllObjects(DatabaseSettings settings = null)
    {
      return Object.AllObjects<AdministrationOfMigrationTaskExecutions>(settings);
    }

    /// <summary>
    /// Returns at most 10 rows, oldest UpdatedOn first with Id as tie-breaker, so callers can page
    /// by passing the last seen values as knownUpTo and knownUpToId. Joins and conditions are
    /// inserted as raw SQL text. Conditions follow "1=1", so each must begin with a connector such
    /// as "and".
    /// </summary>
    public static new IList<AdministrationOfMigrationTaskExecutions> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int ? knownUpToId)
    {
      string sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
      return Object.ObjectsUsingSql<AdministrationOfMigrationTaskExecutions>(sql);
    }

    public static AdministrationOfMigrationTaskExecutions ObjectById(int? id, DatabaseSettings settings = null)
    {
      return Object.ObjectById<AdministrationOfMigrationTaskExecutions>(id, settings);
    }

    public static AdministrationOfMigrationTaskExecutions ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
      return Object.ObjectByLoid<AdministrationOfMigrationTaskExecutions>(loid, settings);
    }

    public static AdministrationOfMigrationTaskExecutions OwnObject()
    {
      return Object.OwnObject<AdministrationOfMigrationTaskExecutions>();
    }

    /// <summary>
    /// These overloads differ only in value type and pass the column name and value straight to the
    /// generic query.
    /// </summary>
    public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, bool? value)
    {
      return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, Guid? value)
    {
      return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, DateTime? value)
    {
      return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, int? value)
    {
      return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, decimal? value)
    {
      return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTaskExecutions> ObjectsByValue(string columnName, string value)
    {
      return Object.ObjectsByValue<AdministrationOfMigrationTaskExecutions>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTaskExecutions> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
      return Object.ObjectsUsingSql<AdministrationOfMigrationTaskExecutions>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // A value that is not a string reaches the LIKE condition as null.
      return BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), new LikeCondition(columnName, value as string), false);
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
      return BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), new EqualCondition(new EqualColumn(columnName), value), false);
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
      // The cast to OrderByColumn picks the single-column base overload.
      return Object.BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, (OrderByColumn)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, orderByColumns, (string)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
      // A single order column is wrapped in a one-element array, and null stays null.
      return Object.BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
      return Object.BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, orderByColumns, (string)null, false);
    }

    /// <summary>
    /// Same as the overload above, with the table name to use inside the generated SQL.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
      return Object.BuildSelectStatement(typeof(AdministrationOfMigrationTaskExecutions), condition, orderByColumns, tableNameInSql, false);
    }

  }
}
