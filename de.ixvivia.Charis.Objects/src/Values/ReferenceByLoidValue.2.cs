/*
 * Holds a reference from an owning object to another object of type T, stored as a nullable Guid
 * loid and resolved to the object only when it is read. The AssignValueQuietly overloads keep loid
 * and cached object in step without events. The Loid and _Value setters wrap them and raise
 * amendment and ReferenceableLoidsUpdated notifications only on a real change. Baseline loid and
 * object come from owner initialization, feed IsAmended and are reset by Reinit. In composition
 * mode the referenced object's Amended and Deleted events go to the owner's handlers.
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
    public class ReferenceByLoidValue<T> : Value, IReferenceByLoidValue, IReferenceableLoidsHolder
        where T : Abstract.Object, new()
    {
        /// <summary>
        /// Baseline object, set while the owner initializes, on the first lazy load and by Reinit.
        /// </summary>
        private T initialReferencedObject;

        private T referencedObject;

        /// <summary>
        /// Baseline loid, set only during owner initialization and by Reinit.
        /// </summary>
        private Guid? initialReferencedLoid;

        private Guid? referencedLoid = null;

        private readonly bool isComposition;

        /// <summary>
        /// Re-entrancy guard: a handler that sets this value again does not raise
        /// ReferenceableLoidsUpdated a second time.
        /// </summary>
        private bool updateOngoing = false;

        public Guid? Loid
        {
            get
            {
                return referencedLoid;
            }
            set
            {
                Guid? oldValue = referencedLoid;
                AssignValueQuietly(value);
                // The quiet assignment may ignore the value, so the loid is compared afterwards;
                // equal loids raise nothing.
                if (object.Equals(oldValue, referencedLoid)) return;
                OnReferenceLoidAmended(oldValue, referencedLoid);
                OnReferenceableLoidsUpdated();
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
                // The cached object wins; a lookup happens only when it is null and a loid exists.
                if (referencedObject != null) return referencedObject;
                if (referencedLoid == null) return null;
                referencedObject = GetObjectByLoid(referencedLoid) as T;
                // A miss leaves the cache null, so later reads retry the lookup; it is only
                // logged.
                if (referencedObject == null)
                {
                    Conf.Tracing.Log.Verbose($"missing object {referencedLoid}.{typeof(T).Name}@{Owner?.DbName} " +
                        $"as \"{AttributeName}\" " +
                        $"for object {Owner?.ToIdString()}");
                    // database is inconsistent!
                }
                // The loaded object becomes the baseline, so merely reading does not count as an
                // amendment.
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
                OnReferenceableLoidsUpdated();
                return;
            }
        }

        public override de.ixvivia.Charis.Objects.Abstract.Object GetObjectByLoid(Guid? loid)
        {
            if (loid == null) return null;
            // The user database cache is tried first; on a miss T's static ObjectByLoid is called
            // through reflection with the owner's database settings.
            Abstract.Object obj = ObjectService.GetFromCache(DatabaseSettings.UserDatabase, typeof(T), loid);
            if (obj == null)
            {
                obj = Reflection.InvokeStaticMethod<T>(typeof(T), "ObjectByLoid", loid, Owner?.DbSettings);
            }
            return obj;
        }

        /// <summary>
        /// Null clears the reference, a T sets the object, a boxed Guid sets the loid; any other
        /// type throws.
        /// </summary>
        public virtual void AssignValueQuietly(object newValue, string name = null)
        {
            if (newValue == null)
            {
                // default(Guid?) picks the Guid? overload, which clears loid and cached object.
                AssignValueQuietly(default(Guid?));
                return;
            }
            T t = newValue as T;
            if (t != null)
            {
                AssignValueQuietly(t);
                return;
            }
            if (newValue is Guid loidValue)
            {
                AssignValueQuietly(loidValue);
                return;
            }
            throw new Exception(CastExceptionMessage(newValue, name));
        }

        public virtual void AssignValueQuietly(T newValue)
        {
            // Without an owner the assignment is dropped silently.
            if (Owner == null) return;
            // During owner initialization the new value also becomes the baseline.
            if (Owner.Initializing)
            {
                initialReferencedObject = newValue;
                initialReferencedLoid = (newValue as Abstract.Object)?.Loid;
            }
            if (isComposition) unregisterOwner(referencedObject);
            referencedObject = newValue;
            if (isComposition) registerOwner(newValue);
            // The loid follows the object; a null object yields a null loid.
            referencedLoid = (newValue as Abstract.Object)?.Loid;
        }

        public void AssignValueQuietly(Guid? value)
        {
            if (Owner == null) return;
            // An unchanged loid keeps the cached object.
            if (referencedLoid == value) return;
            if (Owner.Initializing)
            {
                initialReferencedLoid = value;
            }
            referencedLoid = value;
            // Clearing the cache makes the next _Value read resolve the new loid.
            referencedObject = default(T);
        }
        public event EventHandler ReferenceableLoidsUpdated;
        public void OnReferenceableLoidsUpdated()
        {
            if (updateOngoing) return;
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

        // **********************************
        // methods inherited from Values.Value
        // **********************************
        public override bool IsAmended()
        {
            // Amended when the loid or the object differs from its baseline.
            if (!object.Equals(referencedLoid, initialReferencedLoid)) return true;
            if (!equals(referencedObject, initialReferencedObject)) return true;
            return false;
        }
        /// <summary>
        /// Objects are compared by Id, not by Loid; both null counts as equal.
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
            // Accepts the current loid and object as the new baseline, locked on the owner.
            lock(Owner)
            {
                if (!equals(initialReferencedObject, referencedObject))
                {
                    initialReferencedObject = referencedObject;
                }
                if (!object.Equals(initialReferencedLoid, referencedLoid))
                {
                    initialReferencedLoid = referencedLoid;
                }
            }
        }


        // **********************************
        // methods overriden from object.object 
        // **********************************
        public override int GetHashCode()
        {
            // May trigger a lookup; no reference hashes to -1.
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
        public ReferenceByLoidValue(Abstract.Object obj, string attributeName, bool isComposition=false)
            :base(obj, attributeName)
        {
            this.isComposition = isComposition;
        }

        // **********************************
        // private methods
        // **********************************
        private void registerOwner(T composition)
        {
            // No-op when the composition or the owner is null.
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
