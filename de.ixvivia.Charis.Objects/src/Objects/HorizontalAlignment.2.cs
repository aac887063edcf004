using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

/// <summary>
/// Represents a horizontal alignment of text or content within a user interface, such as in labels or text boxes.
/// </summary>
public class HorizontalAlignment : HorizontalAlignmentBase, IHorizontalAlignment
{
}
