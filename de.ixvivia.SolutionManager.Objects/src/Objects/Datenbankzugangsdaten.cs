/*
 * Holds connection data for a database server and checks whether it is complete. Server and
 * database name are required in every case. User name and password are required only when
 * authentication is needed, which is the opposite of integrated security. The two init methods
 * copy the configured defaults for model or user databases into this object and store it at once.
 * A server name entered as server\instance is split on change, and GetHost joins the two parts
 * again.
 */
using System;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.DatabaseManager.Core;
using Entity = de.ixvivia.Charis.Objects.Objects.Entity;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using JsonSerializerOptions = System.Text.Json.JsonSerializerOptions;
using JsonSerializer = System.Text.Json.JsonSerializer;
using static de.ixvivia.SolutionManager.Objects.Names.DatabaseTables;
using System.Data.Common;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    [Serializable]
    public class Datenbankzugangsdaten : DatenbankzugangsdatenBase, IDatenbankzugangsdaten
    {
        #region Business

        public bool IsValid()
        {
            // The test uses != true, so a null AuthentifizierungErforderlich counts as false and
            // only server and database name are checked.
            if (AuthentifizierungErforderlich != true)
                return !string.IsNullOrWhiteSpace(Servername) && !string.IsNullOrWhiteSpace(Datenbankname);
            else
                return !string.IsNullOrWhiteSpace(Servername) && !string.IsNullOrWhiteSpace(Datenbankname) && !string.IsNullOrWhiteSpace(Benutzername) && !string.IsNullOrWhiteSpace(Passwort);
        }

        /// <summary>
        /// Initializes these database access data for the model database from the configuration.
        /// </summary>
        public void InitModelldatenbankFromKonfiguration()
        {
            var konfiguration = AssureObject<KonfigurationSolutionManager>();
            DeepCopyFrom(konfiguration.StandardwerteFürModelldatenbanken);
            WriteToDatabase(true);
        }

        /// <summary>
        /// Initializes these database access data for a user database from the configuration.
        /// </summary>
        public void InitBenutzerdatenbankFromKonfiguration()
        {
            var konfiguration = AssureObject<KonfigurationSolutionManager>();
            DeepCopyFrom(konfiguration.StandardwerteFürBenutzerdatenbanken);
            WriteToDatabase(true);
        }

        /// <summary>
        /// Provides the hostname of the database server.
        /// </summary>
        /// <returns>The hostname of the database server.</returns>
        public string GetHost()
        {
            // Example: server "db01" with instance "SQL1" gives "db01\SQL1"; a blank instance
            // gives "db01" alone.
            if (string.IsNullOrWhiteSpace(Instanzname))
                return this.Servername;
            else
                return Servername + @"\" + Instanzname;
        }

        #endregion

        #region Lifecycle

        public void ServernameChanged(string previousValue, string newValue)
        {
            if (string.IsNullOrWhiteSpace(Servername))
                return;
            if (!Servername.Contains(@"\"))
                return;

            // Example: "db01\SQL1" becomes server db01 and instance SQL1. RemoveEmptyEntries
            // leaves "db01\" with one field, so the value stays unchanged. A third part is
            // ignored.
            var fields = Servername.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length < 2)
                return;

            Servername = fields[0];
            Instanzname = fields[1];
        }

        #endregion

        #region Generated

        /// <inheritdoc />
        public override bool? GetAuthentifizierungErforderlich()
        {
            // A null IntegrierteSicherheit counts as not integrated, so authentication is then
            // required.
            return IntegrierteSicherheit != true;
        }

        #endregion
    }
}
