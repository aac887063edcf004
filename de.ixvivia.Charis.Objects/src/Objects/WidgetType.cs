/*
 * Describes a widget type for an attribute type and maps it to UI details: the Blazor component to
 * render, a default width chosen by TechnicalName, and a class name. GetRazorComponentName
 * compares this instance with the predefined widget types one after another, so matching is by
 * instance, not by name. Name and TechnicalName follow changes of the attribute type and the name,
 * and each change rebuilds Fullname. CardinalitiesCompatibleTo checks a requested minimum and
 * maximum cardinality against the widget type's own.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Tools;
using System;

namespace de.ixvivia.Charis.Objects.Objects;

public class WidgetType : WidgetTypeBase, IWidgetType
{
    public string? GetRazorComponentName()
    {
        // Several predefined types share one component (string and memo; image file and image file
        // toolbar). A type that matches none yields null.
        if (Object.Equals(LabelForString, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.LabelWidget.LabelWidget";
        }

        if (Object.Equals(StringForString, this)
         || Object.Equals(StringForMemo, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.StringWidget.StringWidget";
        }

        if (Object.Equals(IntegerForIntegralNumber, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.IntegerWidget.IntegerWidget";
        }

        if (Object.Equals(RealForRealNumber, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.RealWidget.RealWidget";
        }

        if (Object.Equals(BooleanForBoolean, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.BooleanWidget.BooleanWidget";
        }

        if (Object.Equals(YesNoForBoolean, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.YesNoWidget.YesNoWidget";
        }

        if (Object.Equals(DateForDate, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.DateWidget.DateWidget";
        }

        if (Object.Equals(TimeForTime, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.TimeWidget.TimeWidget";
        }

        if (Object.Equals(InstantForInstant, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.InstantWidget.InstantWidget";
        }

        if (Object.Equals(EmailAddressForEmailAddress, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.EmailAddressWidget.EmailAddressWidget";
        }

        if (Object.Equals(URLForURL, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.UrlWidget.UrlWidget";
        }

        if (Object.Equals(PhoneNumberForPhoneNumber, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.PhoneNumberWidget.PhoneNumberWidget";
        }

        if (Object.Equals(GUIDForGUID, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.GuidWidget.GuidWidget";
        }

        if (Object.Equals(ReferenceForReferenceByID, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.ReferenceWidget.ReferenceWidget";
        }

        if (Object.Equals(ReferencesForReferenceByID, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.ReferencesWidget.ReferencesWidget";
        }

        if (Object.Equals(CheckboxGroupForReferenceByID, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.CheckboxGroupWidget.CheckboxGroupWidget";
        }

        if (Object.Equals(FileForFile, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.FileWidget.FileWidget";
        }

        if (Object.Equals(ImageFileForFile, this)
         || Object.Equals(ImageFileToolbarForFile, this))
        {
            return "de.ixvivia.Charis.BlazorBase.Widgets.ImageFileWidget.ImageFileWidget";
        }

        return default;
    }

    public void AttributeTypeChanged(Object? previousValue, Object? newValue)
    {
        // The name follows the attribute type, and then Fullname is rebuilt from both.
        Name = AttributeType?.Name;
        UpdateFullname();
    }

    public void NameChanged(string? previousValue
                          , string? newValue)
    {
        // TechnicalName is recomputed from the previous and new names by the TechnicalName helper
        // before Fullname is rebuilt.
        TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
        UpdateFullname();
    }

    /// <summary>
    /// Both the minimum and the maximum must be compatible. Own min null and max 1 against a
    /// requested 0 and 1 passes: the null minimum matches 0, and 1 equals 1. A requested max of
    /// null fails, because only one side is null.
    /// </summary>
    public bool CardinalitiesCompatibleTo(int? mininumCardinality
                                        , int? maximumCardinality)
    {
        return minCompatible(MinimumCardinality, mininumCardinality)
            && maxCompatible(MaximumCardinality, maximumCardinality);
    }

    public int? GetDefaultWidth()
    {
        // Boolean and References have no default width (null). EmbeddedFormView, Memo, String and
        // any unknown name use the string text box width.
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

    public string GetClassName()
    {
        // The class name is built directly from TechnicalName, for example "Date" ->
        // "de.ixvivia.Charis.Widgets.DateWidget".
        return $"de.ixvivia.Charis.Widgets.{TechnicalName}Widget";
    }

    public void UpdateFullname()
    {
        // AttributeType is formatted by its ToString; for example, Name Date with an attribute
        // type shown as Date gives Date for Date.
        Fullname = $"{Name} for {AttributeType}";
    }

    /// <summary>
    /// For minimums, null acts like 0 or 1: a null on one side matches only 0 or 1 on the other.
    /// For example, null and 1 match, but null and 2 do not; two values must be equal.
    /// </summary>
    bool minCompatible(int? cardinality1, int? cardinality2)
    {
        if ((cardinality1 == null) && (cardinality2 == null))
        {
            //allowed cardinalities are optional or unlimited
            return true;
        }

        if (cardinality1 == null)
        {
            //allowed cardinalities are optional or unlimited
            return (cardinality2 == 0)
                || (cardinality2 == 1);
        }

        if (cardinality2 == null)
        {
            //allowed cardinalities are optional or unlimited
            return (cardinality1 == 0)
                || (cardinality1 == 1);
        }

        return cardinality1.Value.Equals(cardinality2.Value);
    }

    /// <summary>
    /// For maximums, null matches only null, so null against 1 is incompatible; two values must be
    /// equal.
    /// </summary>
    bool maxCompatible(int? cardinality1, int? cardinality2)
    {
        if ((cardinality1 == null) && (cardinality2 == null))
        {
            //allowed cardinalities are optional or unlimited
            return true;
        }

        if (cardinality1 == null)
        {
            return false;
        }

        if (cardinality2 == null)
        {
            return false;
        }

        return cardinality1.Value.Equals(cardinality2.Value);
    }
}
