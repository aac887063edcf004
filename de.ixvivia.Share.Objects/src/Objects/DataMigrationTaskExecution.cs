/*
 * Concrete type over DataMigrationTaskExecutionBase that implements IDataMigrationTaskExecution
 * and adds only a public parameterless constructor.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Data.Common;

namespace de.ixvivia.Share.Objects.Objects
{
	public class DataMigrationTaskExecution : DataMigrationTaskExecutionBase, IDataMigrationTaskExecution
	{
		public DataMigrationTaskExecution() { }
	}
}
