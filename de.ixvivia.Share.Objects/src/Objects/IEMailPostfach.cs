/*
 * Internal contract for a mailbox object: change callbacks for its name, server and user name,
 * plus the action AlleKommunikationenLöschen run through an IObjectAdministration.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IEMailPostfach
    {
        void BezeichnungChanged(string previousValue, string newValue);
        void ServernameChanged(string previousValue, string newValue);
        void BenutzernameChanged(string previousValue, string newValue);
        string AlleKommunikationenLöschen(IObjectAdministration admin);
    }
}
