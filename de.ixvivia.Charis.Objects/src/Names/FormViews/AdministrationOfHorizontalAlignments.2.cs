/*
 * Holds the lower-case label of the horizontal alignments administration form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class AdministrationOfHorizontalAlignments
{
    public static string AdministrationOfHorizontalAlignments_ => "administration of horizontal alignments";
}
