/*
 * Two argument-free queries list form views and form view widgets.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IParameterForMoveWidgets
{
    IList<FormView> GetAvailableFormViews();
    IList<FormViewWidget> GetAvailableFormViewWidgets();
}
