/*
 * Adds no members of its own; behaviour is inherited from VerwaltungVonBerechtigungenCoreBase.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public class VerwaltungVonBerechtigungenCore : VerwaltungVonBerechtigungenCoreBase, IVerwaltungVonBerechtigungenCore
    {
    }
}
