/*
 * Queries without arguments cover a message, the entity list and a dirty-object count. The
 * commands take an IObjectAdministration and return a string. A few commands also take a parameter
 * object: ShowDiagram takes ParameterForEntityDiagram, ImportFromXml takes ParameterForFile, and
 * the folder import takes ParameterForFolder.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAdministrationOfEntities
{
    string GetUserMessage();
    IList<Entity> GetEntities();
    /// <summary>
    /// The count is a nullable int, so an implementation can return null rather than zero.
    /// </summary>
    int? GetNumberOfDirtyObjects();
    string GenerateSourceCode(IObjectAdministration admin);
    string OpenEntity(IObjectAdministration admin);
    string CreateEntity(IObjectAdministration admin);
    string DeleteEntity(IObjectAdministration admin);
    string DeleteAllEntities(IObjectAdministration admin);
    string SortEntities(IObjectAdministration admin);
    string ShowDiagram(IObjectAdministration admin, ParameterForEntityDiagram parameter);
    string ExportAsXml(IObjectAdministration admin);
    string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter);
    string PreloadEntities(IObjectAdministration admin);
    /// <summary>
    /// This returns bool instead of string and takes the same ParameterForFolder type as
    /// ImportFromFolder, so one parameter instance can be handed to both calls.
    /// </summary>
    bool ImportFromFolder_PrepareParameter(IObjectAdministration admin, ParameterForFolder parameter);
    string ImportFromFolder(IObjectAdministration admin, ParameterForFolder parameter);
    string MoveUpEntity(IObjectAdministration admin);
    string GenerateAndQuit(IObjectAdministration admin);
    string MoveDownEntity(IObjectAdministration admin);
}
