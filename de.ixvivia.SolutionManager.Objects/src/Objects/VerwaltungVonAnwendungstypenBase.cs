/*
 * Abstract persisted base for the VerwaltungVonAnwendungstypen entity, stored in one table with
 * six columns, where Owner (a User referenced by Id) is the only value this class declares itself.
 * Anwendungstypen is not a column: it is filled lazily with every Anwendungstyp of the same
 * database and cleared again in RefreshDynamicValues. The base Object drives persistence through
 * the overrides here, which read Owner from loaded rows, add it to UPDATE statements and report it
 * in change tracking. The class also converts to and from XML and data objects, and offers static
 * query and SELECT-builder helpers that delegate to Object with this type. Its row actions forward
 * to IObjectAdministration for the "Anwendungstypen" rows.
 */
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Core;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.SolutionManager.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Objects;
using Object=de.ixvivia.Charis.Objects.Abstract.Object;
namespace de.ixvivia.SolutionManager.Objects.Objects {
public abstract class VerwaltungVonAnwendungstypenBase:Object {
  public static readonly string TableName="VerwaltungVonAnwendungstypen";
  /// <summary>
  /// ColumnNames and AllColumnNames list the same six columns. GetColumnNamesAsString builds its
  /// select list from ColumnNames, so a new persisted column must be added here and in the read and
  /// update overrides below.
  /// </summary>
  public static readonly string[] ColumnNames=new string[] {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner"};
  public static readonly string[] AllColumnNames=new string[] {"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner"};
  public override string DbTableName { get { return "VerwaltungVonAnwendungstypen"; } }
  public static readonly string[] CompositionPropertyNames=new string[] {};
  public static readonly string IdentifyingAttributeName="";
  /// <summary>
  /// Cache behind the Anwendungstypen property. Null means it is not loaded yet, and
  /// RefreshDynamicValues sets it back to null.
  /// </summary>
  protected IList<Anwendungstyp> anwendungstypen;
  /// <summary>
  /// Only "Anwendungstypen" produces a new Anwendungstyp. Every other attribute name returns null.
  /// </summary>
  public override Object AddObjectFor(string attributeName) {
    if (attributeName=="Anwendungstypen") { return Object.NewObject<Anwendungstyp>(); }
    return null;
  }
  public virtual string AnwendungstypAusAnwendungstypenÖffnen(IObjectAdministration admin) {
    admin.ActivateSelectedRow("Anwendungstypen"); return null;
  }
  public virtual string AnwendungstypInAnwendungstypenAnlegen(IObjectAdministration admin) {
    admin.AddRow("Anwendungstypen",true); return null;
  }
  /// <summary>
  /// Unlike the other row actions, which return null, deleting returns a fixed text telling the
  /// user to delete model data in target databases through data migration tasks.
  /// </summary>
  public virtual string AnwendungstypAusAnwendungstypenLöschen(IObjectAdministration admin) {
    admin.DeleteSelectedRow("Anwendungstypen"); return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
  }
  public virtual string AnwendungstypAusAnwendungstypenNachOben(IObjectAdministration admin) {
    admin.MoveUpSelectedRow("Anwendungstypen"); return null;
  }
  public virtual string AnwendungstypAusAnwendungstypenNachUnten(IObjectAdministration admin) {
    admin.MoveDownSelectedRow("Anwendungstypen"); return null;
  }
  public int GetCompositionObjectsCount() { return 1; }

  /// <summary>
  /// A null source still reports a null message and sets Owner to null. The try/finally ends quiet
  /// mode even if the Owner assignment throws.
  /// </summary>
  public virtual void DeepCopyFrom(VerwaltungVonAnwendungstypen source,ProgressObserver progressObserver=null) {
    progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
    base.DeepCopyFrom(source);
    this.StartQuietMode();
    try {
      this.Owner=source?.Owner;
    }
    finally { this.StopQuietMode(); }
  }
  /// <summary>
  /// Each property is read once and the result discarded, so that every value gets loaded. The
  /// finally block ends quiet mode and logs the time elapsed since start, even when loading throws.
  /// </summary>
  public override void DeepLoad() {
    var start=DateTime.Now;
    base.DeepLoad();
    this.StartQuietMode();
    try {
      _=base.Id; _=base.Loid; _=base.CreatedOn; _=base.UpdatedOn;_=base.SortKey;_=this.Owner;
    }
    finally {
      this.StopQuietMode();
      Log.LogDuration(MethodBase.GetCurrentMethod(),start,this.ToString());
    }
  }

  //-------------------------------------------------------------------------
  #region "Values"
  protected VerwaltungVonAnwendungstypenBase() {
    // Owner lives in a ReferenceByIdValue bound to this object under the column name "Owner". The
    // same name is used by the read, update and XML code.
    v_Owner=new ReferenceByIdValue<User>(this,
      "Owner",
      false);
  }
  /// <summary>
  /// The setter assigns only when Object.Equals reports a difference. Setting the same User again,
  /// or null over null, leaves v_Owner untouched.
  /// </summary>
  public User Owner { get { return v_Owner._Value; } set { if (!Object.Equals(v_Owner._Value,value)) { v_Owner._Value=value; } } }
  public ReferenceByIdValue<User> v_Owner { get; }
  /// <summary>
  /// The first access loads AnwendungstypBase.AllObjects(DbSettings), meaning all Anwendungstyp
  /// objects of this object's database, not only ones tied to this object. Later accesses return
  /// the cached list until RefreshDynamicValues.
  /// </summary>
  public IList<Anwendungstyp> Anwendungstypen { get { return anwendungstypen??(anwendungstypen=AnwendungstypBase.AllObjects(DbSettings)); } }
  #endregion "Values"
  //-------------------------------------------------------------------------
  public override void OnAmended() {
    base.OnAmended();
  }
  public override bool IsAmended() {
    // Only base values and Owner count as changes. Changes in the Anwendungstypen list are not
    // checked here.
    if (base.IsAmended()) { return true; }
    if (v_Owner.IsAmended()) { return true; }
    return false;
  }
  public override void ReinitValues() {
    base.ReinitValues();
    v_Owner.Reinit();
  }

  public override void ResetTransientValues() {
    base.ResetTransientValues();
  }

  protected override void WriteSingleValueCompositions() {
    base.WriteSingleValueCompositions();
  }
  protected override void DeleteCompositions() {
    base.DeleteCompositions();
  }
  protected override void RefreshDynamicValues() {
    base.RefreshDynamicValues();
    // Clearing the cache makes the next Anwendungstypen access load the list again.
    anwendungstypen=null;
  }


  protected override void UpdateObjectFromPersistentValues(IDictionary<string,object> value) {
    base.UpdateObjectFromPersistentValues(value);
    // Owner is applied only when the row contains the key, so a partial row leaves it unchanged.
    // It is assigned quietly.
    if (value.ContainsKey("Owner")) { this.v_Owner.AssignValueQuietly(value["Owner"],"Owner"); }
  }

  protected override void AddUpdateAssignments(List<string> assignments) {
    base.AddUpdateAssignments(assignments);
    // This "Owner" assignment pairs with the "Owner" parameter added in
    // AddUpdateCommandParameters, so both names must stay in step.
    base.AddUpdateAssignment(assignments,"Owner");
  }

  protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
    base.AddUpdateCommandParameters(parameters);
    // The parameter gets the referenced Id, not the User object.
    base.AddDbParameter(parameters,"Owner",v_Owner.Id);
  }

  public override void UpdateFromXml(XmlNode node) {
    base.UpdateFromXml(node);
    this.StartQuietMode();
    try {
      // Children are matched by element name, and unknown names are ignored. A non-empty Loid is
      // parsed with Guid.Parse, which throws on malformed text, and is written to the database at
      // once.
      foreach (XmlNode child in node.ChildNodes) {
        var txt=child.InnerText;
        var loid=child.Attributes?["Loid"]?.Value;
        switch (child.Name) {
          case "Loid":if (!String.IsNullOrEmpty(txt)) { base.Loid=Guid.Parse(txt); base.UpdateObjectInDatabase(); } break;
          // Owner comes from the child's Loid attribute, not its text. A missing or empty
          // attribute clears Owner; otherwise the User is looked up by that Loid.
          case "Owner":Owner=String.IsNullOrEmpty(loid)?null:Object.ObjectByValue<User>("Loid",Guid.Parse(loid),null); break;
        }
      }
    }
    finally { this.StopQuietMode(); }
  }

  public override void WriteXml(XmlWriter writer) {
    base.WriteXml(writer);
    writer.WriteElement("Owner",Owner);
    // Reading Anwendungstypen here triggers the lazy load if the list was not loaded yet.
    writer.WriteElement("Anwendungstypen",Anwendungstypen?.Select(x => (Object)x).ToArray());
  }
  /// <summary>
  /// Converts the ColumnNames to a single text used for writing a SQL SELECT statement.
  /// </summary>
  /// <param name="prefix">Used as prefix for each column name. Does not contain a dot.</param>
  public static string GetColumnNamesAsString(string prefix) {
    // With prefix "x" each name becomes x.[Id], x.[Loid] and so on, joined by
    // ToCommaSeparatedString.
    return ColumnNames.Select(name => prefix + ".[" + name+"]").ToCommaSeparatedString();
  }

  public static VerwaltungVonAnwendungstypen NewObject() { return Object.NewObject<VerwaltungVonAnwendungstypen>(); }
  public static IDictionary<string,int> KeyIdMap(string inverseAttributeName=null,object inverseAttributeTarget=null) {
    // targetId is null when the target is not an Object. Keys combine ToString and the technical
    // Id string, and two equal keys would make ToDictionary throw.
    var targetId=(inverseAttributeTarget as Object)?.Id;
    return (string.IsNullOrEmpty(inverseAttributeName)
      ? Object.AllObjects<VerwaltungVonAnwendungstypen>()
      : Object.ObjectsByValue<VerwaltungVonAnwendungstypen>(inverseAttributeName,targetId))
      .Where(x => x.Id!=null) // filter NULL otherwise ToDictionary fails
      .ToDictionary(key => $"{key} {key.v_Id.ToTechnicalString()}",elem => elem.Id??0);
  }
  public static IList<VerwaltungVonAnwendungstypen> AllObjects(DatabaseSettings settings=null) {
    return Object.AllObjects<VerwaltungVonAnwendungstypen>(settings);
  }
  /// <summary>
  /// Gets all known VerwaltungVonAnwendungstypen objects from the database for which the condition (knownUpTo/knownUpToId) is not met.
  /// </summary>
  public static IList<VerwaltungVonAnwendungstypen> AllObjects(string additionalJoins,string additionalConditions,DateTime? knownUpTo,int? knownUpToId) {
    // Returns at most 10 rows, oldest UpdatedOn first and then by Id. additionalJoins and
    // additionalConditions are inserted as raw SQL text. Because of "1=1", additionalConditions
    // must begin with a connective such as "and".
    return Object.ObjectsUsingSql<VerwaltungVonAnwendungstypen>($@"select top 10
    {VerwaltungVonAnwendungstypen.GetColumnNamesAsString("x")} 
from 
    {VerwaltungVonAnwendungstypen.TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo,knownUpToId,"x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
  }
  public static VerwaltungVonAnwendungstypen ObjectById(int? id,DatabaseSettings settings=null) {
    return Object.ObjectById<VerwaltungVonAnwendungstypen>(id,settings);
  }
  public static VerwaltungVonAnwendungstypen ObjectByLoid(Guid? loid,DatabaseSettings settings=null) {
    return Object.ObjectByLoid<VerwaltungVonAnwendungstypen>(loid,settings);
  }
  public static VerwaltungVonAnwendungstypen OwnObject() {
    return Object.OwnObject<VerwaltungVonAnwendungstypen>();
  }
  public static IList<VerwaltungVonAnwendungstypen> ObjectsByValue(string columnName,bool? value) {
    return Object.ObjectsByValue<VerwaltungVonAnwendungstypen>(columnName,value);
  }
  public static IList<VerwaltungVonAnwendungstypen> ObjectsByValue(string columnName,Guid? value) {
    return Object.ObjectsByValue<VerwaltungVonAnwendungstypen>(columnName,value);
  }
  public static IList<VerwaltungVonAnwendungstypen> ObjectsByValue(string columnName,DateTime? value) {
    return Object.ObjectsByValue<VerwaltungVonAnwendungstypen>(columnName,value);
  }
  public static IList<VerwaltungVonAnwendungstypen> ObjectsByValue(string columnName,int? value) {
    return Object.ObjectsByValue<VerwaltungVonAnwendungstypen>(columnName,value);
  }
  public static IList<VerwaltungVonAnwendungstypen> ObjectsByValue(string columnName,decimal? value) {
    return Object.ObjectsByValue<VerwaltungVonAnwendungstypen>(columnName,value);
  }
  public static IList<VerwaltungVonAnwendungstypen> ObjectsByValue(string columnName,string value) {
    return Object.ObjectsByValue<VerwaltungVonAnwendungstypen>(columnName,value);
  }
  public static IList<VerwaltungVonAnwendungstypen> ObjectsUsingSql(string sql,DatabaseSettings settings=null) {
    return Object.ObjectsUsingSql<VerwaltungVonAnwendungstypen>(sql,settings);
  }


  public static string BuildSelectStatementUsingLike(string columnName,object value) {
    // The value is cast with "as string", so a non-string value becomes a null condition value.
    return BuildSelectStatement(typeof(VerwaltungVonAnwendungstypen),new LikeCondition(columnName,value as string));
  }
  public static string BuildSelectStatement(string columnName,object value) {
    return BuildSelectStatement(typeof(VerwaltungVonAnwendungstypen),new EqualCondition(new EqualColumn(columnName),value));
  }
  public static string BuildSelectStatement(SqlCondition condition) {
    return BuildSelectStatement(typeof(VerwaltungVonAnwendungstypen),condition);
  }
  public static string BuildSelectStatement(SqlCondition condition,OrderByColumn orderByColumns) {
    return BuildSelectStatement(typeof(VerwaltungVonAnwendungstypen),condition,orderByColumns);
  }
  public static string BuildSelectStatement(SqlCondition condition,OrderByColumn orderByColumns,string name) {
    // A single order column is wrapped in a one-element array, and null stays null.
    return BuildSelectStatement(typeof(VerwaltungVonAnwendungstypen),condition,orderByColumns==null?null:new OrderByColumn[] {orderByColumns},name);
  }
  public static string BuildSelectStatement(SqlCondition condition,IList<OrderByColumn> orderByColumns) {
    return BuildSelectStatement(typeof(VerwaltungVonAnwendungstypen),condition,orderByColumns);
  }
  public static string BuildSelectStatement(SqlCondition condition,IList<OrderByColumn> orderByColumns,string tableNameInSql) {
    return BuildSelectStatement(typeof(VerwaltungVonAnwendungstypen),condition,orderByColumns,tableNameInSql);
  }
  public override string EntityName { get { return "Verwaltung von Anwendungstypen"; } }
  /// <summary>
  /// Holds only scalar values and Owner's Loid. ToDataObject also lists the Anwendungstypen.
  /// </summary>
  public DataObjects.VerwaltungVonAnwendungstypen ToLightWeightDataObject() {
    return new DataObjects.VerwaltungVonAnwendungstypen {
        Id=this.Id,
        Loid=this.Loid,
        CreatedOn=this.CreatedOn,
        UpdatedOn=this.UpdatedOn,
        SortKey=this.SortKey,
        Owner=Owner?.Loid,

    };
  }
  public DataObjects.VerwaltungVonAnwendungstypen ToDataObject() {
    var dataObj=new DataObjects.VerwaltungVonAnwendungstypen {
        Id=this.Id,
        Loid=this.Loid,
        CreatedOn=this.CreatedOn,
        UpdatedOn=this.UpdatedOn,
        SortKey=this.SortKey,
    Owner=Owner?.Loid,

    };
    // This loads Anwendungstypen if needed. Entries without a Loid are skipped, so the list can be
    // shorter than Anwendungstypen.
    dataObj.Anwendungstypen=Anwendungstypen?.Where(x => x.Loid!=null).Select(x => x.Loid.Value).ToList();
    return dataObj;
  }
  public void UpdateFromDataObject(DataObjects.VerwaltungVonAnwendungstypen from) {
      // Id and SortKey are not copied. Owner is resolved through a User lookup by Loid.
      Loid=from.Loid;
      CreatedOn=from.CreatedOn;
      UpdatedOn=from.UpdatedOn;
      Owner=Object.ObjectByLoid<User>(from.Owner);
   }
}
}
