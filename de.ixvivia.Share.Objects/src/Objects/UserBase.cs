/*
 * Stores a user in the "User" table on top of the framework's User type. It adds a lazily loaded
 * list of UserPrivilege compositions and resolves the language reference by id. It also converts
 * users to and from XML, JSON and DataObjects.User transfer objects. Copy, load and XML import
 * each call the base implementation first and stop quiet mode in a finally block. The form and
 * table view converters ask a view from the model database which attributes it needs and fill only
 * those fields. The static members wrap generic framework queries and SQL select builders with the
 * User type.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Enumerations;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
    
namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// A user of the software also called a ‘login’. It is possible to set and check privileges for each user. The user is assigned to user groups.
    /// </summary>
    public abstract class UserBase : de.ixvivia.Charis.Objects.Objects.User
    {
        #region constructors
        /// <summary>
        /// Protected, so instances come from derived types, for example through NewObject, which
        /// creates a User.
        /// </summary>
        protected UserBase()
        {
        }
	    #endregion
	    #region properties

        /// <summary>
        /// Table that instance-level persistence of the framework writes to; it matches the static
        /// TableName further down.
        /// </summary>
        public override string DbTableName => "User";

        /// <summary>
        /// Factory the framework calls to create a child for a composition attribute. Only the
        /// exact, case-sensitive name "Privileges" yields a new UserPrivilege whose back reference
        /// column is "User"; any other name gives null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            if(attributeName == "Privileges")
                return NewComposition<UserPrivilege>("User");
            return null;
        }

        /// <summary>
        /// Counts the composition properties of this entity. There is one, Privileges, matching the
        /// single entry in CompositionPropertyNames.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var result = 0;
            result += 1;// privileges count Privileges;
            return result;
        }
        #region copy & load
        /// <summary>
        /// Makes a deep copy of the object. It copies the object, all its
        /// one-to-many relations, all its many-to-many relations and all its properties
        /// that are objects.
        /// </summary>
        public virtual void DeepCopyFrom(User source, ProgressObserver progressObserver = null)
        {
            // Reports progress before copying; a null source only produces a null message here.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);

            // Quiet mode is paired with StopQuietMode in the finally block, so it is switched off
            // again even when a step inside the try throws.
            StartQuietMode();
            try
            {

            }
            finally
            {
                StopQuietMode();
            }

            // Raises FormSaved with this object as payload once the copy has finished.
            progressObserver?.Notify((int)ProgressObserverEvents.FormSaved, this);
        }
        /// <summary>
        /// Loads  the object, all its one-to-many relations, all its many-to-many relations and all its properties that are objects. This is time consuming.
        /// </summary>
		public override void DeepLoad()
		{
            // Start time for the duration that is logged in the finally block below.
            var start = DateTime.Now;
			base.DeepLoad();

            StartQuietMode();
            try
            {

            }
            finally
            {
                StopQuietMode();
                // Logs in finally, so the duration is written even when loading fails.
                Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, this.ToString());
            }
        }
        #endregion
        #region accessors

        #region privileges
        /// <summary>
        /// Cache for Privileges. It stays null until first read, and RefreshDynamicValues sets it
        /// back to null.
        /// </summary>
        protected IList<UserPrivilege> privileges;
        /// <summary>
        /// Lazy load: on first access it fetches all UserPrivilege rows whose "User" column equals
        /// this Id, using this object's DbSettings. Later reads return the cached list until
        /// RefreshDynamicValues clears it.
        /// </summary>
        public IList<UserPrivilege> Privileges => privileges ?? (privileges = ObjectsByValue<UserPrivilege>("User", this.Id, DbSettings));
        #endregion
        #region language
        /// <summary>
        /// Resolves the language each time by the id held by the base class, so the getter returns
        /// a freshly looked-up object rather than the stored reference.
        /// </summary>
        public Charis.Objects.Objects.Language Language
        {
            get => ObjectById<Language>(base.Language?.Id);
            set
            {
                // Writes v_Language.Id only when the id changes. Setting null clears the id, and
                // assigning another object with the same id leaves the value untouched.
                if(!Equals(base.Language?.Id, value?.Id))
                    v_Language.Id = value?.Id;
            }
        }
        #endregion
        #endregion

        #region interfaces

        #region domain
        /// <summary> 
        /// Callend by the framework after the object has been amended.
        /// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}

        /// <summary> 
        /// Determines wheter the object is amended.
        /// </summary>
        /// <returns>A boolean value indicating wheter the object is amended.</returns>
		public override bool IsAmended()
		{
			// No own tracked values here, so the result is exactly the base result.
			if (base.IsAmended())
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Reinitialize values after they have been persisted.
        /// </summary>
        public override void ReinitValues()
		{
            base.ReinitValues();
		}
        
        /// <summary>
        /// Reset all values that are not persistent.
        /// </summary>
		public override void ResetTransientValues()
		{
            base.ResetTransientValues();
		}

        /// <summary>
        /// Write single value relations
        /// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

        /// <summary>
        /// Deletes all relations owned by this objects
        /// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

        /// <summary> 
        /// Reload all values that are dynamic, that is they might be persisted from the 
        /// outside. 
        /// </summary>
		protected override void RefreshDynamicValues()
		{
            base.RefreshDynamicValues();
            // Drops the cached privileges so the next Privileges read reloads them from the
            // database, picking up rows written from outside.
            privileges = null;
		}

        /// <summary>
        /// Instantiate an object from a dictionary. The dictionaries
        /// keys are the names of the objects properties, the values
        /// are the persistent values of the object (i.e. doubles instead
        /// of enums). This method is used during loading the object from the
        /// database. Don't use it from your client code.
        /// </summary>
        /// <param name="value">A dictionary wtih object names as keys and the persistent values as values.</param>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
        }
        #endregion

        #region persistence
        /// <summary>
        /// Applies the base XML import first, then handles the child elements this type knows.
        /// </summary>
        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();
            try
            {
                foreach(System.Xml.XmlNode child in node.ChildNodes)
                {
                    var text = child.InnerText;
                    // Reads the optional Loid attribute of the child; the null-conditional guards
                    // against nodes without attributes.
                    var compoundRef = child.Attributes?["Loid"]?.Value;
                    switch(child.Name)
                    {
                        #region properties
                        case "Loid":
                            // An empty element clears the Loid. Any other text must parse as a
                            // Guid, since the Guid constructor throws FormatException otherwise
                            // and the import stops at that child.
                            Loid = string.IsNullOrEmpty(text)? (Guid?)null : new Guid(text);
                            // Persists right away for each Loid element, while quiet mode is still
                            // active.
                            UpdateObjectInDatabase();
                            break;
                        #endregion
                    }
                }

                // Runs after every child has been applied and before quiet mode is stopped.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
        }
        #endregion
        #region serialization
        /// <summary>
        /// Converts this object to an object that can be serialized using the protocol buffers (Protobuf) library.
        /// </summary>
        public DataObjects.User ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // Form view definitions are read from the model database, not from this object's
            // database.
            var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.User
            {
            	// all attributes that are not visual on forms
            	Id = Id,
            	Loid = Loid,
            	CreatedOn = CreatedOn,
            	UpdatedOn = UpdatedOn,
            	SortKey = SortKey
            };
            // Without a form view only the five identifying and bookkeeping fields are filled.
            if(formView == null)
                return result;
            // Loads the attribute metadata of this entity by its fixed Loid; a missing entity or
            // an empty attribute list also ends with the bookkeeping fields only.
            var attributes = EntityBase.ObjectByLoid(new Guid("4bda2fba-e568-49b0-8763-e9ad0bf03fde"), DatabaseSettings.ModelDatabase)?.Attributes;
            if(attributes == null || !attributes.Any())
                return result;

            // all attributes that are visual on forms
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("eb4ca285-ebaf-4adb-9b95-69aa38e82d5b")))))
            	result.FirstName = FirstName;
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8f58a0b6-9374-4840-b5a2-3b5233beb6e3")))))
            	result.LastName = LastName;
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8fca377b-b3dd-46ca-a804-d9451c8438df")))))
            	result.Fullname = Fullname;
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3417da97-0014-4051-838a-31ff02416979")))))
            	result.UserName = UserName;
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("138d8149-8183-49bd-96bc-129d48c6806c")))))
            	result.Comment = Comment;
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("73de47b4-92b5-4228-820c-278e979a28ca")))))
            	result.Password = Password;
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("a2af1534-f22e-4a7c-8e19-894c2a60627c")))))
            	result.PasswordHash = PasswordHash;
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8413bd06-be4b-40b1-80b0-2219eee0c83b")))))
            	result.PasswordSalt = PasswordSalt;
            // Privileges travel as a list of their Loids; privileges without a Loid are skipped.
            // For example, with three privileges of which one has no Loid, the list holds two
            // Guids.
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4d128d78-154c-4dae-9592-f9031b29d072")))))
            	result.Privileges = Privileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("60d09370-391f-4206-99b6-adeb3abd5d83")))))
            	result.Hidden = Hidden;
            // The language travels as its Loid, or null when no language is set.
            if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c5a011cb-3630-4c16-aa47-d83338b19fc4")))))
            	result.Language = Language?.Loid;

            return result;
        }

        /// <summary>
        /// Converts this object to an object that can be serialized using the protocol buffers (Protobuf) library. Considers the attributes that are used in the given tableView.
        /// </summary>
        public DataObjects.User ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            // Table view definitions also come from the model database.
            var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.User
            {
            	// all attributes that are not visual on forms
            	Id = Id,
            	Loid = Loid,
            	CreatedOn = CreatedOn,
            	UpdatedOn = UpdatedOn,
            	SortKey = SortKey
            };
            // Without a table view only the identifying and bookkeeping fields are returned.
            if(tableView == null)
                return result;
            // Same entity lookup as the form view variant; missing or empty attribute metadata
            // returns the minimal result.
            var attributes = EntityBase.ObjectByLoid(new Guid("4bda2fba-e568-49b0-8763-e9ad0bf03fde"), DatabaseSettings.ModelDatabase)?.Attributes;
            if(attributes == null || !attributes.Any())
                return result;

            // all attributes that are visual on forms
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("eb4ca285-ebaf-4adb-9b95-69aa38e82d5b")))))
            	result.FirstName = FirstName;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8f58a0b6-9374-4840-b5a2-3b5233beb6e3")))))
            	result.LastName = LastName;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8fca377b-b3dd-46ca-a804-d9451c8438df")))))
            	result.Fullname = Fullname;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("3417da97-0014-4051-838a-31ff02416979")))))
            	result.UserName = UserName;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("138d8149-8183-49bd-96bc-129d48c6806c")))))
            	result.Comment = Comment;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("73de47b4-92b5-4228-820c-278e979a28ca")))))
            	result.Password = Password;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("a2af1534-f22e-4a7c-8e19-894c2a60627c")))))
            	result.PasswordHash = PasswordHash;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("8413bd06-be4b-40b1-80b0-2219eee0c83b")))))
            	result.PasswordSalt = PasswordSalt;
            // Loids of privileges that have one.
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("4d128d78-154c-4dae-9592-f9031b29d072")))))
            	result.Privileges = Privileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("60d09370-391f-4206-99b6-adeb3abd5d83")))))
            	result.Hidden = Hidden;
            if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c5a011cb-3630-4c16-aa47-d83338b19fc4")))))
            	result.Language = Language?.Loid;

            return result;
        }

        /// <summary>
        /// Minimal transfer object: only Id, Loid, CreatedOn, UpdatedOn and SortKey, with no view
        /// or metadata lookup.
        /// </summary>
        public DataObjects.User ToLightWeightDataObject()
        {
            return new DataObjects.User
            {
 				Id = Id,
				Loid = Loid,
 				CreatedOn = CreatedOn,
 				UpdatedOn = UpdatedOn,
 				SortKey = SortKey,
           	};
        }

        /// <summary>
        /// Converts this object to an object that can be serialized using the protocol buffers (Protobuf) library.
        /// </summary>
        public DataObjects.User ToDataObject()
        {
            // Full transfer object with every field, no view filtering. Reading Privileges here
            // triggers the lazy load if it has not happened yet.
            var result = new DataObjects.User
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
				Privileges = Privileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
				Hidden = Hidden,
				Language = Language?.Loid,
           	};
           	return result;
        }

        /// <summary>
        /// Updates this object from an object that has been serialized as a light weight data object.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.User from)
        {
            // Batch mode covers all assignments and is stopped in finally even when an assignment
            // throws.
            StartBatchMode();
            try
            {
                // The cast makes overload resolution pick the overload for
                // de.ixvivia.Charis.Objects.DataObjects.User, not this method again.
                UpdateFromDataObject((de.ixvivia.Charis.Objects.DataObjects.User)from);
				// Loid, CreatedOn and UpdatedOn are overwritten only when the source carries a
				// value. For example, a source with Loid null keeps the current Loid.
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            }
            finally
            {
                StopBatchMode();
            }
        }

        public static DataObjects.User Deserialize(string json)
        {
            // Null or empty input returns null without parsing or logging.
            if(string.IsNullOrEmpty(json))
                return null;
            try
            {
                // The JsonDocument is disposed when the block ends; every value is copied into the
                // result before that.
                using(var document = System.Text.Json.JsonDocument.Parse(json))
                {
                    var jsonObject = document.RootElement;
                    // Id and Privileges are not read from the JSON, and the language comes from
                    // the "LanguageLoid" key as a Guid.
                    var result = new DataObjects.User
                    {
						Loid = jsonObject.GetGuidValue("Loid"),
						CreatedOn = jsonObject.GetInstantValue("CreatedOn"),
						UpdatedOn = jsonObject.GetInstantValue("UpdatedOn"),
						SortKey = jsonObject.GetIntegerValue("SortKey"),
						FirstName = jsonObject.GetStringValue("FirstName"),
						LastName = jsonObject.GetStringValue("LastName"),
						Fullname = jsonObject.GetStringValue("Fullname"),
						UserName = jsonObject.GetStringValue("UserName"),
						Comment = jsonObject.GetStringValue("Comment"),
						Password = jsonObject.GetStringValue("Password"),
						PasswordHash = jsonObject.GetStringValue("PasswordHash"),
						PasswordSalt = jsonObject.GetStringValue("PasswordSalt"),
						Hidden = jsonObject.GetBooleanValue("Hidden"),
						Language = jsonObject.GetGuidValue("LanguageLoid"),
                    };
                    return result;
                }
            }
            catch(Exception ex)
            {
                // Any parse or read error is logged with the method name and the raw input, and
                // the caller gets null instead of an exception.
                Tracing.Log.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }
        #endregion
        #region metadata
        /// <summary>
        /// Display name of the entity; EntityTechnicalName below holds the technical name.
        /// </summary>
        public override string EntityName => "Benutzer (Core)";

        public override string EntityTechnicalName => "User";

        /// <summary>
        /// Marks users as runtime data rather than model data.
        /// </summary>
        public override bool IsModelData => false;
        #endregion
        #endregion
	    #endregion
	    #region static

        public static readonly string TableName = "User";

        /// <summary>
        /// Columns used by GetColumnNamesAsString and so by the custom select in AllObjects;
        /// Privileges is absent because it lives in its own table.
        /// </summary>
        public static readonly string[] ColumnNames =
            {
                "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey" ,
                "FirstName", "LastName", "Fullname", "UserName", "Comment", "PasswordHash", "PasswordSalt", "Hidden" ,
                "Language"
            };

        public static readonly string[] AllColumnNames =
            {
                    "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey" ,
                    "FirstName", "LastName", "Fullname", "UserName", "Comment", "PasswordHash", "PasswordSalt", "Hidden" ,
                    "Language"
                };

        /// <summary>
        /// Names of the properties that hold owned child objects, here only Privileges.
        /// </summary>
        public static readonly string[] CompositionPropertyNames =
            {
                "Privileges"
            };

        public static readonly string IdentifyingAttributeName = "";
  	    
 	    public static string GetColumnNamesAsString(string prefix)
 	    {
            // Qualifies and brackets each column with the given alias. For example, prefix "x"
            // yields x.[Id], x.[Loid] and so on, joined by commas.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
 	    }
        
        public static User NewObject()
        {
            return NewObject<User>();
        }

        /// <summary>
        /// Maps a display key to each user's Id, for example for selection lists. Without an
        /// inverse attribute name all users are taken; otherwise only those whose given column
        /// equals the Id of the target, which is null when the target is not a framework Object.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var targetId = (inverseAttributeTarget as Object)?.Id;
            var objects = string.IsNullOrEmpty(inverseAttributeName) 
                ? AllObjects() 
                : ObjectsByValue<User>(inverseAttributeName, targetId);
            // Users without an Id are skipped. The key is the user's text plus its technical id
            // string; ToDictionary throws ArgumentException if two keys are equal.
            return objects
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
        }

        public static IList<User> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<User>(settings);
        }

        public static IList<User> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 users. The joins and conditions are inserted into the SQL as
            // given, and "1=1" lets additionalConditions start with "and". Rows are ordered by
            // UpdatedOn, with Id breaking ties, after the condition built from knownUpTo and
            // knownUpToId.
            return ObjectsUsingSql<User>($@"select top 10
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
    x.Id asc");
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

        /// <summary>
        /// These typed overloads pass the column name and value to the generic query for User; the
        /// value type only selects the overload.
        /// </summary>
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
        /// A non-string value becomes null through the as cast before the LIKE condition is built.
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
            // The null is cast to OrderByColumn so the call binds to the single-column overload.
            return BuildSelectStatement(typeof(User), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(User), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped into an array, and null stays null so no ordering
            // is passed.
            return BuildSelectStatement(typeof(User), condition, orderByColumns == null ? null : new [] {orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(User), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(User), condition, orderByColumns, tableNameInSql);
        }
	    #endregion
    }
}
