/*
 * Builds "Namespace.Type.Method" from the declaring type's full name. A null method gives null,
 * and one without a declaring type gives ".Name".
 */
using System.Reflection;

namespace de.ixvivia.Charis.Tools
{
    public static class MethodBaseExtension
    {
        public static string Fullname(this MethodBase methodBase)
        {
            return methodBase != null
                ? methodBase.DeclaringType?.FullName + "." + methodBase.Name
                : null;
        }
    }
}
