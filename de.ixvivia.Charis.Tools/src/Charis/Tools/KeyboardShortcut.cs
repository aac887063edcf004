/*
 * Immutable description of a key with optional Shift, Control and Alt modifiers, providing a
 * display text and value equality. KeyName only appears in ToString, because equality and hashing
 * compare the modifiers and KeyCode. Two shortcuts with the same code but different names are
 * therefore equal.
 */
using System.Text;

namespace de.ixvivia.Charis.Tools
{
    public class KeyboardShortcut
    {
        public bool ShiftKey { get; }
        public bool ControlKey { get; }
        public bool AltKey { get; }
        public int KeyCode { get; }
        public string KeyName { get; }

        public KeyboardShortcut(int code, string name) : this(false, false, false, code, name)
        {
        }

        public KeyboardShortcut(bool shift, bool control, bool alt, int code, string name)
        {
            ShiftKey = shift;
            ControlKey = control;
            AltKey = alt;
            KeyCode = code;
            KeyName = name;
        }

        public override string ToString()
        {
            // A KeyCode of 0 yields empty text whatever the modifiers.
            if (KeyCode == 0)
            {
                return "";
            }

            var result = new StringBuilder();
            // The order is fixed as Shift, Control, Alt, key; e.g. Control and Alt with key name
            // "F4" give "Control + Alt + F4".
            addKeyName(result, ShiftKey, "Shift");
            addKeyName(result, ControlKey, "Control");
            addKeyName(result, AltKey, "Alt");
            addKeyName(result, true, KeyName);

            return result.ToString();
        }

        public override bool Equals(object obj)
        {
            if (obj is not KeyboardShortcut keyboardShortcut)
            {
                return false;
            }

            if (ShiftKey != keyboardShortcut.ShiftKey)
            {
                return false;
            }

            if (ControlKey != keyboardShortcut.ControlKey)
            {
                return false;
            }

            if (AltKey != keyboardShortcut.AltKey)
            {
                return false;
            }

            return KeyCode == keyboardShortcut.KeyCode;
        }

        /// <summary>
        /// E.g. KeyCode 65 with Shift and Alt gives 65 * 8 + 4 + 1 = 525. Unchecked lets large
        /// codes wrap instead of throwing in a checked context.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses the same fields as Equals: the modifiers and KeyCode.
            return unchecked(KeyCode * 8 + (ShiftKey ? 4 : 0) + (ControlKey ? 2 : 0) + (AltKey ? 1 : 0));
        }

        private static void addKeyName(StringBuilder result, bool keyPressed, string name)
        {
            if (keyPressed == false)
            {
                return;
            }

            if (result.Length > 0)
            {
                result.Append(" + ");
            }

            result.Append(name);
        }
    }
}
