using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Directives.AttributeNames;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// This is the data class for a administration of servicesBase.
    /// </summary>
    public abstract class AdministrationOfServicesBase : Object
    {
        public override string DbTableName => "AdministrationOfServices";

        protected IList<Service> services;

       #region Related methods

        public override Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                // Only the Services attribute can create a new child object; any other name
                // returns null.
                case ObjectAttribute.AdministrationOfServices_Services_Name: return NewObject<Service>();
            }

            // Callers receive null for attribute names that have no child type.
            return null;
        }

        #endregion

        #region Action methods

        /// <summary>Implements action 'OpenServiceFromServices'.</summary>
        public virtual string OpenServiceFromServices(IObjectAdministration admin)
        {
            // The action methods pass the work to the administration UI and return null.
            admin.ActivateSelectedRow(ObjectAttribute.AdministrationOfServices_Services_Name);
     
            return null;
        }

        /// <summary>Implements action 'CreateServiceInServices'.</summary>
        public virtual string CreateServiceInServices(IObjectAdministration admin)
        {
            admin.AddRow(ObjectAttribute.AdministrationOfServices_Services_Name, true);
     
            return null;
        }

        /// <summary>Implements action 'DeleteServiceFromServices'.</summary>
        public virtual string DeleteServiceFromServices(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow(ObjectAttribute.AdministrationOfServices_Services_Name);
     
            return null;
        }

        /// <summary>Implements action 'MoveUpServiceFromServices'.</summary>
        public virtual string MoveUpServiceFromServices(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow(ObjectAttribute.AdministrationOfServices_Services_Name);
     
            return null;
        }

        /// <summary>Implements action 'MoveDownServiceFromServices'.</summary>
        public virtual string MoveDownServiceFromServices(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow(ObjectAttribute.AdministrationOfServices_Services_Name);
     
            return null;
        }

        #endregion
        #region Convenience methods

        /// <summary>
        /// Stores all ValueObjects for 'owner'.
        /// </summary>
        protected AdministrationOfServicesBase ()
        {
            // The owner is kept as a reference by id; its Id is what AddUpdateCommandParameters
            // writes to the Owner column.
            this.v_Owner = new Values.ReferenceByIdValue<User>(this, ObjectAttribute.AdministrationOfServices_Owner_Name, false);
        }

        public User Owner
        {
            set
            {
                // The value object is assigned only when the owner really changes, so assigning
                // the same user again does not mark the record as amended.
                if (!Equals(this.v_Owner._Value, value))
                {
                    this.v_Owner._Value = value;
                }
            }
            get { return this.v_Owner._Value; }
        }

        public Values.ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>Gets all objects the current object is connected to via a Services-connection.</summary>
        public IList<Service> Services { get { return services ?? (services = ServiceBase.AllObjects(DbSettings)); } }

        /// <summary>Returns the total number of all composition objects.</summary>
        public int GetCompositionObjectsCount()
        {
            int count = 0;
            // Always returns 1: the record itself is the only composition object, because
            // CompositionPropertyNames is empty.
            count += 1;
            return count;
        }

        /// <summary>Performs a deep copy on the administration of services, i.e. it copies all the attributes 
        /// but not the object identifier (id, loid, renewVersion, sortKey).</summary>
        public virtual void DeepCopyFrom(AdministrationOfServices source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // The base copy runs outside quiet mode. The owner is assigned inside it, so the copy
            // does not raise change notifications for it. A null source clears the owner.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                // The owner reference is shared with the source, not copied; the service list is
                // not copied at all.
                this.Owner = source?.Owner;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            var from = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id == null) {}
                if (Loid == null) {}
                if (CreatedOn == null) {}
                if (UpdatedOn == null) {}
                if (SortKey == null) {}
                if (this.Owner == null) {}
            }
            finally
            {
                StopQuietMode();
                // Logging sits in finally, so the duration is recorded even if loading throws.
                Conf.Tracing.Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), from, ToString());
            }
                
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            // The record counts as changed once the base values or the owner reference differ from
            // their loaded state.
            if (v_Owner.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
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

            // Dropping the cached list makes the next read of Services query the database again.
            this.services = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, dynamic> value)
        {
            base.UpdateObjectFromPersistentValues(value);            
            // The owner is taken over only if the row contains the Owner column, and it is
            // assigned quietly so that loading does not count as a change.
            if (value.ContainsKey(ObjectAttribute.AdministrationOfServices_Owner_Db)) v_Owner.AssignValueQuietly(value[ObjectAttribute.AdministrationOfServices_Owner_Db], ObjectAttribute.AdministrationOfServices_Owner_Name);
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, ObjectAttribute.AdministrationOfServices_Owner_Db);
        }

        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The Id of the referenced user is written, which is null when there is no owner, so
            // the column order must match the assignment added in AddUpdateAssignments.
            AddDbParameter(parameters, ObjectAttribute.AdministrationOfServices_Owner_Db, v_Owner.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Child nodes are applied in document order, so a Loid element that comes before
                // Owner is stored before the owner is resolved. Elements with other names are
                // ignored here.
                foreach (XmlNode xmlNode in node.ChildNodes)
                {
                    var element = xmlNode.InnerText;
                    var loid = xmlNode.Attributes?["Loid"]?.Value;
                    switch (xmlNode.Name)
                    {
                        case "Loid":
                            // An empty Loid element clears the Loid; text that is not a GUID makes
                            // the Guid constructor throw. The new Loid is written to the database
                            // at once, while the quiet mode is still on.
                            Loid = string.IsNullOrEmpty(element) ? (Guid?)null : new Guid(element);
                            UpdateObjectInDatabase();
                            break;
                        case ObjectAttribute.AdministrationOfServices_Owner_Name:
                            // A non-empty Loid attribute is looked up first and the element text
                            // is tried as a Fullname only if no user has that Loid. Without a Loid
                            // attribute the owner is cleared, even if the element has text.
                            // Guid.Parse throws on a Loid attribute that is not a valid GUID.
                            Owner = loid?.Length > 0 ? Object.ObjectByValue<User>(ObjectAttribute.User_Loid_Db, Guid.Parse(loid)) ?? Object.ObjectByValue<User>(ObjectAttribute.User_Fullname_Db, element) : null;
                            break;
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
            writer.WriteElement(ObjectAttribute.AdministrationOfServices_Owner_Name, Owner);
            // Services are written as a whole list, but UpdateFromXml does not read them back, so
            // this export is one-way.
            writer.WriteElement(ObjectAttribute.AdministrationOfServices_Services_Name, Services?.Select(x => (Object) x).ToArray());
        }

        /// <summary>Creates a light-weight data object from the administration of services.</summary>        
        public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices ToLightWeightDataObject()
        {
            return new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Owner = Owner?.Loid,
            };
        }

        /// <summary>Creates a data object from the administration of services.</summary>        
        public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices ToDataObject()
        {
            return new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,                
                Owner = Owner?.Loid,
                Services = Services?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
            };
        }
        
        /// <summary>Updates the object from the data object.</summary>        
        public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.AdministrationOfServices from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            // Only Loid, CreatedOn, UpdatedOn and Owner are taken over; Id, SortKey and the
            // service list keep their current values. The owner is resolved by Loid, so a Loid
            // with no matching user leaves Owner as whatever ObjectByLoid returns.
            Owner = ObjectByLoid<User>(from.Owner);
        }

        #endregion

        #region 'Static' methods

        public override string EntityName { get { return "administration of services"; } }
        public static readonly string TableName = "AdministrationOfServices";

        /// <summary>
        /// The order must match the columns that GetColumnNamesAsString selects and the loaders
        /// read.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] CompositionPropertyNames = new string[] {  };

        /// <summary>Gets all column names as a comma-separated-string with preceding table names.</summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            // Example: with prefix "x", this yields "x.[Id], x.[Loid], …, x.[Owner]", where the
            // separator comes from ToCommaSeparatedString.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }
        /// <summary>
        /// A new administration of services object.
        /// </summary>
        /// <returns>The object.</returns>
        public static AdministrationOfServices NewObject()
        {
            return NewObject<AdministrationOfServices>();
        }

        /// <summary>
        /// Maps the display keys of the objects to their ids.</summary>
        /// <returns>The map.</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var targetId = (inverseAttributeTarget as Object)?.Id;
            // Keys join the object's display text and its technical id, so two records with the
            // same display text still get distinct keys. Records without an Id are skipped.
            // Without an inverse attribute, every record is mapped; with one, only records whose
            // column holds the target's Id.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<AdministrationOfServices>() : ObjectsByValue<AdministrationOfServices>(inverseAttributeName, targetId)).Where(x => x.Id!= null).ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Gets all objects of class 'administration of services'.
        /// </summary>
        /// <returns>The objects.</returns>
        public static IList<AdministrationOfServices> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<AdministrationOfServices>(settings);
        }

        public static IList<AdministrationOfServices> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, ordered by UpdatedOn then Id, so a caller can page by
            // passing the last row's UpdatedOn and Id as knownUpTo and knownUpToId. The Id
            // tie-breaker keeps rows that share one UpdatedOn in a fixed order across pages.
            // additionalJoins and additionalConditions are pasted into the SQL text as given; each
            // condition must begin with its own "and", since it follows "1=1".
            var sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
            return ObjectsUsingSql<AdministrationOfServices>(sql, null);
        }

        /// <returns>The object.</returns>
        public static AdministrationOfServices ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<AdministrationOfServices>(id, settings);
        }

        public static AdministrationOfServices ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<AdministrationOfServices>(loid, settings);
        }

        /// <returns>The object.</returns>
        public static AdministrationOfServices OwnObject()
        {
            return OwnObject<AdministrationOfServices>();
        }

        /// <summary>
        /// Creates a list of all administration of services objects with the specified value in a column.
        /// </summary>
        /// <returns>The list of administration of services objects.</returns>
        public static IList<AdministrationOfServices> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<AdministrationOfServices>(columnName, value);
        }
        /// <summary>
        /// Creates a list of all administration of services objects with the specified value in a column.
        /// </summary>
        /// <returns>The list of administration of services objects.</returns>
        public static IList<AdministrationOfServices> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<AdministrationOfServices>(columnName, value);
        }
        /// <summary>
        /// Creates a list of all administration of services objects with the specified value in a column.
        /// </summary>
        /// <returns>The list of administration of services objects.</returns>
        public static IList<AdministrationOfServices> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<AdministrationOfServices>(columnName, value);
        }
        /// <summary>
        /// Creates a list of all administration of services objects with the specified value in a column.
        /// </summary>
        /// <returns>The list of administration of services objects.</returns>
        public static IList<AdministrationOfServices> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<AdministrationOfServices>(columnName, value);
        }
        /// <summary>
        /// Creates a list of all administration of services objects with the specified value in a column.
        /// </summary>
        /// <returns>The list of administration of services objects.</returns>
        public static IList<AdministrationOfServices> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<AdministrationOfServices>(columnName, value);
        }
        /// <summary>
        /// Creates a list of all administration of services objects with the specified value in a column.
        /// </summary>
        /// <returns>The list of administration of services objects.</returns>
        public static IList<AdministrationOfServices> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<AdministrationOfServices>(columnName, value);
        }

        /// <summary>
        /// Creates a list of all administration of services objects found for the given SQL statement.
        /// </summary>
        /// <returns>The list of administration of services objects.</returns>
        public static IList<AdministrationOfServices> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<AdministrationOfServices>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // Values that are not strings reach the condition as null.
            return BuildSelectStatement(typeof(AdministrationOfServices), new LikeCondition(columnName, value as string));
        }

        /// <returns>The select statement.</returns>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AdministrationOfServices), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <returns>The select statement.</returns>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(AdministrationOfServices), condition, (OrderByColumn)null);
        }

        /// <returns>The select statement.</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfServices), condition, orderByColumns);
        }

        /// <returns>The select statement.</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null order column is passed as no ordering, not as a list holding null.
            return BuildSelectStatement(typeof(AdministrationOfServices), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
        }

        /// <returns>The select statement.</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfServices), condition, orderByColumns);
        }

        /// <returns>The select statement.</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(AdministrationOfServices), condition, orderByColumns, tableNameInSql);
        }

        /// <summary>
        /// This class has no identifying attribute.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";

        #endregion
    }
}
