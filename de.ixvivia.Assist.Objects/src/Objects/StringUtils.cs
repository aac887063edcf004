/*
 * Text helpers: one turns a search phrase into a SQL where-clause fragment over several columns,
 * and one collapses text onto a single line.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace de.ixvivia.Assist.Objects.Objects
{
    public static class StringUtils
    {
        /// <summary>
        /// Each word must match in at least one column. The words are joined with "and" when
        /// exactMatches is true and with "or" otherwise. Example: "foo  bar" with columns A and B
        /// gives "(" then "(A like '%foo%' or B like '%foo%')" then "and (A like '%bar%' or B like
        /// '%bar%')" then ")". A blank value or null columns throws ArgumentNullException, and an
        /// empty column array throws ArgumentException.
        /// </summary>
        public static string ToSqlSearchStatement(this string value, string[] columns, bool exactMatches = true)
        {
            // Der Suchstring wird in Wörter zerlegt.
            // Mit exactMatches kann man steuern, ob die Wörter genau so in den Spalteninhalten vorkommen sollen
            // oder ob es ausreicht, wenn einzelne vorkommen.

            if (string.IsNullOrWhiteSpace(value) || columns is null)
            {
                throw new ArgumentNullException();
            }

            if (columns.Length == 0)
            {
                throw new ArgumentException();
            }

            // Collapses runs of spaces so that Split produces no empty words. Tabs are not
            // collapsed.
            string temp = Regex.Replace(value.Trim(), " {2,}", " ");
            string[] parts = temp.Split(' ');
            string condition = exactMatches ? "and" : "or";
            StringBuilder sb = new();
            sb.AppendLine("(");
            for (int i = 0; i < parts.Length; i++)
            {
                // Doubled single quotes keep a quote inside the SQL string literal.
                string part = parts[i].Replace("'", "''");
                sb.Append(i != 0 ? condition + " (" : "(");
                for (int j = 0; j < columns.Length; j++)
                {
                    sb.Append(j != 0 ? " or " : "");
                    sb.Append($"{columns[j]} like '%{part}%'");
                }
                sb.AppendLine(")");
            }
            sb.AppendLine(")");
            return sb.ToString();
        }

        public static string ToSingleLine(this string value)
        {
            string result = Regex.Replace(value, @"((\r)?\n)", " ");
            result = Regex.Replace(result, @"( ){2,}", " ");
            return result.Trim();
        }
    }
}
