/*
 * Join row that links one User to one Privilege through their Guid keys, read from CSV under the
 * German headers Benutzer and Berechtigung.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class UserPrivilege {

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

    [Name("Benutzer")]
    public Guid? User { get; set; }

    [Name("Berechtigung")]
    public Guid? Privilege { get; set; }
  }
}
