/*
 * Maps one CsvHelper row that mixes header languages. The timestamps and sort key use German
 * headers, and every column from "owner" on uses English ones.
 */
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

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
	[Name("owner")]
	public Guid? Owner { get; set; }
	[Name("column configurations")]
	public IList<Guid> ColumnConfigurations { get; set; }
	/// <summary>
	/// Each allowed-name list sits beside a single value: UserName, EntityNameOfTableView or
	/// TableViewName. Nothing in this type requires the single value to appear in its list.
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
