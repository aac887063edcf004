// Joined from Share's VerwaltungVonSpaltenkonfigurationenBase (same table and columns); its selection
// SelektierteSpaltenkonfigurationCore is kept in memory only, as the SolutionManager model has no such column.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.DataObjects;
using de.ixvivia.SolutionManager.Objects.Names;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using FormViews = de.ixvivia.SolutionManager.Objects.Names.FormViews;
using Attributes = de.ixvivia.SolutionManager.Objects.Names.Attributes;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Generated using a template; Extend this class rather than changing it.
///
/// SortKeys
/// 
/// UpdateFromDataObject -> Source "VerwaltungVonSpaltenkonfigurationen"
///
/// </summary>
public abstract class VerwaltungVonSpaltenkonfigurationenBase : Object
{
    /// <summary>
    /// This name must match TableName and EntityTechnicalName below, since queries use them
    /// interchangeably.
    /// </summary>
    public override string DbTableName => "VerwaltungVonSpaltenkonfigurationen";

    protected IList<string> allowedUserNames;
    protected IList<string> allowedEntityNames;
    protected IList<string> allowedTableViewNames;
    protected string userMessage;
    protected IList<ColumnConfiguration> columnConfigurations;

    /// <summary>
    /// Creates an "empty" instance for the given attribute name,
    /// if the given attribute is a composition/list, but not a reference list.
    /// Returns null if a new object cannot be created for the given attribute.
    /// Override this method for your own needs to add new objects for compositions/lists.
    /// </summary>
    /// <param name="attributeName">Name of the attribute to create a new object for (name from the database, not the object property name).</param>
    /// <returns>A new (still unsaved, but with an assigned ID) object, if possible. Null if no new object can be created for the attribute.</returns>
    public override Object AddObjectFor(string attributeName)
    {
        // Only the database attribute name "ColumnConfigurations" is matched, case-sensitively;
        // any other name returns null.
        if (attributeName == "ColumnConfigurations") return NewObject<ColumnConfiguration>();

        return null;
    }

    public virtual string OpenColumnConfigurationFromColumnConfigurations(IObjectAdministration admin,
        ColumnConfiguration targetObject)
    {
        admin.ShowObject(targetObject, FormViews.ColumnConfiguration.AdministratorSpaltenkonfigurationCoreColumnConfiguration, new ObjectList<ColumnConfiguration>(admin, this,
            Attributes.VerwaltungVonSpaltenkonfigurationen.ColumnConfigurations,
            nameof(SelektierteSpaltenkonfigurationCore),
            FormViews.ColumnConfiguration.AdministratorSpaltenkonfigurationCoreColumnConfiguration), null);

        return null;
    }

    public virtual string CreateColumnConfigurationInColumnConfigurations(IObjectAdministration admin)
    {
        var newObject = NewObject<ColumnConfiguration>();
        // The new object becomes the selected configuration before the form opens. The ObjectList
        // below is given that same selection attribute. Opening an existing object does not change
        // the selection.
        SelektierteSpaltenkonfigurationCore = newObject;

        admin.ShowObject(newObject, FormViews.ColumnConfiguration.AdministratorSpaltenkonfigurationCoreColumnConfiguration, new ObjectList<ColumnConfiguration>(admin, this,
            Attributes.VerwaltungVonSpaltenkonfigurationen.ColumnConfigurations, 
            nameof(SelektierteSpaltenkonfigurationCore),
            FormViews.ColumnConfiguration.AdministratorSpaltenkonfigurationCoreColumnConfiguration), null);

        return null;
    }

    public virtual string DeleteColumnConfigurationFromColumnConfigurations(IObjectAdministration admin, 
        ColumnConfiguration targetObject)
    {
        // A null target is ignored.
        targetObject?.DeleteInDatabase();
        return null;
    }

    public virtual string DeleteAllColumnConfigurationEntries(IObjectAdministration admin)
    {
        admin.Await(worker =>
        {
            // A null or empty list returns without deleting anything or reporting progress.
            if (ColumnConfigurations == null || !ColumnConfigurations.Any()) return;

            // The count is taken once before the loop and used as the denominator for every
            // progress report.
            int count = ColumnConfigurations.Count;
            int i = 0;
            foreach (var item in ColumnConfigurations)
            {
                // The post-increment means progress is reported before each delete as 0/count,
                // 1/count, up to (count-1)/count. With 4 items, PercentageFrom sees 0, 1, 2 and 3
                // of 4, so the final completed step is not reported from here. The worker may be
                // null, hence the null-conditional call.
                worker?.ReportProgress(i++.PercentageFrom(count), item);
                item.DeleteInDatabase();
            }
        });

        return null;
    }

    public virtual IList<string> GetAllowedUserNames()
    {
        // Distinct values come from all stored column configurations, sorted. They are not
        // narrowed by the current UserName, EntityNameOfTableView or TableViewName filters.
        var rows = Database.FetchAllRows($@"select distinct x.{Attributes.ColumnConfiguration.UserName} [Name]
from {DatabaseTables.ColumnConfiguration} x
order by x.{Attributes.ColumnConfiguration.UserName}");

        // No rows yield null rather than an empty list. Callers use null-conditional access, and
        // the caching properties re-query in that case.
        if (rows == null || !rows.Any()) return null;

        // The "as string" cast turns a database NULL into a null entry. The XML and data-object
        // writers drop such entries with the x != default filter. The column alias "Name" in the
        // query above must match the key read here.
        return rows.Select(x => x["Name"] as string).ToList();
    }

    public virtual IList<string> GetAllowedEntityNames()
    {
        var rows = Database.FetchAllRows($@"select distinct x.{Attributes.ColumnConfiguration.EntityNameOfTableView} [Name]
from {DatabaseTables.ColumnConfiguration} x
order by x.{Attributes.ColumnConfiguration.EntityNameOfTableView}");

        if (rows == null || !rows.Any()) return null;

        return rows.Select(x => x["Name"] as string).ToList();
    }

    public virtual IList<string> GetAllowedTableViewNames()
    {
        var rows = Database.FetchAllRows($@"select distinct x.{Attributes.ColumnConfiguration.TableViewName} [Name]
from {DatabaseTables.ColumnConfiguration} x
order by x.{Attributes.ColumnConfiguration.TableViewName}");

        if (rows == null || !rows.Any()) return null;

        return rows.Select(x => x["Name"] as string).ToList();
    }

    public virtual string GetUserMessage()
    {
        var x = ColumnConfigurations;
        // An empty list yields the display string for 0; only a null list yields null. Reading
        // this triggers the configuration query if it has not run yet.
        return x?.Count.ToDisplayStringEn();
    }

    public virtual IList<ColumnConfiguration> GetColumnConfigurations()
    {
        // The WHERE clause starts with 1=1 so each filter can be appended as " and ...". A filter
        // that is null or whitespace inserts nothing, so with all three empty every stored
        // configuration is returned. For example, with only UserName set to "anna", the clause
        // becomes "where 1=1 and x.<UserName column>='anna'". Each value passes through
        // ToSqlString before it is placed inside the quotes. Rows come back ordered by user Loid,
        // table Loid and sort key.
        return ObjectsUsingSql<ColumnConfiguration>($@"select {ColumnConfigurationBase.GetColumnNamesAsString("x")}
from {DatabaseTables.ColumnConfiguration} x
where 1=1{(string.IsNullOrWhiteSpace(UserName) ? null : $" and x.{Attributes.ColumnConfiguration.UserName}='{UserName.ToSqlString()}'")}{(string.IsNullOrWhiteSpace(EntityNameOfTableView) ? null : $" and x.{Attributes.ColumnConfiguration.EntityNameOfTableView}='{EntityNameOfTableView.ToSqlString()}'")}{(string.IsNullOrWhiteSpace(TableViewName) ? null : $" and x.{Attributes.ColumnConfiguration.TableViewName}='{TableViewName.ToSqlString()}'")}
order by x.{Attributes.ColumnConfiguration.UserLoid}, x.{Attributes.ColumnConfiguration.TableLoid}, x.{Attributes.ColumnConfiguration.SortKey}");
    }

    public int GetCompositionObjectsCount()
    {
        return 1;
    }

    /// <summary>
    /// Copies all values from the given source object to this object. Does not touch id, loid, sortkey.
    /// Will copy all values if the source is of type <c>VerwaltungVonSpaltenkonfigurationen</c>.
    /// Other objects will have the values assigned based on property name matching of the source.
    ///
    /// Provide a progressObserver to see feedback for a long running operation.
    /// </summary>
    public virtual void DeepCopyFrom(VerwaltungVonSpaltenkonfigurationen source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        // With a null source, every property below is set to null. The cached name lists, message
        // and configuration list are not copied because they are derived from queries.
        base.DeepCopyFrom(source);
        // Assignments run in quiet mode, and finally always stops it, even if a getter throws.
        StartQuietMode();
        try
        {
            Owner = source?.Owner;
            UserName = source?.UserName;
            EntityNameOfTableView = source?.EntityNameOfTableView;
            TableViewName = source?.TableViewName;
            SelektierteSpaltenkonfigurationCore = source?.SelektierteSpaltenkonfigurationCore;
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Touches all values so that they are loaded.
    /// </summary>
    public override void DeepLoad()
    {
        var start = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Each check only reads the getter so the value or reference gets loaded; the branch
            // itself does nothing.
            if (Id == null) doNothing();
            if (Loid == null) doNothing();
            if (CreatedOn == null) doNothing();
            if (UpdatedOn == null) doNothing();
            if (SortKey == null) doNothing();
            if (Owner == null) doNothing();
            if (UserName == null) doNothing();
            if (EntityNameOfTableView == null) doNothing();
            if (TableViewName == null) doNothing();
            if (SelektierteSpaltenkonfigurationCore == null) doNothing();
        }
        finally
        {
            StopQuietMode();

            // The duration is logged in finally, so it is also logged when loading throws.
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
        }
    }

    protected VerwaltungVonSpaltenkonfigurationenBase()
        : base()
    {
        // The name strings given here match the entries in ColumnNames and the keys used in
        // UpdateObjectFromPersistentValues and AddUpdateAssignments.
        v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
        v_UserName = new StringValue(this, "UserName", false);
        v_EntityNameOfTableView = new StringValue(this, "EntityNameOfTableView", false);
        v_TableViewName = new StringValue(this, "TableViewName", false);
        v_SelektierteSpaltenkonfigurationCore = new ReferenceByIdValue<ColumnConfiguration>(this, "SelektierteSpaltenkonfigurationCore", false, true);
    }

    #region value properties

    public ReferenceByIdValue<User> v_Owner { get; }
    public User Owner
    {
        get => v_Owner._Value;
        set
        {
            // Assigning a value equal to the current one leaves the wrapped value untouched. The
            // string setters below assign unconditionally.
            if (!Equals(v_Owner._Value, value)) v_Owner._Value = value;
        }
    }

    public IList<string> AllowedUserNames
    {
        get
        {
            // A null result from GetAllowedUserNames (no rows) is not cached, so the distinct
            // query runs again on the next access. A non-null list stays cached until
            // RefreshDynamicValues.
            if (allowedUserNames != null) return allowedUserNames;

            allowedUserNames = GetAllowedUserNames();
            return allowedUserNames;
        }
    }

    public StringValue v_UserName { get; }
    public string UserName
    {
        get => v_UserName._Value;
        set => v_UserName._Value = value;
    }

    public IList<string> AllowedEntityNames
    {
        get
        {
            if (allowedEntityNames != null) return allowedEntityNames;

            allowedEntityNames = GetAllowedEntityNames();
            return allowedEntityNames;
        }
    }

    public StringValue v_EntityNameOfTableView { get; }
    public string EntityNameOfTableView
    {
        get => v_EntityNameOfTableView._Value;
        set => v_EntityNameOfTableView._Value = value;
    }

    public IList<string> AllowedTableViewNames
    {
        get
        {
            if (allowedTableViewNames != null) return allowedTableViewNames;

            allowedTableViewNames = GetAllowedTableViewNames();
            return allowedTableViewNames;
        }
    }

    public StringValue v_TableViewName { get; }
    public string TableViewName
    {
        get => v_TableViewName._Value;
        set => v_TableViewName._Value = value;
    }

    public string UserMessage
    {
        get
        {
            // The message is cached once non-null. If ColumnConfigurations is null, it stays null
            // and is recomputed on each access.
            if (userMessage != null) return userMessage;

            userMessage = GetUserMessage();
            return userMessage;
        }
    }

    public IList<ColumnConfiguration> ColumnConfigurations
    {
        // The list is cached after the first query. Changing UserName, EntityNameOfTableView or
        // TableViewName does not clear it; in this class only RefreshDynamicValues does. If
        // GetColumnConfigurations returns null, nothing is cached and the query runs again on
        // every access.
        get => columnConfigurations ?? (columnConfigurations = GetColumnConfigurations());
    }

    public ReferenceByIdValue<ColumnConfiguration> v_SelektierteSpaltenkonfigurationCore { get; }
    public ColumnConfiguration SelektierteSpaltenkonfigurationCore
    {
        get => v_SelektierteSpaltenkonfigurationCore._Value;
        set
        {
            if (!Equals(v_SelektierteSpaltenkonfigurationCore._Value, value)) v_SelektierteSpaltenkonfigurationCore._Value = value;
        }
    }

    #endregion

    public override void OnAmended()
    {
        base.OnAmended();
    }

    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;
        if (v_Owner.IsAmended()) return true;
        if (v_UserName.IsAmended()) return true;
        if (v_EntityNameOfTableView.IsAmended()) return true;
        if (v_TableViewName.IsAmended()) return true;
        return false;
    }

    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Owner.Reinit();
        v_UserName.Reinit();
        v_EntityNameOfTableView.Reinit();
        v_TableViewName.Reinit();
        v_SelektierteSpaltenkonfigurationCore.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
        // The selected configuration is not a table column. It is absent from ColumnNames,
        // IsAmended and the update assignments and parameters, so it is cleared here with the
        // other transient state and is never written to the database.
        SelektierteSpaltenkonfigurationCore = default;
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
    /// Clearing these fields makes the next access of each lazy property run its query again.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        allowedUserNames = default;
        allowedEntityNames = default;
        allowedTableViewNames = default;
        userMessage = default;
        columnConfigurations = default;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Only keys present in the dictionary are assigned; missing keys keep the current value.
        if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        if (value.ContainsKey("UserName")) v_UserName.AssignValueQuietly(value["UserName"], "UserName");
        if (value.ContainsKey("EntityNameOfTableView")) v_EntityNameOfTableView.AssignValueQuietly(value["EntityNameOfTableView"], "EntityNameOfTableView");
        if (value.ContainsKey("TableViewName")) v_TableViewName.AssignValueQuietly(value["TableViewName"], "TableViewName");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Owner");
        AddUpdateAssignment(assignments, "UserName");
        AddUpdateAssignment(assignments, "EntityNameOfTableView");
        AddUpdateAssignment(assignments, "TableViewName");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // Owner is stored by its database Id, while XML, JSON and the data objects carry its Loid.
        AddDbParameter(parameters, "Owner", v_Owner.Id);
        AddDbParameter(parameters, "UserName", UserName);
        AddDbParameter(parameters, "EntityNameOfTableView", EntityNameOfTableView);
        AddDbParameter(parameters, "TableViewName", TableViewName);
    }

    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            // Elements are applied in document order. The Loid element writes to the database at
            // the moment it is read, so values from elements after it are not part of that write.
            // Element names not listed here are ignored, including AllowedUserNames, UserMessage
            // and ColumnConfigurations, which WriteXml emits. A read back from XML therefore never
            // restores them.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var value = childNode.InnerText;
                var loidAttribute = childNode.Attributes?["Loid"]?.Value;

                switch (childNode.Name)
                {
                    case "Loid":
                        // Empty text gives a null Loid. Text that is not a GUID makes the Guid
                        // constructor throw, and the exception leaves this method after quiet mode
                        // is stopped.
                        Loid = string.IsNullOrEmpty(value) ? default(Guid?) : new Guid(value);
                        UpdateObjectInDatabase();
                        break;
                    case "Owner":
                        // References are read from the element's Loid attribute, not from its
                        // inner text. A missing or empty attribute clears the reference, and a
                        // malformed one makes Guid.Parse throw.
                        Owner = string.IsNullOrEmpty(loidAttribute) ? default : ObjectByValue<User>("Loid", Guid.Parse(loidAttribute));
                        break;
                    case "UserName":
                        UserName = value;
                        break;
                    case "EntityNameOfTableView":
                        EntityNameOfTableView = value;
                        break;
                    case "TableViewName":
                        TableViewName = value;
                        break;
                    case "SelektierteSpaltenkonfigurationCore":
                        SelektierteSpaltenkonfigurationCore = string.IsNullOrEmpty(loidAttribute) ? default : ObjectByValue<ColumnConfiguration>("Loid", Guid.Parse(loidAttribute));
                        break;
                }
            }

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
        // Reading the allowed-name properties here can run their database queries. Null entries
        // are dropped before the names are joined with commas.
        writer.WriteElement("AllowedUserNames", AllowedUserNames?.Where(x => x != default).Select(x => x.ToString()).ToCommaSeparatedString());
        writer.WriteElement("UserName", UserName);
        writer.WriteElement("AllowedEntityNames", AllowedEntityNames?.Where(x => x != default).Select(x => x.ToString()).ToCommaSeparatedString());
        writer.WriteElement("EntityNameOfTableView", EntityNameOfTableView);
        writer.WriteElement("AllowedTableViewNames", AllowedTableViewNames?.Where(x => x != default).Select(x => x.ToString()).ToCommaSeparatedString());
        writer.WriteElement("TableViewName", TableViewName);
        writer.WriteElement("UserMessage", UserMessage);
        writer.WriteElement("ColumnConfigurations", ColumnConfigurations?.Select(x => x).ToArray());
        writer.WriteElement("SelektierteSpaltenkonfigurationCore", SelektierteSpaltenkonfigurationCore);
    }

    /// <summary>
    /// Converts the instance to a light weight data object, used by the rest interface. 'Light weight' means that variable content is left out.
    /// The idea is that REST clients get only permanent/non-variable data from the object. Variable data (can be different for each client) is requested
    /// by the client using an extra REST call.
    /// 
    /// All data is loaded from database when the method is called.
    /// </summary>
    public de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // The form view is looked up in the model database. If it is unknown, only Id, Loid,
        // CreatedOn, UpdatedOn and SortKey are filled.
        var form = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

        var result = new de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (form == null) return result;
        // The entity and each of its attributes are found by fixed Loids in the model database.
        // The same Loids appear in ToLightWeightDataObjectForTableView and must change together
        // with these. A missing entity or an empty attribute list returns only the base fields.
        var attributes = EntityBase.ObjectByLoid(new Guid("616ecb7a-7377-4078-9e7a-64016ce63de1"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == default || !attributes.Any()) return result;

        // A field is filled, and its lazy query run, only when the form needs the attribute, so
        // unused name lists and configurations are never queried here.
        if (form.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4b791780-e7b5-4a38-b182-747772a104bf")))))
            result.Owner = Owner?.Loid;
        if (form.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c73a4e27-4db3-4dc9-b2eb-08a020f704fd")))))
            result.AllowedUserNames = AllowedUserNames?.Where(x => x != default).Select(x => x).ToList();
        if (form.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("bf2310c9-50b4-4b15-8f4d-9618e152b550")))))
            result.UserName = UserName;
        if (form.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("04bba856-f87c-4076-8fd0-c15bf959749c")))))
            result.AllowedEntityNames = AllowedEntityNames?.Where(x => x != default).Select(x => x).ToList();
        if (form.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("552faf7d-30bb-4e15-b15a-36a3793ed77c")))))
            result.EntityNameOfTableView = EntityNameOfTableView;
        if (form.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4e32fe88-a042-455d-b391-a6c2b5c2c31c")))))
            result.AllowedTableViewNames = AllowedTableViewNames?.Where(x => x != default).Select(x => x).ToList();
        if (form.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("da370718-050f-4922-bada-7fabb47b0309")))))
            result.TableViewName = TableViewName;
        if (form.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d7992e2a-f700-4ff5-8716-9d8f0ca0e9f8")))))
            result.UserMessage = UserMessage;
        // Configurations without a Loid are left out; the data object carries Loids only.
        if (form.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8e16ef47-e6e6-4285-b633-50c9842bebb8")))))
            result.ColumnConfigurations = ColumnConfigurations?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

        return result;
    }

    /// <summary>
    /// Converts the instance to a light weight data object, used by the rest interface. 'Light weight' means that variable content is left out.
    /// The idea is that REST clients get only permanent/non-variable data from the object. Variable data (can be different for each client) is requested
    /// by the client using an extra REST call.
    /// 
    /// All data is loaded from database when the method is called.
    /// </summary>
    public de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var table = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

        var result = new de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (table == null) return result;
        // These Loids must stay identical to those in ToLightWeightDataObjectForFormView; a
        // missing entity or attribute list returns only the base fields.
        var attributes = EntityBase.ObjectByLoid(new Guid("616ecb7a-7377-4078-9e7a-64016ce63de1"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == default || !attributes.Any()) return result;

        if (table.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4b791780-e7b5-4a38-b182-747772a104bf")))))
            result.Owner = Owner?.Loid;
        if (table.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c73a4e27-4db3-4dc9-b2eb-08a020f704fd")))))
            result.AllowedUserNames = AllowedUserNames?.Where(x => x != default).Select(x => x).ToList();
        if (table.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("bf2310c9-50b4-4b15-8f4d-9618e152b550")))))
            result.UserName = UserName;
        if (table.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("04bba856-f87c-4076-8fd0-c15bf959749c")))))
            result.AllowedEntityNames = AllowedEntityNames?.Where(x => x != default).Select(x => x).ToList();
        if (table.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("552faf7d-30bb-4e15-b15a-36a3793ed77c")))))
            result.EntityNameOfTableView = EntityNameOfTableView;
        if (table.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4e32fe88-a042-455d-b391-a6c2b5c2c31c")))))
            result.AllowedTableViewNames = AllowedTableViewNames?.Where(x => x != default).Select(x => x).ToList();
        if (table.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("da370718-050f-4922-bada-7fabb47b0309")))))
            result.TableViewName = TableViewName;
        if (table.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d7992e2a-f700-4ff5-8716-9d8f0ca0e9f8")))))
            result.UserMessage = UserMessage;
        if (table.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8e16ef47-e6e6-4285-b633-50c9842bebb8")))))
            result.ColumnConfigurations = ColumnConfigurations?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

        return result;
    }

    /// <summary>
    /// Converts the instance to a light weight data object, used by the rest interface. 'Light weight' means that variable content is left out.
    /// The idea is that REST clients get only permanent/non-variable data from the object. Variable data (can be different for each client) is requested
    /// by the client using an extra REST call.
    /// 
    /// No data is loaded from database, but from the variables of this object.
    /// </summary>
    public de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen ToLightWeightDataObject()
    {
        // No lazy property is read, so this version runs no database query.
        return new de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
    }

    /// <summary>
    /// Converts the instance to a normal data object, used by the rest interface.
    /// This isn't the same as a simple database object, since the 'old' (older than 'light weight') objects
    /// are (still) used for serialization stuff.
    /// 
    /// All data is loaded from database when the method is called.
    /// </summary>
    public de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen ToDataObject()
    {
        var result = new de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };

        // Every lazy property is touched here, so the first call can run the three distinct-name
        // queries and the configuration query.
        result.Owner = Owner?.Loid;
        result.AllowedUserNames = AllowedUserNames?.Where(x => x != default).Select(x => x).ToList();
        result.UserName = UserName;
        result.AllowedEntityNames = AllowedEntityNames?.Where(x => x != default).Select(x => x).ToList();
        result.EntityNameOfTableView = EntityNameOfTableView;
        result.AllowedTableViewNames = AllowedTableViewNames?.Where(x => x != default).Select(x => x).ToList();
        result.TableViewName = TableViewName;
        result.UserMessage = UserMessage;
        result.ColumnConfigurations = ColumnConfigurations?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

        return result;
    }

    /// <summary>
    /// 'Copies' all primitive values of the given data object into this instance.
    /// Missing values are left untouched; null values are set.
    /// Id, Loid, CreatedOn and UpdatedOn are updated if they have a value, of course.
    /// </summary>
    public void UpdateFromDataObject(de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen from)
    {
        // Batch mode is ended in finally, so a failing lookup cannot leave the object in batch
        // mode.
        StartBatchMode();
        try
        {
            // Loid, CreatedOn and UpdatedOn change only when the data object carries a value. Id
            // and SortKey are never taken from the data object.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;

            // The values below are assigned even when the data object holds null, so a null
            // UserName clears the current one.
            Owner = ObjectByLoid<User>(from.Owner);
            UserName = from.UserName;
            EntityNameOfTableView = from.EntityNameOfTableView;
            TableViewName = from.TableViewName;
        }
        finally
        {
            StopBatchMode();
        }
    }

    public static de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen Deserialize(string json)
    {
        // Null or empty input returns null. Whitespace or malformed JSON throws inside the try, is
        // logged together with the full JSON text, and also returns null.
        if (string.IsNullOrEmpty(json)) return null;

        try
        {
            using var doc = JsonDocument.Parse(json);
            var root = doc.RootElement;

            // The JSON key for the reference is "OwnerLoid", not the property name. Id, the
            // allowed-name lists, UserMessage and ColumnConfigurations are not read.
            return new de.ixvivia.SolutionManager.Objects.DataObjects.VerwaltungVonSpaltenkonfigurationen
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                Owner = root.GetGuidValue("OwnerLoid"),
                UserName = root.GetStringValue("UserName"),
                EntityNameOfTableView = root.GetStringValue("EntityNameOfTableView"),
                TableViewName = root.GetStringValue("TableViewName")
            };
        }
        catch (Exception e)
        {
            Log.Error(e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            return null;
        }
    }

    public override string EntityName => "Verwaltung von Spaltenkonfigurationen";
    public override string EntityTechnicalName => "VerwaltungVonSpaltenkonfigurationen";
    public override bool IsModelData => false;

    public static readonly string TableName = "VerwaltungVonSpaltenkonfigurationen";
    /// <summary>
    /// ColumnNames lists only stored columns. The derived lists, UserMessage and the selected
    /// configuration are not among them, and here the list equals AllColumnNames.
    /// </summary>
    public static readonly string[] ColumnNames = new string[]{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "UserName", "EntityNameOfTableView", "TableViewName"};
    public static readonly string[] AllColumnNames = new string[]{"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "UserName", "EntityNameOfTableView", "TableViewName"};
    public static readonly string[] CompositionPropertyNames = new string[0];
    public static readonly string IdentifyingAttributeName = "";

    /// <summary>
    /// Joins the column names with ", " and adds the given prefix per column name. Useful for dynamically defined sql selects.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        // The prefix "x" gives "x.[Id], x.[Loid], x.[CreatedOn], …, x.[TableViewName]".
        return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
    }

    /// <summary>
    /// Creates a new instance of type <see cref="VerwaltungVonSpaltenkonfigurationen"/>.
    /// If you want to control/override the object creation, please override method 'NewObject' in the
    /// class <see cref="VerwaltungVonSpaltenkonfigurationen"/> rather than here.
    /// </summary>
    public static VerwaltungVonSpaltenkonfigurationen NewObject()
    {
        return NewObject<VerwaltungVonSpaltenkonfigurationen>();
    }

    /// <summary>
    /// Returns a map of all objects of this type (or of those referencing the given target). The id (unique) is the value.
    /// The key contains the instance's string representation and the id.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // A target that is not an Object gives a null id for the filter. Objects without an Id are
        // dropped, and the key joins the object's string form with its technical id text.
        var id = (inverseAttributeTarget as Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonSpaltenkonfigurationen>() : ObjectsByValue<VerwaltungVonSpaltenkonfigurationen>(inverseAttributeName, id))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default);
    }

    public static IList<VerwaltungVonSpaltenkonfigurationen> AllObjects(DatabaseSettings settings = default)
    {
        return AllObjects<VerwaltungVonSpaltenkonfigurationen>(settings);
    }

    /// <summary>
    /// Useful for push updates used for syncing in dispatcher.
    /// </summary>
    public static IList<VerwaltungVonSpaltenkonfigurationen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // 10 is sufficient for our purposes, since we only need a couple of objects at a time (complete instances!)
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

    public static VerwaltungVonSpaltenkonfigurationen ObjectById(int? id, DatabaseSettings settings = default)
    {
        return ObjectById<VerwaltungVonSpaltenkonfigurationen>(id, settings);
    }

    public static VerwaltungVonSpaltenkonfigurationen ObjectByLoid(Guid? loid, DatabaseSettings settings = default)
    {
        return ObjectByLoid<VerwaltungVonSpaltenkonfigurationen>(loid, settings);
    }

    /// <summary>
    /// Creates an own instance of <see cref="VerwaltungVonSpaltenkonfigurationen"/>.
    /// This method should be used rather than the default C# copy methods, since they will flat copy all values of an instance
    /// and not properly (!) set new ids.
    /// </summary>
    public static VerwaltungVonSpaltenkonfigurationen OwnObject()
    {
        return OwnObject<VerwaltungVonSpaltenkonfigurationen>();
    }

    public static IList<VerwaltungVonSpaltenkonfigurationen> ObjectsByValue(string columnName, bool? value)
    {
        return ObjectsByValue<VerwaltungVonSpaltenkonfigurationen>(columnName, value);
    }

    public static IList<VerwaltungVonSpaltenkonfigurationen> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<VerwaltungVonSpaltenkonfigurationen>(columnName, value);
    }

    public static IList<VerwaltungVonSpaltenkonfigurationen> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<VerwaltungVonSpaltenkonfigurationen>(columnName, value);
    }

    public static IList<VerwaltungVonSpaltenkonfigurationen> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<VerwaltungVonSpaltenkonfigurationen>(columnName, value);
    }

    public static IList<VerwaltungVonSpaltenkonfigurationen> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<VerwaltungVonSpaltenkonfigurationen>(columnName, value);
    }

    public static IList<VerwaltungVonSpaltenkonfigurationen> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<VerwaltungVonSpaltenkonfigurationen>(columnName, value);
    }

    public static IList<VerwaltungVonSpaltenkonfigurationen> ObjectsUsingSql(string sql, DatabaseSettings settings = default)
    {
        return ObjectsUsingSql<VerwaltungVonSpaltenkonfigurationen>(sql, settings);
    }

    /// <summary>
    /// Offers an operator version of like for the given value (which might be null); join multiple using 'and'/'or'.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // A value that is not a string reaches LikeCondition as null; an int 5, for example,
        // becomes null.
        SqlCondition sqlCondition = new LikeCondition(columnName, value as string);
        return BuildSelectStatement(typeof(VerwaltungVonSpaltenkonfigurationen), sqlCondition);
    }

    /// <summary>
    /// Helper method to compute a (simple) sql statement to query objects of type <see cref="VerwaltungVonSpaltenkonfigurationen"/>.
    /// The condition is normally of form 'equal', compares (!) the value with the database value and is an exact(!) comparison
    /// of the given value with the database value using the equals operator '=' (e. g. for string like-comparisons have a look at
    /// the extra method(s) provided for this).
    /// 
    /// This statement does not select the type specific column names of the target table!
    /// For query efficiency they should be inserted/used before executing this sql select!
    /// Use '*' to select them all or uses the specific column names.
    /// 
    /// Names are case db specific; ansi currently not supported; no aliases applied.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value)
    {
        SqlCondition sqlCondition = new EqualCondition(new EqualColumn(columnName), value);
        return BuildSelectStatement(typeof(VerwaltungVonSpaltenkonfigurationen), sqlCondition);
    }

    /// <summary>
    /// Helper method to compute a (simple) sql statement to query objects of type <see cref="VerwaltungVonSpaltenkonfigurationen"/>.
    /// 
    /// This statement does not select the type specific column names of the target table!
    /// For query efficiency they should be inserted/used before executing this sql select!
    /// Use '*' to select them all or uses the specific column names.
    /// 
    /// Names are case db specific; ansi currently not supported; no aliases applied.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(VerwaltungVonSpaltenkonfigurationen), condition);
    }

    /// <summary>
    /// Helper method to compute a (simple) sql statement to query objects of type <see cref="VerwaltungVonSpaltenkonfigurationen"/>.
    /// 
    /// This statement does not select the type specific column names of the target table!
    /// For query efficiency they should be inserted/used before executing this sql select!
    /// Use '*' to select them all or uses the specific column names.
    /// 
    /// Names are case db specific; ansi currently not supported; no aliases applied.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(VerwaltungVonSpaltenkonfigurationen), condition, orderByColumns);
    }

    /// <summary>
    /// Helper method to compute a (simple) sql statement to query objects of type <see cref="VerwaltungVonSpaltenkonfigurationen"/>.
    /// 
    /// This statement does not select the type specific column names of the target table!
    /// For query efficiency they should be inserted/used before executing this sql select!
    /// Use '*' to select them all or uses the specific column names.
    /// 
    /// Names are case db specific; ansi currently not supported; no aliases applied.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A null order column gives a null list, not a list holding a null entry.
        IList<OrderByColumn> orderByColumnsList = orderByColumns == null ? null : new[] { orderByColumns };
        return BuildSelectStatement(typeof(VerwaltungVonSpaltenkonfigurationen), condition, orderByColumnsList, name);
    }

    /// <summary>
    /// Helper method to compute a (simple) sql statement to query objects of type <see cref="VerwaltungVonSpaltenkonfigurationen"/>.
    /// 
    /// This statement does not select the type specific column names of the target table!
    /// For query efficiency they should be inserted/used before executing this sql select!
    /// Use '*' to select them all or uses the specific column names.
    /// 
    /// Names are case db specific; ansi currently not supported; no aliases applied.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(VerwaltungVonSpaltenkonfigurationen), condition, orderByColumns);
    }

    /// <summary>
    /// Helper method to compute a (simple) sql statement to query objects of type <see cref="VerwaltungVonSpaltenkonfigurationen"/>.
    /// 
    /// This statement does not select the type specific column names of the target table!
    /// For query efficiency they should be inserted/used before executing this sql select!
    /// Use '*' to select them all or uses the specific column names.
    /// 
    /// Names are case db specific; ansi currently not supported; no aliases applied.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(VerwaltungVonSpaltenkonfigurationen), condition, orderByColumns, tableNameInSql);
    }
}
