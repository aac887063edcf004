/*
 * Change callbacks receive previous and new values, with references as Abstract.Object and flags
 * as bool?. Nullable Get…Enabled queries report whether optional fields apply. List queries supply
 * allowed form views, widget types, attributes and table views. String-returning commands, each
 * taking an IObjectAdministration, act on the widget's behavior and view behavior lists.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IFormViewWidget
{
    void FormViewChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void AttributeChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void AttributeTypeChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void WidgetTypeChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    /// <summary>
    /// Name_enChanged and NameChanged are separate callbacks, so changes to the two names arrive
    /// independently of each other.
    /// </summary>
    void Name_enChanged(string? previousValue, string? newValue);
    void NameChanged(string? previousValue, string? newValue);
    void LabelOnTopChanged(bool? previousValue, bool? newValue);
    void LabelAsTabChanged(bool? previousValue, bool? newValue);
    void DetailsFormViewChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void EmbeddedFormViewChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void WidgetClassChanged(string? previousValue, string? newValue);
    IList<FormView> GetAllowedDetailsFormViews();
    IList<FormView> GetAllowedEmbeddedFormViews();
    /// <summary>
    /// Each Enabled query returns bool?, so an implementation can return null as well as true or
    /// false.
    /// </summary>
    bool? GetIsFormatStringEnabled();
    bool? GetIsRowsEnabled();
    bool? GetIsTableViewEnabled();
    bool? GetIsDetailsFormViewEnabled();
    bool? GetIsEmbeddedFormViewEnabled();
    bool? GetIsTargetAttributeEnabled();
    IList<WidgetType> GetAllowedWidgetTypes();
    IList<Attribute> GetAllowedValuesForAttributeForFocusedRow();
    IList<Attribute> GetAllowedValuesForAttributeForFilteredList();
    IList<Attribute> GetAllowedValuesForTargetAttribute();
    IList<Attribute> GetAllowedValuesForAllowedTargetValues();
    IList<TableView> GetAvailableTableViews();
    string OpenBehavior(IObjectAdministration admin);
    string CreateBehavior(IObjectAdministration admin);
    string DeleteBehavior(IObjectAdministration admin);
    string MoveUpBehavior(IObjectAdministration admin);
    string MoveDownBehavior(IObjectAdministration admin);
    /// <summary>
    /// GenerateBehaviors matches the behavior commands in signature; FormView declares a command of
    /// the same name.
    /// </summary>
    string GenerateBehaviors(IObjectAdministration admin);
    string OpenViewBehaviorFromViewBehaviors(IObjectAdministration admin);
    string CreateViewBehaviorInViewBehaviors(IObjectAdministration admin);
    string DeleteViewBehaviorFromViewBehaviors(IObjectAdministration admin);
    string MoveUpViewBehaviorFromViewBehaviors(IObjectAdministration admin);
    string MoveDownViewBehaviorFromViewBehaviors(IObjectAdministration admin);
}
