/*
 * Gives the CSV row shape for the ticket billing management view. Next to the common record fields
 * and the id list it holds a date range, a display text, the related event ids, one organisation
 * id and a flag named DatumIstGesetzt.
 */
using System;
using System.Collections.Generic;

using CsvHelper.Configuration.Attributes;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Objects;


namespace de.ixvivia.Assist.Objects.DataObjects {
  public class VerwaltungVonTicketabbrechnungen {
    #region Properties

    [Name ("ID")] public int? Id { get; set; }

    [Name ("LOID")] public Guid? Loid { get; set; }

    [Name ("Erstellt am")] public DateTime? CreatedOn { get; set; }

    [Name ("Aktualisiert am")] public DateTime? UpdatedOn { get; set; }

    [Name ("Sortierschlüssel")] public int? SortKey { get; set; }

    [Name ("Besitzer")] public Guid? Owner { get; set; }

    public IList<Guid> Ticketabbrechnungen { get; set; }

    /// <summary>
    /// DatumVon and DatumBis are nullable, so a row may leave either end of the range empty.
    /// </summary>
    [Name ("Datum von")] public DateTime? DatumVon { get; set; }

    [Name ("Datum bis")] public DateTime? DatumBis { get; set; }

    public String Anzeige { get; set; }

    /// <summary>
    /// Ereignisse, Anzeige, Organisation and DatumIstGesetzt carry no Name attribute and map by
    /// member name.
    /// </summary>
    public IList<Guid> Ereignisse { get; set; }

    public Guid? Organisation { get; set; }

    public bool? DatumIstGesetzt { get; set; }
    #endregion
  }
}
