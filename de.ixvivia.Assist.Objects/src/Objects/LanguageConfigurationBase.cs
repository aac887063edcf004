/*
 * Abstract persistent object for the LanguageConfiguration table: it holds one BaseLanguage
 * reference, a composition of LanguageReference children linked through their
 * "LanguageConfiguration" column, and two derived language lists. Languages, AllowedLanguages and
 * ActiveLanguages load lazily into the protected fields, and RefreshDynamicValues clears those
 * fields so the next read reloads them. BaseLanguage is read from and written to the row through
 * the UpdateObjectFromPersistentValues, AddUpdateAssignments and AddUpdateCommandParameters
 * overrides. Deep copy, XML import/export and data-object conversion each rebuild or flatten the
 * composition. The static members forward to the generic base queries with LanguageConfiguration
 * as the type argument.
 */
namespace de.ixvivia.Assist.Objects.Objects;
#nullable enable
#pragma warning disable CS8618
#pragma warning disable CS0162
#pragma warning disable CS0108

using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Data.Common;
using System.Xml;

// assist classes:
using de.ixvivia.Assist.Objects;
using de.ixvivia.Assist.Objects.DataObjects;

// charis tool classes:
using de.ixvivia.Charis.Tools;

// charis db classes:
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Abstract;

// charis value classes
using de.ixvivia.Charis.Objects.Values;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;

/// <summary>
///  Konfiguration Sprachen (Konfiguration)
/// </summary>
public abstract class LanguageConfigurationBase : Object
{
    /// <summary>
    ///  Database table name.
    /// </summary>
    public static readonly string TableName = "LanguageConfiguration";

    /// <summary>
    ///  Names of all database columns.
    /// </summary>
    public static readonly string[] ColumnNames = [
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "BaseLanguage",
    ];

    /// <summary>
    ///  Names of all database columns.
    /// </summary>
    public static readonly string[] AllColumnNames = [
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "BaseLanguage",
    ];

    /// <summary>
    ///  Names of composition properties.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = [
        "Languages",
    ];

    // ------------- properties -------------

    /// <summary>
    ///  Database table name.
    /// </summary>
    /// <returns>Database table name. </returns>
    public override string DbTableName { get { return TableName; } }

    // ------------- extratable fields -------------

    // ------------- relationship fields -------------
    protected IList<LanguageReference> languages;
    /// <summary>
    /// Cache for AllowedLanguages, filled on first read from GetAllowedLanguages and reset to null
    /// by RefreshDynamicValues.
    /// </summary>
    protected IList<Language> allowedLanguages;
    /// <summary>
    /// Cache for ActiveLanguages, filled on first read from GetActiveLanguages and reset to null by
    /// RefreshDynamicValues.
    /// </summary>
    protected IList<Language> activeLanguages;

    // ------------- unique attributes -------------

    public static readonly string IdentifyingAttributeName = "";

    // ------------- constructor -------------

    protected LanguageConfigurationBase()
    {
        // The value holder must exist before any BaseLanguage get or set, because both go through
        // v_BaseLanguage.
        v_BaseLanguage = new ReferenceByIdValue<Language>(this, "BaseLanguage", false);
    }

    // ------------- methods -------------

    // creates a new composition, if it is empty
    // gets called from the Object base class only
    public override Object AddObjectFor(string attributeName)
    {
        // Unknown attribute names fall through to return null, so callers must handle a null
        // result.
        switch (attributeName)
        {
            // A new LanguageReference is tied to its owner through the "LanguageConfiguration"
            // column, the same column that Languages queries by.
            case "Languages": return NewComposition<LanguageReference>("LanguageConfiguration");
            case "AllowedLanguages": return NewObject<Language>();
            case "ActiveLanguages": return NewObject<Language>();
        }
        return null;
    }

    #region Customized Getter

    /// <summary>
    /// Reads the Languages of the first LanguageConfiguration object returned by FirstObject, which
    /// need not be this instance; it returns null when there is none and skips references whose
    /// Language is null.
    /// </summary>
    public virtual IList<Language> GetAllowedLanguages()
    {
        var configuration = FirstObject<LanguageConfiguration>();
        return configuration?.Languages
            .Where(x => x.Language != null)
            .Select(x => x.Language).ToList();
    }

    /// <summary>
    /// Returns null, not an empty list, when this configuration has no references, so callers must
    /// check for null. Example: three references, one without a Language, give a list of two
    /// languages.
    /// </summary>
    public virtual IList<Language> GetActiveLanguages()
    {
        return Languages != null && Languages.Any() ? Languages
            .Where(x => x.Language != null)
            .Select(x => x.Language).ToList() : null;
    }

    #endregion

    // override with fields defined in extended class if necessary
    public int GetCompositionObjectsCount()
    {
        // The object counts itself as one.
        var count = 1;
        // Adds each child's own count. Example: two references that each report 1 give 1 + 2 = 3;
        // with no Languages the sum falls back to 0 and the result stays 1.
        count += Languages?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
        return count;
    }

    // copy from source
    public virtual void DeepCopyFrom(LanguageConfiguration source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage($"{source}");
        // The base copy runs before quiet mode starts; only the relationship copying below runs
        // quietly.
        base.DeepCopyFrom(source);

        // save a lot of references 
        StartQuietMode();

        // The finally block ensures StopQuietMode runs even if deleting or copying a reference
        // throws.
        try
        {
            // With a null source, BaseLanguage becomes null, all existing references are deleted
            // and none are copied, because CopyLanguagesFrom returns on null.
            BaseLanguage = source?.BaseLanguage;
            // Existing references are deleted before the copy so the target does not keep its old
            // references alongside the copied ones.
            DeleteAllLanguages();
            CopyLanguagesFrom(source?.Languages, progressObserver);
        }
        finally
        {
            StopQuietMode();
        }
    }

    // delete all Composition objects
    public void DeleteAllLanguages()
    {
        // The null check guards against a null list before enumerating it.
        if (Languages == null) return;
        foreach (var o in Languages)
        {
            o.DeleteInDatabase();
        }
    }

    // copy Composition from source
    public void CopyLanguagesFrom(IList<LanguageReference> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps == null) return;
        foreach (var o in sourceComps)
        {
            // Each source reference gets a fresh composition object rather than being reused, so
            // source and target never share child rows.
            var c = NewComposition<LanguageReference>("LanguageConfiguration");
            c.DeepCopyFrom(o, progressObserver);
            // Linking to this object before the write is what makes the copy appear under this
            // configuration's Languages query.
            c.LanguageConfiguration = this as LanguageConfiguration;
            c.WriteToDatabase();
        }
    }

    public override void DeepLoad()
    {
        // Captured so the finally block can log how long the whole deep load took.
        var startTime = DateTime.Now;
        base.DeepLoad();
        this.StartQuietMode();
        try
        { if (this.Id == null) { } // force temporary id
            if (this.Loid == null) { } // force temporary loid
            if (this.CreatedOn == null) { } // force temporary CreatedOn
            if (this.UpdatedOn == null) { } // force temporary UpdatedOn
            if (this.SortKey == null) { } // force temporary SortKey
            if (this.BaseLanguage == null) { } // force temporary BaseLanguage
            // Languages is read here without a null check, so a null list would throw before any
            // child is loaded.
            foreach (var x in this.Languages)
            {
                x.DeepLoad();
            }
        }
        finally
        {
            this.StopQuietMode();
            // Logged in finally, so the duration is recorded even when a child DeepLoad throws.
            de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(MethodInfo.GetCurrentMethod(), startTime, this.ToString());
        }


    }

    // ------------- values -------------

    public IList<LanguageReference> Languages
    {
        // Loads on first access all LanguageReference rows whose "LanguageConfiguration" column
        // equals this Id, using this object's DbSettings.
        get => languages ?? (languages = ObjectsByValue<LanguageReference>("LanguageConfiguration", Id, DbSettings));
    }

    public IList<Language> AllowedLanguages
    {
        // Reading this can trigger a query through FirstObject the first time; later reads return
        // the cached list until RefreshDynamicValues runs.
        get => allowedLanguages ?? (allowedLanguages = GetAllowedLanguages());
    }

    public Language BaseLanguage
    {
        get => v_BaseLanguage._Value;
        set
        {
            // Assigning a value equal to the current one leaves v_BaseLanguage untouched.
            if (!Equals(v_BaseLanguage._Value, value))
            v_BaseLanguage._Value = value;
        }
    }

    /// <summary>
    /// Holds the reference by id; its Id is what AddUpdateCommandParameters writes to the
    /// BaseLanguage column.
    /// </summary>
    public ReferenceByIdValue<Language> v_BaseLanguage { get; }
    public IList<Language> ActiveLanguages
    {
        // Cached like AllowedLanguages, but a null result is not cached, so an empty configuration
        // recomputes on every read.
        get => activeLanguages ?? (activeLanguages = GetActiveLanguages());
    }

    /// <summary>
    ///  Called after the date was changed from a gui. If the value was retrieved
    ///  in a non-quiet mode the event will not be called by a property after the call
    ///  to PersistentWrite, even if the update command was executed successfully.
    ///  In such a case the event is called from here as a service for the gui
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
    }


    // returns true if at least one value has been amended
    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;
        // BaseLanguage is the only own value checked; the Languages children are not part of this
        // test.
        if (v_BaseLanguage.IsAmended()) return true;
        return false;
    }

    // re-initializes all amended and error fields
    public override void ReinitValues()
    {
        base.ReinitValues();
        // Reinitialises the BaseLanguage holder after the base values, matching the order used in
        // IsAmended.
        this.v_BaseLanguage.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
    }

    /// -------------- write -----------------

    // override to write values that are not of the standard type
    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }

    // delete Compositions
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        // References are deleted one by one through their own DeleteInDatabase after the base
        // deletion runs.
        if (Languages != null)
        {
            foreach (LanguageReference o in Languages) o.DeleteInDatabase();
        }
    }

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        // Clearing all three caches forces Languages, AllowedLanguages and ActiveLanguages to
        // reload on their next read.
        this.languages = null;
        this.allowedLanguages = null;
        this.activeLanguages = null;
    }


    // override if necessary (when an extra table is used)
    // value keys are column names
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);

        // The value is assigned only when the row has a BaseLanguage key, so a partial value set
        // leaves the current reference unchanged.
        if (value.ContainsKey("BaseLanguage")) v_BaseLanguage.AssignValueQuietly(value["BaseLanguage"], "BaseLanguage");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        // Adds the BaseLanguage assignment; its parameter is supplied by
        // AddUpdateCommandParameters under the same name, so the two must stay in step.
        this.AddUpdateAssignment(assignments, "BaseLanguage");
    }


    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);

        // Writes the referenced object's id, not the object itself, matching the
        // ReferenceByIdValue storage.
        this.AddDbParameter(parameters, "BaseLanguage", v_BaseLanguage.Id);
    }

    // reads single object from XML
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);

        this.StartQuietMode();
        try
        {
            foreach (XmlNode attribNode in node.ChildNodes)
            {
                switch (attribNode.Name)
                {
                    // An empty Loid element clears the Loid to null; a non-empty one must be a
                    // valid Guid, or the constructor throws.
                    case "Loid": { string innerText = attribNode.InnerText; Loid = (!string.IsNullOrEmpty(innerText)) ? new Guid(innerText) : (Guid?)null; WriteToDatabase(); break; }
                    case "Languages":
                        {
                            // The current children are copied into a list so that matching ones
                            // can be removed while the XML is walked.
                            var oldValues = Languages.Cast<Object>().ToList(); // pull enumeration into list
                            foreach (XmlNode sub in attribNode.ChildNodes)
                            {
                                var loid = sub.GetChildNodeValue("Loid");
                                var asString = sub.GetChildNodeValue("AsString");
                                // An existing child is reused when its Loid is found; otherwise,
                                // or when no Loid is given, a new one is created. A malformed Loid
                                // makes Guid.Parse throw.
                                var comp = (string.IsNullOrEmpty(loid) ? null : CompositionByValue<LanguageReference>("LanguageConfiguration", "Loid", Guid.Parse(loid))) ?? NewComposition<LanguageReference>("LanguageConfiguration");
                                // A newly created child is not in oldValues, so this removal does
                                // nothing for it.
                                oldValues.Remove(comp);
                                comp.UpdateFromXml(sub);
                                comp.LanguageConfiguration = this as LanguageConfiguration;
                                comp.WriteToDatabase();
                            }
                            // For example, three stored children and XML naming two of them by
                            // Loid leaves one child in oldValues, and that child is deleted here.
                            foreach (var o in oldValues) // objects that remain in old values are no longer part of the composition, so we delete 'em
                            {
                                o.DeleteInDatabase();
                            }
                            break;
                        }
                    // First looks for a language in AllowedLanguages whose Loid matches the Loid
                    // attribute, then one whose Name equals the element text; if neither matches,
                    // BaseLanguage becomes null.
                    case "BaseLanguage": { var loidAttribute = attribNode.Attributes?["Loid"]?.Value; var innerText = attribNode.InnerText; var value = !string.IsNullOrEmpty(loidAttribute) ? AllowedLanguages?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) : null; if (value is null) value = AllowedLanguages?.FirstOrDefault(x => Equals(x.Name, innerText)); BaseLanguage = value; break; }
                }
            }
        }
        finally
        {
            this.StopQuietMode();
        }
    }


    // write object as XML
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);

        // AllowedLanguages and ActiveLanguages are written for output only; this class's
        // UpdateFromXml has no case for them.
        writer.IncludeElement("Languages", Languages?.Select(x => x).ToArray());
        writer.WriteElement("AllowedLanguages", AllowedLanguages?.Select(x => x).ToArray());
        writer.WriteElement("BaseLanguage", BaseLanguage);
        writer.WriteElement("ActiveLanguages", ActiveLanguages?.Select(x => x).ToArray());
    }


    // serialize to data transfer object
    public DataObjects.LanguageConfiguration ToDataObject()
    {
        // Related objects are flattened to their Loids; items without a Loid are dropped, and a
        // null source list stays null.
        var o = new DataObjects.LanguageConfiguration
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Languages = Languages?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
            AllowedLanguages = AllowedLanguages?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
            BaseLanguage = BaseLanguage?.Loid,
            ActiveLanguages = ActiveLanguages?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
        };
        return o;
    }


    // deserialize from data transfer object
    public void UpdateFromDataObject(DataObjects.LanguageConfiguration from)
    {
        // Only Loid, CreatedOn, UpdatedOn and BaseLanguage are taken from the data object.
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        // BaseLanguage is resolved from the stored Loid by ObjectByLoid.
        BaseLanguage = ObjectByLoid<Language>(from.BaseLanguage);
    }

    public override string EntityName { get => "Konfiguration Sprachen (Core)"; }

    public static string GetColumnNamesAsString(string prefix)
    {
        // Each column gets the prefix and brackets; for prefix "x" the first entry is x.[Id], and
        // the entries are joined by ToCommaSeparatedString.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    #region STATIC OBJECT ACCESS

    public static LanguageConfiguration NewObject()
    {
        return NewObject<LanguageConfiguration>();
    }

    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // A target that is null or not an Object gives a null id for the query.
        var inverseAttributeId = (inverseAttributeTarget as Object)?.Id;
        // Without an inverse attribute name all objects are listed; otherwise only those whose
        // named column matches the target's id.
        var x = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeId);
        // Keys combine the object's text with its technical id; objects without an Id are skipped,
        // and duplicate keys would make ToDictionary throw.
        return x.Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default);
    }

    public static IList<LanguageConfiguration> AllObjects(DatabaseSettings settings = null)
    {
        return AllObjects<LanguageConfiguration>(settings);
    }

    public static IList<LanguageConfiguration> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most ten rows, oldest UpdatedOn first with Id as tie-breaker. Because the
        // where clause starts with 1=1, additionalConditions must begin with a connector such as
        // "and"; the known-up-to condition is appended after them.
        var sql = @$"select top 10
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
        return ObjectsUsingSql<LanguageConfiguration>(sql);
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
        // A non-string value becomes null through the as cast before it reaches LikeCondition.
        return BuildSelectStatement(typeof(LanguageConfiguration), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(LanguageConfiguration), new EqualCondition(new EqualColumn(columnName), value));
    }
    
    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(LanguageConfiguration), condition);
    }
    
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns);
    }
    
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single order column is wrapped in a one-element list; a null one is passed on as null.
        return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns == null ? null : [orderByColumns], name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(LanguageConfiguration), condition, orderByColumns, tableNameInSql);
    }
    
    #endregion STATIC OBJECT ACCESS
}
