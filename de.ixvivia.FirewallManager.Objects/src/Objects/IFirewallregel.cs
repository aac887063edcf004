/*
 * Declares the members a Firewallregel object offers: change hooks that receive the previous and
 * new value of one attribute, getters for the allowed organisations, the allowed servers and the
 * display text, and operations that take an IObjectAdministration and return a string. In the
 * shown VerwaltungVonServerBase, operations of this shape act on the admin's selected row and
 * return null.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using System;
using System.Collections.Generic;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface IFirewallregel
{
    void ServerChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue);
    void ServernameChanged(string previousValue, string newValue);
    void InstanznameChanged(string previousValue, string newValue);
    void ProgrammpfadChanged(string previousValue, string newValue);
    void AlleHostsErlaubenChanged(bool? previousValue, bool? newValue);
    void PortChanged(int? previousValue, int? newValue);
    void ProtokollChanged(string previousValue, string newValue);
    IList<Organisation> GetErlaubteOrganisationen();
    IList<Server> GetErlaubteServer();
    string GetAnzeige();
    /// <summary>
    /// The five EntfernterHost operations form one set: open, add, delete, move up and move down an
    /// entry of the allowed hosts list.
    /// </summary>
    string EntfernterHostAusErlaubteHostsÖffnen(IObjectAdministration admin);
    string EntfernterHostInErlaubteHostsAnlegen(IObjectAdministration admin);
    string EntfernterHostAusErlaubteHostsLöschen(IObjectAdministration admin);
    string EntfernterHostAusErlaubteHostsNachOben(IObjectAdministration admin);
    string EntfernterHostAusErlaubteHostsNachUnten(IObjectAdministration admin);
    string Aktivieren(IObjectAdministration admin);
    string Deaktivieren(IObjectAdministration admin);
}
