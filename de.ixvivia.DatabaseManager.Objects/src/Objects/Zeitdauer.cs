/*
 * Keeps Anzeige in step with the duration parts. After the base class's subsequent tasks, it
 * rebuilds the text from years down to seconds, leaving out every part that is null or zero.
 */
using de.ixvivia.Charis.Objects.Abstract;
using System.Text;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

public class Zeitdauer : ZeitdauerBase, IZeitdauer
{
    public override void ExecuteSubsequentTasks()
    {
        base.ExecuteSubsequentTasks();
        updateAnzeige();
    }

    private void updateAnzeige()
    {
        StringBuilder sb = new StringBuilder();
        append(sb, Jahre,    "Jahr",     "Jahre");
        append(sb, Monate,   "Monat",    "Monate");
        append(sb, Tage,     "Tag",      "Tage");
        append(sb, Stunden,  "Stunde",   "Stunden");
        append(sb, Minuten,  "Minute",   "Minuten");
        append(sb, Sekunden, "Sekunde",  "Sekunden");
        // With every part null or zero, Anzeige becomes an empty string.
        Anzeige = sb.ToString();
    }
    
    /// <summary>
    /// Parts are separated by ", ", and the singular is used only for exactly 1, so Jahre 2, Tage 1
    /// and Minuten 0 give "2 Jahre, 1 Tag"; -1 takes the plural.
    /// </summary>
    private static void append(StringBuilder result, int? value, string unitSingular, string unitPlural)
    {
        if (!value.HasValue) { return; }
        if (value.Value == 0) { return; }
        if (result.Length > 0) { result.Append(", "); }
        if (value.Value == 1)
        {
            result.Append($"{value.Value:0} {unitSingular}");
            return;
        }

        result.Append($"{value.Value:0} {unitPlural}");
    }
}
