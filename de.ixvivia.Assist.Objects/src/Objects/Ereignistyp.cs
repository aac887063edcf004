namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Tools;

  /// <summary>
  /// Ereignistyp
  /// </summary>
  public class Ereignistyp : EreignistypBase, IEreignistyp {
  }
}
