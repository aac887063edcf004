/*
 * Adds behavior to a widget type object: it picks the Blazor component that renders the type,
 * derives a default width and a class name from TechnicalName, keeps Name, TechnicalName and
 * Fullname in step when the attribute type or name changes, and checks given cardinalities against
 * its own. Both change handlers end by calling UpdateFullname, so Fullname follows Name and
 * AttributeType. Component choice compares this object by Equals with members such as
 * LabelForString, while width and class name go by TechnicalName alone.
 */
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

public class WidgetType : WidgetTypeBase, IWidgetType
{
    /// <summary>
    /// Tests this object against each known widget type in turn and returns the full name of the
    /// matching component; the first match wins, two pairs share one component, and any type not
    /// matched falls through to null, so callers need a fallback.
    /// </summary>
    public string GetRazorComponentName()
    {
        if (Equals(LabelForString, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.LabelWidget.LabelWidget";
        else if (Equals(StringForString, this) || Equals(StringForMemo, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.StringWidget.StringWidget";
        else if (Equals(IntegerForIntegralNumber, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.IntegerWidget.IntegerWidget";
        else if (Equals(RealForRealNumber, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.RealWidget.RealWidget";
        else if (Equals(BooleanForBoolean, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.BooleanWidget.BooleanWidget";
        else if (Equals(YesNoForBoolean, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.YesNoWidget.YesNoWidget";
        else if (Equals(DateForDate, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.DateWidget.DateWidget";
        else if (Equals(TimeForTime, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.TimeWidget.TimeWidget";
        else if (Equals(InstantForInstant, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.InstantWidget.InstantWidget";
        else if (Equals(EmailAddressForEmailAddress, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.EmailAddressWidget.EmailAddressWidget";
        else if (Equals(URLForURL, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.UrlWidget.UrlWidget";
        else if (Equals(PhoneNumberForPhoneNumber, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.PhoneNumberWidget.PhoneNumberWidget";
        else if (Equals(GUIDForGUID, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.GuidWidget.GuidWidget";
        else if (Equals(ReferenceForReferenceByID, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.ReferenceWidget.ReferenceWidget";
        else if (Equals(ReferencesForReferenceByID, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.ReferencesWidget.ReferencesWidget";
        else if (Equals(CheckboxGroupForReferenceByID, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.CheckboxGroupWidget.CheckboxGroupWidget";
        else if (Equals(FileForFile, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.FileWidget.FileWidget";
        else if (Equals(ImageFileForFile, this) || Equals(ImageFileToolbarForFile, this)) return "de.ixvivia.Charis.BlazorBase.Widgets.ImageFileWidget.ImageFileWidget";
        return null;
    }

    /// <summary>
    /// Ignores both arguments and copies the name of the current AttributeType, or null if none is
    /// set, then rebuilds Fullname.
    /// </summary>
    public void AttributeTypeChanged(Abstract.Object previousValue, Abstract.Object newValue)
    {
        Name = AttributeType?.Name;
        UpdateFullname();
    }

    /// <summary>
    /// Recomputes TechnicalName by calling TechnicalName on the current value with the previous and
    /// new Name, then rebuilds Fullname to show the new name.
    /// </summary>
    public void NameChanged(string previousValue, string newValue)
    {
        TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
        UpdateFullname();
    }

    /// <summary>
    /// True only when both checks pass. Example: own 1..1 against requested null..1 passes, since a
    /// null minimum counts as 0 or 1 and 1 equals 1; against 1..null it fails, because a maximum
    /// set on one side only never matches.
    /// </summary>
    public bool CardinalitiesCompatibleTo(int? mininumCardinality, int? maximumCardinality)
    {
        return minCompatible(MinimumCardinality, mininumCardinality) && maxCompatible(MaximumCardinality, maximumCardinality);
    }

    /// <summary>
    /// Chooses a width from GuiDefaults by TechnicalName; Boolean and References return null for no
    /// default width, and any name not listed falls back to the string text box width.
    /// </summary>
    public int? GetDefaultWidth()
    {
        switch (TechnicalName)
        {
            case "Boolean":
                return null;
            case "YesNo":
                return GuiDefaults.YesNoWidth;
            case "Date":
                return GuiDefaults.DateTextBoxWidth;
            case "EmailAddress":
                return GuiDefaults.EmailAdressTextBoxWidth;
            case "EmbeddedFormView":
                return GuiDefaults.StringTextBoxWidth;
            case "File":
                return GuiDefaults.FileTextBoxWidth;
            case "Guid":
                return GuiDefaults.GuidTextBoxWidth;
            case "ImageFile":
                return GuiDefaults.ImageFileWidth;
            case "Instant":
                return GuiDefaults.DateTimeTextBoxWidth;
            case "Integer":
                return GuiDefaults.IntegerTextBoxWidth;
            case "KeyboardShortcut":
                return GuiDefaults.KeyboardShortcutTextBoxWidth;
            case "PhoneNumber":
                return GuiDefaults.PhoneNumberTextBoxWidth;
            case "Real":
                return GuiDefaults.RealTextBoxWidth;
            case "References":
                return null;
            case "Reference":
                return GuiDefaults.ComboBoxWidth;
            case "Memo":
            case "String":
                return GuiDefaults.StringTextBoxWidth;
            case "Time":
                return GuiDefaults.TimeTextBoxWidth;
            case "Url":
                return GuiDefaults.UrlTextBoxWidth;
           default:
                return GuiDefaults.StringTextBoxWidth;
        }
    }
    
    /// <summary>
    /// For example, a technical name of Date gives de.ixvivia.Charis.Widgets.DateWidget.
    /// </summary>
    public string GetClassName()
    {
        // Plain concatenation, so a null TechnicalName gives de.ixvivia.Charis.Widgets.Widget;
        // this namespace differs from the one used for the Blazor components above.
        return "de.ixvivia.Charis.Widgets." + TechnicalName + "Widget";
    }
      
    /// <summary>
    /// Joins Name, the text for between spaces, and AttributeType turned into text by ToString; a
    /// null Name or AttributeType leaves that part empty.
    /// </summary>
    public void UpdateFullname()
    {
        Fullname = Name + " for " + AttributeType;
    }

    /// <summary>
    /// Null on both sides matches; null on one side matches only when the other is 0 or 1;
    /// otherwise both must be equal. Example: null against 1 is true, null against 2 is false.
    /// </summary>
    private bool minCompatible(int? cardinality1, int? cardinality2)
    {
        if (!cardinality1.HasValue && !cardinality2.HasValue) return true;
        if (!cardinality1.HasValue) return cardinality2.Value.Equals(0) || cardinality2.Value.Equals(1);
        if (!cardinality2.HasValue) return cardinality1.Value.Equals(0) || cardinality1.Value.Equals(1);
        return cardinality1.Value.Equals(cardinality2.Value);
    }

    /// <summary>
    /// Stricter than the minimum check: null matches only null, and two set values must be equal,
    /// so 5 against null is false.
    /// </summary>
    private bool maxCompatible(int? cardinality1, int? cardinality2)
    {
        if (!cardinality1.HasValue && !cardinality2.HasValue) return true;
        if (!cardinality1.HasValue) return false;
        if (!cardinality2.HasValue) return false;
        return cardinality1.Value.Equals(cardinality2.Value);
    }
    
}
