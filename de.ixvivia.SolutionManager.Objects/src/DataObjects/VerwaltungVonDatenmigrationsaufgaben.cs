/*
 * CSV-mapped administration record holding an owner Guid and the Guid list of data migration
 * tasks.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	public class VerwaltungVonDatenmigrationsaufgaben
	{
		[Name("ID")]
		public int? Id { get; set; }
		
		[Name("LOID")]
		public Guid? Loid { get; set; }
		
		/// <summary>
		/// Unlike most records here, the shared columns carry English headers such as created on.
		/// </summary>
		[Name("created on")]
		public DateTime? CreatedOn { get; set; }
		
		[Name("updated on")]
		public DateTime? UpdatedOn { get; set; }
		
		[Name("sort key")]
		public int? SortKey { get; set; }
		
		[Name("Besitzer")]
		public System.Guid? Owner { get; set; }
		
		public IList<System.Guid> Datenmigrationsaufgaben { get; set; }
	}
}
