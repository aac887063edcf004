namespace de.ixvivia.Assist.Objects.Objects
{
  /// <summary>
  /// ParameterFürDateiauswahl declares no operations of its own.
  /// </summary>
  internal interface IParameterFürDateiauswahl
  {
  }
}
