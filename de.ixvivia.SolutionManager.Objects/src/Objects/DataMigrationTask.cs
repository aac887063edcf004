/*
 * Declares the serializable concrete DataMigrationTask class, which joins DataMigrationTaskBase
 * with the IDataMigrationTask contract and adds no members of its own.
 */
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.DatabaseManager.Core;
using Entity = de.ixvivia.Charis.Objects.Objects.Entity;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using JsonSerializerOptions = System.Text.Json.JsonSerializerOptions;
using JsonSerializer = System.Text.Json.JsonSerializer;
using static de.ixvivia.SolutionManager.Objects.Names.DatabaseTables;
using de.ixvivia.Charis.Tools;
using System.Text.Json;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    /// <summary>
    /// SerializableAttribute is not inherited from a base class, so this subclass repeats it for
    /// its own instances.
    /// </summary>
    [Serializable]
    public class DataMigrationTask : DataMigrationTaskBase, IDataMigrationTask
    {
    }
}
