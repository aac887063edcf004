/*
 * CSV-mapped user record that extends the Charis User data object and adds its own columns with
 * German headers through CsvHelper Name attributes.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	public class User : de.ixvivia.Charis.Objects.DataObjects.User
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
		
		[Name("Vorname")]
		public string FirstName { get; set; }
		
		[Name("Nachname")]
		public string LastName { get; set; }
		
		[Name("Vollständiger Name")]
		public string Fullname { get; set; }
		
		[Name("Benutzername")]
		public string UserName { get; set; }
		
		[Name("Bemerkung")]
		public string Comment { get; set; }
		
		/// <summary>
		/// Password, hash and salt are separate columns, so one row can carry any combination of
		/// them.
		/// </summary>
		[Name("Passwort")]
		public string Password { get; set; }
		
		[Name("Passwort-Hash")]
		public string PasswordHash { get; set; }
		
		[Name("Passwort-Salt")]
		public string PasswordSalt { get; set; }
		
		/// <summary>
		/// Privileges and Language hold Guid references rather than objects, so resolving them
		/// needs a separate lookup.
		/// </summary>
		[Name("Berechtigungen")]
		public IList<System.Guid> Privileges { get; set; }
		
		/// <summary>
		/// Hidden is nullable, so an unset value is distinct from false.
		/// </summary>
		[Name("Versteckt")]
		public bool? Hidden { get; set; }
		
		[Name("Sprache")]
		public System.Guid? Language { get; set; }
	}
}
