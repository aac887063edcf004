/*
 * Extends the attribute type with rules that depend on its technical name. It tells whether the
 * attribute is a reference by id or by loid, gives a default column width and names the type to
 * use in generated code. It also keeps the technical name in step when the name changes.
 */
using System;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects;

public class AttributeType : AttributeTypeBase, IAttributeType
{
    #region public properties

    public bool IsReference => IsReferenceById || IsReferenceByLoid;

    /// <summary>
    /// Both reference checks ignore case, but the switches below compare case-sensitively.
    /// </summary>
    public bool IsReferenceById => "ReferenceById".Equals(TechnicalName, StringComparison.OrdinalIgnoreCase);

    public bool IsReferenceByLoid => "ReferenceByLoid".Equals(TechnicalName, StringComparison.OrdinalIgnoreCase);

    public int DefaultColumnWidth
    {
        get
        {
            // Only exact matches hit a case, so a name such as "boolean" gets the default width of
            // 130.
            switch (TechnicalName)
            {
                case "Boolean":
                    return 25;
                case "Guid":
                    return 258;
                case "Instant":
                    return 140;
                case "Date":
                    return 82;
                case "Time":
                    return 51;
                case "Integer":
                    return 70;
                case "Real":
                    return 80;
                case "ReferenceById":
                case "ReferenceByLoid":
                case "KeyboardShortcut":
                case "Url":
                case "EmailAddress":
                case "PhoneNumber":
                    return 130;
                case "File":
                    return 75;
                default:
                    return 130;
            }
        }
    }

    #endregion

    #region public methods

    public string BasicTypeName()
    {
        switch (TechnicalName)
        {
            // File attributes are written as a nullable int in generated code instead of using
            // CodeType.
            case "File":
                return "int?";
            case "KeyboardShortcut":
                return "string";
            default:
                return CodeType;
        }
    }

    public void NameChanged(string previousValue, string newValue)
    {
        // The new technical name is derived from the current technical name together with the old
        // and new name.
        TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
    }

    #endregion
}
