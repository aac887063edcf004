/*
 * Builds the parameter list for updating a form view widget. The override first lets the base
 * class add its own parameters, then appends one named parameter per stored widget value. Values
 * held in v_ fields are passed as their Id, and the rest are passed as the property value itself.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Charis.Objects.Objects
{
    public abstract partial class FormViewWidgetBase : Abstract.Object
    {
        /// <summary>
        /// Fills the caller's list in place and returns nothing, so whoever builds the update
        /// command reads the same list after this call. Each string literal is the parameter name
        /// paired with its value.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            // Calling base first keeps the inherited parameters in the list and places them ahead
            // of the widget's own.
            base.AddUpdateCommandParameters(parameters);

            // Linked objects such as the owning form view, attribute, types and referenced entity
            // are added by their Id, not as the object.
            AddDbParameter(parameters, "FormView", v_FormView.Id);
            AddDbParameter(parameters, "Attribute", v_Attribute.Id);
            AddDbParameter(parameters, "AttributeType", v_AttributeType.Id);
            AddDbParameter(parameters, "WidgetType", v_WidgetType.Id);
            AddDbParameter(parameters, "ReferencedEntity", v_ReferencedEntity.Id);
            // From here on, plain settings such as texts, labels, sizes and flags are passed as
            // the property values.
            AddDbParameter(parameters, "FormatString", FormatString);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "Name_de", Name_de);
            AddDbParameter(parameters, "LabelOnTop", LabelOnTop);
            AddDbParameter(parameters, "LabelAsTab", LabelAsTab);
            AddDbParameter(parameters, "Comment", Comment);
            AddDbParameter(parameters, "Width", Width);
            AddDbParameter(parameters, "UseAdditionalWidth", UseAdditionalWidth);
            AddDbParameter(parameters, "Height", Height);
            AddDbParameter(parameters, "UseAdditionalHeight", UseAdditionalHeight);
            AddDbParameter(parameters, "Rows", Rows);
            AddDbParameter(parameters, "AdjacentToPredecessor", AdjacentToPredecessor);
            // The table view, the two attributes for focused row and filtered list, and the
            // details and embedded form views are links again, so only their Id is added.
            AddDbParameter(parameters, "TableView", v_TableView.Id);
            AddDbParameter(parameters, "AttributeForFocusedRow", v_AttributeForFocusedRow.Id);
            AddDbParameter(parameters, "AttributeForFilteredList", v_AttributeForFilteredList.Id);
            AddDbParameter(parameters, "DetailsFormView", v_DetailsFormView.Id);
            AddDbParameter(parameters, "EmbeddedFormView", v_EmbeddedFormView.Id);
            AddDbParameter(parameters, "NameForSingular", NameForSingular);
            AddDbParameter(parameters, "Mandatory", Mandatory);
            AddDbParameter(parameters, "ReadOnly", ReadOnly);
            AddDbParameter(parameters, "ValueInvisible", ValueInvisible);
            AddDbParameter(parameters, "WidgetClass", WidgetClass);
            AddDbParameter(parameters, "DisplayValue", DisplayValue);
            AddDbParameter(parameters, "RunCodeWhenActivated", RunCodeWhenActivated);
            // The default behaviors, target attribute and allowed target values are links too and
            // go in by Id.
            AddDbParameter(parameters, "DefaultViewBehavior", v_DefaultViewBehavior.Id);
            AddDbParameter(parameters, "DefaultBehavior", v_DefaultBehavior.Id);
            AddDbParameter(parameters, "TargetAttribute", v_TargetAttribute.Id);
            AddDbParameter(parameters, "AllowedTargetValues", v_AllowedTargetValues.Id);
            AddDbParameter(parameters, "ForeColor", ForeColor);
            AddDbParameter(parameters, "BackColor", BackColor);
            // Several options come as a value with a matching Enabled flag, such as NoBorder with
            // NoBorderEnabled. Both are added so the flag and its value are stored together.
            AddDbParameter(parameters, "NoBorderEnabled", NoBorderEnabled);
            AddDbParameter(parameters, "NoBorder", NoBorder);
            AddDbParameter(parameters, "FilterByContains", FilterByContains);
            AddDbParameter(parameters, "FilterByContainsEnabled", FilterByContainsEnabled);
            AddDbParameter(parameters, "NoTrim", NoTrim);
            AddDbParameter(parameters, "NoTrimEnabled", NoTrimEnabled);
            AddDbParameter(parameters, "PeriodicallyUpdateValue", PeriodicallyUpdateValue);
            AddDbParameter(parameters, "AutomaticallyCommitValue", AutomaticallyCommitValue);
            // Font name and size follow the same pairing, with IsFontNameEnabled and
            // IsFontSizeEnabled added as the last two parameters.
            AddDbParameter(parameters, "FontName", FontName);
            AddDbParameter(parameters, "FontSize", FontSize);
            AddDbParameter(parameters, "IsFontNameEnabled", IsFontNameEnabled);
            AddDbParameter(parameters, "IsFontSizeEnabled", IsFontSizeEnabled);
        }
    }
}
