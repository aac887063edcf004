using System;
using System.Linq;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Organisation whose display name prefers the short form over the full name, and whose namespace
/// is its domain in reversed order.
/// </summary>
public class Organisation : OrganisationBase, IOrganisation
{
    public void HomepageChanged(string previousValue, string newValue)
    {
        // A domain already set is never overwritten from the homepage.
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

    /// <summary>
    /// The namespace is the domain in reversed order, for example "ixvivia.de" gives "de.ixvivia";
    /// it is null when there is no domain.
    /// </summary>
    public void UpdateNamensraum()
    {
        Namensraum = string.IsNullOrWhiteSpace(Domäne)
            ? null
            : string.Join(".", Domäne.Split('.', StringSplitOptions.RemoveEmptyEntries).Reverse());
    }

    /// <summary>
    /// Counts the solutions assigned to this organisation.
    /// </summary>
    public void UpdateAnzahlLösungen()
    {
        AnzahlLösungen = Lösungen?.Count ?? 0;
    }

    private void updateAnzeige()
    {
        Anzeige = string.IsNullOrWhiteSpace(Kurzform) ? Name : Kurzform;
    }
}
