/*
 * CSV-mapped record of a monitored service belonging to a solution: whether it is active, its
 * service configuration chosen from the allowed ones, the time of its last OK status report, and a
 * maximum outage with a flag for whether it was exceeded.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	public class ÜberwachterDienst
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
		
		public System.Guid? Lösung { get; set; }
		
		public bool? Aktiv { get; set; }
		
		[Name("Erlaubte Dienstkonfigurationen")]
		public IList<System.Guid> ErlaubteDienstkonfigurationen { get; set; }
		
		public System.Guid? Dienstkonfiguration { get; set; }
		
		[Name("Zeitpunkt der letzten OK-Status-Meldung")]
		public DateTime? ZeitpunktDerLetztenOKStatusMeldung { get; set; }
		
		/// <summary>
		/// Decimal, so fractional minutes such as 2.5 can be stored.
		/// </summary>
		[Name("Maximale Ausfallzeit in Minuten")]
		public decimal? MaximaleAusfallzeitInMinuten { get; set; }
		
		[Name("Ist maximale Ausfallzeit überschritten")]
		public bool? IstMaximaleAusfallzeitÜberschritten { get; set; }
	}
}
