/*
 * Keeps a per-database, per-type identity cache of loaded objects, so that one stored row is
 * represented by one live instance, and periodically checks those instances against the database.
 * Get, GetById and GetByLoid find or create the instance through weak-reference maps. They copy
 * the freshly read row into it unless it holds local amendments or carries a newer timestamp;
 * GetFromCache only reads the maps. Two timers, created in the static constructor when update
 * checking is on, drive two passes: checkForUpdates asks each live object in the loid maps whether
 * it was deleted or changed, and refreshObjects reloads every live object in the id maps. Both
 * passes stand down while behavior execution is counted as running, and the update check is
 * skipped while any amended object is registered.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Abstract
{
    public static class ObjectService
    {
        /// <summary>
        /// Set while a refresh pass runs, so a timer tick that arrives during a long pass returns
        /// at once instead of starting a second pass.
        /// </summary>
        private static bool refreshObjectsOngoing;
        /// <summary>
        /// Nesting depth of behavior execution; any value above zero makes both timer passes return
        /// or stop at their next check.
        /// </summary>
        private static int inBehaviorExecution;
        /// <summary>
        /// Set while an update check runs, so an overlapping tick logs and returns instead of
        /// walking the maps twice.
        /// </summary>
        private static bool checkForUpdatesOngoing;
        /// <summary>
        /// Both timers stay null when update checking is off at type initialization.
        /// </summary>
        private static Timer timerCheckForUpdates;
        private static Timer timerRefreshObjects;

        /// <summary>
        /// Identity map keyed by the database settings' string form, then by the type's full name,
        /// then by integer Id. Entries hold weak references, so an object nobody else references
        /// can be collected; its dead entry is replaced when the same Id is read again.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>>> dbObjectsById = new();
        /// <summary>
        /// Same layout keyed by Loid. GetById registers its instances here as well, so for id-keyed
        /// databases both maps share one WeakReference per object, and the update check, which
        /// walks only these maps, covers objects cached through either path.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>>> dbObjectsByLoid = new();
        /// <summary>
        /// Objects with unsaved local changes; while any are listed, checkForUpdates skips its
        /// whole pass.
        /// </summary>
        private static readonly IList<Object> amendedObjects = new List<Object>();
        /// <summary>
        /// Distinct strings whose count is reported through AmendedValuesCountChanged.
        /// </summary>
        private static readonly IList<string> amendedValues = new List<string>();

        /// <summary>
        /// Raised with the list's new size after each actual add or remove; duplicates and unknown
        /// values raise nothing.
        /// </summary>
        public static event AmendedObjectsCountEventHandler AmendedValuesCountChanged;

        static ObjectService()
        {
            // The setting is read once at type initialization, so turning it on later starts no
            // timers; the passes and assureObject still read it again on each call.
            if (!RuntimeSettings.CheckObjectsForUpdate)
            {
                return;
            }

            timerCheckForUpdates = new(checkForUpdates);
            const int checkForUpdatesIntervalStart = 4000;
            const int checkForUpdatesInterval = 6500;
            // First check after 4 s, then every 6.5 s.
            timerCheckForUpdates.Change(checkForUpdatesIntervalStart, checkForUpdatesInterval);

            timerRefreshObjects = new(refreshObjects);
            const int refreshIntervalStart = 20 * 60 * 1000;
            const int refreshInterval = 60 * 60 * 1000;
            // First refresh after 20 minutes (1,200,000 ms), then hourly (3,600,000 ms).
            timerRefreshObjects.Change(refreshIntervalStart, refreshInterval);
        }

        /// <summary>
        /// Duplicates are ignored, so one RemoveAmendedObject call clears an object however often
        /// it was added. Matching uses the list's Contains, which relies on Object's Equals.
        /// </summary>
        public static void AddAmendedObject(Object obj)
        {
            lock (amendedObjects)
            {
                if (amendedObjects.Contains(obj))
                {
                    return;
                }

                amendedObjects.Add(obj);
            }
        }

        public static void RemoveAmendedObject(Object obj)
        {
            lock (amendedObjects)
            {
                if (!amendedObjects.Contains(obj))
                {
                    return;
                }

                amendedObjects.Remove(obj);
            }
        }

        /// <summary>
        /// Example: adding "a" then "b" raises the event with 1, then with 2; adding "a" again
        /// returns early and raises nothing.
        /// </summary>
        public static void AddAmendedValue(string s)
        {
            int count;
            lock (amendedValues)
            {
                if (amendedValues.Contains(s))
                {
                    return;
                }

                amendedValues.Add(s);
                count = amendedValues.Count;
            }

            // The count is captured inside the lock and the event is raised outside it, so
            // handlers run without holding the list lock. Copying the delegate to a local keeps a
            // handler that unsubscribes between the null check and the call from causing a null
            // invocation.
            AmendedObjectsCountEventHandler handler = AmendedValuesCountChanged;
            handler?.Invoke(count);
        }

        /// <summary>
        /// Mirror of AddAmendedValue: removing a value that is not in the list returns without
        /// raising the event.
        /// </summary>
        public static void RemoveAmendedValue(string s)
        {
            int count;
            lock (amendedValues)
            {
                if (!amendedValues.Contains(s))
                {
                    return;
                }

                amendedValues.Remove(s);
                count = amendedValues.Count;
            }

            AmendedObjectsCountEventHandler handler = AmendedValuesCountChanged;
            handler?.Invoke(count);
        }

        /// <summary>
        /// Used by checkForUpdates as a gate; the lock keeps Any from racing a concurrent add or
        /// remove.
        /// </summary>
        public static bool AmendedObjectsExist()
        {
            lock (amendedObjects)
            {
                return amendedObjects.Any();
            }
        }

        /// <summary>
        /// Drops the object's cache entries using the same keys Get built: DbSettings.ToString()
        /// and the runtime type's full name, which equals typeof(T).FullName for instances created
        /// by new T. An object without DbSettings is left in place.
        /// </summary>
        public static void RemoveObject(Object obj)
        {
            string dbKeyById = obj.DbSettings?.ToString();
            if (string.IsNullOrEmpty(dbKeyById))
            {
                return;
            }

            // A database keyed by loid has no id map, so only the loid entry is removed.
            if (dbObjectsById.TryGetValue(dbKeyById, out ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> objectsByType))
            {
                string keyById = obj.GetType().FullName;
                if (string.IsNullOrEmpty(keyById))
                {
                    return;
                }

                if (!objectsByType.TryGetValue(keyById, out ConcurrentDictionary<int, WeakReference> objectsById))
                {
                    return;
                }
                if (!obj.Id.HasValue)
                {
                    return;
                }
                // Only the map entry goes; the object stays usable by anyone still holding it, but
                // later reads of the same Id create a new instance.
                objectsById.TryRemove(obj.Id.Value, out _);
            }

            string dbKeyByLoid = obj.DbSettings?.ToString();
            if (string.IsNullOrEmpty(dbKeyByLoid))
            {
                return;
            }
            if (!dbObjectsByLoid.TryGetValue(dbKeyByLoid, out ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByTypeByLoid))
            {
                return;
            }

            objectsByTypeByLoid = dbObjectsByLoid[dbKeyByLoid];

            string keyByLoid = obj.GetType().FullName;
            if (string.IsNullOrEmpty(keyByLoid))
            {
                return;
            }

            if (!objectsByTypeByLoid.TryGetValue(keyByLoid, out ConcurrentDictionary<Guid, WeakReference> objectsByLoid))
            {
                return;
            }
            if (!obj.Loid.HasValue)
            {
                return;
            }
            objectsByLoid.TryRemove(obj.Loid.Value, out _);
        }

        /// <summary>
        /// Read-only lookup that never creates maps or instances; any null argument or missing
        /// level yields null.
        /// </summary>
        public static Object GetFromCache(DatabaseSettings dbSettings, Type type, Guid? loid)
        {
            if (dbSettings == null)
            {
                return null;
            }
            if (type == null)
            {
                return null;
            }
            if (!loid.HasValue)
            {
                return null;
            }

            string dbKey = dbSettings.ToString();
            if (string.IsNullOrEmpty(dbKey))
            {
                return null;
            }

            if (!dbObjectsByLoid.TryGetValue(dbKey, out ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByType))
            {
                return null;
            }
            string key = type.FullName;
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            if (!objectsByType.TryGetValue(key, out ConcurrentDictionary<Guid, WeakReference> objectsByLoid))
            {
                return null;
            }
            if (!objectsByLoid.TryGetValue(loid.Value, out WeakReference result))
            {
                return null;
            }
            // The stored WeakReference is handed to Reflection.GetValue and the result is cast
            // with as, so anything that is not an Object comes back as null.
            return Reflection.GetValue(result) as Object;
        }

        /// <summary>
        /// Id-keyed counterpart. When update checking is on, an object read through GetById can be
        /// found by either overload, since both maps are filled.
        /// </summary>
        public static Object GetFromCache(DatabaseSettings dbSettings, Type type, int? id)
        {
            if (dbSettings == null)
            {
                return null;
            }
            if (type == null)
            {
                return null;
            }
            if (!id.HasValue)
            {
                return null;
            }

            string dbKey = dbSettings.ToString();
            if (string.IsNullOrEmpty(dbKey))
            {
                return null;
            }

            if (!dbObjectsById.TryGetValue(dbKey, out ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> objectsByType))
            {
                return null;
            }
            string key = type.FullName;
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            if (!objectsByType.TryGetValue(key, out ConcurrentDictionary<int, WeakReference> objectsById))
            {
                return null;
            }
            if (!objectsById.TryGetValue(id.Value, out WeakReference result))
            {
                return null;
            }
            return Reflection.GetValue(result) as Object;
        }

        /// <summary>
        /// Routes by the database's key mode. With LoidAsPrimaryKey false the Id map is used, and
        /// the instance is also registered under its Loid; with true only the loid map is used.
        /// values is the freshly read row.
        /// </summary>
        public static T Get<T>(DatabaseSettings dbSettings, IDictionary<string, object> values)
            where T : Object, new()
        {
            if (dbSettings == null)
            {
                throw new Exception("database settings is null");
            }
            if (!dbSettings.LoidAsPrimaryKey)
            {
                return GetById<T>(dbSettings, values);
            }
            return GetByLoid<T>(dbSettings, values);
        }

        /// <summary>
        /// Returns the single cached instance for values["Loid"] and decides whether to overwrite
        /// it with the row. Missing map levels are created on the way, so the first call for a
        /// database or type sets up its dictionaries.
        /// </summary>
        public static T GetByLoid<T>(DatabaseSettings dbSettings, IDictionary<string, object> values)
            where T : Object, new()
        {
            if (dbSettings == null)
            {
                throw new Exception("database settings is null");
            }

            T instance;

            string dbKey = dbSettings.ToString();
            if (string.IsNullOrEmpty(dbKey))
            {
                return null;
            }
            if (!dbObjectsByLoid.TryGetValue(dbKey, out ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByType))
            {
                objectsByType = new ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>>();
                dbObjectsByLoid.TryAdd(dbKey, objectsByType);
            }

            string key = typeof(T).FullName;
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            if (!objectsByType.TryGetValue(key, out ConcurrentDictionary<Guid, WeakReference> objectsByLoid))
            {
                objectsByLoid = new ConcurrentDictionary<Guid, WeakReference>();
                objectsByType.TryAdd(key, objectsByLoid);
            }

            // values must hold a Guid under "Loid": a missing key throws KeyNotFoundException, and
            // a null or non-Guid value throws on the cast.
            Guid loid = (Guid)values["Loid"];

            // The cast to T holds because assureObjectByLoid either returns what was stored under
            // this type's key or creates a new T.
            instance = (T)assureObjectByLoid<T>(objectsByLoid, loid, dbSettings);

            // Locking the instance serializes concurrent reads of the same row, so two threads do
            // not interleave their checks and PersistentValues assignments.
            lock (instance)
            {
                // A freshly created instance has no Loid yet, so the row is applied
                // unconditionally.
                if (!instance.Loid.HasValue)
                {
                    instance.PersistentValues = values;
                    return instance;
                }

                // Local amendments win over database state; the row is discarded so unsaved edits
                // survive.
                if (instance.IsAmended())
                {
                    return instance;
                }

                // Newer wins. Example: an instance stamped T+5 min keeps its values against a row
                // stamped T, while a row stamped T+5 min or later is applied. A row whose
                // UpdatedOn is null or not a DateTime makes the lifted comparison false, so it is
                // applied. Once the instance has a timestamp, values must contain the UpdatedOn
                // key.
                if (instance.UpdatedOn != null)
                {
                    DateTime updatedOnOfInstance = instance.UpdatedOn.Value;
                    DateTime? updatedOnOfNew = values["UpdatedOn"] as DateTime?;
                    if (updatedOnOfInstance > updatedOnOfNew)
                    {
                        return instance;
                    }
                }

                instance.PersistentValues = values;
                return instance;
            }
        }

        /// <summary>
        /// Works like GetByLoid but is keyed by Id. It also registers the same instance under its
        /// Loid, so RemoveObject, the loid lookup and the update check can find it. Both map levels
        /// are created for the database and type if missing.
        /// </summary>
        public static T GetById<T>(DatabaseSettings dbSettings, IDictionary<string, object> values)
            where T : Object, new()
        {
            if (dbSettings == null)
            {
                throw new Exception("database settings is null");
            }

            T instance;


            string dbKey = dbSettings.ToString();
            if (string.IsNullOrEmpty(dbKey))
            {
                return null;
            }
            if (!dbObjectsById.TryGetValue(dbKey, out ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> objectsByType))
            {
                objectsByType = new ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>>();
                dbObjectsById.TryAdd(dbKey, objectsByType);
            }
            if (!dbObjectsByLoid.TryGetValue(dbKey, out ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByTypeByLoid))
            {
                objectsByTypeByLoid = new ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>>();
                dbObjectsByLoid.TryAdd(dbKey, objectsByTypeByLoid);
            }

            string key = typeof(T).FullName;
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            if (!objectsByType.TryGetValue(key, out ConcurrentDictionary<int, WeakReference> objectsById))
            {
                objectsById = new ConcurrentDictionary<int, WeakReference>();
                objectsByType.TryAdd(key, objectsById);
            }
            if (!objectsByTypeByLoid.TryGetValue(key, out ConcurrentDictionary<Guid, WeakReference> objectsByLoid))
            {
                objectsByLoid = new ConcurrentDictionary<Guid, WeakReference>();
                objectsByTypeByLoid.TryAdd(key, objectsByLoid);
            }

            // values must hold a boxed int under "Id" and a Guid under "Loid"; a boxed long or a
            // null under either key throws on the unboxing cast.
            int id = (int)values["Id"];
            Guid loid = (Guid)values["Loid"];

            instance = (T)assureObject<T>(objectsById, objectsByLoid, id, loid, dbSettings);

            lock (instance)
            {
                // No Id yet means a newly created instance, which takes the row as it is.
                if (!instance.Id.HasValue)
                {
                    instance.PersistentValues = values;
                    return instance;
                }

                // A new instance with a virtual (negative) Id, such as an Attribute, takes the values.
                if (instance.Id >= 0)
                {
                    if (instance.IsAmended())
                    {
                        return instance;
                    }
                }
                // Same newer-wins rule as in GetByLoid; a null or non-DateTime row stamp never
                // blocks the update.
                if (instance.UpdatedOn != null)
                {
                    DateTime updatedOnOfInstance = instance.UpdatedOn.Value;

                    DateTime? updatedOnOfNew = values["UpdatedOn"] as DateTime?;
                    if (updatedOnOfInstance > updatedOnOfNew)
                    {
                        return instance;
                    }
                }

                instance.PersistentValues = values;
                return instance;
            }
        }

        /// <summary>
        /// Returns the live instance for loid, or creates an empty T bound to dbSettings and stores
        /// a weak reference to it, replacing any dead entry. It caches whether or not update
        /// checking is on.
        /// </summary>
        private static Object assureObjectByLoid<T>(ConcurrentDictionary<Guid, WeakReference> objectsByLoid, Guid loid, DatabaseSettings dbSettings)
            where T : Object, new()
        {
            Object instance;

            if (objectsByLoid.TryGetValue(loid, out WeakReference weakReference))
            {
                // A collected target reads as null and falls through to creating a new instance.
                instance = weakReference.Target as Object;
                if (instance != null)
                {
                    return instance;
                }
            }

            instance = new T { DbSettings = dbSettings };

            objectsByLoid[loid] = new WeakReference(instance);
            return instance;
        }

        /// <summary>
        /// Looks up by Id only; the loid map is written here, never read.
        /// </summary>
        private static Object assureObject<T>(ConcurrentDictionary<int, WeakReference> objectsById, ConcurrentDictionary<Guid, WeakReference> objectsByLoid, int id, Guid loid, DatabaseSettings dbSettings)
            where T : Object, new()
        {
            Object instance;

            if (objectsById.TryGetValue(id, out WeakReference weakReference))
            {
                instance = weakReference.Target as Object;
                if (instance != null)
                {
                    return instance;
                }
            }

            instance = new T { DbSettings = dbSettings };

            // With update checking off nothing is cached, so each call for the same Id gets a new,
            // unshared instance.
            if (!RuntimeSettings.CheckObjectsForUpdate)
            {
                return instance;
            }

            // One WeakReference is shared by both maps, so the two entries resolve to the same
            // object and die together.
            WeakReference instanceReference = new(instance);

            objectsById[id] = instanceReference;
            objectsByLoid[loid] = instanceReference;

            return instance;
        }

        /// <summary>
        /// Timer callback that reloads every live object in the id maps and raises OnAmended on
        /// each. It skips objects whose DatabaseName equals the model database's name; objects
        /// cached only by loid are not visited.
        /// </summary>
        private static void refreshObjects(object state)
        {
            if (!RuntimeSettings.CheckObjectsForUpdate)
            {
                return;
            }
            if (InBehaviorExecution)
            {
                return;
            }
            if (refreshObjectsOngoing)
            {
                return;
            }
            refreshObjectsOngoing = true;
            Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": started");
            try
            {
                List<WeakReference> weakReferences = [];
                // The live weak references are copied into a list first, so concurrent Get calls
                // that add entries do not disturb the loop. A target alive at copy time may be
                // collected before its turn, which is why the null check follows.
                weakReferences.AddRange(dbObjectsById.Values.SelectMany(dbObjectsValue => dbObjectsValue.Values, (dbObjectsValue, typeObjectsValues) => new { dbObjectsValue, typeObjectsValues }).SelectMany(a => a.typeObjectsValues.Values, (a, weakReference) => new { a, weakReference }).Where(a => a.weakReference.Target != null).Select(a => a.weakReference));

                foreach (WeakReference o in weakReferences)
                {
                    // Checked for each object, so a behavior that starts mid-pass stops the
                    // refresh at the next object; finally still clears the flag.
                    if (InBehaviorExecution)
                    {
                        Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": interrupted");
                        return;
                    }

                    Object target = o.Target as Object;
                    if (target == null)
                    {
                        continue;
                    }

                    if (Equals(target.DatabaseName, DatabaseSettings.ModelDatabase?.Name))
                    {
                        continue;
                    }
                    target.Refresh();
                    target.OnAmended();
                }
            }
            finally
            {
                refreshObjectsOngoing = false;
                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": finished");
            }
        }

        public static bool InBehaviorExecution
        {
            get { return inBehaviorExecution > 0; }
        }
        /// <summary>
        /// Start and Stop must be called in pairs; nested runs keep the count above zero until the
        /// outermost Stop.
        /// </summary>
        public static void StartBehaviorExecution()
        {
            inBehaviorExecution = inBehaviorExecution + 1;
        }
        public static void StopBehaviorExecution()
        {
            inBehaviorExecution = inBehaviorExecution - 1;
        }
        /// <summary>
        /// Timer callback that compares cached objects with the database. It returns without work
        /// while behaviors run, while a previous pass is still going, or while amended objects
        /// exist, so unsaved edits are not overwritten by ReadFromDatabase.
        /// </summary>
        private static void checkForUpdates(object state)
        {
            if (!RuntimeSettings.CheckObjectsForUpdate)
            {
                return;
            }
            if (InBehaviorExecution)
            {
                return;
            }
            if (checkForUpdatesOngoing)
            {
                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": check for updates ongoing");
                return;
            }
            checkForUpdatesOngoing = true;
            Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": started");

            try
            {
                Thread.CurrentThread.Name = MethodBase.GetCurrentMethod()?.Fullname();

                DateTime start = DateTime.Now;

                if (AmendedObjectsExist())
                {
                    Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": amended objects exist");
                    return;
                }

                // The keys are a snapshot, so databases added during the pass are picked up next
                // time. The model database is skipped by comparing its ToString(), the same form
                // used as the map key.
                foreach (string dbKey in getDbKeysByLoid())
                {
                    if (InBehaviorExecution)
                    {
                        Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": interrupted");
                        return;
                    }
                    if (Equals(dbKey, DatabaseSettings.ModelDatabase?.ToString()))
                    {
                        continue;
                    }

                    Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": " + dbKey);
                    // A failure in one database is swallowed, so the remaining databases are still
                    // checked.
                    try
                    {
                        checkDbObjectsByLoid(getDbObjectsByLoid(dbKey));
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }

                double duration = getTotalSecondsSince(start);
                if (duration < 3000)
                {
                    return;
                }

                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() +
                                    ", duration " + duration.ToString("#,##0") + " ms"); 
                // A slow pass ends with a forced collection, which lets unreferenced cached
                // objects die so the next pass drops their weak entries.
                GC.Collect();
            }
            finally
            {
                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": finished");
                checkForUpdatesOngoing = false;
            }
        }


        /// <summary>
        /// Checks each type's loid map for one database. A type whose check takes over 3 seconds
        /// has its whole map cleared, so later Get calls create and cache fresh instances and the
        /// next pass has less to check. Instances already handed out keep working but are no longer
        /// reached through the loid map.
        /// </summary>
        private static void checkDbObjectsByLoid(ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByType)
        {
            if (objectsByType == null)
            {
                return;
            }

            foreach (string key in getTypeKeysByLoid(objectsByType))
            {
                if (InBehaviorExecution)
                {
                    Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": interrupted");
                    return;
                }

                DateTime start = DateTime.Now;
                try
                {
                    ConcurrentDictionary<Guid, WeakReference> objectsByLoid = getTypeObjectsByLoid(objectsByType, key);
                    checkTypeObjectsByLoid(objectsByLoid);

                    if ((DateTime.Now - start).TotalSeconds > 3)
                    {
                        Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", " + key + ": " + objectsByLoid?.Count + " entries");

                        objectsByLoid?.Clear();
                        Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", " + key + ": cleared");
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
                finally
                {
                    // Runs in finally, so the duration is logged even for a type whose check
                    // threw.
                    MethodBase.GetCurrentMethod()?.LogDuration(start);
                }
            }
        }

        private static void checkDbObjectsById(ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> objectsByType)
        {
            if (objectsByType == null)
            {
                return;
            }

            foreach (string key in getTypeKeysById(objectsByType))
            {
                try
                {
                    ConcurrentDictionary<int, WeakReference> objectsById = getTypeObjectsById(objectsByType, key);
                    checkTypeObjectsById(objectsById);
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Removes entries whose target was collected and passes live ones to checkObject; the
        /// per-entry catch keeps one failing object from stopping the rest.
        /// </summary>
        private static void checkTypeObjectsByLoid(ConcurrentDictionary<Guid, WeakReference> objectsByLoid)
        {
            if (objectsByLoid == null)
            {
                return;
            }

            foreach (Guid loidKey in getLoidKeys(objectsByLoid))
            {
                if (InBehaviorExecution)
                {
                    Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": interrupted");
                    return;
                }

                try
                {
                    Object obj = getLoidObject(objectsByLoid, loidKey);
                    if (obj == null)
                    {
                        objectsByLoid.TryRemove(loidKey, out _);
                        continue;
                    }

                    checkObject(obj);
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }
        private static void checkTypeObjectsById(ConcurrentDictionary<int, WeakReference> objectsById)
        {
            if (objectsById == null)
            {
                return;
            }

            foreach (int idKey in getIdKeys(objectsById))
            {
                try
                {
                    Object obj = getIdObject(objectsById, idKey);
                    if (obj == null)
                    {
                        objectsById.TryRemove(idKey, out _);
                        continue;
                    }

                    checkObject(obj);
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Returns null for an unknown key, which checkDbObjectsByLoid treats as nothing to check.
        /// </summary>
        private static ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> getDbObjectsByLoid(string dbKey)
        {
            return !dbObjectsByLoid.TryGetValue(dbKey, out ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByType) ? null : objectsByType;
        }

        private static ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> getDbObjectsById(string dbKey)
        {
            return !dbObjectsById.TryGetValue(dbKey, out ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> objectsByType) ? null : objectsByType;
        }

        private static ConcurrentDictionary<Guid, WeakReference> getTypeObjectsByLoid(ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByType, string typeKey)
        {
            return !objectsByType.TryGetValue(typeKey, out ConcurrentDictionary<Guid, WeakReference> objectsByLoid) ? null : objectsByLoid;
        }

        private static ConcurrentDictionary<int, WeakReference> getTypeObjectsById(ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> objectsByType, string typeKey)
        {
            return !objectsByType.TryGetValue(typeKey, out ConcurrentDictionary<int, WeakReference> objectsById) ? null : objectsById;
        }

        /// <summary>
        /// A missing key and a collected target both give null; checkTypeObjectsByLoid removes the
        /// entry in either case.
        /// </summary>
        private static Object getLoidObject(ConcurrentDictionary<Guid, WeakReference> objectsByLoid, Guid loidKey)
        {
            return !objectsByLoid.TryGetValue(loidKey, out WeakReference weakReference) ? null : weakReference.Target as Object;
        }
        private static Object getIdObject(ConcurrentDictionary<int, WeakReference> objectsById, int idKey)
        {
            return !objectsById.TryGetValue(idKey, out WeakReference weakReference) ? null : weakReference.Target as Object;
        }

        /// <summary>
        /// ToList copies the keys, giving the caller a snapshot it can iterate while the dictionary
        /// changes.
        /// </summary>
        private static IEnumerable<string> getDbKeysByLoid()
        {
            return dbObjectsByLoid.Keys.ToList();
        }
        private static IEnumerable<string> getDbKeysById()
        {
            return dbObjectsById.Keys.ToList();
        }

        private static IEnumerable<string> getTypeKeysByLoid(ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByType)
        {
            return objectsByType.Keys.ToList();
        }
        private static IEnumerable<string> getTypeKeysById(ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> objectsByType)
        {
            return objectsByType.Keys.ToList();
        }

        private static IEnumerable<Guid> getLoidKeys(ConcurrentDictionary<Guid, WeakReference> objectsByLoid)
        {
            return objectsByLoid.Keys.ToList();
        }
        private static IEnumerable<int> getIdKeys(ConcurrentDictionary<int, WeakReference> objectsById)
        {
            return objectsById.Keys.ToList();
        }

        private static double getTotalSecondsSince(DateTime start)
        {
            return (DateTime.Now - start).TotalMilliseconds;
        }

        /// <summary>
        /// Deleted takes precedence: a deleted object is announced through OnDeleted and dropped
        /// from both maps, and changed is then ignored. A changed object is reloaded from the
        /// database before OnAmended is raised, so handlers see the new values.
        /// </summary>
        private static void checkObject(Object obj)
        {
            obj.Check(out bool deleted, out bool changed);
            if (deleted)
            {
                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", deleted: " + obj.ToIdString());
                obj.OnDeleted();
                RemoveObject(obj);
            }
            else
            {
                if (changed)
                {
                    Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ", updated: " + obj.ToIdString());
                    obj.ReadFromDatabase();
                    obj.OnAmended();
                }
            }
        }
    }
}
