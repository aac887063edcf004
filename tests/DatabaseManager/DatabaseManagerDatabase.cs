using de.ixvivia.DatabaseManager.Objects.Objects;
using de.ixvivia.Tests.CharisObjects;

namespace de.ixvivia.Tests.DatabaseManager
{
    /// <summary>
    /// A new DatabaseManager user database (CharisDatabase), bootstrapped
    /// from the service's model database (011 Properties.Resources.modelDatabaseFile). The settings
    /// are static: a test class using this belongs to [Collection("CharisConf")].
    /// </summary>
    public sealed class DatabaseManagerDatabase : CharisDatabase
    {
        public DatabaseManagerDatabase() : base("de.ixvivia.DatabaseManager", de.ixvivia.DatabaseManager.Service.Sichern.Properties.Resources.modelDatabaseFile)
        {
        }

        public Datenbankinstanz Instanz(string servername, string instanzname, string benutzername, string passwort)
        {
            var instanz = Datenbankinstanz.NewObject();
            instanz.Servername = servername;
            instanz.Instanzname = instanzname;
            instanz.Benutzername = benutzername;
            instanz.Passwort = passwort;
            instanz.WriteToDatabase(true);
            return instanz;
        }

        public Datenbankname Name(Datenbankinstanz instanz, string name)
        {
            var datenbankname = Datenbankname.NewObject();
            datenbankname.Datenbankinstanz = instanz;
            datenbankname.Name = name;
            datenbankname.WriteToDatabase(true);
            return datenbankname;
        }
    }
}
