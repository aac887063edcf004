/*
 * Migration task execution object that adds nothing to MigrationTaskExecutionBase.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    public class MigrationTaskExecution : Objects.MigrationTaskExecutionBase, Interfaces.IMigrationTaskExecution
    {
    }
}
