/*
 * Keeps a chosen Ansprechperson and one of its EMailAdresse values in step, and supplies the
 * choice lists for both. A change on either side sets the other through its value holder's
 * AssignValueQuietly. The address list narrows to the chosen Ansprechperson through the condition
 * text built by getAnsprechpersonId.
 */
using de.ixvivia.Charis.Interfaces;
using System.Linq;
using System.Collections.Generic;
using de.ixvivia.Charis.Objects.Abstract;
namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Tools;
  using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;
  using FormViews = de.ixvivia.Assist.Objects.Names.FormViews;
  using de.ixvivia.Assist.Objects.Names;

  /// <summary>
  /// ParameterFürAnsprechpersonAuswahl
  /// </summary>
  public class ParameterFürAnsprechpersonAuswahl : ParameterFürAnsprechpersonAuswahlBase, IParameterFürAnsprechpersonAuswahl {

    public override string? ZuAnsprechpersonenNavigieren(IObjectAdministration admin) {
      admin.ShowObject(VerwaltungVonAnsprechpersonenBase.OwnObject(), FormViews.VerwaltungVonAnsprechpersonen.VerwaltungVonAnsprechpersonen_);
      return null;
    }

    /// <summary>
    /// A new Ansprechperson preselects its first address, or null if it has none. Clearing it also
    /// clears the address, here through the property setter.
    /// </summary>
    public void AnsprechpersonChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue) {
      if (newValue is null)
      {
        EMailAdresse = null;
        return;
      }
      v_EMailAdresse.AssignValueQuietly((Ansprechperson.EMailAdressen).FirstOrDefault());
    }

    /// <summary>
    /// Clearing the address also clears the Ansprechperson. A new address takes over the
    /// Ansprechperson it belongs to.
    /// </summary>
    public void EMailAdresseChanged(Charis.Objects.Abstract.Object previousValue, Charis.Objects.Abstract.Object newValue) {
      if (newValue is null)
      {
        Ansprechperson = null;
        return;
      }
      v_Ansprechperson.AssignValueQuietly(EMailAdresse.Ansprechperson);
    }

    /// <summary>
    /// With Ansprechperson Id 7 the condition reads e.Ansprechperson = 7. With none, the column is
    /// compared with itself, which keeps every address whose column is not null.
    /// </summary>
    public override IList<EMailAdresse> GetErlaubteEMailAdressen() {
      string sql = $@"select *
from {DatabaseTables.EMailAdresse} e
where e.{Attributes.EMailAdresse.Ansprechperson} = {getAnsprechpersonId()}
order by e.{Attributes.EMailAdresse.Adresse}";

      return ObjectsUsingSql<EMailAdresse>(sql);
    }

    public override IList<Ansprechperson> GetErlaubteAnsprechpersonen() {
      string sql = $@"select {Ansprechperson.GetColumnNamesAsString("a")}
from {DatabaseTables.Ansprechperson} a
order by a.{Attributes.Ansprechperson.Anzeige}";

      return ObjectsUsingSql<Ansprechperson>(sql);
    }

    private string getAnsprechpersonId() {
      return Ansprechperson == null ? $"e.{Attributes.EMailAdresse.Ansprechperson}" : $"{Ansprechperson.Id}";
    }
  }
}
