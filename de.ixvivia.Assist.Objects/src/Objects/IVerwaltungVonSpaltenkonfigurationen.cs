/*
 * Contract for working with ColumnConfiguration entries: getters supply the configuration list,
 * three lists of allowed names (user, entity, table view) and a user message string, while six
 * operations each take an IObjectAdministration and return a string. Nothing in the interface
 * links the getters to the operations or requires an order of calls.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
namespace de.ixvivia.Assist.Objects.Objects;
internal interface IVerwaltungVonSpaltenkonfigurationen {
	#region Von Method GetColumnConfigurations
	/// <summary>
	/// Like the name lists below, typed as IList, which alone does not say whether callers may
	/// modify the result.
	/// </summary>
	IList<ColumnConfiguration> GetColumnConfigurations();
	#endregion
	#region Von Method GetAllowedUserNames
	IList<string> GetAllowedUserNames();
	#endregion
	#region Von Method GetAllowedEntityNames
	IList<string> GetAllowedEntityNames();
	#endregion
	#region Von Method GetAllowedTableViewNames
	IList<string> GetAllowedTableViewNames();
	#endregion
	#region Von Method GetUserMessage
	string GetUserMessage();
	#endregion
	#region Von Method OpenColumnConfigurationFromColumnConfigurations
	string OpenColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
	#endregion
	#region Von Method CreateColumnConfigurationInColumnConfigurations
	string CreateColumnConfigurationInColumnConfigurations(IObjectAdministration admin);
	#endregion
	#region Von Method DeleteColumnConfigurationFromColumnConfigurations
	string DeleteColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
	#endregion
	#region Von Method MoveUpColumnConfigurationFromColumnConfigurations
	string MoveUpColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
	#endregion
	#region Von Method MoveDownColumnConfigurationFromColumnConfigurations
	string MoveDownColumnConfigurationFromColumnConfigurations(IObjectAdministration admin);
	#endregion
	#region Von Method DeleteAllColumnConfigurationEntries
	/// <summary>
	/// Unlike the other operations, its name targets all entries rather than a single one.
	/// </summary>
	string DeleteAllColumnConfigurationEntries(IObjectAdministration admin);
	#endregion
}
