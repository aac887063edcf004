namespace de.ixvivia.Assist.Objects.Objects {

  using de.ixvivia.Charis.Tools;

  /// <summary>
  /// Language
  /// </summary>
  public class Language : LanguageBase, ILanguage {
  }
}
