/*
 * Partial subclass of MigrationTask with an empty parameterless constructor.
 */
namespace de.ixvivia.Charis.Objects.DataObjects;

public partial class DataMigrationTask : MigrationTask
{
    public DataMigrationTask()
    {
    }
}
