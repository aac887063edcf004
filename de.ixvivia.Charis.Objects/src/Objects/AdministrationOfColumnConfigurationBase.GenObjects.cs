/*
 * Provides the stored fields, caching, XML and data-object mapping, and typed database queries for
 * records kept in the AdministrationOfColumnConfiguration table. Each record holds an owning User,
 * a user name, an entity name and a table view name, and has a list of ColumnConfiguration
 * objects. The constructor creates one value holder per stored field, and every later step handles
 * those four holders in the same order: amendment checks, reinit, loading from a persistent
 * dictionary, update SQL assignments and parameters, XML, data objects and deep copy. The
 * allowed-name lists, the user message and the column configurations come from abstract Get
 * methods. They are computed on first read and cached until RefreshDynamicValues clears them. The
 * static members forward to the generic Object queries, with AdministrationOfColumnConfiguration
 * as the concrete type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Localization;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Exceptions;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Abstract because the derived values (allowed names, user message, column configurations) and
    /// DeleteAllColumnConfigurationEntries must come from a concrete type. The static helpers below
    /// use AdministrationOfColumnConfiguration as that type.
    /// </summary>
    public abstract class AdministrationOfColumnConfigurationBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Each value holder gets this object and a name. That name matches the key read in
        /// UpdateObjectFromPersistentValues and the column name used in the update SQL. A new field
        /// needs a holder here and an entry in each of those per-field lists.
        /// </summary>
        protected AdministrationOfColumnConfigurationBase()
        {
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
            v_UserName = new StringValue(this, "UserName");
            v_EntityNameOfTableView = new StringValue(this, "EntityNameOfTableView");
            v_TableViewName = new StringValue(this, "TableViewName");
        }

        /// <summary>
        /// Instance-side table name. It must equal the static TableName further down, which the
        /// hand-built SQL in AllObjects uses.
        /// </summary>
        public override string DbTableName
        {
            get { return "AdministrationOfColumnConfiguration"; }
        }

        /// <summary>
        /// Only the "ColumnConfigurations" attribute produces a new child object, a fresh
        /// ColumnConfiguration. Any other name, including null, yields null.
        /// </summary>
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "ColumnConfigurations": return NewObject<ColumnConfiguration>();
                default: return null;
            }
        }
        #region accessing functions
        /// <summary>
        /// Reads and writes go through v_Owner, so the owner is held as a reference by id. The id
        /// is what AddUpdateCommandParameters writes to the Owner column.
        /// </summary>
        public User Owner
        {
            get { return v_Owner._Value; }
            // The assignment happens only when the new user differs by Equals. Setting the same
            // owner again leaves the holder untouched.
            set
            {
                if (!Equals(v_Owner._Value, value))
                    v_Owner._Value = value;
            }
        }
        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// Cache for AllowedUserNames. It is null until first read and reset to null by
        /// RefreshDynamicValues.
        /// </summary>
        protected IList<string> allowedUserNames;

        public IList<string> AllowedUserNames
        {
            get
            {
                // Fills the cache from GetAllowedUserNames on first access. If that method returns
                // null, nothing is cached, and the next read calls it again.
                return allowedUserNames ?? (allowedUserNames = GetAllowedUserNames());
            }
        }
        public string UserName
        {
            get { return v_UserName._Value; }
            set
            {
                // Unlike Owner, this setter assigns without an equality check. Every set passes
                // through to the holder.
                v_UserName._Value = value;
            }
        }
        public StringValue v_UserName { get; }

        protected IList<string> allowedEntityNames;

        public IList<string> AllowedEntityNames
        {
            get
            {
                // Same lazy pattern as AllowedUserNames. The list is computed once by
                // GetAllowedEntityNames and kept until RefreshDynamicValues.
                return allowedEntityNames ?? (allowedEntityNames = GetAllowedEntityNames());
            }
        }
        public string EntityNameOfTableView
        {
            get { return v_EntityNameOfTableView._Value; }
            set
            {
                v_EntityNameOfTableView._Value = value;
            }
        }
        public StringValue v_EntityNameOfTableView { get; }

        protected IList<string> allowedTableViewNames;

        public IList<string> AllowedTableViewNames
        {
            get
            {
                // Cached result of GetAllowedTableViewNames. A null result is not cached, so the
                // method runs again on the next read.
                return allowedTableViewNames ?? (allowedTableViewNames = GetAllowedTableViewNames());
            }
        }
        public string TableViewName
        {
            get { return v_TableViewName._Value; }
            set
            {
                v_TableViewName._Value = value;
            }
        }
        public StringValue v_TableViewName { get; }

        protected string userMessage;

        public string UserMessage
        {
            get
            {
                // The message comes from the abstract GetUserMessage and is cached. WriteXml and
                // both data-object conversions read it, so any of them can trigger the call.
                return userMessage ?? (userMessage = GetUserMessage());
            }
        }

        protected IList<ColumnConfiguration> columnConfigurations;

        /// <summary>
        /// Column configurations are derived by GetColumnConfigurations, not loaded from a table
        /// column. They are not part of ColumnNames and are not written by the update SQL.
        /// </summary>
        public IList<ColumnConfiguration> ColumnConfigurations => 
            columnConfigurations ?? (columnConfigurations = GetColumnConfigurations());

        /// <summary>
        /// Counts one, increments it once and returns it, so the result is always 1.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var count = 0;
            count++;
            return count;
        }
        #endregion

        #region Accessing

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Reports a change if the base object or any of the four stored values is amended, checked
        /// in that order and stopping at the first hit. The cached derived values play no part.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;
            if (v_UserName.IsAmended()) return true;
            if (v_EntityNameOfTableView.IsAmended()) return true;
            if (v_TableViewName.IsAmended()) return true;

            return false;
        }

        /// <summary>
        /// The base values are reinitialised first, then the four holders in the same order as
        /// IsAmended.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_UserName.Reinit();
            v_EntityNameOfTableView.Reinit();
            v_TableViewName.Reinit();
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
        /// Clearing the five caches makes the next read of each property call its Get method again.
        /// This is the only place in this class where they are reset.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();

            allowedUserNames = null;
            allowedEntityNames = null;
            allowedTableViewNames = null;

            userMessage = null;

            columnConfigurations = null;

        }

        /// <summary>
        /// Assigns only the keys present in the dictionary. A missing key leaves the current value
        /// as it is. For example, a dictionary holding only "UserName" changes UserName and keeps
        /// Owner, EntityNameOfTableView and TableViewName.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if (value.ContainsKey("UserName")) v_UserName.AssignValueQuietly(value["UserName"], "UserName");
            if (value.ContainsKey("EntityNameOfTableView")) v_EntityNameOfTableView.AssignValueQuietly(value["EntityNameOfTableView"], "EntityNameOfTableView");
            if (value.ContainsKey("TableViewName")) v_TableViewName.AssignValueQuietly(value["TableViewName"], "TableViewName");
        }

        /// <summary>
        /// The column names here must match the parameter names added in
        /// AddUpdateCommandParameters, field for field. A name present in only one list leaves an
        /// assignment without its value.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "UserName");
            AddUpdateAssignment(assignments, "EntityNameOfTableView");
            AddUpdateAssignment(assignments, "TableViewName");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The Owner column receives the id held by the reference (v_Owner.Id), not the User
            // object.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            AddDbParameter(parameters, "UserName", UserName);
            AddDbParameter(parameters, "EntityNameOfTableView", EntityNameOfTableView);
            AddDbParameter(parameters, "TableViewName", TableViewName);
        }
        #endregion

        #region XML Methods
        /// <summary>
        /// Updates an administration of column configration object from infos provided by a node.
        /// If infos are the same nothing happens. Does not save in DB.
        /// See <see cref="DeepCopyFrom"/>.
        /// <seealso cref="WriteXml"/>
        /// </summary>
        /// <param name="node"></param>
        public override void UpdateFromXml(XmlNode node)
        {
            // The base fields are read first. Then the child elements are applied while quiet mode
            // is active.
            base.UpdateFromXml(node);
            // Quiet mode is always ended in the finally block, even when a malformed Guid in the
            // Loid text or attribute throws.
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var childNodeContentAsString = childNode.InnerText;
                    // Reads the Loid attribute if there is one. This applies to the Owner element,
                    // whose attribute identifies the user.
                    var childNodeLoidContentAsString = childNode.Attributes?["Loid"]?.Value;

                    switch (childNode.Name)
                    {
                        case "Loid":
                            // An empty or missing text sets Loid to null. Non-empty text must be a
                            // valid Guid, or the constructor throws a FormatException.
                            Loid = !string.IsNullOrEmpty(childNodeContentAsString) ? new Guid(childNodeContentAsString) : (Guid?)null;
                            // The object is updated in the database right after its Loid is set,
                            // so this element is handled differently from the others.
                            UpdateObjectInDatabase();
                            break;

                        case "Owner":
                            // The owner is looked up by the Loid attribute first and by Fullname,
                            // using the element text, if that finds nothing. Without a Loid
                            // attribute the owner becomes null, even if the element has text.
                            Owner = !string.IsNullOrEmpty(childNodeLoidContentAsString)
                            ? ObjectByValue<User>("Loid", Guid.Parse(childNodeLoidContentAsString)) ?? ObjectByValue<User>("Fullname", childNodeContentAsString)
                            : null;
                            continue;

                        case "UserName":
                            UserName = childNodeContentAsString;
                            continue;

                        case "EntityNameOfTableView":
                            EntityNameOfTableView = childNodeContentAsString;
                            continue;

                        case "TableViewName":
                            TableViewName = childNodeContentAsString;
                            continue;

                        // Elements not handled here, such as the AllowedUserNames or UserMessage
                        // that WriteXml emits, are skipped. Derived values are therefore never
                        // read back from XML.
                        default:
                            continue;
                    }
                };
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Writes the base fields, then stored and derived values interleaved. Reading the
            // Allowed lists, UserMessage and ColumnConfigurations here can call their abstract Get
            // methods for the first time.
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            // Null entries are dropped before joining. For example, a list of "a", null and "b" is
            // written as the joined text of "a" and "b" only.
            writer.WriteElement("AllowedUserNames", AllowedUserNames?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
            writer.WriteElement("UserName", UserName);
            writer.WriteElement("AllowedEntityNames", AllowedEntityNames?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
            writer.WriteElement("EntityNameOfTableView", EntityNameOfTableView);
            writer.WriteElement("AllowedTableViewNames", AllowedTableViewNames?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
            writer.WriteElement("TableViewName", TableViewName);
            writer.WriteElement("UserMessage", UserMessage);
            // The configurations are written as an array of objects. A null list is passed through
            // as null.
            writer.WriteElement("ColumnConfigurations", ColumnConfigurations?.Select(x => x).ToArray());

        }
        #endregion

        #region To/From DataObject

        /// <summary>
        /// Leaves out the three allowed-name lists and the column configurations, so it does not
        /// call their Get methods. It still reads UserMessage, which may call GetUserMessage.
        /// </summary>
        public DataObjects.AdministrationOfColumnConfiguration ToLightWeightDataObject()
        {
            return new DataObjects.AdministrationOfColumnConfiguration
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                UserName = UserName,
                EntityNameOfTableView = EntityNameOfTableView,
                TableViewName = TableViewName,
                UserMessage = UserMessage
            };
        }

        /// <summary>
        /// Full conversion. The list properties are copied into new lists, and the Owner is reduced
        /// to its Loid.
        /// </summary>
        public DataObjects.AdministrationOfColumnConfiguration ToDataObject()
        {
            return new DataObjects.AdministrationOfColumnConfiguration
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                AllowedUserNames = AllowedUserNames?.Where(x => x != null).Select(x => x).ToList(),
                UserName = UserName,
                AllowedEntityNames = AllowedEntityNames?.Where(x => x != null).Select(x => x).ToList(),
                EntityNameOfTableView = EntityNameOfTableView,
                AllowedTableViewNames = AllowedTableViewNames?.Where(x => x != null).Select(x => x).ToList(),
                TableViewName = TableViewName,
                UserMessage = UserMessage,
                ColumnConfigurations = ColumnConfigurations?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()
            };
        }

        /// <summary>
        /// Copies Loid, the timestamps and the three strings. Id and SortKey are not copied, and no
        /// derived values are set. The owner is resolved from its Loid through
        /// ObjectByLoid&lt;User&gt;.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.AdministrationOfColumnConfiguration from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Owner = ObjectByLoid<User>(from.Owner);
            UserName = from.UserName;
            EntityNameOfTableView = from.EntityNameOfTableView;
            TableViewName = from.TableViewName;
        }

        #endregion

        /// <summary>
        /// Implemented by the concrete type. Its string result follows the same convention as the
        /// command methods below, which take an IObjectAdministration.
        /// </summary>
        public abstract string DeleteAllColumnConfigurationEntries(IObjectAdministration admin);
        public abstract IList<string> GetAllowedUserNames();
        public abstract IList<string> GetAllowedEntityNames();
        public abstract IList<string> GetAllowedTableViewNames();
        public abstract string GetUserMessage();
        public abstract IList<ColumnConfiguration> GetColumnConfigurations();
        #region Dynamic Attribute Changed Methods
        #endregion
        #region Generated Opening Calls and further Commands

        /// <summary>
        /// Opens the object selected in the list "ColumnConfigurations".
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public virtual string OpenColumnConfigurationFromColumnConfigurations(IObjectAdministration admin)
        {
            // The list name passed here and in the following commands is "ColumnConfigurations".
            // That is the attribute name AddObjectFor answers with a new ColumnConfiguration.
            admin.ActivateSelectedRow("ColumnConfigurations");
            return null;
        }

        /// <summary>
        /// Creates a new object for the list "ColumnConfigurations".
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public virtual string CreateColumnConfigurationInColumnConfigurations(IObjectAdministration admin)
        {
            // Passes true as the second argument to AddRow. It then returns null, like every
            // command in this region.
            admin.AddRow("ColumnConfigurations", true);
            return null;
        }

        /// <summary>
        /// Deletes the oject selected in the list "ColumnConfigurations".
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public virtual string DeleteColumnConfigurationFromColumnConfigurations(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("ColumnConfigurations");
            return null;
        }

        /// <summary>
        /// Moves the oject selected in the list "ColumnConfigurations" one row up.
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public virtual string MoveUpColumnConfigurationFromColumnConfigurations(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("ColumnConfigurations");
            return null;
        }

        /// <summary>
        /// Moves the oject selected in the list "ColumnConfigurations" one row down.
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public virtual string MoveDownColumnConfigurationFromColumnConfigurations(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("ColumnConfigurations");
            return null;
        }
        #endregion

        #region Generated Properties and Value Members Support
        #endregion
        #region Generated DeepCopy support

        /// <summary>
        /// Copy values from <paramref name="source"/> object to this object.
        /// </summary>
        /// <param name="source"></param>
        public virtual void DeepCopyFrom(AdministrationOfColumnConfiguration source, ProgressObserver progressObserver = null)
        {
            // The observer, if given, is advanced before any copying, using the source's text. A
            // null source gives a null message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // Base values are copied before the four fields below.
            base.DeepCopyFrom(source);

            StartQuietMode();
            try
            {
                // A null source sets all four fields to null, because each read uses a
                // null-conditional operator.
                Owner = source?.Owner;
                UserName = source?.UserName;
                EntityNameOfTableView = source?.EntityNameOfTableView;
                TableViewName = source?.TableViewName;
            }
            finally
            {
                StopQuietMode();
            }
        }
        #endregion

        #region Deep Load Member
        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad. The duration logged in the finally
            // block therefore covers both the base load and this method.
            DateTime watch = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { }
                if (!CreatedOn.HasValue) { }
                if (!UpdatedOn.HasValue) { }
                if (!SortKey.HasValue) { }
                if (Owner == null) { }
                if (UserName == null) { }
                if (EntityNameOfTableView == null) { }
                if (TableViewName == null) { }
            }
            finally
            {
                StopQuietMode();
                // The duration is logged even when the load throws, because it sits in the finally
                // block together with StopQuietMode.
                Log.LogDuration(MethodBase.GetCurrentMethod(), watch, ToString());
            }
        }
        #endregion

        #region Entity info

        /// <summary>
        /// Readable name of the entity. It differs from DbTableName and TableName, which are the
        /// SQL table name.
        /// </summary>
        public override string EntityName
        {
            get { return "administration of column configuration"; }
        }
        #endregion

        #region Generated Static methods

        // Construction of DB Table
        public static readonly string TableName = "AdministrationOfColumnConfiguration";
        /// <summary>
        /// Stored columns in the order used by GetColumnNamesAsString and therefore by AllObjects'
        /// select list. Derived values and the column configurations are not columns.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "UserName", "EntityNameOfTableView", "TableViewName"
		};
        /// <summary>
        /// Holds the same names in the same order as ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "UserName", "EntityNameOfTableView", "TableViewName"
		};
        public static readonly string[] CompositionPropertyNames = new string[] 
        {
		};
        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Returns a comma separated String of column names using prefix for an SQL-query.
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static string GetColumnNamesAsString(string prefix)
        {
            // Prefixes and brackets each column. For the prefix "x" this gives "x.[Id]",
            // "x.[Loid]" and so on, joined by ToCommaSeparatedString.
            return ColumnNames
                .Select(name => prefix + ".[" + name + "]")
                .ToCommaSeparatedString();
        }

        /// <summary>
        /// Creates a new AdministrationOfColumnConfiguration-object with with only Constructor settings
        /// - no default settings no event, nothing, also not those of MouldToLoadFrom.
        /// </summary>
        /// <returns></returns>
        public static AdministrationOfColumnConfiguration NewObject()
        {
            // Shortcut to the generic NewObject with this concrete type.
            return NewObject<AdministrationOfColumnConfiguration>();
        }
        /// <summary>
        /// Maps a display key of each object to its id, optionally restricted to the objects
        /// whose inverse attribute references the given target.
        /// </summary>
        /// <param name="inverseAttributeName"></param>
        /// <param name="inverseAttributeTarget"></param>
        /// <returns></returns>
        public static IDictionary<string, int> KeyIdMap(
            string inverseAttributeName = null,
            object inverseAttributeTarget = null
        )
        {
            // The filter id is taken only when the target is an Object. Any other target, or null,
            // gives a null id.
            int? inverseTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;

            // Without an attribute name, every object is loaded. Otherwise only those whose
            // attribute matches the target id are loaded.
            return (string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects<AdministrationOfColumnConfiguration>()
                : ObjectsByValue<AdministrationOfColumnConfiguration>(inverseAttributeName, inverseTargetId)
            )
            .Where(x => x.Id != null)
            .ToDictionary(
                x => $"{x} {x.v_Id.ToTechnicalString()}",
                x => (int)x.Id
            );
        }

        /// <summary>
        /// Gets all administration of column configration objects from the database. Make sure that there are not too many objects before using this method. If you are only interested in certain objects, use e.g. ObjectsByValue instead.
        /// <seealso cref="AdministrationOfColumnConfiguration.AllObjects()" />
        /// </summary>
        /// <param name="settings">if not set, default is to use the db connection</param>
        /// <returns><see cref="IList{T}"/></returns>
        public static IList<AdministrationOfColumnConfiguration> AllObjects(DatabaseSettings settings = null)
        {
            // Loads every row of the table through the generic loader. The settings are passed on
            // unchanged.
            return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<AdministrationOfColumnConfiguration>(settings);
        }
        /// <summary>
        /// Gets administration of column configuration objects up to a specific point in time from the database.
        /// </summary>
        /// <returns><see cref="IList{AdministrationOfColumnConfiguration}"/></returns>
        public static IList<AdministrationOfColumnConfiguration> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, ordered by UpdatedOn and then by Id. additionalJoins and
            // additionalConditions are inserted as-is after the table and after "1=1", so the
            // conditions must begin with their own connective such as "and". The knownUpTo filter
            // comes from GetKnownUpToSqlCondition on alias x.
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

            return ObjectsUsingSql<AdministrationOfColumnConfiguration>(sql);
        }

        /// <summary>
        /// Gets the administration of column configration object with some known id from the database.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="settings">if not set, default is to use the db connection</param>
        /// <returns></returns>
        public static AdministrationOfColumnConfiguration ObjectById(int? id, DatabaseSettings settings = null)
        {
            // Typed wrapper over the generic ObjectById. The id and the settings are passed
            // through unchanged.
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<AdministrationOfColumnConfiguration>(id, settings);
        }

        /// <summary>
        /// Gets a administration of column configration object by a unique Load object identifier.
        /// </summary>
        /// <param name="loid"></param>
        /// <param name="settings">if not set, default is to use the db connection</param>
        /// <returns></returns>
        public static AdministrationOfColumnConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            // Typed wrapper over the generic ObjectByLoid for a single object found by its Guid.
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<AdministrationOfColumnConfiguration>(loid, settings);
        }


        /// <summary>
        /// Gets or constructs the "own" object, that is the unique, single instance
        /// of the object that all all users share as "own" object. Used eg for communication.
        /// </summary>
        /// <returns></returns>
        public static AdministrationOfColumnConfiguration OwnObject()
        {
            // Forwards to the generic OwnObject for this concrete type.
            return OwnObject<AdministrationOfColumnConfiguration>();
        }
        ///<summary>
        /// Gets the administration of column configuration objects with a specific property value from the database.
        /// If value is null, all objects with null values in this attribute will be returned.
        /// <seealso cref="ObjectsByValue(string, System.Nullable(bool), DatabaseSettings)" />
        ///</summary>
        ///<returns><see cref="System.Collections.Generic.IList{T}"/></returns>
        public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(
            string columnName,
            bool? value
        )
        {
            // Each ObjectsByValue overload passes the column and the typed value to the generic
            // ObjectsByValue. The overloads differ only in the value's type, and none of them
            // takes settings.
            return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
        }
        ///<summary>
        /// Gets the administration of column configuration objects with a specific property value from the database.
        /// If value is null, all objects with null values in this attribute will be returned.
        /// <seealso cref="ObjectsByValue(string, System.Nullable(Guid), DatabaseSettings)" />
        ///</summary>
        ///<returns><see cref="System.Collections.Generic.IList{T}"/></returns>
        public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(
            string columnName,
            Guid? value
        )
        {
            // Guid overload of the same forwarding. It is used for Loid-typed columns.
            return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
        }
        ///<summary>
        /// Gets the administration of column configuration objects with a specific property value from the database.
        /// If value is null, all objects with null values in this attribute will be returned.
        /// <seealso cref="ObjectsByValue(string, System.Nullable(DateTime), DatabaseSettings)" />
        ///</summary>
        ///<returns><see cref="System.Collections.Generic.IList{T}"/></returns>
        public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(
            string columnName,
            DateTime? value
        )
        {
            // DateTime overload, for example for the CreatedOn or UpdatedOn columns.
            return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
        }
        ///<summary>
        /// Gets the administration of column configuration objects with a specific property value from the database.
        /// If value is null, all objects with null values in this attribute will be returned.
        /// <seealso cref="ObjectsByValue(string, System.Nullable(int), DatabaseSettings)" />
        ///</summary>
        ///<returns><see cref="System.Collections.Generic.IList{T}"/></returns>
        public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(
            string columnName,
            int? value
        )
        {
            // int overload. Owner and Id are stored as ids, so lookups on them would use this
            // overload.
            return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
        }
        ///<summary>
        /// Gets the administration of column configuration objects with a specific property value from the database.
        /// If value is null, all objects with null values in this attribute will be returned.
        /// <seealso cref="ObjectsByValue(string, System.Nullable(decimal), DatabaseSettings)" />
        ///</summary>
        ///<returns><see cref="System.Collections.Generic.IList{T}"/></returns>
        public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(
            string columnName,
            decimal? value
        )
        {
            // decimal overload, forwarded the same way as the others.
            return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
        }
        ///<summary>
        /// Gets the administration of column configuration objects with a specific property value from the database.
        /// If value is null, all objects with null values in this attribute will be returned.
        /// <seealso cref="ObjectsByValue(string, string, DatabaseSettings)" />
        ///</summary>
        ///<returns><see cref="System.Collections.Generic.IList{T}"/></returns>
        public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(
            string columnName,
            string value
        )
        {
            // string overload, for example for UserName, EntityNameOfTableView or TableViewName.
            return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
        }
        /// <summary>
        /// Gets the administration of column configration objects with an SQL-statement from the database.
        /// <seealso cref="AdministrationOfColumnConfiguration.ObjectsUsingSql(string, DatabaseSettings)"/>
        /// </summary>
        /// <param name="sql">Certain part of the SQL-statement that helps to select the relevant dataset from the DB-table.</param>
        /// <param name="settings">if not set, default is to use the db connection</param>
        /// <returns></returns>
        public static IList<AdministrationOfColumnConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            // Runs the given SQL through the generic loader and maps the rows to this type.
            return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<AdministrationOfColumnConfiguration>(sql, settings);
        }
        /// <summary>
        /// Gets an SQL-Statement like "SELECT * FROM (tablename) WHERE (Bedingung)" and could take a possible SortOrder with "ORDER BY" having a double use because it gets the names of the relating table columns within the C#-programme.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with "as string", so any value that is not a string reaches the
            // LIKE condition as null.
            return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Gets an SQL-Statement like "SELECT * FROM (tablename) WHERE (Bedingung)" and could take a possible SortOrder with "ORDER BY" having a double use because it gets the names of the relating table columns within the C#-programme.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(string columnName, object value)
        {
            // Builds an equality condition on the named column, with the value passed as an
            // object.
            return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Gets an SQL-Statement like "SELECT * FROM (tablename) WHERE (Bedingung)" and could take a possible SortOrder with "ORDER BY" having a double use because it gets the names of the relating table columns within the C#-programme.
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The null order column is cast to OrderByColumn so that the call resolves to the
            // overload taking a single column. That overload then passes null on.
            return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition, (OrderByColumn)null);
        }

        /// <summary>
        /// Gets an SQL-Statement like "SELECT * FROM (tablename) WHERE (Bedingung)" and could take a possible SortOrder with "ORDER BY" having a double use because it gets the names of the relating table columns within the C#-programme.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="orderByColumns"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition, orderByColumns, null);
        }

        /// <summary>
        /// Gets an SQL-Statement like "SELECT * FROM (tablename) WHERE (Bedingung)" and could take a possible SortOrder with "ORDER BY" having a double use because it gets the names of the relating table columns within the C#-programme.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="orderByColumns"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null stays null. All
            // overloads end in the generic BuildSelectStatement with this type.
            return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        /// <summary>
        /// Gets an SQL-Statement like "SELECT * FROM (tablename) WHERE (Bedingung)" and could take a possible SortOrder with "ORDER BY" having a double use because it gets the names of the relating table columns within the C#-programme.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="orderByColumns"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            // Same as the next overload, but without a table name for the SQL, which is passed as
            // null.
            return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition, orderByColumns, null);
        }

        /// <summary>
        /// Gets an SQL-Statement like "SELECT * FROM (tablename) WHERE (Bedingung)" and could take a possible SortOrder with "ORDER BY" having a double use because it gets the names of the relating table columns within the C#-programme.
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="orderByColumns"></param>
        /// <param name="tableNameInSql"></param>
        /// <returns></returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // Last step of the chain: condition, order columns and table name all go to the
            // generic builder unchanged.
            return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
