/*
 * Fills Anzeige from the Anschrift's single-line text, or null without one.
 */
using de.ixvivia.Progress.Objects;
namespace de.ixvivia.Progress.Objects.Objects
{
    public class Adresse : AdresseBase, IAdresse
    {
        public void UpdateAnzeige()
        {
            Anzeige = Anschrift?.EinzeiligerText;
        }
    }
}
