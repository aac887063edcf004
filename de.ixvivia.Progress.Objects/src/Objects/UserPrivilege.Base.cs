/*
 * Base class for a record that links one User to one Privilege and is stored in the UserPrivilege
 * table. The constructor creates two ReferenceByIdValue holders, which carry all of this class's
 * own state. The properties, change tracking, persistence hooks and XML methods all go through
 * these holders under the names "User" and "Privilege". The static helpers forward to the generic
 * CharisObject queries with UserPrivilege as the type argument.
 */
namespace de.ixvivia.Progress.Objects.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;
    using System.Xml;
    using de.ixvivia.Charis.Conf;
    using de.ixvivia.Charis.Objects;
    using de.ixvivia.Charis.Objects.Abstract;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Objects.Values;
    using de.ixvivia.Charis.Tools;
    using CharisObject = de.ixvivia.Charis.Objects.Abstract.Object;
    
    public abstract class UserPrivilegeBase : CharisObject
    {
		/// <summary>
		/// Must stay equal to the literal that DbTableName returns, since both name the same table.
		/// </summary>
		public static readonly string TableName = "UserPrivilege";

		public override String DbTableName
		{
			get
			{
			    return "UserPrivilege";
			}
		}

		/// <summary>
		/// Seven column names, each commented with its value type, which GetColumnNamesAsString
		/// prefixes; AllColumnNames holds the same seven entries.
		/// </summary>
		public static readonly string[]  ColumnNames = new string[] {
			  "Id" //System.Int32
			, "Loid" //System.Guid
			, "CreatedOn" //System.DateTime
			, "UpdatedOn" //System.DateTime
			, "SortKey" //System.Int32
			, "User" //System.Int32
			, "Privilege" //System.Int32
		};

		public static readonly string[]  AllColumnNames = new string[] {
			  "Id" //System.Int32
			, "Loid" //System.Guid
			, "CreatedOn" //System.DateTime
			, "UpdatedOn" //System.DateTime
			, "SortKey" //System.Int32
			, "User" //System.Int32
			, "Privilege" //System.Int32
		};

		/// <summary>
		/// Always returns 1, and CompositionPropertyNames is empty, so there is nothing further to
		/// add.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int result_ = 1;
			return result_; 
		}
		
		public static readonly string[] CompositionPropertyNames = new string [] {
		};

		/// <summary>
		/// Reports progress with the source's text, lets the base copy run, then assigns Privilege
		/// in quiet mode. The finally block ends quiet mode even if the assignment throws, and a
		/// null source yields a null Privilege through ?. .
		/// </summary>
		public virtual void DeepCopyFrom(UserPrivilege source, ProgressObserver progressObserver=null)
		{
		    progressObserver?.IncrementCountAndUpdateMessage(string.Concat("UserPrivilege: ", source));

			base.DeepCopyFrom((CharisObject)source);
			StartQuietMode();
			try
			{
				Privilege = source?.Privilege; 
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad() 
		{
			// start is taken before the base load, so the logged duration covers the whole method,
			// and the logging sits in finally so it also runs on failure.
			DateTime start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (!Id.HasValue) { };
				if (!Loid.HasValue) { };
				if (!CreatedOn.HasValue) { };
				if (!UpdatedOn.HasValue) { };
				if (!SortKey.HasValue) { };
				if (User == null) { };
				if (Privilege == null) { };
			}
     		finally 
     		{
     			StopQuietMode();
	     		de.ixvivia.Charis.Conf.Logging.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
     		}
		}
		
		protected UserPrivilegeBase()
		{
			// These names are the same keys used for persistent values, update assignments, DB
			// parameters and XML elements. The holders must exist before any property access,
			// because the getters dereference them.
			v_User = new ReferenceByIdValue<User>(this, "User");
			v_Privilege = new ReferenceByIdValue<Privilege>(this, "Privilege");
		}
		
		public User User
		{
			get 
			{
				return v_User._Value;
			}
			set 
			{
				// The setter locks on the instance and writes only when Equals reports a different
				// value, so assigning the current User leaves the holder untouched.
				lock (this) 
	   			{
		       		if (!Equals(v_User._Value, value)) v_User._Value = value;
	       		}
			}
		}

		public ReferenceByIdValue<User> v_User { get; }
		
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
		       		if (!Equals(v_Privilege._Value, value)) v_Privilege._Value = value;
	       		}
			}
		}

		public ReferenceByIdValue<Privilege> v_Privilege { get; }
		
		/// <summary>
		/// Amendment is also passed on to the linked User, but not to Privilege, and a null User is
		/// skipped.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
			User?.OnAmended();
		}

		/// <summary>
		/// True as soon as the base or either reference reports a change; the checks run in this
		/// order and stop at the first hit.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_User.IsAmended()) return true;
			if (v_Privilege.IsAmended()) return true;
			return false;
		}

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
			// The linked User is refreshed along with this object, but Privilege is not.
			User?.Refresh();
		}
		
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// A key missing from the dictionary leaves the current reference as it is. A key that
			// is present goes straight to the holder, bypassing the setter's lock and equality
			// check.
			if (value.ContainsKey("User")) v_User.AssignValueQuietly(value["User"], "User");
			if (value.ContainsKey("Privilege")) v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "User");
			AddUpdateAssignment(assignments, "Privilege");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The parameters carry the referenced ids from the holders rather than the objects, in
			// the same User-then-Privilege order as AddUpdateAssignments.
			AddDbParameter(parameters, "User", v_User.Id);
			AddDbParameter(parameters, "Privilege", v_Privilege.Id);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			String value;
			String loid;
			foreach (XmlNode child in node.ChildNodes) 
			{
				value = child.InnerText;
				loid = child.Attributes?["Loid"]?.Value;
				switch (child.Name) 
				{
					case "User":
						// With a Loid, the User is looked up by Loid first and, if none is found,
						// by AsString using the element text. With no Loid or an empty one, the
						// reference becomes null whatever the text says, and a malformed Loid
						// makes new Guid throw.
						User = !string.IsNullOrEmpty(loid)
						    ? ObjectByValue<User>("Loid", new Guid(loid))
						      ?? ObjectByValue<User>("AsString", value)
						    : null;
						break;
					case "Privilege":
						// Works like User, except that the fallback lookup uses Name; child
						// elements with any other name are ignored.
						Privilege = !string.IsNullOrEmpty(loid)
						    ? ObjectByValue<Privilege>("Loid", new Guid(loid))
						      ?? ObjectByValue<Privilege>("Name", value)
						    : null;
						break;
				} 
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("User",User);
			writer.WriteElement("Privilege",Privilege);
		}

		public override String EntityName 
		{
			get { return "BenutzerBerechtigung (Core)"; }
		}

		/// <summary>
		/// Prefixes each ColumnNames entry with prefix and a dot, so "up" gives "up.Id", "up.Loid"
		/// and so on, joined by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString(); 
		}

		public static UserPrivilege NewObject()
		{
			return NewObject<UserPrivilege>();
		}

		
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget=null)
		{
		    // A target that isn't a CharisObject gives a null id filter, and without an attribute
		    // name all objects are read. Objects lacking an Id are dropped; each key is the
		    // object's text plus its technical id, mapped to the Id, and equal keys would make
		    // ToDictionary throw.
		    var inverseAttributeTargetId = (inverseAttributeTarget as CharisObject)?.Id;
		    return (string.IsNullOrEmpty(inverseAttributeName)
		            ? AllObjects<UserPrivilege>()
		            : ObjectsByValue<UserPrivilege>(inverseAttributeName, inverseAttributeTargetId))
		        .Where(x => x.Id.HasValue)
		        .ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		/// This finder and the ones after it forward to the generic CharisObject methods with
		/// UserPrivilege as the type argument.
		/// </summary>
		public static IList<UserPrivilege> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<UserPrivilege>(settings);
		}

		public static UserPrivilege ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<UserPrivilege>(id, settings);
		}

		public static UserPrivilege ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<UserPrivilege>(loid, settings);
		}

		public static UserPrivilege OwnObject()
		{
			return OwnObject<UserPrivilege>();
		}

		public static IList<UserPrivilege> ObjectsByValue(String columnName, bool? value)
		{
			return ObjectsByValue<UserPrivilege>(columnName,value);
		}

		public static IList<UserPrivilege> ObjectsByValue(String columnName, Guid? value)
		{
			return ObjectsByValue<UserPrivilege>(columnName,value);
		}

		public static IList<UserPrivilege> ObjectsByValue(String columnName, DateTime? value)
		{
			return ObjectsByValue<UserPrivilege>(columnName,value);
		}

		public static IList<UserPrivilege> ObjectsByValue(String columnName, int? value)
		{
			return ObjectsByValue<UserPrivilege>(columnName,value);
		}

		public static IList<UserPrivilege> ObjectsByValue(String columnName, decimal? value)
		{
			return ObjectsByValue<UserPrivilege>(columnName,value);
		}

		public static IList<UserPrivilege> ObjectsByValue(String columnName, string value)
		{
			return ObjectsByValue<UserPrivilege>(columnName,value);
		}

		public static IList<UserPrivilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<UserPrivilege>(sql, settings);
		}
		
		public static string BuildSelectStatementUsingLike(String columnName, object value)
		{
			// A string value passes through unchanged, while a value of any other type becomes
			// null in the LIKE condition.
			return BuildSelectStatement(typeof(UserPrivilege), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(String columnName, object value)
		{
			return BuildSelectStatement(typeof(UserPrivilege), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(UserPrivilege), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, String name)
		{
			// A single ordering column is wrapped in an array, while null stays null rather than
			// becoming an array that holds null.
			return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns == null ? null : new [] {orderByColumns}, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, String tableNameInSql)
		{
			return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, tableNameInSql);
		}
        public static readonly string IdentifyingAttributeName = "";
	}
}
