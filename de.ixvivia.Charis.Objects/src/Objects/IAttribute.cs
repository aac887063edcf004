/*
 * Declares an attribute's change callbacks, each given the previous and new value, and getters for
 * validity, candidate attributes for several selections, suggested groups, messages about its
 * technical name and type, and whether unique values can be enforced.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using System.Collections.Generic;
    using Abstract;

    internal interface IAttribute
    {
        void NameChanged(string previousValue, string newValue);

        void TechnicalNameChanged(string previousValue, string newValue);

        /// <summary>
        /// Attribute type, referenced entity, inverse attribute and its target arrive as Object
        /// values.
        /// </summary>
        void AttributeTypeChanged(Object previousValue, Object newValue);

        /// <summary>
        /// Cardinality and the flags below are nullable, so either side of a change may be null.
        /// </summary>
        void MaximumCardinalityChanged(int? previousValue, int? newValue);

        void ReferencedEntityChanged(Object previousValue, Object newValue);

        void InverseAttributeChanged(Object previousValue, Object newValue);

        void InverseAttributeTargetChanged(Object previousValue, Object newValue);

        void ObsoleteWarningChanged(bool? previousValue, bool? newValue);

        void ObsoleteErrorChanged(bool? previousValue, bool? newValue);

        void MultiValuedChanged(bool? previousValue, bool? newValue);

        bool? GetIsValid();

        IList<Attribute> GetAllowedInverseAttributes();

        IList<Attribute> GetAllowedValuesForAllowedValuesAttribute();

        IList<Attribute> GetAllowedValuesForSuggestedValuesAttribute();

        IList<Attribute> GetAllowedValuesForInverseAttributeTarget();

        IList<Attribute> GetAllowedValuesForBooleanAttributes();

        IList<Attribute> GetAllowedValuesForStringAttributes();

        IList<string> GetSuggestedGroups();

        string GetErrorMessageForTechnicalName();

        string GetWarnMessageForAttributeType();

        bool? GetEnforceUniqueValuesEnabled();
    }
}
