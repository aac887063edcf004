/*
 * Declares a widget contract: it is configured from a model, linked to left and right neighbors,
 * carries label layout and sizing properties, and moves values between its frontend and
 * CurrentObject. It also extends IFocusable and refers back to its owning IObjectAdministration.
 */
namespace de.ixvivia.Charis.Interfaces
{
    /// <summary>
    /// Parameterless callback type passed to ValueChanged.
    /// </summary>
    public delegate void VoidNullMethod();

    public interface IWidget : IFocusable
    {
        void Configure(object model, bool preview);
        void AssignTooltip();

        string AttributeName { get; set; }
        /// <summary>
        /// Each neighbor link is set separately; nothing in this interface ties one widget's
        /// LeftNeighbor to the other widget's RightNeighbor.
        /// </summary>
        IWidget LeftNeighbor { get; set; }
        IWidget RightNeighbor { get; set; }

        bool NoLabel { get;  }
        bool LabelOnLeftHandSide { get;  }
        bool LabelOnTop { get;  }
        int MinLabelWidth { get; }
        bool IsInChange { get; }
        bool ReadOnly { get; set; }
        bool Disabled { get; set; }
        bool IsUncommittable { get; }
        bool IsMandatory { get; }
        int LabelWidth { get; set; }

        void CommitChange();

        int Width { get; set; }
        int Height { get; set; }
        int WidthIncludingNeighbors { get; }
        int AdjacentX { get;  }
        object CurrentObject { get; set; }
        /// <summary>
        /// Nullable bool, so validity can also be unknown.
        /// </summary>
        bool? IsValid { get; }

        void UpdateCurrentObject(object newObject);

        void AssureUpToDate();
        void WriteFrontendValueToObject();
        void RefreshDynamicReferences();
        void RefreshFrontendValueFromObject();
        void ValueChangedByObject();
        void ValueChanged(VoidNullMethod updateValue);
        void UpdateState();
        void ResizeLabelAndWidget(int labelWidth);

        IObjectAdministration OwnerFormView {get; set; }

        bool HasDynamicValue { get; }

        System.DateTime LastChangeTimestamp { get; }

        void ApplyAdditionalWidth(int width);
        void FocusValueControl();

        void ResetColumFilters();
	}
}
