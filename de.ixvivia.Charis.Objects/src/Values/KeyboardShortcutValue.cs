/*
 * Stores a keyboard shortcut as a string, normalizing it on assignment. Outside initialization,
 * non-empty text is parsed by ToKeyboardShortcut and the result's ToString is stored. Values
 * assigned during initialization, and null or empty input, are stored as given.
 */
#nullable enable
namespace de.ixvivia.Charis.Objects.Values;

using Abstract;
using Tools;

/// <summary>
///     Value representing a keyboard shortcut
/// </summary>
public class KeyboardShortcutValue : StringValue
{
    /// <summary>
    ///     normalizes the shortcut
    /// </summary>
    public override void AssignValueQuietly(string? newValue)
    {
        if (Owner == null)
        {
            return;
        }
        lock (Owner)
        {
            // Loaded text is kept verbatim, so the baseline equals exactly what was loaded.
            if (Owner.Initializing)
            {
                // no change if initialization ongoing
                base.AssignValueQuietly(newValue);
                return;
            }

            if (string.IsNullOrEmpty(newValue))
            {
                // The base method locks Owner again; Monitor locks are re-entrant, so this nested
                // lock does not block.
                base.AssignValueQuietly(newValue);
                return;
            }

            var normalized = newValue.ToKeyboardShortcut().ToString();
            base.AssignValueQuietly(normalized);
        }
    }

    public KeyboardShortcutValue(Object obj, string attributeName, bool isTransient = false) : base(obj, attributeName,
        isTransient)
    { }
}
