/*
 * Keeps an organisation's derived fields in step with its edits. Domäne is filled once, from the
 * e-mail address or else from the homepage, and Anzeige follows Kurzform or Name. The change
 * handlers react to single edits, and Aktualisieren fills Domäne in one pass. None of them
 * replaces a Domäne that is already set. The class can also open the communications view filtered
 * to itself, and it looks organisations up by Domäne.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Share.Objects.Objects;
using de.ixvivia.Share.Objects.Names;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;

namespace de.ixvivia.Share.Objects.Objects
{
    public class Organisation : OrganisationBase, IOrganisation
    {
        /// <summary>
        /// When both are set, the e-mail address wins over the homepage. Unlike the change
        /// handlers, this path stores the domain without the IstPublicDomäne check.
        /// </summary>
        public void Aktualisieren()
        {
            if (!string.IsNullOrEmpty(Domäne))
            {
                return;
            }

            if (!string.IsNullOrEmpty(EMailAdresse))
            {
                Domäne = EMailAdresse.ExtractDomainFromEmailAddresse();
                return;
            }

            if (!string.IsNullOrEmpty(Homepage))
            {
                Domäne = Homepage.ExtractDomainFromHomepage();
                return;
            }
        }

        public void UpdateName(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Both arguments are ignored and the current EMailAdresse is read. A domain for which
        /// DomäneHelper.IstPublicDomäne is true is not stored, so Domäne stays empty and a later
        /// homepage change can still fill it.
        /// </summary>
        public void EMailAdresseChanged(string previousValue, string newValue)
        {
            if (!string.IsNullOrEmpty(Domäne))
            {
                return;
            }

            if (string.IsNullOrEmpty(EMailAdresse))
            {
                return;
            }

            var domäne = EMailAdresse.ExtractDomainFromEmailAddresse();
            if (DomäneHelper.IstPublicDomäne(domäne))
            {
                return;
            }

            Domäne = domäne;
        }

        /// <summary>
        /// Follows the same rules as EMailAdresseChanged, with the domain taken from Homepage.
        /// </summary>
        public void HomepageChanged(string previousValue, string newValue)
        {
            if (!string.IsNullOrEmpty(Domäne))
            {
                return;
            }

            if (string.IsNullOrEmpty(Homepage))
            {
                return;
            }

            var domäne = Homepage.ExtractDomainFromHomepage();
            if (DomäneHelper.IstPublicDomäne(domäne))
            {
                return;
            }

            Domäne = domäne;

        }

        public void KurzformChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        public void NameChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        public override string KommunikationenAnzeigen(IObjectAdministration admin)
        {
            var view = OwnObject<VerwaltungVonKommunikationen>();
            if (view == null)
            {
                return null;
            }

            // Filters are reset before this organisation is assigned, because AlleFilterLöschen
            // clears Organisation.
            admin.ShowObject(view, FormViews.VerwaltungVonKommunikationen.VerwaltungVonKommunikationen_);
            view.AlleFilterLöschen(admin);
            view.Organisation = this;
            view.WriteToDatabase();
            return null;
        }

        /// <summary>
        /// Null or empty input returns null without a query. Otherwise the result is the
        /// Organisation whose Domäne column equals the value.
        /// </summary>
        public static Organisation FindByDomäne(string domäne)
        {
            if (string.IsNullOrEmpty(domäne))
            {
                return null;
            }

            return ObjectUsingSql<Organisation>($"select x.* from {OrganisationBase.TableName} x " +
                $"where x.Domäne='{domäne.ToSqlString()}'");
        }

        /// <summary>
        /// A Kurzform that is null or only whitespace falls back to Name. Both the Kurzform and the
        /// Name change handlers call this.
        /// </summary>
        private void updateAnzeige()
        {
            Anzeige = string.IsNullOrWhiteSpace(Kurzform) ? Name : Kurzform;
        }
    }
}
