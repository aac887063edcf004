/*
 * Persists a language configuration as one LanguageConfiguration row with a BaseLanguage reference
 * column, plus LanguageReference rows linked back through their LanguageConfiguration column.
 * Languages, AllowedLanguages and ActiveLanguages are lazily cached lists, and
 * RefreshDynamicValues clears all three. DeepCopyFrom and UpdateFromXml rebuild the composition,
 * writing or deleting each LanguageReference in the database one by one. The persistence overrides
 * add BaseLanguage to the base class's loading, update SQL, change tracking and XML handling. The
 * static members forward to the generic base-class queries with LanguageConfiguration as the type.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.ViewModels;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;

namespace de.ixvivia.Share.Objects.Objects
{
    public abstract class LanguageConfigurationBase : Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Loads the LanguageReference rows whose LanguageConfiguration column equals this Id, and
        /// caches them until RefreshDynamicValues sets the field back to null. A null result is not
        /// kept, so the query runs again on the next read.
        /// </summary>
        public IList<LanguageReference> Languages => languages ??= ObjectsByValue<LanguageReference>("LanguageConfiguration", Id, DbSettings);
        private IList<LanguageReference> languages;
        public override string DbTableName => "LanguageConfiguration";
        protected IList<Language> allowedLanguages;
        /// <summary>
        /// A null result is not cached either, so GetAllowedLanguages runs again on every read
        /// until it returns a list.
        /// </summary>
        public IList<Language> AllowedLanguages => allowedLanguages ?? (allowedLanguages = GetAllowedLanguages());

        public virtual IList<Language> GetAllowedLanguages()
        {
            // Reads the LanguageConfiguration that FirstObject returns, not this instance's own
            // Languages, and gives null when there is none.
            var config = FirstObject<LanguageConfiguration>();
            return config?.Languages.Where(x => x.Language != null).Select(x => x.Language).ToList();
        }

        public Language BaseLanguage
        {
            get
            {
                return v_BaseLanguage._Value;
            }
            set
            {
                lock (this)
                {
                    // An equal value leaves v_BaseLanguage untouched.
                    if (!Equals(v_BaseLanguage._Value, value))
                        v_BaseLanguage._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Language> v_BaseLanguage { get; }
        protected LanguageConfigurationBase()
        {
            v_BaseLanguage = new ReferenceByIdValue<Language>(this, "BaseLanguage", false);
        }
        protected IList<Language> activeLanguages;
        public IList<Language> ActiveLanguages => activeLanguages ?? (activeLanguages = GetActiveLanguages());

        public virtual IList<Language> GetActiveLanguages()
        {
            // A null or empty Languages gives null, not an empty list. Example: three references,
            // one with a null Language, give a list of two.
            if (Languages is not { Count: > 0 }) return null;
            return Languages.Where(x => x.Language != null).Select(x => x.Language).ToList();
        }

        public int GetCompositionObjectsCount()
        {
            // Starts at 1 for this object. Example: two references that each report 1 give 3.
            var count = 1;
            count += Languages?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return count;
        }

        public virtual void DeepCopyFrom(LanguageConfiguration source, ProgressObserver progressObserver = null)
        {
            // The progress step is counted before any copying, and a null source still counts one
            // step.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            DeepCopyFrom((Charis.Objects.Abstract.Object)source);
            // Quiet mode wraps the property and composition changes, and the finally block turns
            // it off even if a copy throws.
            StartQuietMode();
            try
            {
                BaseLanguage = source?.BaseLanguage;

                // Old references are deleted before the copies are written, so the result holds
                // only the source's entries.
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
            // Only deletes the rows; the cached languages list keeps its entries until
            // RefreshDynamicValues clears it.
            if (Languages is null) return;
            foreach (var comp in Languages)
            {
                comp.DeleteInDatabase();
            }
        }

        public void CopyLanguagesFrom(IList<LanguageReference> sourceComps,
            ProgressObserver progressObserver = null)
        {
            if (sourceComps is null) return;
            foreach (var source in sourceComps)
            {
                // Each source entry gets a fresh composition, so copies never share rows with the
                // source.
                var comp = NewComposition<LanguageReference>("LanguageConfiguration");
                comp.DeepCopyFrom(source, progressObserver);
                // The cast gives null if this instance is another subclass of
                // LanguageConfigurationBase.
                comp.LanguageConfiguration = this as LanguageConfiguration;
                comp.WriteToDatabase(true);
            }
        }

        public override void DeepLoad()
        {
            // Taken before base.DeepLoad so that the logged duration covers the whole load.
            var t = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { }
                if (!CreatedOn.HasValue) { }
                if (!UpdatedOn.HasValue) { }
                if (!SortKey.HasValue) { }
                if (BaseLanguage is null) { }
                foreach (var comp in this.Languages)
                {
                    comp.DeepLoad();
                }
            }
            finally
            {
                StopQuietMode();
                // Runs in finally, so the duration is logged even when loading a reference throws.
                Logging.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), t, ToString());
            }
        }
        public override void ReinitValues()
        {
            base.ReinitValues();

            // Resets the BaseLanguage holder after the base values.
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
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            if (Languages is not null)
                foreach (var obj in Languages) obj.DeleteInDatabase();

        }
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing the caches makes the next read of Languages, AllowedLanguages or
            // ActiveLanguages query again.
            languages = null;
            allowedLanguages = null;
            activeLanguages = null;
        }
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // A dictionary without the key leaves the current BaseLanguage as it is.
            if (value.ContainsKey("BaseLanguage"))
                v_BaseLanguage.AssignValueQuietly(value["BaseLanguage"], "BaseLanguage");
        }
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The column name must match the parameter added in AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "BaseLanguage");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Stores the referenced Language's Id, not the object.
            AddDbParameter(parameters, "BaseLanguage", v_BaseLanguage.Id);
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            // A changed BaseLanguage alone is enough to count the object as amended.
            if (v_BaseLanguage.IsAmended()) return true;
            return false;
        }
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach (XmlNode element in node.ChildNodes)
            {
                var asString = element.InnerText;
                // The Loid attribute is read from every child but used only by the BaseLanguage
                // case.
                var loid = element.Attributes?["Loid"]?.Value;

                switch (element.Name)
                {
                    case "Languages":
                        // Starts as every existing reference. Each matched or created entry is
                        // removed, and whatever is left is deleted at the end. Example: existing
                        // A, B and C with XML entries A and D update A, create D and delete B and
                        // C.
                        var comps = Languages.Cast<Charis.Objects.Abstract.Object>().ToList();
                        foreach (XmlNode childNode in element.ChildNodes)
                        {
                            var sloid = childNode.GetChildNodeValue("Loid");
                            var sasString = childNode.GetChildNodeValue("AsString");
                            // Matches by Loid first, then by AsString, and creates a new entry
                            // only when neither matches. A child without a Loid skips the Loid
                            // match; Guid.Parse throws on a malformed one.
                            var comp =
                                (string.IsNullOrEmpty(sloid) ? null : CompositionByValue<LanguageReference>("LanguageConfiguration", "Loid", Guid.Parse(sloid), (DatabaseSettings)null))
                                ??
                                CompositionByValue<LanguageReference>("LanguageConfiguration", "AsString", sasString, (DatabaseSettings)null)
                                ??
                                NewComposition<LanguageReference>("LanguageConfiguration");
                            // A match found by CompositionByValue that is not in the list leaves
                            // the list unchanged.
                            comps.Remove(comp);
                            comp.UpdateFromXml(childNode);
                            comp.LanguageConfiguration = this as LanguageConfiguration;
                            comp.WriteToDatabase(true);
                        }
                        foreach (var obj in comps) obj.DeleteInDatabase();
                        break;

                    case "BaseLanguage":
                        // An empty Loid clears the base language. Otherwise it matches
                        // AllowedLanguages by Loid, then by Name against the element text, and
                        // gives null if neither matches or AllowedLanguages is null. A malformed
                        // Loid makes Guid.Parse throw inside the lambda.
                        BaseLanguage = string.IsNullOrEmpty(loid)
                            ? null
                            : (AllowedLanguages?.FirstOrDefault(x => Equals(Guid.Parse(loid), x.Loid))
                              ?? AllowedLanguages?.FirstOrDefault(x => Equals(x.Name, asString)));
                        break;


                }
            }
        }
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Languages goes through IncludeElement, while the other lists use WriteElement. Only
            // Languages and BaseLanguage are read back by UpdateFromXml.
            writer.IncludeElement("Languages", Languages?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());
            // Reading AllowedLanguages and ActiveLanguages here fills their caches if they are
            // still empty.
            writer.WriteElement("AllowedLanguages", AllowedLanguages?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());
            writer.WriteElement("BaseLanguage", (Charis.Objects.Abstract.Object)BaseLanguage);
            writer.WriteElement("ActiveLanguages", ActiveLanguages?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());
        }
        public override string EntityName => "Konfiguration Sprachen (Core)";
        public static LanguageConfiguration NewObject() { return NewObject<LanguageConfiguration>(); }
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // The key is the target's Id when the target is a Charis Object, and null otherwise.
            var key = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // Without an attribute name it maps all objects. Objects without an Id are skipped,
            // and two objects with the same key make ToDictionary throw.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<LanguageConfiguration>() : ObjectsByValue<LanguageConfiguration>(inverseAttributeName, key))
                .Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        public static IList<LanguageConfiguration> AllObjects(DatabaseSettings settings = null) { return AllObjects<LanguageConfiguration>(settings); }
        public static LanguageConfiguration ObjectById(int? id, DatabaseSettings settings = null) { return ObjectById<LanguageConfiguration>(id, settings); }
        public static LanguageConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return ObjectByLoid<LanguageConfiguration>(loid, settings); }
        public static LanguageConfiguration OwnObject() { return OwnObject<LanguageConfiguration>(); }
        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, bool? value) { return ObjectsByValue<LanguageConfiguration>(columnName, value); }
        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, Guid? value) { return ObjectsByValue<LanguageConfiguration>(columnName, value); }
        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, DateTime? value) { return ObjectsByValue<LanguageConfiguration>(columnName, value); }
        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, int? value) { return ObjectsByValue<LanguageConfiguration>(columnName, value); }
        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, decimal? value) { return ObjectsByValue<LanguageConfiguration>(columnName, value); }
        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, string value) { return ObjectsByValue<LanguageConfiguration>(columnName, value); }
        public static IList<LanguageConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return ObjectsUsingSql<LanguageConfiguration>(sql, settings); }
        /// <summary>
        /// A value that is not a string becomes null in the LIKE condition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) { return BuildSelectStatement(typeof(LanguageConfiguration), new LikeCondition(columnName, value as string)); }
        public static string BuildSelectStatement(string columnName, object value) { return BuildSelectStatement(typeof(LanguageConfiguration), new EqualCondition(new EqualColumn(columnName), value)); }
        public static string BuildSelectStatement(SqlCondition condition) { return BuildSelectStatement(typeof(LanguageConfiguration), condition, (OrderByColumn)null); }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, null); }
        /// <summary>
        /// A single order column is wrapped in an array, and null stays null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name); }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) { return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, null); }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) { return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, tableNameInSql); }
        public static readonly string TableName = "LanguageConfiguration";
        /// <summary>
        /// BaseLanguage is the only column added beyond the base columns.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "BaseLanguage" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "BaseLanguage" };
        /// <summary>
        /// Languages is the only composition, matching what DeleteCompositions removes.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] { "Languages" };
        public static readonly string IdentifyingAttributeName = "";
    }
}
