/*
 * Change callbacks receive the previous and new value of a property. The filtered attribute and
 * filtered behavior queries each have a matching query that returns a single display string. Many
 * string-returning commands, each taking an IObjectAdministration, work on form views, table
 * views, attributes and filtered behaviors, along with XML export and import. Only UpdateFromXml
 * and AddAttributesFromXml also require a ParameterForFile.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IEntity
{
    void NameChanged(string? previousValue, string? newValue);
    void NameForPluralChanged(string? previousValue, string? newValue);
    void TechnicalNameChanged(string? previousValue, string? newValue);
    void ModelDataChanged(bool? previousValue, bool? newValue);
    void HiddenChanged(bool? previousValue, bool? newValue);
    /// <summary>
    /// This callback is for a string-valued search property and takes the same previous/new pair as
    /// the other string callbacks.
    /// </summary>
    void AttributeSearchStringChanged(string? previousValue, string? newValue);
    /// <summary>
    /// A list and a single display string are offered separately for the same filtered attributes,
    /// and the same pair exists for filtered behaviors.
    /// </summary>
    IList<Attribute> GetFilteredAttributes();
    string GetFilteredAttributesDisplayString();
    IList<Behavior> GetFilteredBehaviors();
    string GetFilteredBehaviorsDisplayString();
    IList<Attribute> GetAllowedValuesForIdentifyingAttribute();
    string GetErrorMessageForTechnicalName();
    /// <summary>
    /// Like the collection commands, AssureUsable takes an IObjectAdministration and returns a
    /// string, but it does not name a sub-list.
    /// </summary>
    string AssureUsable(IObjectAdministration admin);
    string OpenFormView(IObjectAdministration admin);
    string CreateFormView(IObjectAdministration admin);
    string DeleteFormView(IObjectAdministration admin);
    string MoveUpFormView(IObjectAdministration admin);
    string MoveDownFormView(IObjectAdministration admin);
    string OpenTableView(IObjectAdministration admin);
    string CreateTableView(IObjectAdministration admin);
    string DeleteTableView(IObjectAdministration admin);
    string MoveUpTableView(IObjectAdministration admin);
    string MoveDownTableView(IObjectAdministration admin);
    string OpenAttribute(IObjectAdministration admin);
    string CreateAttribute(IObjectAdministration admin);
    string DeleteAttribute(IObjectAdministration admin);
    string MoveUpAttribute(IObjectAdministration admin);
    string MoveDownAttribute(IObjectAdministration admin);
    string ExportAsXml(IObjectAdministration admin);
    /// <summary>
    /// Both XML input methods take a ParameterForFile, while ExportAsXml needs only the
    /// IObjectAdministration.
    /// </summary>
    string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter);
    string AddAttributesFromXml(IObjectAdministration admin, ParameterForFile parameter);
    /// <summary>
    /// The behavior commands name FilteredBehaviors, matching GetFilteredBehaviors, whereas the
    /// attribute, form view and table view commands carry no such qualifier.
    /// </summary>
    string OpenBehaviorFromFilteredBehaviors(IObjectAdministration admin);
    string CreateBehaviorInFilteredBehaviors(IObjectAdministration admin);
    string DeleteBehaviorFromFilteredBehaviors(IObjectAdministration admin);
    string MoveUpBehaviorFromFilteredBehaviors(IObjectAdministration admin);
    string MoveDownBehaviorFromFilteredBehaviors(IObjectAdministration admin);
}
