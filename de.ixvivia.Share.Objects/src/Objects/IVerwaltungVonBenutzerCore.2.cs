/*
 * Declares an internal interface with a display getter, a getter returning IList<User>, and
 * actions to open, create and delete. Unlike the other administration interfaces here, it has no
 * NachOben or NachUnten reordering.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IVerwaltungVonBenutzerCore
    {
        string GetAnzeige();
        IList<User> GetBenutzer();
        string BenutzerAusBenutzerÖffnen(IObjectAdministration admin);
        string BenutzerInBenutzerAnlegen(IObjectAdministration admin);
        string BenutzerAusBenutzerLöschen(IObjectAdministration admin);
    }
}
