using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using System.Data.Common;
using System.Xml;
using static de.ixvivia.Charis.Objects.Abstract.Object;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class PrivilegeBase : de.ixvivia.Charis.Objects.Objects.Privilege
    {
        /// <summary>
        /// Name of associated database table
        /// </summary>
        public override string DbTableName
        {
            get
            {
                // This must equal TableName, which the query text uses.
                return "Privilege";
            }
        }

        /// <summary>
        /// textual representation of a Privilege object
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            // A null Name falls back to the base text, so this never returns null because of the
            // name.
            return Name == null ? base.ToString() : Name.ToString();
        }

        /// <summary>
        /// Returns the number of possible composition objects, i.e. composition property set counts plus single valued compositions
        /// </summary>
        /// <returns>Number of composition object</returns>	
        public int GetCompositionObjectsCount()
        {
            // This class has no composition properties (CompositionPropertyNames is empty), so the
            // count is fixed at 1.
            int result = 1;

            return result;
        }

        /// <summary>
        /// Copies all properties from object <paramref name="source"/> except aggregations and Id, Loid, CreatedOn and UpdatedOn to <c>this</c>.
        /// </summary>
        /// <param name="source">Source object</param>
        /// <param name="progressObserver">Observer to monitor progress of operation</param>
        public virtual void DeepCopyFrom(Privilege source, ProgressObserver progressObserver = null)
        {
            // Progress is counted before copying. A null source yields a null message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // Quiet mode is ended in finally even if the copy throws.
            StartQuietMode();
            try
            {
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads all compositions, aggregations and single valued compositions into cache.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;

            base.DeepLoad();

            StartQuietMode();
            try
            {
                if (!Id.HasValue)
                {
                }

                if (!Loid.HasValue)
                {
                }

                if (!CreatedOn.HasValue)
                {
                }

                if (!UpdatedOn.HasValue)
                {
                }

                if (!SortKey.HasValue)
                {
                }
            }
            finally
            {
                StopQuietMode();

                // The duration is logged from finally, so it is also written when loading fails.
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        protected PrivilegeBase() : base()
        {
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            if (base.IsAmended())
                return true;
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

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

        }

        /// <summary>
        /// Reads the values of <c>this</c> object from XML node <paramref name="node"/>.
        /// </summary>
        /// <param name="node">Node of XML document</param>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            // Quiet mode covers both the property assignments and the database write; the finally
            // block ends it even if parsing or writing throws.
            StartQuietMode();

            try
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    string propertyValue = child.InnerText;
                    string foreignKeyLoidValue = child.Attributes?["Loid"]?.Value;

                    switch (child.Name)
                    {
                        case "Loid":
                            {
                                // An empty or missing text clears the Loid to null rather than
                                // keeping the old value; text that is not a valid GUID makes the
                                // Guid constructor throw, and the finally block still ends quiet
                                // mode.
                                Loid = !string.IsNullOrEmpty(propertyValue) ? new Guid(propertyValue) : (Guid?)null;
                                break;
                            }
                    }
                }

                // The values just read are written straight to the database while quiet mode is
                // still on, so reading XML always persists the object.
                WriteToDatabase();
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Writes the values of <c>this</c> to XML node <paramref name="writer"/>.
        /// </summary>
        /// <param name="writer">XML writer</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

        }

        /// <summary>
        /// Copies all simple properties values from <c>this</c> to a new instance of <see cref="de.ixvivia.Assist.Objects.DataObjects.Privilege"></see>.
        /// </summary>
        public de.ixvivia.Assist.Objects.DataObjects.Privilege ToDataObject()
        {
            // Only the simple columns listed in ColumnNames are copied; keep this list and that
            // array in step.
            return new de.ixvivia.Assist.Objects.DataObjects.Privilege()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name,
            };
        }

        /// <summary>
        /// Copies all simple properties values from <see cref="de.ixvivia.Assist.Objects.DataObjects.Privilege"></see> <paramref name="from"/> to <c>this</c>.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.Assist.Objects.DataObjects.Privilege from)
        {
            base.UpdateFromDataObject(from);

            // Loid and both timestamps are overwritten as given, including with null values.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
        }

        /// <summary>
        /// Privilege with administrative rights
        /// </summary>
        public static Privilege Administrator
        {
            get
            {
                // This resolves the fixed administrator loid through ObjectByLoid on every access;
                // the result is not stored in this class.
                return ObjectByLoid(new Guid("e99c2f53-7f5d-4187-babd-0c77cbe54d9e"));
            }
        }

        /// <summary>
        /// Textual name of this object
        /// </summary>
        public override string EntityName
        {
            get
            {
                return "Berechtigung (Core)";
            }
        }

        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x" this gives "x.[Id]", "x.[Loid]" and so on, one entry per ColumnNames
            // entry, joined into one comma-separated string.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        /// <summary>
        /// Factory method to create a new object <see cref="Privilege"></see>.
        /// </summary>
        /// <returns>Instance of new object</returns>
        public static new Privilege NewObject()
        {
            return NewObject<Privilege>();
        }

        /// <summary>
        /// Returns a dictionary where values of property <c>Id</c> are mapped to their respective persistent object graph.
        /// </summary>
        /// <param name="inverseAttributeName">Optional name of inverse object attribute whose persistent value is used as a filter criterion</param>
        /// <param name="inverseAttributeTarget">Optional inverse object attribute target value which is used as a filter criterion</param>
        public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not a persistent Object, or has no Id, gives a null filter value.
            var inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;

            // An empty or null attribute name ignores the target and maps every object.
            var result = (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
                                     .Where(x => x.Id.HasValue)
                                     .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
            return result;
        }

        public static new IList<Privilege> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<Privilege>(settings);
        }

        public static new IList<Privilege> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Special query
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

            return ObjectsUsingSql<Privilege>(sql);
        }

        /// <summary>
        /// Factory method to retrieve a persistent object <see cref="Privilege"></see> by its identity.
        /// </summary>
        /// <param name="id">Unique identity</param>
        /// <param name="settings">Database settings to use</param>
        /// <returns>Persistent object <see cref="Privilege"></see></returns>
        public static new Privilege ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<Privilege>(id, settings);
        }

        /// <summary>
        /// Factory method to retrieve a persistent object <see cref="Privilege"></see> by its loid.
        /// </summary>
        /// <param name="loid">Unique loid</param>
        /// <param name="settings">Database settings to use</param>
        /// <returns>Persistent object <see cref="Privilege"></see></returns>
        public static new Privilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<Privilege>(loid, settings);
        }

        public static new Privilege OwnObject()
        {
            return OwnObject<Privilege>();
        }

        public static new IList<Privilege> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static new IList<Privilege> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static new IList<Privilege> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static new IList<Privilege> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static new IList<Privilege> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static new IList<Privilege> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static new IList<Privilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<Privilege>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null in the LIKE condition.
            return BuildSelectStatement(typeof(Privilege), new LikeCondition(columnName, value as string));
        }
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Privilege), new EqualCondition(new EqualColumn(columnName), value));
        }
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Privilege), condition);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null single order column is passed as a null list, not as a list holding null.
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, tableNameInSql);
        }




        public static readonly string TableName = "Privilege";
        /// <summary>
        /// ColumnNames drives GetColumnNamesAsString and so the select list in AllObjects; the
        /// order must match what ObjectsUsingSql reads.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name" };
        /// <summary>
        /// This currently holds the same columns as ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name" };
        public static readonly string[] CompositionPropertyNames = new string[0];
        /// <summary>
        /// Name is the attribute that identifies a privilege, matching what ToString shows.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";
    }
}
