using System.IO;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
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
using System.Net;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    /// <summary>
    /// Settings bound to one machine, found by matching the stored host name against this machine's
    /// DNS host name.
    /// </summary>
    [Serializable]
    public class HostAbhängigeEinstellungenSolutionManager : HostAbhängigeEinstellungenSolutionManagerBase, IHostAbhängigeEinstellungenSolutionManager
    {
        #region Statics

        /// <summary>
        /// The name of this host.
        /// </summary>
        private static readonly string hostname = Dns.GetHostEntry("").HostName;

        #endregion

        #region Lifecycle

        /// <inheritdoc/>
        public override void InitializeNewObject()
        {
            base.InitializeNewObject();

            // Set again from DNS rather than the cached field.
            Hostname = Dns.GetHostEntry("").HostName;
        }

        #endregion

        #region Static Business

        /// <summary>
        /// Assures a valid host-dependent settings object.
        /// </summary>
        public static void Assure()
        {
            // Creates at most one record for this host, below the own personal settings; when no
            // personal settings exist nothing is created.
            if (GetOwn() != null)
                return;

            var hostAbhängigeEinstellungenSolutionManager = OwnObject<PersönlicheEinstellungenSolutionManager>()?.NewComposition<HostAbhängigeEinstellungenSolutionManager>(Names.Attributes.HostAbhängigeEinstellungenSolutionManager.PersönlicheEinstellungenSolutionManager);

            if (hostAbhängigeEinstellungenSolutionManager == null)
                return;

            hostAbhängigeEinstellungenSolutionManager.Hostname = hostname;
            hostAbhängigeEinstellungenSolutionManager.StammverzeichnisFürLösungen = getDefaultStammverzeichnisFürLösungen();
            hostAbhängigeEinstellungenSolutionManager.WriteToDatabase(true);
        }

        /// <summary>
        /// Provides a default folder for the root of your solution. 
        /// It will contain as sub-directories a directory for every solution.
        /// </summary>
        /// <returns>The default folder.</returns>
        private static string getDefaultStammverzeichnisFürLösungen()
        {
            // For example a profile folder of C:\Users\x gives C:\Users\x\source\repos.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "source", "repos");
        }

        /// <summary>
        /// Provides your own host-dependent settings. Or null, if you have no host-dependent settings record for our host or if there are no own persönliche Einstellungen.
        /// </summary>
        /// <returns>The host-dependent settings or null.</returns>
        public static HostAbhängigeEinstellungenSolutionManager GetOwn()
        {
            var persönlicheEinstellungen = OwnObject<PersönlicheEinstellungenSolutionManager>();
            if (persönlicheEinstellungen == null)
                return null;

            // The host name comparison is exact and case-sensitive; the first match wins if there
            // are duplicates.
            return persönlicheEinstellungen.HostAbhängigeEinstellungen?.FirstOrDefault(x => Equals(x.Hostname, hostname));
        }

        /// <summary>
        /// Provides a value indicating whether the own host-dependent settings are valid.
        /// </summary>
        [DisallowNull]
        public static bool IsValid => !string.IsNullOrWhiteSpace(GetOwn()?.StammverzeichnisFürLösungen);

        #endregion
    }
}
