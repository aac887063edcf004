/*
 * Internal contract for entity references: an entity change handler, the list of possible
 * entities, and an action ensuring inherited attributes that takes the administration context.
 */
using de.ixvivia.Charis.Interfaces;
using System.Collections.Generic;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IEntitätenverweis
	{
		void EntitätChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);

		IList<Entität> GetMöglicheEntitäten();

		string GeerbteAttributeSicherstellen(IObjectAdministration admin);
	}
}
