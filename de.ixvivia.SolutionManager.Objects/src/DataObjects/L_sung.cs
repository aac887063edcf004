/*
 * Holds one solution as a wide CsvHelper record. It covers naming and folder fields, the host and
 * name of its model and user databases, display and colour values, and flags for which actions are
 * possible. It also carries version strings, Swift generation settings, Guid lists of related
 * records, and Guid links to its organisation and databases. Every scalar is nullable and every
 * list starts as null, so consumers must handle missing values. Base columns have English headers;
 * most others are German.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Lösung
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

    public string? Namensraum { get; set; }

    public string? Name { get; set; }

    [Name("Vollständiger Name")]
    public string? VollständigerName { get; set; }

    public string? Verzeichnis { get; set; }

    public string? Lösungsdatei { get; set; }

    /// <summary>
    /// PfadZurLösungsdatei is stored on its own. Nothing here derives it from Verzeichnis and
    /// Lösungsdatei, so the three values can disagree.
    /// </summary>
    [Name("Pfad zur Lösungsdatei")]
    public string? PfadZurLösungsdatei {
        get;
        set;
    }

    [Name("Modelldatenbank-Host")]
    public string? ModelldatenbankHost { get; set; }

    public string? Modelldatenbankname { get; set; }

    [Name("Userdatenbank-Host")]
    public string? UserdatenbankHost { get; set; }

    public string? Userdatenbankname { get; set; }

    [Name("Kunde Anzeige")]
    public string? KundeAnzeige { get; set; }

    public string? Icon { get; set; }

    public string? Lösungsname { get; set; }

    [Name("Information für Name")]
    public string? InformationFürName {
        get;
        set;
    }

    /// <summary>
    /// The four capability flags are taken from the CSV as they are; this class computes none of
    /// them.
    /// </summary>
    [Name("Modeller starten möglich")]
    public bool? ModellerStartenMöglich {
        get;
        set;
    }

    [Name("Entwicklungslösung öffnen möglich")]
    public bool? EntwicklungslösungÖffnenMöglich {
        get;
        set;
    }

    [Name("Userdatenbank umziehen möglich")]
    public bool? UserdatenbankUmziehenMöglich {
        get;
        set;
    }

    [Name("Modelldatenbank umziehen möglich")]
    public bool? ModelldatenbankUmziehenMöglich {
        get;
        set;
    }

    [Name("Charis-Version")]
    public string? CharisVersion { get; set; }

    /// <summary>
    /// The header ".Net-Version" begins with a dot, and CsvHelper matches headers exactly by
    /// default, so the column must be spelled that way.
    /// </summary>
    [Name(".Net-Version")]
    public string? DotNetVersion { get; set; }

    public bool? Inaktiv { get; set; }

    public string? Vordergrundfarbe { get; set; }

    public string? Hintergrundfarbe { get; set; }

    /// <summary>
    /// These two columns use the same headers as the Swift fields of ParameterFürCodeGenerieren.
    /// </summary>
    [Name("Swift-Modell generieren")]
    public bool? SwiftModellGenerieren {
        get;
        set;
    }

    [Name("Zielordner für Swift-Modell")]
    public string? ZielordnerFürSwiftModell {
        get;
        set;
    }

    [Name("Organisation Anzeige")]
    public string? OrganisationAnzeige {
        get;
        set;
    }

    #endregion
    #region collection properties

    [Name("Verwendete Lösungen")]
    public IList<Guid> VerwendeteLösungen {
        get;
        set;
    }

    public IList<Guid> Entitäten {
        get;
        set;
    }

    public IList<Guid> Anwendungsbereitstellungen {
        get;
        set;
    }

    [Name("Überwachte Dienste")]
    public IList<Guid> ÜberwachteDienste {
        get;
        set;
    }

    #endregion
    #region object references

    public Guid? Organisation {
        get;
        set;
    }

    public Guid? Modelldatenbank {
        get;
        set;
    }

    public Guid? Userdatenbank {
        get;
        set;
    }

    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion


    /// <summary>
    /// Version sits outside the regions and has no Name attribute, so its column header is
    /// "Version".
    /// </summary>
    public string? Version { get; set; }
}
