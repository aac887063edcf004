/*
 * Holds a reference from the owner to another object of type T, stored as an integer id plus a
 * lazily loaded object. The Id setter replaces the id and drops the loaded object, while the
 * _Value setter assigns object and id together. Reading _Value resolves the id through the object
 * cache, then through T's static ObjectById method called via reflection. Both setters raise an
 * amendment notification and ReferenceableIdsUpdated only when something changed. With
 * isComposition, the owner subscribes to the referenced object's Amended and Deleted events
 * whenever an object is assigned or loaded.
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
public class ReferenceByIdValue<T> : Value, // abstraction-subtype Value
                                     IReferenceByIdValue, IReferenceableIdsHolder
        where T : Object, // abstraction-subtype Object
                  new()
{
    /// <summary>
    /// referencedObject caches the object for referencedId; null alongside a non-null id means it
    /// has not been loaded yet or could not be found.
    /// </summary>
    private T? initialReferencedObject, referencedObject;
    private int? initialReferencedId, referencedId;
    private readonly bool isComposition;
    /// <summary>
    /// Re-entrancy guard for OnReferenceableIdsUpdated.
    /// </summary>
    private bool updateOngoing;

    public int? Id {
        get => referencedId;
        set {
            var oldId = referencedId;
            AssignValueQuietly(value);
            // Both sides are boxed int?, so two nulls compare equal and the setter returns without
            // notifying.
            if (Equals(oldId,
                    referencedId)) // replaced almost equal check by exact equals as the ReferenceValueEditor does not work otherwise
            {
                return;
            }

            OnReferenceIdAmended(oldId, referencedId);
            OnReferenceableIdsUpdated();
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
            if (referencedId == null)
            {
                // no
                return null;
            }

            // try to find object
            referencedObject =
                GetObjectById(referencedId) as
                    T; // may be null if the referenced object does not exist anymore i.e. behave well
            // A dangling id is only logged; the getter then returns null, and the next read tries
            // to resolve the id again.
            if (referencedObject == null)
            {
                Tracing.Log.Verbose($"missing object {referencedId}.{typeof(T).Name}@{Owner?.DbName} " +
                                       $"as \"{AttributeName}\" " +
                                       $"for object {Owner?.ToIdString()}");
            }

            // Marks the freshly loaded object as the baseline, so resolving an id does not make
            // the object comparison in IsAmended report a change.
            initialReferencedObject = referencedObject; // avoid attribute change propagation
            // Registration happens each time an id is resolved to an object; registerOwner ignores
            // a null result.
            if (isComposition)
            {
                registerOwner(referencedObject);
            }

            return referencedObject;
        }

        set {
            var oldValue =
                referencedObject; // debug note: this call does not have the expected effect oldValue == newValue!?
            while (Owner != null && !Equals(referencedObject, value)) // workaround for ^; skipped without an owner, which assigns nothing
            {
                AssignValueQuietly(value);
            }

            var newValue = referencedObject;
            if (oldValue.IsEqual(newValue))
            {
                return;
            }

            // OnValueAmended receives the object references, while the Id setter reports through
            // OnReferenceIdAmended with the ids.
            OnValueAmended(oldValue, newValue);
            OnReferenceableIdsUpdated();
        }
    }


    /// <summary>
    /// Returns null for a null id. Otherwise the cache for DatabaseSettings.UserDatabase is tried
    /// first, and only on a miss is T.ObjectById called with the owner's DbSettings; the result may
    /// still be null.
    /// </summary>
    public override Object? GetObjectById(int? id)
    {
        if (id == null)
        {
            return null;
        }

        var obj = ObjectService.GetFromCache(DatabaseSettings.UserDatabase, typeof(T), id);
        if (obj == null)
        {
            obj = Reflection.InvokeStaticMethod<T>(typeof(T), "ObjectById", id, Owner?.DbSettings);
        }

        return obj;
    }

    /// <summary>
    /// Dispatches by runtime type: null clears the reference through the id overload, a T instance
    /// goes to the object path, and a boxed int goes to the id path. Any other type throws.
    /// </summary>
    public virtual void AssignValueQuietly(object? newValue, string? name = null)
    {
        if (newValue == null)
        {
            AssignValueQuietly((int?)null);
            return;
        }

        // type check
        var typedValue = newValue as T;
        if (typedValue != null)
        {
            // reference to object
            while (Owner != null && !Equals(referencedObject, typedValue))
            {
                AssignValueQuietly(typedValue);
            }

            // then done
            return;
        }

        int typedId;
        if (newValue is int)
        {
            //Id
            typedId = (int)newValue;
        }
        else
        {
            throw new Exception(CastExceptionMessage(newValue, name));
        }

        AssignValueQuietly((int?)typedId);
    }

    /// <summary>
    /// Keeps the object and its Id as a pair. During initialization both become the baseline, the
    /// old object is unregistered before the swap, and the new one is registered after it.
    /// </summary>
    public virtual void AssignValueQuietly(T? newValue)
    {
        if (Owner == null)
        {
            return;
        }
        if (Owner?.Initializing ?? false)
        {
            initialReferencedObject = newValue;
            initialReferencedId = newValue?.Id;
        }

        if (isComposition)
        {
            unregisterOwner(referencedObject);
        }

        lock (this)
        {
            referencedObject = newValue;
            referencedId = newValue?.Id;
        }

        if (isComposition)
        {
            registerOwner(newValue);
        }
    }

    /// <summary>
    /// The same id returns early and keeps the loaded object. A different id drops the cached
    /// object, so if id 5 was loaded and 7 is assigned, the next _Value read calls
    /// GetObjectById(7).
    /// </summary>
    public void AssignValueQuietly(int? value)
    {
        if (Owner == null)
        {
            return;
        }
        if (Equals(referencedId, value))
        {
            return;
        }

        // During initialization only the id baseline is set; the object baseline is filled when
        // _Value first resolves the id.
        if (Owner?.Initializing ?? false)
        {
            initialReferencedId = value;
        }

        referencedId = value;
        referencedObject = null;
    }

    public event EventHandler? ReferenceableIdsUpdated;

    /// <summary>
    /// A handler that triggers another update while one is running is ignored; finally clears the
    /// flag even if a handler throws.
    /// </summary>
    public void OnReferenceableIdsUpdated()
    {
        if (updateOngoing)
        {
            return;
        }
        updateOngoing = true;

        try
        {
            ReferenceableIdsUpdated?.Invoke(this, EventArgs.Empty);
        }
        finally
        {
            updateOngoing = false;
        }
    }


    /// <summary>
    /// The ids are compared first; the objects are then compared through equals, which looks only
    /// at their Id.
    /// </summary>
    public override bool IsAmended()
    {
        if (!Equals(referencedId, initialReferencedId))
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
    /// Both null counts as equal and exactly one null as unequal; otherwise two instances with the
    /// same Id count as equal even if they are different objects.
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
    /// Makes the current object and id the new baseline, so IsAmended returns false until the next
    /// change.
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
            if (!Equals(initialReferencedId, referencedId))
            {
                initialReferencedId = referencedId;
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
    public ReferenceByIdValue(Object obj, string attributeName, bool isComposition = false, bool isTransient = false) :
        base(obj, attributeName, isTransient)
    {
        this.isComposition = isComposition;
    }

    /// <summary>
    /// Does nothing for a null object or a missing Owner; otherwise it routes the referenced
    /// object's Amended and Deleted events to the owner.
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
