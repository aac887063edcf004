/*
 * Declares an internal contract with getters for a Server list, an Organisation list and a display
 * string, plus five operations on the server list.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects {
    using System.Collections.Generic;

    using de.ixvivia.Charis.Interfaces;
    using de.ixvivia.Charis.Objects;

    internal interface IVerwaltungVonServer {
        IList<Server> GetServer();
        IList<Organisation> GetErlaubteOrgniasationen();
        string GetAnzeige();
        /// <summary>
        /// The five operations have the same signature: an IObjectAdministration is their only
        /// argument and a string is their only result.
        /// </summary>
        string ServerAusServerÖffnen(IObjectAdministration admin);
        string ServerInServerAnlegen(IObjectAdministration admin);
        string ServerAusServerLöschen(IObjectAdministration admin);
        string ServerAusServerNachOben(IObjectAdministration admin);
        string ServerAusServerNachUnten(IObjectAdministration admin);
    }
}
