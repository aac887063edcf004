/*
 * Loads the service configurations of one solution with a single SQL query. Rows are filtered by
 * the solution's Id and sorted ascending by their display text.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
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
using de.ixvivia.SolutionManager.Objects.Names.Attributes;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    [Serializable]
    public class Dienstkonfiguration : DienstkonfigurationBase, IDienstkonfiguration
    {
        #region Business

        /// <summary>
        /// Provides all objects.
        /// </summary>
        /// <param name="lösung">The solution for which all objects are determined.</param>
        /// <returns>The determined objects.</returns>
        public static IList<Dienstkonfiguration> AllObjects(Lösung lösung)
        {
            // A null solution yields null rather than an empty list, so callers have to check for
            // null.
            if (lösung == null)
                return null;

            // The solution Id is written into the SQL text. The column list comes from
            // GetColumnNamesAsString with the table alias x, which the where and order by clauses
            // also use.
            return ObjectsUsingSql($@"select
   {GetColumnNamesAsString("x")}
from
   {TableName} x
where
   x.{Names.Attributes.Dienstkonfiguration.Lösung}={lösung.Id}
order by
   x.{Names.Attributes.Dienstkonfiguration.Anzeige} asc");
        }

        #endregion
    }
}
