/*
 * Declares an internal contract made of three kinds of members. Change handlers each take the
 * previous and the new value of one property. Queries return the entity, lists of allowed or
 * available choices, and nullable enabled flags. Two families of commands, one for behaviors and
 * one for view behaviors, each take an IObjectAdministration and return a string. Every command
 * except the create and generate ones also takes the item it acts on.
 */
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IFormViewWidget {
    /// <summary>
    /// Abstract.Object is qualified because both System and the Abstract namespace are imported, so
    /// a bare Object would be ambiguous with System.Object.
    /// </summary>
    void AttributeChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void AttributeTypeChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void WidgetTypeChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void NameChanged(string previousValue, string newValue);
    void Name_deChanged(string previousValue, string newValue);
    void LabelOnTopChanged(bool? previousValue, bool? newValue);
    void LabelAsTabChanged(bool? previousValue, bool? newValue);
    void DetailsFormViewChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void EmbeddedFormViewChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void WidgetClassChanged(string previousValue, string newValue);
    Entity GetEntity();
    IList<FormView> GetAllowedDetailsFormViews();
    IList<FormView> GetAllowedEmbeddedFormViews();
    /// <summary>
    /// These flags are bool?, so callers must handle null as a third result besides true and false.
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
    string OpenBehavior(IObjectAdministration admin, Behavior targetObject);
    string CreateBehavior(IObjectAdministration admin);
    string DeleteBehavior(IObjectAdministration admin, Behavior targetObject);
    string MoveUpBehavior(IObjectAdministration admin, Behavior targetObject);
    string MoveDownBehavior(IObjectAdministration admin, Behavior targetObject);
    string GenerateBehaviors(IObjectAdministration admin);
    /// <summary>
    /// These commands mirror the behavior commands above one for one but act on ViewBehavior items,
    /// and there is no generate command for them.
    /// </summary>
    string OpenViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);
    string CreateViewBehaviorInViewBehaviors(IObjectAdministration admin);
    string DeleteViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);
    string MoveUpViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);
    string MoveDownViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);
}
