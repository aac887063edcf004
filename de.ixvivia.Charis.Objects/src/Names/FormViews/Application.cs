/*
 * Titles for the application form and its parts; each part reads "application => " followed by the
 * section, for example "application => png image file".
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class Application
    {
        public static string Application_ => "application";

        public static string ApplicationWindowsIconFile => "application => windows icon file";

        public static string ApplicationPngImageFile => "application => png image file";

        public static string ApplicationUserEntryPoints => "application => user entry points";
    }
}
