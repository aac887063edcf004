using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.DatabaseManager.Core;
using Database = de.ixvivia.DatabaseManager.Core.Database;
using Entity = de.ixvivia.Charis.Objects.Objects.Entity;
using Process = System.Diagnostics.Process;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// A development solution: its folder below the host's root folder for solutions, its model and
/// user database, and the entities of its model.
/// </summary>
public class Lösung : LösungBase, ILösung
{
    #region Lifecycle

    // The full name is joined from namespace and name, as in DatabaseManager's Lösung.
    public void NameChanged(string previousValue, string newValue) => updateVollständigerName();

    public void NamensraumChanged(string previousValue, string newValue) => updateVollständigerName();

    /// <summary>
    /// Sets up a new solution of the organisation: its namespace and the database access data
    /// from the configuration's defaults.
    /// </summary>
    public void Init(Organisation organisation)
    {
        Organisation = organisation;
        Namensraum = organisation?.Namensraum;
        WriteToDatabase();
        Modelldatenbank.InitModelldatenbankFromKonfiguration();
        Userdatenbank.InitBenutzerdatenbankFromKonfiguration();
    }

    /// <summary>
    /// Loads the model database access data again: surplus records are removed, a missing one is
    /// created, and the record points back at this solution.
    /// </summary>
    public void ReinitModelldatenbank()
    {
        modelldatenbank = null;
        Modelldatenbank.ModelldatenbankLösung = this;
        Modelldatenbank.WriteToDatabase(true);
    }

    /// <summary>
    /// Loads the user database access data again, as <see cref="ReinitModelldatenbank"/>.
    /// </summary>
    public void ReinitBenutzerdatenbank()
    {
        userdatenbank = null;
        Userdatenbank.UserdatenbankLösung = this;
        Userdatenbank.WriteToDatabase(true);
    }

    #endregion

    #region Business

    public DatabaseSettings GetModelDatabaseSettings() => getDatabaseSettings(Modelldatenbank);

    public DatabaseSettings GetUserDatabaseSettings() => getDatabaseSettings(Userdatenbank);

    /// <summary>
    /// The entity of this solution's model with the technical name, or null.
    /// </summary>
    public Entity GetEntity(string technicalName)
    {
        var settings = GetModelDatabaseSettings();
        if (settings == null || string.IsNullOrWhiteSpace(technicalName))
            return null;
        return ObjectByValue<Entity>(Charis.Objects.Names.Attributes.Entity.TechnicalName, technicalName, settings);
    }

    /// <summary>
    /// Reads version, Charis version and .NET version from the objects project in the solution
    /// folder and takes over the entities of the model database.
    /// </summary>
    public void Aktualisieren(BackgroundWorker worker)
    {
        worker?.ReportProgress(0, VollständigerName);
        var projektordner = Verzeichnis == null ? null : Path.Combine(Verzeichnis, VollständigerName + ".Objects");
        var versionsdatei = projektordner == null ? null : Path.Combine(projektordner, "version.txt");
        if (versionsdatei != null && File.Exists(versionsdatei))
            Version = File.ReadAllText(versionsdatei).Trim();
        var projektdatei = projektordner == null ? null : Path.Combine(projektordner, VollständigerName + ".Objects.csproj");
        if (projektdatei != null && File.Exists(projektdatei))
        {
            var projekt = XDocument.Load(projektdatei);
            DotNetVersion = projekt.Descendants("TargetFramework").FirstOrDefault()?.Value ?? DotNetVersion;
            CharisVersion = projekt.Descendants("PackageReference")
                .FirstOrDefault(x => (string)x.Attribute("Include") == "ixvivia.de.Charis.Objects")
                ?.Attribute("Version")?.Value ?? CharisVersion;
        }
        WriteToDatabase();
        EntitätenAktualisieren();
    }

    #endregion

    #region Actions

    /// <inheritdoc />
    public override string EntwicklungslösungAnlegen(IObjectAdministration admin)
    {
        if (string.IsNullOrWhiteSpace(Verzeichnis))
            return "Das Verzeichnis der Lösung ist nicht bekannt.";
        Directory.CreateDirectory(Verzeichnis);
        return CodeGenerieren(admin, NewObject<ParameterFürCodeGenerieren>());
    }

    /// <inheritdoc />
    public override string ModellerStarten(IObjectAdministration admin)
    {
        // The modeller is this program, started with the solution's key, under which the
        // credentials server hands out the solution's databases.
        if (!RuntimeSettings.NoProcessStart)
            Process.Start(Environment.ProcessPath!, Loid?.ToString("D") ?? "");
        return null;
    }

    /// <inheritdoc />
    public override string EntwicklungslösungÖffnen(IObjectAdministration admin)
    {
        if (string.IsNullOrWhiteSpace(PfadZurLösungsdatei))
            return "Die Lösungsdatei ist nicht bekannt.";
        if (!RuntimeSettings.NoProcessStart)
            Process.Start(new ProcessStartInfo(PfadZurLösungsdatei) { UseShellExecute = true });
        return null;
    }

    /// <inheritdoc />
    public override bool ModelldatenbankUmziehen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbankumzug parameter)
    {
        return prepareUmzug(parameter, Modelldatenbank);
    }

    /// <inheritdoc />
    public override string ModelldatenbankUmziehen(IObjectAdministration admin, ParameterFürDatenbankumzug parameter)
    {
        return umziehen(admin, parameter, Modelldatenbank);
    }

    /// <inheritdoc />
    public override bool UserdatenbankUmziehen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbankumzug parameter)
    {
        return prepareUmzug(parameter, Userdatenbank);
    }

    /// <inheritdoc />
    public override string UserdatenbankUmziehen(IObjectAdministration admin, ParameterFürDatenbankumzug parameter)
    {
        return umziehen(admin, parameter, Userdatenbank);
    }

    /// <inheritdoc />
    public override string ProjektAktualisieren(IObjectAdministration admin)
    {
        admin.Await(Aktualisieren);
        return null;
    }

    /// <inheritdoc />
    public override bool CodeGenerieren_PrepareParameter(IObjectAdministration admin, ParameterFürCodeGenerieren parameter)
    {
        parameter.SwiftModellGenerieren = SwiftModellGenerieren;
        parameter.ZielordnerFürSwiftModell = ZielordnerFürSwiftModell;
        return true;
    }

    /// <summary>
    /// Generates the source code of the solution into its folder from its model database, which
    /// the generator reads as its user database for the time of the run.
    /// </summary>
    public override string CodeGenerieren(IObjectAdministration admin, ParameterFürCodeGenerieren parameter)
    {
        SwiftModellGenerieren = parameter?.SwiftModellGenerieren;
        ZielordnerFürSwiftModell = parameter?.ZielordnerFürSwiftModell;
        WriteToDatabase();

        var modell = GetModelDatabaseSettings();
        if (modell == null)
            return "Die Modelldatenbank ist nicht vollständig angegeben.";
        if (string.IsNullOrWhiteSpace(Verzeichnis))
            return "Das Verzeichnis der Lösung ist nicht bekannt.";

        var userDatabase = DatabaseSettings.UserDatabase;
        var solutionFolder = SourceCodeSettings.SolutionFolder;
        try
        {
            DatabaseSettings.InitUserDatabase(modell);
            SourceCodeSettings.SolutionFolder = Verzeichnis;
            return new Charis.Objects.CodeGenerator.CodeGenerator(admin).Generate();
        }
        finally
        {
            DatabaseSettings.InitUserDatabase(userDatabase);
            SourceCodeSettings.SolutionFolder = solutionFolder;
        }
    }

    #endregion

    #region Dynamic values

    /// <summary>
    /// The folder named after the full name below this host's root folder for solutions.
    /// </summary>
    public override string GetVerzeichnis()
    {
        var stammverzeichnis = HostAbhängigeEinstellungenSolutionManager.GetOwn()?.StammverzeichnisFürLösungen;
        if (string.IsNullOrWhiteSpace(stammverzeichnis) || string.IsNullOrWhiteSpace(VollständigerName))
            return null;
        return Path.Combine(stammverzeichnis, VollständigerName);
    }

    public override string GetPfadZurLösungsdatei()
    {
        if (string.IsNullOrWhiteSpace(Verzeichnis) || string.IsNullOrWhiteSpace(Lösungsdatei))
            return null;
        return Path.Combine(Verzeichnis, Lösungsdatei);
    }

    /// <summary>
    /// Tells when another solution already has the same full name.
    /// </summary>
    public override string GetInformationFürName()
    {
        if (string.IsNullOrWhiteSpace(VollständigerName))
            return null;
        return ObjectsByValue<Lösung>(Names.Attributes.Lösung.VollständigerName, VollständigerName, DbSettings).Any(x => !Equals(x, this))
            ? "Dieser vollständige Name wird bereits für eine andere Lösung verwendet."
            : null;
    }

    public override bool? GetModellerStartenMöglich() => Modelldatenbank?.IsValid();

    public override bool? GetEntwicklungslösungÖffnenMöglich() => !string.IsNullOrWhiteSpace(PfadZurLösungsdatei);

    public override bool? GetUserdatenbankUmziehenMöglich() => Userdatenbank?.IsValid();

    public override bool? GetModelldatenbankUmziehenMöglich() => Modelldatenbank?.IsValid();

    #endregion

    #region Helpers

    private void updateVollständigerName()
    {
        // The full name is null unless both namespace and name are non-blank, for example
        // "de.ixvivia" and "Progress" give "de.ixvivia.Progress".
        VollständigerName = string.IsNullOrWhiteSpace(Namensraum) || string.IsNullOrWhiteSpace(Name) ? null : $"{Namensraum}.{Name}";
    }

    private static DatabaseSettings getDatabaseSettings(Datenbankzugangsdaten zugangsdaten)
    {
        if (zugangsdaten?.IsValid() != true)
            return null;
        return zugangsdaten.AuthentifizierungErforderlich == true
            ? new DatabaseSettings(zugangsdaten.Datenbankname, zugangsdaten.GetHost(), zugangsdaten.Benutzername, zugangsdaten.Passwort)
            : new DatabaseSettings(zugangsdaten.Datenbankname, zugangsdaten.GetHost());
    }

    private static Connection getConnection(Datenbankzugangsdaten zugangsdaten) => new()
    {
        Hostname = zugangsdaten.GetHost(),
        IntegratedSecurity = zugangsdaten.AuthentifizierungErforderlich != true,
        Username = zugangsdaten.Benutzername,
        Password = zugangsdaten.Passwort
    };

    /// <summary>
    /// Source and target start as the current access data, so only what changes must be entered.
    /// </summary>
    private bool prepareUmzug(ParameterFürDatenbankumzug parameter, Datenbankzugangsdaten aktuell)
    {
        parameter.Lösung = this;
        parameter.Quelldatenbank.DeepCopyFrom(aktuell);
        parameter.Quelldatenbank.WriteToDatabase(true);
        parameter.Zieldatenbank.DeepCopyFrom(aktuell);
        parameter.Zieldatenbank.WriteToDatabase(true);
        return true;
    }

    /// <summary>
    /// Backs the source database up into the backup folder of its server, restores it as the
    /// target database with the target's user roles kept, and takes the target over as the
    /// solution's access data.
    /// </summary>
    private string umziehen(IObjectAdministration admin, ParameterFürDatenbankumzug parameter, Datenbankzugangsdaten zugangsdaten)
    {
        var quelle = parameter?.Quelldatenbank;
        var ziel = parameter?.Zieldatenbank;
        if (quelle?.IsValid() != true || ziel?.IsValid() != true)
            return "Quell- und Zieldatenbank müssen vollständig angegeben sein.";

        admin.Await(worker =>
        {
            worker?.ReportProgress(0, MethodBase.GetCurrentMethod()?.Name);
            var quellverbindung = getConnection(quelle);
            var sicherung = Path.Combine(Database.GetBackupPathAsUnc(quellverbindung, quelle.Datenbankname) ?? Path.GetTempPath(),
                $"{quelle.Datenbankname}_{DateTime.Now:yyyyMMddHHmmss}.bak");
            Database.CreateBackup(quellverbindung, quelle.Datenbankname, sicherung);
            worker?.ReportProgress(50, MethodBase.GetCurrentMethod()?.Name);
            Database.RestoreFromBackupAndRestoreUserRoles(getConnection(ziel), ziel.Datenbankname, sicherung, out _, quelle.Datenbankname);
            Log.Information($"{quelle.Datenbankname} auf {quelle.GetHost()} nach {ziel.Datenbankname} auf {ziel.GetHost()} umgezogen");
        });

        zugangsdaten.DeepCopyFrom(ziel);
        zugangsdaten.WriteToDatabase(true);
        return null;
    }

    /// <summary>
    /// Every entity of the model database gets an Entität of this solution; an existing one, found
    /// by technical name, takes over the entity's name.
    /// </summary>
    public void EntitätenAktualisieren()
    {
        var settings = GetModelDatabaseSettings();
        if (settings == null)
            return;
        foreach (var entity in AllObjects<Entity>(settings))
        {
            var entität = Entitäten.FirstOrDefault(x => Equals(x.TechnischerName, entity.TechnicalName))
                          ?? NewComposition<Entität>(Names.Attributes.Entität.Lösung);
            entität.Name = entity.Name;
            entität.TechnischerName = entity.TechnicalName;
            entität.WriteToDatabase(true);
        }
        entitäten = null;
    }

    #endregion
}
