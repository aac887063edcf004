/*
 * Maps rows of the "UserPrivilege" table to an abstract persistent object that links one User to
 * one Privilege. Each link is held in a ReferenceByIdValue wrapper created in the constructor, and
 * every persistence path reads or writes those two wrappers: amendment checks, reinitialisation,
 * SQL update assignments and parameters, XML import and export, and DataObject conversion.
 * DeepCopyFrom, DeepLoad and UpdateFromXml bracket their assignments with StartQuietMode and
 * StopQuietMode, and the stop call sits in a finally block so the mode ends even when an
 * assignment throws. The static members forward to the generic helpers of the Object base class,
 * with UserPrivilege as the type argument.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Base;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.UpgradeHandlers;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class UserPrivilegeBase : Object
    {
        /// <summary>
        /// Holds the same string as the static TableName field below, so the instance-level and
        /// static SQL paths address the same table.
        /// </summary>
        public override string DbTableName => "UserPrivilege";

        
        /// <summary>
        /// Returns the constant 1 whatever the object's values are.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int result=1;
            return result;
        }

        
        public virtual void DeepCopyFrom(UserPrivilege source, ProgressObserver progressObserver = null)
        {
            // The null-conditional call means a null observer is skipped, and a null source passes
            // null as the message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            
            // The base copy runs first, and the two references follow in quiet mode. A null
            // reference on the source keeps the current reference instead of clearing it.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try {
                if (source?.User != null)
                {
                    User = source.User;
                }
                if (source?.Privilege != null)
                {
                    Privilege = source.Privilege;
                }
                
            }
            finally {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration includes the
            // base load.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                if (!Id.HasValue) {}
                if (!Loid.HasValue) {}
                if (!CreatedOn.HasValue) {}
                if (!UpdatedOn.HasValue) {}
                if (!SortKey.HasValue) {}
                if (User == null) {}
                if (Privilege == null) {}
            }
            finally {
                StopQuietMode();
                // The duration is logged in the finally block, so it is also written when loading
                // throws.
                Log.LogDuration(MethodBase.GetCurrentMethod(), start, this.ToString());
            }
        }
        
        protected UserPrivilegeBase()
        {
            // The names "User" and "Privilege" given here must match the keys that
            // UpdateObjectFromPersistentValues, AddUpdateAssignment and AddDbParameter use for the
            // same columns.
            v_User = new ReferenceByIdValue<User>(this, "User", false);
            v_Privilege = new ReferenceByIdValue<Privilege>(this, "Privilege", false);
        }


        
        /// <summary>
        ///   <para>The user that is assigned to the privilege.</para>
        /// </summary>
        public User User {
            get { return v_User._Value; }
            set {
                // The static object.Equals accepts nulls on both sides. Assigning the value the
                // wrapper already holds leaves the wrapper untouched.
                if (!Equals(v_User._Value, value)) v_User._Value = value;
            }
        }

        public ReferenceByIdValue<User> v_User { get; }

        
        /// <summary>
        ///   <para>The privilege that is assigned to the user.</para>
        /// </summary>
        public Privilege Privilege {
            get { return v_Privilege._Value; }
            set {
                // Uses the same equality guard as the User setter, so a repeated assignment of the
                // current Privilege does not reach the wrapper.
                if (!Equals(v_Privilege._Value, value)) v_Privilege._Value = value;
            }
        }

        public ReferenceByIdValue<Privilege> v_Privilege { get; }
        
        public override void OnAmended()
        {
            base.OnAmended();
            // Only the referenced User is notified. The Privilege is not, and a null User is
            // skipped.
            User?.OnAmended(); 
        }

        /// <summary>
        /// Short-circuits in order: base state, then User, then Privilege. The first one that
        /// reports a change returns true.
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
            // Only the User reference is refreshed, and only when it is set.
            User?.Refresh();
        }
        
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // The dictionary may hold any subset of columns. A missing key leaves that reference
            // as it is, and a present key is assigned quietly under its column name.
            if (value.ContainsKey("User"))v_User.AssignValueQuietly(value["User"], "User");
            if (value.ContainsKey("Privilege"))v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The order and names here must match AddUpdateCommandParameters, so that each
            // assignment gets its parameter.
            AddUpdateAssignment(assignments, "User");
            AddUpdateAssignment(assignments, "Privilege");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) 
        {
            base.AddUpdateCommandParameters(parameters);
            // References are written through the wrapper's Id, so the column stores the referenced
            // object's id, not its Loid.
            AddDbParameter(parameters, "User", v_User.Id);
            AddDbParameter(parameters, "Privilege", v_Privilege.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try {
                // Child elements are handled in document order, and elements with other names are
                // ignored.
                foreach(XmlNode childNode in node.ChildNodes) {
                    var innerText = childNode.InnerText;
                    var loidText = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name) {
                        case "Loid":
                            // Empty text gives a null Loid. Any other text must be a valid Guid,
                            // or new Guid throws a FormatException. The object is written to the
                            // database as soon as each Loid element is read.
                            Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                            UpdateObjectInDatabase();
                            break;
                        case "User":
                            // The lookup only runs when the element has a non-empty Loid
                            // attribute. It tries that Loid first and falls back to a User whose
                            // Fullname equals the element text. For example, <User>text</User>
                            // with no attribute sets User to null. A malformed attribute makes
                            // Guid.Parse throw.
                            User = !string.IsNullOrEmpty(loidText) ? ObjectByValue<User>("Loid", Guid.Parse(loidText)) ?? ObjectByValue<User>("Fullname", innerText) : null;
                            break;
                        case "Privilege":
                            // Same rule as User, but the fallback matches the Privilege's Name
                            // column against the element text.
                            Privilege = !string.IsNullOrEmpty(loidText) ? ObjectByValue<Privilege>("Loid", Guid.Parse(loidText)) ?? ObjectByValue<Privilege>("Name", innerText) : null;
                            break;
                    }
                }
            }
            finally {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Elements are written after the base ones, under the names that UpdateFromXml
            // switches on.
            writer.WriteElement("User", User);
            writer.WriteElement("Privilege", Privilege);
        }
        
        // Converts this object to a DataObject of the light weight version.
        public DataObjects.UserPrivilege ToLightWeightDataObject()
        {
            // Both references are flattened to their Loid, giving null when the reference is
            // missing. The result matches ToDataObject field for field.
            return new DataObjects.UserPrivilege()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                User = User?.Loid,
                Privilege = Privilege?.Loid,
            };
        } 
        
        /// <summary>
        ///   <para>Converts this object to a DataObject.</para>
        /// </summary>
        public DataObjects.UserPrivilege ToDataObject()
        {
            return new DataObjects.UserPrivilege()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                User = User?.Loid,
                Privilege = Privilege?.Loid,
            };
        }
        
        /// <summary>
        /// Id and SortKey are not copied. References are resolved by Loid through ObjectByLoid. A
        /// null Loid is passed straight to ObjectByLoid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.UserPrivilege from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            User = ObjectByLoid<User>(from.User);
            Privilege = ObjectByLoid<Privilege>(from.Privilege);
        }

        
        public static string GetColumnNamesAsString(string prefix)
        {
            // Each column becomes prefix + ".[" + name + "]", so prefix "x" turns Id into
            // "x.[Id]". ToCommaSeparatedString then joins the pieces.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public override string EntityName
        {
            get
            {
                return "user-privilege";
            }
        }

        
        public static readonly string TableName = "UserPrivilege";
        /// <summary>
        /// GetColumnNamesAsString draws its select list from ColumnNames. The column order here
        /// fixes the column order of the SQL built in AllObjects.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege" };
        public static readonly string[] CompositionPropertyNames = { };
        /// <summary>
        /// Empty: no column is named as the identifying attribute.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";

        public static UserPrivilege NewObject()
        {
            return NewObject<UserPrivilege>();
        }

        public static IDictionary<string,int> KeyIdMap(string inverseAttributeName=null, object inverseAttributeTarget = null)
        {
            // The target's Id is null when the target is not an Object or has no Id. The filter
            // column is then compared against null.
            var inverseTargetId = (inverseAttributeTarget as Object)?.Id;
            // Without an attribute name every object is taken. Objects without an Id are dropped.
            // Each key is the object's text plus its technical id string, and the value is the Id.
            // ToDictionary throws an ArgumentException if two keys match.
            return (string.IsNullOrEmpty(inverseAttributeName)? AllObjects<UserPrivilege>() : ObjectsByValue<UserPrivilege>(inverseAttributeName, inverseTargetId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static new IList<UserPrivilege> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<UserPrivilege>(settings);
        }

        public static new IList<UserPrivilege> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // At most 10 rows are returned. The fixed 1=1 condition lets additionalConditions be
            // appended directly, so it has to begin with a conjunction such as "and". Sorting by
            // UpdatedOn, then Id, gives a fixed order for the knownUpTo and knownUpToId pair
            // passed to GetKnownUpToSqlCondition.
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
            return ObjectsUsingSql<UserPrivilege>(sql);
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
            return OwnObject<UserPrivilege>();
        }
        

        /// <summary>
        /// One overload per value type hides the base method and forwards to the generic
        /// ObjectsByValue with UserPrivilege as the type.
        /// </summary>
        public new static IList<UserPrivilege> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public new static IList<UserPrivilege> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public new static IList<UserPrivilege> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public new static IList<UserPrivilege> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public new static IList<UserPrivilege> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<UserPrivilege>(columnName, value);
        }
        
        public new static IList<UserPrivilege> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<UserPrivilege>(columnName, value);
        }

        public new static IList<UserPrivilege> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<UserPrivilege>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with "as string", so any non-string value reaches LikeCondition as
            // null.
            return BuildSelectStatement(typeof(UserPrivilege), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(UserPrivilege), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The null is cast to OrderByColumn to pick the overload that takes a single order
            // column.
            return BuildSelectStatement(typeof(UserPrivilege), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and a null column stays
            // null instead of becoming an array with a null entry.
            return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, tableNameInSql);
        }
    }
}
