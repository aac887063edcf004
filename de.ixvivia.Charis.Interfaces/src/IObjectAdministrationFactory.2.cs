/*
 * Declares ways to create or look up an IObjectAdministration for an untyped model. It also
 * unregisters forms and shows a diagram from nodes, StringPair edges and a string callback.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Interfaces;

public interface IObjectAdministrationFactory
{
    IObjectAdministration CreateObjectAdministration(object model);
    IObjectAdministration FindOrCreateObjectAdministration(object model);
    IObjectAdministration CreateObjectAdministrationHidden(object model);
    void UnregisterForm(object form);
    void ShowDiagram(string title, IList<string> nodes, IList<StringPair> edges, VoidStringMethod activateNodeMethod);
}
