/*
 * Maps rows of the Kunde table to an object with four string attributes and one Organisation
 * reference, each kept in a value holder created in the constructor. Data comes in through
 * UpdateObjectFromPersistentValues, UpdateFromXml, UpdateFromDataObject or DeepCopyFrom. It goes
 * out through the update assignment and parameter lists, WriteXml and the data object conversions.
 * Bulk assignments run between StartQuietMode and StopQuietMode, with the stop placed in a finally
 * block. NameBearbeitbar is a cached dynamic value taken from the abstract GetNameBearbeitbar and
 * cleared again by RefreshDynamicValues, while the static members wrap the generic Object finders
 * and select builders with Kunde as the type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
/*--Usings--*/

namespace de.ixvivia.SolutionManager.Objects.Objects;

public abstract class KundeBase : de.ixvivia.Charis.Objects.Abstract.Object
{
  /*--Constants--*/
    public static readonly string TableName = "Kunde";
    /// <summary>
    /// GetColumnNamesAsString builds the select list from this array; its last five names are the
    /// same keys used by UpdateObjectFromPersistentValues, AddUpdateAssignments and
    /// AddUpdateCommandParameters.
    /// </summary>
    public static readonly string[] ColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Debitor", "Name", "Namensraum", "Organisation"];
    /// <summary>
    /// Lists the same ten names as ColumnNames.
    /// </summary>
    public static readonly string[] AllColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Debitor", "Name", "Namensraum", "Organisation"];
    public static readonly string[] CompositionPropertyNames = [];
    /// <summary>
    /// Name is also what ToString returns when it is set, and ToString feeds the KeyIdMap keys and
    /// the progress messages in DeepCopyFrom.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "Name";

  /*--Members--*/
    // --- Dynamic Attributes (not persistent) ---
    protected bool? nameBearbeitbar;

  /*--General--*/

    public override string DbTableName
    {
        get { return "Kunde"; }
    }

    public override string ToString() {
        // Falls back to the base representation when Name is null, so an unnamed Kunde still
        // yields text for logging and for KeyIdMap keys.
        return Name is not null ? Name.ToString() : base.ToString();
    }

    /*--GetMethods--*/
    public abstract bool? GetNameBearbeitbar();

    /*--CompositionCount--*/
    public int GetCompositionObjectsCount() {
        // The constant 1 counts only the object itself; CompositionPropertyNames is empty and no
        // composition is copied or deleted in this class.
        return /*--CompositionCountSum--*/ 1;
    }

    /*--CopyConstructor--*/
    public virtual void DeepCopyFrom(Kunde source, ProgressObserver progressObserver = null) {
        // Progress is reported before any copying, using the source's text; both the observer and
        // the source may be null here.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        /*--CopyComposition--*/
        StartQuietMode();
        // Quiet mode covers only the attribute assignments, and the finally block ends it even if
        // a setter throws.
        try {
            // With a null source, the null-conditional access sets every one of these attributes
            // to null.
            Anzeige = source?.Anzeige;
            Debitor = source?.Debitor;
            Name = source?.Name;
            Namensraum = source?.Namensraum;
            Organisation = source?.Organisation;
        }
        finally {
            StopQuietMode();
        }

        /*--SkipConstructorCopyComposition--*/
        /*--PostCopyConstructor--*/
        /*--PostDeepCopyCode--*/
    }

    /*--DeepLoad--*/
    public override void DeepLoad() {
        // The start time is taken before base.DeepLoad, so the logged duration includes the base
        // load.
        DateTime start = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try {
            if (Id is not null) {};
            if (Loid is not null) {};
            if (CreatedOn is not null) {};
            if (UpdatedOn is not null) {};
            if (SortKey is not null) {};
            if (Anzeige is not null) {};
            if (Debitor is not null) {};
            if (Name is not null) {};
            if (Namensraum is not null) {};
            if (Organisation is not null) {};
        }
        finally {
            StopQuietMode();
            // Logging sits in the finally block, so it also runs when the base load throws; it is
            // skipped only when reflection returns no method.
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            if (method is not null) {
                Log.LogDuration(method, start, ToString());
            };
        }
    }

  /*--Constructor--*/
    protected KundeBase() {
       // Each holder receives this object and its column name, which is the same key that
       // UpdateObjectFromPersistentValues looks up.
       v_Anzeige = new StringValue(this, "Anzeige");
       v_Debitor = new StringValue(this, "Debitor");
       v_Name = new StringValue(this, "Name");
       v_Namensraum = new StringValue(this, "Namensraum");
       // Organisation is held as a reference by Id; AddUpdateCommandParameters writes
       // v_Organisation.Id rather than the object.
       v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation");
    }

  /*--Constructors--*/
  /*--AttributeAccessors--*/

    public string Anzeige {
        // The string properties read and write straight through their holder's _Value; IsAmended
        // and ReinitValues work on the holders, not on the properties.
        get { return v_Anzeige._Value; }
        set {
            v_Anzeige._Value = value;
        }
    }

    public StringValue v_Anzeige { get; }

    public string Debitor {
        get { return v_Debitor._Value; }
        set {
            v_Debitor._Value = value;
        }
    }

    public StringValue v_Debitor { get; }

    /* Name of the Kunde */
    public string Name {
        get { return v_Name._Value; }
        set {
            v_Name._Value = value;
        }
    }

    public StringValue v_Name { get; }

    /* For zugehoerige additional Software: unique namespace of customer */
    public string Namensraum {
        get { return v_Namensraum._Value; }
        set {
            v_Namensraum._Value = value;
        }
    }

    public StringValue v_Namensraum { get; }

    /* indicates, whether or not the name of the customer may be changed */
    public bool? NameBearbeitbar { get { return nameBearbeitbar ?? (nameBearbeitbar = GetNameBearbeitbar()); } }

    public Organisation Organisation {
        get { return v_Organisation._Value; }
        set {
            // Assigns only when Equals reports a different object, so setting the current
            // Organisation again leaves the holder untouched; null compares equal to null.
            if (!Equals(v_Organisation._Value, value)) {
                v_Organisation._Value = value;
            }
        }
    }

    public ReferenceByIdValue<Organisation> v_Organisation { get; }

  /*--AssignComposition--*/

    public override void OnAmended() {
        base.OnAmended();
    }

    public override bool IsAmended() {
        // The base check runs first and the chain short-circuits, so the first amended holder in
        // this order ends the check.
        return base.IsAmended()
            || v_Anzeige.IsAmended()
            || v_Debitor.IsAmended()
            || v_Name.IsAmended()
            || v_Namensraum.IsAmended()
            || v_Organisation.IsAmended();
    }

  /*--IdProperty--*/
  /*--SetReference--*/
  /*--Reinit--*/
    public override void ReinitValues() {
        // Base values are reinitialised before the five holders, matching the holders listed in
        // IsAmended.
        base.ReinitValues();
        v_Anzeige.Reinit();
        v_Debitor.Reinit();
        v_Name.Reinit();
        v_Namensraum.Reinit();
        v_Organisation.Reinit();
    }

  /*--ResetTransient--*/
    public override void ResetTransientValues() {
        base.ResetTransientValues();
    }
  /*--WriteSingleValueCompositions--*/

    protected override void WriteSingleValueCompositions() {
        base.WriteSingleValueCompositions();
    }
  /*--DeleteCompositions--*/
    protected override void DeleteCompositions() {
        base.DeleteCompositions();
    }
  /*--Refresh------------*/
    protected override void RefreshDynamicValues() {
        base.RefreshDynamicValues();
        // Clears the cached NameBearbeitbar so the next read calls GetNameBearbeitbar again;
        // because the getter uses ??, a null result is never cached and is re-evaluated on every
        // read.
        nameBearbeitbar = null;
    }

  /*--SetDbValues--------*/
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
        base.UpdateObjectFromPersistentValues(value);
        // Only keys present in the dictionary are applied, so a partial row keeps the other
        // values; for example, a dictionary holding only Name leaves Anzeige unchanged.
        if (value.ContainsKey("Anzeige")) {
            v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
        }
        if (value.ContainsKey("Debitor")) {
            v_Debitor.AssignValueQuietly(value["Debitor"], "Debitor");
        }
        if (value.ContainsKey("Name")) {
            v_Name.AssignValueQuietly(value["Name"], "Name");
        }
        if (value.ContainsKey("Namensraum")) {
            v_Namensraum.AssignValueQuietly(value["Namensraum"], "Namensraum");
        }
        if (value.ContainsKey("Organisation")) {
            v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
        }
    }
  /*--AddUpdateAssignments--*/
    protected override void AddUpdateAssignments(List<string> assignments) {
        base.AddUpdateAssignments(assignments);
        // These five names match, in the same order, the names given to AddDbParameter in
        // AddUpdateCommandParameters.
        AddUpdateAssignment(assignments, "Anzeige");
        AddUpdateAssignment(assignments, "Debitor");
        AddUpdateAssignment(assignments, "Name");
        AddUpdateAssignment(assignments, "Namensraum");
        AddUpdateAssignment(assignments, "Organisation");
    }
  /*--AddUpdateCommandParameters--*/
        /*--BeforeAddUpdateCommandParameter--*/
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Anzeige", Anzeige);
        AddDbParameter(parameters, "Debitor", Debitor);
        AddDbParameter(parameters, "Name", Name);
        AddDbParameter(parameters, "Namensraum", Namensraum);
        // The foreign key column takes the referenced Id from the holder instead of the
        // Organisation object.
        AddDbParameter(parameters, "Organisation", v_Organisation.Id);
  /*--AfterAddRequestParameter--*/
  /*--UpdateFromXmlMethod--*/
    }
  /*--WriteXml--*/
    public override void UpdateFromXml(XmlNode node) {
        base.UpdateFromXml(node);
        StartQuietMode();
        try {
            // Children are applied in document order, and element names without a case, such as
            // NameBearbeitbar written by WriteXml, are ignored.
            foreach (XmlNode child in node.ChildNodes) {

                var value = child.InnerText;
                var xmlLoid = child.Attributes?["Loid"]?.Value;

                switch (child.Name) {
                    case "Loid":
                        // An empty Loid element clears the Loid; non-empty text that is not a
                        // valid Guid makes the Guid constructor throw a FormatException.
                        Loid = !string.IsNullOrEmpty(value) ? new Guid(value) : null;
                        // The object is written to the database as soon as the Loid is set, before
                        // any later child elements of this node are applied.
                        UpdateObjectInDatabase();
                        break;
                    case "Anzeige":
                        Anzeige = value;
                        break;
                    case "Debitor":
                        Debitor = value;
                        break;
                    case "Name":
                        Name = value;
                        break;
                    case "Namensraum":
                        Namensraum = value;
                        break;
                    case "Organisation":
                        // Without a Loid attribute the reference is cleared; otherwise the
                        // Organisation is looked up by Loid and, failing that, by the element text
                        // compared with Anzeige. Example: an unknown Loid with text "A" selects
                        // the Organisation whose Anzeige is "A", or null if there is none.
                        Organisation = string.IsNullOrEmpty(xmlLoid) ? null : ObjectByValue<Organisation>("Loid", new Guid(xmlLoid)) ?? ObjectByValue<Organisation>("Anzeige", value);
                        break;
                }
            }
        }
        finally {
            StopQuietMode();
        }
        /*--UpdateFromXmlManyToManyClasses--*/
        /*--UpdateFromXmlReferenceForeignClasses--*/
    }

    public override void WriteXml(XmlWriter writer) {
        base.WriteXml(writer);
        writer.WriteElement("Anzeige", Anzeige);
        writer.WriteElement("Debitor", Debitor);
        writer.WriteElement("Name", Name);
        writer.WriteElement("Namensraum", Namensraum);
        // NameBearbeitbar is written as a computed value; reading it here may call
        // GetNameBearbeitbar and fill the cache.
        writer.WriteElement("NameBearbeitbar", NameBearbeitbar);
        writer.WriteElement("Organisation", Organisation);
        /*--WriteXmlComposition--*/
        /*--XmlManyToManyClasses--*/
        /*--XmlReferenceForeignClasses--*/
    }

    /*--ToLightWeightObject--*/
    public DataObjects.Kunde ToLightWeightDataObject() {
        // Fills the same fields as ToDataObject; the reference is carried as the Organisation's
        // Loid, or null when no Organisation is set.
        return new DataObjects.Kunde() {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Anzeige = Anzeige,
            Debitor = Debitor,
            Name = Name,
            Namensraum = Namensraum,
            NameBearbeitbar = NameBearbeitbar,
            Organisation = Organisation?.Loid,
        };
    }

    /*--ToDataObject--*/
    public DataObjects.Kunde ToDataObject() {
        // Reading NameBearbeitbar here can trigger GetNameBearbeitbar when nothing is cached.
        return new DataObjects.Kunde() {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Anzeige = Anzeige,
            Debitor = Debitor,
            Name = Name,
            Namensraum = Namensraum,
            NameBearbeitbar = NameBearbeitbar,
            Organisation = Organisation?.Loid,
        };
    }

    public void UpdateFromDataObject(DataObjects.Kunde from) {
        // Id and SortKey are not taken from the data object and NameBearbeitbar is not written
        // back; a null argument throws on this first access.
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        Anzeige = from.Anzeige;
        Debitor = from.Debitor;
        Name = from.Name;
        Namensraum = from.Namensraum;
        // The Loid carried by the data object is resolved back to an Organisation through
        // ObjectByLoid.
        Organisation = ObjectByLoid<Organisation>(from.Organisation);
    }

    /*--EntityName--*/
    public override string EntityName { get { return "Kunde"; } }

    /*--GetColumnNamesAsString--*/
    public static string GetColumnNamesAsString(string prefix) {
        // For prefix "x" each column becomes x.[Id], x.[Loid] and so on, joined by
        // ToCommaSeparatedString; the SQL in AllObjects uses this as its select list.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    /*--NewObject--*/
    static new public Kunde NewObject() {
        return Object.NewObject<Kunde>();
    }

    /*--KeyIdMap--*/
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
        // When the target is not an Object or has no Id, targetId is null and the lookup searches
        // for objects whose inverse attribute is null.
        int? targetId = (inverseAttributeTarget as Object)?.Id;
    #pragma warning restore CS0618
        // Without an inverse attribute all Kunde objects are used, otherwise only those whose
        // inverse column equals targetId; objects without an Id are dropped. Each key is ToString,
        // a space, then the Id's technical string, and two objects producing the same key make
        // ToDictionary throw an ArgumentException.
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId)).Where(static x => x.Id != null).ToDictionary(static x => $"{x} {x.v_Id.ToTechnicalString()}", static x => (int)x.Id);
    }
    /*--AllObjects--*/
    static new public IList<Kunde> AllObjects(DatabaseSettings settings = null) {
        return Object.AllObjects<Kunde>(settings);
    }
    /*--AllObjects(additionalJoins, additionalConditions, knownUpTo, knownUpToId--*/
    static new public IList<Kunde> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
        // Returns at most 10 rows ordered by UpdatedOn and then Id. additionalJoins and
        // additionalConditions are inserted as raw SQL text, the conditions directly after 1=1, so
        // they need a leading operator such as and; the known-up-to condition built from knownUpTo
        // and knownUpToId follows them.
        return Object.ObjectsUsingSql<Kunde>(
                $"""
                select top 10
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
                    x.Id asc
                """);
    }

    /*--ObjectById--*/
    static new public Kunde ObjectById(int? id, DatabaseSettings settings = null) {
        // Delegates to the generic finder, passing the optional settings through.
        return Object.ObjectById<Kunde>(id, settings);
    }
    /*--ObjectByLoid--*/
    static new public Kunde ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
        return Object.ObjectByLoid<Kunde>(loid, settings);
    }
    /*--OwnObject--*/
    static new public Kunde OwnObject() {
        return Object.OwnObject<Kunde>(null);
    }
    /*--ObjectsByValueBool--*/
    static new public IList<Kunde> ObjectsByValue(string columnName, bool? value) {
        // Each ObjectsByValue overload forwards to the generic version chosen by the value's type.
        return Object.ObjectsByValue<Kunde>(columnName, value);
    }
    /*--ObjectsByValueGuid--*/
    static new public IList<Kunde> ObjectsByValue(string columnName, Guid? value) {
        return Object.ObjectsByValue<Kunde>(columnName, value);
    }
    /*--ObjectsByValueDate--*/
    static new public IList<Kunde> ObjectsByValue(string columnName, DateTime? value) {
        return Object.ObjectsByValue<Kunde>(columnName, value);
    }
    /*--ObjectsByValueInteger--*/
    static new public IList<Kunde> ObjectsByValue(string columnName, int? value) {
        return Object.ObjectsByValue<Kunde>( columnName, value);
    }
    /*--ObjectsByValueNumber--*/
    static new public IList<Kunde> ObjectsByValue(string columnName, decimal? value) {
        return Object.ObjectsByValue<Kunde>(columnName, value);
    }
    /*--ObjectsByValueString--*/
    static new public IList<Kunde> ObjectsByValue(string columnName, string value) {
        return Object.ObjectsByValue<Kunde>(columnName, value);
    }
    /*--ObjectByValueSql--*/
    static new public IList<Kunde> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
        return Object.ObjectsUsingSql<Kunde>(sql, settings);
    }

    /*--BuildSelectStatementLike-*/
    static  new public string BuildSelectStatementUsingLike(string  columnName, object value) {
        // A non-string value becomes null through the as cast before the LikeCondition is built.
        return Object.BuildSelectStatement(typeof(Kunde), new LikeCondition(columnName, value as string));
    }
    /*--BuildSelectStatement--*/
    static  new public string BuildSelectStatement(string  columnName, object value) {
        // Wraps the column and value in a single equality condition.
        return Object.BuildSelectStatement(typeof(Kunde), new EqualCondition(new EqualColumn(columnName), value));
    }
    /*--BuildSelectStatementWhere--*/
    static  new public string BuildSelectStatement(SqlCondition condition) {
        // Passes an explicitly typed null order column to select the matching base overload.
        return Object.BuildSelectStatement(typeof(Kunde), condition, (OrderByColumn)null);
    }

    /*--BuildSelectStatementWhereOrderByColumn--*/
    static  new public string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
        // Forwards the single order column with a null table name.
        return Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns , (string)null);
    }
    /*--BuildSelectStatementWhereOrderByColumns--*/
    static  new public string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
        // A single order column is wrapped in a one-element array, or passed as null when none is
        // given.
        return Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns == null ? null : new[]{orderByColumns} , name);
    }
    /*--BuildSelectStatementWhereOrderByColumnIEnumerable--*/
    static  new public string BuildSelectStatement(SqlCondition condition,IList<OrderByColumn> orderByColumns) {
        return Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns, (string)null);
    }

    /*--BuildSelectStatementWhereOrderByColumnsIEnumerableString--*/
    static  new public string BuildSelectStatement(SqlCondition condition,IList<OrderByColumn> orderByColumns, string tableNameInSql) {
        // Forwards all arguments unchanged with Kunde as the type.
        return Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns , tableNameInSql);
    }

}
