/*
 * Holds the shared state and behaviour of a form-view widget. Each persisted attribute lives in a
 * typed value object created in the constructor, and plain properties read and write through those
 * objects. Lists of allowed choices come from abstract methods that subclasses supply, and those
 * lists and the owning entity are cached on first read. Behaviors and view behaviors are owned
 * compositions, and the command methods open, create, delete and reorder them through an
 * IObjectAdministration, each returning null. DeepCopyFrom and DeepLoad run their bulk work
 * between StartQuietMode and StopQuietMode; DeepCopyFrom recurses into view behaviors and DeepLoad
 * into both compositions.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

using Newtonsoft.Json;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;
using FormViews = de.ixvivia.Charis.Objects.Names.FormViews;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract partial class FormViewWidgetBase: Abstract.Object
{
    /// <summary>
    /// Cache behind the Entity property. It is filled only with a non-null result of GetEntity and
    /// is never cleared in this class.
    /// </summary>
    protected Entity entity; 
    
    /// <summary>
    /// Lazy caches for AllowedDetailsFormViews and AllowedEmbeddedFormViews, filled by the matching
    /// abstract getters on first access through ??=.
    /// </summary>
    protected IList< FormView > allowedDetailsFormViews;
    protected IList< FormView > allowedEmbeddedFormViews;
    protected IList< ViewBehavior > viewBehaviors;

    protected IList< Behavior > behaviors;

    protected bool? isFormatStringEnabled;
    protected bool? isRowsEnabled;
    protected bool? isTableViewEnabled;
    protected bool? isDetailsFormViewEnabled;
    protected bool? isEmbeddedFormViewEnabled;
    protected bool? isTargetAttributeEnabled;

    protected IList< WidgetType > allowedWidgetTypes;
    protected IList< Attribute > allowedValuesForAttributeForFocusedRow;
    protected IList< Attribute > allowedValuesForAttributeForFilteredList;
    protected IList< Attribute > allowedValuesForTargetAttribute;
    protected IList< Attribute > allowedValuesForAllowedTargetValues;
    protected IList< TableView > availableTableViews;

    /// <summary>
    /// Every public property below dereferences one of these value objects, so all of them must
    /// exist before any property is read. Each object is given this widget as owner and a column
    /// name spelled like its property.
    /// </summary>
    protected FormViewWidgetBase()
    {
        v_FormView = new ReferenceByIdValue< FormView >(this, "FormView", false, false);
        v_Attribute = new ReferenceByIdValue< Attribute >(this, "Attribute", false, false);
        v_AttributeType = new ReferenceByIdValue< AttributeType >(this, "AttributeType", false, false);
        v_WidgetType = new ReferenceByIdValue< WidgetType >(this, "WidgetType", false, false);
        v_ReferencedEntity = new ReferenceByIdValue< Entity >(this, "ReferencedEntity", false, false);
        v_FormatString = new StringValue(this, "FormatString", false);
        v_Name = new StringValue(this, "Name", false);
        v_Name_de = new StringValue(this, "Name_de", false);
        v_LabelOnTop = new BooleanValue(this, "LabelOnTop", false);
        v_LabelAsTab = new BooleanValue(this, "LabelAsTab", false);
        v_Comment = new StringValue(this, "Comment", false);
        v_Width = new IntegerValue(this, "Width", false);
        v_UseAdditionalWidth = new BooleanValue(this, "UseAdditionalWidth", false);
        v_Height = new IntegerValue(this, "Height", false);
        v_UseAdditionalHeight = new BooleanValue(this, "UseAdditionalHeight", false);
        v_Rows = new IntegerValue(this, "Rows", false);
        v_AdjacentToPredecessor = new BooleanValue(this, "AdjacentToPredecessor", false);
        v_TableView = new ReferenceByIdValue< TableView >(this, "TableView", false, false);
        v_AttributeForFocusedRow = new ReferenceByIdValue< Attribute >(this, "AttributeForFocusedRow", false, false);
        v_AttributeForFilteredList = new ReferenceByIdValue< Attribute >(this, "AttributeForFilteredList", false, false);
        v_DetailsFormView = new ReferenceByIdValue< FormView >(this, "DetailsFormView", false, false);
        v_EmbeddedFormView = new ReferenceByIdValue< FormView >(this, "EmbeddedFormView", false, false);
        v_NameForSingular = new StringValue(this, "NameForSingular", false);
        v_Mandatory = new BooleanValue(this, "Mandatory", false);
        v_ReadOnly = new BooleanValue(this, "ReadOnly", false);
        v_ValueInvisible = new BooleanValue(this, "ValueInvisible", false);
        v_WidgetClass = new StringValue(this, "WidgetClass", false);
        v_DisplayValue = new StringValue(this, "DisplayValue", false);
        v_RunCodeWhenActivated = new BooleanValue(this, "RunCodeWhenActivated", false);
        v_DefaultViewBehavior = new ReferenceByIdValue< ViewBehavior >(this, "DefaultViewBehavior", false, false);
        v_DefaultBehavior = new ReferenceByIdValue< Behavior >(this, "DefaultBehavior", false, false);
        v_TargetAttribute = new ReferenceByIdValue< Attribute >(this, "TargetAttribute", false, false);
        v_AllowedTargetValues = new ReferenceByIdValue< Attribute >(this, "AllowedTargetValues", false, false);
        v_ForeColor = new StringValue(this, "ForeColor", false);
        v_BackColor = new StringValue(this, "BackColor", false);
        v_NoBorderEnabled = new BooleanValue(this, "NoBorderEnabled", false);
        v_NoBorder = new BooleanValue(this, "NoBorder", false);
        v_FilterByContains = new BooleanValue(this, "FilterByContains", false);
        v_FilterByContainsEnabled = new BooleanValue(this, "FilterByContainsEnabled", false);
        v_NoTrim = new BooleanValue(this, "NoTrim", false);
        v_NoTrimEnabled = new BooleanValue(this, "NoTrimEnabled", false);
        v_PeriodicallyUpdateValue = new IntegerValue(this, "PeriodicallyUpdateValue", false);
        v_AutomaticallyCommitValue = new IntegerValue(this, "AutomaticallyCommitValue", false);
        v_FontName = new StringValue(this, "FontName", false);
        v_FontSize = new RealValue(this, "FontSize", false);
        v_IsFontNameEnabled = new BooleanValue(this, "IsFontNameEnabled", false);
        v_IsFontSizeEnabled = new BooleanValue(this, "IsFontSizeEnabled", false);
        // The two selection references differ from the other reference values only in their last
        // constructor argument, which is true here.
        v_SelectedBehavior = new ReferenceByIdValue< Behavior >(this, "SelectedBehavior", false, true);
        v_SelectedViewBehavior = new ReferenceByIdValue< ViewBehavior >(this, "SelectedViewBehavior", false, true);
    }

    public ReferenceByIdValue< FormView > v_FormView { get; }

    /// <summary>
    /// The setter assigns only when static Equals reports a difference. Reassigning the same
    /// reference, or null onto null, leaves the value object untouched. The other reference
    /// properties follow the same pattern.
    /// </summary>
    public FormView FormView
    {
        get => v_FormView._Value;
        set
        {
            if (!Equals(v_FormView._Value, value)) {
                v_FormView._Value = value;
            }
        }
    }
    
    /// <summary>
    /// The first read with a non-null result is cached in entity and reused, even if FormView
    /// changes later. A null result is not cached. For example, while FormView is null, GetEntity
    /// returns null and every read calls it again.
    /// </summary>
    public Entity Entity
    {
        get {
            if (entity is not null) {
                return entity;
            }
            entity = GetEntity();
            return entity;
        }
    }

    public Attribute Attribute
    {
        get => v_Attribute._Value;
        set
        {
            if (!Equals(v_Attribute._Value, value)) {
                v_Attribute._Value = value;
            }
        }
    }

    public ReferenceByIdValue< Attribute > v_Attribute { get; }

    public AttributeType AttributeType
    {
        get => v_AttributeType._Value;
        set
        {
            if (!Equals(v_AttributeType._Value, value)) {
                v_AttributeType._Value = value;
            }
        }
    }

    public ReferenceByIdValue< AttributeType > v_AttributeType { get; }

    public WidgetType WidgetType
    {
        get => v_WidgetType._Value;
        set
        {
            if (!Equals(v_WidgetType._Value, value)) {
                v_WidgetType._Value = value;
            }
        }
    }

    public ReferenceByIdValue< WidgetType > v_WidgetType { get; }

    public Entity ReferencedEntity
    {
        get => v_ReferencedEntity._Value;
        set
        {
            if (!Equals(v_ReferencedEntity._Value, value)) {
                v_ReferencedEntity._Value = value;
            }
        }
    }

    public ReferenceByIdValue< Entity > v_ReferencedEntity { get; }

    /// <summary>
    /// Scalar properties pass straight through to their value objects without the equality guard
    /// that the reference properties use.
    /// </summary>
    public string FormatString
    {
        get => v_FormatString._Value;
        set => v_FormatString._Value = value;
    }

    public StringValue v_FormatString { get; }

    public string Name
    {
        get => v_Name._Value;
        set => v_Name._Value = value;
    }

    public StringValue v_Name { get; }

    public string Name_de
    {
        get => v_Name_de._Value;
        set => v_Name_de._Value = value;
    }

    public StringValue v_Name_de { get; }

    public bool? LabelOnTop
    {
        get => v_LabelOnTop._Value;
        set => v_LabelOnTop._Value = value;
    }

    public BooleanValue v_LabelOnTop { get; }

    public bool? LabelAsTab
    {
        get => v_LabelAsTab._Value;
        set => v_LabelAsTab._Value = value;
    }

    public BooleanValue v_LabelAsTab { get; }

    public string Comment
    {
        get => v_Comment._Value;
        set => v_Comment._Value = value;
    }

    public StringValue v_Comment { get; }

    public int? Width
    {
        get => v_Width._Value;
        set => v_Width._Value = value;
    }

    public IntegerValue v_Width { get; }

    public bool? UseAdditionalWidth
    {
        get => v_UseAdditionalWidth._Value;
        set => v_UseAdditionalWidth._Value = value;
    }

    public BooleanValue v_UseAdditionalWidth { get; }

    public int? Height
    {
        get => v_Height._Value;
        set => v_Height._Value = value;
    }

    public IntegerValue v_Height { get; }

    public bool? UseAdditionalHeight
    {
        get => v_UseAdditionalHeight._Value;
        set => v_UseAdditionalHeight._Value = value;
    }

    public BooleanValue v_UseAdditionalHeight { get; }

    public int? Rows
    {
        get => v_Rows._Value;
        set => v_Rows._Value = value;
    }

    public IntegerValue v_Rows { get; }

    public bool? AdjacentToPredecessor
    {
        get => v_AdjacentToPredecessor._Value;
        set => v_AdjacentToPredecessor._Value = value;
    }

    public BooleanValue v_AdjacentToPredecessor { get; }

    public TableView TableView
    {
        get => v_TableView._Value;
        set
        {
            if (!Equals(v_TableView._Value, value)) {
                v_TableView._Value = value;
            }
        }
    }

    public ReferenceByIdValue< TableView > v_TableView { get; }

    public Attribute AttributeForFocusedRow
    {
        get => v_AttributeForFocusedRow._Value;
        set
        {
            if (!Equals(v_AttributeForFocusedRow._Value, value)) {
                v_AttributeForFocusedRow._Value = value;
            }
        }
    }

    public ReferenceByIdValue< Attribute > v_AttributeForFocusedRow { get; }

    public Attribute AttributeForFilteredList
    {
        get => v_AttributeForFilteredList._Value;
        set
        {
            if (!Equals(v_AttributeForFilteredList._Value, value)) {
                v_AttributeForFilteredList._Value = value;
            }
        }
    }

    public ReferenceByIdValue< Attribute > v_AttributeForFilteredList { get; }

    /// <summary>
    /// The abstract getter runs once and its list is kept, and an empty list also counts as cached.
    /// If the getter returns null, ??= leaves the field null and the next read calls it again.
    /// </summary>
    public IList< FormView > AllowedDetailsFormViews => allowedDetailsFormViews ??= GetAllowedDetailsFormViews();

    public FormView DetailsFormView
    {
        get => v_DetailsFormView._Value;
        set
        {
            if (!Equals(v_DetailsFormView._Value, value)) {
                v_DetailsFormView._Value = value;
            }
        }
    }

    public ReferenceByIdValue< FormView > v_DetailsFormView { get; }

    /// <summary>
    /// Same lazy caching as AllowedDetailsFormViews, backed by allowedEmbeddedFormViews and
    /// GetAllowedEmbeddedFormViews.
    /// </summary>
    public IList< FormView > AllowedEmbeddedFormViews => allowedEmbeddedFormViews ??= GetAllowedEmbeddedFormViews();

    public FormView EmbeddedFormView
    {
        get => v_EmbeddedFormView._Value;
        set
        {
            if (!Equals(v_EmbeddedFormView._Value, value)) {
                v_EmbeddedFormView._Value = value;
            }
        }
    }
    
    public abstract string GenerateBehaviors(IObjectAdministration admin);

    /// <summary>
    /// Subclasses compute the allowed choices and enablement flags. The two form-view list getters
    /// are reached through the cached properties above, and the others are called directly by their
    /// users.
    /// </summary>
    public abstract IList< FormView > GetAllowedDetailsFormViews();

    public abstract IList< FormView > GetAllowedEmbeddedFormViews();

    public abstract bool? GetIsFormatStringEnabled();

    public abstract bool? GetIsRowsEnabled();

    public abstract bool? GetIsTableViewEnabled();

    public abstract bool? GetIsDetailsFormViewEnabled();

    public abstract bool? GetIsEmbeddedFormViewEnabled();

    public abstract bool? GetIsTargetAttributeEnabled();

    public abstract IList< WidgetType > GetAllowedWidgetTypes();

    public abstract IList< Attribute > GetAllowedValuesForAttributeForFocusedRow();

    public abstract IList< Attribute > GetAllowedValuesForAttributeForFilteredList();

    public abstract IList< Attribute > GetAllowedValuesForTargetAttribute();

    public abstract IList< Attribute > GetAllowedValuesForAllowedTargetValues();

    public abstract IList< TableView > GetAvailableTableViews();

    /// <summary>
    /// Same string that the composition methods pass as owner name to NewComposition.
    /// </summary>
    public override string DbTableName => "FormViewWidget";
    
    /// <summary>
    /// A non-null DisplayValue gives the text. Otherwise the base representation is used. DeepLoad
    /// also uses this result when it logs its duration.
    /// </summary>
    public override string ToString()
    {
        if (DisplayValue is not null) {
            return DisplayValue.ToString();
        }
        
        return base.ToString();
    }

    /// <summary>
    /// Maps the name of a collection attribute to a fresh element for that collection. Names that
    /// match no case exactly, including a different casing, yield null. ViewBehaviors and Behaviors
    /// get compositions owned under "FormViewWidget", and every other list gets a plain new object.
    /// </summary>
    public override Abstract.Object AddObjectFor(string attributeName)
    {
        switch (attributeName) {
        case "AllowedDetailsFormViews":
            return NewObject< FormView >();
        case "AllowedEmbeddedFormViews":
            return NewObject< FormView >();
        case "ViewBehaviors":
            return NewComposition< ViewBehavior >("FormViewWidget");
        case "Behaviors":
            return NewComposition< Behavior >("FormViewWidget");
        case "AllowedWidgetTypes":
            return NewObject< WidgetType >();
        case "AllowedValuesForAttributeForFocusedRow":
            return NewObject< Attribute >();
        case "AllowedValuesForAttributeForFilteredList":
            return NewObject< Attribute >();
        case "AllowedValuesForTargetAttribute":
            return NewObject< Attribute >();
        case "AllowedValuesForAllowedTargetValues":
            return NewObject< Attribute >();
        case "AvailableTableViews":
            return NewObject< TableView >();
        }
        return null;
    }

    /// <summary>
    /// Shows the behavior in the behavior form view and passes a list over this widget's Behaviors,
    /// bound to SelectedBehavior, so the admin can move through the siblings. It always returns
    /// null.
    /// </summary>
    public virtual string OpenBehavior(IObjectAdministration admin, Behavior targetObject)
    {
        admin.ShowObject(targetObject, FormViews.Behavior.Behavior_, 
        new ObjectList< Behavior >(admin, this, Attributes.FormViewWidget.Behaviors, Attributes.FormViewWidget.SelectedBehavior, FormViews.Behavior.Behavior_));
        return null;
    }

    /// <summary>
    /// The new behavior is created as a composition and made the selected behavior before it is
    /// shown. This means the list handed to ShowObject already has the new item selected.
    /// </summary>
    public virtual string CreateBehavior(IObjectAdministration admin)
    {
        Behavior newBehavior = NewComposition< Behavior >("FormViewWidget");

        SelectedBehavior = newBehavior;
        
        admin.ShowObject(newBehavior, "behavior", new ObjectList< Behavior >(admin, this, Attributes.FormViewWidget.Behaviors, 
            Attributes.FormViewWidget.SelectedBehavior, FormViews.Behavior.Behavior_));
        return null;
    }

    /// <summary>
    /// A null target is ignored. The behavior is deleted in the database, and this method does not
    /// touch the Behaviors list itself.
    /// </summary>
    public virtual string DeleteBehavior(IObjectAdministration admin, Behavior targetObject)
    {
        if (targetObject is not null) {
            targetObject.DeleteInDatabase();
        }
        return null;
    }

    /// <summary>
    /// When Behaviors is null, nothing is moved. Otherwise the MoveUp extension on the list shifts
    /// the target one place.
    /// </summary>
    public virtual string MoveUpBehavior(IObjectAdministration admin, Behavior targetObject)
    {
        IList< Behavior > objects = Behaviors;
        if (objects is null) {
            return null;
        }
        objects.MoveUp(targetObject);
        return null;
    }

    public virtual string MoveDownBehavior(IObjectAdministration admin, Behavior targetObject)
    {
        IList< Behavior > objects = Behaviors;
        if (objects is null) {
            return null;
        }
        objects.MoveDown(targetObject);
        return null;
    }

    /// <summary>
    /// Same pattern as OpenBehavior, applied to ViewBehaviors and SelectedViewBehavior with the
    /// view-behavior form view.
    /// </summary>
    public virtual string OpenViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
    {
        admin.ShowObject( targetObject, FormViews.ViewBehavior.ViewBehavior_, new ObjectList<ViewBehavior >(admin, this, Attributes.FormViewWidget.ViewBehaviors,
                Attributes.FormViewWidget.SelectedViewBehavior, FormViews.ViewBehavior.ViewBehavior_ ) );
        return null;
    }

    /// <summary>
    /// Like CreateBehavior, this sets the selection before showing, so the shown list starts on the
    /// new view behavior.
    /// </summary>
    public virtual string CreateViewBehaviorInViewBehaviors(IObjectAdministration admin)
    {
        ViewBehavior newViewBehavior =   NewComposition< ViewBehavior >("FormViewWidget") ;

        SelectedViewBehavior = newViewBehavior;
        
        admin.ShowObject(newViewBehavior, "view behavior", new ObjectList<ViewBehavior >(admin, this, Attributes.FormViewWidget.ViewBehaviors,
                Attributes.FormViewWidget.SelectedViewBehavior, FormViews.ViewBehavior.ViewBehavior_ ) );
        return null;
    }

    /// <summary>
    /// A null target is ignored. Deletion happens only in the database, the same way as
    /// DeleteBehavior.
    /// </summary>
    public virtual string DeleteViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
    {
        if (targetObject is not null) {
            targetObject.DeleteInDatabase();
        }
        return null;
    }

    /// <summary>
    /// Returns without change when ViewBehaviors is null. Otherwise it delegates to the MoveUp
    /// extension on the list.
    /// </summary>
    public virtual string MoveUpViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
    {
        IList< ViewBehavior > objects = ViewBehaviors;
        if (objects is null) {
            return null;
        }
        objects.MoveUp(targetObject);
        return null;
    }

    public virtual string MoveDownViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject)
    {
        IList< ViewBehavior > objects = ViewBehaviors;
        if (objects is null) {
            return null;
        }
        objects.MoveDown(targetObject);
        return null;
    }

    /// <summary>
    /// The null-conditional makes a missing FormView yield null rather than throw. The Entity
    /// property caches only non-null results of this method.
    /// </summary>
    public virtual Entity GetEntity()
    {
        return FormView?.Entity;
    }

    /// <summary>
    /// Counts this widget as 1 and adds each view behavior's own recursive count. Behaviors are not
    /// included. For example, two view behaviors that each return 1 give 1 + 1 + 1 = 3, and a null
    /// ViewBehaviors list gives 1.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        int n = 1;
        n += ViewBehaviors?.Sum( x => x.GetCompositionObjectsCount() ) ?? 0 ;
        return n;
    }
    
    /// <summary>
    /// Progress is reported before any copying, with null text when source is null. The base copy
    /// runs before quiet mode starts. With a null source, every copied attribute becomes null
    /// through source?.
    /// </summary>
    public virtual void DeepCopyFrom(FormViewWidget source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        // Quiet mode covers all property assignments and the composition copy, and the finally
        // block ends it even if a step throws.
        StartQuietMode();
        try {
            //  Attributes
            Attribute = source?.Attribute;
            AttributeType = source?.AttributeType;
            WidgetType = source?.WidgetType;
            ReferencedEntity = source?.ReferencedEntity;
            FormatString = source?.FormatString;
            Name = source?.Name;
            Name_de = source?.Name_de;
            LabelOnTop = source?.LabelOnTop;
            LabelAsTab = source?.LabelAsTab;
            Comment = source?.Comment;
            Width = source?.Width;
            UseAdditionalWidth = source?.UseAdditionalWidth;
            Height = source?.Height;
            UseAdditionalHeight = source?.UseAdditionalHeight;
            Rows = source?.Rows;
            AdjacentToPredecessor = source?.AdjacentToPredecessor;
            TableView = source?.TableView;
            AttributeForFocusedRow = source?.AttributeForFocusedRow;
            AttributeForFilteredList = source?.AttributeForFilteredList;
            DetailsFormView = source?.DetailsFormView;
            EmbeddedFormView = source?.EmbeddedFormView;
            NameForSingular = source?.NameForSingular;
            Mandatory = source?.Mandatory;
            ReadOnly = source?.ReadOnly;
            ValueInvisible = source?.ValueInvisible;
            WidgetClass = source?.WidgetClass;
            DisplayValue = source?.DisplayValue;
            RunCodeWhenActivated = source?.RunCodeWhenActivated;
            DefaultViewBehavior = source?.DefaultViewBehavior;
            TargetAttribute = source?.TargetAttribute;
            AllowedTargetValues = source?.AllowedTargetValues;
            ForeColor = source?.ForeColor;
            BackColor= source?.BackColor;
            NoBorderEnabled = source?.NoBorderEnabled;
            NoBorder = source?.NoBorder;
            FilterByContains = source?.FilterByContains;
            FilterByContainsEnabled = source?.FilterByContainsEnabled;
            NoTrim = source?.NoTrim;
            NoTrimEnabled = source?.NoTrimEnabled;
            PeriodicallyUpdateValue = source?.PeriodicallyUpdateValue;
            AutomaticallyCommitValue = source?.AutomaticallyCommitValue;
            FontName = source?.FontName;
            FontSize = source?.FontSize;
            IsFontNameEnabled = source?.IsFontNameEnabled;
            IsFontSizeEnabled = source?.IsFontSizeEnabled;

            // The selections are copied as references to the source's objects, not to the copies
            // made below, because the copies are created only afterwards.
            SelectedBehavior = source?.SelectedBehavior;

            SelectedViewBehavior = source?.SelectedViewBehavior;
            
            //  Compositions
            DeleteAllViewBehaviors();
            CopyViewBehaviorsFrom(source?.ViewBehaviors, progressObserver);

        } finally {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Deletes each current view behavior in the database while iterating the list. A null list
    /// means there is nothing to delete.
    /// </summary>
    public  void  DeleteAllViewBehaviors()
    {
        if (ViewBehaviors is null) {
            return;
        }
        foreach ( ViewBehavior obj in ViewBehaviors ) {
            obj.DeleteInDatabase();
        }}

    public  void  DeleteAllBehaviors()
    {
        if (Behaviors is null) {
            return;
        }
        foreach ( Behavior obj in Behaviors ) {
            obj.DeleteInDatabase();
        }}

    /// <summary>
    /// Creates one new composition per source item, in source order. Each one is deep-copied, gets
    /// this widget as its back-reference and is written with WriteToDatabase(true). The progress
    /// observer is passed down so nested copies report too. A null list does nothing. If this is
    /// not a FormViewWidget, the back-reference becomes null through the as cast.
    /// </summary>
    public void CopyViewBehaviorsFrom(IList<ViewBehavior> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps is null) {
            return;
        }
        foreach (ViewBehavior comp in sourceComps) {
            ViewBehavior newComp = NewComposition< ViewBehavior >("FormViewWidget");
            newComp.DeepCopyFrom(comp, progressObserver);
            newComp.FormViewWidget = this as FormViewWidget;
            newComp.WriteToDatabase(true);
        }
    }

    /// <summary>
    /// Same procedure as CopyViewBehaviorsFrom, applied to behaviors.
    /// </summary>
    public void CopyBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps is null) {
            return;
        }
        foreach (Behavior comp in sourceComps) {
            Behavior newComp = NewComposition< Behavior >("FormViewWidget");
            newComp.DeepCopyFrom(comp, progressObserver);
            newComp.FormViewWidget = this as FormViewWidget;
            newComp.WriteToDatabase(true);
        }
    }

    /// <summary>
    /// The start time is taken before base.DeepLoad, so the logged duration also covers the base
    /// load.
    /// </summary>
    public override  void  DeepLoad()
    {
        DateTime start = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try {
        // Each check exists only to read its property, so the getter runs while quiet mode is on.
        // The branch bodies do nothing.
        if (Id is null) { doNothing(); }
        if (Loid is null) { doNothing(); }
        if (CreatedOn is null) { doNothing(); }
        if (UpdatedOn is null) { doNothing(); }
        if (SortKey is null) { doNothing(); }
        if (FormView is null) { doNothing(); }
        if (Attribute is null) { doNothing(); }
        if (AttributeType is null) { doNothing(); }
        if (WidgetType is null) { doNothing(); }
        if (ReferencedEntity is null) { doNothing(); }
        if (FormatString is null) { doNothing(); }
        if (Name is null) { doNothing(); }
        if (LabelOnTop is null) { doNothing(); }
        if (LabelAsTab is null) { doNothing(); }
        if (Comment is null) { doNothing(); }
        if (Width is null) { doNothing(); }
        if (UseAdditionalWidth is null) { doNothing(); }
        if (Height is null) { doNothing(); }
        if (UseAdditionalHeight is null) { doNothing(); }
        if (Rows is null) { doNothing(); }
        if (AdjacentToPredecessor is null) { doNothing(); }
        if (TableView is null) { doNothing(); }
        if (AttributeForFocusedRow is null) { doNothing(); }
        if (AttributeForFilteredList is null) { doNothing(); }
        if (DetailsFormView is null) { doNothing(); }
        if (EmbeddedFormView is null) { doNothing(); }
        if (NameForSingular is null) { doNothing(); }
        if (Mandatory is null) { doNothing(); }
        if (ReadOnly is null) { doNothing(); }
        if (ValueInvisible is null) { doNothing(); }
        if (WidgetClass is null) { doNothing(); }
        if (DisplayValue is null) { doNothing(); }
        if (RunCodeWhenActivated is null) { doNothing(); }
        if (DefaultViewBehavior is null) { doNothing(); }
        if (TargetAttribute is null) { doNothing(); }
        if (AllowedTargetValues is null) { doNothing(); }

        if (ForeColor is null) { doNothing(); }
        if (BackColor is null) { doNothing(); }
        if (NoBorderEnabled is null) { doNothing(); }
        if (NoBorder is null) { doNothing(); }
        if (FilterByContains is null) { doNothing(); }
        if (FilterByContainsEnabled is null) { doNothing(); }
        if (NoTrim is null) { doNothing(); }
        if (NoTrimEnabled is null) { doNothing(); }
        if (PeriodicallyUpdateValue is null) { doNothing(); }
        if (AutomaticallyCommitValue is null) { doNothing(); }
        if (FontName is null) { doNothing(); }
        if (FontSize is null) { doNothing(); }
        if (IsFontNameEnabled is null) { doNothing(); }
        if (IsFontSizeEnabled is null) { doNothing(); }
        if (SelectedBehavior is null) { doNothing(); }
        if (SelectedViewBehavior is null) { doNothing(); }
        // After the widget's own attributes, each view behavior and then each behavior is
        // deep-loaded recursively. A null list is skipped.
        if (ViewBehaviors is not null) {
            foreach (ViewBehavior comp in ViewBehaviors) {
                comp.DeepLoad();
            }
        }
        if (Behaviors is not null) {
            foreach (Behavior comp in Behaviors) {
                comp.DeepLoad();
            }
        }
        } finally {
            // Quiet mode ends, and the duration is logged with this widget's ToString text, even
            // when loading throws.
            StopQuietMode();
            Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start , ToString() );
        }
    }
    
}
