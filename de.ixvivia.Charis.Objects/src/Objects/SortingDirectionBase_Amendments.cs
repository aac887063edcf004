/*
 * Supplies the two fixed sorting directions, each looked up by its Loid in the model database, and
 * the entity name used for this type.
 */
using System.Data.Common;
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Models;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Charis.Objects.Objects
{
    public partial class SortingDirectionBase
    {
        /// <summary>
        /// Sortierung aufsteigend
        /// </summary>
        public static SortingDirection Ascending => ObjectByLoid(new Guid("828ac3bf-9d6b-410a-93c6-6fbdbae5c4fb"), DatabaseSettings.ModelDatabase);

        /// <summary>
        /// Sortierung absteigend
        /// </summary>
        public static SortingDirection Descending => ObjectByLoid(new Guid("4517ff20-f4f7-4ba3-884d-d8fb04f88c83"), DatabaseSettings.ModelDatabase);

        /// <summary>
        /// Each read of Ascending or Descending evaluates its expression again and calls
        /// ObjectByLoid anew; a missing record yields null.
        /// </summary>
        public override string EntityName
        {
            get => "sorting direction";
        }
    }
}
