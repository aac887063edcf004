using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract class AdministrationOfUsersBase : Abstract.Object
    {

        #region Initialization

        protected AdministrationOfUsersBase()
        {
            v_Owner = new ReferenceByIdValue<de.ixvivia.Charis.Objects.Objects.User>(this, "Owner", false, false);
            // SelectedUser is kept apart from Owner throughout this class. It is not in
            // ColumnNames, is ignored by IsAmended and is cleared by ResetTransientValues.
            v_SelectedUser = new ReferenceByIdValue<de.ixvivia.Charis.Objects.Objects.User>(this, "SelectedUser", false, true);
        }

        public override string DbTableName { get { return "AdministrationOfUsers"; } }

          
        public override Abstract.Object AddObjectFor(string attributeName)
        {
            // The match is exact and case-sensitive. Any other name gets null.
            if (attributeName == "Users") { return NewObject<User>(); }
            return null;
        }

        /// <summary>
        /// This is an auto-generated Command, that means its functionality is defined by the object model.
        /// It might be overwritten by newer versions of CHARIS administration studio or CHARIS Dictionary Suite!
        /// To implement own specific functionality, implement an own partial class for this object type, 
        /// override this method without calling the inherited class and call an own implementation of the command.
        /// See the documentation for further information!
        /// </summary>
        /// <param name="admin"></param>
        /// <param name="targetObject"></param>
        /// <returns></returns>
        public virtual string OpenUser(IObjectAdministration admin, User targetObject)
        {
            // The list binds navigation to the Users attribute and tracks position through
            // SelectedUser.
            admin.ShowObject(targetObject, FormViews.User.User_, new ObjectList<User>(admin, this, Attributes.AdministrationOfUsers.Users, Attributes.AdministrationOfUsers.SelectedUser, FormViews.User.User_));
            return null;
        }

        /// <summary>
        /// This is an auto-generated Command, that means its functionality is defined by the object model.
        /// It might be overwritten by newer versions of CHARIS administration studio or CHARIS Dictionary Suite!
        /// To implement own specific functionality, implement an own partial class for this object type, 
        /// override this method without calling the inherited class and call an own implementation of the command.
        /// See the documentation for further information!
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public virtual string CreateUser(IObjectAdministration admin)
        {
            var newObject = NewObject<User>();

            // SelectedUser is set before the view opens, so the list navigation starts on the new
            // user. The new user is not added to the cached Users list here.
            SelectedUser = newObject;
         
           admin.ShowObject(newObject, FormViews.User.User_, new ObjectList<User>(admin, this, Attributes.AdministrationOfUsers.Users, Attributes.AdministrationOfUsers.SelectedUser, FormViews.User.User_));
            return null;
        }

        /// <summary>
        /// This is an auto-generated Command, that means its functionality is defined by the object model.
        /// It might be overwritten by newer versions of CHARIS administration studio or CHARIS Dictionary Suite!
        /// To implement own specific functionality, implement an own partial class for this object type, 
        /// override this method without calling the inherited class and call an own implementation of the command.
        /// See the documentation for further information!
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public virtual string DeleteUser(IObjectAdministration admin, User targetObject)
        {
            // A null target is ignored. The cached Users list and SelectedUser are not updated
            // here, so the deleted user stays in them until RefreshDynamicValues or
            // ResetTransientValues runs.
            targetObject?.DeleteInDatabase();
            return null;
        }

        /// <summary>
        /// This is an auto-generated Command, that means its functionality is defined by the object model.
        /// It might be overwritten by newer versions of CHARIS administration studio or CHARIS Dictionary Suite!
        /// To implement own specific functionality, implement an own partial class for this object type, 
        /// override this method without calling the inherited class and call an own implementation of the command.
        /// See the documentation for further information!
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public virtual string MoveUpUser(IObjectAdministration admin, User targetObject)
        {
            // Reading Users first loads and caches the full user list if needed.
            Users?.MoveUp(targetObject);
            return null;
        }

        /// <summary>
        /// This is an auto-generated Command, that means its functionality is defined by the object model.
        /// It might be overwritten by newer versions of CHARIS administration studio or CHARIS Dictionary Suite!
        /// To implement own specific functionality, implement an own partial class for this object type, 
        /// override this method without calling the inherited class and call an own implementation of the command.
        /// See the documentation for further information!
        /// </summary>
        /// <param name="admin"></param>
        /// <returns></returns>
        public virtual string MoveDownUser(IObjectAdministration admin, User targetObject)
        {
            Users?.MoveDown(targetObject);
            return null;
        }
        #endregion Initialization


        #region  Database

        public int GetCompositionObjectsCount()
        {
            var result = 1;
            return result;
        }

        #endregion Database

#region  Copy object

        /// <summary>
        /// Copy the attribute values of a source object to this object.
        /// </summary>
		/// <param name="source">The object, from which to copy the attribute values.</param>
        public virtual void DeepCopyFrom(AdministrationOfUsers source, ProgressObserver progressObserver = null)
        {
            // The progress count is raised before copying, so it counts attempts, including ones
            // that throw.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // Owner and SelectedUser are copied as references, so both objects share the same User
            // instances. Users is not copied; each object loads its own from its database.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                SelectedUser = source?.SelectedUser;
            }
            finally
            {
                // Quiet mode is always ended, even if an assignment throws.
                StopQuietMode();
            }
        }
#endregion Copy object

        #region Load all Attributes

        /// <summary> 
        /// Load all attributes that are relevant, including all attributes of composite objects.
        /// This method is useful to pre-load all relevant objects before closing a database connection.
        /// As a side effect this method is also useful to assert that all model attributes are cached in memory.
        /// </summary>
        public override void DeepLoad()
        {
            var methodCallStart = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each comparison is here only to read the property so that its value is pulled
                // into memory; the result is not used. Users is not read, so DeepLoad does not
                // load the user list.
                if (Id == null) { doNothing(); }
                if (Loid == null) { doNothing(); }
                if (CreatedOn == null) { doNothing(); }
                if (UpdatedOn == null) { doNothing(); }
                if (SortKey == null) { doNothing(); }
                if (Owner == null) { doNothing(); }
                if (SelectedUser == null) { doNothing(); }
            }
            finally
            {
                StopQuietMode();
                // Because this is in finally, the duration is logged even when loading throws.
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), methodCallStart, ToString());
            }
        }
#endregion Load all Attributes

        #region  Load Attribute Values

#region  Owner

		/// <summary>
		/// Initialization of the wrapper for the attribute "Owner".
		/// </summary> 
        public ReferenceByIdValue<de.ixvivia.Charis.Objects.Objects.User> v_Owner { get; }

		/// <summary>
		/// This is the attribute 'Owner'.
		/// </summary> 
		public de.ixvivia.Charis.Objects.Objects.User Owner
		{
			get { return v_Owner._Value; }
			set
			{
				// Assigning an equal value leaves the wrapper untouched, so its amended state is
				// not changed.
				if (!Equals(v_Owner._Value, value))
				{
					v_Owner._Value = value;
				}
			}
		}

#endregion Owner

#region  Users

        protected IList<de.ixvivia.Charis.Objects.Objects.User> users;

        /// <summary>
        /// This is the attribute 'Users'.
        /// </summary>
        public IList<de.ixvivia.Charis.Objects.Objects.User> Users
        {
            // Users is every User from DbSettings, not filtered by owner. It is loaded on first
            // access and cached until RefreshDynamicValues clears it.
            get { return users ?? (users = UserBase.AllObjects(DbSettings)); }
        }

#endregion Users

#region  SelectedUser

		/// <summary>
		/// Initialization of the wrapper for the attribute "SelectedUser".
		/// </summary> 
        public ReferenceByIdValue<de.ixvivia.Charis.Objects.Objects.User> v_SelectedUser { get; }

		/// <summary>
		/// This is the attribute 'SelectedUser'.
		/// </summary> 
		public de.ixvivia.Charis.Objects.Objects.User SelectedUser
		{
			get { return v_SelectedUser._Value; }
			set
			{
				// Assigning an equal value leaves the wrapper untouched.
				if (!Equals(v_SelectedUser._Value, value))
				{
					v_SelectedUser._Value = value;
				}
			}
		}

#endregion SelectedUser
        #endregion Load Attribute Values


#region New Value Accomplished


        public override void OnAmended()
        {
            base.OnAmended();
        }

        #endregion

        #region  Write Back to Database
        #region  Remember Old Values

        /// <summary>
        /// is true, if the value for any write value has been changed
        /// </summary>
        /// <returns>is true, if the value for any write value has been changed</returns>
        public override bool IsAmended()
        {
            if (base.IsAmended()) { return true; }
            // SelectedUser has no column, so changing it never marks this object amended. Only
            // Owner does.
            if (v_Owner.IsAmended()) { return true; }
            // Users: no value to compare - 'Users' is no real SQL column but only a calculated object 
            // SelectedUser: no value to compare - 'SelectedUser' is no real SQL column but only a calculated object 
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_SelectedUser.Reinit();
        }

        /// <summary>
        /// Sets all temporary values to null whenever the database connection is closed. Timestamps of changes within the object are reseted if appropriate.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            // Only SelectedUser is transient. Owner is a stored column and survives the reset.
            SelectedUser = null; // Only transient values must be reseted here.
        }
        #endregion
        #region  Write

        /// <summary>
        /// Write back all single value compositions that can be written back 
        /// Usually this means all objects that rely on a loid 
        /// or all objects that are created automomously by the object itself
        /// so that their own Id is provided locally.
		/// Not written back objects can be two things:
		/// (a) compositions from objects that are not simple enums (enum objects can be written back, being explicitly identified by a designing loid.
		/// (b) composed objects related by an iinverse attribute constraint automatically; instead of these attributes the reference is only to be set on the side of the referenced object.
		/// Writing these foreign objects back is done from the inverse object side or from a comprehensive composition that also contains the object. 
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Deletes objects composed by this composing object.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Dropping the cache makes the next read of Users query the database again.
            users = null;
        }

        /// <summary>
        /// Loads the attribute value for a colum value pair.
        /// </summary>
		/// <param name="value">the current colum values as a dictionary</param>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // A row without an "Owner" key leaves Owner as it is instead of clearing it.
            if (value.ContainsKey("Owner")) { v_Owner.AssignValueQuietly(value["Owner"], "Owner"); }
        }

        /// <summary>
        /// Loads the attribute a list of SQL column assignments.
        /// </summary>
		/// <param name="assignments">a list of SQL column assignments to be extended by the attributes of this class.</param>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Owner is the only column this class adds to the update. Users and SelectedUser are
            // never written.
            AddUpdateAssignment(assignments, "Owner");
        }

        /// <summary>
        /// Adds all compositons for the object as parameters to the query.
        /// </summary>
        /// <param name="parameters">a list of SQL command parameters, that is extended by this object's atributes</param>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The Owner column stores the referenced user's Id, not its Loid.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }
#endregion  Write
        #endregion

        #region Read from Database

        /// <summary>
        /// Compares the content of a node from the broker request and updates the database, if the content has changed.
        /// This way broker request subroutines are used this way: a attribute node has been selected from this XmlNode
        /// by the calling method.
        /// </summary>
        /// <param name="node">An xml node from the broker request that represents data of this object</param> 
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Unknown child names are skipped. "Users" is written by WriteXml but never read
                // back here.
                foreach (var ele in node.ChildNodes)
                {
                    var childNode = (XmlNode)ele;
                    var value = childNode.InnerText;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            // A missing or empty value sets Loid to null. Malformed text makes new
                            // Guid throw, which ends the whole update after StopQuietMode runs.
                            Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value);
                            // The new Loid is written to the database at once, inside the loop,
                            // before any later child nodes are read.
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            var loidAttributeOwner = childNode.Attributes?["Loid"]?.Value;
                            // The Loid attribute decides the lookup: by Loid first, then by
                            // Fullname using the inner text. If the attribute is missing or empty,
                            // Owner becomes null even when the inner text holds a name. A
                            // malformed Loid makes Guid.Parse throw.
                            Owner = !string.IsNullOrEmpty(loidAttributeOwner) ? ObjectByValue<User>("Loid", Guid.Parse(loidAttributeOwner)) ?? ObjectByValue<User>("Fullname", value) : null;
                            break;
                        case "SelectedUser":
                            var loidAttributeSelectedUser = childNode.Attributes?["Loid"]?.Value;
                            // Same rule as Owner: with no Loid attribute, SelectedUser is cleared
                            // whatever the inner text says.
                            SelectedUser = !string.IsNullOrEmpty(loidAttributeSelectedUser) ? ObjectByValue<User>("Loid", Guid.Parse(loidAttributeSelectedUser)) ?? ObjectByValue<User>("Fullname", value) : null;
                            break;
                    }
                }
                // This runs once after all child nodes are applied, while quiet mode is still on.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }
#endregion

#region Write XML

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            // Writing Users forces the full user list to load. Each user is written through the
            // base Object overload.
            writer.WriteElement("Users", Users?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
            writer.WriteElement("SelectedUser", SelectedUser);
        }

#endregion Write XML
#region Scoped Sql Parameter

#endregion Scoped Sql Parameter
#region Copy To  Data Object

/// <summary>
/// This method reads the object for a given form view. This method will be used, if the client runs an optimistic locking.
/// </summary>
/// <param name="formViewLoid">The loid of the form view.</param>
/// <returns>The object.</returns>
public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers ToLightWeightDataObjectForFormView(Guid formViewLoid)
{            
    // The view is read from the model database, not from this object's DbSettings.
    var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
    var result = new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers
	{
		Id = Id,
		Loid = Loid,
		CreatedOn = CreatedOn,
		UpdatedOn = UpdatedOn,
		SortKey = SortKey,
	};
	
    // An unknown form view yields only identity and timestamp fields.
    if (formView == null)
    {
        return result;
    }
    
    // The attribute list of the model entity is looked up by a fixed Loid. If it is missing or
    // empty, only identity and timestamp fields are returned, the same as ToLightWeightDataObject.
    var attributes = EntityBase.ObjectByLoid(new Guid("eb694377-4b30-4066-a2ec-981a0ed926d4"), DatabaseSettings.ModelDatabase)?.Attributes;
    if (attributes == null || !attributes.Any())
    {
        return result;
    }

    // Each fixed attribute Loid gates one field. A field is filled only if the form view needs
    // that attribute; otherwise it stays unset.
    if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("52a93fa0-bc36-4e2a-b557-9c603c5217f1"))))) { result.Owner = Owner?.Loid; }
    // Users without a Loid are dropped, so this list can be shorter than Users.
    if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("9127d547-10dc-42c7-b848-a52782e6ca07"))))) { result.Users = Users?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(); }
    if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("87324e14-c657-4a75-8336-07203e520c32"))))) { result.SelectedUser = SelectedUser?.Loid; }

	return result;
}

/// <summary>
/// This method reads the object for a given table view. This method will be used, if the client runs an optimistic locking.
/// </summary>
/// <param name="tableViewLoid">The loid of the table view.</param>
/// <returns>The object.</returns>
public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers ToLightWeightDataObjectForTableView(Guid tableViewLoid)
{            
    var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
    var result = new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers
	{
		Id = Id,
		Loid = Loid,
		CreatedOn = CreatedOn,
		UpdatedOn = UpdatedOn,
		SortKey = SortKey,
	};
	
    if (tableView == null)
    {
        return result;
    }
    
    var attributes = EntityBase.ObjectByLoid(new Guid("eb694377-4b30-4066-a2ec-981a0ed926d4"), DatabaseSettings.ModelDatabase)?.Attributes;
    if (attributes == null || !attributes.Any())
    {
        return result;
    }

    // Same gating as the form view variant, driven by the table view instead.
    if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("52a93fa0-bc36-4e2a-b557-9c603c5217f1"))))) { result.Owner = Owner?.Loid; }
    if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("9127d547-10dc-42c7-b848-a52782e6ca07"))))) { result.Users = Users?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(); }
    if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("87324e14-c657-4a75-8336-07203e520c32"))))) { result.SelectedUser = SelectedUser?.Loid; }

	return result;
}

/// <summary>
/// This method reads a data object containing the minimum information to determine, if an instance is outdated.
/// </summary>
/// <returns>The object.</returns>
public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers ToLightWeightDataObject()
{            
    var result = new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers
	{
		Id = Id,
		Loid = Loid,
		CreatedOn = CreatedOn,
		UpdatedOn = UpdatedOn,
		SortKey = SortKey,
	};

    return result;
}

/// <summary>
/// This method reads all inforamtion of an object. It is used to provide all object information for e.g. the drag and drop functionality in the client application.
/// </summary>
/// <returns>The object.</returns>
public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers ToDataObject()
{
    var result = new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers
	{
		Id = Id,
		Loid = Loid,
		CreatedOn = CreatedOn,
		UpdatedOn = UpdatedOn,
		SortKey = SortKey,
	};

    result.Owner = Owner?.Loid;
    // Reading Users here loads every user from the database if not yet cached. Users without a
    // Loid are left out.
    result.Users = Users?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
    result.SelectedUser = SelectedUser?.Loid;

	return result;
}

/// <summary>
/// This method updates all information of an object from a given data object. Following the best practice description, there is no explizit cast from a data object to an object.
/// </summary>
/// <param name="from">Source object</param>
public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers from)
{
    // from must not be null: from.Loid throws otherwise, and StopBatchMode still runs in finally.
    StartBatchMode();
    try
    {
		// These three keep their current value when the data object carries null. Id and SortKey
		// are never taken from the data object.
		Loid = from.Loid ?? Loid;
		CreatedOn = from.CreatedOn ?? CreatedOn;
		UpdatedOn = from.UpdatedOn ?? UpdatedOn;
        // Owner and SelectedUser have no such fallback and are always replaced by the lookup
        // result. Users is not applied at all.
        Owner = ObjectByLoid<User>(from.Owner);
        SelectedUser = ObjectByLoid<User>(from.SelectedUser);
    }
    finally
    {
        StopBatchMode();
    }
}

/// <summary>
/// This public method deserializes a JSON string to a lightweight data object
/// </summary>
/// <param name="json"></param>
/// <returns></returns>
public static de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers Deserialize(string json)
{
    // Null or empty input gives null without logging. Parse failures also give null, so callers
    // cannot tell the two apart.
    if (string.IsNullOrEmpty(json))
    {
        return null;
    }

    try
    {
        // All values are copied into the new data object before the document is disposed at the
        // end of the try block.
        using var document = JsonDocument.Parse(json);
        var element = document.RootElement;
        return new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUsers
        {
            Loid = element.GetGuidValue("Loid"),
            CreatedOn = element.GetInstantValue("CreatedOn"),
            UpdatedOn = element.GetInstantValue("UpdatedOn"),
            SortKey = element.GetIntegerValue("SortKey"),
            Owner = element.GetGuidValue("OwnerLoid"),
            SelectedUser = element.GetGuidValue("SelectedUserLoid"),
        };
    }
    catch (Exception e)
    {
        // The full JSON text is written to the error log along with the exception.
        Tracing.Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
        return null;
    }
}
#endregion Copy To  Data Object
#region Class Introspection

        public override string EntityName { get { return "administration of users"; } }
        public override string EntityTechnicalName { get { return "AdministrationOfUsers"; } }

		public override bool IsModelData { get { return false; } }
#endregion Class Introspection
#region Database Interface

#region Table User

        public static string GetColumnNamesAsString(string prefix)
		{
            // With prefix "x" the items are x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn],
            // x.[SortKey] and x.[Owner], in ColumnNames order.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}
#endregion Table User
#region  Using .NET Class

        public static AdministrationOfUsers NewObject()
        {
            return NewObject<AdministrationOfUsers>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseId = (inverseAttributeTarget as Abstract.Object)?.Id;
            // Each key is the object's ToString() followed by its technical id, for example "admin
            // 7" maps to 7. Objects without an Id are skipped. Two objects with the same key make
            // ToDictionary throw. A target that is not an Abstract.Object gives a null inverse id.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<AdministrationOfUsers> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<AdministrationOfUsers>(settings);
        }

        public static IList<AdministrationOfUsers> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // At most 10 rows are read, ordered by UpdatedOn with Id as tie-breaker, so rows that
            // share a timestamp still come back in a fixed order. additionalJoins must use the
            // alias x. additionalConditions follows "1=1" directly, so it must begin with a
            // connective such as "and". The knownUpTo and knownUpToId pair goes to
            // GetKnownUpToSqlCondition with the same alias.
            var sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
			return ObjectsUsingSql<AdministrationOfUsers>(sql);
		}

#endregion  Using .NET Class
#region Get All Objects by Keys
#region  by Loid
#endregion  by Loid
#region  by LoidString
#endregion  by LoidString
#region  by Value
#endregion  by Value

#endregion Get All Objects by Keys
#region Get Single Object
#region  by Id

		/// <summary>
		/// Reads a single single or <see langword="null"/>, if no instance with a given object id exists in the database. 
		/// </summary>
		/// <param name="id">database id</param>
        /// <param name="settings"></param>
		/// <returns></returns>
        public static AdministrationOfUsers ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<AdministrationOfUsers>(id, settings);
        }

#endregion  by Id
#region  by Loid

		/// <summary>
		/// Reads a single single or <see langword="null"/>, if no instance with a given object Loid exists in the database. 
		/// </summary>
		/// <param name="loid">database loid</param>
        /// <param name="settings"></param>
		/// <returns></returns>
        public static AdministrationOfUsers ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<AdministrationOfUsers>(loid, settings);
        }

#endregion  by Loid
#region  Own 

		/// <summary>
		/// Reads the singleton object "Own".
		/// </summary>
		/// <returns>the singleton object "Own".</returns>
        public static AdministrationOfUsers OwnObject()
        {
            // Passing null leaves the choice of database to the generic OwnObject.
            return OwnObject<AdministrationOfUsers>(null);
        }
#endregion  Own 
#endregion Get Single Object
#region Get Values resp. Objects by Column Values
#region  by Boolean

		/// <summary>
		/// Reads objects that match one boolean value at a user defined column. 
		/// </summary>
		/// <param name="columnName">name of a database column.</param>
		/// <param name="value">the value to be matched.</param>
		/// <returns>objects from table AdministrationOfUsers</returns>
        public static IList<AdministrationOfUsers> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<AdministrationOfUsers>(columnName, value);
        }
#endregion  by Boolean
#region  by Loid

		/// <summary>
		/// Reads objects that match one guid value at a user defined column. 
		/// </summary>
		/// <param name="columnName">name of a database column.</param>
		/// <param name="value">the value to be matched.</param>
		/// <returns>objects from table AdministrationOfUsers</returns>
        public static IList<AdministrationOfUsers> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<AdministrationOfUsers>(columnName, value);
        }
#endregion  by Loid
#region  by DateTime

		/// <summary>
		/// Reads objects that match one date time value at a user defined column. 
		/// </summary>
		/// <param name="columnName">name of a database column.</param>
		/// <param name="value">the value to be matched.</param>
		/// <returns>objects from table AdministrationOfUsers</returns>
        public static IList<AdministrationOfUsers> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<AdministrationOfUsers>(columnName, value);
        }
#endregion  by DateTime
#region  by Int

		/// <summary>
		/// Reads objects that match one int value at a user defined column. 
		/// </summary>
		/// <param name="columnName">name of a database column.</param>
		/// <param name="value">the value to be matched.</param>
		/// <returns>objects from table AdministrationOfUsers</returns>
        public static IList<AdministrationOfUsers> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<AdministrationOfUsers>(columnName, value);
        }
#endregion  by Int
#region  by Decimal

		/// <summary>
		/// Reads objects that match one decimal value at a user defined column. 
		/// </summary>
		/// <param name="columnName">name of a database column.</param>
		/// <param name="value">the value to be matched.</param>
		/// <returns>objects from table AdministrationOfUsers</returns>
        public static IList<AdministrationOfUsers> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<AdministrationOfUsers>(columnName, value);
        }
#endregion  by Decimal
#region  by String

		/// <summary>
		/// Reads objects that match one string value at a user defined column. 
		/// </summary>
		/// <param name="columnName">name of a database column.</param>
		/// <param name="value">the value to be matched.</param>
		/// <returns>objects from table AdministrationOfUsers</returns>
        public static IList<AdministrationOfUsers> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<AdministrationOfUsers>(columnName, value);
        }
#endregion  by String
#endregion Get Values resp. Objects by Column Values
#region Query Sql
#region  Objects 

		/// <summary>
		/// Reads objects AdministrationOfUsers using a given SQL query.
		/// </summary>
		/// <param name="sql">The SQL Query</param>
        /// <param name="settings"></param>
		/// <returns>objects AdministrationOfUsers</returns>
        public static IList<AdministrationOfUsers> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<AdministrationOfUsers>(sql, settings);
        }

#endregion  Objects 
#endregion Query Sql
#region Build Select Statement
#region  by string like expression

		/// <summary>
		/// Creates a SQL query for evaluating an equal condition using a dynamic SQL like expression. For internal use.
		/// </summary>
		/// <example>To create a select statement for object retrieval: IList<AdministrationOfUsers> objects = ObjectsUsingSql(BuildSelectStatementUsingLike("Name", "T*")).</example>
		/// <param name="columnName">A database column name of this database table</param>
		/// <param name="value">A value, that might contain wildcards (* and ?)</param>
		/// <returns>The corresponding SQL statement.</returns>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string reaches the like condition as null.
			return BuildSelectStatement(typeof(AdministrationOfUsers), new LikeCondition(columnName, (value as string)));
		}
#endregion  by string like expression
#region  by value

		/// <summary>
		/// Creates a SQL query for evaluating an equal condition. For internal use.
		/// </summary>
		/// <example>To create a select statement for object retrieval: IList<AdministrationOfUsers> objects = ObjectsUsingSql(BuildSelectStatementUsingLike("Name", "T*")).</example>
		/// <param name="columnName">A database column name of this database table</param>
		/// <param name="value">A value, that might contain wildcards (* and ?)</param>
		/// <returns>The corresponding SQL statement.</returns>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(AdministrationOfUsers), new EqualCondition(new EqualColumn(columnName), value));
		}
#endregion  by value
#region  by condition

		/// <summary>
		/// Creates a SQL query from a given condition. No ordering.
		/// </summary>
		/// <example>To create a select statement for object retrieval: IList<AdministrationOfUsers> objects = ObjectsUsingSql(BuildSelectStatement(condition)).</example> 
		/// <param name="condition">a query condition, typically "and" conditions on equality of column values.</param>
		/// <returns>The corresponding SQL statement.</returns>
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(AdministrationOfUsers), condition, (OrderByColumn)null);
		}
#endregion  by condition
#region  by condition order

		/// <summary>
		/// Creates a SQL query from a given condition. No ordering.
		/// </summary>
		/// <example>To create a select statement for object retrieval: IList<AdministrationOfUsers> objects = ObjectsUsingSql(BuildSelectStatement(condition)).</example> 
		/// <param name="condition">a query condition, typically "and" conditions on equality of column values.</param>
		/// <param name="orderByColumns">a column where the resulting objects should be ordered by.</param>
		/// <returns>The corresponding SQL statement.</returns>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfUsers), condition, orderByColumns, null);
		}
#endregion  by condition order
#region  by condition order name

		/// <summary>
		/// Creates a SQL query from a given condition. No ordering.
		/// </summary>
		/// <example>To create a select statement for object retrieval: IList<AdministrationOfUsers> objects = ObjectsUsingSql(BuildSelectStatement(condition)).</example> 
		/// <param name="condition">a query condition, typically "and" conditions on equality of column values.</param>
		/// <param name="orderByColumns">a column where the resulting objects should be ordered by.</param>
		/// <returns>The corresponding SQL statement.</returns>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A null column gives a null order list rather than a list holding null.
			return BuildSelectStatement(typeof(AdministrationOfUsers), condition, orderByColumns == null ? null : new OrderByColumn[]{ orderByColumns }, name);
		}
#endregion  by condition order name
#region  by condition orders

		/// <summary>
		/// Creates a SQL query from a given condition. 
		/// </summary>
		/// <example>To create a select statement for object retrieval: IList<AdministrationOfUsers> objects = ObjectsUsingSql(BuildSelectStatement(condition)).</example> 
		/// <param name="condition">a query condition, typically "and" conditions on equality of column values.</param>
		/// <param name="orderByColumns">columns where the resulting objects should be ordered by.</param>
		/// <returns>The corresponding SQL statement.</returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfUsers), condition, orderByColumns, null);
		}
#endregion  by condition orders
#region  by condition orders name

		/// <summary>
		/// Creates a SQL query from a given condition. 
		/// </summary>
		/// <example>To create a select statement for object retrieval: IList<AdministrationOfUsers> objects = ObjectsUsingSql(BuildSelectStatement(condition)).</example> 
		/// <param name="condition">a query condition, typically "and" conditions on equality of column values.</param>
		///	<param name="orderByColumns">columns where the resulting objects should be ordered by.</param>
		/// <returns>The corresponding SQL statement.</returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(AdministrationOfUsers), condition, orderByColumns, tableNameInSql);
		}
#endregion  by condition orders name
#endregion Build Select Statement

        #endregion  Database Interface

        #region Type ID
        public static readonly string TableName = "AdministrationOfUsers";
        /// <summary>
        /// Both lists end with Owner, the only column of this type beyond the shared ones. They
        /// must stay in step with AddUpdateAssignments and AddUpdateCommandParameters.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
public static readonly string[] CompositionPropertyNames = { };
public static readonly string IdentifyingAttributeName = "";
                #endregion Type ID
    }
}
