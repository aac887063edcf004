/*
 * Describes a configured service as a CsvHelper record with German base headers. Besides display,
 * name and purpose fields, it stores one Guid for the solution and one for the server, along with
 * the address fields IpAdresse and Hostname.
 */
using System;
using CsvHelper.Configuration.Attributes;


namespace de.ixvivia.SolutionManager.Objects.DataObjects;


public class Dienstkonfiguration
{
    #region base objects

    [Name("ID")]
    public int? Id { get; set; }

    [Name("LOID")]
    public Guid? Loid { get; set; }

    [Name("Erstellt am")]
    public DateTime? CreatedOn { get; set; }

    [Name("Aktualisiert am")]
    public DateTime? UpdatedOn { get; set; }

    [Name("Sortierschlüssel")]
    public int? SortKey { get; set; }

    #endregion
    #region primitive properties

    public string? Anzeige { get; set; }

    public Guid? Lösung { get; set; }

    [Name("Application-Key")]
    public string? ApplicationKey { get; set; }

    public string? Name { get; set; }

    public string? Verwendungszweck { get; set; }

    /// <summary>
    /// Server is held only as a Guid, so IpAdresse and Hostname are separate values that nothing
    /// here keeps in step with that server.
    /// </summary>
    public Guid? Server { get; set; }

    [Name("IP-Adresse")]
    public string? IpAdresse { get; set; }

    public string? Hostname { get; set; }

    #endregion
    #region collection properties
    #endregion
    #region object references
    #endregion
    #region backward references
    #endregion
    #region collection backward references
    #endregion
}
