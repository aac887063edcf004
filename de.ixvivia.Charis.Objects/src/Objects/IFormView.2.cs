/*
 * Two callbacks report the previous and new values for the entity and the hidden flag, and
 * GetUserEntryPoints returns a list. The other members, apart from MoveWidgets_PrepareParameter,
 * are string-returning commands taking an IObjectAdministration. They cover the widget list, three
 * behavior lists (regular, additional and auto-start) and three matching view behavior lists, plus
 * generation, copying, preview, and XML export and update.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IFormView
{
    void EntityChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void HiddenChanged(bool? previousValue, bool? newValue);
    /// <summary>
    /// This is the only query, and it takes no IObjectAdministration.
    /// </summary>
    IList<UserEntryPoint> GetUserEntryPoints();
    string GenerateWidgets(IObjectAdministration admin);
    string GenerateBehaviors(IObjectAdministration admin);
    string CreateCopy(IObjectAdministration admin);
    string OpenFormViewWidget(IObjectAdministration admin);
    string CreateFormViewWidget(IObjectAdministration admin);
    string DeleteFormViewWidget(IObjectAdministration admin);
    string MoveUpFormViewWidget(IObjectAdministration admin);
    string MoveDownFormViewWidget(IObjectAdministration admin);
    string OpenBehavior(IObjectAdministration admin);
    string CreateBehavior(IObjectAdministration admin);
    string DeleteBehavior(IObjectAdministration admin);
    /// <summary>
    /// MoveToAdditionalBehaviors, together with MoveToBehaviors below, is the only command named
    /// for moving between the regular and additional behavior lists. No such pair is declared for
    /// the auto-start list.
    /// </summary>
    string MoveToAdditionalBehaviors(IObjectAdministration admin);
    string MoveUpBehavior(IObjectAdministration admin);
    string OpenAdditionalBehavior(IObjectAdministration admin);
    string CreateAdditionalBehavior(IObjectAdministration admin);
    string DeleteAdditionalBehavior(IObjectAdministration admin);
    string MoveToBehaviors(IObjectAdministration admin);
    string MoveUpAdditionalBehavior(IObjectAdministration admin);
    /// <summary>
    /// MoveDownBehavior is declared among the additional behavior commands. Interface member order
    /// has no effect on implementers or callers.
    /// </summary>
    string MoveDownBehavior(IObjectAdministration admin);
    string MoveDownAdditionalBehavior(IObjectAdministration admin);
    string OpenAutoStartBehavior(IObjectAdministration admin);
    string CreateAutoStartBehavior(IObjectAdministration admin);
    string DeleteAutoStartBehavior(IObjectAdministration admin);
    string MoveUpAutoStartBehavior(IObjectAdministration admin);
    string MoveDownAutoStartBehavior(IObjectAdministration admin);
    /// <summary>
    /// This returns bool rather than string and takes the same ParameterForMoveWidgets type as
    /// MoveWidgets, so a single parameter instance can pass through both calls.
    /// </summary>
    bool MoveWidgets_PrepareParameter(IObjectAdministration admin, ParameterForMoveWidgets parameter);
    string MoveWidgets(IObjectAdministration admin, ParameterForMoveWidgets parameter);
    string ShowPreview(IObjectAdministration admin);
    string ExportAsXml(IObjectAdministration admin);
    /// <summary>
    /// UpdateFromXml needs a ParameterForFile, while ExportAsXml takes only the
    /// IObjectAdministration.
    /// </summary>
    string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter);
    string OpenViewBehaviorFromViewBehaviors(IObjectAdministration admin);
    string CreateViewBehaviorInViewBehaviors(IObjectAdministration admin);
    string DeleteViewBehaviorFromViewBehaviors(IObjectAdministration admin);
    string MoveUpViewBehaviorFromViewBehaviors(IObjectAdministration admin);
    string OpenViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin);
    string CreateViewBehaviorInAdditionalViewBehaviors(IObjectAdministration admin);
    string DeleteViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin);
    string MoveUpViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin);
    string OpenViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin);
    string CreateViewBehaviorInAutoStartViewBehaviors(IObjectAdministration admin);
    string DeleteViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin);
    string MoveUpViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin);
    string MoveDownViewBehaviorFromAutoStartViewBehaviors(IObjectAdministration admin);
    /// <summary>
    /// The move-down commands for the regular and additional view behavior lists are declared after
    /// the auto-start group. Their order changes nothing for callers.
    /// </summary>
    string MoveDownViewBehaviorFromViewBehaviors(IObjectAdministration admin);
    string MoveDownViewBehaviorFromAdditionalViewBehaviors(IObjectAdministration admin);
}
