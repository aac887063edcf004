/*
 * Builds connection strings with Connection and checks the result by parsing it back with
 * SqlClient's own SqlConnectionStringBuilder, so the checks show what a real connection would use.
 * It also checks that missing host or login data is refused when the string is read. Finally it
 * checks that UserRole compares by value, which list lookups of current roles rely on.
 */
using System;
using System.Collections.Generic;
using de.ixvivia.DatabaseManager.Core;
using Microsoft.Data.SqlClient;
using Xunit;

namespace de.ixvivia.Tests.DatabaseManagerCore
{
    // Everything else in Database needs a SQL Server; these are the rules that run without one.
    public class ConnectionTests
    {
        [Fact]
        public void ConnectionStringWithLoginIsReadBySqlClient()
        {
            var connection = new Connection { Hostname = @"SRV\INST", Username = "sa", Password = "secret", Databasename = "Shop" };

            // Parsing back rather than comparing text means key order and quoting can change
            // without breaking the test.
            var parsed = new SqlConnectionStringBuilder(connection.ConnectionString);

            Assert.Equal(@"SRV\INST", parsed.DataSource);
            Assert.Equal("Shop", parsed.InitialCatalog);
            Assert.Equal("sa", parsed.UserID);
            Assert.Equal("secret", parsed.Password);
            Assert.False(parsed.IntegratedSecurity);
            Assert.True(parsed.MultipleActiveResultSets);
            // A timeout of one second makes an unreachable server fail quickly.
            Assert.Equal(1, parsed.ConnectTimeout);
            Assert.Equal(SqlConnectionEncryptOption.Mandatory, parsed.Encrypt);
        }

        [Fact]
        public void IntegratedSecurityLeavesOutLoginAndEmptyDatabase()
        {
            // Username and Password are set but must not appear, because integrated security takes
            // the place of a login.
            var connection = new Connection { Hostname = "SRV", IntegratedSecurity = true, Username = "sa", Password = "secret" };

            var parsed = new SqlConnectionStringBuilder(connection.ConnectionString);

            Assert.True(parsed.IntegratedSecurity);
            Assert.Equal("", parsed.UserID);
            // No Databasename was given, so the initial catalog is left out rather than set to an
            // empty name.
            Assert.Equal("", parsed.InitialCatalog);
        }

        [Fact]
        public void MissingHostOrLoginIsRefused()
        {
            // Each line leaves out one required part: first the host, then the password, then the
            // username with integrated security explicitly off.
            Assert.Throws<Exception>(() => new Connection { Username = "sa", Password = "secret" }.ConnectionString);
            Assert.Throws<Exception>(() => new Connection { Hostname = "SRV", Username = "sa" }.ConnectionString);
            Assert.Throws<Exception>(() => new Connection { Hostname = "SRV", IntegratedSecurity = false, Password = "secret" }.ConnectionString);
        }

        [Fact]
        public void UserRolesMatchOnExactUserAndRole()
        {
            // Typed as IList so Contains goes through UserRole's equality, not through reference
            // identity.
            IList<UserRole> current = new List<UserRole> { new UserRole("app", "db_datareader") };

            Assert.Contains(new UserRole("app", "db_datareader"), current);
            Assert.DoesNotContain(new UserRole("app", "db_datawriter"), current);
            // The user name is compared case-sensitively: "App" is a different user from "app".
            Assert.DoesNotContain(new UserRole("App", "db_datareader"), current);
            Assert.Equal(new UserRole("app", "db_datareader").GetHashCode(), current[0].GetHashCode());
        }
    }
}
