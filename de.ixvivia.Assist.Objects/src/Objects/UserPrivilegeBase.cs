/*
 * Defines the persisted record that links one User to one Privilege and is stored in the
 * UserPrivilege table. The two references live in ReferenceByIdValue wrappers built in the
 * constructor. Property access, amendment checks, reinitialisation, loading from persistent
 * values, update SQL, XML import and export, and data-object conversion all go through these
 * wrappers. XML import and deep copy run between StartQuietMode and StopQuietMode, and a finally
 * block ends quiet mode even when an assignment throws. The static helpers forward to the generic
 * base methods with UserPrivilege as the type argument, and the Schema region supplies the column
 * names used to build SQL.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Xml;
using System.Reflection;

using de.ixvivia.Assist.Objects;
using de.ixvivia.Assist.Objects.Objects;

#nullable enable
#pragma warning disable xUnit1013

#region Summary
/// <summary>
/// Erstellt aus dem UserPrivilegeBase-Template.
/// </summary>
#endregion
namespace de.ixvivia.Assist.Objects.Objects {
    public abstract class UserPrivilegeBase : de.ixvivia.Charis.Objects.Abstract.Object { 

        public override string DbTableName { 

            get { 

                return "UserPrivilege";

            }
            
        }

        /// <summary>
        /// Returns the constant 1; nothing in this class changes the count, and it does not consult
        /// CompositionPropertyNames.
        /// </summary>
        public int GetCompositionObjectsCount() {

            int count = 1;

            return count;

        }

        /// <summary>
        /// Deep-Copies all relevant values from another object.
        /// </summary>
        /// <param name="source">Object that is the source of the deep copy.</param>
        public virtual void DeepCopyFrom(UserPrivilege source, ProgressObserver? progressObserver = null) {

            // A null observer skips progress reporting, and a null source reports a null message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // Only Privilege is assigned in this method; User is not set here.
            StartQuietMode();

            try {

                this.Privilege = source?.Privilege;

            } finally {

                StopQuietMode();

            }

        }

        public override void DeepLoad() {

            // The start time is taken before base.DeepLoad, so the logged duration includes the
            // base load.
            var methodStart = DateTime.Now;

            base.DeepLoad();

            StartQuietMode();

            try {

                if (!Id.HasValue) {
                }

                if (!Loid.HasValue) {
                }

                if (!CreatedOn.HasValue) {
                }

                if (!UpdatedOn.HasValue) {
                }

                if (!SortKey.HasValue) {
                }

                if (User == null) {
                }

                if (Privilege == null) {
                }

            } finally {

                StopQuietMode();

                // Because this call is in the finally block, the duration is logged even when
                // loading throws.
                Log.LogDuration(MethodBase.GetCurrentMethod(), methodStart, ToString());
            }
        }

        /// <summary>
        /// Each wrapper gets this object as owner and a property name that matches the column and
        /// dictionary key used in UpdateObjectFromPersistentValues, AddUpdateAssignments and
        /// AddDbParameter.
        /// </summary>
        protected UserPrivilegeBase() {

            v_User = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User>(this, "User");
            v_Privilege = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Privilege>(this, "Privilege");

        }

        public User? User {

            get { return v_User._Value; }

            // Equals here resolves to the static object.Equals, so null on either side is handled,
            // and assigning an equal value leaves the wrapper untouched.
            set { if (!Equals(v_User._Value, value)) v_User._Value = value; }

        }

        /// <summary>
        /// The null! initializer only satisfies nullable analysis; the constructor always assigns
        /// the real wrapper.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User> v_User { get; } = null!;

        public Privilege? Privilege {

            get { return v_Privilege._Value; }

            set { if (!Equals(v_Privilege._Value, value)) v_Privilege._Value = value; }

        }

        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Privilege> v_Privilege { get; } = null!;

        #region Amending-Behavior

        /// <summary>
        /// Amendment is passed on to the referenced User only; Privilege is not notified.
        /// </summary>
        public override void OnAmended() {

            base.OnAmended();

            User?.OnAmended();
        }

        /// <summary>
        /// The object counts as amended when the base or either reference wrapper reports a change;
        /// checking stops at the first true.
        /// </summary>
        public override bool IsAmended() {
            if (base.IsAmended()) return true;
            if (v_User.IsAmended()) return true;
            if (v_Privilege.IsAmended()) return true;

            return false;

        }

        /// <summary>
        /// The base values are reset first, then both reference wrappers.
        /// </summary>
        public override void ReinitValues() {

            base.ReinitValues();
            v_User.Reinit();
            v_Privilege.Reinit();
        }
        
        public override void ResetTransientValues() {

            base.ResetTransientValues();

        }

        protected override void WriteSingleValueCompositions() {

            base.WriteSingleValueCompositions();

        }

        protected override void DeleteCompositions() {

            base.DeleteCompositions();

        }

        /// <summary>
        /// Only the referenced User is refreshed, and only when one is set.
        /// </summary>
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
    
            User?.Refresh();
        }

        #endregion

        /// <summary>
        /// Only keys present in the dictionary are applied, so a missing "User" or "Privilege" key
        /// leaves the current reference unchanged.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value) {

            base.UpdateObjectFromPersistentValues(value);

            if (value.ContainsKey("User")) v_User.AssignValueQuietly(value["User"], "User");
            if (value.ContainsKey("Privilege")) v_Privilege.AssignValueQuietly(value["Privilege"], "Privilege");
        }

        /// <summary>
        /// The assignment names here must match the parameter names added in
        /// AddUpdateCommandParameters, because both use "User" and "Privilege".
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments) {

            base.AddUpdateAssignments(assignments);

            AddUpdateAssignment(assignments, "User");
            AddUpdateAssignment(assignments, "Privilege");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {

            base.AddUpdateCommandParameters(parameters);

            // The numeric Id held by each wrapper is written, not the Loid, so the reference is
            // stored by id.
            AddDbParameter(parameters, "User", 
                          v_User.Id);
            AddDbParameter(parameters, "Privilege", 
                          v_Privilege.Id);
        }

        /// <summary>
        /// The base processes the node first; the loop then handles child elements by name and
        /// ignores any other names.
        /// </summary>
        public override void UpdateFromXml(XmlNode node) {

            base.UpdateFromXml(node);


            StartQuietMode();

            try {

                foreach (XmlNode n in node.ChildNodes) {

                    var value = n.InnerText;
                    // Attributes is null for non-element child nodes such as text, hence the
                    // null-conditional access.
                    var loidString = n.Attributes?["Loid"]?.Value;


                    switch (n.Name) {

                        case "Loid":

                            // Empty inner text clears Loid, and malformed text makes new Guid
                            // throw. Each Loid element also triggers WriteToDatabase right after
                            // the assignment.
                            Loid = !string.IsNullOrEmpty(value) ? new Guid(value) : null;
                            WriteToDatabase(true);

                            break;


                        // User is resolved only from the Loid attribute; without the attribute it
                        // becomes null, even when the element has inner text. Guid.Parse throws on
                        // a malformed attribute.
                        case "User":

                            User =
                                !string.IsNullOrEmpty(loidString)
                                ? Charis.Objects.Abstract.Object.ObjectByValue<User>("Loid", Guid.Parse(loidString))
                                : null;

                            break;


                        // ?? binds tighter than ?:, so when a Loid attribute exists, a failed
                        // lookup by Loid falls back to a lookup by Name using the inner text.
                        // Without the attribute, Privilege becomes null.
                        case "Privilege":

                            Privilege =
                                !string.IsNullOrEmpty(loidString)
                                ? Charis.Objects.Abstract.Object.ObjectByValue<Privilege>("Loid", Guid.Parse(loidString))
                                ?? Charis.Objects.Abstract.Object.ObjectByValue<Privilege>("Name", value)
                                : null;

                            break;


                    }

                }

            } finally {

                StopQuietMode();

            }

        }

        /// <summary>
        /// The elements are written after the base content, in the same User-then-Privilege order
        /// that UpdateFromXml reads.
        /// </summary>
        public override void WriteXml(System.Xml.XmlWriter writer) {

            base.WriteXml(writer);


            writer.WriteElement("User", this.User);
            writer.WriteElement("Privilege", this.Privilege);

        }



        #region DataObjects

        
        /// <summary>
        /// References are flattened to their Loids; an unset reference gives null.
        /// </summary>
        public DataObjects.UserPrivilege ToDataObject() {

            var result = new DataObjects.UserPrivilege {

                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                User = User?.Loid,
                Privilege = Privilege?.Loid,
            };

            return result;

        }

        /// <summary>
        /// Id and SortKey are not taken from the data object, unlike in ToDataObject. References
        /// are looked up again by Loid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.UserPrivilege from) {


            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            User = Charis.Objects.Abstract.Object.ObjectByLoid<User>(from.User);
            Privilege = Charis.Objects.Abstract.Object.ObjectByLoid<Privilege>(from.Privilege);
        }
        

        #endregion

        #region Type-Specific

        public override string EntityName => "BenutzerBerechtigung (Core)";

        /// <summary>
        /// Each column becomes prefix.[name] before ToCommaSeparatedString joins them. For example,
        /// prefix "x" gives x.[Id], x.[Loid] through x.[Privilege].
        /// </summary>
        public static String GetColumnNamesAsString(string prefix) {

            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

        }

        #endregion


        #region Supplementary-functions
        

        #region Object-Management

        public static UserPrivilege NewObject() {

            return NewObject<UserPrivilege>();

        }

        /// <summary>
        /// Without an inverse name, every object is listed. Otherwise the filter is on that column
        /// equal to the target's Id, which is null when the target is not an Object. Objects
        /// without an Id are skipped, and the key combines ToString with the technical Id.
        /// ToDictionary throws on duplicate keys.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null) { 

            int? inverseId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;

            var result = (string.IsNullOrEmpty(inverseAttributeName)
                            ? AllObjects<UserPrivilege>()
                            : ObjectsByValue<UserPrivilege>(inverseAttributeName, inverseId)
                        ).Where(x => x.Id.HasValue)
                        .ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());

            return result;

        }

        public static IList<UserPrivilege> AllObjects(Charis.Conf.DatabaseSettings? settings = null) {

            return AllObjects<UserPrivilege>(settings);

        }

        /// <summary>
        /// Returns at most 10 rows, ordered by UpdatedOn and then Id. additionalJoins and
        /// additionalConditions are inserted into the SQL text as they are. Because the where
        /// clause starts with 1=1, each condition must begin with a connective such as "and".
        /// </summary>
        public static IList<UserPrivilege> AllObjects(string additionalJoins, string additionalConditions,
                                                  DateTime? knownUpTo, int? knownUpToId) {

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

            return Charis.Objects.Abstract.Object.ObjectsUsingSql<UserPrivilege>(sql);

        }

        public static UserPrivilege? ObjectById(int? id, Charis.Conf.DatabaseSettings? settings = null) {

            return ObjectById<UserPrivilege>(id, settings);

        }

        public static UserPrivilege? ObjectByLoid(Guid? loid, Charis.Conf.DatabaseSettings? settings = null) {

            return ObjectByLoid<UserPrivilege>(loid, settings);

        }

        public static UserPrivilege? OwnObject() {

            return OwnObject<UserPrivilege>();

        }

        #endregion

        #region ObjectsByValue

        /// <summary>
        /// Each typed overload lets a caller pass a typed null and still reach the generic lookup
        /// with the matching value type.
        /// </summary>
        public static IList<UserPrivilege> ObjectsByValue(string columnName, bool? value) {

            return ObjectsByValue<UserPrivilege>(columnName, value);

        }

        public static IList<UserPrivilege> ObjectsByValue(string columnName, Guid? value) {

            return ObjectsByValue<UserPrivilege>(columnName, value);

        }

        public static IList<UserPrivilege> ObjectsByValue(string columnName, DateTime? value) {

            return ObjectsByValue<UserPrivilege>(columnName, value);

        }

        public static IList<UserPrivilege> ObjectsByValue(string columnName, int? value) {

            return ObjectsByValue<UserPrivilege>(columnName, value);

        }

        public static IList<UserPrivilege> ObjectsByValue(string columnName, decimal? value) {

            return ObjectsByValue<UserPrivilege>(columnName, value);

        }

        public static IList<UserPrivilege> ObjectsByValue(string columnName, string value) {

            return ObjectsByValue<UserPrivilege>(columnName, value);

        }

        public static IList<UserPrivilege> ObjectsUsingSql(string sql, Charis.Conf.DatabaseSettings? settings = null) {

            return ObjectsUsingSql<UserPrivilege>(sql, settings);

        }

        #endregion


        #region SelectStatement

        /// <summary>
        /// Non-string values become null through the as cast before the LikeCondition is built.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {

            return BuildSelectStatement(typeof(UserPrivilege),
                                                  new LikeCondition(columnName, value as string));

        }

        public static string BuildSelectStatement(string columnName, object value) {

            return BuildSelectStatement(typeof(UserPrivilege), 
                                                  new EqualCondition(new EqualColumn(columnName), value));

        }
        
		public static string BuildSelectStatement(SqlCondition condition) {
            
            return BuildSelectStatement(typeof(UserPrivilege), condition, (OrderByColumn?)null);
		}
        
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns) {
            
            return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns);
		}

		/// <summary>
		/// A single order column is wrapped in a one-element array, and null stays null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name) {
            
            return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns == null ? null : new OrderByColumn[]{orderByColumns}, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns) {
            
            return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql) {
            
            return BuildSelectStatement(typeof(UserPrivilege), condition, orderByColumns, tableNameInSql);
		}
	
        #endregion
        
        #endregion

        #region Schema

        /// <summary>
        /// Same table name that DbTableName returns.
        /// </summary>
        public static readonly string TableName = "UserPrivilege";

        /// <summary>
        /// This order sets the select-list order produced by GetColumnNamesAsString. AllColumnNames
        /// has the same entries for this type.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege" };

        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege" };

        /// <summary>
        /// Empty because the type has no composition properties, which matches the base-only
        /// WriteSingleValueCompositions and DeleteCompositions.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[0];

        public static readonly string IdentifyingAttributeName = "";

        #endregion
    

    }

} // namespace
