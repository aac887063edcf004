/*
 * Customer whose display text is rebuilt whenever its name or debtor number changes; saving a
 * customer touches the customer administration object.
 */
namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Interfaces;
  using de.ixvivia.Charis.Objects.Abstract;
  using de.ixvivia.Charis.Tools;

  /// <summary>
  /// Kunde
  /// </summary>
  public class Kunde : KundeBase, IKunde {

    public override void ExecuteSubsequentTasks() {
      base.ExecuteSubsequentTasks();
      OwnObject<VerwaltungVonKunden>()?.Touch();
    }

    public void NameChanged(string previousValue, string newValue) {
        updateAnzeige();
    }
    public void DebitorChanged(string previousValue, string newValue) {
        updateAnzeige();
    }

    private void updateAnzeige() {
        // Name "Muster" with debtor "4711" gives "Muster (4711)"; a blank debtor gives only the
        // name, or an empty string.
        Anzeige = !string.IsNullOrWhiteSpace(Debitor) ? Name + " (" + Debitor + ")" : (Name ?? "");
    }
  }
}
