/*
 * Contract for a parameterless task that is started by calling Run and returns nothing.
 */
namespace de.ixvivia.Charis.Interfaces
{
	public interface IMigrationTask
    {
        void Run();
    }
}
