/*
 * Declares what a form view offers: change callbacks, its user entry points, widget and behavior
 * generation, copying, preview, XML export and update, and open, create, delete and reorder
 * operations for its widgets, three behavior lists and three view behavior lists. Every action
 * takes the object administration and returns a string, except one bool-returning preparation
 * step.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Abstract;
    using Interfaces;
    #pragma warning disable CS8019 // there is something wrong with needs.cs (=> IDE0005 did not help)
    using System.Collections.Generic;
    #pragma warning restore CS8019

    internal interface IFormView
    {
        /// <summary>
        /// The entity arrives as Object values and the hidden flag as nullable bools, so a hidden
        /// change may carry null on either side.
        /// </summary>
        void EntityChanged(Object previousValue, Object newValue);

        void HiddenChanged(bool? previousValue, bool? newValue);

        IList<UserEntryPoint> GetUserEntryPoints();

        /// <summary>
        /// Generation, copying and preview take no target or parameter, only the administration.
        /// </summary>
        string GenerateWidgets(IObjectAdministration admin);

        string GenerateBehaviors(IObjectAdministration admin);

        string CreateCopy(IObjectAdministration admin);

        /// <summary>
        /// Of the widget operations, all but creation name the FormViewWidget concerned.
        /// </summary>
        string OpenFormViewWidget(IObjectAdministration admin, FormViewWidget targetObject);

        string CreateFormViewWidget(IObjectAdministration admin);

        string DeleteFormViewWidget(IObjectAdministration admin, FormViewWidget targetObject);

        string MoveUpFormViewWidget(IObjectAdministration admin, FormViewWidget targetObject);

        string MoveDownFormViewWidget(IObjectAdministration admin, FormViewWidget targetObject);

        /// <summary>
        /// The plain behavior list's move-down is declared further down, after the additional list,
        /// so member order does not group each list.
        /// </summary>
        string OpenBehavior(IObjectAdministration admin, Behavior targetObject);

        string CreateBehavior(IObjectAdministration admin);

        string DeleteBehavior(IObjectAdministration admin, Behavior targetObject);

        /// <summary>
        /// Takes no target Behavior, unlike the per-item calls around it; MoveToBehaviors further
        /// down has the same shape.
        /// </summary>
        string MoveToAdditionalBehaviors(IObjectAdministration admin);

        string MoveUpBehavior(IObjectAdministration admin, Behavior targetObject);

        string OpenAdditionalBehavior(IObjectAdministration admin, Behavior targetObject);

        string CreateAdditionalBehavior(IObjectAdministration admin);

        string DeleteAdditionalBehavior(IObjectAdministration admin, Behavior targetObject);

        string MoveToBehaviors(IObjectAdministration admin);

        string MoveUpAdditionalBehavior(IObjectAdministration admin, Behavior targetObject);

        string MoveDownBehavior(IObjectAdministration admin, Behavior targetObject);

        string MoveDownAdditionalBehavior(IObjectAdministration admin, Behavior targetObject);

        /// <summary>
        /// Auto start behaviors are the third list of the Behavior type and the only one whose five
        /// operations sit together.
        /// </summary>
        string OpenAutoStartBehavior(IObjectAdministration admin, Behavior targetObject);

        string CreateAutoStartBehavior(IObjectAdministration admin);

        string DeleteAutoStartBehavior(IObjectAdministration admin, Behavior targetObject);

        string MoveUpAutoStartBehavior(IObjectAdministration admin, Behavior targetObject);

        string MoveDownAutoStartBehavior(IObjectAdministration admin, Behavior targetObject);

        /// <summary>
        /// Returns a bool while MoveWidgets returns a string; both take the ParameterForMoveWidgets
        /// type.
        /// </summary>
        bool MoveWidgets_PrepareParameter(IObjectAdministration admin, ParameterForMoveWidgets parameter);

        string MoveWidgets(IObjectAdministration admin, ParameterForMoveWidgets parameter);

        string ShowPreview(IObjectAdministration admin);

        /// <summary>
        /// UpdateFromXml takes a ParameterForFile; ExportAsXml needs only the administration.
        /// </summary>
        string ExportAsXml(IObjectAdministration admin);

        string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter);

        /// <summary>
        /// The three view behavior lists parallel the behavior lists with the ViewBehavior type,
        /// but no call moves items between them.
        /// </summary>
        string OpenViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string CreateViewBehaviorInViewBehaviors(IObjectAdministration admin);

        string DeleteViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string MoveUpViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string OpenViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string CreateViewBehaviorInAdditionalViewBehaviors(IObjectAdministration admin);

        string DeleteViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string MoveUpViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string OpenViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string CreateViewBehaviorInAutoStartViewBehaviors(IObjectAdministration admin);

        string DeleteViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string MoveUpViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string MoveDownViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        /// <summary>
        /// The move-down calls of the plain and additional view behavior lists come last, apart
        /// from their lists.
        /// </summary>
        string MoveDownViewBehaviorFromViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);

        string MoveDownViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin, ViewBehavior targetObject);
    }
}
