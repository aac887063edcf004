/*
 * Run checks DatabaseSettings.UserIsCore, and neither branch changes any data.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.MigrationTasks;

public class AddPasswordAttributesToEntityUser : IMigrationTask
{
	public void Run()
	{
		if (DatabaseSettings.UserIsCore)
		{
		}
	}
}
