/*
 * Declares two internal interfaces. IEMailPostfach has change callbacks for three string
 * properties plus one action, AlleKommunikationenLöschen. IVerwaltungVonEMailPostfächer has the
 * five actions to open, create, delete and reorder mailboxes, named without the Aus/In infix.
 * Every action takes an IObjectAdministration and returns a string.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools.Core;
using de.ixvivia.Charis.Tools.Core.Collections;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IEMailPostfach
    {
        void BezeichnungChanged(string previousValue, string newValue);
        void ServernameChanged(string previousValue, string newValue);
        void BenutzernameChanged(string previousValue, string newValue);

        string AlleKommunikationenLöschen(IObjectAdministration admin);
    }

    internal interface IVerwaltungVonEMailPostfächer
    {
        string EMailPostfachÖffnen(IObjectAdministration admin);
        string EMailPostfachAnlegen(IObjectAdministration admin);
        string EMailPostfachLöschen(IObjectAdministration admin);
        string EMailPostfachNachOben(IObjectAdministration admin);
        string EMailPostfachNachUnten(IObjectAdministration admin);
    }
}
