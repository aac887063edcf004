/*
 * Declares a factory that builds IObjectAdministration instances from a model object, unregisters
 * forms and shows a diagram. The diagram's edges are StringPair values, and node activation goes
 * through a VoidStringMethod callback.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Interfaces
{
	public delegate void VoidStringMethod(string s);

    public interface IObjectAdministrationFactory
    {
        IObjectAdministration CreateObjectAdministration(object model);
        IObjectAdministration FindOrCreateObjectAdministration(object model);
        IObjectAdministration CreateObjectAdministrationHidden(object model);
        void UnregisterForm(object form);
        void ShowDiagram(string title, IList<string> nodes, IList<StringPair> edges, VoidStringMethod activateNodeMethod);
    }
}
