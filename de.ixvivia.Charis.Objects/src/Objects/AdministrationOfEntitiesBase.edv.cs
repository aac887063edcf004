using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;

namespace de.ixvivia.Charis.Objects.Objects {
  /// <summary>
  /// This class was generated from model information "AdministrationOfEntities".
  /// </summary>
  public abstract class AdministrationOfEntitiesBase : de.ixvivia.Charis.Objects.Abstract.Object {
    protected string userMessage = null;
    protected IList<de.ixvivia.Charis.Objects.Objects.Entity> entities;
    protected int? numberOfDirtyObjects = null;
    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract string GenerateSourceCode(IObjectAdministration admin);

    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract string DeleteAllEntities(IObjectAdministration admin);

    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract string SortEntities(IObjectAdministration admin);

    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract string ShowDiagram(IObjectAdministration admin, ParameterForEntityDiagram parameter);

    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract string ExportAsXml(IObjectAdministration admin);

    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter);

    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract string PreloadEntities(IObjectAdministration admin);

    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract bool ImportFromFolder_PrepareParameter(IObjectAdministration admin, ParameterForFolder parameter);

    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract string ImportFromFolder(IObjectAdministration admin, ParameterForFolder parameter);

    /// <summary>
    /// This method will serve as an operation. The object to be worked on is not a target object but
    /// just a sender. The operation will be specified in the model. The method is expected to be filled
    /// with source code when Charis.Mapper is called using the "-i" (impement) option.
    /// </summary>
    public abstract string GenerateAndQuit(IObjectAdministration admin);

    public abstract string GetUserMessage();

    public abstract IList<de.ixvivia.Charis.Objects.Objects.Entity> GetEntities();

    public abstract int? GetNumberOfDirtyObjects();

    public override string DbTableName => "AdministrationOfEntities";
    /// <summary>
    /// Both list attributes get a new Entity. Any other attribute name gives null.
    /// </summary>
    public override Abstract.Object AddObjectFor(string attributeName) {
      switch (attributeName) {
      case "Entities":
        return NewObject<Entity>();
      case "FilteredEntities":
        return NewObject<Entity>();
      }
      return null;
    }
    /// <summary>
    /// The default implementation of this operation. This method is realized as a virtual method because it may be
    /// overwritten in subclasses. In this way it is possible to write custom implementations of this method.
    /// </summary>
    public virtual string OpenEntity(IObjectAdministration admin, Entity targetObject) {
      // The object list ties the view to the Entities collection and the SelectedEntity attribute
      // of this object.
      admin.ShowObject(targetObject, Names.FormViews.Entity.Entity_, new ObjectList<Entity>(admin, this, Names.Attributes.AdministrationOfEntities.Entities, Names.Attributes.AdministrationOfEntities.SelectedEntity, Names.FormViews.Entity.Entity_));
      return null;
    }
    /// <summary>
    /// The default implementation of this operation. This method is realized as a virtual method because it may be
    /// overwritten in subclasses. In this way it is possible to write custom implementations of this method.
    /// </summary>
    public virtual string CreateEntity(IObjectAdministration admin) {
      var entity = NewObject<Entity>();
      // The new entity becomes the selection before the view opens, so the view starts with it
      // selected.
      this.SelectedEntity = entity;
      admin.ShowObject(entity, Names.FormViews.Entity.Entity_, new ObjectList<Entity>(admin, this, Names.Attributes.AdministrationOfEntities.Entities, Names.Attributes.AdministrationOfEntities.SelectedEntity, Names.FormViews.Entity.Entity_));
      return null;
    }
    /// <summary>
    /// The default implementation of this operation. This method is realized as a virtual method because it may be
    /// overwritten in subclasses. In this way it is possible to write custom implementations of this method.
    /// </summary>
    public virtual string DeleteEntity(IObjectAdministration admin, Entity targetObject) {
      // A null target is ignored. The operation always returns null.
      if (targetObject != null) {
        targetObject.DeleteInDatabase();
      }
      return null;
    }
    /// <summary>
    /// The default implementation of this operation. This method is realized as a virtual method because it may be
    /// overwritten in subclasses. In this way it is possible to write custom implementations of this method.
    /// </summary>
    public virtual string MoveUpEntity(IObjectAdministration admin, Entity targetObject) {
      // Reading Entities may call GetEntities the first time. With no collection the move is
      // skipped and nothing happens.
      var collection = this.Entities; if (collection == null) {return null;}
      collection.MoveUp(targetObject);
      return null;
    }
    /// <summary>
    /// The default implementation of this operation. This method is realized as a virtual method because it may be
    /// overwritten in subclasses. In this way it is possible to write custom implementations of this method.
    /// </summary>
    public virtual string MoveDownEntity(IObjectAdministration admin, Entity targetObject) {
      // Same guard as MoveUpEntity.
      var collection = this.Entities; if (collection == null) {return null;}
      collection.MoveDown(targetObject);
      return null;
    }
    /// <summary>
    /// Progress is reported before copying. Owner and SelectedEntity take the same object
    /// references as the source, and a null source sets all three values to null. Quiet mode is
    /// stopped even if an assignment throws.
    /// </summary>
    public virtual void DeepCopyFrom(AdministrationOfEntities source, ProgressObserver progressObserver = null) {
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
      base.DeepCopyFrom(source);
      StartQuietMode();
      try {
        Owner = source?.Owner;
        SearchString = source?.SearchString;
        SelectedEntity = source?.SelectedEntity;
      } finally {
        StopQuietMode();
      }
    }
    /// <summary>
    /// This method will return the count of complex object parts:<br/>
    /// 1 (value part)
    /// </summary>
    public int GetCompositionObjectsCount() {
      // There is exactly one composition part, the value part.
      return 1;
    }
    public override void DeepLoad() {
      var startedAt = DateTime.Now;
      base.DeepLoad();
      StartQuietMode();
      try {
        // These comparisons exist only so each getter runs once inside quiet mode. Their results
        // are not used.
        if (Id == null) {doNothing();}
        if (Loid == null) {doNothing();}
        if (CreatedOn == null) {doNothing();}
        if (UpdatedOn == null) {doNothing();}
        if (SortKey == null) {doNothing();}
        if (Owner == null) {doNothing();}
        if (SearchString == null) {doNothing();}
        if (SelectedEntity == null) {doNothing();}
      } finally {
        StopQuietMode();
        // Duration is logged in the finally block, so it is recorded even when loading throws.
        var method = System.Reflection.MethodBase.GetCurrentMethod();
        if (method != null) {Conf.Tracing.Log.LogDuration(method, startedAt, ToString());}
      }
    }
    protected AdministrationOfEntitiesBase() : base() {
      // The value holders are created here, before any property access. Every property and method
      // below reads them without a null check.
      v_Owner = new Values.ReferenceByIdValue<User>(this, "Owner", false, false);
      v_SearchString = new Values.StringValue(this, "SearchString");
      v_SelectedEntity = new Values.ReferenceByIdValue<Entity>(this, "SelectedEntity", false, true);
    }
    public User Owner {
      get => v_Owner._Value;
      // Assigns only when the value really changes, so setting the current owner again does not
      // touch the value holder.
      set { if (!Equals(v_Owner._Value, value)) { v_Owner._Value = value; } }
    }
    public Values.ReferenceByIdValue<User> v_Owner{ get;}
    public string SearchString {
      get => v_SearchString._Value;
      set => v_SearchString._Value = value;
    }
    public Values.StringValue v_SearchString{ get;}
    /// <summary>
    /// Lazy cache: the first read calls the abstract getter and stores the result. A null result is
    /// not cached, so every later read calls the getter again. RefreshDynamicValues clears these
    /// caches.
    /// </summary>
    public string UserMessage => userMessage ?? (userMessage = GetUserMessage());
    public IList<Entity> Entities => entities ?? (entities = GetEntities());
    /// <summary>
    /// In preparation for a conversion to light weight objects, this attribute just contains the objects
    /// of a former reduction by a filter. Because this would be too heavy and expensive, there is a secondary
    /// attribute that holds the ilters resulting light weight representations of the objects.
    /// </summary>
    public IList FilteredEntitiesObjects { get; set; }
    /// <summary>
    /// This attribute holds the resulting light weight datatransfer objects from a filter applied to the
    /// transient "filteredEntitiesObjects" attribute.
    /// </summary>
    public IList<Entity> FilteredEntities => FilteredEntitiesObjects?.Cast<Entity>().ToList();
    public int? NumberOfDirtyObjects => numberOfDirtyObjects ?? (numberOfDirtyObjects = GetNumberOfDirtyObjects());
    public Entity SelectedEntity {
      get => v_SelectedEntity._Value;
      // Same guard as Owner. ResetTransientValues relies on this setter to clear the selection.
      set { if (!Equals(v_SelectedEntity._Value, value)) { v_SelectedEntity._Value = value; } }
    }
    public Values.ReferenceByIdValue<Entity> v_SelectedEntity{ get;}
    public override void OnAmended() {
      base.OnAmended();
    }
    /// <summary>
    /// Only Owner and SearchString are checked here. A change to SelectedEntity alone does not make
    /// the object count as amended.
    /// </summary>
    public override bool IsAmended() {
      var result = base.IsAmended();
      if(result) {return result;}
      if(v_Owner.IsAmended()) {return true;}
      if(v_SearchString.IsAmended()) {return true;}
      return false;
    }
    public override void ReinitValues() {
      base.ReinitValues();
      v_Owner.Reinit();
      v_SearchString.Reinit();
      v_SelectedEntity.Reinit();
    }
    public override void ResetTransientValues() {
      base.ResetTransientValues();
      // Clears the filter input and the selection together, so FilteredEntities also reads as null
      // afterwards.
      FilteredEntitiesObjects = null;
      SelectedEntity = null;
    }
    protected override void WriteSingleValueCompositions() {
      base.WriteSingleValueCompositions();
    }
    protected override void DeleteCompositions() {
      base.DeleteCompositions();
    }
    protected override void RefreshDynamicValues() {
      base.RefreshDynamicValues();
      // Clearing the three caches makes the next read of UserMessage, Entities or
      // NumberOfDirtyObjects call its abstract getter again.
      userMessage = null;
      entities = null;
      numberOfDirtyObjects = null;
    }
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
      base.UpdateObjectFromPersistentValues(value);
      // Only keys that are present are assigned, so a partial dictionary leaves the other values
      // as they were.
      if(value.ContainsKey("Owner")) {v_Owner.AssignValueQuietly(value["Owner"], "Owner");}
      if(value.ContainsKey("SearchString")) {v_SearchString.AssignValueQuietly(value["SearchString"], "SearchString");}
    }
    protected override void AddUpdateAssignments(List<string> assignments) {
      base.AddUpdateAssignments(assignments);
      AddUpdateAssignment(assignments, "Owner");
      AddUpdateAssignment(assignments, "SearchString");
    }
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
      base.AddUpdateCommandParameters(parameters);
      // Owner is stored by its Id, not as an object. SelectedEntity is not among the persisted
      // columns.
      AddDbParameter(parameters, "Owner", v_Owner.Id);
      AddDbParameter(parameters, "SearchString", SearchString);
    }
    public override void UpdateFromXml(XmlNode node) {
      base.UpdateFromXml(node);
      StartQuietMode();
      try {
        foreach(XmlNode childNode in node.ChildNodes) {
          var inner = childNode.InnerText;
          var loidAttribute = childNode.Attributes?["Loid"]?.Value;
          switch(childNode.Name) {
          case "Loid":
            // The new Loid is written to the database at once, before the remaining child elements
            // are read. A non-empty value that is not a valid Guid throws a FormatException, and
            // quiet mode is still stopped by the finally block.
            Loid = String.IsNullOrEmpty(inner) ? null : new Guid(inner); UpdateObjectInDatabase();
            break;
          case "Owner":
            // A Loid attribute is required. Without one, Owner becomes null even if the element
            // has text. With one, the Loid lookup wins, and the Fullname match on the inner text
            // is used only when that lookup finds nothing. A malformed Loid attribute throws in
            // Guid.Parse.
            Owner = String.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<User>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<User>("Fullname", inner);
            break;
          case "SearchString":
            SearchString = inner;
            break;
          case "SelectedEntity":
            // Same rule as Owner, but the fallback matches the inner text against the entity's
            // Name.
            SelectedEntity = String.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Entity>("Name", inner);
            break;
          }
        }
        // Runs once, after all child elements are applied and while still in quiet mode, so these
        // tasks see the fully updated object.
        ExecuteSubsequentTasks();
      } finally {
        StopQuietMode();
      }
    }
    public override void WriteXml(XmlWriter writer) {
      base.WriteXml(writer);
      writer.WriteElement("Owner", Owner);
      writer.WriteElement("SearchString", SearchString);
      writer.WriteElement("UserMessage", UserMessage);
      // Writing the computed values runs their lazy getters. UpdateFromXml does not read
      // UserMessage, Entities, FilteredEntities or NumberOfDirtyObjects back.
      writer.WriteElement("Entities", Entities?.Select(x => x as Abstract.Object).ToArray());
      writer.WriteElement("FilteredEntities", FilteredEntities?.Select(x => x as Abstract.Object).ToArray());
      writer.WriteElement("NumberOfDirtyObjects", NumberOfDirtyObjects);
      writer.WriteElement("SelectedEntity", SelectedEntity);
    }
    #region Lightweight for form view and table view
    /// <summary>
    /// The lightweight object does not contain attribute values or compostions great object that could create thread locks.
    /// This lightweight object can be serialized to a json string and handed over to AngularJs where the json string is
    /// bound to a field.
    /// </summary>
    public DataObjects.AdministrationOfEntities ToLightWeightDataObjectForFormView(Guid formViewLoid) {
      // The view definition is read from the model database, not from the object's own database.
      var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
      var lightWeightObject = new DataObjects.AdministrationOfEntities {
        Id = this.Id,
        Loid = this.Loid,
        CreatedOn = this.CreatedOn,
        UpdatedOn = this.UpdatedOn,
        SortKey = this.SortKey
      };
      // Without a matching view only the identity and timestamp fields are filled.
      if(formView == null) {return lightWeightObject;}
      // Each check below finds an attribute of this model entity by a fixed Loid. If no attribute
      // matches, FirstOrDefault yields null and NeedsDataFor receives null. Only attributes the
      // view asks for are copied; the rest stay at their defaults.
      var attributes = EntityBase.ObjectByLoid(new Guid("0b52226c-82d1-491d-ab56-7e17b7cd68a9"), DatabaseSettings.ModelDatabase)?.Attributes;
      if(attributes == null || !attributes.Any()) {return lightWeightObject;}
      if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("86b48071-6047-4b35-a469-6906307fbf1e")))) {lightWeightObject.Owner = this.Owner?.Loid;}
      if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8e6d3db7-bebc-4a2d-b386-b7a041ba1d3f")))) {lightWeightObject.SearchString = this.SearchString;}
      if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("95d8d7f8-a15f-42b8-a38d-62d3c76af597")))) {lightWeightObject.UserMessage = this.UserMessage;}
      // Entities without a Loid are dropped, so the list can be shorter than the source. Example:
      // three entities, one not yet saved, give two Guids.
      if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8439c797-012d-4857-aacf-4bb6ad4ad9aa")))) {lightWeightObject.Entities = this.Entities?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid)?.ToList();}
      if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("0615a883-bafe-4a41-b557-40c4a1654002")))) {lightWeightObject.FilteredEntities = this.FilteredEntities?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid)?.ToList();}
      if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("2197f2bc-bc44-4db6-a0b8-255af406b10f")))) {lightWeightObject.NumberOfDirtyObjects = this.NumberOfDirtyObjects;}
      if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("1f6af847-09ee-4d8f-a340-46209e93cd6c")))) {lightWeightObject.SelectedEntity = this.SelectedEntity?.Loid;}
      return lightWeightObject;
    }
    /// <summary>
    /// The lightweight object does not contain attribute values or compostions great object that could create thread locks.
    /// This lightweight object can be serialized to a json string and handed over to AngularJs where the json string is
    /// bound to a field.
    /// </summary>
    public DataObjects.AdministrationOfEntities ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
      var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
      var lightWeightObject = new DataObjects.AdministrationOfEntities {
        Id = this.Id,
        Loid = this.Loid,
        CreatedOn = this.CreatedOn,
        UpdatedOn = this.UpdatedOn,
        SortKey = this.SortKey
      };
      // Without a matching table view only the identity and timestamp fields are filled.
      if(tableView == null) {return lightWeightObject;}
      var attributes = EntityBase.ObjectByLoid(new Guid("0b52226c-82d1-491d-ab56-7e17b7cd68a9"), DatabaseSettings.ModelDatabase)?.Attributes;
      if(attributes == null || !attributes.Any()) {return lightWeightObject;}
      if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("86b48071-6047-4b35-a469-6906307fbf1e")))) {lightWeightObject.Owner = this.Owner?.Loid;}
      if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8e6d3db7-bebc-4a2d-b386-b7a041ba1d3f")))) {lightWeightObject.SearchString = this.SearchString;}
      if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("95d8d7f8-a15f-42b8-a38d-62d3c76af597")))) {lightWeightObject.UserMessage = this.UserMessage;}
      if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8439c797-012d-4857-aacf-4bb6ad4ad9aa")))) {lightWeightObject.Entities = this.Entities?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid)?.ToList();}
      if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("0615a883-bafe-4a41-b557-40c4a1654002")))) {lightWeightObject.FilteredEntities = this.FilteredEntities?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid)?.ToList();}
      if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("2197f2bc-bc44-4db6-a0b8-255af406b10f")))) {lightWeightObject.NumberOfDirtyObjects = this.NumberOfDirtyObjects;}
      if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("1f6af847-09ee-4d8f-a340-46209e93cd6c")))) {lightWeightObject.SelectedEntity = this.SelectedEntity?.Loid;}
      return lightWeightObject;
    }
    /// <summary>
    /// Holds only the identity, timestamps and sort key. ToDataObject adds all attribute values.
    /// </summary>
    public DataObjects.AdministrationOfEntities ToLightWeightDataObject() {
      return new DataObjects.AdministrationOfEntities {
        Id = this.Id,
        Loid = this.Loid,
        CreatedOn = this.CreatedOn,
        UpdatedOn = this.UpdatedOn,
        SortKey = this.SortKey
      };
    }
    public DataObjects.AdministrationOfEntities ToDataObject() {
      return new DataObjects.AdministrationOfEntities {
        Id = this.Id,
        Loid = this.Loid,
        CreatedOn = this.CreatedOn,
        UpdatedOn = this.UpdatedOn,
        SortKey = this.SortKey,
        Owner = this.Owner?.Loid,
        SearchString = this.SearchString,
        UserMessage = this.UserMessage,
        Entities = this.Entities?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
        FilteredEntities = this.FilteredEntities?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
        NumberOfDirtyObjects = this.NumberOfDirtyObjects,
        SelectedEntity = this.SelectedEntity?.Loid
      };
    }
    public void UpdateFromDataObject(DataObjects.AdministrationOfEntities from) {
      // Batch mode is ended in finally, so an exception from a lookup still ends it.
      StartBatchMode();
      try {
        // Loid, CreatedOn and UpdatedOn keep their current values when the data object has null.
        // Owner, SearchString and SelectedEntity are always overwritten, so a null there clears
        // them. Id, SortKey and the computed values are not taken over.
        this.Loid = from.Loid ?? this.Loid;
        this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
        this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
        this.Owner = Abstract.Object.ObjectByLoid<User>(from.Owner);
        this.SearchString = from.SearchString;
        this.SelectedEntity = Abstract.Object.ObjectByLoid<Entity>(from.SelectedEntity);
      } finally {
        StopBatchMode();
      }
    }
    public static DataObjects.AdministrationOfEntities Deserialize(string json) {
      // Both null and "" give null without parsing.
      if(String.IsNullOrEmpty(json)) {return null;}
      try {
        using var documentRoot = JsonDocument.Parse(json);
        var rootElement = documentRoot.RootElement;
        // The JSON uses the keys "OwnerLoid" and "SelectedEntityLoid", not "Owner" and
        // "SelectedEntity". Id and the computed values are not read, so they stay unset in the
        // result.
        var result = new DataObjects.AdministrationOfEntities {
          Loid = rootElement.GetGuidValue("Loid"),
          CreatedOn = rootElement.GetInstantValue("CreatedOn"),
          UpdatedOn = rootElement.GetInstantValue("UpdatedOn"),
          SortKey = rootElement.GetIntegerValue("SortKey"),
          Owner = rootElement.GetGuidValue("OwnerLoid"),
          SearchString = rootElement.GetStringValue("SearchString"),
          SelectedEntity = rootElement.GetGuidValue("SelectedEntityLoid")
        };
        return result;
      } catch(Exception e) {
        Conf.Tracing.Log.Error(e, $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
        return null;
      }
    }
    #endregion
    public override string EntityName => "administration of entities";
    public override string EntityTechnicalName => "AdministrationOfEntities";
    public override bool IsModelData => false;
    public static readonly string TableName = "AdministrationOfEntities";
    /// <summary>
    /// These names match the columns used in AddUpdateAssignments and
    /// UpdateObjectFromPersistentValues. SelectedEntity and the computed values have no column.
    /// </summary>
    public static readonly string[] ColumnNames = new []{ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString" };
    public static string GetColumnNamesAsString(string prefix) {
      // Each name becomes prefix plus the bracketed column, for example "x" and "Owner" give
      // x.[Owner].
      return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }
    public static readonly string[] AllColumnNames = new []{ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString" };
    public static readonly string[] CompositionPropertyNames = new string[]{  };
    public static readonly string IdentifyingAttributeName = "";
    /// <summary>
    /// This method instantiates a new object of type AdministrationOfEntities and returns it.
    /// </summary>
    public static AdministrationOfEntities NewObject() { return NewObject<AdministrationOfEntities>(); }
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
      // Objects without an Id are skipped. Each key is the object's text plus its technical Id
      // string. ToDictionary throws ArgumentException if two objects give the same key. A target
      // that is not an Abstract.Object filters by a null Id.
      return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<AdministrationOfEntities>() : ObjectsByValue<AdministrationOfEntities>(inverseAttributeName, (inverseAttributeTarget as Abstract.Object)?.Id))
        .Where(x => x.Id.HasValue)
        .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }
    /// <summary>
    /// This method returns all objects from the database table AdministrationOfEntities as a collection of
    /// type AdministrationOfEntities.
    /// </summary>
    public static IList<AdministrationOfEntities> AllObjects(DatabaseSettings settings = null) {
      return AllObjects<AdministrationOfEntities>(settings);
    }
    /// <summary>
    /// This method returns all objects from the database table AdministrationOfEntities as a collection of
    /// type AdministrationOfEntities.
    /// </summary>
    public static IList<AdministrationOfEntities> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
      // Returns at most 10 rows, oldest UpdatedOn first with Id as tie-breaker. The "1=1" lets
      // additionalConditions start directly with a connector such as "and".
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
      return ObjectsUsingSql<AdministrationOfEntities>(sql);
    }
    /// <summary>
    /// This method returns a single object from the database table AdministrationOfEntities as a single
    /// element of type AdministrationOfEntities.
    /// </summary>
    public static AdministrationOfEntities ObjectById(int? id, DatabaseSettings settings = null) {
      return ObjectById<AdministrationOfEntities>(id, settings);
    }
    /// <summary>
    /// This method returns a single object from the database table AdministrationOfEntities as a single
    /// element of type AdministrationOfEntities.
    /// </summary>
    public static AdministrationOfEntities ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
      return ObjectByLoid<AdministrationOfEntities>(loid, settings);
    }
    /// <summary>
    /// This method returns a single object from the database table AdministrationOfEntities as a single
    /// element of type AdministrationOfEntities.
    /// </summary>
    public static AdministrationOfEntities OwnObject() {
      return OwnObject<AdministrationOfEntities>();
    }
    public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, bool? value) {
      return ObjectsByValue<AdministrationOfEntities>(columnName, value);
    }
    public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, Guid? value) {
      return ObjectsByValue<AdministrationOfEntities>(columnName, value);
    }
    public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, DateTime? value) {
      return ObjectsByValue<AdministrationOfEntities>(columnName, value);
    }
    public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, int? value) {
      return ObjectsByValue<AdministrationOfEntities>(columnName, value);
    }
    public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, decimal? value) {
      return ObjectsByValue<AdministrationOfEntities>(columnName, value);
    }
    public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, string value) {
      return ObjectsByValue<AdministrationOfEntities>(columnName, value);
    }
    /// <summary>
    /// This method returns a collection of objects from the database table AdministrationOfEntities as a collection of
    /// type AdministrationOfEntities.
    /// </summary>
    public static IList<AdministrationOfEntities> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
      return ObjectsUsingSql<AdministrationOfEntities>(sql, settings);
    }
    /// <summary>
    /// Creates a select statement using the LIKE keyword to compare a column with a value.
    /// Used internally by derived classes.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value) {
      // A value that is not a string becomes null in the LIKE condition.
      return BuildSelectStatement(typeof(AdministrationOfEntities), new SqlHelper.LikeCondition(columnName, value as string));
    }
    /// <summary>
    /// Creates a select statement using the equal sign to compare a column with a value.
    /// Used internally by derived classes.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value) {
      return BuildSelectStatement(typeof(AdministrationOfEntities), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
    }
    /// <summary>
    /// Creates a select statement to read objects. The provided condition is used in the WHERE clause.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition) {
      return BuildSelectStatement(typeof(AdministrationOfEntities), condition, null);
    }
    /// <summary>
    /// Creates a select statement to read objects. The provided condition is used in the WHERE clause.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns) {
      return BuildSelectStatement(typeof(AdministrationOfEntities), condition, orderByColumns, null);
    }
    /// <summary>
    /// Creates a select statement to read objects. The provided condition is used in the WHERE clause.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name) {
      // A single order column is wrapped in an array; null means no ordering.
      return BuildSelectStatement(typeof(AdministrationOfEntities), condition, orderByColumns == null ? null : new SqlHelper.OrderByColumn[] {orderByColumns}, name);
    }
    /// <summary>
    /// Creates a select statement to read objects. The provided condition is used in the WHERE clause.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns) {
      return BuildSelectStatement(typeof(AdministrationOfEntities), condition, orderByColumns, null);
    }
    /// <summary>
    /// Creates a select statement to read objects. The provided condition is used in the WHERE clause.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql) {
      return BuildSelectStatement(typeof(AdministrationOfEntities), condition, orderByColumns, tableNameInSql);
    }
  }
}
