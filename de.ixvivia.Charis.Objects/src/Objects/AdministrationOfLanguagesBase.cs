/*
 * Defines the persisted base for an object that owns a user and presents the full list of language
 * objects, plus a selected language that is not stored in its table. The commands open, create,
 * delete and reorder entries of that list through an IObjectAdministration. The only database
 * column beyond the base columns is Owner, which is read back in UpdateObjectFromPersistentValues
 * and written through AddUpdateAssignments and AddUpdateCommandParameters. The same state is
 * converted to and from XML, JSON and DataObjects.AdministrationOfLanguages. Static helpers
 * forward queries to Abstract.Object with this type as the target.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    #nullable enable
    #pragma warning disable 1591

    using de.ixvivia.Charis.Conf;
    using de.ixvivia.Charis.Conf.Tracing;
    using de.ixvivia.Charis.Interfaces;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Objects.Values;
    using de.ixvivia.Charis.Tools;
    using de.ixvivia.GermanGrammar;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;
    using System.Text.Json;
    using System.Xml;

    /// <summary>
    /// abstract class AdministrationOfLanguagesBase
    /// </summary>
    public abstract class AdministrationOfLanguagesBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Lazy cache behind Languages: filled on first read and set back to null by
        /// RefreshDynamicValues, so the next read queries again.
        /// </summary>
        protected IList<Language>? languages;

        public override string DbTableName => nameof(AdministrationOfLanguages);

        public override Abstract.Object? AddObjectFor(string attributeName)
        {
            // Only the Languages attribute can get a new child here; any other name yields null.
            if (attributeName is nameof(Languages))
            {
                return NewObject<Language>();
            }

            return null;
        }

        // commands

        public virtual string? OpenLanguageFromLanguages(IObjectAdministration admin, Language? targetObject)
        {
            // The ObjectList ties the shown language to this object's Languages list and
            // SelectedLanguage attribute, so the form view works against that list.
            admin.ShowObject(targetObject, Names.FormViews.Language.Language_, new ObjectList<Language>(admin, this, Names.Attributes.AdministrationOfLanguages.Languages, Names.Attributes.AdministrationOfLanguages.SelectedLanguage, Names.FormViews.Language.Language_));
            return null;
        }

        public virtual string? CreateLanguageInLanguages(IObjectAdministration admin)
        {
            // The new language becomes the selected one before it is shown, so SelectedLanguage
            // already points at it while the form is open.
            var newObject = NewObject<Language>();
            SelectedLanguage = newObject;
            admin.ShowObject(newObject, "language", new ObjectList<Language>(admin, this, Names.Attributes.AdministrationOfLanguages.Languages, Names.Attributes.AdministrationOfLanguages.SelectedLanguage, Names.FormViews.Language.Language_));
            return null;
        }

        public virtual string? DeleteLanguageFromLanguages(IObjectAdministration admin, Language? targetObject)
        {
            if (targetObject is not null)
            {
                // With a null target nothing is deleted, but the same message is still returned,
                // unlike the other commands, which return null.
                targetObject.DeleteInDatabase();
            }
            return "Please use data migration tasks in order to delete model data in target databases.";
        }        

        public virtual string? MoveUpLanguageFromLanguages(IObjectAdministration admin, Language? targetObject)
        {
            // Reading Languages may load the list from the database; the move then acts on that
            // cached list instance.
            var list = Languages;
            if (list is null) { return null; }
            list.MoveUp(targetObject);
            return null;
        }

        public virtual string? MoveDownLanguageFromLanguages(IObjectAdministration admin, Language? targetObject)
        {
            var list = Languages;
            if (list is null) { return null; }
            list.MoveDown(targetObject);
            return null;
        }
        

        public int GetCompositionObjectsCount()
        {
            // Counts one composition, the Languages list.
            return
                +1 // Languages
                ;
        }

        /// <summary>
        /// The base copy runs before quiet mode; the two references are then taken from the source,
        /// and a null source sets both to null.
        /// </summary>
        public virtual void DeepCopyFrom(AdministrationOfLanguages? source, ProgressObserver? progressObserver = null)
        {
            // Called before the copy, so the observer counts this object even if a later step
            // throws.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                this.Owner = (source?.Owner);
                this.SelectedLanguage = (source?.SelectedLanguage);
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // Taken before base.DeepLoad so the logged duration covers the base load as well.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each condition reads a property so its getter runs; the branch body is
                // doNothing, so only the read matters.
                if (this.Id is null) { doNothing(); }
                if (this.Loid is null) { doNothing(); }
                if (this.CreatedOn is null) { doNothing(); }
                if (this.UpdatedOn is null) { doNothing(); }
                if (this.SortKey is null) { doNothing(); }
                if (this.Owner is null) { doNothing(); }
                if (this.SelectedLanguage is null) { doNothing(); }
            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so the duration is written even when loading throws; it is
                // skipped only if the current method cannot be found.
                var method = MethodBase.GetCurrentMethod();
                if (method is not null)
                {
                    Log.LogDuration(method, start, ToString());
                }
            }
        }

        protected AdministrationOfLanguagesBase()
        : base()
        {
            // Both value holders are created here because the Owner and SelectedLanguage
            // properties read them and would fail before this point.
            this.v_Owner = new ReferenceByIdValue<User>(this, nameof(Owner));
            this.v_SelectedLanguage = new ReferenceByIdValue<Language>(this, nameof(SelectedLanguage), false, true);
        }

        public User? Owner
        {
            get { return v_Owner._Value; }
            set
            {
                // Assigns only when the value differs by object.Equals, so setting the same user
                // again leaves the value holder untouched.
                if (!object.Equals(v_Owner._Value, value))
                {
                    v_Owner._Value = value;
                }
            }
        }
        /// <summary>
        /// Holds the Owner reference; its Id is what AddUpdateCommandParameters writes to the Owner
        /// column.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }

        public IList<Language>? Languages
        {
            // Loads every language from DbSettings on the first read; the list is shared by the
            // move commands, WriteXml and the data object conversions until RefreshDynamicValues
            // clears it.
            get { return 
                languages ?? (languages = LanguageBase.AllObjects(DbSettings));
            }
        }

        public Language? SelectedLanguage
        {
            get { return v_SelectedLanguage._Value; }
            set
            {
                // Same equality guard as Owner: an equal value causes no assignment.
                if (!object.Equals(v_SelectedLanguage._Value, value))
                {
                    v_SelectedLanguage._Value = value;
                }
            }
        }
        /// <summary>
        /// SelectedLanguage has no column in ColumnNames and no update assignment, so it lives only
        /// in memory and in the XML and data object forms.
        /// </summary>
        public ReferenceByIdValue<Language> v_SelectedLanguage { get; }
        
        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // Only the base values and Owner are checked, so changing SelectedLanguage alone does
            // not make the object amended.
            if (base.IsAmended()) { return true; }
            if (v_Owner.IsAmended()) { return true; }
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            // Both holders are reinitialised after the base, in the same order as they were
            // created in the constructor.
            v_Owner.Reinit();
            v_SelectedLanguage.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            // SelectedLanguage is cleared here as a transient value; Owner is kept.
            this.SelectedLanguage = null;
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
            // Dropping the cache makes the next Languages read fetch the list again.
            this.languages = null;
        }

        /// <summary>
        /// Updates all values in the object from the given persistent values dictionary. 
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // A missing Owner key leaves the current owner unchanged rather than setting it to
            // null.
            if (value.ContainsKey("Owner"))
            {
                this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            }
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Must stay in step with AddUpdateCommandParameters: each assignment named here needs
            // a parameter of the same name.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Writes the referenced user's Id rather than its Loid.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        public override void UpdateFromXml(XmlNode? node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // The node is dereferenced without a check, so callers must pass a non-null node;
                // child elements with other names, such as Languages, are ignored.
                foreach (XmlNode child in node!.ChildNodes)
                {
                    var value = child.InnerText;
                    var reference = child.Attributes?["Loid"]?.Value;

                    switch (child.Name)
                    {
                        case "Loid":
                        {
                            // An empty Loid text clears the Loid; the object is then updated in
                            // the database at once, inside the loop, before later children are
                            // read.
                            this.Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                            UpdateObjectInDatabase();
                            break;
                        }    
                        case "Owner":
                        {
                            // The conditional binds looser than ??, so without a Loid attribute
                            // the owner becomes null; with one, lookup is by Loid and falls back
                            // to Fullname only if that finds nothing, e.g. <Owner Loid="...">Jane
                            // Doe</Owner> is found by the name when the Loid is unknown.
                            var targetObject = string.IsNullOrEmpty(reference)? null : Abstract.Object.ObjectByValue<User>(nameof(Loid), Guid.Parse(reference))
                                ??
                                Abstract.Object.ObjectByValue<User>(nameof(User.Fullname), value);
                            this.Owner = targetObject;
                            break;
                        }
                            
                        case "SelectedLanguage":
                        {
                            // Same rule as Owner, with Name as the fallback: no Loid attribute
                            // gives null, even if the element has text.
                            var targetObject = string.IsNullOrEmpty(reference)? null : Abstract.Object.ObjectByValue<Language>(nameof(Loid), Guid.Parse(reference))
                                ??
                                Abstract.Object.ObjectByValue<Language>(nameof(Language.Name), value);
                            this.SelectedLanguage = targetObject;
                            break;
                        }
                            
                    }   
                }

                // Runs after every child is applied, still inside quiet mode.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// This method writes the object as xml to the given xml writer.
        /// </summary>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            // The list is written as Abstract.Object items; a null list is passed on as null.
            writer.WriteElement("Languages", Languages?.Select(x => (Abstract.Object)x).ToArray());
            writer.WriteElement("SelectedLanguage", SelectedLanguage);
        }

        public DataObjects.AdministrationOfLanguages ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // The form view decides which of the three attributes are filled; the base fields are
            // always copied.
            var formView = FormView.ObjectByLoid(formViewLoid, Conf.DatabaseSettings.ModelDatabase);

            var result = new DataObjects.AdministrationOfLanguages()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };

            // Without a form view, or below without entity attributes, only the base fields are
            // returned.
            if (formView is null) { return result; }

            // Attributes of the entity with this fixed Loid; each check below picks one of them by
            // its own fixed Loid, and FirstOrDefault yields null when it is absent.
            var attributes = Entity.ObjectByLoid(new Guid("21763242-fcc7-4f5b-a70c-a3e6ba4bf7e4"), Conf.DatabaseSettings.ModelDatabase)?.Attributes;

            if (attributes is null || !attributes.Any())
            {
                return result;
            }

            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("1e816669-5b31-4c89-99cf-8a7bbeaa4133")))))
            {
                result.Owner = this.Owner?.Loid;
            }

            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("dbc3582b-301a-463d-902b-73d9fefacb68")))))
            {
                // Languages without a Loid are dropped, so three languages of which one has no
                // Loid give a list of two Loids.
                result.Languages = this.Languages?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            }

            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0a121731-288a-4536-8ade-7bfdf43f1987")))))
            {
                result.SelectedLanguage = this.SelectedLanguage?.Loid;
            }    

            return result;
        }

        public DataObjects.AdministrationOfLanguages ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            // Same rules as the form view variant, with the table view deciding which attributes
            // to fill.
            var tableView = TableView.ObjectByLoid(tableViewLoid, Conf.DatabaseSettings.ModelDatabase);

            var result = new DataObjects.AdministrationOfLanguages()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };

            if (tableView is null) { return result; }

            var attributes = Entity.ObjectByLoid(new Guid("21763242-fcc7-4f5b-a70c-a3e6ba4bf7e4"), Conf.DatabaseSettings.ModelDatabase)?.Attributes;

            if (attributes is null || !attributes.Any())
            {
                return result;
            }

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("1e816669-5b31-4c89-99cf-8a7bbeaa4133")))))
            {
                result.Owner = this.Owner?.Loid;
            }

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("dbc3582b-301a-463d-902b-73d9fefacb68")))))
            {
                // As in the form view variant, only languages with a Loid are listed.
                result.Languages = this.Languages?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            }

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0a121731-288a-4536-8ade-7bfdf43f1987")))))
            {
                result.SelectedLanguage = this.SelectedLanguage?.Loid;
            }    

            return result;
        }

        public DataObjects.AdministrationOfLanguages ToLightWeightDataObject()
        {
            // Carries only the base fields; Owner, Languages and SelectedLanguage stay unset.
            return new DataObjects.AdministrationOfLanguages()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
        }

        public DataObjects.AdministrationOfLanguages ToDataObject()
        {
            // References become Loids, and Languages is listed without the entries that have no
            // Loid.
            return new DataObjects.AdministrationOfLanguages()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Owner = this.Owner?.Loid,
                Languages =this.Languages?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList(),
                SelectedLanguage = this.SelectedLanguage?.Loid            };
        }

        public void UpdateFromDataObject(DataObjects.AdministrationOfLanguages from)
        {
            // Batch mode wraps all assignments; StopBatchMode runs in finally even if a lookup
            // throws.
            StartBatchMode();
            try
            {
                // A null in the source keeps the current value for Loid, CreatedOn and UpdatedOn;
                // SortKey and Languages are not read at all.
                this.Loid = from.Loid ?? this.Loid;
                this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
                this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
                // Owner and SelectedLanguage are always replaced by the result of the Loid lookup,
                // with no fallback to the current value.
                this.Owner = Abstract.Object.ObjectByLoid<User>(from.Owner);
                this.SelectedLanguage = Abstract.Object.ObjectByLoid<Language>(from.SelectedLanguage);
            }
            finally
            {
                StopBatchMode();
            }
        }

        public static DataObjects.AdministrationOfLanguages? Deserialize(string? json)
        {
            // Null or empty text gives null without logging.
            if (string.IsNullOrEmpty(json)) { return null; }

            try
            {
                using var document = JsonDocument.Parse(json);

                var root = document.RootElement;
                // References are read from OwnerLoid and SelectedLanguageLoid, not from Owner and
                // SelectedLanguage; Id and Languages are not read.
                var result = new DataObjects.AdministrationOfLanguages()
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Owner = root.GetGuidValue("OwnerLoid"),
                    SelectedLanguage = root.GetGuidValue("SelectedLanguageLoid")
                };

                return result;
            }
            catch (Exception exception)
            {
                // Any parse failure is logged with the full JSON text and turned into null, so
                // callers cannot tell bad input from empty input.
                Log.Error(exception, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
            }
        }

        public override string EntityName => "administration of languages";

        public override string EntityTechnicalName => "AdministrationOfLanguages";

        public override bool IsModelData => true;

        public readonly static string TableName = nameof(AdministrationOfLanguages);
        /// <summary>
        /// Column list used by GetColumnNamesAsString for SQL selects; SelectedLanguage and
        /// Languages have no column.
        /// </summary>
        public readonly static string[] ColumnNames = [
            nameof(Id), 
            nameof(Loid), 
            nameof(CreatedOn), 
            nameof(UpdatedOn), 
            nameof(SortKey), 
            nameof(Owner)
        ];

        /// <summary>
        /// For prefix "x" this builds x.[Id], x.[Loid] and so on, joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

        /// <summary>
        /// nameof yields only the last name, so this holds the same six names as ColumnNames.
        /// </summary>
        public readonly static string[] AllColumnNames = [
            nameof(Id), 
            nameof(Loid), 
            nameof(CreatedOn), 
            nameof(UpdatedOn), 
            nameof(SortKey), 
            nameof(AdministrationOfLanguages.Owner)
        ];

        public readonly static string[] CompositionPropertyNames = [
        ];

        public readonly static string IdentifyingAttributeName = "";

        #nullable disable

        public static AdministrationOfLanguages NewObject()
        {
            return Abstract.Object.NewObject<AdministrationOfLanguages>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // targetId is null when the target is not an Abstract.Object or has no Id.
            var targetId = (inverseAttributeTarget as Abstract.Object)?.Id;
            // Without an attribute name every object is used; otherwise only those whose column
            // equals targetId.
            var source = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() :
                Abstract.Object.ObjectsByValue<AdministrationOfLanguages>(inverseAttributeName, targetId);
            // Objects without Id are skipped; keys are the object's text plus its technical Id,
            // and two equal keys would make ToDictionary throw.
            return source
                .Where(x => x.Id is not null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.Value);
        }

        public static IList<AdministrationOfLanguages> AllObjects(DatabaseSettings settings = null)
        {
            return Abstract.Object.AllObjects<AdministrationOfLanguages>(settings);
        }

        public static IList<AdministrationOfLanguages> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows ordered by UpdatedOn then Id, so callers can page by
            // passing the last seen time and Id; the joins and conditions are inserted as given
            // after 1=1, so conditions must start with and.
            return Abstract.Object.ObjectsUsingSql<AdministrationOfLanguages>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        }

        public static AdministrationOfLanguages ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectById<AdministrationOfLanguages>(id, settings);
        }

        public static AdministrationOfLanguages ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectByLoid<AdministrationOfLanguages>(loid, settings);
        }

        public static AdministrationOfLanguages OwnObject()
        {
            return Abstract.Object.OwnObject<AdministrationOfLanguages>();
        }

        /// <summary>
        /// These overloads differ only in the value type passed on to
        /// Abstract.Object.ObjectsByValue.
        /// </summary>
        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, bool? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, Guid? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, DateTime? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, int? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, decimal? value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsByValue(string columnName, string value)
        {
            return Abstract.Object.ObjectsByValue<AdministrationOfLanguages>(columnName, value);
        }

        public static IList<AdministrationOfLanguages> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Abstract.Object.ObjectsUsingSql<AdministrationOfLanguages>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with as, so a non-string value becomes a null pattern.
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfLanguages), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfLanguages), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array; null stays null.
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Abstract.Object.BuildSelectStatement(typeof(AdministrationOfLanguages), condition, orderByColumns, tableNameInSql);
        }
    }
}
