/*
 * Defines the persistent user entity: name fields, a hidden flag, password fields, a referenced
 * Language, and a lazily loaded list of UserPrivilege compositions. Each scalar sits in a value
 * object created in the constructor, and the persistence, amendment, XML and data-object methods
 * each walk those value objects in turn. Privileges are queried by the "User" column and cached
 * until RefreshDynamicValues clears the cache. Password travels through XML and data objects, but
 * it is absent from the column lists, the update assignments and the persistent-value load, and
 * ResetTransientValues clears it. Static members wrap the generic base queries and fix the type to
 * User.
 */
using System.Xml;
using Charis;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Join;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{		
	public abstract class UserBase : Object
	{
    #region Constructors

		/// <summary>
		/// Each value object gets this instance as owner and the column name it maps to, and the
		/// name-keyed persistence methods below use the same names.
		/// </summary>
		protected UserBase()
		{			
			v_FirstName = new StringValue(this, "FirstName");
			v_LastName = new StringValue(this, "LastName");
			v_UserName = new StringValue(this, "UserName");
			v_Comment = new StringValue(this, "Comment");
			v_Fullname = new StringValue(this, "Fullname");
			v_Hidden = new BooleanValue(this, "Hidden");
			v_Password = new StringValue(this, "Password");
			v_PasswordHash = new StringValue(this, "PasswordHash");
			v_PasswordSalt = new StringValue(this, "PasswordSalt");
			v_Language = new ReferenceByIdValue<Language>(this, "Language", false);
		}
		
		
		public abstract string GeneratePassword(IObjectAdministration admin);
    #endregion // Constructors

    #region Values and Compositions

		public string FirstName { get { return v_FirstName._Value; } set { v_FirstName._Value = value; } }
		public StringValue v_FirstName { get; }
		
		public string LastName { get { return v_LastName._Value; } set { v_LastName._Value = value; } }
		public StringValue v_LastName { get; }
		
		public string UserName { get { return v_UserName._Value; } set { v_UserName._Value = value; } }
		public StringValue v_UserName { get; }
		
		public string Comment { get { return v_Comment._Value; } set { v_Comment._Value = value; } }
		public StringValue v_Comment { get; }
		
		public string Fullname { get { return v_Fullname._Value; } set { v_Fullname._Value = value; } }
		public StringValue v_Fullname { get; }
		
		
		protected IList<UserPrivilege> privileges;
		/// <summary>
		/// The first read queries privileges whose "User" column equals this Id and caches the list
		/// in the field; later reads reuse it until RefreshDynamicValues sets the field back to
		/// null.
		/// </summary>
		public IList<UserPrivilege> Privileges { get { return privileges ?? (privileges = ObjectsByValue<UserPrivilege>("User", this.Id, DbSettings)); } }
		
		
		public bool? Hidden { get { return v_Hidden._Value; } set { v_Hidden._Value = value; } }
		public BooleanValue v_Hidden { get; }
		
		public string Password { get { return v_Password._Value; } set { v_Password._Value = value; } }
		public StringValue v_Password { get; }
		
		public string PasswordHash { get { return v_PasswordHash._Value; } set { v_PasswordHash._Value = value; } }
		public StringValue v_PasswordHash { get; }
		
		public string PasswordSalt { get { return v_PasswordSalt._Value; } set { v_PasswordSalt._Value = value; } }
		public StringValue v_PasswordSalt { get; }
		
		/// <summary>
		/// Skips the assignment when Object.Equals finds the new Language equal to the current one,
		/// so the value object is left untouched.
		/// </summary>
		public Language Language { get { return v_Language._Value; } set { if( ! Object.Equals(v_Language._Value, value)) v_Language._Value = value; } }
		public ReferenceByIdValue<Language> v_Language { get; }
		
    #endregion // Values and Compositions
  
    #region Common Properties
    

    public override string DbTableName { get { return "User"; } }
    
    public override string ToString()
    {
			// Falls back to the base text while Fullname is null, so an unnamed user still prints
			// something.
			return Fullname == null ? base.ToString() : Fullname.ToString();
		}


    #endregion //Common Properties

    #region Compositions

		/// <summary>
		/// Only "Privileges" produces a new composition, parented through the "User" column; any
		/// other name returns null.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			switch(attributeName)
			{
				case "Privileges": return NewComposition<UserPrivilege>("User");
			}
			return null;
		}
		
		/// <summary>
		/// Counts this object plus every privilege's own count. For example, three privileges that
		/// each report 1 give 4, and a null list adds 0, giving 1.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var count=1; // this object itself already counts for 1!
			count += (Privileges?.Sum(item => item.GetCompositionObjectsCount() )).GetValueOrDefault();
			return count;
		}
		
		/// <summary>
		/// The base copy runs before quiet mode starts. The own values and privileges are then
		/// copied inside it, and the finally block ends quiet mode even if a copy step throws. A
		/// null source sets every value to null and copies no privileges.
		/// </summary>
		public virtual void DeepCopyFrom(User source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage($"{source}");
			base.DeepCopyFrom(source);
			
			StartQuietMode();
			try
			{
				this.FirstName = source?.FirstName;
				this.LastName = source?.LastName;
				this.UserName = source?.UserName;
				this.Comment = source?.Comment;
				this.Fullname = source?.Fullname;
				this.Hidden = source?.Hidden;
				this.Password = source?.Password;
				this.PasswordHash = source?.PasswordHash;
				this.PasswordSalt = source?.PasswordSalt;
				this.Language = source?.Language;
				
				// Removes this user's current privileges from the database before the source's are
				// copied in, so the user ends up with copies of the source set rather than a
				// merge.
				DeleteAllPrivileges();
				CopyPrivilegesFrom(source?.Privileges, progressObserver);
			}
			finally
			{
				StopQuietMode();
			}
		}
		
		/// <summary>
		/// Deletes the database row of each privilege in the cached list; the list object itself is
		/// not cleared here.
		/// </summary>
		public void DeleteAllPrivileges()
		{
			var existing = Privileges;
			if(existing == null) return;
			foreach(var x in existing)
			{
				x.DeleteInDatabase();
			}
		}
		
		/// <summary>
		/// Each source privilege becomes a fresh composition: its data is deep-copied, it is
		/// reparented to this user, and it is written immediately. The cast yields null when this
		/// instance is not a User.
		/// </summary>
		public void CopyPrivilegesFrom(IList<UserPrivilege> sourceComps, ProgressObserver progressObserver = null)
		{
			if(sourceComps == null) return;
			
			foreach(var sourceComp in sourceComps)
			{
				var newComp = NewComposition<UserPrivilege>("User");
				newComp.DeepCopyFrom(sourceComp, progressObserver);
				newComp.User = this as User;
				newComp.WriteToDatabase(true);
			}
		}
		
		public override void DeepLoad()
		{
			// Taken before the base load so the logged duration covers the whole deep load,
			// including each privilege's DeepLoad.
			var methodStarted = System.DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if(this.Id == null) {}
				if(this.Loid == null) {}
				if(this.CreatedOn == null) {}
				if(this.UpdatedOn == null) {}
				if(this.SortKey == null) {}
    		if(this.FirstName == null) {}
    		if(this.LastName == null) {}
    		if(this.UserName == null) {}
    		if(this.Comment == null) {}
    		if(this.Fullname == null) {}
    		if(this.Hidden == null) {}
    		if(this.Password == null) {}
    		if(this.PasswordHash == null) {}
    		if(this.PasswordSalt == null) {}
    		if(this.Language == null) {}
				// Recurses into every privilege, which also triggers the lazy privilege query if
				// it has not run yet.
				foreach(var x in Privileges) {x.DeepLoad();}
			}
			finally
			{
				StopQuietMode();
				// Logs the elapsed time for this method, labelled with ToString, only when
				// reflection returns the method.
				var method = System.Reflection.MethodInfo.GetCurrentMethod();
				if(method != null)
					Conf.Tracing.Log.LogDuration(method, methodStarted, this.ToString());
			}
		}
    #endregion // Compositions

    #region Ids and Initial Value Handling
		
		public override void OnAmended()
		{
			base.OnAmended();
		}

 	  /// <summary>
 	  /// Returns at the first amended value. Password is not among the checked values, so changing
 	  /// only Password is not reported as an amendment by this override.
 	  /// </summary>
 	  public override bool IsAmended()
    {
			if(base.IsAmended()) return true;
    	if(v_FirstName.IsAmended()) return true;
    	if(v_LastName.IsAmended()) return true;
    	if(v_UserName.IsAmended()) return true;
    	if(v_Comment.IsAmended()) return true;
    	if(v_Fullname.IsAmended()) return true;
    	if(v_Hidden.IsAmended()) return true;
    	if(v_PasswordHash.IsAmended()) return true;
    	if(v_PasswordSalt.IsAmended()) return true;
    	if(v_Language.IsAmended()) return true;
      return false;
    }

    public override void ReinitValues()
    {
      base.ReinitValues();
    	v_FirstName.Reinit();
    	v_LastName.Reinit();
    	v_UserName.Reinit();
    	v_Comment.Reinit();
    	v_Fullname.Reinit();
    	v_Hidden.Reinit();
    	v_Password.Reinit();
    	v_PasswordHash.Reinit();
    	v_PasswordSalt.Reinit();
    	v_Language.Reinit();
    }

 	  /// <summary>
 	  /// Password is cleared here while the stored hash and salt are kept.
 	  /// </summary>
 	  public override void ResetTransientValues()
    {
			base.ResetTransientValues();
    	this.Password = null;
    }
    #endregion // Ids and Initial Value Handling

    #region Persistence

    protected override void WriteSingleValueCompositions()
    {
			base.WriteSingleValueCompositions();
    }

    /// <summary>
    /// Base compositions are deleted first, then each privilege's row.
    /// </summary>
    protected override void DeleteCompositions()
    {
			base.DeleteCompositions();
			if(Privileges != null) foreach(var x in Privileges) x.DeleteInDatabase();
    }

    /// <summary>
    /// Dropping the cache makes the next Privileges read query the database again.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
    	base.RefreshDynamicValues();
			privileges = null;
    }


    /// <summary>
    /// Only keys present in the dictionary are assigned, so missing columns keep their current
    /// values. Password is never read from here, matching its absence from ColumnNames.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string,object> value)
    {
      base.UpdateObjectFromPersistentValues(value);
    	if(value.ContainsKey("FirstName")) v_FirstName.AssignValueQuietly(value["FirstName"], "FirstName");
    	if(value.ContainsKey("LastName")) v_LastName.AssignValueQuietly(value["LastName"], "LastName");
    	if(value.ContainsKey("UserName")) v_UserName.AssignValueQuietly(value["UserName"], "UserName");
    	if(value.ContainsKey("Comment")) v_Comment.AssignValueQuietly(value["Comment"], "Comment");
    	if(value.ContainsKey("Fullname")) v_Fullname.AssignValueQuietly(value["Fullname"], "Fullname");
    	if(value.ContainsKey("Hidden")) v_Hidden.AssignValueQuietly(value["Hidden"], "Hidden");
    	if(value.ContainsKey("PasswordHash")) v_PasswordHash.AssignValueQuietly(value["PasswordHash"], "PasswordHash");
    	if(value.ContainsKey("PasswordSalt")) v_PasswordSalt.AssignValueQuietly(value["PasswordSalt"], "PasswordSalt");
    	if(value.ContainsKey("Language")) v_Language.AssignValueQuietly(value["Language"], "Language");
    }

    /// <summary>
    /// The list matches the columns of ColumnNames beyond the base ones; Password gets no update
    /// assignment.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
    	base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "FirstName");
			AddUpdateAssignment(assignments, "LastName");
			AddUpdateAssignment(assignments, "UserName");
			AddUpdateAssignment(assignments, "Comment");
			AddUpdateAssignment(assignments, "Fullname");
			AddUpdateAssignment(assignments, "Hidden");
			AddUpdateAssignment(assignments, "PasswordHash");
			AddUpdateAssignment(assignments, "PasswordSalt");
			AddUpdateAssignment(assignments, "Language");
    }
    
    protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
    {
    	base.AddUpdateCommandParameters(parameters);
    	AddDbParameter(parameters, "FirstName", this.FirstName);
    	AddDbParameter(parameters, "LastName", this.LastName);
    	AddDbParameter(parameters, "UserName", this.UserName);
    	AddDbParameter(parameters, "Comment", this.Comment);
    	AddDbParameter(parameters, "Fullname", this.Fullname);
    	AddDbParameter(parameters, "Hidden", this.Hidden);
    	AddDbParameter(parameters, "PasswordHash", this.PasswordHash);
    	AddDbParameter(parameters, "PasswordSalt", this.PasswordSalt);
    	// The Language column takes the referenced object's Id from the value object, not the
    	// Language instance.
    	AddDbParameter(parameters, "Language", this.v_Language.Id);
    }
    #endregion // Persistence

    #region File IO
    
		/// <summary>
		/// Child elements are applied in document order, and names with no matching case are
		/// ignored. Quiet mode starts after the base update and is always ended in the finally
		/// block.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);			
			StartQuietMode();
			try
			{
				foreach(XmlNode attributeNode in node.ChildNodes)
				{
					var value = attributeNode.InnerText;
					var loid = attributeNode.Attributes?["Loid"]?.Value;
					
					switch(attributeNode.Name)
					{
						case "Loid":
							// An empty Loid element clears the Loid; the object is then written to
							// the database straight away.
							this.Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
							this.UpdateObjectInDatabase();
							break;
						case "FirstName": this.FirstName = value; break;
						case "LastName": this.LastName = value; break;
						case "UserName": this.UserName = value; break;
						case "Comment": this.Comment = value; break;
						case "Fullname": this.Fullname = value; break;
							
						case "Privileges":
							{
								// This user is written before its privileges are matched and
								// written. The loop then syncs the list: with A and B stored and A
								// and C in the XML, A is updated, C is created and B is deleted.
								this.UpdateObjectInDatabase();
								var dbComps = this.Privileges.ToList<Object>();
								foreach(XmlNode compsNode in attributeNode.ChildNodes)
								{
									var idVal = compsNode.GetChildNodeValue("Loid");
									var stringVal = compsNode.GetChildNodeValue("AsString");								
									// Guid.Parse throws when a privilege element has no valid Loid
									// child. An unknown Loid yields a new composition instead of a
									// match.
									var existingOrNewcomp = this.CompositionByValue<UserPrivilege>("User", "Loid", Guid.Parse(idVal), null) ?? this.NewComposition<UserPrivilege>("User");
									// Anything left in dbComps after the loop was not mentioned in
									// the XML and is deleted below.
									dbComps.Remove(existingOrNewcomp);
									existingOrNewcomp.UpdateFromXml(compsNode);
									existingOrNewcomp.User = this as User; // dos it belongs to hte right parent!
									existingOrNewcomp.UpdateObjectInDatabase();
								}
								foreach(var notUpdatedComps in dbComps)
								{
									notUpdatedComps.DeleteInDatabase();
								}
							}
              break;

						// Empty text gives null; otherwise bool.Parse accepts "true" or "false" in
						// any letter case and throws on other text.
						case "Hidden": this.Hidden = string.IsNullOrEmpty(value) ? (bool?)null : bool.Parse(value); break;
						case "Password": this.Password = value; break;
						case "PasswordHash": this.PasswordHash = value; break;
						case "PasswordSalt": this.PasswordSalt = value; break;
						case "Language":
							// Resolution depends on the element's Loid attribute: without it the
							// Language is cleared even if text is present. With it, the lookup is
							// by Loid first, then by Name using the element text.
							this.Language = string.IsNullOrEmpty(loid) ? 
							                null : 
							                ObjectByValue<Language>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Language>("Name", value);
                	break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}
		
    /// <summary>
    /// Element order matches the cases read by UpdateFromXml. Privileges are included as nested
    /// objects, and Password is written alongside the hash and salt.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
      base.WriteXml(writer);
    	writer.WriteElement("FirstName", this.FirstName);
    	writer.WriteElement("LastName", this.LastName);
    	writer.WriteElement("UserName", this.UserName);
    	writer.WriteElement("Comment", this.Comment);
    	writer.WriteElement("Fullname", this.Fullname);
    	writer.IncludeElement("Privileges", Privileges?.Select(l => (Object)l).ToArray() );
    	writer.WriteElement("Hidden", this.Hidden);
    	writer.WriteElement("Password", this.Password);
    	writer.WriteElement("PasswordHash", this.PasswordHash);
    	writer.WriteElement("PasswordSalt", this.PasswordSalt);
    	writer.WriteElement("Language", this.Language);
    }

    #endregion // File IO

    #region DataObject

    /// <summary>
    /// Same as ToDataObject but without Privileges, so building it never runs the privilege query.
    /// </summary>
    public de.ixvivia.Charis.Objects.DataObjects.User ToLightWeightDataObject()
    {
      return new de.ixvivia.Charis.Objects.DataObjects.User
      {
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				FirstName = this.FirstName,
				LastName = this.LastName,
				UserName = this.UserName,
				Comment = this.Comment,
				Fullname = this.Fullname,
				Hidden = this.Hidden,
				Password = this.Password,
				PasswordHash = this.PasswordHash,
				PasswordSalt = this.PasswordSalt,
				Language = this.Language?.Loid,
      };
    }

    public de.ixvivia.Charis.Objects.DataObjects.User ToDataObject()
    {
      return new de.ixvivia.Charis.Objects.DataObjects.User
      {
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				FirstName = this.FirstName,
				LastName = this.LastName,
				UserName = this.UserName,
				Comment = this.Comment,
				Fullname = this.Fullname,
				Privileges = Privileges?.Where(t => t.Loid != null).Select(t => t.Loid.GetValueOrDefault()).ToList(),
				Hidden = this.Hidden,
				Password = this.Password,
				PasswordHash = this.PasswordHash,
				PasswordSalt = this.PasswordSalt,
				Language = this.Language?.Loid,
      };
    }

		/// <summary>
		/// Id, SortKey and Privileges are not taken from the data object. Language is looked up by
		/// the given Loid, and a null argument throws on the first access.
		/// </summary>
		public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.User from)
		{
			this.Loid = from.Loid;
			
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
			this.FirstName = from.FirstName;
			this.LastName = from.LastName;
			this.UserName = from.UserName;
			this.Comment = from.Comment;
			this.Fullname = from.Fullname;
			this.Hidden = from.Hidden;
			this.Password = from.Password;
			this.PasswordHash = from.PasswordHash;
			this.PasswordSalt = from.PasswordSalt;
			this.Language = ObjectByLoid<Language>(from.Language);
		}
		
		#endregion //DataObject	
		
		#region Meta Information

		public override string EntityName
    {
    	get { return "user"; }
    }
    #endregion // Meta Information

		#region Static Members

		public static readonly string TableName = @"User";

		/// <summary>
		/// Password is not a column; AllColumnNames currently holds the same names.
		/// </summary>
		public static readonly string[] ColumnNames =
		{
			@"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", 
			@"FirstName", @"LastName", @"UserName", @"Comment", @"Fullname", 
			@"Hidden", 
			@"PasswordHash", @"PasswordSalt", 
			@"Language"
		};
		
		public static readonly string[] AllColumnNames =
		{
			@"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", 
			@"FirstName", @"LastName", @"UserName", @"Comment", @"Fullname", 
			@"Hidden", 
			@"PasswordHash", @"PasswordSalt", 
			@"Language"
		};

		/// <summary>
		/// With prefix "x", each name becomes e.g. "x.[Id]", and the entries are joined by
		/// ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{			
			return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}

		public static User NewObject()
		{
			return Object.NewObject<User>();
		}

		public static readonly string[] CompositionPropertyNames = 
		{
			@"Privileges"
		};
		
		/// <summary>
		/// Fullname is also the text ToString returns when it is set.
		/// </summary>
		public static readonly string IdentifyingAttributeName = @"Fullname";		
			
		/// <summary>
		/// Without an inverse attribute all users are used; otherwise users whose given column
		/// equals the target's Id, and a target that is not an Object gives a null Id. Users
		/// without Id are skipped. Keys combine ToString with the technical Id text, and two equal
		/// keys would make ToDictionary throw.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			int? targetId = (inverseAttributeTarget as Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<User>() : ObjectsByValue<User>(inverseAttributeName, targetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		
		public static IList<User> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<User>(settings);
		}

		/// <summary>
		/// Returns at most ten rows in UpdatedOn, then Id, order, starting after the known-up-to
		/// position, so repeated calls can page through changes. The extra joins and conditions are
		/// inserted into the SQL text unchanged, so conditions must start with their own "and".
		/// </summary>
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

		/// <summary>
		/// A value that is not a string reaches LikeCondition as null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(User), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(User), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(User), condition);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(User), condition, orderByColumns);
		}

		/// <summary>
		/// A single order column is wrapped in a one-element array; null stays null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			return BuildSelectStatement(typeof(User), condition, orderByColumns == null ? null : new[] {orderByColumns}, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(User), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(User), condition, orderByColumns, tableNameInSql);
		}
    #endregion // Static Members

	}
}
