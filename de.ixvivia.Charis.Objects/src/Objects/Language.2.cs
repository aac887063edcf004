/*
 * Finds Language records by ISO code with a SQL query and works out the suffix used for
 * language-specific property names: none for the base language, otherwise "_" plus the ISO code.
 */
using System;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects;

/// <inheritdoc cref="LanguageBase" />
public class Language : LanguageBase, ILanguage
{
    /// <summary>
    /// Get language.
    /// </summary>
    /// <param name="isoCode">Iso code for which the language shall be determined.</param>
    public static Language GetLanguage(string isoCode)
    {
        // A blank code returns null without running a query.
        if (String.IsNullOrWhiteSpace(isoCode)) return null;
        var sql = 
            $"select x.* from {DatabaseTables.Language} x " +
            $"where x.{Attributes.Language.IsoCode}='{isoCode.ToSqlString()}'";
        return ObjectUsingSql<Language>(sql);
    }
    
    /// <inheritdoc />
    public override string GetIsoCodeSuffix()
    {
        try
        {
            // The base language comes from the first LanguageConfiguration; for example, a
            // non-base "en" gives "_en".
            return Equals(Object.FirstObject<LanguageConfiguration>()?.BaseLanguage, this) ? null : "_" + IsoCode;
        }
        catch (Exception)
        {
            // If that lookup throws, "de" is treated as the base language.
            return Equals(IsoCode, "de") ? null : "_" + IsoCode;
        }
    }
}
