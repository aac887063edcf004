/*
 * Declares an editable widget bound to a model and a current object, with label layout, neighbor
 * links, validity and change state. Its operations move values between the frontend and the
 * object, refresh and commit changes, and size the label and the widget. IsValid is a nullable
 * bool, so it may give no verdict.
 */
using System;

namespace de.ixvivia.Charis.Interfaces
{
    public delegate void VoidNullMethod();

    public interface IWidget : IFocusable
    {
        void Configure(object model, bool preview);
        void AssignTooltip();

        string AttributeName { get; set; }

        /// <summary>
        /// Settable links to the widgets on either side.
        /// </summary>
        IWidget LeftNeighbor { get; set; }
        IWidget RightNeighbor { get; set; }
        bool NoLabel { get; }
        bool LabelOnLeftHandSide { get; }
        bool LabelOnTop { get; }
        int MinLabelWidth { get; }
        bool IsInChange { get; }
        bool ReadOnly { get; set; }
        bool Disabled { get; set; }
        bool IsUncommittable { get; }
        bool IsMandatory { get; }
        int LabelWidth { get; set; }
        int WidthIncludingNeighbors { get; }

        void CommitChange();
        int Width { get; set; }
        int Height { get; set; }
        int AdjacentX { get; }
        object CurrentObject { get; set; }
        bool? IsValid { get; }
        
        void UpdateCurrentObject(object newObject);
        void AssureUpToDate();
		void WriteFrontendValueToObject();
		void RefreshDynamicReferences();
		void RefreshFrontendValueFromObject();
		void ValueChangedByObject();
		/// <summary>
		/// Takes a parameterless VoidNullMethod callback rather than a value.
		/// </summary>
		void ValueChanged(VoidNullMethod updateValue);
		void UpdateState();
        void ResizeLabelAndWidget(int labelWidth);
        IObjectAdministration OwnerFormView { get; set; }
        bool HasDynamicValue { get; }
        DateTime LastChangeTimestamp { get; }
        void ApplyAdditionalWidth(int width);
        void FocusValueControl();
        void ResetColumFilters();
    }
}
