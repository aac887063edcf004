/*
 * Links firewall rules to server records by matching hostnames, as a migration task run through
 * one SQL update.
 */
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;

namespace de.ixvivia.FirewallManager.Objects.DataMigrationTasks
{
    /// <summary>
    /// Weist vorhandenen Firewallregeln den in der Tabelle "Server" passenden Server zu.
    /// </summary>
    public class ServerZuweisen : IMigrationTask
    {
        /// <summary>
        /// Only rules whose server column is still null are touched, so a second run changes just
        /// rules that stayed unlinked. Because of the inner join, a rule whose hostname matches no
        /// server row keeps a null server.
        /// </summary>
        public void Run()
        {
            // Table and column names are interpolated from the Names classes, so renaming an
            // attribute there changes this statement.
            var sql = $@"update x
set
	x.[{Names.Attributes.Firewallregel.Server}]=s.Id,
	x.[{Names.Attributes.Firewallregel.Servername}]=s.[{Names.Attributes.Server.DnsName}],
	x.[{Names.Attributes.Firewallregel.Hostname}]=s.[{Names.Attributes.Server.Hostname}],
	x.[{Names.Attributes.Firewallregel.Organisation}]=s.[{Names.Attributes.Server.Organisation}]
from
	{Names.DatabaseTables.Firewallregel} x
	inner join [{Names.DatabaseTables.Server}] s on s.[{Names.Attributes.Server.Hostname}]=x.[{Names.Attributes.Firewallregel.Hostname}]
where
	x.[{Names.Attributes.Firewallregel.Server}] is null";

            Database.ExecuteNonQuery(sql);

        }
    }
}
