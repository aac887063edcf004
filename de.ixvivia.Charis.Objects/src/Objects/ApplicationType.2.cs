/*
 * Keeps an application type's technical name in step with its name, deriving the new value from
 * the previous and new name through the TechnicalName extension.
 */
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class ApplicationType : ApplicationTypeBase, IApplicationType
{
    public void NameChanged(string previousValue, string newValue)
    {
        updateTechnicalName(previousValue, newValue);
    }

    private void updateTechnicalName(string previousValue, string newValue)
    {
        TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
    }
}
