/*
 * Gives the CSV row shape for the ticket management view. Next to the common record fields and the
 * ticket id list it holds a search text, three filter references by id, three yes/no options, a
 * display text and a count.
 */
using System;
using System.Collections.Generic;

using CsvHelper.Configuration.Attributes;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Objects;


namespace de.ixvivia.Assist.Objects.DataObjects {
  public class VerwaltungVonTickets {
    #region Properties

    [Name ("ID")] public int? Id { get; set; }

    [Name ("LOID")] public Guid? Loid { get; set; }

    [Name ("Erstellt am")] public DateTime? CreatedOn { get; set; }

    [Name ("Aktualisiert am")] public DateTime? UpdatedOn { get; set; }

    [Name ("Sortierschlüssel")] public int? SortKey { get; set; }

    [Name ("Besitzer")] public Guid? Owner { get; set; }

    public IList<Guid> Tickets { get; set; }

    public String Suche { get; set; }

    /// <summary>
    /// Each filter stores only the id of the referenced object. A null value leaves the CSV cell
    /// empty.
    /// </summary>
    [Name ("Filter Dringlichkeit")] public Guid? FilterDringlichkeit { get; set; }

    [Name ("Filter Abrechenbarkeit")] public Guid? FilterAbrechenbarkeit { get; set; }

    [Name ("Filter Organisation")] public Guid? FilterOrganisation { get; set; }

    /// <summary>
    /// These options are nullable bools, so besides true and false they can hold no value at all.
    /// </summary>
    [Name ("Auch zusammengeführte")] public bool? AuchZusammengeführte { get; set; }

    [Name ("Mit Handlungsbedarf")] public bool? MitHandlungsbedarf { get; set; }

    public String Anzeige { get; set; }

    /// <summary>
    /// Anzahl and Anzeige have no Name attribute and are matched by property name.
    /// </summary>
    public int? Anzahl { get; set; }

    [Name ("Alle Treffer anzeigen")] public bool? AlleTrefferAnzeigen { get; set; }
    #endregion
  }
}
