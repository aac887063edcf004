/*
 * Holds a string value and its English counterpart, tied to an object by a type name and an
 * integer object id; it has no logic.
 */
namespace de.ixvivia.Charis.Objects
{
    public class LanguageSpecificString
    {
        public string TypeName
        {
            get;
            set;
        }
        public int ObjectId
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }
        public string English
        {
            get;
            set;
        }
    }
}
