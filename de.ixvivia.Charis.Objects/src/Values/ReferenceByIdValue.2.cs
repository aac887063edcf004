/*
 * Holds a reference from an owning object to another object of type T, stored as a nullable
 * integer id and resolved to the object only when it is read. Every assignment goes through the
 * AssignValueQuietly overloads, which keep id and cached object in step without raising events.
 * The Id and _Value setters wrap them and raise amendment and ReferenceableIdsUpdated
 * notifications only when the value really changed. Baseline id and object are captured while the
 * owner is initializing, compared by IsAmended and reset by Reinit. In composition mode the
 * referenced object's Amended and Deleted events are wired to the owner's handlers.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SQL;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Values
{
    public class ReferenceByIdValue<T> : Value, IReferenceByIdValue, IReferenceableIdsHolder
        where T : Abstract.Object, new()
    {
        /// <summary>
        /// Baseline object for IsAmended, set while the owner initializes, on the first lazy load
        /// in the _Value getter, and by Reinit.
        /// </summary>
        private T initialReferencedObject;

        private T referencedObject;

        /// <summary>
        /// Baseline id for IsAmended, set only during owner initialization and by Reinit.
        /// </summary>
        private int? initialReferencedId;

        private int? referencedId = null;

        private readonly bool isComposition;

        /// <summary>
        /// Re-entrancy guard: a ReferenceableIdsUpdated handler that sets this value again does not
        /// raise the event a second time.
        /// </summary>
        private bool updateOngoing = false;

        public int? Id
        {
            get
            {
                return referencedId;
            }
            set
            {
                int? oldValue = referencedId;
                AssignValueQuietly(value);
                // Compared after the quiet assignment, because that call may leave the id
                // unchanged, for example when there is no owner; setting 5 over 5 returns
                // silently, 5 to 7 raises OnReferenceIdAmended(5, 7).
                if (object.Equals(oldValue, referencedId)) return;
                OnReferenceIdAmended(oldValue, referencedId);
                OnReferenceableIdsUpdated();
                return;
            }
        }

        // **********************************
        // properties
        // **********************************
        public T _Value
        {
            get
            {
                // The cached object wins; only when it is null and an id exists is a lookup made.
                if (referencedObject != null) return referencedObject;
                if (referencedId == null) return null;
                referencedObject = GetObjectById(referencedId) as T;
                // A failed lookup leaves the cache null, so every later read repeats the lookup;
                // the miss is only logged.
                if (referencedObject == null)
                {
                    Conf.Tracing.Log.Verbose($"missing object {referencedId}.{typeof(T).Name}@{Owner?.DbName} " +
                        $"as \"{AttributeName}\" " +
                        $"for object {Owner?.ToIdString()}");
                    // database is inconsistent!
                }
                // The loaded object becomes the baseline, so a first read alone never makes
                // IsAmended report a change.
                initialReferencedObject = referencedObject;
                if (isComposition) registerOwner(referencedObject);
                return referencedObject;
            }

            set
            {
                T oldValue = referencedObject;
                AssignValueQuietly(value);
                T newValue = referencedObject;
                if (ObjectExtension.IsEqual(oldValue, newValue)) return;
                OnValueAmended(oldValue, newValue);
                OnReferenceableIdsUpdated();
                return;
            }
        }

        public override de.ixvivia.Charis.Objects.Abstract.Object GetObjectById(int? id)
        {
            if (id == null) return null;
            // The user database cache is tried first; only on a miss is T's static ObjectById
            // called through reflection with the owner's database settings.
            Abstract.Object obj = ObjectService.GetFromCache(DatabaseSettings.UserDatabase, typeof(T), id);
            if (obj == null)
            {
                obj = Reflection.InvokeStaticMethod<T>(typeof(T), "ObjectById", id, Owner?.DbSettings);
            }
            return obj;
        }

        /// <summary>
        /// Dispatches by runtime type: null clears the reference, a T sets the object, a boxed int
        /// sets the id, and anything else throws with a message built from name.
        /// </summary>
        public virtual void AssignValueQuietly(object newValue, string name=null)
        {
            if (newValue == null)
            {
                // default(int?) selects the int? overload, which clears both id and cached object.
                AssignValueQuietly(default(int?));
                return;
            }
            T t = newValue as T;
            if (t != null)
            {
                AssignValueQuietly(t);
                return;
            }
            if (newValue is int intValue)
            {
                AssignValueQuietly(intValue);
                return;
            }
            throw new Exception(CastExceptionMessage(newValue, name));
        }

        public virtual void AssignValueQuietly(T newValue)
        {
            // Without an owner the assignment is dropped silently.
            if (Owner == null) return;
            // During owner initialization the new value also becomes the baseline, so loaded data
            // is not counted as an amendment.
            if (this.Owner?.Initializing ?? false)
            {
                initialReferencedObject = newValue;
                initialReferencedId = (newValue as Abstract.Object)?.Id;
            }
            if (isComposition) unregisterOwner(referencedObject);
            lock (this) 
            { 
                referencedObject = newValue;
                // The id follows the object; a null object yields a null id.
                referencedId = (newValue as Abstract.Object)?.Id;
            };
            if (isComposition) registerOwner(newValue); 
        }

        public void AssignValueQuietly(int? value)
        {
            if (Owner == null) return;
            // An unchanged id returns early and keeps the cached object.
            if (referencedId == value) return;
            if (this.Owner?.Initializing ?? false)
            {
                initialReferencedId = value;
            }
            referencedId = value;
            // Clearing the cache makes the next _Value read resolve the new id.
            referencedObject = default(T);
        }
        public event EventHandler ReferenceableIdsUpdated;
        public void OnReferenceableIdsUpdated()
        {
            if (updateOngoing) return;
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

        // **********************************
        // methods inherited from Values.Value
        // **********************************
        public override bool IsAmended()
        {
            // Amended when either the id or the object differs from its baseline.
            if (!object.Equals(referencedId, initialReferencedId)) return true;
            if (!equals(referencedObject, initialReferencedObject)) return true;
            return false;
        }
        /// <summary>
        /// Objects count as equal when both are null or both have the same Id.
        /// </summary>
        private static bool equals(T obj1, T obj2)
        {
            if ((obj1 == null) && (obj2 == null)) return true;
            if (obj1 == null) return false;
            if (obj2 == null) return false;
            return (object.Equals(obj1.Id, obj2.Id));
        }

        public override void Reinit()
        {
            if (Owner == null) return;
            // Accepts the current id and object as the new baseline, locked on the owner.
            lock (Owner)
            {
                if (!equals(initialReferencedObject, referencedObject))
                {
                    initialReferencedObject = referencedObject;
                }
                if (!object.Equals(initialReferencedId, referencedId))
                {
                    initialReferencedId = referencedId;
                }
            }
        }


        // **********************************
        // methods overriden from object.object 
        // **********************************
        public override int GetHashCode()
        {
            // Reading _Value here may trigger a lookup; an unset or unresolved reference hashes to
            // -1.
            if (_Value == null) return (-1);
            return _Value.GetHashCode();
        }
        public override string ToString()
        {
            return _Value?.ToString() ?? "";
        }

        // **********************************
        // constructors
        // **********************************
        public ReferenceByIdValue(Abstract.Object obj, string attributeName, bool isComposition=false)
            :base(obj, attributeName)
        {
            this.isComposition = isComposition;
        }

        // **********************************
        // private methods
        // **********************************
        private void registerOwner(T composition)
        {
            // No-op when either the composition or the owner is null.
            if (composition == null) return;
            if (Owner == null) return;
            composition.Amended += Owner.OnCompositionAmended;
            composition.Deleted += Owner.OnCompositionDeleted;
        }

        private void unregisterOwner(T composition)
        {
        }

    }
}
