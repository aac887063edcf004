/*
 * Mutable pair of two public string fields, filled by its constructor.
 */
namespace de.ixvivia.Charis.Interfaces
{
    public class StringPair
    {
        public string Value1;
        public string Value2;

        public StringPair(string value1, string value2)
        {
            Value1 = value1;
            Value2 = value2;
        }
    }
}
