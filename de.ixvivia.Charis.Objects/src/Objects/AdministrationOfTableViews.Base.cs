/*
 * Base layer for an object that manages table views. It holds three persisted attributes, Owner,
 * SearchString and Entity, each backed by a value wrapper, plus two lazily computed ones,
 * UserMessage and TableViews, which a subclass supplies through abstract getters. Values flow
 * between database rows, XML nodes and data objects through matching groups of overrides that all
 * use the same attribute names. Action methods forward row operations to an IObjectAdministration
 * under the attribute name "TableViews". Static helpers pin the generic Abstract.Object queries to
 * the concrete AdministrationOfTableViews type.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace de.ixvivia.Charis.Objects.Objects
{

    /// <summary>
    /// Static helpers, DeepCopyFrom and the data object conversions are typed to
    /// AdministrationOfTableViews rather than to this base, so this class is meant to be completed
    /// by that subclass.
    /// </summary>
    public abstract class AdministrationOfTableViewsBase : Abstract.Object
    {

        #region General
                

        /// <summary>
        /// The same literal is returned by DbTableName and is used in the hand-written SQL of
        /// AllObjects, so a rename must touch both places.
        /// </summary>
        public static readonly string TableName = "AdministrationOfTableViews";
        public override string DbTableName { get { return "AdministrationOfTableViews"; } }

        /// <summary>
        /// The first five names are columns shared with the base object; the last three match the
        /// attribute names written by AddUpdateAssignments and read in
        /// UpdateObjectFromPersistentValues. GetColumnNamesAsString builds select lists from this
        /// array.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString", "Entity" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString", "Entity" };
        /// <summary>
        /// Empty, which is why GetCompositionObjectsCount adds nothing and the composition
        /// overrides below only call their base.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {  };

        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Only "TableViews" produces a new object, a fresh TableView; every other attribute name
        /// returns null, so callers must check for null.
        /// </summary>
        public override Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "TableViews":
                    return NewObject<TableView>();
                default:
                    return null;
            }
        }

        
        #endregion
        
        #region Methods

        /// <summary>
        /// This and the four action methods after it each pass the attribute name "TableViews" to
        /// the administration and return null; the name must match the one handled in AddObjectFor.
        /// </summary>
        public virtual string OpenTableView(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("TableViews");
            return null;
        }

        public virtual string CreateTableView(IObjectAdministration admin)
        {
            admin.AddRow("TableViews", true);
            return null;
        }

        public virtual string DeleteTableView(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("TableViews");
            return null;
        }

        public virtual string MoveUpTableView(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("TableViews");
            return null;
        }

        public virtual string MoveDownTableView(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("TableViews");
            return null;
        }
        
        public abstract string GetUserMessage();
        public abstract IList<TableView> GetTableViews();
        /// <summary>
        /// The count is 1 with nothing added, since this type declares no composition properties.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1; 
            
            
            
            return count;
        }

        /// <summary>
        /// A null source is tolerated here: the progress message gets null and all three attributes
        /// are set to null. Owner and Entity are copied as references, so the copy points at the
        /// same User and Entity objects as the source.
        /// </summary>
        public virtual void DeepCopyFrom(AdministrationOfTableViews source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            
            base.DeepCopyFrom(source);
            
            

            // The assignments sit inside try/finally so StopQuietMode runs even if a setter
            // throws.
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                SearchString = source?.SearchString;
                Entity = source?.Entity;

                
            }
            finally
            {
                StopQuietMode();
            }

        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad so the logged duration covers the base
            // loading too; logging sits in the finally block and runs even on failure.
            DateTime start = DateTime.Now;
            base.DeepLoad();

            StartQuietMode();
            try
            {

                if (Id == null) { }
                if (Loid == null) { }
                if (CreatedOn == null) { }
                if (UpdatedOn == null) { }
                if (SortKey == null) { }
                
                if (Owner == null) { }
                if (SearchString == null) { }
                if (Entity == null) { }
                
                
            }
            finally
            {
                StopQuietMode();
                MethodBase method = MethodBase.GetCurrentMethod();
                if (method != null) Log.LogDuration(method, start, ToString());
            }
        }

        #endregion


        #region Attributes

        
        
        /// <summary>
        /// The setter only writes to v_Owner when the new value differs by object.Equals, so
        /// assigning the current User again leaves the wrapper untouched; SearchString below has no
        /// such check and always writes.
        /// </summary>
        public User Owner { get { return v_Owner._Value; } set { if (!object.Equals(v_Owner._Value, value)) v_Owner._Value = value; } }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User> v_Owner { get; }

        public string SearchString { get { return v_SearchString._Value; } set { v_SearchString._Value = value; } }
        public de.ixvivia.Charis.Objects.Values.StringValue v_SearchString { get; }

        public Entity Entity { get { return v_Entity._Value; } set { if (!object.Equals(v_Entity._Value, value)) v_Entity._Value = value; } }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Entity> v_Entity { get; }

        

        /// <summary>
        /// Each wrapper is created with its owning object and a name equal to its column name; that
        /// name is the key used by persistence and XML code below.
        /// </summary>
        protected AdministrationOfTableViewsBase() : base()
        {
            v_Owner = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User>(this, "Owner");
            v_SearchString = new de.ixvivia.Charis.Objects.Values.StringValue(this, "SearchString");
            v_Entity = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Entity>(this, "Entity");
        }
        #endregion
        #region Lazy Loaded Attributes
        
        
        /// <summary>
        /// Cache for UserMessage; null means not yet computed, so a subclass that returns null from
        /// GetUserMessage is asked again on every read.
        /// </summary>
        protected string userMessage;
        public string UserMessage { get { if (userMessage != null) return userMessage; userMessage = GetUserMessage(); return userMessage; } }
        
        /// <summary>
        /// Cache for TableViews, filled by the ?? in the getter; as with userMessage, a null result
        /// is not cached.
        /// </summary>
        protected IList<TableView> tableViews;
        public IList<TableView> TableViews { get { return tableViews ?? (tableViews = GetTableViews()); } }

        #endregion
        #region Object Handling

        
        /// <summary>Will be called when this entity has been change.</summary>
        public override void OnAmended()
        {
            base.OnAmended();
            
        }
        
        /// <summary>
        /// Returns true as soon as the base or any of the three wrappers reports a change, checking
        /// in order Owner, SearchString, Entity.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;

            

            
            
            if (v_Owner.IsAmended()) return true;
            if (v_SearchString.IsAmended()) return true;
            if (v_Entity.IsAmended()) return true;

            
            return false;
        }

        /// <summary>
        /// Each persisted wrapper is reinitialised after the base values; a new attribute needs its
        /// own Reinit call here.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_SearchString.Reinit();
            v_Entity.Reinit();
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

        /// <summary>
        /// Should be called after object updates to immediately reflect changes in object attributes.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            // Clearing both caches makes the next read of UserMessage or TableViews call the
            // abstract getters again, so they reflect changed attributes.
            base.RefreshDynamicValues();

            
            userMessage = null;
            
            
            tableViews = null;
            
        }

        /// <summary>
        /// Only keys present in the dictionary are assigned; a missing key leaves the current value
        /// as it is, so partial rows update only their own columns.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            

            
            if (value.ContainsKey("Owner"))
                this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            
            if (value.ContainsKey("SearchString"))
                this.v_SearchString.AssignValueQuietly(value["SearchString"], "SearchString");
            
            if (value.ContainsKey("Entity"))
                this.v_Entity.AssignValueQuietly(value["Entity"], "Entity");
            
        }

        /// <summary>
        /// The names added here must match the parameter names added in AddUpdateCommandParameters,
        /// since both lists describe the same update statement.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);

            

            
            AddUpdateAssignment(assignments, "Owner");
            
            AddUpdateAssignment(assignments, "SearchString");
            
            AddUpdateAssignment(assignments, "Entity");
            
        }

        /// <summary>
        /// References are stored by their database Id taken from the wrappers, while SearchString
        /// is passed as its plain string.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            

            
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            
            AddDbParameter(parameters, "SearchString", SearchString);
            
            AddDbParameter(parameters, "Entity", v_Entity.Id);
            
        }
        #endregion
        #region XML

        /// <summary>
        /// Each child element is matched by name and unknown names are skipped; base.UpdateFromXml
        /// runs first, outside quiet mode.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string innerText = childNode.InnerText; // value
                    string loid = childNode.Attributes?["Loid"]?.Value; // value of optional Loid attribute

                    switch (childNode.Name)
                    {
                        case "Loid":
                            // Empty text clears the Loid; non-empty text that is not a valid Guid
                            // makes the Guid constructor throw. The object is then written to the
                            // database at once, still inside quiet mode.
                            Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                            UpdateObjectInDatabase();
                            break;

                        
                        case "Owner":
                            // A reference needs a Loid attribute: without one Owner becomes null
                            // even when the inner text holds a name. With one, lookup is by Loid
                            // first and then by Fullname using the inner text, e.g. a stale Loid
                            // with text matching a user's Fullname still finds that user. A
                            // malformed Loid makes Guid.Parse throw.
                            Owner = string.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", Guid.Parse(loid)) ?? ObjectByValue<User>("Fullname", innerText);
                            break;
                        case "SearchString":
                            SearchString = innerText;
                            break;
                        case "Entity":
                            // Same scheme as Owner, with Name as the fallback column for Entity.
                            Entity = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Entity>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Entity>("Name", innerText);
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
        /// Reading UserMessage and TableViews here triggers the lazy getters, so writing XML may
        /// call GetUserMessage and GetTableViews; UpdateFromXml does not read these two elements
        /// back.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            
            XmlWriterExtension.WriteElement(writer, "Owner", Owner);
            
            XmlWriterExtension.WriteElement(writer, "SearchString", SearchString);
            
            XmlWriterExtension.WriteElement(writer, "Entity", Entity);
            
            XmlWriterExtension.WriteElement(writer, "UserMessage", UserMessage);
            
            // A null TableViews list reaches WriteElement as null rather than as an empty array.
            XmlWriterExtension.WriteElement(writer, "TableViews", TableViews?.Select(x => (Abstract.Object)x).ToArray());
            
        }

        #endregion
        #region Data Object Handling

        /// <summary>
        /// Leaves out TableViews, so GetTableViews is not called, but UserMessage is still read and
        /// may be computed. References are reduced to their Loid, or null when unset.
        /// </summary>
        public DataObjects.AdministrationOfTableViews ToLightWeightDataObject()
        {
            return new DataObjects.AdministrationOfTableViews()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                
                Owner = this.Owner?.Loid,
                SearchString = this.SearchString,
                Entity = this.Entity?.Loid,
                UserMessage = this.UserMessage,
                
            };
        }

        /// <summary>
        /// Same as the lightweight version plus the TableViews list, reduced to Loids.
        /// </summary>
        public DataObjects.AdministrationOfTableViews ToDataObject()
        {
            return new DataObjects.AdministrationOfTableViews()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                
                Owner = this.Owner?.Loid,
                SearchString = this.SearchString,
                Entity = this.Entity?.Loid,
                UserMessage = this.UserMessage,
                
                
                TableViews = this.TableViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
                
            };
        }

        /// <summary>
        /// Id, SortKey and UserMessage are not taken from the data object; Owner and Entity are
        /// resolved from their Loids to live objects.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.AdministrationOfTableViews from)
        {
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            
            this.Owner = ObjectByLoid<User>(from.Owner);
            this.SearchString = from.SearchString;
            this.Entity = ObjectByLoid<Entity>(from.Entity);
            
        }
        
        #endregion
        #region Helpers

        /// <summary>
        /// See description in the object layer.
        /// </summary>
        public override string EntityName { get { return ("administration of table views"); } }        


        #endregion
        #region Static Helpers

        /// <summary>
        /// Returns comma separated list of prefixed column names.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            // For prefix "x" this yields x.[Id], x.[Loid] and so on through x.[Entity], joined by
            // ToCommaSeparatedString.
            return ColumnNames.Select(name => (prefix + "." + "[" + name + "]")).ToCommaSeparatedString();
        }

        public static AdministrationOfTableViews NewObject()
        {
            return NewObject<AdministrationOfTableViews>();
        }

        /// <summary>
        /// Returns dictionary where keys are obtained by object descriptions and values are object ids.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Abstract.Object gives a null id. Objects without an Id are
            // skipped, and each key joins the object's text with its technical id so two objects
            // with the same description still get distinct keys; ToDictionary throws if a key
            // repeats anyway.
            int? inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) 
                    ? AllObjects<AdministrationOfTableViews>() 
                    : ObjectsByValue<AdministrationOfTableViews>(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id != null).ToDictionary(x => (string) ($"{x} {x.v_Id.ToTechnicalString()}"), x => x.Id.GetValueOrDefault());
        }

        public static IList<AdministrationOfTableViews> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<AdministrationOfTableViews>(settings);
        }

        public static IList<AdministrationOfTableViews> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // At most 10 rows are returned, ordered by UpdatedOn then Id, the same pair passed as
            // knownUpTo and knownUpToId to GetKnownUpToSqlCondition. The 1=1 lets
            // additionalConditions begin with "and"; both extra strings are inserted as raw SQL
            // text, so they must be valid fragments that use the alias x.
            string sql = $@"select top 10
    {AdministrationOfTableViews.GetColumnNamesAsString("x")} 
from 
    {AdministrationOfTableViews.TableName} x
    {additionalJoins ?? ""}
where
    1=1
    {additionalConditions ?? ""}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
            return ObjectsUsingSql<AdministrationOfTableViews>(sql);
        }

        /// <summary>
        /// Returns object with specified id or null
        /// </summary>
        public static AdministrationOfTableViews ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectById<AdministrationOfTableViews>(id, settings);
        }

        /// <summary>
        /// Returns object with specified loid or null
        /// </summary>
        public static AdministrationOfTableViews ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectByLoid<AdministrationOfTableViews>(loid, settings);
        }

        /// <summary>
        /// Returns the single existing object of this type.
        /// </summary>
        public static AdministrationOfTableViews OwnObject()
        {
            return Abstract.Object.OwnObject<AdministrationOfTableViews>();
        }

        /// <summary>
        /// Returns a list of AdministrationOfTableViews objects with specified attribute value.
        /// </summary>
        public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, bool? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfTableViews>(columnName, value);
        }
        
        /// <summary>
        /// Returns a list of AdministrationOfTableViews objects with specified attribute value.
        /// </summary>
        public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, Guid? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfTableViews>(columnName, value);
        }
        
        /// <summary>
        /// Returns a list of AdministrationOfTableViews objects with specified attribute value.
        /// </summary>
        public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, DateTime? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfTableViews>(columnName, value);
        }
        
        /// <summary>
        /// Returns a list of AdministrationOfTableViews objects with specified attribute value.
        /// </summary>
        public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, int? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfTableViews>(columnName, value);
        }
        
        /// <summary>
        /// Returns a list of AdministrationOfTableViews objects with specified attribute value.
        /// </summary>
        public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, decimal? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfTableViews>(columnName, value);
        }
        
        /// <summary>
        /// Returns a list of AdministrationOfTableViews objects with specified attribute value.
        /// </summary>
        public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, string value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfTableViews>(columnName, value);
        }

        /// <summary>
        /// Returns a list of AdministrationOfTableViews objects of the administration of table views using the supplied SQL.
        /// </summary>
        public static IList<AdministrationOfTableViews> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<AdministrationOfTableViews>(sql, settings);
        }
        
        /// <summary>
        /// A value that is not a string becomes null through the as cast before the like condition
        /// is built.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            LikeCondition condition = new(columnName, value as string);
            return BuildSelectStatement(typeof(AdministrationOfTableViews), condition);
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            EqualCondition condition = new EqualCondition(new EqualColumn(columnName), value);
            return BuildSelectStatement(typeof(AdministrationOfTableViews), condition);
        }

        /// <summary>
        /// This overload passes no order column and false as the last argument; the overloads below
        /// pass null or a table name there instead.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfTableViews), condition, (OrderByColumn)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfTableViews), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null stays null, so the
            // list-based base overload can take it.
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfTableViews), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfTableViews), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfTableViews), condition, orderByColumns, tableNameInSql);
        }
        
        #endregion
        
        
        
    }

    
}
