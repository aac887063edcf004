/*
 * Maps a language configuration to the LanguageConfiguration table, the XML format and the
 * data-object forms. It holds a base language reference and a composition of LanguageReference
 * children. The Languages, AllowedLanguages and ActiveLanguages lists are loaded lazily into
 * cached fields, which RefreshDynamicValues or an XML import of Languages clear so the next access
 * queries again. AllowedLanguages is built from Languages, while ActiveLanguages comes from the
 * object returned by FirstObject<LanguageConfiguration>(). Copying, loading and XML import run in
 * quiet mode, which is always stopped in a finally block, and the static helpers pass the concrete
 * LanguageConfiguration type to the generic base queries.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using System.Xml;
using System.Reflection;
using System.Globalization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Language configuration for the instance
    /// </summary>
    public abstract class LanguageConfigurationBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        #region constants

        /// <summary>
        /// Name of the table in the database storing LanguageConfigurationBase objects
        ///</summary >
        public static readonly string TableName = @"LanguageConfiguration";

        /// <summary>
        /// Column names in the table storing LanguageConfigurationBase objects
        ///</summary >
        public static readonly string[] ColumnNames = { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"BaseLanguage" };

        /// <summary>
        /// Holds the same six columns as ColumnNames; the three language lists have no column here
        /// because they are read through LanguageReference rows or built from them.
        /// </summary>
        public static readonly string[] AllColumnNames = { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"BaseLanguage" };

        /// <summary>
        /// Attribute names local to this class which have a composition relationship with another class of the same package.
        /// The order of their appearance defines the order in which the referred objects are deleted in the database.
        ///</summary >
        public static readonly string[] CompositionPropertyNames = { @"Languages" };

        public static readonly string IdentifyingAttributeName = @"";

        #endregion constants

        #region amendable attributes

        /// <summary>
        /// The languages
        ///</summary >
        protected IList<LanguageReference> languages;

        /// <summary>
        /// The allowed languages
        ///</summary >
        protected IList<Language> allowedLanguages;

        /// <summary>
        /// The active languages
        ///</summary >
        protected IList<Language> activeLanguages;

        /// <summary>
        /// Returns the same table name as the static TableName field.
        /// </summary>
        public override string DbTableName { get { return @"LanguageConfiguration"; } }

        /// <summary>
        /// Creates a new <see cref="Object"/> suitable for the given attribute,
        /// or null if the attribute is unknown.
        /// </summary>
        /// <param name="attributeName"> the attribute the new <see cref="Object"/> is created for </param>
        public override Object AddObjectFor (string attributeName)
        {
            // Languages yields a new composition child tied to this configuration through its
            // LanguageConfiguration column, the two built lists yield plain Language objects, and
            // any other name yields null.
            switch (attributeName)
            {
                case @"Languages":
                    return this.NewComposition<LanguageReference>(@"LanguageConfiguration");
                case @"AllowedLanguages":
                    return Object.NewObject<Language>();
                case @"ActiveLanguages":
                    return Object.NewObject<Language>();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Getter returns the list of languages permitted fo the given configuration instance.
        ///</summary>
        public virtual IList<Language> GetAllowedLanguages()
        {
            // Drops references whose Language is null; for example three references with one unset
            // Language give a list of two. A null or empty Languages gives null, not an empty
            // list, so callers must check for null.
            return Languages != null && Languages.Any()
                ? Languages.Where(x => x.Language != null).Select(x => x.Language).ToList()
                : null;
        }

        /// <summary>
        /// Getter returns the list of active languages for the instance configuration.
        ///</summary>
        public virtual IList<Language> GetActiveLanguages()
        {
            // The result does not depend on this instance's own Languages; when FirstObject
            // returns null, the whole result is null.
            return FirstObject<LanguageConfiguration>()?.Languages.Where(x => x.Language != null).Select(x => x.Language).ToList();
        }

        public int GetCompositionObjectsCount()
        {
            // Counts this object as one plus each child's own count; for example two references
            // that each report 1 give 3, and a null Languages adds nothing.
            int count = 1;
            count += Languages?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return count;
        }

        #region copy-methods

        /// <summary>
        /// Copies the state of the given source object.
        ///</summary>
        public virtual void DeepCopyFrom (LanguageConfiguration source, ProgressObserver progressObserver = null)
        {
            // The observer is advanced once for this object before its children, which advance it
            // again through their own DeepCopyFrom calls.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);

            // StopQuietMode sits in a finally block, so quiet mode ends even if a copy or database
            // write throws.
            StartQuietMode();
            try
            {
                BaseLanguage = source?.BaseLanguage;

                // Existing children are deleted in the database before the copies are made, so the
                // source's references replace this object's rather than being merged with them.
                DeleteAllLanguages();
                CopyLanguagesFrom(source?.Languages, progressObserver);
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Deletes all Languages objects that this LanguageConfiguration is composed of
        ///</summary>
        public void DeleteAllLanguages ()
        {
            // With no children loaded, there is nothing to delete.
            if (Languages == null) return;

            foreach (LanguageReference comp in Languages)
            {
                comp.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Each source reference becomes a new composition child that is deep-copied, pointed back
        /// at this configuration and written at once; a null source list is a no-op.
        /// </summary>
        public void CopyLanguagesFrom (IList<LanguageReference> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null) return;

            foreach (LanguageReference sourceComp in sourceComps)
            {
                LanguageReference newComp =
                    NewComposition<LanguageReference>(@"LanguageConfiguration");
                newComp.DeepCopyFrom(sourceComp, progressObserver);
                // The back reference is set after DeepCopyFrom, so it overrides whatever
                // configuration the copy took from its source.
                newComp.LanguageConfiguration = this as LanguageConfiguration;
                newComp.WriteToDatabase(true);
            }
        }

        #endregion copy-methods

        public override void DeepLoad()
        {
        // Records the start time so the finally block can log how long the whole load took.
        DateTime start = DateTime.Now;

        base.DeepLoad();

        StartQuietMode();
        try
        {
            if (!Id.HasValue) { }

            if (!Loid.HasValue) { }

            if (!CreatedOn.HasValue) { }

            if (!UpdatedOn.HasValue) { }

            if (!SortKey.HasValue) { }

            if (BaseLanguage == null) { }

            // Reading Languages triggers the lazy query if needed, and then each child is loaded
            // in depth as well.
            foreach (LanguageReference comp in Languages)
            {
                comp.DeepLoad();
            }
        }
        finally
        {
            StopQuietMode();
            // Duration logging runs in finally, so it is recorded even when a child load throws.
            MethodBase m = MethodBase.GetCurrentMethod();
            if (m != null) Log.LogDuration(m, start, this.ToString());
        }
        }

        protected LanguageConfigurationBase ()
        {
            // The property is get-only, so the reference holder must be created here; it is keyed
            // by the same "BaseLanguage" name that the column, update assignment and
            // persistent-value lookup use.
            v_BaseLanguage = new ReferenceByIdValue<Language>(this, @"BaseLanguage");
        }

        #endregion amendable attributes

        #region attribute accessors

        public IList<LanguageReference> Languages
        {
            // Queries LanguageReference rows whose LanguageConfiguration column equals this Id,
            // using this object's DbSettings, and caches the list until the field is set back to
            // null.
            get => languages ?? (languages = ObjectsByValue<LanguageReference>(@"LanguageConfiguration", Id, DbSettings)); 
        }

        /// <summary>
        /// List of languages permitted for the given configuration
        ///</summary>
        public IList<Language> AllowedLanguages
        {
			// A null result from GetAllowedLanguages is not cached, so an empty configuration is
			// recomputed on every access.
			get => allowedLanguages ?? (allowedLanguages = GetAllowedLanguages());
		}

        public Language BaseLanguage
        {
            get => v_BaseLanguage._Value;
            set
            {
                // Assigns only when the value differs, so setting the same language again leaves
                // v_BaseLanguage untouched.
                if (!Equals(v_BaseLanguage._Value, value))
                    v_BaseLanguage._Value = value;
            }
        }

        /// <summary>
        /// Amendment checks, reinitialising, loading from persistent values and the update
        /// parameter all go through this holder rather than through the BaseLanguage property.
        /// </summary>
        public ReferenceByIdValue<Language> v_BaseLanguage { get; }

        public IList<Language> ActiveLanguages
        {
			// Cached like AllowedLanguages; a null result is recomputed on every access.
			get => activeLanguages ?? (activeLanguages = GetActiveLanguages());
		}

        #endregion attribute accessors

        #region value management methods

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // Only the base class state and the base language reference count as amendments;
            // changes to the composition list do not.
            if (base.IsAmended()) return true;
            if (v_BaseLanguage.IsAmended()) return true;

            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_BaseLanguage.Reinit();    // Method for a reference by Id to an Object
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
            // The base deletion runs first; afterwards every loaded LanguageReference child is
            // deleted too.
            base.DeleteCompositions();
            if (Languages != null)
            {
                foreach (LanguageReference comp in Languages) comp.DeleteInDatabase();
            }
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing the three caches makes the next access of each list query or rebuild it.
            this.languages = null;
            this.allowedLanguages = null;
            this.activeLanguages = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // A missing key keeps the current reference; a present key is assigned quietly through
            // the holder.
            if (value.ContainsKey(@"BaseLanguage")) v_BaseLanguage.AssignValueQuietly(value[@"BaseLanguage"], @"BaseLanguage");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // The assignment name must match the parameter name added in
            // AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, @"BaseLanguage");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameter carries the referenced language's Id, not the object itself.
            AddDbParameter(parameters, @"BaseLanguage", v_BaseLanguage.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            
            StartQuietMode();
            try
            {
            // Elements whose names match no case below are ignored.
            foreach (XmlNode child in node.ChildNodes)
            {
            string innerText = child.InnerText;
                switch (child.Name)
                {
                    case @"Loid":
                        // Empty text clears Loid; any other text must be a valid Guid, or the Guid
                        // constructor throws. The change is written at once.
                        Loid = (!String.IsNullOrEmpty(innerText) ? (Guid?)new Guid(innerText) : null);
                        UpdateObjectInDatabase();
                        break;
                    case @"Languages":
                        // This object is written before the children whose back reference points
                        // to it are updated.
                        UpdateObjectInDatabase();
                        // Syncs the children with the XML: each child matched by Loid is removed
                        // from this snapshot, and those still in it afterwards are deleted. For
                        // example, existing A, B, C and XML listing A and D update A, create D and
                        // delete B and C.
                        List<Object> alreadyExisting = Languages.Cast<Object>().ToList();
                        foreach(XmlNode child1 in child.ChildNodes)
                        {
                            string loidStr = child1.GetChildNodeValue(@"Loid");
                            string referenceString = child1.GetChildNodeValue(@"AsString");
                            // The Loid child value must parse as a Guid; when no child with that
                            // Loid exists, a new composition is created.
                            LanguageReference comp = CompositionByValue<LanguageReference>(@"LanguageConfiguration", @"Loid", new Guid(loidStr), null) ?? NewComposition<LanguageReference>(@"LanguageConfiguration");
                            alreadyExisting.Remove(comp);
                            comp.UpdateFromXml(child1);
                            comp.LanguageConfiguration = this as LanguageConfiguration;
                            comp.UpdateObjectInDatabase();
                        }
                        foreach (Object alreadyExistingComp in alreadyExisting) alreadyExistingComp.DeleteInDatabase();
                        // Clearing these caches makes the next read of AllowedLanguages reflect
                        // the imported children, which the BaseLanguage case depends on.
                        this.languages = null;
                        this.allowedLanguages = null;
                        break;
                    case @"BaseLanguage":
                        if(!String.IsNullOrEmpty(child.Attributes?["Loid"]?.Value))
                        {
                             // Looks up the Loid attribute among AllowedLanguages first, then
                             // falls back to a language whose Name equals the element text; if
                             // neither matches, BaseLanguage becomes null. Since AllowedLanguages
                             // comes from Languages, a Languages element earlier in the XML
                             // changes which languages can match.
                             Language reference = AllowedLanguages?.FirstOrDefault(x => Equals(Guid.Parse(child.Attributes?["Loid"]?.Value), x.Loid)) ?? AllowedLanguages?.FirstOrDefault(x => Equals(x.Name, innerText));
                            BaseLanguage = reference;
                        }
                        else
                        {
                            BaseLanguage = null;
                        }
                        break;
                    default:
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
    writer.IncludeElement(@"Languages", Languages?.Select(x => x).ToArray());
    writer.WriteElement(@"AllowedLanguages", AllowedLanguages?.Select(x => x).ToArray());
            writer.WriteElement(@"BaseLanguage", BaseLanguage);
    writer.WriteElement(@"ActiveLanguages", ActiveLanguages?.Select(x => x).ToArray());
        }

        public de.ixvivia.Charis.Objects.DataObjects.LanguageConfiguration ToLightWeightDataObject()
        {
            // The lightweight form carries only the scalar columns and the base language's Loid,
            // without any language lists.
            return new de.ixvivia.Charis.Objects.DataObjects.LanguageConfiguration
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                BaseLanguage = BaseLanguage?.Loid
            };
        }

        public de.ixvivia.Charis.Objects.DataObjects.LanguageConfiguration ToDataObject()
        {
            // Each list becomes a list of Loids, with items that have no Loid skipped; null lists
            // stay null.
            return new de.ixvivia.Charis.Objects.DataObjects.LanguageConfiguration
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Languages = Languages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(), 
                AllowedLanguages = AllowedLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(), 
                BaseLanguage = BaseLanguage?.Loid, 
                ActiveLanguages = ActiveLanguages?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList()
            };
        }

        public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.LanguageConfiguration from)
        {
            // Only Loid, the timestamps and the base language are taken; Id, SortKey and the lists
            // are left as they are. The base language is resolved from its Loid.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            BaseLanguage = ObjectByLoid<Language>(from.BaseLanguage);
        }
        #endregion value management methods

        #region meta data
        
        public override string EntityName
        {
            get => "language configuration";
        }

        #endregion meta data

        public static string GetColumnNamesAsString (string prefix)
        {
            // Prefixes and brackets each column; for example the prefix "x" gives "x.[Id]",
            // "x.[Loid]" and so on, joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        public static LanguageConfiguration NewObject()
        {
            return Object.NewObject<LanguageConfiguration>();
        }

        /// <summary>
        /// All objects of type LanguageConfiguration in the target database where the key is the
        /// visual representation of the referenced object and the value is the object's id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap (string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object gives a null Id for the filter.
            int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // An empty attribute name returns all objects, otherwise those whose column matches
            // the target's Id. Objects without an Id are skipped, and each key is the object's
            // text plus its technical Id string; duplicate keys make ToDictionary throw.
            return (String.IsNullOrEmpty(inverseAttributeName) ? AllObjects<LanguageConfiguration>() : ObjectsByValue<LanguageConfiguration>(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<LanguageConfiguration> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<LanguageConfiguration>(settings);
        }

        public static IList<LanguageConfiguration> AllObjects (string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Fetches at most ten rows, ordered by UpdatedOn and then Id. The joins and conditions
            // are inserted into the SQL text as given, and since the where clause starts with 1=1,
            // additional conditions must begin with a connective such as "and".
            string sql = $@"select top 10
    {GetColumnNamesAsString(@"x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, @"x")}
order by
    x.UpdatedOn asc,
    x.Id asc"; 

            return ObjectsUsingSql<LanguageConfiguration>(sql);
        }

        public static LanguageConfiguration ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<LanguageConfiguration>(id, settings);
        }

        public static LanguageConfiguration ObjectByLoid (Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<LanguageConfiguration>(loid, settings);
        }

        public static LanguageConfiguration OwnObject ()
        {
            // Passes null settings to the generic OwnObject.
            return OwnObject<LanguageConfiguration>(null);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, bool? value)
        {
            // Each typed overload passes null database settings to the generic query.
            return ObjectsByValue<LanguageConfiguration>(columnName, value, null);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value, null);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value, null);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value, null);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value, null);
        }

        public static IList<LanguageConfiguration> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<LanguageConfiguration>(columnName, value, null);
        }

        public static IList<LanguageConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<LanguageConfiguration>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null in the LIKE condition.
            return BuildSelectStatement(typeof(LanguageConfiguration), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array; null stays null.
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, tableNameInSql);
        }
    }
}
