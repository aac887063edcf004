/*
 * Attribute that links its owner to a stored File, held either as the loaded File or only as its
 * Id or Loid until the first read. Reading _Value loads the File lazily, preferring Id over Loid,
 * and caches it. Setting _Value raises an amendment event and deletes the replaced File from the
 * database. ValueAsFilePath imports a file from disk as a new File row. The quiet assigners store
 * without events and, during owner initialization, reset the baseline used by IsAmended.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using Humanizer;
using static de.ixvivia.Charis.Objects.Abstract.Object;
using File = de.ixvivia.Charis.Objects.Objects.File;

namespace de.ixvivia.Charis.Objects.Values;

public class FileValue : Value
{
    /// <summary>
    /// False until the first Id or Loid assignment; that first assignment only records the key,
    /// while later ones load the File and go through _Value.
    /// </summary>
    private bool valueInitialized;

    private File? initialValue;
    private File? fileValue;

    private int? idValue;
    private Guid? loidValue;

    private string? initialName;
    private string? name;

    public int? Id
    {
        // Works without loading the File: the stored key comes first, then the cached File's Id.
        get => idValue ?? fileValue?.Id;
        set
        {
            if (!valueInitialized)
            {
                AssignValueQuietly(value);
                valueInitialized = true;
            }
            else
            {
                // Later assignments load the File, so the change event fires and the previous File
                // is deleted from the database.
                _Value = value == null ? null : ObjectById<File>(value, Owner?.DbSettings);
            }
        }
    }

    public Guid? Loid
    {
        get => loidValue ?? fileValue?.Loid;
        set
        {
            if (!valueInitialized)
            {
                AssignValueQuietly(value);
                valueInitialized = true;
            }
            else
            {
                _Value = value == null ? null : ObjectByLoid<File>(value, Owner?.DbSettings);
            }
        }
    }

    public File? _Value
    {
        get
        {
            if (fileValue != null)
            {
                return fileValue;
            }

            if (idValue == null && loidValue == null)
            {
                return null;
            }

            // Id wins when both keys are set; the loaded File is cached by
            // AssignValueQuietly(File).
            if (idValue != null)
            {
                AssignValueQuietly(ObjectById<File>(idValue, Owner?.DbSettings));
            }
            else if (loidValue != null)
            {
                AssignValueQuietly(ObjectByLoid<File>(loidValue, Owner?.DbSettings));
            }

            return fileValue;
        }
        set
        {
            // Reading _Value first loads any pending key, so the quiet assignment below finds a
            // cached File and leaves the baseline alone.
            var oldFileValue = _Value;
            AssignValueQuietly(value);
            var newFileValue = fileValue;
            if (oldFileValue.IsEqual(newFileValue))
            {
                return;
            }

            OnValueAmended(oldFileValue, newFileValue);
            // The replaced File is removed from the database only after the event; assigning the
            // same File again deletes nothing.
            oldFileValue?.DeleteInDatabase();
        }
    }

    public virtual void AssignValueQuietly(object? newValue, string? attributeName = null)
    {
        switch (newValue)
        {
            case null:
                // Null clears the Id, the Loid and any cached File.
                AssignValueQuietly((int?)null);
                AssignValueQuietly((Guid?)null);
                break;
            case int intValue:
                AssignValueQuietly(intValue);
                break;
            case Guid guidValue:
                AssignValueQuietly(guidValue);
                break;
            default:
                // Only null, int and Guid are accepted here; a File passed as object lands in this
                // branch and throws.
                throw new Exception(CastExceptionMessage(newValue, attributeName));
        }
    }

    public virtual void AssignValueQuietly(File? newValue)
    {
        if (Owner == null) return;

        lock (Owner)
        {
            if (Owner.Initializing)
            {
                initialValue = newValue;
                initialName = newValue?.ToString();
            }

            // A key without a cached File means this call is the lazy load, so the loaded File
            // also becomes the baseline, and loading alone never counts as an amendment.
            if (idValue != null || loidValue != null)
            {
                if (fileValue == null)
                {
                    initialValue = newValue;
                    initialName = newValue?.ToString();
                }
            }

            fileValue = newValue;
            idValue = newValue?.Id;
            loidValue = newValue?.Loid;
            name = newValue?.ToString();
        }
    }

    public virtual void AssignValueQuietly(int? newValue)
    {
        if (Owner == null) return;

        lock (Owner)
        {
            if (Owner.Initializing)
            {
                initialValue = null;
                initialName = null;
            }

            idValue = newValue;
            // An Id alone drops the cached File but leaves the Loid as it is, so the getter tries
            // the Id first.
            fileValue = null;
            name = null;
        }
    }

    public virtual void AssignValueQuietly(Guid? newValue)
    {
        if (Owner == null) return;

        lock (Owner)
        {
            if (Owner.Initializing)
            {
                initialValue = null;
                initialName = null;
            }

            loidValue = newValue;
            // A Loid likewise clears the cache but keeps any Id, which still takes precedence on
            // the next read.
            fileValue = null;
            name = null;
        }
    }

    public string? ValueAsFilePath
    {
        set
        {
            var oldFileValue = _Value;

            if (string.IsNullOrEmpty(value))
            {
                // Clearing an attribute that is already empty does nothing; otherwise the stored
                // File is deleted, the value cleared and the owner marked amended.
                if (_Value == null) return;

                _Value?.DeleteInDatabase();
                _Value = null;
                Owner?.OnAmended();
                return;
            }

            // Quotes are removed before resolving to a full path, so a path pasted with quotes
            // still resolves.
            var sourceFileName = Path.GetFullPath(value.Replace("\"", ""));
            if (!System.IO.File.Exists(sourceFileName))
            {
                throw new FileNotFoundException(null, sourceFileName);
            }

            var newFileValue = NewObject<File>(DatabaseSettings.UserDatabase);
            newFileValue.Name = Path.GetFileNameWithoutExtension(sourceFileName);
            newFileValue.Extension = Path.GetExtension(sourceFileName);
            // The size is kept as humanized text, such as "1.5 KB" for 1536 bytes.
            newFileValue.Size = new System.IO.FileInfo(sourceFileName).Length.Bytes().Humanize("0.0");
            newFileValue.Content = System.IO.File.ReadAllBytes(sourceFileName);
            newFileValue.UpdateObjectInDatabase();
            Conf.Tracing.Log.Verbose(
                $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}: "
                + $"{newFileValue.Id} - {sourceFileName}"
            );

            AssignValueQuietly(newFileValue);

            if (oldFileValue.IsEqual(newFileValue))
            {
                return;
            }

            OnValueAmended(oldFileValue, newFileValue);
            Owner?.OnAmended();
            oldFileValue?.DeleteInDatabase();
        }
    }

    public override string? ToString()
    {
        return _Value?.ToString() ?? "";
    }

    public override bool IsAmended()
    {
        // Only the cached File is compared with the baseline; a key that was stored but never
        // loaded is not part of the comparison.
        return !Equals(fileValue, initialValue);
    }

    public override void Reinit()
    {
        if (Owner == null) return;

        lock (Owner)
        {
            initialValue = fileValue;
            initialName = fileValue?.ToString();
        }
    }


    public override bool Equals(object? otherObject)
    {
        var otherValue = otherObject as FileValue;
        return otherValue is { _Value: not null } && _Value != null &&
               _Value.Equals(otherValue._Value);
    }

    public override int GetHashCode()
    {
        return _Value == null ? -1 : _Value.GetHashCode();
    }

    public FileValue(Object obj, string attributeName, bool isTransient = false) : base(obj,
        attributeName, isTransient)
    {
    }
}
