/*
 * Fills in an organisation's domain from its e-mail address or homepage, but only while no domain
 * is set. It keeps the display text equal to the short form, or to the name when the short form is
 * blank. It opens communications management filtered to this organisation and looks organisations
 * up by domain.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Share.Objects.Names;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects.Objects
{
    public class Organisation: OrganisationBase, IOrganisation
    {
        public void Aktualisieren()
        {
            // An existing domain is never overwritten. The e-mail address takes priority over the
            // homepage.
            if (!string.IsNullOrEmpty(Domäne))
                return;
            if (!string.IsNullOrEmpty(EMailAdresse))
                Domäne = EMailAdresse.ExtractDomainFromEmailAddresse();
            else if (!string.IsNullOrEmpty(Homepage))
                Domäne = Homepage.ExtractDomainFromHomepage();
        }

        public void UpdateName(string name)
        {
            Name = name;
        }

        public void EMailAdresseChanged(string previousValue, string newValue)
        {
            if (!string.IsNullOrEmpty(Domäne))
                return;
            if (string.IsNullOrEmpty(EMailAdresse))
                return;
            Domäne = EMailAdresse.ExtractDomainFromEmailAddresse();
        }

        public void HomepageChanged(string previousValue, string newValue)
        {
            if (!string.IsNullOrEmpty(Domäne))
                return;
            if (string.IsNullOrEmpty(Homepage))
                return;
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

        /// <summary>
        /// If no VerwaltungVonKommunikationen object can be obtained, nothing is shown. Otherwise
        /// it is shown first, then its filters are cleared and this organisation is set, and
        /// finally it is saved with weak relations. It always returns null.
        /// </summary>
        public override string KommunikationenAnzeigen(IObjectAdministration admin)
        {
            var ko = OwnObject<VerwaltungVonKommunikationen>();
            if (ko == null)
                return null;
            admin.ShowObject(ko, FormViews.VerwaltungVonKommunikationen.VerwaltungVonKommunikationen_);
            ko.AlleFilterLöschen(admin);
            ko.Organisation = this;
            ko.WriteToDatabase(weakRelations: true);
            return null;
        }

        /// <summary>
        /// An empty domain returns null without running a query. Otherwise the value goes through
        /// ToSqlString before it is placed between quotes.
        /// </summary>
        public static Organisation FindByDomäne(string domäne)
        {
            if (string.IsNullOrEmpty(domäne))
                return null;
            var sql = "select x.* from " + OrganisationBase.TableName + " x where x.Domäne='" + domäne.ToSqlString() + "'";
            return ObjectUsingSql<Organisation>(sql);
        }

        
        private void updateAnzeige()
        {
            // For example, Kurzform "  " with Name "Muster" gives Anzeige "Muster", because a
            // short form made only of whitespace counts as absent.
            Anzeige = string.IsNullOrWhiteSpace(Kurzform) ? Name : Kurzform;
        }
    }
}
