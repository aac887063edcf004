/*
 * Stores a keyboard shortcut as text. Any value assigned outside the owner's initialization is
 * parsed into a shortcut, and the shortcut's string form is what gets stored.
 */
using System;
using de.ixvivia.Charis.Tools;
using Properties = de.ixvivia.Charis.Objects.Constants.Model.Class.Attribute.Property;

namespace de.ixvivia.Charis.Objects.Values {

public class KeyboardShortcutValue : StringValue
{	
    ////////////////////////////////////////////////////////////////////////////
    // methods
    ////////////////////////////////////////////////////////////////////////////
    public override void AssignValueQuietly(string newValue)
    {
      if( Owner == null )
        return;
      lock(this.Owner)
      {
        // Values loaded during initialization are kept as they are, and null or empty input clears
        // the value without parsing. The base call takes the owner's lock again, which works
        // because lock is reentrant for the same thread.
        if( this.Owner.Initializing )
        {
          base.AssignValueQuietly(newValue);
          return;
        }

        if( string.IsNullOrEmpty(newValue) )
        {
          base.AssignValueQuietly(newValue);
          return;
        }

        var value = newValue.ToKeyboardShortcut().ToString();
        base.AssignValueQuietly(value);
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    // constructor
    ////////////////////////////////////////////////////////////////////////////
    public KeyboardShortcutValue
    (
      de.ixvivia.Charis.Objects.Abstract.Object obj, string attributeName
    )
      : base(obj, attributeName)
    {
    }
}
}
