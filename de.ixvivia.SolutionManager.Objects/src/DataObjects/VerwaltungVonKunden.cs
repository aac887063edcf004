/*
 * CSV-mapped administration view for customers: the owner, the listed customer Guids and a search
 * term.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	public class VerwaltungVonKunden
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
		
		public IList<System.Guid> Kunden { get; set; }
		
		/// <summary>
		/// With no Name attribute, the CSV header is the property name itself.
		/// </summary>
		public string Suchbegriff { get; set; }
	}
}
