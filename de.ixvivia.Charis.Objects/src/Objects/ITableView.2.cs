/*
 * Entity and hidden change callbacks sit beside a query for color attributes. There are also seven
 * string-returning column commands, each taking an IObjectAdministration.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface ITableView
{
    void EntityChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void HiddenChanged(bool? previousValue, bool? newValue);
    IList<Attribute> GetColorAttributes();
    string OpenColumn(IObjectAdministration admin);
    string CreateColumn(IObjectAdministration admin);
    string DeleteColumn(IObjectAdministration admin);
    string MoveUpColumn(IObjectAdministration admin);
    string MoveDownColumn(IObjectAdministration admin);
    /// <summary>
    /// GenerateColumns and DeleteAllColumns act on the whole column list, unlike the five
    /// per-column commands above them.
    /// </summary>
    string GenerateColumns(IObjectAdministration admin);
    string DeleteAllColumns(IObjectAdministration admin);
}
