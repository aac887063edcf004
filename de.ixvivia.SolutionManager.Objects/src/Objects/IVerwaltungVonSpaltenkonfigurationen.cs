/*
 * Declares what a type offers to manage column configurations: the allowed user, entity and table
 * view names, a message for the user, and the list. Its open, create, delete and delete-all
 * actions each take the administration interface and return a string.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	internal interface IVerwaltungVonSpaltenkonfigurationen
	{
		IList<string> GetAllowedUserNames();

		IList<string> GetAllowedEntityNames();

		IList<string> GetAllowedTableViewNames();

		string GetUserMessage();

		IList<ColumnConfiguration> GetColumnConfigurations();

		string OpenColumnConfigurationFromColumnConfigurations(IObjectAdministration admin, ColumnConfiguration targetObject);

		string CreateColumnConfigurationInColumnConfigurations(IObjectAdministration admin);

		string DeleteColumnConfigurationFromColumnConfigurations(IObjectAdministration admin, ColumnConfiguration targetObject);

		string DeleteAllColumnConfigurationEntries(IObjectAdministration admin);
	}
}
