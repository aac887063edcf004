/*
 * Carries a database's connection details as a CsvHelper record: server, instance, database name,
 * login fields, and flags for integrated security and required authentication. It also holds Guid
 * links to the database and to solutions. The Guid links sit under the primitive region, and the
 * strings and flags sit under object references. Region names play no part in mapping, so go by
 * each property's type.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Datenbankzugangsdaten
{
    #region base objects

    [Name("ID")]
    public int? Id { get; set; }

    [Name("LOID")]
    public Guid? Loid { get; set; }

    [Name("created on")]
    public DateTime? CreatedOn { get; set; }

    [Name("updated on")]
    public DateTime? UpdatedOn { get; set; }

    [Name("sort key")]
    public int? SortKey { get; set; }

    #endregion
    #region primitive properties

    [Name("Modelldatenbank-Lösung")]
    public Guid? ModelldatenbankLösung { get; set; }

    [Name("Userdatenbank-Lösung")]
    public Guid? UserdatenbankLösung { get; set; }

    public Guid? Umzugsquelle { get; set; }

    public Guid? Umzugsziel { get; set; }

    #endregion
    #region collection properties
    #endregion
    #region object references

    [Name("Modell in Konfiguration SolutionManager")]
    public Guid? ModellInKonfigurationSolutionManager {
        get;
        set;
    }

    [Name("User in Modell in Konfiguration SolutionManager")]
    public Guid? UserInModellInKonfigurationSolutionManager {
        get;
        set;
    }

    public string? Servername { get; set; }

    public string? Instanzname { get; set; }

    /// <summary>
    /// Both flags are bool?, so an empty field gives null, which is distinct from false. Code
    /// reading them must decide how to treat null.
    /// </summary>
    [Name("Integrierte Sicherheit")]
    public bool? IntegrierteSicherheit { get; set; }

    [Name("Authentifizierung erforderlich")]
    public bool? AuthentifizierungErforderlich { get; set; }

    public string? Benutzername { get; set; }

    public string? Passwort { get; set; }

    public string? Datenbankname { get; set; }

    public Guid? Datenbank { get; set; }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
