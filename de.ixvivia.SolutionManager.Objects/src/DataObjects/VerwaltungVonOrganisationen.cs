/*
 * CSV-mapped state of an organisation administration view: owner, search term, display text,
 * listed organisation Guids, the selected organisation and a flag for whether deletion is
 * possible.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	public class VerwaltungVonOrganisationen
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
		
		[Name("Besitzer")]
		public System.Guid? Owner { get; set; }
		
		/// <summary>
		/// Suchbegriff, Anzeige and Organisationen use their property names as headers because they
		/// lack a Name attribute.
		/// </summary>
		public string Suchbegriff { get; set; }
		
		public string Anzeige { get; set; }
		
		public IList<System.Guid> Organisationen { get; set; }
		
		[Name("Selektierte Organisation")]
		public System.Guid? SelektierteOrganisation { get; set; }
		
		[Name("Löschen möglich")]
		public bool? LöschenMöglich { get; set; }
	}
}
