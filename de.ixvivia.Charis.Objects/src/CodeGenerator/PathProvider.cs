using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public static class PathProvider
{
    /// <summary>
    /// The relative paths use backslashes, as the project file does. FileSuffix is appended as is.
    /// </summary>
    public static string EntityNamesFile => Path.Combine(SourceCodeSettings.NamesFolder, "Entities" + SourceCodeSettings.FileSuffix);
    public static string EntityNamesFileRelative => SourceCodeSettings.RelativeNamesFolder + @"\Entities" + SourceCodeSettings.FileSuffix;
    public static string DatabaseTableNamesFile => Path.Combine(SourceCodeSettings.NamesFolder, "DatabaseTables" + SourceCodeSettings.FileSuffix);
    public static string DatabaseTableNamesFileRelative => SourceCodeSettings.RelativeNamesFolder + @"\DatabaseTables" + SourceCodeSettings.FileSuffix;
}
