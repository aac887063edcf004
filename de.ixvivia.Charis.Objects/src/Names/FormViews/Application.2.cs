/*
 * Names the application form view and its two sub-views, each written as the parent label, then
 * =>, then the part.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class Application
{
    public static string Application_ => "application";
    public static string ApplicationWindowsIconFile => "application => windows icon file";
    public static string ApplicationPngImageFile => "application => png image file";
}
