/*
 * Persists and maps a Service record with four fields of its own, Name, TechnicalName and two
 * nullable integer wait times, on top of the shared Abstract.Object machinery. Each field lives in
 * a value holder created in the constructor, and the typed properties read and write through it.
 * The amend, reinit, persistent-load, database-update, XML and data-object paths each call the
 * base first for the common columns (Id, Loid, CreatedOn, UpdatedOn, SortKey) and then handle the
 * same four names. Static members expose table and column metadata and typed query wrappers that
 * forward to generic base helpers with Service as the type argument.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.Json;
using System.Web;
using System.Xml;
#nullable enable
using System.Runtime.CompilerServices;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Abstract, so instances are created as the Service subclass, which every static helper below
    /// passes as its type argument.
    /// </summary>
    public abstract class ServiceBase : Abstract.Object
    {
        /// <summary>
        /// Matches the static TableName, so instance-level and static SQL both target the same
        /// table.
        /// </summary>
        public override string DbTableName => "Service";
        public override string ToString()
        {
            // Falls back to the base text when Name is null. KeyIdMap builds its keys from this
            // text, so changing it changes those keys.
            if (Name != null)
            {
                return Name.ToString()!;
            }
            return base.ToString();
        }

        /// <summary>
        /// Returns 1 because CompositionPropertyNames is empty. No child objects are added to the
        /// count, only this object.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1; // start with 1 for this object
        }

        /// <summary>
        /// Deep copy
        /// </summary>
        public virtual void DeepCopyFrom(Service source, ProgressObserver? progressObserver = null)
        {
            // Progress is counted before any copying, using the source's display text. With a null
            // source the message is null and all four fields below are set to null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // The four copies run in quiet mode, and the finally ends quiet mode even if an
            // assignment throws.
            StartQuietMode();
            try
            {
                Name = source?.Name;
                TechnicalName = source?.TechnicalName;
                WaitTimeInSeconds = source?.WaitTimeInSeconds;
                InitialWaitTimeInSeconds = source?.InitialWaitTimeInSeconds;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration includes the
            // base work. LogDuration runs in the finally, so a failed load is timed too.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id == null)
                {
                    doNothing();
                }
                if (Loid == null)
                {
                    doNothing();
                }
                if (CreatedOn == null)
                {
                    doNothing();
                }
                if (UpdatedOn == null)
                {
                    doNothing();
                }
                if (SortKey == null)
                {
                    doNothing();
                }
                if (Name == null)
                {
                    doNothing();
                }
                if (TechnicalName == null)
                {
                    doNothing();
                }
                if (WaitTimeInSeconds == null)
                {
                    doNothing();
                }
                if (InitialWaitTimeInSeconds == null)
                {
                    doNothing();
                }
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, ToString());
            }
        }


        /// <summary>
        /// Each holder gets this owner and its column name. These names must match the keys read in
        /// UpdateObjectFromPersistentValues, the names passed to AddUpdateAssignment and
        /// AddDbParameter, and ColumnNames.
        /// </summary>
        protected ServiceBase() : base()
        {
            v_Name = new StringValue(this, "Name");
            v_TechnicalName = new StringValue(this, "TechnicalName");
            v_WaitTimeInSeconds = new IntegerValue(this, "WaitTimeInSeconds");
            v_InitialWaitTimeInSeconds = new IntegerValue(this, "InitialWaitTimeInSeconds");
        }



        /// <summary>
        /// Properties hold no state of their own. Reads and writes go through the holder's _Value,
        /// and IsAmended and ReinitValues query those same holders.
        /// </summary>
        public string? Name
        {
            get { return v_Name._Value; }
            set { v_Name._Value = value; }
        }

        public StringValue v_Name { get; }
        public string? TechnicalName
        {
            get { return v_TechnicalName._Value; }
            set { v_TechnicalName._Value = value; }
        }

        public StringValue v_TechnicalName { get; }
        public int? WaitTimeInSeconds
        {
            get { return v_WaitTimeInSeconds._Value; }
            set { v_WaitTimeInSeconds._Value = value; }
        }

        public IntegerValue v_WaitTimeInSeconds { get; }
        public int? InitialWaitTimeInSeconds
        {
            get { return v_InitialWaitTimeInSeconds._Value; }
            set { v_InitialWaitTimeInSeconds._Value = value; }
        }

        public IntegerValue v_InitialWaitTimeInSeconds { get; }
        #region Reset
        public override void OnAmended()
        {
            base.OnAmended();
        }
        /// <summary>
        /// Checks the base first, then each holder in order, and returns true at the first amended
        /// one. A new field needs a check here as well as a Reinit call in ReinitValues.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
            {
                return true;
            }
            if (v_Name.IsAmended())
            {
                return true;
            }
            if (v_TechnicalName.IsAmended())
            {
                return true;
            }
            if (v_WaitTimeInSeconds.IsAmended())
            {
                return true;
            }
            if (v_InitialWaitTimeInSeconds.IsAmended())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The base is reinitialized before the four holders. A holder missing here would keep its
        /// old state after a reinit.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Name.Reinit();
            v_TechnicalName.Reinit();
            v_WaitTimeInSeconds.Reinit();
            v_InitialWaitTimeInSeconds.Reinit();
        }
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }
        #endregion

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
        }

        /// <summary>
        /// Only keys present in the dictionary are assigned, so a partial row such as one holding
        /// only "Name" leaves the other three fields as they were. Each assignment goes through
        /// AssignValueQuietly with the column name.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Name"))
            {
                v_Name.AssignValueQuietly(value["Name"], "Name");
            }
            if (value.ContainsKey("TechnicalName"))
            {
                v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
            }
            if (value.ContainsKey("WaitTimeInSeconds"))
            {
                v_WaitTimeInSeconds.AssignValueQuietly(value["WaitTimeInSeconds"], "WaitTimeInSeconds");
            }
            if (value.ContainsKey("InitialWaitTimeInSeconds"))
            {
                v_InitialWaitTimeInSeconds.AssignValueQuietly(value["InitialWaitTimeInSeconds"], "InitialWaitTimeInSeconds");
            }
        }

        /// <summary>
        /// The assignments here and the parameters in AddUpdateCommandParameters are built from the
        /// same four names in the same order. A new column must be added to both.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "TechnicalName");
            AddUpdateAssignment(assignments, "WaitTimeInSeconds");
            AddUpdateAssignment(assignments, "InitialWaitTimeInSeconds");
        }

        /// <summary>
        /// Sends the current property values after the base parameters, under the same names used
        /// for the assignments.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "TechnicalName", TechnicalName);
            AddDbParameter(parameters, "WaitTimeInSeconds", WaitTimeInSeconds);
            AddDbParameter(parameters, "InitialWaitTimeInSeconds", InitialWaitTimeInSeconds);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Children are handled in document order, and element names without a case fall to
                // the default and are ignored. Empty text sets Loid and the integer fields to null
                // but sets Name and TechnicalName to an empty string. Int32.Parse with
                // InvariantCulture turns "30" into 30 and throws on text such as "1.5"; the
                // finally still ends quiet mode.
                foreach (XmlNode child in node.ChildNodes)
                {
                    var value = child.InnerText;
                    var referenceId = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            Loid = !string.IsNullOrEmpty(value) ? new Guid(value) : null;
                            // UpdateObjectInDatabase is called as soon as the Loid child is read.
                            // Fields whose elements come after Loid in the XML are set only after
                            // that call.
                            UpdateObjectInDatabase();
                            break;
                        case "Name":
                            Name = value;
                            break;
                        case "TechnicalName":
                            TechnicalName = value;
                            break;
                        case "WaitTimeInSeconds":
                            WaitTimeInSeconds = !string.IsNullOrEmpty(value) ? Int32.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : null;
                            break;
                        case "InitialWaitTimeInSeconds":
                            InitialWaitTimeInSeconds = !string.IsNullOrEmpty(value) ? Int32.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : null;
                            break;
                        default:
                            break;
                    }
                }
                // Runs once, after all children are applied and while still in quiet mode.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Element names match the cases in UpdateFromXml, so output written here can be read back
        /// by it. Base elements are written first.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Name", Name);
            writer.WriteElement("TechnicalName", TechnicalName);
            writer.WriteElement("WaitTimeInSeconds", WaitTimeInSeconds);
            writer.WriteElement("InitialWaitTimeInSeconds", InitialWaitTimeInSeconds);
        }

        /// <summary>
        /// Every result carries Id, Loid, CreatedOn, UpdatedOn and SortKey. The four own fields are
        /// added only when the form view needs the matching attribute. If the form view or the
        /// entity is not found, or the entity has no attributes, only the base columns are
        /// returned.
        /// </summary>
        public DataObjects.Service ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.Service { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey};
            if (formView == null)
            {
                return result;
            }
            // The entity is looked up by a fixed Loid in the model database. The null-forgiving
            // operator does not stop a null here; the check that follows handles a missing entity
            // or an empty attribute list.
            var attributes = EntityBase.ObjectByLoid(new Guid("0eb8c2a1-416f-494c-8509-032e9b342231"), DatabaseSettings.ModelDatabase)?.Attributes!;
            if (attributes == null || !attributes.Any())
            {
                return result;
            }
            // FirstOrDefault yields null when no attribute has this Loid, and that null is passed
            // on to NeedsDataFor.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("12119d39-1212-473e-b449-906d0398f32c")))))
            {
                result.Name = Name;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("801c7652-fc72-45b2-b177-9c36edc8859e")))))
            {
                result.TechnicalName = TechnicalName;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0ef61c10-3e7c-4591-8a5a-7d29da1110bf")))))
            {
                result.WaitTimeInSeconds = WaitTimeInSeconds;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d4659dc6-c069-4469-ae73-d4cfe31174ad")))))
            {
                result.InitialWaitTimeInSeconds = InitialWaitTimeInSeconds;
            }
            return result;
        }
        /// <summary>
        /// Same logic as the form-view variant, driven by a table view. The entity and attribute
        /// Loids must stay in step with that method.
        /// </summary>
        public DataObjects.Service ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.Service { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey};
            if (tableView == null)
            {
                return result;
            }
            var attributes = EntityBase.ObjectByLoid(new Guid("0eb8c2a1-416f-494c-8509-032e9b342231"), DatabaseSettings.ModelDatabase)?.Attributes!;
            if (attributes == null || !attributes.Any())
            {
                return result;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("12119d39-1212-473e-b449-906d0398f32c")))))
            {
                result.Name = Name;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("801c7652-fc72-45b2-b177-9c36edc8859e")))))
            {
                result.TechnicalName = TechnicalName;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0ef61c10-3e7c-4591-8a5a-7d29da1110bf")))))
            {
                result.WaitTimeInSeconds = WaitTimeInSeconds;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("d4659dc6-c069-4469-ae73-d4cfe31174ad")))))
            {
                result.InitialWaitTimeInSeconds = InitialWaitTimeInSeconds;
            }
            return result;
        }

        /// <summary>
        /// Carries only Name beyond the base columns. TechnicalName and both wait times stay unset.
        /// </summary>
        public DataObjects.Service ToLightWeightDataObject()
        {
            return new DataObjects.Service { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey,
                Name = Name,
                 };
        }

        /// <summary>
        /// Full copy of the base columns and all four own fields. This is the counterpart of
        /// UpdateFromDataObject.
        /// </summary>
        public DataObjects.Service ToDataObject()
        {
            return new DataObjects.Service { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey,
                Name = Name,
                TechnicalName = TechnicalName,
                WaitTimeInSeconds = WaitTimeInSeconds,
                InitialWaitTimeInSeconds = InitialWaitTimeInSeconds,
                 };
        }

        public void UpdateFromDataObject(DataObjects.Service from)
        {
            // Batch mode wraps all assignments and ends in the finally. Loid, CreatedOn and
            // UpdatedOn keep their current values when the incoming one is null, but the four own
            // fields are always overwritten. A null Name in the data object clears Name. Id and
            // SortKey are not taken from the data object.
            StartBatchMode();
            try
            {
                Loid = from.Loid != null ? from.Loid : Loid;
                CreatedOn = from.CreatedOn != null ? from.CreatedOn : CreatedOn;
                UpdatedOn = from.UpdatedOn != null ? from.UpdatedOn : UpdatedOn;
                Name = from.Name;
                TechnicalName = from.TechnicalName;
                WaitTimeInSeconds = from.WaitTimeInSeconds;
                InitialWaitTimeInSeconds = from.InitialWaitTimeInSeconds;
            }
            finally
            {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Returns null for null or empty input. Any exception, such as malformed JSON, is logged
        /// with the full JSON text and also yields null. Id is not read from the JSON.
        /// </summary>
        public static DataObjects.Service? Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                using (var doc = JsonDocument.Parse(json))
                {
                    var value = doc.RootElement;
                    return new DataObjects.Service { Loid = value.GetGuidValue("Loid"),
                        CreatedOn = value.GetInstantValue("CreatedOn"),
                        UpdatedOn = value.GetInstantValue("UpdatedOn"),
                        SortKey = value.GetIntegerValue("SortKey"),
                        Name = value.GetStringValue("Name"),
                        TechnicalName = value.GetStringValue("TechnicalName"),
                        WaitTimeInSeconds = value.GetIntegerValue("WaitTimeInSeconds"),
                        InitialWaitTimeInSeconds = value.GetIntegerValue("InitialWaitTimeInSeconds"),
                         };
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, json: " + json);
                return null;
            }
        }

        public override string EntityName => "service";
        public override string EntityTechnicalName => "Service";

        public override bool IsModelData => false;
        /// <summary>
        /// ColumnNames and AllColumnNames list the same nine columns in the same order. The base
        /// columns come first, then the four own fields.
        /// </summary>
        public static readonly string TableName = "Service";
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "WaitTimeInSeconds", "InitialWaitTimeInSeconds" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "WaitTimeInSeconds", "InitialWaitTimeInSeconds" };
        public static readonly string[] CompositionPropertyNames = new string[] {  };
        public static readonly string IdentifyingAttributeName = "Name"; // can be null

        /// <summary>
        /// For prefix "x" this yields items like "x.[Id]" and "x.[Loid]", joined by
        /// ToCommaSeparatedString, as used in the select list of the paged AllObjects query.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

        /// <summary>
        /// Creation goes through the generic base factory with Service as the type.
        /// </summary>
        public static Service NewObject() => NewObject<Service>();
        /// <summary> 
        /// The key is a string combined of: "Name". 
        /// </summary> 
        public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null) => (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, (inverseAttributeTarget as Abstract.Object)?.Id)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.Value);

        /// <summary>
        /// KeyIdMap uses this when no inverse attribute name is given. It drops objects without an
        /// Id and keys each one by its ToString text plus the technical Id text, so two objects
        /// with the same Name still get distinct keys.
        /// </summary>
        public static IList<Service> AllObjects(DatabaseSettings? settings = null) => AllObjects<Service>(settings);
        /// <summary>
        /// Returns at most 10 rows, ordered by UpdatedOn then Id. Paging works by passing the last
        /// UpdatedOn and Id seen as knownUpTo and knownUpToId, which GetKnownUpToSqlCondition turns
        /// into a condition on alias x. additionalConditions follows "1=1" directly, so it has to
        /// start with an operator such as "and". additionalJoins sits right after the aliased
        /// table.
        /// </summary>
        public static IList<Service> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => (IList<Service>)ObjectsUsingSql($@"select top 10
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
        /// <summary>
        /// Lookups by Id or Loid forward to the generic base helpers. The settings argument is
        /// passed through unchanged.
        /// </summary>
        public static Service? ObjectById(int? id, DatabaseSettings? settings = null) => ObjectById<Service>(id, settings);
        public static Service? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) => ObjectByLoid<Service>(loid, settings);
        public static Service OwnObject() => OwnObject<Service>(null);

        /// <summary>
        /// One overload per value type, so callers pick the column type by the argument. Each
        /// forwards to the generic ObjectsByValue.
        /// </summary>
        public static IList<Service> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<Service>(columnName, value);
        public static IList<Service> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<Service>(columnName, value);
        public static IList<Service> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<Service>(columnName, value);
        public static IList<Service> ObjectsByValue(string columnName, int? value) => ObjectsByValue<Service>(columnName, value);
        public static IList<Service> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<Service>(columnName, value);
        public static IList<Service> ObjectsByValue(string columnName, string? value) => ObjectsByValue<Service>(columnName, value);
        public static IList<Service> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) => ObjectsUsingSql<Service>(sql, settings);

        /// <summary>
        /// The value is cast with "as string", so a value that is not a string reaches
        /// LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object? value) => BuildSelectStatement(typeof(Service), new LikeCondition(columnName, value as string), false);
        public static string BuildSelectStatement(string columnName, object? value) => BuildSelectStatement(typeof(Service), new EqualCondition(new EqualColumn(columnName), value), false);
        public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(Service), condition, (OrderByColumn?)null, false);
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(Service), condition, orderByColumns, (string?)null, false);
        /// <summary>
        /// A single order column is wrapped in a one-element array. A null order column is passed
        /// on as null, not as an empty array.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(Service), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(Service), condition, orderByColumns, (string?)null, false);
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(Service), condition, orderByColumns, tableNameInSql, false);
    }
}
