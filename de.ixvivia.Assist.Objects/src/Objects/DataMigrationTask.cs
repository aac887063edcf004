/*
 * Concrete class over DataMigrationTaskBase and IDataMigrationTask, adding only an empty
 * constructor.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Names;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class DataMigrationTask : DataMigrationTaskBase, IDataMigrationTask
    {
        public DataMigrationTask()
        { }
    }
}
