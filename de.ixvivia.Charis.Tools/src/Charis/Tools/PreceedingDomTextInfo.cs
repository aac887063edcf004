/*
 * Carries text-writing state from one call to the next. IsFirstTextOfDocWritten is a reference, so
 * several holders can share one flag.
 */
namespace de.ixvivia.Charis.Tools
{
    internal class PreceedingDomTextInfo
    {
        public readonly BoolWrapper IsFirstTextOfDocWritten;
        public bool WritePrecedingWhiteSpace { get; set; }
        public bool LastCharWasSpace { get; set; }
        public int ListIndex { get; set; }

        public PreceedingDomTextInfo(BoolWrapper isFirstTextOfDocWritten) =>
            IsFirstTextOfDocWritten = isFirstTextOfDocWritten;
    }

    /// <summary>
    /// Setting Value changes the flag for every holder. Assigning a bool instead creates a new
    /// wrapper through the implicit conversion, which ends the sharing.
    /// </summary>
    internal class BoolWrapper
    {
        public bool Value { get; set; }

        public static implicit operator bool(BoolWrapper boolWrapper) => boolWrapper.Value;

        public static implicit operator BoolWrapper(bool boolWrapper) => new() { Value = boolWrapper };
    }
}
