/*
 * Both methods treat a missing nullable bool as false and return identical results.
 */
namespace de.ixvivia.Charis.Tools
{
    public static class BoolExtension
    {
        public static bool ValueAsBoolean(this bool? value)
        {
            return value ?? false;
        }

        public static bool IsTrue(this bool? value)
        {
            return value ?? false;
        }
    }
}
