/*
 * Declares the column configuration list, the user, entity and table view names allowed as choices
 * and a user message, plus operations that open, create or delete one entry or clear all of them.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using System.Collections.Generic;
    using Interfaces;

    internal interface IAdministrationOfColumnConfiguration
    {
        IList<string> GetAllowedUserNames();

        IList<string> GetAllowedEntityNames();

        IList<string> GetAllowedTableViewNames();

        string GetUserMessage();

        IList<ColumnConfiguration> GetColumnConfigurations();

        string OpenColumnConfigurationFromColumnConfigurations(IObjectAdministration admin, ColumnConfiguration targetObject);

        string CreateColumnConfigurationInColumnConfigurations(IObjectAdministration admin);

        string DeleteColumnConfigurationFromColumnConfigurations(IObjectAdministration admin, ColumnConfiguration targetObject);

        /// <summary>
        /// Takes no target entry, unlike the single delete above.
        /// </summary>
        string DeleteAllColumnConfigurationEntries(IObjectAdministration admin);
    }
}
