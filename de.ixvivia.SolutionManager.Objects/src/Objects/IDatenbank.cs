/*
 * Internal contract requiring change handlers for a database's organisation and solution, each
 * given the old and the new object.
 */
namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IDatenbank
	{
		void OrganisationChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);

		void LösungChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);
	}
}
