/*
 * Internal contract with list getters for column configurations and for allowed user, entity and
 * table-view names, plus a user-message getter. It also declares six actions on the
 * ColumnConfiguration list.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

interface IVerwaltungVonSpaltenkonfigurationen
{
    IList<ColumnConfiguration> GetColumnConfigurations();
    IList<string> GetAllowedUserNames();
    IList<string> GetAllowedEntityNames();
    IList<string> GetAllowedTableViewNames();
    string GetUserMessage();
    string OpenColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
    string CreateColumnConfigurationInColumnConfigurations(IObjectAdministration admin);
    string DeleteColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
    string MoveUpColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
    string MoveDownColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
    /// <summary>
    /// This is the only action here whose name lacks a From or In ColumnConfigurations suffix.
    /// </summary>
    string DeleteAllColumnConfigurationEntries(IObjectAdministration admin);
}
