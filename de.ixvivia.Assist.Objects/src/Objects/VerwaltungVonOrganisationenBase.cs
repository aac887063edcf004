/*
 * Maps one record type to the "VerwaltungVonOrganisationen" table. It holds three own values,
 * Owner, Suchbegriff and Mengenanzeige, each kept in a value holder created by the constructor,
 * plus an "Organisationen" list that is loaded lazily. Values reach the object from database rows,
 * XML nodes or a data object, and leave it through update assignments and parameters, XML output
 * or ToDataObject. Every override calls its base first and then handles these three values. Bulk
 * assignments run between StartQuietMode and StopQuietMode inside try/finally, so quiet mode is
 * ended even when an assignment throws. The static members pass the concrete
 * VerwaltungVonOrganisationen type to the generic helpers of Object.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.SqlHelper;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
    #pragma warning disable CS0109, CS0162, CS1591

    public abstract partial class VerwaltungVonOrganisationenBase: de.ixvivia.Charis.Objects.Abstract.Object
    {
        public static readonly string TableName = "VerwaltungVonOrganisationen";
        /// <summary>
        /// GetColumnNamesAsString builds its select list from these names, so the list must match
        /// the table's columns. Organisationen is not a column: it comes from the Organisation
        /// table.
        /// </summary>
        public static readonly string[] ColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Mengenanzeige"};
        public static readonly string[] AllColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Mengenanzeige"};
        /// <summary>
        /// Empty, so Organisationen is not registered here as a composition property, although
        /// AddObjectFor and the row actions below handle it by name.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = {};
        public static readonly string IdentifyingAttributeName = "";

        public override string DbTableName
        {
            get { return TableName; }
        }

        /// <summary>
        /// Only "Organisationen" yields a new Organisation object. Any other attribute name,
        /// including null, returns null, so callers must check the result.
        /// </summary>
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Organisationen":
                    return NewObject<Organisation>();

            }
            return null;
        }

        /// <summary>
        /// Each row action below passes the fixed composition name "Organisationen" to the
        /// administration object and returns null. The action on the selected or new row is done
        /// entirely by IObjectAdministration.
        /// </summary>
        public virtual string OrganisationAusOrganisationenÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Organisationen");
            return null;
        }

        public virtual string OrganisationInOrganisationenAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.AddRow("Organisationen", true);
            return null;
        }

        public virtual string OrganisationAusOrganisationenLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Organisationen");
            return null;
        }

        public virtual string OrganisationAusOrganisationenNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Organisationen");
            return null;
        }

        public virtual string OrganisationAusOrganisationenNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Organisationen");
            return null;
        }

        #region Count

        /// <summary>
        /// Always returns 1, whatever the number of Organisationen.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var result = 1;
            return result;
        }

        #endregion

        #region Copy

        /// <summary>
        /// Reports progress before copying anything, then lets the base copy its part, then copies
        /// the three own values in quiet mode. Owner is assigned the same User instance as the
        /// source. Organisationen is not copied. With a null source, the three values become null.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonOrganisationen source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                Suchbegriff = source?.Suchbegriff;
                Mengenanzeige = source?.Mengenanzeige;
            }
            finally
            {
                StopQuietMode();
            }
        }

        #endregion

        #region Prefetch

        /// <summary>
        /// Each empty if only evaluates a property getter, so the sole effect is whatever that
        /// getter does when read. The duration is logged in the finally block, so it is recorded
        /// even if loading throws.
        /// </summary>
        public override void DeepLoad()
        {
            var t0 = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if(Id == null) {}
                if(Loid == null) {}
                if(CreatedOn == null) {}
                if(UpdatedOn == null) {}
                if(SortKey == null) {}
                if(Owner == null) {}
                if(Suchbegriff == null) {}
                if(Mengenanzeige == null) {}
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(MethodBase.GetCurrentMethod(), t0, this.ToString());
            }
        }

        #endregion

        #region Values

        /// <summary>
        /// Prefetch Property for Owner
        /// </summary>
        public User Owner
        {
            get { return v_Owner._Value; }
            set
            {
                // Assigns only when the new User differs by Equals, unlike the Suchbegriff and
                // Mengenanzeige setters, which always assign.
                if(!Equals(v_Owner._Value, value))
                    v_Owner._Value = value;
            }
        }

        /// <summary>
        /// Prefetch Property for Owner
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// Each holder is given the same name as its column. UpdateObjectFromPersistentValues,
        /// AddUpdateAssignment and the XML code rely on these names matching.
        /// </summary>
        protected VerwaltungVonOrganisationenBase()
        {
            v_Owner = new ReferenceByIdValue<User>(this, "Owner");
            v_Suchbegriff = new StringValue(this, "Suchbegriff");
            v_Mengenanzeige = new StringValue(this, "Mengenanzeige");
        }

        #endregion

        #region Composition

        /// <summary>
        /// Cache for the Organisationen getter. Null means not loaded yet. RefreshDynamicValues
        /// sets it back to null.
        /// </summary>
        protected IList<Organisation> organisationen;

        /// <summary>
        /// Get the list of associated objects for the 'Organisationen' composition
        /// </summary>
        public IList<Organisation> Organisationen
        {
            // Loads every Organisation through OrganisationBase.AllObjects with this object's
            // DbSettings, without filtering by this record, and keeps the list for later calls. If
            // the load yields null, the next read queries again.
            get { return organisationen ?? (organisationen = OrganisationBase.AllObjects(DbSettings)); }
        }

        /// <summary>
        /// Prefetch Property for Suchbegriff
        /// </summary>
        public string Suchbegriff
        {
            get { return v_Suchbegriff._Value; }
            set
            {
                v_Suchbegriff._Value = value;
            }
        }

        /// <summary>
        /// Prefetch Property for Suchbegriff
        /// </summary>
        public StringValue v_Suchbegriff { get; }

        /// <summary>
        /// Prefetch Property for Mengenanzeige
        /// </summary>
        public string Mengenanzeige
        {
            get { return v_Mengenanzeige._Value; }
            set
            {
                v_Mengenanzeige._Value = value;
            }
        }

        /// <summary>
        /// Prefetch Property for Mengenanzeige
        /// </summary>
        public StringValue v_Mengenanzeige { get; }

        #endregion

        #region Amendments

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Reports a change if the base or any of the three value holders reports one, and stops at
        /// the first true.
        /// </summary>
        public override bool IsAmended()
        {
            if(base.IsAmended()) return true;
            if(v_Owner.IsAmended()) return true;
            if(v_Suchbegriff.IsAmended()) return true;
            if(v_Mengenanzeige.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Reinitialises the base values first, then each own holder, so all four parts are reset
        /// together.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_Suchbegriff.Reinit();
            v_Mengenanzeige.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        #endregion

        #region DB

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
            // Dropping the cached list makes the next read of Organisationen load it again from
            // the database.
            organisationen = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Assigns only the keys present in the row dictionary. A missing key leaves the
            // current value unchanged, so partial rows are allowed.
            if(value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if(value.ContainsKey("Suchbegriff")) v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
            if(value.ContainsKey("Mengenanzeige")) v_Mengenanzeige.AssignValueQuietly(value["Mengenanzeige"], "Mengenanzeige");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // These names must follow the same order and set as the parameters added in
            // AddUpdateCommandParameters, so that each assignment has a value.
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "Suchbegriff");
            AddUpdateAssignment(assignments, "Mengenanzeige");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Owner is stored through the holder's Id, the referenced row id, not through the User
            // object itself.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
            AddDbParameter(parameters, "Mengenanzeige", Mengenanzeige);
        }

        #endregion

        #region Xml Serialization

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Handles child elements by name. Unknown names fall to the default branch and are
                // ignored. The Organisationen element that WriteXml emits is skipped on read.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var content = childNode.InnerText;
                    var referenceByLoidValue = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            // An empty Loid becomes null. Malformed text makes the Guid
                            // constructor throw, and the finally block still ends quiet mode.
                            // WriteToDatabase runs as soon as this node is read, so values from
                            // nodes that come after it are assigned after this write.
                            Loid = string.IsNullOrEmpty(content) ? (Guid?) null : new Guid(content);
                            WriteToDatabase();
                            break;
                        case "Owner":
                            // Owner is taken from the element's Loid attribute, not its inner
                            // text, and looked up as a User by Loid. A missing or empty attribute
                            // gives null. A malformed Guid makes Guid.Parse throw.
                            Owner = string.IsNullOrEmpty(referenceByLoidValue) ? null : Object.ObjectByValue<User>("Loid", Guid.Parse(referenceByLoidValue));
                            break;
                        case "Organisationen":
                            break;
                        case "Suchbegriff":
                            Suchbegriff = content;
                            break;
                        case "Mengenanzeige":
                            Mengenanzeige = content;
                            break;
                        default:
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
            writer.WriteElement("Owner", Owner);
            // Writes the composition as an array of base Object items. If Organisationen is null,
            // null is passed instead of an array.
            writer.WriteElement("Organisationen", Organisationen?.Select(x => (Object) x).ToArray());
            writer.WriteElement("Suchbegriff", Suchbegriff);
            writer.WriteElement("Mengenanzeige", Mengenanzeige);
        }

        #endregion

        #region Converter

        public DataObjects.VerwaltungVonOrganisationen ToDataObject()
        {
            // Turns references into Loids. Owner becomes its Loid, or null. Organisationen becomes
            // the list of Loids of the loaded organisations, and entries without a Loid are
            // dropped, so three organisations with one lacking a Loid give two Guids.
            var result = new DataObjects.VerwaltungVonOrganisationen 
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                Organisationen = Organisationen?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid!).ToList(),
                Suchbegriff = Suchbegriff,
                Mengenanzeige = Mengenanzeige,
            };
            return result;
        }

        /// <summary>
        /// Unlike ToDataObject, this method does not set Id, SortKey or Organisationen. Owner is
        /// resolved by looking up a User with the given Loid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.VerwaltungVonOrganisationen from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Owner = Object.ObjectByLoid<User>(from.Owner);
            Suchbegriff = from.Suchbegriff;
            Mengenanzeige = from.Mengenanzeige;
        }

        #endregion

        #region Entity

        public override string EntityName
        {
            get
            {
                return "Verwaltung von Organisationen";
            }
        }

        public static string GetColumnNamesAsString(string prefix)
        {
            // Qualifies each column with the prefix and brackets, then joins the parts. The prefix
            // "x" gives x.[Id] through x.[Mengenanzeige] for all eight columns.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        #endregion

        #region DB Access

        /// <summary>
        /// Create a new VerwaltungVonOrganisationen
        /// </summary>
        public static VerwaltungVonOrganisationen NewObject()
        {
            return Object.NewObject<VerwaltungVonOrganisationen>();
        }

        /// <summary>
        /// Provide a dictionary of current VerwaltungVonOrganisationen mapping unique keys to object ids
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? inverseTargetId = (inverseAttributeTarget as Object)?.Id;
            // Without an inverse name, all objects are used. Otherwise it takes the objects whose
            // named column equals the target's Id, and a target that is not an Object gives a null
            // id. Objects without an Id are dropped. Each key is the object's string form plus its
            // technical id string, and ToDictionary throws if two objects produce the same key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonOrganisationen>() : ObjectsByValue<VerwaltungVonOrganisationen>(inverseAttributeName, inverseTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Retrieve all VerwaltungVonOrganisationen
        /// </summary>
        public  static IList<VerwaltungVonOrganisationen> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<VerwaltungVonOrganisationen>(settings);
        }

        /// <summary>
        /// Retrieve all VerwaltungVonOrganisationen matching additional joins, conditions or parameters
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, oldest UpdatedOn first, with Id breaking ties, so repeated
            // calls with knownUpTo and knownUpToId can page forward. The joins and conditions are
            // inserted as given after "1=1", so each condition must begin with its own connective
            // such as "and".
            var sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
            return ObjectsUsingSql<VerwaltungVonOrganisationen>(sql);
        }

        /// <summary>
        /// Retrieve a single VerwaltungVonOrganisationen by id
        /// </summary>
        public static VerwaltungVonOrganisationen ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<VerwaltungVonOrganisationen>(id, settings);
        }

        /// <summary>
        /// Retrieve a single VerwaltungVonOrganisationen by loid
        /// </summary>
        public static VerwaltungVonOrganisationen ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<VerwaltungVonOrganisationen>(loid, settings);
        }

        /// <summary>
        /// Get the object that corresponds to the current session user
        /// </summary>
        public static VerwaltungVonOrganisationen OwnObject()
        {
            return OwnObject<VerwaltungVonOrganisationen>();
        }

        /// <summary>
        /// Retrieve all VerwaltungVonOrganisationen by value
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        /// <summary>
        /// Retrieve all VerwaltungVonOrganisationen by value
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        /// <summary>
        /// Retrieve all VerwaltungVonOrganisationen by value
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        /// <summary>
        /// Retrieve all VerwaltungVonOrganisationen by value
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        /// <summary>
        /// Retrieve all VerwaltungVonOrganisationen by value
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        /// <summary>
        /// Retrieve all VerwaltungVonOrganisationen by value
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        /// <summary>
        /// Retrieve all VerwaltungVonOrganisationen matching sql statement
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<VerwaltungVonOrganisationen>(sql, settings);
        }

        #endregion

        #region SQL Generation

        /// <summary>
        /// Build Sql statement using like condition
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with "as string", so any value that is not a string gives the
            // LikeCondition a null value.
            return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Build Sql statement
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), new EqualCondition(new EqualColumn(columnName) ,value));
        }

        /// <summary>
        /// Build Sql statement
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The null is cast to OrderByColumn to select the single-column overload of the base
            // BuildSelectStatement.
            return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, (OrderByColumn) null);
        }

        /// <summary>
        /// Build Sql statement
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, null);
        }

        /// <summary>
        /// Build Sql statement
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // Wraps a single order column in a one-element array. Null stays null, which means no
            // ordering.
            return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
        }

        /// <summary>
        /// Build Sql statement
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            // Passes the order list unchanged. The table alias is left to the base overload's
            // default.
            return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns);
        }

        /// <summary>
        /// Build Sql statement
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // Lets the caller choose how the table is named in the generated SQL, for use when the
            // statement is combined with other SQL.
            return BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, tableNameInSql);
        }

        #endregion
    }
}
