/*
 * Persists one pairing of a User with a Privilege as a row of the UserPrivilege table, on top of
 * the Charis base Object. The constructor creates the two ReferenceByIdValue holders, and the
 * other members work through them. The properties get and set their _Value, and the
 * change-management overrides ask whether they were amended or reinitialise them. The database
 * overrides put their Ids into update parameters and load them from column dictionaries, and the
 * XML methods resolve them by Loid. The strings "User" and "Privilege" serve throughout as holder
 * names, dictionary keys, column names and element names.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Errors;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;
using Conf = de.ixvivia.Charis.Conf;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    /// <summary>
    /// Abstract, so only the concrete UserPrivilege is instantiated; the static helpers below all
    /// name UserPrivilege, not this base, as the type they create and query.
    /// </summary>
    public abstract class UserPrivilegeBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Same literal as the static TableName field below, so the two have to change together.
        /// </summary>
        public override string DbTableName
        {
            get
            {
                return "UserPrivilege";
            }
        }
    
        /// <summary>
        /// Always 1: the object counts only itself, consistent with CompositionPropertyNames being
        /// empty.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
          int result = 1;
          
          return result;
        }
        
        /// <summary>
        /// First advances the progress observer, if any, with the source's ToString text, then lets
        /// the base copy its state, then assigns Privilege from the source. A null source yields
        /// null at that assignment through the null-conditional access.
        /// </summary>
        public virtual void DeepCopyFrom(UserPrivilege source, ProgressObserver progressObserver = null)
        {
          progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
    
          base.DeepCopyFrom(source);
    
    		// Quiet mode is opened before the assignment and closed in finally, so an exception in
    		// the setter cannot leave the object in quiet mode.
    		StartQuietMode();
    		try
    		{
                this.Privilege = source?.Privilege;
            }
            finally
            {
                StopQuietMode();
            }
    
          
        }
        public override void DeepLoad()
        {
          // Taken before base.DeepLoad so the logged duration covers the base load as well as the
          // block below.
          var startTimestamp = DateTime.Now;
          
          base.DeepLoad();
    
    		StartQuietMode();
    		try
    		{
                if (Id.HasValue){}
                if (Loid.HasValue){}
                if (CreatedOn.HasValue){}
                if (UpdatedOn.HasValue){}
                if (SortKey.HasValue){}
                if (User == null){}
                if (Privilege == null){}
            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so a duration is written even when loading throws, tagged
                // with this object's ToString text.
                Conf.Logging.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), startTimestamp, this.ToString());
            }
        }
        
        /// <summary>
        /// Both holders must exist before any property is touched, because the User and Privilege
        /// accessors dereference them directly. The names passed here match those used for columns,
        /// dictionary keys and XML elements below.
        /// </summary>
        protected UserPrivilegeBase() : base()
        {
            v_User = new ReferenceByIdValue<User>(this, "User");
            v_Privilege = new ReferenceByIdValue<Privilege>(this, "Privilege");
        }
        
        #region User
    
        /// <summary>
        /// Reads and writes go straight to the holder's _Value. The setter locks on this instance
        /// and skips the write when object.Equals finds the new value equal to the current one.
        /// Assigning the same User twice therefore leaves the holder unchanged, while assigning
        /// null clears it.
        /// </summary>
        public User User
        {
            get
            {
                return v_User._Value;
            }
            set
            {
                lock (this)
                {
                    if (!object.Equals(v_User._Value, value))
                        v_User._Value = value;
                }
            }
        }
    
        /// <summary>
        /// Assigned only in the constructor; public so the overrides below and callers can reach
        /// the holder's Id, IsAmended and Reinit.
        /// </summary>
        public ReferenceByIdValue<User> v_User
        {
            get;
            private set;
        }
        #endregion
        #region Privilege
    
        /// <summary>
        /// Same pattern as User: locked on this instance, and written only when the value differs
        /// by object.Equals.
        /// </summary>
        public Privilege Privilege
        {
            get
            {
                return v_Privilege._Value;
            }
            set
            {
                lock (this)
                {
                    if (!object.Equals(v_Privilege._Value, value))
                        v_Privilege._Value = value;
                }
            }
        }
    
        public ReferenceByIdValue<Privilege> v_Privilege
        {
            get;
            private set;
        }
        #endregion
    
        #region Change Management
        /// <summary>
        /// After the base handling, the amendment is passed on to the referenced User; when User is
        /// null the call is skipped.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            this.User?.OnAmended();
        }
    
        /// <summary>
        /// True as soon as the base or either holder reports a change; once one check returns true
        /// the later ones are not evaluated.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_User.IsAmended()) return true;
            if (v_Privilege.IsAmended()) return true;
            
            return false;
        }
    
        /// <summary>
        /// Reinitialises the base values first, then both holders.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_User.Reinit();
            v_Privilege.Reinit();
        }
    
        /// <summary>
        /// No transient values of its own; the two composition overrides that follow likewise only
        /// defer to the base.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }
    
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }
    
        #endregion
        #region Db Operations
    
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }
    
        /// <summary>
        /// Refreshes the referenced User after the base refresh, skipping it when User is null.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            this.User?.Refresh(); 
        }
    
        /// <summary>
        /// Applies only keys present in the dictionary. A missing "User" or "Privilege" key leaves
        /// that reference as it was. A present key is handed to its holder through
        /// AssignValueQuietly together with the attribute name.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues (value);
            if (value.ContainsKey("User")) v_User.AssignValueQuietly(value["User"], "User");
            if (value.ContainsKey("Privilege")) v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
        }
        
        /// <summary>
        /// Appends the User and Privilege assignments after the base ones; these names must match
        /// the parameter names added in AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            base.AddUpdateAssignment(assignments, "User");
            base.AddUpdateAssignment(assignments, "Privilege");
        }
        
        /// <summary>
        /// The parameters carry the holders' Id values rather than the referenced objects, so the
        /// User and Privilege columns receive Ids.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
          	base.AddDbParameter(parameters, "User", v_User.Id);
      		base.AddDbParameter(parameters, "Privilege", v_Privilege.Id);
        }
        #endregion
    
        /// <summary>
        /// Reads each child element after the base has processed the node, and elements other than
        /// User and Privilege fall through the switch unused. A non-empty Loid attribute that is
        /// not a valid GUID makes Guid.Parse throw a FormatException.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var childNodeValue = childNode.InnerText;
                var childNodeLoid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    // User is resolved by its Loid attribute alone; an element with no Loid, or an
                    // empty one, sets User to null.
                    case "User": User = string.IsNullOrEmpty(childNodeLoid) ? null : User.ObjectByValue<User>("Loid", Guid.Parse(childNodeLoid)); break;
                    // Privilege is looked up by Loid first and, if that finds nothing, by the Name
                    // column using the element's inner text; both lookups run only when a Loid is
                    // present. An element with an unknown Loid and text Admin yields the Privilege
                    // named Admin. An element with text Admin but no Loid yields null.
                    case "Privilege":  Privilege = !string.IsNullOrEmpty(childNodeLoid) ? Object.ObjectByValue<Privilege>("Loid", Guid.Parse(childNodeLoid)) ?? Object.ObjectByValue<Privilege>("Name", childNodeValue) :  null; break;
                }
            }    
        }
        
        /// <summary>
        /// Writes the two references after the base content under the same element names that
        /// UpdateFromXml switches on.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
    
            writer.WriteElement("User", User);
            writer.WriteElement("Privilege", Privilege);
        }
        #region Datenobjekt-Konvertierung
    
        /// <summary>
        /// Copies the base values as they are and reduces each reference to its Loid, or to null
        /// when the reference is null.
        /// </summary>
        public DataObjects.UserPrivilege ToDataObject()
        {
            return new DataObjects.UserPrivilege 
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                User = this.User?.Loid,
                Privilege = this.Privilege?.Loid
            };
        }
        
        #endregion
     
        /// <summary>
        /// Display name of the entity, separate from the table name returned by DbTableName.
        /// </summary>
        public override string EntityName
        {
            get
            {
                return "BenutzerBerechtigung (Core)";
            }
        }
            
        /// <summary>
        /// Qualifies each entry of ColumnNames with the prefix and brackets, then joins them with
        /// ToCommaSeparatedString. For prefix "up" the list starts with up.[Id] and ends with
        /// up.[Privilege]. A null or empty prefix gives entries such as .[Id].
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
          	return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
      
        public static UserPrivilege NewObject()
        {
          return Object.NewObject<UserPrivilege>();
        }
    
        /// <summary>
        /// Without an inverse attribute name all objects are taken. Otherwise only objects whose
        /// column of that name equals the target's Id are taken, and a target that is not an Object
        /// gives a null Id. Objects without an Id are dropped, and each key joins the object's
        /// ToString text and the technical form of its Id with a space. Two objects producing the
        /// same key make ToDictionary throw an ArgumentException.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            return 
              (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<UserPrivilege>() : ObjectsByValue<UserPrivilege>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(
                  x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), 
                  x => x.Id.GetValueOrDefault()
                );
        }

        /// <summary>
        /// These static lookups hide the inherited ones with new and pass UserPrivilege as the type
        /// argument, so callers get typed results; settings, where offered, is handed on unchanged.
        /// </summary>
        public static new IList<UserPrivilege> AllObjects(DatabaseSettings settings = null)
        {
          return Object.AllObjects<UserPrivilege>(settings);
        }
        
        public static new UserPrivilege ObjectById(int? id, DatabaseSettings settings = null)
        {
          return Object.ObjectById<UserPrivilege>(id, settings);
        }
        
        public static new UserPrivilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
          return Object.ObjectByLoid<UserPrivilege>(loid, settings);
        }
        
        public static UserPrivilege OwnObject()
        {
          return Object.OwnObject<UserPrivilege>();
        }
        
        /// <summary>
        /// One overload per value type, all forwarding to the same generic helper; a bare null
        /// argument is ambiguous between them and does not compile, so it has to be cast to the
        /// wanted type.
        /// </summary>
        public static IList<UserPrivilege> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public static IList<UserPrivilege> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }
    
        public static new IList<UserPrivilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<UserPrivilege>(sql, settings);
        }
                
        /// <summary>
        /// The value is cast with as string, so any non-string value reaches LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
          return Object.BuildSelectStatement(typeof(UserPrivilege), new LikeCondition(columnName, value as string), false);
        }
        
        /// <summary>
        /// Builds an equality condition on the named column; like every builder here it passes
        /// false as the final argument.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
          return Object.BuildSelectStatement(typeof(UserPrivilege), new EqualCondition(new EqualColumn(columnName), value), false);
        }
        
        public static string BuildSelectStatement(SqlCondition condition)
        {
          return Object.BuildSelectStatement(typeof(UserPrivilege), condition, null, false);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
          return Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null, false);
        }
        
        /// <summary>
        /// A single order column is wrapped in a one-element array, and a null one is passed on as
        /// null rather than as an empty array.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
          return Object.BuildSelectStatement(typeof(UserPrivilege), condition, (orderByColumns == null) ? null : new[] { orderByColumns }, name, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
          return Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
          return Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, tableNameInSql, false);
        }

        public static readonly string TableName = "UserPrivilege";
        /// <summary>
        /// ColumnNames and AllColumnNames list the same seven names in the same order, and
        /// GetColumnNamesAsString follows this order.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege"};
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege"};
        /// <summary>
        /// Empty, consistent with GetCompositionObjectsCount counting only the object itself.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {};
        
        public static readonly string IdentifyingAttributeName = "";
    }
}
