using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.Data.Common;
using System.Reflection;
using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects {
  /// <summary>
  /// Base for the customer-management screen object, stored in the table "VerwaltungVonKunden".
  /// Only Owner and Suchbegriff are persisted. Mengenanzeige, Kunden and LöschenMöglich are
  /// computed by subclasses, cached on first read, and cleared again in RefreshDynamicValues.
  /// </summary>
  public abstract class VerwaltungVonKundenBase : Object {

    protected string mengenanzeige;
    protected IList<Kunde> kunden;
    protected bool? löschenMöglich;

    public abstract string GetMengenanzeige();
    public abstract IList<Kunde> GetKunden();
    public abstract bool? GetLöschenMöglich();

    public override string DbTableName => "VerwaltungVonKunden";

    /// <summary>
    /// Adds new objects to attributes where required
    /// </summary>
    /// <param name="attributeName">Name of the attribute to add objects for (including nested names)</param>
    /// <returns>The added object</returns>
    public override Object AddObjectFor(string attributeName) {
      // "Kunden" is the only attribute that gets new objects here. Any other name returns null.
      switch (attributeName) {
        case "Kunden": return NewObject<Kunde>();
        default: return null;
      }
    }

    /// <summary>
    /// Opens the row selected in the "Kunden" list. The null result means no message.
    /// </summary>
    public virtual string KundeAusKundenÖffnen(IObjectAdministration admin) {
      admin.ActivateSelectedRow("Kunden");
      return null;
    }

    /// <summary>
    /// Deletes the row selected in the "Kunden" list. The null result means no message.
    /// </summary>
    public virtual string KundeAusKundenLöschen(IObjectAdministration admin) {
      admin.DeleteSelectedRow("Kunden");
      return null;
    }

    /// <summary>
    /// A method for determining the composition depth of the object, e.g. for showing a progress bar.
    /// </summary>
    /// <returns>Composition objects count</returns>
    public int GetCompositionObjectsCount() {
      // This type has no composition properties (CompositionPropertyNames is empty), so the count
      // is this object alone.
      int count = 1;
      return count;
    }

    /// <summary>
    /// Recursively gathers all attribute values of all objects of this composition and its dependencies.
    /// Then creates a new composition of objects with new Loids from those values.
    /// </summary>
    /// <param name="source">The source composition</param>
    /// <param name="progressObserver">An optional progress observer that will be informed if one or more object has been created</param>
    public virtual void DeepCopyFrom(
    VerwaltungVonKunden source,
    ProgressObserver progressObserver = null
) {
      // Progress is reported before copying, so the observer counts this object even if the copy
      // throws. A null source reports a null message.
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
      DeepCopyFrom((Object)source);
      // Assign properties and values
      StartQuietMode();
      try {
        // Owner - an object reference (not a composition) -> Just the reference is assigned
        Owner = source?.Owner;
        Suchbegriff = source?.Suchbegriff;
      }
      finally {
        StopQuietMode();
      }
    }

    /// <summary>
    /// See <see cref="Object.DeepLoad()"/> for details.
    /// </summary>
    public override void DeepLoad() {
      var start = DateTime.Now;
      base.DeepLoad();
      StartQuietMode();
      try {
        if (!Id.HasValue) { /* Shortcut created dependency */ }
        if (!Loid.HasValue) { /* Shortcut created dependency */ }
        if (!CreatedOn.HasValue) { /* Shortcut created dependency */ }
        if (!UpdatedOn.HasValue) { /* Shortcut created dependency */ }
        if (!SortKey.HasValue) { /* Shortcut created dependency */ }
        if (Owner == null) { /* Shortcut created dependency */ }
        if (Suchbegriff == null) { /* Shortcut created dependency */ }
      }
      finally {
        StopQuietMode();
        // The duration is logged in finally, so a failed load is timed as well.
        de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
      }
    }

    protected VerwaltungVonKundenBase() {
      v_Owner = new ReferenceByIdValue<User>(this, "Owner");
      v_Suchbegriff = new StringValue(this, "Suchbegriff");
    }

    /// <summary>
    /// Reference to Owner (a User)
    /// </summary>
    public User Owner {
      get => v_Owner._Value;
      set {
        // Assigns only when the value differs. Equals treats two nulls as equal, so clearing an
        // already empty owner does nothing.
        if (!Equals(v_Owner._Value, value)) v_Owner._Value = value;
      }
    }
    public ReferenceByIdValue<User> v_Owner { get; }

    public string Suchbegriff {
      get => v_Suchbegriff._Value;
      set { v_Suchbegriff._Value = value; }
    }
    public StringValue v_Suchbegriff { get; }

    public string Mengenanzeige {
      get {
        // A null result is not cached, so GetMengenanzeige runs again on the next read until it
        // returns a value.
        if (mengenanzeige != null) return mengenanzeige;

        mengenanzeige = GetMengenanzeige();
        return mengenanzeige;
      }
    }

    /// <summary>
    /// Only a non-null result is kept. If GetKunden returns null, every later access calls it
    /// again.
    /// </summary>
    public IList<Kunde> Kunden => kunden ?? (kunden = GetKunden());

    public bool? LöschenMöglich {
      get {
        // As with Mengenanzeige, a null from GetLöschenMöglich is re-evaluated on every read.
        if (löschenMöglich != null) return löschenMöglich;

        löschenMöglich = GetLöschenMöglich();
        return löschenMöglich;
      }
    }

    /// <inheritdoc/>
    public override void OnAmended() {
      base.OnAmended();
    }

    /// <inheritdoc/>
    public override bool IsAmended() {
      // Stops at the first amended value. The base state is checked before the own values.
      if (base.IsAmended()) return true;
      if (v_Owner.IsAmended()) return true;
      if (v_Suchbegriff.IsAmended()) return true;
      return false;
    }

    /// <inheritdoc/>
    public override void ReinitValues() {
      base.ReinitValues();
      v_Owner.Reinit();
      v_Suchbegriff.Reinit();
    }

    /// <inheritdoc/>
    public override void ResetTransientValues() {
      base.ResetTransientValues();
    }

    /// <inheritdoc/>
    protected override void WriteSingleValueCompositions() {
      base.WriteSingleValueCompositions();
    }

    /// <inheritdoc/>
    protected override void DeleteCompositions() {
      base.DeleteCompositions();
    }

    /// <inheritdoc/>
    protected override void RefreshDynamicValues() {
      // The cached dynamic values are dropped after the base refresh, so the next property read
      // recomputes them.
      base.RefreshDynamicValues();
      mengenanzeige = null;
      kunden = null;
      löschenMöglich = null;
    }
    #region DatabaseAccess

    /// <inheritdoc/>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
      base.UpdateObjectFromPersistentValues(value);
      // A missing key leaves the current value untouched, so partial row data does not clear
      // fields.
      if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
      if (value.ContainsKey("Suchbegriff")) v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
    }

    /// <inheritdoc/>
    protected override void AddUpdateAssignments(List<string> assignments) {
      base.AddUpdateAssignments(assignments);
      AddUpdateAssignment(assignments, "Owner");
      AddUpdateAssignment(assignments, "Suchbegriff");
    }

    /// <inheritdoc/>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
      base.AddUpdateCommandParameters(parameters);
      // The owner is stored by the Id of the referenced user, not by its Loid.
      AddDbParameter(parameters, "Owner", v_Owner.Id);
      AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
    }
    #endregion
    #region XmlAccess

    /// <inheritdoc/>
    public override void UpdateFromXml(XmlNode node) {
      base.UpdateFromXml(node);
      StartQuietMode();
      try {
        foreach (XmlNode child in node.ChildNodes) {
          var value = child.InnerText;
          var loid = child.Attributes?["Loid"]?.Value;
          switch (child.Name) {
            // The object is written to the database as soon as its Loid element is read, keeping
            // the change flags. Elements after Loid are assigned in memory only, until a later
            // write. A non-empty value that is not a GUID makes the Guid constructor throw.
            case "Loid": Loid = string.IsNullOrEmpty(value) ? null : new Guid(value); WriteToDatabase(true); break;
            // Owner is resolved from the Loid attribute of the element, not from its inner text. A
            // missing or empty attribute clears Owner. A malformed attribute makes Guid.Parse
            // throw.
            case "Owner": Owner = string.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", Guid.Parse(loid)); break;
            case "Suchbegriff": Suchbegriff = value; break;
            default: break;
          }
        }
      } finally {
        StopQuietMode();
      }
    }

    /// <inheritdoc/>
    public override void WriteXml(XmlWriter writer) {
      base.WriteXml(writer);
      writer.WriteElement("Owner", Owner);
      writer.WriteElement("Suchbegriff", Suchbegriff);
      writer.WriteElement("Mengenanzeige", Mengenanzeige);
      // Customers are written as an array of base objects. A null list is passed through as null.
      writer.WriteElement("Kunden", Kunden?.Select(x => (Object)x).ToArray());
      writer.WriteElement("LöschenMöglich", LöschenMöglich);
    }
    #endregion
    #region DataObject

    /// <summary>
    /// Convert this composition to a plain object (used for communication via e.g. WCF)
    /// </summary>
    public DataObjects.VerwaltungVonKunden ToDataObject() {
      return new DataObjects.VerwaltungVonKunden() {
        // Base properties
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey,
        // Value properties
        Owner = Owner?.Loid,
        Suchbegriff = Suchbegriff,
        Mengenanzeige = Mengenanzeige,
        Kunden = Kunden?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
        LöschenMöglich = LöschenMöglich,
      };
    }

    /// <summary>
    /// Update from a data object (used by e.g. WCF)
    /// </summary>
    /// <param name="from">The data object</param>
    public void UpdateFromDataObject(DataObjects.VerwaltungVonKunden from) {
      // Base properties
      Loid = from.Loid;
      // Id and SortKey are not taken from the data object. Loid, CreatedOn and UpdatedOn are
      // overwritten even when they are null.
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;
      // Value properties
      Owner = ObjectByLoid<User>(from.Owner);
      Suchbegriff = from.Suchbegriff;
    }
    #endregion
    /// <summary>
    /// Gets the presenation name of the entity
    /// </summary>
    public override string EntityName => "Verwaltung von Kunden";

    /// <summary>
    /// Gets a comma-separated string consisting of all names in the form <c>prefix.[ColumnName]</c>
    /// </summary>
    /// <param name="prefix">The prefix to use, e.g. a tablename or a correlation variable</param>
    public static string GetColumnNamesAsString(string prefix) {
      // For prefix "x" this gives "x.[Id], x.[Loid], ..." in the order of ColumnNames. The SELECT
      // in AllObjects relies on that order.
      return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    /// <summary>
    /// Creates a new object in database and returns it
    /// </summary>
    /// <returns>The new object</returns>
    public static VerwaltungVonKunden NewObject() {
      return NewObject<VerwaltungVonKunden>();
    }

    /// <summary>
    /// Builds a map of all objects to their Ids.
    /// </summary>
    /// <param name="inverseAttributeName">Name of the attribute (Id-reference) to filter for, if given</param>
    /// <param name="inverseAttributeTarget">Object that the attribute has to reference, if given</param>
    /// <returns>Map of objects to ids</returns>
    public static IDictionary<string, int> KeyIdMap(
        string inverseAttributeName = null,
        object inverseAttributeTarget = null
    ) {
      // Only the Id of the target is used for the filter.
      int? inverseRefId = (inverseAttributeTarget as Object)?.Id;

      // An empty or null attribute name returns every object. Otherwise objects are filtered on
      // that column against the target's Id. A target that is not an Object gives a null Id.
      // ToDictionary throws if two objects produce the same key text.
      return (
        string.IsNullOrEmpty(inverseAttributeName)
        ? AllObjects<VerwaltungVonKunden>()
        : ObjectsByValue<VerwaltungVonKunden>(inverseAttributeName, inverseRefId)).Where(x => x.Id.HasValue).ToDictionary(
          x => $"{x} {x.v_Id.ToTechnicalString()}",
          x => x.Id.GetValueOrDefault()
      );
    }

    /// <summary>
    /// Gets all objects in database (filtered and sorted like specified in DB settings)
    /// </summary>
    public static IList<VerwaltungVonKunden> AllObjects(DatabaseSettings settings = null) {
      return AllObjects<VerwaltungVonKunden>(settings);
    }

    /// <summary>
    /// Gets all objects in database (filtered and sorted like specified in DB settings)
    /// </summary>
    public static IList<VerwaltungVonKunden> AllObjects(
          string additionalJoins,
          string additionalConditions,
          DateTime? knownUpTo,
          int? knownUpToId
    ) {
      // Returns at most 10 rows, oldest UpdatedOn first, with Id breaking ties. This lets a caller
      // page forward with knownUpTo and knownUpToId. The fragments are inserted verbatim after
      // "1=1", so additionalConditions must start with its own "and". additionalJoins must use "x"
      // as the alias of this table.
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
      return ObjectsUsingSql<VerwaltungVonKunden>(sql);
    }

    /// <summary>
    /// Gets an object by its id (or <c>null</c>, if it does not exist)
    /// </summary>
    /// <param name="id">Id of the VerwaltungVonKunden</param>
    /// <param name="settings">The database settings</param>
    public static VerwaltungVonKunden ObjectById(int? id, DatabaseSettings settings = null) {
      return ObjectById<VerwaltungVonKunden>(id, settings);
    }

    /// <summary>
    /// Gets an object by its loid (or <c>null</c>, if it does not exist)
    /// </summary>
    /// <param name="loid">Loid of the VerwaltungVonKunden</param>
    /// <param name="settings">The database settings</param>
    public static VerwaltungVonKunden ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
      return ObjectByLoid<VerwaltungVonKunden>(loid, settings);
    }

    /// <summary>
    /// Returns a VerwaltungVonKunden which can be "owned", i.e. it is located in the database owned by the given owner.
    /// If no such object exists, it will be created and returned by this method.
    /// </summary>
    public static VerwaltungVonKunden OwnObject() {
      return OwnObject<VerwaltungVonKunden>();
    }

    #region LIKE-Operator
    /// <summary>
    /// Gets a list of <see cref="VerwaltungVonKunden"/> objects whose column value is like the given searchValue
    /// </summary>
    /// <param name="columnName">The column to filter for</param>
    /// <param name="value">The value to filter for</param>
    public static IList<VerwaltungVonKunden> ObjectsByValue(string columnName, bool? value) {
      return ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    /// <summary>
    /// Gets a list of <see cref="VerwaltungVonKunden"/> objects whose column value is like the given searchValue
    /// </summary>
    /// <param name="columnName">The column to filter for</param>
    /// <param name="value">The value to filter for</param>
    public static IList<VerwaltungVonKunden> ObjectsByValue(string columnName, Guid? value) {
      return ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    /// <summary>
    /// Gets a list of <see cref="VerwaltungVonKunden"/> objects whose column value is like the given searchValue
    /// </summary>
    /// <param name="columnName">The column to filter for</param>
    /// <param name="value">The value to filter for</param>
    public static IList<VerwaltungVonKunden> ObjectsByValue(string columnName, DateTime? value) {
      return ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    /// <summary>
    /// Gets a list of <see cref="VerwaltungVonKunden"/> objects whose column value is like the given searchValue
    /// </summary>
    /// <param name="columnName">The column to filter for</param>
    /// <param name="value">The value to filter for</param>
    public static IList<VerwaltungVonKunden> ObjectsByValue(string columnName, int? value) {
      return ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    /// <summary>
    /// Gets a list of <see cref="VerwaltungVonKunden"/> objects whose column value is like the given searchValue
    /// </summary>
    /// <param name="columnName">The column to filter for</param>
    /// <param name="value">The value to filter for</param>
    public static IList<VerwaltungVonKunden> ObjectsByValue(string columnName, decimal? value) {
      return ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }

    /// <summary>
    /// Gets a list of <see cref="VerwaltungVonKunden"/> objects whose column value is like the given searchValue
    /// </summary>
    /// <param name="columnName">The column to filter for</param>
    /// <param name="value">The value to filter for</param>
    public static IList<VerwaltungVonKunden> ObjectsByValue(string columnName, string value) {
      return ObjectsByValue<VerwaltungVonKunden>(columnName, value);
    }
    #endregion
    /// <summary>
    /// Gets a list of <see cref="VerwaltungVonKunden"/> objects mapped composition using sql query.
    /// </summary>
    /// <param name="sql">SQL query that results in all columns of VerwaltungVonKunden</param>
    /// <param name="settings">Database settings</param>
    static public IList<VerwaltungVonKunden> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
      return ObjectsUsingSql<VerwaltungVonKunden>(sql, settings);
    }

    /// <summary>
    /// The table name of the table mapping objects of this type
    /// </summary>
    public static readonly string TableName = "VerwaltungVonKunden";

    /// <summary>
    /// All columns of the table mapping objects of this type, in the order in which they appear in a query.
    /// </summary>
    public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };

    public static readonly string[] AllColumnNames = new string[] {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff" };

    /// <summary>
    /// Empty, which matches the count of 1 in GetCompositionObjectsCount.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = new string[] { };

    public static readonly string IdentifyingAttributeName = "";

    /// <summary>
    /// Builds a select statement using like
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
      // The value is cast with "as", so a non-string value becomes a null pattern.
      return BuildSelectStatement(typeof(VerwaltungVonKunden), new LikeCondition(columnName, value as string));
    }

    /// <summary>
    /// Builds a select statement
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value)
    {
      return BuildSelectStatement(typeof(VerwaltungVonKunden), new EqualCondition(new EqualColumn(columnName), value));
    }

    #region SqlHelper
    /// <summary>
    /// Builds a select statement replacing possible nulls in the params by a useful value
    /// </summary>
    public static string BuildSelectStatement(
      SqlCondition condition
    )
    {
      return BuildSelectStatement(typeof(VerwaltungVonKunden), condition, (OrderByColumn)null);
    }

    /// <summary>
    /// Builds a select statement replacing possible nulls in the params by a useful value
    /// </summary>
    public static string BuildSelectStatement(
      SqlCondition condition,
      OrderByColumn orderByColumns
    )
    {
      return BuildSelectStatement(typeof(VerwaltungVonKunden), condition, orderByColumns, null);
    }

    /// <summary>
    /// Builds a select statement replacing possible nulls in the params by a useful value
    /// </summary>
    public static string BuildSelectStatement(
      SqlCondition condition,
      OrderByColumn orderByColumns,
      string name
    )
    {
      // A single order column is wrapped in a one-element array. A null stays null, so no order is
      // applied.
      return BuildSelectStatement(typeof(VerwaltungVonKunden), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
    }

    /// <summary>
    /// Builds a select statement replacing possible nulls in the params by a useful value
    /// </summary>
    public static string BuildSelectStatement(
      SqlCondition condition,
      IList<OrderByColumn> orderByColumns
    )
    {
      return BuildSelectStatement(typeof(VerwaltungVonKunden), condition, orderByColumns);
    }

    /// <summary>
    /// Builds a select statement replacing possible nulls in the params by a useful value
    /// </summary>
    public static string BuildSelectStatement(
      SqlCondition condition,
      IList<OrderByColumn> orderByColumns,
      string tableNameInSql
    )
    {
      return BuildSelectStatement(typeof(VerwaltungVonKunden), condition, orderByColumns, tableNameInSql);
    }
    #endregion
  }
}
