using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects {
    /// <summary>
    /// An object that represents an entity of the type "administration of applications" from the database.<br/>
    /// <br/>
    /// The corresponding database table: AdministrationOfApplications<br/>
///<br/>
/// administration of applications
    /// </summary>
    public abstract class AdministrationOfApplicationsBase : Abstract.Object {
        /// <summary>
        /// The corresponding table in the database.
        /// </summary>
        public static readonly string TableName = "AdministrationOfApplications";
        /// <summary>
        /// All column names for the type "administration of applications" that are mapped on the corrsponding table AdministrationOfApplications in the database.
        /// </summary>
        public static readonly string[] ColumnNames = { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"Owner" };
        /// <summary>
        /// All column names for the type "administration of applications".
        /// </summary>
        public static readonly string[] AllColumnNames = { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"Owner" };
        /// <summary>
        /// All names for compositions.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] { };
        /// <summary>
        /// The identifying attribute name.
        /// </summary>
        public static readonly string IdentifyingAttributeName = @"";
        /// <summary>
        /// The cached list of applications.
        /// </summary>
        protected IList<Application> applications;
        /// <summary>
        /// The name of the corresponding table in the database.
        /// </summary>
        public override string DbTableName { get { return "AdministrationOfApplications"; } }
        /// <summary>
        /// Adds an object to a list (collection) that this object contains in the user model.
        /// </summary>
        /// <param name="attributeName">The name of the list (collection)</param>
        public override Abstract.Object AddObjectFor(string attributeName) {
            // Only "Applications" is a known collection. Any other name returns null and creates
            // nothing.
            switch(attributeName) {
                case "Applications":
                    return NewObject<Application>();
            
                default:
                    return null;
            }
        }
     
        #region Implementation of available methods in the user model

        /// <summary>
        /// Opens the selected <see cref="Application"/> from the list (collection) of applications in the administration GUI.
        /// </summary>
        /// <returns>An error message or <c>null</c> if successfull</returns>
        public virtual string OpenApplicationFromApplications(IObjectAdministration admin) {
            // The list name "Applications" must match the collection name that AddObjectFor
            // accepts.
            admin.ActivateSelectedRow("Applications");
            return null;
        }
    
   
        /// <summary>
        /// Creates a <see cref="Application"/> in the list (collection) of applications in the administration GUI.
        /// </summary>
        /// <returns>An error message or <c>null</c> if successfull</returns>
        public virtual string CreateApplicationInApplications(IObjectAdministration admin) {
            // The action always returns null, which callers read as success.
            admin.AddRow("Applications", true);
            return null;
        }
    
   
        /// <summary>
        /// Deletes the selected <see cref="Application"/> from the list (collection) of applications in the administration GUI.
        /// </summary>
        /// <returns>An error message or <c>null</c> if successfull</returns>
        public virtual string DeleteApplicationFromApplications(IObjectAdministration admin) {
            admin.DeleteSelectedRow("Applications");
            return null;
        }
    
   
        /// <summary>
        /// Moves up the selected <see cref="Application"/> within the list (collection) of applications in the administration GUI.
        /// </summary>
        /// <returns>An error message or <c>null</c> if successfull</returns>
        public virtual string MoveUpApplicationFromApplications(IObjectAdministration admin) {
            admin.MoveUpSelectedRow("Applications");
            return null;
        }
    
   
        /// <summary>
        /// Moves down the selected <see cref="Application"/> within the list (collection) of applications in the administration GUI.
        /// </summary>
        /// <returns>An error message or <c>null</c> if successfull</returns>
        public virtual string MoveDownApplicationFromApplications(IObjectAdministration admin) {
            admin.MoveDownSelectedRow("Applications");
            return null;
        }
    
   
        #endregion

        #region Implementations of standard methods

        public int GetCompositionObjectsCount() {
            // The count is fixed at 1 and does not depend on any data.
            var count = 1;
            return count;
        }

        /// <summary>
        /// Copies all values from the specified object.
        /// </summary>
        /// <param name="source">The source from which the values are copied.</param>
        /// <param name="progressObserver">An optional progress observer that can track the progress of the copy operation.</param>
        public virtual void DeepCopyFrom(AdministrationOfApplications source, ProgressObserver progressObserver = null) {
            // Progress is reported before the copy, using the source's text, or null when there is
            // no source.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Owner is assigned in quiet mode. The finally block ends quiet mode even if the
            // assignment throws.
            StartQuietMode();
            try {
                Owner = source?.Owner;
            }
            finally {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads all visible properties of this object from the database.
        /// </summary>
        public override void DeepLoad() {
            var startTs = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                // Each discard reads a property only to force its value to load. The values
                // themselves are not used.
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = Owner;
            }
            finally {
                // The duration is logged in the finally block, so it is recorded even when loading
                // fails.
                StopQuietMode();
                var method = MethodBase.GetCurrentMethod();
                if (method != null)
                    Conf.Tracing.Log.LogDuration(method, startTs, ToString());
            }
        }

        /// <summary>
        /// Constructors
        /// </summary>
        protected AdministrationOfApplicationsBase() {
            // The reference value is created in the constructor because the Owner property and the
            // value-based methods use v_Owner without a null check.
            v_Owner = new ReferenceByIdValue<User>(this, @"Owner", false);
        }

        #endregion

        #region Implementation of properties

        /// <summary>
        /// Gets or sets the value of the property 'Owner'.<br/>
        /// This property references the data in the column 'Owner' (the reference) column in the database.<br/>
        /// <br/>
        /// </summary>
        public User Owner {
            get {
                return v_Owner._Value;
            }

            set {
                // Assigns only when the value differs, so setting the same user leaves v_Owner
                // untouched.
                if (!Equals(v_Owner._Value, value))
                    v_Owner._Value = value;
            }
        }
        /// <summary>
        /// Gets the value of the property 'Owner'.
        /// This property references the data in the column 'Owner' (the reference) column in the database.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }
        /// <summary>
        /// Gets all compositions for the property <c>Applications</c> in a list.
        /// </summary>
        public IList<Application> Applications {
            get {
                // The list is loaded once and kept until RefreshDynamicValues clears it. It is
                // taken from ApplicationBase.AllObjects for this object's DbSettings.
                return applications ?? (applications = ApplicationBase.AllObjects(DbSettings));
            }
        }
        /// <summary>
        /// Will be called after this object has been amended.
        /// </summary>
        public override void OnAmended() {
            base.OnAmended();
        }

        /// <inheritdoc />
        public override bool IsAmended() {
            if (base.IsAmended()) 
                return true;
            // The object counts as amended if the base values or the Owner reference have changed.
            if (v_Owner.IsAmended()) 
                return true;
            return false;
        }
        /// <inheritdoc />
        public override void ReinitValues() {
            base.ReinitValues();
            // Owner is reinitialised after the base values so that both return to their persisted
            // state together.
            v_Owner.Reinit();
        }

        /// <inheritdoc />
        public override void ResetTransientValues() {
            base.ResetTransientValues();
        }

        #endregion

        #region Implementation of selecting objects

        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() {
            base.DeleteCompositions();
        }

        #endregion

        #region Implementation of static methods

        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
            // Dropping the cached list makes the next read of Applications load it again.
            applications = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            // Owner is only touched when the row contains that column, so a partial row leaves the
            // current reference in place. The quiet assignment takes the raw column value.
            if (value.ContainsKey("Owner"))
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }
        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            // Each column named here needs a parameter with the same name in
            // AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            // The Owner column is bound to the referenced user's Id, not to the User object. The
            // name "Owner" must match the assignment added in AddUpdateAssignments.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }
    
        #endregion

        #region Implementation of XML handling

        public override void UpdateFromXml(XmlNode node) {
            base.UpdateFromXml(node);
            // StopQuietMode sits in the finally block, so quiet mode is ended even if a GUID parse
            // or lookup throws partway through the children.
            StartQuietMode();
            try {
                foreach(XmlNode child in node.ChildNodes) {
                    var value = child.InnerText;
                    var lid = child.Attributes?["Loid"]?.Value;
                    switch (child.Name) {
                        case "Loid":
                            // new Guid throws FormatException on text that is not a GUID. An empty
                            // element clears Loid instead of throwing.
                            Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                            // This writes to the database as soon as the Loid element is read,
                            // while the loop is still going. Elements that come later in the node
                            // are applied after this write.
                            this.UpdateObjectInDatabase();
                            break;
                        case "Owner":
                           // An empty or missing Loid attribute sets Owner to null even when the
                           // element has text. Otherwise the Loid lookup comes first and the
                           // Fullname lookup runs only if it finds nothing. Guid.Parse throws on a
                           // malformed Loid.
                           Owner = string.IsNullOrEmpty(lid) ? null : ObjectByValue<User>("Loid", Guid.Parse(lid)) ?? ObjectByValue<User>("Fullname", value);
                            break;
                        // The Applications element is accepted but ignored when reading.
                        case "Applications":
                    break;
                    }
                }
            }
            finally {
                StopQuietMode();
            }
        }
   
        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            // Owner is written as its own element, which UpdateFromXml reads back through its Loid
            // attribute.
            writer.WriteElement("Owner", Owner);
            // Applications is read here, which loads the list if it is not yet cached. Each item
            // is written as an Abstract.Object.
            writer.WriteElement("Applications", Applications?.Select(x => (Abstract.Object)x).ToArray());
        }

        #endregion

        #region DataObject

        /// <summary>
        /// Creates the small weight data object from this object. 
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfApplications ToLightWeightDataObject() {
            var dataObject = new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfApplications();
            dataObject.Id = Id;
            dataObject.Loid = Loid;
            dataObject.CreatedOn = CreatedOn;
            dataObject.UpdatedOn = UpdatedOn;
            dataObject.SortKey = SortKey;
            // The transfer object holds only the owner's Loid, or null when there is no Owner. The
            // lightweight form also leaves out Applications, so the list is not loaded.
            dataObject.Owner = Owner?.Loid;
            return dataObject;
        }
        /// <summary>
        /// Creates the data object from this object. 
        /// </summary>
        public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfApplications ToDataObject() {
            var dataObject = new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfApplications();
            dataObject.Id = Id;
            dataObject.Loid = Loid;
            dataObject.CreatedOn = CreatedOn;
            dataObject.UpdatedOn = UpdatedOn;
            dataObject.SortKey = SortKey;
            dataObject.Owner = Owner?.Loid;
            // Applications without a Loid are skipped, because the data object holds only Loids.
            // For example, three applications, one of them unsaved, give a list of two Loids.
            dataObject.Applications = Applications?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            return dataObject;
        }

        /// <summary>
        /// Updates the object from a data object.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.AdministrationOfApplications from) {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            // The Owner is looked up again by Loid. Id and SortKey are not taken over from the
            // data object.
            Owner = Abstract.Object.ObjectByLoid<User>(from.Owner);
        }

        #endregion
  
        /// <summary>
        /// For information purposes.
        /// </summary>
        public override string EntityName { get { return "administration of applications"; } }

        /// <summary>
        /// For debugging purposes only.
        /// </summary>
        /// <param name="prefix"></param>
        /// <returns></returns> 
        public static string GetColumnNamesAsString(string prefix) {
            // Each column is qualified with the alias, giving for example x.[Id], x.[Loid] for the
            // prefix "x".
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        /// Get a new object of the type "administration of applications".
        /// </summary>
        public static AdministrationOfApplications NewObject() {
            return NewObject<AdministrationOfApplications>();
        }

        /// <summary>
        /// Gets a dictionary containing the ID of some "administration of applications" and their corresponding key.
        /// </summary>
        /// <param name="inverseAttributeName">An optional name of an attribute of the type "administration of applications" to restrict the result on</param>
        /// <param name="inverseAttributeTarget">In conjunction with inverseAttributeName, this object is the target value</param>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            // A target that is not an Abstract.Object yields a null targetId. The lookup then runs
            // against null.
            var targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            var objects = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<AdministrationOfApplications>() : ObjectsByValue<AdministrationOfApplications>(inverseAttributeName, targetId);
            // Objects without an Id are left out. The key joins the display text and the technical
            // Id, so two objects that display the same still get different keys. For example, two
            // records shown as "Admin" with Ids 3 and 7 get two separate keys ending in their Id.
            // ToDictionary throws if two keys still come out equal.
            return objects.Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Retrieve all objects of the type "administration of applications" from the database.
        /// </summary>
        public static IList<AdministrationOfApplications> AllObjects(DatabaseSettings settings = null) {
            return AllObjects<AdministrationOfApplications>(settings);
        }

        /// <summary>
        /// Retrieve the objects of the type "administration of applications" from the database whilst limiting the result and specifying the join conditions.
        /// </summary>
        public static IList<AdministrationOfApplications> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
            // Pages through the table ten rows at a time. The sort on UpdatedOn and then Id gives
            // a stable order, so knownUpTo and knownUpToId can continue from the last row of the
            // previous page. The "1=1" lets additionalConditions be appended directly, so it must
            // start with its own "and" or be empty.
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
            return ObjectsUsingSql<AdministrationOfApplications>(sql);
        }

        /// <summary>
        /// Retrieves a specific object of the type "administration of applications" from the database using its ID.
        /// </summary>
        public static AdministrationOfApplications ObjectById(int? id, DatabaseSettings settings = null) {
            return ObjectById<AdministrationOfApplications>(id, settings);
        }

        /// <summary>
        /// Retrieves a specific object of the type "administration of applications" from the database using its LID.
        /// </summary>
        public static AdministrationOfApplications ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
            return ObjectByLoid<AdministrationOfApplications>(loid, settings);
        }

        /// <summary>
        /// Retrieves the object of the type "administration of applications" from the database that is owned by the user.
        /// </summary>
        public static AdministrationOfApplications OwnObject() {
            return OwnObject<AdministrationOfApplications>();
        }

        /// <summary>
        /// Retrieves all objects of the type "administration of applications" from the database that contain a specific value within ther column specified through 'columnName'.
        /// </summary>
        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, bool? value) {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        /// <summary>
        /// Retrieves all objects of the type "administration of applications" from the database that contain a specific value within ther column specified through 'columnName'.
        /// </summary>
        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        /// <summary>
        /// Retrieves all objects of the type "administration of applications" from the database that contain a specific value within ther column specified through 'columnName'.
        /// </summary>
        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        /// <summary>
        /// Retrieves all objects of the type "administration of applications" from the database that contain a specific value within ther column specified through 'columnName'.
        /// </summary>
        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        /// <summary>
        /// Retrieves all objects of the type "administration of applications" from the database that contain a specific value within ther column specified through 'columnName'.
        /// </summary>
        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, decimal? value) {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        /// <summary>
        /// Retrieves all objects of the type "administration of applications" from the database that contain a specific value within ther column specified through 'columnName'.
        /// </summary>
        public static IList<AdministrationOfApplications> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<AdministrationOfApplications>(columnName, value);
        }

        /// <summary>
        /// Retrieves all objects of the type "administration of applications" from the database as matched by a specified SQL statement.
        /// </summary>
        public static IList<AdministrationOfApplications> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            return ObjectsUsingSql<AdministrationOfApplications>(sql, settings);
        }

        /// <summary>
        /// Gets a string containing an SQL select statement for retrieving objects of the type "administration of applications" from the database whose specified column matches a specified value.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            // A value that is not a string becomes null in the LIKE condition.
            return BuildSelectStatement(typeof(AdministrationOfApplications), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Gets a string containing an SQL select statement for retrieving objects of the type "administration of applications" from the database whose specified column matches a specified value.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value) {
            return BuildSelectStatement(typeof(AdministrationOfApplications), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Gets a string containing an SQL select statement for retrieving the objects of the type "administration of applications" from the database using the specified conditions.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition) {
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition);
        }

        /// <summary>
        /// Gets a string containing an SQL select statement for retrieving the objects of the type "administration of applications" from the database using the specified conditions.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition, orderByColumns);
        }

        /// <summary>
        /// Gets a string containing an SQL select statement for retrieving the objects of the type "administration of applications" from the database using the specified conditions.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            // A single sort column is wrapped in an array, and a null one stays null, so no
            // ordering is applied.
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        /// <summary>
        /// Gets a string containing an SQL select statement for retrieving the objects of the type "administration of applications" from the database using the specified conditions.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition, orderByColumns);
        }

        /// <summary>
        /// Gets a string containing an SQL select statement for retrieving the objects of the type "administration of applications" from the database using the specified conditions.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            return BuildSelectStatement(typeof(AdministrationOfApplications), condition, orderByColumns, tableNameInSql);
        }
    }
}
