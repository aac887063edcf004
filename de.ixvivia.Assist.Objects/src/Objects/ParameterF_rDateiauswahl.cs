namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Tools;

  /// <summary>
  /// ParameterFürDateiauswahl
  /// </summary>
  public class ParameterFürDateiauswahl : ParameterFürDateiauswahlBase, IParameterFürDateiauswahl {
  }
}
