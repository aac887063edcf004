/*
 * Four change handlers of mixed types, including File and nullable int values, plus queries for
 * form views and integer attributes.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IUserEntryPoint {
    void FormViewChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void ImageIndexChanged(int? previousValue, int? newValue);
    void ImageChanged(File previousValue, File newValue);
    void HiddenChanged(bool? previousValue, bool? newValue);
    IList<FormView> GetEntityFormViews();
    IList<Attribute> GetIntegerAttributes();
}
