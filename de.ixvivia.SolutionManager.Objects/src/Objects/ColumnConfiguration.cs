/*
 * Declares the serializable concrete ColumnConfiguration class, which joins
 * ColumnConfigurationBase with the IColumnConfiguration contract and adds no members of its own.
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

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    /// <summary>
    /// SerializableAttribute is not inherited from a base class, so it is stated again on this
    /// subclass.
    /// </summary>
    [Serializable]
    public class ColumnConfiguration : ColumnConfigurationBase, IColumnConfiguration
    {
    }
}
