/*
 * Lists the communications whose UrsprünglicherBetreff equals this history's Betreff, filtered by
 * direction flags and the hidden flag, newest first, and opens the selected one in a form.
 * GetKommunikationen rebuilds its where clause from richtungBedingung and ausgeblendetBedingung on
 * every call, and GetAnzeige shows the count of that list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Names;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Kommunikationsverlauf
    /// </summary>
    public class Kommunikationsverlauf : KommunikationsverlaufBase, IKommunikationsverlauf
    {
        public override string KommunikationÖffnen(IObjectAdministration admin, Kommunikation targetObject)
        {
            // Only the current selection in the Kommunikationen list is opened; with nothing
            // selected the action does nothing.
            Kommunikation row = admin.SelectedRow(nameof(Kommunikationen)) as Kommunikation;
            if (row is null)
            {
                return null;
            }
            // Rows with a NachrichtenId open in the read-only view, all others in the editable
            // view; the whole list is passed along with the row.
            admin.ShowObject(row,
                row.NachrichtenId is null ? Names.FormViews.Kommunikation.Kommunikation_ : Names.FormViews.Kommunikation.KommunikationKommunikationReadOnly,
                admin.GetObjectList(nameof(Kommunikationen)));
            return null;
        }

        public override string AlleFilterLöschen(IObjectAdministration admin)
        {
            EingängeAnzeigen = true;
            AusgängeAnzeigen = true;
            InterneAnzeigen = true;
            // Null instead of false: ausgeblendetBedingung treats anything but true as "exclude
            // hidden rows".
            AuchAusgeblendeteAnzeigen = null;
            return null;
        }

        public override IList<Kommunikation> GetKommunikationen()
        {
            string sql =
                $"select {Kommunikation.GetColumnNamesAsString("x")} " +
                $"from {KommunikationBase.TableName} x " +
                $"where x.UrsprünglicherBetreff='{Betreff.ToSqlString()}' {richtungBedingung()}{ausgeblendetBedingung()}";
            // Both condition helpers end in a space or give null, which interpolates as empty, so
            // "order by" can follow directly.
            return ObjectsUsingSql<Kommunikation>(sql + "order by x.Zeitpunkt desc");
        }

        public override string GetAnzeige() =>
            Kommunikationen?.Count.ToDisplayStringDe();

        private string richtungBedingung()
        {
            // Only explicit false on all three selects rows without a direction; if all three are
            // null, the clause becomes "and (1=2) " and matches nothing.
            if (AusgängeAnzeigen == false && EingängeAnzeigen == false && InterneAnzeigen == false)
            {
                return "and (x.Richtung is null or x.Richtung='')";
            }
            StringBuilder result = new StringBuilder();
            // Seeding with 1=2 lets every enabled direction be added as " or …"; e.g. only
            // EingängeAnzeigen true gives "and (1=2 or x.Richtung='Eingang') ".
            result.Append("and (1=2");
            if (AusgängeAnzeigen == true)
            {
                result.Append(" or x.Richtung='Ausgang'");
            }
            if (EingängeAnzeigen == true)
            {
                result.Append(" or x.Richtung='Eingang'");
            }
            if (InterneAnzeigen == true)
            {
                result.Append(" or x.Richtung='Intern'");
            }
            result.Append(") ");
            return result.ToString();
        }

        /// <summary>
        /// Hidden rows are excluded unless the flag is true; a null Ausgeblendet counts as visible.
        /// </summary>
        private string ausgeblendetBedingung()
            => AuchAusgeblendeteAnzeigen == true ? null : "and (x.Ausgeblendet is null or x.Ausgeblendet=0) ";
    }
}
