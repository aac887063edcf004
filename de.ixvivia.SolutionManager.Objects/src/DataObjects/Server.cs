/*
 * Flat server record mapped to CSV columns through CsvHelper Name attributes; properties without
 * one use their property name as the header. Every field is nullable or a reference type, so a row
 * may leave any of them unset.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	public class Server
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
		
		/// <summary>
		/// Holds organisation identifiers as Guids; the header keeps the spelling shown.
		/// </summary>
		[Name("Erlaubte Orgniasationen")]
		public IList<System.Guid> ErlaubteOrgniasationen { get; set; }
		
		public System.Guid? Organisation { get; set; }
		
		public string Hostname { get; set; }
		
		[Name("DNS-Name")]
		public string DnsName { get; set; }
		
		[Name("IPv4-Adresse")]
		public string Ipv4Adresse { get; set; }
		
		[Name("Interne Bezeichnung")]
		public string InterneBezeichnung { get; set; }
		
		public string Anzeige { get; set; }
	}
}
