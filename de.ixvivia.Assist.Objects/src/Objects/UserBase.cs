using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using Language = de.ixvivia.Charis.Objects.Objects.Language;

// AUTOMATICALLY GENERATED CODE. DO NOT EDIT. EVER.
// System:  Charis
// Sources: [ASSIST]/Documentation/00_Source/Charis/Assist/Assist.emma
// Version: 5.5.26.1436 Rev: 1436

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class UserBase : de.ixvivia.Charis.Objects.Objects.User
    {
		#region private members
		protected IList<UserPrivilege> privileges = null;
		#endregion private members
		
		#region Fundamentals

		/// <summary>
        ///  Name    : User
        ///  Comment : 
        /// </summary>
        public override string DbTableName { get { return "User"; } }

        #endregion Fundamentals

		#region Composition methods and accessors

		/// <summary>
		/// Fills the empty compositions aggregated by this object with new objects. The created objects are
		/// automatically linked via the inverse attribute and identified as containing change ('amended = true'),
		/// even after being saved.
		/// If filling compositions is not possible because the target attribute is not a composition, null is returned.
		/// This method must be overridden in compositions.
		/// Example: for a 'person' of type 'Person', which has a single value composition of type 'Address'
		/// named 'postalAddress':
		/// (var address as Address = person.AddObjectFor("PostalAddress")) should actually yield 'address.amended = true'
		/// and 'address.person' should yield the person where 'AddObjectFor("PostalAddress")' was called. This must
		/// also be the case, if 'person' was loaded from its database entity (and thus not created using the constructor).
		/// </summary>
		/// <param name="attributeName"></param>
		/// <returns></returns>
		public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "Privileges":
		    		return NewComposition<UserPrivilege>("User");
				default:
					return null;
			}
		}


		public int GetCompositionObjectsCount()
		{
            int count = 1; // Note: This counts the user itself!
			return count;
		}


		public virtual void DeepCopyFrom(User source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source, null);
			StartQuietMode();
			try
			{
			}
			finally
			{
				StopQuietMode();
			}
		}


		#endregion Composition methods and accessors

		#region Deep Load

		/// <summary>
		///  Load all attributes and reference-attributes for "this". Not the attributes of composition-attributes (n-side, outgoing).
		/// </summary>
		public override void DeepLoad()
		{
			var before = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (Id == null) { }
				if (Loid == null) { }
				if (CreatedOn == null) { }
				if (UpdatedOn == null) { }
				if (SortKey == null) { }
			}
			finally
			{
				StopQuietMode();
				Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), before, ToString());
			}
		}

        #endregion Deep Load

        #region Changemarker & Reset functionality
		
		/// <summary>
		/// Called once the object has been saved to or read from the database.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// This method calls only ‘amended’, but it can be overwritten for super-ordinated conditions. 
		/// </summary>
		/// <returns> True (setAmended has been used), false (setAmended has never been used)</returns>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Reinitializes all dynamic values, i.e. those not stored in the database. Before being reinitialized, the
		/// values have been saved with KeySetDb(). This is used before database write back in commands.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
		}

		/// <summary>
		/// Reverts any transient value changes to their original values.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		#endregion Changemarker & Reset functionality

		#region Database write functionality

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
			privileges = null;
		}


		#endregion Database write functionality

		#region Database load & write functionality for specific objects

		#region Read from database

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
		}

		#endregion Read from database

		#region Write to database

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
		}

		#endregion Write to database

		#endregion Database load & write functionality for specific objects

		#region Serialization

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					string innerText = childNode.InnerText;
					string stringValue = childNode.Attributes?["Loid"]?.Value;
					switch (childNode.Name)
					{
						case "Loid":
							Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
							break;
						default:
							continue;
					}
					WriteToDatabase(true);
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
		}

		#endregion Serialization

		#region Convert to and from DataObjects
		// Note that Inverse's are excluded

		/// <summary>
        /// Convert to DataObject<User>
        /// </summary>
        public DataObjects.User ToDataObject()
		{
			DataObjects.User dataObject = new DataObjects.User()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				FirstName = FirstName,
				LastName = LastName,
				Fullname = Fullname,
				UserName = UserName,
				Comment = Comment,
				Password = Password,
				PasswordHash = PasswordHash,
				PasswordSalt = PasswordSalt,
				Privileges = Privileges?.Where(x => x.Loid != null).Select(x => (System.Guid)x.Loid).ToList(),
				Hidden = Hidden,
				Language = Language?.Loid,
			};
			return dataObject;
		}

		public void UpdateFromDataObject(DataObjects.User from)
		{
			base.UpdateFromDataObject((de.ixvivia.Charis.Objects.DataObjects.User)from);
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
        }
        #endregion Convert to and from DataObjects

        #region Class attributes; properties of the class (in dotnet-terminology)
		
		/// <summary>
		///  Name    : User
		///  Comment : 
		/// </summary>
		public override string EntityName { get { return "Benutzer (Core)"; } }

		public static readonly string TableName = "User";

		public static readonly string[] ColumnNames = new string[]{ "Id",
			"Loid", "CreatedOn", "UpdatedOn", "SortKey",
			"FirstName", "LastName", "Fullname", "UserName", "Comment",
			"PasswordHash", "PasswordSalt", "Hidden",
			"Language"};
		
		public static readonly string[] AllColumnNames = new string[]{ "Id",
			"Loid", "CreatedOn", "UpdatedOn", "SortKey",
			"FirstName", "LastName", "Fullname", "UserName", "Comment",
			"PasswordHash", "PasswordSalt", "Hidden",
			"Language",};

		public static readonly string[] CompositionPropertyNames = new string[]{ "Privileges"};
		
		public static readonly string IdentifyingAttributeName = "";

		public IList<UserPrivilege> Privileges { get { return privileges ?? (privileges = ObjectsByValue<UserPrivilege>("User", this.Id, this.DbSettings)); } }
		
		public Language Language { 
			get { return Language.ObjectById(base.Language?.Id); }
			set { if(!Equals(base.Language?.Id, value?.Id)) { base.v_Language.Id = value?.Id; } }
		}

		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		#endregion Class attributes; properties of the class (in dotnet-terminology)
		
		#region Class Loaders
		
		public static User NewObject()
		{
			return NewObject<User>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			return
				(string.IsNullOrEmpty(inverseAttributeName) ?
					AllObjects<User>()
					: ObjectsByValue<User>(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id != null)
				.ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => (int)x.Id);
		}
		
		public static IList<User> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<User>(settings);
		}

		public static IList<User> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			var sql = $@"select top 10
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
			return ObjectsUsingSql<User>(sql);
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

        #endregion Class Loaders

        #region "Select" SQL Factory

		public static string BuildSelectStatementUsingLike(string columnName, object value) =>
			BuildSelectStatement(typeof(User), new LikeCondition(columnName, value as string));

		
		/// <param name="columnName">Name of a database column.</param>
		/// <param name="value">Value the specified column is compared with.</param>
		/// <returns>SQL SELECT statement to read rows from the database table.</returns>
		public static string BuildSelectStatement(string columnName, object value) =>
			BuildSelectStatement(typeof(User), new EqualCondition(
				new EqualColumn(columnName), value));

		public static string BuildSelectStatement(SqlCondition condition) =>
			BuildSelectStatement(typeof(User), condition, (OrderByColumn)null);
	
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) =>
			BuildSelectStatement(typeof(User), condition, orderByColumns, (string)null);
	
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) =>
			BuildSelectStatement(typeof(User), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) =>
			BuildSelectStatement(typeof(User), condition, orderByColumns);

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) =>
			BuildSelectStatement(typeof(User), condition, orderByColumns, tableNameInSql);

	    #endregion Select SQL Factory
	}
}
