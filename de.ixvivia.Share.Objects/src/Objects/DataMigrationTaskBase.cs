/*
 * Gives data migration tasks their persistence hooks, their conversion to and from lightweight
 * data objects, XML and JSON reading, and static lookup and SQL-building helpers bound to the
 * DataMigrationTask table. The lookup and select-building helpers forward to the generic Object
 * helpers with DataMigrationTask as the type argument. The view-specific converters always fill
 * the identity and timestamp fields, then add each descriptive field only when the given form or
 * table view reports needing data for the matching attribute of an entity fixed by Loid. Mode
 * switches come in Start/Stop pairs whose Stop call sits in a finally block, so the mode ends even
 * when the body throws.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata.Ecma335;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Xml;
using System.Xml.Serialization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using EntityBase = de.ixvivia.Charis.Objects.Objects.EntityBase;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Abstract base for the DataMigrationTask table; its static members return and query the
    /// concrete DataMigrationTask type, not this class.
    /// </summary>
    public abstract class DataMigrationTaskBase : DataMigrationTask
    {
        public override string DbTableName => "DataMigrationTask";

        public override string ToString()
        {
            // Falls back to the base representation when Name is null; Name is also the
            // IdentifyingAttributeName declared below.
            return this.Name?.ToString() ?? base.ToString();
        }

        /// <summary>
        /// Counts only the object itself, which agrees with CompositionPropertyNames being empty.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1;
            return count;
        }

        public virtual void DeepCopyFrom(DataMigrationTask source, ProgressObserver progressObserver = null)
        {
            // Progress is reported once for this object, using the source's text; a null source
            // passes null as the message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            // The base copy receives a null observer, so it reports nothing to the caller's
            // observer.
            base.DeepCopyFrom(source, (ProgressObserver)null);

            StartQuietMode();
            try
            {
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // Captured before base.DeepLoad, so the logged duration includes the base load.
            DateTime startTime = DateTime.Now;

            base.DeepLoad();

            StartQuietMode();

            try
            {
            }
            finally
            {
                StopQuietMode();

                // Yields this DeepLoad method, which serves as the key of the duration log entry.
                MethodBase methodBase = MethodBase.GetCurrentMethod();
                if (methodBase != null)
                {
                    // A null methodBase only skips the duration log; quiet mode has already been
                    // stopped.
                    Log.LogDuration(methodBase, startTime, this.ToString());
                }
            }
        }


        #region methods to be overriden

        /// <summary>
        /// Protected, so instances come from subclasses; NewObject below obtains them through the
        /// generic factory.
        /// </summary>
        protected DataMigrationTaskBase() : base()
        {
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// True only when the base reports an amendment; this class checks no fields of its own.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;

            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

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
        /// The dictionary of persisted values is applied by the base alone; no column gets extra
        /// handling at this level.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<String, Object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
        }

        protected override void AddUpdateAssignments(List<String> assignments)
        {
            base.AddUpdateAssignments(assignments);
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
        }

        /// <summary>
        /// The base reads the node first; the loop then acts only on child elements named Loid and
        /// ignores every other child.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();
            try
            {
                foreach (XmlNode valueNode in node.ChildNodes)
                {
                    var value = valueNode.InnerText;
                    var attributeValue = valueNode.Attributes?["Loid"]?.Value;

                    switch (valueNode.Name)
                    {

                        case "Loid":
                            // Empty or missing text clears Loid; text that is not a valid GUID
                            // makes the Guid constructor throw FormatException, which leaves the
                            // method after quiet mode is stopped.
                            Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                            // The update runs once for each Loid child element, still inside quiet
                            // mode.
                            UpdateObjectInDatabase();
                            break;
                    }
                }

                // Runs after every child has been applied and before quiet mode ends.
                this.ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
        }

        /// <summary>
        /// Builds a data object for a form view. If the view is not found, or the entity fixed by
        /// Loid has no attributes, only the identity, timestamp and sort key fields are set.
        /// </summary>
        public DataObjects.DataMigrationTask ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = de.ixvivia.Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.DataMigrationTask
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };if (formView == null) return result;
            // Attributes of the entity with this fixed Loid in the model database; each check
            // below picks one of them by its own fixed Loid.
            var allAttributes = EntityBase.ObjectByLoid(new Guid("7fe87e2e-3c81-48fc-88ef-2e3842c9d9a5"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (allAttributes == null || !allAttributes.Any()) return result;
            // When no attribute has that Loid, FirstOrDefault hands null to NeedsDataFor, and the
            // outcome then depends on NeedsDataFor.
            if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => x.Loid == new Guid("c4a0794a-660d-49f7-9d69-28664bb23dca"))))
            {
                result.Name = Name;
            }
            if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => x.Loid == new Guid("1b284551-2abd-45eb-ae73-adb92ffb73ab"))))
            {
                result.TechnicalName = TechnicalName;
            }
            if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => x.Loid == new Guid("391f90dd-e163-4c1b-b6fc-ae71adc5c132"))))
            {
                result.ClassName = ClassName;
            }
            if (formView.NeedsDataFor(allAttributes.FirstOrDefault(x => x.Loid == new Guid("1997cb86-ef50-42f3-8ab5-82cae34e6af0"))))
            {
                result.Description = Description;
            }
            return result;
        }

        /// <summary>
        /// Same field selection as the form-view variant, but the view is looked up as a table view
        /// in the model database.
        /// </summary>
        public DataObjects.DataMigrationTask ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = de.ixvivia.Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.DataMigrationTask
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };if (tableView == null) return result;
            var allAttributes = EntityBase.ObjectByLoid(new Guid("7fe87e2e-3c81-48fc-88ef-2e3842c9d9a5"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (allAttributes == null || !allAttributes.Any()) return result;
            if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => x.Loid == new Guid("c4a0794a-660d-49f7-9d69-28664bb23dca"))))
            {
                result.Name = Name;
            }
            if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => x.Loid == new Guid("1b284551-2abd-45eb-ae73-adb92ffb73ab"))))
            {
                result.TechnicalName = TechnicalName;
            }
            if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => x.Loid == new Guid("391f90dd-e163-4c1b-b6fc-ae71adc5c132"))))
            {
                result.ClassName = ClassName;
            }
            if (tableView.NeedsDataFor(allAttributes.FirstOrDefault(x => x.Loid == new Guid("1997cb86-ef50-42f3-8ab5-82cae34e6af0"))))
            {
                result.Description = Description;
            }
            return result;
        }

        /// <summary>
        /// Copies identity, timestamps, sort key and Name only; TechnicalName, ClassName and
        /// Description stay unset.
        /// </summary>
        public DataObjects.DataMigrationTask ToLightWeightDataObject()
        {
            var result = new DataObjects.DataMigrationTask
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name,
            };
            return result;
        }

        /// <summary>
        /// Copies all nine columns listed in ColumnNames into the data object.
        /// </summary>
        public DataObjects.DataMigrationTask ToDataObject()
        {
            var result = new DataObjects.DataMigrationTask
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name,
                TechnicalName = TechnicalName,
                ClassName = ClassName,
                Description = Description,
            };
            return result;
        }

        public void UpdateFromDataObject(DataObjects.DataMigrationTask from)
        {
            // Batch mode covers the base update and the three overrides below, and finally ends it
            // even if one of them throws.
            StartBatchMode();
            try
            {
                base.UpdateFromDataObject(from);
                // A null in the data object keeps the current value; for example, from.Loid null
                // leaves Loid as it was. Id is not taken from the data object here.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;

            }
            finally
            {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Null or empty input returns null without logging; malformed JSON or any exception from
        /// the value readers is logged with the method name and the raw input, and null is
        /// returned.
        /// </summary>
        public static DataObjects.DataMigrationTask Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json)) return null;
            try
            {
                using var document = JsonDocument.Parse(json);
                var root = document.RootElement;
                // Id is not read from the JSON, so the result gets no Id from it.
                var result = new DataObjects.DataMigrationTask
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Name = root.GetStringValue("Name"),
                    TechnicalName = root.GetStringValue("TechnicalName"),
                    ClassName = root.GetStringValue("ClassName"),
                    Description = root.GetStringValue("Description"),
                };
                return result;
            }
            catch(Exception e)
            {
                Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: "+json);
                return null;
            }
        }
        #endregion


        #region enum reference objects
        #endregion

        #region predefined objects by loid


        #region regular model objects

        /// <summary>
        /// Each access runs a fresh lookup by this fixed Loid; the property itself stores nothing.
        /// </summary>
        public static DataMigrationTask TelefonnummerZuComposition
        {
            get
            {
                return ObjectByLoid(new Guid("61221064-a2d0-49aa-a4dd-6d270b3cfb48"));
            }
        }

        public static DataMigrationTask EMailAdresseBeiKommunikationspartnerSetzen
        {
            get
            {
                return ObjectByLoid(new Guid("36f1622b-5f86-4676-b519-dce65ffe5bcf"));
            }
        }

        public static DataMigrationTask AnsprechpersonenAktualisieren
        {
            get
            {
                return ObjectByLoid(new Guid("da4178c9-808e-4a32-ba6b-a80b6df0357b"));
            }
        }


        #endregion

        #endregion

        #region overrides of base properties

        /// <summary>
        /// Display name of the entity; EntityTechnicalName below matches the table name instead.
        /// </summary>
        public override string EntityName { get { return "Datenmigrationsaufgabe"; } }

        public override string EntityTechnicalName { get { return "DataMigrationTask"; } }

        public override bool IsModelData { get { return true; } }

        #endregion

        #region fields of table

        public static readonly string TableName = "DataMigrationTask";
        /// <summary>
        /// GetColumnNamesAsString, and through it the paged query in AllObjects, uses this list;
        /// AllColumnNames holds the same nine columns.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "ClassName", "Description" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "ClassName", "Description" };
        public static readonly string[] CompositionPropertyNames = new string[] { };
        /// <summary>
        /// Name is the attribute that identifies a task, matching what ToString shows.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";


        /// <summary>
        /// Example: prefix "x" turns each column into x.[Id], x.[Loid] and so on up to
        /// x.[Description], joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix+".["+name+"]").ToCommaSeparatedString();
        }


        #endregion


        #region methods to get new, own or existing objects


        public static new DataMigrationTask NewObject()
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.NewObject<DataMigrationTask>();
        }


        /// <summary>
        /// Maps a label of the form "ToString text plus technical Id" to the Id and drops objects
        /// without an Id. With no inverse attribute name every task is taken; otherwise only tasks
        /// whose named column equals the target's Id. A target that is not an Object gives a null
        /// Id. Because the Id is part of the key, two tasks with the same name still get distinct
        /// keys.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<DataMigrationTask>() : de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<DataMigrationTask>(inverseAttributeName, targetId))
                 .Where(x => x.Id.HasValue)
                 .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<DataMigrationTask> AllObjects(DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<DataMigrationTask>(settings);
        }

        /// <summary>
        /// Returns at most 10 rows per call, ordered by UpdatedOn and then Id, together with the
        /// condition built from knownUpTo and knownUpToId. The joins and conditions are inserted
        /// verbatim after 1=1, so additionalConditions must begin with a connector such as "and".
        /// </summary>
        public static IList<DataMigrationTask> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<DataMigrationTask>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {de.ixvivia.Charis.Objects.Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        }

        /// <summary>
        /// A settings value of null is passed on unchanged to the generic lookup.
        /// </summary>
        public static DataMigrationTask ObjectById(int? id, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<DataMigrationTask>(id, settings);
        }

        /// <summary>
        /// Declared with new, so callers get a DataMigrationTask; the predefined-task properties
        /// above call it with default settings.
        /// </summary>
        public static new DataMigrationTask ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<DataMigrationTask>(loid, settings);
        }

        /// <summary>
        /// Returns the singleton instance of the settings or cache class.
        /// </summary>
        public static DataMigrationTask OwnObject()
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<DataMigrationTask>();
        }

        /// <summary>
        /// The overloads differ only in the value type. A bare null argument therefore matches
        /// several of them and fails to compile unless it is cast to one type.
        /// </summary>
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, bool? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        public static IList<DataMigrationTask> ObjectsByValue(string columnName, Guid? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
        }


        public static IList<DataMigrationTask> ObjectsByValue(string columnName, DateTime? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        public static IList<DataMigrationTask> ObjectsByValue(string columnName, int? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
        }


        public static IList<DataMigrationTask> ObjectsByValue(string columnName, decimal? value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        public static IList<DataMigrationTask> ObjectsByValue(string columnName, string value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        /// <summary>
        /// The SQL text is handed to the generic helper unchanged.
        /// </summary>
        public static IList<DataMigrationTask> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<DataMigrationTask>(sql, settings);
        }


        /// <summary>
        /// The value is cast with as string, so a non-string value becomes null in the like
        /// condition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(DataMigrationTask), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds an equality select on one column; unlike the like variant, the value is passed
        /// through without a cast.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(DataMigrationTask), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The explicit null cast selects the overload that takes a single OrderByColumn.
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(DataMigrationTask), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns);
        }

        /// <summary>
        /// A single order column is wrapped in a one-element array, and null stays null rather than
        /// becoming an empty array.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns== null ?null: new [] {orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns);
        }
        /// <summary>
        /// tableNameInSql is passed on unchanged, so it is used in the SQL as given.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, tableNameInSql);
        }

        #endregion
    }
}
