/*
 * Keeps two derived fields of an organisation in step with the fields they come from. Domäne is
 * filled from the e-mail address or the homepage, but only while it is still empty. Anzeige
 * follows Kurzform and falls back to Name. A static lookup finds an organisation by its Domäne.
 */
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Progress.Objects.Objects
{
    public class Organisation : OrganisationBase, IOrganisation
    {
        public void UpdateName(string name)
        {
            Name = name;
        }

        public void EMailAdresseChanged(string previousValue, string newValue)
        {
            // The handlers ignore their arguments and read the current properties. Once Domäne
            // holds a value, later e-mail or homepage changes leave it as it is, so whichever
            // source is set first while Domäne is empty decides it.
            if (!string.IsNullOrEmpty(Domäne)) return;
            if (string.IsNullOrEmpty(EMailAdresse)) return;
            Domäne = EMailAdresse.ExtractDomainFromEmailAddresse();
        }
        public void HomepageChanged(string previousValue, string newValue)
        {
            if (!string.IsNullOrEmpty(Domäne)) return;
            if (string.IsNullOrEmpty(Homepage)) return;
            Domäne = Homepage.ExtractDomainFromHomepage();
        }
        public void KurzformChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }
        public void NameChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        public static Organisation FindByDomäne(string domäne)
        {
            if (string.IsNullOrEmpty(domäne)) return null;
            // Null or empty input returns null without running a query; if several organisations
            // share a domain, the first in the returned list is used.
            return ObjectsByValue("Domäne", domäne)?.FirstOrDefault();
        }

        private void updateAnzeige()
        {
            // A whitespace-only Kurzform counts as missing: Kurzform " " with Name "X" gives
            // Anzeige "X", while Kurzform "K" gives "K".
            Anzeige = string.IsNullOrWhiteSpace(Kurzform) ? Name : Kurzform;
        }
    }
}
