using System.Collections.Generic;
using System.Xml;
using System;
using System.Reflection;
using System.Linq;
using System.Data.Common;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Types;
using de.ixvivia.Charis.Objects.Builders;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Interfaces;
using de.ixvivia.Charis.Objects.DbHelper;
using de.ixvivia.Charis.Tools;
namespace de.ixvivia.Charis.Objects.Objects {
  /// <summary>
  /// Initialization settings for the diagram
  /// </summary>
  public abstract class ParameterForEntityDiagramBase: de.ixvivia.Charis.Objects.Abstract.Object {
    /// <summary>
    /// The name of the corresponding database table
    /// </summary>
    public override string DbTableName {
      get { return "ParameterForEntityDiagram"; }
    }

    /// <summary>
    /// Returns the count of compositions of the current object plus 1 (for self))
    /// </summary>
    public int GetCompositionObjectsCount() {
      // There are no compositions, so the count is always 1 for the object itself.
      int result = 1;
      return result;
    }

    /// <summary>
    /// Copies the attributes from the other object to the current object without taking the database or saving into accout
    /// </summary>
    /// <param name="source"></param>
    /// <param name="progressObserver"></param>
    public virtual void DeepCopyFrom(ParameterForEntityDiagram source, ProgressObserver? progressObserver = null) {
      // The progress message is the source's ToString and may be null when the source is null.
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

      base.DeepCopyFrom(source);
      // Quiet mode stays on only while the flags are copied. The finally block ends it even if an
      // assignment throws.
      StartQuietMode();
      
      try {
        // A null source clears every flag to null rather than throwing, because of the ?.
        // operator.
        ShowAdministrationEntities = source?.ShowAdministrationEntities;
        ShowParameterEntities = source?.ShowParameterEntities;
        ShowAllReferences = source?.ShowAllReferences;
        ShowSelfReferences = source?.ShowSelfReferences;
        ShowNetworkOfTheSelectedEntityOnly = source?.ShowNetworkOfTheSelectedEntityOnly;
      } finally {
        StopQuietMode();
        
      }
    }

    /// <summary>
    /// Placeholder function. Loads all attributes and relations that are composition root of another object.
    /// Overwrite in inheriting classes to call this function and
    /// to load all attributes and relations (where cardinality n-to-1 attributes need to be loaded too) of the inheriting class
    /// </summary>
    public override void DeepLoad() {
      DateTime start = DateTime.Now;
      base.DeepLoad();
      StartQuietMode();
      
      // Every branch here is empty, so the loop over attributes only runs through base.DeepLoad
      // and the logging.
      try {
        if(Id == null) {
        }
        if(Loid == null) {
        }
        if(CreatedOn == null) {
        }
        if(UpdatedOn == null) {
        }
        if(SortKey == null) {
        }
        if(ShowAdministrationEntities == null) {
        }
        if(ShowParameterEntities == null) {
        }
        if(ShowAllReferences == null) {
        }
        if(ShowSelfReferences == null) {
        }
        if(ShowNetworkOfTheSelectedEntityOnly == null) {
        }
      } finally {
        // The duration is logged even when loading throws, because this runs in the finally block.
        StopQuietMode();
        MethodBase? m = MethodBase.GetCurrentMethod();
        if(m != null)
          Log.LogDuration(m, start, this.ToString());
      }
    }
          /// <summary>
          /// Each value container is bound to this object under its column name. That name is the
          /// key used by UpdateObjectFromPersistentValues, AddUpdateAssignment and AddDbParameter.
          /// </summary>
          protected ParameterForEntityDiagramBase() {
        v_ShowAdministrationEntities = new BooleanValue(this, "ShowAdministrationEntities");
              v_ShowParameterEntities = new BooleanValue(this, "ShowParameterEntities");
              v_ShowAllReferences = new BooleanValue(this, "ShowAllReferences");
              v_ShowSelfReferences = new BooleanValue(this, "ShowSelfReferences");
              v_ShowNetworkOfTheSelectedEntityOnly = new BooleanValue(this, "ShowNetworkOfTheSelectedEntityOnly");
              }
        /// <summary>
    /// Diagram contains all /AdministrationEntity
    /// </summary>
    public bool? ShowAdministrationEntities {
      get { return v_ShowAdministrationEntities._Value; }
      set { v_ShowAdministrationEntities._Value = value; }
    }
    /// <summary>
    /// Value container for ShowAdministrationEntities
    /// </summary>
    public BooleanValue v_ShowAdministrationEntities { get; }
    /// <summary>
    /// Diagram contains all /ParameterEntity
    /// </summary>
    public bool? ShowParameterEntities {
      get { return v_ShowParameterEntities._Value; }
      set { v_ShowParameterEntities._Value = value; }
    }
    /// <summary>
    /// Value container for ShowParameterEntities
    /// </summary>
    public BooleanValue v_ShowParameterEntities { get; }
    /// <summary>
    /// Diagram contains all /AttributeType
    /// </summary>
    public bool? ShowAllReferences {
      get { return v_ShowAllReferences._Value; }
      set { v_ShowAllReferences._Value = value; }
    }
    /// <summary>
    /// Value container for ShowAllReferences
    /// </summary>
    public BooleanValue v_ShowAllReferences { get; }
    /// <summary>
    /// Diagram contains all /AttributeType
    /// </summary>
    public bool? ShowSelfReferences {
      get { return v_ShowSelfReferences._Value; }
      set { v_ShowSelfReferences._Value = value; }
    }
    /// <summary>
    /// Value container for ShowSelfReferences
    /// </summary>
    public BooleanValue v_ShowSelfReferences { get; }
    /// <summary>
    /// Diagram contains all /AttributeType
    /// </summary>
    public bool? ShowNetworkOfTheSelectedEntityOnly {
      get { return v_ShowNetworkOfTheSelectedEntityOnly._Value; }
      set { v_ShowNetworkOfTheSelectedEntityOnly._Value = value; }
    }
    /// <summary>
    /// Value container for ShowNetworkOfTheSelectedEntityOnly
    /// </summary>
    public BooleanValue v_ShowNetworkOfTheSelectedEntityOnly { get; }

    /// <exclude/>
    public override void OnAmended() {
      base.OnAmended();
    }

    /// <exclude/>
    public override bool IsAmended() {
      // The object counts as amended when the base or any one flag container reports a change. The
      // first hit returns at once.
      if(base.IsAmended())
        return true;
      if(v_ShowAdministrationEntities.IsAmended())
        return true;
      if(v_ShowParameterEntities.IsAmended())
        return true;
      if(v_ShowAllReferences.IsAmended())
        return true;
      if(v_ShowSelfReferences.IsAmended())
        return true;
      if(v_ShowNetworkOfTheSelectedEntityOnly.IsAmended())
        return true;
      return false;
    }

    /// <exclude/>
    public override void ReinitValues() {
      // Every flag container is reset together with the base values. A new flag needs a Reinit
      // line here.
      base.ReinitValues();
      v_ShowAdministrationEntities.Reinit();
      v_ShowParameterEntities.Reinit();
      v_ShowAllReferences.Reinit();
      v_ShowSelfReferences.Reinit();
      v_ShowNetworkOfTheSelectedEntityOnly.Reinit();
    }

    /// <summary>
    /// Resets all transient (non persistent) properties
    /// </summary>
    public override void ResetTransientValues() {
      base.ResetTransientValues();
    }

    /// <exclude/>
    protected override void  WriteSingleValueCompositions() {
      base.WriteSingleValueCompositions();
    }

    /// <exclude/>
    protected override void DeleteCompositions() {
      base.DeleteCompositions();
    }

    /// <summary>
    /// Updates the values of all calculated attributes of cardinality 0..1
    /// </summary>
    protected override void RefreshDynamicValues() {
      base.RefreshDynamicValues();
    }

    /// <exclude/>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value) {
      base.UpdateObjectFromPersistentValues(value);
      // A key that is missing leaves its value untouched, while a key that holds null assigns
      // null. Partial column sets therefore update only the columns they contain.
      if(value.ContainsKey("ShowAdministrationEntities")) v_ShowAdministrationEntities.AssignValueQuietly(value["ShowAdministrationEntities"], "ShowAdministrationEntities");
      if(value.ContainsKey("ShowParameterEntities")) v_ShowParameterEntities.AssignValueQuietly(value["ShowParameterEntities"], "ShowParameterEntities");
      if(value.ContainsKey("ShowAllReferences")) v_ShowAllReferences.AssignValueQuietly(value["ShowAllReferences"], "ShowAllReferences");
      if(value.ContainsKey("ShowSelfReferences")) v_ShowSelfReferences.AssignValueQuietly(value["ShowSelfReferences"], "ShowSelfReferences");
      if(value.ContainsKey("ShowNetworkOfTheSelectedEntityOnly")) v_ShowNetworkOfTheSelectedEntityOnly.AssignValueQuietly(value["ShowNetworkOfTheSelectedEntityOnly"], "ShowNetworkOfTheSelectedEntityOnly");
    }

    /// <exclude/>
    protected override void AddUpdateAssignments(List<string> assignments) {
      base.AddUpdateAssignments(assignments);
      // The assignments here and the parameters in AddUpdateCommandParameters must name the same
      // columns, so a column added to one must be added to the other.
      AddUpdateAssignment(assignments,"ShowAdministrationEntities");
      AddUpdateAssignment(assignments,"ShowParameterEntities");
      AddUpdateAssignment(assignments,"ShowAllReferences");
      AddUpdateAssignment(assignments,"ShowSelfReferences");
      AddUpdateAssignment(assignments,"ShowNetworkOfTheSelectedEntityOnly");
    }

    /// <exclude/>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
      base.AddUpdateCommandParameters(parameters);
      AddDbParameter(parameters, "ShowAdministrationEntities", ShowAdministrationEntities);
      AddDbParameter(parameters, "ShowParameterEntities", ShowParameterEntities);
      AddDbParameter(parameters, "ShowAllReferences", ShowAllReferences);
      AddDbParameter(parameters, "ShowSelfReferences", ShowSelfReferences);
      AddDbParameter(parameters, "ShowNetworkOfTheSelectedEntityOnly", ShowNetworkOfTheSelectedEntityOnly);
    }

    /// <exclude/>
    public override void UpdateFromXml(XmlNode node) {
      base.UpdateFromXml(node);
      StartQuietMode();
      try {
        // Child elements with an unknown name are ignored. The same name given twice keeps the
        // last value. An element that is missing leaves its property as it was.
        foreach(XmlNode child in node.ChildNodes) {
          string value = child.InnerText;
          string? valueLoid = child.Attributes?["Loid"]?.Value;

          switch(child.Name) {
          case "Loid":
            if(!string.IsNullOrEmpty(value))
              Loid = new Guid((string)value);
            else
              Loid = null;
            // Reached only when a Loid element appears. The object is written to the database with
            // the new Loid at that point, before later child elements have been read. The Show
            // flags that follow it in the XML are therefore not part of this write, and they
            // follow the order of the child nodes.
            UpdateObjectInDatabase();
            break;

          case "ShowAdministrationEntities":
            if(!string.IsNullOrEmpty(value))
              ShowAdministrationEntities = bool.Parse((string)value);
            else
              ShowAdministrationEntities = null;
            break;

          case "ShowParameterEntities":
            if(!string.IsNullOrEmpty(value))
              ShowParameterEntities = bool.Parse((string)value);
            else
              ShowParameterEntities = null;
            break;

          case "ShowAllReferences":
            if(!string.IsNullOrEmpty(value))
              ShowAllReferences = bool.Parse((string)value);
            else
              ShowAllReferences = null;
            break;

          case "ShowSelfReferences":
            if(!string.IsNullOrEmpty(value))
              ShowSelfReferences = bool.Parse((string)value);
            else
              ShowSelfReferences = null;
            break;

          case "ShowNetworkOfTheSelectedEntityOnly":
            if(!string.IsNullOrEmpty(value))
              ShowNetworkOfTheSelectedEntityOnly = bool.Parse((string)value);
            else
              ShowNetworkOfTheSelectedEntityOnly = null;
            break;
          }
        }
      } finally {
        StopQuietMode();
        
      }
    }

    /// <exclude/>
    public override void WriteXml(XmlWriter writer) {
      base.WriteXml(writer);
      // The elements are written in the same order and with the same names that UpdateFromXml
      // reads.
      writer.WriteElement("ShowAdministrationEntities", ShowAdministrationEntities);
      writer.WriteElement("ShowParameterEntities", ShowParameterEntities);
      writer.WriteElement("ShowAllReferences", ShowAllReferences);
      writer.WriteElement("ShowSelfReferences", ShowSelfReferences);
      writer.WriteElement("ShowNetworkOfTheSelectedEntityOnly", ShowNetworkOfTheSelectedEntityOnly);
    }

    /// <summary>
    /// Creates an DataObject from this object
    /// </summary>
    public ParameterForEntityDiagram ToLightWeightDataObject() {
      // Same fields as ToDataObject, since no compositions or relations are carried.
      return new ParameterForEntityDiagram {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey,
        ShowAdministrationEntities = ShowAdministrationEntities,
        ShowParameterEntities = ShowParameterEntities,
        ShowAllReferences = ShowAllReferences,
        ShowSelfReferences = ShowSelfReferences,
        ShowNetworkOfTheSelectedEntityOnly = ShowNetworkOfTheSelectedEntityOnly,
      };
    }

    /// <summary>
    /// Creates an DataObject from this object
    /// </summary>
    public ParameterForEntityDiagram ToDataObject() {
      return new ParameterForEntityDiagram {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey,
        ShowAdministrationEntities = ShowAdministrationEntities,
        ShowParameterEntities = ShowParameterEntities,
        ShowAllReferences = ShowAllReferences,
        ShowSelfReferences = ShowSelfReferences,
        ShowNetworkOfTheSelectedEntityOnly = ShowNetworkOfTheSelectedEntityOnly,

      };
    }

    /// <summary>
    /// Updates this object from a DataObject
    /// </summary>
    public void UpdateFromDataObject(ParameterForEntityDiagram from) {
      // Id and SortKey are not copied, so this object keeps its own identity and order.
      Loid = from.Loid;
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;
      ShowAdministrationEntities = from.ShowAdministrationEntities;
      ShowParameterEntities = from.ShowParameterEntities;
      ShowAllReferences = from.ShowAllReferences;
      ShowSelfReferences = from.ShowSelfReferences;
      ShowNetworkOfTheSelectedEntityOnly = from.ShowNetworkOfTheSelectedEntityOnly;
    }

    /// <exclude/>
    public override string EntityName { get { return "parameter for entity diagram"; } }

    /// <summary>
    /// Returns the column names of the parameter for entity diagram stringyfied
    /// </summary>
    /// <param name="prefix">e.g. p</param>
    public static string GetColumnNamesAsString(string prefix) {
      // For example, the prefix "x" gives "x.[Id], x.[Loid], ...". The prefix and brackets are
      // added to every name in ColumnNames.
      return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    /// <exclude/>
    public static ParameterForEntityDiagram NewObject() {
      return NewObject<ParameterForEntityDiagram>();
    }

    /// <exclude/>
    public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null) {
      int? inverseAttributeTargetId =  ( inverseAttributeTarget ) is Abstract.Object o ? o.Id : null;
      // With no inverse attribute name every object is listed, otherwise only the objects whose
      // column matches the target's Id. A target that is not an Abstract.Object filters by null.
      // Objects without an Id are dropped.
      return (! String.IsNullOrEmpty(inverseAttributeName) ? ObjectsByValue<ParameterForEntityDiagram>(inverseAttributeName ?? "" , inverseAttributeTargetId ) : AllObjects<ParameterForEntityDiagram>())
        .Where(x => x.Id != null)
        .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",x => x.Id ?? 0);
    }

    /// <summary>
    /// Returns all existing ParameterForEntityDiagram-objects from the database
    /// </summary>
    /// <param name="settings">DatabaseSettings or null</param>
    public static IList<ParameterForEntityDiagram> AllObjects(DatabaseSettings? settings = null) {
      return AllObjects<ParameterForEntityDiagram>(settings);
    }

    /// <summary>
    /// Returns all existing ParameterForEntityDiagram-objects from the database
    /// </summary>
    /// <param name="additionalJoins">Additional joins for the sql query</param>
    /// <param name="additionalConditions">Additional conditions for the sql query</param>
    /// <param name="knownUpTo">Only objects which update time is greater than the given</param>
    /// <param name="knownUpToId">Only if UpdatedOn equal to knownUpTo, only objects which id is greater than the given knownUpToId</param>
    public static IList<ParameterForEntityDiagram> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
      // Only the first 10 rows in UpdatedOn, Id order are returned. To page onward, pass the
      // UpdatedOn and Id of the last returned row back as knownUpTo and knownUpToId. The Id
      // tie-break keeps rows that share one UpdatedOn from being skipped or repeated between
      // pages.
      string sql = $@"select top 10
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
      return ObjectsUsingSql<ParameterForEntityDiagram>(sql);
    }

    /// <summary>
    /// Returns the ParameterForEntityDiagram from the database by its id
    /// </summary>
    /// <param name="id">Object id</param>
    /// <param name="settings">DatabaseSettings or null</param>
    public static ParameterForEntityDiagram? ObjectById(int? id, DatabaseSettings? settings = null) {
      return ObjectById<ParameterForEntityDiagram>(id, settings);
    }

    /// <summary>
    /// Returns the ParameterForEntityDiagram from the database by its loid
    /// </summary>
    /// <param name="loid">Object guid</param>
    /// <param name="settings">DatabaseSettings or null</param>
    public static ParameterForEntityDiagram? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) {
      return ObjectByLoid<ParameterForEntityDiagram>(loid, settings);
    }

    /// <summary>
    /// Returns the existing own ParameterForEntityDiagram object from the database
    /// </summary>
    public static ParameterForEntityDiagram OwnObject() {
      return OwnObject<ParameterForEntityDiagram>();
    }

    /// <summary>
    /// Returns all existing ParameterForEntityDiagram-objects with the given value-parameters from the database
    /// </summary>
    /// <param name="columnName">The name of the column or attribute in the Database</param>
    /// <param name="value">The value to filter with</param>
    public static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, bool? value) {
      return ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
    }

    /// <summary>
    /// Returns all existing ParameterForEntityDiagram-objects with the given value-parameters from the database
    /// </summary>
    /// <param name="columnName">The name of the column or attribute in the Database</param>
    /// <param name="value">The value to filter with</param>
    public static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, Guid? value) {
      return ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
    }

    /// <summary>
    /// Returns all existing ParameterForEntityDiagram-objects with the given value-parameters from the database
    /// </summary>
    /// <param name="columnName">The name of the column or attribute in the Database</param>
    /// <param name="value">The value to filter with</param>
    public static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, DateTime? value) {
      return ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
    }

    /// <summary>
    /// Returns all existing ParameterForEntityDiagram-objects with the given value-parameters from the database
    /// </summary>
    /// <param name="columnName">The name of the column or attribute in the Database</param>
    /// <param name="value">The value to filter with</param>
    public static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, int? value) {
      return ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
    }

    /// <summary>
    /// Returns all existing ParameterForEntityDiagram-objects with the given value-parameters from the database
    /// </summary>
    /// <param name="columnName">The name of the column or attribute in the Database</param>
    /// <param name="value">The value to filter with</param>
    public static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, decimal? value) {
      return ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
    }

    /// <summary>
    /// Returns all existing ParameterForEntityDiagram-objects with the given value-parameters from the database
    /// </summary>
    /// <param name="columnName">The name of the column or attribute in the Database</param>
    /// <param name="value">The value to filter with</param>
    public static IList<ParameterForEntityDiagram> ObjectsByValue(string columnName, string value) {
      return ObjectsByValue<ParameterForEntityDiagram>(columnName, value);
    }

    /// <summary>
    /// Returns all existing ParameterForEntityDiagram-objects from the database corresponding to the given SQL
    /// </summary>
    /// <param name="sql">Sql statement</param>
    /// <param name="settings">DatabaseSettings or null</param>
    public static IList<ParameterForEntityDiagram> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) {
      return ObjectsUsingSql<ParameterForEntityDiagram>(sql, settings);
    }

    /// <exclude/>
    public static string BuildSelectStatementUsingLike(string columnName, object? value) {
      // A value that is not a string reaches LikeCondition as null.
      return BuildSelectStatement(typeof(ParameterForEntityDiagram), new LikeCondition(columnName, value as string));
    }

    /// <exclude/>
    public static string BuildSelectStatement(string columnName, object? value) {
      return BuildSelectStatement(typeof(ParameterForEntityDiagram), new EqualCondition(new EqualColumn(columnName), value));
    }

    /// <exclude/>
    public static string BuildSelectStatement(SqlCondition? condition) {
      return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition);
    }

    /// <exclude/>
    public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns) {
      return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition, orderByColumns);
    }

    /// <exclude/>
    public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns, string? name) {
      // A single order column is wrapped in a one-element list, and null stays null.
      return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition, orderByColumns == null ? null : new List<OrderByColumn> { orderByColumns }, name);
    }

    /// <exclude/>
    public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns) {
      return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition, orderByColumns);
    }

    /// <exclude/>
    public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql) {
      return BuildSelectStatement(typeof(ParameterForEntityDiagram), condition, orderByColumns, tableNameInSql);
    }

    /// <exclude/>
    public static readonly string TableName = "ParameterForEntityDiagram";
    /// <exclude/>
    public static readonly string[] ColumnNames = new[] {
      "Id", 
      "Loid", 
      "CreatedOn", 
      "UpdatedOn", 
      "SortKey", 
      "ShowAdministrationEntities", 
      "ShowParameterEntities", 
      "ShowAllReferences", 
      "ShowSelfReferences", 
      "ShowNetworkOfTheSelectedEntityOnly", 
    };
    /// <exclude/>
    public static readonly string[] AllColumnNames = new[] {
       
       "Id", 
       "Loid", 
       "CreatedOn", 
       "UpdatedOn", 
       "SortKey", 
       "ShowAdministrationEntities", 
       "ShowParameterEntities", 
       "ShowAllReferences", 
       "ShowSelfReferences", 
       "ShowNetworkOfTheSelectedEntityOnly", 
     };
    /// <exclude/>
    public static readonly string[] CompositionPropertyNames = new string[] { 
      
    };
    /// <exclude/>
    public static readonly string IdentifyingAttributeName = "";
  }
}
