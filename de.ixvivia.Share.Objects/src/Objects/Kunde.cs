/*
 * Keeps a customer's derived display fields in step with its data: street and town are copied from
 * Anschrift, and Anzeige is built from Name and Debitor. A name change also pushes the new name to
 * the linked Organisation, if any.
 */
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Kunde
    /// </summary>
    public class Kunde : KundeBase, IKunde
    {
        //===============public===============

        #region Update (Anzeige)

        /// <summary>
        /// updateStraßeUndHausnummer
        /// </summary>
        public void UpdateStraßeUndHausnummer() => StraßeUndHausnummer = Anschrift?.StraßeUndHausnummer;


        /// <summary>
        /// updateOrt
        /// </summary>
        public void UpdateOrt() => Ort = Anschrift?.Ort;

        #endregion Update (Anzeige)

        #region Handle Event Name/Debitor changed

        /// <summary>
        /// NameChanged
        /// </summary>
        public void NameChanged(string previousValue, string newValue)
        {
            // Example: Name "Nord AG" with Debitor "10042" gives "Nord AG (10042)"; an empty or
            // whitespace Debitor gives just "Nord AG".
            updateAnzeige();
            // Passes the current Name, which already holds the new value when this handler runs.
            Organisation?.UpdateName(Name);
        }

        /// <summary>
        /// DebitorChanged
        /// </summary>
        public void DebitorChanged(string previousValue, string newValue) => updateAnzeige();

        #endregion Handle Event Name/Debitor changed
        //===============private===============

        /// <summary>
        /// updateAnzeige
        /// </summary>
        private void updateAnzeige() => Anzeige =
            string.IsNullOrWhiteSpace(Debitor) ? $"{Name}" : $"{Name} ({Debitor})";


    }
}
