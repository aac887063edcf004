/*
 * Fills Domäne from Homepage only while Domäne is empty. Anzeige shows Kurzform, or Name when
 * Kurzform is blank.
 */
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class Organisation : OrganisationBase, IOrganisation
{
    public void HomepageChanged(string previousValue, string newValue)
    {
        // An existing domain is never overwritten by a homepage change.
        if (!string.IsNullOrEmpty(Domäne))
        {
            return;
        }
        if (string.IsNullOrEmpty(Homepage))
        {
            return;
        }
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

    private void updateAnzeige()
    {
        Anzeige = string.IsNullOrWhiteSpace(Kurzform) ? Name : Kurzform;
    }
}
