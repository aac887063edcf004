/*
 * Contract for customers: change handlers for debtor and name, and a nullable flag for whether the
 * name is editable.
 */
namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IKunde
	{
		void DebitorChanged(string previousValue, string newValue);

		void NameChanged(string previousValue, string newValue);

		bool? GetNameBearbeitbar();
	}
}
