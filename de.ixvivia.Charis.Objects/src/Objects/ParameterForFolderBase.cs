using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using System.Xml.XPath;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class ParameterForFolderBase : Abstract.Object
    {
        #region db access

        public override string DbTableName { get { return "ParameterForFolder"; } }

        #endregion
        #region composition

        /// <summary>
        /// Returns the number of objects in the composition.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            // This entity has no composition properties, so the object alone counts as one.
            int count = 1;
            return count;
        }

        #endregion
        #region loading

        /// <summary>
        /// Copies all values from the source object.
        /// </summary>
        public virtual void DeepCopyFrom(ParameterForFolder source, ProgressObserver progressObserver = null)
        {
            // source may be null. The observer then gets a null message, the base copy runs with
            // null, and Folder becomes null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // The base values are copied before quiet mode starts. Only the Folder assignment is
            // quiet.
            StartQuietMode();

            try
            {
            	Folder = source?.Folder;
            }
            finally
            {
                // Quiet mode is always stopped, even if the copy throws.
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads the object to ensure that all fundamental values are known.
        /// </summary>
        public override void DeepLoad()
        {
            var start = System.DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            
            try
            {
            	// Each branch body does nothing, so only the property reads have an effect.
            	// Removing a line drops that read.
            	if (Id == null) { doNothing(); }
            	if (Loid == null) { doNothing(); }
            	if (CreatedOn == null) { doNothing(); }
            	if (UpdatedOn == null) { doNothing(); }
            	if (SortKey == null) { doNothing(); }
            	if (Folder == null) { doNothing(); }
            }
            finally
            {
                StopQuietMode();
                // Runs in finally, so the duration is logged even when loading throws.
                Log.LogDuration(MethodInfo.GetCurrentMethod(), start, ToString());
            }
        }

        #endregion
        #region attributes

        protected ParameterForFolderBase()
        {
            v_Folder = new global::de.ixvivia.Charis.Objects.Values.StringValue(this, "Folder", false);
        }

        public string Folder { get { return v_Folder._Value; } set { v_Folder._Value = value; } }
        public global::de.ixvivia.Charis.Objects.Values.StringValue v_Folder { get; }
        public override void OnAmended()
        {
            base.OnAmended();
        }
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            // The object counts as amended if the base values or Folder changed.
            if (v_Folder.IsAmended()) return true;
            return false;
        }
        public override void ReinitValues()
        {
            base.ReinitValues();
            // Folder is reset after the base values.
            v_Folder.Reinit();
        }
        /// <summary>
        /// Reset all transient values to their default values in preparation for a new transient usage cycle.
        /// This method is called when the object is reused for a new purpose (e.g., objects are repurposed for cloning).
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        #endregion
        #region ref

        #endregion
        #region writing compositions

        /// <summary>
        /// Write all values of own composition that are stored in separate tables.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Deletes all compositions of this object.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Updates values that may have changed because of changes in one of the related objects.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
        }

        #endregion
        #region single value compositions
        #endregion
        #region updating from database

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // A missing key keeps the current Folder, and a present key is assigned without
            // raising change signals.
            if (value.ContainsKey("Folder")) v_Folder.AssignValueQuietly(value["Folder"], "Folder");
        }

        #endregion
        #region updating to database
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The name must equal the Folder column and the parameter name added in
            // AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Folder");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameter name must match the assignment added in AddUpdateAssignments.
            AddDbParameter(parameters, "Folder", Folder);
        }

        #endregion
        #region updating from xml

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();

            try
            {
                // Children are applied in document order and unknown element names are ignored. An
                // empty Folder element gives an empty string, not null.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var value = childNode.InnerText;
                    var nodeLoidValue = childNode.Attributes?["Loid"]?.Value;

                    switch (childNode.Name)
                    {
                        // Empty text sets Loid to null, and any other text that is not a GUID
                        // makes new Guid throw. The database is updated at once, while quiet mode
                        // is still on, before any later child element is read.
                        case "Loid": Loid = string.IsNullOrEmpty(value) ? null : new Guid(value); UpdateObjectInDatabase(); break;
                        case "Folder": Folder = value; break;
                    }
                }
            // Runs only after every child element is applied, and is skipped if an element throws.
            // Quiet mode is still on at this point.
            ExecuteSubsequentTasks();
            }
            finally
            {
                // Quiet mode is always stopped, even when an element fails to parse.
                StopQuietMode();
            }
        }

        #endregion
        #region writing xml

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Folder", Folder);
        }

        #endregion
        #region data object view

        /// <summary>
        /// Adds to data object all single values that are defined in that form.
        /// </summary>
        public global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder()
            {
                #region ToDataObject (attributes)

                    Id = Id,
                    Loid = Loid,
                    CreatedOn = CreatedOn,
                    UpdatedOn = UpdatedOn,
                    SortKey = SortKey,

                #endregion
            };

            // An unknown view Loid still yields a data object, with only the base values.
            if (formView == null) return result;

            // The attribute list comes from the model database. If the entity or its attributes
            // are missing, only the base values are returned and Folder stays unset.
            var attributes = EntityBase.ObjectByLoid(new Guid("b3a2cb09-72a6-4ce1-ab4e-e4245e548dd7"), DatabaseSettings.ModelDatabase)?.Attributes;

            if (attributes == null || !attributes.Any()) return result;

            #region ToDataObject (fields)


            // Folder is filled only when the view asks for this attribute. If no attribute has
            // this Loid, FirstOrDefault passes null to NeedsDataFor.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("830a5fcb-ee18-4c85-b307-0e6eaaa3a9ef"))))
            {
                result.Folder = Folder;
            }

            #endregion
            #region ToDataObject (single value compositions)

            #endregion

            return result;
        }

        /// <summary>
        /// Adds to data object all single values that are defined in that table view.
        /// </summary>
        public global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder()
            {
                #region ToDataObject (attributes)

                    Id = Id,
                    Loid = Loid,
                    CreatedOn = CreatedOn,
                    UpdatedOn = UpdatedOn,
                    SortKey = SortKey,

                #endregion
            };

            // An unknown view Loid still yields a data object, with only the base values.
            if (tableView == null) return result;

            var attributes = EntityBase.ObjectByLoid(new Guid("b3a2cb09-72a6-4ce1-ab4e-e4245e548dd7"), DatabaseSettings.ModelDatabase)?.Attributes;

            if (attributes == null || !attributes.Any()) return result;

            #region ToDataObject (fields)


            // Folder is filled only when the table view asks for this attribute. A missing
            // attribute passes null to NeedsDataFor.
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("830a5fcb-ee18-4c85-b307-0e6eaaa3a9ef"))))
            {
                result.Folder = Folder;
            }

            #endregion
            #region ToDataObject (single value compositions)

            #endregion

            return result;
        }

        #endregion
        #region data use

        /// <summary>
        /// Returns a data object that contains all attributes (except compositions).
        /// </summary>
        public global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder ToLightWeightDataObject()
        {
            // Folder is left out here, unlike ToDataObject.
            return new global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder()
            {
                #region ToDataObject (attributes)

                    Id = Id,
                    Loid = Loid,
                    CreatedOn = CreatedOn,
                    UpdatedOn = UpdatedOn,
                    SortKey = SortKey,

                #endregion
            };
        }

        /// <summary>
        /// Returns a data object that can be used for external data use.
        /// </summary>
        public global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder ToDataObject()
        {
            return new global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder()
            {
                #region ToDataObject (attributes)

                    Id = Id,
                    Loid = Loid,
                    CreatedOn = CreatedOn,
                    UpdatedOn = UpdatedOn,
                    SortKey = SortKey,
                    Folder = Folder,

                #endregion
            };
        }

        /// <summary>
        /// Updates all attribute values from a data object. 
        /// </summary>
        public void UpdateFromDataObject(global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder from)
        {
            StartBatchMode();

            try
            {
            	// A null Loid or timestamp in the data object keeps the current value, but Folder
            	// is always overwritten, so a null Folder clears it. Id and SortKey are never
            	// taken from the data object.
            	Loid = from.Loid ?? Loid;
            	CreatedOn = from.CreatedOn ?? CreatedOn;
            	UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            	// Batch mode is stopped in finally, even when from is null and the first read
            	// throws.
            	Folder = from.Folder;
            }
            finally
            {
                StopBatchMode();
            }
        }

        #endregion
        #region data use: serialized data

        /// <summary>
        /// Deserializes an instance of this class from JSON.
        /// </summary>
        /// <param name="json">A string that contains JSON data.</param>
        /// <returns>A data object of the specified type.</returns>
        public static global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder Deserialize(string json)
        {
            // A null or empty string gives null without logging. Any parse or read error is logged
            // with the full JSON, and null is returned.
            if (string.IsNullOrEmpty(json)) return null;

            try
            {
                using var document = JsonDocument.Parse(json);
                var root = document.RootElement;

                // Id is not read from JSON, so the data object always has a null Id.
                return new global::de.ixvivia.Charis.Objects.DataObjects.ParameterForFolder() 
                { 
                    #region FromJson (attributes)

                        Loid = root.GetGuidValue("Loid"),
                        CreatedOn = root.GetInstantValue("CreatedOn"),
                        UpdatedOn = root.GetInstantValue("UpdatedOn"),
                        SortKey = root.GetIntegerValue("SortKey"),
                        Folder = root.GetStringValue("Folder"),

                    #endregion
                };
            }
            catch (Exception e)
            {
                Log.Error(e, $"{MethodInfo.GetCurrentMethod().Fullname()}, json: {json}");
                return null;
            }
        }

        #endregion
        #region consts

        public override string EntityName { get { return "parameter for folder"; } }
        public override string EntityTechnicalName { get { return "ParameterForFolder"; } }
        public override bool IsModelData { get { return false; } }
        public static readonly string TableName = "ParameterForFolder";

        /// <summary>
        /// The order must match what the SQL select returns, since rows are read by column
        /// position. Keep it in step with AllColumnNames and the database table.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Folder" };

        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Folder" };

        public static readonly string[] CompositionPropertyNames = [];

        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Returns a comma-separated list of property names. Every entry has the prefix.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x" the entries are "x.[Id]", "x.[Loid]", "x.[CreatedOn]" and so on, in
            // ColumnNames order.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        #endregion
        #region object acces

        /// <summary>
        /// Creates a new instance of of with default values.
        /// </summary>
        [Creation]
        public static new ParameterForFolder NewObject()
        {
            return Abstract.Object.NewObject<ParameterForFolder>();
        }

        /// <summary>
        /// Objects without an Id are skipped. Each key is the object's text plus its technical Id,
        /// and ToDictionary throws if two objects give the same key.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Abstract.Object gives a null Id, so objects are matched on a
            // null value.
            var inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;

            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<ParameterForFolder>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(
                    x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Gets a list of all objects.
        /// </summary>
        public new static IList<ParameterForFolder> AllObjects(DatabaseSettings settings = null)
        {
            return  Abstract.Object.AllObjects<ParameterForFolder>(settings);

        }

        /// <summary>
        /// Gets a list of all objects, limited by joins, conditions.
        /// </summary>
        public static new IList<ParameterForFolder> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows. additionalConditions follows "1=1" directly, so it must
            // begin with a connective such as "and". The order by UpdatedOn and then Id keeps rows
            // with equal UpdatedOn in a fixed order, which the knownUpTo and knownUpToId pair
            // relies on.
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
            return ObjectsUsingSql(sql);
        }

        /// <summary>
        /// Gets an instance by its ID.
        /// </summary>
        public new static ParameterForFolder ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectById<ParameterForFolder>(id, settings);
        }

        /// <summary>
        /// Gets an instance by its LOID.
        /// </summary>
        /// <returns>The instance or null if not found.</returns>
        public new static ParameterForFolder ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectByLoid<ParameterForFolder>(loid, settings);
        }

        /// <summary>
        /// Gets own object.
        /// </summary>
        public static new ParameterForFolder OwnObject()
        {
            return Abstract.Object.OwnObject<ParameterForFolder>(null);
        }

        /// <summary>
        /// Gets all objects where column has the specified value.
        /// </summary>
        public static IList<ParameterForFolder> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<ParameterForFolder>(columnName, value);
        }

        /// <summary>
        /// Gets all objects where the columns has the specified value.
        /// </summary>
        public static IList<ParameterForFolder> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<ParameterForFolder>(columnName, value);
        }

        /// <summary>
        /// Gets all objects where the column has the specified value.
        /// </summary>
        public static IList<ParameterForFolder> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<ParameterForFolder>(columnName, value);
        }

        /// <summary>
        /// Gets all objects where the column has the specified value.
        /// </summary>
        public static IList<ParameterForFolder> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<ParameterForFolder>(columnName, value);
        }

        /// <summary>
        /// Gets all objects where the column has the specified value.
        /// </summary>
        public static IList<ParameterForFolder> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<ParameterForFolder>(columnName, value);
        }

        /// <summary>
        /// Gets all objects where the column has the specified value.
        /// </summary>
        public static IList<ParameterForFolder> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<ParameterForFolder>(columnName, value);
        }

        /// <summary>
        /// Gets all objects using an SQL statement. The statement must return all
        /// columns in the correct order - in the select clause, * may be used.
        ///     select * from Fruit
        /// </summary>
        public static IList<ParameterForFolder> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<ParameterForFolder>(sql, settings);

        }

        /// <summary>
        /// Builds the SQL SELECT statement. Good for debugging. The condition may have one or two placeholders.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null through the as cast.
            return BuildSelectStatement(typeof(ParameterForFolder), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds the SQL SELECT statement. Good for debugging. The condition may have one or two placeholders.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(ParameterForFolder), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Builds the SQL SELECT statement. Good for debugging. The condition may have one or two placeholders.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(ParameterForFolder), condition, (OrderByColumn)null);
        }
        
        /// <summary>
        /// Builds the SQL SELECT statement. Good for debugging. The condition may have one or two placeholders.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(ParameterForFolder), condition, orderByColumns, null);
        }

        /// <summary>
        /// Builds the SQL SELECT statement. Good for debugging. The condition may have one or two placeholders.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in an array, and a null column stays null.
            return BuildSelectStatement(typeof(ParameterForFolder), condition, orderByColumns == null ? null : new [] { orderByColumns }, name);
        }

        /// <summary>
        /// Builds the SQL SELECT statement. Good for debugging. The condition may have one or two placeholders.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(ParameterForFolder), condition, orderByColumns, null);
        }

        /// <summary>
        /// Builds the SQL SELECT statement. Good for debugging. The condition may have one or two placeholders.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(ParameterForFolder), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
