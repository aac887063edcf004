using de.ixvivia.Charis.Objects;
using System;
using System.Net.Http.Headers;
using static de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
    /// <include file='Ansprechperson.xml' path='Objects/Ansprechperson/class'/>
    public class Ansprechperson : AnsprechpersonBase, IAnsprechperson
    {
        /// Wird ausgefuehrt, wenn die Methode setName("...") fuer eine Instanz der Klasse Vorname aufgerufen wird.
        public void VornameChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        /// Wird ausgefuehrt, wenn die Methode setName("...") fuer eine Instanz der Klasse Nachname aufgerufen wird.
        public void NachnameChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        /// Wird ausgefuehrt, wenn die Methode setName("...") fuer eine Instanz der Klasse Titel aufgerufen wird.
        public void TitelChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        /// <summary>
        /// Rebuilds Anzeige from Vorname, Nachname and Titel; each of the three change handlers
        /// calls it, so the display name stays in sync.
        /// </summary>
        private void updateAnzeige()
        {
            // With neither first nor last name there is nothing to show, so Anzeige is cleared
            // even when a Titel is set.
            if (string.IsNullOrWhiteSpace(Vorname) && string.IsNullOrWhiteSpace(Nachname))
            {
                Anzeige = null;
            }
            else
            {
                // Example: Titel "Dr.", Vorname "Anna", Nachname "Berg" gives "Dr. Anna Berg";
                // without Vorname it gives "Dr. Berg"; Nachname may be null, leaving a trailing
                // space after Vorname.
                Anzeige = !string.IsNullOrWhiteSpace(Vorname) ? string.IsNullOrWhiteSpace(Titel) ? Vorname + " " + Nachname : $"{Titel} {Vorname} {Nachname}" : !string.IsNullOrWhiteSpace(Titel) ? Titel + " " + Nachname : Nachname;
            }
        }
    }
}
