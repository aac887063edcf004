/*
 * Holds the attribute names of UserEntryPoint as static properties. Each returns a string equal to
 * its property name, covering the entity, form view, image, privilege and quantity fields.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class UserEntryPoint
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Entity => "Entity";
	public static string EntityFormViews => "EntityFormViews";
	public static string FormView => "FormView";
	public static string Name_en => "Name_en";
	public static string Name => "Name";
	public static string DoNotUseNameInTitle => "DoNotUseNameInTitle";
	public static string Comment => "Comment";
	public static string ImageName => "ImageName";
	public static string ImageIndex => "ImageIndex";
	public static string Image => "Image";
	public static string ModelData => "ModelData";
	public static string Hidden => "Hidden";
	/// <summary>
	/// The UserEntryPointPrivilege table links entry points to privileges, and
	/// DeleteInvalidUserEntryPointPrivileges removes rows of it whose privilege is missing.
	/// </summary>
	public static string GrantingPrivileges => "GrantingPrivileges";
	public static string IntegerAttributes => "IntegerAttributes";
	public static string QuantityAttribute => "QuantityAttribute";
	public static string QuantityCalculationOngoing => "QuantityCalculationOngoing";
	public static string Quantity => "Quantity";
	public static string AutoStart => "AutoStart";
}
