/*
 * Loads firewall rules from the database, optionally filtered by server, keeps each rule's derived
 * state (pending-change flag, name editability, colour) current, and applies rules to the Windows
 * firewall by running netsh. Property-change handlers stamp GeändertAm and steer a rule toward
 * either a program path or a port/protocol pair. Activation validates and persists the fault flag,
 * then deletes and re-adds the netsh rule, stamps AktiviertAm and writes twice, reloading in
 * between. Deactivation deletes the netsh rule and clears AktiviertAm in the same pattern.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.FirewallManager.Objects.Names;
using Attributes = de.ixvivia.FirewallManager.Objects.Names.Attributes;
using Process = System.Diagnostics.Process;

namespace de.ixvivia.FirewallManager.Objects.Objects {
	public class Firewallregel : FirewallregelBase, IFirewallregel {
		public static IList<Firewallregel> AllObjects() {
			var sql = "select" + "\r\n" +
				"    " + GetColumnNamesAsString("x") + "\r\n" + 
				"from" + "\r\n" +
				"    " + DatabaseTables.Firewallregel + " x" + "\r\n" +
				"order by" + "\r\n" +
				"    x." + Attributes.Firewallregel.Name;
			return ObjectsUsingSql<Firewallregel>(sql);
		}

		/// <summary>
		/// A null server makes getServerBedingung return null, which concatenates as an empty line,
		/// so all rules are returned; the "1=1" lets every optional condition start with "and".
		/// </summary>
		public static IList<Firewallregel> AllObjects(ServerBase server) {
			var sql = "select" + "\r\n" +
				"    " + GetColumnNamesAsString("x") + "\r\n" +
				"from" + "\r\n" +
				"    " + DatabaseTables.Firewallregel + " x" + "\r\n" +
				"where" + "\r\n" +
				"    1=1" + "\r\n" +
				"    " + getServerBedingung(server) + "\r\n" +
				"order by" + "\r\n" +
				"    x." + Attributes.Firewallregel.Name;
			return ObjectsUsingSql<Firewallregel>(sql);
		}

		/// <summary>
		/// A rule counts as active while AktiviertAm is set; Aktivieren sets it and Deaktivieren
		/// clears it.
		/// </summary>
		public static IList<Firewallregel> AllObjectsActive(ServerBase server) {
			var sql = "select" + "\r\n" +
				"    " + GetColumnNamesAsString("x") + "\r\n" +
				"from" + "\r\n" +
				"    " + DatabaseTables.Firewallregel + " x" + "\r\n" +
				"where" + "\r\n" +
				"    1=1" + "\r\n" +
				"    and x." + Attributes.Firewallregel.AktiviertAm + " is not null" + "\r\n" +
				"    " + getServerBedingung(server) + "\r\n" +
				"order by" + "\r\n" +
				"    x." + Attributes.Firewallregel.Name;
			return ObjectsUsingSql<Firewallregel>(sql);
		}

		/// <summary>
		/// Selects active rules that updateEinfärbung would colour Red (faulty) or Gold (unapplied
		/// change).
		/// </summary>
		public static IList<Firewallregel> AllObjectsUpdated(ServerBase server) {
			var sql = "select" + "\r\n" +
				"    " + GetColumnNamesAsString("x") + "\r\n" +
				"from" + "\r\n" +
				"    " + DatabaseTables.Firewallregel + " x" + "\r\n" +
				"where" + "\r\n" +
				"    1=1" + "\r\n" +
				"    and x." + Attributes.Firewallregel.AktiviertAm + " is not null" + "\r\n" +
				"    and (" + "\r\n" +
				"        x." + Attributes.Firewallregel.Fehlerhaft + "=1" + "\r\n" +
				"        or x." + Attributes.Firewallregel.HatNichtAktivierteÄnderung + "=1" + "\r\n" +
				"    )" + "\r\n" +
				"    " + getServerBedingung(server) + "\r\n" +
				"order by" + "\r\n" +
				"    x." + Attributes.Firewallregel.Name;
			return ObjectsUsingSql<Firewallregel>(sql);
		}

		/// <summary>
		/// With true, the given server filters (null means no filter); otherwise only the current
		/// server's rules are shown, or none if it is unknown.
		/// </summary>
		public static IList<Firewallregel> GetFirewallregeln(bool? auchRegelnAndererServerAnzeigen, Server server) {
			string sql = "select" + "\r\n" +
						 "    " + GetColumnNamesAsString("x") + "\r\n" +
						 "from" + "\r\n" +
						 "    " + DatabaseTables.Firewallregel + " x" + "\r\n" +
						 "where" + "\r\n" +
						 "    1=1" + "\r\n" +
						 "    " + getServerBedingung(auchRegelnAndererServerAnzeigen, server) + "\r\n" +
						 "order by" + "\r\n" +
						 "    x." + Attributes.Firewallregel.Name;
			return ObjectsUsingSql<Firewallregel>(sql);
		}

		/// <summary>
		/// This stamp is compared against AktiviertAm in updateHatNichtAktivierteÄnderung.
		/// </summary>
		public void UpdateGeändertAm() {
			GeändertAm = DateTime.Now;
		}

		public override void InitializeNewObject() {
			base.InitializeNewObject();

			Hostname = Environment.MachineName;
			updateNameBearbeitbar();
		}

		public override void ExecuteSubsequentTasks() {
			base.ExecuteSubsequentTasks();

			// updateEinfärbung reads HatNichtAktivierteÄnderung, so it must run after that flag is
			// recomputed.
			updateNameBearbeitbar();
			updateHatNichtAktivierteÄnderung();
			updateEinfärbung();
		}

		/// <summary>
		/// A null server clears both Servername and Hostname.
		/// </summary>
		public void ServerChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue) {
			updateServername();
			updateHostname();

			UpdateGeändertAm();
		}

		public void ServernameChanged(String previousValue, String newValue) {

			UpdateGeändertAm();
		}

		public void InstanznameChanged(String previousValue, String newValue) {

			UpdateGeändertAm();
		}

		public void ProgrammpfadChanged(String previousValue, String newValue) {
			// A program path turns the rule into a program rule by clearing port and protocol;
			// PortChanged and ProtokollChanged do the reverse, and getCommand picks the mode from
			// Programmpfad alone.
			if (!String.IsNullOrEmpty(Programmpfad)) {
				Port = null;
				Protokoll = null;
			}

			// Quotes are removed because getCommand wraps the path in its own quotes.
			Programmpfad = Programmpfad?.Replace("\"", "");

			UpdateGeändertAm();
		}

		public void AlleHostsErlaubenChanged(bool? previousValue, bool? newValue) {

			UpdateGeändertAm();
		}

		public void PortChanged(Nullable<int> previousValue, Nullable<int> newValue) {
			// Clearing the port to null leaves the program path untouched.
			if (Port.HasValue) {
				Programmpfad = null;
			}

			UpdateGeändertAm();
		}

		public void ProtokollChanged(String previousValue, String newValue) {
			if (!String.IsNullOrEmpty(Protokoll)) {
				Programmpfad = null;
			}

			UpdateGeändertAm();
		}

		public override String Aktivieren(IObjectAdministration admin) {
			// Checked before Aktivieren() so a rule without hosts that does not allow all hosts is
			// marked faulty and a message is returned instead of an exception.
			if (AlleHostsErlauben != true && String.IsNullOrWhiteSpace(getAllowedHosts())) {
				Fehlerhaft = true;
				WriteToDatabase(true);

				return "Regel ohne (permanent) erlaubte Hosts kann nicht aktiviert werden.";
			}

			// Unlike the check above, an invalid rule makes Aktivieren() throw after marking it
			// faulty.
			Aktivieren();

			return "Regel aktiviert!";
		}

		public override String Deaktivieren(IObjectAdministration admin) {
			Deaktivieren();

			return "Regel deaktiviert!";
		}

		public override IList<Organisation> GetErlaubteOrganisationen() {
			return Organisation.AllObjects();
		}

		public override IList<Server> GetErlaubteServer() {
			return Server.AllObjects();
		}

		public override String GetAnzeige() {
			return Name + " (" + Hostname + ")";
		}

		/// <summary>
		/// Recomputes only the pending-change flag; the colour is left as it was.
		/// </summary>
		public void Aktualisieren() {
			Refresh();
			updateHatNichtAktivierteÄnderung();
			WriteToDatabase(true);
		}

		public void Aktivieren() {
			// The fault flag is written before throwing so the Red colour persists even though
			// activation stops here.
			if (isValid()) {
				Fehlerhaft = null;
				WriteToDatabase(true);
			} else {
				Fehlerhaft = true;
				updateEinfärbung();

				WriteToDatabase(true);

				throw new Exception("Ungültige Regel konnte nicht aktiviert werden.");
			}

			Refresh();
			// Deleting first means re-activation replaces the netsh rule of the same name instead
			// of adding a second one.
			deleteRegel();
			addRegel();
			// Set only after addRegel returns, so a throw there leaves AktiviertAm unchanged.
			setAktiviertAm();
			WriteToDatabase(true);

			Refresh();
			// Example: GeändertAm 10:00, new AktiviertAm 10:05, no host updated later: flag false,
			// colour PaleGreen.
			updateHatNichtAktivierteÄnderung();
			updateEinfärbung();

			WriteToDatabase(true);
		}

		private static string getServerBedingung(ServerBase server) {
			// Example: a server with Id 7 yields "and x.[<Server column>]=7".
			return server == null ? null : string.Format("and x.[{0}]={1}", Attributes.Firewallregel.Server, server.Id);
		}

		private static string getServerBedingung(bool? auchRegelnAndererServerAnzeigen, ServerBase server) {
			var currentServer = Server.GetCurrentServer();

			if (auchRegelnAndererServerAnzeigen == true) {
				return server == null ? null : string.Format("and x.[{0}]={1}", Attributes.Firewallregel.Server, server.Id);
			}
			
			return currentServer == null ? "and 1=2" // keine Regel wird ausgewählt, wenn der aktuelle Server nicht bekannt ist
				: string.Format("and x.[{0}]={1}", Attributes.Firewallregel.Server, currentServer.Id);
		}

		private bool isValid() {
			if (!String.IsNullOrWhiteSpace(Name)) {
				// Valid means a name, plus either an existing program file or a port with a
				// single-token protocol, and every rule host and every permanent host being IPv4.
				// Null host lists or a missing configuration give false; an empty list passes All.
				if ((!String.IsNullOrWhiteSpace(Programmpfad) && File.Exists(Programmpfad))
					|| (Port != null && !String.IsNullOrWhiteSpace(Protokoll) && isEinzelnesArgument(Protokoll))) {
					if (this.ErlaubteHosts?.All(x => x.IsValidIpV4Address()) == true) {
						var configuration = FirstObject<KonfigurationFirewallManager>();
						return configuration?.PermanentErlaubteHosts?.All(x => x.IsValidIpV4Address()) == true;
					}
				}
			}

			return false;
		}

		private static bool isEinzelnesArgument(string value) {
			// Rejects whitespace, control characters and quotes so the protocol stays one netsh
			// token: "TCP" passes, "TCP 80" fails.
			return value.All(c => !char.IsWhiteSpace(c) && !char.IsControl(c) && c != '"');
		}

		public void Deaktivieren() {
			// The netsh rule is deleted before AktiviertAm is cleared, and the name used still
			// matches the one used when adding.
			Refresh();
			deleteRegel();
			clearAktiviertAm();
			WriteToDatabase(true);

			Refresh();
			updateHatNichtAktivierteÄnderung();
			updateEinfärbung();

			WriteToDatabase(true);
		}

		private void updateHatNichtAktivierteÄnderung() {
			// Lifted comparison with a null AktiviertAm is false, and both host checks return
			// false then, so a never-activated rule never has the flag set.
			HatNichtAktivierteÄnderung = GeändertAm > AktiviertAm || isErlaubteHostsUpdated()
				|| isPermanenteHostsUpdated();
		}

		private bool isPermanenteHostsUpdated() {
			if (AktiviertAm != null) {
				var configuration = FirstObject<KonfigurationFirewallManager>();
				// Any permanent host edited after activation marks every active rule as changed.
				return configuration?.PermanentErlaubteHosts?.Any(x => x.UpdatedOn > AktiviertAm) == true;
			}

			return false;
		}

		private bool isErlaubteHostsUpdated() {
			if (AktiviertAm != null) {
				return ErlaubteHosts?.Any(x => x.UpdatedOn > AktiviertAm) == true;
			}

			return false;
		}

		private bool isAnwendungUpdated() {
			return AktiviertAm.HasValue;
		}

		private void setAktiviertAm() {
			AktiviertAm = DateTime.Now;
		}

		private void clearAktiviertAm() {
			AktiviertAm = null;
		}

		private void updateEinfärbung() {
			// Precedence: faulty wins over everything, then inactive (no colour), then pending
			// change, else applied.
			Einfärbung = Fehlerhaft == true ? "Red"
				: AktiviertAm == null ? null
				: HatNichtAktivierteÄnderung == true ? "Gold"
				: "PaleGreen";
		}

		private void addRegel() {
			var allowedHosts = getAllowedHosts();
			
			// Guards the direct Aktivieren() path, which skips the check in Aktivieren(admin).
			if (AlleHostsErlauben != true && string.IsNullOrEmpty(allowedHosts)) {
				Fehlerhaft = true;
				WriteToDatabase(true);

				throw new Exception(MethodBase.GetCurrentMethod().Fullname() + ": no allowed hosts");
			}

			Process process = new Process();
			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.WindowStyle = ProcessWindowStyle.Hidden;
			startInfo.FileName = "netsh.exe";
			startInfo.Arguments = getCommand(allowedHosts);
			startInfo.Verb = "runas";
			process.StartInfo = startInfo;
			process.Start();
			// Waiting keeps delete and add strictly ordered before AktiviertAm is stamped.
			process.WaitForExit();
		}

		private string getCommand(string allowedHosts) {
			string baseCommand = "advfirewall firewall add rule name=\"" + Product.ProductName + " - " + Name?.Replace("\"", "")
				+ "\" dir=in interface=any action=allow";

			string protocolPart = string.IsNullOrWhiteSpace(Programmpfad)
				? $" protocol={Protokoll} localport={Port}"
				: " program=\"" + Programmpfad + "\"";

			// A null part concatenates as nothing, so allowing all hosts omits remoteip entirely.
			string hostsPart = AlleHostsErlauben == true ? null : " remoteip=" + allowedHosts;

			return baseCommand + protocolPart + hostsPart;
		}

		private void deleteRegel() {
			Process process = new Process();
			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.WindowStyle = ProcessWindowStyle.Hidden;
			startInfo.FileName = "netsh.exe";
			// Must build the same name as getCommand or the delete misses the rule;
			// NameBearbeitbar is false whenever AktiviertAm is set.
			startInfo.Arguments = "advfirewall firewall delete rule name=\"" + Product.ProductName + " - " + Name?.Replace("\"", "")
				+ "\"";
			startInfo.Verb = "runas";
			process.StartInfo = startInfo;
			process.Start();
			process.WaitForExit();
		}

		private string getAllowedHosts() {
			var configuration = AssureObject<KonfigurationFirewallManager>();
			var hosts = new List<EntfernterHost>();

			if (configuration.PermanentErlaubteHosts != null && configuration.PermanentErlaubteHosts.Any()) {
				hosts.AddRange(configuration.PermanentErlaubteHosts);
			}

			if (ErlaubteHosts != null && ErlaubteHosts.Any()) {
				hosts.AddRange(ErlaubteHosts);
			}

			// Distinct uses EntfernterHost equality, so a host present in both lists is listed
			// once.
			var distinctHosts = hosts.Distinct().ToList();
			return !distinctHosts.Any() ? "" : distinctHosts.Select(x => x.IPAdresse).ToSeparatedString(",");
		}

		private void updateNameBearbeitbar() {
			// Only rules never activated, or deactivated again, have an editable name.
			NameBearbeitbar = !AktiviertAm.HasValue;
		}

		private void updateHostname() {
			Hostname = Server?.Hostname;
		}

		private void updateServername() {
			Servername = Server?.DnsName;
		}
	}
}
