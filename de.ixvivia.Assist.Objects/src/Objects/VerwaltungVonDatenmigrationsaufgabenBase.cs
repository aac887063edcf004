// this file has been generated automatically by Charis codegen, please do not change by hand

#nullable enable

namespace de.ixvivia.Assist.Objects.Objects
{

    using System.Data;
    using System.Data.Common;
    using System.Collections.Generic;
    using System.Linq;
    using global::de.ixvivia.Charis.Objects.Abstract;
    using global::de.ixvivia.Charis.Objects.Values;
    using global::de.ixvivia.Charis.Objects.SqlHelper;
    using global::de.ixvivia.Charis.Conf;
    using global::de.ixvivia.Charis.Conf.Tracing;
    using global::de.ixvivia.Charis.Objects;
    using global::de.ixvivia.Charis.Interfaces;
    using global::de.ixvivia.Charis.Tools;
    using DataObjects =  global::de.ixvivia.Assist.Objects.DataObjects;
    using Object = global::de.ixvivia.Charis.Objects.Abstract.Object;
    using global::System;

    /// <summary>
    /// Persistent object that owns an optional Owner user and exposes the stored DataMigrationTask
    /// objects as a collection. Its overrides extend the base Object's load, change-tracking, SQL
    /// update, XML and data-object mapping with the single Owner column. Each override calls the
    /// base implementation first.
    /// </summary>
    public abstract class VerwaltungVonDatenmigrationsaufgabenBase : Object
    {

        public override string DbTableName
        {
            get
            {
                return "VerwaltungVonDatenmigrationsaufgaben";
            }
        }
        /// <summary>
        /// Only the "Datenmigrationsaufgaben" attribute can create a child, a new
        /// DataMigrationTask. Any other attribute name yields null.
        /// </summary>
        public override Object? AddObjectFor(string attributeName)
        {
            switch (attributeName) 
            {
                case "Datenmigrationsaufgaben":
                return NewObject<DataMigrationTask>();
                default:
                return null; 
            }
        }

        /// <summary>
        /// The five row-action methods below pass the collection name "Datenmigrationsaufgaben" to
        /// the administration interface. That name must match the property and AddObjectFor. They
        /// return null, except the delete action.
        /// </summary>
        public virtual string? DatenmigrationsaufgabeAusDatenmigrationsaufgabenÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Datenmigrationsaufgaben");
            return null;
        }

        public virtual string? DatenmigrationsaufgabeInDatenmigrationsaufgabenAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Datenmigrationsaufgaben", true);
            return null;
        }

        /// <summary>
        /// The row is deleted first. The returned German text tells the user to use data migration
        /// tasks to delete model data in the target databases.
        /// </summary>
        public virtual string? DatenmigrationsaufgabeAusDatenmigrationsaufgabenLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Datenmigrationsaufgaben");
            return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
        }

        public virtual string? DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Datenmigrationsaufgaben");
            return null;
        }

        public virtual string? DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Datenmigrationsaufgaben");
            return null;
        }
        /// <summary>
        /// Returns the fixed value 1 without inspecting any state.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1;
            return count;
        }
        /// <summary>
        /// The progress observer is advanced once for this object, before any copying. A null
        /// source still calls the base copy and then sets Owner to null.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonDatenmigrationsaufgaben? source, ProgressObserver? progressObserver = default(ProgressObserver))
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// The start time is taken before the base load, and the duration is logged in the finally
        /// block. A failed load is therefore still logged with its elapsed time.
        /// </summary>
        public override void DeepLoad()
        {
            DateTime start = DateTime.Now;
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
                if (Owner == null)
                {
                }
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, this.ToString());
            }
        }

        /// <summary>
        /// Owner is tracked through a ReferenceByIdValue registered under the name "Owner". The
        /// same name is used by UpdateObjectFromPersistentValues, AddUpdateAssignments and
        /// AddDbParameter.
        /// </summary>
        protected VerwaltungVonDatenmigrationsaufgabenBase()
        {
            
            v_Owner = new ReferenceByIdValue<global::de.ixvivia.Assist.Objects.Objects.User>(this, "Owner", false);
        }

        /// <summary>
        /// The value is written only when it differs by Object.Equals. That comparison also handles
        /// null on either side, so assigning the current user again leaves the tracked value
        /// untouched.
        /// </summary>
        public global::de.ixvivia.Assist.Objects.Objects.User? Owner { get { return v_Owner._Value; } set { if (!Object.Equals(this.v_Owner._Value , value)) this.v_Owner._Value = value; } }

        public ReferenceByIdValue<global::de.ixvivia.Assist.Objects.Objects.User> v_Owner { get; }

        /// <summary>
        /// Lazily filled cache behind Datenmigrationsaufgaben. Null means not loaded yet.
        /// </summary>
        protected IList<global::de.ixvivia.Assist.Objects.Objects.DataMigrationTask>? datenmigrationsaufgaben;
        /// <summary>
        /// On first access this loads every DataMigrationTask through DbSettings, not just the ones
        /// for this Owner. The list is then reused until RefreshDynamicValues sets the cache back
        /// to null.
        /// </summary>
        public IList<global::de.ixvivia.Assist.Objects.Objects.DataMigrationTask> Datenmigrationsaufgaben { get { return this.datenmigrationsaufgaben ?? (this.datenmigrationsaufgaben = global::de.ixvivia.Assist.Objects.Objects.DataMigrationTask.AllObjects(DbSettings)); } }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// The object counts as amended when either the base values or the Owner reference report a
        /// change.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// After the base values are reinitialised, the Owner reference is reinitialised as well,
        /// so IsAmended no longer sees its earlier change.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();

            v_Owner.Reinit();
        }

        public override void ResetTransientValues()
        {
            {
                base.ResetTransientValues();
            }
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        { 
            base.DeleteCompositions();
        }

        /// <summary>
        /// Clearing the cache forces the next read of Datenmigrationsaufgaben to query the database
        /// again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            datenmigrationsaufgaben = null;
        }

        /// <summary>
        /// Owner is updated only when the dictionary has an "Owner" key. A missing key leaves the
        /// current reference unchanged, whereas a present key with a null value is passed on for
        /// assignment.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if ( value.ContainsKey("Owner"))  v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        /// <summary>
        /// The "Owner" column named here must be paired with the parameter added in
        /// AddUpdateCommandParameters. Otherwise the update statement and its parameters disagree.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The database column stores the referenced user's Id. XML and data objects identify
            // the user by Loid instead.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        /// <summary>
        /// Child elements are matched by name, and unknown names are ignored.
        /// </summary>
        public override void UpdateFromXml(global::System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (System.Xml.XmlNode n in node.ChildNodes)
                {
                    var text = n.InnerText;
                    var loidAttributeValue = n.Attributes?["Loid"]?.Value;
                    switch (n.Name)
                    {
                        case "Loid":
                            // Empty text keeps the existing Loid. Non-empty text that is not a
                            // valid GUID makes the Guid constructor throw.
                            if (!String.IsNullOrEmpty(text)) Loid = new Guid(text);
                            break;
                        case "Owner":
                            // The user is found by its Loid attribute rather than the element
                            // text. A missing or empty attribute clears Owner.
                            Owner = String.IsNullOrEmpty(loidAttributeValue) ? null : ObjectByValue<User>("Loid", Guid.Parse(loidAttributeValue));
                            break;
                        // The task list written by WriteXml is matched but not read back, so
                        // importing XML never changes Datenmigrationsaufgaben.
                        case "Datenmigrationsaufgaben":
                            break;
                    }
                } 
            } 
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(global::System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            // Accessing the property here triggers the lazy load, so the written list holds every
            // loaded DataMigrationTask.
            writer.WriteElement("Datenmigrationsaufgaben", Datenmigrationsaufgaben?.Select(x => (Object)x).ToArray());
        }

        /// <summary>
        /// References are converted to Loids. Owner becomes its Loid or null, and tasks without a
        /// Loid are left out of the list.
        /// </summary>
        public DataObjects.VerwaltungVonDatenmigrationsaufgaben ToDataObject()
        {
            var result = new DataObjects.VerwaltungVonDatenmigrationsaufgaben 
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
            };
            {
                result.Owner = Owner?.Loid;
            }
            // For example, three tasks of which one has no Loid yield a list of two GUIDs.
            result.Datenmigrationsaufgaben = Datenmigrationsaufgaben?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            return result;
        }

        /// <summary>
        /// Copies Loid, timestamps and Owner only. Id, SortKey and the task list on this object
        /// keep their current values.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.VerwaltungVonDatenmigrationsaufgaben from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            // The owner is looked up by the Loid stored in the data object.
            Owner = Object.ObjectByLoid<User>(from.Owner);
        }

        public override string EntityName
        {
            get
            {
                return "Verwaltung von Datenmigrationsaufgaben";
            }
        }

        public static readonly string TableName = "VerwaltungVonDatenmigrationsaufgaben";
        /// <summary>
        /// The order of these names sets the column order of select lists built by
        /// GetColumnNamesAsString.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"};
        public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"};
        public static readonly string[] CompositionPropertyNames = new string[] {};


        public static string GetColumnNamesAsString(string prefix)
        {
            // Each column is qualified with the alias and bracketed. For example, prefix "x" turns
            // "Id" into "x.[Id]" and "Owner" into "x.[Owner]" before the names are joined.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static readonly string IdentifyingAttributeName = "";

        #region AlwaysTrue

        public static VerwaltungVonDatenmigrationsaufgaben NewObject() 
        {
            return Object.NewObject<VerwaltungVonDatenmigrationsaufgaben>();
        } 

        /// <summary>
        /// With no inverse attribute name, every object is included. Otherwise only objects whose
        /// named column equals the target's Id are included, and a target that is not an Object
        /// gives a null Id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null) 
        {
            var target = inverseAttributeTarget as global::de.ixvivia.Charis.Objects.Abstract.Object;
            var targetId = target?.Id;
            var elements = string.IsNullOrEmpty(inverseAttributeName) 
				? Object.AllObjects<VerwaltungVonDatenmigrationsaufgaben>()
				: Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(inverseAttributeName, targetId);
            // Objects without an Id are skipped. Each key is the object's string form followed by
            // a space and its technical Id string, and it maps to the numeric Id.
            return elements
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.GetValueOrDefault());
        }

        public static IList<VerwaltungVonDatenmigrationsaufgaben> AllObjects(DatabaseSettings? settings = null) 
        {
            return Object.AllObjects<VerwaltungVonDatenmigrationsaufgaben>(settings);
        }

        /// <summary>
        /// Returns at most 10 rows ordered by UpdatedOn then Id, which allows paging by passing the
        /// last seen UpdatedOn and Id as knownUpTo and knownUpToId. The joins and conditions are
        /// inserted into the SQL text as given.
        /// </summary>
        public static IList<VerwaltungVonDatenmigrationsaufgaben> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) 
        {
            var sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
            return ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgaben>(sql);
        } 

        public static VerwaltungVonDatenmigrationsaufgaben? ObjectById(int? id, DatabaseSettings? settings = null) 
        {
            return Object.ObjectById<VerwaltungVonDatenmigrationsaufgaben>(id, settings);
        }

        public static VerwaltungVonDatenmigrationsaufgaben? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) 
        {
            return Object.ObjectByLoid<VerwaltungVonDatenmigrationsaufgaben>(loid, settings);
        }

        public static VerwaltungVonDatenmigrationsaufgaben OwnObject()
        {
            return Object.OwnObject<VerwaltungVonDatenmigrationsaufgaben>();
        }



        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, bool? value) 
        {
            return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, Guid? value) 
        {
            return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, DateTime? value) 
        {
            return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, int? value) 
        {
            return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, decimal? value) 
        {
            return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, string? value) 
        {
            return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
        {
            return Object.ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgaben>(sql, settings);
        }

        /// <summary>
        /// A value that is not a string reaches the like condition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object? value) 
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object? value) 
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition? condition) 
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, (OrderByColumn?)null, false);
        }

        public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns) 
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, (string?)null, false);
        }

        public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns, string? name) 
        {
            // A single order column is wrapped in a one-element array, while a null order column
            // stays null.
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns==null?null:new []{orderByColumns}, name, false);
        }

        public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns) 
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, (string?)null, false);
        }

        public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, tableNameInSql, false);
        }

        #endregion
    }
}
