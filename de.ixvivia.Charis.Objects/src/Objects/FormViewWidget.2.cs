/*
 * FormViewWidget models one widget on a form view and is stored in the model database. Its
 * property-change handlers (AttributeChanged, WidgetTypeChanged and the others) pass changes on to
 * dependent settings: widget class, width, rows, enabling flags, table view, details form view,
 * display value and colors. The Get... overrides tell the editor which values and options are
 * allowed, mostly by comparing WidgetType.TechnicalName with fixed strings. Behavior generation
 * creates or updates Behavior objects on the entity and ViewBehavior compositions on this widget,
 * writes each one to the database, and picks a German or English set through IsEnglish. New
 * instances carry negative virtual ids until they are stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Model;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;

namespace de.ixvivia.Charis.Objects.Objects;

/// <inheritdoc cref="FormViewWidgetBase" />
public class FormViewWidget : FormViewWidgetBase, IFormViewWidget
{
    // virtual ids are for new objects before they are written to the database
    private static int nextVirtualId = -1;
    /// <summary>
    /// Holds the outcome of the last generateBehaviors run: null means behaviors were generated,
    /// and a text says why none were. GenerateBehaviors(admin) reads it after the run, because the
    /// private method returns nothing.
    /// </summary>
    private string generateBehaviorsResult = null;

    #region UpdateFlags, Read-Only, AssureDetailsFormView

    /// <inheritdoc />
    public void Update()
    {
        // Only the font flags are refreshed here; UpdateFlags covers the border, filter and trim
        // flags.
        updateIsFontNameEnabled();
        updateIsFontSizeEnabled();
    }

    /// <inheritdoc />
    public void AssureWidgetType()
    {
        // An already chosen widget type is never overwritten. A default is filled in only for
        // widgets whose class lies in the de.ixvivia.Charis.Widgets namespace and that are bound
        // to an attribute.
        if (WidgetType != null) return;
        if (String.IsNullOrWhiteSpace(WidgetClass)) return;
        if (!WidgetClass.StartsWith("de.ixvivia.Charis.Widgets.")) return;
        if (Attribute == null) return;
        // The default comes from the attribute, not from the attribute type, and may itself be
        // null.
        WidgetType = Attribute.DefaultWidgetType;
    }

    /// <inheritdoc />
    public override void DeepCopyFrom(FormViewWidget source, ProgressObserver progressObserver = null)
    {
        // The base copy runs first so that ViewBehaviors already holds this widget's own
        // compositions when the default is matched below.
        base.DeepCopyFrom(source, progressObserver);
        var defaultBehavior = source.DefaultViewBehavior?.Behavior;
        // The default is matched by its shared Behavior within this widget's ViewBehaviors; if the
        // source had no default or no composition matches, DefaultViewBehavior becomes null.
        DefaultViewBehavior = ViewBehaviors?.FirstOrDefault(x => Equals(x.Behavior, defaultBehavior));
    }

    /// <inheritdoc />
    public bool IsReadOnly()
    {
        // A null flag counts as false, so only an explicit true on the widget or its form view
        // makes it read-only.
        if (ReadOnly.GetValueOrDefault()) return true;
        if (FormView?.ReadOnly.GetValueOrDefault() ?? false) return true;
        return false;
    }

    /// <inheritdoc />
    public bool IsReadOnly(Abstract.Object currentObject)
    {
        if (ReadOnly.GetValueOrDefault()) return true;
        if (FormView?.ReadOnly.GetValueOrDefault() ?? false) return true;
        var enablingProperty = Attribute?.EnablingCondition?.TechnicalName;
        // A named condition is read from currentObject by reflection; any value that is not a bool
        // becomes null here and then counts as false below. Example: the condition property
        // returns true and no editable condition is set, so both values are true and the widget is
        // editable.
        var enablingPropertyValue = enablingProperty == null ? true : Reflection.GetProperty(currentObject, enablingProperty) as bool?;
        var editableProperty = Attribute?.EditableCondition?.TechnicalName;
        var editablePropertyValue = editableProperty == null ? true : Reflection.GetProperty(currentObject, editableProperty) as bool?;
        // Either condition being false or unreadable is enough to make the widget read-only.
        return !enablingPropertyValue.GetValueOrDefault() || !editablePropertyValue.GetValueOrDefault();
    }

    /// <inheritdoc />
    public void AssureDetailsFormView()
    {
        // This also replaces a reference whose Loid no longer resolves to an object.
        if (HasNoDetailsFormView())
        {
            // The referenced entity's first form view is taken; failing that, the entity is asked
            // to provide one. Without a ReferencedEntity the view stays null.
            DetailsFormView = ReferencedEntity?.FormViews?.FirstOrDefault() ??
                              ReferencedEntity?.AssureFormView();
        }
    }

    /// <inheritdoc />
    public void AssureTableView()
    {
        if (HasNoTableView())
        {
            // Same pattern as AssureDetailsFormView: the first existing table view, otherwise one
            // provided by the referenced entity.
            TableView = ReferencedEntity?.TableViews?.FirstOrDefault() ?? 
                        ReferencedEntity?.AssureTableView();
        }
    }
    
    /// <inheritdoc />
    public bool HasNoTableView()
    {
        // A set reference counts as missing when no object can be found for its Loid, so
        // AssureTableView will replace it.
        return TableView == null || ObjectByLoid<TableView>(TableView.Loid) == null;
    }

    /// <inheritdoc />
    public bool HasNoDetailsFormView()
    {
        return DetailsFormView == null || ObjectByLoid<FormView>(DetailsFormView.Loid) == null;
    }

    #endregion

    #region UpdateLanguageSpecificString, UpdateNameEn, AddLanguageSpecificString

    /// <inheritdoc />
    public static void UpdateLanguageSpecificString(LanguageSpecificString languageSpecificString)
    {
        // The object is found through the string's ObjectId; if the lookup returns null, nothing
        // is updated.
        ObjectById(languageSpecificString.ObjectId)
            ?.UpdateNameEn(languageSpecificString.English);
    }

    private void UpdateNameEn(string english)
    {
        // Null and empty are treated as equal, so switching between them causes no database write.
        if (String.IsNullOrEmpty(Name_en) && String.IsNullOrEmpty(english)) return;
        if (Equals(Name_en, english)) return;
        Name_en = english;
        // Each real change is written at once.
        WriteToDatabase(true);
    }

    /// <inheritdoc />
    public void AddLanguageSpecificStrings(
        IList<LanguageSpecificString> result,
        BackgroundWorker worker)
    {
        // Progress stays at 0; the call only reports which object is being processed.
        worker?.ReportProgress(0, GetType().Name + " \"" + Name + "\"");
        // Only non-empty names are collected; a widget without an Id is recorded with ObjectId -1.
        if (!String.IsNullOrEmpty(Name)) result.Add(
            new LanguageSpecificString
            {
                TypeName = GetType().Name,
                ObjectId = Id.GetValueOrDefault(-1),
                Value = Name,
                English = Name_en,
            });
        // The related views add their own strings to the same list.
        DetailsFormView?.AddLanguageSpecificStrings(result, worker);
        EmbeddedFormView?.AddLanguageSpecificStrings(result, worker);
        TableView?.AddLanguageSpecificStrings(result, worker);
    }

    #endregion

    #region Constructor

    /// <summary>
    /// Creates a new instance of FormViewWidget.
    /// </summary>
    public FormViewWidget()
    {
        // The static counter is shared by all instances: the first new widget gets -1, the next
        // -2, and so on.
        Id = nextVirtualId--;
        DbSettings = DatabaseSettings.ModelDatabase;
    }

    /// <summary>
    /// Creates a new instance of FormViewWidget.
    /// Also adds it to the given view.
    /// </summary>
    public FormViewWidget(FormView formView)
        : this()
    {
        FormView = formView;
        // The widget registers itself in the view's Widgets list; with a null view only FormView
        // is set, to null.
        FormView?.Widgets.Add(this);
    }

    #endregion

    #region Updates

    /// <inheritdoc />
    public void UpdateFlags()
    {
        // Any exception from the three flag updates is swallowed, leaving the flags as far as they
        // got.
        try
        {
            updateNoBorderEnabled();
            updateFilterByContainsEnabled();
            updateNoTrimEnabled();
        }
        catch (Exception)
        {
            // nothing to do: form view designer document is not yet correctly created
        }
    }

    #endregion

    #region HasLabelOnTop, HasLabelOnLeftHandSide, WebWidth, WebHeight

    /// <summary>
    /// Indicates whether the label shall be shown on top of the widget.
    /// </summary>
    public bool HasLabelOnTop => LabelOnTop.GetValueOrDefault();

    /// <summary>
    /// Indicates whether the label shall be shown on the left hand side of widget.
    /// </summary>
    public bool HasLabelOnLeftHandSide => (!String.IsNullOrEmpty(LabelText)) && !LabelAsTab.GetValueOrDefault() && !LabelOnTop.GetValueOrDefault() && !"Boolean".Equals(WidgetType?.TechnicalName);

    /// <summary>
    /// Indicates the width of the widget in therms of report engine app usage.
    /// </summary>
    public int WebWidth => (int)Math.Round((Width ?? default) * 1.2, MidpointRounding.AwayFromZero);

    /// <summary>
    /// Indicates the height of the widget in therms of report engine app usage.
    /// </summary>
    public int WebHeight => (int)Math.Round((Height ?? default) * 1.2, MidpointRounding.AwayFromZero);

    /// <summary>
    /// Indicates the label text for a given user language.
    /// </summary>
    /// <param name="username">Determines the user language.
    /// If null, current language is taken into account.</param>
    /// <returns>label text</returns>
    public string GetLanguageLabel(string username = null)
    {
        // An empty username is treated like null and uses the current language.
        return String.IsNullOrEmpty(username) ? GetLanguageString(nameof(Name)) : GetLanguageString(nameof(Name), username);
    }

    /// <summary>
    /// Indicates the text of the label.
    /// </summary>
    /// <param name="username">Determines the user language.
    /// If null, current language is taken into account.</param>
    /// <returns>label text</returns>
    public string GetLanguageLabelText(string username = null)
    {
        var isNameEmpty = String.IsNullOrWhiteSpace(Name);
        var label = GetLanguageLabel(username);
        // Example: Name "Customer" whose translation is "Kunde", LabelAsTab false, gives "Kunde:";
        // a blank Name gives null whatever the translation.
        return isNameEmpty ? null : LabelAsTab.GetValueOrDefault() ? label : label + ":";
    }

    /// <summary>
    /// Indicates the text of the label.
    /// </summary>
    public string LabelText => GetLanguageLabelText();

    #endregion

    #region IsInvalid

    /// <summary>
    /// Indicates if a widget is not correctly defines.
    /// </summary>
    public bool IsInvalid()
    {
        // The widget type is matched by its display Name here, case-insensitively. An embedded
        // form view type needs a DetailsFormView, while a widget that only has the embedded class
        // needs an EmbeddedFormView.
        if ("embedded form view".Equals(WidgetType?.Name, StringComparison.OrdinalIgnoreCase))
        {
            if (DetailsFormView == null) return true;
        }
        else if ("de.ixvivia.Charis.Widgets.EmbeddedFormViewWidget".Equals(WidgetClass, StringComparison.OrdinalIgnoreCase))
        {
            if (EmbeddedFormView == null) return true;
        }
        // Widgets of any other kind are never flagged invalid; updateColor uses this result.
        return false;
    }

    #endregion

    #region ExecuteSubsequentTasks, ExecuteTasksAfterDeleting, CreateBehavior, GenerateBehaviors

    /// <inheritdoc />
    public override void ExecuteSubsequentTasks()
    {
        // After the base tasks, the widget is recolored and TouchOwn is called on the form view
        // and entity administrations.
        base.ExecuteSubsequentTasks();
        updateColor();
        AdministrationOfFormViews.TouchOwn();
        AdministrationOfEntities.TouchOwn(DbSettings);
    }

    /// <inheritdoc />
    public override void ExecuteTasksAfterDeleting()
    {
        base.ExecuteTasksAfterDeleting();
        // The parent form view is recolored directly, not this widget.
        FormView.UpdateColor();
        AdministrationOfFormViews.TouchOwn();
        AdministrationOfEntities.TouchOwn(DbSettings);
    }

    /// <inheritdoc />
    public override string CreateBehavior(IObjectAdministration admin)
    {
        // The behavior widget class is only a default and never replaces an existing class.
        WidgetClass ??= "de.ixvivia.Charis.Widgets.BehaviorWidget";
        return base.CreateBehavior(admin);
    }

    /// <inheritdoc />
    public override string GenerateBehaviors(IObjectAdministration admin)
    {
        // The run stores its outcome in generateBehaviorsResult instead of returning it, so the
        // field is read right after Await.
        admin.Await(generateBehaviors);
        // A non-empty result means nothing was generated, and that text is returned.
        if (!String.IsNullOrEmpty(generateBehaviorsResult)) return generateBehaviorsResult;
        OnAmended();
        // For calculated attributes the move up/down behaviors were left out, and this message
        // reports that.
        return Attribute?.IsCalculated() == true
            ? "Some behaviors have been skipped, since the underlying attribute is calculated."
            : null;
    }

    /// <inheritdoc />
    public override IList<FormView> GetAllowedDetailsFormViews()
    {
        // Only form views of the attribute's referenced entity are offered; null when there is no
        // such entity.
        return Attribute?.ReferencedEntity == null
            ? null
            : FormView.GetObjects(
                null,
                Attribute?.ReferencedEntity);
    }

    /// <inheritdoc />
    public override IList<FormView> GetAllowedEmbeddedFormViews()
    {
        // Embedded form views are drawn from the entity of this widget's own form view.
        return FormView?.Entity == null ? null : FormView.GetObjects(null, FormView?.Entity);
    }

    /// <inheritdoc />
    public override bool? GetIsFormatStringEnabled()
    {
        // Format strings apply only to the instant, integer, real, date and time widget types.
        return isInstantWidget() ||
               isIntegerWidget() ||
               isRealWidget() ||
               isDateWidget() ||
               isTimeWidget();
    }

    /// <inheritdoc />
    public override bool? GetIsRowsEnabled()
    {
        // Rows apply to references, checkbox group, string, label and memo widgets; isStringWidget
        // also covers an empty WidgetClass.
        return isReferencesWidget() ||
               isCheckboxGroupWidget() ||
               isStringWidget() ||
               isLabelWidget() ||
               isMemoWidget();
    }

    /// <inheritdoc />
    public override bool? GetIsTargetAttributeEnabled()
    {
        return isCheckboxGroupWidget();
    }

    /// <inheritdoc />
    public override IList<WidgetType> GetAllowedWidgetTypes()
    {
        // Null when the attribute or its type is missing.
        return Attribute?.AttributeType?.WidgetTypes;
    }

    /// <inheritdoc />
    public override IList<Attribute> GetAllowedValuesForAttributeForFocusedRow()
    {
        // Returns an empty list when there is no table view or referenced entity, but may return
        // null when the attribute has no entity or attribute list.
        if (TableView == null) return [];
        var referencedEntity = Attribute?.ReferencedEntity;
        if (referencedEntity == null) return [];
        // Candidates are attributes of the same entity that point at the same referenced entity
        // and hold at most one value.
        return Attribute?.Entity?.Attributes?
                   .Where(x => referencedEntity.Equals(x.ReferencedEntity))
                   .Where(x => x.MaximumCardinality.GetValueOrDefault() == 1)
                   .ToList();
    }
    
    /// <inheritdoc />
    public override IList<Attribute> GetAllowedValuesForAttributeForFilteredList()
    {
        if (TableView == null) return [];
        var referencedEntity = Attribute?.ReferencedEntity;
        if (referencedEntity == null) return [];
        return Attribute?.Entity?.Attributes?
                   .Where(x => referencedEntity.Equals(x.ReferencedEntity))
                   .Where(x => !(x.MaximumCardinality.GetValueOrDefault() == 1))
                   .ToList();
    }

    /// <inheritdoc />
    public override IList<Attribute> GetAllowedValuesForTargetAttribute()
    {
        // Single-valued reference attributes of the referenced entity.
        return Attribute?.ReferencedEntity?.ReferenceAttributes?
            .Where(x => x.MaximumCardinality.GetValueOrDefault() == 1)
            .ToList();
    }
    
    /// <inheritdoc />
    public override IList<Attribute> GetAllowedValuesForAllowedTargetValues()
    {
        var referencedEntity = TargetAttribute?.ReferencedEntity;
        if (referencedEntity == null) return [];
        return Attribute?.Entity?.Attributes?
                   .Where(x => referencedEntity.Equals(x.ReferencedEntity))
                   .Where(x => x.MaximumCardinality == null || x.MaximumCardinality > 1)
                   .ToList();
    }

    /// <inheritdoc />
    public override IList<TableView> GetAvailableTableViews()
    {
        if (ReferencedEntity == null) return [];
        // Table views of the referenced entity, ordered by name.
        var sql = 
            $"select x.* from {TableViewBase.TableName} x " +
            $"where x.Entity={ReferencedEntity?.Id} " +
            "order by x.Name";
        return ObjectsUsingSql<TableView>(sql);
    }

    /// <inheritdoc />
    public override bool? GetIsTableViewEnabled()
    {
        return isReferencesWidget() || isReferenceWidget();
    }

    /// <inheritdoc />
    public override bool? GetIsDetailsFormViewEnabled()
    {
        return isReferenceWidget() || isReferencesWidget() || isEmbeddedFormViewWidget();
    }

    /// <inheritdoc />
    public override bool? GetIsEmbeddedFormViewEnabled()
    {
        // An embedded form view can only be chosen while no widget type is set.
        return WidgetType == null;
    }

    #endregion
        
    #region property changed

    /// <inheritdoc />
    public void FormViewChanged(Abstract.Object previousValue, Abstract.Object newValue)
    {
        // The widget's entity always follows that of its form view.
        Entity = FormView?.Entity;
    }

    /// <inheritdoc />
    public void AttributeChanged(Abstract.Object oldValue, Abstract.Object newValue)
    {
        // Each change of attribute overwrites these widget properties, including any Name or
        // Comment set by hand.
        ReferencedEntity = Attribute?.ReferencedEntity;
        AttributeType = Attribute?.AttributeType;
        Name = Attribute?.Name;
        NameForSingular = Attribute?.ReferencedEntity?.Name;
        FormatString = Attribute?.FormatString;
        // A lifted comparison: a null MinimumCardinality or a null attribute gives false.
        Mandatory = Attribute?.MinimumCardinality > 0;
        Comment = Attribute?.Comment;
        // ReadOnly is only ever set to true here; it is never reset to false.
        if (Attribute?.RunCodeForValue.GetValueOrDefault() ?? false) ReadOnly = true;
        UpdateDisplayValue();
    }

    /// <inheritdoc />
    public void AttributeTypeChanged(Abstract.Object previousValue, Abstract.Object newValue)
    {
        // Any chosen widget type is replaced by the attribute's default.
        WidgetType = Attribute?.DefaultWidgetType;
    }

    /// <inheritdoc />
    public void WidgetTypeChanged(Abstract.Object previousValue, Abstract.Object newValue)
    {
        // The order matters: UpdateWidth needs the previous type to detect an untouched default
        // width, updateNoBorderEnabled reads the DetailsFormView just chosen, and
        // updateFilterByContains reads the enabled flag set just before it.
        UpdateWidth(previousValue as WidgetType);
        updateRows();
        UpdateWidgetClassName();
        updateUseAdditionalWidth();
        updateUseAdditionalHeight();
        updateTableView();
        updateDetailsFormView();
        updateNoBorderEnabled();
        updateFilterByContainsEnabled();
        updateFilterByContains();
        updateNoTrimEnabled();
        updateIsFontNameEnabled();
        updateIsFontSizeEnabled();
    }

    /// <inheritdoc />
    public void Name_enChanged(string previousValue, string newValue)
    {
    }

    /// <inheritdoc />
    public void NameChanged(string previousValue, string newValue)
    {
        UpdateDisplayValue();
    }

    /// <inheritdoc />
    public void LabelOnTopChanged(bool? previousValue, bool? newValue)
    {
        // LabelOnTop and LabelAsTab exclude each other: turning one on clears the other to null,
        // and turning one off leaves the other alone.
        if (!LabelOnTop.GetValueOrDefault()) return;
        LabelAsTab = null;
    }

    /// <inheritdoc />
    public void LabelAsTabChanged(bool? previousValue, bool? newValue)
    {
        if (!LabelAsTab.GetValueOrDefault()) return;
        LabelOnTop = null;
    }

    /// <inheritdoc />
    public void DetailsFormViewChanged(Abstract.Object previousValue, Abstract.Object newValue)
    {
        updateNoBorderEnabled();
    }

    /// <inheritdoc />
    public void EmbeddedFormViewChanged(Abstract.Object previousValue, Abstract.Object newValue)
    {
        UpdateWidgetClassName();
        updateColor();
        updateNoBorderEnabled();
    }

    /// <inheritdoc />
    public void WidgetClassChanged(string previousValue, string newValue)
    {
        UpdateDisplayValue();
        updateColor();
    }

    #endregion

    #region UpdateWidth, UpdateWidgetClassName

    /// <inheritdoc />
    public void UpdateWidth(WidgetType previousValue)
    {
        // A width is kept unless it still equals the previous type's default. Example: previous
        // default 100, new default 200: Width 100 becomes 200, while Width 150 stays.
        if (Width.HasValue) if (!Equals(Width, previousValue?.GetDefaultWidth())) return;
        Width = WidgetType?.GetDefaultWidth();
    }

    /// <inheritdoc />
    public void UpdateWidgetClassName()
    {
        // An embedded form view takes precedence over the class name of the widget type.
        WidgetClass = EmbeddedFormView != null ?
            "de.ixvivia.Charis.Widgets.EmbeddedFormViewWidget" : WidgetType?.GetClassName();
        UpdateDisplayValue();
    }

    #endregion
        
    #region update others

    private void updateTableView()
    {
        if (TableView != null) return;
        // Only a References widget without a table view gets the first available one.
        if (!Equals(WidgetType?.TechnicalName, "References")) return;
        TableView = AvailableTableViews.FirstOrDefault();
    }

    private void updateDetailsFormView()
    {
        // References and EmbeddedFormView widgets keep an existing details view or take the first
        // allowed one; every other type, Reference included, clears it.
        if (Equals(WidgetType?.TechnicalName, "References"))
        {
            if (DetailsFormView != null) return;
            DetailsFormView = AllowedDetailsFormViews?.FirstOrDefault();
        }
        else if (Equals(WidgetType?.TechnicalName, "EmbeddedFormView"))
        {
            if (DetailsFormView != null) return;
            DetailsFormView = AllowedDetailsFormViews?.FirstOrDefault();
        }
        else
        {
            DetailsFormView = null;
        }
    }

    #endregion
        
    #region Updates

    /// <inheritdoc />
    public void UpdateDisplayValue()
    {
        // Priority order: Name, then the attribute name in parentheses, then the widget type, the
        // embedded form, and finally the widget class. Example: no Name and attribute "Customer"
        // gives "(Customer)".
        if (Name != null)
        {
            DisplayValue = Name;
        }
        else if (Attribute != null)
        {
            DisplayValue = "(" + Attribute.Name + ")";
        }
        else if (WidgetType != null)
        {
            DisplayValue = "[" + WidgetType.Name + "]";
        }
        else if (EmbeddedFormView != null)
        {
            DisplayValue = "[EmbeddedForm: " + EmbeddedFormView.Name + "]";
        }
        else
        {
            DisplayValue = "[" + WidgetClass + "]";
        }
    }

    private void updateIsFontNameEnabled()
    {
        IsFontNameEnabled = isStringWidget() || isLabelWidget();
    }

    private void updateIsFontSizeEnabled()
    {
        IsFontSizeEnabled = isStringWidget() || isLabelWidget();
    }

    private void updateNoBorderEnabled()
    {
        // The && binds tighter than ||: an embedded-form-view type with a details view, or any
        // widget with an embedded form view, enables this.
        NoBorderEnabled = Equals(WidgetType?.TechnicalName, "EmbeddedFormView") && DetailsFormView != null ||
                          EmbeddedFormView != null;
    }

    private void updateFilterByContains()
    {
        // FilterByContains is only switched on here, never off.
        if (!FilterByContainsEnabled.GetValueOrDefault()) return;
        if (FilterByContains.GetValueOrDefault()) return;
        // switch from wildcard to contains
        FilterByContains = true;
    }

    private void updateFilterByContainsEnabled()
    {
        var typeName = WidgetType?.TechnicalName;
        // Reference widgets always qualify; String widgets only when the attribute has a
        // suggested-values attribute.
        FilterByContainsEnabled =
            Equals(typeName, "Reference") ||
            Equals(typeName, "String") && Attribute?.SuggestedValuesAttribute != null;
    }

    private void updateNoTrimEnabled()
    {
        var typeName = WidgetType?.TechnicalName;
        NoTrimEnabled = Equals(typeName, "String");
    }

    #endregion

    #region behaviors

    /// <summary>
    /// Assures German behaviors.
    /// Assures that a view behavior exists.
    /// </summary>
    public void AssureBehaviorsDe()
    {
        // German names put the verb last, for example NameForSingular "Kunde" and attribute
        // "Kunden" give "Kunde aus Kunden öffnen". The open behavior becomes the default, and
        // image indices run from 0 to 4.
        DefaultViewBehavior = assureBehavior("", " öffnen", " aus ", 0,
            nameof(IObjectAdministration.ActivateSelectedRow), null, "Öffnen");
        assureBehavior("", " anlegen", " in ", 1,
            nameof(IObjectAdministration.AddRow), null, "Anlegen", null, "Insert");
        // Entity is dereferenced without a null check; for entities holding model data, the delete
        // implementation returns this hint.
        var hint4DeleteBehavior = Entity.ModelData.GetValueOrDefault() ?
            "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen." : null;
        assureBehavior("", " löschen", " aus ", 2,
            nameof(IObjectAdministration.DeleteSelectedRow), hint4DeleteBehavior, "Löschen",
            "Möchten Sie den selektierten Eintrag wirklich löschen?", "Delete");

        // Move up/down behaviors are skipped for calculated attributes, which GenerateBehaviors
        // reports.
        if (Attribute?.IsCalculated() == true) return;
            
        assureBehavior("", " nach oben", " aus ", 3,
            nameof(IObjectAdministration.MoveUpSelectedRow), null, null, null, "Shift+Up", true);
        assureBehavior("", " nach unten", " aus ", 4,
            nameof(IObjectAdministration.MoveDownSelectedRow), null, null, null, "Shift+Down", true);
    }

    /// <summary>
    /// Assures standard (English) behaviors
    /// Assures that a view behavior exists.
    /// </summary>
    public void AssureBehaviorsEn()
    {
        // English names put the verb first, for example "open Customer from Orders".
        DefaultViewBehavior = assureBehavior("open ", "", " from ", 0,
            nameof(IObjectAdministration.ActivateSelectedRow), null, "open"); 
        assureBehavior("create ", "", " in ", 1,
            nameof(IObjectAdministration.AddRow), null, "create", null, "Insert");
        var hint4DeleteBehavior = Entity.ModelData.GetValueOrDefault() ?
            "Please use data migration tasks in order to delete model data in target databases." : null;
        assureBehavior("delete ", "", " from ", 2,
            nameof(IObjectAdministration.DeleteSelectedRow), hint4DeleteBehavior, "delete",
            "Do you really want to delete this object?", "Delete");
            
        if (Attribute?.IsCalculated() == true) return;
            
        assureBehavior("move up ", "", " from ", 3,
            nameof(IObjectAdministration.MoveUpSelectedRow), null, null, null, "Shift+Up", true);
        assureBehavior("move down ", "", " from ", 4,
            nameof(IObjectAdministration.MoveDownSelectedRow), null, null, null, "Shift+Down", true);
    }

    private static string implementation(
        string attributeTechnicalName,
        string methodName,
        string message = null)
    {
        // Without a technical name no implementation code is produced.
        if (String.IsNullOrEmpty(attributeTechnicalName)) return null;
        var result = new StringBuilder();
        // Example: method AddRow, technical name "Items" and no message give
        // admin.AddRow("Items"); followed by return null; on the next line.
        result.AppendLine(
            $"admin.{methodName}(\"{attributeTechnicalName}\");");
        result.AppendLine(
            String.IsNullOrEmpty(message) ? "return null;" : "return \"" + message + "\";");
        return result.ToString();
    }

    /// <exception cref="Exception">If the widget or it's composition is invalid.</exception>
    /// <inheritdoc />
    public void GenerateBehaviors(BackgroundWorker worker = null) => generateBehaviors(worker);

    private void generateBehaviors(BackgroundWorker worker)
    {
        // Cleared first so that a message from an earlier run is not reported again.
        generateBehaviorsResult = null;
        if (TableView == null)
        {
            generateBehaviorsResult = "Widget has no table view. No behaviors generated.";
            return;
        }
                
        if (DetailsFormView == null)
        {
            generateBehaviorsResult = "Widget has no details form view. No behaviors generated.";
            return;
        }

        // A missing singular name throws instead of being recorded, because it forms part of every
        // behavior name.
        if (String.IsNullOrEmpty(NameForSingular))
            throw new MissingNameForSingularException(Name);
        if (IsEnglish()) AssureBehaviorsEn(); else AssureBehaviorsDe();
        
    }

    private ViewBehavior assureBehavior(
        string prefix,
        string suffix,
        string of,
        int imageIndex,
        string methodName,
        string message,
        string preferredCaption,
        string confirmationQuestion = null,
        string keyboardShortcutString = null,
        bool alignRight = false)
    {
        var attributeName = Attribute?.Name;
        var attributeTechnicalName = Attribute?.TechnicalName;
        var widgetName = NameForSingular;
        // Example: prefix "open ", singular "Customer", of " from ", attribute "Orders" and an
        // empty suffix give "open Customer from Orders".
        var name = prefix + widgetName + of + attributeName + suffix;
        // Behaviors are matched by exact name, so running this again updates them rather than
        // duplicating them. An existing ViewBehavior composition for the behavior is reused too.
        var behavior = Entity?.Behaviors.FirstOrDefault(x => name.Equals(x.Name)) ?? BehaviorBase.NewObject();
        behavior.Entity = Entity;
        behavior.Name = name;
        behavior.PreferredCaption = preferredCaption;
        behavior.ImageIndex = imageIndex;
        behavior.Implementation = implementation(attributeTechnicalName, methodName, message);
        behavior.ConfirmationQuestion = confirmationQuestion;
        behavior.v_KeyboardShortcut._Value = keyboardShortcutString;
        behavior.AlignRight = alignRight;
        // The behavior is saved first, then the composition that points to it, then the widget
        // itself.
        behavior.WriteToDatabase(true);
        var result = ViewBehaviors?.FirstOrDefault(x => Equals(x.Behavior, behavior)) ??
                     NewComposition<ViewBehavior>(Attributes.ViewBehavior.FormViewWidget);
        result.Behavior = behavior;
        result.WriteToDatabase(true);
        WriteToDatabase(true);
        return result;
    }

    private void updateRows()
    {
        // Memo widgets get 2 rows only when no row count is set.
        if (Equals(WidgetType, WidgetTypeBase.StringForMemo) && !Rows.HasValue) Rows = 2;
    }

    private void updateUseAdditionalWidth()
    {
        // Overwrites any earlier value with the type's suggestion, which is null when no type is
        // set.
        UseAdditionalWidth = WidgetType?.SuggestUseAdditionalWidth;
    }

    private void updateUseAdditionalHeight()
    {
        UseAdditionalHeight = WidgetType?.SuggestUseAdditionalHeight;
    }

    #endregion

    #region updateColor, isXYWidget

    private void updateColor()
    {
        // Invalid widgets are shown white on red; the parent form view is recolored in both
        // branches so it can reflect the change.
        if (IsInvalid())
        {
            ForeColor = "White";
            BackColor = "Red";
            FormView?.UpdateColor();
        }
        else
        {
            ForeColor = null;
            BackColor = null;
            FormView?.UpdateColor();
        }
    }

    private bool isStringWidget()
    {
        // A widget without a class also counts as a string widget.
        return "String".Equals(WidgetType?.TechnicalName) || String.IsNullOrEmpty(WidgetClass);
    }

    private bool isLabelWidget()
    {
        return "Label".Equals(WidgetType?.TechnicalName);
    }

    private bool isMemoWidget()
    {
        return "Memo".Equals(WidgetType?.TechnicalName);
    }

    private bool isInstantWidget()
    {
        return "Instant".Equals(WidgetType?.TechnicalName);
    }

    private bool isIntegerWidget()
    {
        return "Integer".Equals(WidgetType?.TechnicalName);
    }

    private bool isRealWidget()
    {
        return "Real".Equals(WidgetType?.TechnicalName);
    }

    private bool isTimeWidget()
    {
        return "Time".Equals(WidgetType?.TechnicalName);
    }

    private bool isDateWidget()
    {
        return "Date".Equals(WidgetType?.TechnicalName);
    }

    private bool isReferenceWidget()
    {
        return "Reference".Equals(WidgetType?.TechnicalName);
    }

    private bool isReferencesWidget()
    {
        return "References".Equals(WidgetType?.TechnicalName);
    }

    private bool isEmbeddedFormViewWidget()
    {
        return String.Equals(WidgetType?.TechnicalName, "EmbeddedFormView");
    }

    private bool isCheckboxGroupWidget()
    {
        return "CheckboxGroup".Equals(WidgetType?.TechnicalName);
    }

    #endregion
}
