/*
 * Maps a record linking a User to a Privilege onto the "UserPrivilege" table, building on the
 * shared persistent Object base. Each overridden instance method calls the base first, then
 * handles the two id-based references, User and Privilege. Those cover change tracking,
 * reinitialising, loading from persisted values, building UPDATE assignments and parameters, and
 * XML round-tripping. The properties and DeepCopyFrom go through the ReferenceByIdValue holders
 * created in the constructor. The static members pass the concrete UserPrivilege type to the
 * generic query and SQL-building helpers of Object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;

using de.ixvivia.Share.Objects.Objects;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
	/// <summary>
	/// Abstract; every static factory and query below creates or returns UserPrivilege, so
	/// instances come from that type.
	/// </summary>
	public abstract class UserPrivilegeBase : Object
	{
		#region base members (12)

		/// <summary>
		/// Must match the static TableName further down, which holds the same string.
		/// </summary>
		public override string DbTableName
		{
			get
			{
				return "UserPrivilege";
			}
		}

		/// <summary>Use for progress messages etc.</summary>
		public int GetCompositionObjectsCount()
		{
			// Counts only this object, because CompositionPropertyNames lists no composition whose
			// members would add to it.
			var result = 1;
			return result;
		}

		/// <summary>
		/// Reports progress before copying and lets the base copy its own values. Only Privilege is
		/// copied here; User is left as it was.
		/// </summary>
		public virtual void DeepCopyFrom(UserPrivilege source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// Quiet mode is stopped in the finally block, so it cannot stay on if the assignment
			// throws.
			StartQuietMode();
			try
			{
				// The null-conditional access sets Privilege to null when source is null.
				Privilege = source?.Privilege;
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			// Taken before base.DeepLoad, so the logged duration includes the base load.
			var started = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (!Id.HasValue) { }
				if (!Loid.HasValue) { }
				if (!CreatedOn.HasValue) { }
				if (!UpdatedOn.HasValue) { }
				if (!SortKey.HasValue) { }
				if (User == null) { }
				if (Privilege == null) { }
			}
			finally
			{
				StopQuietMode();
				// Runs in finally, so the duration is logged even when loading throws.
				Logging.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), started, ToString());
			}
		}

		protected UserPrivilegeBase()
		{
			// Both holders are created before any property can be used; the getters and setters
			// dereference them without null checks.
			v_User = new ReferenceByIdValue<User>(this, nameof(User), false);

			v_Privilege = new ReferenceByIdValue<Privilege>(this, nameof(Privilege), false);
		}
		#endregion base members (12)

		#region properties (2)

		#region property User (1)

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
                    // Assigns only when the new value differs by object.Equals, so setting an
                    // equal reference leaves the holder untouched.
                    if (!object.Equals(v_User._Value, value)) v_User._Value = value;
                }
			}
		}

		public ReferenceByIdValue<User> v_User { get; }

        #endregion property User (1)

        #region property Privilege (1)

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
                    if (!object.Equals(v_Privilege._Value, value)) v_Privilege._Value = value;
                }
			}
		}

		public ReferenceByIdValue<Privilege> v_Privilege { get; }

        #endregion property Privilege (1)

        #endregion properties (8)

        #region functions (19)
        /// <summary>
        /// Passes the amendment notice on to the referenced User, if one is set; Privilege is not
        /// notified.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            User?.OnAmended();
        }

        public override bool IsAmended()
        {
            // Checks the base first, then User, then Privilege, and stops at the first amended
            // part.
            if (base.IsAmended()) return true;
            else if (v_User.IsAmended()) return true;
            else if (v_Privilege.IsAmended()) return true;
            else return false;
        }

        /// <summary>
        /// Reinitialises the base values and then both reference holders, in the same order as
        /// IsAmended.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_User.Reinit();
            v_Privilege.Reinit();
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

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Refreshes the referenced User after the base; Privilege is not refreshed.
            User?.Refresh();
        }

        /// <summary>
        /// Keys are property names. A key that is missing leaves that reference unchanged rather
        /// than clearing it. AssignValueQuietly is given the key's value and the property name.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey(nameof(User))) v_User.AssignValueQuietly(value[nameof(User)], nameof(User));
            if (value.ContainsKey(nameof(Privilege))) v_Privilege.AssignValueQuietly(value[nameof(Privilege)], nameof(Privilege));
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The column names added here must line up with the parameter names added in
            // AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, nameof(User));
            AddUpdateAssignment(assignments, nameof(Privilege));
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Stores the referenced object's id, not the object. For example, a User with id 42 is
            // written as 42 in the User column.
            AddDbParameter(parameters, nameof(User), v_User.Id);
            AddDbParameter(parameters, nameof(Privilege), v_Privilege.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Element names not matched by a case below are ignored.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var value = childNode.InnerText;
                var loid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case nameof(User):
                        // For an element such as <User Loid="...">text</User>, the User is looked
                        // up by Loid first, then by "AsString" matching the inner text. If the
                        // Loid attribute is missing or empty, User becomes null even when there is
                        // text. A malformed Loid makes new Guid throw a FormatException.
                        User = !string.IsNullOrEmpty(loid) ? ObjectByValue<User>(nameof(Object.Loid), new Guid(loid)) ?? ObjectByValue<User>("AsString", value) : null;
                        break;
                    case nameof(Privilege):
                        // Works like the User case, but the fallback matches the inner text
                        // against "Name".
                        Privilege = !string.IsNullOrEmpty(loid) ? ObjectByValue<Privilege>(nameof(Object.Loid), new Guid(loid)) ?? ObjectByValue<Privilege>("Name", value) : null;
                        break;
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Writes the elements after the base's, under the same names that UpdateFromXml
            // switches on, so written XML can be read back.
            writer.WriteElement(nameof(User), User);
            writer.WriteElement(nameof(Privilege), Privilege);
        }

        public override string EntityName
        {
            get { return @"BenutzerBerechtigung (Core)";}
        }

        #endregion functions (15)

        #region Static Members

        public static readonly string TableName = "UserPrivilege";

        /// <summary>
        /// The last two columns hold the referenced ids written by AddUpdateCommandParameters.
        /// AllColumnNames currently lists the same seven columns.
        /// </summary>
        public static readonly string[] ColumnNames = new string[]
        {
                "Id"
            ,   "Loid"
            ,   "CreatedOn"
            ,   "UpdatedOn"
            ,   "SortKey"
            ,   "User"
            ,   "Privilege"
        };

        public static readonly string[] AllColumnNames = new string[]
        {
                "Id"
            ,   "Loid"
            ,   "CreatedOn"
            ,   "UpdatedOn"
            ,   "SortKey"
            ,   "User"
            ,   "Privilege"
        };

        public static readonly string[] CompositionPropertyNames = new string[]
        {
        };

        public new static readonly string IdentifyingAttributeName = "";

        public new static UserPrivilege NewObject()
        {
            return Object.NewObject<UserPrivilege>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object becomes null, so ObjectsByValue is then called with a
            // null id.
            Object target = inverseAttributeTarget as Object;
            // With no inverse name, all objects are mapped. Otherwise only objects whose column
            // equals the target's Id are mapped. Objects without an Id are skipped. Each key is
            // the object's text, a space, and its technical id text. Two identical keys make
            // ToDictionary throw an ArgumentException.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, target?.Id)).Where(x => x.Id.HasValue).ToDictionary(x => string.Format(@"{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault());
        }

        public new static IList<UserPrivilege> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<UserPrivilege>(settings);
        }

        public new static UserPrivilege ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<UserPrivilege>(id, settings);
        }

        public new static UserPrivilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<UserPrivilege>(loid, settings);
        }

        public new static UserPrivilege OwnObject()
        {
            return Object.OwnObject<UserPrivilege>();
        }

        public new static IList<UserPrivilege> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }

        public new static IList<UserPrivilege> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }

        public new static IList<UserPrivilege> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }

        public new static IList<UserPrivilege> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }

        public new static IList<UserPrivilege> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }

        public new static IList<UserPrivilege> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<UserPrivilege>(columnName, value);
        }

        public new static IList<UserPrivilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<UserPrivilege>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null through the as cast before it reaches
            // LikeCondition.
            return Object.BuildSelectStatement(typeof(UserPrivilege),
                                               new LikeCondition(columnName, value as string));
        }

        public new static string BuildSelectStatement(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(UserPrivilege),
                                               new EqualCondition(new EqualColumn(columnName), value));
        }

        public new static string BuildSelectStatement(SqlCondition condition)
        {
            // Passes an explicit null order to reach the overload that takes a single
            // OrderByColumn.
            return Object.BuildSelectStatement(typeof(UserPrivilege), condition, (OrderByColumn)null);
        }

        public new static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // Wraps a single ordering column in an array; a null ordering stays null instead of
            // becoming an array holding null.
            return Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns}, name);
        }

        public new static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // Identical to the overload above except that the caller supplies the table name to
            // use in the SQL.
            return Object.BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, tableNameInSql);
        }

        #endregion Static Members
    }
}
