/*
 * Creates scheduled bacpac backups for the server record of the current machine and keeps each
 * target folder within file-count and size limits. FälligeSichern loads the active backup records
 * assigned to that server and keeps those that IstAutomatischeSicherungFällig reports as due. For
 * each one it prunes the folder, creates the backup through SicherungErstellen, prunes again,
 * records the run time and writes the record. The pruning methods and SicherungErstellen choose
 * the same folder: Zielverzeichnis, then MyDocuments, then defaultFolderPath.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public partial class Datenbanksicherung : DatenbanksicherungBase, IDatenbanksicherung
{
    /// <summary>
    /// Used only when Zielverzeichnis is blank and the MyDocuments path comes back empty.
    /// </summary>
    private const string defaultFolderPath = @"C:\Bacpac-Files";


    public static void FälligeSichern()
    {
        Server server = Server.GetCurrentServer();
        // Without a server record there is no filter for the backup query, so the run stops here
        // instead.
        if (server is null)
        {
            throw new Exception($"no server found for \"{Environment.MachineName}\"");
        }
        IList<Datenbanksicherung> liste = getFälligeDatenbanksicherungen(server);
        // Both the null returned by getFälligeDatenbanksicherungen and an empty list end the run
        // after a debug log.
        if (liste is null || !liste.Any())
        {
            Log.Debug("Keine fällige Datenbank gefunden.");
            return;
        }
        foreach (Datenbanksicherung datenbanksicherung in liste)
        {
            // Each record has its own try block, so one failure is logged and the remaining
            // records are still processed. The timestamp and write come last, so a record that
            // fails stays due for the next run.
            try
            {
                Log.Debug($"Fällige Datenbank {datenbanksicherung.ToFullString()} gefunden.");
                // Pruning before the backup makes room for it. Pruning again afterwards counts the
                // new file, so a count limit of 3 ends with the 3 newest files.
                datenbanksicherung.VerzeichnisAufräumenNachAnzahlDateien();
                datenbanksicherung.VerzeichnisAufräumenNachAnzahlMegabytes();
                datenbanksicherung.SicherungErstellen();
                datenbanksicherung.VerzeichnisAufräumenNachAnzahlDateien();
                datenbanksicherung.VerzeichnisAufräumenNachAnzahlMegabytes();
                // Local time, which matches the DateTime.Now comparison in
                // IstAutomatischeSicherungFällig.
                datenbanksicherung.LetzteAutomatischeSicherungAm = DateTime.Now;
                datenbanksicherung.WriteToDatabase(true);
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"error while creating backup of {datenbanksicherung.ToFullString()}");
            }
        }
    }

    /// <summary>
    /// Deletes the oldest bacpac files by creation time until the folder total is no longer above
    /// the limit. The total is recalculated after every deletion. A null limit disables this step.
    /// </summary>
    private void VerzeichnisAufräumenNachAnzahlMegabytes()
    {
        if (MaximaleAnzahlMegabytesImZielverzeichnis is null)
        {
            return;
        }
        // Uses the same folder choice as SicherungErstellen, so pruning works on the folder that
        // the backups go to.
        string folderPath = string.IsNullOrWhiteSpace(Zielverzeichnis) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : (Zielverzeichnis ?? "");
        if (string.IsNullOrEmpty(folderPath))
        {
            folderPath = defaultFolderPath;
        }
        DirectoryInfo directory = Directory.CreateDirectory(folderPath);
        long megabytes = SumOfFileSizeInMegabytes(directory, "*.bacpac");
        // Example: with a limit of 100 and files of 60 MB and 50 MB, the total of 110 removes the
        // older file and leaves 60.
        while (megabytes > MaximaleAnzahlMegabytesImZielverzeichnis.Value)
        {
            if (directory
                .GetFiles("*.bacpac", SearchOption.TopDirectoryOnly)
                .OrderBy(x => x.CreationTime)
                .FirstOrDefault() is FileInfo file)
            {
                File.Delete(file.FullName);
                megabytes = SumOfFileSizeInMegabytes(directory, "*.bacpac");
            }
        }
    }

    /// <summary>
    /// Sums only top-level *.bacpac files. The integer division truncates, so 2.9 MB counts as 2.
    /// </summary>
    private static long SumOfFileSizeInMegabytes(DirectoryInfo directoryInfo, string searchPattern) =>
        directoryInfo.GetFiles(searchPattern, SearchOption.TopDirectoryOnly).Sum(x => x.Length) / 1024 / 1024;

    /// <summary>
    /// Keeps only the newest MaximaleAnzahlDateienImZielverzeichnis bacpac files in the top level
    /// of the folder. A null limit disables this step.
    /// </summary>
    private void VerzeichnisAufräumenNachAnzahlDateien()
    {
        if (MaximaleAnzahlDateienImZielverzeichnis is null)
        {
            return;
        }
        string folderPath = string.IsNullOrWhiteSpace(Zielverzeichnis) ? Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) : (Zielverzeichnis ?? "");
        if (string.IsNullOrEmpty(folderPath))
        {
            folderPath = defaultFolderPath;
        }
        DirectoryInfo directory = Directory.CreateDirectory(folderPath);
        if (directory.GetFiles("*.bacpac", SearchOption.TopDirectoryOnly).Length <= MaximaleAnzahlDateienImZielverzeichnis.Value)
        {
            return;
        }
        // Sorted newest first, then Skip keeps the allowed number. Example: with a limit of 3 and
        // 5 files, the two oldest are deleted. With a limit of 0, every file is deleted.
        IList<FileInfo> files = directory
            .GetFiles("*.bacpac", SearchOption.TopDirectoryOnly)
            .OrderByDescending(x => x.CreationTime)
            .Skip(MaximaleAnzahlDateienImZielverzeichnis.Value)
            .ToList();
        foreach (FileInfo file in files)
        {
            File.Delete(file.FullName);
        }
    }

    /// <summary>
    /// Checks, in order, the instance, server name, instance name, database name and credentials,
    /// and throws on the first one missing. Unlike CreateDatabaseConnection, this requires a
    /// non-blank instance name.
    /// </summary>
    public void SicherungErstellen()
    {
        Datenbankinstanz datenbankinstanz = OwnerDatenbankname?.Datenbankinstanz;
        if (datenbankinstanz is null)
        {
            throw new Exception("Datenbankinstanz nicht definiert.");
        }
        string servername = datenbankinstanz.Servername;
        string instanzname = datenbankinstanz.Instanzname;
        if (string.IsNullOrWhiteSpace(servername))
        {
            throw new Exception("Servername ist leer.");
        }
        if (string.IsNullOrWhiteSpace(instanzname))
        {
            throw new Exception("Instanzname ist leer.");
        }
        string database = OwnerDatenbankname?.Name;
        if (string.IsNullOrWhiteSpace(database))
        {
            throw new Exception("Datenbankname ist leer.");
        }
        // A null Zugangsdaten gives a null connection here. CreateDatabaseConnection can also
        // throw on incomplete credentials.
        Connection? sourceCon = Zugangsdaten?.CreateDatabaseConnection(servername, instanzname, database);
        if (sourceCon is null)
        {
            throw new Exception($"keine Zugangsdaten vorhanden");
        }
        // Date and time are requested in the name, and the name is computed once and used in
        // whichever folder is chosen below.
        string filename = Datenbankname.GetBacpacFilename(database, datumAnhängen: true, uhrzeitAnhängen: true);
        if (!string.IsNullOrWhiteSpace(Zielverzeichnis))
        {
            string filePath = Zielverzeichnis;
            createBacPac(sourceCon, filePath, database, filename);
        }
        else
        {
            string? filePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            if (!string.IsNullOrEmpty(filePath))
            {
                createBacPac(sourceCon, filePath, database, filename);
            }
            else
            {
                filePath = defaultFolderPath;
                createBacPac(sourceCon, filePath, database, filename);
            }
        }
    }

    /// <summary>
    /// Creates the folder if needed, logs the full target path, and leaves the export itself to
    /// Database.CreateBacPac.
    /// </summary>
    private void createBacPac(Connection sourceCon, string folderPath, string name, string bacPacFilename)
    {
        Directory.CreateDirectory(folderPath);
        string filename = Path.Combine(folderPath, bacPacFilename);
        Log.Information($"{MethodBase.GetCurrentMethod()?.Fullname()}, {ToFullString()}: {filename}");
        Database.CreateBacPac(sourceCon, name, filename);
    }

    /// <summary>
    /// Inactive records are never due, and a record without a previous run is always due. Otherwise
    /// the due time is the last run plus each interval part, and the optional Nach time of day
    /// gates it further. A null Wiederholungsintervall adds nothing, so the record is due at once.
    /// </summary>
    public bool IstAutomatischeSicherungFällig()
    {
        if (Aktiv != true)
        {
            return false;
        }
        if (LetzteAutomatischeSicherungAm is null)
        {
            return true;
        }
        // Parts are added from years down to seconds. AddMonths clamps to the last day of a
        // shorter month.
        DateTime fällig = ((DateTime)LetzteAutomatischeSicherungAm)
            .AddYears(Wiederholungsintervall?.Jahre ?? 0)
            .AddMonths(Wiederholungsintervall?.Monate ?? 0)
            .AddDays(Wiederholungsintervall?.Tage ?? 0)
            .AddHours(Wiederholungsintervall?.Stunden ?? 0)
            .AddMinutes(Wiederholungsintervall?.Minuten ?? 0)
            .AddSeconds(Wiederholungsintervall?.Sekunden ?? 0);
        DateTime now = DateTime.Now;
        if (fällig > now)
        {
            return false;
        }
        // Example: with the last run at 01:30 and a one-day interval, the record is due from
        // 01:30. With Nach at 22:00 it still waits until 22:00 that day.
        if (Nach is null)
        {
            return true;
        }
        // Elapsed time since midnight today, compared against Nach as a time of day.
        TimeSpan jetzt = now - now.Date;
        return Nach is not null && Nach <= jetzt;
    }

    /// <summary>
    /// The base tasks run first, then the display text is refreshed from the database name.
    /// </summary>
    public override void ExecuteSubsequentTasks()
    {
        base.ExecuteSubsequentTasks();
        updateAnzeige();
    }

    private static IList<Datenbanksicherung>? getFälligeDatenbanksicherungen(Server server)
    {
        // The "1=1" lets each appended condition start with "and". The due check then runs in
        // memory on the rows that were loaded.
        IList<Datenbanksicherung> datenbanksicherungsliste = Object.ObjectsUsingSql<Datenbanksicherung>($"select\r\n    {GetColumnNamesAsString("x")}\r\nfrom\r\n    {TableName} x\r\nwhere\r\n    1=1\r\n    {getOwnServerCondition(server)}\r\n    {getAktivCondition()}");
        if (datenbanksicherungsliste is null)
        {
            return null;
        }
        List<Datenbanksicherung> liste = [];
        foreach (Datenbanksicherung datenbanksicherung in datenbanksicherungsliste)
        {
            if (datenbanksicherung.IstAutomatischeSicherungFällig())
            {
                liste.Add(datenbanksicherung);
            }
        }
        return liste;
    }

    private static string? getOwnServerCondition(Server server)
    {
        // With a null server this returns null, which interpolates as empty text, so no server
        // filter is added.
        return server is not null ? $"and x.{Names.Attributes.Datenbanksicherung.AufServer}={server.Id}" : null;
    }

    private static string getAktivCondition()
    {
        return $"and x.{Names.Attributes.Datenbanksicherung.Aktiv}=1";
    }

    private void updateAnzeige()
    {
        Anzeige = OwnerDatenbankname?.Name;
    }
}
