/*
 * Holds mutable .NET format strings for numbers and dates. DateTime copies DateTimeVerbose at type
 * initialisation, so later changes to one do not affect the other.
 */
using System.Diagnostics.CodeAnalysis;

namespace de.ixvivia.Charis.Conf;

[SuppressMessage(@"ReSharper", @"StringLiteralTypo")]
public static class FormatStrings
{
    public static string Integer = @"#,##0";
    public static string IntegerTechnical = @"'['#,000']'";
    public static string Real = @"#,##0.00####";
    public static string RealPrecise = @"0.################";
    public static string DateTimeVerbose = @"yyyy-MM-dd HH:mm:ss";
    public static string DateTime = DateTimeVerbose;
    public static string Date = @"dd.MM.yyyy";
}
