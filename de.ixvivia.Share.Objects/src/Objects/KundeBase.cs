/*
 * Defines the generated persistent base for the "Kunde" customer entity, whose scalar columns live
 * in the Kunde table and whose single Anschrift composition is a separate object linked back
 * through its own Kunde column. Each scalar is held in a value object built in the constructor,
 * and the same column list recurs in persistence, change tracking, XML, data-object and JSON
 * conversion. The Anschrift is created or found lazily through v_Anschrift on first access, so
 * several members that touch Anschrift can create or load it. Static helpers at the end expose
 * typed queries and SQL builders over the generic Object base.
 */
#pragma warning disable 108, 109, 8019, 8073
using System.Linq;
using System.Text.Json;
using System.Xml;
using System;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Conf = de.ixvivia.Charis.Conf;

namespace de.ixvivia.Share.Objects.Objects {
  public abstract class KundeBase:Object {
    public override string DbTableName => "Kunde";
    /// <summary>
    /// Falls back to the base text when Name is null, so an unnamed customer still shows something
    /// and KeyIdMap keys still get a readable prefix.
    /// </summary>
    public override string ToString() {
      if (Name != null) return Name.ToString();
      else return base.ToString();
    }
    /// <summary>
    /// Counts this object plus whatever its Anschrift reports, e.g. an Anschrift reporting 1 gives
    /// 2; reading Anschrift here may create or load it.
    /// </summary>
    public int GetCompositionObjectsCount() {
      return 1+Anschrift.GetCompositionObjectsCount();
    }
    /// <summary>
    /// A null source is allowed for the scalars: every copied property becomes null. Quiet mode is
    /// ended in finally, so an exception during the copy cannot leave the object quiet.
    /// </summary>
    public virtual void DeepCopyFrom(Kunde source, ProgressObserver progressObserver = null) {
      // Progress is reported before copying, using the source's ToString, i.e. its Name when set.
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
      base.DeepCopyFrom(source);
      StartQuietMode();
      try {
        Anzeige=source?.Anzeige;
        Organisation=source?.Organisation;
        Name=source?.Name;
        StraßeUndHausnummer=source?.StraßeUndHausnummer;
        Ort=source?.Ort;
        Debitor=source?.Debitor;
        CopyAnschriftFrom(source?.Anschrift,progressObserver);
      } finally {
        StopQuietMode();
      }
    }
    /// <summary>
    /// Copies into the existing Anschrift rather than replacing it, then points its Kunde link at
    /// this object after the copy so the link refers to this customer whatever the copy assigned,
    /// and finally persists it.
    /// </summary>
    public void CopyAnschriftFrom(Anschrift sourceComp, ProgressObserver progressObserver = null) {
      Anschrift.DeepCopyFrom(sourceComp, progressObserver);
      Anschrift.Kunde=this as Kunde;
      Anschrift.WriteToDatabase(true);
    }
    /// <summary>
    /// Loads the object and its Anschrift, logging the elapsed time from start even if loading
    /// throws.
    /// </summary>
    public override void DeepLoad() {
      var start=DateTime.Now;
      base.DeepLoad();
      StartQuietMode();
      try {
        // Each check only reads a property getter; the branch itself calls doNothing, so the
        // effect is that every value is evaluated during the deep load.
        if (!Id.HasValue) doNothing();
        if (!Loid.HasValue) doNothing();
        if (!CreatedOn.HasValue) doNothing();
        if (!UpdatedOn.HasValue) doNothing();
        if (!SortKey.HasValue) doNothing();
        if (Anzeige == null) doNothing();
        if (Organisation == null) doNothing();
        if (Name == null) doNothing();
        if (StraßeUndHausnummer == null) doNothing();
        if (Ort == null) doNothing();
        if (Debitor == null) doNothing();
        // Goes through v_Anschrift, so a missing Anschrift is found or created before it is deep
        // loaded.
        Anschrift.DeepLoad();
      } finally {
        StopQuietMode();
        Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(),start,ToString());
      }
    }
    /// <summary>
    /// Each value object is given this owner and its column name, which must match the names used
    /// in ColumnNames, the update lists and UpdateObjectFromPersistentValues.
    /// </summary>
    protected KundeBase() {
      v_Anzeige=new StringValue(this,"Anzeige");
      v_Organisation=new ReferenceByIdValue<Organisation>(this,"Organisation");
      v_Name=new StringValue(this,"Name");
      v_StraßeUndHausnummer=new StringValue(this,"StraßeUndHausnummer");
      v_Ort=new StringValue(this,"Ort");
      v_Debitor=new StringValue(this,"Debitor");
    }
    public string Anzeige { get { return v_Anzeige._Value; } set { v_Anzeige._Value=value; } }
    public StringValue v_Anzeige {get;}
    public Organisation Organisation {
      get { return v_Organisation._Value; }
      // Assigns only when the new reference differs by object.Equals, so setting the same
      // Organisation again leaves the value object untouched.
      set { if (!object.Equals(v_Organisation._Value,value))v_Organisation._Value=value; }
    }
    public ReferenceByIdValue<Organisation> v_Organisation {get;}
    public string Name { get { return v_Name._Value; } set { v_Name._Value=value; } }
    public StringValue v_Name {get;}
    public string StraßeUndHausnummer { get { return v_StraßeUndHausnummer._Value; } set { v_StraßeUndHausnummer._Value=value; } }
    public StringValue v_StraßeUndHausnummer {get;}
    public string Ort { get { return v_Ort._Value; } set { v_Ort._Value=value; } }
    public StringValue v_Ort {get;}
    public string Debitor { get { return v_Debitor._Value; } set { v_Debitor._Value=value; } }
    public StringValue v_Debitor {get;}
    /// <summary>
    /// Backing holder for the composition; it stays null until v_Anschrift is first read, which
    /// lets IsAmended inspect it without triggering creation.
    /// </summary>
    protected ReferenceByIdValue<Anschrift> anschrift;
    public Anschrift Anschrift {
      get {
              return v_Anschrift._Value;
      }
    }
    /// <summary>
    /// Lazily builds the holder, then, if it holds nothing, takes the Anschrift whose Kunde column
    /// equals this Id (ObjectByValueDeleteOthers) or else a new composition. The value is assigned
    /// quietly and brought up to date on every read.
    /// </summary>
    public ReferenceByIdValue<Anschrift> v_Anschrift { get {
          if (anschrift==null) anschrift=new(this,"Anschrift");
          if (anschrift._Value==null) {
            var value=ObjectByValueDeleteOthers<Anschrift>("Kunde",Id)??NewComposition<Anschrift>("Kunde");
            anschrift.AssignValueQuietly(value);
          }
          anschrift._Value?.AssureUptoDate();
          return anschrift;
      } }
    public override void OnAmended() {
      base.OnAmended();
    }
    /// <summary>
    /// Returns true as soon as the base or any one value reports a change; the Anschrift is checked
    /// through the raw field, so an Anschrift never loaded counts as unchanged.
    /// </summary>
    public override bool IsAmended() {
      if (base.IsAmended()) return true;
      if (v_Anzeige.IsAmended()) return true;
      if (v_Organisation.IsAmended()) return true;
      if (v_Name.IsAmended()) return true;
      if (v_StraßeUndHausnummer.IsAmended()) return true;
      if (v_Ort.IsAmended()) return true;
      if (v_Debitor.IsAmended()) return true;
      if (anschrift?._Value?.IsAmended()??false) return true;
      return false;
    }
    /// <summary>
    /// Reinitialises the six scalar values only; the Anschrift composition is not touched here.
    /// </summary>
    public override void ReinitValues() {
      base.ReinitValues();
      v_Anzeige.Reinit();
      v_Organisation.Reinit();
      v_Name.Reinit();
      v_StraßeUndHausnummer.Reinit();
      v_Ort.Reinit();
      v_Debitor.Reinit();
    }
    public override void ResetTransientValues() {
      base.ResetTransientValues();
    }
    /// <summary>
    /// Saves the Anschrift together with this object; reading Anschrift here can create it first.
    /// </summary>
    protected override void WriteSingleValueCompositions() {
      base.WriteSingleValueCompositions();
      Anschrift?.WriteToDatabase();
    }
    /// <summary>
    /// Deletes the owned Anschrift along with this object; reading Anschrift may first look it up
    /// or create it.
    /// </summary>
    protected override void DeleteCompositions() {
      base.DeleteCompositions();
      Anschrift?.DeleteInDatabase();
    }
    protected override void RefreshDynamicValues() {
      base.RefreshDynamicValues();
    }
    /// <summary>
    /// Only keys present in the dictionary are applied, so a partial row leaves the other values as
    /// they were; Anschrift has no column here because it lives in its own table.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
      base.UpdateObjectFromPersistentValues(value);
      if (value.ContainsKey("Anzeige"))v_Anzeige.AssignValueQuietly(value["Anzeige"],"Anzeige");
      if (value.ContainsKey("Organisation"))v_Organisation.AssignValueQuietly(value["Organisation"],"Organisation");
      if (value.ContainsKey("Name"))v_Name.AssignValueQuietly(value["Name"],"Name");
      if (value.ContainsKey("StraßeUndHausnummer"))v_StraßeUndHausnummer.AssignValueQuietly(value["StraßeUndHausnummer"],"StraßeUndHausnummer");
      if (value.ContainsKey("Ort"))v_Ort.AssignValueQuietly(value["Ort"],"Ort");
      if (value.ContainsKey("Debitor"))v_Debitor.AssignValueQuietly(value["Debitor"],"Debitor");
    }
    /// <summary>
    /// The six column names here must line up with the parameters added in
    /// AddUpdateCommandParameters.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments) {
      base.AddUpdateAssignments(assignments);
      AddUpdateAssignment(assignments, "Anzeige");
      AddUpdateAssignment(assignments, "Organisation");
      AddUpdateAssignment(assignments, "Name");
      AddUpdateAssignment(assignments, "StraßeUndHausnummer");
      AddUpdateAssignment(assignments, "Ort");
      AddUpdateAssignment(assignments, "Debitor");
    }
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
      base.AddUpdateCommandParameters(parameters);
      AddDbParameter(parameters, "Anzeige", Anzeige);
      // Organisation is stored as the referenced row's Id, not its Loid.
      AddDbParameter(parameters, "Organisation", v_Organisation.Id);
      AddDbParameter(parameters, "Name", Name);
      AddDbParameter(parameters, "StraßeUndHausnummer", StraßeUndHausnummer);
      AddDbParameter(parameters, "Ort", Ort);
      AddDbParameter(parameters, "Debitor", Debitor);
    }
    /// <summary>
    /// Child elements are matched by name and unknown ones are skipped; quiet mode is ended in
    /// finally even if a child fails to parse.
    /// </summary>
    public override void UpdateFromXml(XmlNode node) {
      base.UpdateFromXml(node);
      StartQuietMode();
      try {
        foreach (XmlNode child in node.ChildNodes) {
          var value=child.InnerText;
          var loid=child.Attributes?["Loid"]?.Value;
          switch (child.Name) {
            case "Loid":
              // A Loid element is written to the database immediately; an empty value sets Loid to
              // null.
              Loid=string.IsNullOrEmpty(value) ? null : new Guid(value);UpdateObjectInDatabase();
              break;
            case "Anzeige":
              Anzeige=value;
              break;
            case "Organisation":
              // Without a non-empty Loid attribute the Organisation becomes null even if the
              // element has text; otherwise lookup is by Loid first and then by Anzeige equal to
              // the element text.
              Organisation=string.IsNullOrEmpty(loid)
                ? null
                : Object.ObjectByValue<Organisation>("Loid",Guid.Parse(loid))
                ?? Object.ObjectByValue<Organisation>("Anzeige",value);
              break;
            case "Name":
              Name=value;
              break;
            case "StraßeUndHausnummer":
              StraßeUndHausnummer=value;
              break;
            case "Ort":
              Ort=value;
              break;
            case "Debitor":
              Debitor=value;
              break;
            case "Anschrift":
              // Uses the Anschrift already linked to this Id or a new one, fills it from the
              // nested XML, links it to this customer and saves it at once.
              var anschriftTemp=ObjectByValue<Anschrift>("Kunde",Id)??NewComposition<Anschrift>("Kunde");
              anschriftTemp.UpdateFromXml(child);
              anschriftTemp.Kunde=this as Kunde;
              anschriftTemp.UpdateObjectInDatabase();
              break;
          }
        }
        // Runs after all children are applied, so deferred work sees the complete state.
        ExecuteSubsequentTasks();
      } finally {
        StopQuietMode();
      }
    }
    public override void WriteXml(XmlWriter writer) {
      base.WriteXml(writer);
      writer.WriteElement("Anzeige",Anzeige);
      writer.WriteElement("Organisation",Organisation);
      writer.WriteElement("Name",Name);
      writer.WriteElement("StraßeUndHausnummer",StraßeUndHausnummer);
      writer.WriteElement("Ort",Ort);
      writer.WriteElement("Debitor",Debitor);
      // The Anschrift is nested as a whole element rather than written as a plain value.
      writer.IncludeElement("Anschrift",Anschrift);
    }
    #region LightWeightDataObject
    /// <summary>
    /// Always fills Id, Loid, timestamps and SortKey; other fields are filled only when the form
    /// view needs them. If the form view or the entity's attribute list cannot be found, only those
    /// base fields are returned.
    /// </summary>
    public DataObjects.Kunde ToLightWeightDataObjectForFormView(Guid formViewLoid) {
      var settings=Conf.DatabaseSettings.ModelDatabase;
      var formView=Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid,settings);
      var x=new DataObjects.Kunde() {
        Id=Id,
        Loid=Loid,
        CreatedOn=CreatedOn,
        UpdatedOn=UpdatedOn,
        SortKey=SortKey,
      };
      if (formView==null) return x;
      var dataObjectType=Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("4b15ea0b-faf1-4e7c-9a85-e19f6b946403"),settings);
      var attributes=dataObjectType?.Attributes;
      if (attributes==null||!attributes.Any()) return x;
      // Each attribute is picked by its fixed Loid; if none matches, FirstOrDefault passes null to
      // NeedsDataFor.
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("c5bbac31-ccfb-41a2-8f88-db887b73c1c2")))) x.Anzeige=Anzeige;
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("39c76a30-0a84-4f76-9376-fecf0c07e869")))) x.Organisation=Organisation?.Loid;
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("94f2c66c-77b9-4f4e-92da-da3ce17d5160")))) x.Name=Name;
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("d186136d-a5f3-4e28-a9e2-77aae3ac2552")))) x.StraßeUndHausnummer=StraßeUndHausnummer;
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("7406eff5-e597-44e7-b463-999de20c52af")))) x.Ort=Ort;
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("079d1546-96a9-4638-86f0-53ef72b523dc")))) x.Debitor=Debitor;
      // References are carried as Loids, and reading Anschrift may create it.
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("493b179f-77c5-4ddf-8770-37cefb0660c8")))) x.Anschrift=Anschrift?.Loid;
      return x;
    }
    /// <summary>
    /// Same selection as the form-view variant, driven by a table view loaded from the model
    /// database.
    /// </summary>
    public DataObjects.Kunde ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
      var settings=Conf.DatabaseSettings.ModelDatabase;
      var tableView=Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid,settings);
      var x=new DataObjects.Kunde() {
        Id=Id,
        Loid=Loid,
        CreatedOn=CreatedOn,
        UpdatedOn=UpdatedOn,
        SortKey=SortKey,
      };
      if (tableView==null) return x;
      var dataObjectType=Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("4b15ea0b-faf1-4e7c-9a85-e19f6b946403"),settings);
      var attributes=dataObjectType?.Attributes;
      if (attributes==null||!attributes.Any()) return x;
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("c5bbac31-ccfb-41a2-8f88-db887b73c1c2")))) x.Anzeige=Anzeige;
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("39c76a30-0a84-4f76-9376-fecf0c07e869")))) x.Organisation=Organisation?.Loid;
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("94f2c66c-77b9-4f4e-92da-da3ce17d5160")))) x.Name=Name;
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("d186136d-a5f3-4e28-a9e2-77aae3ac2552")))) x.StraßeUndHausnummer=StraßeUndHausnummer;
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("7406eff5-e597-44e7-b463-999de20c52af")))) x.Ort=Ort;
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("079d1546-96a9-4638-86f0-53ef72b523dc")))) x.Debitor=Debitor;
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x=>x.Loid==new Guid("493b179f-77c5-4ddf-8770-37cefb0660c8")))) x.Anschrift=Anschrift?.Loid;
      return x;
    }
    /// <summary>
    /// Carries only the base fields plus Name, the identifying attribute.
    /// </summary>
    public DataObjects.Kunde ToLightWeightDataObject() {
      return new DataObjects.Kunde() {
        Id=Id,
        Loid=Loid,
        CreatedOn=CreatedOn,
        UpdatedOn=UpdatedOn,
        SortKey=SortKey,
        Name=Name,
      };
    }
    #endregion
    #region DataObject
    /// <summary>
    /// Full copy of every column, with Organisation and Anschrift reduced to their Loids; reading
    /// Anschrift may create it.
    /// </summary>
    public DataObjects.Kunde ToDataObject() {
      return new DataObjects.Kunde() {
        Id=Id,
        Loid=Loid,
        CreatedOn=CreatedOn,
        UpdatedOn=UpdatedOn,
        SortKey=SortKey,
        Anzeige=Anzeige,
        Organisation=Organisation?.Loid,
        Name=Name,
        StraßeUndHausnummer=StraßeUndHausnummer,
        Ort=Ort,
        Debitor=Debitor,
        Anschrift=Anschrift?.Loid,
      };
    }
    /// <summary>
    /// Loid and the timestamps keep their current values when the source has null; all other listed
    /// fields are overwritten even with null. Id, SortKey and Anschrift are not taken from the
    /// source. Batch mode is stopped in finally.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.Kunde from) {
      StartBatchMode();
      try {
        Loid=from.Loid??Loid;
        CreatedOn=from.CreatedOn??CreatedOn;
        UpdatedOn=from.UpdatedOn??UpdatedOn;
        Anzeige=from.Anzeige;
        // The Organisation Loid from the data object is turned back into a loaded Organisation.
        Organisation=ObjectByLoid<Organisation>(from.Organisation);
        Name=from.Name;
        StraßeUndHausnummer=from.StraßeUndHausnummer;
        Ort=from.Ort;
        Debitor=from.Debitor;
      } finally {
        StopBatchMode();
      }
    }
    #endregion
    /// <summary>
    /// Returns null for a null or empty string and, after logging the error together with the
    /// input, for any exception while parsing. References are read from the keys OrganisationLoid
    /// and AnschriftLoid, and the street is read from the key spelled StrasseUndHausnummer, not
    /// from the column name; Id is not read.
    /// </summary>
    public static DataObjects.Kunde Deserialize(string json) {
      if (string.IsNullOrEmpty(json)) return null;
      try {
        using var jsonDocument=JsonDocument.Parse(json);
        var root=jsonDocument.RootElement;
        return new() {
          Loid=root.GetGuidValue("Loid"),
          CreatedOn=root.GetInstantValue("CreatedOn"),
          UpdatedOn=root.GetInstantValue("UpdatedOn"),
          SortKey=root.GetIntegerValue("SortKey"),
          Anzeige=root.GetStringValue("Anzeige"),
          Organisation=root.GetGuidValue("OrganisationLoid"),
          Name=root.GetStringValue("Name"),
          StraßeUndHausnummer=root.GetStringValue("StrasseUndHausnummer"),
          Ort=root.GetStringValue("Ort"),
          Debitor=root.GetStringValue("Debitor"),
          Anschrift=root.GetGuidValue("AnschriftLoid"),
        };
      } catch (Exception x) {
        Log.Error(x, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()+", json: "+json);
        return null;
      }
    }
    public override string EntityName => "Kunde";
    public override string EntityTechnicalName => "Kunde";
    public override bool IsModelData => false;
    public static readonly string TableName="Kunde";
    /// <summary>
    /// Both lists name the same eleven columns; Anschrift is absent because it is a composition
    /// stored elsewhere.
    /// </summary>
    public static readonly string[] ColumnNames=new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Organisation", "Name", "StraßeUndHausnummer", "Ort", "Debitor" };
    public static readonly string[] AllColumnNames=new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Organisation", "Name", "StraßeUndHausnummer", "Ort", "Debitor" };
    public static readonly string[] CompositionPropertyNames=new string[] { "Anschrift" };
    public static readonly string IdentifyingAttributeName="Name";
    /// <summary>
    /// With prefix "x" this gives the bracketed column list x.[Id], x.[Loid] and so on, joined by
    /// commas.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
    public new static Kunde NewObject() => Object.NewObject<Kunde>();
    /// <summary>
    /// Without an attribute name all customers are used, otherwise those whose attribute equals the
    /// target's Id; a target that is not an Object gives a null Id. Objects without an Id are
    /// skipped, and the key is the ToString text plus the technical Id, e.g. "Muster 42"; two
    /// objects with the same key would make ToDictionary throw.
    /// </summary>
    public static IDictionary<string,int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
      var inverseAttributeTargetId=(inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
      return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
        .Where(x=>x.Id!=null)
        .ToDictionary(x=>$"{x} {x.v_Id.ToTechnicalString()}", x=>x.Id.GetValueOrDefault());
    }
    public static IList<Kunde> AllObjects(Conf.DatabaseSettings settings = null) {
      return Object.AllObjects<Kunde>(settings);
    }
    /// <summary>
    /// Returns at most 10 rows, ordered by UpdatedOn then Id ascending, so a caller can page by
    /// passing the last seen UpdatedOn and Id. additionalJoins and additionalConditions are
    /// inserted into the SQL text as they are, so conditions must begin with an operator such as
    /// "and" to follow "1=1".
    /// </summary>
    public static IList<Kunde> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
      return ObjectsUsingSql(
$@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo,knownUpToId,"x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
    }
    public static Kunde ObjectById(int? id, Conf.DatabaseSettings settings = null) => Object.ObjectById<Kunde>(id,settings);
    public static Kunde ObjectByLoid(Guid? loid, Conf.DatabaseSettings settings = null) => Object.ObjectByLoid<Kunde>(loid,settings);
    public static Kunde OwnObject() => OwnObject<Kunde>();
    public static IList<Kunde> ObjectsByValue(string columnName, bool? value) => Object.ObjectsByValue<Kunde>(columnName,value);
    public static IList<Kunde> ObjectsByValue(string columnName, Guid? value) => Object.ObjectsByValue<Kunde>(columnName,value);
    public static IList<Kunde> ObjectsByValue(string columnName, DateTime? value) => Object.ObjectsByValue<Kunde>(columnName,value);
    public static IList<Kunde> ObjectsByValue(string columnName, int? value) => Object.ObjectsByValue<Kunde>(columnName,value);
    public static IList<Kunde> ObjectsByValue(string columnName, decimal? value) => Object.ObjectsByValue<Kunde>(columnName,value);
    public static IList<Kunde> ObjectsByValue(string columnName, string value) => Object.ObjectsByValue<Kunde>(columnName,value);
    public static IList<Kunde> ObjectsUsingSql(string sql, Conf.DatabaseSettings settings = null) => Object.ObjectsUsingSql<Kunde>(sql,settings);
    /// <summary>
    /// The value is cast with as string, so a non-string value reaches the LIKE condition as null.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value) => Object.BuildSelectStatement(typeof(Kunde), new LikeCondition(columnName, value as string));
    public static string BuildSelectStatement(string columnName, object value) => Object.BuildSelectStatement(typeof(Kunde), new EqualCondition(new EqualColumn(columnName), value));
    public static string BuildSelectStatement(SqlCondition condition) => Object.BuildSelectStatement(typeof(Kunde), condition, (OrderByColumn)null);
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns);
    /// <summary>
    /// A single order column is wrapped in a one-element array; null stays null.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns==null ? null : new OrderByColumn[] { orderByColumns }, name);
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns);
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns, tableNameInSql);
  }
}
#pragma warning restore 108, 109, 8019, 8073
