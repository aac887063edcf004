using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class Application
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Name { get { return "Name"; } }
    public static String TechnicalName { get { return "TechnicalName"; } }
    /// <summary>
    /// Inside this class the simple name Type resolves to this property rather than System.Type, so
    /// code added here must write System.Type to reach the reflection type.
    /// </summary>
    public static String Type { get { return "Type"; } }
    public static String WindowsIconFile { get { return "WindowsIconFile"; } }
    public static String PngImageFile { get { return "PngImageFile"; } }
    public static String WindowsIconFileEnabled { get { return "WindowsIconFileEnabled"; } }
    public static String PngImageFileEnabled { get { return "PngImageFileEnabled"; } }
    public static String AccentColor1Css { get { return "AccentColor1Css"; } }
    public static String AccentColor2Css { get { return "AccentColor2Css"; } }
}
