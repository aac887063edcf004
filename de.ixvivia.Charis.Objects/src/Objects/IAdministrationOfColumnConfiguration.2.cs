/*
 * Read-only queries and commands for column configurations are combined here. The Get methods take
 * no arguments and return the allowed user, entity and table view names as lists of strings, a
 * message string, or the configurations themselves. Each command takes an IObjectAdministration
 * and returns a string.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfColumnConfiguration
{
    IList<string> GetAllowedUserNames();
    IList<string> GetAllowedEntityNames();
    IList<string> GetAllowedTableViewNames();
    string GetUserMessage();
    IList<ColumnConfiguration> GetColumnConfigurations();
    string OpenColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
    string CreateColumnConfigurationInColumnConfigurations(IObjectAdministration admin);
    string DeleteColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
    string MoveUpColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
    string MoveDownColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
    string DeleteAllColumnConfigurationEntries(IObjectAdministration admin);
}
