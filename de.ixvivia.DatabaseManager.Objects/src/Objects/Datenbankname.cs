/*
 * Backs up one stored database to a bacpac file, optionally imports that file into another
 * instance, and restores a database from a bacpac. Server and instance name come from the owning
 * Datenbankinstanz. Each public action first has its PrepareParameter method fill in defaults,
 * then runs a private worker through admin.Await. The restore worker cannot return a value, so it
 * leaves its result message in a field that the caller reads once Await returns.
 */
using System.ComponentModel;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Core;
using Humanizer;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    /// <summary>
    /// Single stored database on an instance; backup and restore use the connection data of its
    /// owning Datenbankinstanz.
    /// </summary>
    public class Datenbankname : DatenbanknameBase, IDatenbankname
    {
        /// <summary>
        /// Written by the restore worker and read by VonSicherungWiederherstellen after Await; it
        /// is assigned only when the worker gets a parameter of the matching type.
        /// </summary>
        private string userMessage;

        /// <summary>
        /// Builds the backup file name, e.g. "Sales" with both flags gives
        /// "Sales_2024-01-31_142500.bacpac" and with only the time gives "Sales_142500.bacpac". A
        /// null flag counts as false.
        /// </summary>
        public static string GetBacpacFilename(string name, bool? datumAnhängen, bool? uhrzeitAnhängen)
        {
            // Read once so date and time in the name come from the same moment.
            var now = DateTime.Now;

            // The time flag is checked first; with only the date set the name is
            // name_yyyy-MM-dd.bacpac, and with neither flag it is name.bacpac.
            if (uhrzeitAnhängen == true)
            {
                if (datumAnhängen == true)
                    return $"{name}_{now:yyyy-MM-dd}_{now:HHmmss}.bacpac";

                return $"{name}_{now:HHmmss}.bacpac";
            }
            
            if (datumAnhängen == true)
                return $"{name}_{now:yyyy-MM-dd}.bacpac";

            return name + ".bacpac";
        }
        
        public override bool SicherungErstellen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter)
        {
            // Defaults to exporting only this database, with date and time added to the file name.
            parameter.NurSelektierteDatenbank = true;
            parameter.DatenbanknameQuelle = this;
            parameter.DatumAnhängen = true;
            parameter.UhrzeitAnhängen = true;
            return true;
        }

        public override string SicherungErstellen(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter)
        {
            try
            {
                // Unlike the instance, no rediscovery follows, because exporting a single database
                // leaves the stored name list unchanged; the folder opens only after a successful
                // backup.
                admin.Await(sicherungErstellen, parameter);
                Process.Start(Database.AssureBacPacFolder());
                return null;
            }
            catch (Exception exception)
            {
                // Every failure, including one while opening the folder, gets the SysAdmin hint,
                // and the cause is kept as the inner exception.
                throw new Exception("Sicherung konnte nicht erstellt werden. Ist der verwendete Benutzer ein SysAdmin?", exception);
            }
        }
        
        public override bool VonSicherungWiederherstellen_PrepareParameter(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter)
        {
            // Restores over this database unless the user changes the target in the dialog.
            parameter.Datenbankname = this;
            return true;
        }

        public override string VonSicherungWiederherstellen(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter)
        {
            try
            {
                admin.Await(vonSicherungWiederherstellen, parameter);
                // Null when no access rights were restored.
                return userMessage;
            }
            catch (Exception exception)
            {
                throw new Exception("Datenbank konnte nicht wiederhergestellt werden. Ist der verwendete Benutzer ein SysAdmin?", exception);
            }
        }

        public override string BacpacOrdnerÖffnen(IObjectAdministration admin)
        {
            Process.Start(Database.AssureBacPacFolder());
            return null;
        }
        
        private void vonSicherungWiederherstellen(BackgroundWorker worker, object obj)
        {
            if (obj is not ParameterFürVonSicherungWiederherstellen parameter) return;

            // The progress text is the humanized name of this method.
            worker?.ReportProgress(0, MethodBase.GetCurrentMethod()?.Name.Humanize());
            
            // With no owning instance, server and instance name are null and go into the
            // connection as they are.
            var server = Datenbankinstanz?.Servername;
            var instanceName = Datenbankinstanz?.Instanzname;
            
            // With no Zugangsdaten, a null connection is passed to the import.
            Database.ImportBacPacAndRestoreUserRoles(parameter.Zugangsdaten?.CreateDatabaseConnection(server, instanceName), parameter.Zieldatenbankname, parameter.Dateiname, out var restoredUserRoles);
            userMessage = restoredUserRoles == null || !restoredUserRoles.Any()
                ? null
                : "The following user access rights have been restored:" + Environment.NewLine + restoredUserRoles.Select(x => x.ToString()).ToSeparatedString(", ");
        }

        private void sicherungErstellen(BackgroundWorker worker, object obj)
        {
            if (obj is not ParameterFürDatenbanksicherungErstellen parameter) return;

            // Two-step progress: step 0 of 2 is the export, step 1 of 2 is the optional import.
            worker?.ReportProgress(0.PercentageFrom(2), "sichern");
            
            var server = Datenbankinstanz?.Servername;
            var instanceName = Datenbankinstanz?.Instanzname;

            // The source connection names the database to export, not only the server.
            var connectionSource = parameter.ZugangsdatenQuelle.CreateDatabaseConnection(server, instanceName, parameter.DatenbanknameQuelle?.Name);
            var importTarget = parameter.ImportierenIn;
            // A target connection exists only when ImportierenIn is set; null means export only.
            var connectionTarget = importTarget == null ? null : parameter.ZugangsdatenZiel.CreateDatabaseConnection(importTarget.Servername, importTarget.Instanzname);

            var selectedDatabase = parameter.DatenbanknameQuelle?.Name;
            var selectedDatabaseExportFilename = parameter.Dateiname;
            // Unlike the instance, there is no export-all branch: only the given source database
            // is exported.
            Database.CreateBacPac(connectionSource, selectedDatabase, selectedDatabaseExportFilename);

            // Export only: no target instance was chosen.
            if (connectionTarget == null) return;
            
            worker?.ReportProgress(1.PercentageFrom(2), "wiederherstellen");
            // A blank target name keeps the source database name, so the import replaces a
            // database of the same name on the target.
            var targetName = string.IsNullOrWhiteSpace(parameter.DatenbanknameZiel) ? selectedDatabase : parameter.DatenbanknameZiel;
            Database.ImportBacPacAndRestoreUserRoles(connectionTarget, targetName, selectedDatabaseExportFilename, out var restoredUserRoles);
        }
    }
}
