/*
 * Defines the base of a privilege entity stored in the "Privilege" table, adding one own field,
 * Name, to the Id, Loid, timestamps and SortKey it inherits from Abstract.Object. Name lives in a
 * StringValue wrapper, and each lifecycle override calls the base first and then handles Name:
 * change tracking, reinit, loading select results, building SQL update assignments and parameters,
 * and XML reading and writing. Static members give table and column metadata plus typed wrappers
 * around Abstract.Object's generic query and select-building helpers, fixed to the Privilege type.
 * DataObjects.Privilege conversions copy the same fields to and from plain data objects.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class PrivilegeBase : Abstract.Object
    {
        public override string DbTableName
        {
            get { return "Privilege"; }
        }
        public override string ToString()
        {
            // Falls back to the base text while Name is null; this string feeds the progress
            // message in DeepCopyFrom, the DeepLoad duration log and the keys built by KeyIdMap.
            return this.Name == null
                ? base.ToString()
                : this.Name.ToString();
        }

        public int GetCompositionObjectsCount()
        {
            // The result is always 1 because a privilege has no compositions to add to the count.
            int count = 1; // count the privilege itself
            return count;
        }

        //  Copy from source (including Loid!)
        public virtual void DeepCopyFrom(Privilege source, ProgressObserver progressObserver = null)
        {
            // Progress is reported before anything is copied; with a null source the message
            // passed is null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            //  Values of base class
            base.DeepCopyFrom(source);

            // The Name assignment runs between StartQuietMode and StopQuietMode, and the finally
            // block makes sure quiet mode is ended even if the assignment throws.
            StartQuietMode();
            try
            {
                //  Direct values
                this.Name = source?.Name;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration includes the
            // base load; each null check below has an empty body, so base.DeepLoad and the log are
            // all the work done.
            DateTime t = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (this.Id == null)
                {
                    // Id isn't cached here, no need to load it.
                }
                if (this.Loid == null)
                {
                    // Loid isn't cached here, no need to load it.
                }
                if (this.CreatedOn == null)
                {
                    // CreatedOn isn't cached here, no need to load it.
                }
                if (this.UpdatedOn == null)
                {
                    // UpdatedOn isn't cached here, no need to load it.
                }
                if (this.SortKey == null)
                {
                    // SortKey isn't cached here, no need to load it.
                }
                if (this.Name == null)
                {
                    // Name isn't cached here, no need to load it.
                }
            }
            finally
            {
                StopQuietMode();
                // The current method resolves to this DeepLoad, which is what the duration entry
                // is logged under; the null check skips logging if it cannot be resolved.
                var methodBase = MethodBase.GetCurrentMethod();
                if (methodBase != null)
                    Log.LogDuration(methodBase, t, $"{this}");
            }
        }

        /// <summary>
        /// v_Name must exist before any use of Name, because the Name getter and setter dereference
        /// it without a null check.
        /// </summary>
        protected PrivilegeBase() : base()
        {
            //  To create a default value, set "= ..." in the constructor of PrivilegeBase!
            //  This value will be set at first instance creation. 
            v_Name = new StringValue(this, "Name");
        }

        /// <summary>
        /// Reads and writes go through v_Name, so setting Name marks the wrapper as changed, which
        /// IsAmended then reports.
        /// </summary>
        public string Name 
        { 
            get { return v_Name._Value; }
            set { v_Name._Value = value; }
        }     

        public StringValue v_Name { get; }


        //  Interface implementation Object

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // The object counts as amended when the base values or Name have changed; Name is only
            // checked when the base reports no change.
            if (base.IsAmended())
                return true;

            if (v_Name.IsAmended())
                return true;

            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            // Name is reinitialised after the base values, in the same order the other overrides
            // use.
            v_Name.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        //  Writes single value compositions.
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
            // no single value compositions
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            // no compositions
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
        }

        //  Set select results
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // The key check lets a select result without a Name column leave the current Name
            // untouched; when present, it is assigned quietly.
            if (value.ContainsKey("Name"))
                v_Name.AssignValueQuietly(value["Name"], "Name");
        }

        //  SQL update statement
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The column name used here must match the parameter name added in
            // AddUpdateCommandParameters, since one produces the assignment and the other its
            // value.
            AddUpdateAssignment(assignments, "Name");
        }

        //  SQL update parameters
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Adds the current Name value under the same "Name" name used for the update
            // assignment.
            AddDbParameter(parameters, "Name", Name);
        }

        //  Read privilege from XML
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Only elements named Loid or Name are acted on; any other child element is
                // ignored.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string text = childNode.InnerText;
                    string identifier = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid" :
                            // Empty text gives a null Loid; other text is parsed by the Guid
                            // constructor, which throws FormatException on badly formed text, and
                            // the object is written to the database right away, before any later
                            // element such as Name is read.
                            Loid = !string.IsNullOrEmpty(text) ? new Guid(text) : null;
                            UpdateObjectInDatabase();
                            break;
                        case "Name" :
                            Name = text;
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        //  Write privilege into XML
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Name is written after the elements produced by the base class.
            writer.WriteElement("Name", Name);
        }

        // Data object access (recommended)
        public DataObjects.Privilege ToLightWeightDataObject()
        {
            // Produces the same fields as ToDataObject.
            return new DataObjects.Privilege
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name
            };
        }

        // Data object access
        public DataObjects.Privilege ToDataObject()
        {
            return new DataObjects.Privilege
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name
            };
        }

        // Data object access
        public void UpdateFromDataObject(DataObjects.Privilege from)
        {
            // Id and SortKey are not taken from the data object, so the object keeps its own; a
            // null argument throws NullReferenceException.
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.Name = from.Name;
        }

        public override string EntityName => "privilege";
        /// <summary>
        /// Same value as DbTableName; used as the FROM table in the paged AllObjects query.
        /// </summary>
        public static readonly string TableName = "Privilege";
        /// <summary>
        /// Holds the same six names as AllColumnNames; GetColumnNamesAsString builds its select
        /// list from this array.
        /// </summary>
        public static readonly string[] ColumnNames = new [] {
                                                                       "Id",
                                                                       "Loid",
                                                                       "CreatedOn",
                                                                       "UpdatedOn",
                                                                       "SortKey",
                                                                                "Name"
                                                                        };
        public static readonly string[] AllColumnNames = new []
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Name"
        };

        /// <summary>
        /// Empty because a privilege has no compositions.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[]
        {
        };
        public static readonly string IdentifyingAttributeName = "Name";
        
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x", each name becomes "x.[Id]", "x.[Loid]" and so on, joined by
            // ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        } 

        public static Privilege NewObject()
        {
            return Abstract.Object.NewObject<Privilege>();
        }
        
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // targetId is null when the target is not an Abstract.Object or has no Id yet.
            int? targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            // An empty or null attribute name selects every privilege; otherwise rows whose column
            // equals targetId are used, objects without an Id are dropped, and ToDictionary throws
            // ArgumentException if two keys come out equal.
            return (string.IsNullOrEmpty(inverseAttributeName) ? (IList<Privilege>)AllObjects() : ObjectsByValue(inverseAttributeName, targetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
        }

        public static IList<Privilege> AllObjects(DatabaseSettings settings = null)
        {
            return Abstract.Object.AllObjects<Privilege>(settings);
        }

        public static IList<Privilege> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows ordered by UpdatedOn then Id, with GetKnownUpToSqlCondition
            // adding the condition built from the last known timestamp and Id; additionalJoins
            // follows the alias x and additionalConditions follows "1=1", so conditions must start
            // with a connective such as "and", and both strings are inserted verbatim.
            var sql = $@"select top 10
    {Privilege.GetColumnNamesAsString("x")} 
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
            return Abstract.Object.ObjectsUsingSql<Privilege>(sql);
        }
        
        public static Privilege ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Privilege>(id, settings);
        }

        public static Privilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Privilege>(loid, settings);
        }

        public static Privilege OwnObject()
        {
            return OwnObject<Privilege>();
        }

        public static IList<Privilege> ObjectsByValue(string columnName, bool? value)
        {
            return Abstract.Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, Guid? value)
        {
            return Abstract.Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, DateTime? value)
        {
            return Abstract.Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, int? value)
        {
            return Abstract.Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, decimal? value)
        {
            return Abstract.Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsByValue(string columnName, string value)
        {
            return Abstract.Object.ObjectsByValue<Privilege>(columnName, value);
        }

        public static IList<Privilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectsUsingSql<Privilege>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A non-string value becomes null through the as cast before it reaches LikeCondition.
            return BuildSelectStatement(typeof(Privilege), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Privilege), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The null is cast to OrderByColumn so the call binds to the overload taking a single
            // order column.
            return BuildSelectStatement(typeof(Privilege), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array; a null one stays null
            // rather than becoming an empty list.
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns == null ? null : new [] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Privilege), condition, orderByColumns, tableNameInSql);
        }
    }
}
