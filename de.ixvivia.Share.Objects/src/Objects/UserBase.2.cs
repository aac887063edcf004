/*
 * Defines the abstract persistent type for the User table, derived from the framework's User
 * class, with the same pass-through life-cycle overrides, static finders and select builders as
 * the Privilege type, here typed to User. It adds a lazily loaded Privileges list of UserPrivilege
 * rows whose User column matches this Id. RefreshDynamicValues clears that list, so the next read
 * queries again. It also adds a Language property that resolves the base class's language
 * reference to a Language object by Id. The Metadata region lists fourteen columns and names
 * Privileges as the only composition property.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.Objects
{
	public abstract class UserBase : Charis.Objects.Objects.User
	{
		/// <summary>
		/// Matches the TableName metadata field, so both refer to the User table.
		/// </summary>
		public override string DbTableName
		{
			get {
				return "User";
			}
		}
		/// <summary>
		/// Returns the constant 1 for this type.
		/// </summary>
		public int GetCompositionObjectsCount() {
			int i = 1;
			return i;
		}
		public virtual void DeepCopyFrom(User source, ProgressObserver progressObserver = null)
		{
			// Progress is reported with the source's text before anything is copied; a null
			// observer or source does not throw here.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			// The base copy gets no observer, so this object counts as a single progress step.
			base.DeepCopyFrom(source, null);
			// The finally block ends quiet mode even when the body fails.
			StartQuietMode();
			try {
			} finally {
				StopQuietMode();
			}
		}
		public override void DeepLoad()
		{
			// Log
			var startTime = DateTime.Now;
			// Timing starts before the base load, so the logged duration covers it.
			base.DeepLoad();
			StartQuietMode();

			try {
				if (!Id.HasValue) { }
				if (!Loid.HasValue) { }
				if (!CreatedOn.HasValue) { }
				if (!UpdatedOn.HasValue) { }
				if (!SortKey.HasValue) { }
			} finally {
				StopQuietMode();
				// Logging in finally records the duration even when the load throws.
				Charis.Conf.Logging.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), startTime, ToString());
			}
		}

		#region Constructors
		protected UserBase()
		{
		}
		#endregion

		#region Object Overrides
		public override void OnAmended()
		{
			base.OnAmended();
		}
		public override bool IsAmended()
		{
			// Only base state counts here; a loaded Privileges list does not make the user
			// amended.
			if (base.IsAmended()) return true;

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		#region Write Sql
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}
		#endregion

		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Dropping the cached list makes the next Privileges read query the database again, so
			// refreshed data is not hidden behind an older list.
			privileges = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
		}
		#endregion

		#region Qurey Sql
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
		}
		#endregion

		#region Load/Save from/to Xml
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			foreach (XmlNode xmlNode in node.ChildNodes)
			{
				String xValue = xmlNode.InnerText;
				// A child without attributes or without a Loid attribute yields null instead of
				// throwing.
				String xLoid = xmlNode.Attributes?["Loid"]?.Value;
				switch (xmlNode.Name)
				{
				}
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
		}
		#endregion

		#region Properties

		#region Not loaded by default
		/// <summary>
		/// Null means not yet loaded; the Privileges getter fills it and RefreshDynamicValues
		/// clears it.
		/// </summary>
		private IList<UserPrivilege> privileges;
		/// <summary>
		/// Loads on first access, using this user's Id and DbSettings. If Id is still null then,
		/// the query runs with a null filter, and that result stays cached until the next refresh.
		/// </summary>
		public IList<UserPrivilege> Privileges { get { return privileges ?? (privileges = ObjectsByValue<UserPrivilege>("User", Id, DbSettings)); } }
		#endregion

		public Language Language {
			// Each get fetches the Language again by the base reference's Id; a null base language
			// passes a null id to ObjectById.
			get { return ObjectById<Language>(base.Language?.Id); }
			set {
				// Writes only when the Id differs. For example, assigning a language with Id 3
				// while the base holds Id 3 leaves v_Language unchanged, and assigning null clears
				// the Id. Only the Id is stored.
				if (!Equals(base.Language?.Id, value?.Id))
					v_Language.Id = value?.Id;
			}
		}
		#endregion

		#region Static Members

		public override string EntityName
		{
			get {
				return "Benutzer (Core)";
			}
		}

		public static User NewObject()
		{
			return NewObject<User>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// Null when the target is not a framework object or has no Id.
			int? inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			// Keys are built from the inherited text of each user plus the technical Id string.
			// Users without an Id are skipped, and a duplicate key makes ToDictionary throw.
			return (string.IsNullOrEmpty(inverseAttributeName)
				? AllObjects()
				: ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		public static IList<User> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<User>(settings);
		}

		public static User ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<User>(id, settings);
		}
		public static User ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<User>(loid, settings);
		}

		public static User OwnObject()
		{
			return OwnObject<User>();
		}

		public static IList<User> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<User>(columnName, value);
		}

		public static IList<User> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<User>(columnName, value);
		}

		public static IList<User> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<User>(columnName, value);
		}

		public static IList<User> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<User>(columnName, value);
		}

		public static IList<User> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<User>(columnName, value);
		}

		public static IList<User> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<User>(columnName, value);
		}

		public static IList<User> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<User>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// Any non-string value becomes null before it reaches the LIKE condition.
			return BuildSelectStatement(typeof(User), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(User), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			// The cast picks the single-column overload over the list overload.
			return BuildSelectStatement(typeof(User), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(User), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A null order column becomes a null list instead of a one-element array holding null.
			return BuildSelectStatement(typeof(User), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(User), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(User), condition, orderByColumns, tableNameInSql);
		}

		#region Metadata
		public static readonly string TableName = "User";
		/// <summary>
		/// Fourteen columns, listed identically in AllColumnNames.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FirstName", "LastName", "Fullname", "UserName", "Comment", "PasswordHash", "PasswordSalt", "Hidden", "Language" };
		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FirstName", "LastName", "Fullname", "UserName", "Comment", "PasswordHash", "PasswordSalt", "Hidden", "Language" };

		/// <summary>
		/// Names the Privileges property above as this type's only composition.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] { "Privileges"};

		/// <summary>
		/// Empty, so unlike Privilege no attribute is named as identifying.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";
		#endregion

		#endregion
	}
}
