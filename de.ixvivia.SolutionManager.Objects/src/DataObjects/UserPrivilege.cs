/*
 * Link record pairing one user with one privilege by Guid, mapped to CSV columns through CsvHelper
 * Name attributes; both references are nullable, so a row may carry only one side.
 */
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	public class UserPrivilege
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
		
		[Name("Benutzer")]
		public System.Guid? User { get; set; }
		
		[Name("Berechtigung")]
		public System.Guid? Privilege { get; set; }
	}
}
