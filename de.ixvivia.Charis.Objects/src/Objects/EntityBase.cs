/*
 * Maps the Entity table to a base class that holds an entity's scalar values, its references and
 * five owned child collections, and implements their persistence, copying, XML round trip and
 * data-object round trip. Each scalar lives in a value holder built in the constructor, and each
 * property reads and writes that holder's _Value. The holders feed IsAmended, ReinitValues, the
 * SQL update assignments and parameters, and loading from persisted rows. Child lists and derived
 * values are cached in protected fields on first access and dropped together by
 * RefreshDynamicValues. The four Selected references are kept out of the database columns and are
 * cleared by ResetTransientValues, while filtering, validation text and file-based XML import are
 * left to abstract methods.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects;

// this is an generated object, do not amend it,
// amending this file will not have any effect at all

public abstract class EntityBase : Object
{
    /// <summary>
    /// Matches the static TableName field further down, so instance-based and static SQL building
    /// both address the same table.
    /// </summary>
    public override string DbTableName => "Entity";

    /// <summary>
    /// When Name is null, the base class's text is used instead. KeyIdMap also builds its
    /// dictionary keys from this text, so a change here changes those keys.
    /// </summary>
    public override string ToString()
    {
        return Name != null ? Name.ToString() : base.ToString();
    }

    /// <summary>
    /// Creates an empty child for a collection given by its attribute name. Every owned or filtered
    /// collection gets a composition bound to this entity through the "Entity" column. The filtered
    /// lists get the same kind of child as their full lists. AllowedValuesForIdentifyingAttribute
    /// gets a free-standing Attribute from NewObject, with no link to this entity. Any other name
    /// returns null, so callers must handle null.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case "Attributes":
                return NewComposition<Attribute>("Entity");
            case "FilteredAttributes":
                return NewComposition<Attribute>("Entity");
            case "Behaviors":
                return NewComposition<Behavior>("Entity");
            case "FilteredBehaviors":
                return NewComposition<Behavior>("Entity");
            case "FormViews":
                return NewComposition<FormView>("Entity");
            case "TableViews":
                return NewComposition<TableView>("Entity");
            case "AllowedValuesForIdentifyingAttribute":
                return NewObject<Attribute>();
            case "DocumentTemplates":
                return NewComposition<DocumentTemplate>("Entity");
            default:
                return null;
        }
    }

    #region methods

    public abstract string AssureUsable(IObjectAdministration admin);

    public abstract string ExportAsXml(IObjectAdministration admin);

    public abstract string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter);

    public abstract string AddAttributesFromXml(IObjectAdministration admin, ParameterForFile parameter);

    public abstract IList<Attribute> GetFilteredAttributes();

    public abstract string GetFilteredAttributesDisplayString();

    public abstract IList<Behavior> GetFilteredBehaviors();

    public abstract string GetFilteredBehaviorsDisplayString();

    public abstract IList<Attribute> GetAllowedValuesForIdentifyingAttribute();

    public abstract string GetErrorMessageForTechnicalName();

    // composition method, generated

    public virtual string OpenFormView(IObjectAdministration admin, FormView targetObject)
    {
        // The ObjectList receives this entity together with the names of the FormViews collection
        // and of the SelectedFormView attribute. The form view being shown can therefore be tied
        // to its sibling list and to the selection. Like every command in this region, it returns
        // null.
        admin.ShowObject(targetObject, Names.FormViews.FormView.FormView_, new ObjectList<FormView>(admin, this, Names.Attributes.Entity.FormViews, Names.Attributes.Entity.SelectedFormView, Names.FormViews.FormView.FormView_));
        return null;
    }

    public virtual string CreateFormView(IObjectAdministration admin)
    {
        // The new child is bound to this entity through the "Entity" column and becomes the
        // selection before it is shown. The title here is the literal "form view", whereas
        // OpenFormView passes the form view name constant.
        var newFormView = NewComposition<FormView>("Entity");
        SelectedFormView = newFormView;
        admin.ShowObject(newFormView, "form view", new ObjectList<FormView>(admin, this, Names.Attributes.Entity.FormViews, Names.Attributes.Entity.SelectedFormView, Names.FormViews.FormView.FormView_));
        return null;
    }

    public virtual string DeleteFormView(IObjectAdministration admin, FormView targetObject)
    {
        // A null target does nothing. The FormViews cache and SelectedFormView are not touched
        // here; the cached list is reloaded only after RefreshDynamicValues clears it.
        targetObject?.DeleteInDatabase();
        return null;
    }

    public virtual string MoveUpFormView(IObjectAdministration admin, FormView targetObject)
    {
        // The reordering is left to MoveUp on the list. When FormViews is null the call is skipped
        // and the method still returns null.
        FormViews?.MoveUp(targetObject);
        return null;
    }

    public virtual string MoveDownFormView(IObjectAdministration admin, FormView targetObject)
    {
        FormViews?.MoveDown(targetObject);
        return null;
    }

    // composition method, generated

    public virtual string OpenTableView(IObjectAdministration admin, TableView targetObject)
    {
        // Mirrors OpenFormView for table views. It passes the TableViews collection name and the
        // SelectedTableView attribute name, so the shown object is tied to that list and
        // selection.
        admin.ShowObject(targetObject, Names.FormViews.TableView.TableView_, new ObjectList<TableView>(admin, this, Names.Attributes.Entity.TableViews, Names.Attributes.Entity.SelectedTableView, Names.FormViews.TableView.TableView_));
        return null;
    }

    public virtual string CreateTableView(IObjectAdministration admin)
    {
        // The order matters: the child is created and bound to this entity, then selected, then
        // shown. The viewer therefore opens with SelectedTableView already pointing at the new
        // object.
        var newTableView = NewComposition<TableView>("Entity");
        SelectedTableView = newTableView;
        admin.ShowObject(newTableView, "table view", new ObjectList<TableView>(admin, this, Names.Attributes.Entity.TableViews, Names.Attributes.Entity.SelectedTableView, Names.FormViews.TableView.TableView_));
        return null;
    }

    public virtual string DeleteTableView(IObjectAdministration admin, TableView targetObject)
    {
        // A null target is ignored. Only the child's own database delete runs; the cached
        // TableViews list keeps its entries until RefreshDynamicValues clears it.
        targetObject?.DeleteInDatabase();
        return null;
    }

    public virtual string MoveUpTableView(IObjectAdministration admin, TableView targetObject)
    {
        // Skipped when TableViews is null. Otherwise MoveUp on the list decides how the order
        // changes.
        TableViews?.MoveUp(targetObject);
        return null;
    }

    public virtual string MoveDownTableView(IObjectAdministration admin, TableView targetObject)
    {
        TableViews?.MoveDown(targetObject);
        return null;
    }

    // composition method, generated

    public virtual string OpenAttribute(IObjectAdministration admin, Attribute targetObject)
    {
        // Attributes are opened against the FilteredAttributes collection, not the full Attributes
        // list. Browsing from the opened attribute therefore follows the filtered selection.
        admin.ShowObject(targetObject, Names.FormViews.Attribute.Attribute_, new ObjectList<Attribute>(admin, this, Names.Attributes.Entity.FilteredAttributes, Names.Attributes.Entity.SelectedAttribute, Names.FormViews.Attribute.Attribute_));
        return null;
    }

    public virtual string CreateAttribute(IObjectAdministration admin)
    {
        // The new attribute is bound through the "Entity" column, but it is shown with the
        // FilteredAttributes collection. It appears in the browsing list only if
        // GetFilteredAttributes includes it after the cache is refreshed.
        var newAttribute = NewComposition<Attribute>("Entity");
        SelectedAttribute = newAttribute;
        admin.ShowObject(newAttribute, "attribute", new ObjectList<Attribute>(admin, this, Names.Attributes.Entity.FilteredAttributes, Names.Attributes.Entity.SelectedAttribute, Names.FormViews.Attribute.Attribute_));
        return null;
    }

    public virtual string DeleteAttribute(IObjectAdministration admin, Attribute targetObject)
    {
        // A null target is ignored. Both the Attributes cache and the FilteredAttributes cache
        // stay as loaded until RefreshDynamicValues clears them.
        targetObject?.DeleteInDatabase();
        return null;
    }

    public virtual string MoveUpAttribute(IObjectAdministration admin, Attribute targetObject)
    {
        // Reorders within FilteredAttributes, not the full Attributes list. The outcome depends on
        // how MoveUp treats a list returned by GetFilteredAttributes.
        FilteredAttributes?.MoveUp(targetObject);
        return null;
    }

    public virtual string MoveDownAttribute(IObjectAdministration admin, Attribute targetObject)
    {
        // Same as MoveUpAttribute but in the opposite direction. When FilteredAttributes is null
        // the call is skipped.
        FilteredAttributes?.MoveDown(targetObject);
        return null;
    }

    // composition method, generated

    public virtual string OpenBehaviorFromFilteredBehaviors(IObjectAdministration admin, Behavior targetObject)
    {
        // Behaviors are browsed through the FilteredBehaviors collection with SelectedBehavior as
        // the selection, in the same way as attributes are browsed through FilteredAttributes.
        admin.ShowObject(targetObject, Names.FormViews.Behavior.Behavior_, new ObjectList<Behavior>(admin, this, Names.Attributes.Entity.FilteredBehaviors, Names.Attributes.Entity.SelectedBehavior, Names.FormViews.Behavior.Behavior_));
        return null;
    }

    public virtual string CreateBehaviorInFilteredBehaviors(IObjectAdministration admin)
    {
        // Bound through the "Entity" column, then selected, then shown with the filtered behavior
        // list. Whether the new behavior appears in that list depends on GetFilteredBehaviors.
        var newBehavior = NewComposition<Behavior>("Entity");
        SelectedBehavior = newBehavior;
        admin.ShowObject(newBehavior, "behavior", new ObjectList<Behavior>(admin, this, Names.Attributes.Entity.FilteredBehaviors, Names.Attributes.Entity.SelectedBehavior, Names.FormViews.Behavior.Behavior_));
        return null;
    }

    public virtual string DeleteBehaviorFromFilteredBehaviors(IObjectAdministration admin, Behavior targetObject)
    {
        // A null target is ignored. The behavior lists and SelectedBehavior are left as they are.
        targetObject?.DeleteInDatabase();
        return null;
    }

    public virtual string MoveUpBehaviorFromFilteredBehaviors(IObjectAdministration admin, Behavior targetObject)
    {
        // Reorders inside FilteredBehaviors. When the filtered list is null the call is skipped.
        FilteredBehaviors?.MoveUp(targetObject);
        return null;
    }

    public virtual string MoveDownBehaviorFromFilteredBehaviors(IObjectAdministration admin, Behavior targetObject)
    {
        // Counterpart of MoveUpBehaviorFromFilteredBehaviors. It is skipped when FilteredBehaviors
        // is null.
        FilteredBehaviors?.MoveDown(targetObject);
        return null;
    }

    #endregion

    #region methods related to DataAdministration tool

    public int GetCompositionObjectsCount()
    {
        // Counts this entity as 1 plus the counts reported by every child in the five owned
        // collections; the filtered lists are left out so no child is counted twice. Example: 3
        // attributes and 2 behaviors that each report 1, and no views or templates, give 1 + 3 + 2
        // = 6.
        var count = 1;
        // A null collection adds 0 through the ?? fallback, so a missing list never breaks the
        // total.
        count += Attributes?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
        count += Behaviors?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
        count += FormViews?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
        count += TableViews?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
        count += DocumentTemplates?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
        return count;
    }

    public virtual void DeepCopyFrom(Entity source, ProgressObserver progressObserver = null)
    {
        // The observer advances once per copied object, and the same observer is passed down to
        // every child copy. The progress total therefore grows with the value from
        // GetCompositionObjectsCount.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        // The base copy runs before quiet mode starts and receives no observer. Only this class's
        // own values are assigned in quiet mode.
        base.DeepCopyFrom(source);
        StartQuietMode();
        try
        {
            // With a null source, every value below becomes null, all existing children are
            // deleted and nothing is copied back. The object ends up empty except for whatever the
            // base copy does.
            Name = source?.Name;
            NameForPlural = source?.NameForPlural;
            TechnicalName = source?.TechnicalName;
            DatabaseTableName = source?.DatabaseTableName;
            Comment = source?.Comment;
            ModelData = source?.ModelData;
            CopyModelData = source?.CopyModelData;
            ReferencedByLOID = source?.ReferencedByLOID;
            Hidden = source?.Hidden;
            // References are copied as the same objects the source holds. The Selected values
            // below therefore point at the source's own children, not at the copies made further
            // down.
            IdentifyingAttribute = source?.IdentifyingAttribute;
            AttributeSearchString = source?.AttributeSearchString;
            BehaviorSearchString = source?.BehaviorSearchString;
            IncludeBehaviorsWithImplementation = source?.IncludeBehaviorsWithImplementation;
            ForeColor = source?.ForeColor;
            BackColor = source?.BackColor;
            SuperClass = source?.SuperClass;
            LegacyLoid = source?.LegacyLoid;
            HtmlTemplate = source?.HtmlTemplate;
            SelectedFormView = source?.SelectedFormView;
            SelectedTableView = source?.SelectedTableView;
            SelectedAttribute = source?.SelectedAttribute;
            SelectedBehavior = source?.SelectedBehavior;
            // Each collection is deleted first and then rebuilt from the source, so the children
            // end up matching the source's children and are not merged with them.
            DeleteAllAttributes();
            CopyAttributesFrom(source?.Attributes, progressObserver);
            DeleteAllBehaviors();
            CopyBehaviorsFrom(source?.Behaviors, progressObserver);
            DeleteAllFormViews();
            CopyFormViewsFrom(source?.FormViews, progressObserver);
            DeleteAllTableViews();
            CopyTableViewsFrom(source?.TableViews, progressObserver);
            DeleteAllDocumentTemplates();
            CopyDocumentTemplatesFrom(source?.DocumentTemplates, progressObserver);
        }
        finally
        {
            // The finally block ends quiet mode even when a child copy throws, so the object is
            // not left stuck in quiet mode.
            StopQuietMode();
        }
    }

    public void DeleteAllAttributes()
    {
        // A null list returns at once. Each child deletes itself through DeleteInDatabase, and the
        // cached Attributes list is not reset here.
        if (Attributes == null) return;
        foreach (var comp in Attributes)
            comp.DeleteInDatabase();
    }

    public void DeleteAllBehaviors()
    {
        if (Behaviors == null) return;
        foreach (var comp in Behaviors)
            comp.DeleteInDatabase();
    }

    public void DeleteAllFormViews()
    {
        if (FormViews == null) return;
        foreach (var comp in FormViews)
            comp.DeleteInDatabase();
    }

    public void DeleteAllTableViews()
    {
        if (TableViews == null) return;
        foreach (var comp in TableViews)
            comp.DeleteInDatabase();
    }

    public void DeleteAllDocumentTemplates()
    {
        if (DocumentTemplates == null) return;
        foreach (var comp in DocumentTemplates)
            comp.DeleteInDatabase();
    }

    /// <summary>
    /// A null source list returns without creating anything. Each child is copied into a new
    /// composition bound to this entity; the Entity property is set to this entity, or to null if
    /// this instance is not an Entity. The child is then written with WriteToDatabase(true).
    /// </summary>
    public void CopyAttributesFrom(IList<Attribute> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps == null) return;
        foreach (var sourceComp in sourceComps)
        {
            var newComp = NewComposition<Attribute>("Entity");
            // The deep copy runs before the Entity property is set. Entity is therefore assigned
            // last and replaces whatever parent value the copy carried over from the source child.
            newComp.DeepCopyFrom(sourceComp, progressObserver);
            newComp.Entity = this as de.ixvivia.Charis.Objects.Objects.Entity;
            newComp.WriteToDatabase(true);
        }
    }

    public void CopyBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps == null) return;
        foreach (var sourceComp in sourceComps)
        {
            // Same pattern as CopyAttributesFrom: new composition, deep copy, parent set to this
            // entity, write. Children are created in the order of the source list.
            var newComp = NewComposition<Behavior>("Entity");
            newComp.DeepCopyFrom(sourceComp, progressObserver);
            newComp.Entity = this as de.ixvivia.Charis.Objects.Objects.Entity;
            newComp.WriteToDatabase(true);
        }
    }

    public void CopyFormViewsFrom(IList<FormView> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps == null) return;
        foreach (var sourceComp in sourceComps)
        {
            // Each source form view becomes a new FormView owned by this entity. The shared
            // progress observer counts the copied view and its subtree.
            var newComp = NewComposition<FormView>("Entity");
            newComp.DeepCopyFrom(sourceComp, progressObserver);
            newComp.Entity = this as de.ixvivia.Charis.Objects.Objects.Entity;
            newComp.WriteToDatabase(true);
        }
    }

    public void CopyTableViewsFrom(IList<TableView> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps == null) return;
        foreach (var sourceComp in sourceComps)
        {
            // Same steps as the other copy helpers, applied to TableView children.
            var newComp = NewComposition<TableView>("Entity");
            newComp.DeepCopyFrom(sourceComp, progressObserver);
            newComp.Entity = this as de.ixvivia.Charis.Objects.Objects.Entity;
            newComp.WriteToDatabase(true);
        }
    }

    public void CopyDocumentTemplatesFrom(IList<DocumentTemplate> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps == null) return;
        foreach (var sourceComp in sourceComps)
        {
            // Same steps as the other copy helpers, applied to DocumentTemplate children.
            var newComp = NewComposition<DocumentTemplate>("Entity");
            newComp.DeepCopyFrom(sourceComp, progressObserver);
            newComp.Entity = this as de.ixvivia.Charis.Objects.Objects.Entity;
            newComp.WriteToDatabase(true);
        }
    }

    public override void DeepLoad()
    {
        // The start time is taken before the base load, so the duration logged in the finally
        // block covers the base class's load as well as this class's load.
        var now = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Each line only reads a property so that its getter runs, including any lazy load.
            // The HtmlTemplate read, for example, can set ReadAllColumns and reread the row. The
            // null test and doNothing add nothing of their own.
            if (Id is null) doNothing();
            if (Loid is null) doNothing();
            if (CreatedOn is null) doNothing();
            if (UpdatedOn is null) doNothing();
            if (SortKey is null) doNothing();
            if (Name is null) doNothing();
            if (NameForPlural is null) doNothing();
            if (TechnicalName is null) doNothing();
            if (DatabaseTableName is null) doNothing();
            if (Comment is null) doNothing();
            if (ModelData is null) doNothing();
            if (CopyModelData is null) doNothing();
            if (ReferencedByLOID is null) doNothing();
            if (Hidden is null) doNothing();
            if (IdentifyingAttribute is null) doNothing();
            if (AttributeSearchString is null) doNothing();
            if (BehaviorSearchString is null) doNothing();
            if (IncludeBehaviorsWithImplementation is null) doNothing();
            if (ForeColor is null) doNothing();
            if (BackColor is null) doNothing();
            if (SuperClass is null) doNothing();
            if (LegacyLoid is null) doNothing();
            if (HtmlTemplate?.Content is null) doNothing();
            if (SelectedFormView is null) doNothing();
            if (SelectedTableView is null) doNothing();
            if (SelectedAttribute is null) doNothing();
            if (SelectedBehavior is null) doNothing();
            // Loading then recurses into every child of the five owned collections. Reading each
            // collection property first fills its cache from the database.
            if (Attributes != null)
                foreach (var comp in Attributes)
                    comp.DeepLoad();
            if (Behaviors != null)
                foreach (var comp in Behaviors)
                    comp.DeepLoad();
            if (FormViews != null)
                foreach (var comp in FormViews)
                    comp.DeepLoad();
            if (TableViews != null)
                foreach (var comp in TableViews)
                    comp.DeepLoad();
            if (DocumentTemplates != null)
                foreach (var comp in DocumentTemplates)
                    comp.DeepLoad();
        }
        finally
        {
            StopQuietMode();
            // Logged in finally, so a failed load is timed too, and the entry is labelled with
            // ToString, which is the entity's Name when one is set.
            Log.LogDuration(MethodBase.GetCurrentMethod(), now, ToString());
        }
    }

    #endregion

    #region protected constructor

    protected EntityBase() : base()
    {
        // Every scalar gets its holder here, keyed by its column name. The four Selected holders
        // are the only ones built with true as the last argument. They are also the ones left out
        // of IsAmended, the persisted-value load, the update SQL and ColumnNames.
        v_Name = new StringValue(this, "Name", false);
        v_NameForPlural = new StringValue(this, "NameForPlural", false);
        v_TechnicalName = new StringValue(this, "TechnicalName", false);
        v_DatabaseTableName = new StringValue(this, "DatabaseTableName", false);
        v_Comment = new StringValue(this, "Comment", false);
        v_ModelData = new BooleanValue(this, "ModelData", false);
        v_CopyModelData = new BooleanValue(this, "CopyModelData", false);
        v_ReferencedByLOID = new BooleanValue(this, "ReferencedByLOID", false);
        v_Hidden = new BooleanValue(this, "Hidden", false);
        v_IdentifyingAttribute = new ReferenceByIdValue<Attribute>(this, "IdentifyingAttribute", false, false); // part-of, exposed
        v_AttributeSearchString = new StringValue(this, "AttributeSearchString", false);
        v_BehaviorSearchString = new StringValue(this, "BehaviorSearchString", false);
        v_IncludeBehaviorsWithImplementation = new BooleanValue(this, "IncludeBehaviorsWithImplementation", false);
        v_ForeColor = new StringValue(this, "ForeColor", false);
        v_BackColor = new StringValue(this, "BackColor", false);
        v_SuperClass = new StringValue(this, "SuperClass", false);
        v_LegacyLoid = new GuidValue(this, "LegacyLoid", false);
        // HtmlTemplate uses a FileValue. It is missing from ColumnNames and present only in
        // AllColumnNames, so its getter loads it separately.
        v_HtmlTemplate = new FileValue(this, "HtmlTemplate", false);
        v_SelectedFormView = new ReferenceByIdValue<FormView>(this, "SelectedFormView", false, true); // part-of, transient
        v_SelectedTableView = new ReferenceByIdValue<TableView>(this, "SelectedTableView", false, true); // part-of, transient
        v_SelectedAttribute = new ReferenceByIdValue<Attribute>(this, "SelectedAttribute", false, true); // part-of, transient
        v_SelectedBehavior = new ReferenceByIdValue<Behavior>(this, "SelectedBehavior", false, true); // part-of, transient
    }

    #endregion
    #region values

    public string Name
    {
        get => v_Name._Value;
        set => v_Name._Value = value;
    }

    public StringValue v_Name { get; }

    public string NameForPlural
    {
        get => v_NameForPlural._Value;
        set => v_NameForPlural._Value = value;
    }

    public StringValue v_NameForPlural { get; }

    public string TechnicalName
    {
        get => v_TechnicalName._Value;
        set => v_TechnicalName._Value = value;
    }

    public StringValue v_TechnicalName { get; }

    public string DatabaseTableName
    {
        get => v_DatabaseTableName._Value;
        set => v_DatabaseTableName._Value = value;
    }

    public StringValue v_DatabaseTableName { get; }

    public string Comment
    {
        get => v_Comment._Value;
        set => v_Comment._Value = value;
    }

    public StringValue v_Comment { get; }

    public bool? ModelData
    {
        get => v_ModelData._Value;
        set => v_ModelData._Value = value;
    }

    public BooleanValue v_ModelData { get; }

    public bool? CopyModelData
    {
        get => v_CopyModelData._Value;
        set => v_CopyModelData._Value = value;
    }

    public BooleanValue v_CopyModelData { get; }

    public bool? ReferencedByLOID
    {
        get => v_ReferencedByLOID._Value;
        set => v_ReferencedByLOID._Value = value;
    }

    public BooleanValue v_ReferencedByLOID { get; }

    public bool? Hidden
    {
        get => v_Hidden._Value;
        set => v_Hidden._Value = value;
    }

    public BooleanValue v_Hidden { get; }

    // composition attribute method, generated
    public IList<Attribute> Attributes => attributes ??= ObjectsByValue<Attribute>("Entity", this.Id, DbSettings);
    /// <summary>
    /// Filled on first access from ObjectsByValue on the "Entity" column with this object's Id and
    /// DbSettings. Because ??= is used, a null query result is queried again on every access.
    /// RefreshDynamicValues sets the field back to null.
    /// </summary>
    protected IList<Attribute> attributes;
    public IList<Attribute> FilteredAttributes => filteredAttributes ??= GetFilteredAttributes();
    /// <summary>
    /// Cache for the abstract GetFilteredAttributes. It is computed once and kept until
    /// RefreshDynamicValues, so changing AttributeSearchString has no effect on this list until
    /// then.
    /// </summary>
    protected IList<Attribute> filteredAttributes;

    public Attribute IdentifyingAttribute
    {
        get => v_IdentifyingAttribute._Value;
        set
        {
            // Assigning a value equal to the current one, as judged by Equals, leaves the holder
            // untouched. The same guard protects each Selected reference below.
            if (!Equals(v_IdentifyingAttribute._Value, value))
                v_IdentifyingAttribute._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_IdentifyingAttribute { get; }

    public string AttributeSearchString
    {
        get => v_AttributeSearchString._Value;
        set => v_AttributeSearchString._Value = value;
    }

    public StringValue v_AttributeSearchString { get; }
    public string FilteredAttributesDisplayString
    {
        get
        {
            // Cached display text; a null result from GetFilteredAttributesDisplayString is not
            // cached and is requested again on the next read.
            if (filteredAttributesDisplayString != null)
                return filteredAttributesDisplayString;
            filteredAttributesDisplayString = GetFilteredAttributesDisplayString();
            return filteredAttributesDisplayString;
        }
    }

    protected string filteredAttributesDisplayString;

    // composition attribute method, generated
    public IList<Behavior> Behaviors => behaviors ??= ObjectsByValue<Behavior>("Entity", this.Id, DbSettings);
    /// <summary>
    /// Same lazy pattern as attributes: the first access queries by the "Entity" column and this
    /// Id, and the result is kept until RefreshDynamicValues.
    /// </summary>
    protected IList<Behavior> behaviors;
    public IList<Behavior> FilteredBehaviors => filteredBehaviors ??= GetFilteredBehaviors();
    /// <summary>
    /// Cache for GetFilteredBehaviors. BehaviorSearchString and IncludeBehaviorsWithImplementation
    /// only take effect on this list after a refresh.
    /// </summary>
    protected IList<Behavior> filteredBehaviors;

    public string BehaviorSearchString
    {
        get => v_BehaviorSearchString._Value;
        set => v_BehaviorSearchString._Value = value;
    }

    public StringValue v_BehaviorSearchString { get; }

    public bool? IncludeBehaviorsWithImplementation
    {
        get => v_IncludeBehaviorsWithImplementation._Value;
        set => v_IncludeBehaviorsWithImplementation._Value = value;
    }

    public BooleanValue v_IncludeBehaviorsWithImplementation { get; }
    public string FilteredBehaviorsDisplayString
    {
        get
        {
            // Returned from the cache when present. Otherwise GetFilteredBehaviorsDisplayString is
            // called, and its result is kept unless it is null.
            if (filteredBehaviorsDisplayString != null)
                return filteredBehaviorsDisplayString;
            filteredBehaviorsDisplayString = GetFilteredBehaviorsDisplayString();
            return filteredBehaviorsDisplayString;
        }
    }

    protected string filteredBehaviorsDisplayString;

    // composition attribute method, generated
    public IList<FormView> FormViews => formViews ??= ObjectsByValue<FormView>("Entity", this.Id, DbSettings);
    /// <summary>
    /// Loaded lazily by "Entity" and this Id; the first read after RefreshDynamicValues queries
    /// again.
    /// </summary>
    protected IList<FormView> formViews;

    // composition attribute method, generated
    public IList<TableView> TableViews => tableViews ??= ObjectsByValue<TableView>("Entity", this.Id, DbSettings);
    /// <summary>
    /// Loaded lazily by "Entity" and this Id, in the same way as formViews.
    /// </summary>
    protected IList<TableView> tableViews;

    public string ForeColor
    {
        get => v_ForeColor._Value;
        set => v_ForeColor._Value = value;
    }

    public StringValue v_ForeColor { get; }

    public string BackColor
    {
        get => v_BackColor._Value;
        set => v_BackColor._Value = value;
    }

    public StringValue v_BackColor { get; }
    public IList<Attribute> AllowedValuesForIdentifyingAttribute => allowedValuesForIdentifyingAttribute ??= GetAllowedValuesForIdentifyingAttribute();
    /// <summary>
    /// Cache for GetAllowedValuesForIdentifyingAttribute. UpdateFromXml resolves the
    /// IdentifyingAttribute element only against this list.
    /// </summary>
    protected IList<Attribute> allowedValuesForIdentifyingAttribute;

    public string SuperClass
    {
        get => v_SuperClass._Value;
        set => v_SuperClass._Value = value;
    }

    public StringValue v_SuperClass { get; }

    public Guid? LegacyLoid
    {
        get => v_LegacyLoid._Value;
        set => v_LegacyLoid._Value = value;
    }

    public GuidValue v_LegacyLoid { get; }

    // composition attribute method, generated
    public IList<DocumentTemplate> DocumentTemplates => documentTemplates ??= ObjectsByValue<DocumentTemplate>("Entity", this.Id, DbSettings);
    /// <summary>
    /// Loaded lazily by "Entity" and this Id. GetCompositionObjectsCount, DeepLoad and
    /// DeleteCompositions read it like the other owned collections.
    /// </summary>
    protected IList<DocumentTemplate> documentTemplates;

    public File HtmlTemplate
    {
        get
        {
            // A value already loaded or assigned is returned at once. If all columns were already
            // read, a null means there is no template. Otherwise the row is reread with
            // ReadAllColumns set, so the column left out of ColumnNames is fetched, and OnAmended
            // runs before the value is returned.
            if (v_HtmlTemplate._Value != null)
                return v_HtmlTemplate._Value;
            if (ReadAllColumns)
                return v_HtmlTemplate._Value;
            ReadAllColumns = true;
            ReadFromDatabase();
            OnAmended();
            return v_HtmlTemplate._Value;
        }
        set
        {
            // The full row is read before anything is assigned. Otherwise a later get could still
            // see ReadAllColumns false and reread the row: after the template is set to null, the
            // stored file would come back.
            if (!ReadAllColumns)
            {
                ReadAllColumns = true;
                ReadFromDatabase();
                OnAmended();
            }

            if (value == null)
            {
                v_HtmlTemplate._Value = null;
                return;
            }
            // For an equal value, nothing is written. For a new value, the existing File is
            // reused, or one is created on first use, and the incoming file is deep-copied into
            // it. The stored template therefore stays this entity's own object and is never the
            // caller's instance.
            if (v_HtmlTemplate._Value != null && Equals(v_HtmlTemplate._Value, value)) return;
            (v_HtmlTemplate._Value ??= NewObject< File>()).DeepCopyFrom(value);
            v_HtmlTemplate._Value.WriteToDatabase(true);
        }
    }

    public string HtmlTemplate_AsFilePath
    {
        // The path goes straight to the holder's ValueAsFilePath and bypasses the HtmlTemplate
        // setter with its full-row read and equality check.
        set =>
            v_HtmlTemplate.ValueAsFilePath = value;
    }

    public void UpdateHtmlTemplateAsBase64(string base64String, string fileNameWithExtension)
    {
        // A null or empty string clears the template through the property setter, which first
        // reads the full row.
        if (string.IsNullOrEmpty(base64String))
        {
            HtmlTemplate = null;
            return;
        }

        // Without a file name, one is made from the current tick count in upper-case hex plus
        // ".tmp": a tick value of 255 would give "FF.tmp".
        var fileName = fileNameWithExtension ?? $"{DateTime.Now.Ticks:X}.tmp";
        var currentFilePath = fileName.GetTempFileFromFileNameWithExtension() ?? throw new Exception("temp file can not be crated");
        // Convert.FromBase64String throws FormatException on text that is not valid Base64. The
        // exception is raised before any file is written.
        var bytes = Convert.FromBase64String(base64String);
        System.IO.File.WriteAllBytes(currentFilePath, bytes);
        HtmlTemplate_AsFilePath = currentFilePath;
        // The temp file is removed right after the assignment. ValueAsFilePath must therefore take
        // everything it needs from the file before it returns. If the assignment throws, the
        // delete does not run.
        System.IO.File.Delete(currentFilePath);
    }

    /// <summary>
    /// Reading this property goes through the HtmlTemplate getter, so it can trigger the full-row
    /// read. A missing template yields null.
    /// </summary>
    public Image HtmlTemplate_Image => HtmlTemplate?.GetImage(true);

    public FileValue v_HtmlTemplate { get; }
    public string ErrorMessageForTechnicalName
    {
        get
        {
            // Cached validation text. A null from GetErrorMessageForTechnicalName is requested
            // again on every read until a non-null text arrives.
            if (errorMessageForTechnicalName != null)
                return errorMessageForTechnicalName;
            errorMessageForTechnicalName = GetErrorMessageForTechnicalName();
            return errorMessageForTechnicalName;
        }
    }

    protected string errorMessageForTechnicalName;

    public FormView SelectedFormView
    {
        get => v_SelectedFormView._Value;
        set
        {
            // Only a different form view, as judged by Equals, is assigned. ResetTransientValues
            // relies on this setter to clear the selection.
            if (!Equals(v_SelectedFormView._Value, value))
                v_SelectedFormView._Value = value;
        }
    }

    public ReferenceByIdValue<FormView> v_SelectedFormView { get; }

    public TableView SelectedTableView
    {
        get => v_SelectedTableView._Value;
        set
        {
            // Same equality guard as SelectedFormView. The value is not part of the update SQL.
            if (!Equals(v_SelectedTableView._Value, value))
                v_SelectedTableView._Value = value;
        }
    }

    public ReferenceByIdValue<TableView> v_SelectedTableView { get; }

    public Attribute SelectedAttribute
    {
        get => v_SelectedAttribute._Value;
        set
        {
            // Same guard. CreateAttribute sets this right before showing a new attribute.
            if (!Equals(v_SelectedAttribute._Value, value))
                v_SelectedAttribute._Value = value;
        }
    }

    public ReferenceByIdValue<Attribute> v_SelectedAttribute { get; }

    public Behavior SelectedBehavior
    {
        get => v_SelectedBehavior._Value;
        set
        {
            // Same guard. Set by CreateBehaviorInFilteredBehaviors and read back from XML by Loid
            // or Name.
            if (!Equals(v_SelectedBehavior._Value, value))
                v_SelectedBehavior._Value = value;
        }
    }

    public ReferenceByIdValue<Behavior> v_SelectedBehavior { get; }

    #endregion

    #region virtual methods in Abstract.Object

    public override void OnAmended()
    {
        // Nothing is added to the base behavior. The HtmlTemplate getter and setter call this
        // after rereading the row.
        base.OnAmended();
    }

    public override bool IsAmended()
    {
        // Covers the base values and every persisted holder, HtmlTemplate included. The Selected
        // references and the child collections do not count, so changing only those reports no
        // amendment.
        return
            base.IsAmended() ||
            v_Name.IsAmended() ||
            v_NameForPlural.IsAmended() ||
            v_TechnicalName.IsAmended() ||
            v_DatabaseTableName.IsAmended() ||
            v_Comment.IsAmended() ||
            v_ModelData.IsAmended() ||
            v_CopyModelData.IsAmended() ||
            v_ReferencedByLOID.IsAmended() ||
            v_Hidden.IsAmended() ||
            v_IdentifyingAttribute.IsAmended() ||
            v_AttributeSearchString.IsAmended() ||
            v_BehaviorSearchString.IsAmended() ||
            v_IncludeBehaviorsWithImplementation.IsAmended() ||
            v_ForeColor.IsAmended() ||
            v_BackColor.IsAmended() ||
            v_SuperClass.IsAmended() ||
            v_LegacyLoid.IsAmended() ||
            v_HtmlTemplate.IsAmended()
                ;
    }

    public override void ReinitValues()
    {
        // Unlike IsAmended, this also reinitialises the four Selected holders, so every holder
        // built in the constructor is reset.
        base.ReinitValues();
        v_Name.Reinit();
        v_NameForPlural.Reinit();
        v_TechnicalName.Reinit();
        v_DatabaseTableName.Reinit();
        v_Comment.Reinit();
        v_ModelData.Reinit();
        v_CopyModelData.Reinit();
        v_ReferencedByLOID.Reinit();
        v_Hidden.Reinit();
        v_IdentifyingAttribute.Reinit();
        v_AttributeSearchString.Reinit();
        v_BehaviorSearchString.Reinit();
        v_IncludeBehaviorsWithImplementation.Reinit();
        v_ForeColor.Reinit();
        v_BackColor.Reinit();
        v_SuperClass.Reinit();
        v_LegacyLoid.Reinit();
        v_HtmlTemplate.Reinit();
        v_SelectedFormView.Reinit();
        v_SelectedTableView.Reinit();
        v_SelectedAttribute.Reinit();
        v_SelectedBehavior.Reinit();
    }

    public override void ResetTransientValues()
    {
        // The four transient references are cleared through their setters, which assign only when
        // the current value is not already null.
        base.ResetTransientValues();
        SelectedFormView = null;
        SelectedTableView = null;
        SelectedAttribute = null;
        SelectedBehavior = null;
    }

    protected override void WriteSingleValueCompositions()
    {
        // No single-valued compositions are added at this level.
        base.WriteSingleValueCompositions();
    }

    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        // The template is read through its getter, which may first reread the row; the owned
        // children are deleted after it.
        HtmlTemplate?.DeleteInDatabase();

        if (Attributes != null)                       // composition attribute node, generated
            foreach (var child in Attributes)
                child.DeleteInDatabase();

        // The filtered lists are walked as well. GetFilteredAttributes and GetFilteredBehaviors
        // run here if their caches are empty, and any child they return is deleted even if it was
        // already deleted through the full list.
        if (FilteredAttributes != null)               // composition attribute node, generated
            foreach (var child in FilteredAttributes)
                child.DeleteInDatabase();

        if (Behaviors != null)                        // composition attribute node, generated
            foreach (var child in Behaviors)
                child.DeleteInDatabase();

        if (FilteredBehaviors != null)                // composition attribute node, generated
            foreach (var child in FilteredBehaviors)
                child.DeleteInDatabase();

        if (FormViews != null)                        // composition attribute node, generated
            foreach (var child in FormViews)
                child.DeleteInDatabase();

        if (TableViews != null)                       // composition attribute node, generated
            foreach (var child in TableViews)
                child.DeleteInDatabase();

        if (DocumentTemplates != null)                // composition attribute node, generated
            foreach (var child in DocumentTemplates)
                child.DeleteInDatabase();

    }

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();

        // Every cached collection, filtered list and derived text is dropped, so the next read of
        // each property queries or computes it again. Any new lazy property needs its field
        // cleared here too.
        attributes = null;                            // composition attribute node, generated
        filteredAttributes = null;                    // composition attribute node, generated
        filteredAttributesDisplayString = null;
        behaviors = null;                             // composition attribute node, generated
        filteredBehaviors = null;                     // composition attribute node, generated
        filteredBehaviorsDisplayString = null;
        formViews = null;                             // composition attribute node, generated
        tableViews = null;                            // composition attribute node, generated
        allowedValuesForIdentifyingAttribute = null;
        documentTemplates = null;                     // composition attribute node, generated
        errorMessageForTechnicalName = null;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Only keys present in the dictionary are applied, quietly; a column missing from the row
        // keeps its current value. The four Selected references are never loaded from here.
        if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name");
        if (value.ContainsKey("NameForPlural")) v_NameForPlural.AssignValueQuietly(value["NameForPlural"], "NameForPlural");
        if (value.ContainsKey("TechnicalName")) v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
        if (value.ContainsKey("DatabaseTableName")) v_DatabaseTableName.AssignValueQuietly(value["DatabaseTableName"], "DatabaseTableName");
        if (value.ContainsKey("Comment")) v_Comment.AssignValueQuietly(value["Comment"], "Comment");
        if (value.ContainsKey("ModelData")) v_ModelData.AssignValueQuietly(value["ModelData"], "ModelData");
        if (value.ContainsKey("CopyModelData")) v_CopyModelData.AssignValueQuietly(value["CopyModelData"], "CopyModelData");
        if (value.ContainsKey("ReferencedByLOID")) v_ReferencedByLOID.AssignValueQuietly(value["ReferencedByLOID"], "ReferencedByLOID");
        if (value.ContainsKey("Hidden")) v_Hidden.AssignValueQuietly(value["Hidden"], "Hidden");
        if (value.ContainsKey("IdentifyingAttribute")) v_IdentifyingAttribute.AssignValueQuietly(value["IdentifyingAttribute"], "IdentifyingAttribute"); // part-of, exposed
        if (value.ContainsKey("AttributeSearchString")) v_AttributeSearchString.AssignValueQuietly(value["AttributeSearchString"], "AttributeSearchString");
        if (value.ContainsKey("BehaviorSearchString")) v_BehaviorSearchString.AssignValueQuietly(value["BehaviorSearchString"], "BehaviorSearchString");
        if (value.ContainsKey("IncludeBehaviorsWithImplementation")) v_IncludeBehaviorsWithImplementation.AssignValueQuietly(value["IncludeBehaviorsWithImplementation"], "IncludeBehaviorsWithImplementation");
        if (value.ContainsKey("ForeColor")) v_ForeColor.AssignValueQuietly(value["ForeColor"], "ForeColor");
        if (value.ContainsKey("BackColor")) v_BackColor.AssignValueQuietly(value["BackColor"], "BackColor");
        if (value.ContainsKey("SuperClass")) v_SuperClass.AssignValueQuietly(value["SuperClass"], "SuperClass");
        if (value.ContainsKey("LegacyLoid")) v_LegacyLoid.AssignValueQuietly(value["LegacyLoid"], "LegacyLoid");
        if (value.ContainsKey("HtmlTemplate")) v_HtmlTemplate.AssignValueQuietly(value["HtmlTemplate"], "HtmlTemplate");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        // The names listed here must match the parameters added in AddUpdateCommandParameters, one
        // for one. Both lists leave out the Selected references.
        AddUpdateAssignment(assignments, "Name");
        AddUpdateAssignment(assignments, "NameForPlural");
        AddUpdateAssignment(assignments, "TechnicalName");
        AddUpdateAssignment(assignments, "DatabaseTableName");
        AddUpdateAssignment(assignments, "Comment");
        AddUpdateAssignment(assignments, "ModelData");
        AddUpdateAssignment(assignments, "CopyModelData");
        AddUpdateAssignment(assignments, "ReferencedByLOID");
        AddUpdateAssignment(assignments, "Hidden");
        AddUpdateAssignment(assignments, "IdentifyingAttribute"); // part-of, exposed
        AddUpdateAssignment(assignments, "AttributeSearchString");
        AddUpdateAssignment(assignments, "BehaviorSearchString");
        AddUpdateAssignment(assignments, "IncludeBehaviorsWithImplementation");
        AddUpdateAssignment(assignments, "ForeColor");
        AddUpdateAssignment(assignments, "BackColor");
        AddUpdateAssignment(assignments, "SuperClass");
        AddUpdateAssignment(assignments, "LegacyLoid");
        AddUpdateAssignment(assignments, "HtmlTemplate");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Name", Name);
        AddDbParameter(parameters, "NameForPlural", NameForPlural);
        AddDbParameter(parameters, "TechnicalName", TechnicalName);
        AddDbParameter(parameters, "DatabaseTableName", DatabaseTableName);
        AddDbParameter(parameters, "Comment", Comment);
        AddDbParameter(parameters, "ModelData", ModelData);
        AddDbParameter(parameters, "CopyModelData", CopyModelData);
        AddDbParameter(parameters, "ReferencedByLOID", ReferencedByLOID);
        AddDbParameter(parameters, "Hidden", Hidden);
        // The reference is stored as the holder's Id, not the Attribute object.
        AddDbParameter(parameters, "IdentifyingAttribute", v_IdentifyingAttribute.Id); // part-of, exposed
        AddDbParameter(parameters, "AttributeSearchString", AttributeSearchString);
        AddDbParameter(parameters, "BehaviorSearchString", BehaviorSearchString);
        AddDbParameter(parameters, "IncludeBehaviorsWithImplementation", IncludeBehaviorsWithImplementation);
        AddDbParameter(parameters, "ForeColor", ForeColor);
        AddDbParameter(parameters, "BackColor", BackColor);
        AddDbParameter(parameters, "SuperClass", SuperClass);
        AddDbParameter(parameters, "LegacyLoid", LegacyLoid);
        // Reading HtmlTemplate here can trigger the full-row read before the parameter is built.
        AddDbParameter(parameters, "HtmlTemplate", HtmlTemplate);
    }

    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            // Child elements are applied in document order; element names not handled below, such
            // as FilteredAttributes or the display strings that WriteXml emits, are ignored.
            foreach (XmlNode child in node.ChildNodes)
            {
                var innerText = child.InnerText;
                var loidAttribute = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    // content values, generated
                    case "Loid":
                        // An empty element clears Loid; text that is not a valid Guid makes new
                        // Guid throw, and the finally block still ends quiet mode. The object is
                        // written straight after the new Loid is set.
                        Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : default(Guid?);
                        UpdateObjectInDatabase();
                        break;
                    case "Name":
                        Name = innerText;
                        break;
                    case "NameForPlural":
                        NameForPlural = innerText;
                        break;
                    case "TechnicalName":
                        TechnicalName = innerText;
                        break;
                    case "DatabaseTableName":
                        DatabaseTableName = innerText;
                        break;
                    case "Comment":
                        Comment = innerText;
                        break;
                    case "ModelData":
                        // bool.Parse accepts "True" or "False" in any letter case, and text such
                        // as "1" throws FormatException. Empty text stores null.
                        ModelData = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "CopyModelData":
                        CopyModelData = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "ReferencedByLOID":
                        ReferencedByLOID = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "Hidden":
                        Hidden = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    case "Attributes":
                    {
                        // The entity is written before its children are matched, so it is
                        // persisted before the children are re-parented to it. The current
                        // children are snapshotted so that those not named in the XML can be
                        // removed afterwards.
                        UpdateObjectInDatabase();
                        var comps = Attributes.Cast<Object>().ToList();
                        foreach (XmlNode compNode in child.ChildNodes)
                        {
                            var loid = compNode.GetChildNodeValue("Loid");
                            var name = compNode.GetChildNodeValue("Name");
                            // Matching order: by Loid when the node has one, otherwise by Name,
                            // and if neither finds a child a new composition is created. Example:
                            // existing A, B and C, with XML listing A and D: A is updated, D is
                            // created, and B and C are deleted below.
                            var comp = (!string.IsNullOrEmpty(loid) ? CompositionByValue<Attribute>("Entity", "Loid", Guid.Parse(loid)) : null) ?? CompositionByValue<Attribute>("Entity", "Name", name) ?? NewComposition<Attribute>("Entity");
                            // Taking the matched child off the snapshot protects it from the
                            // delete loop. A newly created child was never in the snapshot, so its
                            // removal has no effect.
                            comps.Remove(comp);
                            comp.UpdateFromXml(compNode);
                            comp.Entity = this as Entity;
                            comp.UpdateObjectInDatabase();
                        }

                        foreach (var comp in comps) // delete not updated comps
                            comp.DeleteInDatabase();
                        break;
                    }
                    // part-of, generated
                    case "IdentifyingAttribute":
                        // A Loid attribute is required. Without one, the reference is cleared even
                        // if the element has text. The Loid is first looked up among
                        // AllowedValuesForIdentifyingAttribute, then the element text is matched
                        // against Name. If neither is found, the result is null.
                        IdentifyingAttribute = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForIdentifyingAttribute?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) ??
                                                                                      AllowedValuesForIdentifyingAttribute?.FirstOrDefault(x => Equals(x.Name, innerText)) : null;
                        break;
                    case "AttributeSearchString":
                        AttributeSearchString = innerText;
                        break;
                    case "Behaviors":
                    {
                        UpdateObjectInDatabase();
                        // Same update-then-prune pattern as Attributes, matching behaviors by Loid
                        // and then by Name.
                        var comps = Behaviors.Cast<Object>().ToList();
                        foreach (XmlNode compNode in child.ChildNodes)
                        {
                            var loid = compNode.GetChildNodeValue("Loid");
                            var name = compNode.GetChildNodeValue("Name");
                            var comp = (!string.IsNullOrEmpty(loid) ? CompositionByValue<Behavior>("Entity", "Loid", Guid.Parse(loid)) : null) ?? CompositionByValue<Behavior>("Entity", "Name", name) ?? NewComposition<Behavior>("Entity");
                            comps.Remove(comp);
                            comp.UpdateFromXml(compNode);
                            comp.Entity = this as Entity;
                            comp.UpdateObjectInDatabase();
                        }

                        foreach (var comp in comps) // delete not updated comps
                            comp.DeleteInDatabase();
                        break;
                    }
                    // content values, generated
                    case "BehaviorSearchString":
                        BehaviorSearchString = innerText;
                        break;
                    case "IncludeBehaviorsWithImplementation":
                        IncludeBehaviorsWithImplementation = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : default(bool?);
                        break;
                    // composition, generated
                    case "FormViews":
                    {
                        UpdateObjectInDatabase();
                        var comps = FormViews.Cast<Object>().ToList();
                        foreach (XmlNode compNode in child.ChildNodes)
                        {
                            var loid = compNode.GetChildNodeValue("Loid");
                            // Form views are matched by their Fullname child element, not by Name,
                            // so XML must carry Fullname for a match without a Loid.
                            var name = compNode.GetChildNodeValue("Fullname");
                            var comp = (!string.IsNullOrEmpty(loid) ? CompositionByValue<FormView>("Entity", "Loid", Guid.Parse(loid)) : null) ?? CompositionByValue<FormView>("Entity", "Fullname", name) ?? NewComposition<FormView>("Entity");
                            comps.Remove(comp);
                            comp.UpdateFromXml(compNode);
                            comp.Entity = this as Entity;
                            comp.UpdateObjectInDatabase();
                        }

                        foreach (var comp in comps) // delete not updated comps
                            comp.DeleteInDatabase();
                        break;
                    }

                    // composition, generated
                    case "TableViews":
                    {
                        UpdateObjectInDatabase();
                        // Same update-then-prune pattern; table views are matched by Loid and then
                        // by Name.
                        var comps = TableViews.Cast<Object>().ToList();
                        foreach (XmlNode compNode in child.ChildNodes)
                        {
                            var loid = compNode.GetChildNodeValue("Loid");
                            var name = compNode.GetChildNodeValue("Name");
                            var comp = (!string.IsNullOrEmpty(loid) ? CompositionByValue<TableView>("Entity", "Loid", Guid.Parse(loid)) : null) ?? CompositionByValue<TableView>("Entity", "Name", name) ?? NewComposition<TableView>("Entity");
                            comps.Remove(comp);
                            comp.UpdateFromXml(compNode);
                            comp.Entity = this as Entity;
                            comp.UpdateObjectInDatabase();
                        }

                        foreach (var comp in comps) // delete not updated comps
                            comp.DeleteInDatabase();
                        break;
                    }

                    // content values, generated
                    case "ForeColor":
                        ForeColor = innerText;
                        break;
                    case "BackColor":
                        BackColor = innerText;
                        break;
                    case "SuperClass":
                        SuperClass = innerText;
                        break;
                    case "LegacyLoid":
                        // Empty text stores null; text that is not a Guid throws.
                        LegacyLoid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : default(Guid?);
                        break;
                    // composition, generated
                    case "DocumentTemplates":
                    {
                        UpdateObjectInDatabase();
                        // Same update-then-prune pattern for document templates, matched by Loid
                        // and then by Name.
                        var comps = DocumentTemplates.Cast<Object>().ToList();
                        foreach (XmlNode compNode in child.ChildNodes)
                        {
                            var loid = compNode.GetChildNodeValue("Loid");
                            var name = compNode.GetChildNodeValue("Name");
                            var comp = (!string.IsNullOrEmpty(loid) ? CompositionByValue<DocumentTemplate>("Entity", "Loid", Guid.Parse(loid)) : null) ?? CompositionByValue<DocumentTemplate>("Entity", "Name", name) ?? NewComposition<DocumentTemplate>("Entity");
                            comps.Remove(comp);
                            comp.UpdateFromXml(compNode);
                            comp.Entity = this as Entity;
                            comp.UpdateObjectInDatabase();
                        }

                        foreach (var comp in comps) // delete not updated comps
                            comp.DeleteInDatabase();
                        break;
                    }
                    // composition, generated
                    case "HtmlTemplate":
                        // The file parsed from the element goes through the HtmlTemplate setter,
                        // which rereads the row, copies the file into this entity's own File and
                        // writes it.
                        HtmlTemplate = File.FromXmlNode(child);
                        break;
                    // part-of, generated
                    case "SelectedFormView":
                        // Selected references are looked up by ObjectByValue over the whole type,
                        // not limited to this entity's children. They need a Loid attribute; the
                        // element text is only a fallback when the Loid finds nothing. Form views
                        // fall back to Fullname, and the other three fall back to Name.
                        SelectedFormView = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<FormView>("Fullname", innerText) : null;
                        break;
                    case "SelectedTableView":
                        SelectedTableView = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<TableView>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<TableView>("Name", innerText) : null;
                        break;
                    case "SelectedAttribute":
                        SelectedAttribute = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Attribute>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Attribute>("Name", innerText) : null;
                        break;
                    case "SelectedBehavior":
                        SelectedBehavior = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Behavior>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Behavior>("Name", innerText) : null;
                        break;
                }
            }

            // Runs once after all child elements have been applied, still inside quiet mode.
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
        // Writes every value, including derived ones that UpdateFromXml does not read back. Owned
        // collections go through IncludeElement, while filtered lists, allowed values and
        // references go through WriteElement. Element names must stay equal to the case labels in
        // UpdateFromXml for the round trip to work.
        writer.WriteElement("Name", Name);
        writer.WriteElement("NameForPlural", NameForPlural);
        writer.WriteElement("TechnicalName", TechnicalName);
        writer.WriteElement("DatabaseTableName", DatabaseTableName);
        writer.WriteElement("Comment", Comment);
        writer.WriteElement("ModelData", ModelData);
        writer.WriteElement("CopyModelData", CopyModelData);
        writer.WriteElement("ReferencedByLOID", ReferencedByLOID);
        writer.WriteElement("Hidden", Hidden);

        // composition attribute node, generated
        writer.IncludeElement("Attributes", Attributes?.Select(x => (Object)x).ToArray());
        // composition attribute node, generated
        writer.WriteElement("FilteredAttributes", FilteredAttributes?.Select(x => (Object)x).ToArray());

        // The cast to Object selects the WriteElement overload for object references.
        writer.WriteElement("IdentifyingAttribute", (Object)IdentifyingAttribute);
        writer.WriteElement("AttributeSearchString", AttributeSearchString);
        writer.WriteElement("FilteredAttributesDisplayString", FilteredAttributesDisplayString);

        // composition attribute node, generated
        writer.IncludeElement("Behaviors", Behaviors?.Select(x => (Object)x).ToArray());
        // composition attribute node, generated
        writer.WriteElement("FilteredBehaviors", FilteredBehaviors?.Select(x => (Object)x).ToArray());
        writer.WriteElement("BehaviorSearchString", BehaviorSearchString);
        writer.WriteElement("IncludeBehaviorsWithImplementation", IncludeBehaviorsWithImplementation);
        writer.WriteElement("FilteredBehaviorsDisplayString", FilteredBehaviorsDisplayString);

        // composition attribute node, generated
        writer.IncludeElement("FormViews", FormViews?.Select(x => (Object)x).ToArray());
        // composition attribute node, generated
        writer.IncludeElement("TableViews", TableViews?.Select(x => (Object)x).ToArray());
        writer.WriteElement("ForeColor", ForeColor);
        writer.WriteElement("BackColor", BackColor);
        writer.WriteElement("AllowedValuesForIdentifyingAttribute", AllowedValuesForIdentifyingAttribute?.Select(x => (Object)x).ToArray());
        writer.WriteElement("SuperClass", SuperClass);
        writer.WriteElement("LegacyLoid", LegacyLoid);

        // composition attribute node, generated
        writer.IncludeElement("DocumentTemplates", DocumentTemplates?.Select(x => (Object)x).ToArray());

        // Reading HtmlTemplate, the filtered lists and ErrorMessageForTechnicalName here can run
        // database reads and the abstract filter and validation methods.
        writer.WriteElement("HtmlTemplate", HtmlTemplate);
        writer.WriteElement("ErrorMessageForTechnicalName", ErrorMessageForTechnicalName);
        writer.WriteElement("SelectedFormView", (Object)SelectedFormView);
        writer.WriteElement("SelectedTableView", (Object)SelectedTableView);
        writer.WriteElement("SelectedAttribute", (Object)SelectedAttribute);
        writer.WriteElement("SelectedBehavior", (Object)SelectedBehavior);
    }

    #endregion

    #region DataObject

    public DataObjects.Entity ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // The form view is looked up in the model database. The identity and timestamp fields are
        // always copied into the result, and the other fields are copied only when the form view
        // needs them.
        var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.Entity()
        {
            // value
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
        };
        // Without the form view, or when the fixed-Loid Entity in the model database is missing or
        // has no attributes, the result carries only the identity and timestamp fields.
        if (formView == null) return result;
        // The list of attribute definitions comes from the Entity with this fixed Loid in the
        // model database. Each following line finds one definition by its own fixed Loid and asks
        // the form view whether it needs that field.
        var attributes = ObjectByLoid(new Guid("dcd80a82-e640-4251-98cd-95380f1432ba"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any()) return result;

        // FirstOrDefault yields null when a definition is absent, so NeedsDataFor may receive
        // null. What it returns then decides whether the field is filled.
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("a80fb9a3-3e5e-4a72-9042-17684432f1c9")))) result.Name = Name;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("dbbb171d-fe14-4f4c-8079-e1a2df66aef2")))) result.NameForPlural = NameForPlural;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6c1025dc-bb08-4488-bf49-9ba26f7d4f8f")))) result.TechnicalName = TechnicalName;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("68fef749-9a62-4220-a43e-f247693ba798")))) result.DatabaseTableName = DatabaseTableName;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("e9b45425-20a5-447d-bf05-a5554c2ba3e4")))) result.Comment = Comment;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("a72eadeb-f06a-4b36-a73b-1f916b3d5d80")))) result.ModelData = ModelData;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("bd608ff8-df78-4fd5-bbd4-144d3d4b2fca")))) result.CopyModelData = CopyModelData;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7bdf1b0d-6d99-4835-afe4-d681ed83bee5")))) result.ReferencedByLOID = ReferencedByLOID;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6d38b0b7-ed80-4f77-8e7f-489bba4c1774")))) result.Hidden = Hidden;
        // Collections are sent as lists of child Loids; children whose Loid is null are skipped.
        // Example: three attributes, one without a Loid, give two Guids.
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6d58ca17-3558-4c18-ba31-a2787ce1b951")))) result.Attributes = Attributes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("77880757-acd4-4316-9e93-5c0f31000b50")))) result.FilteredAttributes = FilteredAttributes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        // References are sent as the target's Loid, or null when no target is set.
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("52ff0d1d-a2a5-4a7a-8249-42aa4e3bc670")))) result.IdentifyingAttribute = this.IdentifyingAttribute?.Loid; // part-of, generated
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("ee3fbc6a-ab89-4fb2-83d9-9b8b1d9667e6")))) result.AttributeSearchString = AttributeSearchString;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("aea3234c-b77c-4fcd-846a-9c061d0edc0c")))) result.FilteredAttributesDisplayString = FilteredAttributesDisplayString;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8a0f4562-7c9f-42e8-9e85-529923da2dce")))) result.Behaviors = Behaviors?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c171a68e-9fb6-4810-859d-38fc44accb61")))) result.FilteredBehaviors = FilteredBehaviors?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7cdabbfd-0ce1-49d5-b915-71df59228288")))) result.BehaviorSearchString = BehaviorSearchString;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6dbd31d1-ad03-4987-a815-26177a605683")))) result.IncludeBehaviorsWithImplementation = IncludeBehaviorsWithImplementation;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7e11a92e-f91d-48c8-a0d3-1e0ee7aa3b43")))) result.FilteredBehaviorsDisplayString = FilteredBehaviorsDisplayString;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("dbd52286-e671-47d5-b4c4-42836ed41850")))) result.FormViews = FormViews?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7ed0d91f-6d56-41e9-a279-8c012302ad43")))) result.TableViews = TableViews?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("685901f1-7a13-45ae-b66f-f955c0a5ad94")))) result.ForeColor = ForeColor;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("ebfddfd3-3af1-40c9-800e-9c2ad674f3ea")))) result.BackColor = BackColor;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("132e88b6-415b-44ac-aa59-c33398b46e41")))) result.AllowedValuesForIdentifyingAttribute = AllowedValuesForIdentifyingAttribute?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // attributes with dynamic values, generated
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("790b8d9a-8d13-494a-93d0-a5e6edea8f78")))) result.SuperClass = SuperClass;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8f8fa20a-757e-495c-abd9-826cded8a429")))) result.LegacyLoid = LegacyLoid;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("53e469e7-41f6-41a7-9590-bf3b009fa78c")))) result.DocumentTemplates = DocumentTemplates?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated

        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("63d683a0-a2dc-4c50-8739-9d6843d99885"))))
        {
            // The template is sent as Base64 with a file name made of Name plus Extension. With no
            // template, the concatenation of two nulls gives an empty file name, not null.
            result.HtmlTemplate = HtmlTemplate?.ToBase64(); result.HtmlTemplate_FileName = HtmlTemplate?.Name + HtmlTemplate?.Extension;
        }
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f5e59276-2e74-4766-bd83-ca1f33653c94")))) result.ErrorMessageForTechnicalName = ErrorMessageForTechnicalName;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6aea4560-1bc9-4629-b695-3fdf911d73d9")))) result.SelectedFormView = SelectedFormView?.Loid;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8b685a98-3826-435b-8857-0d9afe86343d")))) result.SelectedTableView = SelectedTableView?.Loid;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("5a117b65-119f-4d5f-ba06-68b7fe9cbd7c")))) result.SelectedAttribute = SelectedAttribute?.Loid;
        if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b6b8b1db-0484-4350-a602-33c908562253")))) result.SelectedBehavior = SelectedBehavior?.Loid;
        return result;
    }

    public DataObjects.Entity ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        // Same selection logic as the form-view variant, with the table view's NeedsDataFor
        // deciding which fields are filled.
        var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.Entity()
        {
            // value
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
        };
        // Returns the identity and timestamp fields only when the table view or the attribute
        // definitions cannot be found.
        if (tableView == null) return result;
        var attributes = ObjectByLoid(new Guid("dcd80a82-e640-4251-98cd-95380f1432ba"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any()) return result;

        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("a80fb9a3-3e5e-4a72-9042-17684432f1c9")))) result.Name = Name;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("dbbb171d-fe14-4f4c-8079-e1a2df66aef2")))) result.NameForPlural = NameForPlural;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6c1025dc-bb08-4488-bf49-9ba26f7d4f8f")))) result.TechnicalName = TechnicalName;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("68fef749-9a62-4220-a43e-f247693ba798")))) result.DatabaseTableName = DatabaseTableName;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("e9b45425-20a5-447d-bf05-a5554c2ba3e4")))) result.Comment = Comment;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("a72eadeb-f06a-4b36-a73b-1f916b3d5d80")))) result.ModelData = ModelData;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("bd608ff8-df78-4fd5-bbd4-144d3d4b2fca")))) result.CopyModelData = CopyModelData;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7bdf1b0d-6d99-4835-afe4-d681ed83bee5")))) result.ReferencedByLOID = ReferencedByLOID;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6d38b0b7-ed80-4f77-8e7f-489bba4c1774")))) result.Hidden = Hidden;
        // Collections become Loid lists that skip children without a Loid, as in the form-view
        // variant.
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6d58ca17-3558-4c18-ba31-a2787ce1b951")))) result.Attributes = Attributes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("77880757-acd4-4316-9e93-5c0f31000b50")))) result.FilteredAttributes = FilteredAttributes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("52ff0d1d-a2a5-4a7a-8249-42aa4e3bc670")))) result.IdentifyingAttribute = this.IdentifyingAttribute?.Loid; // part-of, generated
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("ee3fbc6a-ab89-4fb2-83d9-9b8b1d9667e6")))) result.AttributeSearchString = AttributeSearchString;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("aea3234c-b77c-4fcd-846a-9c061d0edc0c")))) result.FilteredAttributesDisplayString = FilteredAttributesDisplayString;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8a0f4562-7c9f-42e8-9e85-529923da2dce")))) result.Behaviors = Behaviors?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c171a68e-9fb6-4810-859d-38fc44accb61")))) result.FilteredBehaviors = FilteredBehaviors?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7cdabbfd-0ce1-49d5-b915-71df59228288")))) result.BehaviorSearchString = BehaviorSearchString;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6dbd31d1-ad03-4987-a815-26177a605683")))) result.IncludeBehaviorsWithImplementation = IncludeBehaviorsWithImplementation;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7e11a92e-f91d-48c8-a0d3-1e0ee7aa3b43")))) result.FilteredBehaviorsDisplayString = FilteredBehaviorsDisplayString;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("dbd52286-e671-47d5-b4c4-42836ed41850")))) result.FormViews = FormViews?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7ed0d91f-6d56-41e9-a279-8c012302ad43")))) result.TableViews = TableViews?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("685901f1-7a13-45ae-b66f-f955c0a5ad94")))) result.ForeColor = ForeColor;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("ebfddfd3-3af1-40c9-800e-9c2ad674f3ea")))) result.BackColor = BackColor;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("132e88b6-415b-44ac-aa59-c33398b46e41")))) result.AllowedValuesForIdentifyingAttribute = AllowedValuesForIdentifyingAttribute?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // attributes with dynamic values, generated
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("790b8d9a-8d13-494a-93d0-a5e6edea8f78")))) result.SuperClass = SuperClass;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8f8fa20a-757e-495c-abd9-826cded8a429")))) result.LegacyLoid = LegacyLoid;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("53e469e7-41f6-41a7-9590-bf3b009fa78c")))) result.DocumentTemplates = DocumentTemplates?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(); // composition attribute node, generated

        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("63d683a0-a2dc-4c50-8739-9d6843d99885"))))
        {
            // Base64 content plus Name and Extension. A missing template gives null content and an
            // empty file name.
            result.HtmlTemplate = HtmlTemplate?.ToBase64(); result.HtmlTemplate_FileName = HtmlTemplate?.Name + HtmlTemplate?.Extension;
        }
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f5e59276-2e74-4766-bd83-ca1f33653c94")))) result.ErrorMessageForTechnicalName = ErrorMessageForTechnicalName;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("6aea4560-1bc9-4629-b695-3fdf911d73d9")))) result.SelectedFormView = SelectedFormView?.Loid;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8b685a98-3826-435b-8857-0d9afe86343d")))) result.SelectedTableView = SelectedTableView?.Loid;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("5a117b65-119f-4d5f-ba06-68b7fe9cbd7c")))) result.SelectedAttribute = SelectedAttribute?.Loid;
        if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b6b8b1db-0484-4350-a602-33c908562253")))) result.SelectedBehavior = SelectedBehavior?.Loid;
        return result;
    }

    public DataObjects.Entity ToLightWeightDataObject()
    {
        // Carries only the identity fields, the timestamps, SortKey and Name, and runs no lazy
        // loads.
        return new DataObjects.Entity()
        {
            // value
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Name = this.Name,
        };
    }

    public DataObjects.Entity ToDataObject()
    {
        // Fills every field, so reading it runs all lazy queries, both filter methods, the
        // allowed-values method and the validation method, and can reread the row for
        // HtmlTemplate.
        return new DataObjects.Entity()
        {
            // value, concrete
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,
            Name = this.Name,
            NameForPlural = this.NameForPlural,
            TechnicalName = this.TechnicalName,
            DatabaseTableName = this.DatabaseTableName,
            Comment = this.Comment,
            ModelData = this.ModelData,
            CopyModelData = this.CopyModelData,
            ReferencedByLOID = this.ReferencedByLOID,
            Hidden = this.Hidden,

            // composition attribute node, generated
            Attributes = Attributes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            // composition attribute node, generated
            FilteredAttributes = FilteredAttributes?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),

            // part-of, generated
            IdentifyingAttribute = this.IdentifyingAttribute?.Loid,
            AttributeSearchString = this.AttributeSearchString,
            FilteredAttributesDisplayString = this.FilteredAttributesDisplayString,

            // composition attribute node, generated
            Behaviors = Behaviors?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            // composition attribute node, generated
            FilteredBehaviors = FilteredBehaviors?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            BehaviorSearchString = this.BehaviorSearchString,
            IncludeBehaviorsWithImplementation = this.IncludeBehaviorsWithImplementation,
            FilteredBehaviorsDisplayString = this.FilteredBehaviorsDisplayString,

            // composition attribute node, generated
            FormViews = FormViews?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            // composition attribute node, generated
            TableViews = TableViews?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            ForeColor = this.ForeColor,
            BackColor = this.BackColor,

            // attributes with dynamic values, generated
            AllowedValuesForIdentifyingAttribute = AllowedValuesForIdentifyingAttribute?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            SuperClass = this.SuperClass,
            LegacyLoid = this.LegacyLoid,

            // composition attribute node, generated
            DocumentTemplates = DocumentTemplates?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList(),
            HtmlTemplate = this.HtmlTemplate?.ToBase64(), HtmlTemplate_FileName = this.HtmlTemplate?.Name + this.HtmlTemplate?.Extension,
            ErrorMessageForTechnicalName = this.ErrorMessageForTechnicalName,
            SelectedFormView = this.SelectedFormView?.Loid,
            SelectedTableView = this.SelectedTableView?.Loid,
            SelectedAttribute = this.SelectedAttribute?.Loid,
            SelectedBehavior = this.SelectedBehavior?.Loid,
        };
    }

    public void UpdateFromDataObject(DataObjects.Entity from)
    {
        // Batch mode wraps all assignments and is ended in finally even if one of them throws.
        // Loid, CreatedOn and UpdatedOn are overwritten only when the incoming value is non-null.
        // Every other scalar is overwritten as given, so null fields in the incoming object clear
        // values. Id, SortKey and the child collections are not touched.
        StartBatchMode();
        try
        {
            // not writable, generated
            Loid = from.Loid != null ? from.Loid : Loid;
            CreatedOn = from.CreatedOn != null ? from.CreatedOn : CreatedOn;
            UpdatedOn = from.UpdatedOn != null ? from.UpdatedOn : UpdatedOn;
            Name = from.Name;
            NameForPlural = from.NameForPlural;
            TechnicalName = from.TechnicalName;
            DatabaseTableName = from.DatabaseTableName;
            Comment = from.Comment;
            ModelData = from.ModelData;
            CopyModelData = from.CopyModelData;
            ReferencedByLOID = from.ReferencedByLOID;
            Hidden = from.Hidden;
            // References are resolved by Loid through ObjectByLoid. A null Loid, or one that
            // matches nothing, yields whatever ObjectByLoid returns for it.
            IdentifyingAttribute = ObjectByLoid<Attribute>(from.IdentifyingAttribute); // part-of, generated
            AttributeSearchString = from.AttributeSearchString;
            BehaviorSearchString = from.BehaviorSearchString;
            IncludeBehaviorsWithImplementation = from.IncludeBehaviorsWithImplementation;
            ForeColor = from.ForeColor;
            BackColor = from.BackColor;
            SuperClass = from.SuperClass;
            LegacyLoid = from.LegacyLoid;
            // An empty or null Base64 string clears the template. Otherwise the content goes
            // through a temp file into the holder.
            UpdateHtmlTemplateAsBase64(from.HtmlTemplate, from.HtmlTemplate_FileName);
            SelectedFormView = ObjectByLoid<FormView>(from.SelectedFormView);
            SelectedTableView = ObjectByLoid<TableView>(from.SelectedTableView);
            SelectedAttribute = ObjectByLoid<Attribute>(from.SelectedAttribute);
            SelectedBehavior = ObjectByLoid<Behavior>(from.SelectedBehavior);
        }
        finally
        {
            StopBatchMode();
        }
    }

    public static DataObjects.Entity Deserialize(string json)
    {
        // Null or empty input returns null without parsing.
        if (string.IsNullOrEmpty(json)) return null;
        try
        {
            // The using declaration disposes the parsed document when the method exits. Reference
            // fields are read from keys with a "Loid" suffix, such as "SelectedFormViewLoid". Id,
            // the collections and HtmlTemplate are not read from the JSON.
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            return new DataObjects.Entity()
            {
                // value, concrete
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                Name = root.GetStringValue("Name"),
                NameForPlural = root.GetStringValue("NameForPlural"),
                TechnicalName = root.GetStringValue("TechnicalName"),
                DatabaseTableName = root.GetStringValue("DatabaseTableName"),
                Comment = root.GetStringValue("Comment"),
                ModelData = root.GetBooleanValue("ModelData"),
                CopyModelData = root.GetBooleanValue("CopyModelData"),
                ReferencedByLOID = root.GetBooleanValue("ReferencedByLOID"),
                Hidden = root.GetBooleanValue("Hidden"),
                IdentifyingAttribute = root.GetGuidValue("IdentifyingAttributeLoid"), // part-of, generated
                AttributeSearchString = root.GetStringValue("AttributeSearchString"),
                BehaviorSearchString = root.GetStringValue("BehaviorSearchString"),
                IncludeBehaviorsWithImplementation = root.GetBooleanValue("IncludeBehaviorsWithImplementation"),
                ForeColor = root.GetStringValue("ForeColor"),
                BackColor = root.GetStringValue("BackColor"),
                SuperClass = root.GetStringValue("SuperClass"),
                LegacyLoid = root.GetGuidValue("LegacyLoid"),
                SelectedFormView = root.GetGuidValue("SelectedFormViewLoid"),
                SelectedTableView = root.GetGuidValue("SelectedTableViewLoid"),
                SelectedAttribute = root.GetGuidValue("SelectedAttributeLoid"),
                SelectedBehavior = root.GetGuidValue("SelectedBehaviorLoid"),
            };
        }
        catch (Exception e)
        {
            // Any parse or conversion error is logged with the method name and the full JSON text,
            // and null is returned, so callers cannot tell bad input from empty input.
            Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }

    #endregion
    #region Class Name, everything that documents the class or table in the database

    public override string EntityName
    {
        // Lower-case display name; EntityTechnicalName gives the capitalised form that matches
        // TableName.
        get { return "entity"; }
    }

    public override string EntityTechnicalName
    {
        get { return "Entity"; }
    }

    #endregion
    #region ModelData

    public override bool IsModelData
    {
        // A constant false that does not depend on the ModelData value stored for each entity.
        get { return false; }
    }
    #endregion

    public static string GetColumnNamesAsString(string prefix)
    {
        // Prefixes each column of ColumnNames with an alias and brackets. With prefix "x", the
        // list starts x.[Id], x.[Loid]. HtmlTemplate is not in ColumnNames, so queries built with
        // this helper do not fetch it.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static Entity NewObject()
    {
        // Shortcut for the generic factory, typed as Entity.
        return NewObject<Entity>();
    }

    // foreign key to target object
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // A non-Object target yields a null Id. Without an attribute name every Entity is listed;
        // otherwise only those whose given column equals the target's Id. Entities without an Id
        // are dropped. Each key joins ToString and the Id's technical text with a space, and the
        // value is the Id.
        var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Entity>(null) : ObjectsByValue<Entity>(inverseAttributeName, inverseAttributeTargetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    //Loading complete database
    public static IList<Entity> AllObjects(DatabaseSettings settings = null)
    {
        // Passing null settings leaves the choice of database to the generic AllObjects.
        return AllObjects<Entity>(settings);
    }

    public static IList<Entity> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most ten rows, oldest UpdatedOn first and Id as tie-breaker. The joins and
        // conditions are inserted into the SQL text as given. "1=1" keeps the where clause valid
        // when every appended part is empty, and lets the appended conditions begin with an
        // operator. The knownUpTo values are turned into SQL by GetKnownUpToSqlCondition.
        return ObjectsUsingSql<Entity>($@"select top 10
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
    x.Id asc");
    }

    public static Entity ObjectById(int? id, DatabaseSettings settings = null)
    {
        // Typed wrapper; lookup and null handling are left to the generic method.
        return ObjectById<Entity>(id, settings);
    }
    /// <summary>
    /// ToLightWeightDataObjectForFormView and ToLightWeightDataObjectForTableView call this with
    /// the model database settings to find the Entity whose attribute definitions they use.
    /// </summary>
    public static Entity ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<Entity>(loid, settings);
    }
    public static Entity OwnObject()
    {
        return OwnObject<Entity>();
    }

    //loads the object with the given value
    public static IList<Entity> ObjectsByValue(string columnName, bool? value)
    {
        // The overloads differ only in the value type and all forward to the generic query on the
        // named column.
        return ObjectsByValue<Entity>(columnName, value);
    }
    public static IList<Entity> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<Entity>(columnName, value );
    }
    public static IList<Entity> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<Entity>(columnName, value);
    }
    public static IList<Entity> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<Entity>(columnName, value);
    }
    public static IList<Entity> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<Entity>(columnName, value);
    }
    public static IList<Entity> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<Entity>(columnName, value);
    }
    /// <summary>
    /// The SQL must select columns that the generic loader can map to Entity.
    /// GetColumnNamesAsString supplies a matching list.
    /// </summary>
    public static IList<Entity> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<Entity>(sql, settings);
    }

    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // A value that is not a string becomes null through the as cast before the LikeCondition
        // is built.
        return Object.BuildSelectStatement(typeof(Entity), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        // Builds an equality condition on one column.
        return Object.BuildSelectStatement(typeof(Entity), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return Object.BuildSelectStatement(typeof(Entity), condition, (OrderByColumn)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return Object.BuildSelectStatement(typeof(Entity), condition, orderByColumns, (string)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single order column is wrapped in an array, and null stays null, so the list-based
        // builder receives either one column or none.
        return Object.BuildSelectStatement(typeof(Entity), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        // Passes null as the table name in SQL, as the three-argument overload without one does.
        return Object.BuildSelectStatement(typeof(Entity), condition, orderByColumns, (string)null);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return Object.BuildSelectStatement(typeof(Entity), condition, orderByColumns, tableNameInSql);
    }

    /// <summary>
    /// Must equal DbTableName above; the AllObjects SQL reads its table from this field.
    /// </summary>
    public static readonly string TableName = "Entity";
    /// <summary>
    /// Default column list without HtmlTemplate, which the HtmlTemplate getter loads on demand with
    /// ReadAllColumns.
    /// </summary>
    public static readonly string[] ColumnNames = [ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "NameForPlural", "TechnicalName", "DatabaseTableName", "Comment", "ModelData", "CopyModelData", "ReferencedByLOID", "Hidden", "IdentifyingAttribute", "AttributeSearchString", "BehaviorSearchString", "IncludeBehaviorsWithImplementation", "ForeColor", "BackColor", "SuperClass", "LegacyLoid" ];
    /// <summary>
    /// ColumnNames plus HtmlTemplate, the only column not read by default.
    /// </summary>
    public static readonly string[] AllColumnNames = [ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "NameForPlural", "TechnicalName", "DatabaseTableName", "Comment", "ModelData", "CopyModelData", "ReferencedByLOID", "Hidden", "IdentifyingAttribute", "AttributeSearchString", "BehaviorSearchString", "IncludeBehaviorsWithImplementation", "ForeColor", "BackColor", "SuperClass", "LegacyLoid", "HtmlTemplate" ];
    /// <summary>
    /// Names all seven collection properties, including the two filtered lists that are derived
    /// from the full ones.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = [ "Attributes", "FilteredAttributes", "Behaviors", "FilteredBehaviors", "FormViews", "TableViews", "DocumentTemplates" ];

    /// <summary>
    /// Name is the attribute that identifies an entity, matching ToString and the by-name fallback
    /// used when XML children are matched.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "Name";
}

// this is an generated class, do not amend it,
// amending this file will not have any effect at all
