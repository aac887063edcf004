/*
 * Keeps a cached list of contact persons (Ansprechperson) that can be chosen for this
 * communication partner, limited to its Organisation, and refreshes dependent display texts.
 * OrganisationChanged empties the cache, so the next GetMöglicheAnsprechpersonen call queries
 * again using the new organisation condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Kommunikationspartner
    /// </summary>
    public class Kommunikationspartner : KommunikationspartnerBase, IKommunikationspartner
    {
        //===============public===============

        #region Event Management

        /// <summary>
        /// OrganisationChanged
        /// </summary>
        public void OrganisationChanged(Object previousValue, Object newValue)
        {
            // Without clearing the cache, the persons of the previous organisation would keep
            // being returned.
            resetMöglicheAnsprechpersonen();
        }

        /// <summary>
        /// AnsprechpersonChanged
        /// </summary>
        public void AnsprechpersonChanged(Object previousValue, Object newValue)
        {
            // Creator, conversation partner and observer each rebuild their display text; any of
            // them that is null is skipped.
            Ersteller?.UpdateErstellerAnzeige();
            Gesprächspartner?.UpdateKommunikationspartnerAnzeige();
            Beobachter?.UpdateBeobachterAnzeige();
        }

        #endregion Event Management

        #region Content Management

        /// <summary>
        /// Returns the cached list when present, otherwise queries and caches it; a partner without
        /// organisation only sees persons that have none either.
        /// </summary>
        public override IList<Ansprechperson> GetMöglicheAnsprechpersonen()
        {
            if (möglicheAnsprechpersonen is not null)
            {
                return möglicheAnsprechpersonen;
            }
            string sql =
                $"select x.* from {AnsprechpersonBase.TableName} x where 1=1 " +
                organisationBedingung() +
                $"order by x.Vorname, x.Nachname";
            // Distinct drops duplicate objects before caching; an empty result is cached too and
            // is not queried again until the next reset.
            möglicheAnsprechpersonen = ObjectsUsingSql<Ansprechperson>(sql).Distinct().ToList();
            return möglicheAnsprechpersonen;
        }

        #endregion Content Management

        private void resetMöglicheAnsprechpersonen()
        {
            möglicheAnsprechpersonen = null;
        }

        private string organisationBedingung()
        {
            if (Organisation is not null)
            {
                // Example: an organisation with Id 42 yields "and x.Organisation=42 "; the
                // trailing space keeps the following "order by" separate.
                return $"and x.Organisation={Organisation?.Id} ";
            }
            else
            {
                return $"and x.Organisation is null ";
            }
        }

        //===============private===============

        /// <summary>
        /// möglicheAnsprechpersonen
        /// </summary>
        private IList<Ansprechperson> möglicheAnsprechpersonen;

    }
}
