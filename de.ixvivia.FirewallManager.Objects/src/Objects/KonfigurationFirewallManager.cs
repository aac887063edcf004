/*
 * Defines the concrete firewall-manager configuration type on top of its generated base class.
 */
namespace de.ixvivia.FirewallManager.Objects.Objects
{
    public class KonfigurationFirewallManager : KonfigurationFirewallManagerBase, IKonfigurationFirewallManager
    {
        #region CONSTRUCTORS
        public KonfigurationFirewallManager() : base() { }
        #endregion
    }
}
