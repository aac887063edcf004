/*
 * Event attachment that can copy its label and file reference from another attachment, as happens
 * when incoming-ticket attachments are transferred to an event.
 */
namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Interfaces;
  using de.ixvivia.Charis.Objects.Abstract;
  using de.ixvivia.Charis.Tools;

  /// <summary>
  /// Ereignisanhang
  /// </summary>
  public class Ereignisanhang : EreignisanhangBase, IEreignisanhang {
    public void AddWerte(Ereignisanhang parameteranhang) {
      Bezeichnung = parameteranhang.Bezeichnung;
      Datei = parameteranhang.Datei;
    }
  }
}
