/*
 * CSV-mapped state of a column configuration view: the owner, configuration Guids, and lists of
 * allowed user, entity and table view names, each with its current chosen value, plus a user
 * message.
 */
using System.Collections.Generic;
using CsvHelper.Configuration.Attributes;
using System;

namespace de.ixvivia.SolutionManager.Objects.DataObjects
{
	public class VerwaltungVonSpaltenkonfigurationen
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
		/// From here on the headers are English, while the shared columns above keep German ones.
		/// </summary>
		[Name("owner")]
		public System.Guid? Owner { get; set; }
		
		[Name("column configurations")]
		public IList<System.Guid> ColumnConfigurations { get; set; }
		
		/// <summary>
		/// Each allowed-names list is followed by a single string holding the current choice.
		/// </summary>
		[Name("allowed user names")]
		public IList<string> AllowedUserNames { get; set; }
		
		[Name("user name")]
		public string UserName { get; set; }
		
		[Name("allowed entity names")]
		public IList<string> AllowedEntityNames { get; set; }
		
		[Name("entity name of table view")]
		public string EntityNameOfTableView { get; set; }
		
		[Name("allowed table view names")]
		public IList<string> AllowedTableViewNames { get; set; }
		
		[Name("table view name")]
		public string TableViewName { get; set; }
		
		[Name("user message")]
		public string UserMessage { get; set; }
	}
}
