/*
 * Turns a Loid string into a loaded object of type T. Blank text or text that is not a Guid
 * returns null instead of throwing.
 */
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects;

public static class StringExtension
{
    public static T LoidToObject<T>(this string loidString) where T : Object, new()
    {
        if (string.IsNullOrWhiteSpace(loidString))
        {
            return null;
        }

        if (!Guid.TryParse(loidString, out var loid))
        {
            return null;
        }

        return Object.ObjectByLoid<T>(loid);
    }
}
