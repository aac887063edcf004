/*
 * Holds a reference from the owner to another object of type T, stored as a Guid Loid plus a
 * lazily loaded object. The Loid setter replaces the Loid and drops the loaded object, while the
 * _Value setter assigns object and Loid together. Reading _Value resolves the Loid through the
 * object cache, then through T's static ObjectByLoid method called via reflection. Amendment
 * notifications and ReferenceableLoidsUpdated are raised only on real changes. With isComposition,
 * the owner subscribes to the referenced object's Amended and Deleted events whenever an object is
 * assigned or loaded.
 */
#nullable enable
namespace de.ixvivia.Charis.Objects.Values;

using System;
using System.Linq;
using Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Conf;
using de.ixvivia.Charis.Tools;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

//Value representing a reference from the owner to another
public class ReferenceByLoidValue<T> : Value, // abstraction-subtype Value
                                       IReferenceByLoidValue, IReferenceableLoidsHolder
        where T : Object, // abstraction-subtype Object
                  new()
{
    /// <summary>
    /// referencedObject caches the object for referencedLoid; null alongside a non-null Loid means
    /// it has not been loaded yet or was not found.
    /// </summary>
    private T? initialReferencedObject, referencedObject;
    private Guid? initialReferencedLoid, referencedLoid;
    private readonly bool isComposition;
    /// <summary>
    /// Re-entrancy guard for OnReferenceableLoidsUpdated.
    /// </summary>
    private bool updateOngoing;

    public Guid? Loid {
        get => referencedLoid;
        set {
            var oldLoid = referencedLoid;
            AssignValueQuietly(value);
            // Both sides are boxed Guid?, so two nulls are equal and the setter returns silently.
            if (Equals(oldLoid,
                    referencedLoid)) // replaced almost equal check by exact equals as the ReferenceValueEditor does not work otherwise
            {
                return;
            }

            OnReferenceLoidAmended(oldLoid, referencedLoid);
            OnReferenceableLoidsUpdated();
        }
    }

    // Convenient access to value
    public T? _Value {
        get {
            // is there a loaded reference?
            if (referencedObject != null)
            {
                // yes
                return referencedObject;
            }

            // is an id available?
            if (referencedLoid == null)
            {
                // no
                return null;
            }

            // try to find object
            referencedObject =
                GetObjectByLoid(referencedLoid) as
                    T; // may be null if the referenced object does not exist anymore i.e. behave well
            // A missing object is only logged; null is returned, and a later read retries the
            // lookup.
            if (referencedObject == null)
            {
                Tracing.Log.Verbose($"missing object {referencedLoid}.{typeof(T).Name}@{Owner?.DbName} " +
                                       $"as \"{AttributeName}\" " +
                                       $"for object {Owner?.ToIdString()}");
            }

            // The loaded object becomes the baseline, so resolving a Loid is not reported as an
            // amendment by IsAmended.
            initialReferencedObject = referencedObject; // avoid attribute change propagation
            if (isComposition)
            {
                registerOwner(referencedObject);
            }

            return referencedObject;
        }

        set {
            var oldValue = referencedObject;
            AssignValueQuietly(value);
            var newValue = referencedObject;
            // The comparison is made on the object references read before and after the quiet
            // assignment; no change means no events.
            if (oldValue.IsEqual(newValue))
            {
                return;
            }

            OnValueAmended(oldValue, newValue);
            OnReferenceableLoidsUpdated();
        }
    }


    /// <summary>
    /// Returns null for a null Loid and otherwise tries the UserDatabase cache first.
    /// </summary>
    public override Object? GetObjectByLoid(Guid? loid)
    {
        if (loid == null)
        {
            return null;
        }

        var obj = ObjectService.GetFromCache(DatabaseSettings.UserDatabase, typeof(T), loid);
        // The reflection call to T.ObjectByLoid with the owner's DbSettings runs only when the
        // cache has no entry.
        obj ??= Reflection.InvokeStaticMethod<T>(typeof(T), "ObjectByLoid", loid, Owner?.DbSettings);

        return obj;
    }

    /// <summary>
    /// Null clears the reference through the Guid overload, a T instance takes the object path, a
    /// boxed Guid takes the Loid path, and anything else throws.
    /// </summary>
    public virtual void AssignValueQuietly(object? newValue, string? name = null)
    {
        if (newValue == null)
        {
            AssignValueQuietly((Guid?)null);
            return;
        }

        // type check
        var typedValue = newValue as T;
        if (typedValue != null)
        {
            // reference to object
            AssignValueQuietly(typedValue);
            return;
        }

        Guid typedLoid;
        if (newValue is Guid)
        {
            //Loid
            typedLoid = (Guid)newValue;
        }
        else
        {
            throw new Exception(CastExceptionMessage(newValue, name));
        }

        AssignValueQuietly((Guid?)typedLoid);
    }

    /// <summary>
    /// During initialization the object and its Loid become the baseline. The old object is
    /// unregistered before the swap and the new one is registered before its Loid is stored.
    /// </summary>
    public virtual void AssignValueQuietly(T? newValue)
    {
        if (Owner == null)
        {
            return;
        }
        if (Owner.Initializing)
        {
            initialReferencedObject = newValue;
            initialReferencedLoid = newValue?.Loid;
        }

        if (isComposition)
        {
            unregisterOwner(referencedObject);
        }

        referencedObject = newValue;
        if (isComposition)
        {
            registerOwner(newValue);
        }

        referencedLoid = newValue?.Loid;
    }

    /// <summary>
    /// Assigning the current Loid keeps the loaded object; a different Loid discards it, so the
    /// next _Value read looks the new Loid up.
    /// </summary>
    public void AssignValueQuietly(Guid? value)
    {
        if (Owner == null)
        {
            return;
        }
        if (Equals(referencedLoid, value))
        {
            return;
        }

        // Only the Loid baseline is set here; the object baseline is filled in when the getter
        // resolves the Loid.
        if (Owner.Initializing)
        {
            initialReferencedLoid = value;
        }

        referencedLoid = value;
        referencedObject = null;
    }

    public event EventHandler? ReferenceableLoidsUpdated;

    /// <summary>
    /// A nested update raised from a handler is skipped, and finally resets the guard even when a
    /// handler throws.
    /// </summary>
    public void OnReferenceableLoidsUpdated()
    {
        if (updateOngoing)
        {
            return;
        }
        updateOngoing = true;

        try
        {
            ReferenceableLoidsUpdated?.Invoke(this, EventArgs.Empty);
        }
        finally
        {
            updateOngoing = false;
        }
    }


    /// <summary>
    /// The Loids are compared first, then the objects through equals.
    /// </summary>
    public override bool IsAmended()
    {
        if (!Equals(referencedLoid, initialReferencedLoid))
        {
            return true;
        }

        if (!equals(referencedObject, initialReferencedObject))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Two nulls are equal and a single null is unequal; otherwise the objects are compared by
    /// their Id property, not by Loid.
    /// </summary>
    private static bool equals(T? obj1, T? obj2)
    {
        if (obj1 == null && obj2 == null)
        {
            return true;
        }

        if (obj1 == null)
        {
            return false;
        }

        if (obj2 == null)
        {
            return false;
        }

        return Equals(obj1.Id, obj2.Id);
    }


    /// <summary>
    /// Takes the current object and Loid as the new baseline, after which IsAmended returns false.
    /// </summary>
    public override void Reinit()
    {
        if (Owner == null)
        {
            return;
        }
        lock (Owner)
        {
            if (!equals(initialReferencedObject, referencedObject))
            {
                initialReferencedObject = referencedObject;
            }
            if (!Equals(initialReferencedLoid, referencedLoid))
            {
                initialReferencedLoid = referencedLoid;
            }
        }
    }

    /// <summary>
    ///     Simulate absent feature in Dart
    /// </summary>
    public override int GetHashCode() => _Value?.GetHashCode() ?? -1;

    // just to support the searchtree
    public override string ToString() => _Value?.ToString() ?? "";

    // constructors
    /// <summary>
    ///     the isComposition option turn on the compositional behavior
    ///     In a compositional association, the left-hand side owns the right-hand side
    /// </summary>
    public ReferenceByLoidValue(Object obj, string attributeName, bool isComposition = false, bool isTransient = false) :
        base(obj, attributeName, isTransient)
    {
        // isComposition is fixed for the lifetime of the value and decides whether assigned or
        // loaded objects are registered with the owner.
        this.isComposition = isComposition;
    }

    /// <summary>
    /// Nothing happens for a null object or a missing Owner; otherwise the owner's handlers are
    /// attached to the object's Amended and Deleted events.
    /// </summary>
    private void registerOwner(T? composition)
    {
        if (composition == null)
        {
            return;
        }
        if (Owner == null)
        {
            return;
        }

        composition.Amended += Owner.OnCompositionAmended;
        composition.Deleted += Owner.OnCompositionDeleted;
    }

    private void unregisterOwner(T? composition)
    {
    }
}
