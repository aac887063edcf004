/*
 * One fixed title; the underscore avoids reusing the class name CodeGeneratorSettings.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews
{
    public static class CodeGeneratorSettings
    {
        public static string CodeGeneratorSettings_ => "code generator settings";
    }
}
