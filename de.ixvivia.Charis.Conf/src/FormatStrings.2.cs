/*
 * Holds .NET custom format strings for numbers and dates as public static fields. DateTime copies
 * the value of DateTimeVerbose once, at type initialisation.
 */
using System;

namespace de.ixvivia.Charis.Conf
{
    public static class FormatStrings
    {
        public static string Integer = "#,##0";
        /// <summary>
        /// The quoted brackets are literal, so 42 formats as "[042]".
        /// </summary>
        public static string IntegerTechnical = @"'['#,000']'";
        public static string Real = "#,##0.00####";
        public static string RealPrezise = "0.################";
        public static string DateTimeVerbose = "yyyy-MM-dd HH:mm:ss";
        public static string DateTime = DateTimeVerbose;
        public static string Date = "dd.MM.yyyy";
    }
}
