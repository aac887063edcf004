/*
 * Declares the entity list administration: the entities, a user message and a dirty object count
 * to read, per-entity open, create, delete and reorder calls, and list-wide sorting, code
 * generation, diagram, preloading and XML or folder import and export, each taking the object
 * administration.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using System.Collections.Generic;
    using Interfaces;
    #pragma warning disable CS8019 // there is something wrong with needs.cs (=> IDE0005 did not help)
    #pragma warning restore CS8019

    internal interface IAdministrationOfEntities
    {
        string GetUserMessage();

        IList<Entity> GetEntities();

        /// <summary>
        /// Returns int?, so the count may be null rather than a number.
        /// </summary>
        int? GetNumberOfDirtyObjects();

        string GenerateSourceCode(IObjectAdministration admin);

        string OpenEntity(IObjectAdministration admin, Entity targetObject);

        string CreateEntity(IObjectAdministration admin);

        string DeleteEntity(IObjectAdministration admin, Entity targetObject);

        string DeleteAllEntities(IObjectAdministration admin);

        string SortEntities(IObjectAdministration admin);

        string ShowDiagram(IObjectAdministration admin, ParameterForEntityDiagram parameter);

        string ExportAsXml(IObjectAdministration admin);

        string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter);

        string PreloadEntities(IObjectAdministration admin);

        /// <summary>
        /// Returns a bool rather than a string and takes the same ParameterForFolder type as
        /// ImportFromFolder below.
        /// </summary>
        bool ImportFromFolder_PrepareParameter(IObjectAdministration admin, ParameterForFolder parameter);

        string ImportFromFolder(IObjectAdministration admin, ParameterForFolder parameter);

        string MoveUpEntity(IObjectAdministration admin, Entity targetObject);

        string GenerateAndQuit(IObjectAdministration admin);

        string MoveDownEntity(IObjectAdministration admin, Entity targetObject);
    }
}
