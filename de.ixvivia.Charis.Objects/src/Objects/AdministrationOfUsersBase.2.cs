/*
 * Maps the AdministrationOfUsers table onto an object with one stored reference, Owner, and a
 * Users list that is not stored in this table. Owner is held by v_Owner: updates write it as the
 * referenced user's Id, XML import resolves it by Loid, and data objects carry the user's Loid.
 * Users is loaded lazily on first read by fetching every User with this object's DbSettings, and
 * RefreshDynamicValues clears it so the next read fetches again. The static name arrays and
 * GetColumnNamesAsString supply the column lists used when SQL is built for this type.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Properties;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using static System.Reflection.MethodBase;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// The organisation of access rights to Charis hi5 users. Most sites will have administration of users by one person, and this person does not see any users at all.
    /// </summary>
    abstract public partial class AdministrationOfUsersBase : Object
    {
        public static readonly string TableName = "AdministrationOfUsers";
        /// <summary>
        /// Every column name listed here is qualified and joined by GetColumnNamesAsString, so a
        /// column added to the table must also be added here to be selected.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] CompositionPropertyNames = new string[] { };
        public override string DbTableName => "AdministrationOfUsers";
        public static readonly string IdentifyingAttributeName = "";

        #region CompositionSupport

        /// <summary>
        /// Cache behind the Users property; null means not loaded yet.
        /// </summary>
        protected IList<User> users; // Composition from Users to AdministrationOfUsers: not an identify

        /// <summary>
        /// Only "Users" yields an object, a new User that is not yet added to any list; any other
        /// attribute name gives null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Users": return Object.NewObject<User>();
                default: return null;
            }
        }

        /// <summary>
        /// This and the four handlers below forward the action on the "Users" grid to the given
        /// administration and return null.
        /// </summary>
        public virtual string OpenUser(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow(nameof(Users));
            return null;
        }

        public virtual string CreateUser(IObjectAdministration admin)
        {
            admin.AddRow(nameof(Users), true);
            return null;
        }

        public virtual string DeleteUser(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow(nameof(Users));
            return null;
        }

        public virtual string MoveUpUser(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow(nameof(Users));
            return null;
        }

        public virtual string MoveDownUser(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow(nameof(Users));
            return null;
        }

        public int GetCompositionObjectsCount()
        {
            var count = 1;
            return count;
        }

        #endregion

        #region CopyAndLoad

        /// <summary>
        /// If source is null, Owner becomes null through the null-conditional read; the Owner copy
        /// runs in quiet mode and is always closed by the finally block.
        /// </summary>
        public virtual void DeepCopyFrom(AdministrationOfUsers source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);

            StartQuietMode();
            try
            {
                Owner = source?.Owner;
            }
            finally
            {
                StopQuietMode();
            }

            // no or transient compositions
        }

        public override void DeepLoad()
        {
            // Start time for the duration that is logged in the finally block, so failed loads are
            // timed as well.
            var start = DateTime.Now;

            base.DeepLoad();

            StartQuietMode();
            try
            {
                if (!Id.HasValue) { }

                if (!Loid.HasValue) { }

                if (!CreatedOn.HasValue) { }

                if (!UpdatedOn.HasValue) { }

                if (!SortKey.HasValue) { }

                if (Owner == null) { }

                // no transients
            }
            finally
            {
                StopQuietMode();
                Tracing.Log.LogDuration(GetCurrentMethod(), start, ToString());
            }
        }

        #endregion

        #region Attribute Access

        #region Object attributes

        /// <summary>
        /// The value lives in v_Owner; this property is only a typed view on it.
        /// </summary>
        public User Owner
        {
            get
            {
                return v_Owner._Value;
            }
            set
            {
                // Assigns only when object.Equals sees a different value, so setting the same User
                // again leaves v_Owner untouched.
                if (!object.Equals(v_Owner._Value, value))
                    v_Owner._Value = value;
            }
        }
        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// The first read fetches all User objects, not just those linked to this object, and keeps
        /// them until RefreshDynamicValues clears the cache.
        /// </summary>
        public IList<User> Users
        {
            get
            {
                if (users == null)
                {
                    users = UserBase.AllObjects(DbSettings);
                }
                return users;
            }
        }

        #endregion

        #endregion

        #region Framework and plumbing

        protected AdministrationOfUsersBase ()
        {
            // Must be created here because IsAmended, ReinitValues and the update methods all use
            // v_Owner without a null check.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Reports a change if either the base attributes or the Owner reference changed.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
                return true;
            if (v_Owner.IsAmended())
                return true;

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

        // .. AddUpdateCommandForCompositions() is not overridden here. There are no composition attributes.

        protected override void WriteSingleValueCompositions() // Composition to User in Users from AdministrationOfUsersBase
        {
            base.WriteSingleValueCompositions();

            // The Users are not Single Value compositions.

        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();

            // The Users are not Single Value compositions.

        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing the cache makes the next Users read query the database again.
            users = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Owner is only assigned when the row contains that key, so a partial value set keeps
            // the current owner.
            if (value.ContainsKey("Owner"))
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The "Owner" assignment here and the "Owner" parameter in AddUpdateCommandParameters
            // belong together; keep both when renaming the column.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The database stores the referenced user's Id, taken from v_Owner rather than from
            // the User object.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        #endregion

        #region Xml

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode subNode in node.ChildNodes)
                {
                    var subNodeInnerText = subNode.InnerText;
                    var subNodeLoidValue = subNode.Attributes?["Loid"]?.Value;
                    switch (subNode.Name)
                    {
                        case "Loid":
                            // Changing the Loid is written to the database at once, before any
                            // later child nodes are read.
                            if (!string.IsNullOrEmpty(subNodeInnerText)) Loid = new Guid(subNodeInnerText); else Loid = null;
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            // Owner is looked up by the Loid attribute first, then by Fullname
                            // from the inner text. Example: <Owner Loid="…">Ann</Owner> with no
                            // User of that Loid picks the User whose Fullname is "Ann". Without a
                            // Loid attribute, Owner becomes null even if inner text is present.
                            Owner = !string.IsNullOrEmpty(subNodeLoidValue) ? ObjectByValue<User>("Loid", Guid.Parse(subNodeLoidValue)) ?? ObjectByValue<User>("Fullname", subNodeInnerText) : null;
                            break;
                        case "Users": break;
                        default: break;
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
            writer.WriteElement("Owner", Owner);
            // Reading Users here loads every User if the list is not cached yet.
            writer.WriteElement("Users", Users?.Select(x => (Object)x).ToArray());
        }

        #endregion

        #region Import / export support

        /// <summary>
        /// Leaves out Users, so this conversion does not trigger the lazy user load.
        /// </summary>
        public DataObjects.AdministrationOfUsers ToLightWeightDataObject()
        {
            return new DataObjects.AdministrationOfUsers
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,

                // compositions

                Owner = Owner?.Loid,
            };
        }

        public DataObjects.AdministrationOfUsers ToDataObject()
        {
            return new DataObjects.AdministrationOfUsers
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,

                // compositions

                Owner = Owner?.Loid,
                Users = Users?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
            };
        }

        /// <summary>
        /// Id and SortKey are not taken from the data object. Owner is resolved by Loid with
        /// ObjectByLoid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.AdministrationOfUsers from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;

            // compositions

            // single compositions

            Owner = ObjectByLoid<User>(from.Owner);
        }

        #endregion

        #region Base Commands

        public override string EntityName => "administration of users";

        #endregion

        #region Column support

        /// <summary>
        /// With prefix "x", each name becomes a qualified column such as x.[Id], and the list is
        /// joined into the select list that AllObjects uses with alias x.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

        #endregion
    }
}
