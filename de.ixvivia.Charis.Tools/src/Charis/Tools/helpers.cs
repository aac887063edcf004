namespace de.ixvivia.Charis.Tools;

using HtmlAgilityPack;

/// <summary>
/// Internal Use
/// WeÂ´re changing a struct into a class to keep track of some of the state between the recursive function calls.
/// Specifically, we want to keep track of:
/// * Did we write the first element of the document? We need to do preceeding spaces from non-first elements.
/// * If a new element needs a space proceeding it, was the last character a space? Do we need yet another space?
/// </summary>
internal class PreceedingDomTextInfo
{
   /// <summary>
   /// Passed as a reference, so every recursion level sees and changes the same flag.
   /// </summary>
   public readonly BoolWrapper IsFirstTextOfDocWritten;

   public PreceedingDomTextInfo(BoolWrapper isFirstTextOfDocWritten)
   {
      this.IsFirstTextOfDocWritten = isFirstTextOfDocWritten;
   }

   //A BR sometimes needs a space in from of it - but not always
   public bool WritePrecedingWhiteSpace { get; set; }

   public bool LastCharWasSpace { get; set; }

   public int ListIndex { get; set; }
}

/// <summary>
/// Internal Use
/// Some really simple stuff for a mutable bool.
/// </summary>
internal class BoolWrapper
{
   public bool Value { get; set; }

   public BoolWrapper()
   {

   }

   public static implicit operator bool(BoolWrapper boolWrapper)
   {
      return boolWrapper.Value;
   }

   /// <summary>
   /// Creates a new wrapper each time. Assigning a bool therefore replaces a shared instance
   /// instead of updating it, while setting Value keeps it shared.
   /// </summary>
   public static implicit operator BoolWrapper(bool boolWrapper)
   {
      return new BoolWrapper { Value = boolWrapper };
   }
}
