/*
 * Creates application types with a new template project GUID and keeps the technical name in step
 * with renames.
 */
using de.ixvivia.Charis.Tools;
using System;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class ApplicationType : ApplicationTypeBase, IApplicationType
    {
        public override void InitializeNewObject()
        {
            base.InitializeNewObject();

            // Runs after base initialization so each new type gets its own GUID.
            TemplateProjectGuid = Guid.NewGuid();
        }

        public void NameChanged(string previousValue, string newValue)
        {
            updateTechnicalName(previousValue, newValue);
        }

        private void updateTechnicalName(string previousValue, string newValue)
        {
            TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
        }
    }
}
