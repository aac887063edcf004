/*
 * Holds the inputs for cleaning up Kommunikation objects: a search term, a confirmation flag and a
 * selected Kommunikation. It also exposes two derived values, the count and the list of
 * Kommunikationen to delete, which a derived class computes and this base caches until
 * RefreshDynamicValues clears them. Only Suchbegriff and LöschungBestätigt are table columns, so
 * only they go through the persistent-value dictionary and the update assignments and parameters.
 * SelektierteKommunikation is cleared by ResetTransientValues and restored by reference. Bulk
 * changes run inside quiet or batch mode, ended in finally blocks. Static members forward to the
 * generic Object helpers with this type.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Model.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using SqlHelper = de.ixvivia.Charis.Objects.SqlHelper;
using Values = de.ixvivia.Charis.Objects.Values;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects;

[Label("de = Parameter für Kommunkationen aufräumen")]
public abstract class ParameterFürKommunkationenAufräumenBase : Object
{

  [Label("de=Suchbegriff")]
  [StringType(1, 255)]
  public string? Suchbegriff { get => v_Suchbegriff._Value; set => v_Suchbegriff._Value = value; }
  /// <summary>
  /// Value holder behind Suchbegriff, created in the constructor under the name "Suchbegriff",
  /// which is the same key used by persistence, XML and ColumnNames.
  /// </summary>
  public Values.StringValue v_Suchbegriff { get; }

  [Label("de=Anzahl zu löschende Kommunikationen")]
  protected int? anzahlZuLöschendeKommunikationen;
  /// <summary>
  /// Lazily computed: a non-null result of GetAnzahlZuLöschendeKommunikationen is cached, but a
  /// null result is not, so the abstract method runs again on every read until it returns a value
  /// or RefreshDynamicValues resets the field.
  /// </summary>
  public int? AnzahlZuLöschendeKommunikationen
  {
    get
    {
      if (anzahlZuLöschendeKommunikationen != null) return anzahlZuLöschendeKommunikationen;
      anzahlZuLöschendeKommunikationen = GetAnzahlZuLöschendeKommunikationen();
      return anzahlZuLöschendeKommunikationen;
    }
  }
  public abstract int? GetAnzahlZuLöschendeKommunikationen();

  [Label("de=Zu löschende Kommunikationen")]
  protected IList<Kommunikation>? zuLöschendeKommunikationen;
  /// <summary>
  /// Same caching as the count: ??= only stores non-null lists, so a null from
  /// GetZuLöschendeKommunikationen is recomputed on the next access.
  /// </summary>
  public IList<Kommunikation>? ZuLöschendeKommunikationen => zuLöschendeKommunikationen ??= GetZuLöschendeKommunikationen();
  public abstract IList<Kommunikation>? GetZuLöschendeKommunikationen();

  [Label("de=Löschung bestätigt")]
  [Default(false)]
  public bool? LöschungBestätigt { get => v_LöschungBestätigt._Value; set => v_LöschungBestätigt._Value = value; }
  public Values.BooleanValue v_LöschungBestätigt { get; }

  [Label("de=Selektierte Kommunikation")]
  public Kommunikation? SelektierteKommunikation
  {
    get => v_SelektierteKommunikation._Value;
    // Writes to the value holder only when the new reference differs by Equals, so assigning the
    // current Kommunikation again leaves the holder untouched.
    set
    {
      if (!Equals(v_SelektierteKommunikation._Value, value))
      {
        v_SelektierteKommunikation._Value = value;
      }
    }
  }
  public Values.ReferenceByIdValue<Kommunikation> v_SelektierteKommunikation { get; }

  public override string DbTableName => "ParameterFürKommunkationenAufräumen";

  /// <summary>
  /// Only the derived list ZuLöschendeKommunikationen can supply a new element, a fresh
  /// Kommunikation. Every other attribute name yields null.
  /// </summary>
  public override Object? AddObjectFor(string attributeName)
  {
    if (attributeName == "ZuLöschendeKommunikationen") return Object.NewObject<Kommunikation>();
    return null;
  }

  public int GetCompositionObjectsCount() => 1;

  /// <summary>
  /// Copies only the three settable values, Suchbegriff, LöschungBestätigt and
  /// SelektierteKommunikation. The derived count and list are not copied and will be computed again
  /// from the caches. A null source sets all three to null. The progress observer is advanced
  /// before any copying, with the source's text or null.
  /// </summary>
  public virtual void DeepCopyFrom(ParameterFürKommunkationenAufräumen? source, ProgressObserver? progressObserver = null)
  {
    progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

    base.DeepCopyFrom(source);
    StartQuietMode();
    try
    {
      Suchbegriff = source?.Suchbegriff;
      LöschungBestätigt = source?.LöschungBestätigt;
      SelektierteKommunikation = source?.SelektierteKommunikation;
    }
    finally
    {
      StopQuietMode();
    }
  }

  /// <summary>
  /// Reads each base and own property once and discards the result, so only the reads matter. Quiet
  /// mode is ended and the elapsed time since dt is logged in finally, even when a read throws.
  /// </summary>
  public override void DeepLoad()
  {
    var dt = DateTime.Now;
    base.DeepLoad();
    StartQuietMode();
    try
    {
      bool? cc;
      if (Id == null) doNothing();
      if (Loid == null) doNothing();
      if (CreatedOn == null) doNothing();
      if (UpdatedOn == null) doNothing();
      if (SortKey == null) doNothing();
      if (Suchbegriff == null) doNothing();
      cc = LöschungBestätigt;
      if (cc == null) doNothing();
      if (SelektierteKommunikation == null) doNothing();
    }
    finally
    {
      StopQuietMode();
      if (System.Reflection.MethodBase.GetCurrentMethod() is { } method) Tracing.Log.LogDuration(method, dt, ToString());
    }
  }

  /// <summary>
  /// Creates the three value holders before any property can be used, since every getter and setter
  /// dereferences them. The names passed must match the keys used in
  /// UpdateObjectFromPersistentValues, AddUpdateAssignment and UpdateFromXml.
  /// </summary>
  protected ParameterFürKommunkationenAufräumenBase()
  {
    v_Suchbegriff = new Values.StringValue(this, "Suchbegriff", false);
    v_LöschungBestätigt = new Values.BooleanValue(this, "LöschungBestätigt", false);
    v_SelektierteKommunikation = new Values.ReferenceByIdValue<Kommunikation>(this, "SelektierteKommunikation", false, true);
  }

  public override void OnAmended()
  {
    base.OnAmended();
  }

  /// <summary>
  /// Checks only the two persisted holders. A changed SelektierteKommunikation alone does not make
  /// the object count as amended, which matches it not being in ColumnNames.
  /// </summary>
  public override bool IsAmended()
  {
    if (base.IsAmended()) return true;
    if (v_Suchbegriff.IsAmended()) return true;
    if (v_LöschungBestätigt.IsAmended()) return true;
    return false;
  }

  public override void ReinitValues()
  {
    base.ReinitValues();
    v_Suchbegriff.Reinit();
    v_LöschungBestätigt.Reinit();
    v_SelektierteKommunikation.Reinit();
  }

  /// <summary>
  /// Clears only SelektierteKommunikation, the one value here that is not a column; the persisted
  /// values keep their state.
  /// </summary>
  public override void ResetTransientValues() // keine direkten Collections und Compositions
  {
    base.ResetTransientValues();
    SelektierteKommunikation = default;    
  }

  protected override void WriteSingleValueCompositions()
  {
    base.WriteSingleValueCompositions();
  }

  protected override void DeleteCompositions()
  {
    base.DeleteCompositions();
  }

  /// <summary>
  /// Drops both caches so the next access to AnzahlZuLöschendeKommunikationen or
  /// ZuLöschendeKommunikationen calls the abstract getters again.
  /// </summary>
  protected override void RefreshDynamicValues()
  {
    base.RefreshDynamicValues();
    anzahlZuLöschendeKommunikationen = null;
    // springt nur an, wenn man auf Anzahl zuLöschendeKommunikationen zugreift
    zuLöschendeKommunikationen = null;
    // springt nur an, wenn man auf die ZuLöschendeKommunikationen zugreift
  }

  /// <summary>
  /// Copies only keys that are present, so a dictionary lacking "LöschungBestätigt" leaves that
  /// value as it was. Assignment is quiet, unlike the property setters.
  /// </summary>
  protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
  {
    base.UpdateObjectFromPersistentValues(value);
    if (value.ContainsKey("Suchbegriff")) v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
    if (value.ContainsKey("LöschungBestätigt")) v_LöschungBestätigt.AssignValueQuietly(value["LöschungBestätigt"], "LöschungBestätigt");
  }

  /// <summary>
  /// The column names here must stay in step with AddUpdateCommandParameters and ColumnNames, or
  /// the update statement and its parameters will not line up.
  /// </summary>
  protected override void AddUpdateAssignments(List<string> assignments)
  {
    base.AddUpdateAssignments(assignments);
    AddUpdateAssignment(assignments, "Suchbegriff");
    AddUpdateAssignment(assignments, "LöschungBestätigt");
  }

  protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
  {
    base.AddUpdateCommandParameters(parameters);
    AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
    AddDbParameter(parameters, "LöschungBestätigt", LöschungBestätigt);
  }

  /// <summary>
  /// Applies child elements in document order inside quiet mode and ignores unknown names,
  /// including the derived ones that WriteXml emits. A "Loid" element sets the Loid and writes the
  /// object to the database at once, before the later elements are applied.
  /// SelektierteKommunikation is looked up from the element's Loid attribute, not its text. An
  /// empty text or attribute gives null; otherwise Guid.Parse and bool.Parse throw on malformed
  /// input, which aborts the loop. ExecuteSubsequentTasks runs once after all elements have been
  /// applied.
  /// </summary>
  public override void UpdateFromXml(System.Xml.XmlNode node) // für Backup einspielen
  {
    base.UpdateFromXml(node);
    StartQuietMode();
    try
    {
      foreach (System.Xml.XmlNode subNode in node.ChildNodes)
      {
        var xmlValue = subNode.InnerText;
        var charsOsLoidXmlAttribute = subNode.Attributes?["Loid"]?.Value;
        switch (subNode.Name)
        {
          case "Loid": Loid = string.IsNullOrEmpty(xmlValue) ? null : Guid.Parse(xmlValue); UpdateObjectInDatabase(); break;
          case "Suchbegriff": Suchbegriff = xmlValue; break;
          case "LöschungBestätigt": LöschungBestätigt = string.IsNullOrEmpty(xmlValue) ? null : bool.Parse(xmlValue); break;
          case "SelektierteKommunikation": SelektierteKommunikation = string.IsNullOrEmpty(charsOsLoidXmlAttribute) ? null : ObjectByValue<Kommunikation>("Loid", Guid.Parse(charsOsLoidXmlAttribute)); break;
          default: break;
        }
      }
      ExecuteSubsequentTasks();
    }
    finally
    {
      StopQuietMode();
    }
  }

  /// <summary>
  /// Also writes the derived count and list, which calls the abstract getters if the caches are
  /// empty. The list is cast to Object so the writer receives a plain Object array.
  /// </summary>
  public override void WriteXml(System.Xml.XmlWriter writer)
  {
    base.WriteXml(writer);
    writer.WriteElement("Suchbegriff", Suchbegriff);
    writer.WriteElement("AnzahlZuLöschendeKommunikationen", AnzahlZuLöschendeKommunikationen);
    writer.WriteElement("ZuLöschendeKommunikationen", ZuLöschendeKommunikationen?.Select(x => (Object)x).ToArray());
    writer.WriteElement("LöschungBestätigt", LöschungBestätigt);
    writer.WriteElement("SelektierteKommunikation", (Object?)SelektierteKommunikation);
  }

  /// <summary>
  /// The five base fields are always filled. The remaining fields are filled only when the form
  /// view needs the model attribute with the matching fixed Loid on the entity with a fixed Loid,
  /// and both are looked up in the model database. If the view is not found or the entity has no
  /// attributes, only the base fields come back. The derived count and list are evaluated only when
  /// requested.
  /// </summary>
  public DataObjects.ParameterFürKommunkationenAufräumen ToLightWeightDataObjectForFormView(Guid formViewLoid)
  {
    var formView = de.ixvivia.Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
    var result = new DataObjects.ParameterFürKommunkationenAufräumen
    {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey
    };
    if (formView == null) return result;
    var attrs = de.ixvivia.Charis.Objects.Objects.EntityBase.ObjectByLoid(Guid.Parse("83be9a45-817a-403d-86ad-0d1d77d0b766"), DatabaseSettings.ModelDatabase)?.Attributes;
    if (attrs == null || !attrs.Any()) return result;
    if (formView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("e3f8e8ae-182f-4b7b-8565-bf1cc7ffd823")))))result.Suchbegriff = this.Suchbegriff;
    if (formView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("3346bb2e-47c7-4ac2-869b-02c721c5156a")))))result.AnzahlZuLöschendeKommunikationen = this.AnzahlZuLöschendeKommunikationen;
    // Kommunikationen without a Loid are dropped. For example, three entries where one has a null
    // Loid give a list of two Guids.
    if (formView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("510e9ceb-2c41-4b26-8605-43e79fa8af47")))))result.ZuLöschendeKommunikationen = this.ZuLöschendeKommunikationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
    if (formView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("d32ed3c7-528a-4ef8-9fb6-0ec0f9962ca3")))))result.LöschungBestätigt = this.LöschungBestätigt;
    if (formView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("a08dca0d-2442-4ce5-bbce-18ce593c2d15")))))result.SelektierteKommunikation = this.SelektierteKommunikation?.Loid;
    return result;
  }

  /// <summary>
  /// Same selection as the form-view variant, with the table view deciding which attributes need
  /// data.
  /// </summary>
  public DataObjects.ParameterFürKommunkationenAufräumen ToLightWeightDataObjectForTableView(Guid tableViewLoid)
  {
    var tableView = de.ixvivia.Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
    var result = new DataObjects.ParameterFürKommunkationenAufräumen
    {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey
    };
    if (tableView == null) return result;
    var attrs = de.ixvivia.Charis.Objects.Objects.EntityBase.ObjectByLoid(Guid.Parse("83be9a45-817a-403d-86ad-0d1d77d0b766"), DatabaseSettings.ModelDatabase)?.Attributes;
    if (attrs == null || !attrs.Any()) return result;
    if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("e3f8e8ae-182f-4b7b-8565-bf1cc7ffd823")))))result.Suchbegriff = this.Suchbegriff;
    if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("3346bb2e-47c7-4ac2-869b-02c721c5156a")))))result.AnzahlZuLöschendeKommunikationen = this.AnzahlZuLöschendeKommunikationen;
    if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("510e9ceb-2c41-4b26-8605-43e79fa8af47")))))result.ZuLöschendeKommunikationen = this.ZuLöschendeKommunikationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
    if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("d32ed3c7-528a-4ef8-9fb6-0ec0f9962ca3")))))result.LöschungBestätigt = this.LöschungBestätigt;
    if (tableView.NeedsDataFor(attrs.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("a08dca0d-2442-4ce5-bbce-18ce593c2d15")))))result.SelektierteKommunikation = this.SelektierteKommunikation?.Loid;
    return result;
  }

  /// <summary>
  /// Carries only the identifying and timestamp fields, without computing any derived value.
  /// </summary>
  public DataObjects.ParameterFürKommunkationenAufräumen ToLightWeightDataObject()
  {
    return new DataObjects.ParameterFürKommunkationenAufräumen
    {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey
    };
  }

  /// <summary>
  /// Fills every field unconditionally, so it always evaluates both derived values. Entries without
  /// a Loid are left out of the list, and the selected Kommunikation is reduced to its Loid.
  /// </summary>
  public DataObjects.ParameterFürKommunkationenAufräumen ToDataObject()
  {
    return new DataObjects.ParameterFürKommunkationenAufräumen
    {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey,
      Suchbegriff = this.Suchbegriff,
      AnzahlZuLöschendeKommunikationen = this.AnzahlZuLöschendeKommunikationen,
      ZuLöschendeKommunikationen = this.ZuLöschendeKommunikationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList(),
      LöschungBestätigt = this.LöschungBestätigt,
      SelektierteKommunikation = this.SelektierteKommunikation?.Loid
    };
  }

  /// <summary>
  /// Loid, CreatedOn and UpdatedOn keep their current values when the incoming ones are null.
  /// Suchbegriff and LöschungBestätigt are overwritten even with null. The selected Kommunikation
  /// is loaded by Loid. Id and SortKey are not taken from the data object. Batch mode is ended in
  /// finally.
  /// </summary>
  public void UpdateFromDataObject(DataObjects.ParameterFürKommunkationenAufräumen from)
  {
    StartBatchMode();
    try
    {
      Loid = from.Loid ?? this.Loid;
      this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
      this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
      this.Suchbegriff = from.Suchbegriff;
      this.LöschungBestätigt = from.LöschungBestätigt;
      this.SelektierteKommunikation = Object.ObjectByLoid<Kommunikation>(from.SelektierteKommunikation);
    }
    finally
    {
      StopBatchMode();
    }
  }

  /// <summary>
  /// Returns null for null or empty input and, after logging the exception and the JSON, for any
  /// parse or read failure. Note the JSON keys read: "LoeschungBestaetigt" for the flag and
  /// "SelektierteKommunikationLoid" for the selection. Id and the derived values are not read.
  /// </summary>
  public static DataObjects.ParameterFürKommunkationenAufräumen? Deserialize(string json)
  {
    if (string.IsNullOrEmpty(json)) return null;
    try
    {
      using System.Text.Json.JsonDocument jsonDocument = System.Text.Json.JsonDocument.Parse(json);
      var root = jsonDocument.RootElement;
      return new DataObjects.ParameterFürKommunkationenAufräumen
      {
        Loid = root.GetGuidValue("Loid"),
        CreatedOn = root.GetInstantValue("CreatedOn"),
        UpdatedOn = root.GetInstantValue("UpdatedOn"),
        SortKey = root.GetIntegerValue("SortKey"),
        Suchbegriff = root.GetStringValue("Suchbegriff"),
        LöschungBestätigt = root.GetBooleanValue("LoeschungBestaetigt"),
        SelektierteKommunikation = root.GetGuidValue("SelektierteKommunikationLoid")
      };
    }
    catch (Exception any)
    {
      Tracing.Log.Error(any, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
      return null;
    }
  }

  public override string EntityName => "Parameter für Kommunkationen aufräumen";
  public override string EntityTechnicalName => "ParameterFürKommunkationenAufräumen";
  public override bool IsModelData => false;

  #region static members

  public static readonly string TableName = "ParameterFürKommunkationenAufräumen";
  /// <summary>
  /// Excludes the derived count and list and SelektierteKommunikation; these are the columns
  /// selected by GetColumnNamesAsString and the paging query.
  /// </summary>
  public static readonly string[] ColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Suchbegriff", "LöschungBestätigt"];
  public static readonly string[] AllColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Suchbegriff", "LöschungBestätigt"];
  /// <summary>
  /// Prefixes and brackets each column, so the prefix "x" yields entries such as x.[Id] and
  /// x.[Loid] joined into one comma-separated list.
  /// </summary>
  public static string GetColumnNamesAsString(string prefix) =>
    ColumnNames
    .Select(name => $"{prefix}.[{name}]")
    .ToCommaSeparatedString();

  public static readonly string[] CompositionPropertyNames = [];
  public static readonly string IdentifyingAttributeName = "";

  public static ParameterFürKommunkationenAufräumen NewObject() => NewObject<ParameterFürKommunkationenAufräumen>();

  /// <summary>
  /// Objects without an Id are skipped. The key combines the object's string form with the
  /// technical form of its Id, and ToDictionary throws when two objects produce the same key. With
  /// an inverse attribute name, only objects whose attribute matches the target's Id are used; a
  /// target that is not an Object passes null.
  /// </summary>
  public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null) =>
    (string.IsNullOrEmpty(inverseAttributeName)
      ? AllObjects<ParameterFürKommunkationenAufräumen>()
      : ObjectsByValue<ParameterFürKommunkationenAufräumen>(inverseAttributeName, (inverseAttributeTarget as Object)?.Id))
    .Where(x => x.Id.HasValue)
    .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());

  public static IList<ParameterFürKommunkationenAufräumen> AllObjects(DatabaseSettings? settings = null) => AllObjects<ParameterFürKommunkationenAufräumen>(settings);

  /// <summary>
  /// Returns at most ten rows per call, ordered by UpdatedOn and then Id. additionalJoins and
  /// additionalConditions are inserted verbatim. Because conditions follow "1=1", they must start
  /// with a connective such as "and". The known-up-to values and the alias x go to
  /// GetKnownUpToSqlCondition.
  /// </summary>
  public static IList<ParameterFürKommunkationenAufräumen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) =>
    ObjectsUsingSql<ParameterFürKommunkationenAufräumen>($$"""
      select top 10
          {{GetColumnNamesAsString("x")}} 
      from 
          {{TableName}} x
          {{additionalJoins}}
      where
          1=1
          {{additionalConditions}}
          {{GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}}
      order by
          x.UpdatedOn asc,
          x.Id asc
      """);

  public static ParameterFürKommunkationenAufräumen? ObjectById(int? id, DatabaseSettings? settings = null) => ObjectById<ParameterFürKommunkationenAufräumen>(id, settings);

  public static ParameterFürKommunkationenAufräumen? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) => ObjectByLoid<ParameterFürKommunkationenAufräumen>(loid, settings);

  public static ParameterFürKommunkationenAufräumen? OwnObject() => OwnObject<ParameterFürKommunkationenAufräumen>();

  public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value);

  public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value);

  public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value);

  public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, int? value) => ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value);

  public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value);

  public static IList<ParameterFürKommunkationenAufräumen> ObjectsByValue(string columnName, string? value) => ObjectsByValue<ParameterFürKommunkationenAufräumen>(columnName, value);

  public static IList<ParameterFürKommunkationenAufräumen> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) => ObjectsUsingSql<ParameterFürKommunkationenAufräumen>(sql, settings);

  /// <summary>
  /// The value is cast with as string, so a non-string value becomes a null pattern.
  /// </summary>
  public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), new SqlHelper.LikeCondition(columnName, value as string));

  public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));

  public static string BuildSelectStatement(SqlHelper.SqlCondition condition) => BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition);

  public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn? orderByColumns) => BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition, orderByColumns);

  /// <summary>
  /// A single order column is wrapped in a one-element list; null stays null.
  /// </summary>
  public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn? orderByColumns, string name) => BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition, orderByColumns == null ? null : [orderByColumns], name);

  public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn>? orderByColumns) => BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition, orderByColumns);

  public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn>? orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(ParameterFürKommunkationenAufräumen), condition, orderByColumns, tableNameInSql);

  #endregion static members
}
