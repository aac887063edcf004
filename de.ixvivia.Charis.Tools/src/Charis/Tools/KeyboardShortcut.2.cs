/*
 * An immutable key combination: three modifier flags plus a key code and a display name. Equals
 * and GetHashCode use the same four members (flags and code), so shortcuts that differ only in
 * name match as dictionary keys. ToString lists the pressed modifiers in a fixed order before the
 * name.
 */
namespace de.ixvivia.Charis.Tools;

using System.Text;

/// <summary>
/// Equality depends on given keys only. The key name (which changes with the keyboard layout) is not part of this definition.
/// </summary>
public class KeyboardShortcut
{
   public bool ShiftKey { get; }

   public bool ControlKey { get; }

   public bool AltKey { get; }

   public int KeyCode { get; }

   public string KeyName { get; }

   public override string ToString()
   {
      // Key code 0 renders as empty even when modifiers are set.
      if (this.KeyCode == 0) { return ""; }

      StringBuilder name = new StringBuilder();

      addKeyName(name, this.ShiftKey, "Shift");
      addKeyName(name, this.ControlKey, "Control");
      addKeyName(name, this.AltKey, "Alt");
      // The key name is always added last. For example, Shift and Control with name "A" give
      // "Shift + Control + A".
      addKeyName(name, true, this.KeyName);

      return name.ToString();
   }

   public override bool Equals(object? obj)
   {
      KeyboardShortcut? other = obj as KeyboardShortcut;
      if (other == null) { return false; }

      if (this.ShiftKey != other.ShiftKey) { return false; }
      if (this.ControlKey != other.ControlKey) { return false; }
      if (this.AltKey != other.AltKey) { return false; }

      return this.KeyCode == other.KeyCode;
   }

   public override int GetHashCode()
   {
      return System.HashCode.Combine(this.ShiftKey, this.ControlKey, this.AltKey, this.KeyCode);
   }

   public KeyboardShortcut(int code, string name)
   : this(false, false, false, code, name)
   { }

   public KeyboardShortcut(bool shift, bool control, bool alt, int code, string name)
   {
      this.ShiftKey = shift;
      this.ControlKey = control;
      this.AltKey = alt;
      this.KeyCode = code;
      this.KeyName = name;
   }

   private static void addKeyName(StringBuilder result, bool keyPressed, string name)
   {
      if (!keyPressed) { return; }

      // The separator goes only between parts, never before the first one.
      if (result.Length > 0) { result.Append(" + "); }

      result.Append(name);
   }
}
