using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

/// <inheritdoc cref="FormViewWidgetReferenceBase" />
public class FormViewWidgetReference : FormViewWidgetReferenceBase, IFormViewWidgetReference
{
}
