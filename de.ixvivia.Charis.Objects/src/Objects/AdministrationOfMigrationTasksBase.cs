/*
 * Defines the abstract base for a persisted entity stored in the table
 * "AdministrationOfMigrationTasks". It holds an owner, a search string and a selected migration
 * task, each kept in a value wrapper built in the constructor. A user message and a list of
 * migration tasks come from the subclass and are cached. Only Owner and SearchString flow through
 * the database load and update hooks. The same values are also moved to and from XML, data objects
 * and JSON. Static helpers at the end forward queries to the generic methods of the Object base
 * class, always passing this type.
 */
using System;
using System.Collections.Generic; 
using System.Data.Common; 
using System.Reflection; 
using System.Text.Json; 
using System.Xml; 
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Names;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// Subclasses must supply GetUserMessage and GetMigrationTasks, whose results stay cached in
/// UserMessage and MigrationTasks until RefreshDynamicValues clears them.
/// </summary>
public abstract class AdministrationOfMigrationTasksBase : Object
{
    public override string DbTableName { get { return "AdministrationOfMigrationTasks"; } }


    /// <summary>
    /// Only the attribute name "MigrationTasks" yields a new child object, so callers must handle
    /// null for any other name. The new task is only created here, not added to MigrationTasks.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case "MigrationTasks":
            	return NewObject<MigrationTask>();
            default:
                return null;
         }
     }

    /// <summary>
    /// Passes an ObjectList bound to this object's MigrationTasks and SelectedMigrationTask
    /// attributes, so the form is opened in the context of that list. The string result is null
    /// here, while DeleteMigrationTask returns a fixed text.
    /// </summary>
    public virtual string OpenMigrationTask(IObjectAdministration admin, MigrationTask targetObject)
    {
		admin.ShowObject(targetObject, FormViews.MigrationTask.MigrationTask_, new ObjectList<MigrationTask>(admin, this, Attributes.AdministrationOfMigrationTasks.MigrationTasks, Attributes.AdministrationOfMigrationTasks.SelectedMigrationTask, FormViews.MigrationTask.MigrationTask_));
		return null;
   	}
    public virtual string CreateMigrationTask(IObjectAdministration admin)
    {
		// The new task becomes the selection before the form is shown. It is not added to the
		// cached MigrationTasks list.
		var newObject = NewObject<MigrationTask>();
		SelectedMigrationTask = newObject;
		admin.ShowObject(newObject, FormViews.MigrationTask.MigrationTask_, new ObjectList<MigrationTask>(admin, this, Attributes.AdministrationOfMigrationTasks.MigrationTasks, Attributes.AdministrationOfMigrationTasks.SelectedMigrationTask, FormViews.MigrationTask.MigrationTask_));
		return null;
	}
    public virtual string DeleteMigrationTask(IObjectAdministration admin, MigrationTask targetObject)
    {
		// A null target is skipped, but the fixed text below is returned either way, even when
		// nothing was deleted.
		if (targetObject != null)
		{
			targetObject.DeleteInDatabase();
		}
		return "Please use data migration tasks in order to delete model data in target databases.";
	}
    public virtual string MoveUpMigrationTask(IObjectAdministration admin, MigrationTask targetObject)
    {
    	// Reading MigrationTasks may call GetMigrationTasks on first access. A null list makes the
    	// move a no-op.
    	var collection = MigrationTasks;
        	
        	if (collection == null) 
        	{
        		return null;
        	}
    	
		collection.MoveUp(targetObject);
		return null;
	}
    public virtual string MoveDownMigrationTask(IObjectAdministration admin, MigrationTask targetObject)
    {
    	// Same guard as MoveUpMigrationTask: a null task list ends the call before MoveDown.
    	var collection = MigrationTasks;
        	
        	if (collection == null) 
        	{
        		return null;
        	}
    	
		collection.MoveDown(targetObject);
		return null;
	}


	/*
		This method should return the number of composition children of this object.
		IT SHOULD NOT LOAD THE COMPOSITION CHILDREN SINCE THIS METHOD IS INTENDED 
		TO BE USED WHEN LOADING ACCESS TIMES MATTER.
	*/
    public int GetCompositionObjectsCount()
    {
    	// Returns the constant 1 without reading MigrationTasks or any child.
    	return 1;
    }

	/*
		This method will copy all values from the source object to this object. 
		Referenced objects are reused.
	*/
    public virtual void DeepCopyFrom(AdministrationOfMigrationTasks source, ProgressObserver progressObserver = null)
    {
    	// Because of the null-conditional operators, a null source sends a null message to the
    	// observer. It also sets Owner, SearchString and SelectedMigrationTask to null in the try
    	// block below.
    	progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
    	
    	// first run the generated part of the DeepCopy method
		base.DeepCopyFrom(source);

		// DeepCopyFrom must not reset createdOn, updatedOn and sortKey 
		// as the copy and source must retain their identity in the model database.

		this.StartQuietMode(); // do not write any single attribute just in case this would have any effect (also, the progress observer becomes confused if the objects are not written after the latest modification)

		// The try/finally ensures quiet mode ends even if one of the setters throws.
		try
		{
			Owner = source?.Owner;
			SearchString = source?.SearchString;
			// The same MigrationTask instance is assigned, so the copy and the source share the
			// selection.
			SelectedMigrationTask = source?.SelectedMigrationTask;
		}
		finally
		{
			this.StopQuietMode(); // stop quiet mode in any case
		}
    }

    public override void DeepLoad()
    {
    	// The start time is taken before base.DeepLoad so the logged duration covers the whole
    	// load.
    	var start = DateTime.Now;
    	base.DeepLoad();
    	this.StartQuietMode();
    	try
    	{
    		// Each condition only reads one property so that its getter runs while quiet mode is
    		// on. The branch itself calls doNothing, so only the read matters.
    		if (!Id.HasValue) doNothing();
    		if (!Loid.HasValue) doNothing();
    		if (!CreatedOn.HasValue) doNothing();
    		if (!UpdatedOn.HasValue) doNothing();
    		if (!SortKey.HasValue) doNothing();
    		if (Owner == null) doNothing();
    		if (SearchString == null) doNothing();
    		if (SelectedMigrationTask == null) doNothing();
    	}
    	finally
    	{
    		this.StopQuietMode();
    		// The duration is logged only when the current method can be resolved. Because this
    		// runs in the finally block, it is logged even if loading throws.
    		var method = MethodBase.GetCurrentMethod();
    		if (method != null)
    		{
    			Tracing.Log.LogDuration(method, start, ToString(), null);
    		}
    	}
    }
    
    /// <summary>
    /// Each wrapper receives this object and its attribute name. SelectedMigrationTask gets an
    /// extra true argument that Owner does not.
    /// </summary>
    protected AdministrationOfMigrationTasksBase() : base()
    {
    	v_Owner = new ReferenceByIdValue<User>(this, "Owner", false); 
    	v_SearchString = new StringValue(this, "SearchString", false); 
    	v_SelectedMigrationTask = new ReferenceByIdValue<MigrationTask>(this, "SelectedMigrationTask", false, true); 
    }        
    public User Owner
    {
        get { return v_Owner._Value; } 
        set
        {
        	// The wrapper is written only when the new value differs by Object.Equals, so
        	// assigning the same owner again leaves it untouched.
        	if (!Object.Equals(v_Owner._Value, value))
        	{
        		v_Owner._Value = value;
        	}
        }
    }
    public ReferenceByIdValue<User> v_Owner { get; }
    
    public string SearchString
    {
        get { return v_SearchString._Value; } 
        // Unlike Owner, SearchString assigns to its wrapper without first comparing values.
        set { v_SearchString._Value = value; }
    }
    public StringValue v_SearchString { get; }
    
    public string UserMessage
    {
    	get
    	{
    		// Only a non-null message is cached. If GetUserMessage returns null, it is called
    		// again on every read.
    		if (userMessage != null) { return userMessage; }
        	userMessage = GetUserMessage();
        	return userMessage;
        }
    }
    protected string userMessage;
    public abstract string GetUserMessage();

    public IList<MigrationTask> MigrationTasks
    {
    	// The ?? operator caches a non-null list only, so a null result from GetMigrationTasks is
    	// requested again on each access.
    	get { return migrationTasks ?? (migrationTasks = GetMigrationTasks()); }
    }
    protected IList<MigrationTask> migrationTasks;
    public abstract IList<MigrationTask> GetMigrationTasks();
   	public MigrationTask SelectedMigrationTask
    {
        get { return v_SelectedMigrationTask._Value; } 
        set
        {
        	// Same equality guard as Owner: assigning the task that is already selected leaves the
        	// wrapper untouched.
        	if (!Object.Equals(v_SelectedMigrationTask._Value, value))
        	{
        		v_SelectedMigrationTask._Value = value;
        	}
        }
    }
    public ReferenceByIdValue<MigrationTask> v_SelectedMigrationTask { get; }
    
    public override void OnAmended()
    {
    	base.OnAmended();
    }
    
   	public override bool IsAmended()
    {
    	// Only Owner and SearchString are checked. A changed SelectedMigrationTask alone does not
    	// mark the object as amended, matching that only these two are written by the update
    	// hooks.
    	if (base.IsAmended()) return true;
		if (v_Owner.IsAmended()) return true;
		if (v_SearchString.IsAmended()) return true;
    	return false;
    }

	public override void ReinitValues()
    {
    	base.ReinitValues();
    	// All three wrappers are reinitialised here, including SelectedMigrationTask, which
    	// IsAmended does not check.
    	v_Owner.Reinit();
    	v_SearchString.Reinit();
    	v_SelectedMigrationTask.Reinit();
    }
    
    public override void ResetTransientValues()
	{
    	base.ResetTransientValues();
		// Goes through the setter, so nothing is written when the selection is already null.
		SelectedMigrationTask = null;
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
   		// Dropping both caches makes the next read of UserMessage or MigrationTasks call the
   		// subclass again.
   		userMessage = null;
   		migrationTasks = null;
   	}

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Only keys present in the dictionary are applied, so a missing key keeps the current
        // value. SelectedMigrationTask is never read from here.
        if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        if (value.ContainsKey("SearchString")) v_SearchString.AssignValueQuietly(value["SearchString"], "SearchString");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
    	// The column names added here must match the parameter names added in
    	// AddUpdateCommandParameters.
    	AddUpdateAssignment(assignments, "Owner");
    	AddUpdateAssignment(assignments, "SearchString");
    }
    
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // Owner is stored by the database id held in its wrapper, not by its Loid.
        AddDbParameter(parameters, "Owner", v_Owner.Id);
        AddDbParameter(parameters, "SearchString", SearchString);
    }

    public override void UpdateFromXml(XmlNode node)
    {
    	// first run the generated part of the UpdateFromXml method
        base.UpdateFromXml(node);

        // Quiet mode covers the whole loop and ExecuteSubsequentTasks, and the finally block ends
        // it even if parsing throws.
        this.StartQuietMode();

    	try
    	{
			foreach (XmlNode childNode in node.ChildNodes)
		    {
				var value = childNode.InnerText;
				// The reference is taken from the element's "Loid" attribute. The null-conditional
				// operators yield null when the element has no attributes or no such attribute.
				var valueLoid = childNode.Attributes?["Loid"]?.Value;
				// Child elements with any other name are ignored.
				switch (childNode.Name)
				{ 
			        case "Loid":
						// Empty text clears Loid. Text that is not a valid Guid makes the Guid
						// constructor throw. The object is written to the database as soon as its
						// Loid is set.
						Loid = !String.IsNullOrEmpty(value) ? ((Guid?) new Guid(value)) : null;
						UpdateObjectInDatabase();
				        break;
			        case "Owner":
			        	// The Loid attribute is tried first, with a fall back to matching Fullname
			        	// against the element text. An element without a Loid attribute clears
			        	// Owner even when it has text, and a malformed Loid makes Guid.Parse
			        	// throw.
			        	if (!String.IsNullOrEmpty(valueLoid))
			        		Owner = ObjectByValue<User>("Loid", Guid.Parse(valueLoid)) ?? ObjectByValue<User>("Fullname", value);
			        	else
			        		Owner = null;
				        break;
			        case "SearchString":
						SearchString = value; 
				        break;
			        case "SelectedMigrationTask":
			        	// Same lookup as Owner, except that the fallback matches the task's Name
			        	// against the element text.
			        	if (!String.IsNullOrEmpty(valueLoid))
			        		SelectedMigrationTask = ObjectByValue<MigrationTask>("Loid", Guid.Parse(valueLoid)) ?? ObjectByValue<MigrationTask>("Name", value);
			        	else
			        		SelectedMigrationTask = null;
				        break;
			    }
		    }
	    	
	    	// Runs after every child element has been applied, still inside quiet mode.
	    	ExecuteSubsequentTasks();
	    }
	    finally
	    {
    		this.StopQuietMode();
    	}
    }  
    
	/// <summary>
	/// Writes the computed values as well, so UserMessage and MigrationTasks may be computed here
	/// if they are not cached. A null task list is written as null rather than as an empty array.
	/// </summary>
	public override void WriteXml(XmlWriter writer)
	{
    	// first run the generated part of the WriteXml method
        base.WriteXml(writer);
    	writer.WriteElement("Owner", Owner); 
    	writer.WriteElement("SearchString", SearchString); 
    	writer.WriteElement("UserMessage", UserMessage); 
    	writer.WriteElement("MigrationTasks", MigrationTasks?.Select<MigrationTask, Object>(x => x).ToArray()); 
    	writer.WriteElement("SelectedMigrationTask", SelectedMigrationTask); 
	}

	// LightWeightDataObject methods for AdministrationOfMigrationTasks
	// The LightWeightDataObject carries a guid instead of a reference by id for every non-composition single value
	// and a list of loid guids in composition list values. The purpose is to be sent via API to a requestor on the request for
	// a form view of a AdministrationOfMigrationTasks.
	//
	public ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks ToLightWeightDataObjectForFormView(Guid formViewLoid)
	{
		// The form view is looked up in the model database. An unknown loid returns only the
		// identity fields set below.
		var check = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
		var result = new ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks()
		{
			Id = this.Id,
			Loid = this.Loid,
			CreatedOn = this.CreatedOn,
			UpdatedOn = this.UpdatedOn,
			SortKey = this.SortKey
		};
		
		if (check == null) // only server responses are expected, all other calls are from within a server anyway.
		{
			return result;
		}                                                       

		// check result.NeedsDataFor before setting a value. Set only values that are really needed:
		var attributes = EntityBase.ObjectByLoid(new Guid("13aa49bd-b5a7-47a7-a6cc-689e8a20c5b2"), DatabaseSettings.ModelDatabase)?.Attributes;
		// The entity's attributes are loaded from a fixed loid. With none found, only the identity
		// fields are returned.
		if (attributes == null || ! attributes.Any())
		{
			return result;
		}
		// Each value is copied only if the view needs its attribute, which is found by a fixed
		// loid. If no attribute matches, FirstOrDefault passes null to NeedsDataFor.
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("2ed7959c-83da-427e-84d7-27d3d76801df")))))
		{
			result.Owner = this.Owner?.Loid;
		}
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("25fb88b9-72c6-4150-92c6-0dd0d6eb0847")))))
		{
			result.SearchString = this.SearchString;
		}
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("c229aea9-7070-4d97-8c54-36d11558294d")))))
		{
			result.UserMessage = this.UserMessage;
		}
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("d85ca355-a65d-4d59-8c2b-b16eda65a6d3")))))
		{
			// Tasks without a Loid are skipped, so this list can be shorter than MigrationTasks.
			result.MigrationTasks = this.MigrationTasks?.Where(x => x.Loid.HasValue).Select<MigrationTask, Guid>(x => x.Loid.Value).ToList();
		}
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("59318b43-8e1c-4e0a-aeef-ce0b24ad0146")))))
		{
			result.SelectedMigrationTask = this.SelectedMigrationTask?.Loid;
		}
		return result;
	}
	// LightWeightDataObject methods for AdministrationOfMigrationTasks
	// The LightWeightDataObject carries a guid instead of a reference by id for every non-composition single value
	// and a list of loid guids in composition list values. The purpose is to be sent via API to a requestor on the request for
	// a table view of a AdministrationOfMigrationTasks.
	//
	public ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks ToLightWeightDataObjectForTableView(Guid tableViewLoid)
	{
		// Works like ToLightWeightDataObjectForFormView, except the view is looked up as a
		// TableView.
		var check = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
		var result = new ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks()
		{
			Id = this.Id,
			Loid = this.Loid,
			CreatedOn = this.CreatedOn,
			UpdatedOn = this.UpdatedOn,
			SortKey = this.SortKey
		};
		
		if (check == null) // only server responses are expected, all other calls are from within a server anyway.
		{
			return result;
		}                                                       

		// check result.NeedsDataFor before setting a value. Set only values that are really needed:
		var attributes = EntityBase.ObjectByLoid(new Guid("13aa49bd-b5a7-47a7-a6cc-689e8a20c5b2"), DatabaseSettings.ModelDatabase)?.Attributes;
		if (attributes == null || ! attributes.Any())
		{
			return result;
		}
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("2ed7959c-83da-427e-84d7-27d3d76801df")))))
		{
			result.Owner = this.Owner?.Loid;
		}
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("25fb88b9-72c6-4150-92c6-0dd0d6eb0847")))))
		{
			result.SearchString = this.SearchString;
		}
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("c229aea9-7070-4d97-8c54-36d11558294d")))))
		{
			result.UserMessage = this.UserMessage;
		}
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("d85ca355-a65d-4d59-8c2b-b16eda65a6d3")))))
		{
			result.MigrationTasks = this.MigrationTasks?.Where(x => x.Loid.HasValue).Select<MigrationTask, Guid>(x => x.Loid.Value).ToList();
		}
		if (check.NeedsDataFor(attributes.FirstOrDefault(x => Object.Equals(x.Loid, new Guid("59318b43-8e1c-4e0a-aeef-ce0b24ad0146")))))
		{
			result.SelectedMigrationTask = this.SelectedMigrationTask?.Loid;
		}
		return result;
	}
	/// <summary>
	/// Carries only the identity fields, with no attribute values.
	/// </summary>
	public ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks ToLightWeightDataObject()
	{
		var result = new ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks()
		{
			Id = this.Id,
			Loid = this.Loid,
			CreatedOn = this.CreatedOn,
			UpdatedOn = this.UpdatedOn,
			SortKey = this.SortKey
		};
		return result;
	}


	/// <summary>
	/// Unlike the view-based variants, this fills every value without any checks. References become
	/// Loids, and reading UserMessage or MigrationTasks may compute them.
	/// </summary>
	public de.ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks ToDataObject()
	{
		var result = new de.ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks()
		{
			Id = this.Id,
			Loid = this.Loid,
			CreatedOn = this.CreatedOn,
			UpdatedOn = this.UpdatedOn,
			SortKey = this.SortKey
		};
		result.Owner = this.Owner?.Loid;
		result.SearchString = this.SearchString;
		result.UserMessage = this.UserMessage;
		result.MigrationTasks = this.MigrationTasks?.Where(x => x.Loid.HasValue).Select<MigrationTask, Guid>(x => x.Loid.Value).ToList();
		result.SelectedMigrationTask = this.SelectedMigrationTask?.Loid;
		return result;
	}


	/// <summary>
	/// A null Loid, CreatedOn or UpdatedOn keeps the current value, while Id and SortKey are never
	/// taken over. Null Owner or SelectedMigrationTask clears the reference, and SearchString is
	/// always overwritten, even with null. Batch mode is ended in finally even if a lookup throws.
	/// </summary>
	public void UpdateFromDataObject(ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks from)
	{
			this.StartBatchMode();
			try
			{
				this.Loid = from.Loid ?? this.Loid;
				this.CreatedOn = from.CreatedOn?? this.CreatedOn;
				this.UpdatedOn = from.UpdatedOn?? this.UpdatedOn;
				this.Owner = from.Owner == null ? null : Object.ObjectByLoid<User>(from.Owner);
				this.SearchString = from.SearchString;
				this.SelectedMigrationTask = from.SelectedMigrationTask == null ? null : Object.ObjectByLoid<MigrationTask>(from.SelectedMigrationTask);
			}
			finally 
			{
				this.StopBatchMode();
			}
	}
	
	/// <summary>
	/// Null or empty input returns null. Any parse or read error is logged together with the JSON
	/// and also returns null. References are read from the keys "OwnerLoid" and
	/// "SelectedMigrationTaskLoid", and Id, UserMessage and MigrationTasks are not read at all.
	/// </summary>
	public static ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks Deserialize(string json)
	{
	    if (String.IsNullOrEmpty(json)) return null;
	
	    try
	    {
	        using var doc = JsonDocument.Parse(json);
	        var root = doc.RootElement;

	        return new ixvivia.Charis.Objects.DataObjects.AdministrationOfMigrationTasks
	        {
				Loid = root.GetGuidValue("Loid"),
				CreatedOn = root.GetInstantValue("CreatedOn"),
				UpdatedOn = root.GetInstantValue("UpdatedOn"),
				SortKey = root.GetIntegerValue("SortKey"),
				Owner = root.GetGuidValue("OwnerLoid"),
				SearchString = root.GetStringValue("SearchString"),
				SelectedMigrationTask = root.GetGuidValue("SelectedMigrationTaskLoid")
			};
	    }
	    catch(Exception e)
	    {
	    	Tracing.Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
	        return null;
	    }
	}


	// Inform consumers of the model data about my kind of entity
	public override string EntityName
	{
		get { return "administration of migration tasks"; }
	}

	// Inform consumers of the model data about my kind of entity
	public override string EntityTechnicalName
	{
		get { return "AdministrationOfMigrationTasks"; }
	}

    // Mark as model data for consumers of the model data
    public override bool IsModelData
    {
        get
        {
            return true;
        }
    }

	public static string GetColumnNamesAsString(string prefix)
	{
		// For prefix "x", each column becomes "x.[Id]", "x.[Loid]" and so on, joined by
		// ToCommaSeparatedString.
		return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
	}

	public static readonly string TableName = "AdministrationOfMigrationTasks";
    /// <summary>
    /// Both lists hold the same seven columns. SelectedMigrationTask, UserMessage and
    /// MigrationTasks are not among them.
    /// </summary>
    public static readonly string[] ColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString"};
    public static readonly string[] AllColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "SearchString"};
    public static readonly string[] CompositionPropertyNames = {};
    public static readonly string IdentifyingAttributeName = "";

	public static AdministrationOfMigrationTasks NewObject()
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.NewObject<AdministrationOfMigrationTasks>();
    }

	/// <summary>
	/// Returns all objects build from model table "AdministrationOfMigrationTasks" whether owned or not.
	/// alternatively of an optional inverse reference defined by the given inverseAttributeName and inverseAttributeTarget
	/// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
    	// A target that is not an Object gives a null id for the lookup. Objects without an Id are
    	// skipped, and ToDictionary throws if two objects produce the same key text.
    	int? inverseAttributeTargetId = inverseAttributeTarget is Object ? ((Object) inverseAttributeTarget).Id : null;
		return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<AdministrationOfMigrationTasks>(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue).ToDictionary((AdministrationOfMigrationTasks x) => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
    }

    public static IList<AdministrationOfMigrationTasks> AllObjects(DatabaseSettings settings = null)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<AdministrationOfMigrationTasks>(settings);
    }
    
    public static IList<AdministrationOfMigrationTasks> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
    	// At most 10 rows are returned, ordered by UpdatedOn and then Id. The joins and conditions
    	// are inserted as given, and because the conditions follow "1=1", they must begin with
    	// their own connective such as "and".
    	var sql = $$"""
select top 10
    {{GetColumnNamesAsString("x")}} 
from 
    {{TableName}} x
    {{additionalJoins}}
where
    1=1
    {{additionalConditions}}
    {{GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}}
order by
    x.UpdatedOn asc,
    x.Id asc
"""; 
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<AdministrationOfMigrationTasks>(sql, null);
    }
    
	public static AdministrationOfMigrationTasks ObjectById(int? id, DatabaseSettings settings = null)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<AdministrationOfMigrationTasks>(id, settings);
    }

	public static AdministrationOfMigrationTasks ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<AdministrationOfMigrationTasks>(loid, settings);
    }

    public static AdministrationOfMigrationTasks OwnObject()
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<AdministrationOfMigrationTasks>();
    }

    /// <summary>
    /// Each overload forwards to the generic ObjectsByValue according to the value's type.
    /// </summary>
    public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, bool? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, Guid? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, DateTime? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, int? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, decimal? value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTasks> ObjectsByValue(string columnName, string value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<AdministrationOfMigrationTasks>(columnName, value);
    }

    public static IList<AdministrationOfMigrationTasks> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<AdministrationOfMigrationTasks>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // The value is cast with "as string", so any non-string value becomes a null pattern.
        return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(AdministrationOfMigrationTasks), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(AdministrationOfMigrationTasks), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A null order column is passed as null rather than as an array holding null.
        return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(AdministrationOfMigrationTasks), condition, orderByColumns, tableNameInSql);
    }

}
