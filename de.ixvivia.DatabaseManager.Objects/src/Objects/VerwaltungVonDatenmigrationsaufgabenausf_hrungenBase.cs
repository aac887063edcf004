/*
 * Provides the abstract, persistent base for an administration object that holds one Owner
 * reference to a User and exposes a list of DataMigrationTaskExecution objects. The row actions
 * and AddObjectFor all use the attribute name "Datenmigrationsaufgabenausführungen" and hand the
 * work to IObjectAdministration. The persistence overrides each call the base first and then add
 * Owner handling: loading persisted values, update assignments and parameters, amended checks and
 * reinitialisation. The list is loaded lazily and dropped in RefreshDynamicValues, so the next
 * read queries it again. XML and data-object conversion carry Owner by its Loid, while the
 * database update carries its Id. The static members pass this concrete type to the generic query
 * and SQL helpers of the base class.
 */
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
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{

    /// <summary>
    ///     <para>
    /// Verwaltung zum Anlegen, Löschen und Ändern von
    /// Datenmigrationsaufgabenausführungen
    /// </para>
    /// </summary>
    public abstract class VerwaltungVonDatenmigrationsaufgabenausführungenBase : Object
    {
        /// <summary>
        /// Holds the same string as the static TableName further down.
        /// </summary>
        public override string DbTableName => "VerwaltungVonDatenmigrationsaufgabenausführungen";

        /// <summary>
        /// The match is exact and case-sensitive, so any other name, including null, gives null and
        /// no new row object.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            if (attributeName == "Datenmigrationsaufgabenausführungen")
            {
                return NewObject<DataMigrationTaskExecution>();
            }

            return null;
        }

        /// <summary>
        /// Each row action passes the same attribute name used by AddObjectFor and the list
        /// property to the administration, then returns null.
        /// </summary>
        public virtual string DatenmigrationsaufgabenausführungÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Datenmigrationsaufgabenausführungen");
            
            return null;
        }

        public virtual string DatenmigrationsaufgabenausführungAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Datenmigrationsaufgabenausführungen", true);
            return null;
        }
        
        public virtual string DatenmigrationsaufgabenausführungLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Datenmigrationsaufgabenausführungen");
            
            return null;
        }
        
        public virtual string DatenmigrationsaufgabenausführungNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Datenmigrationsaufgabenausführungen");
            return null;
        }
        
        public virtual string DatenmigrationsaufgabenausführungNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Datenmigrationsaufgabenausführungen");
            return null;
        }
        /// <summary>
        /// Returns a fixed 1 whatever the object holds.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1;
        }
        #region Additional

        /// <summary>
        /// The progress message comes from the source's ToString and is skipped when source is
        /// null. Owner is assigned by reference, so both objects then point to the same User. The
        /// execution list is not copied.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonDatenmigrationsaufgabenausführungen source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // The finally block ends quiet mode even if the Owner assignment throws.
            StartQuietMode();

            try
            {
                this.Owner = source?.Owner;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// The start time is taken before base.DeepLoad, so the logged duration also covers the
        /// base class's loading.
        /// </summary>
        public override void DeepLoad()
        {
            var startedOn = DateTime.Now;
            base.DeepLoad();

            StartQuietMode();

            try
            {
                // The results are thrown away. These reads matter only through whatever their
                // getters do, for example resolving the Owner reference. The execution list is not
                // read here.
                _ = this.Id.HasValue;
                _ = this.Loid.HasValue;
                _ = this.CreatedOn.HasValue;
                _ = this.UpdatedOn.HasValue;
                _ = this.SortKey.HasValue;
                _ = this.Owner;
            }
            finally
            {
                StopQuietMode();
                
                // Runs in the finally block, so the duration is logged even when loading throws.
                var currentMethod = MethodBase.GetCurrentMethod();
                if (currentMethod != null)
                    Log.LogDuration(currentMethod, startedOn, ToString());
            }
        }
        
        #endregion

        /// <summary>
        /// Creates v_Owner once, under the property name "Owner". The persistence and XML code
        /// below look it up by that same name.
        /// </summary>
        protected VerwaltungVonDatenmigrationsaufgabenausführungenBase()
        {
            // Owner is a plain reference, not a composition.
            this.v_Owner = new ReferenceByIdValue<User>(this, nameof (Owner), isComposition: false);
        }

        public User Owner
        {
            get => this.v_Owner._Value;
            set
            {
                // The static Equals also handles null on either side. Setting the User that is
                // already there leaves the value wrapper untouched.
                if (!Equals(this.v_Owner._Value, value))
                {
                    this.v_Owner._Value = value;
                }
            }
        }

        /// <summary>
        /// Get-only and assigned only in the constructor, so the wrapper instance never changes
        /// after construction.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// On first read this loads every DataMigrationTaskExecution for DbSettings, with no filter
        /// tied to this object, and caches the list. A null backing field, or a null result, causes
        /// a fresh query on the next read.
        /// </summary>
        public IList<DataMigrationTaskExecution> Datenmigrationsaufgabenausführungen => datenmigrationsaufgabenausführungen ?? (datenmigrationsaufgabenausführungen = DataMigrationTaskExecution.AllObjects(DbSettings));
        protected IList<DataMigrationTaskExecution> datenmigrationsaufgabenausführungen;

        public override void OnAmended()
        {
            base.OnAmended();
        }
        
        /// <summary>
        /// True if either the base values or the Owner reference count as changed. The execution
        /// list is not part of this check.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
                return true;
            if (this.v_Owner.IsAmended())
                return true;
            return false;
        }

        /// <summary>
        /// The Owner wrapper is reinitialised after the base values.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            this.v_Owner.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() =>
            base.DeleteCompositions();

        /// <summary>
        /// Clearing the cache makes the next read of Datenmigrationsaufgabenausführungen query the
        /// database again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            this.datenmigrationsaufgabenausführungen = null;
        }

        /// <summary>
        /// Owner is assigned only when the dictionary has an "Owner" key. If the key is missing,
        /// the current Owner stays as it is.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(
            IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey(nameof (Owner)))
                this.v_Owner.AssignValueQuietly(value[nameof (Owner)], nameof (Owner));
        }

        /// <summary>
        /// The assignment name here and the parameter name in AddUpdateCommandParameters are both
        /// "Owner" and must stay the same.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            this.AddUpdateAssignment(assignments, nameof (Owner));
        }

        /// <summary>
        /// The Owner column is written with the referenced User's Id, not its Loid.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            this.AddDbParameter(parameters, nameof (Owner), this.v_Owner.Id);
        }

        /// <summary>
        /// Child elements are handled in document order. Only "Loid" and "Owner" are used, and any
        /// other element is skipped.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();

            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string innerText = childNode.InnerText;
                    // The Loid attribute is read for every child element but is used only by the
                    // "Owner" case.
                    string loid = childNode.Attributes?[@"Loid"]?.Value; 

                    switch (childNode.Name)
                    {
                        case "Loid":
                            // Empty text sets Loid to null. Text that is not a valid GUID makes
                            // the Guid constructor throw. The new Loid is written to the database
                            // at once, before any later elements are processed.
                            Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            // Owner is taken from the element's Loid attribute, not its inner
                            // text, and the User is found by matching its "Loid" column. A missing
                            // or empty attribute clears Owner.
                            Owner = string.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", Guid.Parse(loid));
                            break;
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
     
            // Owner is written as an element before the execution list.
            writer.WriteElement("Owner", this.Owner);
			
            // Select(x => x) only copies the cached list into an array. If the list is null, null
            // is passed on.
            writer.WriteElement("Datenmigrationsaufgabenausführungen", this.Datenmigrationsaufgabenausführungen?.Select(x => x).ToArray());
        }

        /// <summary>
        /// References become Guids. Owner becomes its Loid, and executions without a Loid are left
        /// out. For example, three executions of which one has no Loid give a list of two Guids.
        /// </summary>
        public DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen ToDataObject() => new DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Owner = Owner?.Loid,
            Datenmigrationsaufgabenausführungen = Datenmigrationsaufgabenausführungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()
        
        };
        

        /// <summary>
        /// Only Loid, the timestamps and Owner are taken over. Id, SortKey and the execution list
        /// stay unchanged, and Owner is looked up from the given Guid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Owner = ObjectByLoid<User>(from.Owner);
            
        }

        public override string  EntityName => "Verwaltung von Datenmigrationsaufgabenausführungen";

        public static readonly string TableName = "VerwaltungVonDatenmigrationsaufgabenausführungen";

        /// <summary>
        /// Holds the same entries as AllColumnNames. GetColumnNamesAsString builds the select list
        /// from this array.
        /// </summary>
        public static readonly string[] ColumnNames = new[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };

        public static readonly string[] AllColumnNames = new[]
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };

        /// <summary>
        /// Empty, so this type declares no composition properties by name.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[0];

        public static readonly string IdentifyingAttributeName =
            "";

        /// <summary>
        /// With prefix "x" this gives x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn], x.[SortKey]
        /// and x.[Owner], joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames
            .Select(name => prefix + @".[" + name + @"]").ToCommaSeparatedString();
        }
        
        public static VerwaltungVonDatenmigrationsaufgabenausführungen NewObject()
        {
            return Object.NewObject<VerwaltungVonDatenmigrationsaufgabenausführungen>();
        }
        
        /// <summary>
        /// Keys combine ToString with the technical form of v_Id, and values are the Ids. Objects
        /// without an Id are skipped. A target that is not an Object gives a null inverseId, which
        /// selects the int? overload of ObjectsByValue. Two objects with the same key make
        /// ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseId = (inverseAttributeTarget as Object)?.Id;
            
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        
        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<VerwaltungVonDatenmigrationsaufgabenausführungen>(settings);
        }
        
        /// <summary>
        /// Returns at most 10 rows, ordered by UpdatedOn and then Id, starting after the known
        /// position given by knownUpTo and knownUpToId. additionalJoins and additionalConditions
        /// are placed into the SQL text as given. Because the conditions follow "1=1", they must
        /// begin with a connective such as "and". No settings are passed, so the default database
        /// settings apply.
        /// </summary>
        public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            return
                ObjectsUsingSql(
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
        /// C# chooses among these overloads by the value's type. A bare null literal is ambiguous
        /// between them, so callers must pass a typed value.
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
            // The value is converted with "as string", so any value that is not a string reaches
            // the LIKE condition as null.
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition: new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition: new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition)
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, (Charis.Objects.SqlHelper.OrderByColumn) null, false);
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // A single order-by column is wrapped in a one-element array, and null stays null.
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns == null ? null : new[] {orderByColumns}, name);
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
        {
            // The explicit cast picks the base overload that takes a list of order-by columns,
            // rather than this method calling itself.
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, (IList<Charis.Objects.SqlHelper.OrderByColumn>) orderByColumns);
        }

        public static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, tableNameInSql);
        }
    }
}
