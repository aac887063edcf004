using System;
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects
{
	/// <summary>
	/// Hilfsmethoden für Domänen von E-Mail-Adressen und Homepages.
	/// </summary>
	public static class DomäneHelper
	{
		/// <summary>
		/// Domains of public mail providers: an address there tells nothing about the organisation.
		/// </summary>
		private static readonly HashSet<string> publicDomänen = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"gmx.de", "gmx.net", "gmx.at", "gmx.ch", "gmx.com", "web.de", "t-online.de", "freenet.de",
			"arcor.de", "online.de", "mail.de", "email.de", "posteo.de", "mailbox.org", "vodafone.de",
			"gmail.com", "googlemail.com", "yahoo.com", "yahoo.de", "outlook.com", "outlook.de",
			"hotmail.com", "hotmail.de", "live.com", "live.de", "msn.com", "icloud.com", "me.com",
			"mac.com", "aol.com", "aol.de", "protonmail.com", "proton.me",
		};

		/// <summary>
		/// Gibt zurück, ob die Domäne zu einem öffentlichen E-Mail-Anbieter gehört. Null oder leer gilt nicht als öffentlich.
		/// </summary>
		public static bool IstPublicDomäne(string domäne)
		{
			return !string.IsNullOrWhiteSpace(domäne) && publicDomänen.Contains(domäne.Trim());
		}
	}
}
