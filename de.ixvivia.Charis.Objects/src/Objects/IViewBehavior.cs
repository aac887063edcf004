/*
 * Three change handlers, plus two queries that return the allowed Behavior list and an Attribute
 * list.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IViewBehavior {
    void BehaviorChanged(Abstract.Object previousValue, Abstract.Object newValue);
    void ImageChanged(File previousValue, File newValue);
    void PreferredCaptionChanged(string previousValue, string newValue);
    IList<Behavior> GetAllowedBehaviors();
    IList<Attribute> GetAllowedValuesForBooleanAttributes();
}
