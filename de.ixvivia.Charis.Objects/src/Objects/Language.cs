/*
 * Adds two lookups to the Language object: GetLanguage fetches one language by IsoCode with a SQL
 * query, and GetIsoCodeSuffix gives the base language no suffix and every other language an
 * underscore-prefixed code.
 */
using System;
using System.Xml.Serialization;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using Newtonsoft.Json;

namespace de.ixvivia.Charis.Objects.Objects;

public class Language : LanguageBase, ILanguage
{
  #region public methods

  public static Language GetLanguage(string isoCode)
  {
    // Null, empty or whitespace codes return null without touching the database.
    if (string.IsNullOrWhiteSpace(isoCode)) return null;
    return ObjectUsingSql<Language>($"select x.* from {Names.DatabaseTables.Language} x " +
                                    $"where x.{Names.Attributes.Language.IsoCode}='{isoCode.ToSqlString()}'");
  } // public static Language GetLanguage(string isoCode)

  public override string GetIsoCodeSuffix()
  {
    try
    {
      // Example: with base language 'de', a language with IsoCode 'en' gets '_en' and the base
      // gets null; if reading the configuration throws, 'de' is treated as the base instead.
      return Equals(FirstObject<LanguageConfiguration>()?.BaseLanguage, this) ? null : $"_{IsoCode}";
    }
    catch (Exception)
    {
      return Equals(IsoCode, "de") ? null : $"_{IsoCode}";
    }
  } // public override string GetIsoCodeSuffix()

  #endregion public methods

  #region constructors

  public Language()
    : base()
  {

  } // public Language()

  #endregion constructors

} // public class Language : LanguageBase, ILanguage
