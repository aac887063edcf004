/*
 * Defines the persistent Service entity on top of Abstract.Object, adding four columns (Name,
 * TechnicalName, WaitTimeInSeconds and InitialWaitTimeInSeconds) to the base columns. Each
 * column's current value lives in a value object created in the constructor, and the public
 * properties only read and write through it. The ORM, XML, copy and conversion overrides first
 * call the base implementation and then handle these four columns by name, so the name strings
 * must match the database columns. Static helpers fix the generic query methods of the base class
 * to the Service type and build select statements against the Service table.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Humanizer;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using Serilog;
using de.ixvivia.Charis.Objects.Repositories;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.XmlSerializer;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Interfaces;
using System.Xml;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class ServiceBase : Abstract.Object
    {
        /// <summary>
        /// Matches the static TableName further down; EntityName uses the lowercase form instead.
        /// </summary>
        public override string DbTableName => "Service";

        /// <summary>
        /// Falls back to the base text when Name is null; otherwise the name itself is the display
        /// text, which KeyIdMap also uses to build its keys.
        /// </summary>
        public override string ToString()
        {
            return Name == null ? base.ToString() : Name.ToString();

        }

        public int GetCompositionObjectsCount()
        {
            var result = 1;
            return result;
        }

        /// <summary>
        /// Copies the four Service columns after the base copy has run; with a null source, ?. sets
        /// all four to null and the progress message is null.
        /// </summary>
        public virtual void DeepCopyFrom(Service source, ProgressObserver progressObserver = null)
        {
            // The observer is told about the source before any copying starts, so its count also
            // covers a copy that later fails.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // The assignments are wrapped in try/finally so quiet mode is always stopped, even
            // when a setter throws.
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

        /// <summary>
        ///     loads all partial objects recursivly so that all values are set.
        /// </summary>
        public override void DeepLoad()
        {
            // Timing starts before base.DeepLoad, so the logged duration also covers loading the
            // inherited values.
            DateTime start = DateTime.Now;

            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each read goes through a property getter and its value object; the locals are
                // discarded because only the access matters. A new column needs a read here too.
                var x = Id;
                var x1 = Loid;
                var x2 = CreatedOn;
                var x3 = UpdatedOn;
                var x4 = SortKey;
                var x5 = Name;
                var x6 = TechnicalName;
                var x7 = WaitTimeInSeconds;
                var x8 = InitialWaitTimeInSeconds;
            }
            finally
            {
                StopQuietMode();
                // Logging runs in the finally block, so the duration is recorded even when a read
                // throws.
                var m = System.Reflection.MethodBase.GetCurrentMethod();
                if (m != null) m.LogDuration(start, this.ToString());
            }
        }

        /// <summary>
        /// The second argument is the column name each value object is bound to. It must match the
        /// keys used in UpdateObjectFromPersistentValues, the update assignments and ColumnNames.
        /// </summary>
        protected ServiceBase()
        {
          v_Name = new Values.StringValue(this,"Name");
          v_TechnicalName = new Values.StringValue(this,"TechnicalName");
          v_WaitTimeInSeconds = new Values.IntegerValue(this,"WaitTimeInSeconds");
          v_InitialWaitTimeInSeconds = new Values.IntegerValue(this,"InitialWaitTimeInSeconds");
        }

        
        /// <summary>
        /// The property holds no field of its own; the value object v_Name is the only storage, and
        /// the other three columns follow the same pattern.
        /// </summary>
        public string Name
        {
           get => v_Name._Value;
           set
           {
                v_Name._Value = value;
           }
        }
        public Values.StringValue v_Name { get; }
        public string TechnicalName
        {
           get => v_TechnicalName._Value;
           set
           {
                v_TechnicalName._Value = value;
           }
        }
        public Values.StringValue v_TechnicalName { get; }
        public int? WaitTimeInSeconds
        {
           get => v_WaitTimeInSeconds._Value;
           set
           {
                v_WaitTimeInSeconds._Value = value;
           }
        }
        public Values.IntegerValue v_WaitTimeInSeconds { get; }
        public int? InitialWaitTimeInSeconds
        {
           get => v_InitialWaitTimeInSeconds._Value;
           set
           {
                v_InitialWaitTimeInSeconds._Value = value;
           }
        }
        public Values.IntegerValue v_InitialWaitTimeInSeconds { get; }

        #region IsAmended, OnAmended, Reinit and ResetTransientValues

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns true as soon as the base or any one value object reports a change. The remaining
        /// ones are not checked after that.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_TechnicalName.IsAmended()) return true;
            if (v_WaitTimeInSeconds.IsAmended()) return true;
            if (v_InitialWaitTimeInSeconds.IsAmended()) return true;

            return false;
        }

        /// <summary>
        /// Resets the base values first and then each of the four value objects; a new column must
        /// be added here or it keeps its old state.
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

        #endregion IsAmended, OnAmended, Reinit and ResetTransientValues

        #region ORM-Methods

        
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
        /// Only keys present in the dictionary are assigned, so a partial row leaves the other
        /// columns unchanged. For example, {"Name": "A"} changes Name alone. A null dictionary
        /// throws on ContainsKey.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("TechnicalName")) v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
            if (value.ContainsKey("WaitTimeInSeconds")) v_WaitTimeInSeconds.AssignValueQuietly(value["WaitTimeInSeconds"], "WaitTimeInSeconds");
            if (value.ContainsKey("InitialWaitTimeInSeconds")) v_InitialWaitTimeInSeconds.AssignValueQuietly(value["InitialWaitTimeInSeconds"], "InitialWaitTimeInSeconds");
        }

        /// <summary>
        /// The column names listed here and the parameters added in AddUpdateCommandParameters must
        /// stay in step, one parameter for each assignment.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "TechnicalName");
            AddUpdateAssignment(assignments, "WaitTimeInSeconds");
            AddUpdateAssignment(assignments, "InitialWaitTimeInSeconds");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Values are taken through the properties, so the current values of the value objects
            // are what gets sent.
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "TechnicalName", TechnicalName);
            AddDbParameter(parameters, "WaitTimeInSeconds", WaitTimeInSeconds);
            AddDbParameter(parameters, "InitialWaitTimeInSeconds", InitialWaitTimeInSeconds);
        }

        #endregion ORM-Methods

        #region XML

        /// <summary>
        /// Child elements are applied in document order, and elements with any other name are
        /// ignored.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        { 
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var val = childNode.InnerText;
                    // Read for every child element, including ones that have no attributes,
                    // through the null-conditional access.
                    var loid = childNode.Attributes?["Loid"]?.Value; // is only used for reference value nodes

                    switch(childNode.Name)
                    {

                        // An empty Loid element sets Loid to null; text that is not a Guid throws
                        // a FormatException from the Guid constructor.
                        case "Loid":
                            Loid = !string.IsNullOrEmpty(val) ? new Guid(val) : (Guid?)null;
                            // Runs at the moment the Loid element is met, so only the columns from
                            // elements placed before it in the XML have been assigned by then.
                            UpdateObjectInDatabase();
                            break;
                        case "Name":
                            Name = val;
                            break;
                        case "TechnicalName":
                            TechnicalName = val;
                            break;
                        case "WaitTimeInSeconds":
                            // Empty text gives null. Otherwise the text is parsed with the
                            // invariant culture, so "30" yields 30 and "3,0" throws. After any
                            // exception the finally block still stops quiet mode.
                            WaitTimeInSeconds = string.IsNullOrEmpty(val) ? null : int.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        case "InitialWaitTimeInSeconds":
                            InitialWaitTimeInSeconds = string.IsNullOrEmpty(val) ? null : int.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Basic Implementation.
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            // The element names written here are the ones UpdateFromXml reads back, so a file
            // written by this method can be loaded again.
            base.WriteXml(writer);
            writer.WriteElement("Name", Name);
            writer.WriteElement("TechnicalName", TechnicalName);
            writer.WriteElement("WaitTimeInSeconds", WaitTimeInSeconds);
            writer.WriteElement("InitialWaitTimeInSeconds", InitialWaitTimeInSeconds);

        }
        #endregion XML

        #region Conversion methods

       
        /// <summary>
        /// Both conversion methods copy the same nine columns listed in ColumnNames, the base
        /// columns included.
        /// </summary>
        public DataObjects.Service ToLightWeightDataObject()
        {
            var result = new DataObjects.Service
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Name = this.Name,
                TechnicalName = this.TechnicalName,
                WaitTimeInSeconds = this.WaitTimeInSeconds,
                InitialWaitTimeInSeconds = this.InitialWaitTimeInSeconds
        
            };
            return result;
        }

        public DataObjects.Service ToDataObject()
        {
            var result = new DataObjects.Service
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Name = this.Name,
                TechnicalName = this.TechnicalName,
                WaitTimeInSeconds = this.WaitTimeInSeconds,
                InitialWaitTimeInSeconds = this.InitialWaitTimeInSeconds
        
            };
            return result;
        }

        
        /// <summary>
        /// Copies Loid and the timestamps but not Id or SortKey, so the target keeps its own
        /// identity and ordering. A null argument throws a NullReferenceException.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Service from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Name = from.Name;
            TechnicalName = from.TechnicalName;
            WaitTimeInSeconds = from.WaitTimeInSeconds;
            InitialWaitTimeInSeconds = from.InitialWaitTimeInSeconds;
        }
        #endregion Conversion methods

        #region Entity Methods - Metadata

        public override string EntityName => "service";

        public static readonly string TableName = "Service";
        /// <summary>
        /// The two arrays have the same nine entries. GetColumnNamesAsString uses ColumnNames, so a
        /// new column must be added there for queries to select it.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "WaitTimeInSeconds", "InitialWaitTimeInSeconds" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "WaitTimeInSeconds", "InitialWaitTimeInSeconds" };
        /// <summary>
        /// Empty, since Service has no composition properties; the composition overrides above only
        /// call the base.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] { };
        public static readonly string IdentifyingAttributeName = "Name";


        #endregion Entity Methods - Metadata

        #region Static Methods to define column list

        /// <summary>
        /// Qualifies each column with the prefix and brackets, so prefix "x" gives a
        /// comma-separated list from x.[Id] through x.[InitialWaitTimeInSeconds].
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        #endregion Static Methods to define column list

        #region Static Helper Methods to get typed objects
        /// <summary>
        /// Creates a new Service.
        /// </summary>
        /// <returns></returns>
        public static Service NewObject()
        {
            // This and the following ObjectById, ObjectByLoid and OwnObject helpers only fix the
            // generic type argument to Service.
            return NewObject<Service>();
        }

        /// <summary>
        /// Maps a display key to each object's Id. Without an attribute name it takes all objects;
        /// otherwise it takes those whose column equals the target's Id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Abstract.Object, or is null, gives a null Id for the column
            // filter.
            var targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            var list = (string.IsNullOrEmpty(inverseAttributeName)
                           ? AllObjects()
                           : ObjectsByValue<Service>(inverseAttributeName, targetId)
                       )
                       .Where(x => x.Id.HasValue);

            // Keys join ToString with the technical Id text, for example "Mail 7" for Name "Mail"
            // and Id 7. Objects without an Id were dropped just above, and ToDictionary throws if
            // two keys turn out equal.
            return list.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Returns all objects of type service.
        /// </summary>
        /// <returns></returns>
        public static IList<Service> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Service>(settings);
        }

        /// <summary>
        /// Returns all objects of type service with the given additional joins and conditions.
        /// The values of additionalConditions will be inserted "as is": In this case, don't use string values which could be set by the user. .
        /// </summary>
        /// <returns></returns>
        public static IList<Service> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows, oldest UpdatedOn first and then lowest Id. The constant
            // condition "1=1" lets every additionalConditions fragment start with a connector such
            // as "and". Joins and conditions use the alias x.
            var sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {Service.TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";

            // The assembled text is run as it stands by the generic SQL query.
            return ObjectsUsingSql<Service>(sql);
        }

        /// <summary>
        /// Returns the object with the given id using the default database connection.
        /// </summary>
        /// <returns></returns>
        public static Service ObjectById(int? id, DatabaseSettings settings = null)
        {
           return ObjectById<Service>(id, settings);
        }
        
        /// <summary>
        /// Returns the object with the given loid using the default database connection.
        /// </summary>
        /// <returns></returns>
        public static Service ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
           return ObjectByLoid<Service>(loid, settings);
        }

        /// <summary>
        /// Create and returns a new Service whose attribute are default values 
        /// </summary>
        /// <returns></returns>
        public static Service OwnObject()
        {
            return OwnObject<Service>();
        }


        #endregion Static Helper Methods to get typed objects

        #region Static Helper Methods to get typed objects related on one attribute

        /// <summary>
        ///   This method returns all existing objects on database via the given column of Service. It uses the default 
        ///   database connection.
        /// </summary>
        public static IList<Service> ObjectsByValue(string columnName, bool? value)
        {
            // The overload is picked by the static type of value. A bare null literal matches
            // every overload here and does not compile, so pass a typed null instead.
            return ObjectsByValue<Service>(columnName, value);
        }

        /// <summary>
        ///   This method returns all existing objects on database via the given column of Service. It uses the default 
        ///   database connection.
        /// </summary>
        public static IList<Service> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Service>(columnName, value);
        }

        /// <summary>
        ///   This method returns all existing objects on database via the given column of Service. It uses the default 
        ///   database connection.
        /// </summary>
        public static IList<Service> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Service>(columnName, value);
        }

        /// <summary>
        ///   This method returns all existing objects on database via the given column of Service. It uses the default 
        ///   database connection.
        /// </summary>
        public static IList<Service> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Service>(columnName, value);
        }

        /// <summary>
        ///   This method returns all existing objects on database via the given column of Service. It uses the default 
        ///   database connection.
        /// </summary>
        public static IList<Service> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Service>(columnName, value);
        }

        /// <summary>
        ///   This method returns all existing objects on database via the given column of Service. It uses the default 
        ///   database connection.
        /// </summary>
        public static IList<Service> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Service>(columnName, value);
        }

      
        #endregion Static Helper Methods to get typed objects related on one attribute


        #region Static Helper Methods to get typed objects using a condition

        public static IList<Service> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Service>(sql, settings);
        }

        #endregion Static Helper Methods to get typed objects using a condition

        #region Building of sql string and condition object

        /// <summary>
        /// A value that is not a string reaches the LikeCondition as null because of the as cast.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            var condition = new LikeCondition(columnName, value as string);
            return BuildSelectStatement(typeof(Service),condition);
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            // The column name is wrapped in an EqualColumn, and the value is passed to the
            // EqualCondition unchanged.
            var condition = new EqualCondition(new EqualColumn(columnName), value);
            return BuildSelectStatement(typeof(Service),condition);
        }             

        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The explicit cast picks the base overload that takes a single OrderByColumn, passing
            // null for no ordering.
            return Abstract.Object.BuildSelectStatement(typeof(Service), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement(typeof(Service), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single ordering column is wrapped in a one-element list; null stays null rather
            // than becoming an empty list.
            var orderByColumnList = orderByColumns == null ? null : new List<OrderByColumn> { orderByColumns };
            return Abstract.Object.BuildSelectStatement(typeof(Service), condition, orderByColumnList, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement(typeof(Service), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // The last argument is passed on as the table name used inside the generated SQL.
            return Abstract.Object.BuildSelectStatement(typeof(Service), condition, orderByColumns, tableNameInSql);
        }

        #endregion Building of sql string and condition object
    }
}
