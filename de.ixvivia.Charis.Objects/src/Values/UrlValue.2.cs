/*
 * Stores a URL as text. Input assigned outside initialization is normalized into an absolute URI
 * string. Input that cannot be parsed clears the value and sets InvalidValueRejected, and a
 * successful parse clears the flag.
 */
using System;
using de.ixvivia.Charis.Tools;

using Properties = de.ixvivia.Charis.Objects.Constants.Model.Class.Attribute.Property;

namespace de.ixvivia.Charis.Objects.Values {
	
public class UrlValue : StringValue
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

        try
        {
          if(! Uri.TryCreate(newValue, UriKind.Absolute, out var wurl))
            if(! Uri.TryCreate("http://" + newValue, UriKind.Absolute, out wurl))
              throw new UriFormatException(newValue);
          
          // https://stackoverflow.com/questions/489039/normalizing-urls-in-c-sharp
          if(String.IsNullOrEmpty(wurl.Host))
            if(! Uri.TryCreate("http://" + newValue, UriKind.Absolute, out wurl))
              throw new UriFormatException(newValue);
            
          // AbsoluteUri gives the normalized form, for example with scheme and host in lower case
          // and a slash added after a bare host.
          var tValue = wurl.AbsoluteUri;
          base.AssignValueQuietly(tValue);
          InvalidValueRejected = false;
        }
        catch(Exception)
        {
          // Rejected input does not keep the previous value: the value is replaced by null.
          base.AssignValueQuietly((string)null);
          InvalidValueRejected = true;
        }
      }
    }
    ////////////////////////////////////////////////////////////////////////////
    // constructor
    ////////////////////////////////////////////////////////////////////////////
    public UrlValue
    (
      de.ixvivia.Charis.Objects.Abstract.Object obj, string attributeName
    )
      : base(obj, attributeName)
    {
    }
}
}
