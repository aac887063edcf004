namespace de.ixvivia.Charis.Objects.Attributes;

/// <summary>
/// Marks a business object class with its category, its object path ("Objects:&lt;class&gt;"), its
/// display name and the name of its icon.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class ObjectTypeAttribute : Attribute
{
    public ObjectTypeAttribute(string category, string path, string displayName)
    {
        Category = category;
        Path = path;
        DisplayName = displayName;
    }

    public string Category { get; }
    public string Path { get; }
    public string DisplayName { get; }
    public string IconName { get; set; }
}
