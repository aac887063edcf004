using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class ParameterForMoveWidgets
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Entity { get { return "Entity"; } }
    public static String AvailableFormViews { get { return "AvailableFormViews"; } }
    public static String TargetFormView { get { return "TargetFormView"; } }
    /// <summary>
    /// SourceFormView is declared after TargetFormView; the order carries no meaning, and the two
    /// keys differ only by their prefix.
    /// </summary>
    public static String SourceFormView { get { return "SourceFormView"; } }
    public static String AvailableFormViewWidgets { get { return "AvailableFormViewWidgets"; } }
    public static String SelectedFormViewWidgets { get { return "SelectedFormViewWidgets"; } }
    public static String CopyWidgets { get { return "CopyWidgets"; } }
}
