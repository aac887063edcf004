/*
 * Declares the callback that receives an application type's old and new name.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    internal interface IApplicationType
    {
        void NameChanged(string previousValue, string newValue);
    }
}
