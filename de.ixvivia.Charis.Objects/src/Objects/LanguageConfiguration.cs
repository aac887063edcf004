/*
 * Reads the language setup in two ways: GetModelLanguages and GetModelBaseLanguage go through the
 * LanguageConfiguration object returned by AssureObject, while GetDataActiveLanguages and
 * GetDataBaseLanguage query the Language, LanguageReference and LanguageConfiguration tables
 * directly and keep their results in two static fields. Saving a configuration also runs TouchOwn
 * when the model is core.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class LanguageConfiguration : LanguageConfigurationBase, ILanguageConfiguration
{
  #region variables

  /// <summary>
  /// Process-wide caches shared by every caller; nothing in this class clears them, so once filled
  /// the GetData methods keep returning the first results even if the configuration changes.
  /// </summary>
  private static Language baseLanguage;
  private static IList<Language> allActiveLanguages;

  #endregion variables

  #region public overrides

  public override void ExecuteSubsequentTasks()
  {
    // The base tasks run first; TouchOwn follows only when DatabaseSettings.ModelIsCore is set.
    base.ExecuteSubsequentTasks();
    if (DatabaseSettings.ModelIsCore) AdministrationOfEntities.TouchOwn(DbSettings);
  } // public override void ExecuteSubsequentTasks()

  #endregion public overrides

  #region public static methods

  public static IList<Language> GetModelLanguages()
  {
    return AssureObject<LanguageConfiguration>()?.ActiveLanguages;
  } // public static IList<Language> GetModelLanguages()

  public static Language GetModelBaseLanguage()
  {
    return AssureObject<LanguageConfiguration>()?.BaseLanguage;
  } // public static Language GetModelBaseLanguage()

  public static IList<Language> GetDataActiveLanguages()
  {
    // Active languages are those linked to a configuration through LanguageReference rows, ordered
    // by SortKey; any non-null result is cached, an empty list included.
    if (allActiveLanguages != null) return allActiveLanguages;
    allActiveLanguages = ObjectsUsingSql<Language>(
      "select l.* from [LanguageConfiguration] lc inner join [LanguageReference] lr on lr.LanguageConfiguration=lc.Id inner join [Language] l on l.Id=lr.Language order by l.SortKey");
    return allActiveLanguages;
  } // public static IList<Language> GetDataActiveLanguages()

  public static Language GetDataBaseLanguage()
  {
    // Fallback order: the configuration's BaseLanguage, then the first language with IsoCode 'de',
    // then the first of AllObjects. Only the first two results are cached, so when both queries
    // find nothing the last fallback runs again on every call.
    if (baseLanguage != null) return baseLanguage;
    baseLanguage = ObjectUsingSql<Language>(
      "select x.* from [Language] x inner join [LanguageConfiguration] lc on lc.[BaseLanguage]=x.Id");
    if (baseLanguage != null) return baseLanguage;
    baseLanguage = ObjectUsingSql<Language>(
      "select top 1 x.* from [Language] x where x.[IsoCode]='de'");
    return baseLanguage ?? AllObjects<Language>()
             .FirstOrDefault();
  } // public static Language GetDataBaseLanguage()

  #endregion public static methods

  #region constructors

  public LanguageConfiguration()
    : base()
  {

  } // public LanguageConfiguration()

  #endregion constructors

} // public class LanguageConfiguration : LanguageConfigurationBase, ILanguageConfiguration
