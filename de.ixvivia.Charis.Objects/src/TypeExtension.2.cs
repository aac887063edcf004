/*
 * Reads table and column metadata that entity types expose as static properties, looked up by name
 * through the Reflection helper. Each public method returns null for a null type. The "as" casts
 * also give null when the property's value is not a string or string array as expected.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace de.ixvivia.Charis.Objects;

public static class TypeExtension {
    #region Public methods

    public static string GetTableName(this Type type) {
        return type != null ? Reflection.GetStaticStringProperty(type, "TableName")	as string : null;
    }

    /// <summary>
    /// Returns only the type's own ColumnNames through the IfExists lookup; GetAllColumnNames reads
    /// AllColumnNames the same way.
    /// </summary>
    public static string[] GetColumnNames(this Type type) {
        return type == null			? null			: type.getOwnColumnNames();
    }

    public static string[] GetAllColumnNames(this Type type) {
        return type == null ? null : type.getAllOwnColumnNames();
    }

    /// <summary>
    /// CompositionPropertyNames goes through the same lookup as TableName, not the IfExists variant
    /// that the column methods use.
    /// </summary>
    public static string[] GetCompositionPropertyNames(this Type type) {
        return type != null ? Reflection.GetStaticStringProperty(type, "CompositionPropertyNames")	as string[] : null;
    }

    #endregion

    #region Private methods

    private static string[] getCumulativeColumnNames(this Type type) {
        string[] baseColumnNames = type.BaseType.GetColumnNames();

        if (baseColumnNames == null || baseColumnNames.Any() == false) {
            return type.getOwnColumnNames();
        }

        string[] ownColumnNames = type.getOwnColumnNames();

        if (ownColumnNames == null || ownColumnNames.Any() == false) {
            return baseColumnNames;
        }

        return baseColumnNames.Union(ownColumnNames).ToArray();
    }

    private static string[] getAllOwnColumnNames(this Type type) {
        return Reflection.GetStaticStringPropertyIfExists(type, "AllColumnNames") as string[];
    }

    private static string[] getOwnColumnNames(this Type type) {
        return Reflection.GetStaticStringPropertyIfExists(type, "ColumnNames") as string[];
    }

    #endregion
}
