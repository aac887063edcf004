/*
 * Reads table metadata that object types expose as static members, looked up by name through
 * reflection helpers: table name, column names, composition property names and a prefixed column
 * list. A null type, or a member whose result has a different type, yields null. It also runs
 * dotnet publish for the objects project.
 */
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects;

public static class TypeExtension
{
    public static string? GetColumnNamesAsString(this Type? type, string prefix)
    {
        // The static method GetColumnNamesAsString is invoked on the type itself with the prefix;
        // a result that is not a string gives null.
        return type?.InvokeStaticMethod("GetColumnNamesAsString", prefix) as string;
    }

    public static string? GetTableName(this Type? type)
    {
        return type?.GetStaticStringProperty("TableName") as string;
    }

    public static string[]? GetColumnNames(this Type type)
    {
        // Only the type's own static ColumnNames are read, through the IfExists lookup instead of
        // the plain one used by GetTableName.
        return type == null ? null : getOwnColumnNames(type);
    }

    public static string[]? GetAllColumnNames(this Type type)
    {
        // AllColumnNames is read the same way; whether it includes inherited columns depends on
        // each type's own definition.
        return type == null ? null : getAllOwnColumnNames(type);
    }

    /// <summary>
    /// Runs `dotnet publish` in the objects project folder; a failing run throws with its output.
    /// </summary>
    public static void PublishObjectsProject(string projectFolder)
    {
        new ConsoleProcess("dotnet", "publish", projectFolder).AssureExecutedSuccessfully();
    }

    public static string[]? GetCompositionPropertyNames(this Type type)
    {
        return type?.GetStaticStringProperty("CompositionPropertyNames") as string[];
    }

    private static string[]? getCumulativeColumnNames(Type type)
    {
        var baseTypeColumnNames = type.BaseType.GetColumnNames();
        if (baseTypeColumnNames == null || !baseTypeColumnNames.Any())
        {
            return getOwnColumnNames(type);
        }

        var ownColumnNames = getOwnColumnNames(type);
        if (ownColumnNames == null || !ownColumnNames.Any())
        {
            return baseTypeColumnNames;
        }

        return baseTypeColumnNames.Union(ownColumnNames).ToArray();
    }

    private static string[] getAllOwnColumnNames(Type type)
    {
        return type.GetStaticStringPropertyIfExists("AllColumnNames") as string[];
    }

    private static string[] getOwnColumnNames(Type type)
    {
        return type.GetStaticStringPropertyIfExists("ColumnNames") as string[];
    }
}
