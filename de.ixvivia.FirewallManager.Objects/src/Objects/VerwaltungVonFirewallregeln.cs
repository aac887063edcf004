/*
 * Runs bulk operations on firewall rules. They start either from static entry points without
 * progress reporting or from administration actions through admin.Await, with a BackgroundWorker
 * that receives progress. Every operation first refreshes the current server's rules, then works
 * through a rule list: checking the current server's active rules, reapplying its updated rules,
 * or activating or deactivating every rule in the database. The current server is looked up once
 * and kept in a static field for all later calls.
 */
using System.Linq;
using de.ixvivia.Charis.Tools;
using Abstract = de.ixvivia.Charis.Objects.Abstract;
using Interfaces = de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    public class VerwaltungVonFirewallregeln : VerwaltungVonFirewallregelnBase, IVerwaltungVonFirewallregeln
    {
        /// <summary>
        /// Filled on the first read of CurrentServer and not reset afterwards.
        /// </summary>
        private static Server currentServer;
        public static void CheckAllActiveRegeln()
        {
            checkAllActiveRegeln();
        }
        public static void ApplyAllUpdatedRegeln()
        {
            applyAllUpdatedRegeln();
        }
        
        public override string AlleRegelnAufRegeländerungenPrüfen(Interfaces.IObjectAdministration admin)
        {
            admin.Await(checkAllActiveRegeln);
            return null;
        }

        public override string AlleRegeländerungenAnwenden(Interfaces.IObjectAdministration admin)
        {
            admin.Await(applyAllUpdatedRegeln);
            return null;
        }

        public override string AlleRegelnAktivieren(Interfaces.IObjectAdministration admin)
        {
            admin.Await(activateAllRegeln);
            return null;
        }

        public override string AlleRegelnDeaktivieren(Interfaces.IObjectAdministration admin)
        {
            admin.Await(deactivateAllRegeln);
            return null;
        }

        public override System.Collections.Generic.IList<Organisation> GetErlaubteOrganisationen()
        {
            return Organisation.AllObjectsHavingServerHavingFirewallregeln();
        }

        public override System.Collections.Generic.IList<Server> GetErlaubteServer()
        {
            return Server.AllObjectsHavingFirewallregeln(Organisation);
        }

        public override string GetAnzeige()
        {
            var server = Server.GetCurrentServer();
            // Shows only the rule count when rules of other servers are included. Otherwise it
            // shows the count with the current server, or, when no current server is found, a
            // message naming this machine.
            return AuchRegelnAndererServerAnzeigen == true
                ? Firewallregeln?.Count.ToDisplayStringDe()
                : server != null
                    ? string.Format("{0} (für {1})", Firewallregeln?.Count.ToDisplayStringDe(), server)
                    : "Keine Regeln für diesen Server (" + System.Environment.MachineName + ") vorhanden";
        }

        public override System.Collections.Generic.IList<Firewallregel> GetFirewallregeln()
        {
            return Firewallregel.GetFirewallregeln(AuchRegelnAndererServerAnzeigen, Server);
        }

        private void activateAllRegeln(System.ComponentModel.BackgroundWorker worker)
        {
            // Activation covers every rule in the database, not only the current server's. A
            // failure in one rule is logged and the loop goes on.
            refreshAllRegeln();
            System.Collections.Generic.IList<Firewallregel> firewallregeln = Abstract.Object.AllObjects<Firewallregel>();
            int totalNumber = firewallregeln.Count();
            int i = 0;
            foreach (var regel in firewallregeln)
            {
                // i++ passes the index before incrementing it, so with 4 rules the reports use 0,
                // 1, 2 and 3 against a total of 4.
                worker?.ReportProgress(i++.PercentageFrom(totalNumber), regel.Name);
                try
                {
                    regel.Aktivieren();
                }
                catch(System.Exception ex)
                {
                    Serilog.Log.Error(ex, ex.Message);
                }
            }
        }

        private void deactivateAllRegeln(System.ComponentModel.BackgroundWorker worker)
        {
            refreshAllRegeln();
            System.Collections.Generic.IList<Firewallregel> firewallregeln = Abstract.Object.AllObjects<Firewallregel>();
            int totalNumber = firewallregeln.Count();
            int i = 0;
            foreach (var regel in firewallregeln)
            {
                worker?.ReportProgress(i++.PercentageFrom(totalNumber), regel.Name);
                // Exceptions from Deaktivieren are not caught here, so one failing rule ends the
                // run.
                regel.Deaktivieren();
            }
        }
        
        private static void applyAllUpdatedRegeln(System.ComponentModel.BackgroundWorker worker = null)
        {
            refreshAllRegeln();
            // Only the current server's updated rules are activated again, with per-rule errors
            // logged.
            System.Collections.Generic.IList<Firewallregel> firewallregeln = Firewallregel.AllObjectsUpdated(CurrentServer);
            int totalNumber = firewallregeln.Count();
            int i = 0;
            foreach (var regel in firewallregeln)
            {                
                worker?.ReportProgress(i++.PercentageFrom(totalNumber), regel.Name);
                try
                {
                    regel.Aktivieren();
                }
                catch(System.Exception ex)
                {
                    Serilog.Log.Error(ex, ex.Message);
                }
            }
        }

        private static void checkAllActiveRegeln(System.ComponentModel.BackgroundWorker worker = null)
        {
            refreshAllRegeln();
            System.Collections.Generic.IList<Firewallregel> firewallregeln = Firewallregel.AllObjectsActive(CurrentServer);
            if (firewallregeln == null) return;
            int totalNumber = firewallregeln.Count();
            int i = 0;
            foreach (var regel in firewallregeln)
            {                
                worker?.ReportProgress(i++.PercentageFrom(totalNumber), regel.Name);
                // Exceptions from Aktualisieren are not caught here, so one failing rule ends the
                // check.
                regel.Aktualisieren();
            }
        }

        private static void refreshAllRegeln()
        {
            System.Collections.Generic.IList<Firewallregel> firewallregeln = Firewallregel.AllObjects(CurrentServer);
            if (firewallregeln == null) return;
            foreach (var regel in firewallregeln)
            {
                regel.Refresh();
            }
        }

        private static Server CurrentServer => currentServer ?? (currentServer = Server.GetCurrentServer());
    }
}
