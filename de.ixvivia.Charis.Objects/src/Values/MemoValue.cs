#nullable enable
namespace de.ixvivia.Charis.Objects.Values;

using Abstract;

//Value representing a non binary string with more width than StringValue
public class MemoValue : StringValue
{
    /// <summary>
    /// Adds no behavior to StringValue; only the type differs.
    /// </summary>
    public MemoValue(Object obj, string attributeName, bool isTransient = false) : base(obj, attributeName, isTransient)
    { }
}
