using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Field names of a form view widget reference record.
/// </summary>
public static class FormViewWidgetReference
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    /// <summary>
    /// Names the link back to the move-widgets parameter record that lists this reference.
    /// </summary>
    public static String ParameterForMoveWidgets { get { return "ParameterForMoveWidgets"; } }
    public static String FormViewWidget { get { return "FormViewWidget"; } }
}
