/*
 * Keeps a user's administration view of table views as a persistent business object: an owner
 * user, a search string and an entity reference, plus a selected table view that is not in the
 * column lists and is cleared by ResetTransientValues. The list of table views and the user
 * message are computed through abstract methods, cached in fields, and dropped again by
 * RefreshDynamicValues. The step methods open, create, delete and reorder entries of that list
 * through an IObjectAdministration. The persistence hooks read from a column dictionary, build the
 * SET assignments and matching parameters for updates, exchange XML with the client, and convert
 * to and from lightweight data objects and JSON. Static helpers query the
 * AdministrationOfTableViews table through the generic Object methods.
 */
#nullable disable
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Names.FormViews;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.Text.Json;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Names;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// A business object to display all TableViews 
///
/// Changes should not be made to this file but to the subclass AdministrationOfTableViews.
///
/// This type derives from Object
/// </summary>
public abstract class AdministrationOfTableViewsBase : Object
{
    #region UserMessage: Message for the user

    /// <summary>
    /// Cache behind UserMessage; null means not yet computed, so RefreshDynamicValues sets it back
    /// to null to force a new call of GetUserMessage.
    /// </summary>
    protected string userMessage;

    /// <summary>
    /// Supplies the transient user message; it is called only from the UserMessage getter when the
    /// cache is empty.
    /// </summary>
    public abstract string GetUserMessage();

    #endregion

    #region TableViews

    /// <summary>
    /// Cache behind TableViews, cleared by RefreshDynamicValues.
    /// </summary>
    protected IList<TableView> tableViews;
    /// <summary>
    /// The ??= calls GetTableViews on first access; if that returns null, the next access calls it
    /// again, because only a non-null list is kept.
    /// </summary>
    public IList<TableView> TableViews => tableViews ??= GetTableViews();

    /// <summary>
    /// Computes the table views shown by this object; the list is not stored in any column.
    /// </summary>
    public abstract IList<TableView> GetTableViews();

    #endregion

    #region Object

    /// <summary>
    /// Return current class name.
    /// Internal code may override in case of base class.
    /// </summary>
    /// <returns></returns>
    public override string DbTableName => "AdministrationOfTableViews";

    /// <summary>
    /// Support for support of compositions
    /// </summary>
    /// <param name="attributeName">The Name</param>
    /// <returns>New Object</returns>
    public override Object AddObjectFor(string attributeName)
    {
        // TableViews is the only composition this type creates objects for; any other attribute
        // name yields null.
        if (attributeName == "TableViews")
        {
            return NewObject<TableView>();
        }
        else
        {
            return null;
        }
    }

    #endregion

    #region OpenTableView: Runs a step

    /// <summary>
    /// Shows the target in the TableView_ form view, with a list wired to this object's TableViews
    /// and SelectedTableView attributes so the view can step through the list and keep the
    /// selection in sync. Returns null, like every step method here.
    /// </summary>
    public virtual string OpenTableView(IObjectAdministration admin, TableView targetObject )
    {
        admin.ShowObject(targetObject, Names.FormViews.TableView.TableView_, new ObjectList<TableView>(admin, this, Names.Attributes.AdministrationOfTableViews.TableViews, Names.Attributes.AdministrationOfTableViews.SelectedTableView, Names.FormViews.TableView.TableView_));

        return null;
    }

    #endregion

    #region CreateTableView: Runs a step

    public virtual string CreateTableView(IObjectAdministration admin )
    {
        // The new view is created before it is selected, so SelectedTableView already points at it
        // when the form opens.
        var selectedTableView = NewObject<TableView>();

        SelectedTableView = selectedTableView;

        // Uses the literal view name "table view" instead of the TableView_ constant that
        // OpenTableView passes, while the list argument is the same.
        admin.ShowObject(selectedTableView, "table view", new ObjectList<TableView>(admin, this, Names.Attributes.AdministrationOfTableViews.TableViews, Names.Attributes.AdministrationOfTableViews.SelectedTableView, Names.FormViews.TableView.TableView_));

        return null;
    }

    #endregion

    #region DeleteTableView: delete

    public virtual string DeleteTableView(IObjectAdministration admin, TableView targetObject )
    {
        // A null target is ignored; the cached TableViews list is left as it is.
        targetObject?.DeleteInDatabase();

        return null;
    }

    #endregion

    #region MoveUpTableView: Runs a step

    public virtual string MoveUpTableView(IObjectAdministration admin, TableView targetObject )
    {
        // Reading TableViews here builds the list if it is not cached; the null-conditional skips
        // the move when GetTableViews returned null.
        TableViews?.MoveUp( targetObject );

        return null;
    }

    #endregion

    #region MoveDownTableView: Runs a step

    public virtual string MoveDownTableView(IObjectAdministration admin, TableView targetObject )
    {
        // Same path as MoveUpTableView, moving the target one place toward the end.
        TableViews?.MoveDown( targetObject );

        return null;
    }

    #endregion

    #region Copy/Load

    /// <summary>
    /// Number of direct compositions - 1 + for every single value composition 1 + count for every multi value composition
    /// </summary>
    /// <returns></returns>
    public int GetCompositionObjectsCount()
    {
        // With no composition attributes, the count holds only the one object counted directly.
        return 
            1; // Count of directly associated objects
    }

    /// <summary>
    /// Create a duplicate of source assumed to be a different object having the same persitent and composition values.
    /// </summary>
    /// <param name="source"></param>
    public virtual void DeepCopyFrom(AdministrationOfTableViews source, ProgressObserver progressObserver=null)
    {
        // Reports progress before copying; with a null source the message is null and the
        // assignments below set every copied value to null.
        progressObserver?.IncrementCountAndUpdateMessage( source?.ToString() );

        // The base class copies its own values first; this override then adds the four references
        // and the search string.
        base.DeepCopyFrom(source);

        // Quiet mode spans only the assignments, and the finally block ends it even when a getter
        // or setter throws.
        StartQuietMode();

        try
        {
            Owner = source?.Owner;
            SearchString = source?.SearchString;
            Entity = source?.Entity;
            // The transient selection is copied as well, while the computed TableViews and
            // UserMessage are not; they are computed again on the copy when read.
            SelectedTableView = source?.SelectedTableView;
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Base class implementation
    /// </summary>
    public override void DeepLoad()
    {
        // The start time is taken before base.DeepLoad so the logged duration covers the whole
        // load.
        var start = DateTime.Now;

        base.DeepLoad();

        StartQuietMode();

        try
        {
            // Reads each property and throws the value away, so whatever the getters and their
            // value holders do on access happens now, inside quiet mode.
            _ = Id;
            _ = Loid;
            _ = CreatedOn;
            _ = UpdatedOn;
            _ = SortKey;
            _ = Owner;
            _ = SearchString;
            _ = Entity;
            _ = SelectedTableView;
        }
        finally
        {
            StopQuietMode();

            // Logged in the finally block, so the duration is written even when a load throws.
            Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
        }
    }
    #endregion

    /// <summary>
    /// Creates a value holder for each attribute with its column name; every property below reads
    /// and writes through these holders, so they must exist before any access.
    /// </summary>
    protected AdministrationOfTableViewsBase()
    {
        v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
        v_SearchString = new StringValue(this, "SearchString", false);
        v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false, false);
        // Holds the selection; unlike the other three holders it has no column in ColumnNames, so
        // the update statements never write it.
        v_SelectedTableView = new ReferenceByIdValue<TableView>(this, "SelectedTableView", false, true);
    }

    #region Owner

    public User Owner
    {
        set
        {
            // Assigns only when the value differs, so setting the same user again leaves the
            // holder untouched.
            if (!Equals(v_Owner._Value, value))
            {
                v_Owner._Value = value;
            }
        }
        get => v_Owner._Value;
    }

    /// <summary>
    /// Value holder for Owner; AddUpdateCommandParameters takes its Id for the update parameter.
    /// </summary>
    public ReferenceByIdValue<User> v_Owner { get; }
	#endregion


    #region SearchString

    public string SearchString
    {
        // Unlike the reference setters, this one always assigns, even when the value is unchanged.
        set => v_SearchString._Value = value;
        get => v_SearchString._Value;
    }

    public StringValue v_SearchString { get; }
	#endregion


    #region Entity

    public Entity Entity
    {
        set
        {
            // Same compare-then-assign rule as Owner.
            if (!Equals(v_Entity._Value, value))
            {
                v_Entity._Value = value;
            }
        }
        get => v_Entity._Value;
    }

    public ReferenceByIdValue<Entity> v_Entity { get; }
	#endregion


	#region UserMessage (transient)

    public string UserMessage
    {
        // Computed on first read and cached until RefreshDynamicValues clears the field.
        get => userMessage ??= GetUserMessage();
    }

    #endregion


    #region SelectedTableView

    public TableView SelectedTableView
    {
        set
        {
            // Same compare-then-assign rule as Owner.
            if (!Equals(v_SelectedTableView._Value, value))
            {
                v_SelectedTableView._Value = value;
            }
        }
        get => v_SelectedTableView._Value;
    }

    public ReferenceByIdValue<TableView> v_SelectedTableView { get; }
	#endregion



	/// <summary>
	/// This is called when a object is updated in the database.
	/// </summary>
	/// <returns></returns>
	public override void OnAmended()
	{
		// Adds nothing to the base behavior.
		base.OnAmended();
	}

	/// <summary>
	/// Return true if object or a subobject has changed.
	/// </summary>
	/// <returns></returns>
	public override bool IsAmended()
	{
		// Checks the base values first, then each persistent holder, and returns at the first
		// change found.
		if ( base.IsAmended() )
		{
			return true;
		}
		
		if ( v_Owner.IsAmended() )
		{
			return true;
		}
		
		if ( v_SearchString.IsAmended() )
		{
			return true;
		}
		
		if ( v_Entity.IsAmended() )
		{
			return true;
		}
		
        // SelectedTableView is not checked, matching its absence from the column lists, so
        // changing only the selection does not mark the object as amended.
        return false;
    }

    /// <summary>
    /// Re-initialize values with persistent values
    /// </summary>
    public override void ReinitValues()
    {
        // Resets every holder, the selection included, after the base values.
        base.ReinitValues();
        
        v_Owner.Reinit();
        v_SearchString.Reinit();
        v_Entity.Reinit();
        v_SelectedTableView.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
        
        // The selection is the only transient value this type stores; it goes through the setter,
        // so the holder is written only if it was not null already.
        SelectedTableView = null;
    }

    /// <summary>
    /// Write single value compositions
    /// </summary>
    protected override void WriteSingleValueCompositions()
    {
        // Adds nothing; CompositionPropertyNames is empty, so there are no single value
        // compositions of this type to write.
        base.WriteSingleValueCompositions();
    }

    /// <summary>
    /// Delete all composed values
    /// </summary>
    ///
    protected override void DeleteCompositions()
    {        
        // Adds nothing; this type declares no compositions to delete.
        base.DeleteCompositions();
    }

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        
        // Clearing both caches makes the next read of UserMessage or TableViews call the abstract
        // methods again.
        userMessage = null;
        tableViews = null;
    }

	/// <summary>
	/// Read from database
	/// </summary>
	protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
	{
		// Only keys present in the dictionary are assigned, so a partial row leaves the other
		// values as they were.
		base.UpdateObjectFromPersistentValues( value );

		if ( value.ContainsKey( "Owner" ) )
		{
			// The second argument passes the column name along with the raw value.
			v_Owner.AssignValueQuietly( value[ "Owner" ], "Owner" );
		}
		if ( value.ContainsKey( "SearchString" ) )
		{
			v_SearchString.AssignValueQuietly( value[ "SearchString" ], "SearchString" );
		}
		if ( value.ContainsKey( "Entity" ) )
		{
			v_Entity.AssignValueQuietly( value[ "Entity" ], "Entity" );
		}
	}

	/// <summary>
	/// Construct assignments for use in SET clause of update statement.
	/// </summary>
	protected override void AddUpdateAssignments(List<string> assignments)
	{
		// Adds one assignment per persistent column; SelectedTableView is left out.
		base.AddUpdateAssignments( assignments );

		// The column names here and in AddUpdateCommandParameters are the same three, so each SET
		// assignment has a parameter of the same name.
		AddUpdateAssignment( assignments, "Owner" );
		AddUpdateAssignment( assignments, "SearchString" );
		AddUpdateAssignment( assignments, "Entity" );
	}

	/// <summary>
	/// Add parameters to database command for update statement.
	/// </summary>
	protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
	{
	    base.AddUpdateCommandParameters( parameters );

		// References are written by the Id of their holder, not by loid; SearchString is written
		// as its plain value.
		AddDbParameter( parameters, "Owner", v_Owner.Id );
		AddDbParameter( parameters, "SearchString", SearchString );
		AddDbParameter( parameters, "Entity", v_Entity.Id );
	}

	/// <summary>
	/// Update values from the xml node received from the client.
	/// </summary>
	/// <param name="node"></param>
	/// <returns></returns>
	public override void UpdateFromXml(XmlNode node)
	{
		// The base class reads its values first; the loop then takes only this type's elements.
		base.UpdateFromXml( node );

		// The whole update, including ExecuteSubsequentTasks, runs in quiet mode, which the
		// finally block always ends.
		StartQuietMode();

		try
		{
			// Elements are handled in document order, so a Loid element is written to the database
			// when it is reached, before any element that follows it.
			foreach ( XmlNode child in node.ChildNodes )
			{
				var value = child.InnerText;
                
				Guid? loid;

                // The Loid attribute of a child names the referenced object; the element text
                // serves only as the fallback lookup value.
                var valueLoid = child.Attributes?["Loid"]?.Value;
				
			    // Element names not listed here are skipped without error.
			    switch ( child.Name )
			    {
					case "Loid": 
						// An empty Loid clears the key; text that is not a valid GUID makes new
						// Guid throw, which ends the loop.
						loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
						Loid = loid;
						UpdateObjectInDatabase(); // BEWARE: this is necessary to write the object key as possibly being referenced right way
						break;
					case "Owner": 
						// No Loid attribute, or an empty one, clears the owner. Otherwise the user
						// is looked up by Loid first and by Fullname with the element text only
						// when that returns null; a malformed attribute makes Guid.Parse throw.
						Owner = string.IsNullOrEmpty(valueLoid)
						    ? null 
							: ObjectByValue<User>( "Loid", Guid.Parse(valueLoid), null ) ?? ObjectByValue<User>( "Fullname", value, null );
				    	break;
					case "SearchString":
						SearchString = value;
				    	break;
					// Same lookup as Owner, with Name as the fallback column.
					case "Entity": 
						Entity = string.IsNullOrEmpty(valueLoid)
						    ? null 
							: ObjectByValue<Entity>( "Loid", Guid.Parse(valueLoid), null ) ?? ObjectByValue<Entity>( "Name", value, null );
				    	break;
					// Same lookup again; the selection arrives from the client even though it is
					// not persisted.
					case "SelectedTableView": 
						SelectedTableView = string.IsNullOrEmpty(valueLoid)
						    ? null 
							: ObjectByValue<TableView>( "Loid", Guid.Parse(valueLoid), null ) ?? ObjectByValue<TableView>( "Name", value, null );
				    	break;
			    }
			}
			
			// Runs after every child has been applied, so the tasks see the complete set of new
			// values.
			ExecuteSubsequentTasks();
		}
		finally
		{
			StopQuietMode();
		}
    }

	/// <summary>
	/// Writes object as xml.
	/// </summary>
	/// <param name="writer"></param>
	public override void WriteXml(XmlWriter writer)
	{
	    // Persistent values follow the base values; the computed and transient values come after
	    // them.
	    base.WriteXml(writer);
		
		writer.WriteElement( "Owner", Owner );
		writer.WriteElement( "SearchString", SearchString );
		writer.WriteElement( "Entity", Entity );

		// non-persistent values
		writer.WriteElement( "UserMessage", UserMessage );
		// Reading TableViews here may call GetTableViews; a null list writes a null element,
		// otherwise a copy of the list as an array is written.
		writer.WriteElement( "TableViews", TableViews?.Select( x => x ).ToArray() );

		writer.WriteElement( "SelectedTableView", SelectedTableView );
	}
		
        /// <summary>
        /// Returns a data object with only the values the given form view needs. The form view and
        /// the attribute list are read from the model database; the entity is found by a fixed
        /// loid, and each attribute is matched by its own fixed loid.
        /// </summary>
        public DataObjects.AdministrationOfTableViews ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // An unknown form view loid gives null, and only the key values are returned.
        var formView = FormViewBase.ObjectByLoid( formViewLoid, DatabaseSettings.ModelDatabase );

        // Key and timestamp values are always filled, whatever the view needs.
        var dataObject =
            new DataObjects.AdministrationOfTableViews()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

        if (formView == null)
        {
            return dataObject;
        }

        // The attribute list of the entity, or null when the entity is not found.
        var attributesOfEntity = EntityBase.ObjectByLoid( new Guid("d73ab715-e46a-423f-957c-9913a2718c54"), DatabaseSettings.ModelDatabase )?.Attributes;

        // With no attributes nothing can be matched, so only the key values are returned.
        if ( attributesOfEntity == null || !attributesOfEntity.Any())
        {
            return dataObject;
        }

        // FirstOrDefault passes null to NeedsDataFor when no attribute has this loid.
        if ( formView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("722f9608-0230-48db-985a-37bf7b60e9f5")))) // .Owner
        {
            dataObject.Owner = Owner?.Loid;
        }
        if ( formView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("5329398e-bfdc-49cc-8ef5-04fff78454c6")))) // .SearchString
        {
            dataObject.SearchString = SearchString;
        }
        if ( formView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("c1e810b7-f366-44a6-a591-d717308afbbb")))) // Administration Of Table Views -- Entity
        {
            dataObject.Entity = Entity?.Loid;
        }
    
        if ( formView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("3cdb6a35-63ae-4c4f-82bb-1d9bfa34a0b6")))) // Administration Of Table Views -- UserMessage
        {
            dataObject.UserMessage = UserMessage;
        }
        if ( formView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("125835b6-dcf3-410e-a08c-99b9e590a625")))) // Administration Of Table Views -- TableViews
        {
            // Only views that have a loid are listed; a view not yet given one is left out, and a
            // null TableViews leaves the list null.
            dataObject.TableViews = TableViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        }

        if ( formView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("e8699726-b7ba-435b-97dc-ad90684d2218")))) // .SelectedTableView
        {
            dataObject.SelectedTableView = SelectedTableView?.Loid;
        }
        
        return dataObject;
    }
        
        /// <summary>
        /// Same selection as ToLightWeightDataObjectForFormView, with a table view from the model
        /// database deciding which values are needed.
        /// </summary>
        public DataObjects.AdministrationOfTableViews ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = TableViewBase.ObjectByLoid( tableViewLoid, DatabaseSettings.ModelDatabase );

        var dataObject =
            new DataObjects.AdministrationOfTableViews()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

        // An unknown table view loid gives only the key values.
        if (tableView == null)
        {
            return dataObject;
        }

        // The same fixed entity loid as in the form view variant.
        var attributesOfEntity = EntityBase.ObjectByLoid( new Guid("d73ab715-e46a-423f-957c-9913a2718c54"), DatabaseSettings.ModelDatabase )?.Attributes;

        if ( attributesOfEntity == null || !attributesOfEntity.Any())
        {
            return dataObject;
        }

        // The attributes are matched by the same fixed loids as in the form view variant.
        if ( tableView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("722f9608-0230-48db-985a-37bf7b60e9f5")))) // .Owner
        {
            dataObject.Owner = Owner?.Loid;
        }
        if ( tableView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("5329398e-bfdc-49cc-8ef5-04fff78454c6")))) // .SearchString
        {
            dataObject.SearchString = SearchString;
        }
        if ( tableView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("c1e810b7-f366-44a6-a591-d717308afbbb")))) // Administration Of Table Views -- Entity
        {
            dataObject.Entity = Entity?.Loid;
        }
    
        if ( tableView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("3cdb6a35-63ae-4c4f-82bb-1d9bfa34a0b6")))) // Administration Of Table Views -- UserMessage
        {
            dataObject.UserMessage = UserMessage;
        }
        if ( tableView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("125835b6-dcf3-410e-a08c-99b9e590a625")))) // Administration Of Table Views -- TableViews
        {
            // As in the form view variant, only views with a loid are included, and UserMessage
            // and TableViews are computed only when requested.
            dataObject.TableViews = TableViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        }

        if ( tableView.NeedsDataFor( attributesOfEntity.FirstOrDefault(x => x.Loid == new Guid("e8699726-b7ba-435b-97dc-ad90684d2218")))) // .SelectedTableView
        {
            dataObject.SelectedTableView = SelectedTableView?.Loid;
        }
        
        return dataObject;
    }
    
    /**
     * Transfer primary key values to data objects base layer object.
     * Does NOT include composition values.
     */
    public DataObjects.AdministrationOfTableViews ToLightWeightDataObject()
    {
        // Carries only Id, Loid, timestamps and SortKey; no attribute values.
        return
            new DataObjects.AdministrationOfTableViews()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
    }

    /**
     * Transfer all values to data objects base layer object.
     * Inclusive dependencies and compositions
     */
    public DataObjects.AdministrationOfTableViews ToDataObject()
    {
        // Fills every value unconditionally, which also computes UserMessage and TableViews if
        // they are not cached.
        var result =
            new DataObjects.AdministrationOfTableViews()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

        // References are carried by loid; a null reference gives a null loid.
        result.Owner = Owner?.Loid;
        result.SearchString = SearchString;
        result.Entity = Entity?.Loid;

        result.UserMessage = UserMessage;
        // Views without a loid are left out of the list.
        result.TableViews = TableViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

        result.SelectedTableView = SelectedTableView?.Loid;
        
        return result;
    }
    
    /// <summary>
    /// Transfer all values from a data objects base layer object.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.AdministrationOfTableViews from)
    {
        // Batch mode covers all assignments, and the finally block ends it even when a lookup
        // throws.
        StartBatchMode();
        
        try
        {
            // A null loid or timestamp in the data object keeps the current value rather than
            // clearing it.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;

            // Base classes value is not part of the data object and not to be changed
            
            Owner = ObjectByLoid<User>(from.Owner);
            // Unlike the keys above, a null search string overwrites the current one.
            SearchString = from.SearchString;
            // References are resolved from their loids through ObjectByLoid.
            Entity = ObjectByLoid<Entity>(from.Entity);
            
            // The selection is taken from the data object as well, though it is not persisted.
            SelectedTableView = ObjectByLoid<TableView>(from.SelectedTableView);
        }
        finally
        {
            StopBatchMode();
        }
    }

    /**
     * Deserialize the result of the argument as a data object
     */
    public static DataObjects.AdministrationOfTableViews Deserialize(string json)
    {
        // Null or empty input returns null without logging.
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        try
        {
            // The using declaration disposes the parsed document when the method returns, after
            // all values have been copied out.
            using var document = JsonDocument.Parse(json);
            var element = document.RootElement;

            // References are read from the keys OwnerLoid, EntityLoid and SelectedTableViewLoid,
            // not from the property names; Id, UserMessage and TableViews are not read.
            var result =
                new DataObjects.AdministrationOfTableViews()
                {
                    Loid = element.GetGuidValue("Loid"),
                    CreatedOn = element.GetInstantValue("CreatedOn"),
                    UpdatedOn = element.GetInstantValue("UpdatedOn"),
                    SortKey = element.GetIntegerValue("SortKey"),
                    Owner = element.GetGuidValue("OwnerLoid"),
                    SearchString = element.GetStringValue("SearchString"),
                    Entity = element.GetGuidValue("EntityLoid"),
                    SelectedTableView = element.GetGuidValue("SelectedTableViewLoid")
                };

            return result;
        }
        catch (Exception e)
        {
            // Any parse or read failure is logged together with the full input and turned into a
            // null result.
            Log.Error( e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            
            return null;
        }
    }

    /// <summary>
    /// Display name of the entity; EntityTechnicalName below repeats the table name.
    /// </summary>
    public override string EntityName => "administration of table views";
    public override string EntityTechnicalName => "AdministrationOfTableViews";
    /// <summary>
    /// Marks instances as data that is not stored in the model database.
    /// </summary>
    public override bool IsModelData => false;


    /// <summary>
    /// Table used by the SQL in AllObjects and by the select builders.
    /// </summary>
    public static readonly string TableName = "AdministrationOfTableViews";

    /// <summary>
    /// Columns read by GetColumnNamesAsString; SelectedTableView, UserMessage and TableViews are
    /// not among them.
    /// </summary>
    public static readonly string[] ColumnNames =
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Owner",
        "SearchString",
        "Entity"
    };

    /// <summary>
    /// Holds the same eight columns as ColumnNames.
    /// </summary>
    public static readonly string[] AllColumnNames =
    {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Owner",
        "SearchString",
        "Entity"
    };

    /// <summary>
    /// Empty, so this type has no compositions to copy, write or delete.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = { };

    public static readonly string IdentifyingAttributeName = "";
    
    public static string GetColumnNamesAsString( string prefix )
    {
        // Brackets and prefixes each column and joins them by comma; prefix "x" turns Id into
        // x.[Id] and SortKey into x.[SortKey].
        return ColumnNames.Select( name => prefix + ".[" + name + "]" ).ToCommaSeparatedString();
    }
    
    /// <summary>
    /// Creates an instance of the concrete subclass through the generic factory.
    /// </summary>
    public static AdministrationOfTableViews NewObject()
    {
        return NewObject<AdministrationOfTableViews>();
    }
    
    /// <summary>
    /// Maps a display key to each object's Id, either for all objects or for those whose inverse
    /// attribute column equals the target's Id.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap( string inverseAttributeName=null, object inverseAttributeTarget = null )
    {  
        // A target that is not an Object, or is null, gives a null Id for the lookup.
        var inverseAttributeTargetId = ( inverseAttributeTarget as Object )?.Id;

        // Objects without an Id are dropped before the map is built, so GetValueOrDefault never
        // yields its default. The key is the object's ToString followed by its technical Id
        // string, and ToDictionary throws if two objects produce the same key.
        return
            ( string.IsNullOrEmpty( inverseAttributeName )
                ? AllObjects<AdministrationOfTableViews>()
                : ObjectsByValue<AdministrationOfTableViews>( inverseAttributeName, inverseAttributeTargetId )
            )
            .Where(x => x.Id != null)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault() );
    }


    #region Generic by id
		
    
    /// <summary>
    /// Loads every row, optionally from the given database settings.
    /// </summary>
    public static IList<AdministrationOfTableViews> AllObjects(DatabaseSettings settings = null)
	{
    	return AllObjects<AdministrationOfTableViews>( settings );
	}
		
	/// <summary>
	/// Fetches the next page of at most ten rows after the known position, ordered by UpdatedOn and
	/// then Id. The extra joins and conditions are placed into the SQL text as given, and the
	/// condition after 1=1 must therefore begin with and.
	/// </summary>
	public static IList<AdministrationOfTableViews> AllObjects( string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId )
	{
		// GetKnownUpToSqlCondition adds the condition that skips rows up to knownUpTo and
		// knownUpToId.
		return
			ObjectsUsingSql<AdministrationOfTableViews>(
			    $"select top 10\r\n    {GetColumnNamesAsString( "x" )} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition( knownUpTo, knownUpToId, "x" )}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc",null );
	}
	
    /**
     * Acquire Admisistration Of Table Viewss from database by key id. Returns null if not found.
     */
    public static AdministrationOfTableViews ObjectById(int? id, DatabaseSettings settings = null)
    {
        // Delegates to the generic lookup by key id.
        return ObjectById<AdministrationOfTableViews>( id, settings);
    }
	
    /**
     * Acquire Admisistration Of Table Viewss from database by loid key. Returns null if not found.
     */
    public static AdministrationOfTableViews ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {   
        // Delegates to the generic lookup by loid.
        return ObjectByLoid<AdministrationOfTableViews>( loid, settings);
    }
	
	/// <summary>
	/// Delegates to the generic OwnObject for this type.
	/// </summary>
	public static AdministrationOfTableViews OwnObject()
	{
	    return Object.OwnObject<AdministrationOfTableViews>();
	}
    
    #endregion
    
    
    #region by value

    /**
     * Acquire Admisistration Of Table Viewss from database by value. Returns null if not not found.
     */
    public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, bool? value)
    {
        // Each ObjectsByValue overload forwards to the generic method; the parameter type picks
        // the overload.
        return ObjectsByValue<AdministrationOfTableViews>(columnName, value);
    }

    /// <summary>
    /// Used with Guid columns such as Loid.
    /// </summary>
    public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, Guid? value)
    {   
        return ObjectsByValue<AdministrationOfTableViews>(columnName, value);
    }

    /// <summary>
    /// Used with date and time columns.
    /// </summary>
    public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<AdministrationOfTableViews>(columnName, value);
    }

    /// <summary>
    /// Used with integer columns such as Id or SortKey.
    /// </summary>
    public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<AdministrationOfTableViews>(columnName, value);
    }

    /// <summary>
    /// Used with decimal columns.
    /// </summary>
    public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<AdministrationOfTableViews>(columnName, value);
    }

    /// <summary>
    /// Used with string columns such as SearchString.
    /// </summary>
    public static IList<AdministrationOfTableViews> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<AdministrationOfTableViews>(columnName, value);
    }
    
    #endregion
    
    
    #region by sql condition

    /**
     * Acquire Admisistration Of Table Viewss from database by sql condition. Returns null if not not found.
     */
    public static IList<AdministrationOfTableViews> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        // The SQL text is passed through unchanged.
        return ObjectsUsingSql<AdministrationOfTableViews>( sql, settings );
    }

    #endregion


    #region build Transact-SQL statements

    /**
     * Build a select statement building a sql expression as a LIKE condition using % before and after value
     */
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // A value that is not a string becomes null through the as cast before the LIKE condition
        // is built.
        return
            BuildSelectStatement(typeof(AdministrationOfTableViews), new LikeCondition(columnName, value as string), false);
    }

    /**
    * Build a select statement building a sql expression as an EQUAL condition
    */
    public static string BuildSelectStatement(string columnName, object value)
    {
        // Compares the named column with the value for equality.
        return
            BuildSelectStatement(typeof(AdministrationOfTableViews), new EqualCondition(new EqualColumn(columnName), value), false);
    }
   
	/// <summary>
	/// The null and false arguments are passed along unchanged.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition)
	{
		return BuildSelectStatement(typeof(AdministrationOfTableViews), condition, null, false);
	}

	/// <summary>
	/// Passes the single order column directly, while the overload that also takes a name wraps it
	/// in an array.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
	{
		return BuildSelectStatement(typeof(AdministrationOfTableViews), condition, orderByColumns, null, false);
	}

	public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
	{
		// A null order column becomes a null list rather than a list holding null.
		return BuildSelectStatement(typeof(AdministrationOfTableViews), condition, orderByColumns == null ? null : new [] { orderByColumns }, name, false);
	}

	/// <summary>
	/// Takes a whole list of order columns.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
	{
		return BuildSelectStatement(typeof(AdministrationOfTableViews), condition, orderByColumns, null, false);
	}

	/// <summary>
	/// The table name in SQL is passed through to the shared builder.
	/// </summary>
	public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
	{
		return BuildSelectStatement(typeof(AdministrationOfTableViews), condition, orderByColumns, tableNameInSql, false);
	}
	#endregion
}
