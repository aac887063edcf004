using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class FormView
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Entity { get { return "Entity"; } }
    public static String Name { get { return "Name"; } }
    public static String Comment { get { return "Comment"; } }
    public static String Widgets { get { return "Widgets"; } }
    /// <summary>
    /// ViewBehaviors, AdditionalViewBehaviors and AutoStartViewBehaviors are distinct from
    /// Behaviors, AdditionalBehaviors and AutoStartBehaviors; the prefix is part of each key.
    /// </summary>
    public static String ViewBehaviors { get { return "ViewBehaviors"; } }
    public static String AdditionalViewBehaviors { get { return "AdditionalViewBehaviors"; } }
    public static String AutoStartViewBehaviors { get { return "AutoStartViewBehaviors"; } }
    public static String Behaviors { get { return "Behaviors"; } }
    public static String AdditionalBehaviors { get { return "AdditionalBehaviors"; } }
    public static String AutoStartBehaviors { get { return "AutoStartBehaviors"; } }
    public static String ReadOnly { get { return "ReadOnly"; } }
    public static String AutoSave { get { return "AutoSave"; } }
    public static String Hidden { get { return "Hidden"; } }
    public static String HideTitleBar { get { return "HideTitleBar"; } }
    public static String ForeColor { get { return "ForeColor"; } }
    public static String BackColor { get { return "BackColor"; } }
    /// <summary>
    /// NoCodeGeneration is only a name here; the class holds no flag value.
    /// </summary>
    public static String NoCodeGeneration { get { return "NoCodeGeneration"; } }
    public static String UserEntryPoints { get { return "UserEntryPoints"; } }
    /// <summary>
    /// The literal is "Fullname" with a lowercase n, the same text that File.Fullname returns.
    /// </summary>
    public static String Fullname { get { return "Fullname"; } }
}
