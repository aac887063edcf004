/*
 * Tests parsing and printing of keyboard shortcuts, their equality, and the handling of named,
 * function and unknown keys.
 */
using de.ixvivia.Charis.Tools;
using Xunit;
using Assert = Xunit.Assert;

namespace de.ixvivia.Tests.CharisTools
{
    public class KeyboardShortcutTests
    {
        [Fact]
        public void ShortcutIsParsedAndPrinted()
        {
            // Parsing ignores case and accepts "ctrl" for Control.
            var shortcut = "shift+ctrl+q".ToKeyboardShortcut();

            // Modifiers print in a fixed order, Shift before Control, followed by the key, all
            // joined with " + ".
            Assert.Equal("Shift + Control + Q", shortcut.ToString());
            // The order of the modifiers in the text does not affect equality.
            Assert.Equal(shortcut, "Control + Shift + Q".ToKeyboardShortcut());
            Assert.NotEqual(shortcut, "ctrl+q".ToKeyboardShortcut());
        }

        [Fact]
        public void ShortcutsEqualButForTheKeyNameFindEachOther()
        {
            var shortcuts = new System.Collections.Generic.HashSet<KeyboardShortcut> { new KeyboardShortcut(false, true, false, 90, "Z") };

            // The HashSet finds a shortcut that differs only in its key name, so equality and hash
            // code ignore the name.
            Assert.Contains(new KeyboardShortcut(false, true, false, 90, "Y"), shortcuts);
        }

        /// <summary>
        /// An unknown key name, or no key after the plus sign, gives an empty text and key code 0.
        /// </summary>
        [Theory]
        [InlineData("Shift+Up", "Shift + Up", 38)]
        [InlineData("insert", "Insert", 45)]
        [InlineData("alt+f4", "Alt + F4", 115)]
        [InlineData("ctrl+7", "Control + 7", 55)]
        [InlineData("ctrl+Hoch", "", 0)]
        [InlineData("ctrl+", "", 0)]
        public void NamedKeysFunctionKeysAndUnknownKeys(string text, string printed, int keyCode)
        {
            var shortcut = text.ToKeyboardShortcut();

            Assert.Equal(printed, shortcut.ToString());
            Assert.Equal(keyCode, shortcut.KeyCode);
        }
    }
}
