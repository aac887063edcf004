/*
 * A plain string value with no behavior of its own: storage, change tracking and equality all come
 * from StringValue, and the constructor only passes on the owner and the attribute name.
 */
using System;
using de.ixvivia.Charis.Objects.Constants.Model.Class.Attribute.Property;
using de.ixvivia.Charis.Objects.Constants.Model.ClassExtension;

namespace de.ixvivia.Charis.Objects.Values {
	
public class MemoValue : StringValue
{	

    ////////////////////////////////////////////////////////////////////////////
    // constructor
    ////////////////////////////////////////////////////////////////////////////
    public MemoValue(de.ixvivia.Charis.Objects.Abstract.Object obj, string attributeName)
      : base(obj, attributeName)
    {
    }

}
}
