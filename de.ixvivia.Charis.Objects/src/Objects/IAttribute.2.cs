/*
 * Change callbacks each receive the previous and new value of one property, nullable on both
 * sides. Queries return a validity flag, candidate attribute lists for several fields, suggested
 * group names and an error message for the technical name. None of these members takes an
 * IObjectAdministration.
 */
using System.Collections.Generic;

namespace de.ixvivia.Charis.Objects.Objects;

internal interface IAttribute
{
    void NameChanged(string? previousValue, string? newValue);
    void TechnicalNameChanged(string? previousValue, string? newValue);
    /// <summary>
    /// Properties that hold a reference pass Abstract.Object rather than a concrete type. This
    /// holds for the attribute type, the referenced entity and both inverse callbacks.
    /// </summary>
    void AttributeTypeChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void MaximumCardinalityChanged(int? previousValue, int? newValue);
    void ReferencedEntityChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void InverseAttributeChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void InverseAttributeTargetChanged(Abstract.Object? previousValue, Abstract.Object? newValue);
    void ObsoleteWarningChanged(bool? previousValue, bool? newValue);
    void ObsoleteErrorChanged(bool? previousValue, bool? newValue);
    void MultiValuedChanged(bool? previousValue, bool? newValue);
    bool? GetIsValid();
    /// <summary>
    /// Each of these list queries returns attributes and takes no arguments.
    /// </summary>
    IList<Attribute> GetAllowedInverseAttributes();
    IList<Attribute> GetAllowedValuesForAllowedValuesAttribute();
    IList<Attribute> GetAllowedValuesForSuggestedValuesAttribute();
    IList<Attribute> GetAllowedValuesForInverseAttributeTarget();
    IList<Attribute> GetAllowedValuesForBooleanAttributes();
    IList<Attribute> GetAllowedValuesForStringAttributes();
    IList<string> GetSuggestedGroups();
    string GetErrorMessageForTechnicalName();
}
