/*
 * Declares a single parameterless Run operation with no result.
 */
namespace de.ixvivia.Charis.Interfaces
{
    public interface IMigrationTask
    {
        void Run();
    }
}
