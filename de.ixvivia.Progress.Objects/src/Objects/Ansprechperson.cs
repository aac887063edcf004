using System;
using System.Linq;

namespace de.ixvivia.Progress.Objects.Objects
{
    public class Ansprechperson : AnsprechpersonBase, IAnsprechperson
    {
        public void TitelChanged(string previousValue, string newValue)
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

        public void BezeichnungChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        public void EMailAdresseChanged(string previousValue, string newValue)
        {
            updateAnzeige();
        }

        /// <summary>
        /// The first number whose category does not start with "mobil"; numbers without a category
        /// are never chosen, here or for the mobile number.
        /// </summary>
        public override string GetTelefonnummerAnzeige()
        {
            return Telefonnummern?.FirstOrDefault(x => x.Kategorie?.Bezeichnung != null && !x.Kategorie.Bezeichnung.StartsWith("mobil", StringComparison.CurrentCultureIgnoreCase))?.Nummer;
        }

        public override string GetMobiltelefonnummerAnzeige()
        {
            var mobil = Telefonnummern?.FirstOrDefault(x => x.Kategorie?.Bezeichnung != null && x.Kategorie.Bezeichnung.StartsWith("mobil", StringComparison.CurrentCultureIgnoreCase));
            return mobil?.NurImNotfallBenutzen == true ? $"Nur im Notfall: {mobil.Nummer}" : mobil?.Nummer;
        }

        /// <summary>
        /// Without names the e-mail address, else Bezeichnung, else the name with its title, e.g.
        /// "Dr. Eva Roth".
        /// </summary>
        private void updateAnzeige()
        {
            if (string.IsNullOrWhiteSpace(Vorname) && string.IsNullOrWhiteSpace(Nachname))
            {
                Anzeige = string.IsNullOrEmpty(Bezeichnung) ? EMailAdresse : Bezeichnung;
                return;
            }
            Anzeige = string.Join(" ", new[] { Titel, Vorname, Nachname }.Where(x => !string.IsNullOrWhiteSpace(x)));
        }
    }
}
