// Joined from DatabaseManager's VerwaltungVonServerBase (same table and columns).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.SolutionManager.Objects.Objects
{

    public abstract class VerwaltungVonServerBase : Charis.Objects.Abstract.Object
    {

        #region Static properties

        #region Table definition

        /// <summary>
        /// Name of the database table in the database for this class
        /// </summary>
        public static readonly string TableName = "VerwaltungVonServer";

        /// <summary>
        /// Names of the columns for this class. The names match the property names of the generated properties.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Organisation" };

        /// <summary>
        /// Names of all the columns in the destination database table, except the auto-generated "Id".
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "Organisation" };
        #endregion


        #region Static columns
        public static string GetColumnNamesAsString(string prefix)
        {
            // Every column is qualified with the alias and bracketed. For example, prefix "x"
            // gives "x.[Id], x.[Loid], …".
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        #endregion


        #region Factory methods

        /// <summary>
        /// Creates a new object for the current user using a local database connection.
        /// </summary>
        public static VerwaltungVonServer NewObject()
        {
            return NewObject<VerwaltungVonServer>();
        }

        /// <summary>
        /// Map with all objects from the database (or a limited number) for cross-matching purposes.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Only an Object target contributes an Id. Any other target, or null, filters on a
            // null value.
            var inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // The key joins the object's display text with its technical Id, so two objects with
            // the same text still get different keys. Objects without an Id are skipped, because
            // ToDictionary would otherwise fail on them.
            return (String.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.GetValueOrDefault());
        }

        public static IList<VerwaltungVonServer> AllObjects(Charis.Conf.DatabaseSettings settings = null)
        {
            return AllObjects<VerwaltungVonServer>(settings);
        }

        /// <summary>
        /// Returns a list with objects from the database table, sorted by the technical timestamp 'UpdatedOn'.
        ///
        /// Here the SQL query can be modified using the parameters 'additionalJoins' and 'additionalConditions' to fine tune the returned data.
        /// </summary>
        public static IList<VerwaltungVonServer> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // At most 10 rows are returned. They are ordered by UpdatedOn and then Id, so a caller
            // can page by passing the last seen timestamp and Id as knownUpTo and knownUpToId.
            // additionalJoins and additionalConditions are inserted into the SQL text as they are,
            // so conditions must begin with "and".
            return ObjectsUsingSql(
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
    x.Id asc"
            );
        }

        public static VerwaltungVonServer ObjectById(int? id, Charis.Conf.DatabaseSettings settings = null)
        {
            return ObjectById<VerwaltungVonServer>(id, settings);
        }

        public static VerwaltungVonServer ObjectByLoid(Guid? loid, Charis.Conf.DatabaseSettings settings = null)
        {
            return ObjectByLoid<VerwaltungVonServer>(loid, settings);
        }

        /// <summary>
        /// Returns the single object for the current user or null if no such object exists
        /// </summary>
        public static VerwaltungVonServer OwnObject()
        {
            return OwnObject<VerwaltungVonServer>();
        }

        /// <summary>
        /// Returns a list of all objects with the given value in the given column.
        /// </summary>
        public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<VerwaltungVonServer>(columnName, value);
        }
        /// <summary>
        /// Returns a list of all objects with the given value in the given column.
        /// </summary>
        public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<VerwaltungVonServer>(columnName, value);
        }
        /// <summary>
        /// Returns a list of all objects with the given value in the given column.
        /// </summary>
        public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<VerwaltungVonServer>(columnName, value);
        }
        /// <summary>
        /// Returns a list of all objects with the given value in the given column.
        /// </summary>
        public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<VerwaltungVonServer>(columnName, value);
        }
        /// <summary>
        /// Returns a list of all objects with the given value in the given column.
        /// </summary>
        public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<VerwaltungVonServer>(columnName, value);
        }
        /// <summary>
        /// Returns a list of all objects with the given value in the given column.
        /// </summary>
        public static IList<VerwaltungVonServer> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<VerwaltungVonServer>(columnName, value);
        }
        public static IList<VerwaltungVonServer> ObjectsUsingSql(string sql, Charis.Conf.DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<VerwaltungVonServer>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonServer), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonServer), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(VerwaltungVonServer), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonServer), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            return BuildSelectStatement(typeof(VerwaltungVonServer), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonServer), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonServer), condition, orderByColumns, tableNameInSql);
        }

        /// <summary>
        /// All properties which reference other, compositon objects are listed here.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {
        };
        #endregion
        #endregion

        /// <summary>
        /// Returns parent objects for the owning objects via addOjects()
        /// </summary>
        public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            // Returns a new, empty object of the element type for the given list property, or null
            // for any other name.
            switch (attributeName)
            {
                case nameof(ErlaubteOrgniasationen):
                    return Charis.Objects.Abstract.Object.NewObject<Organisation>();
                case nameof(Server):
                    return Charis.Objects.Abstract.Object.NewObject<Server>();
                default:
                    return null;
            }
        }
        /// <summary>
        /// Returns the name of the target table in the database for this class. Used for validating aggregations.
        /// </summary>
        public override string DbTableName => TableName;

        protected VerwaltungVonServerBase()
        {
            // The false argument is passed to both references. Its meaning is defined by
            // ReferenceByIdValue.
            v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner), false);
            v_Suchbegriff = new StringValue(this, nameof(Suchbegriff));
            v_Organisation = new ReferenceByIdValue<Organisation>(this, nameof(Organisation), false);
        }

        /// <summary>
        ///	Required: true
        ///	Identifying: false
        ///	UnitOfMeasurement: "None"
        ///	Default: null
        ///	DatabaseDefault: null
        ///
        ///
        /// </summary>
        public User Owner
        {
            get => v_Owner._Value;
            // Assigning an equal value is skipped, so the value does not register a change.
            set { if (!Equals(v_Owner._Value, value)) { v_Owner._Value = value; } }
        }
        public ReferenceByIdValue<User> v_Owner { get; }
        /// <summary>
        ///	Required: false
        ///	Identifying: false
        ///	UnitOfMeasurement: "None"
        ///	Default: null
        ///	DatabaseDefault: null
        ///
        ///
        /// </summary>
        public string Suchbegriff
        {
            get => v_Suchbegriff._Value;
            set { v_Suchbegriff._Value = value; }
        }
        public StringValue v_Suchbegriff { get; }
        /// <summary>
        /// Bereits eingetragene Benutzer
        /// </summary>
        public IList<Organisation> ErlaubteOrgniasationen => erlaubteOrgniasationen ?? (erlaubteOrgniasationen = GetErlaubteOrgniasationen());
        protected IList<Organisation> erlaubteOrgniasationen;
        public abstract IList<Organisation> GetErlaubteOrgniasationen();
        /// <summary>
        ///	Required: false
        ///	Identifying: false
        ///	UnitOfMeasurement: "None"
        ///	Default: null
        ///	DatabaseDefault: null
        ///
        ///
        /// </summary>
        public Organisation Organisation
        {
            get => v_Organisation._Value;
            set { if (!Equals(v_Organisation._Value, value)) { v_Organisation._Value = value; } }
        }
        public ReferenceByIdValue<Organisation> v_Organisation { get; }
        /// <summary>
        /// Anzeige
        /// </summary>
        public string Anzeige
        {
            // A null result from GetAnzeige is not cached, so GetAnzeige runs again on the next
            // read.
            get {
                if (anzeige != null) { return anzeige; }
                anzeige = GetAnzeige();
                return anzeige;
            }
        }
        protected string anzeige;
        public abstract string GetAnzeige();
        public virtual string ServerAusServerÖffnen(IObjectAdministration admin)
        {
            // Each of these actions delegates to the administration view for the Server list and
            // returns null.
            admin.ActivateSelectedRow(nameof(Server));
            return null;
        }

        public virtual string ServerInServerAnlegen(IObjectAdministration admin)
        {
            admin.AddRow(nameof(Server), true);
            return null;
        }

        public virtual string ServerAusServerLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow(nameof(Server));
            return null;
        }

        public virtual string ServerAusServerNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow(nameof(Server));
            return null;
        }

        public virtual string ServerAusServerNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow(nameof(Server));
            return null;
        }

        /// <summary>
        /// Liste aller abhängigen Einträge mit dem Verweis auf die zugehörige Verwaltung und der Sortierung
        /// </summary>
        public IList<Server> Server => server ?? (server = GetServer());
        protected IList<Server> server;
        public abstract IList<Server> GetServer();

        /// <summary>
        /// Returns the number of objects that belong to this object as a whole.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            // Always 1, because this class lists no composition properties.
            int count = 1;
            return count;
        }

        /// <summary>
        /// Copies the values of the passed object, but old Id, Loid and CreatedOn are preserved.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonServer source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                Suchbegriff = source?.Suchbegriff;
                Organisation = source?.Organisation;
            }
            finally
            {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Instantiates all lazy properties and references, if any exist.
        /// This is required when using this object outside the current database context or when serializing.
        /// </summary>
        public override void DeepLoad()
        {
            // The start time is taken before the base load, so the logged duration includes it.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
        {
            // Reading each property forces any lazy value to load. The empty bodies are intended,
            // because only the read itself matters.
            if (Id.HasValue) { };
            if (Loid.HasValue) { };
            if (CreatedOn.HasValue) { };
            if (UpdatedOn.HasValue) { };
            if (SortKey.HasValue) { };
            if (Owner is not null) { }
            if (Suchbegriff is not null) { }
            if (Organisation is not null) { }
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // The object counts as changed as soon as the base class or any one of its attribute
            // values reports a change.
            if (base.IsAmended()) { return true; }
            if (v_Owner.IsAmended()) { return true; }
            if (v_Suchbegriff.IsAmended()) { return true; }
            if (v_Organisation.IsAmended()) { return true; }
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_Suchbegriff.Reinit();
            v_Organisation.Reinit();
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
        /// The lazily built lists and the cached display text are dropped here, so they are rebuilt
        /// on the next access after the persistent values have changed.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            erlaubteOrgniasationen = null;
            anzeige = null;
            server = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys that are present are assigned, so missing columns leave the current values
            // unchanged.
            if (value.ContainsKey(nameof(Owner))) { v_Owner.AssignValueQuietly(value[nameof(Owner)], nameof(Owner)); }
            if (value.ContainsKey(nameof(Suchbegriff))) { v_Suchbegriff.AssignValueQuietly(value[nameof(Suchbegriff)], nameof(Suchbegriff)); }
            if (value.ContainsKey(nameof(Organisation))) { v_Organisation.AssignValueQuietly(value[nameof(Organisation)], nameof(Organisation)); }
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
                // The assignments must stay in step with the parameters added in
                // AddUpdateCommandParameters, because each assignment refers to a parameter of the
                // same name.
                AddUpdateAssignment(assignments, nameof(Owner));
                AddUpdateAssignment(assignments, nameof(Suchbegriff));
                AddUpdateAssignment(assignments, nameof(Organisation));
        }

        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
                // References are stored by their Id, not by the referenced object.
                AddDbParameter(parameters, nameof(Owner), v_Owner.Id);
                AddDbParameter(parameters, nameof(Suchbegriff), Suchbegriff);
                AddDbParameter(parameters, nameof(Organisation), v_Organisation.Id);
        }

        /// <summary>
        /// Identifying attribute for a naming convention in the entity data values (used to be 'LEGACY_UDF_1') - enter the name of the attribute
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Update the attributes of the object from the serialized XmlNode
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Quiet mode spans the whole import and is ended in finally, so an exception from a
            // parse or lookup does not leave the object in quiet mode.
            StartQuietMode();
            try
            {
                // Child elements are applied in document order, and an element that appears twice
                // overwrites the earlier value. Unknown element names are ignored, so the exported
                // ErlaubteOrgniasationen, Anzeige and Server elements are not read back.
                foreach (XmlNode value in node.ChildNodes)
                {
                    var innerText = value.InnerText;
                    var loidAttribute = value.Attributes?["Loid"]?.Value;
                    switch (value.Name)
                    {
                        case "Loid":
                            if (!String.IsNullOrEmpty(innerText)) { Loid = new Guid(innerText); }
                            // The object is written to the database as soon as the Loid element is
                            // read, before the elements after it are applied. Attributes that
                            // follow in the XML are therefore only set in memory, and an empty
                            // Loid element still triggers the write with the existing Loid.
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            // Owner is resolved by the Loid attribute across all users, not by the
                            // element text. A missing or empty attribute clears the owner, and an
                            // attribute that is not a valid Guid makes Guid.Parse throw.
                            Owner = !String.IsNullOrEmpty(loidAttribute) ? ObjectByValue<User>("Loid", Guid.Parse(loidAttribute)) : null;
                            break;
                        case "Suchbegriff":
                            Suchbegriff = innerText;
                            break;
                        case "Organisation":
                            // When no allowed organisation matches the Loid attribute, or the
                            // attribute is absent, the element text is compared with each allowed
                            // organisation's Anzeige as a second attempt. The match is made only
                            // against ErlaubteOrgniasationen, so an organisation outside that list
                            // is never assigned, and Organisation ends up null.
                            Organisation = !String.IsNullOrEmpty(loidAttribute) ? ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) : null;
                            if (Organisation is null) { Organisation = ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(x.Anzeige, innerText)); }
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("Suchbegriff", Suchbegriff);
            writer.WriteElement("ErlaubteOrgniasationen", ErlaubteOrgniasationen?.Select(x => (Charis.Objects.Abstract.Object)x)?.ToArray());
            writer.WriteElement("Organisation", Organisation);
            writer.WriteElement("Anzeige", Anzeige);
            writer.WriteElement("Server", Server?.Select(x => (Charis.Objects.Abstract.Object)x)?.ToArray());
        }
        #region Data object
        /// <summary>
        /// Returns a data object containing all values of this instance.
        /// </summary>
        public DataObjects.VerwaltungVonServer ToDataObject()
        {
            // References are exported as Loids. Related objects without a Loid are left out of the
            // lists.
            var dataObject = new DataObjects.VerwaltungVonServer
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                Suchbegriff = Suchbegriff,
                ErlaubteOrgniasationen = ErlaubteOrgniasationen?.Where(x => x.Loid.HasValue)?.Select(x => x.Loid.Value)?.ToList(),
                Organisation = Organisation?.Loid,
                Anzeige = Anzeige,
                Server = Server?.Where(x => x.Loid.HasValue)?.Select(x => x.Loid.Value)?.ToList(),
            };
            return dataObject;
        }

        /// <summary>
        /// Updates all values of this instance from the passed data object.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.VerwaltungVonServer from)
        {
            // Id and SortKey are not taken from the data object. References are looked up by Loid,
            // so an unknown Loid gives null.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Owner = ObjectByLoid<User>(from.Owner);
            Suchbegriff = from.Suchbegriff;
            Organisation = ObjectByLoid<Organisation>(from.Organisation);
        }
        #endregion


        #region Codegen - not yet implemented

        #endregion

        public override string EntityName => "Verwaltung von Server";

        #region Codegen Footer. Do not add code anymore after this region

        #endregion

    }

}
