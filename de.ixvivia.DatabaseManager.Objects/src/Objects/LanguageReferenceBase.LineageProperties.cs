/*
 * Exposes the language configuration and the single language of a reference as typed properties.
 * Each property reads and writes the value of a ReferenceByIdValue holder, and those holders are
 * created in the base constructor.
 */
using System.Data.Common;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    #region LineageProperties

    public abstract partial class LanguageReferenceBase
    {

        /// <summary>
        /// Sprachkonfiguration
        /// </summary>
        public LanguageConfiguration LanguageConfiguration
        {
            get => v_LanguageConfiguration._Value;
            // The holder is assigned only when Equals reports a different object, so setting the
            // current value again does nothing.
            set { if (!Equals(v_LanguageConfiguration._Value, value)) v_LanguageConfiguration._Value = value; }
        }

        public ReferenceByIdValue<LanguageConfiguration> v_LanguageConfiguration { get; }

        /// <summary>
        /// Einzelne Sprache
        /// </summary>
        public Language Language
        {
            get => v_Language._Value;
            set { if (!Equals(v_Language._Value, value)) v_Language._Value = value; }
        }

        public ReferenceByIdValue<Language> v_Language { get; }
    }

    #endregion LineageProperties
}
