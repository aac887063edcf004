/*
 * Selection of a contact person together with an e-mail address: one method fills both from a
 * parameter object and saves at once, and a change handler keeps the derived Name and Organisation
 * text in step with the chosen person.
 */
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Assist.Objects.Names;
using static de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
    public class AnsprechpersonAuswahl : AnsprechpersonAuswahlBase, IAnsprechpersonAuswahl
    {
        public void AnsprechpersonAnlegenMitParameter(ParameterFürAnsprechpersonAuswahl parameter)
        {
            this.Ansprechperson = parameter.Ansprechperson;
            this.EMailAdresse = parameter.EMailAdresse;
            this.WriteToDatabase(true);
        }

        public void AnsprechpersonChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue)
        {
            // Clearing Ansprechperson clears Name and Organisation as well.
            Name = Ansprechperson?.Anzeige;
            // Organisation holds the string form of the person's linked organisation object, or
            // null when either the person or the organisation is missing.
            Organisation = Ansprechperson?.Organisation?.ToString();
        }
    }
}
