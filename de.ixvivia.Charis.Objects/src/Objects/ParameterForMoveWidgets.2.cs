/*
 * Supplies the choices for moving widgets: the entity's form views other than the source, and the
 * widgets of the source form view.
 */
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Generating.Code;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class ParameterForMoveWidgets : Objects.ParameterForMoveWidgetsBase, Interfaces.IParameterForMoveWidgets
    {
        #region Overrides

        public override IList<FormView> GetAvailableFormViews()
        {
            // Null when Entity is null; otherwise every form view of the entity except
            // SourceFormView.
            return Entity?.FormViews.Where(x => !Equals(x, SourceFormView)).ToList();
        }
        public override IList<FormViewWidget> GetAvailableFormViewWidgets()
        {
            return SourceFormView?.Widgets;
        }

        #endregion
    }
}
