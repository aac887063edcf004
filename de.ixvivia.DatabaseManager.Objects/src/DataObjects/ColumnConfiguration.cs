/*
 * Holds one CSV record in memory, whose properties CsvHelper binds by the header text in each Name
 * attribute.
 */
using System;
using CsvHelper.Configuration.Attributes;

namespace de.ixvivia.DatabaseManager.Objects.DataObjects;

public class ColumnConfiguration
{
    [Name("ID")]
    public int? Id { get; set; }
    [Name("LOID")]
    public Guid? Loid { get; set; }
    /// <summary>
    /// These headers differ from the ones AdministrationOfLanguages uses for the same properties,
    /// such as "Erstellt am" instead of "created on". The two records therefore expect different
    /// header rows, and each header must match the file as written.
    /// </summary>
    [Name("Erstellt am")]
    public DateTime? CreatedOn { get; set; }
    [Name("Aktualisiert am")]
    public DateTime? UpdatedOn { get; set; }
    [Name("Sortierschlüssel")]
    public int? SortKey { get; set; }
    [Name("user Loid")]
    public Guid? UserLoid { get; set; }
    [Name("table Loid")]
    public Guid? TableLoid { get; set; }
    [Name("fieldname")]
    public string Fieldname { get; set; }
    [Name("width")]
    public int? Width { get; set; }
    [Name("user name")]
    public string UserName { get; set; }
    [Name("entity name of table view")]
    public string EntityNameOfTableView { get; set; }
    [Name("table view name")]
    public string TableViewName { get; set; }
}
