using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Serves to provide administrative information about domain objects. It serves as the data source for the
    /// generic administration screen.
    /// </summary>
    public abstract class AdministrationOfEntitiesBase : Object
    {
        protected string userMessage;
        protected IList<Entity> entities;
        protected int? numberOfDirtyObjects;

        public override string DbTableName => "AdministrationOfEntities";

        /// <summary>
        /// Allows the construction of new composite objects when objects are created within a
        /// graphical user interface.
        /// </summary>
        /// <param name="attributeName">the name of the collection attribute or reference
        /// by which a new object is referenced by an existing object.</param>
        /// <returns>an object of the correct type to be added to the collection identifier with the given attribute
        /// name or null of there is no such attribute name.</returns>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Entities":
                    return NewObject<Entity>();
                case "FilteredEntities":
                    return NewObject<Entity>();
                default:
                    return null;
            }
        }

        /// <summary>
        /// There is code that opens the currently selected entity.
        /// </summary>
        /// <returns>some text to be displayed as a warning or <c>null</c>.</returns>
        public virtual string OpenEntity(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Entities");

            return null;
        }

        /// <summary>
        /// There is code that creates a new entity.
        /// </summary>
        /// <returns>some text to be displayed as a warning or <c>null</c>.</returns>
        public virtual string CreateEntity(IObjectAdministration admin)
        {
            admin.AddRow("Entities", true);

            return null;
        }

        /// <summary>
        /// There is code that deletes the entity selected in the administration view.
        /// </summary>
        /// <returns>some text to be displayed as a warning or <c>null</c>.</returns>
        public virtual string DeleteEntity(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Entities");

            return null;
        }

        /// <summary>
        /// There is code that promotes the entity selected in the administration view one position up.
        /// </summary>
        /// <returns>some text to be displayed as a warning or <c>null</c>.</returns>
        public virtual string MoveUpEntity(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Entities");

            return null;
        }

        /// <summary>
        /// There is code that degrades the entity selected in the administration view one position down.
        /// </summary>
        /// <returns>some text to be displayed as a warning or <c>null</c>.</returns>
        public virtual string MoveDownEntity(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Entities");

            return null;
        }

        #region Operations

        /// <summary>
        /// This operation is used to generate the source code.
        /// </summary>
        /// <param name="admin">Access to the UI.</param>
        public abstract string GenerateSourceCode(IObjectAdministration admin);

        /// <summary>
        /// This operation is used to delete all entities.
        /// </summary>
        /// <param name="admin">Access to the UI.</param>
        public abstract string DeleteAllEntities(IObjectAdministration admin);

        /// <summary>
        /// This operation is used to sort all entities.
        /// </summary>
        /// <param name="admin">Access to the UI.</param>
        public abstract string SortEntities(IObjectAdministration admin);

        /// <summary>
        /// This operation is used to show an UML diagram of the entity.
        /// </summary>
        /// <param name="admin">Access to the UI.</param>
        /// <param name="parameter">Parameters.</param>
        public abstract string ShowDiagram(IObjectAdministration admin, ParameterForEntityDiagram parameter);

        /// <param name="admin">Access to the UI.</param>
        public abstract string ExportAsXml(IObjectAdministration admin);

        /// <param name="admin">Access to the UI.</param>
        /// <param name="parameter">Parameters.</param>
        public abstract string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter);

        /// <param name="admin">Access to the UI.</param>
        public abstract string PreloadEntities(IObjectAdministration admin);

        /// <param name="admin">Access to the UI.</param>
        /// <param name="parameter">Parameters.</param>
        public abstract bool ImportFromFolder_PrepareParameter(IObjectAdministration admin, ParameterForFolder parameter);

        /// <param name="admin">Access to the UI.</param>
        /// <param name="parameter">Parameters.</param>
        public abstract string ImportFromFolder(IObjectAdministration admin, ParameterForFolder parameter);

        /// <param name="admin">Access to the UI.</param>
        public abstract string GenerateAndQuit(IObjectAdministration admin);

        #endregion

        #region Native Attributes

        public User Owner
        {
            get
            { return v_Owner._Value; }

            set
            {
                // Writing only on a real change keeps an equal assignment from marking the value
                // as amended.
                if (!Equals(v_Owner._Value, value))
                    v_Owner._Value = value;
            }
        }
        public ReferenceByIdValue<User> v_Owner { get; }

        public string SearchString
        {
            get
            { return v_SearchString._Value; }

            set
            { v_SearchString._Value = value; }
        }
        public StringValue v_SearchString { get; }

        #endregion

        #region Derived Attributes

        public string UserMessage
        {
            get
            {
                // Cached once non-null and cleared in RefreshDynamicValues. A null result from
                // GetUserMessage is recomputed on every read.
                if (userMessage != null)
                    return userMessage;

                userMessage = GetUserMessage();

                return userMessage;
            }
        }

        public IList<Entity> Entities
        {
            // Cached after the first call and cleared in RefreshDynamicValues. A null result from
            // GetEntities is not cached, so GetEntities runs again on the next read.
            get { return entities ?? (entities = GetEntities()); }
        }

        public IList FilteredEntitiesObjects { get; set; }

        public IList<Entity> FilteredEntities
        {
            get
            {
                // The list is read once, so a concurrent reset to null between the check and the
                // cast can't happen. Each read builds a new List, and changes to that list don't
                // reach FilteredEntitiesObjects. Cast throws if the list holds anything other than
                // an Entity.
                var target = FilteredEntitiesObjects;

                return target?.Cast<Entity>().ToList();
            }
        }

        public int? NumberOfDirtyObjects
        {
            get
            {
                // Same caching as UserMessage: a null count is not kept, so
                // GetNumberOfDirtyObjects runs again on every read until it returns a value.
                if (numberOfDirtyObjects != null)
                    return numberOfDirtyObjects;

                numberOfDirtyObjects = GetNumberOfDirtyObjects();

                return numberOfDirtyObjects;
            }
        }

        #endregion

        #region Selection Attributes

        public Entity SelectedEntity
        {
            get
            { return v_SelectedEntity._Value; }

            set
            {
                // Same guard as Owner: an equal assignment leaves the amended state untouched.
                if (!Equals(v_SelectedEntity._Value, value))
                    v_SelectedEntity._Value = value;
            }
        }
        public ReferenceByIdValue<Entity> v_SelectedEntity { get; }

        #endregion

        /// <summary>
        /// Constructor for AdministrationOfEntities
        /// </summary>
        protected AdministrationOfEntitiesBase()
        {
            this.v_Owner = new(this, "Owner", false);
            this.v_SearchString = new(this, "SearchString");
            this.v_SelectedEntity = new(this, "SelectedEntity", false);
        }

        /// <summary>
        /// This operation is a callback that is triggered when the object has been modified.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // Amended if the base or any persisted value changed. The derived and filtered lists
            // don't count.
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;
            if (v_SearchString.IsAmended()) return true;
            if (v_SelectedEntity.IsAmended()) return true;

            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_SearchString.Reinit();
            v_SelectedEntity.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            // The filtered list is transient. It is not part of IsAmended, ReinitValues or the
            // column list, so it is dropped here and never persisted.
            FilteredEntitiesObjects = null;
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Will refresh all values that are derived from persistent settings.
        /// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();

			// These three fields back lazily computed properties. Setting them to null makes the
			// next read recompute from the refreshed persistent values.
			userMessage = null;
			entities = null;
			numberOfDirtyObjects = null;
		}

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // Only keys present in the dictionary are applied, so a partial row leaves the other
            // values as they are. Assigning quietly avoids the change handling that a normal
            // setter triggers.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if (value.ContainsKey("SearchString")) v_SearchString.AssignValueQuietly(value["SearchString"], "SearchString");
            if (value.ContainsKey("SelectedEntity")) v_SelectedEntity.AssignValueQuietly(value["SelectedEntity"], "SelectedEntity");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            // The assignments here and the parameters in AddUpdateCommandParameters must use the
            // same names, since each parameter fills the matching assignment.
            AddUpdateAssignment(assignments, "Owner");

            AddUpdateAssignment(assignments, "SearchString");

            AddUpdateAssignment(assignments, "SelectedEntity");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // References are stored by their numeric Id, not by Loid.
            AddDbParameter(parameters, "Owner", v_Owner.Id);

            AddDbParameter(parameters, "SearchString", this.SearchString);

            AddDbParameter(parameters, "SelectedEntity", v_SelectedEntity.Id);
        }

        /// <summary>
        /// This operation is reading the attributes of the object from the child nodes of the given XML node.
        /// </summary>
        /// <param name="node">the XML node to read from.</param>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            // Quiet mode is stopped in the finally block, so an exception from a Guid parse or
            // lookup doesn't leave the object quiet.
            StartQuietMode();

            try
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Every branch below reads the element text, and only the reference cases also
                    // read the "Loid" attribute, which is null when the attribute is absent.
                    var text = child.InnerText;
                    var loid = child.Attributes?["Loid"]?.Value;

                    switch (child.Name)
                    {
                        case "Loid":
                            // An empty Loid element clears the Loid, and new Guid throws on
                            // malformed text. The object is written to the database right away, so
                            // later lookups by Loid see the imported value.
                            Loid = String.IsNullOrEmpty(text) ? null : new Guid(text);
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            // A reference with no "Loid" attribute becomes null even when the
                            // element has text. With an attribute, the lookup is by Loid first and
                            // falls back to Fullname only when no User has that Loid. Guid.Parse
                            // throws on a malformed attribute value.
                            Owner = String.IsNullOrEmpty(loid)
                                ? null
                                : ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? ObjectByValue<User>("Fullname", text);
                            break;
                        case "SearchString":
                            SearchString = text;
                            break;
                        case "SelectedEntity":
                            // Same rule as for Owner, with Name as the fallback key instead of
                            // Fullname. A malformed Loid attribute throws before the fallback is
                            // tried.
                            SelectedEntity = String.IsNullOrEmpty(loid)
                                ? null
                                : ObjectByValue<Entity>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Entity>("Name", text);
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
        /// This operation is writing the attributes of the object as XML into the provided XmlWriter.
        /// </summary>
        /// <param name="writer">a XML writer to be used.</param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            writer.WriteElement("Owner", Owner);
            writer.WriteElement("SearchString", SearchString);
            writer.WriteElement("UserMessage", UserMessage);
            // Derived values are written to XML too. UpdateFromXml ignores the UserMessage,
            // Entities, FilteredEntities and NumberOfDirtyObjects elements, so they are output
            // only.
            writer.WriteElement("Entities", Entities?.Select(x => (Object)x).ToArray());
            writer.WriteElement("FilteredEntities", FilteredEntities?.Select(x => (Object)x).ToArray());
            writer.WriteElement("NumberOfDirtyObjects", NumberOfDirtyObjects);
            writer.WriteElement("SelectedEntity", SelectedEntity);
        }

        /// <summary>
        /// This operation is creating a lightweight data transfer object based on the current instance.
        /// The dynamic value is not being copied to the data transfer object.
        /// </summary>
        /// <returns>the data transfer object.</returns>
        public DataObjects.AdministrationOfEntities ToLightWeightDataObject()
        {
            // Leaves out both entity lists so the transfer object stays small. UserMessage and
            // NumberOfDirtyObjects are still computed and copied.
            var result = new DataObjects.AdministrationOfEntities
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                SearchString = this.SearchString,
                UserMessage = UserMessage,
                NumberOfDirtyObjects = NumberOfDirtyObjects,
                SelectedEntity = SelectedEntity?.Loid
            };

            return result;
        }

        /// <summary>
        /// This operation is creating a data transfer object based on the current instance.
        /// </summary>
        /// <returns>the data transfer object.</returns>
        public DataObjects.AdministrationOfEntities ToDataObject()
        {
            var result = new DataObjects.AdministrationOfEntities
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                SearchString = this.SearchString,
                UserMessage = UserMessage,
                Entities = Entities?.Where(x => x.Loid != null).Select(x => x.Loid.Value)
                    .ToList(),
                FilteredEntities = FilteredEntities?.Where(x => x.Loid != null).Select(x => x.Loid.Value)
                    .ToList(),
                NumberOfDirtyObjects = NumberOfDirtyObjects,
                SelectedEntity = SelectedEntity?.Loid
            };

            return result;
        }

        /// <summary>
        /// This operation composes the values from a data transfer object into the current instance.
        /// </summary>
        /// <param name="from">the data transfer object.</param>
        public void UpdateFromDataObject(DataObjects.AdministrationOfEntities from)
        {
            // Only persisted values are taken over. Id, SortKey, the lists and the derived values
            // in the transfer object are ignored. An unknown Owner or SelectedEntity Loid gives a
            // null reference.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;

            Owner = ObjectByLoid<User>(from.Owner);

            SearchString = from.SearchString;
            SelectedEntity = ObjectByLoid<Entity>(from.SelectedEntity);
        }

        public override string EntityName => "administration of entities";

        /// <summary>
        /// Returns the number of composition objects.
        /// </summary>
        /// <returns>the number of composition objects.</returns>
        public int GetCompositionObjectsCount()
        {
            // There are no compositions (CompositionPropertyNames is empty), so the count covers
            // only this object.
            var count = 1;

            return count;
        }

	    #region Support for an internal object cache

	    /// <summary>
	    /// Turns the given array of column names into a comma separated string.
	    /// </summary>
	    /// <param name="prefix">This prefix is put in front of the each term from columnNames. The same prefix is used for all columns.</param>
	    /// <returns>a string term for use within the select clause of a SQL statement.</returns>
	    public static string GetColumnNamesAsString(string prefix)
	    {
		    // For example, the prefix "x" gives "x.[Id], x.[Loid], …, x.[SelectedEntity]". The
		    // order follows ColumnNames.
		    var columns = ColumnNames.Select(name => $"{prefix}.[{name}]");

		    return columns.ToCommaSeparatedString();
	    }

        /// <summary>
        /// Create a new instance for AdministrationOfEntities.
        /// </summary>
        /// <returns>a newly created object.</returns>
        public static AdministrationOfEntities NewObject()
        {
            return NewObject<AdministrationOfEntities>();
        }

        /// <summary>
        /// Create a key to id mapping for specific instances of the given type.
        /// </summary>
        /// <param name="inverseAttributeName">the name of the foreign key to an instance of the given type.</param>
        /// <param name="inverseAttributeTarget">the foreign key to an instance of the given type.</param>
        /// <returns>a mapping from loids to object ids.</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object gives a null id, so the query compares the column
            // with null. Objects without an Id are skipped. A duplicate key text makes
            // ToDictionary throw.
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;

            return (String.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<AdministrationOfEntities>()
                    : ObjectsByValue<AdministrationOfEntities>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id.GetValueOrDefault());
        }

        #endregion

        #region Object selection utility

        /// <summary>
        /// Fetch all instances of AdministrationOfEntities matching the given condition.
        /// </summary>
        /// <returns>a list of zero up to many instances for specialized AdministrationOfEntities.</returns>
        public static IList<AdministrationOfEntities> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<AdministrationOfEntities>(settings);
        }

        #endregion

        #region Preloading Support

        /// <summary>
        /// Fetch all instances of AdministrationOfEntities matching the given condition.
        /// </summary>
        /// <param name="additionalJoins">an optional string of additional join statements to be used for the query.</param>
        /// <param name="additionalConditions">an optional string of additional conditions to be used for the query
        /// and concatenated with an "and" operator.</param>
        /// <param name="knownUpTo">the date and time of the youngest instance to know already - starting from here only
        /// newer instances are to be fetched or null to fetch top most instances.</param>
        /// <param name="knownUpToId">the ID of the instance to know already - starting from here only instances with a higher
        /// ID are to be fetched or null to fetch top most instances. Make sure that all instances with the date and time
        /// of the youngest instance to know already are fetched - even those with a higher ID.</param>
        /// <returns>a list of zero up to many instances of AdministrationOfEntities.</returns>
        public static IList<AdministrationOfEntities> AllObjects(string additionalJoins, string additionalConditions,DateTime? knownUpTo, int? knownUpToId)
        {
            // The page size is fixed at 10 rows, so callers page by passing the last UpdatedOn and
            // Id they received back in as knownUpTo and knownUpToId. The order by UpdatedOn, then
            // Id, must match the condition built by GetKnownUpToSqlCondition, otherwise rows are
            // skipped or repeated between pages.
            var select = $@"select top 10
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

            return ObjectsUsingSql<AdministrationOfEntities>(select);
        }

        #endregion

        #region Select for one specific instance by primary key.

        /// <summary>
        /// Fetch an instance of AdministrationOfEntities by given primary key.
        /// </summary>
        /// <param name="id">the primary key.</param>
        /// <returns>the one instances for id.</returns>
        public static AdministrationOfEntities ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<AdministrationOfEntities>(id, settings);
        }
        #endregion

        #region Select for one specific instance by a logical primary key.

        /// <summary>
        /// Fetch an instance of AdministrationOfEntities by given logical primary key.
        /// </summary>
        /// <param name="loid">the logical primary key.</param>
        /// <returns>the one instances for id.</returns>
        public static AdministrationOfEntities ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<AdministrationOfEntities>(loid, settings);
        }
        #endregion

        #region Copying and resetting

        /// <summary>
        /// Returns the unique instance of AdministrationOfEntities. The use of this function is recomended in
        /// cases you want to work with the AdministrationOfEntities concept.
        /// </summary>
        public static AdministrationOfEntities OwnObject()
        {
            return OwnObject<AdministrationOfEntities>();
        }
		/// <summary>
		/// This operation is populating some properties with values from the given source.
		/// </summary>
		/// <param name="source">an instance of the same type as the receiver from which to compose the property values.</param>
		/// <param name="progressObserver">a meter to update about the progress of the operation.</param>
		public virtual void DeepCopyFrom(AdministrationOfEntities source, ProgressObserver progressObserver = null)
		{
			// The progress message is taken before copying. A null source is allowed and clears
			// all three values.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);

			StartQuietMode();

            try {
			    this.Owner = source?.Owner;
			    this.SearchString = source?.SearchString;
			    this.SelectedEntity = source?.SelectedEntity;
            }
            finally {
                StopQuietMode();
            }
		}
		/// <summary>
		/// This operation is used to granted access to all the values of this object for code that is framework-internal.
		/// </summary>
		public override void DeepLoad()
		{
		    // Taken before base.DeepLoad so that the logged duration covers the whole load.
		    var creationTime = DateTime.Now;
		    
			base.DeepLoad();

			StartQuietMode();

            try
            {
                if (!this.Id.HasValue)
                {
               }

                if (!this.Loid.HasValue)
                {
               }

                if (!this.CreatedOn.HasValue)
                {
               }

                if (!this.UpdatedOn.HasValue)
                {
               }

                if (!this.SortKey.HasValue)
                {
               }

			    if (this.Owner == null)
			    {
			    }

			    if (this.SearchString == null)
			    {
			    }

			    if (this.SelectedEntity == null)
			    {
			    }

            }
            finally {
                StopQuietMode();

                // The duration is logged in the finally block, so it is also recorded when loading
                // throws.
                var method = MethodBase.GetCurrentMethod();
                if (method != null)
                    Log.LogDuration(method, creationTime, this.ToString());
            }
		}
		#endregion

        #region Queries by value

        public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<AdministrationOfEntities>(columnName, value);
        }

        public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<AdministrationOfEntities>(columnName, value);
        }

        public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<AdministrationOfEntities>(columnName, value);
        }

        public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<AdministrationOfEntities>(columnName, value);
        }

        public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<AdministrationOfEntities>(columnName, value);
        }

        public static IList<AdministrationOfEntities> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<AdministrationOfEntities>(columnName, value);
        }

        public static IList<AdministrationOfEntities> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<AdministrationOfEntities>(sql, settings);
        }

        #endregion

        #region Building select statements

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AdministrationOfEntities), new LikeCondition(columnName, value as string), false);
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AdministrationOfEntities), new EqualCondition(new EqualColumn(columnName), value), false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(AdministrationOfEntities), condition, (OrderByColumn)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfEntities), condition, orderByColumns, (string)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single null order column becomes no ordering at all rather than a list holding
            // null.
            IList<OrderByColumn> columns = orderByColumns == null ? null : new[] { orderByColumns };

            return BuildSelectStatement(typeof(AdministrationOfEntities), condition, columns, name, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(AdministrationOfEntities), condition, orderByColumns, (string)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(AdministrationOfEntities), condition, orderByColumns, tableNameInSql, false);
        }

        #endregion

        public abstract string GetUserMessage();

        public abstract IList<Entity> GetEntities();

        public abstract int? GetNumberOfDirtyObjects();

        public static readonly string TableName = "AdministrationOfEntities";

		public static readonly string[] CompositionPropertyNames = {
		};

		/// <summary>
		/// The order sets the column order of the select list built by GetColumnNamesAsString. The
		/// names must match the persisted values handled in AddUpdateAssignments.
		/// </summary>
		public static readonly string[] ColumnNames = {
			"Id",
			"Loid" ,
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Owner",
			"SearchString",
			"SelectedEntity"
          };

        public static readonly string[] AllColumnNames = { 
			"Id",
			"Loid" ,
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Owner",
			"SearchString",
			"SelectedEntity"
          };

       /// <summary>
       /// The identifying attribute may be used as the display name in composed UI.
       /// </summary>
       public static readonly string IdentifyingAttributeName = "";
    }
}
