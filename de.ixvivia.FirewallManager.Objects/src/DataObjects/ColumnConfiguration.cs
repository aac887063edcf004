using de.ixvivia.Charis.Objects;
using System;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	/// <summary>
	/// Abbildung einer Spaltenkonfiguration für eine TableView-Instanz wie z.B. einem ViewModel-Objekt- oder einem WPF-DataGrid.
	/// </summary>
	public class ColumnConfiguration
	{
		/// <summary>
		/// Id and Loid are nullable until the object is stored.
		/// </summary>
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }

	    /// <summary>
	    /// Die LOID des Benutzers, der die Spaltenkonfiguration definiert hat.
	    /// </summary>
	    public Guid? UserLoid { get; set; }
	    
		/// <summary>
		/// Die LOID des Tabellenobjektes, der diese Spaltenkonfiguration zuzuordnen ist.
		/// </summary>
		public Guid? TableLoid { get; set; }
		
		/// <summary>
		/// Der Feldname der Entität.
		/// </summary>
		public string Fieldname { get; set; }
		
		/// <summary>
		/// Die Breite der Spalte.
		/// </summary>
		public int? Width { get; set; }
		
	    /// <summary>
	    /// Der Benutzername, der die Spaltenkonfiguration definiert hat.
	    /// </summary>
	    public string UserName { get; set; }

	    /// <summary>
	    /// Der Name der Entität.
	    /// </summary>
	    public string EntityNameOfTableView { get; set; }

	    /// <summary>
	    /// Der Name der Tabellenansicht.
	    /// </summary>
	    public string TableViewName { get; set; }
	}
}
