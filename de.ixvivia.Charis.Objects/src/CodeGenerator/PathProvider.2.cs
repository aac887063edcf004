/*
 * Builds the absolute and relative paths of the generated Entities and DatabaseTables names files
 * from the configured names folders and file suffix, joined with a backslash.
 */
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public static class PathProvider
{
    public static string EntityNamesFile => SourceCodeSettings.NamesFolder + "\\Entities" + SourceCodeSettings.FileSuffix;
    public static string EntityNamesFileRelative => SourceCodeSettings.RelativeNamesFolder + "\\Entities" + SourceCodeSettings.FileSuffix;
    public static string DatabaseTableNamesFile => SourceCodeSettings.NamesFolder + "\\DatabaseTables" + SourceCodeSettings.FileSuffix;
    public static string DatabaseTableNamesFileRelative => SourceCodeSettings.RelativeNamesFolder + "\\DatabaseTables" + SourceCodeSettings.FileSuffix;
}
