/*
 * Names the attributes of FormView as static strings, each identical to its property name and set
 * once when the type initializes. Several names come in related groups, such as the view behavior,
 * additional and auto-start names. Each is still a separate literal that must be referenced
 * exactly.
 */
namespace de.ixvivia.Charis.Objects.Names.Attributes
{
    public static class FormView
    {
        public static string Id { get; } = "Id";
        public static string Loid { get; } = "Loid";
        public static string CreatedOn { get; } = "CreatedOn";
        public static string UpdatedOn { get; } = "UpdatedOn";
        public static string SortKey { get; } = "SortKey";
        /// <summary>
        /// Inside this class, Entity binds to this property and hides the sibling Entity class.
        /// </summary>
        public static string Entity { get; } = "Entity";
        public static string Name { get; } = "Name";
        public static string Comment { get; } = "Comment";
        public static string Widgets { get; } = "Widgets";
        /// <summary>
        /// ViewBehaviors, AdditionalViewBehaviors and AutoStartViewBehaviors, and the three
        /// Behaviors names that follow, are six distinct keys.
        /// </summary>
        public static string ViewBehaviors { get; } = "ViewBehaviors";
        public static string AdditionalViewBehaviors { get; } = "AdditionalViewBehaviors";
        public static string AutoStartViewBehaviors { get; } = "AutoStartViewBehaviors";
        public static string Behaviors { get; } = "Behaviors";
        public static string AdditionalBehaviors { get; } = "AdditionalBehaviors";
        public static string AutoStartBehaviors { get; } = "AutoStartBehaviors";
        public static string ReadOnly { get; } = "ReadOnly";
        public static string AutoSave { get; } = "AutoSave";
        public static string Hidden { get; } = "Hidden";
        public static string HideTitleBar { get; } = "HideTitleBar";
        public static string ForeColor { get; } = "ForeColor";
        public static string BackColor { get; } = "BackColor";
        public static string NoCodeGeneration { get; } = "NoCodeGeneration";
        public static string UserEntryPoints { get; } = "UserEntryPoints";
        /// <summary>
        /// The value is "Fullname" with a lowercase n, the same text as File.Fullname.
        /// </summary>
        public static string Fullname { get; } = "Fullname";
        public static string SelectedFormViewWidget { get; } = "SelectedFormViewWidget";
        public static string SelectedBehavior { get; } = "SelectedBehavior";
        public static string SelectedViewBehavior { get; } = "SelectedViewBehavior";
        /// <summary>
        /// These two long selection names share a prefix with SelectedViewBehavior. Prefix matching
        /// would confuse them, so only exact comparison tells them apart.
        /// </summary>
        public static string SelectedViewBehaviorInAdditionalViewBehaviors { get; } = "SelectedViewBehaviorInAdditionalViewBehaviors";
        public static string SelectedViewBehaviorInAutoStartViewBehaviors { get; } = "SelectedViewBehaviorInAutoStartViewBehaviors";
    }
}
