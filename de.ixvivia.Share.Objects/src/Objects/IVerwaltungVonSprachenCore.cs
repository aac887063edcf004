/*
 * Declares an internal contract of five operations on Language objects, named for opening,
 * creating, deleting and moving one up or down. Each takes an IObjectAdministration and returns a
 * string.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using System.Text.Json;
using CsvHelper;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IVerwaltungVonSprachenCore
    {
        string SpracheAusSprachenÖffnen(IObjectAdministration admin, Language targetObject);
        string SpracheInSprachenAnlegen(IObjectAdministration admin);
        string SpracheAusSprachenLöschen(IObjectAdministration admin, Language targetObject);
        /// <summary>
        /// The interface holds no list or position, so any ordering these moves change is kept by
        /// the implementation.
        /// </summary>
        string SpracheAusSprachenNachOben(IObjectAdministration admin, Language targetObject);
        string SpracheAusSprachenNachUnten(IObjectAdministration admin, Language targetObject);
    }
}
