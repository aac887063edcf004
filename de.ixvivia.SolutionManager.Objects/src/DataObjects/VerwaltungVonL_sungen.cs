/*
 * CSV-mapped state of a solution administration view: owner, search term, organisation filter,
 * whether inactive entries show, display text, listed solution Guids, the selected solution and
 * two flags for available actions.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	public class VerwaltungVonLösungen
	{
		[Name("ID")]
		public int? Id { get; set; }
		
		[Name("LOID")]
		public Guid? Loid { get; set; }
		
		[Name("created on")]
		public DateTime? CreatedOn { get; set; }
		
		[Name("updated on")]
		public DateTime? UpdatedOn { get; set; }
		
		[Name("sort key")]
		public int? SortKey { get; set; }
		
		[Name("Besitzer")]
		public System.Guid? Owner { get; set; }
		
		/// <summary>
		/// Suchbegriff, Organisation, Anzeige and Lösungen have no Name attribute, so their headers
		/// are the property names.
		/// </summary>
		public string Suchbegriff { get; set; }
		
		public System.Guid? Organisation { get; set; }
		
		[Name("Auch inaktive anzeigen")]
		public bool? AuchInaktiveAnzeigen { get; set; }
		
		public string Anzeige { get; set; }
		
		public IList<System.Guid> Lösungen { get; set; }
		
		[Name("Selektierte Lösung")]
		public System.Guid? SelektierteLösung { get; set; }
		
		[Name("Modeller starten möglich")]
		public bool? ModellerStartenMöglich { get; set; }
		
		[Name("Entwicklungslösung öffnen möglich")]
		public bool? EntwicklungslösungÖffnenMöglich { get; set; }
	}
}
