using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Values = de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Share.Objects.Objects
{
    public abstract class LanguageReferenceBase : Object
    {
        public override string DbTableName 
        {
            get { return TableName; }
        }
        //Keep in sync with DeepLoad():
        public int GetCompositionObjectsCount()
        {
            // Reports one object, this record itself. DeepLoad loads no compositions beyond the
            // base, so this must change whenever DeepLoad starts loading child objects.
            int result = 1;
            return result;
        }

        public virtual void DeepCopyFrom(LanguageReference source, ProgressObserver progressObserver = null)
        {
            // The observer is advanced once per copied record, before any copying. This matches
            // the count of 1 that GetCompositionObjectsCount reports.
            if (progressObserver != null) progressObserver.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // StopQuietMode sits in a finally block, so an exception thrown by CopyForDeep cannot
            // leave the object stuck in quiet mode.
            StartQuietMode();
            try
            {
                // Both links are copied with CopyForDeep inside quiet mode, so the copy does not
                // raise change handling per property. A null source, or a null link, leaves the
                // target link null.
                LanguageConfiguration = source?.LanguageConfiguration?.CopyForDeep();
                Language = source?.Language?.CopyForDeep();
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration covers the base
            // load as well as this class.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue)
                {
                }
                if (!Loid.HasValue)
                {
                }
                if (!CreatedOn.HasValue)
                {
                }
                if (!UpdatedOn.HasValue)
                {
                }
                if (!SortKey.HasValue)
                {
                }
                if (LanguageConfiguration == default(LanguageConfiguration))
                {
                }
                if (Language == default(Language))
                {
                }
            }
            finally
            {
                StopQuietMode();
                // The duration is logged in the finally block, so it is written even when loading
                // throws.
                de.ixvivia.Charis.Conf.Logging.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }
        
        #region Attributes

        protected LanguageReferenceBase
        ()
        {
            // Each link is held in a ReferenceByIdValue registered under its column name.
            // Persistence, change tracking and reinit all go through these holders, not the
            // properties.
            v_LanguageConfiguration = new Values.ReferenceByIdValue<LanguageConfiguration>(this, "LanguageConfiguration", false);
            v_Language = new Values.ReferenceByIdValue<Language>(this, "Language", false);
        }

        /// <summary>
        /// Sprache
        /// </summary>
        public LanguageConfiguration LanguageConfiguration
        {
            get
            {
                return v_LanguageConfiguration._Value;
            }
            set
            {
                // The assignment is made under a lock on this instance. Assigning a value equal to
                // the current one leaves the holder untouched, so it does not mark it as changed.
                lock (this)
                {
                    if (!object.Equals(v_LanguageConfiguration._Value, value))
                    {
                        v_LanguageConfiguration._Value = value;
                    }
                }
            }
        }
        public Values.ReferenceByIdValue<LanguageConfiguration>
        v_LanguageConfiguration
        { get; }

        /// <summary>
        /// Sprache
        /// </summary>
        public Language Language
        {
            get
            {
                return v_Language._Value;
            }
            set
            {
                // Same rule as LanguageConfiguration: the write happens under a lock on this
                // instance and only when the value actually differs.
                lock (this)
                {
                    if (!object.Equals(v_Language._Value, value))
                    {
                        v_Language._Value = value;
                    }
                }
            }
        }
        public Values.ReferenceByIdValue<Language>
        v_Language
        { get; }

        /// <summary>
        /// Internal use only, invokes OnAmended() in child objects as required 
        /// and notifies object about being amended for updating runtime state.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            // Only LanguageConfiguration is notified. Language is not passed the amendment.
            LanguageConfiguration?.OnAmended();
        }

        public override bool IsAmended()
        {
            // The record counts as changed when the base or either link holder reports a change.
            // The holders are checked in order, and checking stops at the first change found.
            if (base.IsAmended()) return true;
            else if (v_LanguageConfiguration.IsAmended()) return true;
            else if (v_Language.IsAmended()) return true;
            else return false;
        }

        /// <summary>
        /// Internal use only, Reinit()s values in child objects as required.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_LanguageConfiguration.Reinit();
            v_Language.Reinit();
        }
        /// <summary>
        /// Internal use only, resets transient values in child objects as required.
        /// </summary>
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
            // Only the LanguageConfiguration link is refreshed here. The Language link is left as
            // loaded.
            LanguageConfiguration?.Refresh();
        }
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Keys missing from the dictionary leave the current link unchanged. Values are
            // assigned quietly, so loading stored data does not itself count as a change.
            if (value.ContainsKey("LanguageConfiguration")) v_LanguageConfiguration.AssignValueQuietly(value["LanguageConfiguration"], "LanguageConfiguration");
            if (value.ContainsKey("Language")) v_Language.AssignValueQuietly(value["Language"], "Language");
        }
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The assignment names must match the parameter names added in
            // AddUpdateCommandParameters. Both follow the column names "LanguageConfiguration" and
            // "Language".
            AddUpdateAssignment(assignments, "LanguageConfiguration");
            AddUpdateAssignment(assignments, "Language");
        }
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Only the referenced object's id is written to the column, not the object itself.
            AddDbParameter(parameters, "LanguageConfiguration", v_LanguageConfiguration.Id);
            AddDbParameter(parameters, "Language", v_Language.Id);
        }

        /// <summary>
        /// The name of the database table.
        /// </summary>
        public static new readonly string TableName = "LanguageReference";

        /// <summary>
        /// The names of all table columns in sequence of: own attributes, 
        /// class compositions, value compositions and generalizations.
        /// </summary>
        public static new readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language"};
        
        /// <summary>
        /// The names of all table columns in sequence of: own attributes, 
        /// class compositions, value compositions, generalizations and
        /// sub class attributes.
        /// </summary>
        public static new readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "LanguageConfiguration", "Language"};
        

        /// <summary>
        /// Empty because this record owns no compositions, which agrees with
        /// GetCompositionObjectsCount.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {  };
        
        /// <summary>
        /// The name of the table column of the (user-defined) identifying 
        /// attribute, or null if no such attribute exists.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";
        
        #endregion Attributes
        
        #region Operations (specification only)

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            string name;
            string loid;
            foreach (XmlNode child in node.ChildNodes)
            {
                // Both values are read for every child before its name is checked. Children that
                // are neither link element are skipped by the switch without error.
                name = child.InnerText;
                loid = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    case "LanguageConfiguration":
                        // A non-empty Loid is parsed with Guid.Parse, which throws on malformed
                        // text. An empty or missing Loid attribute clears the link. Only when no
                        // object has that Loid does the lookup fall back to matching the element
                        // text against "AsString".
                        LanguageConfiguration = string.IsNullOrEmpty(loid) ? null : (Object.ObjectByValue<LanguageConfiguration>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<LanguageConfiguration>("AsString", name));
                        break;
                    case "Language":
                        // Language works the same way as LanguageConfiguration, but the text
                        // fallback matches "Name", not "AsString". An empty Loid therefore clears
                        // the link even when the element carries a name.
                        Language = string.IsNullOrEmpty(loid) ? null : (Object.ObjectByValue<Language>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<Language>("Name", name));
                        break;
                }
            }
        }
        
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // Each link is written as its own element. UpdateFromXml reads these same element
            // names back by Loid.
            XmlWriterExtension.WriteElement(writer, "LanguageConfiguration", LanguageConfiguration);
            XmlWriterExtension.WriteElement(writer, "Language", Language);
        }
        
        /// <summary>
        /// The logical class name for user interfaces.
        /// </summary>
        public override string EntityName
        { 
            get { return "Sprachenverweis (Core)"; }
        }
        
        /// <summary>
        /// Creates a new instance of type LanguageReference without
        /// 
        /// associating it with a database object.
        /// </summary>
        public new static LanguageReference NewObject()
        {
            return Object.NewObject<LanguageReference>();
        }
        
        /// <summary>
        /// Returns a map to select objects by that are referencing to.
        /// The dictionary key is a string representation of the object
        /// and its technical identifier pair, the value is the object id.
        /// If an empty inverseAttributeName is passed all objects in
        /// the database referencing to will be part of the map; the
        /// inverseAttributeTarget can be null.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A null or non-Object target gives a null id, so ObjectsByValue is asked for records
            // whose column is null.
            int? id = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ?
                        AllObjects<LanguageReference>() :
                        ObjectsByValue<LanguageReference>(inverseAttributeName, id))
                .Where(x => x.Id != null)
                .ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString())
                                        , x => x.Id ?? default(int));
        }
        

        /// <summary>
        /// Returns all objects of this type stored in the database 
        /// matching the given settings. If settings are not specified
        /// a database connection yet defined by 
        /// ConfigurationManager.CurrentConfiguration.Live is assumed.
        /// </summary>
        public static new IList<LanguageReference> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<LanguageReference>(settings);
        }

        /// <summary>
        /// Returns object of this type identfied by the given technical id, if
        /// such an object exists, otherwise returns null. If the object has not
        /// yet been loaded from the database a corresponding database read
        /// for the requested value is issued. Settings identify the database 
        /// where the object resides in; if not specified the a database 
        /// connection yet defined by ConfigurationManager.CurrentConfiguration.Live 
        /// is assumed.
        /// </summary>
        public static new LanguageReference ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<LanguageReference>(id, settings);
        }

        /// <summary>
        /// Returns object of this type identfied by the given logical object 
        /// identifier, if such an object exists, otherwise returns null. If 
        /// the object has not yet been loaded from the database a 
        /// corresponding database read for the requested value is issued. 
        /// Settings identify the database where the object resides in; if 
        /// not specified the a database connection yet defined by 
        /// ConfigurationManager.CurrentConfiguration.Live is assumed.
        /// </summary>
        public static new LanguageReference ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<LanguageReference>(loid, settings);
        }

        /// <summary>
        /// Creates a new instance of type LanguageReference and associates 
        /// it with a database object of the same type as its creator.
        /// </summary>
        public new static LanguageReference OwnObject()
        {
            return Object.OwnObject<LanguageReference>();
        }
        
        /// <summary>
        /// Returns all objects of type LanguageReference, that 
        /// are stored with the specified database object value
        /// for a dynamic attribute of type boolean.
        /// </summary>
        public static new IList<LanguageReference> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }
        
        /// <summary>
        /// Returns all objects of type LanguageReference, that 
        /// are stored with the specified database object value
        /// for a dynamic attribute of type guid.
        /// </summary>
        public static new IList<LanguageReference> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }
        
        /// <summary>
        /// Returns all objects of type LanguageReference, that 
        /// are stored with the specified database object value
        /// for a dynamic attribute of type datetime.
        /// </summary>
        public static new IList<LanguageReference> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }
        
        /// <summary>
        /// Returns all objects of type LanguageReference, that 
        /// are stored with the specified database object value
        /// for a dynamic attribute of type integer.
        /// </summary>
        public static new IList<LanguageReference> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }
        
        /// <summary>
        /// Returns all objects of type LanguageReference, that 
        /// are stored with the specified database object value
        /// for a dynamic attribute of type number.
        /// </summary>
        public static new IList<LanguageReference> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }
        
        /// <summary>
        /// Returns all objects of type LanguageReference, that 
        /// are stored with the specified database object value
        /// for a dynamic attribute of type text.
        /// </summary>
        public static new IList<LanguageReference> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<LanguageReference>(columnName, value);
        }

        /// <summary>
        /// Returns all objects of this type stored in the database for the
        /// specified SQL select statement. The select must return records that 
        /// can be converted 1:1 to objects of this type. Settings identify 
        /// the database a select is processed on; if omitted a connection defined 
        /// by ConfigurationManager.CurrentConfiguration.Live will be assumed.
        /// This is a way to explicitly select objects on the database 
        /// when implicit selects by referencing objects are not expedient.
        /// This function is not part of the data layer, i.e. the returned 
        /// objects are not persistent; any changes must be stored explicitly.
        /// </summary>
        public static new IList<LanguageReference> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<LanguageReference>(sql, settings);
        }
        
        /// <summary>
        /// Returns an SQL string you can use to select all object values 
        /// of this type declared by the given 'LIKE' optimized condition string.
        /// Objects you can instantiate with the result set are of the same 
        /// concrete type as the object you're invoking this method on.
        /// </summary>
        public static new string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof(LanguageReference), 
                            new LikeCondition(columnName, value as string));
        }
        
        /// <summary>
        /// Returns an SQL string you can use to select all object values 
        /// of this type declared by the given condition string.
        /// Objects you can instantiate with the result set are of the same 
        /// concrete type as the object you're invoking this method on.
        /// </summary>
        public static new string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(LanguageReference), 
                        new EqualCondition(new EqualColumn(columnName), value));
        }
        
        /// <summary>
        /// Returns an SQL string you can use to select all object values 
        /// of this type declared by the given condition string
        /// and sorted by the given order, if specified.
        /// Objects you can instantiate with the result set are of the same 
        /// concrete type as the object you're invoking this method on.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(LanguageReference), condition, (OrderByColumn)null);
        }
        
        /// <summary>
        /// Returns an SQL string you can use to select all object values 
        /// of this type declared by the given condition string
        /// and sorted by the given order, if specified.
        /// Objects you can instantiate with the result set are of the same 
        /// concrete type as the object you're invoking this method on.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, (string)null);
        }
        
        /// <summary>
        /// Returns an SQL string you can use to select all object values 
        /// of this type declared by the given condition string and 
        /// sorted by the given order, if specified. The 'tableNameInSql'
        /// can override the table name of the FROM statement.
        /// Objects you can instantiate with the result set are of the same 
        /// concrete type as the object you're invoking this method on.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null single order column is passed on as no ordering, not as a list holding null.
            return BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }
        
        /// <summary>
        /// Returns an SQL string you can use to select all object values 
        /// of this type declared by the given condition string
        /// and sorted by the given order, if specified.
        /// Objects you can instantiate with the result set are of the same 
        /// concrete type as the object you're invoking this method on.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, (string)null);
        }
        
        /// <summary>
        /// Returns an SQL string you can use to select all object values 
        /// of this type declared by the given condition string and 
        /// sorted by the given order, if specified. The 'tableNameInSql'
        /// can override the table name of the FROM statement.
        /// Objects you can instantiate with the result set are of the same 
        /// concrete type as the object you're invoking this method on.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(LanguageReference), condition, orderByColumns, tableNameInSql);
        }
        
        #endregion Operations
    }

    public class LanguageReference : LanguageReferenceBase, ILanguageReference
    {
    }
}
