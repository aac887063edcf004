using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System.Reflection;
using System.Xml;
using System.Data.Common;
using Serilog;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using User = de.ixvivia.Charis.Objects.Objects.User;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    /// <summary>
    /// This class contains the automatically generated base functionality for class VerwaltungVonFirewallregeln.
    /// </summary>
    /// <remarks>
    ///     This class needs to inherit from class Object so that you can read, write and delete objects in the database.
    /// </remarks>
    public abstract class VerwaltungVonFirewallregelnBase : Object
    {
        /// <summary>
        /// Allowed values for property ErlaubteOrganisationen
        /// </summary>
        protected IList<Organisation> erlaubteOrganisationen;
        /// <summary>
        /// Allowed values for property ErlaubteServer
        /// </summary>
        protected IList<Server> erlaubteServer;
        /// <summary>
        /// Application-specific value for property Anzeige
        /// </summary>
        protected string anzeige;
        /// <summary>
        /// Application-specific value for property Firewallregeln
        /// </summary>
        protected IList<Firewallregel> firewallregeln;

        /// <summary>
        /// Create the value holders of all persistent attributes.
        /// </summary>
        protected VerwaltungVonFirewallregelnBase()
        {
            // The value holders are created here, before any property can be read. Their name
            // strings must match the entries in ColumnNames, the keys read in
            // UpdateObjectFromPersistentValues and the names passed to AddUpdateAssignment.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
            v_AuchRegelnAndererServerAnzeigen = new BooleanValue(this, "AuchRegelnAndererServerAnzeigen");
            v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
            v_Server = new ReferenceByIdValue<Server>(this, "Server", false);
        }

        #region Abstract methods
        /// <summary>
        /// Calculate the list of allowed values for ErlaubteOrganisationen
        /// </summary>
        public abstract IList<Organisation> GetErlaubteOrganisationen();
        /// <summary>
        /// Calculate the list of allowed values for ErlaubteServer
        /// </summary>
        public abstract IList<Server> GetErlaubteServer();
        /// <summary>
        /// Calculate Anzeige
        /// </summary>
        public abstract string GetAnzeige();
        /// <summary>
        /// Calculate Firewallregeln
        /// </summary>
        public abstract IList<Firewallregel> GetFirewallregeln();
        #endregion

        /// <summary>
        /// The name of the table and XML element used for this object
        /// </summary>
        public static readonly string TableName = "VerwaltungVonFirewallregeln";

        /// <summary>
        /// Return database table name
        /// </summary>
        public override string DbTableName
        {
            get
            {
                // This must stay equal to TableName.
                return "VerwaltungVonFirewallregeln";
            }
        }

        /// <summary>
        /// Return the display name of this entity
        /// </summary>
        public override string EntityName
        {
            get
            {
                return "Verwaltung von Firewallregeln";
            }
        }

        /// <summary>
        /// The names of Columns that are defined in VerwaltungVonFirewallregeln
        /// </summary>
        public static readonly string[] ColumnNames = new[] {
            "Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Owner",
			"AuchRegelnAndererServerAnzeigen",
			"Organisation",
			"Server"
        };

		/// <summary>
        /// The names of all Columns for VerwaltungVonFirewallregeln including inherited columns
        /// </summary>
        public static readonly string[] AllColumnNames = new[] {
            "Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Owner",
			"AuchRegelnAndererServerAnzeigen",
			"Organisation",
			"Server"
        };

        /// <summary>
        /// Return the Columns of VerwaltungVonFirewallregeln formatted by prefixing each name.
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "t" this yields "t.[Id]", "t.[Loid]" and so on through "t.[Server]",
            // joined by commas.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        /// New a VerwaltungVonFirewallregeln object.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="AddObjectFor"/>
        public static VerwaltungVonFirewallregeln NewObject()
        {
            return Object.NewObject<VerwaltungVonFirewallregeln>();
        }
        
        /// <summary>
        /// Name and Id of all available VerwaltungVonFirewallregeln objects.
        /// </summary>
        /// <param name="inverseAttributeName"></param>
        /// <param name="inverseAttributeTarget"></param>
        /// <returns></returns>
        public static IDictionary<string,int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var idTarget = (inverseAttributeTarget as Object)?.Id;
            // idTarget is null when the target is not an Object. The key joins the display text
            // and the technical id, for example "Name 42". ToDictionary throws on duplicate keys.
            // Objects without an Id are skipped.
            return (
            (string.IsNullOrEmpty(inverseAttributeName) ? 
            AllObjects<VerwaltungVonFirewallregeln>() : 
			ObjectsByValue<VerwaltungVonFirewallregeln>(inverseAttributeName, idTarget))
						.Where(x => x.Id.HasValue)
						.ToDictionary(
                                x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()),
                                x => x .Id.GetValueOrDefault()));
        }

        /// <summary>
        /// Return all VerwaltungVonFirewallregeln objects as filtered by the passed paramenters.
        /// This is a static method because you do not have an unique VerwaltungVonFirewallregeln instance at the time of invocation.
        /// </summary>
        /// <returns></returns>
        /// <param name="settings"></param>
        public static IList<VerwaltungVonFirewallregeln> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<VerwaltungVonFirewallregeln>(settings);
        }

        /// <summary>
        /// Return VerwaltungVonFirewallregeln object by its unique ID.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static VerwaltungVonFirewallregeln ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<VerwaltungVonFirewallregeln>(id, settings);
        }

        /// <summary>
        /// Return VerwaltungVonFirewallregeln object by its unique LOID.
        /// </summary>
        /// <param name="loid"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static VerwaltungVonFirewallregeln ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<VerwaltungVonFirewallregeln>(loid, settings);
        }

        /// <summary>
        /// Return own VerwaltungVonFirewallregeln instance. Never returns null.
        /// </summary>
        /// <returns></returns>
        public static VerwaltungVonFirewallregeln OwnObject()
        {
            return OwnObject<VerwaltungVonFirewallregeln>();
        }
        
        /// <summary>
        /// Generic method to return objects filtered by a value.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value">Value to search for</param>
        /// <returns></returns>
        public static IList<VerwaltungVonFirewallregeln> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<VerwaltungVonFirewallregeln>(columnName, (object)value);
        }
        
        /// <summary>
        /// Generic method to return objects filtered by a value.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value">Value to search for</param>
        /// <returns></returns>
        public static IList<VerwaltungVonFirewallregeln> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<VerwaltungVonFirewallregeln>(columnName, (object)value);
        }
        
        /// <summary>
        /// Generic method to return objects filtered by a value.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value">Value to search for</param>
        /// <returns></returns>
        public static IList<VerwaltungVonFirewallregeln> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<VerwaltungVonFirewallregeln>(columnName, (object)value);
        }
        
        /// <summary>
        /// Generic method to return objects filtered by a value.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value">Value to search for</param>
        /// <returns></returns>
        public static IList<VerwaltungVonFirewallregeln> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<VerwaltungVonFirewallregeln>(columnName, (object)value);
        }
        
        /// <summary>
        /// Generic method to return objects filtered by a value.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value">Value to search for</param>
        /// <returns></returns>
        public static new IList<VerwaltungVonFirewallregeln> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<VerwaltungVonFirewallregeln>(columnName, (object)value);
        }
        
        /// <summary>
        /// Generic method to return objects filtered by a value.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value">Value to search for</param>
        /// <returns></returns>
        public static IList<VerwaltungVonFirewallregeln> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<VerwaltungVonFirewallregeln>(columnName, (object)value);
        }

        /// <summary>
        /// Generic method to return objects filtered by a value.
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static IList<VerwaltungVonFirewallregeln> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<VerwaltungVonFirewallregeln>(sql, settings);
        }

        /// <summary>
        /// Construct a SELECT statement for VerwaltungVonFirewallregeln objects.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null in the LIKE condition.
            return BuildSelectStatement(typeof(VerwaltungVonFirewallregeln), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Construct a SELECT statement for VerwaltungVonFirewallregeln objects.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(VerwaltungVonFirewallregeln), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Construct a SELECT statement for VerwaltungVonFirewallregeln objects.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(VerwaltungVonFirewallregeln), condition);
        }

        /// <summary>
        /// Construct a SELECT statement for VerwaltungVonFirewallregeln objects.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="orderByColumns"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonFirewallregeln), condition, orderByColumns, null);
        }

        /// <summary>
        /// Construct a SELECT statement for VerwaltungVonFirewallregeln objects.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="orderByColumns"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null order column is passed on as null, not as an array holding null.
            return BuildSelectStatement(typeof(VerwaltungVonFirewallregeln), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        /// <summary>
        /// Construct a SELECT statement for VerwaltungVonFirewallregeln objects.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="orderByColumns"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(VerwaltungVonFirewallregeln), condition, orderByColumns, null);
        }
        
        /// <summary>
        /// Construct a SELECT statement for VerwaltungVonFirewallregeln objects.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="orderByColumns"></param>
        /// <param name="tableNameInSql"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(VerwaltungVonFirewallregeln), condition, orderByColumns, tableNameInSql);
        }

        /// <summary>
        /// The names of the attributes that are aggregated in this object.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {};

        /// <summary>
        /// The name of the identifying attribute.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// The number of objects aggregated by this VerwaltungVonFirewallregeln.
        /// </summary>
        /// <returns></returns>
        public int GetCompositionObjectsCount()
        {
            // Only the object itself is counted, because CompositionPropertyNames is empty.
            var count = 1;
            return count;
        }

        /// <summary>
        /// Make this object a deep copy of VerwaltungVonFirewallregeln. Owned object instances may get copied.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="progressObserver"></param>
        public virtual void DeepCopyFrom(VerwaltungVonFirewallregeln source, ProgressObserver progressObserver = null)
        {
            // With a null source every copied attribute is set to null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode covers the assignments. The finally block ends it even if a setter
            // throws.
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                AuchRegelnAndererServerAnzeigen = source?.AuchRegelnAndererServerAnzeigen;
                Organisation = source?.Organisation;
                Server = source?.Server;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Reset all transient values.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <summary>
        /// Write all compositions holding a single value.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Delete all owned compositions.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Refresh all dynamic properties that are dependent on own properties.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // The cached derived values are dropped so that the next property access recomputes
            // them from the current state.
            erlaubteOrganisationen = null;
            erlaubteServer = null;
            anzeige = null;
            firewallregeln = null;
        }

        #region Attributes and Properties

        /// <summary>
        /// Reference to the object which is assigned in attribute Owner.
        /// </summary>
        public User Owner
        {
            get
            {
                return v_Owner._Value;
            }
            set
            {
                lock (this)
                {
                    // Assigning an equal reference leaves the value holder untouched.
                    if (!object.Equals(v_Owner._Value, value))
                        v_Owner._Value = value;
                }
            }
        }

        /// <summary>
        /// Value holder of attribute Owner.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// Accessor to attribute AuchRegelnAndererServerAnzeigen.
        /// </summary>
        public bool? AuchRegelnAndererServerAnzeigen
        {
            get
            {
                return v_AuchRegelnAndererServerAnzeigen._Value;
            }
            set
            {
                lock (this)
                {
                    // Unlike the reference setters, this assigns even when the value is unchanged.
                    v_AuchRegelnAndererServerAnzeigen._Value = value;
                }
            }
        }

        /// <summary>
        /// Value holder of attribute AuchRegelnAndererServerAnzeigen.
        /// </summary>
        public BooleanValue v_AuchRegelnAndererServerAnzeigen { get; }

        /// <summary>
        /// Accessor to the list of allowed values for reference attribute ErlaubteOrganisationen.
        /// By using GetErlaubteOrganisationen.
        /// </summary>
        public IList<Organisation> ErlaubteOrganisationen
        {
            get
            {
                // The list is computed lazily and cached. An empty list stays cached, but a null
                // result is recomputed on every access.
                return erlaubteOrganisationen ?? (erlaubteOrganisationen = GetErlaubteOrganisationen());
            }
        }

        /// <summary>
        /// Reference to the object which is assigned in attribute Organisation.
        /// </summary>
        public Organisation Organisation
        {
            get
            {
                return v_Organisation._Value;
            }
            set
            {
                lock (this)
                {
                    if (!object.Equals(v_Organisation._Value, value))
                        v_Organisation._Value = value;
                }
            }
        }

        /// <summary>
        /// Value holder of attribute Organisation.
        /// </summary>
        public ReferenceByIdValue<Organisation> v_Organisation { get; }

        /// <summary>
        /// Accessor to the list of allowed values for reference attribute ErlaubteServer.
        /// By using GetErlaubteServer.
        /// </summary>
        public IList<Server> ErlaubteServer
        {
            get
            {
                // Same caching rule as ErlaubteOrganisationen: a null result is recomputed on
                // every access.
                return erlaubteServer ?? (erlaubteServer = GetErlaubteServer());
            }
        }

        /// <summary>
        /// Reference to the object which is assigned in attribute Server.
        /// </summary>
        public Server Server
        {
            get
            {
                return v_Server._Value;
            }
            set
            {
                lock (this)
                {
                    if (!object.Equals(v_Server._Value, value))
                        v_Server._Value = value;
                }
            }
        }

        /// <summary>
        /// Value holder of attribute Server.
        /// </summary>
        public ReferenceByIdValue<Server> v_Server { get; }

        /// <summary>
        /// Accessor to dynamic attribute Anzeige.
        /// </summary>
        public string Anzeige
        {
            get
            {
                // A null result from GetAnzeige is not cached, so GetAnzeige runs again on every
                // read until it returns a value.
                if (anzeige != null)
                    return anzeige;

                anzeige = GetAnzeige();
                return anzeige;
            }
        }

        /// <summary>
        /// Accessor to calculated attribute Firewallregeln.
        /// </summary>
        public IList<Firewallregel> Firewallregeln
        {
            get
            {
                // Cached until RefreshDynamicValues clears it. A null result is recomputed on
                // every access.
                return firewallregeln ?? (firewallregeln = GetFirewallregeln());
            }
        }
        #endregion

        #region Actions

        /// <summary>
        /// Geschäftsprozess: Alle Regeln auf Regeländerungen prüfen.
        /// </summary>
        public abstract string AlleRegelnAufRegeländerungenPrüfen(IObjectAdministration admin);

        /// <summary>
        /// Geschäftsprozess: Alle Regeländerungen anwenden.
        /// </summary>
        public abstract string AlleRegeländerungenAnwenden(IObjectAdministration admin);

        /// <summary>
        /// Geschäftsprozess: Alle Regeln aktivieren.
        /// </summary>
        public abstract string AlleRegelnAktivieren(IObjectAdministration admin);

        /// <summary>
        /// Geschäftsprozess: Alle Regeln deaktivieren.
        /// </summary>
        public abstract string AlleRegelnDeaktivieren(IObjectAdministration admin);

        /// <summary>
        /// Geschäftsprozess: Firewallregel aus Firewallregeln öffnen.
        /// </summary>
        public virtual string FirewallregelAusFirewallregelnÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Firewallregeln");
            return null;
        }

        /// <summary>
        /// Geschäftsprozess: Firewallregel in Firewallregeln anlegen.
        /// </summary>
        public virtual string FirewallregelInFirewallregelnAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Firewallregeln", true);
            return null;
        }

        /// <summary>
        /// Geschäftsprozess: Firewallregel aus Firewallregeln löschen.
        /// </summary>
        public virtual string FirewallregelAusFirewallregelnLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Firewallregeln");
            return null;
        }

        /// <summary>
        /// Geschäftsprozess: Firewallregel aus Firewallregeln nach oben.
        /// </summary>
        public virtual string FirewallregelAusFirewallregelnNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Firewallregeln");
            return null;
        }

        /// <summary>
        /// Geschäftsprozess: Firewallregel aus Firewallregeln nach unten.
        /// </summary>
        public virtual string FirewallregelAusFirewallregelnNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Firewallregeln");
            return null;
        }
        #endregion

        #region ValueChanged

        /// <summary>
        /// Create a new object by specifying the name of an attribute. The concrete type of the object will be determined by the attribute type.
        /// </summary>
        /// <returns></returns>
        public override Object AddObjectFor(string attributeName)
        {
            // Use attributeName to determine which property we need to add a value to.
            switch (attributeName)
            {
                // Any other attribute name returns null.
                case "ErlaubteOrganisationen":
                    return NewObject<Organisation>();
                case "ErlaubteServer":
                    return NewObject<Server>();
                case "Firewallregeln":
                    return NewObject<Firewallregel>();
            }

            // Default
            return null;
        }

        /// <summary>
        /// When propagated, called when any of my attributes has been added, changed or deleted.
        /// </summary>
        public override void OnAmended()
        {
            // Call base class implementation.
            base.OnAmended();
        }

        /// <summary>
        /// When propagated, called when any of my attributes has an uncommited change.
        /// </summary>
        public override bool IsAmended()
        {
            // The checks return at the first amended holder. Any new persistent attribute needs
            // its own check here.
            if (base.IsAmended())
                return true;

            if (v_Owner.IsAmended())
                return true;

            if (v_AuchRegelnAndererServerAnzeigen.IsAmended())
                return true;

            if (v_Organisation.IsAmended())
                return true;

            if (v_Server.IsAmended())
                return true;

            return false;
        }

        /// <summary>
        /// Initialize all *Value attributes with the information in persistent attributes.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_AuchRegelnAndererServerAnzeigen.Reinit();
            v_Organisation.Reinit();
            v_Server.Reinit();
        }
        #endregion

        /// <summary>
        /// Update object from a database record.
        /// </summary>
        /// <param name="value"></param>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys that are present are assigned. A missing column keeps the current value,
            // while a present key with a null value is still assigned.
            if (value.ContainsKey("Owner"))
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if (value.ContainsKey("AuchRegelnAndererServerAnzeigen"))
                v_AuchRegelnAndererServerAnzeigen.AssignValueQuietly(value["AuchRegelnAndererServerAnzeigen"], "AuchRegelnAndererServerAnzeigen");
            if (value.ContainsKey("Organisation"))
                v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
            if (value.ContainsKey("Server"))
                v_Server.AssignValueQuietly(value["Server"], "Server");
        }

        /// <summary>
        /// Add the assignment for each attribute to be persistent in the UPDATE statement of this object.
        /// </summary>
        /// <param name="assignments"></param>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "AuchRegelnAndererServerAnzeigen");
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Server");
        }

        /// <summary>
        /// Add the parameter for each attribute to be persistent in the UPDATE statement of this object.
        /// </summary>
        /// <param name="parameters"></param>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // References are stored by Id, while XML and the data object refer to them by Loid.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            AddDbParameter(parameters, "AuchRegelnAndererServerAnzeigen", AuchRegelnAndererServerAnzeigen);
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
            AddDbParameter(parameters, "Server", v_Server.Id);
        }

        /// <summary>
        /// Update the object from a XML node in an import file.
        /// </summary>
        /// <param name="node"></param>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Child elements with other names are ignored. This includes ErlaubteOrganisationen,
            // ErlaubteServer, Anzeige and Firewallregeln, which WriteXml exports but which are
            // never read back. Elements are applied in document order, so a later duplicate
            // overwrites an earlier one.
            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                var innerText = xmlNode.InnerText;
                var loidAttribute = xmlNode.Attributes?["Loid"]?.Value;
                switch (xmlNode.Name)
                {
				case "Owner":
					// Owner is looked up by Loid across all User objects and is not limited to an
					// allowed list. A missing or empty Loid attribute clears Owner. A malformed
					// Loid throws FormatException.
					if (!String.IsNullOrEmpty(loidAttribute))
                        Owner = ObjectByValue<User>("Loid", Guid.Parse(loidAttribute)) ;
					else
						Owner = null;
					break;
				case "AuchRegelnAndererServerAnzeigen":
					// An empty element means null. Otherwise bool.Parse accepts only "true" or
					// "false", in any case and with surrounding whitespace. Any other text throws
					// FormatException and stops the import.
					if (String.IsNullOrEmpty(innerText))
					{
						AuchRegelnAndererServerAnzeigen = null;
						break;
					}
					AuchRegelnAndererServerAnzeigen = bool.Parse(innerText);
					break;
				case "Organisation":
					if (!String.IsNullOrEmpty(loidAttribute))
						Organisation = ErlaubteOrganisationen?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) 
                            ?? ErlaubteOrganisationen?.FirstOrDefault(x => object.Equals(x.Anzeige, innerText));
					else
						Organisation = null;
					break;
				case "Server":
					// Servers follow the same rules as Organisation: Loid first, then Anzeige
					// text, and otherwise null. Only entries of ErlaubteServer can be assigned.
					if (!String.IsNullOrEmpty(loidAttribute))
						Server = ErlaubteServer?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) 
                            ?? ErlaubteServer?.FirstOrDefault(x => object.Equals(x.Anzeige, innerText));
					else
						Server = null;
					break;
                }
            }
        }

        /// <summary>
        /// Write this object as XML. The node name will be the table name.
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("AuchRegelnAndererServerAnzeigen", AuchRegelnAndererServerAnzeigen);
            // Derived lists are exported in full and evaluated on demand when written.
            writer.WriteElement("ErlaubteOrganisationen", ErlaubteOrganisationen?.Select(x => (Object)x).ToArray());
            writer.WriteElement("Organisation", Organisation);
            writer.WriteElement("ErlaubteServer", ErlaubteServer?.Select(x => (Object)x).ToArray());
            writer.WriteElement("Server", Server);
            writer.WriteElement("Anzeige", Anzeige);
            writer.WriteElement("Firewallregeln", Firewallregeln?.Select(x => (Object)x).ToArray());
        }

        /// <summary>
        /// Convert the object to an object which can be serialized with a JSON serializer.
        /// Object references are converted to references of the loid attribute, and value attributes are converted to normal in-archive values.
        /// </summary>
        /// <returns></returns>
        public DataObjects.VerwaltungVonFirewallregeln ToDataObject()
        {
            // List entries without a Loid are dropped, so an exported list can be shorter than the
            // property it comes from.
            var dataObject = new DataObjects.VerwaltungVonFirewallregeln
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
 			 Owner =  Owner?.Loid,
			 AuchRegelnAndererServerAnzeigen =  AuchRegelnAndererServerAnzeigen,
			 ErlaubteOrganisationen = ErlaubteOrganisationen?.Where( x => x.Loid.HasValue).Select(x => x.Loid.Value)?.ToList(),
			 Organisation = Organisation?.Loid,
			 ErlaubteServer = ErlaubteServer?.Where( x => x.Loid.HasValue).Select(x => x.Loid.Value)?.ToList(),
			 Server = Server?.Loid,
			 Anzeige =  Anzeige,
			 Firewallregeln = Firewallregeln?.Where( x => x.Loid.HasValue).Select(x => x.Loid.Value)?.ToList()
                };
            return dataObject;
        }

        /// <summary>
        /// Load all values which are not already loaded, which all values and perform a deep copy.
        /// </summary>
        /// <returns></returns>
        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad. The duration is logged in the finally
            // block, so it is also recorded when loading throws.
            var startOn = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each check only reads the property, and every body is empty. Whatever effect
                // this block has comes from the reads themselves, inside quiet mode.
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { }
                if (!CreatedOn.HasValue) { }
                if (!UpdatedOn.HasValue) { }
                if (!SortKey.HasValue) { }
                if (Owner == null) { }
                if (AuchRegelnAndererServerAnzeigen == null) { }
                if (Organisation == null) { }
                if (Server == null) { }
            }
            finally
            {
                StopQuietMode();
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), startOn, ToString(), null);
            }
        }
    }
}
