/*
 * Declares what an entity offers: change callbacks, filtered attribute and behavior lists with
 * display strings, candidates for the identifying attribute, a technical name error message, and
 * actions on its form views, table views, attributes and filtered behaviors plus XML export and
 * update. Every action takes the object administration and returns a string.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using System.Collections.Generic;
    using Interfaces;
    #pragma warning disable CS8019 // there is something wrong with needs.cs (=> IDE0005 did not help)
    #pragma warning restore CS8019

    internal interface IEntity
    {
        /// <summary>
        /// Name, plural name and technical name changes arrive as strings; the model data and
        /// hidden flags as nullable bools, which may be null on either side.
        /// </summary>
        void NameChanged(string previousValue, string newValue);

        void NameForPluralChanged(string previousValue, string newValue);

        void TechnicalNameChanged(string previousValue, string newValue);

        void ModelDataChanged(bool? previousValue, bool? newValue);

        void HiddenChanged(bool? previousValue, bool? newValue);

        void AttributeSearchStringChanged(string previousValue, string newValue);

        /// <summary>
        /// Each filtered list has a matching display string getter right after it.
        /// </summary>
        IList<Attribute> GetFilteredAttributes();

        string GetFilteredAttributesDisplayString();

        IList<Behavior> GetFilteredBehaviors();

        string GetFilteredBehaviorsDisplayString();

        IList<Attribute> GetAllowedValuesForIdentifyingAttribute();

        string GetErrorMessageForTechnicalName();

        string AssureUsable(IObjectAdministration admin);

        /// <summary>
        /// These form view and table view operations use the same verbs as the list administration
        /// interfaces but are declared on the entity.
        /// </summary>
        string OpenFormView(IObjectAdministration admin, FormView targetObject);

        string CreateFormView(IObjectAdministration admin);

        string DeleteFormView(IObjectAdministration admin, FormView targetObject);

        string MoveUpFormView(IObjectAdministration admin, FormView targetObject);

        string MoveDownFormView(IObjectAdministration admin, FormView targetObject);

        string OpenTableView(IObjectAdministration admin, TableView targetObject);

        string CreateTableView(IObjectAdministration admin);

        string DeleteTableView(IObjectAdministration admin, TableView targetObject);

        string MoveUpTableView(IObjectAdministration admin, TableView targetObject);

        string MoveDownTableView(IObjectAdministration admin, TableView targetObject);

        string OpenAttribute(IObjectAdministration admin, Attribute targetObject);

        string CreateAttribute(IObjectAdministration admin);

        string DeleteAttribute(IObjectAdministration admin, Attribute targetObject);

        string MoveUpAttribute(IObjectAdministration admin, Attribute targetObject);

        string MoveDownAttribute(IObjectAdministration admin, Attribute targetObject);

        /// <summary>
        /// UpdateFromXml and AddAttributesFromXml both take a ParameterForFile; ExportAsXml needs
        /// only the administration.
        /// </summary>
        string ExportAsXml(IObjectAdministration admin);

        string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter);

        string AddAttributesFromXml(IObjectAdministration admin, ParameterForFile parameter);

        /// <summary>
        /// Behavior operations name the filtered behavior list, whereas the attribute operations
        /// above name no list.
        /// </summary>
        string OpenBehaviorFromFilteredBehaviors(IObjectAdministration admin, Behavior targetObject);

        string CreateBehaviorInFilteredBehaviors(IObjectAdministration admin);

        string DeleteBehaviorFromFilteredBehaviors(IObjectAdministration admin, Behavior targetObject);

        string MoveUpBehaviorFromFilteredBehaviors(IObjectAdministration admin, Behavior targetObject);

        string MoveDownBehaviorFromFilteredBehaviors(IObjectAdministration admin, Behavior targetObject);
    }
}
