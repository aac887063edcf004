/*
 * Supplies the choice lists for moving widgets between form views: the widgets come from the
 * chosen source form view, and the target form views are the entity's other form views.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class ParameterForMoveWidgets : ParameterForMoveWidgetsBase, IParameterForMoveWidgets
{
  #region public overrides

  public override IList<FormView> GetAvailableFormViews()
  {
    var entity = Entity;
    // Without an entity there are no candidates, so null is returned.
    if (entity == null) return null;
    // The source view is left out so it cannot be picked as target; for example views A, B and C
    // with source B give A and C.
    return entity.FormViews.Where(x => !Equals(x, SourceFormView)).ToList();
  } // public override IList<FormView> GetAvailableFormViews()

  public override IList<FormViewWidget> GetAvailableFormViewWidgets()
  {
    // Null when no source form view is chosen.
    return SourceFormView?.Widgets;
  } // public override IList<FormViewWidget> GetAvailableFormViewWidgets()

  #endregion public overrides

  #region constructors

  public ParameterForMoveWidgets()
    : base()
  {

  } // public ParameterForMoveWidgets()

  #endregion constructors

} // public class ParameterForMoveWidgets : ParameterForMoveWidgetsBase, IParameterForMoveWidgets
