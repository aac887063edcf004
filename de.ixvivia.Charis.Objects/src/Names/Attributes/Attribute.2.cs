using System;

namespace de.ixvivia.Charis.Objects.Names.Attributes;

/// <summary>
/// Deriving a custom attribute in this namespace as ": Attribute" would name this static class,
/// which cannot be inherited, so such code must write System.Attribute.
/// </summary>
public static class Attribute
{
    /// <summary>
    /// These first five keys have the same text as in the other classes declared beside this one,
    /// so a key alone does not say which class it came from.
    /// </summary>
    public static String Id { get { return "Id"; } }
    public static String Loid { get { return "Loid"; } }
    public static String CreatedOn { get { return "CreatedOn"; } }
    public static String UpdatedOn { get { return "UpdatedOn"; } }
    public static String SortKey { get { return "SortKey"; } }
    public static String Entity { get { return "Entity"; } }
    public static String Name { get { return "Name"; } }
    public static String TechnicalName { get { return "TechnicalName"; } }
    /// <summary>
    /// Inside this class the bare name AttributeType refers to this property, not the sibling
    /// AttributeType class, which must be reached by a qualified name from here.
    /// </summary>
    public static String AttributeType { get { return "AttributeType"; } }
    public static String FormatString { get { return "FormatString"; } }
    public static String Comment { get { return "Comment"; } }
    public static String MinimumCardinality { get { return "MinimumCardinality"; } }
    public static String MaximumCardinality { get { return "MaximumCardinality"; } }
    public static String IsReference { get { return "IsReference"; } }
    public static String ReferencedEntity { get { return "ReferencedEntity"; } }
    public static String InverseAttribute { get { return "InverseAttribute"; } }
    public static String InverseAttributeTarget { get { return "InverseAttributeTarget"; } }
    public static String AllowedValuesAttribute { get { return "AllowedValuesAttribute"; } }
    public static String SuggestedValuesAttribute { get { return "SuggestedValuesAttribute"; } }
    public static String RunCodeWhenChanged { get { return "RunCodeWhenChanged"; } }
    public static String RunCodeForValue { get { return "RunCodeForValue"; } }
    public static String EmbedInExport { get { return "EmbedInExport"; } }
    public static String ExcludeFromExport { get { return "ExcludeFromExport"; } }
    public static String Hidden { get { return "Hidden"; } }
    public static String VisibilityCondition { get { return "VisibilityCondition"; } }
    public static String EnablingCondition { get { return "EnablingCondition"; } }
    public static String EditableCondition { get { return "EditableCondition"; } }
    public static String ErrorMessage { get { return "ErrorMessage"; } }
    public static String WarnMessage { get { return "WarnMessage"; } }
    public static String InfoMessage { get { return "InfoMessage"; } }
    public static String ForeColor { get { return "ForeColor"; } }
    public static String BackColor { get { return "BackColor"; } }
    public static String IsValid { get { return "IsValid"; } }
    public static String Transient { get { return "Transient"; } }
    public static String Inherited { get { return "Inherited"; } }
    public static String AllowedInverseAttributes { get { return "AllowedInverseAttributes"; } }
    /// <summary>
    /// Each AllowedValuesFor key carries its target's name as a suffix, but the string is written
    /// out in full and is not built from AllowedValuesAttribute at run time.
    /// </summary>
    public static String AllowedValuesForAllowedValuesAttribute { get { return "AllowedValuesForAllowedValuesAttribute"; } }
    public static String AllowedValuesForSuggestedValuesAttribute { get { return "AllowedValuesForSuggestedValuesAttribute"; } }
    public static String AllowedValuesForInverseAttributeTarget { get { return "AllowedValuesForInverseAttributeTarget"; } }
    public static String AllowedValuesForBooleanAttributes { get { return "AllowedValuesForBooleanAttributes"; } }
    public static String AllowedValuesForStringAttributes { get { return "AllowedValuesForStringAttributes"; } }
    /// <summary>
    /// The Enabled keys are separate literals from EmbedInExport and ExcludeFromExport, so a lookup
    /// by one never returns the other.
    /// </summary>
    public static String EmbedInExportEnabled { get { return "EmbedInExportEnabled"; } }
    public static String ExcludeFromExportEnabled { get { return "ExcludeFromExportEnabled"; } }
    public static String UseLazyLoading { get { return "UseLazyLoading"; } }
    public static String CanHaveSuggestedValues { get { return "CanHaveSuggestedValues"; } }
    public static String Implementation { get { return "Implementation"; } }
    /// <summary>
    /// ObsoleteWarning, ObsoleteError, IsObsolete and ObsoleteMessage are four separate literals;
    /// only their text links them.
    /// </summary>
    public static String ObsoleteWarning { get { return "ObsoleteWarning"; } }
    public static String ObsoleteError { get { return "ObsoleteError"; } }
    public static String IsObsolete { get { return "IsObsolete"; } }
    public static String ObsoleteMessage { get { return "ObsoleteMessage"; } }
    public static String MultiValued { get { return "MultiValued"; } }
    public static String LanguageSpecific { get { return "LanguageSpecific"; } }
    public static String SuggestedGroups { get { return "SuggestedGroups"; } }
    public static String Group { get { return "Group"; } }
    /// <summary>
    /// The value is case-sensitive under ordinal comparison, so "errormessagefortechnicalname"
    /// would not equal it.
    /// </summary>
    public static String ErrorMessageForTechnicalName { get { return "ErrorMessageForTechnicalName"; } }
}
