/*
 * Holds one CSV record that combines single Guid references, Guid lists, two flags, path and
 * branch texts, and two package timestamps. Properties with a Name attribute bind to that header
 * text, which may hold spaces and hyphens. The other properties bind by their own names.
 */
using System;
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.SolutionManager.Objects.DataObjects;

public class Anwendungsbereitstellung
{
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

    /// <summary>
    /// Lösung, Organisation, Server and Anwendungstyp bind by property name, so the header must
    /// contain the same ö character encoding for Lösung to match.
    /// </summary>
    public Guid? Lösung { get; set; }

    /// <summary>
    /// Each list property sits next to a single Guid property (ErlaubteOrganisationen next to
    /// Organisation, ErlaubteServer next to Server). Nothing in this class checks that the single
    /// value appears in its list.
    /// </summary>
    [Name("Erlaubte Organisationen")]
    public IList<Guid> ErlaubteOrganisationen { get; set; }

    public Guid? Organisation { get; set; }

    [Name("Erlaubte Server")]
    public IList<Guid> ErlaubteServer { get; set; }

    public Guid? Server { get; set; }

    public Guid? Anwendungstyp { get; set; }

    /// <summary>
    /// The two flags are independent nullable values, so a record may have both true, both false or
    /// neither set.
    /// </summary>
    [Name("Ist Web-Anwendung")]
    public bool? IstWebAnwendung { get; set; }

    [Name("Ist Windows-Service")]
    public bool? IstWindowsService { get; set; }

    public string Anzeige { get; set; }
    public string Projektordner { get; set; }
    public string Projektpfad { get; set; }

    /// <summary>
    /// The hyphenated headers "Git-Dev-Zweig" and "Git-Zweig" must appear exactly so. A header
    /// spelled differently leaves these properties unbound.
    /// </summary>
    [Name("Git-Dev-Zweig")]
    public string GitDevZweig { get; set; }

    [Name("Git-Zweig")]
    public string GitZweig { get; set; }
    public IList<Guid> Anwendungspaketteile { get; set; }

    /// <summary>
    /// Nullable, so a record can carry no package timestamps at all.
    /// </summary>
    [Name("Anwendungspaket erstellt am")]
    public DateTime? AnwendungspaketErstelltAm { get; set; }

    [Name("Anwendungspaket installiert am")]
    public DateTime? AnwendungspaketInstalliertAm { get; set; }

    [Name("Name des Anwendungspools")]
    public string NameDesAnwendungspools { get; set; }

    [Name("Name des Windows-Service")]
    public string NameDesWindowsService { get; set; }

    [Name("Pfad der Anwendung")]
    public string PfadDerAnwendung { get; set; }
}
