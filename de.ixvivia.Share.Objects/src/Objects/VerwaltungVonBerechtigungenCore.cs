/*
 * Declares VerwaltungVonBerechtigungenCore on its base class and interface; it adds no members to
 * the base class.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Objects;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Share.Objects.Objects
{
    public class VerwaltungVonBerechtigungenCore : VerwaltungVonBerechtigungenCoreBase, IVerwaltungVonBerechtigungenCore
    {
    }
}
