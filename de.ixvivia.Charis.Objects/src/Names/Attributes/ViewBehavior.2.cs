/*
 * Holds the attribute names of ViewBehavior as static properties, each returning a string equal to
 * its property name.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class ViewBehavior
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	/// <summary>
	/// CreateViewBehaviorsFromBehaviors passes these four owner names to NewComposition, which
	/// picks the attribute that a new view behavior is attached under.
	/// </summary>
	public static string FormView => "FormView";
	public static string AdditionalFormView => "AdditionalFormView";
	public static string AutoStartFormView => "AutoStartFormView";
	public static string FormViewWidget => "FormViewWidget";
	public static string AllowedBehaviors => "AllowedBehaviors";
	public static string Behavior => "Behavior";
	public static string ConfirmationQuestion => "ConfirmationQuestion";
	public static string Comment => "Comment";
	public static string KeyboardShortcut => "KeyboardShortcut";
	public static string ImageIndex => "ImageIndex";
	public static string Image => "Image";
	public static string RequiresValidity => "RequiresValidity";
	public static string AlignRight => "AlignRight";
	public static string PreferredCaption => "PreferredCaption";
	public static string ShowCaption => "ShowCaption";
	public static string AllowedValuesForBooleanAttributes => "AllowedValuesForBooleanAttributes";
	public static string EnablingCondition => "EnablingCondition";
	public static string Name => "Name";
}
