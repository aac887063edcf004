/*
 * Maps one row of the ApplicationUserEntryPoint table to an object that holds two required
 * references, one to an Application and one to a UserEntryPoint, each stored in a
 * ReferenceByIdValue holder. Data enters from database rows (UpdateObjectFromPersistentValues),
 * XML (UpdateFromXml), data objects (UpdateFromDataObject) or JSON (Deserialize) and leaves as SQL
 * update assignments and parameters, XML, or DataObjects.ApplicationUserEntryPoint instances. Most
 * bulk edits are wrapped in quiet or batch mode, and the stop call always sits in a finally block.
 * Static members pass straight to the generic Abstract.Object finders and SQL builders with this
 * type filled in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Text.Json;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Interfaces;
using System.Data.Common;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using Log = de.ixvivia.Charis.Conf.Tracing.Log;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class ApplicationUserEntryPointBase : Abstract.Object
    {
        public override string DbTableName => "ApplicationUserEntryPoint";

        /// <summary>
        /// Returns the constant 1 whatever the object's state.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1;
        }
        /// <summary>
        /// Copies the base fields first, then only UserEntryPoint; Application is not copied here.
        /// The observer is advanced once per call, with the source's text as the message.
        /// </summary>
        public virtual void DeepCopyFrom(ApplicationUserEntryPoint? source, ProgressObserver? progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                UserEntryPoint = source?.UserEntryPoint;
            }
            finally
            {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Reads each property in turn inside quiet mode, so whatever its getter does runs without
        /// raising change handling. The elapsed time since start is logged in the finally block, so
        /// it is logged even when a getter throws.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // The comparison exists only to evaluate the getter; doNothing is the branch
                // either way.
                if (Id == null) doNothing();
                if (Loid == null) doNothing();
                if (CreatedOn == null) doNothing();
                if (UpdatedOn == null) doNothing();
                if (SortKey == null) doNothing();
                if (Application == null) doNothing();
                if (UserEntryPoint == null) doNothing();
            }
            finally
            {
                StopQuietMode();
                var method = MethodBase.GetCurrentMethod();
                if (method != null) Log.LogDuration(method, start, ToString());
            }
        }
        // Initialize non-nullable attributes that are to be initialized
        protected ApplicationUserEntryPointBase()
        {
            v_Application = new ReferenceByIdValue<Application>(this, "Application", false, false);
            v_UserEntryPoint = new ReferenceByIdValue<UserEntryPoint>(this, "UserEntryPoint", false, false);
        }
        #region Attributes
        #region Object Application (ApplicationUserEntryPointApplication requires->one Application)
        public Application? Application 
        {
            get => v_Application._Value; 
            set 
            {
                // Only a different value reaches the holder, so assigning the current reference
                // again leaves v_Application untouched.
                if (!Equals(v_Application._Value, value))
                {
                    v_Application._Value = value;
                }
            }
        }
        /// <summary>
        /// Get-only and set once in the constructor, so code outside the property can reach the
        /// holder's Id and amendment state, but cannot replace the holder.
        /// </summary>
        public ReferenceByIdValue<Application> v_Application { get; }
        #endregion
        #region Object UserEntryPoint (ApplicationUserEntryPointUserEntryPoint requires->one UserEntryPoint)
        public UserEntryPoint? UserEntryPoint 
        {
            get => v_UserEntryPoint._Value; 
            set 
            {
                // As with Application, an equal value is not written to the holder.
                if (!Equals(v_UserEntryPoint._Value, value))
                {
                    v_UserEntryPoint._Value = value;
                }
            }
        }
        public ReferenceByIdValue<UserEntryPoint> v_UserEntryPoint { get; }
        #endregion

        #endregion Attributes
        #region Initialization / State management
        /// <summary>
        /// Passes the amendment on to the referenced Application but not to UserEntryPoint.
        /// </summary>
        public override void OnAmended()                          
        { 
            base.OnAmended(); 
            Application?.OnAmended();
        }
        public override bool IsAmended()
        {
            // Returns at the first amended part: base fields, then Application, then
            // UserEntryPoint.
            if (base.IsAmended()) return true;

            if (v_Application.IsAmended()) return true;
            if (v_UserEntryPoint.IsAmended()) return true;

            return false;
        }
        //  Reinitialize non-nullable attribute values. 
        public override void ReinitValues()
        {
            base.ReinitValues();
            // Both holders are reset after the base values, matching the order used in the
            // constructor.
            v_Application.Reinit();
            v_UserEntryPoint.Reinit();
        }
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }
        #endregion Initialization / State management
        /// <summary>
        /// No compositions of its own (CompositionPropertyNames is empty), so this override and
        /// DeleteCompositions only defer to the base.
        /// </summary>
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
            // Only Application is refreshed; UserEntryPoint is left as loaded.
            Application?.Refresh();
        }
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // A key missing from the row leaves the current reference as it is, rather than
            // clearing it.
            if (value.ContainsKey("Application"))
            {
                // Assigned quietly through the holder, bypassing the property setter and its
                // equality check.
                v_Application.AssignValueQuietly(value["Application"], "Application");
            }
            if (value.ContainsKey("UserEntryPoint"))
            {
                v_UserEntryPoint.AssignValueQuietly(value["UserEntryPoint"], "UserEntryPoint");
            }
        }
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            // The names here must match the parameter names added in AddUpdateCommandParameters,
            // since each assignment is paired with a parameter of the same name.
            AddUpdateAssignment(assignments, "Application");
            AddUpdateAssignment(assignments, "UserEntryPoint");
        }
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // The parameter carries the referenced object's Id from the holder, not its Loid.
            AddDbParameter(parameters, "Application", v_Application.Id);
            AddDbParameter(parameters, "UserEntryPoint", v_UserEntryPoint.Id);
        }
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Child elements are handled in document order; names other than the three cases
                // below are ignored here, after the base has had the node.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var value = childNode.InnerText;
                    var valueLoid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            // The new Loid is written to the database at once, before any later
                            // child element is read; an empty element sets it to null.
                            Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                            UpdateObjectInDatabase();
                            break;
                        case "Application":
                            // The reference is resolved from the Loid attribute, and the inner
                            // text is used only as a fallback name. An element with text but no
                            // Loid attribute therefore clears the reference.
                            if (string.IsNullOrEmpty(valueLoid))
                            {
                                Application = null;
                            }
                            else
                            {
                            // Looks up by Loid first and, when that finds nothing, by a Name
                            // column equal to the inner text. A malformed Loid attribute makes
                            // Guid.Parse throw, leaving the loop while quiet mode is still stopped
                            // in finally.
                            Application = Abstract.Object.ObjectByValue<Application>("Loid", Guid.Parse(valueLoid)) ?? Abstract.Object.ObjectByValue<Application>("Name", value);
                            }
                            break;
                        case "UserEntryPoint":
                            if (string.IsNullOrEmpty(valueLoid))
                            {
                                UserEntryPoint = null;
                            }
                            else
                            {
                            UserEntryPoint = Abstract.Object.ObjectByValue<UserEntryPoint>("Loid", Guid.Parse(valueLoid)) ?? Abstract.Object.ObjectByValue<UserEntryPoint>("Name", value);
                            }
                            break;
                    }
                }
                // Runs once after all child elements are applied, still in quiet mode.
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
            // Writes both references after the base elements; UpdateFromXml reads them back by the
            // same element names.
            writer.WriteElement("Application", Application);
            writer.WriteElement("UserEntryPoint", UserEntryPoint);
        }
        /// <summary>
        /// Always fills the five base fields and adds a reference only when the form view wants its
        /// attribute. For example, if the view exists and NeedsDataFor is true only for the
        /// attribute matched for Application, the result has Application set to its Loid and
        /// UserEntryPoint left unset.
        /// </summary>
        public DataObjects.ApplicationUserEntryPoint ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // View and entity metadata come from the model database, even though IsModelData is
            // false for this type.
            var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.ApplicationUserEntryPoint
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            // An unknown view, a missing entity or an empty attribute list each yield just the
            // base fields.
            if (formView == null) return result;
            var attributes = EntityBase.ObjectByLoid(new Guid("3a59afa6-ce6b-4835-b2fa-5a341e1e63bd"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return result;
            // FirstOrDefault may give NeedsDataFor a null when no attribute has that Loid.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("fae99990-3b2b-4b00-978d-54a1f89aef44")))) result.Application = Application?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("89ca9ab9-4e98-4d71-ab73-eb7c7f770af3")))) result.UserEntryPoint = UserEntryPoint?.Loid;
            return result;
        }
        /// <summary>
        /// Same steps as the form-view version, with a table view deciding which references to
        /// include.
        /// </summary>
        public DataObjects.ApplicationUserEntryPoint ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.ApplicationUserEntryPoint
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            if (tableView == null) return result;
            var attributes = EntityBase.ObjectByLoid(new Guid("3a59afa6-ce6b-4835-b2fa-5a341e1e63bd"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return result;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("fae99990-3b2b-4b00-978d-54a1f89aef44")))) result.Application = Application?.Loid;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("89ca9ab9-4e98-4d71-ab73-eb7c7f770af3")))) result.UserEntryPoint = UserEntryPoint?.Loid;
            return result;
        }
        /// <summary>
        /// Unlike ToDataObject, leaves both references out.
        /// </summary>
        public DataObjects.ApplicationUserEntryPoint ToLightWeightDataObject()
        {
            return new DataObjects.ApplicationUserEntryPoint
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
        }
        /// <summary>
        /// Carries both references as Loids, so a missing reference becomes a null Guid.
        /// </summary>
        public DataObjects.ApplicationUserEntryPoint ToDataObject()
        {
            return new DataObjects.ApplicationUserEntryPoint
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Application = Application?.Loid,
                UserEntryPoint = UserEntryPoint?.Loid,
            };
        }
        /// <summary>
        /// Id and SortKey are never taken from the data object.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.ApplicationUserEntryPoint from)
        {
            StartBatchMode();
            try
            {
                // A null in the data object keeps the current Loid and timestamps, so a partial
                // data object does not erase them.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                // The references are replaced unconditionally with whatever ObjectByLoid returns
                // for the given Loid, with no fallback to the current value.
                Application = Abstract.Object.ObjectByLoid<Application>(from.Application);
                UserEntryPoint = Abstract.Object.ObjectByLoid<UserEntryPoint>(from.UserEntryPoint);
            }
            finally
            {
                StopBatchMode();
            }
        }
        /// <summary>
        /// Returns null for null or empty input and for any parse or read failure, after logging
        /// the method name together with the whole JSON text. Id is never read.
        /// </summary>
        public static DataObjects.ApplicationUserEntryPoint? Deserialize(string json)
        {
            // de-serialize using System.Text.Json, manual version
            if (string.IsNullOrEmpty(json)) return null;
            try
            {
                using var document = JsonDocument.Parse(json);
                var root = document.RootElement;
                return new DataObjects.ApplicationUserEntryPoint
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Application = root.GetGuidValue("ApplicationLoid"),
                    UserEntryPoint = root.GetGuidValue("UserEntryPointLoid"),
                };
            }
            catch (Exception exception)
            {
                Log.Error(exception, MethodBase.GetCurrentMethod()?.Fullname()+", json: "+json);
                return null;
            }
        }

        public override string EntityName
            => "application-user entry point";

        public override string EntityTechnicalName
            => "ApplicationUserEntryPoint";

        public override bool IsModelData
            => false;

        public static readonly string TableName = "ApplicationUserEntryPoint";

        /// <summary>
        /// Lists the same seven columns, in the same order, as AllColumnNames.
        /// </summary>
        public static readonly string[] ColumnNames = new[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Application",
            "UserEntryPoint",
        };

        public static readonly string[] AllColumnNames = new[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Application",
            "UserEntryPoint",
        };

        /// <summary>
        /// Prefixes and brackets each column, for example prefix "x" gives "x.[Id]", and joins the
        /// results with ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
            => ColumnNames
                .Select(name => prefix + ".[" + name + "]")
                .ToCommaSeparatedString();

        public static readonly string[] CompositionPropertyNames = new string[0];

        // Support for generic programming
        public static ApplicationUserEntryPoint NewObject()
                => Abstract.Object.NewObject<ApplicationUserEntryPoint>();

        /// <summary>
        /// Maps "{object} {technical id}" to Id. With no attribute name it covers all objects;
        /// otherwise it covers those whose column equals the target's Id. A target that is null or
        /// not an Abstract.Object gives a null id. Objects without an Id are skipped, and
        /// ToDictionary throws if two keys coincide.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object? inverseAttributeTarget = null)
        {
            var targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) 
                ? AllObjects()
                : ObjectsByValue(inverseAttributeName, targetId))
                    .Where(x=> x.Id != null)
                    .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default);
        }

        public static IList<ApplicationUserEntryPoint> AllObjects(DatabaseSettings? settings = null)
            => Abstract.Object.AllObjects<ApplicationUserEntryPoint>(settings);

        /// <summary>
        /// Returns at most 10 rows, ordered by UpdatedOn and then Id. The joins and conditions are
        /// spliced into the SQL text verbatim, and since the where clause starts with 1=1,
        /// additionalConditions must begin with a connective such as "and".
        /// </summary>
        public static IList<ApplicationUserEntryPoint> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
            => Abstract.Object.ObjectsUsingSql<ApplicationUserEntryPoint>(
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
    x.Id asc");

        public static ApplicationUserEntryPoint? ObjectById(int? id, DatabaseSettings? settings = null)
                => Abstract.Object.ObjectById<ApplicationUserEntryPoint>(id, settings);

        public static ApplicationUserEntryPoint? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
                => Abstract.Object.ObjectByLoid<ApplicationUserEntryPoint>(loid, settings);

        public static IList<ApplicationUserEntryPoint> ObjectsByValue(string columnName, bool? value)
                => Abstract.Object.ObjectsByValue<ApplicationUserEntryPoint>(columnName, value);
        public static IList<ApplicationUserEntryPoint> ObjectsByValue(string columnName, Guid? value)
                => Abstract.Object.ObjectsByValue<ApplicationUserEntryPoint>(columnName, value);
        public static IList<ApplicationUserEntryPoint> ObjectsByValue(string columnName, DateTime? value)
                => Abstract.Object.ObjectsByValue<ApplicationUserEntryPoint>(columnName, value);
        public static IList<ApplicationUserEntryPoint> ObjectsByValue(string columnName, int? value)
                => Abstract.Object.ObjectsByValue<ApplicationUserEntryPoint>(columnName, value);
        public static IList<ApplicationUserEntryPoint> ObjectsByValue(string columnName, decimal? value)
                => Abstract.Object.ObjectsByValue<ApplicationUserEntryPoint>(columnName, value);
        public static IList<ApplicationUserEntryPoint> ObjectsByValue(string columnName, string? value)
                => Abstract.Object.ObjectsByValue<ApplicationUserEntryPoint>(columnName, value);

        public static IList<ApplicationUserEntryPoint> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
                => Abstract.Object.ObjectsUsingSql<ApplicationUserEntryPoint>(sql, settings);

        /// <summary>
        /// A value that is not a string becomes null in the LIKE condition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object? value)
            => Abstract.Object.BuildSelectStatement(typeof(ApplicationUserEntryPoint), new LikeCondition(columnName, value as string));
        public static string BuildSelectStatement(string columnName, object? value)
                => Abstract.Object.BuildSelectStatement(typeof(ApplicationUserEntryPoint), new EqualCondition(new EqualColumn(columnName), value));
        public static string BuildSelectStatement(SqlCondition? condition)
            => Abstract.Object.BuildSelectStatement(typeof(ApplicationUserEntryPoint), condition);
        public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns)
            => Abstract.Object.BuildSelectStatement(typeof(ApplicationUserEntryPoint), condition, orderByColumns);
        /// <summary>
        /// A single order column is wrapped into a one-element array, and null stays null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns, string? name)
            => Abstract.Object.BuildSelectStatement(typeof(ApplicationUserEntryPoint), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
        public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns)
            => Abstract.Object.BuildSelectStatement(typeof(ApplicationUserEntryPoint), condition, orderByColumns);
        public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql)
            => Abstract.Object.BuildSelectStatement(typeof(ApplicationUserEntryPoint), condition, orderByColumns, tableNameInSql);

        public static ApplicationUserEntryPoint OwnObject()
            => Abstract.Object.OwnObject<ApplicationUserEntryPoint>();
        public static readonly string IdentifyingAttributeName = "";

    }
}
