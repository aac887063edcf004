/*
 * Declares VerwaltungVonSpaltenkonfigurationen on its base class and interface, with no members
 * added in the body.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
    public class VerwaltungVonSpaltenkonfigurationen : VerwaltungVonSpaltenkonfigurationenBase, IVerwaltungVonSpaltenkonfigurationen
    {
    }
}
