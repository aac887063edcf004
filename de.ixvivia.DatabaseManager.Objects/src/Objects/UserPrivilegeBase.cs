using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.DataObjects;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract partial class UserPrivilegeBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        #region Table
        public override string DbTableName
        {
            get
            {
                return UserPrivilege.TableName;
            }
        }
        #endregion Table
        #region Compositions
        /// <summary>
        /// count of objects which would be changed or deleted if the user really uses deepCopy or delete
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            // The count always includes only the object itself, because this type owns no
            // compositions.
            return 1;
        }
        #region deep copy
        /// <summary>
        /// copy the values of the source object into this object
        /// </summary>
        public virtual void DeepCopyFrom( UserPrivilege source, ProgressObserver? progressObserver = null )
        {
            // A null source still counts one step in progress; the message then carries null.
            progressObserver?.IncrementCountAndUpdateMessage( source?.ToString() );

            base.DeepCopyFrom( source );
            // The relation is copied in quiet mode, and the finally block ends that mode whether
            // or not the copy throws. Only Privilege is copied here; User keeps its current value.
            StartQuietMode();
            try
            {
                // relation properties
                Privilege = source?.Privilege;
            }
            finally
            {
                StopQuietMode();
            }
        }
        #endregion deep copy
        #region deep load
        /// <summary>
        /// Loads all aspects and compositions of the object from the database
        /// </summary>
        public override void DeepLoad()
        {
            DateTime begin = DateTime.Now;

            base.DeepLoad();
            StartQuietMode();
            try
            {
                // read all values
                _ = Id.HasValue;
                _ = Loid.HasValue;
                _ = CreatedOn.HasValue;
                _ = UpdatedOn.HasValue;
                _ = SortKey.HasValue;
                _ = User;
                _ = Privilege;
            }
            finally
            {
                StopQuietMode();
                // The time since begin is logged even when loading throws, because this runs in
                // the finally block.
                MethodBase? mi = MethodBase.GetCurrentMethod();
                mi?.LogDuration( begin, ToString() );
            }
        }
        #endregion deep load
        #endregion Compositions
        #region Attributes

        #region Constructors
        protected UserPrivilegeBase()
        {
            // Both references start unset. The names passed here are the column and XML element
            // names used by the persistence and import code below.
            v_User = new ReferenceByIdValue<User>( this, "User", false );
            v_Privilege = new ReferenceByIdValue<Privilege>( this, "Privilege", false );
        }
        #endregion Constructors

        #region Accessors
        public User? User
        {
            get { return v_User._Value; }
            set
            {
                // A value equal to the current one is not assigned again.
                if (!Equals( v_User._Value, value ))
                {
                    v_User._Value = value;
                }
            }
        }
        public ReferenceByIdValue<User> v_User { get; }
        #endregion Accessors
        #region Accessors
        public Privilege? Privilege
        {
            get { return v_Privilege._Value; }
            set
            {
                // A value equal to the current one is not assigned again.
                if (!Equals( v_Privilege._Value, value ))
                {
                    v_Privilege._Value = value;
                }
            }
        }
        public ReferenceByIdValue<Privilege> v_Privilege { get; }
        #endregion Accessors

        #endregion Attributes

        #region Value Handling

        #region Change Detection
        /// <summary>
        /// an object has changed locally
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            // Marking this link as changed also marks the owning user as changed, so the change
            // shows up through the user as well. Privilege is not notified.
            User?.OnAmended();
        }
        /// <summary>
        /// checks, whether the object has been changed
        /// </summary>
        public override bool IsAmended()
        {
            // object has been amended
            if (base.IsAmended())
            {
                return true;
            }

            // aspects have been amended
            if (v_User.IsAmended())
            {
                return true;
            }
            if (v_Privilege.IsAmended())
            {
                return true;
            }

            return false;
        }
        #endregion Change Detection

        #region Changes

        /// <summary>
        /// read all properties from the database
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_User.Reinit();
            v_Privilege.Reinit();
        }
        /// <summary>
        /// reset all transient property values
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        #endregion Changes

        #region Database

        /// <summary>
        /// write all single value compositions for the current object.
        /// This is necessary to save objects which are owned by another object by their lifecycle.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }
        /// <summary>
        /// delete all compositions
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        #region Updates

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Refreshing dynamic values also refreshes the referenced user; the privilege is not
            // refreshed.
            User?.Refresh();
        }

        /// <summary>
        /// read all values from the database into the object
        /// </summary>
        protected override void UpdateObjectFromPersistentValues( IDictionary<string, object?> value )
        {
            base.UpdateObjectFromPersistentValues( value );
            // Only columns present in the dictionary are assigned, so a partial row leaves the
            // other references untouched.
            if (value.ContainsKey( "User" ))
            {
                v_User.AssignValueQuietly( value[ "User" ], "User" );
            }
            if (value.ContainsKey( "Privilege" ))
            {
                v_Privilege.AssignValueQuietly( value[ "Privilege" ], "Privilege" );
            }
        }

        protected override void AddUpdateAssignments( List<string> assignments )
        {
            base.AddUpdateAssignments( assignments );
            // The assignment names here must match the parameter names added in
            // AddUpdateCommandParameters, "User" and "Privilege".
            AddUpdateAssignment( assignments, "User" );
            AddUpdateAssignment( assignments, "Privilege" );
        }
        protected override void AddUpdateCommandParameters( List<DbParameter> parameters )
        {
            base.AddUpdateCommandParameters( parameters );
            // The references are stored by their integer Id, not by Loid; a null reference gives a
            // null Id.
            AddDbParameter( parameters, "User", v_User.Id );
            AddDbParameter( parameters, "Privilege", v_Privilege.Id );
        }

        #endregion Updates

        #endregion Database

        #endregion Value Handling

        #region XML Import/Export

        /// <summary>
        /// read object properties from XML structure saved by WriteXml
        /// </summary>
        public override void UpdateFromXml( XmlNode node )
        {
            base.UpdateFromXml( node );

            // Quiet mode stays on while the XML values are assigned, and the finally block ends it
            // even when parsing throws. Without that, the object would be left in quiet mode after
            // a failed import.
            StartQuietMode();
            try
            {
                // Elements with unknown names are skipped, so extra data written by derived
                // classes does not break the import.
                foreach (XmlNode n in node.ChildNodes)
                {
                    string? innerText = n.InnerText;
                    string? loid = n.Attributes?[ "Loid" ]?.Value;
                    switch (n.Name)
                    {
                        case "Loid":
                            // Loid is assigned first and the row is written at once, so the object
                            // carries the imported Loid before the references below are resolved.
                            // An empty Loid element clears the Loid.
                            Loid = !string.IsNullOrEmpty( innerText ) ? new Guid( innerText ) : null;
                            UpdateObjectInDatabase();
                            break;
                        case "User":
                            // The user is resolved only through the Loid attribute of the element.
                            // An empty or missing attribute clears the reference. A Loid with no
                            // matching row also gives null, and Guid.Parse throws on text that is
                            // not a Guid.
                            User = !string.IsNullOrEmpty( loid ) ? ObjectByValue<User>( "Loid", Guid.Parse( loid ) ) : null;
                            break;
                        case "Privilege":
                            // The privilege is looked up by the Loid attribute first, then by the
                            // element text as its Name. The name lookup runs only when a Loid
                            // attribute is present but matches no row; with no attribute the
                            // reference is cleared even if a name is given.
                            Privilege = !string.IsNullOrEmpty( loid ) ? ObjectByValue<Privilege>( "Loid", Guid.Parse( loid ) ) ?? ObjectByValue<Privilege>( "Name", innerText ) : null;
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
        /// write object properties to the current context of an XmlWriter
        /// </summary>
        public override void WriteXml( XmlWriter writer )
        {
            base.WriteXml( writer );
            writer.WriteElement( "User", User );
            writer.WriteElement( "Privilege", Privilege );
        }

        #endregion XML Import/Export

        #region Data Exchange
        /// <summary>
        /// convert object into a data transfer object
        /// </summary>
        public DataObjects.UserPrivilege ToDataObject()
        {
            return new DataObjects.UserPrivilege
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
        /// update the object from a data transfer object
        /// </summary>
        public void UpdateFromDataObject( DataObjects.UserPrivilege from )
        {
            // The Id and SortKey of the transfer object are ignored, so the local primary key
            // never changes. Unknown or null Loids clear the matching reference.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            User = ObjectByLoid<User>( from.User );
            Privilege = ObjectByLoid<Privilege>( from.Privilege );
        }
        #endregion Data Exchange
        #region XML Import/Export

        public override string EntityName
        {
            // This name is returned as given and identifies the entity.
            get { return "BenutzerBerechtigung (Core)"; }
        }
        #endregion XML Import/Export

        #region Table
        /// <summary>
        /// database table name
        /// </summary>
        public static readonly string TableName = "UserPrivilege";
        /// <summary>
        /// Persistent column names.
        /// These are the keys of the dictionary which is used to set class attributes from a database table.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege" };
        /// <summary>
        /// All column names - as used in database table
        /// </summary>
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "User", "Privilege" };
        /// <summary>
        /// Persistent composition property names.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = { };
        /// <summary>
        /// Gets all column names as a comma-separated string with the given prefix.
        /// </summary>
        public static string GetColumnNamesAsString( string prefix )
        {
            // For example, the prefix "x" gives "x.[Id], x.[Loid], ..., x.[Privilege]", assuming
            // ToCommaSeparatedString joins the names with commas.
            return (from name in ColumnNames select prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        #endregion Table
        #region Import

        public static UserPrivilege NewObject()
        {
            return NewObject<UserPrivilege>();
        }

        /// <summary>
        /// Gets a map from key to id for a specific set of objects.
        /// item.ToString() is interpreted as a key
        /// </summary>
        /// <param name="inverseAttributeName">optional name of the inverse attribute name to reduce the list of objects</param>
        /// <param name="inverseAttributeTarget">optional target object of the inverse attribute name to reduce the list of objects</param>
        /// <returns>dictionary key=UserPrivilege.ToString() value=id</returns>
        public static IDictionary<string, int> KeyIdMap( string? inverseAttributeName = null, object? inverseAttributeTarget = null )
        {
            // A target that is not one of these persistent objects, or has no Id yet, filters by a
            // null id.
            int? inverseId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            return (from x in
                    (!string.IsNullOrEmpty( inverseAttributeName )
                        ? ObjectsByValue<UserPrivilege>( inverseAttributeName, inverseId )
                        : AllObjects<UserPrivilege>())
                    where x.Id.HasValue
                    select x).ToDictionary( x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0 );
        }

        /// <summary>
        /// Gets all objects from the db as list
        /// Call Refresh on any item to update the view of the data!
        /// </summary>
        public static IList<UserPrivilege> AllObjects( DatabaseSettings? settings = null )
        {
            return AllObjects<UserPrivilege>( settings );
        }

        /// <summary>
        /// Gets all objects which have ever been known to the user or
        /// which are known to the user in the given version
        /// </summary>
        /// <param name="additionalJoins">a special piece of sql for the join part of the query (like " iner join...")</param>
        /// <param name="additionalConditions">a special piece of sql for the where part of the query (like " and a=b")</param>
        /// <param name="knownUpTo">return all objects which have been created or updated before this o'clock</param>
        /// <param name="knownUpToId">the primary key of the object at the version point</param>
        public static IList<UserPrivilege> AllObjects( string? additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId )
        {
            // Returns at most the first 10 matching rows, oldest change first, with Id breaking
            // ties between rows updated at the same moment. The joins and conditions are pasted
            // into the SQL text as given, so additionalConditions must start with its own " and
            // ...". The base condition "1=1" lets that text be appended without checking whether a
            // where clause already exists.
            return ObjectsUsingSql<UserPrivilege>( $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo,knownUpToId,"x")}
order by
    x.UpdatedOn asc,
    x.Id asc" );
        }

        /// <summary>
        /// locates the data object by its primary key
        /// </summary>
        public static UserPrivilege? ObjectById( int? id, DatabaseSettings? settings = null )
        {
            return ObjectById<UserPrivilege>( id, settings );
        }

        /// <summary>
        /// locates the data object by its Loid
        /// </summary>
        public static UserPrivilege? ObjectByLoid( Guid? loid, DatabaseSettings? settings = null )
        {
            return ObjectByLoid<UserPrivilege>( loid, settings );
        }

        public static UserPrivilege OwnObject()
        {
            return OwnObject<UserPrivilege>();
        }

        public static IList<UserPrivilege> ObjectsByValue( string columnName, bool? value )
        {
            return ObjectsByValue<UserPrivilege>( columnName, value );
        }
        public static IList<UserPrivilege> ObjectsByValue( string columnName, Guid? value )
        {
            return ObjectsByValue<UserPrivilege>( columnName, value );
        }
        public static IList<UserPrivilege> ObjectsByValue( string columnName, DateTime? value )
        {
            return ObjectsByValue<UserPrivilege>( columnName, value );
        }
        public static IList<UserPrivilege> ObjectsByValue( string columnName, int? value )
        {
            return ObjectsByValue<UserPrivilege>( columnName, value );
        }
        public static IList<UserPrivilege> ObjectsByValue( string columnName, decimal? value )
        {
            return ObjectsByValue<UserPrivilege>( columnName, value );
        }
        public static IList<UserPrivilege> ObjectsByValue( string columnName, string? value )
        {
            return ObjectsByValue<UserPrivilege>( columnName, value );
        }
        public static IList<UserPrivilege> ObjectsUsingSql( string sql, DatabaseSettings? settings = null )
        {
            return ObjectsUsingSql<UserPrivilege>( sql, settings );
        }

        public static string BuildSelectStatementUsingLike( string columnName, object value )
        {
            // A value that is not a string becomes a null pattern.
            return BuildSelectStatement( typeof( UserPrivilege ), new LikeCondition( columnName, value as string ) );
        }

        public static string BuildSelectStatement( string columnName, object value )
        {
            return BuildSelectStatement( typeof( UserPrivilege ), new EqualCondition( new EqualColumn( columnName ), value ) );
        }
        public static string BuildSelectStatement( SqlCondition condition )
        {
            return BuildSelectStatement( typeof( UserPrivilege ), condition, (OrderByColumn?)null, false );
        }
        public static string BuildSelectStatement( SqlCondition condition, OrderByColumn? orderByColumns )
        {
            return BuildSelectStatement( typeof( UserPrivilege ), condition, orderByColumns );
        }
        public static string BuildSelectStatement( SqlCondition condition, OrderByColumn? orderByColumns, string? name )
        {
            // A single sort column is wrapped in a one-element list; null means no ordering.
            return BuildSelectStatement( typeof( UserPrivilege ), condition, orderByColumns == null ? null : new[] { orderByColumns }, name );
        }
        public static string BuildSelectStatement( SqlCondition condition, IList<OrderByColumn>? orderByColumns )
        {
            return BuildSelectStatement( typeof( UserPrivilege ), condition, orderByColumns );
        }
        public static string BuildSelectStatement( SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql )
        {
            return BuildSelectStatement( typeof( UserPrivilege ), condition, orderByColumns, tableNameInSql );
        }
        /// <summary>
        /// Empty, because this type has no single identifying attribute.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";

        #endregion Import
    }

}
