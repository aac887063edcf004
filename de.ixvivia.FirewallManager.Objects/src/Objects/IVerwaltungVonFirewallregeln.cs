/*
 * Declares getters for the allowed organisations, the allowed servers, the display text and the
 * Firewallregel list, and five operations to open, add, delete, move up and move down a rule in
 * that list. It also declares the bulk operations AlleRegelnAufRegeländerungenPrüfen,
 * AlleRegeländerungenAnwenden, AlleRegelnAktivieren and AlleRegelnDeaktivieren.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using System.Collections.Generic;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface IVerwaltungVonFirewallregeln
{
    IList<Organisation> GetErlaubteOrganisationen();
    IList<Server> GetErlaubteServer();
    string GetAnzeige();
    IList<Firewallregel> GetFirewallregeln();
    string FirewallregelAusFirewallregelnÖffnen(IObjectAdministration admin);
    string FirewallregelInFirewallregelnAnlegen(IObjectAdministration admin);
    string FirewallregelAusFirewallregelnLöschen(IObjectAdministration admin);
    string FirewallregelAusFirewallregelnNachOben(IObjectAdministration admin);
    string FirewallregelAusFirewallregelnNachUnten(IObjectAdministration admin);
    /// <summary>
    /// Every operation here takes an IObjectAdministration and returns a string, like the row
    /// operations in VerwaltungVonServerBase.
    /// </summary>
    string AlleRegelnAufRegeländerungenPrüfen(IObjectAdministration admin);
    string AlleRegeländerungenAnwenden(IObjectAdministration admin);
    string AlleRegelnAktivieren(IObjectAdministration admin);
    string AlleRegelnDeaktivieren(IObjectAdministration admin);
}
