/*
 * Moves the values of the misspelled AttributeType column DefaultCoulmnWidth into
 * DefaultColumnWidth, then drops the old column; errors are swallowed.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Names;
using System;

namespace de.ixvivia.Charis.Objects.MigrationTasks
{
    public class CorrectTyposInModel : IMigrationTask
    {
        public void Run()
        {
			try
			{
				correctTyposInModel();
			}
			catch (Exception)
			{
				return;
			}
		}

		private void correctTyposInModel()
		{
			correctAttributeTypeDefaultColumnWidth();
		}

		private void correctAttributeTypeDefaultColumnWidth()
		{
			// DefaultCoulmnWidth -> DefaultColumnWidth

			copyValueAndDeleteOldColumn(DatabaseTables.AttributeType, "DefaultCoulmnWidth", "DefaultColumnWidth");
		}

		/// <summary>
		/// The new column must already exist. On a repeat run the old column is gone, so the update
		/// fails and Run swallows the exception.
		/// </summary>
		private static void copyValueAndDeleteOldColumn(string tableName, string columnNameOld, string columnNameNew)
		{
			Database.ExecuteNonQuery($@"update x
set
	x.[{columnNameNew}]=x.[{columnNameOld}],
	x.UpdatedOn=getdate()
from
	[{tableName}] x;

alter table [{tableName}]
drop column if exists [{columnNameOld}];");
		}
    }
}
