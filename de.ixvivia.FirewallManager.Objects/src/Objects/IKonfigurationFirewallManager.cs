/*
 * Declares five operations on the permanently allowed hosts list (open, add, delete, move up and
 * move down an entry), each taking the IObjectAdministration that shows the list and returning a
 * string.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using de.ixvivia.FirewallManager.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;

internal interface IKonfigurationFirewallManager
{
    string EntfernterHostAusPermanentErlaubteHostsÖffnen(IObjectAdministration admin);
    string EntfernterHostInPermanentErlaubteHostsAnlegen(IObjectAdministration admin);
    string EntfernterHostAusPermanentErlaubteHostsLöschen(IObjectAdministration admin);
    string EntfernterHostAusPermanentErlaubteHostsNachOben(IObjectAdministration admin);
    string EntfernterHostAusPermanentErlaubteHostsNachUnten(IObjectAdministration admin);
}
