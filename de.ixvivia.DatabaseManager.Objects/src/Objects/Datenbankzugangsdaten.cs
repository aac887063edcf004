/*
 * Turns stored credentials into a Connection, splits an entered "server\instance" into its two
 * fields, and derives the display text and whether a login is needed.
 */
using de.ixvivia.DatabaseManager.Core;
using System;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class Datenbankzugangsdaten : DatenbankzugangsdatenBase, IDatenbankzugangsdaten
{
    public Connection CreateDatabaseConnection(string servername, string instanzname, string? database = null)
    {
        // Example: "db01" with "SQL" gives "db01\SQL". A blank instance gives just "db01".
        string hostname = string.IsNullOrWhiteSpace(instanzname) ? servername : $"{servername}\\{instanzname}";
        bool integratedSecurity = IntegrierteSicherheit == true;
        string? username = Benutzername;
        string? password = Passwort;
        if (string.IsNullOrWhiteSpace(hostname))
        {
            throw new Exception("Database host name is empty.");
        }
        // Without integrated security, both the user name and the password must be non-blank.
        if (!integratedSecurity && (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password)))
        {
            throw new Exception("Use integrated security or provide username and password.");
        }
        return new Connection
        {
            Hostname = hostname,
            IntegratedSecurity = integratedSecurity,
            Username = username,
            Password = password,
            Databasename = database
        };
    }

    /// <summary>
    /// Example: "db01\SQL" becomes Servername "db01" and Instanzname "SQL". Any segments after the
    /// second are dropped, and input without a backslash is left as it is.
    /// </summary>
    public void ServernameChanged(string previousValue, string newValue)
    {
        if (string.IsNullOrWhiteSpace(Servername))
        {
            return;
        }
        if (!Servername.Contains("\\"))
        {
            return;
        }
        string[] instanzen = Servername.Split(['\\'], StringSplitOptions.RemoveEmptyEntries);
        if (instanzen.Length < 2)
        {
            return;
        }
        Servername = instanzen[0];
        Instanzname = instanzen[1];
    }

    public override bool? GetAuthentifizierungErforderlich()
    {
        return IntegrierteSicherheit != true;
    }

    public override string GetAnzeige()
    {
        string datenbank = Datenbankname ?? "";
        // Example: "Shop@db01\SQL", or "Shop@db01" without an instance.
        return string.IsNullOrWhiteSpace(Instanzname) ? $"{datenbank}@{Servername}" : $"{datenbank}@{Servername}\\{Instanzname}";
    }
}
