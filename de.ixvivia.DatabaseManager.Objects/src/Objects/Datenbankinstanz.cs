/*
 * Keeps a database instance's server and instance name in step with its selected server, and
 * mirrors the databases found on that server as stored name records. Each public action
 * (detection, backup, restore) first has its parameters filled from the instance's credentials and
 * selected database in its _PrepareParameter method. It then passes a private worker method to
 * admin.Await, and that method reports progress through a BackgroundWorker. Backup and restore
 * then run detection again with the credentials they used, so the stored names match the server.
 * The restore worker leaves its result in the userMessage field, which the public restore method
 * returns.
 */
using System.ComponentModel;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Core;
using Humanizer;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class Datenbankinstanz : DatenbankinstanzBase, IDatenbankinstanz
{
    /// <summary>
    /// Written by the restore worker and read by VonSicherungWiederherstellen after both awaited
    /// steps; it is null when no user roles were restored.
    /// </summary>
    private string userMessage;

    /// <summary>
    /// Organisation is taken from the new server only when none is set yet, so an existing choice
    /// is kept, while Servername is overwritten on every change and becomes null when Server is
    /// null.
    /// </summary>
    public void ServerChanged(de.ixvivia.Charis.Objects.Abstract.Object previousValue, de.ixvivia.Charis.Objects.Abstract.Object newValue)
    {
        updateOrganisation();
        updateServername();
    }

    /// <summary>
    /// Splits a combined "server\instance" value, e.g. "srv\sql01" becomes Servername "srv" and
    /// Instanzname "sql01"; a value without a backslash leaves both fields as they are.
    /// </summary>
    public void ServernameChanged(string previousValue, string newValue)
    {
        if (string.IsNullOrWhiteSpace(Servername)) return;
        if (!Servername.Contains("\\")) return;

        // With RemoveEmptyEntries, "srv\" yields one element and leaves no instance name; a value
        // with more than one backslash keeps only the first two parts.
        var values = Servername.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
        Servername = values[0];
        // A leading backslash also shifts parts: "\sql01" splits to one element, so Servername
        // becomes "sql01" and Instanzname null.
        Instanzname = values.Length > 1 ? values[1] : null;
    }

    /// <summary>
    /// Detection connects with the instance's own stored login, copied here into the parameter
    /// object.
    /// </summary>
    public override bool AutomatischErkennen_PrepareParameter(IObjectAdministration admin, Datenbankzugangsdaten parameter)
    {
        parameter.IntegrierteSicherheit = IntegrierteSicherheit;
        parameter.Benutzername = Benutzername;
        parameter.Passwort = Passwort;
        return true;
    }

    public override string AutomatischErkennen(IObjectAdministration admin, Datenbankzugangsdaten parameter)
    {
        // The result is the side effect on the stored Datenbankname records; no message is
        // returned.
        admin.Await(automatischErkennen, parameter);
        return null;
    }

    public override bool SicherungErstellen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter)
    {
        // By default only the selected database is backed up, with date and time appended to the
        // file name.
        parameter.NurSelektierteDatenbank = true;
        parameter.DatenbanknameQuelle = AusgewählterDatenbankname;
        parameter.DatumAnhängen = true;
        parameter.UhrzeitAnhängen = true;
        return true;
    }

    public override string SicherungErstellen(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter)
    {
        try
        {
            admin.Await(sicherungErstellen, parameter);
            // Detection reuses the source credentials so newly created or removed databases are
            // reflected; a failure in any step, including opening the folder, is wrapped with a
            // hint about SysAdmin rights.
            admin.Await(automatischErkennen, parameter.ZugangsdatenQuelle);
            Process.Start(Database.AssureBacPacFolder());
            return null;
        }
        catch (Exception exception)
        {
            throw new Exception("Sicherung konnte nicht erstellt werden. Ist der verwendete Benutzer ein SysAdmin?", exception);
        }
    }

    public override bool VonSicherungWiederherstellen_PrepareParameter(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter)
    {
        parameter.Datenbankname = AusgewählterDatenbankname;
        return true;
    }

    public override string VonSicherungWiederherstellen(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter)
    {
        try
        {
            admin.Await(vonSicherungWiederherstellen, parameter);
            admin.Await(automatischErkennen, parameter.Zugangsdaten);
            // Returns the message the restore worker left in userMessage, listing restored user
            // roles or null.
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

    public override IList<Organisation> GetErlaubteOrgniasationen()
    {
        return ObjectsUsingSql<Organisation>(
            $"select" +
            $"\r\n    {OrganisationBase.GetColumnNamesAsString("x")}" +
            $"\r\nfrom" +
            $"\r\n    {Names.DatabaseTables.Organisation} x" +
            $"\r\norder by" +
            $"\r\n    x.{Names.Attributes.Organisation.Kurzform}," +
            $"\r\n    x.{Names.Attributes.Organisation.Name}");
    }

    public override bool? GetAuthentifizierungErforderlich()
    {
        // A null IntegrierteSicherheit counts as false, so authentication is required unless
        // integrated security is explicitly true.
        return !IntegrierteSicherheit.GetValueOrDefault();
    }

    public override string GetAnzeige()
    {
        // For example "srv" and "sql01" display as "srv\sql01"; a blank instance name shows only
        // the server.
        if (!string.IsNullOrWhiteSpace(Instanzname)) return $"{Servername}\\{Instanzname}";
        return Servername;
    }

    public override string GetDatenbanknamenAnzeige()
    {
        // Null when the name list itself is null; otherwise the count formatted for display.
        return Datenbanknamen?.Count.ToDisplayStringDe();
    }

    public override IList<Datenbankname> GetDatenbanknamen()
    {
        // With no search term the condition method returns null, which interpolates as an empty
        // string and leaves only the instance filter.
        return ObjectsUsingSql<Datenbankname>($"select" +
                                              $"\r\n    {DatenbanknameBase.GetColumnNamesAsString("x")}" +
                                              $"\r\nfrom" +
                                              $"\r\n    {Names.DatabaseTables.Datenbankname} x" +
                                              $"\r\nwhere" +
                                              $"\r\n    x.{Names.Attributes.Datenbankname.Datenbankinstanz}={Id}" +
                                              $"\r\n    {getDatenbanknameSuchbegriffBedingung()}" +
                                              $"\r\norder by" +
                                              $"\r\n    x.{Names.Attributes.Datenbankname.Name}");
    }

    private void updateOrganisation()
    {
        if (Organisation != null) return;
        Organisation = Server?.Organisation;
    }

    private void updateServername()
    {
        Servername = Server?.ToString();
    }

    private string getDatenbanknameSuchbegriffBedingung()
    {
        // The term is passed through ToSqlString and wrapped in % for a substring match, e.g.
        // "test" gives like '%test%'.
        if (!string.IsNullOrWhiteSpace(DatenbanknamenSuchbegriff)) return $"and x.{Names.Attributes.Datenbankname.Name} like '%{DatenbanknamenSuchbegriff.ToSqlString()}%'";
        return null;
    }

    private void vonSicherungWiederherstellen(BackgroundWorker worker, object obj)
    {
        if (obj is not ParameterFürVonSicherungWiederherstellen parameter) return;

        worker?.ReportProgress(0, MethodBase.GetCurrentMethod()?.Name.Humanize());

        // When Zugangsdaten is null the connection argument is null as well.
        Database.ImportBacPacAndRestoreUserRoles(parameter.Zugangsdaten?.CreateDatabaseConnection(Servername, Instanzname), parameter.Zieldatenbankname, parameter.Dateiname, out var restoredUserRoles);
        // Role names are joined with ", " after a fixed heading line.
        userMessage = restoredUserRoles == null || !restoredUserRoles.Any()
            ? null
            : "The following user access rights have been restored:" + Environment.NewLine + restoredUserRoles.Select(x => x.ToString()).ToSeparatedString(", ");
    }

    private void sicherungErstellen(BackgroundWorker worker, object obj)
    {
        if (obj is not ParameterFürDatenbanksicherungErstellen parameter) return;

        // Progress is counted as two steps: backup at 0 of 2, restore at 1 of 2.
        worker?.ReportProgress(0.PercentageFrom(2), "sichern");
        var connectionSource = parameter.ZugangsdatenQuelle.CreateDatabaseConnection(Servername, Instanzname, parameter.DatenbanknameQuelle?.Name);
        var importTarget = parameter.ImportierenIn;
        // Without an import target no target connection is made and the run is a backup only.
        var connectionTarget = importTarget == null ? null : parameter.ZugangsdatenZiel.CreateDatabaseConnection(importTarget.Servername, importTarget.Instanzname);

        if (parameter.NurSelektierteDatenbank == true)
        {
            var selectedDatabase = parameter.DatenbanknameQuelle?.Name;
            var selectedDatabaseExportFilename = parameter.Dateiname;
            Database.CreateBacPac(connectionSource, selectedDatabase, selectedDatabaseExportFilename);

            if (connectionTarget == null) return;

            worker?.ReportProgress(1.PercentageFrom(2), "wiederherstellen");
            // A blank target database name falls back to the source database name.
            var targetName = string.IsNullOrWhiteSpace(parameter.DatenbanknameZiel) ? selectedDatabase : parameter.DatenbanknameZiel;
            Database.ImportBacPacAndRestoreUserRoles(connectionTarget, targetName, selectedDatabaseExportFilename, out var restoredUserRoles);
            return;
        }

        // Without a selected database only, every stored database name of this instance is backed
        // up.
        if (Datenbanknamen == null) return;

        // The folder name combines server, instance and a timestamp to the second, so separate
        // runs get separate folders.
        var exportFolder = $"{Servername.TechnicalName()}_{Instanzname.TechnicalName()}_{DateTime.Now:yyyy-MM-dd_HHmmss}";
        var exportPath = Path.Combine(Database.AssureBacPacFolder(), exportFolder);
        Directory.CreateDirectory(exportPath);

        var countMax = Datenbanknamen.Count;
        var count = 0;

        foreach (var datenbankname in Datenbanknamen)
        {
            var databasename = datenbankname.Name;
            // Progress uses the count before incrementing: with 3 databases the backups report 0,
            // 1 and 2 of 3, and a restore reports the incremented count. Blank names are skipped
            // but still counted.
            worker?.ReportProgress(count++.PercentageFrom(countMax), $"sichern: {databasename}");
            if (string.IsNullOrWhiteSpace(databasename)) continue;

            var bacpacFilename = Datenbankname.GetBacpacFilename(databasename, parameter.DatumAnhängen, parameter.UhrzeitAnhängen);
            var fullname = Path.Combine(exportPath, bacpacFilename);
            Database.CreateBacPac(connectionSource, databasename, fullname);

            if (connectionTarget == null) continue;
            worker?.ReportProgress(count.PercentageFrom(countMax), $"wiederherstellen: {databasename}");
            // Each database is restored under its own name on the target.
            Database.ImportBacPacAndRestoreUserRoles(connectionTarget, databasename, fullname, out var restoredUserRoles);
        }
    }

    private void automatischErkennen(BackgroundWorker worker, object obj)
    {
        if (obj is not Datenbankzugangsdaten account) return;

        // Starts as the names of all stored records; names the server confirms are removed, and
        // whatever remains is deleted at the end.
        var existingDatenbanknamen = new List<string>();
        var databases = Database.ExistingDatabases(account.CreateDatabaseConnection(Servername, Instanzname));

        // When the server reports no databases, every stored name record of this instance is
        // removed.
        if (databases == null || !databases.Any())
        {
            deleteAllDatenbanknamen(worker);
            return;
        }

        if (Datenbanknamen != null)
        {
            // Null names become empty strings so the list holds only strings for the later
            // comparisons.
            existingDatenbanknamen.AddRange(Datenbanknamen.Select(x => x.Name ?? "").ToList());
        }

        var max = databases.Count;
        var i = 0;

        foreach (var database in databases)
        {
            // Matching uses exact string equality, so names differing only in case count as
            // different databases.
            if (Datenbanknamen?.FirstOrDefault(x => x.Name == database) != null)
            {
                worker?.ReportProgress(i++.PercentageFrom(max), $"{database} confirmed...");
                existingDatenbanknamen.Remove(database);
            }
            else
            {
                worker?.ReportProgress(i++.PercentageFrom(max), $"creating {database}...");
                // The new record is created as a composition linked to this instance through the
                // Datenbankinstanz attribute and written immediately.
                var dbname = NewComposition<Datenbankname>(Names.Attributes.Datenbankname.Datenbankinstanz);
                dbname.Name = database;
                dbname.WriteToDatabase(true);
            }
        }

        foreach (var dbnameItem in existingDatenbanknamen)
        {
            deleteDatenbankname(dbnameItem);
        }
    }

    private void deleteDatenbankname(string name)
    {
        // Deletes by name, limited to this instance's Id so equal names under other instances
        // stay.
        de.ixvivia.Charis.Objects.Database.ExecuteNonQuery($"delete x" +
                                 $"\r\nfrom" +
                                 $"\r\n    {Names.DatabaseTables.Datenbankname} x" +
                                 $"\r\nwhere" +
                                 $"\r\n    x.{Names.Attributes.Datenbankname.Name}='{name.ToSqlString()}'" +
                                 $"\r\n    and x.{Names.Attributes.Datenbankname.Datenbankinstanz}={Id}");
    }

    private void deleteAllDatenbanknamen(BackgroundWorker worker)
    {
        // The progress text is the humanized method name, or empty if it can't be resolved.
        worker?.ReportProgress(0, MethodBase.GetCurrentMethod()?.Name.Humanize() ?? "");
        de.ixvivia.Charis.Objects.Database.ExecuteNonQuery($"delete x" +
                                 $"\r\nfrom" +
                                 $"\r\n    {Names.DatabaseTables.Datenbankname} x" +
                                 $"\r\nwhere" +
                                 $"\r\n    x.{Names.Attributes.Datenbankname.Datenbankinstanz}={Id}");
    }
}
