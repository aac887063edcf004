// Warning!
// Do not change this source file manually!

namespace de.ixvivia.FirewallManager.Objects.Objects;

using de.ixvivia.FirewallManager.Objects.Objects;

/// <summary>
/// Concrete type the generic framework calls use; it adds nothing to the generated base.
/// </summary>
public class LanguageConfiguration: LanguageConfigurationBase, ILanguageConfiguration {
    public LanguageConfiguration() {
    }
}
