/*
 * Declares change callbacks for a file's name, extension and size, all passed as strings.
 */
namespace de.ixvivia.Charis.Objects.Objects
{
    internal interface IFile
    {
        void NameChanged(string previousValue, string newValue);

        void ExtensionChanged(string previousValue, string newValue);

        void SizeChanged(string previousValue, string newValue);
    }
}
