/*
 * Supplies the communication-history behaviour: it opens the selected communication, resets the
 * view filters, and loads the communications whose original subject equals Betreff, filtered by
 * direction and hidden state and ordered newest first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Hints;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.AdditionalFunctions;

namespace de.ixvivia.Share.Objects.Objects {
    /// <summary>
    ///     This class extends <see cref="KommunikationsverlaufBase" />, which is generated together with the schema.
    /// </summary>
    public class Kommunikationsverlauf : KommunikationsverlaufBase, IKommunikationsverlauf {

        public override string KommunikationÖffnen(IObjectAdministration admin) {
            var kommunikation = admin.SelectedRow("Kommunikationen") as Kommunikation;
            if (kommunikation == null) return null;
            // Entries with a NachrichtenId open in the read-only view.
            admin.ShowObject(kommunikation, kommunikation.NachrichtenId.HasValue ? "Kommunikation read-only" : "Kommunikation", admin.GetObjectList(nameof(Kommunikationen)));
            return null;
        }

        public override string AlleFilterLöschen(IObjectAdministration admin) {
            EingängeAnzeigen = true;
            AusgängeAnzeigen = true;
            InterneAnzeigen = true;
            // ausgeblendetBedingung treats null as not true, so clearing the filters hides hidden
            // entries again.
            AuchAusgeblendeteAnzeigen = null;
            return null;
        }


        public override IList<Kommunikation> GetKommunikationen() {
            // Each condition method returns a fragment starting with and, which is appended after
            // the subject match.
            string sql = "select " + Kommunikation.GetColumnNamesAsString("x") + " from " + KommunikationBase.TableName + " x " +
                         "where x.UrsprünglicherBetreff='" + Betreff.ToSqlString() + "' " + richtungBedingung() + ausgeblendetBedingung() +
                         "order by x.Zeitpunkt desc";
            return ObjectsUsingSql<Kommunikation>(sql);
        }

        public override string GetAnzeige() {
            return Kommunikationen?.Count.ToDisplayStringDe();
        }

        private string richtungBedingung() {
            // Entries without a direction are shown only when all three flags are explicitly
            // false.
            if (AusgängeAnzeigen == false && EingängeAnzeigen == false && InterneAnzeigen == false) return "and (x.Richtung is null or x.Richtung='')";
            var conditions = new StringBuilder();
            // 1=2 seeds the or chain, and null flags add nothing. With all three flags null the
            // result is and (1=2), so the list is empty. With only Ausgänge true it is and (1=2 or
            // x.Richtung='Ausgang').
            conditions.Append("and (1=2");
            if (AusgängeAnzeigen == true) conditions.Append(" or x.Richtung='Ausgang'");
            if (EingängeAnzeigen == true) conditions.Append(" or x.Richtung='Eingang'");
            if (InterneAnzeigen == true) conditions.Append(" or x.Richtung='Intern'");
            conditions.Append(") ");
            return conditions.ToString();
        }

        private string ausgeblendetBedingung() {
            return AuchAusgeblendeteAnzeigen == true ? null : "and (x.Ausgeblendet is null or x.Ausgeblendet=0) ";
        }
    }
}
