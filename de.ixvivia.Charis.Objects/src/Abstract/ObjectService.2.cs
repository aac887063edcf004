/*
 * Keeps a process-wide identity cache of persistent Object instances, indexed per database
 * settings string and type full name by integer Id and by Guid Loid, holding each instance only
 * through a WeakReference. Get, GetById and GetByLoid return the cached instance for a row or
 * create one, then decide under the object's lock whether the row's values overwrite its
 * PersistentValues. Two timers started by the static constructor walk the cache in the background:
 * checkForUpdates asks each live Loid-indexed object whether it was deleted or updated, and
 * refreshObjects periodically refreshes every live Id-indexed object. Both passes stop while the
 * InBehaviorExecution counter is above zero, and the update check skips its run while any amended
 * object is registered. Separate lists of amended objects and amended value keys, each guarded by
 * its own lock, let callers track pending changes and be notified of the value count.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Abstract;

public static class ObjectService
{
   /// <summary>
   /// Raised with the new number of amended values, only when AddAmendedValue or RemoveAmendedValue
   /// actually changed the list; it is invoked outside the lock, so a handler may call back into
   /// these methods.
   /// </summary>
   public static event AmendedObjectsCountEventHandler AmendedValuesCountChanged;
   /// <summary>
   /// Set while refreshObjects runs, so a timer tick that arrives during a pass returns at once;
   /// cleared in its finally block.
   /// </summary>
   private static bool refreshObjectsOngoing;
   /// <summary>
   /// Nesting counter: StartBehaviorExecution and StopBehaviorExecution are meant to be called in
   /// pairs, and any value above zero makes the background passes skip or abort.
   /// </summary>
   private static int inBehaviorExecution;
   /// <summary>
   /// Same guard as refreshObjectsOngoing, for checkForUpdates.
   /// </summary>
   private static bool checkForUpdatesOngoing;
   /// <summary>
   /// Kept in static fields so the timers stay referenced for the life of the process; a
   /// System.Threading.Timer with no reference left can be collected.
   /// </summary>
   private static Timer checkForUpdatesTimer;
   private static Timer refreshObjectsTimer;

   /// <summary>
   /// Database settings string, then type full name, then Id, mapping to a weak reference so cached
   /// objects can still be garbage collected. Filled only by GetById through assureObject.
   /// </summary>
   private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>>> dbObjectsById =
       [];

   /// <summary>
   /// Same database and type levels keyed by Loid; GetByLoid fills it alone, while GetById fills it
   /// together with the Id index using the same WeakReference instance.
   /// </summary>
   private static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>>>
       dbObjectsByLoid = [];

   /// <summary>
   /// Registered amended objects; while any exist, checkForUpdates skips its whole pass.
   /// </summary>
   private static readonly IList<Object> amendedObjects = new List<Object>();

   /// <summary>
   /// Keys of amended values, without duplicates; its size is the count AmendedValuesCountChanged
   /// reports.
   /// </summary>
   private static readonly IList<string> amendedValues = new List<string>();

   static ObjectService()
   {
      // With update checking switched off no timers are created, so neither background pass ever
      // runs.
      if (!RuntimeSettings.CheckObjectsForUpdate)
      {
         return;
      }

      // The timers are held in static fields. The first check runs after 4 s, then every 6.5 s.
      checkForUpdatesTimer = new Timer(checkForUpdates);
      checkForUpdatesTimer.Change(4000, 6500);
      refreshObjectsTimer = new Timer(refreshObjects);
      // Refresh first runs after 20 minutes (1,200,000 ms) and then every hour (3,600,000 ms).
      refreshObjectsTimer.Change(1000 * 60 * 20, 1000 * 60 * 60);
   }

   public static void AddAmendedObject(Object obj)
   {
      lock (amendedObjects)
      {
         // Adding twice is a no-op, so the list holds each object once and a single
         // RemoveAmendedObject takes it out.
         if (amendedObjects.Contains(obj))
         {
            return;
         }

         amendedObjects.Add(obj);
         var count = amendedObjects.Count;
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
         var count = amendedObjects.Count;
      }
   }

   /// <summary>
   /// Adds a key once; adding "a" twice raises the event only for the first call, with count 1.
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

      // Invoked after the lock is released, with the count captured inside it.
      AmendedValuesCountChanged?.Invoke(count);
   }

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

      AmendedValuesCountChanged?.Invoke(count);
   }

   /// <summary>
   /// Read under the same lock as the add and remove methods.
   /// </summary>
   public static bool AmendedObjectsExist()
   {
      lock (amendedObjects)
      {
         return amendedObjects.Any();
      }
   }

   /// <summary>
   /// Drops the object from both indexes of its database and type. It touches neither index when
   /// DbSettings is null or renders empty, and returns before the Loid index when the Id index has
   /// the database but not the type, or the object has no Id.
   /// </summary>
   public static void RemoveObject(Object obj)
   {
      var dbKey = obj.DbSettings?.ToString();

      if (string.IsNullOrEmpty(dbKey))
      {
         return;
      }

      if (dbObjectsById.TryGetValue(dbKey, out var objectsByType))
      {
         var objectsByTypeKey = obj.GetType().FullName;
         if (string.IsNullOrEmpty(objectsByTypeKey))
         {
            return;
         }

         if (!objectsByType.TryGetValue(objectsByTypeKey, out var objectsById))
         {
            return;
         }

         if (obj.Id == null)
         {
            return;
         }

         objectsById.TryRemove(obj.Id.Value, out _);
      }

      // The key is read again here so the Loid removal still runs when the Id index has no entry
      // for this database.
      dbKey = obj.DbSettings?.ToString();

      if (string.IsNullOrEmpty(dbKey))
      {
         return;
      }

      if (!dbObjectsByLoid.TryGetValue(dbKey, out _))
      {
         return;
      }

      var objectsByType1 = dbObjectsByLoid[dbKey];
      var objectsByTypeKey1 = obj.GetType().FullName;
      if (string.IsNullOrEmpty(objectsByTypeKey1))
      {
         return;
      }

      if (!objectsByType1.TryGetValue(objectsByTypeKey1, out var objectsByLoid))
      {
         return;
      }

      if (obj.Loid == null)
      {
         return;
      }

      objectsByLoid.TryRemove(
         obj.Loid.Value
         , out _);
   }

   /// <summary>
   /// Looks up a Loid in the cache only, never creating an instance; any null argument, empty key
   /// or missing level yields null.
   /// </summary>
   public static Object GetFromCache(
       DatabaseSettings dbSettings
       , Type type
       , Guid? loid)
   {
      if (dbSettings == null)
      {
         return null;
      }

      if (type == null)
      {
         return null;
      }

      if (loid == null)
      {
         return null;
      }

      var dbKey = dbSettings.ToString();

      if (string.IsNullOrEmpty(dbKey))
      {
         return null;
      }

      if (!dbObjectsByLoid.TryGetValue(dbKey, out var objectsByType1))
      {
         return null;
      }

      var objectsByTypeKey1 = type.FullName;

      if (string.IsNullOrEmpty(objectsByTypeKey1))
      {
         return null;
      }

      if (!objectsByType1.TryGetValue(objectsByTypeKey1, out var objectsByLoid))
      {
         return null;
      }

      if (!objectsByLoid.TryGetValue(loid.Value, out var objectReference))
      {
         return null;
      }

      // A value from GetValue that is not an Object also comes back as null through the as cast.
      return objectReference.GetValue() as Object;
   }

   /// <summary>
   /// Same lookup over the Id index.
   /// </summary>
   public static Object GetFromCache(DatabaseSettings dbSettings,
                                     Type type,
                                     int? id)
   {
      if (dbSettings == null)
      {
         return null;
      }

      if (type == null)
      {
         return null;
      }

      if (id == null)
      {
         return null;
      }

      var dbKey = dbSettings.ToString();

      if (string.IsNullOrEmpty(dbKey))
      {
         return null;
      }

      if (!dbObjectsById.TryGetValue(dbKey, out var objectsByType))
      {
         return null;
      }

      var objectsByTypeKey = type.FullName;

      if (string.IsNullOrEmpty(objectsByTypeKey))
      {
         return null;
      }

      if (!objectsByType.TryGetValue(objectsByTypeKey, out var objectsById))
      {
         return null;
      }

      if (!objectsById.TryGetValue(id.Value, out var objectReference))
      {
         return null;
      }

      return objectReference.GetValue() as Object;
   }

   public static T Get<T>(
       DatabaseSettings dbSettings
       , IDictionary<string, object> values) where T : Object, new()
   {
      if (dbSettings == null)
      {
         throw new Exception("database settings is null");
      }

      // The database setting picks the index: Loid as primary key goes through GetByLoid only,
      // otherwise GetById registers the object under both Id and Loid.
      return dbSettings.LoidAsPrimaryKey ? GetByLoid<T>(dbSettings, values) : GetById<T>(dbSettings, values);
   }

   public static T GetByLoid<T>(DatabaseSettings dbSettings, IDictionary<string, object> values) where T : Object, new()
   {
      if (dbSettings == null)
      {
         throw new Exception("database settings is null");
      }

      var dbKey = dbSettings.ToString();

      if (string.IsNullOrEmpty(dbKey))
      {
         return null;
      }

      // Missing database and type levels are created on demand, so the first row of a type sets up
      // its dictionaries.
      if (!dbObjectsByLoid.TryGetValue(dbKey, out var objectsByType))
      {
         objectsByType = new ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>>();
         dbObjectsByLoid.TryAdd(dbKey, objectsByType);
      }

      var objectsByTypeKey = typeof(T).FullName;

      if (string.IsNullOrEmpty(objectsByTypeKey))
      {
         return null;
      }

      if (!objectsByType.TryGetValue(objectsByTypeKey, out var objectsByLoid))
      {
         objectsByLoid = new ConcurrentDictionary<Guid, WeakReference>();
         objectsByType.TryAdd(objectsByTypeKey, objectsByLoid);
      }

      // The row must contain a "Loid" entry holding a boxed Guid; a missing key or a value of
      // another type throws.
      var loid = (Guid)values["Loid"];

      var obj = (T)assureObjectByLoid<T>(objectsByLoid, loid, dbSettings);

      // Locking the instance makes concurrent reads of the same row decide one at a time whether
      // to overwrite its values.
      lock (obj)
      {
         // A freshly created instance has no Loid yet, so it always takes the row's values.
         if (obj.Loid == null)
         {
            obj.PersistentValues = values;

            return obj;
         }

         // Unsaved local changes are kept instead of the database row.
         if (obj.Dirty)
         {
            return obj;
         }

         // A cached instance newer than the row keeps its values: with UpdatedOn 10:05 cached and
         // 10:00 in the row, the row is ignored; when the row's UpdatedOn is null the comparison
         // is false and the row is applied.
         if (obj.UpdatedOn != null)
         {
            var valuesUpdatedOn = values["UpdatedOn"] as DateTime?;

            if (obj.UpdatedOn.Value > valuesUpdatedOn)
            {
               return obj;
            }
         }

         obj.PersistentValues = values;

         return obj;
      }
   }

   public static T GetById<T>(DatabaseSettings dbSettings, IDictionary<string, object> values) where T : Object, new()
   {
      if (dbSettings == null)
      {
         throw new Exception("database settings is null");
      }

      var dbKey = dbSettings.ToString();

      if (string.IsNullOrEmpty(dbKey))
      {
         return null;
      }

      if (!dbObjectsById.TryGetValue(dbKey, out var objectsByType))
      {
         objectsByType = [];
         dbObjectsById.TryAdd(dbKey, objectsByType);
      }

      // Both indexes get their levels here because assureObject registers a new instance under the
      // Id and the Loid.
      if (!dbObjectsByLoid.TryGetValue(dbKey, out var objectsByType1))
      {
         objectsByType1 = [];
         dbObjectsByLoid.TryAdd(dbKey, objectsByType1);
      }

      var objectsByTypeKey = typeof(T).FullName;

      if (string.IsNullOrEmpty(objectsByTypeKey))
      {
         return null;
      }

      if (!objectsByType.TryGetValue(objectsByTypeKey, out var objectsById))
      {
         objectsById = [];
         objectsByType.TryAdd(objectsByTypeKey, objectsById);
      }

      if (!objectsByType1.TryGetValue(objectsByTypeKey, out var objectsByLoid))
      {
         objectsByLoid = [];
         objectsByType1.TryAdd(objectsByTypeKey, objectsByLoid);
      }

      // The row needs both an int "Id" and a Guid "Loid" entry.
      var id = (int)values["Id"];
      var loid = (Guid)values["Loid"];

      var obj = (T)assureObject<T>(objectsById, objectsByLoid, id, loid, dbSettings);

      lock (obj)
      {
         if (obj.Id == null)
         {
            obj.PersistentValues = values;

            return obj;
         }

         if (obj.Dirty)
         {
            return obj;
         }

         // For a non-negative Id, an instance that reports itself amended also keeps its values.
         if (obj.Id >= 0)
         {
            if (obj.IsAmended())
            {
               return obj;
            }
         }

         // Same newer-wins rule as in GetByLoid.
         if (obj.UpdatedOn != null)
         {
            var valuesUpdatedOn = (values["UpdatedOn"] as DateTime?);

            if (obj.UpdatedOn.Value > valuesUpdatedOn)
            {
               return obj;
            }
         }

         obj.PersistentValues = values;

         return obj;
      }
   }

   /// <summary>
   /// Returns the live instance cached under the Loid, or creates one bound to dbSettings and
   /// caches it.
   /// </summary>
   private static Object assureObjectByLoid<T>(
       ConcurrentDictionary<Guid, WeakReference> objectsByLoid
       , Guid loid
       , DatabaseSettings dbSettings)
       where T : Object, new()
   {
      Object obj;
      if (objectsByLoid.TryGetValue(loid, out var weakReference))
      {
         obj = weakReference.Target as Object;
         if (obj != null)
         {
            return obj;
         }
      }

      obj = new T { DbSettings = dbSettings };
      // If the entry exists with a dead target, TryAdd fails and the dead entry is replaced by the
      // new instance.
      var newReference = new WeakReference(obj);
      // When no entry existed at lookup but another thread added one since, TryAdd fails,
      // weakReference is null and the new instance is returned without being cached.
      if (!objectsByLoid.TryAdd(loid, newReference) && weakReference != null)
      {
         objectsByLoid.TryUpdate(loid, newReference, weakReference);
      }

      return obj;
   }

   /// <summary>
   /// Looks up by Id but registers a new instance under both the Id and the Loid.
   /// </summary>
   private static Object assureObject<T>(
       ConcurrentDictionary<int, WeakReference> objectsById
       , ConcurrentDictionary<Guid, WeakReference> objectsByLoid
       , int id
       , Guid loid
       , DatabaseSettings dbSettings)
       where T : Object, new()
   {
      Object obj;
      if (objectsById.TryGetValue(id, out var weakReference))
      {
         obj = weakReference.Target as Object;
         if (obj != null)
         {
            return obj;
         }
      }

      // A dead entry under this Id is replaced by the new instance.
      obj = new T { DbSettings = dbSettings };
      // With update checking off, new instances enter neither index, so each later lookup of the
      // same row creates another instance.
      if (!RuntimeSettings.CheckObjectsForUpdate)
      {
         return obj;
      }

      var deadReference = weakReference;
      weakReference = new WeakReference(obj);
      // Both indexes receive the same WeakReference; an existing entry is swapped only if it still
      // holds the dead reference found under the Id, which is also the comparand used for the Loid
      // index.
      if (!objectsById.TryAdd(id, weakReference) && deadReference != null)
      {
         objectsById.TryUpdate(id, weakReference, deadReference);
      }

      if (!objectsByLoid.TryAdd(loid, weakReference) && deadReference != null)
      {
         objectsByLoid.TryUpdate(loid, weakReference, deadReference);
      }

      return obj;
   }

   /// <summary>
   /// Timer callback that reloads every live object in the Id index and raises its amended
   /// notification.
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

      Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: started");

      try
      {
         var objects = new List<WeakReference>();
         // Flattens the database, type and Id levels into one list of weak references whose target
         // was alive at this moment, so the loop does not walk the live dictionaries.
         objects.AddRange(dbObjectsById.Values.SelectMany(dbObjectsValue => dbObjectsValue.Values, (dbObjectsValue, typeObjectsValues) => new { dbObjectsValue, typeObjectsValues }).SelectMany(a => a.typeObjectsValues.Values, (a, weakReference) => new { a, weakReference }).Where(a => a.weakReference.Target != null).Select(a => a.weakReference));

         foreach (var o in objects)
         {
            if (InBehaviorExecution)
            {
               Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: interrupted");
               return;
            }

            // The target can be collected between the snapshot and here, so it is tested again.
            if (!(o.Target is Object obj))
            {
               continue;
            }

            // Objects of the model database, matched by name, are skipped.
            if (Equals(obj.DatabaseName,
                       DatabaseSettings.ModelDatabase?.Name))
            {
               continue;
            }

            obj.Refresh();

            obj.OnAmended();
         }
      }
      finally
      {
         refreshObjectsOngoing = false;

         Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: finished");
      }
   }


   public static bool InBehaviorExecution => inBehaviorExecution > 0;

   public static void StartBehaviorExecution()
   {
      inBehaviorExecution++;
   }

   public static void StopBehaviorExecution()
   {
      inBehaviorExecution--;
   }

   /// <summary>
   /// Timer callback that walks the Loid index database by database and checks each live object for
   /// deletion or change.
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
         Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: check for updates ongoing");

         return;
      }

      checkForUpdatesOngoing = true;

      Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: started");

      try
      {
         Thread.CurrentThread.Name = MethodBase.GetCurrentMethod()?.Fullname();

         var start = DateTime.Now;

         // Any registered amended object postpones the whole pass to a later tick.
         if (AmendedObjectsExist())
         {
            Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: amended objects exist");

            return;
         }

         // Keys are copied to a list first, so databases added during the pass are not visited
         // until the next one.
         foreach (var dbKey in getDbKeysByLoid())
         {
            if (InBehaviorExecution)
            {
               Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: interrupted");

               return;
            }

            // Here the model database is matched through its settings string, the same form as the
            // index keys.
            if (Equals(dbKey,
                       DatabaseSettings.ModelDatabase?.ToString()))
            {
               continue;
            }

            Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {dbKey}");

            // A failure in one database is caught so the loop goes on with the next key.
            try
            {
               checkDbObjectsByLoid(getDbObjectsByLoid(dbKey));
            }
            catch (Exception)
            {

            }
         }

         // The value is in milliseconds, so 3000 means three seconds: a 1,200 ms pass returns
         // quietly, a 4,500 ms pass is logged and followed by a full garbage collection.
         var time = getTotalSecondsSince(start);

         if (time < 3000)
         {
            return;
         }

         Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}, duration {time:#,##0} ms");

         GC.Collect();

      }
      finally
      {
         Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: finished");

         checkForUpdatesOngoing = false;
      }
   }

   /// <summary>
   /// Checks every type dictionary of one database, type by type, timing each one.
   /// </summary>
   private static void checkDbObjectsByLoid(ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByType)
   {
      if (objectsByType == null)
      {
         return;
      }

      foreach (var typeKey in getTypeKeysByLoid(objectsByType))
      {
         if (InBehaviorExecution)
         {
            Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: interrupted");

            return;
         }

         var start = DateTime.Now;

         try
         {
            var objectsByLoid = getTypeObjectsByLoid(objectsByType, typeKey);

            checkTypeObjectsByLoid(objectsByLoid);

            // A type whose check took over three seconds has all its Loid entries cleared, so
            // later passes find nothing for it until GetByLoid or GetById adds objects again; the
            // Id index is left as it is.
            if ((DateTime.Now - start).TotalSeconds > 3)
            {
               Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}, {typeKey}: {objectsByLoid?.Count} entries");

               objectsByLoid?.Clear();

               Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}, {typeKey}: cleared");
            }
         }
         catch (Exception exception)
         {
         }
         finally
         {
            var method = MethodBase.GetCurrentMethod();
            if (method != null)
            {
               // Logged in finally so the duration is recorded even when the check throws.
               Log.LogDuration(method, start, null, null);
            }
         }
      }
   }

   /// <summary>
   /// Id-index counterpart of checkDbObjectsByLoid, with no interruption test and no timing or
   /// clearing.
   /// </summary>
   private static void checkDbObjectsById(ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> objectsByType)
   {
      if (objectsByType == null)
      {
         return;
      }

      foreach (var typeKey in getTypeKeysById(objectsByType))
      {
         try
         {
            checkTypeObjectsById(getTypeObjectsById(objectsByType, typeKey));
         }
         catch (Exception)
         {

         }
      }
   }

   private static void checkTypeObjectsByLoid(ConcurrentDictionary<Guid, WeakReference> objectsByLoid)
   {
      if (objectsByLoid == null)
      {
         return;
      }

      // Iterates a key snapshot so removing dead entries inside the loop does not disturb the
      // enumeration.
      foreach (var objectsByLoidKey in getLoidKeys(objectsByLoid))
      {
         if (InBehaviorExecution)
         {
            Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: interrupted");

            return;
         }

         try
         {
            var obj = getLoidObject(objectsByLoid, objectsByLoidKey);

            // A collected target, or a key removed meanwhile, drops the entry from this index.
            if (obj == null)
            {
               objectsByLoid.TryRemove(objectsByLoidKey, out _);

               continue;
            }

            checkObject(obj);
         }
         catch (Exception exception)
         {

         }
      }
   }

   /// <summary>
   /// Same as checkTypeObjectsByLoid over an Id dictionary, but without testing
   /// InBehaviorExecution.
   /// </summary>
   private static void checkTypeObjectsById(ConcurrentDictionary<int, WeakReference> objectsById)
   {
      if (objectsById == null)
      {
         return;
      }

      foreach (var objectsByIdKey in getIdKeys(objectsById))
      {
         try
         {
            var obj = getIdObject(objectsById, objectsByIdKey);

            if (obj == null)
            {
               objectsById.TryRemove(objectsByIdKey, out _);

               continue;
            }

            checkObject(obj);
         }
         catch (Exception exception)
         {

         }
      }
   }

   /// <summary>
   /// These lookup helpers return null for a missing key, which the check methods treat as nothing
   /// to do.
   /// </summary>
   private static ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> getDbObjectsByLoid(string dbKey)
   {
      return dbObjectsByLoid.TryGetValue(dbKey, out var value) ? value : null;
   }

   private static ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> getDbObjectsById(string dbKey)
   {
      return dbObjectsById.TryGetValue(dbKey, out var value) ? value : null;
   }

   private static ConcurrentDictionary<Guid, WeakReference> getTypeObjectsByLoid(
      ConcurrentDictionary<string, ConcurrentDictionary<Guid, WeakReference>> objectsByType,
      string typeKey)
   {
      return objectsByType.TryGetValue(typeKey, out var value) ? value : null;
   }

   private static ConcurrentDictionary<int, WeakReference> getTypeObjectsById(
      ConcurrentDictionary<string, ConcurrentDictionary<int, WeakReference>> objectsByType,
      string typeKey)
   {
      return objectsByType.TryGetValue(typeKey, out var value) ? value : null;
   }

   /// <summary>
   /// Null when the key is gone or the target was collected.
   /// </summary>
   private static Object getLoidObject(ConcurrentDictionary<Guid, WeakReference> objectsByLoid, Guid loidKey)
   {
      return objectsByLoid.TryGetValue(loidKey, out var objectReference) ? objectReference.Target as Object : null;
   }

   private static Object getIdObject(ConcurrentDictionary<int, WeakReference> objectsById, int idKey)
   {
      return objectsById.TryGetValue(idKey, out var objectReference) ? objectReference.Target as Object : null;
   }


   /// <summary>
   /// The key lists are copies; later changes to the dictionaries do not affect them.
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

   /// <summary>
   /// Returns the elapsed time in milliseconds, so 2.5 s gives 2500.
   /// </summary>
   private static double getTotalSecondsSince(DateTime start)
   {
      return (DateTime.Now - start).TotalMilliseconds;
   }

   /// <summary>
   /// Asks the object whether its row was deleted or updated. Deleted takes precedence: it raises
   /// OnDeleted and removes the object from both indexes. An update reloads it from the database
   /// and raises OnAmended, and with neither flag set nothing happens.
   /// </summary>
   private static void checkObject(Object obj)
   {
      obj.Check(out var deleted, out var updated);

      if (deleted)
      {
         Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}, deleted: {obj.ToIdString()}");
         obj.OnDeleted();

         RemoveObject(obj);

         return;
      }

      if (!updated)
      {
         return;
      }

      Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}, updated: {obj.ToIdString()}");

      obj.ReadFromDatabase();

      obj.OnAmended();
   }
}
