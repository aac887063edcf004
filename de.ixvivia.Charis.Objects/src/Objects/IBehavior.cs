/*
 * Declares change callbacks for a behavior's name, image file, parameter entity and preferred
 * caption, lists of allowed boolean and target object attributes, and a nullable custom
 * implementation flag.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    using Abstract;
    using System.Collections.Generic;
    using Values;

    internal interface IBehavior
    {
        void NameChanged(string previousValue, string newValue);

        void ImageChanged(File previousValue, File newValue);

        void ParameterEntityChanged(Object previousValue, Object newValue);

        void PreferredCaptionChanged(string previousValue, string newValue);

        IList<Attribute> GetAllowedValuesForBooleanAttributes();

        IList<Attribute> GetAllowedTargetObjectAttributes();

        bool? GetCustomImplementation();
    }
}
