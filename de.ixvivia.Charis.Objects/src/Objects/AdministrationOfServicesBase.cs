/*
 * Holds the shared behaviour of a stored object with a User reference (Owner) and a selectable
 * Service reference (SelectedService), plus a cached list of all Service objects. The row
 * operations send UI actions on that list either to an IObjectAdministration or to the list
 * itself. The persistence overrides extend the base Object, but only Owner is read from and
 * written to the table. SelectedService lives only in its value holder and is cleared by
 * ResetTransientValues. The conversion methods copy state to and from XML, JSON and lightweight
 * data objects, carrying references as Loids, and the static members wrap the generic Object
 * queries and SQL builders for this type.
 */
using System.Collections;
using System.Data.Common;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Io = System.IO;
using Xml = System.Xml;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract class AdministrationOfServicesBase: Object
{
    public override string DbTableName => "AdministrationOfServices";
    
    /// <summary>
    /// Creates a new child object for a collection attribute by name. Only "Services" is handled
    /// and gives a new Service; any other name, including null, returns null.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case "Services": return NewObject<Service>();
        }

        return null;
    }
    
    #region Row Operations from services
    
    /// <summary>
    /// Shows the given service in the Service form view. The ObjectList passed along is built over
    /// this object's Services and SelectedService attributes, so the view can step through the same
    /// list. It always returns null.
    /// </summary>
    public virtual string OpenServiceFromServices(IObjectAdministration admin, Service targetObject)
    {
        admin.ShowObject(
            targetObject,
            FormViews.Service.Service_,
            new ObjectList<Service>(
                admin,
                this,
                Attributes.AdministrationOfServices.Services,
                Attributes.AdministrationOfServices.SelectedService,
                FormViews.Service.Service_));
        
        return null;
    }

    public virtual string CreateServiceInServices(IObjectAdministration admin)
    {
        // The new Service is only created here, not added to Services or written to the database
        // by this method.
        var newObject = NewObject<Service>();
        
        // SelectedService is set before the view opens, so the ObjectList built on the
        // SelectedService attribute already points at the new object.
        SelectedService = newObject;

        admin.ShowObject(
            newObject,
            "service",
            new ObjectList<Service>(
                admin,
                this,
                Attributes.AdministrationOfServices.Services,
                Attributes.AdministrationOfServices.SelectedService,
                FormViews.Service.Service_));
        
        return null;
    } 

    public virtual string DeleteServiceFromServices(IObjectAdministration admin, Service targetObject)
    {
        // A null target does nothing. The cached Services list is not changed here; it is rebuilt
        // only after RefreshDynamicValues clears it.
        targetObject?.DeleteInDatabase();
        
        return null;
    }
    
    public virtual string MoveUpServiceFromServices(IObjectAdministration admin, Service targetObject)
    {
        // Reordering is left to the list's MoveUp; reading Services first loads the list if it is
        // not cached yet.
        Services?.MoveUp(targetObject);
        
        return null;
    }
    
    public virtual string MoveDownServiceFromServices(IObjectAdministration admin, Service targetObject)
    {
        // Mirrors MoveUp, using the list's MoveDown on the same cached Services list.
        Services?.MoveDown(targetObject);
        
        return null;
    }
    
    #endregion

    /// <summary>
    /// the number of all composition type objects
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        return 1;
    }

    /// <summary>
    ///  copies all values from source into current object
    /// </summary>
    public virtual void DeepCopyFrom(AdministrationOfServices source, ProgressObserver progressObserver = null)
    {
        // Counts this copy step in the observer, if one is given, using the source's text as the
        // message.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);

        // Quiet mode covers the reference assignments and ends in finally even if an assignment
        // throws.
        StartQuietMode();

        try
        {
            // With a null source both references become null. Services is not copied and keeps
            // this object's own cached list.
            Owner            = source?.Owner;
            SelectedService  = source?.SelectedService;
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// loads all foreign key related objects
    /// </summary>
    public override void DeepLoad()
    {
        // The start time is taken before base.DeepLoad, so the logged duration includes the base
        // load.
        var start = DateTime.Now;
        
        base.DeepLoad();

        StartQuietMode();

        try
        {
            // Each check only reads the property and discards the result; nothing is assigned.
            if (Id               is null) doNothing();
            if (Loid             is null) doNothing();
            if (CreatedOn        is null) doNothing();
            if (UpdatedOn        is null) doNothing();
            if (SortKey          is null) doNothing();
            if (Owner            is null) doNothing();
            if (SelectedService  is null) doNothing();
        }
        finally
        {
            StopQuietMode();

            // Logging sits in finally, so the duration is recorded even when loading throws.
            MethodBase.GetCurrentMethod()?.LogDuration(start, ToString());
        }
    }

    protected AdministrationOfServicesBase()
    {
        // Both value holders are created here, before any property access, and are named after the
        // attribute strings used elsewhere ("Owner", "SelectedService").
        v_Owner           = new ReferenceByIdValue<User>(this, "Owner", false, false);
        v_SelectedService = new ReferenceByIdValue<Service>(this, "SelectedService", false, true);
    }
    
    /// <summary>
    /// Represent the value for attribute owner (access to id value, clear).
    /// </summary>
    public User Owner
    {
        get => v_Owner._Value;
        set
        {
            // Assigns only when the value differs by Equals, so setting the same reference again
            // leaves the holder untouched.
            if (!Equals(v_Owner._Value, value))
            {
                v_Owner._Value = value;
            }
        }
    }

    /// <summary>
    /// Represent the value for attribute owner (access to id value, clear).
    /// </summary>
    public ReferenceByIdValue<User> v_Owner { get; }

    /// <summary>
    /// Cache behind Services; null means not loaded yet.
    /// </summary>
    protected IList<Service>           services;
    
    /// <summary>
    /// Represent the collection of foreign key objects for attribute services.
    /// </summary>
    public IList<Service> Services => services ?? (services = ServiceBase.AllObjects(DbSettings));
    /// <summary>
    /// Represent the value for attribute selectedService (access to id value, clear).
    /// </summary>
    public Service SelectedService
    {
        get => v_SelectedService._Value;
        set
        {
            // Same guard as Owner: an equal value is not written to the holder.
            if (!Equals(v_SelectedService._Value, value))
            {
                v_SelectedService._Value = value;
            }
        }
    }

    /// <summary>
    /// Represent the value for attribute selectedService (access to id value, clear).
    /// </summary>
    public ReferenceByIdValue<Service> v_SelectedService { get; }

    #region IsAmended, Reinit

    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// The || is evaluated before the ?: so this is (base || Owner amended) ? true : false. A
    /// change to SelectedService alone does not count here.
    /// </summary>
    public override bool IsAmended() =>
        base.IsAmended()
     || v_Owner.IsAmended()
            ? true
            : false;

    public override void ReinitValues()
    {
        base.ReinitValues();
        
        // Both holders are reset after the base values, including SelectedService, which is not a
        // stored column.
        v_Owner.Reinit();
        
        v_SelectedService.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
        
        // Goes through the setter, so an already-null selection is left untouched.
        SelectedService = null;
    }

    #endregion

    #region Db Operations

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

        // Clearing the cache forces the next Services read to query all services again.
        services = null;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        
        // Owner is updated only when the row data has an "Owner" key; a missing key keeps the
        // current reference.
        if (value.ContainsKey("Owner"))
        {
            v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }
    }
    
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        
        // The "Owner" assignment here must stay matched with the "Owner" parameter added in
        // AddUpdateCommandParameters, or the update statement and its parameters would not line
        // up.
        AddUpdateAssignment(assignments, "Owner");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        
        // Owner is stored by the holder's Id, not by Loid.
        AddDbParameter(parameters, "Owner", v_Owner.Id);
    }
    
    #endregion

    /// <summary>
    /// Updates all data from the xml node.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);

        StartQuietMode();

        try
        {
            // Children are handled in document order, and unknown element names are skipped.
            foreach (XmlNode child in node.ChildNodes)
            {
                var value = child.InnerText;
                var loid  = child.Attributes?["Loid"]?.Value;

                switch (child.Name)
                {

                    case "Loid":
                    {
                        // An empty text clears Loid. The object is written to the database right
                        // away, before any later child elements are read.
                        Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                        UpdateObjectInDatabase();
                        break;
                    }
                    case "Owner": 
                    {
                        // A Loid attribute comes first; if no User has that Loid, the element text
                        // is matched against Fullname. Without a Loid attribute, Owner becomes
                        // null even if the element has text. A malformed Loid makes Guid.Parse
                        // throw, and quiet mode still ends in finally.
                        if (!string.IsNullOrEmpty(loid))
                        {
                            Owner = ObjectByValue<User>("Loid", Guid.Parse(loid));
                            if (Owner is null)
                            {
                                Owner = ObjectByValue<User>("Fullname", value);
                            }
                        }
                        else 
                        {
                            Owner = null;
                        }
                        break;
                    }
                    case "SelectedService": 
                    {
                        // Same resolution as Owner, but the text fallback matches the Service's
                        // Name column.
                        if (!string.IsNullOrEmpty(loid))
                        {
                            SelectedService = ObjectByValue<Service>("Loid", Guid.Parse(loid));
                            if (SelectedService is null)
                            {
                                SelectedService = ObjectByValue<Service>("Name", value);
                            }
                        }
                        else 
                        {
                            SelectedService = null;
                        }
                        break;
                    }
                }
            }

            // Runs once after all children are applied, still inside quiet mode.
            ExecuteSubsequentTasks();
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
        // Each service is written as a base Object array. If Services were null, the ?. chain
        // would pass null rather than an empty array.
        writer.WriteElement("Services", Services?.Select(x => x as Object).ToArray());
        writer.WriteElement("SelectedService", SelectedService);
    }
    
    #region DataObjects
    
    public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // The view is looked up in the model database, not in this object's DbSettings.
        var view = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

        var result =
        new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices {
            Id  = Id, 
            Loid  = Loid, 
            CreatedOn  = CreatedOn, 
            UpdatedOn  = UpdatedOn, 
            SortKey  = SortKey};
        
        // With no matching view, only the plain fields (Id, Loid, dates, SortKey) are filled.
        if (view is null) return result;
            
        // Takes the attribute list of the entity model record with this fixed Loid. Each reference
        // below is matched to one of those attributes by its own fixed Loid.
        var attributes = EntityBase.ObjectByLoid(new Guid("89a26d28-6ba5-4381-8698-2aa7d07c7ef9"), DatabaseSettings.ModelDatabase)?.Attributes;

        // With no attributes, the result again holds only the plain fields.
        if (attributes is null or { Count: 0 }) return result;
        
        
        // Owner is filled only if the view needs the matching attribute. If no attribute matches,
        // FirstOrDefault passes null to NeedsDataFor.
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f3c66641-9436-47b2-85c1-727c0180b66d"))))
        {
            result.Owner = Owner?.Loid;
        }
            
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("400f505a-8a2b-4a10-8f69-a5c1b8fa2950"))))
        {
            // Services without a Loid are dropped. For example, three services with Loids A, null
            // and B give [A, B].
            result.Services = Services
                             ?.Where(x => x.Loid.HasValue)
                              .Select(x => x.Loid.Value)
                              .ToList();
        }
            
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d4e69371-4681-490f-90f3-ba7f30c04dd2"))))
        {
            result.SelectedService = SelectedService?.Loid;
        }
        
        return result;
    }
    
    public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        // Same logic as the form view version, but the view is looked up as a table view in the
        // model database.
        var view = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

        var result =
        new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices {
            Id  = Id, 
            Loid  = Loid, 
            CreatedOn  = CreatedOn, 
            UpdatedOn  = UpdatedOn, 
            SortKey  = SortKey};
        
        if (view is null) return result;
            
        var attributes = EntityBase.ObjectByLoid(new Guid("89a26d28-6ba5-4381-8698-2aa7d07c7ef9"), DatabaseSettings.ModelDatabase)?.Attributes;

        if (attributes is null or { Count: 0 }) return result;
        
        
        // Each reference is included only when the table view needs the matching attribute, as in
        // the form view version.
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f3c66641-9436-47b2-85c1-727c0180b66d"))))
        {
            result.Owner = Owner?.Loid;
        }
            
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("400f505a-8a2b-4a10-8f69-a5c1b8fa2950"))))
        {
            // Only services that have a Loid are kept, as in the form view version.
            result.Services = Services
                             ?.Where(x => x.Loid.HasValue)
                              .Select(x => x.Loid.Value)
                              .ToList();
        }
            
        if (view.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d4e69371-4681-490f-90f3-ba7f30c04dd2"))))
        {
            result.SelectedService = SelectedService?.Loid;
        }
        
        return result;
    }


    /// <summary>
    /// Copies only the plain fields and never includes references or Services.
    /// </summary>
    public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices ToLightWeightDataObject()
    {
        
        return
        new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices {
            Id  = Id, 
            Loid  = Loid, 
            CreatedOn  = CreatedOn, 
            UpdatedOn  = UpdatedOn, 
            SortKey  = SortKey};
    }
    
    public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices ToDataObject()
    {
        var result =
        new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices {
            Id  = Id, 
            Loid  = Loid, 
            CreatedOn  = CreatedOn, 
            UpdatedOn  = UpdatedOn, 
            SortKey  = SortKey};
            
        // Unlike the view-based versions, every reference is always filled here, and Services
        // holds the Loids of all cached services that have one.
        result.Owner = Owner?.Loid;
        result.Services = Services
                         ?.Where(x => x.Loid.HasValue)
                          .Select(x => x.Loid.Value)
                          .ToList();
        
        result.SelectedService = SelectedService?.Loid;
        return result;
    }

    public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices from)
    {
        // Batch mode ends in finally, even if a lookup throws.
        StartBatchMode();
        try
        {
            // A null Loid or date in the source keeps the current value. Id, SortKey and Services
            // are not taken from the data object.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                
            // References are always replaced by the lookup result, never kept. A missing Loid
            // therefore does not preserve the current Owner or SelectedService.
            Owner = ObjectByLoid<User>(from.Owner);
            SelectedService = ObjectByLoid<Service>(from.SelectedService);
        }
        finally
        {
            StopBatchMode();
        }
    }
    
    /// <summary>
    /// Parses the JSON representation of 
    /// an <see cref="AdministrationOfServices"/> and  creates a lightweight
    /// data object for it. 
    /// </summary>
    /// <param name="json">
    /// JSON representation of a <see cref="AdministrationOfServices"/>
    /// </param>
    /// <returns>
    /// a lightweight data object for the <see cref="AdministrationOfServices"/>
    /// </returns>
    public static de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices Deserialize(string json)
    {
        // A null or empty string gives null without parsing.
        if (string.IsNullOrEmpty(json)) return null;
        
        try
        {
            // The JsonDocument is disposed when the method exits. Id and Services are not read
            // from the JSON.
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            return new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices
            {

                Loid  = root.GetGuidValue("Loid"), 
                CreatedOn  = root.GetInstantValue("CreatedOn"), 
                UpdatedOn  = root.GetInstantValue("UpdatedOn"), 
                SortKey  = root.GetIntegerValue("SortKey"), 
                Owner = root.GetGuidValue("OwnerLoid"),
                SelectedService = root.GetGuidValue("SelectedServiceLoid")
            };
        }
        catch (Exception e)
        {
            // Any parse or read error is logged together with the input JSON and turned into a
            // null result.
            Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }
    
    #endregion
    
    #region Static
    
    public override string EntityName => "administration of services";
    public override string EntityTechnicalName => "AdministrationOfServices";
    /// <summary>
    /// False means these objects are not model data; the view and entity lookups above still use
    /// the model database.
    /// </summary>
    public override bool IsModelData => false;

    public static readonly string TableName = "AdministrationOfServices";

    /// <summary>
    /// SelectedService is left out of both column lists, which matches how it is never read from or
    /// written to the table.
    /// </summary>
    public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };

    public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };

    public static readonly string[] CompositionPropertyNames = { };

    public static readonly string IdentifyingAttributeName = "";

    /// <summary>
    /// For prefix "x", each column name becomes x.[Name], such as x.[Id] and x.[Owner], and the
    /// results are joined into one comma-separated string.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) =>
        ColumnNames.Select(name => $"{prefix }.[{name}]").ToCommaSeparatedString();

    public static AdministrationOfServices NewObject() =>
        NewObject<AdministrationOfServices>();

    /// <summary>
    /// Maps "&lt;object text&gt; &lt;technical id&gt;" to Id for each object that has an Id.
    /// Without an inverse attribute name, all objects are used. Otherwise, objects whose inverse
    /// column equals the target's Id are used, and a target that is not an Object filters by null.
    /// Two objects with the same key make ToDictionary throw.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) =>
        (from x in string.IsNullOrEmpty(inverseAttributeName) 
                      ? AllObjects<AdministrationOfServices>() 
                      : ObjectsByValue<AdministrationOfServices>(inverseAttributeName, (inverseAttributeTarget as Object)?.Id) 
            where x.Id.HasValue 
            select x).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());

    public static IList<AdministrationOfServices> AllObjects(DatabaseSettings settings = null) =>
        AllObjects<AdministrationOfServices>(settings);

    public static IList<AdministrationOfServices> AllObjects(
        string additionalJoins   , 
        string additionalConditions, 
        DateTime? knownUpTo, 
        int? knownUpToId)
    {
        // Returns at most 10 rows ordered by UpdatedOn, then Id. The joins and conditions are
        // inserted as raw SQL after "1=1", so each condition fragment must start with a
        // conjunction such as "and". knownUpTo and knownUpToId go to GetKnownUpToSqlCondition on
        // alias x.
        return ObjectsUsingSql<AdministrationOfServices>(
            $"""
select top 10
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
    x.Id asc
""", null);
    }

    public static AdministrationOfServices ObjectById(int? id, DatabaseSettings settings = null) => 
        ObjectById<AdministrationOfServices>(id, settings);

    public static AdministrationOfServices ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => 
        ObjectByLoid<AdministrationOfServices>(loid, settings);

    /// <summary>
    /// Forwards to the generic OwnObject for this type.
    /// </summary>
    public static AdministrationOfServices OwnObject() => 
        OwnObject<AdministrationOfServices>();

    public static IList<AdministrationOfServices> ObjectsByValue(string columnName, bool? value) => 
        ObjectsByValue<AdministrationOfServices>(columnName, value);
    
    public static IList<AdministrationOfServices> ObjectsByValue(string columnName, Guid? value) => 
        ObjectsByValue<AdministrationOfServices>(columnName, value);

    public static IList<AdministrationOfServices> ObjectsByValue(string columnName, DateTime? value) => 
        ObjectsByValue<AdministrationOfServices>(columnName, value);

    public static IList<AdministrationOfServices> ObjectsByValue(string columnName, int? value) => 
        ObjectsByValue<AdministrationOfServices>(columnName, value);

    public static IList<AdministrationOfServices> ObjectsByValue(string columnName, decimal? value) => 
        ObjectsByValue<AdministrationOfServices>(columnName, value);
    
    public static IList<AdministrationOfServices> ObjectsByValue(string columnName, string value) => 
        ObjectsByValue<AdministrationOfServices>(columnName, value);
    
    public static IList<AdministrationOfServices> ObjectsUsingSql(string sql, DatabaseSettings settings = null) =>
        ObjectsUsingSql<AdministrationOfServices>(sql, settings);
     
    /// <summary>
    /// A value that is not a string becomes null before it is placed in the LIKE condition.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        return
        BuildSelectStatement(
            typeof(AdministrationOfServices),
            new LikeCondition(columnName, value as string));
    }

    /// <summary>
    /// Builds an equality condition on one column with the given value.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value)
    {
        return
        BuildSelectStatement(
            typeof(AdministrationOfServices),
            new EqualCondition(new EqualColumn(columnName), value));
    }

    /// <summary>
    /// Passes no ordering.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition)
    {
        return
        BuildSelectStatement(
            typeof(AdministrationOfServices),
            condition,
            default(OrderByColumn));
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return
        BuildSelectStatement(
            typeof(AdministrationOfServices),
            condition,                            
            orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single ordering column is wrapped in a one-element array; a null ordering stays null.
        return
        BuildSelectStatement(
            typeof(AdministrationOfServices),
            condition,                            
            orderByColumns == null 
                ? null 
                : new[] { orderByColumns }  ,
            name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return
        BuildSelectStatement(
            typeof(AdministrationOfServices),
            condition,                            
            orderByColumns);
    }
        
    /// <summary>
    /// tableNameInSql is passed through unchanged next to the type, condition and ordering.
    /// </summary>
    public static string BuildSelectStatement(
        SqlCondition                    condition,
        IList<OrderByColumn>            orderByColumns,
        string                          tableNameInSql)
    {
        return 
        BuildSelectStatement(
            typeof(AdministrationOfServices),
            condition,
            orderByColumns,
            tableNameInSql);
    }
    #endregion
}
