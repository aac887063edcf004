namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Tools;

  /// <summary>
  /// LanguageConfiguration
  /// </summary>
  public class LanguageConfiguration : LanguageConfigurationBase, ILanguageConfiguration {
  }
}
