/*
 * Reads, writes and invokes members of arbitrary objects by name through System.Reflection.
 * Property access goes through getPropertyInfo, and GetProperty adds dotted paths on top of it.
 * The v_ prefixed helpers reach a wrapper object held in a property and read it or set its Id,
 * Loid or _Value. Most instance method calls on Abstract.Object pass through invoke, which
 * rethrows a TargetInvocationException under the method's name. Static lookups search the type and
 * then its BaseType chain; the InvokeStaticMethod family pads missing optional arguments with
 * Type.Missing, and the static invokers wrap failures in an Exception naming the method and class.
 */
using System.Collections;
using System.Reflection;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects;

/// <summary>
/// Holds no fields or other state, so every result depends only on the arguments and the reflected
/// types.
/// </summary>
public static class Reflection
{
    /// <summary>
    /// Reads the named property, which may be a dotted path resolved by GetProperty, and keeps only
    /// the list elements that are Abstract.Object; null elements and elements of other types are
    /// dropped. Returns null when obj is null, the property is missing or null, or its value does
    /// not implement the non-generic IList. ToList builds a new list, so adding to or removing from
    /// the result does not change the property.
    /// </summary>
    public static IList<Abstract.Object> GetObjects(this object obj, string attributeName)
    {
        if (obj == null)
        {
            return null;
        }

        var attribute = obj.GetProperty(attributeName) as IList;
        return attribute?.OfType<Abstract.Object>().ToList();
    }

    /// <summary>
    /// Same as GetObjects but keeps the string elements, so a List&lt;object&gt; holding "a", 3 and
    /// "b" yields ["a", "b"].
    /// </summary>
    public static IList<string> GetStrings(this object obj, string attributeName)
    {
        if (obj == null)
        {
            return null;
        }

        var attribute = obj.GetProperty(attributeName) as IList;
        return attribute?.OfType<string>().ToList();
    }

    /// <summary>
    /// The as int? conversion yields a value only when Id holds a boxed int; a missing property, a
    /// null value or a value of another type such as a long all give null.
    /// </summary>
    public static int? GetIdAsInt(this object obj)
    {
        return obj?.GetProperty("Id") as int?;
    }

    /// <summary>
    /// Same pattern for Loid: null unless the property holds a boxed Guid.
    /// </summary>
    public static Guid? GetLoiddAsGuid(this object obj)
    {
        return obj?.GetProperty("Loid") as Guid?;
    }

    /// <summary>
    /// Reads the property named _Value through getPropertyInfo, so no dotted path is resolved; null
    /// when obj is null or has no such property.
    /// </summary>
    public static object GetValue(this object obj)
    {
        return obj?.getPropertyInfo("_Value")?.GetValue(obj);
    }

    /// <summary>
    /// Resolves a dotted path one segment at a time: for "a.b.c", firstIndex is 1, the head "a" is
    /// read from obj and the tail "b.c" is resolved recursively on that value. Because GetProperty
    /// is an extension method, the recursive call also runs on a null head value, where the obj?.
    /// checks return null instead of throwing; a missing property at any segment likewise gives
    /// null.
    /// </summary>
    public static object GetProperty(this object obj, string attributeName)
    {
        // An empty name returns null here; a whitespace-only name passes this check but
        // getPropertyInfo returns null for it.
        if (string.IsNullOrEmpty(attributeName))
        {
            return null;
        }

        if (!attributeName.Contains("."))
        {
            return obj?.getPropertyInfo(attributeName)?.GetValue(obj);
        }

        // Only the first dot splits. In "a..b" the tail ".b" has an empty head, and a trailing dot
        // leaves an empty tail; both end as null.
        var firstIndex = attributeName.IndexOf('.');
        var firstAttributeName = attributeName.Substring(0, firstIndex);
        return obj?.GetProperty(firstAttributeName).GetProperty(attributeName.Substring(firstIndex + 1));
    }

    /// <summary>
    /// Does nothing when obj is null or the property is not found. PropertyInfo.SetValue throws
    /// ArgumentException when the property has no set accessor or the value does not fit its type;
    /// both cases are rethrown as NoSetterException with the original as inner exception.
    /// </summary>
    public static void SetProperty(this object obj, string attributeName, object value)
    {
        try
        {
            obj?.getPropertyInfo(attributeName)?.SetValue(obj, value);
        }
        catch (ArgumentException exception)
        {
            throw new NoSetterException(attributeName, exception);
        }
    }

    /// <summary>
    /// Reads the wrapper stored under v_ plus attributeName, so Name is read from v_Name, and
    /// converts it with as T; a value of another type gives null, not an exception. The finally
    /// block hands the start time and attribute name to LogDuration whether the read succeeds or
    /// throws, with the method from GetCurrentMethod taken here so it is this one.
    /// </summary>
    public static T GetValueObject<T>(this object obj, string attributeName) where T : Value
    {
        var start = DateTime.Now;
        try
        {
            return obj?.getPropertyInfo("v_" + attributeName)?.GetValue(obj) as T;
        }
        finally
        {
            var method = MethodBase.GetCurrentMethod();

            method?.LogDuration(start, attributeName);
        }
    }

    /// <summary>
    /// Same timing as GetValueObject, but reads the property under its own name, without the v_
    /// prefix, and returns it unconverted.
    /// </summary>
    public static object GetReferencedObject(this object obj, string attributeName)
    {
        var start = DateTime.Now;
        try
        {
            return obj?.getPropertyInfo(attributeName)?.GetValue(obj);
        }
        finally
        {
            var method = MethodBase.GetCurrentMethod();

            method?.LogDuration(start, attributeName);
        }
    }

    /// <summary>
    /// Like GetReferencedObject without the timing; the value is converted with as T, so a
    /// mismatched type yields null.
    /// </summary>
    public static T TryGetAttribute<T>(this object obj, string attributeName) where T : class
    {
        return obj?.getPropertyInfo(attributeName)?.GetValue(obj) as T;
    }

    /// <summary>
    /// Sets Id on the wrapper held in v_ plus propertyName, not on obj itself. When obj, the
    /// property or its value is null, value?. skips the call; a wrapper without an Id property
    /// makes SetAttribute throw MissingPropertyException.
    /// </summary>
    public static void SetPropertyId(this object obj, string propertyName, int? id)
    {
        var value = obj?.getPropertyInfo("v_" + propertyName)?.GetValue(obj);
        value?.SetAttribute("Id", id);
    }

    /// <summary>
    /// Unlike SetPropertyId, the wrapper is passed to SetAttribute without a null check;
    /// SetAttribute is an extension method, so a null wrapper still reaches it and ends in
    /// MissingPropertyException instead of being skipped.
    /// </summary>
    public static void SetPropertyLoid(this object obj, string propertyName, Guid? loid)
    {
        (obj?.getPropertyInfo("v_" + propertyName)?.GetValue(obj)).SetAttribute("Loid", loid);
    }

    /// <summary>
    /// Writes _Value on the wrapper in v_ plus propertyName, with the same handling as
    /// SetPropertyLoid: a missing or null wrapper ends in MissingPropertyException.
    /// </summary>
    public static void SetPropertyValue(this object obj, string propertyName, object value)
    {
        (obj?.getPropertyInfo("v_" + propertyName)?.GetValue(obj)).SetAttribute("_Value", value);
    }

    /// <summary>
    /// SetValue, SetId and SetLoid write straight onto obj and do nothing when obj is null or the
    /// property is not found; unlike SetProperty they let an ArgumentException from SetValue pass
    /// unchanged.
    /// </summary>
    public static void SetValue(this object obj, object value)
    {
        obj?.getPropertyInfo("_Value")?.SetValue(obj, value);
    }

    public static void SetId(this object obj, int? id)
    {
        obj?.getPropertyInfo("Id")?.SetValue(obj, id);
    }

    public static void SetLoid(this object obj, Guid? loid)
    {
        obj?.getPropertyInfo("Loid")?.SetValue(obj, loid);
    }

    /// <summary>
    /// The strict setter: a blank name is ignored, but a null obj or a property that cannot be
    /// found throws MissingPropertyException. The wrapper setters above report a wrapper without
    /// Id, Loid or _Value this way.
    /// </summary>
    public static void SetAttribute(this object obj, string attributeName, object value)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        var propertyInfo = obj?.getPropertyInfo(attributeName);
        if (propertyInfo is null)
        {
            throw new MissingPropertyException(obj, attributeName);

        }
        propertyInfo?.SetValue(obj, value);
    }

    /// <summary>
    /// Common call path for instance methods. A TargetInvocationException from the called method is
    /// replaced by a new one whose message is the declaring type and method name, such as
    /// Invoice.Recalculate, and whose inner exception is the method's own error, so callers see a
    /// single wrapper naming the method. Other exceptions from Invoke, such as a wrong argument
    /// count, pass through unchanged.
    /// </summary>
    private static object invoke(
        this MethodInfo methodInfo,
        Abstract.Object obj,
        object[] parameters)
    {
        try
        {
            return methodInfo?.Invoke(obj, parameters);
        }
        catch (TargetInvocationException exception)
        {
            throw new TargetInvocationException(
                methodInfo?.DeclaringType == null
                    ? methodInfo?.Name
                    : methodInfo.DeclaringType.Name + "." + methodInfo.Name,
                exception.InnerException);
        }
    }

    /// <summary>
    /// Looks for a public method named attributeName plus Changed, so Status maps to StatusChanged;
    /// a null obj gives false. Type.GetMethod(string) throws AmbiguousMatchException when more than
    /// one public method has that name.
    /// </summary>
    public static bool HasChangedMethod(this Abstract.Object obj, string attributeName)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return false;
        }

        return obj?.GetType().GetMethod(attributeName + "Changed") != null;
    }

    /// <summary>
    /// Calls attributeName plus Changed with the old and new values as its two arguments, and does
    /// nothing when no such method exists. The hook must take two parameters that the boxed values
    /// fit, otherwise Invoke throws before the hook runs.
    /// </summary>
    private static void invokeChanged(
        this Abstract.Object obj,
        string attributeName,
        object from,
        object to)
    {
        if (obj is null)
        {
            return;
        }

        var attributeChanged = obj.GetType().GetMethod(attributeName + "Changed");
        attributeChanged?.invoke(obj, [from, to]);
    }

    /// <summary>
    /// Every typed InvokeChanged overload repeats this blank-name check and forwards to
    /// invokeChanged; the parameter types only choose the overload, and the values reach the hook
    /// boxed as object. A null obj is allowed because invokeChanged is an extension method that
    /// returns on null.
    /// </summary>
    public static void InvokeChanged(this Abstract.Object obj, string attributeName, object from, object to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, bool? from, bool? to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, Guid? from, Guid? to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, DateTime? from, DateTime? to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, TimeSpan? from, TimeSpan? to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, int? from, int? to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, decimal? from, decimal? to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, byte[] from, byte[] to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, Abstract.Object from, Abstract.Object to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, string from, string to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    public static void InvokeChanged(this Abstract.Object obj, string attributeName, KeyboardShortcut from, KeyboardShortcut to)
    {
        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return;
        }

        obj.invokeChanged(attributeName, from, to);
    }

    /// <summary>
    /// Calls a public method without arguments and returns its result as a string; a void method or
    /// one returning another type gives null. A null obj also ends in MissingMethodException, with
    /// a null class name, and an overloaded name makes GetMethod throw AmbiguousMatchException.
    /// </summary>
    public static string InvokeVoidMethod(this Abstract.Object obj, string methodName)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return null;
        }

        var method = obj?.GetType().GetMethod(methodName);
        if (method is null)
        {
            throw new MissingMethodException(obj?.GetType().FullName, methodName);
        }

        return method.invoke(obj, null) as string;
    }

    public static string InvokeVoidMethod(this Abstract.Object obj, string methodName, object[] parameterObjects)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return null;
        }

        // Collects every public overload with this name, inherited ones included, and calls the
        // first whose parameter count and types fit. GetMethods returns methods in no set order,
        // so when two overloads accept the arguments, which one runs is not fixed.
        var methodInfos = obj?.GetType().GetMethods().Where(x => Equals(x.Name, methodName)).ToList();
        if (methodInfos == null || !methodInfos.Any())
        {
            throw new MissingMethodException(obj?.GetType().FullName, methodName);
        }

        // parameterObjects must not be null, since its Length is read for each candidate. A
        // candidate with the wrong count is logged as an error even when a later overload matches:
        // with Apply(string) and Apply(string, int) and two arguments, the one-parameter overload
        // may be logged before the two-parameter one runs.
        foreach (var methodInfo in methodInfos)
        {
            var expectedParameters = methodInfo.GetParameters();
            if (expectedParameters.Length != parameterObjects.Length)
            {
                Log.Error(MethodBase.GetCurrentMethod()?.Fullname() +
                          ", parameter count: " +
                          $"expected {expectedParameters.Length}, " +
                          $"provided {parameterObjects.Length}");
                continue;
            }

            if (allAssignableFrom(expectedParameters, parameterObjects))
            {
                return methodInfo.invoke(obj, parameterObjects) as string;
            }
        }

        // Reached when every overload was rejected; the log then holds the reason for each one.
        throw new MissingMethodException(obj?.GetType().FullName, methodName);
    }

    /// <summary>
    /// Checks position by position whether each argument's runtime type can be assigned to the
    /// declared parameter type; the caller has already matched both lengths. A null argument is not
    /// checked and counts as matching. A string for an object parameter passes, while an int for a
    /// long parameter is logged and rejects the overload, because IsAssignableFrom does no numeric
    /// widening.
    /// </summary>
    private static bool allAssignableFrom(ParameterInfo[] expectedParameters, object[] parameterObjects)
    {
        for (var i = 0; i < expectedParameters.Length; i++)
        {
            if (parameterObjects[i] == null)
            {
                continue;
            }
            var parameterObject = parameterObjects[i].GetType();
            var expectedParameter = expectedParameters[i].ParameterType;
            if (!expectedParameter.IsAssignableFrom(parameterObject))
            {
                Log.Error(MethodBase.GetCurrentMethod()?.Fullname() +
                          ", parameter not assignable: " +
                          $"expected {expectedParameter.FullName}, " +
                          $"provided {parameterObject.FullName}");
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The overload is looked up by param's runtime type, so param must not be null; GetType on it
    /// would throw NullReferenceException before the lookup.
    /// </summary>
    public static string InvokeVoidMethod(this Abstract.Object obj, string methodName, object param)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return null;
        }

        var method = obj?.GetType().GetMethod(methodName, [param.GetType()]);
        if (method is null)
        {
            throw new MissingMethodException(obj?.GetType().FullName, methodName);
        }

        return method.invoke(obj, [param]) as string;
    }

    /// <summary>
    /// The two- and three-argument forms work the same way, and every argument must be non-null for
    /// the same reason.
    /// </summary>
    public static string InvokeVoidMethod(this Abstract.Object obj, string methodName, object param1, object param2)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return null;
        }

        var method = obj?.GetType().GetMethod(methodName, [param1.GetType(), param2.GetType()]);
        if (method is null)
        {
            throw new MissingMethodException(obj?.GetType().FullName, methodName);
        }

        return method.invoke(obj, [param1, param2]) as string;
    }

    public static string InvokeVoidMethod(this Abstract.Object obj, string methodName, object param1, object param2, object param3)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return null;
        }

        var method = obj?.GetType().GetMethod(methodName, [param1.GetType(), param2.GetType(), param3.GetType()]);
        if (method is null)
        {
            throw new MissingMethodException(obj?.GetType().FullName, methodName);
        }

        return method.invoke(obj, [param1, param2, param3]) as string;
    }

    /// <summary>
    /// Null entries are removed before both the lookup and the call, so [a, null] looks for and
    /// calls an overload with one parameter of a's type. A blank name gives false, not null. The
    /// bool? cast gives null when the method returns nothing and throws InvalidCastException when
    /// it returns a value that is not a bool.
    /// </summary>
    public static bool? InvokeBooleanMethod(this Abstract.Object obj, string methodName, object[] parameterObjects)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return false;
        }

        var objects = parameterObjects.Where(x => x != null).Cast<object>().ToArray();

        var method = obj?.GetType().GetMethod(methodName, objects.Select(x => x.GetType()).ToArray());
        if (method is null)
        {
            throw new MissingMethodException(obj?.GetType().FullName, methodName);
        }

        return (bool?) method.invoke(obj, objects);
    }

    /// <summary>
    /// Three-argument form without null filtering; each argument must be non-null because its
    /// runtime type selects the overload.
    /// </summary>
    public static bool? InvokeBooleanMethod(this Abstract.Object obj, string methodName, object param1, object param2, object param3)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return false;
        }

        var method = obj?.GetType().GetMethod(methodName, [param1.GetType(), param2.GetType(), param3.GetType()]);
        if (method is null)
        {
            throw new MissingMethodException(obj?.GetType().FullName, methodName);
        }

        return (bool?) method.invoke(obj, [param1, param2, param3]);
    }

    /// <summary>
    /// Like the one-argument InvokeVoidMethod, except that a missing method returns null instead of
    /// throwing; param must still be non-null.
    /// </summary>
    public static string InvokeVoidMethodIfExists(this Abstract.Object obj, string methodName, object param)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return null;
        }

        var method = obj?.GetType().GetMethod(methodName, [param.GetType()]);
        if (method is null)
        {
            return null;
        }

        return method.invoke(obj, [param]) as string;
    }

    /// <summary>
    /// Finds the method by name, closes it over genericType and calls it without arguments.
    /// MakeGenericMethod throws InvalidOperationException when the method is not a generic method
    /// definition. The call uses MethodInfo.Invoke directly rather than invoke, so an error inside
    /// the method arrives as the plain TargetInvocationException.
    /// </summary>
    public static object InvokeGenericMethod(this Abstract.Object obj, string methodName, Type genericType)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return null;
        }

        if (genericType == null)
        {
            return null;
        }

        var method = obj?.GetType().GetMethod(methodName);
        if (method is null)
        {
            throw new MissingMethodException(obj?.GetType().FullName, methodName);
        }

        var genericMethod = method.MakeGenericMethod(genericType);
        return genericMethod.Invoke(obj, null);
    }

    /// <summary>
    /// Here a null param returns null before any lookup, and the method is found by param's runtime
    /// type before it is closed over genericType.
    /// </summary>
    public static object InvokeGenericMethod(this Abstract.Object obj, string methodName, Type genericType, object param)
    {
        if (string.IsNullOrWhiteSpace(methodName))
        {
            return null;
        }

        if (param == null)
        {
            return null;
        }

        if (genericType == null)
        {
            return null;
        }

        var method = obj?.GetType().GetMethod(methodName, [param.GetType()]);
        if (method is null)
        {
            throw new MissingMethodException(obj?.GetType().FullName, methodName);
        }

        var genericMethod = method.MakeGenericMethod(genericType);
        return genericMethod.Invoke(obj, [param]);
    }

    /// <summary>
    /// Reads a public field, not a property, through GetField with no binding flags, and passes
    /// null as the instance, which works for static fields. Without BindingFlags.FlattenHierarchy,
    /// GetField does not return static fields of base types, so this walks BaseType itself;
    /// reaching a type with no base, such as object, throws MissingMethodException.
    /// </summary>
    public static object GetStaticStringProperty(this Type type, string propertyName)
    {
        if (type == null)
        {
            return null;
        }

        var fieldInfo = type.GetField(propertyName);
        if (fieldInfo != null)
        {
            return fieldInfo.GetValue(null);
        }

        var baseType = type.BaseType;
        if (baseType == null)
        {
            throw new MissingMethodException(type.FullName, propertyName);
        }

        return baseType.GetStaticStringProperty(propertyName);
    }

    /// <summary>
    /// Same walk as GetStaticStringProperty, but the end of the BaseType chain gives null instead
    /// of an exception.
    /// </summary>
    public static object GetStaticStringPropertyIfExists(this Type type, string propertyName)
    {
        if (type == null)
        {
            return null;
        }

        var fieldInfo = type.GetField(propertyName);
        if (fieldInfo != null)
        {
            return fieldInfo.GetValue(null);
        }

        var baseType = type.BaseType;
        return baseType?.GetStaticStringPropertyIfExists(propertyName);
    }

    /// <summary>
    /// Looks only at public static methods declared on type itself, then retries on BaseType. Each
    /// level of the recursion has its own catch, so an error is wrapped once per level: a method on
    /// A, the grandparent of C, that throws reaches the caller wrapped three times, for A, B and C.
    /// A name found nowhere gives a MissingMethodException wrapped once per type in the chain,
    /// object included.
    /// </summary>
    public static object InvokeStaticMethod(this Type type, string methodName)
    {
        try
        {
            if (type == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(methodName))
            {
                return null;
            }

            var methodInfo = type.getStaticMethodWithNoParameter(methodName);
            if (methodInfo != null)
            {
                // A method accepted because its first parameter is optional gets Type.Missing for
                // every parameter, so each takes its default value.
                return methodInfo.Invoke(null, methodInfo.withDefaults([]));
            }

            var baseType = type.BaseType;
            if (baseType == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }

            return baseType.InvokeStaticMethod(methodName);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }

    /// <summary>
    /// One-argument form: param fills the first parameter and further optional parameters get
    /// Type.Missing. The lookup goes by parameter count, not argument type, so param may be null.
    /// </summary>
    public static object InvokeStaticMethod(this Type type, string methodName, object param)
    {
        try
        {
            if (type == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(methodName))
            {
                return null;
            }

            var methodInfo = type.getStaticMethodWithOneParameter(methodName);
            if (methodInfo != null)
            {
                return methodInfo.Invoke(null, methodInfo.withDefaults([param]));
            }

            var baseType = type.BaseType;
            if (baseType == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }

            return baseType.InvokeStaticMethod(methodName, param);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }

    /// <summary>
    /// Two-argument form with the same count-based lookup, Type.Missing padding and per-level
    /// wrapping.
    /// </summary>
    public static object InvokeStaticMethod(this Type type, string methodName, object param1, object param2)
    {
        try
        {
            if (type == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(methodName))
            {
                return null;
            }

            var methodInfo = type.getStaticMethodWithTwoParameter(methodName);
            if (methodInfo != null)
            {
                return methodInfo.Invoke(null, methodInfo.withDefaults([param1, param2]));
            }

            var baseType = type.BaseType;
            if (baseType == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }

            return baseType.InvokeStaticMethod(methodName, param1, param2);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }

    /// <summary>
    /// When the found method is generic, it is closed over T before the call, so a static
    /// Create&lt;T&gt;() can be called as InvokeStaticMethod&lt;Item&gt;("Create"); a non-generic
    /// method is called as it is. Either result is converted with as T, so a value of another type
    /// gives null.
    /// </summary>
    public static T InvokeStaticMethod<T>(this Type type, string methodName) where T : class
    {
        try
        {
            if (type == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(methodName))
            {
                return null;
            }

            var methodInfo = type.getStaticMethodWithNoParameter(methodName);
            if (methodInfo != null)
            {
                if(methodInfo.IsGenericMethod)
                {
                    var method = methodInfo.MakeGenericMethod(typeof(T));
                    return method.Invoke(null, method.withDefaults([])) as T;
                }
                else
                {
                    return methodInfo.Invoke(null, methodInfo.withDefaults([])) as T;
                }
            }

            var baseType = type.BaseType;
            if (baseType == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }

            return baseType.InvokeStaticMethod<T>(methodName);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }


    /// <summary>
    /// Always closes the found method over T, so it must be a generic method definition with one
    /// type parameter; otherwise MakeGenericMethod throws and the error is wrapped like the other
    /// failures. A result that does not implement IList&lt;T&gt; gives null.
    /// </summary>
    public static IList<T> InvokeStaticListMethod<T>(this Type type, string methodName)
        where T : Abstract.Object, new()
    {
        try
        {
            if (type == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(methodName))
            {
                return null;
            }

            var methodInfo = type.getStaticMethodWithNoParameter(methodName);
            if (methodInfo != null)
            {
                var method = methodInfo.MakeGenericMethod(typeof(T));
                return method.Invoke(null, method.withDefaults([])) as IList<T>;
            }

            var baseType = type.BaseType;
            if (baseType == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }

            return baseType.InvokeStaticListMethod<T>(methodName);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }

    /// <summary>
    /// Pads args with Type.Missing up to the method's parameter count, and Invoke then uses each
    /// parameter's default value for those slots. For three parameters and args [x] the result is
    /// [x, Missing, Missing]; args as long as the parameter list or longer come back unchanged.
    /// </summary>
    private static object[] withDefaults(this MethodInfo methodInfo, object[] args)
    {
        var missing = methodInfo.GetParameters().Length - args.Length;
        return missing > 0 ? args.Concat(Enumerable.Repeat(Type.Missing, missing)).ToArray() : args;
    }

    /// <summary>
    /// GetMethods without flags returns public instance and static methods, including inherited
    /// public instance ones; the DeclaringType and IsStatic checks narrow this to public static
    /// methods declared on type itself, which is why the callers walk BaseType. The first method in
    /// GetMethods order that passes is returned.
    /// </summary>
    private static MethodInfo getStaticMethodWithNoParameter(this Type type, string methodName)
    {
        if (type == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(methodName))
        {
            return null;
        }

        var allMethodsInfos = type.GetMethods();
        if (allMethodsInfos.Length == 0)
        {
            return null;
        }

        foreach (var methodInfo in allMethodsInfos)
        {
            if (!Equals(methodInfo.MemberType, MemberTypes.Method))
            {
                continue;
            }

            if (methodInfo.DeclaringType != type)
            {
                continue;
            }

            if (!methodInfo.IsStatic)
            {
                continue;
            }

            if (!Equals(methodInfo.Name, methodName))
            {
                continue;
            }
            if (methodInfo.GetParameters().Length == 0)
            {
                return methodInfo;
            }
            // A method whose first parameter has a default value is accepted as well; the call
            // fills its parameters with their default values.
            if (methodInfo.GetParameters()[0].HasDefaultValue)
            {
                return methodInfo;
            }
        }

        return null;
    }

    /// <summary>
    /// Generic-result form of the one-argument call, with the same declared-only lookup and
    /// BaseType walk; a result of another type than T gives null.
    /// </summary>
    public static T InvokeStaticMethod<T>(this Type type, string methodName, object param) where T : class
    {
        try
        {
            if (type == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(methodName))
            {
                return null;
            }

            var methodInfo = type.getStaticMethodWithOneParameter(methodName);
            if (methodInfo != null)
            {
                return methodInfo.Invoke(null, methodInfo.withDefaults([param])) as T;
            }

            var baseType = type.BaseType;
            if (baseType == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }

            return baseType.InvokeStaticMethod<T>(methodName, param);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }

    /// <summary>
    /// Same filters as getStaticMethodWithNoParameter; only the parameter-count test at the end
    /// differs.
    /// </summary>
    private static MethodInfo getStaticMethodWithOneParameter(this Type type, string methodName)
    {
        if (type == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(methodName))
        {
            return null;
        }

        var allMethodsInfos = type.GetMethods();
        if (allMethodsInfos.Length == 0)
        {
            return null;
        }

        foreach (var methodInfo in allMethodsInfos)
        {
            if (!Equals(methodInfo.MemberType, MemberTypes.Method))
            {
                continue;
            }

            if (methodInfo.DeclaringType != type)
            {
                continue;
            }

            if (!methodInfo.IsStatic)
            {
                continue;
            }

            if (!Equals(methodInfo.Name, methodName))
            {
                continue;
            }
            if (methodInfo.GetParameters().Length == 1)
            {
                return methodInfo;
            }
            // Accepts any overload whose first parameter has a default, whatever its parameter
            // count, so the first such match in GetMethods order may win over an exact
            // one-parameter method. The parameters after the argument take their default values.
            if (methodInfo.GetParameters().Length > 0 && methodInfo.GetParameters()[0].HasDefaultValue)
            {
                return methodInfo;
            }
        }

        return null;
    }

    /// <summary>
    /// Same filters again, with the test for two parameters.
    /// </summary>
    private static MethodInfo getStaticMethodWithTwoParameter(this Type type, string methodName)
    {
        if (type == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(methodName))
        {
            return null;
        }

        var allMethodsInfos = type.GetMethods();
        if (allMethodsInfos.Length == 0)
        {
            return null;
        }

        foreach (var methodInfo in allMethodsInfos)
        {
            if (!Equals(methodInfo.MemberType, MemberTypes.Method))
            {
                continue;
            }

            if (methodInfo.DeclaringType != type)
            {
                continue;
            }

            if (!methodInfo.IsStatic)
            {
                continue;
            }

            if (!Equals(methodInfo.Name, methodName))
            {
                continue;
            }
            if (methodInfo.GetParameters().Length == 2)
            {
                return methodInfo;
            }
            // As in the one-parameter lookup, a first parameter with a default accepts a longer
            // method, whose further parameters take their default values.
            if (methodInfo.GetParameters().Length > 2 && methodInfo.GetParameters()[0].HasDefaultValue)
            {
                return methodInfo;
            }
        }

        return null;
    }

    /// <summary>
    /// Two-argument generic-result form; a result of another type than T gives null.
    /// </summary>
    public static T InvokeStaticMethod<T>(this Type type, string methodName, object param1, object param2) where T : class
    {
        try
        {
            if (type == null)
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(methodName))
            {
                return null;
            }

            // Same lookup as the other static overloads: a static method of that name declared on
            // this type with two parameters. Inherited ones are reached by walking BaseType.
            var methodInfo = type.getStaticMethodWithTwoParameter(methodName);
            if (methodInfo != null)
            {
                return methodInfo.Invoke(null, methodInfo.withDefaults([param1, param2])) as T;
            }

            var baseType = type.BaseType;
            if (baseType == null)
            {
                throw new MissingMethodException(type.FullName, methodName);
            }

            return baseType.InvokeStaticMethod<T>(methodName, param1, param2);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }

    /// <summary>
    /// Unlike the InvokeStaticMethod family, this uses GetMethod with Static and Public flags,
    /// which without FlattenHierarchy sees only static methods declared on type, and closes the
    /// match over genericType. A name found nowhere gives null at the end of the chain instead of
    /// an exception. An overloaded name, or a null methodName or genericType, makes the lookup or
    /// MakeGenericMethod throw, and that error comes back wrapped once per level reached.
    /// </summary>
    public static object InvokeGenericStaticMethod(this Type type, string methodName, Type genericType)
    {
        try
        {
            if (type == null)
            {
                return null;
            }
            var methodInfo = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public);
            if (methodInfo != null)
            {
                return methodInfo.MakeGenericMethod(genericType).Invoke(null, null);
            }

            var baseType = type.BaseType;
            return baseType?.InvokeGenericStaticMethod(methodName, genericType);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking generic static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }

    /// <summary>
    /// Arguments are passed as given, without Type.Missing padding, so the generic method's
    /// parameter count must match the arguments supplied here and in the two-argument form.
    /// </summary>
    public static object InvokeGenericStaticMethod(this Type type, string methodName, Type genericType, object param1)
    {
        try
        {
            if (type == null)
            {
                return null;
            }
            var methodInfo = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public);
            if (methodInfo != null)
            {
                return methodInfo.MakeGenericMethod(genericType).Invoke(null, [param1]);
            }

            var baseType = type.BaseType;
            return baseType?.InvokeGenericStaticMethod(methodName, genericType, param1);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking generic static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }

    public static object InvokeGenericStaticMethod(this Type type, string methodName, Type genericType, object param1, object param2)
    {
        try
        {
            if (type == null)
            {
                return null;
            }

            var methodInfo = type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public);
            if (methodInfo != null)
            {
                return methodInfo.MakeGenericMethod(genericType).Invoke(null, [param1, param2]);
            }

            var baseType = type.BaseType;
            return baseType?.InvokeGenericStaticMethod(methodName, genericType, param1, param2);
        }
        catch (Exception exception)
        {
            throw new Exception($"error invoking generic static method \"{methodName}\" on class \"{type}\"", exception);
        }
    }

    /// <summary>
    /// Returns the public property whose name matches exactly, case included; a null obj or a blank
    /// name gives null. When the runtime type and a base type both expose a public property of that
    /// name, the first query picks the one declared on the runtime type; otherwise the first match
    /// in GetProperties order is used.
    /// </summary>
    private static PropertyInfo getPropertyInfo(this object obj, string attributeName)
    {
        if (obj == null)
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(attributeName))
        {
            return null;
        }

        var ownType = obj.GetType();
        var allPropertyInfos = ownType.GetProperties();
        return allPropertyInfos.Where(x => x.DeclaringType == ownType).FirstOrDefault(x => Equals(x.Name, attributeName)) ??
               allPropertyInfos.FirstOrDefault(x => Equals(x.Name, attributeName));
    }
}
