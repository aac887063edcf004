/*
 * Builds the display text of a Mitarbeiter record from its name, Personalnummer and
 * Fremdorganisation. Each of the four change handlers ignores its arguments and recomputes Anzeige
 * from the current property values.
 */
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Progress.Objects.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.SqlHelper;

namespace de.ixvivia.Progress.Objects.Objects
{
	public class Mitarbeiter : MitarbeiterBase, IMitarbeiter
	{
		public void PersonalnummerChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}

		public void VornameChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}

		public void NachnameChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}
		public void FremdorganisationChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}

		private void updateAnzeige() {
			var personalnummer = Personalnummer;
			var vorname = Vorname;
			var nachname = Nachname;
			var vollerName = vorname + " " + nachname;
			var fremdorg = Fremdorganisation;
			// If Fremdorganisation is null, empty or whitespace, the Personalnummer goes in the
			// brackets: Vorname "X", Nachname "Y", Personalnummer "7" gives "X Y (7)". With
			// Fremdorganisation "Z" it gives "X Y (Z)".
			Anzeige = string.IsNullOrWhiteSpace(fremdorg)
				? vollerName + " (" + personalnummer + ")"
				: vollerName + " (" + fremdorg + ")";

		}
	}
}
