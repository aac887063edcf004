/*
 * Gives the CSV row shape for the organisation management view. CsvHelper Name attributes map the
 * common record fields to German column headings, next to a list of organisation ids and two text
 * fields.
 */
using System;
using System.Collections.Generic;

using CsvHelper.Configuration.Attributes;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Objects;


namespace de.ixvivia.Assist.Objects.DataObjects {
  public class VerwaltungVonOrganisationen {
    #region Properties

    [Name ("ID")] public int? Id { get; set; }

    [Name ("LOID")] public Guid? Loid { get; set; }

    [Name ("Erstellt am")] public DateTime? CreatedOn { get; set; }

    [Name ("Aktualisiert am")] public DateTime? UpdatedOn { get; set; }

    [Name ("Sortierschlüssel")] public int? SortKey { get; set; }

    [Name ("Besitzer")] public Guid? Owner { get; set; }

    /// <summary>
    /// This property has no Name attribute, so CsvHelper matches it, Suchbegriff and Mengenanzeige
    /// by member name, and the CSV must use those exact spellings.
    /// </summary>
    public IList<Guid> Organisationen { get; set; }

    public String Suchbegriff { get; set; }

    public String Mengenanzeige { get; set; }
    #endregion
  }
}
