/*
 * Adds no members of its own; all behaviour is inherited from VerwaltungVonBenutzerCoreBase.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using System;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public class VerwaltungVonBenutzerCore : VerwaltungVonBenutzerCoreBase, IVerwaltungVonBenutzerCore
    {
    }
}
