/*
 * Keeps the combined address texts in step with the address parts: the handlers for street, house
 * number, postcode, city and country each call updateTexte. updateTexte rebuilds the street line
 * and the one-line and multi-line texts, then asks the owning Adresse, if set, to update its
 * Anzeige.
 */
using System;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Progress.Objects.Objects
{
    public class Anschrift : AnschriftBase, IAnschrift
    {
        public void StraßeChanged(string previousValue, string newValue)
        {
            updateTexte();
        }

        public void HausnummerChanged(string previousValue, string newValue)
        {
            updateTexte();
        }

        public void StraßeUndHausnummerChanged(string previousValue, string newValue)
        {
        }

        public void PostleitzahlChanged(string previousValue, string newValue)
        {
            updateTexte();
        }

        public void OrtChanged(string previousValue, string newValue)
        {
            updateTexte();
        }

        public void LandChanged(Object previousValue, Object newValue)
        {
            updateTexte();
        }

        /// <summary>
        /// E.g. "Hauptstr. 12, 12345 Ort"; an address outside the configured Standardland adds
        /// its country (", Österreich", or a line of its own in the multi-line text).
        /// </summary>
        private void updateTexte()
        {
            // A blank or whitespace-only Hausnummer leaves the street alone, so "Hauptstr." with "
            // " gives "Hauptstr." and no trailing space.
            StraßeUndHausnummer = string.IsNullOrWhiteSpace(Hausnummer) ? Straße : Straße + " " + Hausnummer;
            // Compared with Equals, so a null Land counts as domestic when no Standardland is
            // found, but as foreign against a set one, adding only the separator.
            var ausland = !Equals(Land, FirstObject<KonfigurationProgress>()?.Standardland);
            EinzeiligerText = StraßeUndHausnummer + ", " + Postleitzahl + " " + Ort + (ausland ? ", " + Land?.Name : "");
            MehrzeiligerText = StraßeUndHausnummer + Environment.NewLine + Postleitzahl + " " + Ort + (ausland ? Environment.NewLine + Land?.Name : "");
            Adresse?.UpdateAnzeige();
        }
    }
}
