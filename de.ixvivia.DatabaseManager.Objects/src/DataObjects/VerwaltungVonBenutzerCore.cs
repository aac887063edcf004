/*
 * Holds one user management row from CSV: an owner key, a search term, a display text and the Guid
 * keys of the users it lists.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class VerwaltungVonBenutzerCore {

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

    [Name("Besitzer")]
    public Guid? Owner { get; set; }

    public string? Suchbegriff { get; set; }

    public string? Anzeige { get; set; }

    public IList<Guid>? Benutzer { get; set; }
  }
}
