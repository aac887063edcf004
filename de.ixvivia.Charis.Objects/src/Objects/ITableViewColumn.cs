/*
 * Declares an internal contract for a column: seven change handlers, each taking a previous and a
 * new value, a list of allowed widget types, and three flags.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface ITableViewColumn {
    void TableViewChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void AttributeChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void NameChanged(string previousValue, string newValue);
    void Name_deChanged(string previousValue, string newValue);
    void WidgetTypeChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void ExampleValueChanged(string previousValue, string newValue);
    void InvisibleChanged(bool? previousValue, bool? newValue);
    IList<WidgetType> GetAllowedWidgetTypes();
    /// <summary>
    /// Each flag is bool?, so null is a valid result besides true and false.
    /// </summary>
    bool? GetHasOwnWidth();
    bool? GetIsNameEnabled();
    bool? GetIsEmbeddedTableViewEnabled();
}
