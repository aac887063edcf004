/*
 * Gives the CSV row shape for the column configuration management view. It holds the common record
 * fields plus lists of configuration ids and of allowed user, entity and table view names, each
 * paired with a single selected name.
 */
using System;
using System.Collections.Generic;

using CsvHelper.Configuration.Attributes;

using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Assist.Objects.Objects;


namespace de.ixvivia.Assist.Objects.DataObjects {
  public class VerwaltungVonSpaltenkonfigurationen {
    #region Properties

    [Name ("ID")] public int? Id { get; set; }

    [Name ("LOID")] public Guid? Loid { get; set; }

    [Name ("Erstellt am")] public DateTime? CreatedOn { get; set; }

    [Name ("Aktualisiert am")] public DateTime? UpdatedOn { get; set; }

    [Name ("Sortierschlüssel")] public int? SortKey { get; set; }

    /// <summary>
    /// From this property on the headings are lowercase English, unlike the German headings used
    /// for the same kind of field in the sibling classes. Files must match these spellings exactly.
    /// </summary>
    [Name ("owner")] public Guid? Owner { get; set; }

    [Name ("column configurations")] public IList<Guid> ColumnConfigurations { get; set; }

    /// <summary>
    /// Each allowed-names list sits next to a single name property, such as UserName, and the two
    /// map to separate CSV columns.
    /// </summary>
    [Name ("allowed user names")] public IList<String> AllowedUserNames { get; set; }

    [Name ("user name")] public String UserName { get; set; }

    [Name ("allowed entity names")] public IList<String> AllowedEntityNames { get; set; }

    [Name ("entity name of table view")] public String EntityNameOfTableView { get; set; }

    [Name ("allowed table view names")] public IList<String> AllowedTableViewNames { get; set; }

    [Name ("table view name")] public String TableViewName { get; set; }

    [Name ("user message")] public String UserMessage { get; set; }
    #endregion
  }
}
