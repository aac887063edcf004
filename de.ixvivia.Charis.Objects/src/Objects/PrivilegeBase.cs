/*
 * Maps privilege records between the database, XML, JSON and lightweight data objects, adding one
 * string field, Name, to what the base object already handles. Each override calls its base
 * version first and then adds the Name step, so the base class drives loading, saving and change
 * tracking while this class adds one column. Name is held in a StringValue wrapper, and the Name
 * property reads and writes through it, so amendment tracking, reinitialising and quiet assignment
 * all go through that wrapper. The static members call the base's generic query and statement
 * helpers with the type fixed to Privilege, and publish the table and column names that the SQL
 * builders use.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Abstract with a protected constructor, so only derived types create instances; the static
    /// members below all return or query the Privilege type.
    /// </summary>
    public abstract class PrivilegeBase : Abstract.Object
    {
        /// <summary>
        /// Same value as the static TableName that AllObjects puts into its SQL; keep the two in
        /// step if the table is renamed.
        /// </summary>
        public override string DbTableName => "Privilege";

        /// <summary>
        /// Falls back to the base text only when Name is null; an empty Name returns an empty
        /// string, not the base text.
        /// </summary>
        public override string ToString()
        {
            if (Name != null)
            {
                return Name.ToString();
            }
            return base.ToString();
        }

        public int GetCompositionObjectsCount()
        {
            var result = 1;
            return result;
        }

        /// <summary>
        /// Progress is reported before any copying, using the source's text (its Name when set).
        /// The base copies the common fields, and then Name is assigned in quiet mode. A null
        /// source sets Name to null. The finally block ends quiet mode even if the assignment
        /// throws.
        /// </summary>
        public virtual void DeepCopyFrom(Privilege? source, ProgressObserver? progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Name = source?.Name;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad so that the logged duration includes
            // the base loading work.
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
            }
            finally
            {
                // Quiet mode ends and the duration is logged inside finally, so both still happen
                // when loading throws.
                StopQuietMode();
                var method = System.Reflection.MethodBase.GetCurrentMethod();
                if (method != null)
                {
                    Log.LogDuration(method, start, ToString());
                }
            }
        }

        /// <summary>
        /// v_Name is created here because the Name property dereferences it; any access before this
        /// point would fail.
        /// </summary>
        protected PrivilegeBase() : base()
        {
            v_Name = new StringValue(this, nameof(Name), false);
        }

        /// <summary>
        /// Writes go through v_Name, so assigning Name marks the wrapper as amended, which
        /// IsAmended then reports.
        /// </summary>
        public string? Name
        {
            get => v_Name._Value;
            set => v_Name._Value = value;
        }

        public StringValue v_Name { get; }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// True when the base fields or the Name wrapper have changes; Name is the only field this
        /// class adds to the check.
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
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Name.Reinit();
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
        /// Name is updated only when the dictionary holds a Name key, so a partial row leaves the
        /// current Name as it is instead of clearing it. AssignValueQuietly is used here, not the
        /// Name setter.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Name"))
            {
                v_Name.AssignValueQuietly(value["Name"], "Name");
            }
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Pairs with the Name parameter added in AddUpdateCommandParameters; a new column
            // needs both an assignment here and a matching parameter there.
            AddUpdateAssignment(assignments, "Name");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Name", Name);
        }

        /// <summary>
        /// Reads child elements by name and ignores unknown names, so a missing Name element leaves
        /// Name unchanged. The whole update runs in quiet mode, and ExecuteSubsequentTasks runs
        /// once after every child has been applied.
        /// </summary>
        public override void UpdateFromXml(XmlNode? node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    var childValue = child.InnerText;
                    _ = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            // Empty Loid text gives a null Loid; any other text must be a valid
                            // Guid, or the Guid constructor throws FormatException. The object is
                            // written to the database straight after the Loid is set, before later
                            // children are read.
                            Loid = !string.IsNullOrEmpty(childValue) ? new Guid(childValue) : null;
                            UpdateObjectInDatabase();
                            break;
                        case "Name":
                            Name = childValue;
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

        public override void WriteXml(System.Xml.XmlWriter? writer)
        {
            base.WriteXml(writer);
            // Writes the Name element after the base elements; UpdateFromXml reads the same
            // element name back.
            writer.WriteElement("Name", Name);
        }

        /// <summary>
        /// Id, Loid, the timestamps and SortKey are always copied. Name is added only when the form
        /// view needs data for one attribute, found by fixed Loid among the attributes of an entity
        /// that is also looked up by a fixed Loid. If the form view, the entity or its attributes
        /// are missing, the object is returned without Name.
        /// </summary>
        public DataObjects.Privilege ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var lightWeightObject = new DataObjects.Privilege
                {
                    Id = Id,
                    Loid = Loid,
                    CreatedOn = CreatedOn,
                    UpdatedOn = UpdatedOn,
                    SortKey = SortKey,
                };
            if (formView == null)
            {
                return lightWeightObject;
            }
            // The null-conditional returns null when the entity is not found, and the Any check
            // below then treats that the same as an empty attribute list.
            var attributes = Entity.ObjectByLoid(new Guid("27511158-e530-4076-82ce-df044c3c919a"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes?.Any() != true)
            {
                return lightWeightObject;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("510db980-db1f-4542-aaf8-006953f55ee4"))))
            {
                lightWeightObject.Name = Name;
            }
            return lightWeightObject;
        }

        /// <summary>
        /// Works the same way as the form-view variant, but asks the table view whether the Name
        /// attribute is needed.
        /// </summary>
        public DataObjects.Privilege ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var lightWeightObject = new DataObjects.Privilege
                {
                    Id = Id,
                    Loid = Loid,
                    CreatedOn = CreatedOn,
                    UpdatedOn = UpdatedOn,
                    SortKey = SortKey,
                };
            if (tableView == null)
            {
                return lightWeightObject;
            }
            var attributes = Entity.ObjectByLoid(new Guid("27511158-e530-4076-82ce-df044c3c919a"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes?.Any() != true)
            {
                return lightWeightObject;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("510db980-db1f-4542-aaf8-006953f55ee4"))))
            {
                lightWeightObject.Name = Name;
            }
            return lightWeightObject;
        }

        /// <summary>
        /// Unlike the view-specific variants, Name is always copied, with no view or attribute
        /// lookup.
        /// </summary>
        public DataObjects.Privilege ToLightWeightDataObject()
        {
            var dataObject = new DataObjects.Privilege
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name,
            };
            return dataObject;
        }

        public DataObjects.Privilege ToDataObject()
        {
            var dataObject = new DataObjects.Privilege
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name,
            };
            return dataObject;
        }

        /// <summary>
        /// Batch mode wraps the assignments. A null Loid, CreatedOn or UpdatedOn in the source
        /// keeps the current value, but Name is assigned directly, so a null source Name clears it.
        /// Id and SortKey are not copied. Example: from.Loid null and from.Name null keep the Loid
        /// and set Name to null.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Privilege from)
        {
            StartBatchMode();
            try
            {
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                Name = from.Name;
            }
            finally
            {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Returns null for null or empty input. Any exception while parsing or reading a value is
        /// logged together with the full JSON text, and the method returns null instead of
        /// throwing. Id is not read from the JSON. The JsonDocument is disposed after the object is
        /// built.
        /// </summary>
        public static DataObjects.Privilege? Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                using var document = System.Text.Json.JsonDocument.Parse(json);
                var root = document.RootElement;
                return new DataObjects.Privilege
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Name = root.GetStringValue("Name"),
                };
            }
            catch (Exception exception)
            {
                Log.Error(exception, $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
            }
        }

        /// <summary>
        /// Nothing is stored; every access calls ObjectByLoid in the model database with a fixed
        /// Loid, and the result is null when no such record exists.
        /// </summary>
        public static de.ixvivia.Charis.Objects.Objects.Privilege? Administrator
        {
            get
            {
                return de.ixvivia.Charis.Objects.Objects.Privilege.ObjectByLoid(new Guid("e99c2f53-7f5d-4187-babd-0c77cbe54d9e"), DatabaseSettings.ModelDatabase);
            }
        }

        public override string EntityName => "privilege";

        public override string EntityTechnicalName => "Privilege";

        public override bool IsModelData => true;

        public static readonly string TableName = "Privilege";
        /// <summary>
        /// Column order is Id, Loid, CreatedOn, UpdatedOn, SortKey, Name; GetColumnNamesAsString
        /// builds the select list from this array.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name" };
        public static readonly string[] CompositionPropertyNames = new string[] { };
        public static readonly string IdentifyingAttributeName = "Name";

        /// <summary>
        /// Prefixes and brackets each column, then joins the results with ToCommaSeparatedString.
        /// For example, prefix "x" turns Id into "x.[Id]" and Name into "x.[Name]".
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static Privilege NewObject()
        {
            return NewObject<Privilege>();
        }

        /// <summary>
        /// Without an attribute name, every Privilege is used. With one, only objects whose column
        /// equals the target's Id are used; a target that is not an Abstract.Object gives a null
        /// Id. Objects with no Id are skipped. Each key is the object's text plus its technical Id
        /// string, and ToDictionary throws if two keys are the same.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
        {
            var targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            var dictionary = (string.IsNullOrEmpty(inverseAttributeName) ? Privilege.AllObjects() : Privilege.ObjectsByValue(inverseAttributeName, targetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id ?? 0);
            return dictionary;
        }

        public static IList<Privilege> AllObjects(DatabaseSettings? settings = null)
        {
            return AllObjects<Privilege>(settings);
        }

        /// <summary>
        /// Returns at most 10 rows, oldest UpdatedOn first, with Id as the tie-breaker, after the
        /// known-up-to condition. The joins and conditions are inserted as raw SQL text; "1=1" lets
        /// each added condition start with "and".
        /// </summary>
        public static IList<Privilege> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            var result = ObjectsUsingSql<Privilege>(
$"select top 10\r\n    {Privilege.GetColumnNamesAsString("x")} \r\nfrom \r\n    {Privilege.TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");
            return result;
        }

        public static Privilege? ObjectById(int? id, DatabaseSettings? settings = null)
        {
            return ObjectById<Privilege>(id, settings);
        }

        public static Privilege? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
        {
            return ObjectByLoid<Privilege>(loid, settings);
        }

        public static Privilege? OwnObject()
        {
            return OwnObject<Privilege>();
        }

        public static IList<Privilege> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, string? value)
        {
            return ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
        {
            return ObjectsUsingSql<Privilege>(sql, settings);
        }


        public static string BuildSelectStatementUsingLike(string columnName, object? value)
        {
            // The value is cast with "as", so any value that is not a string reaches LikeCondition
            // as null.
            var condition = new LikeCondition(columnName, value as string);
            return BuildSelectStatement(typeof(Privilege), condition);
        }

        public static string BuildSelectStatement(string columnName, object? value)
        {
            // Builds an equality condition on a single column; the value is passed on as given.
            var condition = new EqualCondition(new EqualColumn(columnName), value);
            return BuildSelectStatement(typeof(Privilege), condition);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Privilege), condition, (OrderByColumn?)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
        {
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name)
        {
            // Wraps a single order column in a one-element list; a null order column stays null,
            // so no list is created.
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns == null ? null : [orderByColumns], name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
        {
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql)
        {
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, tableNameInSql);
        }

    }
}
