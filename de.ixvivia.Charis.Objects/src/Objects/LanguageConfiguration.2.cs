/*
 * Gives static access to the configured languages in two ways. The GetModel methods read the
 * language configuration object obtained through AssureObject, and return null when that object is
 * missing. The GetData methods query the Language tables with SQL and keep the result in static
 * fields. ExecuteSubsequentTasks touches entity administration only when the database settings
 * mark the model as core.
 */
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Generating.Code;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Objects.Names.Attributes;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class LanguageConfiguration : Objects.LanguageConfigurationBase, Interfaces.ILanguageConfiguration
    {
        #region Overrides

        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            if (DatabaseSettings.ModelIsCore)
                AdministrationOfEntities.TouchOwn(DbSettings);
        }

        #endregion

       /// <summary>
       /// Filled by GetDataBaseLanguage once a query finds a language, and returned as is on every
       /// later call.
       /// </summary>
       private static Language baseLanguage;
        public static IList<Language> GetModelLanguages()
        {
            return Abstract.Object.AssureObject<LanguageConfiguration>()?.ActiveLanguages;
        }

        public static Language GetModelBaseLanguage()
        {
            return Abstract.Object.AssureObject<LanguageConfiguration>()?.BaseLanguage;
        }

        private static IList<Language> allActiveLanguages;

        public static IList<Language> GetDataActiveLanguages()
        {
            // Returns the languages referenced by any language configuration, ordered by SortKey.
            // A null query result is not kept, so the query runs again on the next call.
            return allActiveLanguages ?? (allActiveLanguages = ObjectsUsingSql<Language>("select l.* from [LanguageConfiguration] lc inner join [LanguageReference] lr on lr.LanguageConfiguration=lc.Id inner join [Language] l on l.Id=lr.Language order by l.SortKey"));
        }

        public static Language GetDataBaseLanguage()
        {
            if(baseLanguage != null)
               return baseLanguage;
            var sql = "select x.* from [Language] x" +
                " inner join [LanguageConfiguration] lc on lc.[BaseLanguage]=x.Id";
            baseLanguage = ObjectUsingSql<Language>(sql);
            if(baseLanguage != null)
               return baseLanguage;
            // When no configuration names a base language, the first language with IsoCode 'de' is
            // used. Failing that, the first of all languages is returned, but that result is not
            // cached.
            sql = "select top 1 x.* from [Language] x where x.[IsoCode]='de'";
            baseLanguage = ObjectUsingSql<Language>(sql);
            return baseLanguage ?? AllObjects<Language>().FirstOrDefault();
        }
    }
}
