using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Attributes;

namespace de.ixvivia.FirewallManager.Objects.DataObjects
{
	/// <summary>
	/// Dient der Definition eines Benutzers
	/// </summary>
	public class User
	{
		/// <summary>
		/// Id and Loid are set when the user is stored.
		/// </summary>
		public int? Id { get; set; }

		public Guid? Loid { get; set; }

		public DateTime? CreatedOn { get; set; }

		public DateTime? UpdatedOn { get; set; }

		public int? SortKey { get; set; }

		/// <summary>
		/// Vorname
		/// </summary>
		public string FirstName { get; set; }

		/// <summary>
		/// Nachname
		/// </summary>
		public string LastName { get; set; }

		/// <summary>
		/// Gesamter Name
		/// </summary>
		public string Fullname { get; set; }

		/// <summary>
		/// Benutzername
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// Kommentar
		/// </summary>
		public string Comment { get; set; }

		/// <summary>
		/// Passwort im Klartext oder verschlüsselt
		/// Wird nur lokal als temporärer Wert gesetzt, um die Übermittlung des Passwortes an den Server zu ermöglichen
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Gehashter Wert des Passwortes
		/// Wird lokal aus dem Charis-Zwischenspeicher geholt
		/// </summary>
		public string PasswordHash { get; set; }

		/// <summary>
		/// Gehashter Wert des Salz
		/// Wird lokal aus dem Charis-Zwischenspeicher geholt
		/// </summary>
		public string PasswordSalt { get; set; }

		/// <summary>
		/// Liste zugewiesener Berechtigungen
		/// </summary>
		public IList<UserPrivilege> Privileges { get; set; }

		/// <summary>
		/// Der Benutzer soll in Listen nicht zur Auswahl angeboten werden.
		/// </summary>
		public Boolean? Hidden { get; set; }

		/// <summary>
		/// Language is the Guid of the user's language and may be null.
		/// </summary>
		public Guid? Language { get; set; }
	}
}
