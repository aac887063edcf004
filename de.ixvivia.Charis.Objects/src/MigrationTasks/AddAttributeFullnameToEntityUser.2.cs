/*
 * Run reads DatabaseSettings.UserIsCore, and neither outcome changes any data.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AddAttributeFullnameToEntityUser : IMigrationTask
{
	public void Run()
	{
		if (DatabaseSettings.UserIsCore)
		{
		}
	}
}
