/*
 * Extends the base state handling to the two references: the amendment check, reinitialisation of
 * their holders, and refresh. The overrides with no code of their own only forward to the base.
 */
using System.Data.Common;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    #region StateOverrides

    public abstract partial class LanguageReferenceBase
    {

        public override void OnAmended()
        {
            base.OnAmended();
            // Only the language configuration is notified; the language is not.
            LanguageConfiguration?.OnAmended();
        }

        public override bool IsAmended()
        {
            // Returns true as soon as the base or either reference holder reports a change.
            if (base.IsAmended()) return true;
            if (v_LanguageConfiguration.IsAmended()) return true;
            if (v_Language.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_LanguageConfiguration.Reinit();
            v_Language.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Only the language configuration is refreshed.
            LanguageConfiguration?.Refresh();
        }
    }

    #endregion StateOverrides
}
