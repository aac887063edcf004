/*
 * Stores a record with a single Owner user reference and exposes every DataMigrationTaskExecution
 * as a child list for an administration view. Each lifecycle override calls the base class first
 * and then handles the Owner column, so the column arrays, update assignments, command parameters,
 * XML and data-object mappings must all change together when a column is added. The child list is
 * loaded on first read and cached until RefreshDynamicValues clears it. The static members forward
 * to the generic base queries, with the concrete VerwaltungVonDatenmigrationsaufgabenausführungen
 * type as the type argument, so they return that subclass and not this abstract base.
 */
namespace de.ixvivia.Assist.Objects.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;
    using System.Xml;

    using de.ixvivia.Charis.Conf;
    using de.ixvivia.Charis.Conf.Tracing;
    using de.ixvivia.Charis.Interfaces;
    using de.ixvivia.Charis.Objects;
    using de.ixvivia.Charis.Objects.Abstract;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Objects.Values;
    using de.ixvivia.Charis.Tools;

    using Object = de.ixvivia.Charis.Objects.Abstract.Object;

    public abstract class VerwaltungVonDatenmigrationsaufgabenausführungenBase : Object
    {
        /// <summary>
        /// Must match the static TableName further down, which the hand-built SQL in AllObjects
        /// uses instead of this property.
        /// </summary>
        public override string DbTableName { get { return "VerwaltungVonDatenmigrationsaufgabenausführungen"; } }

        /// <summary>
        /// Gives the administration UI a new child object to add; only the list attribute is
        /// recognised, and any other name returns null, which callers have to handle.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch(attributeName)
            {
                case "Datenmigrationsaufgabenausführungen": return NewObject<Objects.DataMigrationTaskExecution>();

                default: return null;
            }
        }

        /// <summary>
        /// Each row action below passes the list attribute name to the admin object and returns
        /// null, so the name string has to match the Datenmigrationsaufgabenausführungen property
        /// exactly.
        /// </summary>
        public virtual string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Datenmigrationsaufgabenausführungen");
            return null;
        }

        public virtual string DatenmigrationsaufgabenausführungInDatenmigrationsaufgabenausführungenAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Datenmigrationsaufgabenausführungen", true);
            return null;
        }

        public virtual string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Datenmigrationsaufgabenausführungen");
            return null;
        }

        public virtual string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Datenmigrationsaufgabenausführungen");
            return null;
        }

        public virtual string DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Datenmigrationsaufgabenausführungen");
            return null;
        }

        /// <summary>
        /// Returns the constant 1; nothing in the object's state changes the result.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int result = 1;

            return result;
        }

        /// <summary>
        /// Progress is reported before any copying, using the source's text, and a null source
        /// gives a null message; Owner is copied by reference inside quiet mode, and the finally
        /// block ends quiet mode even if the assignment throws.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonDatenmigrationsaufgabenausführungen source, ProgressObserver progressObserver = null)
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
        /// The start time is taken before base.DeepLoad so the logged duration covers the whole
        /// load; the finally block logs it even when loading throws.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;

            base.DeepLoad();

            StartQuietMode();
            try
            {
                if (Id == null)
                { }
                if (Loid == null)
                { }
                if (CreatedOn == null)
                { }
                if (UpdatedOn == null)
                { }
                if (SortKey == null)
                { }
                if (Owner == null)
                { }
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(MethodInfo.GetCurrentMethod(), start, ToString());
            }
        }

        /// <summary>
        /// v_Owner has to exist before anything reads or writes Owner, because both accessors
        /// dereference it; it is bound to this object under the column name "Owner".
        /// </summary>
        protected VerwaltungVonDatenmigrationsaufgabenausführungenBase()
        {
            v_Owner = new ReferenceByIdValue<Objects.User>(this, "Owner", false);
        }

        
        /// <summary>
        /// The setter compares with object.Equals and writes to the wrapper only when the user
        /// differs, so assigning the same user again leaves v_Owner untouched.
        /// </summary>
        public Objects.User Owner
        {
            get { return v_Owner._Value; }
            set { if (!object.Equals(v_Owner._Value, value)) v_Owner._Value = value; }
        }
        
        public ReferenceByIdValue<Objects.User> v_Owner { get; }
        
        /// <summary>
        /// Filled on first read from DataMigrationTaskExecutionBase.AllObjects with this object's
        /// DbSettings, so it holds every execution the query returns and is not filtered by this
        /// record; later reads reuse the cached list.
        /// </summary>
        public IList<Objects.DataMigrationTaskExecution> Datenmigrationsaufgabenausführungen
        {
            get { return datenmigrationsaufgabenausführungen ?? (datenmigrationsaufgabenausführungen = DataMigrationTaskExecutionBase.AllObjects(DbSettings)); }
        }

        protected IList<Objects.DataMigrationTaskExecution> datenmigrationsaufgabenausführungen;

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// The record counts as changed if the inherited fields or the Owner reference changed;
        /// this property adds no other value to check.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;

            return false;
        }

        public override void ReinitValues()
        {
            // Owner is reinitialised after the base values so the inherited state is restored
            // first.
            base.ReinitValues();
            v_Owner.Reinit();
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

        /// <summary>
        /// Setting the cache to null makes the next read of Datenmigrationsaufgabenausführungen
        /// query the database again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            datenmigrationsaufgabenausführungen = null;
        }

        /// <summary>
        /// Owner is assigned only when the dictionary has an "Owner" key, so a partial row leaves
        /// the current owner as it is; the quiet assignment works from the stored column value.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        /// <summary>
        /// The "Owner" name added here must line up with the parameter added in
        /// AddUpdateCommandParameters below, or the update statement loses its value.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // The stored value is the referenced user's Id from the wrapper, not the User object.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        /// <summary>
        /// Child elements are handled in document order, and element names other than Loid and
        /// Owner have no case and are skipped.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();
            try
            {
                foreach(XmlNode x in node.ChildNodes)
                {
                    string value = x.InnerText;
                    string loid = x.Attributes?["Loid"]?.Value;
                    switch(x.Name)
                    {
                        case "Loid":
                            // An empty text gives a null Loid; non-empty text that is not a valid
                            // GUID makes the Guid constructor throw, and the finally block still
                            // ends quiet mode.
                            Loid = string.IsNullOrEmpty(value)?(Guid?)null:new Guid(value);
                            // The record is written as soon as the Loid element is read, so any
                            // Owner element that comes later in the XML is applied after this
                            // write.
                            WriteToDatabase();
                            break;
                        case "Owner":
                            // The owner comes from the element's Loid attribute, not its text, and
                            // is looked up by the Loid column; a missing attribute clears the
                            // owner, and a malformed one makes Guid.Parse throw.
                            Owner = string.IsNullOrEmpty(loid)?null:ObjectByValue<Objects.User>("Loid", Guid.Parse(loid));
                            break;
                        // The list is not read back from XML; its contents come from the database
                        // query behind the property.
                        case "Datenmigrationsaufgabenausführungen": continue;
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
            
            XmlWriterExtension.WriteElement(writer, "Owner", Owner);
            // Because the property loads all executions, every one of them is written under this
            // element, cast to the framework Object type.
            XmlWriterExtension.WriteElement(writer, "Datenmigrationsaufgabenausführungen", Datenmigrationsaufgabenausführungen?.Select(x => (Object) x).ToArray());
        }

        /// <summary>
        /// References are reduced to their Loids; list entries without a Loid are left out, so
        /// three executions where one has a null Loid produce a list of two GUIDs.
        /// </summary>
        public DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen ToDataObject()
        {
            var result = new DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen
                         {
                             Id = Id,
                             Loid = Loid,
                             CreatedOn = CreatedOn,
                             UpdatedOn = UpdatedOn,
                             SortKey = SortKey,
                         };

            result.Owner =  Owner?.Loid;
            result.Datenmigrationsaufgabenausführungen = Datenmigrationsaufgabenausführungen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            return result;
        }

        /// <summary>
        /// Only Loid, CreatedOn, UpdatedOn and Owner are taken from the data object; Id, SortKey
        /// and the list keep their current values. Owner is resolved from its Loid through
        /// ObjectByLoid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            
            Owner = ObjectByLoid<Objects.User>(from.Owner);
        }

        public override string EntityName { get { return "Verwaltung von Datenmigrationsaufgabenausführungen"; } }

        public static readonly string TableName = "VerwaltungVonDatenmigrationsaufgabenausführungen";

        /// <summary>
        /// The order here sets the column order of the select list built by GetColumnNamesAsString;
        /// both arrays hold the same six columns.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { 
            "Id", 
            "Loid", 
            "CreatedOn", 
            "UpdatedOn", 
            "SortKey", 
            "Owner"
        };

        public static readonly string[] AllColumnNames = new string[] { 
            "Id", 
            "Loid", 
            "CreatedOn", 
            "UpdatedOn", 
            "SortKey", 
            "Owner"
        };

        public static readonly string[] CompositionPropertyNames = new string[] { 
        };

        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Prefixes and brackets each column, so the prefix "x" gives x.[Id], x.[Loid] and so on
        /// through x.[Owner], joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return StringListExtension.ToCommaSeparatedString(ColumnNames.Select(name => prefix + ".[" + name + "]"));
        }

        public static VerwaltungVonDatenmigrationsaufgabenausführungen NewObject()
        {
            return NewObject<VerwaltungVonDatenmigrationsaufgabenausführungen>();
        }

        /// <summary>
        /// With no inverse attribute name, all objects are used; otherwise the objects are filtered
        /// on that column against the target's Id, which is null when the target is not a framework
        /// Object. Objects without an Id are skipped, and ToDictionary throws if two objects give
        /// the same text-plus-id key.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = default, object inverseAttributeTarget = default)
        {
            var inverseTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;

            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseTargetId)).Where(x => x.Id != null).ToDictionary(x => (string) $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<VerwaltungVonDatenmigrationsaufgabenausführungen>(settings);
        }

        /// <summary>
        /// Returns at most ten rows, ordered by UpdatedOn and then Id. The joins and conditions are
        /// placed into the SQL text as given, and the fixed 1=1 means additionalConditions must
        /// begin with a connective such as "and". knownUpTo and knownUpToId go to
        /// GetKnownUpToSqlCondition together with the alias x.
        /// </summary>
        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            var statement = 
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
    x.Id asc";

            return ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgabenausführungen>(statement);
        }

        public static VerwaltungVonDatenmigrationsaufgabenausführungen ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<VerwaltungVonDatenmigrationsaufgabenausführungen>(id, settings);
        }

        public static VerwaltungVonDatenmigrationsaufgabenausführungen ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<VerwaltungVonDatenmigrationsaufgabenausführungen>(loid, settings);
        }

        public static VerwaltungVonDatenmigrationsaufgabenausführungen OwnObject()
        {
            return OwnObject<VerwaltungVonDatenmigrationsaufgabenausführungen>();
        }

        /// <summary>
        /// The overloads below differ only in the value's type, and each one forwards to the
        /// generic base query for this concrete type.
        /// </summary>
        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
        }

        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgabenausführungen>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with "as string", so a non-string value reaches LikeCondition as
            // null.
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), new LikeCondition(columnName, value as string), false);
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), new EqualCondition(new EqualColumn(columnName), value), false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The cast to OrderByColumn on null selects the single-column base overload, which
            // would otherwise be ambiguous.
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, (OrderByColumn) null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single sort column is wrapped in a one-element array, while null is passed on as
            // null, meaning no ordering.
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns == null ? null : new[] {orderByColumns}, name, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, tableNameInSql, false);
        }
    }
}
