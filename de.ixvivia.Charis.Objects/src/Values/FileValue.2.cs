/*
 * Links an owning object to a stored file record, which it knows by Id, by Loid or as a loaded
 * File object. Setting a key stores only the key; the first read of _Value loads the record by Id,
 * or by Loid when there is no Id, and caches it. Replacing the file through _Value or
 * ValueAsFilePath raises OnValueAmended and then deletes the previous record from the database.
 * ValueAsFilePath reads a file from disk into a new record and links that.
 */
using System;
using System.IO;
using System.Reflection;
using Humanizer;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Charis.Objects.Values
{
    public class FileValue : Value
    {
        /// <summary>
        /// Makes the first assignment to Id or Loid a quiet load; after either has been set once,
        /// later assignments to both go through _Value and so notify and delete the replaced
        /// record.
        /// </summary>
        private bool valueInitialized;

        private Objects.File initialValue;
        private Objects.File fileValue;
        private int? idValue;
        private Guid? loidValue;

        private string initialName;
        private string name;

        public int ? Id
        {
            // A stored key wins over the loaded object's Id.
            get => idValue ?? fileValue?.Id;
            set
            {
                if (!valueInitialized)
                {
                    AssignValueQuietly(value);
                    valueInitialized = true;
                }
                else _Value = value is null ? null : Object.ObjectById<Objects.File>(value, Owner?.DbSettings);
            }
        }

        public Guid ? Loid
        {
            get => loidValue ?? fileValue?.Loid;
            set 
            {
                if (!valueInitialized)
                {
                    AssignValueQuietly(value);
                    valueInitialized = true;
                }
                else _Value = value is null ? null : Object.ObjectByLoid<Objects.File>(value, Owner?.DbSettings);
            }
        }

        public Objects.File _Value
        {
            get
            {
                // Lazy load: with no object yet, the record is fetched by Id first and by Loid
                // only when no Id is set.
                if (fileValue != null)
                    return fileValue;
                if (!idValue.HasValue && !loidValue.HasValue)
                    return null;

                // The loaded object goes through the File overload, which adopts it as the
                // baseline when its keys match, so loading alone does not count as an amendment;
                // if no record is found, the keys are cleared and null is returned.
                if (idValue.HasValue)
                    AssignValueQuietly(Object.ObjectById<Objects.File>(idValue, Owner?.DbSettings));
                else if (loidValue.HasValue)
                    AssignValueQuietly(Object.ObjectByLoid<Objects.File>(loidValue, Owner?.DbSettings));

                return fileValue;
            }
            set
            {
                // Reading _Value here may load the old record first, so it is known for the
                // deletion below.
                var oldValue = this._Value;
                this.AssignValueQuietly(value);
                var newValue = this.fileValue;
                if (oldValue.IsEqual(newValue))
                    return;
                OnValueAmended(oldValue, newValue);

                // The old record is deleted only after listeners have been told of the change.
                oldValue?.DeleteInDatabase();
            }
        }

        public virtual void AssignValueQuietly(object newValue, string attributeName = null)
        {
            if (newValue is null)
            {
                // Null clears the Id and any loaded object but leaves a stored Loid in place.
                AssignValueQuietly((int?)null);
            }
            else
            {
                switch (newValue)
                {
                    case int i:
                        AssignValueQuietly(i);
                        break;
                    case Guid g:
                        AssignValueQuietly(g);
                        break;
                    default:
                        throw new Exception(CastExceptionMessage(newValue, attributeName));
                }
            }
        }

        public virtual void AssignValueQuietly(Objects.File newValue)
        {
            if (Owner == null)
                return;
            lock (Owner)
            {
                if (Owner.Initializing)
                {
                    initialValue = newValue;
                    initialName = newValue?.ToString();
                }

                // Example: Id 5 was set during loading, so the baseline is null; the first read
                // loads record 5, its Id matches, and the baseline becomes that record, keeping
                // IsAmended false.
                if (fileValue is null && ((idValue.HasValue && newValue?.Id == idValue) || (loidValue.HasValue && newValue?.Loid == loidValue)))
                {
                    initialValue = newValue;
                    initialName = newValue?.ToString();
                }

                // All keys and the cached name follow the new object, so a null clears them all.
                fileValue = newValue;
                idValue = newValue?.Id;
                loidValue = newValue?.Loid;
                name = newValue?.ToString();
            }
        }

        public virtual void AssignValueQuietly(int ? newValue)
        {
            if (Owner == null)
                return;
            lock (Owner)
            {
                // During initialization the baseline is reset to null and filled in later by the
                // lazy load; the Loid is left untouched.
                if (Owner.Initializing)
                {
                    initialValue = null;
                    initialName = null;
                }

                idValue = newValue;
                fileValue = null;
                name = null;
            }
        }

        public virtual void AssignValueQuietly(Guid ? newValue)
        {
            if (Owner == null)
                return;
            lock (Owner)
            {
                if (Owner.Initializing)
                {
                    initialValue = null;
                    initialName = null;
                }

                // Works like the Id overload but sets the Loid, leaving any stored Id untouched.
                loidValue = newValue;
                fileValue = null;
                name = null;
            }
        }
        
        public string ValueAsFilePath
        {
            set
            {
                var oldValue = _Value;
                // An empty path unlinks the current file and removes its record; nothing happens
                // when no file is linked.
                if (string.IsNullOrEmpty(value))
                {
                    if (_Value is null)
                        return;

                    _Value?.DeleteInDatabase();
                    _Value = null;
                    Owner?.OnAmended();
                }
                else
                {
                    // Quotes are stripped so a quoted path works, and a relative path resolves
                    // against the current directory; a missing file throws with the full path.
                    string fullFilePath = Path.GetFullPath(value.Replace("\"", ""));
                    if (!File.Exists(fullFilePath))
                        throw new FileNotFoundException(null, fullFilePath);

                    // The new record is created in the user database, not in the owner's
                    // DbSettings.
                    var newValue = Object.NewObject<Objects.File>(DatabaseSettings.UserDatabase);
                    newValue.Name = Path.GetFileNameWithoutExtension(fullFilePath);
                    newValue.Extension = Path.GetExtension(fullFilePath);
                    // Size is stored as text with one decimal place, for example 1536 bytes gives
                    // 1.5 KB.
                    newValue.Size = new FileInfo(fullFilePath).Length.Bytes().Humanize("0.0");
                    newValue.Content = File.ReadAllBytes(fullFilePath);
                    // Saving first gives the record its Id and Loid before it is linked.
                    newValue.UpdateObjectInDatabase();
                    
                    Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {newValue.Id} - {fullFilePath}");
                    // Stored quietly and notified by hand below, including the owner's own
                    // OnAmended.
                    AssignValueQuietly(newValue);
                    
                    if (oldValue.IsEqual(newValue))
                        return;
                    
                    OnValueAmended(oldValue, newValue);
                    Owner?.OnAmended();
                    oldValue?.DeleteInDatabase();
                }
            }
        }

        public override string ToString()
        {
            return _Value?.ToString() ?? "";
        }

        public override bool IsAmended()
        {
            // Compares the loaded object with the baseline, so a key that is set but not yet
            // loaded counts as null here.
            return !Equals(fileValue, initialValue);
        }

        public override void Reinit()
        {
            if (Owner == null)
                return;
            lock (Owner)
            {
                initialValue = fileValue;
                initialName = fileValue?.ToString();
            }
        }

        /// <summary>
        /// Equals and GetHashCode read _Value, so both may load records from the database; a null
        /// on either side gives false, and a null value hashes to -1.
        /// </summary>
        public override bool Equals(object otherObject)
        {
            FileValue otherValue = otherObject as FileValue;
            if (otherValue == null)
                return false;

            if (otherValue._Value is null)
                return false;
            
            if (_Value is null)
                return false;

            return _Value.Equals(otherValue._Value);
        }

        public override int GetHashCode()
        {
            if (_Value is null)
                return -1;
            return _Value.GetHashCode();
        }

        public FileValue(Object obj, string attributeName)
            : base(obj, attributeName)
        {
        }
    }
}
