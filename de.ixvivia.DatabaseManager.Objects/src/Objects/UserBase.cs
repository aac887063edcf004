/*
 * Extends the shared User type with this table's metadata, lazy loading of the Privileges
 * collection and a Language property that resolves by id. Privileges are read once through
 * ObjectsByValue on the "User" column and cached in a field, and RefreshDynamicValues clears that
 * field so the next read queries again. Deep load, deep copy and XML import run in quiet mode,
 * which every path ends in a finally block. Conversion to and from DataObjects.User carries plain
 * values, turns Privileges into their Loids and Language into its Loid. Static helpers pass the
 * User type into the generic query and SQL-builder methods.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract partial class UserBase : de.ixvivia.Charis.Objects.Objects.User
    {
        #region NonPublic Infrastructure
        #region Table and Column Names
        /// <summary>
        /// The table name "User" is bracketed in the paging query's from clause.
        /// </summary>
        public static readonly string TableName = "User";
        /// <summary>
        /// Fourteen columns, in the order GetColumnNamesAsString emits them into the paging query's
        /// select list.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FirstName", "LastName", "Fullname", "UserName", "Comment", "PasswordHash", "PasswordSalt", "Hidden", "Language" };
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FirstName", "LastName", "Fullname", "UserName", "Comment", "PasswordHash", "PasswordSalt", "Hidden", "Language" };
        /// <summary>
        /// The only entry is "Privileges", the one name AddObjectFor accepts.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new[] { "Privileges" };
        public static readonly string IdentifyingAttributeName = "";
        public override String DbTableName { get { return "User"; } }
        #endregion

        #region Composition
        /// <summary>
        /// Cache for Privileges: null means not loaded yet, and RefreshDynamicValues sets it back
        /// to null.
        /// </summary>
        protected IList<UserPrivilege> privileges;
        /// <summary>
        /// Only "Privileges" gets a new UserPrivilege composition, with "User" passed to
        /// NewComposition; any other name, including null, returns null.
        /// </summary>
        public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Privileges":
                    return NewComposition<UserPrivilege>("User");

            }
            return null;
        }
        /// <summary>
        /// The count is fixed at 1, matching the single entry in CompositionPropertyNames.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var result = 0;
            result = result + 1;
            return result;
        }
        #endregion

        #region Deep Copy 
        /// <summary>
        /// Takes over the values from another object. The other object has to have the same 
        /// (type) structure as this object. The semantics of the "other" object has to be that of this object  - for the relations.
        /// </summary>
        public virtual void DeepCopyFrom(User source, ProgressObserver progressObserver = null)
        {
            // The source is counted once here, and base.DeepCopyFrom gets a null observer so it
            // cannot count the same object again.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source, null);
            // The try block is empty, so quiet mode is entered and left straight away with nothing
            // copied in between.
            StartQuietMode();
            try
            {
            }
            finally
            {
                StopQuietMode();
            }
        }
        #endregion

        #region Deep Load
        public override void DeepLoad()
        {
            // Start time for the duration logged in the finally block, so the time is logged even
            // when loading throws.
            var start = DateTime.Now;
            
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each value is read and thrown away, which makes the getters run while quiet mode
                // is on.
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
            }
            finally
            {
                StopQuietMode();
                var method = MethodBase.GetCurrentMethod();
                method?.LogDuration(start, ToString());
            }
        }
        #endregion
        #endregion

        #region Attributes
        public IList<UserPrivilege> Privileges
		{
			get
			{
				// First access queries UserPrivilege rows whose "User" column equals this Id with
				// the current DbSettings and keeps the list; later reads return the same list
				// until RefreshDynamicValues clears it.
				return privileges ??
				   (privileges = ObjectsByValue<UserPrivilege>("User", Id, DbSettings));
			}
		}
        public new Language Language
        {
            get
            {
                // Loads a fresh Language by the id in the base property; with no language set the
                // id passed is null.
                return ObjectById<Language>(base.Language?.Id);
            }
            set
            {
                // Only the id is compared and written into v_Language, so assigning another
                // Language object with the same id changes nothing, and assigning null stores a
                // null id.
                if (!Object.Equals(base.Language?.Id, value?.Id))
                {
                    v_Language.Id = value?.Id;

                }
            }
        }
        #endregion

        #region Modification Tracking
        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            return false;
        }
        #endregion

        #region Helpers For CreateObjectInDatabase & UpdateObjectInDatabase

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }
        #endregion

        #region ReinitValues
        public override void ReinitValues()
        {
            base.ReinitValues();
        }
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // --- Clear Collections to force reload -----
            privileges = null;
        }
        #endregion

        #region Persistence
        #region Updating
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
        }

        protected override void AddUpdateAssignments(List<String> assignments)
        {
            base.AddUpdateAssignments(assignments);
            
        }
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
        }

        #endregion

        #region Xml
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Only child elements named "Loid" are acted on; every other child is left to
                // base.UpdateFromXml.
                foreach (XmlNode subNode in node.ChildNodes)
                {
                    var innerText = subNode.InnerText;
                    var refIdAttributeValue = subNode.Attributes?["Loid"]?.Value;
                    switch (subNode.Name)
                    {
                        case "Loid":
                            {
                                // Empty or missing text gives a null Loid; any other text must be
                                // a valid Guid or the Guid constructor throws, and quiet mode is
                                // still ended by the finally block.
                                Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                                // Each Loid element writes to the database straight away, so a
                                // node with two Loid children writes twice.
                                UpdateObjectInDatabase();
                                break;

                            }


                    }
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
        #endregion

        #region DataObjects
        public DataObjects.User ToDataObject()
        {
            // Password is copied along with PasswordHash and PasswordSalt.
            var result = new DataObjects.User
            {

                // --- Copy by value ---
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                FirstName = this.FirstName,
                LastName = this.LastName,
                Fullname = this.Fullname,
                UserName = this.UserName,
                Comment = this.Comment,
                Password = this.Password,
                PasswordHash = this.PasswordHash,
                PasswordSalt = this.PasswordSalt,
            };
            // --- Collections by reference -----
            result.Privileges = Privileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            // Privileges become a list of their Loids, and any privilege without a Loid is
            // dropped, so the list can be shorter than Privileges.
            result.Hidden = this.Hidden;
            // The Language getter does a fresh ObjectById lookup, and only that language's Loid
            // goes into the data object, or null when no language is set.
            result.Language = this.Language?.Loid;


            return result;
        }

        public void UpdateFromDataObject(DataObjects.User from)
        {
            // The base copies the shared User values first; this class then adds Loid and the two
            // timestamps.
            base.UpdateFromDataObject(from);
            // --- Copy by value ---
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
        } 
        #endregion
        #endregion

        #region Query
        public override string EntityName => "Benutzer (Core)";


        #region Helper methods
        public static string GetColumnNamesAsString(string prefix)
        {
            // Each column becomes prefix.[name] before being joined, so prefix "x" yields x.[Id],
            // x.[Loid] and so on up to x.[Language].
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        #endregion

        #region Public Methods (ObjectOperations)

        #region New
        /// <summary>
        /// Generates a new object of type User and returns it. 
        /// This object may only live in memory so far, 
        /// so call its WriteToDatabase() method to actually 
        /// create a new instance in the underlying database.
        /// </summary>
        public static User NewObject()
        {
            return NewObject<User>();
        }
        #endregion

        #region KeyIdMap
        public static IDictionary<String, Int32> KeyIdMap(String inverseAttributeName = null, Object inverseAttributeTarget = null)
        {
            // A target that is not a Charis object, or is null, gives a null id to filter on.
            var target = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // A null or empty inverseAttributeName lists all users, otherwise users whose column
            // equals the target id. Users without an Id are skipped. Keys are ToString plus the
            // technical form of v_Id, and ToDictionary throws if two users give the same key.
            return
                (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects() : ObjectsByValue<User>(inverseAttributeName, target))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
        }
        #endregion

        public static IList<User> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<User>(settings);
        }
        public static IList<User> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, ordered by UpdatedOn and then Id. additionalJoins and
            // additionalConditions are pasted into the SQL text as given. Because conditions
            // follow "1=1", they must start with an operator such as "and".
            return ObjectsUsingSql<User>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    [{TableName}] x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        }
        /// <summary>
        /// Returns a User with a given id.
        /// </summary>
        public static User ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<User>(id, settings);
        }
        /// <summary>
        /// Returns the User with a given loid.
        /// </summary>
        public static User ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<User>(loid, settings);
        }

        /// <summary>
        /// Returns "my" object of type User.
        /// </summary>
        public static User OwnObject()
        {
            return OwnObject<User>();
        }

        public static IList<User> ObjectsByValue(String columnName, Boolean? value)
        {
            return ObjectsByValue<User>(columnName, value, null);
        }

        public static IList<User> ObjectsByValue(String columnName, Guid? value)
        {
            return ObjectsByValue<User>(columnName, value, null);
        }

        public static IList<User> ObjectsByValue(String columnName, DateTime? value)
        {
            return ObjectsByValue<User>(columnName, value, null);
        }

        public static IList<User> ObjectsByValue(String columnName, Int32? value)
        {
            return ObjectsByValue<User>(columnName, value, null);
        }

        public static IList<User> ObjectsByValue(String columnName, Decimal? value)
        {
            return ObjectsByValue<User>(columnName, value, null);
        }

        public static IList<User> ObjectsByValue(String columnName, String value)
        {
            return ObjectsByValue<User>(columnName, value, null);
        }

        public static IList<User> ObjectsUsingSql(String sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<User>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(String columnName, object value)
        {
            // A value that is not a string reaches LikeCondition as null, because of the "as
            // string" cast.
            return BuildSelectStatement(typeof(User), new LikeCondition(columnName, value as string), false);
        }
        public static string BuildSelectStatement(String columnName, object value)
        {
            return BuildSelectStatement(typeof(User), new EqualCondition(new EqualColumn(columnName), value), false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(User), condition, (OrderByColumn?)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
        {

            return BuildSelectStatement(typeof(User), condition, orderByColumns, (string?)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name)
        {

            // A single order column is wrapped in a one-element collection, and null stays null,
            // so all ordering overloads end in the same call.
            return BuildSelectStatement(typeof(User), condition, orderByColumns == null ? null : [orderByColumns], name, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
        {

            return BuildSelectStatement(typeof(User), condition, orderByColumns, (string?)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql)
        {

            // tableNameInSql is passed where the other overloads pass null.
            return BuildSelectStatement(typeof(User), condition, orderByColumns, tableNameInSql, false);
        }



        #endregion

        #endregion
    }
}
