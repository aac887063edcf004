/*
 * Gives the CSV row shape for the language management view: the common record fields and the
 * Sprachen id list.
 */
using System;
using System.Collections.Generic;

using CsvHelper.Configuration.Attributes;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Objects;


namespace de.ixvivia.Assist.Objects.DataObjects {
  public class VerwaltungVonSprachenCore {
    #region Properties

    [Name ("ID")] public int? Id { get; set; }

    [Name ("LOID")] public Guid? Loid { get; set; }

    /// <summary>
    /// The headings mix English (created on, updated on, sort key) with German Besitzer, so the CSV
    /// must use exactly these texts.
    /// </summary>
    [Name ("created on")] public DateTime? CreatedOn { get; set; }

    [Name ("updated on")] public DateTime? UpdatedOn { get; set; }

    [Name ("sort key")] public int? SortKey { get; set; }

    [Name ("Besitzer")] public Guid? Owner { get; set; }

    public IList<Guid> Sprachen { get; set; }
    #endregion
  }
}
