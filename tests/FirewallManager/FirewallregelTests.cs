/*
 * Checks activating and deactivating firewall rules, from single rules up to bulk actions over all
 * of them. The helpers Host and Regel write hosts and SSH rules to the test database. The netsh
 * command lines the rules would run are recorded in db.NetshCalls and compared as text, together
 * with the colour and dates stored on each rule. A host is either permanent, belonging to the
 * configuration, or belongs to one rule, and both kinds end up in a rule's remote IP list.
 */
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.FirewallManager.Objects.Objects;
using Xunit;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Tests.FirewallManager
{
    [Collection("CharisConf")]
    public class FirewallregelTests
    {
        /// <summary>
        /// Pass a rule for a host of that rule, or the configuration for a permanent host allowed
        /// by every rule.
        /// </summary>
        internal static EntfernterHost Host(string ip, Firewallregel regel = null, KonfigurationFirewallManager konfiguration = null)
        {
            var host = EntfernterHost.NewObject();
            host.IPAdresse = ip;
            host.Regel = regel;
            host.Konfiguration = konfiguration;
            host.WriteToDatabase(true);
            return host;
        }

        /// <summary>
        /// Every rule made here is TCP port 22 on the test database's server, so the netsh lines
        /// differ only by name and hosts.
        /// </summary>
        internal static Firewallregel Regel(FirewallManagerDatabase db, string name, params string[] hosts)
        {
            var regel = Firewallregel.NewObject();
            regel.Name = name;
            regel.Server = db.Server;
            regel.Port = 22;
            regel.Protokoll = "TCP";
            regel.WriteToDatabase(true);
            foreach (var ip in hosts)
            {
                Host(ip, regel);
            }
            return regel;
        }

        [Fact]
        public void ActivatingRunsNetshWithPermanentAndOwnHostsAndDeactivatingDeletesTheRule()
        {
            using var db = new FirewallManagerDatabase();
            Host("10.0.0.1", konfiguration: Object.AssureObject<KonfigurationFirewallManager>());
            var regel = Regel(db, "SSH", "192.168.1.5");

            Assert.Equal("Regel aktiviert!", regel.Aktivieren(null));

            var name = $"name={Product.ProductName} - SSH";
            // Activation first deletes any rule of the same name and then adds it. The remote IP
            // list holds the permanent host before the rule's own host.
            Assert.Equal(new[]
            {
                $"advfirewall firewall delete rule {name}",
                $"advfirewall firewall add rule {name} dir=in interface=any action=allow protocol=TCP localport=22 remoteip=10.0.0.1,192.168.1.5",
            }, db.NetshCalls);
            Assert.NotNull(regel.AktiviertAm);
            // PaleGreen is the stored colour of an active rule, and deactivating clears it again.
            Assert.Equal("PaleGreen", regel.Einfärbung);

            Assert.Equal("Regel deaktiviert!", regel.Deaktivieren(null));

            Assert.Equal($"advfirewall firewall delete rule {name}", db.NetshCalls[^1]);
            Assert.Null(regel.AktiviertAm);
            Assert.Null(regel.Einfärbung);
        }
    
        [Fact]
        public void RuleWithoutHostsOrWithAnInvalidHostIsMarkedFaultyAndReachesNoFirewall()
        {
            using var db = new FirewallManagerDatabase();
            var ohneHosts = Regel(db, "Leer");
            // 300 is out of range for an IPv4 octet, so the host can't be a valid address.
            var ungültig = Regel(db, "Falsch", "10.0.0.300");

            // A rule with no hosts gets a message back instead of an exception and is flagged
            // faulty.
            Assert.Equal("Regel ohne (permanent) erlaubte Hosts kann nicht aktiviert werden.", ohneHosts.Aktivieren(null));
            Assert.True(ohneHosts.Fehlerhaft);
            // An invalid host throws instead, and the rule is coloured Red.
            Assert.Throws<Exception>(() => ungültig.Aktivieren(null));
            Assert.Equal("Red", ungültig.Einfärbung);
            // Neither failure produced any netsh call.
            Assert.Empty(db.NetshCalls);
        }

        [Fact]
        public void RuleAllowingAllHostsIsActivatedWithoutHosts()
        {
            using var db = new FirewallManagerDatabase();
            // The configuration exists but holds no permanent host, so only AlleHostsErlauben
            // allows an activation here.
            Object.AssureObject<KonfigurationFirewallManager>();
            var regel = Regel(db, "Web");
            regel.AlleHostsErlauben = true;
            regel.WriteToDatabase(true);

            Assert.Equal("Regel aktiviert!", regel.Aktivieren(null));
            // With all hosts allowed, the command ends at the port and has no remoteip part.
            Assert.EndsWith("localport=22", db.NetshCalls[^1]);
        }

        // The stored value: the objects in memory may hold changes the GUI would save later.
        private static object stored(Firewallregel regel, string column) =>
            Database.Fetch1Row(DatabaseSettings.UserDatabase.ConnectionString(), $"select [{column}] from Firewallregel where Id={regel.Id}")[column];

        [Fact]
        public void BulkActionsActivateAllThenApplyChangedHostsAndDeactivateAll()
        {
            using var db = new FirewallManagerDatabase();
            var konfiguration = Object.AssureObject<KonfigurationFirewallManager>();
            var ssh = Regel(db, "SSH", "192.168.1.5");
            var falsch = Regel(db, "Falsch", "10.0.0.300");
            var verwaltung = VerwaltungVonFirewallregeln.NewObject();
            // This Gui.Create comes from the DatabaseManager tests and returns a single object,
            // unlike the tuple from the Progress tests' Gui.
            var gui = de.ixvivia.Tests.DatabaseManager.Gui.Create();

            // The faulty rule turns Red but doesn't stop the valid one from being activated.
            verwaltung.AlleRegelnAktivieren(gui);
            Assert.Equal("PaleGreen", stored(ssh, "Einfärbung"));
            Assert.Equal("Red", stored(falsch, "Einfärbung"));

            // A new permanent host checks the active rules (EntfernterHost.ExecuteSubsequentTasks).
            System.Threading.Thread.Sleep(20);
            Host("10.0.0.1", konfiguration: konfiguration);
            // The rule stays active with its old hosts and is only flagged as having a change not
            // yet applied.
            Assert.Equal(true, stored(ssh, "HatNichtAktivierteÄnderung"));

            VerwaltungVonFirewallregeln.ApplyAllUpdatedRegeln();
            Assert.Equal("PaleGreen", stored(ssh, "Einfärbung"));
            // Applying the change rebuilds the remote IP list with the new permanent host first.
            Assert.EndsWith("remoteip=10.0.0.1,192.168.1.5", db.NetshCalls[^1]);

            verwaltung.AlleRegelnDeaktivieren(gui);
            Assert.Null(stored(ssh, "AktiviertAm"));
            // Deactivating all ends with delete commands only.
            Assert.All(db.NetshCalls[^2..], call => Assert.StartsWith("advfirewall firewall delete rule", call));
        }
    }
}
