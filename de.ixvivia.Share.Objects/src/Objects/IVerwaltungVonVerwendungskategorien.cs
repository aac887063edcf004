/*
 * Declares an internal contract for Verwendungskategorie objects, shaped like the Language
 * operations: open, create, delete, and move up or down. Each takes an IObjectAdministration and
 * returns a string.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Intrinsics.X86;
using System.Text.Json;
using CsvHelper;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface IVerwaltungVonVerwendungskategorien
    {
        string VerwendungskategorieAusVerwendungskategorienÖffnen(IObjectAdministration admin, Verwendungskategorie targetObject);
        /// <summary>
        /// Create receives no Verwendungskategorie; the other four operations name their target
        /// explicitly.
        /// </summary>
        string VerwendungskategorieInVerwendungskategorienAnlegen(IObjectAdministration admin);
        string VerwendungskategorieAusVerwendungskategorienLöschen(IObjectAdministration admin, Verwendungskategorie targetObject);
        /// <summary>
        /// Position is not part of this contract, so the implementation owns the order these moves
        /// change.
        /// </summary>
        string VerwendungskategorieAusVerwendungskategorienNachOben(IObjectAdministration admin, Verwendungskategorie targetObject);
        string VerwendungskategorieAusVerwendungskategorienNachUnten(IObjectAdministration admin, Verwendungskategorie targetObject);
    }
}
