/*
 * Reads, writes and invokes members by name through reflection, for callers that know attribute
 * and method names only as strings. Every property access goes through getPropertyInfo, which
 * prefers a property declared on the runtime type over an inherited one of the same name. Value
 * objects sit in properties whose names carry a "v_" prefix and hold their payload in "_Value".
 * Change hooks are public methods named after the attribute plus "Changed". Static lookups check
 * members declared on one type and then recurse through BaseType, and the static invokers pad
 * missing optional arguments with Type.Missing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Values;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects
{
    /// <summary>
    /// A stateless set of extension methods on object, Object, MethodInfo and Type; each call does
    /// a fresh reflection lookup, with no caching.
    /// </summary>
    public static class Reflection
    {
        /// <summary>
        /// Returns null when obj is null or the property is missing, null or not an IList.
        /// Otherwise it returns a new list holding only the elements that are Object, and drops the
        /// rest silently. attributeName may be a dotted path, because the read goes through
        /// GetProperty.
        /// </summary>
        public static IList<Object> GetObjects(this object obj, string attributeName)
        {
            if (obj == null) return null;
            object result = obj.GetProperty(attributeName);
            return (result as IList)?.OfType<Object>().ToList();
        }

        /// <summary>
        /// Works like GetObjects but keeps only string elements. For a list ["a", 5, null, "b"] the
        /// result is ["a", "b"], because OfType also skips nulls.
        /// </summary>
        public static IList<string> GetStrings(this object obj, string attributeName)
        {
            if (obj == null) return null;
            object result = obj.GetProperty(attributeName);
            return (result as IList)?.OfType<string>().ToList();
        }

        public static int? GetIdAsInt(this object obj)
        {
            // The as int? conversion gives null both when there is no Id property and when its
            // value is not a boxed int, so a missing property and an unset Id look the same to the
            // caller.
            return obj?.GetProperty(nameof(Object.Id)) as int?;
        }

        public static Guid? GetLoiddAsGuid(this object obj)
        {
            // Same pattern for Loid: null when obj is null, the property is absent, or its value
            // is not a Guid.
            return obj?.GetProperty(nameof(Object.Loid)) as Guid?;
        }

        public static object GetValue(this object obj)
        {
            // Reads the "_Value" property of a value object. A null obj or a type without "_Value"
            // gives null, because getPropertyInfo returns null in both cases.
            return obj.getPropertyInfo("_Value")?.GetValue(obj);
        }

        public static object GetProperty(this object obj, string attributeName)
        {
            // An empty name returns null. This also ends a path with a trailing dot, since "A."
            // recurses with "".
            if (string.IsNullOrEmpty(attributeName)) return null;
            // Without a dot the name is a single property of obj, matched case-sensitively.
            if (!attributeName.Contains(".")) return obj.getPropertyInfo(attributeName)?.GetValue(obj);
            // A dotted path is split at its first dot and resolved one step at a time. For
            // "Customer.Address.City" this reads Customer, then calls itself on that value with
            // "Address.City", and so on.
            int pointPos = attributeName.IndexOf('.');
            string attribute = attributeName.Substring(0, pointPos);
            object working = obj.GetProperty(attribute);
            // If an intermediate value is null, the recursive call still runs, because it is an
            // extension method. getPropertyInfo then returns null, so the whole path yields null
            // instead of throwing.
            return working.GetProperty(attributeName.Substring(pointPos + 1));
        }

        public static void SetProperty(this object obj, string attributeName, object value)
        {
            try
            {
                // A missing property is skipped silently through the null-conditional call.
                obj.getPropertyInfo(attributeName)?.SetValue(obj, value);
            }
            catch (ArgumentException ex)
            {
                // PropertyInfo.SetValue throws ArgumentException when the property has no set
                // accessor, and also when value cannot be converted to the property type. Both
                // cases are rethrown as NoSetterException, with the original exception as the
                // inner exception.
                throw new NoSetterException(attributeName, ex);
            }
        }

        public static T GetValueObject<T>(this object obj, string attributeName) where T : Value
        {
            // The start time is taken before the lookup, so the finally block logs the duration of
            // the read whether it returned or threw.
            DateTime started = DateTime.Now;
            try
            {
                // Value objects are stored under "v_" plus the attribute name. The as T cast gives
                // null when the property is missing, null, or holds a different Value type.
                return obj.getPropertyInfo("v_" + attributeName)?.GetValue(obj) as T;
            }
            finally
            {
                // The method handle identifies this method in the duration log, and logging is
                // skipped when the handle is null.
                var method = System.Reflection.MethodBase.GetCurrentMethod();
                if (method != null)
                    Log.LogDuration(method, started, attributeName);
            }
        }

        /// <summary>
        /// Reads the property without the "v_" prefix and without following dotted paths, and times
        /// the read the same way GetValueObject does.
        /// </summary>
        public static object GetReferencedObject(this object obj, string attributeName)
        {
            DateTime started = DateTime.Now;
            try
            {
                return obj.getPropertyInfo(attributeName)?.GetValue(obj);
            }
            finally
            {
                var method = System.Reflection.MethodBase.GetCurrentMethod();
                if (method != null)
                    Log.LogDuration(method, started, attributeName);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the property is missing, null or not a T. Unlike
        /// GetProperty, it does not follow dots in attributeName.
        /// </summary>
        public static T TryGetAttribute<T>(this object obj, string attributeName) where T : class
        {
            return obj.getPropertyInfo(attributeName)?.GetValue(obj) as T;
        }

        public static void SetPropertyId(this object obj, string propertyName, int? id)
        {
            // The Id is written on the value object found under "v_" plus propertyName, not on obj
            // itself.
            object value = obj.getPropertyInfo("v_" + propertyName)?.GetValue(obj);
            // A missing or null value object makes this a no-op. If the value object exists but
            // has no Id property, SetAttribute throws MissingPropertyException.
            if (value == null) return;
            value.SetAttribute(nameof(Object.Id), id);
        }

        public static void SetPropertyLoid(this object obj, string propertyName, Guid? loid)
        {
            object value = obj.getPropertyInfo("v_" + propertyName)?.GetValue(obj);
            // There is no null check here. When the "v_" property is missing or null, value is
            // null and SetAttribute throws MissingPropertyException, because getPropertyInfo
            // returns null for a null object.
            value.SetAttribute(nameof(Object.Loid), loid);
        }

        /// <summary>
        /// Sets v_propertyName._Value with value
        /// </summary>
        /// <param name="obj">any charis object</param>
        /// <param name="propertyName">the "name" of the property</param>
        /// <param name="value">the hard value</param>
        public static void SetPropertyValue(this object obj, string propertyName, object value)
        {
            object valueObject = obj.getPropertyInfo("v_" + propertyName)?.GetValue(obj);
            // A missing "v_" value object and a value object without "_Value" both end in
            // MissingPropertyException from SetAttribute.
            valueObject.SetAttribute("_Value", value);
        }

        public static void SetValue(this object obj, object value)
        {
            // Unlike SetAttribute, this skips a missing "_Value" property silently.
            obj.getPropertyInfo("_Value")?.SetValue(obj, value);
        }

        public static void SetId(this object obj, int? id)
        {
            // SetId and SetLoid also skip silently when obj is null or lacks the property.
            obj.getPropertyInfo(nameof(Object.Id))?.SetValue(obj, id);
        }

        public static void SetLoid(this object obj, Guid? loid)
        {
            obj.getPropertyInfo(nameof(Object.Loid))?.SetValue(obj, loid);
        }

        public static void SetAttribute(this object obj, string attributeName, object value)
        {
            // A blank name is ignored, but a missing property is an error:
            // MissingPropertyException is thrown, and the same happens when obj is null.
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            PropertyInfo pi = obj.getPropertyInfo(attributeName);
            if (pi == null) throw new MissingPropertyException(obj, attributeName);
            // A read-only property surfaces here as the raw ArgumentException from SetValue,
            // whereas SetProperty turns that case into NoSetterException.
            pi.SetValue(obj, value);
        }

        /// <summary>
        /// Invokes a method and replaces the reflection wrapper when the call fails. The new
        /// TargetInvocationException's message is "DeclaringType.Method", or just the method name
        /// when there is no declaring type, and its inner exception is whatever the invoked method
        /// threw. A null methodInfo returns null.
        /// </summary>
        private static object invoke(this MethodInfo methodInfo, Object obj, object[] parameters)
        {
            try
            {
                return methodInfo?.Invoke(obj, parameters);
            }
            catch (TargetInvocationException ex)
            {
                string className = methodInfo?.DeclaringType == null ? methodInfo?.Name : methodInfo?.DeclaringType.Name + "." + methodInfo?.Name;
                throw new TargetInvocationException(className, ex.InnerException);
            }
        }

        /// <summary>
        /// Reports whether the runtime type has a public method named attributeName plus "Changed";
        /// for example, "Status" looks for "StatusChanged". Parameters are not checked. GetMethod
        /// throws AmbiguousMatchException if several public overloads have that name.
        /// </summary>
        public static bool HasChangedMethod(this Object obj, string attributeName)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return false;
            return obj?.GetType().GetMethod(attributeName + "Changed") != null;
        }

        private static void invokeChanged(this Object obj, string attributeName, object from, object to)
        {
            if (obj == null) return;
            // The hook is found by name alone and called with from and to as its two arguments,
            // and a type without the hook is skipped. If the hook's parameters cannot take these
            // values, Invoke throws ArgumentException, which invoke does not rewrap.
            var methodInfo = obj.GetType().GetMethod(attributeName + "Changed");
            methodInfo?.invoke(obj, new object[] { from, to });
        }

        public static void InvokeChanged(this Object obj, string attributeName, object from, object to)
        {
            // A blank attribute name returns before any lookup; every overload below starts with
            // the same check.
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        /// <summary>
        /// This overload and the typed ones after it differ only in parameter types. Nullable
        /// values are boxed into the argument array as null or as the underlying value, so the hook
        /// receives, for example, a bool rather than a bool?.
        /// </summary>
        public static void InvokeChanged(this Object obj, string attributeName, bool? from, bool? to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        public static void InvokeChanged(this Object obj, string attributeName, Guid? from, Guid? to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        public static void InvokeChanged(this Object obj, string attributeName, DateTime? from, DateTime? to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        public static void InvokeChanged(this Object obj, string attributeName, TimeSpan? from, TimeSpan? to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        public static void InvokeChanged(this Object obj, string attributeName, int? from, int? to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        public static void InvokeChanged(this Object obj, string attributeName, decimal? from, decimal? to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        public static void InvokeChanged(this Object obj, string attributeName, byte[] from, byte[] to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        /// <summary>
        /// Object here is the project's Abstract.Object through the alias at the top of the file,
        /// not System.Object. A call with two Object arguments binds to this overload rather than
        /// to the object one.
        /// </summary>
        public static void InvokeChanged(this Object obj, string attributeName, Object from, Object to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        public static void InvokeChanged(this Object obj, string attributeName, string from, string to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        public static void InvokeChanged(this Object obj, string attributeName, KeyboardShortcut from, KeyboardShortcut to)
        {
            if (string.IsNullOrWhiteSpace(attributeName)) return;
            obj.invokeChanged(attributeName, from, to);
        }

        /// <summary>
        /// Despite the name, the invoked method's return value is passed back when it is a string;
        /// a void method or any other return type yields null. GetMethod(name) ignores parameters,
        /// so a match that needs arguments fails when it is invoked with none.
        /// </summary>
        public static string InvokeVoidMethod(this Object obj, string methodName)
        {
            if (string.IsNullOrWhiteSpace(methodName)) return null;
            MethodInfo methodInfo = obj?.GetType().GetMethod(methodName);
            // A null obj also ends here, with a MissingMethodException whose class name is null.
            if (methodInfo == null) throw new MissingMethodException(obj?.GetType().FullName, methodName);
            return methodInfo.invoke(obj, null) as string;
        }

        public static string InvokeVoidMethod(this Object obj, string methodName, object param)
        {
            if (string.IsNullOrWhiteSpace(methodName)) return null;
            // The overload is chosen from the runtime type of param, so a null param throws
            // NullReferenceException before the lookup.
            MethodInfo methodInfo = obj?.GetType().GetMethod(methodName, new[] { param.GetType() });
            if (methodInfo == null) throw new MissingMethodException(obj?.GetType().FullName, methodName);
            return methodInfo.invoke(obj, new[] { param }) as string;
        }

        public static string InvokeVoidMethod(this Object obj, string methodName, object param1, object param2)
        {
            if (string.IsNullOrWhiteSpace(methodName)) return null;
            MethodInfo methodInfo = obj?.GetType().GetMethod(methodName, new[] { param1.GetType(), param2.GetType() });
            if (methodInfo == null) throw new MissingMethodException(obj?.GetType().FullName, methodName);
            return methodInfo.invoke(obj, new[] { param1, param2 }) as string;
        }

        public static string InvokeVoidMethod(this Object obj, string methodName, object param1, object param2, object param3)
        {
            if (string.IsNullOrWhiteSpace(methodName)) return null;
            MethodInfo methodInfo = obj?.GetType().GetMethod(methodName, new[] { param1.GetType(), param2.GetType(), param3.GetType() });
            if (methodInfo == null) throw new MissingMethodException(obj?.GetType().FullName, methodName);
            return methodInfo.invoke(obj, new[] { param1, param2, param3 }) as string;
        }

        public static bool? InvokeBooleanMethod(this Object obj, string methodName, object param1, object param2)
        {
            // A blank name returns false rather than null. Null comes back only when the invoked
            // method returns null or is void.
            if (string.IsNullOrWhiteSpace(methodName)) return false;
            MethodInfo methodInfo = obj?.GetType().GetMethod(methodName, new[] { param1.GetType(), param2.GetType() });
            if (methodInfo == null) throw new MissingMethodException(obj?.GetType().FullName, methodName);
            // The result is cast directly, so a method that returns anything other than a bool or
            // null throws InvalidCastException.
            return (bool?)methodInfo.invoke(obj, new[] { param1, param2 });
        }

        public static bool? InvokeBooleanMethod(this Object obj, string methodName, object param1, object param2, object param3)
        {
            if (string.IsNullOrWhiteSpace(methodName)) return false;
            MethodInfo methodInfo = obj?.GetType().GetMethod(methodName, new[] { param1.GetType(), param2.GetType(), param3.GetType() });
            if (methodInfo == null) throw new MissingMethodException(obj?.GetType().FullName, methodName);
            return (bool?)methodInfo.invoke(obj, new[] { param1, param2, param3 });
        }

        public static string InvokeVoidMethodIfExists(this Object obj, string methodName, object param)
        {
            if (string.IsNullOrWhiteSpace(methodName)) return null;
            MethodInfo methodInfo = obj?.GetType().GetMethod(methodName, new[] { param.GetType() });
            // Unlike InvokeVoidMethod, a missing method returns null instead of throwing, though a
            // null param still fails at GetType().
            if (methodInfo == null) return null;
            return methodInfo.invoke(obj, new[] { param }) as string;
        }

        public static object InvokeGenericMethod(this Object obj, string methodName, Type genericType)
        {
            if (string.IsNullOrWhiteSpace(methodName)) return null;
            if (genericType == null) return null;
            MethodInfo methodInfo = obj?.GetType().GetMethod(methodName);
            if (methodInfo == null) throw new MissingMethodException(obj?.GetType().FullName, methodName);
            // The lookup finds the generic definition by name. MakeGenericMethod closes it over
            // genericType and throws InvalidOperationException if the method is not a generic
            // definition.
            MethodInfo thisMethod = methodInfo.MakeGenericMethod(genericType);
            // This calls Invoke directly rather than the invoke helper, so exceptions from the
            // method arrive in reflection's own TargetInvocationException.
            return thisMethod.Invoke(obj, null);
        }

        public static object InvokeGenericMethod(this Object obj, string methodName, Type genericType, object param)
        {
            if (string.IsNullOrWhiteSpace(methodName)) return null;
            // A null param returns null before the lookup, because its runtime type is needed to
            // pick the overload.
            if (param == null) return null;
            if (genericType == null) return null;
            MethodInfo methodInfo = obj?.GetType().GetMethod(methodName, new[] { param.GetType() });
            if (methodInfo == null) throw new MissingMethodException(obj?.GetType().FullName, methodName);
            MethodInfo thisMethod = methodInfo.MakeGenericMethod(genericType);
            return thisMethod.Invoke(obj, new[] { param });
        }

        public static object GetStaticStringProperty(this Type type, string propertyName)
        {
            if (type == null) return null;
            // Despite the name, this reads a public field. GetField with default flags finds
            // public instance and static fields, but not static fields of base types, so inherited
            // static fields are reached by walking BaseType. GetValue(null) works only for a
            // static field.
            FieldInfo fieldInfo = type.GetField(propertyName);
            if (fieldInfo != null)
                return fieldInfo.GetValue(null);
            Type baseType = type.BaseType;
            // The walk ends at the root type, whose BaseType is null. For C deriving from B, a
            // field declared on B is found on the second step, and a field on no type in the chain
            // raises MissingMethodException.
            if (baseType == null) throw new MissingMethodException(type.FullName, propertyName);
            return baseType.GetStaticStringProperty(propertyName);
        }

        public static object GetStaticStringPropertyIfExists(this Type type, string propertyName)
        {
            if (type == null) return null;
            FieldInfo fieldInfo = type.GetField(propertyName);
            if (fieldInfo != null)
                return fieldInfo.GetValue(null);
            Type baseType = type.BaseType;
            // Same walk, but an absent field gives null instead of an exception.
            return baseType?.GetStaticStringPropertyIfExists(propertyName);
        }

        public static object InvokeStaticMethod(this Type type, string methodName)
        {
            try
            {
                // The lookup, the base-type recursion and the call all sit inside one try block,
                // so every failure is wrapped once per level, MissingMethodException included. For
                // a method absent from C, its base B and System.Object, the caller gets three
                // nested Exceptions around the MissingMethodException.
                if (type == null) return null;
                if (string.IsNullOrWhiteSpace(methodName)) return null;
                MethodInfo methodInfo = type.getStaticMethodWithNoParameter(methodName);
                // withDefaults pads the argument list with Type.Missing so optional parameters
                // take their defaults. Exceptions from the method itself arrive as a
                // TargetInvocationException inside the outer Exception.
                if (methodInfo != null)
                    return methodInfo.Invoke(null, methodInfo.withDefaults(new object[0]));
                Type baseType = type.BaseType;
                if (baseType == null) throw new MissingMethodException(type.FullName, methodName);
                // The helper keeps only methods declared on this exact type, so the search
                // continues upward to find static methods declared on base types.
                return baseType.InvokeStaticMethod(methodName);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        public static object InvokeStaticMethod(this Type type, string methodName, object param)
        {
            try
            {
                if (type == null) return null;
                if (string.IsNullOrWhiteSpace(methodName)) return null;
                MethodInfo methodInfo = type.getStaticMethodWithOneParameter(methodName);
                if (methodInfo != null)
                    return methodInfo.Invoke(null, methodInfo.withDefaults(new[] { param }));
                Type baseType = type.BaseType;
                if (baseType == null) throw new MissingMethodException(type.FullName, methodName);
                return baseType.InvokeStaticMethod(methodName, param);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        public static object InvokeStaticMethod(this Type type, string methodName, object param1, object param2)
        {
            try
            {
                if (type == null) return null;
                if (string.IsNullOrWhiteSpace(methodName)) return null;
                MethodInfo methodInfo = type.getStaticMethodWithTwoParameter(methodName);
                if (methodInfo != null)
                    return methodInfo.Invoke(null, methodInfo.withDefaults(new[] { param1, param2 }));
                Type baseType = type.BaseType;
                if (baseType == null) throw new MissingMethodException(type.FullName, methodName);
                return baseType.InvokeStaticMethod(methodName, param1, param2);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        public static T InvokeStaticMethod<T>(this Type type, string methodName) where T : class
        {
            try
            {
                if (type == null) return null;
                if (string.IsNullOrWhiteSpace(methodName)) return null;
                MethodInfo methodInfo = type.getStaticMethodWithNoParameter(methodName);
                if (methodInfo != null)
                {
                    // A generic match is closed over T before the call. T also drives the as cast,
                    // so a result of another type comes back as null.
                    if (methodInfo.IsGenericMethod)
                    {
                        MethodInfo method = methodInfo.MakeGenericMethod(typeof(T));
                        return method.Invoke(null, method.withDefaults(new object[0])) as T;
                    }
                    return methodInfo.Invoke(null, methodInfo.withDefaults(new object[0])) as T;
                }
                Type baseType = type.BaseType;
                if (baseType == null) throw new MissingMethodException(type.FullName, methodName);
                return baseType.InvokeStaticMethod<T>(methodName);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        public static IList<T> InvokeStaticListMethod<T>(this Type type, string methodName) where T : Object, new()
        {
            try
            {
                if (type == null) return null;
                if (string.IsNullOrWhiteSpace(methodName)) return null;
                MethodInfo methodInfo = type.getStaticMethodWithNoParameter(methodName);
                if (methodInfo != null)
                {
                    // The method is always closed over T. A non-generic match makes
                    // MakeGenericMethod throw InvalidOperationException, which is wrapped like any
                    // other failure. A result that is not an IList<T> gives null.
                    MethodInfo method = methodInfo.MakeGenericMethod(typeof(T));
                    return method.Invoke(null, method.withDefaults(new object[0])) as IList<T>;
                }
                Type baseType = type.BaseType;
                if (baseType == null) throw new MissingMethodException(type.FullName, methodName);
                return baseType.InvokeStaticListMethod<T>(methodName);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        private static object[] withDefaults(this MethodInfo methodInfo, object[] args)
        {
            // For a method with three parameters called with one argument, missing is 2 and the
            // array becomes [arg, Type.Missing, Type.Missing]; MethodInfo.Invoke then uses each
            // parameter's default value in place of Type.Missing. Surplus arguments are left as
            // they are, and Invoke rejects the count.
            int missing = methodInfo.GetParameters().Length - args.Length;
            return missing > 0 ? args.Concat(Enumerable.Repeat(Type.Missing, missing)).ToArray() : args;
        }

        private static MethodInfo getStaticMethodWithNoParameter(this Type type, string methodName)
        {
            if (type == null) return null;
            if (string.IsNullOrEmpty(methodName)) return null;
            // GetMethods returns only public methods and in no fixed order, so when several static
            // overloads qualify, which one is chosen is not defined.
            MethodInfo[] methodInfos = type.GetMethods();
            if (methodInfos.Length == 0) return null;
            foreach (var methodInfo in methodInfos)
            {
                if (!Equals(methodInfo.MemberType, MemberTypes.Method))
                    continue;
                // The DeclaringType check drops inherited public instance methods. Inherited
                // static methods are reached through the callers' BaseType recursion instead.
                if (methodInfo.DeclaringType != type)
                    continue;
                if (!methodInfo.IsStatic)
                    continue;
                // Names are compared exactly and case-sensitively.
                if (!Equals(methodInfo.Name, methodName))
                    continue;
                if (methodInfo.GetParameters().Length == 0)
                    return methodInfo;
                // A method with parameters is also accepted when its first parameter is optional,
                // and the call fills every parameter with its default value.
                if (methodInfo.GetParameters()[0].HasDefaultValue)
                    return methodInfo;
            }
            // Null tells the caller to try the base type.
            return null;
        }

        /// <summary>
        /// The result is cast with as T, so a result of another type gives null. The search and the
        /// wrapping follow the non-generic one-argument overload.
        /// </summary>
        public static T InvokeStaticMethod<T>(this Type type, string methodName, object param) where T : class
        {
            try
            {
                if (type == null) return null;
                if (string.IsNullOrWhiteSpace(methodName)) return null;
                MethodInfo methodInfo = type.getStaticMethodWithOneParameter(methodName);
                if (methodInfo != null)
                    return methodInfo.Invoke(null, methodInfo.withDefaults(new[] { param })) as T;
                Type baseType = type.BaseType;
                if (baseType == null) throw new MissingMethodException(type.FullName, methodName);
                return baseType.InvokeStaticMethod<T>(methodName, param);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        private static MethodInfo getStaticMethodWithOneParameter(this Type type, string methodName)
        {
            if (type == null) return null;
            if (string.IsNullOrEmpty(methodName)) return null;
            MethodInfo[] methodInfos = type.GetMethods();
            if (methodInfos.Length == 0) return null;
            foreach (var methodInfo in methodInfos)
            {
                if (!Equals(methodInfo.MemberType, MemberTypes.Method))
                    continue;
                if (methodInfo.DeclaringType != type)
                    continue;
                if (!methodInfo.IsStatic)
                    continue;
                if (!Equals(methodInfo.Name, methodName))
                    continue;
                // The loop returns the first qualifying method, whether it has exactly one
                // parameter or an optional first one. A method with no parameters never matches
                // here.
                if (methodInfo.GetParameters().Length == 1)
                    return methodInfo;
                // This also accepts a longer method whose first parameter is optional; the
                // parameters after the single argument take their default values.
                if (methodInfo.GetParameters().Length > 0 && methodInfo.GetParameters()[0].HasDefaultValue)
                    return methodInfo;
            }
            return null;
        }

        private static MethodInfo getStaticMethodWithTwoParameter(this Type type, string methodName)
        {
            if (type == null) return null;
            if (string.IsNullOrEmpty(methodName)) return null;
            MethodInfo[] methodInfos = type.GetMethods();
            if (methodInfos.Length == 0) return null;
            foreach (var methodInfo in methodInfos)
            {
                if (!Equals(methodInfo.MemberType, MemberTypes.Method))
                    continue;
                if (methodInfo.DeclaringType != type)
                    continue;
                if (!methodInfo.IsStatic)
                    continue;
                if (!Equals(methodInfo.Name, methodName))
                    continue;
                // For M(int a = 0, int b = 0, int c = 0) called with two arguments, the second
                // test accepts M and withDefaults supplies c. A method with one or no parameters
                // is not matched.
                if (methodInfo.GetParameters().Length == 2)
                    return methodInfo;
                if (methodInfo.GetParameters().Length > 2 && methodInfo.GetParameters()[0].HasDefaultValue)
                    return methodInfo;
            }
            return null;
        }

        public static T InvokeStaticMethod<T>(this Type type, string methodName, object param1, object param2) where T : class
        {
            try
            {
                if (type == null) return null;
                if (string.IsNullOrWhiteSpace(methodName)) return null;
                // Like the other overloads, this searches only static methods declared on this
                // type and reaches inherited ones through the base-type recursion.
                MethodInfo methodInfo = type.getStaticMethodWithTwoParameter(methodName);
                if (methodInfo != null)
                    return methodInfo.Invoke(null, methodInfo.withDefaults(new[] { param1, param2 })) as T;
                // When no type in the chain declares a two-parameter match, the root level throws
                // MissingMethodException, and each level wraps it again on the way back.
                Type baseType = type.BaseType;
                if (baseType == null) throw new MissingMethodException(type.FullName, methodName);
                return baseType.InvokeStaticMethod<T>(methodName, param1, param2);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        public static object InvokeGenericStaticMethod(this Type type, string methodName, Type genericType)
        {
            try
            {
                if (type == null) return null;
                // Public | Static without FlattenHierarchy returns only statics declared on this
                // type, which is why the BaseType walk follows. Several public static overloads
                // with this name make GetMethod throw AmbiguousMatchException, which is wrapped
                // below.
                MethodInfo methodInfo = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
                if (methodInfo != null)
                {
                    MethodInfo thisMethod = methodInfo.MakeGenericMethod(genericType);
                    // No arguments are passed and withDefaults is not applied, so only a method
                    // without parameters can be invoked here.
                    return thisMethod.Invoke(null, null);
                }
                Type baseType = type.BaseType;
                // Unlike InvokeStaticMethod, reaching the end of the chain returns null instead of
                // throwing MissingMethodException.
                return baseType?.InvokeGenericStaticMethod(methodName, genericType);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking generic static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        public static object InvokeGenericStaticMethod(this Type type, string methodName, Type genericType, object param1)
        {
            try
            {
                if (type == null) return null;
                MethodInfo methodInfo = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
                if (methodInfo != null)
                {
                    MethodInfo thisMethod = methodInfo.MakeGenericMethod(genericType);
                    // The single argument is passed as it is, with no padding for optional
                    // parameters, so the method must take exactly one parameter.
                    return thisMethod.Invoke(null, new[] { param1 });
                }
                Type baseType = type.BaseType;
                return baseType?.InvokeGenericStaticMethod(methodName, genericType, param1);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking generic static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        public static object InvokeGenericStaticMethod(this Type type, string methodName, Type genericType, object param1, object param2)
        {
            try
            {
                if (type == null) return null;
                MethodInfo methodInfo = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.Static);
                if (methodInfo != null)
                {
                    MethodInfo thisMethod = methodInfo.MakeGenericMethod(genericType);
                    return thisMethod.Invoke(null, new[] { param1, param2 });
                }
                Type baseType = type.BaseType;
                return baseType?.InvokeGenericStaticMethod(methodName, genericType, param1, param2);
            }
            catch (Exception ex)
            {
                throw new Exception($"error invoking generic static method \"{methodName}\" on class \"{type}\"", ex);
            }
        }

        private static PropertyInfo getPropertyInfo(this object obj, string attributeName)
        {
            // A null obj or blank name gives null. Depending on the method, the callers turn that
            // into a silent skip, a null result or a MissingPropertyException.
            if (obj == null) return null;
            if (string.IsNullOrWhiteSpace(attributeName)) return null;
            var ownType = obj.GetType();
            // GetProperties with default flags returns public instance and static properties,
            // including inherited ones.
            PropertyInfo[] properties = ownType.GetProperties();
            // Names are compared case-sensitively. When several properties share a name, as when a
            // derived type redeclares one with new, the one declared on the runtime type wins.
            // Otherwise the first match in GetProperties order is used, such as a property
            // inherited from a base class.
            return properties.Where(x => x.DeclaringType == ownType).FirstOrDefault(x => Equals(x.Name, attributeName)) ?? properties.FirstOrDefault(x => Equals(x.Name, attributeName));
        }
    }
}
