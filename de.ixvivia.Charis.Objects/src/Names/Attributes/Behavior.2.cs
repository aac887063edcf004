using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

public static class Behavior
{
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Entity { get { return "Entity"; } }
    /// <summary>
    /// Inside this class the bare names FormView and FormViewWidget bind to these properties, so
    /// the sibling classes of the same names need qualification here.
    /// </summary>
    public static String FormView { get { return "FormView"; } }
    public static String AdditionalFormView { get { return "AdditionalFormView"; } }
    public static String AutoStartFormView { get { return "AutoStartFormView"; } }
    public static String FormViewWidget { get { return "FormViewWidget"; } }
    public static String Name { get { return "Name"; } }
    public static String TechnicalName { get { return "TechnicalName"; } }
    public static String ConfirmationQuestion { get { return "ConfirmationQuestion"; } }
    public static String Comment { get { return "Comment"; } }
    public static String KeyboardShortcut { get { return "KeyboardShortcut"; } }
    public static String ImageIndex { get { return "ImageIndex"; } }
    public static String Image { get { return "Image"; } }
    public static String Implementation { get { return "Implementation"; } }
    public static String RequiresValidity { get { return "RequiresValidity"; } }
    public static String AlignRight { get { return "AlignRight"; } }
    /// <summary>
    /// ParameterEntity, ParameterFormView and the Enabled keys are each a literal of their own;
    /// ParameterFormViewEnabled is not derived from ParameterFormView.
    /// </summary>
    public static String ParameterEntity { get { return "ParameterEntity"; } }
    public static String RunCodeForInitParameter { get { return "RunCodeForInitParameter"; } }
    public static String ParameterFormView { get { return "ParameterFormView"; } }
    public static String Inherited { get { return "Inherited"; } }
    public static String PreferredCaption { get { return "PreferredCaption"; } }
    public static String ShowCaption { get { return "ShowCaption"; } }
    public static String EnablingCondition { get { return "EnablingCondition"; } }
    /// <summary>
    /// Attribute.AllowedValuesForBooleanAttributes returns this same text, and as interned literals
    /// the two are the same string instance.
    /// </summary>
    public static String AllowedValuesForBooleanAttributes { get { return "AllowedValuesForBooleanAttributes"; } }
    public static String ParameterFormViewEnabled { get { return "ParameterFormViewEnabled"; } }
    public static String RunCodeForInitParameterEnabled { get { return "RunCodeForInitParameterEnabled"; } }
}
