using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public static class PathProvider
{
    /// <summary>
    /// Paths use backslashes. FileSuffix is appended as is, so "X" and ".cs" give "X\Entities.cs".
    /// </summary>
    public static string EntityNamesFile => SourceCodeSettings.NamesFolder + @"\Entities" + SourceCodeSettings.FileSuffix;
    public static string EntityNamesFileRelative => SourceCodeSettings.RelativeNamesFolder + @"\Entities" + SourceCodeSettings.FileSuffix;
    public static string DatabaseTableNamesFile => SourceCodeSettings.NamesFolder + @"\DatabaseTables" + SourceCodeSettings.FileSuffix;
    public static string DatabaseTableNamesFileRelative => SourceCodeSettings.RelativeNamesFolder + @"\DatabaseTables" + SourceCodeSettings.FileSuffix;
}
