using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// A user's personal settings; the host-dependent part is kept in HostAbhängigeEinstellungen.
/// </summary>
public class PersönlicheEinstellungenSolutionManager : PersönlicheEinstellungenSolutionManagerBase, IPersönlicheEinstellungenSolutionManager
{
    /// <inheritdoc />
    public override string GetBesitzerAnzeige() => Owner?.ToString();

    /// <inheritdoc />
    public override string PersönlicheEinstellungenSicherstellen(IObjectAdministration admin)
    {
        HostAbhängigeEinstellungenSolutionManager.Assure();

        return null;
    }
}
