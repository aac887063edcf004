/*
 * Serializes a form view widget to XML by writing one child element per property to the given
 * XmlWriter. WriteXml first lets the base object write its own elements, then emits this widget's
 * properties in a fixed sequence, so the element order in the output follows the order of the
 * calls below. Collection-valued properties are turned into arrays before being passed on. Two
 * behavior lists go through IncludeElement instead of WriteElement.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using System.Linq;

    /// ----------------------------------------------------------------------------------------------------
    /// <summary>
    /// The base object of a widget placed on a form view.
    /// </summary>
    /// ----------------------------------------------------------------------------------------------------
    public abstract partial class FormViewWidgetBase: de.ixvivia.Charis.Objects.Abstract.Object
    {
        #region writeXml
        /// ----------------------------------------------------------------------------------------------------
        /// <summary>
        /// Writes the widget's properties as XML elements.
        /// </summary>
        /// 
        /// <param name="writer">Specifies an instance of the XmlWriter class.</param>
        /// ----------------------------------------------------------------------------------------------------
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // Runs before any widget element so the base object's elements come first in the
            // output; moving it lower would place them after some or all of the widget's
            // properties.
            base.WriteXml(writer);
            // Each WriteElement call writes one element whose name is a string literal, so
            // renaming a property does not change the XML element name, and changing a literal
            // does not rename the property.
            writer.WriteElement("FormView", FormView);
            writer.WriteElement("Entity", Entity);
            writer.WriteElement("Attribute", Attribute);
            writer.WriteElement("AttributeType", AttributeType);
            writer.WriteElement("WidgetType", WidgetType);
            writer.WriteElement("ReferencedEntity", ReferencedEntity);
            writer.WriteElement("FormatString", FormatString);
            writer.WriteElement("Name", Name);
            writer.WriteElement("Name_de", Name_de);
            writer.WriteElement("LabelOnTop", LabelOnTop);
            writer.WriteElement("LabelAsTab", LabelAsTab);
            writer.WriteElement("Comment", Comment);
            writer.WriteElement("Width", Width);
            writer.WriteElement("UseAdditionalWidth", UseAdditionalWidth);
            writer.WriteElement("Height", Height);
            writer.WriteElement("UseAdditionalHeight", UseAdditionalHeight);
            writer.WriteElement("Rows", Rows);
            writer.WriteElement("AdjacentToPredecessor", AdjacentToPredecessor);
            writer.WriteElement("TableView", TableView);
            writer.WriteElement("AttributeForFocusedRow", AttributeForFocusedRow);
            writer.WriteElement("AttributeForFilteredList", AttributeForFilteredList);
            // The null-conditional operator leaves a null collection as null instead of throwing.
            // Otherwise Select(x => x).ToArray() puts the items into a new array in the
            // collection's enumeration order. For example, a collection holding three form views
            // becomes a three-element array.
            writer.WriteElement("AllowedDetailsFormViews", AllowedDetailsFormViews?.Select(x => x).ToArray());
            writer.WriteElement("DetailsFormView", DetailsFormView);
            writer.WriteElement("AllowedEmbeddedFormViews", AllowedEmbeddedFormViews?.Select(x => x).ToArray());
            writer.WriteElement("EmbeddedFormView", EmbeddedFormView);
            writer.WriteElement("NameForSingular", NameForSingular);
            writer.WriteElement("Mandatory", Mandatory);
            writer.WriteElement("ReadOnly", ReadOnly);
            writer.WriteElement("ValueInvisible", ValueInvisible);
            writer.WriteElement("WidgetClass", WidgetClass);
            writer.WriteElement("DisplayValue", DisplayValue);
            writer.WriteElement("RunCodeWhenActivated", RunCodeWhenActivated);
            // ViewBehaviors and Behaviors are the only properties here passed to IncludeElement
            // rather than WriteElement. They use the same null-preserving array conversion as the
            // other collections.
            writer.IncludeElement("ViewBehaviors", ViewBehaviors?.Select(x => x).ToArray());
            writer.IncludeElement("Behaviors", Behaviors?.Select(x => x).ToArray());
            // The default behaviors are written as single values through WriteElement, apart from
            // the behavior lists just above.
            writer.WriteElement("DefaultViewBehavior", DefaultViewBehavior);
            writer.WriteElement("DefaultBehavior", DefaultBehavior);
            writer.WriteElement("TargetAttribute", TargetAttribute);
            writer.WriteElement("AllowedTargetValues", AllowedTargetValues);
            // The enabled flags are written like any other property, each as its own element.
            writer.WriteElement("IsFormatStringEnabled", IsFormatStringEnabled);
            writer.WriteElement("IsRowsEnabled", IsRowsEnabled);
            writer.WriteElement("IsTableViewEnabled", IsTableViewEnabled);
            writer.WriteElement("IsDetailsFormViewEnabled", IsDetailsFormViewEnabled);
            writer.WriteElement("IsEmbeddedFormViewEnabled", IsEmbeddedFormViewEnabled);
            writer.WriteElement("IsTargetAttributeEnabled", IsTargetAttributeEnabled);
            // The lists of allowed values and available table views use the same conversion: a
            // null list stays null, and any other list becomes a new array before it is written.
            writer.WriteElement("AllowedWidgetTypes", AllowedWidgetTypes?.Select(x => x).ToArray());
            writer.WriteElement("AllowedValuesForAttributeForFocusedRow", AllowedValuesForAttributeForFocusedRow?.Select(x => x).ToArray());
            writer.WriteElement("AllowedValuesForAttributeForFilteredList", AllowedValuesForAttributeForFilteredList?.Select(x => x).ToArray());
            writer.WriteElement("AllowedValuesForTargetAttribute", AllowedValuesForTargetAttribute?.Select(x => x).ToArray());
            writer.WriteElement("AllowedValuesForAllowedTargetValues", AllowedValuesForAllowedTargetValues?.Select(x => x).ToArray());
            writer.WriteElement("AvailableTableViews", AvailableTableViews?.Select(x => x).ToArray());
            // Colors, border, filter and trim settings follow as individual elements in exactly
            // this sequence.
            writer.WriteElement("ForeColor", ForeColor);
            writer.WriteElement("BackColor", BackColor);
            writer.WriteElement("NoBorderEnabled", NoBorderEnabled);
            writer.WriteElement("NoBorder", NoBorder);
            writer.WriteElement("FilterByContains", FilterByContains);
            writer.WriteElement("FilterByContainsEnabled", FilterByContainsEnabled);
            writer.WriteElement("NoTrim", NoTrim);
            writer.WriteElement("NoTrimEnabled", NoTrimEnabled);
            writer.WriteElement("PeriodicallyUpdateValue", PeriodicallyUpdateValue);
            writer.WriteElement("AutomaticallyCommitValue", AutomaticallyCommitValue);
            // Font name and size come before their enabled flags.
            writer.WriteElement("FontName", FontName);
            writer.WriteElement("FontSize", FontSize);
            writer.WriteElement("IsFontNameEnabled", IsFontNameEnabled);
            writer.WriteElement("IsFontSizeEnabled", IsFontSizeEnabled);
            // The two selected behavior values are the last elements written, so any element added
            // after them appears at the end of the widget's output.
            writer.WriteElement("SelectedBehavior", SelectedBehavior);
            writer.WriteElement("SelectedViewBehavior", SelectedViewBehavior);
        }
        #endregion writeXml
    }
}
