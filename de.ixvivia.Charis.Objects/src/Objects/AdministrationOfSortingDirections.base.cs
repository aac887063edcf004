/*
 * Maps one administration record with a single Owner reference to its database row, to XML and to
 * data objects, and exposes a list of SortingDirection objects as a lazily loaded composition. The
 * Owner state lives in the v_Owner value holder, and the amend check, reinitialisation, reading
 * persisted values and building update SQL all go through it. SortingDirections is cached in a
 * field that RefreshDynamicValues clears, so the next read reloads it. The static helpers pass
 * this type to the generic loaders and SQL builders of the base class. The context-menu command
 * methods hand the work to the given IObjectAdministration, always using the row set name
 * "SortingDirections".
 */
#pragma warning disable CS1591

namespace de.ixvivia.Charis.Objects.Objects
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using de.ixvivia.Charis.Conf;
    using System.Linq;
    using System.Data.Common;
    using System.Globalization;
    using System.Reflection;
    using de.ixvivia.Charis.Tools;
    using de.ixvivia.Charis.Conf.Tracing;
    using de.ixvivia.Charis.Objects.Abstract;
    using de.ixvivia.Charis.Objects.DataObjects;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Objects.Values;
    using de.ixvivia.Charis.Objects.Exceptions;
    using System.Xml;
    
    /// <summary>
    /// Represents administration of sorting directions
    /// </summary>
    public abstract class AdministrationOfSortingDirectionsBase : Abstract.Object
    {
        /// <summary>
        /// Cache behind the SortingDirections property: null means not loaded yet. The first read
        /// of the property fills it, and RefreshDynamicValues sets it back to null.
        /// </summary>
        protected IList<SortingDirection> sortingDirections;

        /// <summary>
        /// Name of the database table for instances of this class.
        /// </summary>
        public override string DbTableName { get { return "AdministrationOfSortingDirections"; } }

        /// <summary>
        /// Creates an unsaved child object for an attribute name.
        /// </summary>
        public override Abstract.Object AddObjectFor(string attributeName)
        {
            // Only "SortingDirections" produces an object; any other name, including null, falls
            // to the default branch.
            switch(attributeName)
            {
                case "SortingDirections": return NewObject<SortingDirection>();

                default:
                    // Callers get null for attribute names this type does not compose.
                    return null;
            }
        }
        
        /// <summary>
        /// Method for the command "Open sorting direction" from context menu "Sorting directions"
        /// </summary>
        virtual public string OpenSortingDirectionFromSortingDirections(Interfaces.IObjectAdministration admin)
        {
            // The administration decides which row is selected; this method only names the row set
            // and returns no message.
            admin.ActivateSelectedRow("SortingDirections");
            return null;
        }        
        
        /// <summary>
        /// Method for the command "Create sorting direction" from context menu "Sorting directions"
        /// </summary>
        virtual public string CreateSortingDirectionInSortingDirections(Interfaces.IObjectAdministration admin)
        {
            // The second argument is passed as true; its meaning is defined by
            // IObjectAdministration.AddRow.
            admin.AddRow("SortingDirections", true);
            return null;
        }        
        
        /// <summary>
        /// Method for the command "Delete sorting direction" from context menu "Sorting directions"
        /// </summary>
        virtual public string DeleteSortingDirectionFromSortingDirections(Interfaces.IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("SortingDirections");
            // Unlike the other commands, which return null, this one returns a message string to
            // the caller after the row is deleted.
            return "Please use data migration tasks in order to delete model data in target databases.";
        }      
        
        /// <summary>
        /// Method for the command "Move up sorting direction" from context menu "Sorting directions"
        /// </summary>
        virtual public string MoveUpSortingDirectionFromSortingDirections(Interfaces.IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("SortingDirections");
            return null;
        }      
        
        /// <summary>
        /// Method for the command "Move down sorting direction" from context menu "Sorting directions"
        /// </summary>
        virtual public string MoveDownSortingDirectionFromSortingDirections(Interfaces.IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("SortingDirections");
            return null;
        }

        /// <summary>
        /// The count is fixed at 1 for this object alone; the SortingDirections list is not added
        /// to it.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var count = 1; // myself
            return count;
        }

        /// <summary>
        /// Copies the values of the source object into this object.
        /// </summary>
        /// <param name="source">source object</param>
        virtual public void DeepCopyFrom(AdministrationOfSortingDirections source, ProgressObserver progressObserver = null)
        {
            // The progress step is counted before copying; with a null source the message is null
            // because of source?.ToString().
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());            
            // Base fields are copied first, outside quiet mode; only the Owner assignment below
            // runs quietly.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                // source?.Owner gives null when source is null, so Owner is cleared in that case.
                Owner = source?.Owner;
            }
            finally
            {
                // The finally block ends quiet mode even if the Owner assignment throws.
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads this object further and logs the time taken, measured from the start captured
        /// below.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each condition calls a property getter and does nothing else; the bodies are
                // empty.
                if (Id == null) { }
                if (Loid == null) { }
                if (CreatedOn == null) { }
                if (UpdatedOn == null) { }
                if (SortKey == null) { }
                if (Owner == null) { }
            }
            finally
            {
                StopQuietMode();
                // The duration is logged in finally, so it is written even when loading throws.
                Log.LogDuration(MethodInfo.GetCurrentMethod(), start, this.ToString());
            }
        }

        /// <summary>
        /// Constructor for AdministrationOfSortingDirectionsBase
        /// </summary>
        protected AdministrationOfSortingDirectionsBase() : base()
        {
            // The holder is created with the column name "Owner". The same name is used for the
            // persisted-value key, the update assignment and the update parameter.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner");
        }
        /// <summary>
        /// Property Owner
        /// </summary>
        public Objects.User Owner
        {
            get { return v_Owner._Value; }
            // The value is assigned only when object.Equals reports a difference, so setting the
            // same user again leaves v_Owner untouched.
            set { if (!object.Equals(v_Owner._Value, value)) v_Owner._Value = value; }
        }

        /// <summary>
        /// Value accessor Owner
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; private set; }

        /// <summary>
        /// Composition: List of SortingDirection
        /// </summary>
        public IList<SortingDirection> SortingDirections
        {
            // On first access this loads the list from SortingDirectionBase.AllObjects with this
            // object's DbSettings and caches it. No condition ties the list to this record.
            get { return sortingDirections ?? (sortingDirections = SortingDirectionBase.AllObjects(DbSettings)); }
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Indicates if data is amended.
        /// </summary>
        public override Boolean IsAmended()
        {
            // Returns true if the base fields or the Owner holder report a change, checking the
            // base first.
            if (base.IsAmended())
                return true;
            else if (v_Owner.IsAmended())
                return true;
            else                
                return false;
        }

        /// <summary>
        /// Reinitialize value holders with database state
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            // The Owner holder is reinitialised after the base values, which restores it to its
            // database state.
            v_Owner.Reinit();
        }

        /// <summary>
        /// Reset all transient values in object.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        
        }

        /// <summary>
        /// Write data of single value compositions of this object into database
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
            // Clearing the cache makes the next SortingDirections read load the list again.
            sortingDirections = null;
        }   

        /// <summary>
        /// Copy values out of a dictionary with values from persistence layer (DB) into this object.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // When the key is absent, Owner keeps its current value. When it is present, the value
            // is assigned quietly.
            if (value.ContainsKey("Owner"))
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // This assignment and the parameter added in AddUpdateCommandParameters both use the
            // name "Owner" and must stay paired.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameter value is v_Owner.Id, the id of the referenced user, not the user
            // object.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Child elements are read one by one. Names not listed in the switch are ignored.
                foreach (var childNode in node.ChildNodes)
                {
                    var innerText = ((XmlNode)childNode).InnerText; 
                    // The Loid attribute is read for every child node. It is null when the node
                    // has no attributes or no Loid attribute.
                    var loid = ((XmlNode)childNode).Attributes?["Loid"]?.Value;
                    switch(((XmlNode)childNode).Name)
                    {
                        // Empty text gives a null Loid; otherwise new Guid parses the text and
                        // throws on a malformed value. The object is then written to the database
                        // at once, before the remaining children are read.
                        case "Loid": Loid = !string.IsNullOrEmpty(innerText) ? (Guid?)new Guid(innerText) : null;  UpdateObjectInDatabase();  break;
                        // The user is looked up by the Loid attribute first and by Fullname from
                        // the inner text only if that lookup returns null. A missing or empty Loid
                        // attribute sets Owner to null even when inner text is present, and a
                        // malformed attribute makes Guid.Parse throw.
                        case "Owner": Owner = !string.IsNullOrEmpty(loid) ? ObjectByValue<Objects.User>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Objects.User>("Fullname", innerText) : null; break;
                        // SortingDirections is written by WriteXml but skipped here, so an XML
                        // round trip does not change the list.
                        case "SortingDirections": break;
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
            // Owner is written through XmlWriterExtension.WriteElement. The SortingDirections read
            // on the next line may trigger the lazy load.
            XmlWriterExtension.WriteElement(writer, "Owner", Owner);
            XmlWriterExtension.WriteElement(writer, "SortingDirections", SortingDirections?.Select(x => (Abstract.Object)x)?.ToArray());
        }

        public DataObjects.AdministrationOfSortingDirections ToLightWeightDataObject() 
        {
            // The lightweight form leaves out SortingDirections. Owner becomes the user's Loid, or
            // null when there is no owner.
            return new DataObjects.AdministrationOfSortingDirections()
            { 
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
            };
        }

        public DataObjects.AdministrationOfSortingDirections ToDataObject() 
        {
            // Reading SortingDirections here can load the list. Entries without a Loid are left
            // out, so the list can be shorter than the composition.
            return new DataObjects.AdministrationOfSortingDirections()
            { 
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                SortingDirections = SortingDirections?.Where(x=>x.Loid != null).Select(x=>x.Loid.Value).ToList(),
            };
        }

        public void UpdateFromDataObject(DataObjects.AdministrationOfSortingDirections from)
        {
            // Only Loid, CreatedOn, UpdatedOn and Owner are taken over. Id, SortKey and the
            // SortingDirections list of the data object are not.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            // The Owner Loid is resolved to a User object through ObjectByLoid.
            Owner = ObjectByLoid<Objects.User>(from.Owner);
        }

        /// <summary>
        /// Gets for an instance of AdministrationOfSortingDirections the name in a human readable format. 
        /// </summary>
        public override string EntityName
        {
            get
            {
                return "administration of sorting directions";
            }
        }       
    
        public static string GetColumnNamesAsString(string prefix)
        {
            // For prefix "x" this yields x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn],
            // x.[SortKey] and x.[Owner], joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        
        public static AdministrationOfSortingDirections NewObject()
        {
            return NewObject<AdministrationOfSortingDirections>();
        }
        
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // The target's Id is used as the filter value; a target that is null or not an
            // Abstract.Object gives null.
            var id = (inverseAttributeTarget as Abstract.Object)?.Id;
            // With no attribute name every object is loaded. Otherwise id is an int?, so the int?
            // overload of ObjectsByValue is chosen.
            var list = String.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id);
            // Objects without an Id are skipped. Each key is the object's ToString text plus its
            // technical Id string, and two equal keys make ToDictionary throw.
            return list.Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id??-1);
        }

        /// <summary>
        /// Load all instances of AdministrationOfSortingDirections. 
        /// </summary>
        public static IList<AdministrationOfSortingDirections> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<AdministrationOfSortingDirections>(settings);
        }

        public static IList<AdministrationOfSortingDirections> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows ordered by UpdatedOn, then Id. additionalJoins and
            // additionalConditions are inserted verbatim into the SQL text. Because the where
            // clause starts with 1=1, each added condition needs its own leading conjunction. The
            // known-up-to condition is built by GetKnownUpToSqlCondition over alias x.
            string sql = $@"select top 10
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
        
            // Rows are turned into objects by the generic ObjectsUsingSql with default database
            // settings.
            return ObjectsUsingSql<AdministrationOfSortingDirections>(sql);
        }

        public static AdministrationOfSortingDirections ObjectById(int? id, DatabaseSettings settings = null)
        {
            // The generic lookup decides what happens for a null id or a missing row.
            return ObjectById<AdministrationOfSortingDirections>(id, settings);
        }
        
        public static AdministrationOfSortingDirections ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<AdministrationOfSortingDirections>(loid, settings);
        }
        
        public static AdministrationOfSortingDirections OwnObject()
        {
            // Forwards to the generic OwnObject of the base class for this type.
            return OwnObject<AdministrationOfSortingDirections>();
        }

        /// <summary>
        /// Method for query in v_Id, v_Loid, v_CreatedOn, v_UpdatedOn, v_SortKey, v_Owner
        /// </summary>
        public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, bool? value) 
        {
            // The ObjectsByValue overloads differ only in the nullable type of the value, which
            // selects the matching generic call.
            return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
        }


        /// <summary>
        /// Method for query in v_Id, v_Loid, v_CreatedOn, v_UpdatedOn, v_SortKey, v_Owner
        /// </summary>
        public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, Guid? value) 
        {
            return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
        }


        /// <summary>
        /// Method for query in v_Id, v_Loid, v_CreatedOn, v_UpdatedOn, v_SortKey, v_Owner
        /// </summary>
        public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, DateTime? value) 
        {
            return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
        }


        /// <summary>
        /// Method for query in v_Id, v_Loid, v_CreatedOn, v_UpdatedOn, v_SortKey, v_Owner
        /// </summary>
        public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, int? value) 
        {
            return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
        }


        /// <summary>
        /// Method for query in v_Id, v_Loid, v_CreatedOn, v_UpdatedOn, v_SortKey, v_Owner
        /// </summary>
        public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, decimal? value) 
        {
            return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
        }


        /// <summary>
        /// Method for query in v_Id, v_Loid, v_CreatedOn, v_UpdatedOn, v_SortKey, v_Owner
        /// </summary>
        public static IList<AdministrationOfSortingDirections> ObjectsByValue(string columnName, string value) 
        {
            return ObjectsByValue<AdministrationOfSortingDirections>(columnName, value);
        }

        public static IList<AdministrationOfSortingDirections> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<AdministrationOfSortingDirections>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // value as string turns any non-string value into null before the LIKE condition is
            // built.
            return BuildSelectStatement(typeof(AdministrationOfSortingDirections), new LikeCondition(columnName, value as string));
        }
        
        public static string BuildSelectStatement(string columnName, object value)
        {
            // Builds an equality condition on one column for this type's select statement.
            return BuildSelectStatement(typeof(AdministrationOfSortingDirections), new EqualCondition(new EqualColumn(columnName), value));
        }
        
        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The cast of null to OrderByColumn selects the base overload that takes a single
            // order column.
            return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, (OrderByColumn)null);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, orderByColumns, null);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-item list; a null column stays null rather
            // than becoming an empty list.
            return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, orderByColumns == null ? null : new List<OrderByColumn>{orderByColumns}, name);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, orderByColumns);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(AdministrationOfSortingDirections), condition, orderByColumns, tableNameInSql);
        }
        

        /// <summary>
        /// Same table name as the DbTableName property returns; GetColumnNamesAsString and the SQL
        /// in AllObjects depend on it.
        /// </summary>
        public static readonly string TableName = "AdministrationOfSortingDirections";

        /// <summary>
        /// List of all column names in database table.
        /// </summary>
        public static readonly string[] ColumnNames = new string[]
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", 
        };

        /// <summary>
        /// Holds the same six names as ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames = new string[]
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", 
        };

        /// <summary>
        /// Empty because no composition of this type is stored as a column.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[]
        {
        };

        /// <summary>
        /// Set to an empty string, so no attribute is named as identifying.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";
    }
}
#pragma warning restore CS1591
