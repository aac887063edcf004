/*
 * Implements the three abstract getters of VerwaltungVonServerBase, which caches each result.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects;

using System.Collections.Generic;

using de.ixvivia.Charis.Tools;

public class VerwaltungVonServer : VerwaltungVonServerBase, IVerwaltungVonServer
{
    #region dynamic attribute getter

    public override string GetAnzeige()
    {
        return Server?.Count.ToDisplayStringDe();
    }

    public override IList<Organisation> GetErlaubteOrgniasationen()
    {
        return Organisation.AllObjectsHavingServer();
    }

    public override IList<Server> GetServer()
    {
        // The name is fully qualified because inside this class the name Server resolves to the
        // inherited list property, not to the Server type.
        return FirewallManager.Objects.Objects.Server.GetServer(Suchbegriff, Organisation);
    }

    #endregion dynamic attribute getter
}
