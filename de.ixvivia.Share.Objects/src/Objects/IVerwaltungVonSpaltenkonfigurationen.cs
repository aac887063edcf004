/*
 * Declares an internal contract for ColumnConfiguration objects. Query methods return lists of
 * allowed user, entity and table-view names, a user message, and the configurations themselves.
 * The remaining operations open, create, delete one, or delete all entries through an
 * IObjectAdministration, and each returns a string.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using System.Text.Json;
using CsvHelper;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IVerwaltungVonSpaltenkonfigurationen
    {
        IList<string> GetAllowedUserNames();
        IList<string> GetAllowedEntityNames();
        IList<string> GetAllowedTableViewNames();
        string GetUserMessage();
        IList<ColumnConfiguration> GetColumnConfigurations();
        /// <summary>
        /// Open and delete receive their target ColumnConfiguration explicitly. Create receives
        /// only the administration object, so the implementation supplies everything else.
        /// </summary>
        string OpenColumnConfigurationFromColumnConfigurations(IObjectAdministration admin, ColumnConfiguration targetObject);
        string CreateColumnConfigurationInColumnConfigurations(IObjectAdministration admin);
        string DeleteColumnConfigurationFromColumnConfigurations(IObjectAdministration admin, ColumnConfiguration targetObject);
        /// <summary>
        /// Unlike the single delete, this takes no target object.
        /// </summary>
        string DeleteAllColumnConfigurationEntries(IObjectAdministration admin);

    }
}
