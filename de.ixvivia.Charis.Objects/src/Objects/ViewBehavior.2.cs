/*
 * Extends a view behaviour. When its Behavior changes, it copies that behavior's settings so they
 * can be overridden locally. Where a local value is missing, it falls back to the behaviour for
 * the confirmation question and the caption. Its entity is taken from whichever form view it
 * belongs to, and this entity limits the behaviours and boolean attributes it may choose from.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Forms;
using System.Drawing;
using System.Linq;


namespace de.ixvivia.Charis.Objects.Objects
{
    public class ViewBehavior : ViewBehaviorBase, IViewBehavior
    {

        public bool HasConfirmationQuestion()
        {
            // True when either the own question or the behaviour's question is non-empty.
            return !string.IsNullOrEmpty(ConfirmationQuestion) || !string.IsNullOrEmpty(Behavior?.ConfirmationQuestion);
        }

        public string GetConfirmationQuestion()
        {
            // Only a null own question falls back to the behaviour's question, so an empty own
            // question is returned as it is.
            return ConfirmationQuestion ?? Behavior?.ConfirmationQuestion;
        }

        /// <summary>
        /// Returns the <see cref="PreferredCaption"/> if set, or the name of this behavior 
        /// instance otherwise.
        /// </summary>
        public string EffectiveCaption => string.IsNullOrWhiteSpace(PreferredCaption) ? Behavior?.Name : PreferredCaption;

        /// <summary>
        /// Takes the entity of the first form view that is set, in this order: FormView,
        /// AdditionalFormView, AutoStartFormView, FormViewWidget.
        /// </summary>
        public Entity ViewEntity => FormView?.Entity ?? AdditionalFormView?.Entity ?? AutoStartFormView?.Entity ?? FormViewWidget?.Entity;

        public void BehaviorChanged(Abstract.Object previousValue, Abstract.Object newValue)
        {
            // Overwrites all copied settings, with nulls as well when the behaviour is cleared.
            CopyPropertiesFromBehavior();
        }

        public void ImageChanged(File previousValue, File newValue)
        {
            if (Image == null)
                return;
            ImageIndex = null;
        }

        public void PreferredCaptionChanged(string previousValue, string newValue)
        {
            updateShowCaption();
        }

        public override IList<Behavior> GetAllowedBehaviors()
        {
            return ViewEntity?.Behaviors?.OrderBy(x => x.Name).ToList();
        }

        public override IList<Attribute> GetAllowedValuesForBooleanAttributes()
        {
            // Offers only boolean attributes with a maximum cardinality of one, sorted by their
            // text, or null when no entity is found.
            return ViewEntity?.Attributes?.Where(x => Equals(x.AttributeType, AttributeTypeBase.Boolean)).Where(x => x.MaximumCardinality == 1).OrderBy(x => x.ToString()).ToList();
        }

        public void CopyPropertiesFromBehavior()
        {
            ConfirmationQuestion = Behavior?.ConfirmationQuestion;
            Name = Behavior?.Name;
            Comment = Behavior?.Comment;
            KeyboardShortcut = Behavior?.KeyboardShortcut;
            ImageIndex = Behavior?.ImageIndex;
            Image = Behavior?.Image;
            RequiresValidity = Behavior?.RequiresValidity;
            AlignRight = Behavior?.AlignRight;
            // ShowCaption is assigned after PreferredCaption, so the behaviour's value is what
            // remains even if a caption change adjusts ShowCaption.
            PreferredCaption = Behavior?.PreferredCaption;
            ShowCaption = Behavior?.ShowCaption;
            EnablingCondition = Behavior?.EnablingCondition;
        }

        private void updateShowCaption()
        {
            // Only switches the caption on. False with the caption "Save" becomes true, while true
            // stays true even after the caption is cleared.
            if (ShowCaption.ValueAsBoolean())
                return;
            ShowCaption = !string.IsNullOrEmpty(PreferredCaption);
        }
    }
}
