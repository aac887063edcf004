using System;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Charis.Objects.Values
{
  public class UrlValue : StringValue
  {
    public UrlValue(Abstract.Object obj, string attributeName, Boolean isTransient = false) : base(obj, attributeName, isTransient)
    {
    }

    public override void AssignValueQuietly(String? newValue)
    {
      // Without an owner there is no lock object, so the assignment is dropped and
      // InvalidValueRejected is left as it was.
      if (Owner == null)
        return;

      lock (Owner)
      {
        if (Owner.Initializing)
        {
          base.AssignValueQuietly(newValue);
          return;
        }

        if (String.IsNullOrEmpty(newValue))
        {
          base.AssignValueQuietly(newValue);
          return;
        }

        try
        {
          // Prüfen ob Inhalt eine gültige URI ist ohne Protokoll
          String checkValue = newValue;

          if (!Uri.TryCreate(checkValue, UriKind.Absolute, out var foundUri))
          {
            // Prüfen ob Inhalt eine gültige URI ist mit HTTPS als Protokoll
            if (!Uri.TryCreate("https://" + newValue, UriKind.Absolute, out foundUri))
            {
              throw new UriFormatException(newValue);
            }
          }

          if (String.IsNullOrEmpty(foundUri.Host))
          {
            // Prüfen ob Inhalt eine gültige URI ist mit HTTPS als Protokoll
            if (!Uri.TryCreate("https://" + newValue, UriKind.Absolute, out foundUri))
            {
              throw new UriFormatException(newValue);
            }
          }

          String value = foundUri.AbsoluteUri;

          base.AssignValueQuietly(value);
          InvalidValueRejected = false;
        }
        catch (Exception)
        {
          // Every exception, including the UriFormatException thrown above, ends here: the value
          // is cleared and the flag is set.
          base.AssignValueQuietly(null);
          InvalidValueRejected = true;
        }
      }
    }
  }
}
