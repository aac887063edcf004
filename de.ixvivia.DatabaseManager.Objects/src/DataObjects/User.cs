/*
 * Maps one user row from CSV onto the Charis User type: names, user name, comment, password
 * fields, a hidden flag, the language key and privilege keys. Headers are German and properties
 * English, so the Name attributes alone decide the mapping.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects {

  public class User : de.ixvivia.Charis.Objects.DataObjects.User {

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

    [Name("Vorname")]
    public string? FirstName { get; set; }

    [Name("Nachname")]
    public string? LastName { get; set; }

    [Name("Vollständiger Name")]
    public string? Fullname { get; set; }

    [Name("Benutzername")]
    public string? UserName { get; set; }

    [Name("Bemerkung")]
    public string? Comment { get; set; }

    [Name("Passwort")]
    public string? Password { get; set; }

    [Name("Passwort-Hash")]
    public string? PasswordHash { get; set; }

    [Name("Passwort-Salt")]
    public string? PasswordSalt { get; set; }

    /// <summary>
    /// Holds Privilege Guid keys directly on the user; UserPrivilege rows also link users to
    /// privileges as separate records.
    /// </summary>
    [Name("Berechtigungen")]
    public IList<Guid>? Privileges { get; set; }

    [Name("Versteckt")]
    public bool? Hidden { get; set; }

    [Name("Sprache")]
    public Guid? Language { get; set; }
  }
}
