/*
 * Defines the abstract base of the DataMigrationTask persistent object, which stores its rows in
 * the DataMigrationTask table with nine columns. Instance members override persistence, loading
 * and XML hooks, mostly by delegating to MigrationTask, and convert the object to and from
 * DataObjects.DataMigrationTask transfer objects and JSON. Static members wrap the generic query
 * helpers of the base class with DataMigrationTask as the type argument, and build SELECT
 * statements from SqlCondition and OrderByColumn values. The form and table view conversions copy
 * a property only when the view reports that it needs the attribute found by a fixed Loid on an
 * entity loaded from the model database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Data.Common;
using System.Text.Json;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.GermanGrammar;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Abstract, so instances come from NewObject or the query helpers, which create
    /// DataMigrationTask and not this base type.
    /// </summary>
    public abstract class DataMigrationTaskBase : MigrationTask
    {


        /// <summary>
        /// Holds the same text as the static TableName, so instance and static SQL paths address
        /// one table.
        /// </summary>
        public override string DbTableName { get; } = "DataMigrationTask";

        /// <summary>
        /// Shows the Name when it is set, for example in progress messages and KeyIdMap keys, and
        /// otherwise falls back to the base text.
        /// </summary>
        public override string ToString()
        {
            if (this.Name != null) return this.Name.ToString();
            return base.ToString();
        }

        /// <summary>
        /// Counts only this object, because CompositionPropertyNames is empty and there are no
        /// composed children to add.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int objectsCount = 1;  // For this object itself 
            return objectsCount;
        }


        /// <summary>
        /// Reports progress before copying, so the observer advances once per copied object even
        /// when source is null, in which case the message is null.
        /// </summary>
        public virtual void DeepCopyFrom(DataMigrationTask source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);
            this.StartQuietMode();
            try
            {
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        /// <summary>
        /// The start time is taken before base.DeepLoad so the logged duration covers the whole
        /// load; the finally block logs it even when loading throws.
        /// </summary>
        public override void DeepLoad()
        {
            DateTime enter = DateTime.Now;

            base.DeepLoad();
            this.StartQuietMode();
            try
            {
            }
            finally
            {
                this.StopQuietMode();
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), enter, ToString());
            }
        }

        /// <summary>
        /// Should never be used - catches forgotten constructor calls.
        /// </summary>
        protected DataMigrationTaskBase() { }


        /// <summary>
        /// Adds no amendment state of its own, so a task counts as amended exactly when the
        /// MigrationTask part does.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
        }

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

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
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
        /// Only child elements named Loid are read; other children are skipped here and are left to
        /// base.UpdateFromXml.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            this.StartQuietMode();
            try
            {
                // For each Loid child, empty text yields a null Loid, and text that is not a valid
                // Guid makes the Guid constructor throw, which ends the loop after quiet mode is
                // stopped in finally.
                foreach (XmlNode childNode in node.ChildNodes)
                    {
                        string value = childNode.InnerText;
                        string attribute = childNode.Attributes?["Loid"]?.Value;
                        if (childNode.Name == @"Loid")
                        {
                            base.Loid = string.IsNullOrEmpty(value) ? new Guid?() : new Guid(value);
                            // Ensure that changes are written to the database before updating 
                            // modified attributes (e.g. Description) as those could result in 
                            // very lengthy jobs taking up to several minutes. 
                            base.UpdateObjectInDatabase();
                        }
                    }
                // Runs after all children are processed, so subsequent tasks see the object
                // already written for every Loid element.
                this.ExecuteSubsequentTasks();
            }
            finally
            {
                // Stopped in finally so an exception from parsing or the database write does not
                // leave the object in quiet mode.
                this.StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
        }
        /// <summary>
        /// Always copies Id, Loid, timestamps and SortKey, and copies Name, TechnicalName,
        /// ClassName and Description only for attributes the form view reports it needs.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            Objects.FormView formView = Objects.FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            DataObjects.DataMigrationTask dataObject = new DataObjects.DataMigrationTask()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey 
            };
            // A missing view is not an error: the caller gets only the identity and timestamp
            // fields.
            if (formView == null) return dataObject; // Models not loaded (during upgrades).
            // Attributes come from an entity fetched by a fixed Loid in the model database; a null
            // entity or empty list again returns only the base fields.
            IList<Objects.Attribute> attributes =
                Objects.EntityBase.ObjectByLoid(Guid.ParseExact("5b4cf483-08fe-4829-8754-1c576492649f", "D"), DatabaseSettings.ModelDatabase)?.Attributes; 
            if (attributes == null || !attributes.Any()) return dataObject; // Models not loaded (during upgrades).

            // Each of the four checks looks up one attribute by its own fixed Loid and guards
            // exactly one assignment, so unneeded properties stay at their defaults.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => 
                Equals(x.Loid, Guid.ParseExact("5832f9db-e889-4211-858e-9542b1fe58dd", "D"))))) 
                dataObject.Name = this.Name;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => 
                Equals(x.Loid, Guid.ParseExact("f55436e7-ebcf-4b56-ada6-36649296f435", "D"))))) 
                dataObject.TechnicalName = this.TechnicalName;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => 
                Equals(x.Loid, Guid.ParseExact("428b67ac-8db5-4f47-a1bb-adf51b181e1d", "D"))))) 
                dataObject.ClassName = this.ClassName;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => 
                Equals(x.Loid, Guid.ParseExact("0996ae0b-9d96-4d5e-a67d-4ed5ea04d17b", "D"))))) 
                dataObject.Description = this.Description;
            
            return dataObject;
        }



        /// <summary>
        /// Mirrors the form view conversion, with the table view deciding which of the four
        /// optional properties are filled.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            Objects.TableView tableView = Objects.TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            DataObjects.DataMigrationTask dataObject = new DataObjects.DataMigrationTask()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey 
            };
            if (tableView == null) return dataObject; // Models not loaded (during upgrades).
            IList<Objects.Attribute> attributes =
                Objects.EntityBase.ObjectByLoid(Guid.ParseExact("5b4cf483-08fe-4829-8754-1c576492649f", "D"), DatabaseSettings.ModelDatabase)?.Attributes; 
            if (attributes == null || !attributes.Any()) return dataObject; // Models not loaded (during upgrades).

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => 
                Equals(x.Loid, Guid.ParseExact("5832f9db-e889-4211-858e-9542b1fe58dd", "D"))))) 
                dataObject.Name = this.Name;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => 
                Equals(x.Loid, Guid.ParseExact("f55436e7-ebcf-4b56-ada6-36649296f435", "D"))))) 
                dataObject.TechnicalName = this.TechnicalName;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => 
                Equals(x.Loid, Guid.ParseExact("428b67ac-8db5-4f47-a1bb-adf51b181e1d", "D"))))) 
                dataObject.ClassName = this.ClassName;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => 
                Equals(x.Loid, Guid.ParseExact("0996ae0b-9d96-4d5e-a67d-4ed5ea04d17b", "D"))))) 
                dataObject.Description = this.Description;
            
            return dataObject;
        }


        /// <summary>
        /// Adds only Name to the identity fields, which is enough for lists that show the object by
        /// name.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask ToLightWeightDataObject()
        {
            return new de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask() 
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Name = this.Name, 
            };
        }

        /// <summary>
        /// Copies every column in ColumnNames, making it the complete counterpart of
        /// ToLightWeightDataObject.
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask ToDataObject()
        {
            return new de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask() 
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,

                Name = this.Name, 
                TechnicalName = this.TechnicalName, 
                ClassName = this.ClassName, 
                Description = this.Description 
            };
        }

        /// <summary>
        /// Batch mode wraps all assignments and is stopped in finally, even if the base update
        /// throws.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask from)
        {
          this.StartBatchMode();
          try
            {
              base.UpdateFromDataObject(from);

                // A null value in the source keeps the current value, so a partly filled data
                // object cannot clear Loid, CreatedOn or UpdatedOn.
                this.Loid = from.Loid != null ? from.Loid : this.Loid;

                this.CreatedOn = from.CreatedOn != null ? from.CreatedOn : this.CreatedOn;

                this.UpdatedOn = from.UpdatedOn != null ? from.UpdatedOn : this.UpdatedOn;

            }
            finally
            {
              this.StopBatchMode();
            }
        }

        /// <summary>
        /// Null or empty input returns null without logging; parse errors are logged together with
        /// the JSON text and also yield null, so callers must check for null.
        /// </summary>
        public static de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask Deserialize(string json) 
        {
            if (string.IsNullOrEmpty(json)) return null; 
            try
            {
                using JsonDocument document = JsonDocument.Parse(json);
                JsonElement root = document.RootElement;
                // Id is not read from the JSON and keeps the default of the new data object.
                return new de.ixvivia.Charis.Objects.DataObjects.DataMigrationTask()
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
            }
            catch (Exception ex)
            {
                // The method's full name goes into the log entry, so the failing type can be found
                // without a stack trace.
                Log.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }
        /// <summary>
        /// Gets the name of the entity referenced by this data migration task.
        /// This is typically used for generic messages, e.g. asking for 
        /// confirmation to delete this data migration task.
        /// </summary>
        /// <value>
        /// The name of the entity referenced by this data migration task.
        /// </value>
        public override string EntityName { get { return "data migration task"; } }
        /// <summary>
        /// Gets the technical name of the entity referenced by this data migration task.
        /// </summary>
        /// <value>
        /// The technical name of the entity referenced by this data migration task.
        /// </value>
        public override string EntityTechnicalName { get { return DataMigrationTask.TableName; } }

        /// <summary>
        /// Marks these tasks as instance data rather than model data, unlike the FormView,
        /// TableView and Entity objects that are loaded from the model database.
        /// </summary>
        public override bool IsModelData => false; 


        
        public static readonly string TableName = "DataMigrationTask";

        /// <summary>
        /// Order follows the table layout; ToDataObject and Deserialize handle the same nine names,
        /// so any change here must be made in all three places.
        /// </summary>
        public static readonly string[] ColumnNames = 
        { 
			"Id", 
			"Loid", 
			"CreatedOn", 
			"UpdatedOn", 
			"SortKey", 
			"Name", 
			"TechnicalName", 
			"ClassName", 
			"Description"
		};

        /// <summary>
        /// Currently holds the same nine names as ColumnNames, as no columns exist beyond the
        /// selected ones.
        /// </summary>
        public static readonly string[] AllColumnNames = 
        { 
			"Id", 
			"Loid", 
			"CreatedOn", 
			"UpdatedOn", 
			"SortKey", 
			"Name", 
			"TechnicalName", 
			"ClassName", 
			"Description"
		};

        /// <summary>
        /// Qualifies and brackets each column, so prefix x gives x.[Id], x.[Loid] and so on up to
        /// x.[Description], joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        /// <summary>
        /// Empty, which matches GetCompositionObjectsCount returning only this object.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = 
        { 
			
		};

        /// <summary>
        /// Name is the attribute that identifies a task to users, which is also what ToString
        /// shows.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";

        public static DataMigrationTask NewObject()
        {
            return NewObject<DataMigrationTask>();
        }

        /// <summary>
        /// Without an inverse attribute name all objects are read; otherwise objects whose column
        /// equals the Id of the target are read, and a target that is not an Abstract.Object gives
        /// a null Id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            var allObjects = string.IsNullOrEmpty(inverseAttributeName) 
                    ? AllObjects() 
                    : ObjectsByValue(inverseAttributeName, 
                            inverseAttributeTargetId);
            // Objects without an Id are skipped; each key joins the display text with v_Id as a
            // technical string, and two objects producing the same key make ToDictionary throw.
            return allObjects
                .Where(x => x.Id != null)
                .ToDictionary(
                    x => (x.ToString() + " " + x.v_Id.ToTechnicalString()), 
                    x => x.Id ?? 0);
        }


        public static IList<DataMigrationTask> AllObjects(Conf.DatabaseSettings settings = null)
        {
        return AllObjects <DataMigrationTask> (settings);
        }

        /// <summary>
        /// Returns at most ten rows ordered by UpdatedOn and then Id, so a caller can page by
        /// passing the last row's UpdatedOn and Id as knownUpTo and knownUpToId.
        /// </summary>
        public static IList<DataMigrationTask> AllObjects(
            string additionalJoins 
            , string additionalConditions
            , DateTime? knownUpTo
            , int? knownUpToId) 
        {
            // The joins and conditions are inserted as raw SQL text; the 1=1 clause lets every
            // appended condition begin with its own and.
            return ObjectsUsingSql<DataMigrationTask>(
                $@"select top 10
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
    x.Id asc",
                null);
        }


        /// <summary>
        /// Looks the object up by numeric key; ObjectByLoid below does the same by Guid.
        /// </summary>
        public static DataMigrationTask ObjectById(int? id, Conf.DatabaseSettings settings = null)
        {
            return ObjectById<DataMigrationTask>(id, settings);
        }

        public static DataMigrationTask ObjectByLoid(Guid? loid, Conf.DatabaseSettings settings = null)
        {
            return ObjectByLoid<DataMigrationTask>(loid, settings);
        }


        public static DataMigrationTask OwnObject()
        {
        return OwnObject<DataMigrationTask>();
        }


        /// <summary>
        /// These overloads differ only in the type of the compared value and all use the same
        /// generic lookup on the given column.
        /// </summary>
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, Boolean? value)
        {
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, Int32? value)
        {
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<DataMigrationTask>(columnName, value);
        }

        public static IList<DataMigrationTask> ObjectsUsingSql(string sql, Conf.DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<DataMigrationTask>(sql, settings);
        }


        /// <summary>
        /// A value that is not a string reaches the LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof (DataMigrationTask), new LikeCondition(columnName, value as string));
        }


        /// <summary>
        /// Builds an equality test on one column for the given value.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof (DataMigrationTask), new EqualCondition(new EqualColumn(columnName), value));
        }


        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof (DataMigrationTask), condition, (OrderByColumn) null);
        }


        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof (DataMigrationTask), condition, orderByColumns, (string) null);
        }


        /// <summary>
        /// A single order column is wrapped in a one-entry list, and a null order column stays null
        /// instead of becoming an empty list.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            return BuildSelectStatement(typeof (DataMigrationTask), condition, orderByColumns?.ToSingleEntryList(), name);
        }


        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof (DataMigrationTask), condition, orderByColumns);
        }


        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof (DataMigrationTask), condition, orderByColumns, tableNameInSql);
        }

    } 

} 
