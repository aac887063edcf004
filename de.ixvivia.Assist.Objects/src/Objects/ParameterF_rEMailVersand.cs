/*
 * Supplies the data and one action behind the e-mail sending parameter. It reads the full list of
 * template contents straight from their table. It can also attach a new contact-person selection
 * to this parameter object and fill that selection from a given parameter.
 */
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects;

public class ParameterFürEMailVersand(): ParameterFürEMailVersandBase, IParameterFürEMailVersand
{
    public override System.Collections.Generic.IList<Templateinhalt> GetTemplateinhalte()
    {
        var sql = $"""
                   select *
                   from {DatabaseTables.Templateinhalt}
                   """;
        // No filter or ordering is applied, so every row of the template content table is
        // returned.
        return Object.ObjectsUsingSql<Templateinhalt>(sql);
    }
    
    public override string? AnsprechpersonAuswahlInAnsprechpersonAuswahlAnlegen(IObjectAdministration admin, ParameterFürAnsprechpersonAuswahl parameter)
    {
        // The selection is created as a composition linked back to this object through the
        // ParameterFürEMailVersand attribute, then filled from the parameter; null is returned in
        // every case.
        var ansprechpersonAuswahl = NewComposition<AnsprechpersonAuswahl>(Names.Attributes.AnsprechpersonAuswahl.ParameterFürEMailVersand);
        ansprechpersonAuswahl.AnsprechpersonAnlegenMitParameter(parameter);

        return null;
    }
}
