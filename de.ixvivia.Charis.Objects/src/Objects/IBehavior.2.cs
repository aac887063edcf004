/*
 * Four change callbacks each take a previous and a new value, with the image typed as File. One
 * query returns candidate boolean attributes.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IBehavior
{
    void NameChanged(string? previousValue, string? newValue);
    void ImageChanged(File? previousValue, File? newValue);
    void ParameterEntityChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void PreferredCaptionChanged(string? previousValue, string? newValue);
    IList<Attribute> GetAllowedValuesForBooleanAttributes();
}
