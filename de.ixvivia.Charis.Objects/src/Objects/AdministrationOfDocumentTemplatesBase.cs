/*
 * Persistent object that keeps an owner reference and a non-persisted selected document template,
 * and exposes a lazily loaded, cached list of all document templates in its database. Action
 * methods called with an IObjectAdministration open, create, delete and reorder templates, and
 * each returns null. Beyond the base columns, only Owner goes to the database:
 * UpdateObjectFromPersistentValues reads it, and AddUpdateAssignments with
 * AddUpdateCommandParameters write it as the user's Id. The object converts to and from XML, data
 * objects and JSON, and its static helpers forward to the generic queries of Object for the
 * concrete subclass. Multi-field updates run inside quiet or batch mode, which a finally block
 * always ends.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// Abstract, so only the concrete subclass is created; the static helpers below are typed to that
/// subclass.
/// </summary>
public abstract class AdministrationOfDocumentTemplatesBase: de.ixvivia.Charis.Objects.Abstract.Object {

    public override string DbTableName { 
        get { 
            return "AdministrationOfDocumentTemplates";
        }
    }
    
    /// <summary>
    /// Only the DocumentTemplates attribute can have objects added; for any other attribute name
    /// the caller gets null.
    /// </summary>
    public override Object? AddObjectFor(string attributeName) {
        if(attributeName == Attributes.AdministrationOfDocumentTemplates.DocumentTemplates) {
            return Object.NewObject<DocumentTemplate>();
        }
        return null;
    }
    
	public virtual string? OpenDocumentTemplate(IObjectAdministration admin, DocumentTemplate? targetObject)
	{
		// The ObjectList ties the shown template to this object's DocumentTemplates list and
		// SelectedDocumentTemplate attribute, so the form can step through the list.
		admin.ShowObject(targetObject, FormViews.DocumentTemplate.DocumentTemplate_, new ObjectList<DocumentTemplate>(admin,this,Attributes.AdministrationOfDocumentTemplates.DocumentTemplates, Attributes.AdministrationOfDocumentTemplates.SelectedDocumentTemplate, FormViews.DocumentTemplate.DocumentTemplate_));
		return null;
	}

    public virtual string? CreateDocumentTemplate(IObjectAdministration admin) {
        DocumentTemplate newDocumentTemplate = Object.NewObject<DocumentTemplate>();
		// The new template is selected before it is shown, so the selection already points at it
		// while the form is open.
		SelectedDocumentTemplate = newDocumentTemplate;
		admin.ShowObject(newDocumentTemplate, "document template", new ObjectList<DocumentTemplate>(admin,this,Attributes.AdministrationOfDocumentTemplates.DocumentTemplates, Attributes.AdministrationOfDocumentTemplates.SelectedDocumentTemplate, FormViews.DocumentTemplate.DocumentTemplate_));
        return null;
    }
    
    public virtual string? DeleteDocumentTemplate(IObjectAdministration admin, DocumentTemplate targetObject) {
        // A null target is ignored because of the null-conditional call.
        targetObject?.DeleteInDatabase();
        return null;
    }
    
	public virtual string? MoveUpDocumentTemplate(IObjectAdministration admin, DocumentTemplate targetObject)
	{
		if (DocumentTemplates == null)
		{
			return null;
		}
		DocumentTemplates.MoveUp(targetObject);
		return null;
	}

	public virtual string? MoveDownDocumentTemplate(IObjectAdministration admin, DocumentTemplate targetObject)
	{
		if (DocumentTemplates == null)
		{
			return null;
		}
		DocumentTemplates.MoveDown(targetObject);
		return null;
	}

	public int GetCompositionObjectsCount()
	{
		// Always returns 1.
		int result = 1;
		return result;
	}

	public virtual void DeepCopyFrom(AdministrationOfDocumentTemplates? source, ProgressObserver? progressObserver=null) {
        // Progress is reported before the base copy, once for each object copied.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
                
        // Quiet mode brackets the assignments, and finally ends it even if an assignment throws.
        // The same Owner and template instances are assigned as references; they are not cloned.
        StartQuietMode();
        try {
            Owner = source?.Owner;
            SelectedDocumentTemplate = source?.SelectedDocumentTemplate;
        }
        finally {
            StopQuietMode();
        }
    }

	public override void DeepLoad()
	{
		DateTime start = DateTime.Now;
		// The base load runs first; the checks inside quiet mode then run without raising
		// notifications.
		base.DeepLoad();
		StartQuietMode();
		try
		{
			if (!Id.HasValue)
			{
				doNothing();
			}
			if (!Loid.HasValue)
			{
				doNothing();
			}
			if (!CreatedOn.HasValue)
			{
				doNothing();
			}
			if (!UpdatedOn.HasValue)
			{
				doNothing();
			}
			if (!SortKey.HasValue)
			{
				doNothing();
			}
			if (Owner == null)
			{
				doNothing();
			}
			if (SelectedDocumentTemplate == null)
			{
				doNothing();
			}
		}
		finally
		{
			StopQuietMode();
            // Runs in finally, so the duration since start is logged even when loading throws; it
            // is skipped only if GetCurrentMethod returns null.
            System.Reflection.MethodBase? currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            if (currentMethod != null)
            {
                Log.LogDuration(currentMethod, start, ToString(), null);
            }
		}
	}    
    
    protected AdministrationOfDocumentTemplatesBase() {
        // The names given here match the column and dictionary key "Owner" used by the persistence
        // methods below.
        v_Owner = new ReferenceByIdValue<User>(this, "Owner");
        v_SelectedDocumentTemplate = new ReferenceByIdValue<DocumentTemplate>(this, "SelectedDocumentTemplate", false, true);
    }

    public User? Owner {
        get {
            return v_Owner._Value;
        }
        set {
            // The value holder is written only when the new value differs by object.Equals, so
            // setting the same reference again leaves the holder alone.
            if(!object.Equals(v_Owner._Value, value)) {
                v_Owner._Value = value;
            }
        }
    }
    public ReferenceByIdValue<User> v_Owner { get; }
	
    protected IList<DocumentTemplate>? documentTemplates;
    public IList<DocumentTemplate> DocumentTemplates { 
		get { 
			// Loaded once from DbSettings and cached. The list holds every document template, not
			// just ones linked to this object, and stays cached until RefreshDynamicValues clears
			// it.
			return documentTemplates ??= DocumentTemplateBase.AllObjects(DbSettings);
		}
	}
    
    public DocumentTemplate? SelectedDocumentTemplate {
        get {
            return v_SelectedDocumentTemplate._Value;
        }
        set {
            if(!object.Equals(v_SelectedDocumentTemplate._Value, value)) {
                v_SelectedDocumentTemplate._Value = value;
            }
        }
    }
    public ReferenceByIdValue<DocumentTemplate> v_SelectedDocumentTemplate { get; }

    public override void OnAmended() {
        base.OnAmended();
    }
    
    /// <summary>
    /// Only the base values and Owner are checked; a changed SelectedDocumentTemplate alone does
    /// not count as an amendment.
    /// </summary>
    public override bool IsAmended() {
        if (base.IsAmended()) {
            return true;
        }
        if (v_Owner.IsAmended()) {
            return true;
        }
	    return false;
    }
    
    public override void ReinitValues() {
        base.ReinitValues();
        v_Owner.Reinit();
        v_SelectedDocumentTemplate.Reinit();
    }

	public override void ResetTransientValues()
	{
		base.ResetTransientValues();
		// The selection is not in ColumnNames and is never written to the database, so it is
		// cleared along with the other transient values.
		SelectedDocumentTemplate = null;
	}

	protected override void WriteSingleValueCompositions()
	{
		base.WriteSingleValueCompositions();
	}

    protected override void DeleteCompositions(){
        base.DeleteCompositions();
    }    
            
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        // Dropping the cache makes the next DocumentTemplates access query the database again.
        documentTemplates = null;
    }    

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value){
        base.UpdateObjectFromPersistentValues(value);
        // A missing key leaves the current owner unchanged; the value is assigned quietly.
        if(value.ContainsKey("Owner")) {
            v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }
    }

	protected override void AddUpdateAssignments(List<string> assignments)
	{
		base.AddUpdateAssignments(assignments);
		// This assignment and the parameter added in AddUpdateCommandParameters must name the same
		// column, or the update statement and its parameters no longer match.
		AddUpdateAssignment(assignments, "Owner");
	}

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
        base.AddUpdateCommandParameters(parameters);
        // The column holds the referenced user's Id, not its Loid.
        AddDbParameter(parameters, "Owner", v_Owner.Id);
    }

	public override void UpdateFromXml(XmlNode node)
	{
		base.UpdateFromXml(node);
		StartQuietMode();
		try
		{
			XmlNodeList childNodes = node.ChildNodes;
			foreach (XmlNode child in childNodes)
			{
				string name = child.Name;
				string innerText = child.InnerText;
				// References are identified by a Loid attribute on the element; the inner text is
				// the fallback key.
				string? loidValue = child.Attributes?["Loid"]?.Value;
				switch (name)
				{
				case "Loid":
				{
					if (!string.IsNullOrEmpty(innerText))
					{
						// Throws if the text is not a valid Guid; empty text clears the Loid
						// instead.
						Loid = new global::System.Guid(innerText);
					}
					else
					{
						Loid = null;
					}
					// The new Loid is written to the database right away, before the remaining
					// elements are processed.
					UpdateObjectInDatabase();
					break;
				}
				case "Owner":
				{
					if (string.IsNullOrEmpty(loidValue))
					{
						Owner = null;
						break;
					}
					// Guid.Parse throws on a malformed Loid attribute. If no user has that Loid,
					// the element text is matched against Fullname instead, and that result, even
					// null, becomes the owner.
					de.ixvivia.Charis.Objects.Objects.User? owner = de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<de.ixvivia.Charis.Objects.Objects.User>("Loid", global::System.Guid.Parse(loidValue));
					if (owner != null)
					{
						Owner = owner;
						break;
					}
					owner = de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<de.ixvivia.Charis.Objects.Objects.User>("Fullname", innerText);
					Owner = owner;
					break;
				}
				case "SelectedDocumentTemplate":
				{
					if (string.IsNullOrEmpty(loidValue))
					{
						SelectedDocumentTemplate = null;
						break;
					}
					// Same lookup as for Owner, but the fallback matches the element text against
					// Name.
					de.ixvivia.Charis.Objects.Objects.DocumentTemplate? value = de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<de.ixvivia.Charis.Objects.Objects.DocumentTemplate>("Loid", global::System.Guid.Parse(loidValue));
					if (value != null)
					{
						SelectedDocumentTemplate = value;
						break;
					}
					value = de.ixvivia.Charis.Objects.Abstract.Object.ObjectByValue<de.ixvivia.Charis.Objects.Objects.DocumentTemplate>("Name", innerText);
					SelectedDocumentTemplate = value;
					break;
				}
				default:
					// Unknown elements, including DocumentTemplates written by WriteXml, are
					// skipped.
					continue;
				}
			}
			// Runs once after all elements are applied, while quiet mode is still on.
			ExecuteSubsequentTasks();
		}
		finally
		{
			StopQuietMode();
		}
	}

	public override void WriteXml(XmlWriter writer)
	{
		base.WriteXml(writer);
		writer.WriteElement("Owner", Owner);
		// Writes the entire cached template list; UpdateFromXml does not read this element back.
		writer.WriteElement("DocumentTemplates", DocumentTemplates?.Select((x) => (Object)x).ToArray());
		writer.WriteElement("SelectedDocumentTemplate", SelectedDocumentTemplate);
	}

    public DataObjects.AdministrationOfDocumentTemplates ToLightWeightDataObjectForFormView(Guid formViewLoid) {
        var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        // Base fields are always filled; the reference fields stay unset unless the view asks for
        // them.
        var result = new DataObjects.AdministrationOfDocumentTemplates() {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        if(formView == null) {
            return result;
        }
        // Each fixed Loid below picks one attribute of this entity's model attribute list; if the
        // view, the entity or its attributes are missing, only the base fields are returned.
        var attributes = EntityBase.ObjectByLoid(global::System.Guid.Parse("c6df4de5-2f0a-4859-b558-1d0f35a694ee"), DatabaseSettings.ModelDatabase)?.Attributes;
        if(attributes == null || !attributes.Any()) {
            return result;
        }
        if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("5ce705b5-f45a-4cad-a586-f9e8d325b09f"))))) {
            result.Owner = Owner?.Loid;
        }
        if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("2fda854b-ebaf-4980-9289-e8616f5674fb"))))) {
            // Templates without a Loid are left out of the list.
            result.DocumentTemplates = DocumentTemplates?.Where((x) => x.Loid.HasValue == true).Select((x) => x.Loid!.Value).ToList();
        }
        if(formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("0520215f-ff59-4417-90c1-a29c0ff57661"))))) {
            result.SelectedDocumentTemplate = SelectedDocumentTemplate?.Loid;
        }
        return result;
    }
    
    /// <summary>
    /// Same field selection as the form-view variant, with the view taken from TableView.
    /// </summary>
    public DataObjects.AdministrationOfDocumentTemplates ToLightWeightDataObjectForTableView(Guid tableViewLoid) {
        var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.AdministrationOfDocumentTemplates() {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        if(tableView == null) {
            return result;
        }
        var attributes = EntityBase.ObjectByLoid(global::System.Guid.Parse("c6df4de5-2f0a-4859-b558-1d0f35a694ee"), DatabaseSettings.ModelDatabase)?.Attributes;
        if(attributes == null || !attributes.Any()) {
            return result;
        }
        if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("5ce705b5-f45a-4cad-a586-f9e8d325b09f"))))) {
            result.Owner = Owner?.Loid;
        }
        if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("2fda854b-ebaf-4980-9289-e8616f5674fb"))))) {
            result.DocumentTemplates = DocumentTemplates?.Where((x) => x.Loid.HasValue == true).Select((x) => x.Loid!.Value).ToList();
        }
        if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("0520215f-ff59-4417-90c1-a29c0ff57661"))))) {
            result.SelectedDocumentTemplate = SelectedDocumentTemplate?.Loid;
        }
        return result;
    }
    
    /// <summary>
    /// Carries only the identity and timestamp fields, with no references.
    /// </summary>
    public DataObjects.AdministrationOfDocumentTemplates ToLightWeightDataObject() {
        var result = new DataObjects.AdministrationOfDocumentTemplates() {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        return result;
    }
    
    public DataObjects.AdministrationOfDocumentTemplates ToDataObject() {
        var result = new DataObjects.AdministrationOfDocumentTemplates() {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
        };
        result.Owner = Owner?.Loid;
        // For example, three cached templates, one of them unsaved with a null Loid, yield a list
        // of two Guids.
        result.DocumentTemplates = DocumentTemplates?.Where((x) => x.Loid.HasValue == true).Select((x) => x.Loid!.Value).ToList();
        result.SelectedDocumentTemplate = SelectedDocumentTemplate?.Loid;
        return result;
    }

    public void UpdateFromDataObject(DataObjects.AdministrationOfDocumentTemplates from) {
        StartBatchMode();
        try {
            // A null incoming Loid or timestamp keeps the current value, but Owner and
            // SelectedDocumentTemplate are always overwritten with the lookup result. Id and
            // SortKey are not taken from the data object.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            Owner = Abstract.Object.ObjectByLoid<User>(from.Owner);
            SelectedDocumentTemplate = Abstract.Object.ObjectByLoid<DocumentTemplate>(from.SelectedDocumentTemplate);
        }
        finally {
            StopBatchMode();
        }
    }

    public static DataObjects.AdministrationOfDocumentTemplates? Deserialize(string? json) {
        if(string.IsNullOrEmpty(json)) {
            return null;
        }
        try {
            using var document = JsonDocument.Parse(json);
            var data = document.RootElement;
            // The JSON keys for references end in "Loid", unlike the data object's property names;
            // Id and DocumentTemplates are not read.
            return new DataObjects.AdministrationOfDocumentTemplates() {
                Loid = data.GetGuidValue("Loid"),
                CreatedOn = data.GetInstantValue("CreatedOn"),
                UpdatedOn = data.GetInstantValue("UpdatedOn"),
                SortKey = data.GetIntegerValue("SortKey"),
                Owner = data.GetGuidValue("OwnerLoid"),
                SelectedDocumentTemplate = data.GetGuidValue("SelectedDocumentTemplateLoid"),
            };
        }
        catch(Exception exc) {
            // Any parse or read failure is logged with the method name and the raw JSON, then null
            // is returned; empty input returns null without logging.
            Log.Error(exc, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }    

	public override string EntityName
	{
		get
		{
			return "administration of document templates";
		}
	}

	public override string EntityTechnicalName
	{
		get
		{
			return "AdministrationOfDocumentTemplates";
		}
	}

	public override bool IsModelData
	{
		get
		{
			return false;
		}
	}

    public static readonly string TableName = "AdministrationOfDocumentTemplates";
    /// <summary>
    /// SelectedDocumentTemplate has no column; both arrays list the same six columns.
    /// </summary>
    public static readonly string[] ColumnNames = new string[] {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Owner",
    };
    public static readonly string[] AllColumnNames = new string[] {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Owner",
    };
    public static readonly string[] CompositionPropertyNames = new string[] {
    };
    public static readonly string IdentifyingAttributeName = "";
	/// <summary>
	/// Prefix "x" gives "x.[Id]", "x.[Loid]" and so on, joined by ToCommaSeparatedString; a null
	/// prefix gives ".[Id]".
	/// </summary>
	public static string GetColumnNamesAsString(string? prefix)
	{
		return (from name in AdministrationOfDocumentTemplates.ColumnNames
			select prefix + ".[" + name + "]").Select((string name) => name).ToCommaSeparatedString();
	}

    public static AdministrationOfDocumentTemplates NewObject() {
        return Object.NewObject<AdministrationOfDocumentTemplates>();
    }    

	public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
	{
		// targetId is null when the target is not an Object, and the int? overload of
		// ObjectsByValue is used for it.
		int? targetId = (inverseAttributeTarget as Object)?.Id;
		if (string.IsNullOrEmpty(inverseAttributeName))
		{
			// Keys combine ToString() with the technical Id text; ToDictionary throws if two
			// objects produce the same key. Objects without an Id are filtered out, so the
			// fallback 0 is never used.
			return (from x in AllObjects()
				where x.Id.HasValue
				select x).ToDictionary((AdministrationOfDocumentTemplates x) => ($"{x} {x.v_Id.ToTechnicalString()}"), (AdministrationOfDocumentTemplates x) => x.Id ?? 0);
		}
		return (from x in ObjectsByValue(inverseAttributeName!, targetId)
			where x.Id.HasValue
			select x).ToDictionary((AdministrationOfDocumentTemplates x) => ($"{x} {x.v_Id.ToTechnicalString()}"), (AdministrationOfDocumentTemplates x) => x.Id ?? 0);
	}

    public static new IList<AdministrationOfDocumentTemplates> AllObjects(DatabaseSettings? settings = null) {
        return Object.AllObjects<AdministrationOfDocumentTemplates>(settings);
    }

	public static IList<AdministrationOfDocumentTemplates> AllObjects(string? additionalJoins, string? additionalConditions, DateTime? knownUpTo, int? knownUpToId)
	{
		// Returns at most 10 rows ordered by UpdatedOn, then Id. Because of "1=1",
		// additionalConditions must start with a connective such as "and"; additionalJoins is
		// inserted as given.
		string sql = $"select top 10\r\n    {AdministrationOfDocumentTemplates.GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
		return ObjectsUsingSql(sql);
	}

    public static new AdministrationOfDocumentTemplates? ObjectById(int? id, DatabaseSettings? settings = null) {
        return Object.ObjectById<AdministrationOfDocumentTemplates>(id, settings);
    }

    public static new AdministrationOfDocumentTemplates? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) {
        return Object.ObjectByLoid<AdministrationOfDocumentTemplates>(loid, settings);
    }

    public static new AdministrationOfDocumentTemplates? OwnObject() {
        return Object.OwnObject<AdministrationOfDocumentTemplates>();
    }

    /// <summary>
    /// These overloads hide the base statics and return the concrete type; the overload is picked
    /// by the static type of value.
    /// </summary>
    public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, bool? value) {
        return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
    }

    public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, Guid? value) {
        return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
    }

    public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, DateTime? value) {
        return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
    }

    public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, int? value) {
        return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
    }

    public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, decimal? value) {
        return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
    }

    public static new IList<AdministrationOfDocumentTemplates> ObjectsByValue(string columnName, string? value) {
        return Object.ObjectsByValue<AdministrationOfDocumentTemplates>(columnName, value);
    }

    public static new IList<AdministrationOfDocumentTemplates> ObjectsUsingSql(string? sql, DatabaseSettings? settings = null) {
        return Object.ObjectsUsingSql<AdministrationOfDocumentTemplates>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value) {
        // The "as string" cast turns any non-string value into null before building the condition.
        return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value) {
        return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), new EqualCondition(new EqualColumn(columnName),value));
    }

    public static string BuildSelectStatement(SqlCondition condition) {
        return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), condition);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns) {
        return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name) {
        // A single order column is wrapped in a one-element array; null stays null.
        return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), condition, (orderByColumns == null ? null :new OrderByColumn[] {orderByColumns}), name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns) {
        return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql) {
        return Object.BuildSelectStatement(typeof(AdministrationOfDocumentTemplates), condition, orderByColumns, tableNameInSql);
    }
}
