/*
 * Represents a language configuration stored in the LanguageConfiguration table. It holds one base
 * language reference and a composition of LanguageReference rows, and it derives the allowed and
 * active language lists from those rows. The lazily loaded lists are cached in protected fields,
 * which RefreshDynamicValues clears and XML import partly clears. Values come in from XML, JSON
 * data objects or database rows and go out to XML, data objects and SQL through the base Object
 * machinery. Methods that change state run inside quiet or batch mode, and the mode is always
 * stopped in a finally block.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// Abstract persistent object whose static helpers forward to the generic base queries with
/// LanguageConfiguration as the type argument.
/// </summary>
public abstract class LanguageConfigurationBase : Object
{
        /// <summary>
        /// Caches for the three list properties. A null field means the list has not been loaded
        /// yet, so the next getter call queries or computes it again.
        /// </summary>
        protected IList<LanguageReference> languages;
        protected IList<Language> allowedLanguages;
        protected IList<Language> activeLanguages;

        protected LanguageConfigurationBase()
        {
            // Binds the base language to the "BaseLanguage" column as a reference stored by Id.
            // This holder is what IsAmended, ReinitValues and the update command read.
            v_BaseLanguage = new ReferenceByIdValue<Language>(this, "BaseLanguage", false, false);
        }

        public Language BaseLanguage
        {
            get => v_BaseLanguage._Value;
            set
            {
                // Reassigning the language already held leaves the value holder untouched, because
                // the holder's setter is only called when Equals reports a difference.
                if (!Equals(v_BaseLanguage._Value, value))
                {
                    v_BaseLanguage._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Language> v_BaseLanguage { get; }

        /// <summary>
        /// Loads the LanguageReference rows whose LanguageConfiguration column equals this object's
        /// Id. The list is cached after the first read. If the query returns null, the next access
        /// queries again.
        /// </summary>
        public IList<LanguageReference> Languages =>
            languages ??= ObjectsByValue<LanguageReference>("LanguageConfiguration", Id, DbSettings);

        public override string EntityName => "language configuration";
        public override string EntityTechnicalName => "LanguageConfiguration";
        public override bool IsModelData => false;
        /// <summary>
        /// Derived lists. They are computed on first access and cached until RefreshDynamicValues
        /// or an XML import resets the field.
        /// </summary>
        public IList<Language> AllowedLanguages => allowedLanguages ??= GetAllowedLanguages();
        public IList<Language> ActiveLanguages => activeLanguages ??= GetActiveLanguages();
        public override string DbTableName => "LanguageConfiguration";

        public static readonly string TableName = "LanguageConfiguration";
        /// <summary>
        /// GetColumnNamesAsString reads ColumnNames. AllColumnNames currently holds the same six
        /// entries.
        /// </summary>
        public static readonly string[] ColumnNames =
            { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "BaseLanguage" };
        public static readonly string[] AllColumnNames =
            { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "BaseLanguage" };
        public static readonly string[] CompositionPropertyNames = { "Languages" };
        /// <summary>
        /// Prefixes and brackets each column. For prefix "x" the entries become x.[Id], x.[Loid]
        /// and so on, joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static readonly string IdentifyingAttributeName = $"";

        /// <summary>
        /// Creates an empty object for a named attribute. "Languages" yields a composition owned
        /// through the LanguageConfiguration column. The two derived lists yield a plain new
        /// Language. Any other name returns null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            return attributeName switch
            {
                "Languages" => NewComposition<LanguageReference>("LanguageConfiguration"),
                "AllowedLanguages" => NewObject<Language>(),
                "ActiveLanguages" => NewObject<Language>(),
                _ => null
            };
        }

        /// <summary>
        /// Takes the Language of each reference and drops references without one. For example,
        /// three references where one has a null Language give two languages. When there are no
        /// references the result is null, not an empty list.
        /// </summary>
        public virtual IList<Language> GetAllowedLanguages()
        {
            if (Languages != null && Languages.Any())
            {
                return Languages.Where(x => x.Language != null).Select(x=>x.Language).ToList();
            }

            return null;
        }

        /// <summary>
        /// Reads the references of the configuration returned by FirstObject, not this instance's
        /// own references. Every instance therefore reports the same active list. The result is
        /// null when no configuration exists.
        /// </summary>
        public virtual IList<Language> GetActiveLanguages()
        {
            var languageConfiguration = FirstObject<LanguageConfiguration>();
            if (languageConfiguration == null)
            {
                return null;
            }

            return languageConfiguration.Languages
                .Where(x => x.Language != null)
                .Select(x=>x.Language)
                .ToList();
        }

        /// <summary>
        /// Counts this object as one and adds each reference's own count. Two references that each
        /// report 1 give 3.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var count = 1;
            count += Languages?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return count;
        }

        /// <summary>
        /// Reports progress before any copying. It then copies the base values and, in quiet mode,
        /// replaces the base language and all references. With a null source the base language
        /// becomes null and the existing references are deleted with nothing copied in.
        /// </summary>
        public virtual void DeepCopyFrom(LanguageConfiguration source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                BaseLanguage = source?.BaseLanguage;
                // The old references are deleted before the copies are written, so the stored rows
                // never hold both sets at the end.
                DeleteAllLanguages();
                CopyLanguagesFrom(source?.Languages, progressObserver);
            }
            finally
            {
                StopQuietMode();
            }
        }

        public void DeleteAllLanguages()
        {
            if (Languages == null)
            {
                return;
            }
            foreach (var languageReference in Languages)
            {
                languageReference.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Each source reference becomes a fresh composition that is deep copied and then re-owned.
        /// The owner is assigned after the copy, so the written row points to this configuration.
        /// The cast gives null if this instance is not a LanguageConfiguration.
        /// </summary>
        public void CopyLanguagesFrom(IList<LanguageReference> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
            {
                return;
            }

            foreach(var source in sourceComps)
            {
                LanguageReference languageReference = NewComposition<LanguageReference>("LanguageConfiguration");
                languageReference.DeepCopyFrom(source, progressObserver);
                languageReference.LanguageConfiguration = this as LanguageConfiguration;
                languageReference.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// The reads below are kept only for what their getters do.
        /// </summary>
        public override void DeepLoad()
        {
            // The start time is taken before the base load, and the duration is logged in finally,
            // so it is recorded even when loading throws.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = BaseLanguage;

                // Recurses into each reference so the whole composition is loaded.
                if (Languages != null) foreach (var comp in Languages) comp.DeepLoad();
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        /// <summary>
        /// Handles each child element by its name and ignores names it does not know.
        /// ExecuteSubsequentTasks runs once after all children, still inside quiet mode.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var innerText = childNode.InnerText;
                    var loidAttribute = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            // Empty text clears the Loid. Any other text must be a valid Guid, or
                            // the Guid constructor throws. The object is saved right away.
                            Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                            UpdateObjectInDatabase();
                            break;
                        case "Languages":
                            // Saves this object before its references are matched and written.
                            UpdateObjectInDatabase();
                            // Snapshot of the current references. Entries that match an XML child
                            // are removed from it, and whatever remains is deleted. For example,
                            // with stored A, B and C and XML listing A and C, only B is deleted.
                            var obsoleteLanguages = Languages.Cast<Object>().ToList();
                            foreach (XmlNode languageNode in childNode.ChildNodes)
                            {
                                // A child with a Loid is looked up among this configuration's
                                // compositions, and Guid.Parse throws on a malformed value. A
                                // missing Loid, or one that is not found, produces a new
                                // composition.
                                var languageLoid = XmlNodeExtension.GetChildNodeValue(languageNode, "Loid");
                                var languageReference = string.IsNullOrEmpty(languageLoid)
                                    ? null
                                    : CompositionByValue<LanguageReference>("LanguageConfiguration", "Loid", Guid.Parse(languageLoid));
                                languageReference ??= NewComposition<LanguageReference>("LanguageConfiguration");
                                // A newly created reference is not in the snapshot, so this
                                // removal does nothing for it.
                                obsoleteLanguages.Remove(languageReference);
                                languageReference.UpdateFromXml(languageNode);
                                languageReference.LanguageConfiguration = this as LanguageConfiguration;
                                languageReference.UpdateObjectInDatabase();
                            }
                            foreach (var obsoleteLanguage in obsoleteLanguages)
                            {
                                obsoleteLanguage.DeleteInDatabase();
                            }
                            // Clears the caches so later reads, including a BaseLanguage element
                            // further down, see the imported references. The activeLanguages cache
                            // is left as it is.
                            languages = null;
                            allowedLanguages = null;
                            break;
                        case "BaseLanguage":
                            // Matches by the Loid attribute first and falls back to a Name equal
                            // to the element text. The name fallback only runs when the attribute
                            // is present, because an empty attribute yields null at once. The
                            // lookup uses AllowedLanguages, so it depends on whether the Languages
                            // element came earlier.
                            BaseLanguage = string.IsNullOrEmpty(loidAttribute)
                                ? null
                                : AllowedLanguages?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid))
                                  ?? AllowedLanguages?.FirstOrDefault(x => Equals(x.Name, innerText));
                            break;
                    }
                }
                // Runs only when every child was processed without throwing.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Reading the derived properties here can trigger their database loads. ActiveLanguages
        /// comes from the first stored configuration.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            XmlWriterExtension.IncludeElement(writer, "Languages", Languages?.ToArray<Object>());
            XmlWriterExtension.WriteElement(writer, "AllowedLanguages", AllowedLanguages?.ToArray<Object>());
            XmlWriterExtension.WriteElement(writer, "BaseLanguage", (Object)BaseLanguage);
            XmlWriterExtension.WriteElement(writer, "ActiveLanguages", ActiveLanguages?.ToArray<Object>());
        }

        /// <summary>
        /// Always fills the scalar fields. Each relation is added only when the form view needs
        /// data for the matching model attribute, identified by a fixed Loid. If the form view or
        /// the entity's attribute list is missing, only the scalars are returned. List entries
        /// without a Loid are skipped.
        /// </summary>
        public DataObjects.LanguageConfiguration ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.LanguageConfiguration
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            if (formView == null)
            {
                return result;
            }
            var siblingAttributes = EntityBase.ObjectByLoid(new Guid("18540361-405c-4d89-8df4-67f6c17f0961"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (siblingAttributes == null || !siblingAttributes.Any())
            {
                return result;
            }
            if  (formView.NeedsDataFor(siblingAttributes.FirstOrDefault(x => x.Loid == new Guid("52bfb51f-076c-4c77-89b9-59bde58a1895"))))
            {
                result.Languages = Languages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }
            if  (formView.NeedsDataFor(siblingAttributes.FirstOrDefault(x => x.Loid == new Guid("36ce2b8e-cb1d-4ad6-a070-2b5fa8cbbea4"))))
            {
                result.AllowedLanguages = AllowedLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }
            if  (formView.NeedsDataFor(siblingAttributes.FirstOrDefault(x => x.Loid == new Guid("dc7f791f-578e-4a30-81fb-d181c96d9e62"))))
            {
                result.BaseLanguage = BaseLanguage?.Loid;
            }
            if  (formView.NeedsDataFor(siblingAttributes.FirstOrDefault(x => x.Loid == new Guid("d632930e-4a94-412b-a84d-4833c4f27450"))))
            {
                result.ActiveLanguages = ActiveLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }

            return result;
        }

        /// <summary>
        /// Same rules as the form view variant, but driven by a table view. The attribute Loids
        /// must match those in the form view method.
        /// </summary>
        public DataObjects.LanguageConfiguration ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.LanguageConfiguration
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            if (tableView == null)
            {
                return result;
            }
            var siblingAttributes = EntityBase.ObjectByLoid(new Guid("18540361-405c-4d89-8df4-67f6c17f0961"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (siblingAttributes == null || !siblingAttributes.Any())
            {
                return result;
            }
            if  (tableView.NeedsDataFor(siblingAttributes.FirstOrDefault(x => x.Loid == new Guid("52bfb51f-076c-4c77-89b9-59bde58a1895"))))
            {
                result.Languages = Languages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }
            if  (tableView.NeedsDataFor(siblingAttributes.FirstOrDefault(x => x.Loid == new Guid("36ce2b8e-cb1d-4ad6-a070-2b5fa8cbbea4"))))
            {
                result.AllowedLanguages = AllowedLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }
            if  (tableView.NeedsDataFor(siblingAttributes.FirstOrDefault(x => x.Loid == new Guid("dc7f791f-578e-4a30-81fb-d181c96d9e62"))))
            {
                result.BaseLanguage = BaseLanguage?.Loid;
            }
            if  (tableView.NeedsDataFor(siblingAttributes.FirstOrDefault(x => x.Loid == new Guid("d632930e-4a94-412b-a84d-4833c4f27450"))))
            {
                result.ActiveLanguages = ActiveLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
            }

            return result;
        }

        /// <summary>
        /// Scalar fields only. No relation is loaded.
        /// </summary>
        public DataObjects.LanguageConfiguration ToLightWeightDataObject()
        {
            var result = new DataObjects.LanguageConfiguration
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            return result;
        }


        /// <summary>
        /// Full conversion. Every relation is turned into Loids, and each list reads its property,
        /// which loads it if it is not cached.
        /// </summary>
        public DataObjects.LanguageConfiguration ToDataObject()
        {
            var result = new DataObjects.LanguageConfiguration
            {
                Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey,
                Languages = Languages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
                AllowedLanguages = AllowedLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
                BaseLanguage = BaseLanguage?.Loid,
                ActiveLanguages = ActiveLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList()
            };
            return result;
        }
        /// <summary>
        /// Fields missing in the data object keep their current value through ??. BaseLanguage is
        /// always reassigned from the looked-up Loid. Batch mode wraps the assignments and is
        /// stopped even on error.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.LanguageConfiguration from)
        {
            StartBatchMode();
            try
            {
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                BaseLanguage = ObjectByLoid<Language>(from.BaseLanguage);
            }
            finally
            {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Returns null for null or empty input. Any parse or read error is logged together with
        /// the JSON text, and null is returned. The base language is read from the key
        /// "BaseLanguageLoid". The language lists are not read.
        /// </summary>
        public static DataObjects.LanguageConfiguration Deserialize(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                using(var doc = JsonDocument.Parse(json))
                {
                    var root = doc.RootElement; 
                    return new DataObjects.LanguageConfiguration
                    {
                        Loid = root.GetGuidValue("Loid"),
                        CreatedOn = root.GetInstantValue("CreatedOn"),
                        UpdatedOn = root.GetInstantValue("UpdatedOn"),
                        SortKey = root.GetIntegerValue("SortKey"),
                        BaseLanguage = root.GetGuidValue("BaseLanguageLoid"),
                    };
                }
            }
            catch (Exception e)
            {
                Log.Error(e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
            }
        }
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Amended when the base values or the base language holder report a change.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_BaseLanguage.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            // Resets the base language holder together with the inherited values.
            v_BaseLanguage.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Deletes each stored reference after the base deletions.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            if (Languages != null) foreach (var comp in Languages) comp.DeleteInDatabase();
        }

        /// <summary>
        /// Clears all three caches so the next access reloads them.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            languages = null;
            allowedLanguages = null;
            activeLanguages = null;
        }

protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Assigns quietly and only when the row contains the column, so partial rows leave the
            // base language untouched.
            if (value.ContainsKey("BaseLanguage")) v_BaseLanguage.AssignValueQuietly(value["BaseLanguage"], "BaseLanguage");
        }

        /// <summary>
        /// This assignment and the parameter added in AddUpdateCommandParameters use the same name
        /// and must stay paired.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "BaseLanguage");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Stores the referenced language's Id, not the object.
            AddDbParameter(parameters, "BaseLanguage", v_BaseLanguage.Id);
        }

        public static LanguageConfiguration NewObject()
        {
            return NewObject<LanguageConfiguration>();
        }

        /// <summary>
        /// Builds a map from a display key, the object's text plus its technical Id string, to its
        /// Id. Objects without an Id are skipped. If no inverse name is given, all objects are
        /// used. ToDictionary throws if two keys coincide.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;

            return (string.IsNullOrEmpty(inverseAttributeName) 
                    ? AllObjects() 
                    : ObjectsByValue<LanguageConfiguration>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(
                    x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id ?? default);
        }

        public static IList<LanguageConfiguration> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<LanguageConfiguration>(settings);
        }

        /// <summary>
        /// Returns at most 10 rows, ordered by UpdatedOn and then Id, after the known-up-to
        /// position. The joins and conditions are inserted verbatim. Because the where clause
        /// starts with 1=1, each added condition must begin with a connector such as "and".
        /// </summary>
        public static IList<LanguageConfiguration> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            return ObjectsUsingSql<LanguageConfiguration>(
                $@"select top 10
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
    x.Id asc");
        }

        public static LanguageConfiguration ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<LanguageConfiguration>(id, settings);
        }

        public static LanguageConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<LanguageConfiguration>(loid, settings);
        }

        public static LanguageConfiguration OwnObject()
        {
            return OwnObject<LanguageConfiguration>();
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value);
        }

        public static IList<LanguageConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<LanguageConfiguration>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with as, so any value that is not a string becomes null in the
            // like condition.
            return BuildSelectStatement(typeof(LanguageConfiguration), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, (OrderByColumn)null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, tableNameInSql: null, distinct: false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // Wraps a single order column in an array, or passes null when none is given.
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns == null ? null : new[]{orderByColumns}, tableNameInSql: name, distinct: false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, tableNameInSql);
        }
}
