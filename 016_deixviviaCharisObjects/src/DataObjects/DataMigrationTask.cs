namespace de.ixvivia.Charis.Objects.DataObjects;

public class DataMigrationTask : MigrationTask
{
    /// <summary>
    /// This is explicit so serializers can still create the type if other constructors are added.
    /// </summary>
    public DataMigrationTask()
    {
    }
}
