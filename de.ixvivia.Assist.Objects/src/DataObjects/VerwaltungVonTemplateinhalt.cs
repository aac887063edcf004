/*
 * Gives the CSV row shape for the template content management view: the common record fields under
 * German headings and the Templateinhalt id list.
 */
using System;
using System.Collections.Generic;

using CsvHelper.Configuration.Attributes;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Objects;


namespace de.ixvivia.Assist.Objects.DataObjects {
  public class VerwaltungVonTemplateinhalt {
    #region Properties

    [Name ("ID")] public int? Id { get; set; }

    [Name ("LOID")] public Guid? Loid { get; set; }

    [Name ("Erstellt am")] public DateTime? CreatedOn { get; set; }

    [Name ("Aktualisiert am")] public DateTime? UpdatedOn { get; set; }

    [Name ("Sortierschlüssel")] public int? SortKey { get; set; }

    [Name ("Besitzer")] public Guid? Owner { get; set; }

    /// <summary>
    /// There is no Name attribute here, so CsvHelper expects a column named like the property
    /// itself.
    /// </summary>
    public IList<Guid> Templateinhalt { get; set; }
    #endregion
  }
}
