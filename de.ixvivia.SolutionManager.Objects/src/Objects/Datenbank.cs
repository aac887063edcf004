/*
 * Keeps values derived from a database record's references up to date. A change of organisation
 * clears the chosen solution and sets the team password from the organisation's Loid. A change of
 * solution sets the application key from the solution's Loid.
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
    [Serializable]
    public class Datenbank : DatenbankBase, IDatenbank
    {
        #region Lifecycle

        public void OrganisationChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue)
        {
            updateLösung();
            updateTeamPasswort();
        }

        public void LösungChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue)
        {
            updateApplicationKey();
        }

        #endregion

        #region Business

        /// <summary>
        /// Legt den Application Key fest.
        /// </summary>
        private void updateApplicationKey()
        {
            // If the solution or its Loid is missing, the null-conditionals make the key null
            // instead of throwing.
            ApplicationKey = Lösung?.Loid?.ToString("D");
        }

        /// <summary>
        /// Legt das Team Passwort fest.
        /// </summary>
        private void updateTeamPasswort()
        {
            // The same rule applies here: without an organisation or a Loid, the team password
            // becomes null.
            TeamPasswort = Organisation?.Loid?.ToString("D");
        }

        /// <summary>
        /// Die Lösung wird leer gemacht.
        /// </summary>
        private void updateLösung()
        {
            Lösung = null;
        }

        #endregion
    }
}
