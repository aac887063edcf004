/*
 * Maps an address record to the "Adresse" table and keeps its single Anschrift composition in step
 * with it, which is stored in its own rows that point back through an "Adresse" column. Scalar and
 * reference values live in Value wrappers created in the constructor, while the Anschrift wrapper
 * is created and filled lazily on first access. Loading, saving, deep copy, XML import and export,
 * and conversion to UI data objects each walk the same four values plus Anschrift. Static helpers
 * at the end wrap the generic base queries with the concrete Adresse type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Values;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;



namespace de.ixvivia.Share.Objects.Objects;

/// <summary>
/// Abstract base for Adresse. Several members cast this to Adresse, so the concrete subclass is
/// expected to be Adresse itself.
/// </summary>
public abstract class AdresseBase: Object
{
#region Value

    public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }
    
    /// <summary>
    /// Backing field for v_Anschrift. It stays null until that getter runs, which lets IsAmended
    /// check it without creating an Anschrift.
    /// </summary>
    protected ReferenceByIdValue<Anschrift> anschrift;
    
    public ReferenceByIdValue<Verwendungskategorie> v_Kategorie { get; }
    
    
    public StringValue v_Bemerkung { get; }
    
    
    public StringValue v_Anzeige { get; }
    
	
#endregion

    public override string DbTableName => "Adresse";

    /// <summary>
    /// Counts this object plus everything under its Anschrift. Reading Anschrift may load or create
    /// it first, so the count is never taken on a missing composition: an Anschrift reporting 2
    /// gives 3.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        return 1 + Anschrift.GetCompositionObjectsCount();
    }

#region Deep copy

    /// <summary>
    /// Copies Kategorie, Bemerkung, Anzeige and the Anschrift from source inside quiet mode; a null
    /// source sets these values to null. The finally block ends quiet mode even when a copy step
    /// throws.
    /// </summary>
    public virtual void DeepCopyFrom(Adresse source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        StartQuietMode();
        try
        {
            Kategorie = source?.Kategorie;
            Bemerkung = source?.Bemerkung;
            Anzeige = source?.Anzeige;
            CopyAnschriftFrom(source?.Anschrift, progressObserver);
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Copies into the existing Anschrift, then points its back-reference at this object and saves
    /// it. The back-reference is set after the copy so the composition ends up owned by this
    /// Adresse and not by the source.
    /// </summary>
    public void CopyAnschriftFrom(Anschrift sourceComp, ProgressObserver progressObserver = null)
    {
        Anschrift.DeepCopyFrom(sourceComp, progressObserver);
        Anschrift.Adresse = this as Adresse;
        Anschrift.WriteToDatabase(true);
    }

#endregion


#region Deep load

    /// <summary>
    /// Loads the base values, reads each of this object's properties, then loads the Anschrift
    /// tree, all inside quiet mode. The time taken is logged in finally, so it is recorded even
    /// when loading fails.
    /// </summary>
    public override void DeepLoad()
    {
        var start = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Each check reads a property so its getter runs; the branch taken has no effect of
            // its own.
            if (!Id.HasValue) doNothing();
            if (!Loid.HasValue) doNothing();
            if (!CreatedOn.HasValue) doNothing();
            if (!UpdatedOn.HasValue) doNothing();
            if (!SortKey.HasValue) doNothing();
            if (Ansprechperson == null) doNothing();
            if (Kategorie == null) doNothing();
            if (Bemerkung == null) doNothing();
            if (Anzeige == null) doNothing();
            Anschrift.DeepLoad();
        }
        finally
        {
            StopQuietMode();
            var method = MethodBase.GetCurrentMethod();
            if (method != null)
            {
                Tracing.Log.LogDuration(method, start, ToString(), null);
            }
        }
    }

#endregion


#region Constructor
		
    /// <summary>
    /// Creates the value wrappers, each bound to this object and a column name. Anschrift is left
    /// out here and built on demand in v_Anschrift.
    /// </summary>
    protected AdresseBase()
    {
        v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson");
        v_Kategorie = new ReferenceByIdValue<Verwendungskategorie>(this, "Kategorie");
        v_Bemerkung = new StringValue(this, "Bemerkung");
        v_Anzeige = new StringValue(this, "Anzeige");
        
    }
	
#endregion


#region Id

#endregion


#region Loid

#endregion


#region CreatedOn

#endregion


#region UpdatedOn

#endregion


#region SortKey

#endregion


#region Ansprechperson
    
    public Ansprechperson Ansprechperson
    {
        get => v_Ansprechperson._Value;
        set
        {
            // Assigns only when the reference really changes, so setting the same object again
            // does not touch the wrapper.
            if (!Equals(v_Ansprechperson._Value, value))
            {
                v_Ansprechperson._Value = value;
            }
        }
    }
    
#endregion


#region Anschrift

    /// <summary>
    /// Goes through v_Anschrift, so it never returns null from a missing wrapper: the first read
    /// loads or creates the composition.
    /// </summary>
    public Anschrift Anschrift => v_Anschrift._Value;
    public ReferenceByIdValue<Anschrift> v_Anschrift
    {
        get
        {
            // Creates the wrapper on first access only.
            if (anschrift == null)
            {
                anschrift = new ReferenceByIdValue<Anschrift>(this, "Anschrift");
            }
            if (anschrift._Value == null)
            {
                // Looks up the Anschrift rows whose Adresse column equals this Id via
                // ObjectByValueDeleteOthers; when none is found a new composition linked by
                // "Adresse" is made. Assigning quietly keeps this lazy fill from counting as a
                // change.
                var existingAnschrift = ObjectByValueDeleteOthers<Anschrift>("Adresse", Id);
                anschrift.AssignValueQuietly(existingAnschrift ?? NewComposition<Anschrift>("Adresse"));
            }
            // Runs on every access, not only the first one.
            anschrift._Value?.AssureUptoDate();
            return anschrift;
        }
    }
#endregion


#region Kategorie
    
    public Verwendungskategorie Kategorie
    {
        get => v_Kategorie._Value;
        set
        {
            if (!Equals(v_Kategorie._Value, value))
            {
                v_Kategorie._Value = value;
            }
        }
    }
    
#endregion


#region Bemerkung
    
    public string Bemerkung
    {
        get => v_Bemerkung._Value;
        set => v_Bemerkung._Value = value;
    }
    
#endregion


#region Anzeige
    
    public string Anzeige
    {
        get => v_Anzeige._Value;
        set => v_Anzeige._Value = value;
    }
    
#endregion


#region Bidirectional relations


#endregion


#region events

    /// <summary>
    /// Passes the amended notice on to the referenced Ansprechperson as well.
    /// </summary>
    public override void OnAmended()
	{
		base.OnAmended();
        this.Ansprechperson?.OnAmended();
	}

    /// <summary>
    /// Returns true at the first amended part. Anschrift is checked through its backing field, so
    /// an Anschrift that was never loaded counts as unchanged and is not created by this check.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;
        if (this.v_Ansprechperson.IsAmended()) return true;
        if (anschrift?._Value?.IsAmended() ?? false) return true;
        if (this.v_Kategorie.IsAmended()) return true;
        if (this.v_Bemerkung.IsAmended()) return true;
        if (this.v_Anzeige.IsAmended()) return true;
        return false;
    }
    
    /// <summary>
    /// Reinitialises the four value wrappers; the Anschrift is not reinitialised here.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        this.v_Ansprechperson.Reinit();
        this.v_Kategorie.Reinit();
        this.v_Bemerkung.Reinit();
        this.v_Anzeige.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
    }
	
    /// <summary>
    /// Saves the Anschrift after the base compositions, using the false flag, where
    /// CopyAnschriftFrom passes true.
    /// </summary>
    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
        Anschrift?.WriteToDatabase(false);
    }

    /// <summary>
    /// Deletes the Anschrift after the base compositions are deleted. Reading Anschrift here may
    /// first load or create it.
    /// </summary>
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        Anschrift?.DeleteInDatabase();
    }
    
#endregion


#region generated database accessors

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        Ansprechperson?.Refresh();
    }

    /// <summary>
    /// Only keys present in the dictionary are assigned, so a partial row leaves the other values
    /// as they were. Assigning quietly keeps loaded values from looking like user edits.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey ("Ansprechperson"))
        {
            v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
        }
        if (value.ContainsKey ("Kategorie"))
        {
            v_Kategorie.AssignValueQuietly(value["Kategorie"], "Kategorie");
        }
        if (value.ContainsKey ("Bemerkung"))
        {
            v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
        }
        if (value.ContainsKey ("Anzeige"))
        {
            v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
        }
    }

    /// <summary>
    /// Names the columns written on update. They must match the parameters added in
    /// AddUpdateCommandParameters, name for name.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Ansprechperson");
        AddUpdateAssignment(assignments, "Kategorie");
        AddUpdateAssignment(assignments, "Bemerkung");
        AddUpdateAssignment(assignments, "Anzeige");
    }

    /// <summary>
    /// References are stored by the wrapper's Id, while strings are passed as they are.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
        AddDbParameter(parameters, "Kategorie", v_Kategorie.Id);
        AddDbParameter(parameters, "Bemerkung", Bemerkung);
        AddDbParameter(parameters, "Anzeige", Anzeige);
    }
    
#endregion


#region xml serialization

    /// <summary>
    /// Applies each known child element in document order, then runs the queued follow-up tasks
    /// once, all in quiet mode. Unknown element names are skipped.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                var innerText = child.InnerText;
                var loid = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    case "Loid":
                        // An empty Loid element sets Loid to null, and the change is saved to the
                        // database at once.
                        Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : null;
                        UpdateObjectInDatabase();
                        break;
                    case "Ansprechperson":
                        // Looks the person up by the Loid attribute first and falls back to
                        // matching its Anzeige column with the element text. Both lookups need a
                        // non-empty Loid attribute: with none, Ansprechperson becomes null even if
                        // the element has text.
                        var ansprechpersonByLoid = !string.IsNullOrEmpty(loid) ? ObjectByValue<Ansprechperson>(columnName: "Loid", value: Guid.Parse(loid)) : null;
                        Ansprechperson = ansprechpersonByLoid ?? (!string.IsNullOrEmpty(loid) ? ObjectByValue<Ansprechperson>(columnName: "Anzeige", value: innerText) : null);
                        break;
                    case "Anschrift":
                        // Reuses this object's stored Anschrift or starts a new one, fills it from
                        // the child element, points it back here and saves it straight away.
                        var anschriftOfAdresse = ObjectByValue<Anschrift>(columnName: "Adresse", value: Id) ?? NewComposition<Anschrift>("Adresse");
                        anschriftOfAdresse.UpdateFromXml(child);
                        anschriftOfAdresse.Adresse = this as Adresse;
                        anschriftOfAdresse.UpdateObjectInDatabase();
                        break;
                    case "Kategorie":
                        // Same two-step lookup as Ansprechperson, with Bezeichnung as the fallback
                        // column.
                        var kategorieByLoid = !string.IsNullOrEmpty(loid) ? ObjectByValue<Verwendungskategorie>(columnName: "Loid", value: Guid.Parse(loid)) : null;
                        Kategorie = kategorieByLoid ?? (!string.IsNullOrEmpty(loid) ? ObjectByValue<Verwendungskategorie>(columnName: "Bezeichnung", value: innerText) : null);
                        break;
                    case "Bemerkung":
                        Bemerkung = innerText;
                        break;
                    case "Anzeige":
                        Anzeige = innerText;
                        break;
                }
            }
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Writes the values after the base elements in a fixed order. Anschrift is embedded through
    /// IncludeElement, while the other values use WriteElement.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement ("Ansprechperson", Ansprechperson);
        writer.IncludeElement ("Anschrift", Anschrift);
        writer.WriteElement ("Kategorie", Kategorie);
        writer.WriteElement ("Bemerkung", Bemerkung);
        writer.WriteElement ("Anzeige", Anzeige);
    }
    
#endregion


#region ui data object light-weight snippet for form/table view

    /// <summary>
    /// Always fills Id, Loid, CreatedOn, UpdatedOn and SortKey. The other fields are filled only
    /// when the form view exists, the entity has attributes, and the view needs data for the
    /// matching attribute.
    /// </summary>
    public de.ixvivia.Share.Objects.DataObjects.Adresse ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new de.ixvivia.Share.Objects.DataObjects.Adresse
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        // An unknown view Loid yields just the base fields.
        if (formView == null)
        {
            return dataObject;
        }
        // Loads the attribute list of a fixed entity from the model database. Each line below
        // picks one attribute by a fixed Loid and fills the field named on that line only if
        // NeedsDataFor accepts it.
        var attributes = Entity.ObjectByLoid(Guid.Parse ("02e91b02-f646-4f65-bfd8-45a97441fd7e"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
        {
            return dataObject;
        }
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("fbb7de7d-61aa-4344-8f62-346ef8069ce1"))))) dataObject.Ansprechperson = Ansprechperson?.Loid;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("c5995a6f-2b11-44ce-8d9e-518963b22db6"))))) dataObject.Anschrift = Anschrift?.Loid;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("ab8c5d3e-1b0d-4767-839d-055a0a6bd9ba"))))) dataObject.Kategorie = Kategorie?.Loid;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("be50fa62-baa7-48ab-86cc-fd35e1f5155b"))))) dataObject.Bemerkung = Bemerkung;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("e7d21455-e225-44fd-bf00-71ea70744ae4"))))) dataObject.Anzeige = Anzeige;
        return dataObject;
    }

    /// <summary>
    /// Same rules as the form-view variant, with the table view deciding which fields to fill.
    /// </summary>
    public de.ixvivia.Share.Objects.DataObjects.Adresse ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var dataObject = new de.ixvivia.Share.Objects.DataObjects.Adresse
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (tableView == null)
        {
            return dataObject;
        }
        var attributes = Entity.ObjectByLoid(Guid.Parse ("02e91b02-f646-4f65-bfd8-45a97441fd7e"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any())
        {
            return dataObject;
        }
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("fbb7de7d-61aa-4344-8f62-346ef8069ce1"))))) dataObject.Ansprechperson = Ansprechperson?.Loid;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("c5995a6f-2b11-44ce-8d9e-518963b22db6"))))) dataObject.Anschrift = Anschrift?.Loid;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("ab8c5d3e-1b0d-4767-839d-055a0a6bd9ba"))))) dataObject.Kategorie = Kategorie?.Loid;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("be50fa62-baa7-48ab-86cc-fd35e1f5155b"))))) dataObject.Bemerkung = Bemerkung;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse ("e7d21455-e225-44fd-bf00-71ea70744ae4"))))) dataObject.Anzeige = Anzeige;
        return dataObject;
    }

    /// <summary>
    /// Carries only the base fields, without any value or reference.
    /// </summary>
    public de.ixvivia.Share.Objects.DataObjects.Adresse ToLightWeightDataObject() {
        return new de.ixvivia.Share.Objects.DataObjects.Adresse
		{
			Id = Id,
			Loid = Loid,
			CreatedOn = CreatedOn,
			UpdatedOn = UpdatedOn,
			SortKey = SortKey
		};
	}
		
#endregion

#region ui data object

    /// <summary>
    /// Exports every value. References, Anschrift included, are given as Loids, not as objects.
    /// </summary>
    public de.ixvivia.Share.Objects.DataObjects.Adresse ToDataObject() {
        return new de.ixvivia.Share.Objects.DataObjects.Adresse
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Ansprechperson = Ansprechperson?.Loid,
            Anschrift = Anschrift?.Loid,
            Kategorie = Kategorie?.Loid,
            Bemerkung = Bemerkung,
            Anzeige = Anzeige
        };
    }

    /// <summary>
    /// Applies a data object inside batch mode, which is ended in finally even when a lookup
    /// throws.
    /// </summary>
    public void UpdateFromDataObject(de.ixvivia.Share.Objects.DataObjects.Adresse from)
    {
        StartBatchMode();
        try
        {
            // Loid and the timestamps keep their current value when the source has none.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            // References and strings are always overwritten, so a null Loid or string in the
            // source clears the value here. SortKey, Id and Anschrift are not applied.
            Ansprechperson = ObjectByLoid<Ansprechperson>(from.Ansprechperson);
            Kategorie = ObjectByLoid<Verwendungskategorie>(from.Kategorie);
            Bemerkung = from.Bemerkung;
            Anzeige = from.Anzeige;
        }
        finally
        {
            StopBatchMode();
        }
    }

	/// <summary>
	/// Reads a data object from JSON. Reference fields come from keys ending in "Loid", such as
	/// "KategorieLoid", and Id is not read. Null or empty input gives null.
	/// </summary>
	public static de.ixvivia.Share.Objects.DataObjects.Adresse Deserialize(string json)
	{
		if (string.IsNullOrEmpty (json))
		{
			return null;
		}
	    try
        {
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            return new de.ixvivia.Share.Objects.DataObjects.Adresse
            {

                Loid = root.GetGuidValue ("Loid"),
                CreatedOn = root.GetInstantValue ("CreatedOn"),
                UpdatedOn = root.GetInstantValue ("UpdatedOn"),
                SortKey = root.GetIntegerValue ("SortKey"),
                Ansprechperson = root.GetGuidValue ("AnsprechpersonLoid"),
                Anschrift = root.GetGuidValue ("AnschriftLoid"),
                Kategorie = root.GetGuidValue ("KategorieLoid"),
                Bemerkung = root.GetStringValue ("Bemerkung"),
                Anzeige = root.GetStringValue ("Anzeige"),
            };
        }
        catch (Exception exception)
        {
            // Any parse error is logged with the input text and turned into a null result.
            Tracing.Log.Error (exception, $"{MethodInfo.GetCurrentMethod ()?.Fullname ()}, json: {json}");
            return null;
        }
    }
	
#endregion
    
    public override string EntityName => "Adresse";

    public override string EntityTechnicalName => "Adresse";
    
    public override bool IsModelData => false;
	
#region Static methods

    public static readonly string TableName  = "Adresse";
    /// <summary>
    /// Lists the stored columns. Anschrift is missing because it lives in its own rows and is
    /// listed in CompositionPropertyNames.
    /// </summary>
    public static readonly string[] ColumnNames  = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Kategorie", "Bemerkung", "Anzeige"};
    public static readonly string[] AllColumnNames  = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Kategorie", "Bemerkung", "Anzeige"};
    public static readonly string[] CompositionPropertyNames  = {"Anschrift"};
    public static readonly string IdentifyingAttributeName  = "";
    
    /// <summary>
    /// Prefixes and brackets each column name, so prefix "x" turns "Id" into "x.[Id]", then joins
    /// the list with ToCommaSeparatedString.
    /// </summary>
    public static string GetColumnNamesAsString (string prefix)
    {
        return ColumnNames.Select((name) => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static Adresse NewObject()
    {
        return NewObject<Adresse>();
    }
    
    
    /// <summary>
    /// Without an inverse attribute name it maps all objects; otherwise only those whose column
    /// matches the target's Id. Objects without an Id are skipped, and each key joins the object's
    /// text with its Id, so two objects with the same text still get different keys.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName=null, object inverseAttributeTarget=null)
    {
        var targetEntityId = (inverseAttributeTarget as Object)?.Id;
        return (string.IsNullOrEmpty (inverseAttributeName) ? AllObjects() : ObjectsByValue<Adresse>(inverseAttributeName, targetEntityId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString ()}" , elementSelector:x => x.Id.GetValueOrDefault());
    }
    
    public static IList<Adresse> AllObjects(DatabaseSettings settings=null)
    {
        return AllObjects<Adresse>(settings);
    }

    /// <summary>
    /// Returns at most 10 rows, ordered by UpdatedOn and then Id. additionalJoins and
    /// additionalConditions are spliced into the SQL as written. Because the where clause starts
    /// with 1=1, each condition needs its own leading "and".
    /// </summary>
    public static IList<Adresse> AllObjects(string additionalJoins,string additionalConditions,DateTime?knownUpTo,int?knownUpToId)
    {
        return ObjectsUsingSql<Adresse>($@"select top 10
    {GetColumnNamesAsString ("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition (knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
    }
    
    public static Adresse ObjectById(int?id, DatabaseSettings settings = null)
    {
        return ObjectById<Adresse>(id, settings);
    }


    public static Adresse ObjectByLoid(Guid?loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<Adresse>(loid, settings);
    }

    public static Adresse OwnObject()
    {
        return OwnObject<Adresse>();
    }
    
    public static IList<Adresse> ObjectsByValue(string columnName, bool?value)
    {
        return ObjectsByValue<Adresse>(columnName, value);
    }
    
    public static IList<Adresse> ObjectsByValue(string columnName, Guid?value)
    {
        return ObjectsByValue<Adresse>(columnName, value);
    }

    public static IList<Adresse> ObjectsByValue(string columnName, DateTime?value)
    {
        return ObjectsByValue<Adresse>(columnName, value);
    }

    public static IList<Adresse> ObjectsByValue(string columnName, int?value)
    {
        return ObjectsByValue<Adresse>(columnName, value);
    }

    public static IList<Adresse> ObjectsByValue(string columnName, decimal?value)
    {
        return ObjectsByValue<Adresse>(columnName, value);
    }

    public static IList<Adresse> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<Adresse>(columnName, value);
    }

    public static IList<Adresse> ObjectsUsingSql(string sql, DatabaseSettings settings=null)
    {
        return ObjectsUsingSql<Adresse>(sql, settings);
    }
    
    /// <summary>
    /// A value that is not a string becomes null in the LIKE condition.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        return BuildSelectStatement(typeof(Adresse), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(Adresse), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(Adresse), condition);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(Adresse), condition, orderByColumns);
    }

    /// <summary>
    /// A single order column is wrapped in a one-item array, and null stays null.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        return BuildSelectStatement(typeof(Adresse), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(Adresse), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(Adresse), condition, orderByColumns, tableNameInSql);
    }
    
#endregion
}
