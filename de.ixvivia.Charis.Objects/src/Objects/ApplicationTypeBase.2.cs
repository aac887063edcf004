/*
 * Gives an application-type record its stored attributes, persistence hooks, XML and data-object
 * mapping, and static lookups. The constructor creates a value holder for each of Name,
 * TechnicalName and TemplateProjectGuid, and every hook reads or writes through these holders
 * after first calling the base-class version. Reads from the database arrive through
 * UpdateObjectFromPersistentValues, while updates are built by AddUpdateAssignments and
 * AddUpdateCommandParameters, which must list the same column names. The static members query the
 * "ApplicationType" table by delegating to generic helpers typed to ApplicationType.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using System.Linq;
using de.ixvivia.Charis.Objects.Objects;
using System.Reflection;
using System.Xml;
using System.Data.Common;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class ApplicationTypeBase : Object
    {
        #region Definition
        /// <summary>
        /// The table name comes from the static TableName field, so every instance maps to
        /// "ApplicationType".
        /// </summary>
        public override string DbTableName { get => TableName; }
        public override string ToString()
        {
            // If Name is null, the base representation is used. This string also forms the first
            // part of the KeyIdMap keys.
            return Name == null ? base.ToString() : Name.ToString();
        }

        #region GetCompositionObjectsCount

        /// <summary>
        /// Returns the fixed count 1 without looking at any stored data.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int result = 1;

            return result;
        }

        #endregion

        #region DeepCopyFrom
        public virtual void DeepCopyFrom(ApplicationType source, ProgressObserver progressObserver = null)
        {
            // The observer is advanced before any copying, with the source's text as the message.
            // A null source gives a null message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // The three attribute assignments run inside quiet mode. The finally block ends quiet
            // mode even if an assignment throws.
            StartQuietMode();
            try
            {
                // With a null source, all three attributes are set to null rather than left
                // unchanged.
                Name = source?.Name;
                TechnicalName = source?.TechnicalName;
                TemplateProjectGuid = source?.TemplateProjectGuid;
            }
            finally
            {
                StopQuietMode();
            }
        }
        #endregion

        #region Deep Load
        public override void DeepLoad()
        {
            // The start time is taken before the base load, so the logged duration covers the
            // whole deep load.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
            }
            finally
            {
                StopQuietMode();
                // GetCurrentMethod returns this DeepLoad method, and that method labels the
                // duration entry in the log.
                MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
                if (mb != null) Log.LogDuration(mb, start, this.ToString());
            }
        }
        #endregion

        #region Persistent Props
        protected ApplicationTypeBase()
        {
            // Each holder gets this object as owner and a column name. These names must match the
            // keys and column names used by the persistence and update methods below.
            this.v_Name = new StringValue(this, "Name");
            this.v_TechnicalName = new StringValue(this, "TechnicalName");
            this.v_TemplateProjectGuid = new GuidValue(this, "TemplateProjectGuid");
        }

        public string Name
        {
            get => v_Name._Value;
            set
            {
                v_Name._Value = value;
            }
        }
        /// <summary>
        /// The attribute Name's value holder (string).
        /// </summary>
        public StringValue v_Name { get; }

        public string TechnicalName
        {
            get => v_TechnicalName._Value;
            set
            {
                v_TechnicalName._Value = value;
            }
        }
        /// <summary>
        /// The attribute TechnicalName's value holder (string).
        /// </summary>
        public StringValue v_TechnicalName { get; }

        public Guid? TemplateProjectGuid
        {
            get => v_TemplateProjectGuid._Value;
            set
            {
                v_TemplateProjectGuid._Value = value;
            }
        }
        /// <summary>
        /// The attribute TemplateProjectGuid's value holder (Guid?).
        /// </summary>
        public GuidValue v_TemplateProjectGuid { get; }
        #endregion

        #region Generic Methods

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // The checks stop at the first amended part: first the base object, then each
            // attribute holder in turn.
            if (base.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_TechnicalName.IsAmended()) return true;
            if (v_TemplateProjectGuid.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            // The base values are reinitialised first, then each of the three attribute holders.
            base.ReinitValues();
            v_Name.Reinit();
            v_TechnicalName.Reinit();
            v_TemplateProjectGuid.Reinit();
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
            // Only keys present in the dictionary are assigned, so a partial row leaves the other
            // attributes unchanged. The values are assigned quietly.
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("TechnicalName")) v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
            if (value.ContainsKey("TemplateProjectGuid")) v_TemplateProjectGuid.AssignValueQuietly(value["TemplateProjectGuid"], "TemplateProjectGuid");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The names added here must match the parameter names in AddUpdateCommandParameters,
            // or the update would reference missing parameters.
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "TechnicalName");
            AddUpdateAssignment(assignments, "TemplateProjectGuid");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Parameter values are the current property values, so a null Name or
            // TemplateProjectGuid is passed as a null value.
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "TechnicalName", TechnicalName);
            AddDbParameter(parameters, "TemplateProjectGuid", TemplateProjectGuid);
        }

        #endregion

        #region Xml

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // The assignments from child elements run in quiet mode. The finally block ends it
            // even when parsing throws.
            StartQuietMode();
            try
            {

                // Child elements whose names match no case are skipped.
                foreach (XmlNode element in node.ChildNodes)
                {
                    // An empty element yields an empty string. For string attributes this empty
                    // string is stored as is; for Guid attributes it becomes null.
                    string raw = element.InnerText;
                    string rawLoid = element.Attributes?["Loid"]?.Value;
                    switch (element.Name)
                    {

                        case "Loid":     // Guid?
                            // A malformed Guid makes Guid.Parse throw a FormatException, which
                            // ends the loop. Once the Loid is set, the object is written to the
                            // database immediately, in the middle of the loop, before the later
                            // elements are applied.
                            Loid = string.IsNullOrEmpty(raw) ? null : Guid.Parse(raw);
                            UpdateObjectInDatabase(); break;
                        case "Name":     // string
                            Name = raw; break;
                        case "TechnicalName":     // string
                            TechnicalName = raw; break;
                        case "TemplateProjectGuid":     // Guid?
                            TemplateProjectGuid = string.IsNullOrEmpty(raw) ? null : Guid.Parse(raw); break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // The elements are written under the same names that UpdateFromXml matches, so the
            // output can be read back by that method.
            writer.WriteElement("Name", Name);
            writer.WriteElement("TechnicalName", TechnicalName);
            writer.WriteElement("TemplateProjectGuid", TemplateProjectGuid);
        }
        #endregion

        #region Data Objects

        public DataObjects.ApplicationType ToLightWeightDataObject()
        {
            // Copies the five base fields and the three attributes into a new data object.
            return new()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Name = this.Name,
                TechnicalName = this.TechnicalName,
                TemplateProjectGuid = this.TemplateProjectGuid,
            };
        }

        public DataObjects.ApplicationType ToDataObject()
        {
            // Produces the same set of fields as ToLightWeightDataObject.
            return new()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Name = this.Name,
                TechnicalName = this.TechnicalName,
                TemplateProjectGuid = this.TemplateProjectGuid,
            };
        }


        public void UpdateFromDataObject(DataObjects.ApplicationType from)
        {
            // Id and SortKey are not copied, so the object keeps its own values. A null argument
            // throws a NullReferenceException on this first access.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Name = from.Name;
            TechnicalName = from.TechnicalName;
            TemplateProjectGuid = from.TemplateProjectGuid;
        }

        #endregion

        #region Well-Known Values

        /// <summary>
        /// Each get runs a fresh ObjectByLoid lookup against the model database. The result is null
        /// if no row has that Loid.
        /// </summary>
        public static ApplicationType WindowsForms { get => ObjectByLoid(Guid.Parse("01c845cd-a406-47c5-bf75-76fbf4f11c98"), DatabaseSettings.ModelDatabase); }
        public static ApplicationType BlazorWebApp { get => ObjectByLoid(Guid.Parse("e7e65671-1ac3-4e38-909d-7102759d72bc"), DatabaseSettings.ModelDatabase); }

        #endregion
        #endregion Definition

        #region Static Members
        public static readonly string TableName = "ApplicationType";
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "TemplateProjectGuid" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "TemplateProjectGuid" };
        public static readonly string[] CompositionPropertyNames = new string[0];
        /// <summary>
        /// Name is the attribute used to identify an object of this type.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";
        public override string EntityName { get => ("application type"); }

        public static string GetColumnNamesAsString(string prefix)
        {
            // Each column is qualified with the prefix and bracketed. For example, the prefix "x"
            // gives "x.[Id]", "x.[Loid]" and so on, joined by commas.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        #region Instantiation
        public static ApplicationType NewObject()
        {
            return NewObject<ApplicationType>();
        }
        #endregion

        #region Stored Objects Access

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object gives a null id, so the filter then compares the
            // column with null.
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // An empty or null attribute name means all objects are used. Objects without an Id
            // are dropped. Each key is the display string plus the technical Id string, and
            // ToDictionary throws if two objects produce the same key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
                    .Where(x => x.Id.HasValue)
                    .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (x.Id ?? 0));
        }

        public static IList<ApplicationType> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<ApplicationType>(settings);
        }

        public static IList<ApplicationType> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, ordered by UpdatedOn and then Id, after the known-up-to
            // condition. Because additionalConditions follows "1=1" directly, it must begin with
            // its own connective such as "and".
            string sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, prefix: "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
            return ObjectsUsingSql<ApplicationType>(sql);
        }

        public static ApplicationType ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<ApplicationType>(id, settings);
        }
        public static ApplicationType ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<ApplicationType>(loid, settings);
        }
        public static ApplicationType OwnObject()
        {
            return OwnObject<ApplicationType>();
        }

        public static IList<ApplicationType> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<ApplicationType>(columnName, value);
        }
        public static IList<ApplicationType> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<ApplicationType>(columnName, value);
        }
        public static IList<ApplicationType> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<ApplicationType>(columnName, value);
        }
        public static IList<ApplicationType> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<ApplicationType>(columnName, value);
        }
        public static IList<ApplicationType> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<ApplicationType>(columnName, value);
        }
        public static IList<ApplicationType> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<ApplicationType>(columnName, value);
        }

        public static IList<ApplicationType> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<ApplicationType>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with "as string", so a value that is not a string becomes a null
            // pattern.
            return BuildSelectStatement(typeof(ApplicationType), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(ApplicationType), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(ApplicationType), condition);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(ApplicationType), condition, orderByColumns);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // The single order column is wrapped in a one-element array. A null order column is
            // passed on as null, not as an empty array.
            return BuildSelectStatement(typeof(ApplicationType), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(ApplicationType), condition, orderByColumns);
        }


        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // tableNameInSql is passed through unchanged as the last argument of the generic
            // builder.
            return BuildSelectStatement(typeof(ApplicationType), condition, orderByColumns, tableNameInSql);
        }


        #endregion
        #endregion
    }
}
