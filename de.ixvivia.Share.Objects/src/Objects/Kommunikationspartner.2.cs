/*
 * Keeps a cached list of the contact persons that can be chosen for this partner, limited to its
 * organisation. A change of organisation clears the cache, so the next call queries the database
 * again. A change of contact person refreshes the display text of the linked Ersteller,
 * Kommunikationspartner and Beobachter objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.Names;

namespace de.ixvivia.Share.Objects.Objects
{
    public class Kommunikationspartner: KommunikationspartnerBase, IKommunikationspartner
    {
        /// <summary>
        /// Cache for GetMöglicheAnsprechpersonen; null means it is not loaded yet or was reset.
        /// </summary>
        private IList<Ansprechperson> möglicheAnsprechpersonen;


        public void OrganisationChanged(Object previousValue, Object newValue)
        {
            resetMöglicheAnsprechpersonen();
        }

        public void AnsprechpersonChanged(Object previousValue, Object newValue)
        {
            Ersteller?.UpdateErstellerAnzeige();
            Kommunikationspartner?.UpdateKommunikationspartnerAnzeige();
            Beobachter?.UpdateBeobachterAnzeige();
        }

        public override IList<Ansprechperson> GetMöglicheAnsprechpersonen()
        {
            if (möglicheAnsprechpersonen != null)
                return möglicheAnsprechpersonen;
            // The condition ends with a space, so "order by" joins cleanly after it.
            var sql = "select x.* from " + AnsprechpersonBase.TableName + " x where 1=1 " + organisationBedingung() + "order by x.Vorname, x.Nachname";
            möglicheAnsprechpersonen = ObjectsUsingSql<Ansprechperson>(sql).Distinct().ToList();
            return möglicheAnsprechpersonen;
        }


        private void resetMöglicheAnsprechpersonen()
        {
            möglicheAnsprechpersonen = null;
        }

        private string organisationBedingung()
        {
            // With no organisation, only contact persons that have no organisation are listed, not
            // all of them.
            return Organisation == null ? "and x.Organisation is null " : string.Format("and x.Organisation={0} ", Organisation?.Id);
        }
    }
}
