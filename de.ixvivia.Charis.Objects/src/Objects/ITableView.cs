/*
 * Declares an internal contract with two change handlers, a query for color attributes, and column
 * commands that each take an IObjectAdministration and return a string.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface ITableView {
    void EntityChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void HiddenChanged(bool? previousValue, bool? newValue);
    IList<Attribute> GetColorAttributes();
    /// <summary>
    /// Open, delete and move commands name their target column, while create, generate and
    /// delete-all take only the admin object.
    /// </summary>
    string OpenColumn(IObjectAdministration admin, TableViewColumn targetObject);
    string CreateColumn(IObjectAdministration admin);
    string DeleteColumn(IObjectAdministration admin, TableViewColumn targetObject);
    string MoveUpColumn(IObjectAdministration admin, TableViewColumn targetObject);
    string MoveDownColumn(IObjectAdministration admin, TableViewColumn targetObject);
    string GenerateColumns(IObjectAdministration admin);
    string DeleteAllColumns(IObjectAdministration admin);
}
