/*
 * Declares an internal contract around a list of ColumnConfiguration entries, with getters for
 * allowed user, entity and table-view names and a user message, plus operations that take an
 * IObjectAdministration and return a string.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects
{
    using System.Collections.Generic;

    using de.ixvivia.Charis.Interfaces;

    /// <summary>Interface fuer den FirewallManager (Tabellenspalten)</summary>
    internal interface IVerwaltungVonSpaltenkonfigurationen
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
        /// <summary>
        /// DeleteAllColumnConfigurationEntries has the same admin-in, string-out signature as the
        /// per-entry operations above it.
        /// </summary>
        string DeleteAllColumnConfigurationEntries(IObjectAdministration admin);
    }
}
