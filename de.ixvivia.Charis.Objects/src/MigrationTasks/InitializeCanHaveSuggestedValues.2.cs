/*
 * Unless UserIsCore is set, marks attributes of AttributeType 1 as CanHaveSuggestedValues. Only
 * rows not already set to 1 are updated, so rerunning is harmless.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class InitializeCanHaveSuggestedValues : IMigrationTask
{
	public void Run()
	{
		if (DatabaseSettings.UserIsCore) return;
		Database.ExecuteNonQuery(
			"update a set a.CanHaveSuggestedValues=1 from Attribute a where a.AttributeType=1 and (a.CanHaveSuggestedValues is null or a.CanHaveSuggestedValues!=1)");
	}
}
