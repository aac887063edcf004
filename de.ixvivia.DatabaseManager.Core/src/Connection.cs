/*
 * Holds SQL Server connection settings and builds a connection string from them on every read of
 * ConnectionString. The build throws when the host is blank, or when integrated security is off
 * and the username or password is blank. The copy constructor carries over host, security mode and
 * credentials but not Databasename, so callers set the database on the copy.
 */
using System;
using System.Text;

namespace de.ixvivia.DatabaseManager.Core
{
    public class Connection
    {
        public Connection()
        {
        }

        /// <summary>
        /// Copies four settings; Databasename stays null, so the copy's string has no Database key
        /// unless it is set afterwards.
        /// </summary>
        public Connection(Connection baseConnection)
        {
            Hostname = baseConnection.Hostname;
            IntegratedSecurity = baseConnection.IntegratedSecurity;
            Username = baseConnection.Username;
            Password = baseConnection.Password;
        }

        public string Hostname { get; set; }

        public bool? IntegratedSecurity { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string Databasename { get; set; }

        public string ConnectionString
        {
            get { return buildConnectionString(); }
        }

        private string buildConnectionString()
        {
            if (string.IsNullOrWhiteSpace(Hostname))
            {
                throw new Exception("Database host name is empty.");
            }

            // A null IntegratedSecurity counts as false, so username and password are then
            // required.
            if (!IntegratedSecurity.GetValueOrDefault())
            {
                if (string.IsNullOrWhiteSpace(Username) || string.IsNullOrWhiteSpace(Password))
                {
                    throw new Exception("Use integrated security or provide username and password.");
                }
            }

            var sb = new StringBuilder();
            appendIfGiven(sb, "Server", Hostname);
            // Skipped when Databasename is null or empty, which leaves the key out of the string.
            appendIfGiven(sb, "Database", Databasename);

            if (IntegratedSecurity.GetValueOrDefault())
            {
                append(sb, "Trusted_Connection", "True");
            }
            else
            {
                append(sb, "User Id", Username);
                append(sb, "Password", Password);
            }

            // Example: host srv, database db and integrated security give "Server=srv;
            // Database=db; Trusted_Connection=True; MultipleActiveResultSets=True; Connection
            // Timeout=1; Encrypt=True;".
            appendIfGiven(sb, "MultipleActiveResultSets", "True");
            appendIfGiven(sb, "Connection Timeout", "1");
            append(sb, "Encrypt", "True");
            return sb.ToString();
        }

        private static void appendIfGiven(StringBuilder s, string name, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            append(s, name, value);
        }

        private static void append(StringBuilder s, string name, string value)
        {
            // A space goes in only after an earlier pair, so the string never starts with one.
            if (s.Length > 0)
            {
                s.Append(" ");
            }

            s.Append($"{name}={value};");
        }
    }
}
