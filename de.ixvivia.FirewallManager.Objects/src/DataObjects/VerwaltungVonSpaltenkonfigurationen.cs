using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	/// <summary>
	/// Backing object for the column configuration list view.
	/// </summary>
	public class VerwaltungVonSpaltenkonfigurationen
	{
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }
		
		public Guid? Owner { get; set; }

	    /// <summary>
        /// Diese Tabelle soll von diesen Benutzer definierten Spaltenkonfigurationen anzeigen.
        /// </summary>
        public IList<string> AllowedUserNames { get; set; }

	    /// <summary>
	    /// Der Tabellenansicht zugewiesener Benutzername.
	    /// </summary>
	    public string UserName { get; set; }

	    /// <summary>
        /// Diese Tabellenansicht soll von diesen Backend-Entitäten Spaltenkonfigurationen anzeigen.
        /// </summary>
        public IList<string> AllowedEntityNames { get; set; }

	    /// <summary>
	    /// Der Tabellenansicht zugewiesener Entitätsname.
	    /// </summary>
	    public string EntityNameOfTableView { get; set; }

        /// <summary>
        /// Diese Tabelle soll von diesen Tabellenansichten Spaltenkonfigurationen anzeigen.
        /// </summary>
        public IList<string> AllowedTableViewNames { get; set; }

	    /// <summary>
	    /// Der Tabellenansicht zugewiesener Name.
	    /// </summary>
	    public string TableViewName { get; set; }
		
		/// <summary>
		/// Text that is shown to the user.
		/// </summary>
		public string UserMessage { get; set; }
		
		/// <summary>
		/// Holds only configuration ids.
		/// </summary>
		public IList<Guid> ColumnConfigurations { get; set; }
	}
}
