/*
 * Maps a migration task execution record to the MigrationTaskExecution table. The record holds two
 * links to a MigrationTask, one kept by Id and one by Loid, plus a start instant and a finish
 * instant. Each property is backed by a value holder created in the constructor. The amendment
 * check, reinit, row loading, update assignments and update parameters each call the base class
 * first and then handle these four holders in the same order. XML import and export, conversion to
 * and from data objects, and static lookup and select-building helpers that forward to the generic
 * Object methods for this type complete the class.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
  using System;
  using System.Collections.Generic;
  using System.Data.Common;
  using System.Linq;
  using System.Xml;
  using abstractions = de.ixvivia.Charis.Objects.Abstract;
  using conf = de.ixvivia.Charis.Conf;
  using datatables = de.ixvivia.Charis.Objects.Tables;
  using dataobjects = de.ixvivia.Charis.Objects.DataObjects;
  using manifests = de.ixvivia.Charis.Objects.Manifest;
  using objects = de.ixvivia.Charis.Objects.Objects;
  using sqlhelper = de.ixvivia.Charis.Objects.SqlHelper;
  using statics = de.ixvivia.Charis.Objects.Statics;
  using tools = de.ixvivia.Charis.Tools;
  using values = de.ixvivia.Charis.Objects.Values;
  using controlChars = System.Char;
  using stringSep = System.StringSplitOptions;


  /// <summary>
  /// Defines an task of the migration of old data to the current structure, which is regularly of a limited lifetime.
  /// </summary>
  public abstract class MigrationTaskExecutionBase : abstractions.Object
  {
    /// <summary>
    /// This is the name of the table, where the instances of the objects are stored in the database.
    /// </summary>
    public override string DbTableName => "MigrationTaskExecution";

    /// <summary>
    /// Returns a fixed count of one, the object itself. CompositionPropertyNames is empty, so no
    /// composed objects are added to the count.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
      var result = 1; // 1 for the object itself 
      return result;
    }

    /// <summary>
    /// Copies the base attributes and then the four own values from source. A null source sets all
    /// four to null through the null-conditional reads. The observer, when one is given, is
    /// advanced once for the copied object, with the source's text as its message.
    /// </summary>
    public virtual void DeepCopyFrom(
      MigrationTaskExecution source,
      tools.ProgressObserver progressObserver = null)
    {
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
      // The base copy runs before quiet mode is started, so only the four own assignments below
      // run quietly.
      base.DeepCopyFrom(source);
      this.StartQuietMode();
      try
      {
        // Only the references are assigned. The referenced tasks themselves are not deep-copied
        // here.
        this.MigrationTask = source?.MigrationTask;
        this.MigrationTaskRef = source?.MigrationTaskRef;
        this.ExecutionStartedOn = source?.ExecutionStartedOn;
        this.ExecutionFinishedOn = source?.ExecutionFinishedOn;
      }
      finally
      {
        // Sits in finally so quiet mode is stopped even when an assignment throws.
        this.StopQuietMode();
      }
    }

    /// <summary>
    /// Records the start time and, in the finally block, logs the duration together with this
    /// method and the object's text. A load that throws is therefore still logged.
    /// </summary>
    public override void DeepLoad()
    {
      var start = DateTime.Now;
      base.DeepLoad();
      this.StartQuietMode();
      try
      {
        if (Id == null) { }
        if (Loid == null) { }
        if (CreatedOn == null) { }
        if (UpdatedOn == null) { }
        if (SortKey == null) { }
        if (this.MigrationTask == null) { }
        if (this.MigrationTaskRef == null) { }
        if (ExecutionStartedOn == null) { }
        if (ExecutionFinishedOn == null) { }
      }
      finally
      {
        this.StopQuietMode();
        conf.Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, this.ToString());
      }
    }


    /// <summary>
    /// Each holder gets this object as its owner and its column name. The same string is used as
    /// the key in UpdateObjectFromPersistentValues, AddUpdateAssignment and AddDbParameter, so
    /// renaming a column means changing all of these places.
    /// </summary>
    protected MigrationTaskExecutionBase()
    {
      this.v_MigrationTask = new values.ReferenceByIdValue<MigrationTask>(this, "MigrationTask");
      this.v_MigrationTaskRef = new values.ReferenceByLoidValue<MigrationTask>(this, "MigrationTaskRef");
      this.v_ExecutionStartedOn = new values.InstantValue(this, "ExecutionStartedOn");
      this.v_ExecutionFinishedOn = new values.InstantValue(this, "ExecutionFinishedOn");
    }

    // value of this.MigrationTask stored in database in column "MigrationTask"
    public MigrationTask MigrationTask
    {
      get { return this.v_MigrationTask._Value; }
      // Assigns only when the new task differs by Equals, so setting the same task again leaves
      // the holder untouched.
      set { if (!Equals(this.v_MigrationTask._Value, value)) this.v_MigrationTask._Value = value; }
    }
    /// <summary>
    /// Holder for the reference kept by Id. AddUpdateCommandParameters writes its Id to the column.
    /// </summary>
    public values.ReferenceByIdValue<MigrationTask> v_MigrationTask { get; }

    // value of this.MigrationTaskRef stored in database in column "MigrationTaskRef"
    public MigrationTask MigrationTaskRef
    {
      get { return this.v_MigrationTaskRef._Value; }
      set { if (!Equals(this.v_MigrationTaskRef._Value, value)) this.v_MigrationTaskRef._Value = value; }
    }
    /// <summary>
    /// Holder for the reference kept by Loid. AddUpdateCommandParameters writes its Loid, not an
    /// Id, to the column.
    /// </summary>
    public values.ReferenceByLoidValue<MigrationTask> v_MigrationTaskRef { get; }

    // value of this.ExecutionStartedOn stored in database in column "ExecutionStartedOn"
    public DateTime? ExecutionStartedOn
    {
      get { return this.v_ExecutionStartedOn._Value; }
      set
      {

        this.v_ExecutionStartedOn._Value = value;
      }
    }
    /// <summary>
    /// Holder for the start instant. The property setter assigns to it on every call.
    /// </summary>
    public values.InstantValue v_ExecutionStartedOn { get; }

    // value of this.ExecutionFinishedOn stored in database in column "ExecutionFinishedOn"
    public DateTime? ExecutionFinishedOn
    {
      get { return this.v_ExecutionFinishedOn._Value; }
      set
      {

        this.v_ExecutionFinishedOn._Value = value;
      }
    }
    /// <summary>
    /// Holder for the finish instant. It is handled the same way as the start instant in every
    /// method of this class.
    /// </summary>
    public values.InstantValue v_ExecutionFinishedOn { get; }



    /// <summary>
    /// Called when attributes of this object have been changed.
    /// </summary>
    public override void OnAmended()
    {
      base.OnAmended();
    }

    /// <summary>
    /// Returns true as soon as the base or any of the four holders reports a change. The order only
    /// decides which check ends the search first.
    /// </summary>
    public override bool IsAmended()
    {
      if (base.IsAmended()) return true;
      if (this.v_MigrationTask.IsAmended()) return true;
      if (this.v_MigrationTaskRef.IsAmended()) return true;
      if (this.v_ExecutionStartedOn.IsAmended()) return true;
      if (this.v_ExecutionFinishedOn.IsAmended()) return true;
      return false;
    }

    /// <summary>
    /// Reinitialises the base values first and then each holder. A holder added in the constructor
    /// also has to be listed here to be reset.
    /// </summary>
    public override void ReinitValues()
    {
      base.ReinitValues();
      this.v_MigrationTask.Reinit();
      this.v_MigrationTaskRef.Reinit();
      this.v_ExecutionStartedOn.Reinit();
      this.v_ExecutionFinishedOn.Reinit();
    }

    public override void ResetTransientValues()
    {
      base.ResetTransientValues();
    }

    protected override void WriteSingleValueCompositions()
    {
      base.WriteSingleValueCompositions();
    }

    /// <summary>
    /// Here go all compositions which don't allow their referenced object to be removed.
    /// </summary>
    protected override void DeleteCompositions()
    {
      base.DeleteCompositions();
    }

    protected override void RefreshDynamicValues()
    {
      base.RefreshDynamicValues();
    }

    /// <summary>
    /// Applies only the keys present in the row dictionary, so a partial row leaves the other
    /// holders as they were. Each holder gets the raw column value and its column name.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
      base.UpdateObjectFromPersistentValues(value);
      if (value.ContainsKey("MigrationTask")) this.v_MigrationTask.AssignValueQuietly(value["MigrationTask"], "MigrationTask");
      if (value.ContainsKey("MigrationTaskRef")) this.v_MigrationTaskRef.AssignValueQuietly(value["MigrationTaskRef"], "MigrationTaskRef");
      if (value.ContainsKey("ExecutionStartedOn")) this.v_ExecutionStartedOn.AssignValueQuietly(value["ExecutionStartedOn"], "ExecutionStartedOn");
      if (value.ContainsKey("ExecutionFinishedOn")) this.v_ExecutionFinishedOn.AssignValueQuietly(value["ExecutionFinishedOn"], "ExecutionFinishedOn");
    }

    /// <summary>
    /// Adds one assignment for each own column after the base ones. The names are the same as those
    /// of the parameters added in AddUpdateCommandParameters.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
      base.AddUpdateAssignments(assignments);
      this.AddUpdateAssignment(assignments, "MigrationTask");
      this.AddUpdateAssignment(assignments, "MigrationTaskRef");
      this.AddUpdateAssignment(assignments, "ExecutionStartedOn");
      this.AddUpdateAssignment(assignments, "ExecutionFinishedOn");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);
      // The Id-based reference is stored as the task's Id and the Loid-based reference as its
      // Loid, matching the two holder types.
      this.AddDbParameter(parameters, "MigrationTask", this.v_MigrationTask.Id);
      this.AddDbParameter(parameters, "MigrationTaskRef", this.v_MigrationTaskRef.Loid);
      this.AddDbParameter(parameters, "ExecutionStartedOn", this.ExecutionStartedOn);
      this.AddDbParameter(parameters, "ExecutionFinishedOn", this.ExecutionFinishedOn);
    }

    /// <summary>
    /// Walks every child element of node and assigns values by element name. Elements with other
    /// names match no case and are ignored. Quiet mode covers only this loop, which runs after the
    /// base update.
    /// </summary>
    public override void UpdateFromXml(System.Xml.XmlNode node)
    {
      base.UpdateFromXml(node);
      this.StartQuietMode();
      try
      {
        foreach (var nodeChild in node.ChildNodes)
        {
          var xmlNode = (XmlNode)nodeChild;
          var value = xmlNode.InnerText;
          // Used only by the two reference cases. A node without an attribute collection or
          // without a Loid attribute yields null here.
          var loid = xmlNode.Attributes?["Loid"]?.Value;
          switch (xmlNode.Name)
          {
            case "Loid":
              if (!string.IsNullOrEmpty(value))
                this.Loid = new Guid(value);
              else
                this.Loid = null;
              // Unlike the other cases, a Loid element writes the object to the database
              // immediately after the Loid is set.
              this.UpdateObjectInDatabase();
              break;
            case "MigrationTask":
              // With a Loid attribute, the task is looked up by Loid first and, if none is found,
              // by Name using the element text. Without the attribute the reference is cleared,
              // even if the text holds a name. Guid.Parse throws on a malformed attribute.
              this.MigrationTask = !string.IsNullOrEmpty(loid) ? abstractions.Object.ObjectByValue<MigrationTask>("Loid", (Guid?)Guid.Parse(loid)) ?? abstractions.Object.ObjectByValue<MigrationTask>("Name", value) : null;
              break;
            case "MigrationTaskRef":
              // Same lookup rule as for MigrationTask, applied to the Loid-based reference.
              this.MigrationTaskRef = !string.IsNullOrEmpty(loid) ? abstractions.Object.ObjectByValue<MigrationTask>("Loid", (Guid?)Guid.Parse(loid)) ?? abstractions.Object.ObjectByValue<MigrationTask>("Name", value) : null;
              break;
            case "ExecutionStartedOn":
              // Empty text clears the instant. Any other text is parsed with the invariant
              // culture, so the result does not depend on the machine's culture. Text that does
              // not parse throws FormatException and ends the loop.
              this.ExecutionStartedOn = string.IsNullOrEmpty(value) 
                    ? null 
                    : (DateTime?)DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
              break;
            case "ExecutionFinishedOn":
              this.ExecutionFinishedOn = string.IsNullOrEmpty(value) 
                    ? null 
                    : (DateTime?)DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
              break;
          }
        }
      }
      finally
      {
        this.StopQuietMode();
      }
    }

    /// <summary>
    /// Writes the four own elements after the base elements, using the element names that
    /// UpdateFromXml matches.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
      base.WriteXml(writer);
      writer.WriteElement("MigrationTask", this.MigrationTask);
      writer.WriteElement("MigrationTaskRef", this.MigrationTaskRef);
      writer.WriteElement("ExecutionStartedOn", this.ExecutionStartedOn);
      writer.WriteElement("ExecutionFinishedOn", this.ExecutionFinishedOn);
    }

    /// <summary>
    /// Returns a light weight data object which contains only the Loids for the referenced objects.
    /// </summary>
    /// <returns>Returns MigrationTaskExecution</returns>
    public dataobjects.MigrationTaskExecution ToLightWeightDataObject()
    {
      // Reduces each task reference to its Loid, or to null when no task is set. The dates and
      // base keys are copied unchanged.
      return new dataobjects.MigrationTaskExecution
        {
          Id = Id,
          Loid = Loid,
          CreatedOn = CreatedOn,
          UpdatedOn = UpdatedOn,
          SortKey = SortKey,
          MigrationTask = (this.MigrationTask)?.Loid,
          MigrationTaskRef = (MigrationTaskRef)?.Loid,
          ExecutionStartedOn = this.ExecutionStartedOn,
          ExecutionFinishedOn = this.ExecutionFinishedOn
        };
    }

    /// <summary>
    /// Returns a data object which holds the values of this object and the Loids of its referenced objects.
    /// </summary>
    /// <returns></returns>
    public dataobjects.MigrationTaskExecution ToDataObject()
    {
      // Fills the same fields as ToLightWeightDataObject, with both references reduced to Loids.
      return new dataobjects.MigrationTaskExecution
        {
          Id = Id,
          Loid = Loid,
          CreatedOn = CreatedOn,
          UpdatedOn = UpdatedOn,
          SortKey = SortKey,
          MigrationTask = (this.MigrationTask)?.Loid,
          MigrationTaskRef = (MigrationTaskRef)?.Loid,
          ExecutionStartedOn = this.ExecutionStartedOn,
          ExecutionFinishedOn = this.ExecutionFinishedOn
        };
    }

    /// <summary>
    /// Takes the values from the provided dataobject and copies them into this object.
    /// Only values are imported where a Loid is provided in the data object.
    /// </summary>
    /// <param name="from">MigrationTaskExecution to be copied from.</param>
    public void UpdateFromDataObject(dataobjects.MigrationTaskExecution from)
    {
      // Id and SortKey are not taken from the data object. Loid and the creation and update stamps
      // are overwritten even when they are null in from.
      this.Loid = from.Loid;
      this.CreatedOn = from.CreatedOn;
      this.UpdatedOn = from.UpdatedOn;
      // Each reference is resolved again from the Loid held in the data object.
      MigrationTask = abstractions.Object.ObjectByLoid<MigrationTask>(from.MigrationTask);
      MigrationTaskRef = abstractions.Object.ObjectByLoid<MigrationTask>(from.MigrationTaskRef);
      this.ExecutionStartedOn = from.ExecutionStartedOn;
      this.ExecutionFinishedOn = from.ExecutionFinishedOn;
    }

    /// <summary>
    /// Retrurns the entity name.
    /// This way the decision tables can be used with objetcs.
    /// </summary>
    public override string EntityName => "migration task execution";

    /// <summary>
    /// Returns all column names with a common prefix.
    /// </summary>
    /// <returns>Returns names of all columns for migration task executions joined by commas.</returns>
    public static string GetColumnNamesAsString(string prefix)
    {
      // Puts the alias and brackets around every column. For example, prefix x gives x.[Id],
      // x.[Loid] and so on through x.[ExecutionFinishedOn], joined by commas.
      var result = tools.StringListExtension.ToCommaSeparatedString(ColumnNames.Select(name => prefix +  ".[" + name + "]" ));
      return result;
    }

    /// <summary>
    /// The name of the table in the database.
    /// </summary>
    public static readonly string TableName = "MigrationTaskExecution";

    /// <summary>
    /// The names of the columns in the database. 
    /// </summary>
    public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "MigrationTask", "MigrationTaskRef", "ExecutionStartedOn", "ExecutionFinishedOn" };

    /// <summary>
    /// All names of the columns
    /// </summary>
    public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "MigrationTask", "MigrationTaskRef", "ExecutionStartedOn", "ExecutionFinishedOn" };

    /// <summary>
    /// Array of all attribute names, which are compositions of other objects.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = new string[] {  };

    /// <summary>
    /// For objects with composition use this name to identify the composed objects in a context.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "";


    public static MigrationTaskExecution NewObject()
    {
      return abstractions.Object.NewObject<MigrationTaskExecution>();
    }

    /// <summary>
    /// Maps a display key to each object's Id. Without an inverse attribute name, all objects are
    /// taken. Otherwise the objects taken are those whose named column equals the Id of
    /// inverseAttributeTarget, which is null when the target is not an Object.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(
      string inverseAttributeName = null,
      object inverseAttributeTarget = null)
    {
      var inverseId = (inverseAttributeTarget as abstractions.Object)?.Id;
      var objects = 
        string.IsNullOrEmpty(inverseAttributeName)
          ? AllObjects()
          : ObjectsByValue(inverseAttributeName, inverseId);

      // Objects without an Id are skipped. The key joins the object's text with its technical Id
      // string, and ToDictionary throws if two objects produce the same key.
      var result = objects.Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
      return result;
    }

    public static IList<MigrationTaskExecution> AllObjects(conf.DatabaseSettings settings = null)
    {
      return abstractions.Object.AllObjects<MigrationTaskExecution>(settings);
    }

    /// <summary>
    /// Returns at most ten rows from the table aliased x, ordered by oldest UpdatedOn first with Id
    /// breaking ties. additionalJoins and additionalConditions are inserted into the SQL text as
    /// given. Because the where clause starts with 1=1, any additional condition has to begin with
    /// and. The base class adds the condition built from knownUpTo and knownUpToId.
    /// </summary>
    public static IList<MigrationTaskExecution> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
      var sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {abstractions.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
      return abstractions.Object.ObjectsUsingSql<MigrationTaskExecution>(sql);
    }

    /// <summary>
    /// Forwards to the generic lookup by Id, passing the optional database settings along.
    /// </summary>
    public static MigrationTaskExecution ObjectById(int? id, conf.DatabaseSettings settings = null)
    {
      return abstractions.Object.ObjectById<MigrationTaskExecution>(id, settings);
    }

    /// <summary>
    /// Forwards to the generic lookup by Loid, passing the optional database settings along.
    /// </summary>
    public static MigrationTaskExecution ObjectByLoid(Guid? loid, conf.DatabaseSettings settings = null)
    {
      return abstractions.Object.ObjectByLoid<MigrationTaskExecution>(loid, settings);
    }

    public static MigrationTaskExecution OwnObject()
    {
      return abstractions.Object.OwnObject<MigrationTaskExecution>();
    }

    /// <summary>
    /// Each overload passes the column and the typed value to the generic lookup. The value's
    /// static type picks the overload, so a bare null argument needs a cast to choose one.
    /// </summary>
    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, bool? value)
    {
      return abstractions.Object.ObjectsByValue<MigrationTaskExecution>(columnName, value);
    }

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, Guid? value)
    {
      return abstractions.Object.ObjectsByValue<MigrationTaskExecution>(columnName, value);
    }

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, DateTime? value)
    {
      return abstractions.Object.ObjectsByValue<MigrationTaskExecution>(columnName, value);
    }

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, int? value)
    {
      return abstractions.Object.ObjectsByValue<MigrationTaskExecution>(columnName, value);
    }

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, decimal? value)
    {
      return abstractions.Object.ObjectsByValue<MigrationTaskExecution>(columnName, value);
    }

    public static IList<MigrationTaskExecution> ObjectsByValue(string columnName, string value)
    {
      return abstractions.Object.ObjectsByValue<MigrationTaskExecution>(columnName, value);
    }

    /// <summary>
    /// Runs the given SQL as written. Its column list has to fit this type, as
    /// GetColumnNamesAsString produces.
    /// </summary>
    public static IList<MigrationTaskExecution> ObjectsUsingSql(string sql, conf.DatabaseSettings settings = null)
    {
      return abstractions.Object.ObjectsUsingSql<MigrationTaskExecution>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // value is cast with as string, so a value that is not a string becomes null in the LIKE
      // condition.
      return abstractions.Object.BuildSelectStatement(typeof(MigrationTaskExecution), new sqlhelper.LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
      // Builds an equality condition on the single named column against value.
      return abstractions.Object.BuildSelectStatement(typeof(MigrationTaskExecution), new sqlhelper.EqualCondition(new sqlhelper.EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(sqlhelper.SqlCondition condition)
    {
      return abstractions.Object.BuildSelectStatement(typeof(MigrationTaskExecution), condition);
    }

    public static string BuildSelectStatement(
      sqlhelper.SqlCondition condition,
      sqlhelper.OrderByColumn orderByColumns)
    {
      return abstractions.Object.BuildSelectStatement(typeof(MigrationTaskExecution), condition, orderByColumns);
    }

    public static string BuildSelectStatement(
      sqlhelper.SqlCondition condition,
      sqlhelper.OrderByColumn orderByColumns,
      string name)
    {
      // A single order column is wrapped in a one-element array, and a null order column is passed
      // on as null rather than as an empty list.
      return abstractions.Object.BuildSelectStatement(typeof(MigrationTaskExecution), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(
      sqlhelper.SqlCondition condition,
      IList<sqlhelper.OrderByColumn> orderByColumns)
    {
      return abstractions.Object.BuildSelectStatement(typeof(MigrationTaskExecution), condition, orderByColumns);
    }

    public static string BuildSelectStatement(
      sqlhelper.SqlCondition condition,
      IList<sqlhelper.OrderByColumn> orderByColumns,
      string tableNameInSql)
    {
      return abstractions.Object.BuildSelectStatement(typeof(MigrationTaskExecution), condition, orderByColumns, tableNameInSql);
    }
  }
}
