/*
 * Holds the lower-case label of the code generator settings form.
 */
namespace de.ixvivia.Charis.Objects.Names.FormViews;

public static class CodeGeneratorSettings
{
    public static string CodeGeneratorSettings_ => "code generator settings";
}
