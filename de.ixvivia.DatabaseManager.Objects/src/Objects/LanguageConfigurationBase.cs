/*
 * Persists a language configuration row in the "LanguageConfiguration" table. The row holds one
 * BaseLanguage column and owns LanguageReference rows that point back to it through their
 * "LanguageConfiguration" column. Reference lists are loaded lazily into protected fields and
 * cached until RefreshDynamicValues clears them. The row can be read and written through the
 * persistence overrides, synchronised from XML, converted to and from a data object, or
 * deep-copied from another configuration. The static members wrap the generic Object queries and
 * SQL builders, typed to LanguageConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Objects.DataObjects;
using de.ixvivia.DatabaseManager.Objects;
using de.ixvivia.DatabaseManager.Objects.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract class LanguageConfigurationBase : Object
    {
        public override string DbTableName { get { return "LanguageConfiguration"; } }
        
        /// <summary>
        /// Maps an attribute name to a fresh object: "Languages" yields a reference composition
        /// linked back through the "LanguageConfiguration" column, the two derived lists yield a
        /// plain new Language, and any other name yields null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName) {
                case "Languages":
                    return NewComposition<LanguageReference>("LanguageConfiguration");
                case "AllowedLanguages":
                    return NewObject<Language>();
                case "ActiveLanguages":
                    return NewObject<Language>();
                default:    
                     return null;
            }
        }
        
        protected IList<LanguageReference> languages;
        public IList<LanguageReference> Languages
        {
            get {
                // The first access queries references whose "LanguageConfiguration" column equals
                // this Id, using this object's DbSettings. Because ?? only caches a non-null
                // result, a null query result is queried again on every access.
                return languages ?? (languages = ObjectsByValue<LanguageReference>("LanguageConfiguration", Id, DbSettings));
            }
        }
                
        protected IList<Language> allowedLanguages;
        public IList<Language> AllowedLanguages
        {
            get {
                // Cached like Languages; a null result from GetAllowedLanguages is recomputed on
                // the next access.
                return allowedLanguages ?? (allowedLanguages = GetAllowedLanguages());
            }
        }
                
        public virtual IList<Language> GetAllowedLanguages()
        {
            // Reads the first stored LanguageConfiguration, not this instance, and takes that
            // object's Languages. References without a Language are dropped, so three references
            // with one empty Language give two entries. Returns null when no configuration is
            // stored.
            var objects = FirstObject<LanguageConfiguration>();
            if (objects == null)
                return null;
            return objects.Languages.Where(x => x.Language != null).Select(x => x.Language).ToList();
        }
        
        public Language BaseLanguage { 
            get { return v_BaseLanguage._Value; }
            set
            {
                // The value is only assigned when it differs by Equals, so setting the current
                // language again leaves v_BaseLanguage untouched.
                if (!Equals(v_BaseLanguage._Value, value)) {
                    v_BaseLanguage._Value = value;
                }
            }
        }
        
        /// <summary>
        /// Created once in the constructor. Its Id is the value written to the BaseLanguage column.
        /// </summary>
        public 
ReferenceByIdValue<Language>v_BaseLanguage { 
            get;
        }
        
                
        protected IList<Language> activeLanguages;
        public IList<Language> ActiveLanguages
        {
            get {
                return activeLanguages ?? (activeLanguages = GetActiveLanguages());
            }
        }
                
        public virtual IList<Language> GetActiveLanguages()
        {
            // Returns null, not an empty list, when there are no references. ActiveLanguages
            // therefore stays uncached and may be null for callers.
            if (Languages != null && Languages.Any())
            {
                return Languages.Where(x => x.Language != null).Select(x => x.Language).ToList();
            }
            return null;
        }
        
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Only the base-language value is checked beyond the base class; changes inside the
        /// Languages collection are not considered here.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) {
                return true;
            } 
            if (v_BaseLanguage.IsAmended()) {
                return true;
            } 
            return false;
        }
        
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_BaseLanguage.Reinit();
        }
        
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <summary>
        /// Counts this object as one plus each reference's own count, so two references reporting 1
        /// each give 3.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1;
            count += (Languages == null ? 0 : Languages.Sum(x => x.GetCompositionObjectsCount()));
            return count;
        }
        
        /// <summary>
        /// Order matters: progress is reported, the base copies its values, then in quiet mode the
        /// base language is copied, existing references are deleted, and the source references are
        /// recreated. The null-conditional accesses give a null BaseLanguage and an empty copy list
        /// when source is null.
        /// </summary>
        public virtual void DeepCopyFrom(LanguageConfiguration source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try {
                BaseLanguage = source?.BaseLanguage;

                DeleteAllLanguages();
                CopyLanguagesFrom(source?.Languages, progressObserver);
                
            }
            finally
            {
                // Runs in finally so quiet mode ends even when deleting or copying throws.
                StopQuietMode();
            }
        }
        
        /// <summary>
        /// Deletes each current reference row in the database; a null list is a no-op.
        /// </summary>
        public void DeleteAllLanguages()
        {
            if (Languages == null)
                return;
            foreach (var composition in Languages)
            {
                composition.DeleteInDatabase();
            }
        }
        
        /// <summary>
        /// Each source reference becomes a new composition that is deep-copied, re-pointed at this
        /// object and written at once. A null source list copies nothing.
        /// </summary>
        public void CopyLanguagesFrom(IList<LanguageReference> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var sourceComposition in sourceComps)
            {
                var composition = NewComposition<LanguageReference>("LanguageConfiguration");
                composition.DeepCopyFrom(sourceComposition, progressObserver);
                // The cast is null if this instance is not a LanguageConfiguration.
                composition.LanguageConfiguration = this as LanguageConfiguration;
                composition.WriteToDatabase(true);
            }
        }
        
        /// <summary>
        /// Forces every value to load. It reads each property, resolves BaseLanguage and deep-loads
        /// each reference, all in quiet mode.
        /// </summary>
        public override void DeepLoad()
        {
            var startTime = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // The discards exist only to make the property getters run.
                _ = Id == null; 
                _ = Loid == null; 
                _ = CreatedOn == null; 
                _ = UpdatedOn == null; 
                _ = SortKey == null; 
                _ = BaseLanguage;
                foreach (var x in Languages) 
                {
                    x.DeepLoad();
                }
            }
            finally
            {
                // The duration is logged in finally, so a failed load is logged too.
                StopQuietMode();
                var currentMethod = MethodBase.GetCurrentMethod();
                if (currentMethod != null) Log.LogDuration(currentMethod, startTime, ToString());
            }
        }
        

        protected LanguageConfigurationBase()
        {
            // The column name given here matches the "BaseLanguage" entry in ColumnNames and the
            // key read in UpdateObjectFromPersistentValues.
            v_BaseLanguage = new ReferenceByIdValue<Language>(this, "BaseLanguage");
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            // The base class runs first; then every owned reference row is deleted, so the
            // references do not outlive this row.
            base.DeleteCompositions();
            if (Languages != null)
            {
                foreach (var composition in Languages)
                {
                    composition.DeleteInDatabase();
                }
            }
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing the caches makes the next access of each list query the database again.
            languages = null;
            allowedLanguages = null;
            activeLanguages = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // A missing key leaves the current base language as it is; a present key is assigned
            // quietly.
            if (value.ContainsKey("BaseLanguage")) v_BaseLanguage.AssignValueQuietly(value["BaseLanguage"], "BaseLanguage");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "BaseLanguage");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The referenced language's Id is stored, matching the assignment added above.
            AddDbParameter(parameters, "BaseLanguage", v_BaseLanguage.Id);
        }
        
        /// <summary>
        /// Processes each child element in quiet mode. Element names not handled in the switch,
        /// including AllowedLanguages and ActiveLanguages written by WriteXml, are skipped.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try {
                foreach (XmlNode child in node.ChildNodes) {
                    var innerText = child.InnerText;
                    var loidAttribute = child.Attributes?["Loid"]?.Value;
                    switch (child.Name) {
                        case "Loid":
                            // Empty text clears the Loid; the change is saved immediately.
                            Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                            UpdateObjectInDatabase();
                            break;
                    case "Languages":
                        // This object is saved before its references are matched and linked to it.
                        UpdateObjectInDatabase();
                            // This snapshot of the stored references drives the sync. Any
                            // reference not matched by an XML child is deleted afterwards. For
                            // example, stored A and B with XML listing B and a new C update B,
                            // create C and delete A.
                            var oldCollComps = Languages.Cast<Object>().ToList();
                            foreach (XmlNode compChild in child.ChildNodes) {
                                var compChildLoid = compChild.GetChildNodeValue("Loid");
                                var compChildAsString = compChild.GetChildNodeValue("AsString");
                                // A child with no Loid, or a Loid with no stored match, creates a
                                // new reference; a malformed Loid makes Guid.Parse throw.
                                var comp = (string.IsNullOrEmpty(compChildLoid) ? null : CompositionByValue<LanguageReference>("LanguageConfiguration", "Loid", Guid.Parse(compChildLoid))) ??
                                           NewComposition<LanguageReference>("LanguageConfiguration");
                                // For a newly created composition this removes nothing.
                                oldCollComps.Remove(comp);
                                comp.UpdateFromXml(compChild);
                                comp.LanguageConfiguration = this as LanguageConfiguration;
                                comp.UpdateObjectInDatabase();
                            }
                            foreach (var oldComp in oldCollComps)
                            {
                                oldComp.DeleteInDatabase();
                            }
                            break;
                        case "BaseLanguage":
                            // BaseLanguage is looked up among AllowedLanguages by the Loid
                            // attribute first, then by a Name equal to the element text. No match,
                            // or an empty attribute, gives null. A malformed Loid attribute makes
                            // Guid.Parse throw once the list has an entry to test.
                            BaseLanguage = string.IsNullOrEmpty(loidAttribute)
                                ? null
                                : AllowedLanguages?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ??
                                  AllowedLanguages?.FirstOrDefault(x => Equals(x.Name, innerText));
                            break;
                        default:
                            continue;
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
            // The derived lists are exported too, although UpdateFromXml does not read them back.
            writer.IncludeElement("Languages", Languages?.Select(x => x).ToArray());
            writer.WriteElement("AllowedLanguages", AllowedLanguages?.Select(x => x).ToArray());
            writer.WriteElement("BaseLanguage", BaseLanguage);
            writer.WriteElement("ActiveLanguages", ActiveLanguages?.Select(x => x).ToArray());
        }

        /// <summary>
        /// Collections become lists of Loids, skipping items without one. BaseLanguage becomes its
        /// nullable Loid.
        /// </summary>
        public DataObjects.LanguageConfiguration ToDataObject()
        {
            var ret = new DataObjects.LanguageConfiguration()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            ret.Languages = Languages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            ret.AllowedLanguages = AllowedLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            ret.BaseLanguage = BaseLanguage?.Loid;
            ret.ActiveLanguages = ActiveLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            return ret;
        }
        
        /// <summary>
        /// Applies only Loid, the timestamps and the base language resolved by Loid. Id, SortKey
        /// and the Loid lists of the data object are not applied.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.LanguageConfiguration from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            BaseLanguage = ObjectByLoid<Language>(from.BaseLanguage);
        }

        public override string EntityName { get { return "Konfiguration Sprachen (Core)"; } }
            
        public static LanguageConfiguration NewObject()
        {
            return NewObject<LanguageConfiguration>();
        }

        /// <summary>
        /// Without an inverse attribute every stored configuration is used. Otherwise only rows
        /// whose column equals the target's Id are used, and that Id is null when the target is not
        /// an Object. Keys combine ToString with the technical Id, and a duplicate key makes
        /// ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            return (string.IsNullOrEmpty(inverseAttributeName)
            ? AllObjects()
            : ObjectsByValue<LanguageConfiguration>(inverseAttributeName, (inverseAttributeTarget as Object)?.Id))
               .Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }


        public static IList<LanguageConfiguration> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<LanguageConfiguration>(settings);
        }
        
        public static IList<LanguageConfiguration> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo,
            int? knownUpToId)
        {
            // The doubled braces survive interpolation as {0}, {1} and {2} for string.Format.
            // Joins, conditions and the known-up-to condition are inserted as given. "1=1" lets
            // each appended condition begin with its own connective. Ordering by UpdatedOn then Id
            // returns ten rows per call after the known position.
            var sql = 
$@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {{0}}
where
    1=1
    {{1}}
    {{2}}
order by
    x.UpdatedOn asc,
    x.Id asc";
            return ObjectsUsingSql<LanguageConfiguration>(string.Format(sql, additionalJoins, additionalConditions, GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")));
        }

        
        
        public static string GetColumnNamesAsString(string prefix)
        {
            // The prefix "x" gives "x.[Id]", "x.[Loid]" and so on through "x.[BaseLanguage]",
            // comma-separated.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static LanguageConfiguration ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<LanguageConfiguration>(id, settings);
        }
        
        public static LanguageConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<LanguageConfiguration>(loid, settings);
        }

        public static LanguageConfiguration OwnObject()
        {
            return Object.OwnObject<LanguageConfiguration>();
        }
        
        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<LanguageConfiguration>(columnName, value);
        }
        
        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<LanguageConfiguration>(sql, settings);
        }
        
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with as, so a non-string value becomes a null pattern.
            return Object.BuildSelectStatement(typeof(LanguageConfiguration), 
                new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(LanguageConfiguration), 
                new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Object.BuildSelectStatement(typeof(LanguageConfiguration), condition);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in an array; null is passed on as null.
            return Object.BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns == null ? null : new [] {orderByColumns}, name);
        }
    
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns,
            String tableNameInSql)
        {
            return Object.BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, tableNameInSql);
        }
        
        public static readonly string TableName = "LanguageConfiguration";
        /// <summary>
        /// Languages is not a column here because its rows live in the reference table; only
        /// BaseLanguage is stored beyond the common columns.
        /// </summary>
        public static readonly string[] ColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "BaseLanguage"};
        public static readonly string[] AllColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "BaseLanguage"};
        public static readonly string[] CompositionPropertyNames = {"Languages"};
        public static readonly string IdentifyingAttributeName = "";
        
           }
}
