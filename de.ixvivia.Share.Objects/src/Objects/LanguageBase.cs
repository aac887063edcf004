/*
 * Maps the "Language" database entity onto an object whose Name and IsoCode live in StringValue
 * holders, and keeps those holders in step with SQL update statements, XML, JSON and lightweight
 * data objects. IsoCodeSuffix is derived rather than stored: it is computed on demand from the
 * base language of the first LanguageConfiguration and cached until RefreshDynamicValues clears
 * it. Most methods call the base implementation first and then handle the two own columns in a
 * fixed order. Static members look up Language rows or build SELECT text by forwarding to the
 * generic base helpers with the concrete type.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.Json;
using System.Collections.Generic;
using System.Data.Common;
using System.Dynamic;
using System.Reflection;
using System.Xml;
using System.Runtime.CompilerServices;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Core.Conf;
using de.ixvivia.Charis.Objects.DataModel;
using de.ixvivia.Charis.Objects.Helpers;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.QueryWizard;
using de.ixvivia.Charis.Objects.Query;
using de.ixvivia.Charis.Objects.Reference;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Web;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.UtilityBelt;

namespace de.ixvivia.Share.Objects.Objects
{
///<summary>
///This is the Model Database Entity 'Language'
///</summary>
public abstract class LanguageBase : de.ixvivia.Charis.Objects.Abstract.Object
{
    /// <summary>
    /// Cache behind IsoCodeSuffix; null means "not computed yet", so a base language whose suffix
    /// is null is recomputed on every read.
    /// </summary>
    protected string isoCodeSuffix;
    public static readonly string TableName = "Language";
    /// <summary>
    /// Column list used by GetColumnNamesAsString to build the select list; it currently holds the
    /// same names as AllColumnNames.
    /// </summary>
    public static readonly string[] ColumnNames =
        new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "IsoCode" };

    public static readonly string[] AllColumnNames =
        new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "IsoCode" };

    /// <summary>
    /// Empty because Language has no composition properties.
    /// </summary>
    public static readonly string[] CompositionPropertyNames =
        new string[]
        {
        };

    public override string DbTableName => "Language";


    /// <summary>
    /// Falls back to the base text when no Name is set, so display text never depends on a null
    /// Name.
    /// </summary>
    public override string ToString()
    {
        if (Name != null)
            return Name.ToString();
        return base.ToString();
    }

    /// <summary>
    /// Returns "_" + IsoCode for every language except the configured base language, which gets
    /// null. For example, IsoCode "fr" on a non-base language gives "_fr". If no
    /// LanguageConfiguration exists, the comparison is against null and fails, so a suffix is
    /// returned. A null IsoCode still yields "_".
    /// </summary>
    public virtual string GetIsoCodeSuffix()
    {
        if (!Equals(FirstObject<LanguageConfiguration>()?.BaseLanguage, this))
        {
            return "_" + IsoCode;
        }
        return null;
    }

    /// <summary>
    /// Always reports one object, independent of content.
    /// </summary>
    public int GetCompositionObjectsCount() => 1;

    /// <summary>
    /// Copies the base fields and then Name and IsoCode inside quiet mode, which the finally block
    /// ends even when an assignment throws. With a null source, both own fields are set to null.
    /// </summary>
    public virtual void DeepCopyFrom(Language source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        base.StartQuietMode();
        try
        {
            Name = source?.Name;
            IsoCode = source?.IsoCode;
        }
        finally
        {
            base.StopQuietMode();
        }
    }

    /// <summary>
    /// Measures its own run time from this point; the duration is logged in the finally block, so a
    /// failure in base.DeepLoad is still timed.
    /// </summary>
    public override void DeepLoad()
    {
        var start = DateTime.Now;
        base.DeepLoad();
        base.StartQuietMode();
        try
        {
            // The per-field checks take no action when a value is missing; they only touch each
            // property after the base load.
            if (!Id.HasValue)
                doNothing();
            if (!Loid.HasValue)
                doNothing();
            if (!CreatedOn.HasValue)
                doNothing();
            if (!UpdatedOn.HasValue)
                doNothing();
            if (!SortKey.HasValue)
                doNothing();
            if (Name == null)
                doNothing();
            if (IsoCode == null)
                doNothing();
        }
        finally
        {
            base.StopQuietMode();
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
        }

    }

    
    //
    // Default constructor
    //

    protected LanguageBase()
    {
        // Each holder is bound to this object and to its column name, which the update, XML and
        // persistence methods use to find the value.
        v_Name = new StringValue(this, "Name", false);
        v_IsoCode = new StringValue(this, "IsoCode", false);
    }

    /// <summary>
    /// Reads and writes pass straight through to v_Name, so amendment tracking happens in the
    /// holder and not here.
    /// </summary>
    public string Name
    {
        get
        {
            return v_Name._Value;
        }
        set
        {
            v_Name._Value = value;
        }
    }

    public StringValue v_Name { get; }

    public string IsoCode
    {
        get
        {
            return v_IsoCode._Value;
        }
        set
        {
            v_IsoCode._Value = value;
        }
    }

    public StringValue v_IsoCode { get; }


    /// <summary>
    /// Computed lazily on first read via GetIsoCodeSuffix and then served from the cache until
    /// RefreshDynamicValues resets it.
    /// </summary>
    public string IsoCodeSuffix
    {
        get
        {
            if (isoCodeSuffix != null)
                return isoCodeSuffix;
            isoCodeSuffix = GetIsoCodeSuffix();
            return isoCodeSuffix;
        }
    }

    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Reports a change as soon as the base fields or either own value holder reports one, checking
    /// in that order.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended())
        {
            return true;
        }
        if (v_Name.IsAmended())
            return true;
        if (v_IsoCode.IsAmended())
            return true;
        return false;
    }

    /// <summary>
    /// Resets the base values first, then both own holders.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Name.Reinit();
        v_IsoCode.Reinit();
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
    /// Clearing the cache after the base refresh makes the next IsoCodeSuffix read pick up a
    /// changed IsoCode or base language.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        isoCodeSuffix = null;
    }

    /// <summary>
    /// Only keys present in the dictionary are applied, so a partial row leaves the other values
    /// untouched. Assignment is quiet and does not raise change handling.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("Name"))
            v_Name.AssignValueQuietly(value["Name"], "Name");
        if (value.ContainsKey("IsoCode"))
            v_IsoCode.AssignValueQuietly(value["IsoCode"], "IsoCode");
    }

    /// <summary>
    /// The column names added here must match the parameter names added in
    /// AddUpdateCommandParameters, or the update statement loses its values.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Name");
        AddUpdateAssignment(assignments, "IsoCode");
    }

    /// <summary>
    /// Supplies the current Name and IsoCode values for the parameters named in
    /// AddUpdateAssignments.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Name", Name);
        AddDbParameter(parameters, "IsoCode", IsoCode);
    }

    /// <summary>
    /// Applies known child elements in document order inside quiet mode and ignores unknown ones,
    /// including the IsoCodeSuffix element that WriteXml emits.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        base.StartQuietMode();
        try
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                var childInnerText = child.InnerText;
                var childLoidText = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    case "Loid":
                        // Empty text clears the Loid; non-empty text that is not a GUID makes the
                        // Guid constructor throw. The object is written to the database right
                        // after the Loid changes, before later elements are applied.
                        Loid = string.IsNullOrEmpty(childInnerText) ? null : new Guid(childInnerText);
                        UpdateObjectInDatabase();
                        break;
                    case "Name":
                        Name = childInnerText;
                        break;
                    case "IsoCode":
                        IsoCode = childInnerText;
                        break;
                }
            }
            // Runs once after all children have been applied, still inside quiet mode.
            ExecuteSubsequentTasks();
        }
        finally
        {
            base.StopQuietMode();
        }
    }

    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("Name", Name);
        writer.WriteElement("IsoCode", IsoCode);
        // The derived suffix is written for readers, though UpdateFromXml does not read it back.
        writer.WriteElement("IsoCodeSuffix", IsoCodeSuffix);
    }

    /// <summary>
    /// Always fills the key and timestamp fields. Name, IsoCode and IsoCodeSuffix are added only
    /// when the form view exists, the entity has attributes, and the view reports that it needs
    /// data for the attribute with the matching fixed Loid.
    /// </summary>
    public new Share.Objects.DataObjects.Language ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var fw = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new Share.Objects.DataObjects.Language()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey};

        // An unknown form view yields only the key fields.
        if (fw == null)
            return result;

        var attributes = EntityBase.ObjectByLoid(new Guid("a6ac7491-b177-41bc-b7f8-2f53f010333c"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
            return result;

        if (fw.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b577cf89-34d4-4d1b-9d4c-44c7d28c035e"))))
        {
            result.Name = Name;
        }
        if (fw.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("252e4519-8857-45df-a84e-35f54ea20f58"))))
        {
            result.IsoCode = IsoCode;
        }
        if (fw.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("66480176-3cc1-4cff-8f08-d32fd13361f3"))))
        {
            result.IsoCodeSuffix = IsoCodeSuffix;
        }

        return result;
    }

    /// <summary>
    /// Same selection rules as the form-view variant, driven by the table view's NeedsDataFor
    /// answers.
    /// </summary>
    public new Share.Objects.DataObjects.Language ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tw = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new Share.Objects.DataObjects.Language()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey};

        if (tw == null)
            return result;

        var attributes = EntityBase.ObjectByLoid(new Guid("a6ac7491-b177-41bc-b7f8-2f53f010333c"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
            return result;

        if (tw.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b577cf89-34d4-4d1b-9d4c-44c7d28c035e"))))
        {
            result.Name = Name;
        }
        if (tw.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("252e4519-8857-45df-a84e-35f54ea20f58"))))
        {
            result.IsoCode = IsoCode;
        }
        if (tw.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("66480176-3cc1-4cff-8f08-d32fd13361f3"))))
        {
            result.IsoCodeSuffix = IsoCodeSuffix;
        }

        return result;
    }

    /// <summary>
    /// Carries Name as the only descriptive field; IsoCode and IsoCodeSuffix are left out.
    /// </summary>
    public new Share.Objects.DataObjects.Language ToLightWeightDataObject()
    {
        return new Share.Objects.DataObjects.Language()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Name = Name};
    }

    /// <summary>
    /// Full copy, including the computed suffix, which is evaluated here if it is not cached.
    /// </summary>
    public new Share.Objects.DataObjects.Language ToDataObject()
    {
        return new Share.Objects.DataObjects.Language()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Name = Name,
            IsoCode = IsoCode,
            IsoCodeSuffix = IsoCodeSuffix};
    }

    /// <summary>
    /// Batch mode groups the changes and is ended in the finally block even on failure. Id and
    /// SortKey are never taken from the data object.
    /// </summary>
    public void UpdateFromDataObject(Share.Objects.DataObjects.Language from)
    {
        StartBatchMode();
        try
        {
            // Loid and the timestamps keep their current values when the data object's are null,
            // whereas Name and IsoCode are overwritten even with null.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            Name = from.Name;
            IsoCode = from.IsoCode;
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Deserialize json to a dataObject.
    /// </summary>
    /// <param name="json"></param>
    /// <returns>The dataObject or <c>null</c> when unsuccessfull</returns>
    public static Share.Objects.DataObjects.Language Deserialize(string json)
    {
        // Empty or null input returns null without logging. Malformed JSON is logged together with
        // the input, and the method returns null instead of throwing. Id and IsoCodeSuffix are not
        // read from the JSON.
        if (string.IsNullOrEmpty(json))
            return null;
        try
        {
            using JsonDocument document = JsonDocument.Parse(json);
            var root = document.RootElement;
            return new Share.Objects.DataObjects.Language()
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                Name = root.GetStringValue("Name"),
                IsoCode = root.GetStringValue("IsoCode")
        };
        }
        catch (Exception exception)
        {
            Log.Error(exception, MethodBase.GetCurrentMethod()?.Fullname() + ", " + "json: " + json);
            return null;
        }
    }


    public new static Language English
    {
        get
        {
            // Each predefined-language property resolves a fixed Loid with default settings, so
            // the result is null if that row does not exist.
            return ObjectByLoid(new Guid("6d5c2083-b84b-4d64-8e08-ebc91ec9910f"));
        }
    }

    public new static Language Spanish
    {
        get
        {
            return ObjectByLoid(new Guid("e1eb1587-0a65-4199-aba5-2b4de7f47082"));
        }
    }

    public new static Language French
    {
        get
        {
            return ObjectByLoid(new Guid("9a6f8aba-4def-4baa-a03e-604ba4029497"));
        }
    }

    public new static Language Portuguese
    {
        get
        {
            return ObjectByLoid(new Guid("7674bc2d-afcf-4c5e-b025-ede7914d5d91"));
        }
    }

    public new static Language German
    {
        get
        {
            return ObjectByLoid(new Guid("555caedc-9dd6-4c29-83dc-c3e962e5b0f6"));
        }
    }

    public new static Language Italian
    {
        get
        {
            return ObjectByLoid(new Guid("d2743689-681d-4716-ad4d-5c056041498a"));
        }
    }


    /// <summary>
    /// Display name of the entity, distinct from the technical name below.
    /// </summary>
    public override string EntityName => "Sprache (Core)";

    public override string EntityTechnicalName => "Language";

    /// <summary>
    /// Marks Language as model data, matching the ModelDatabase lookups used by the view helpers.
    /// </summary>
    public override bool IsModelData => true;

    //For compositions only!
    public static readonly string IdentifyingAttributeName = "Name";

    public new static string GetColumnNamesAsString(string prefix)
    {
        // Each column becomes prefix plus the bracketed name; prefix "x" gives "x.[Id]",
        // "x.[Loid]" and so on.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    //For compositions only!
    public new static Language NewObject()
    {
        return NewObject<Language>();
    }

    //For compositions only!
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // Without an inverse attribute name it maps all languages; otherwise it maps those whose
        // given column equals the target's Id. Rows without an Id are skipped. Each key is the
        // display text plus the technical Id, so two rows producing the same key make ToDictionary
        // throw.
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    public new static IList<Language> AllObjects(DatabaseSettings settings = null) => AllObjects<Language>(settings);

    public static IList<Language> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most 10 rows, ordered by UpdatedOn and then Id, which matches the
        // knownUpTo/knownUpToId pair passed to GetKnownUpToSqlCondition. The joins and conditions
        // are inserted verbatim, and conditions follow "1=1", so each one must start with a
        // connective such as "and".
        return ObjectsUsingSql($"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");
    }

    /// <summary>
    /// These wrappers fix the generic type to Language so callers get typed results.
    /// </summary>
    public new static Language ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<Language>(id, settings);

    public new static Language ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<Language>(loid, settings);

    public new static Language OwnObject() => OwnObject<Language>();

    public static IList<Language> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<Language>(columnName, value);

    public static IList<Language> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<Language>(columnName, value);

    public static IList<Language> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<Language>(columnName, value);

    public static IList<Language> ObjectsByValue(string columnName, int? value) => ObjectsByValue<Language>(columnName, value);

    public static IList<Language> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<Language>(columnName, value);

    public static IList<Language> ObjectsByValue(string columnName, string value) => ObjectsByValue<Language>(columnName, value);

    public static IList<Language> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<Language>(sql, settings);


    /// <summary>
    /// Only string values become a LIKE pattern; any other value is passed as null.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(Language), new LikeCondition(columnName, value as string), false);

    public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(Language), new EqualCondition(new EqualColumn(columnName), value), false);


    public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(Language), condition, (OrderByColumn)null, false);

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(Language), condition, orderByColumns, null, false);

    /// <summary>
    /// A single order column is wrapped in a one-element array, while null stays null so no
    /// ordering is requested.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(Language), condition, (IList<OrderByColumn>)(orderByColumns == null ? null : new[] { orderByColumns }), name, false);

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(Language), condition, orderByColumns, null, false);

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(Language), condition, orderByColumns, tableNameInSql, false);

}
}
