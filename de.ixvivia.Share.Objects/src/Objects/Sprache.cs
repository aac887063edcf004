/*
 * Declares three internal interfaces. ILanguage has one string getter. IVerwaltungVonSprachenCore
 * has the five Aus/In list actions, each taking an IObjectAdministration and returning a string.
 * ILanguageConfiguration has two getters, both returning IList<Language>.
 */
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools.Core;
using de.ixvivia.Charis.Tools.Core.Collections;
using System.Collections.Generic;

namespace de.ixvivia.Share.Objects.Objects
{
    internal interface ILanguage
    {
        string GetIsoCodeSuffix();
    }

    internal interface IVerwaltungVonSprachenCore
    {
        string SpracheAusSprachenÖffnen(IObjectAdministration admin);
        string SpracheInSprachenAnlegen(IObjectAdministration admin);
        string SpracheAusSprachenLöschen(IObjectAdministration admin);
        string SpracheAusSprachenNachOben(IObjectAdministration admin);
        string SpracheAusSprachenNachUnten(IObjectAdministration admin);
    }

    internal interface ILanguageConfiguration
    {
        /// <summary>
        /// Allowed and active languages come from separate getters, and the contract does not
        /// require either list to contain the other.
        /// </summary>
        IList<Language> GetAllowedLanguages();
        IList<Language> GetActiveLanguages();
    }
}
