/*
 * CSV record for a server list view: owner, search term, allowed organisations with one chosen
 * organisation, display text and the listed servers' Guids; CsvHelper matches each property to its
 * Name header or, without one, to the property name.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	/// <summary>
	/// Server list view state. The "Erlaubte Orgniasationen" header is spelled exactly as in
	/// Server.
	/// </summary>
	public class VerwaltungVonServer
	{
		[Name("ID")]
		public int? Id { get; set; }
		
		[Name("LOID")]
		public Guid? Loid { get; set; }
		
		/// <summary>
		/// These headers are German, unlike the English "created on" headers in
		/// VerwaltungVonLösungen, so the two files' columns differ.
		/// </summary>
		[Name("Erstellt am")]
		public DateTime? CreatedOn { get; set; }
		
		[Name("Aktualisiert am")]
		public DateTime? UpdatedOn { get; set; }
		
		[Name("Sortierschlüssel")]
		public int? SortKey { get; set; }
		
		[Name("Besitzer")]
		public System.Guid? Owner { get; set; }
		
		public string Suchbegriff { get; set; }
		
		[Name("Erlaubte Orgniasationen")]
		public IList<System.Guid> ErlaubteOrgniasationen { get; set; }
		
		public System.Guid? Organisation { get; set; }
		
		public string Anzeige { get; set; }
		
		/// <summary>
		/// Property name and header are both "Server", the same as the Server record class name.
		/// </summary>
		public IList<System.Guid> Server { get; set; }
	}
}
