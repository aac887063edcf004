using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Charis.Objects.Abstract
{
    /// <summary>
    /// Base of every persistent object. One instance stands for one row of DbTableName in
    /// DbSettings; the row is keyed by Id, or by Loid where the database uses Loid as primary key.
    /// The generated classes add their columns through the virtual members below.
    /// </summary>
    public abstract partial class Object
    {
        private IDictionary<string, object> persistentValues;
        private bool stored;
        private bool isDeleted;
        private int quietModeRequests;
        private int batchModeRequests;
        private bool amendedInBatch;
        private Object compositionOwner;

        public event EventHandler Amended;
        public event EventHandler Deleted;

        protected Object()
        {
            v_Id = new IntegerValue(this, "Id");
            v_Loid = new GuidValue(this, "Loid");
            v_CreatedOn = new InstantValue(this, "CreatedOn");
            v_UpdatedOn = new InstantValue(this, "UpdatedOn");
            v_SortKey = new IntegerValue(this, "SortKey");
        }

        public DatabaseSettings DbSettings { get; set; }

        public string DatabaseName => DbSettings?.Name;

        public string DbName => DatabaseName;

        public int? Id
        {
            get => v_Id._Value;
            set => v_Id._Value = value;
        }

        public IntegerValue v_Id { get; }

        public Guid? Loid
        {
            get => v_Loid._Value;
            set => v_Loid._Value = value;
        }

        public GuidValue v_Loid { get; }

        public DateTime? CreatedOn
        {
            get => v_CreatedOn._Value;
            set => v_CreatedOn._Value = value;
        }

        public InstantValue v_CreatedOn { get; }

        public DateTime? UpdatedOn
        {
            get => v_UpdatedOn._Value;
            set => v_UpdatedOn._Value = value;
        }

        public InstantValue v_UpdatedOn { get; }

        public int? SortKey
        {
            get => v_SortKey._Value;
            set => v_SortKey._Value = value;
        }

        public IntegerValue v_SortKey { get; }

        /// <summary>
        /// While true, values assigned to the value holders become their initial values, so
        /// loading does not count as amending.
        /// </summary>
        public bool Initializing { get; private set; }

        /// <summary>
        /// Value holders raise change notifications only after the object has been loaded or
        /// initialized.
        /// </summary>
        public bool FinishedLoading { get; private set; }

        /// <summary>
        /// Reads select AllColumnNames instead of ColumnNames once this is set.
        /// </summary>
        public bool ReadAllColumns { get; set; }

        /// <summary>
        /// The row the object was last loaded from. Assigning it loads the values.
        /// </summary>
        public IDictionary<string, object> PersistentValues
        {
            get => persistentValues;
            set
            {
                persistentValues = value;
                if (value == null)
                {
                    return;
                }

                stored = true;
                loadValues(value);
            }
        }

        public bool QuietMode => quietModeRequests > 0;

        public bool BatchMode => batchModeRequests > 0;

        public virtual string DbTableName => GetType().Name;

        public virtual string EntityName => GetType().Name;

        public virtual string EntityTechnicalName => GetType().Name;

        public virtual bool IsModelData => false;

        public void StartQuietMode()
        {
            quietModeRequests++;
        }

        public void StopQuietMode()
        {
            quietModeRequests--;
        }

        public void StartBatchMode()
        {
            batchModeRequests++;
        }

        /// <summary>
        /// Amendments remembered during the batch are announced once, when the outermost batch
        /// ends.
        /// </summary>
        public void StopBatchMode()
        {
            if (batchModeRequests == 0)
            {
                return;
            }

            batchModeRequests--;
            if (batchModeRequests > 0 || !amendedInBatch)
            {
                return;
            }

            amendedInBatch = false;
            // Within a batch of RuntimeSettings the announcement waits for that batch's end.
            if (RuntimeSettings.BatchMode)
            {
                RuntimeSettings.RegisterAmendedObject(this);
                return;
            }

            OnAmended();
        }

        public void RememberAmended()
        {
            amendedInBatch = true;
        }

        public virtual void OnAmended()
        {
            if (IsAmended())
            {
                ObjectService.AddAmendedObject(this);
            }
            else
            {
                ObjectService.RemoveAmendedObject(this);
            }

            Amended?.Invoke(this, EventArgs.Empty);
        }

        public void OnDeleted()
        {
            Deleted?.Invoke(this, EventArgs.Empty);
        }

        public void OnCompositionAmended(object sender, EventArgs e)
        {
            OnAmended();
        }

        public void OnCompositionDeleted(object sender, EventArgs e)
        {
            RefreshDynamicValues();
            OnAmended();
        }

        public virtual bool IsAmended()
        {
            return v_Id.IsAmended() || v_Loid.IsAmended() || v_CreatedOn.IsAmended() || v_UpdatedOn.IsAmended() || v_SortKey.IsAmended();
        }

        public virtual void ReinitValues()
        {
            v_Id.Reinit();
            v_Loid.Reinit();
            v_CreatedOn.Reinit();
            v_UpdatedOn.Reinit();
            v_SortKey.Reinit();
        }

        public virtual void ResetTransientValues()
        {
        }

        public virtual void InitializeNewObject()
        {
            var now = DateTime.Now;
            Loid = Guid.NewGuid();
            CreatedOn = now;
            UpdatedOn = now;
        }

        public virtual void DeepLoad()
        {
        }

        public virtual void DeepCopyFrom(Object source)
        {
        }

        /// <summary>
        /// Takes every stored value of the source, Id, Loid and timestamps included, without
        /// marking this object as stored. The source row is read completely first.
        /// </summary>
        public void CopyValuesFrom(Object source)
        {
            if (source == null)
            {
                return;
            }

            if (!source.ReadAllColumns)
            {
                source.ReadAllColumns = true;
                source.ReadFromDatabase();
            }

            if (source.PersistentValues == null)
            {
                return;
            }

            ReadAllColumns = true;
            loadValues(new Dictionary<string, object>(source.PersistentValues));
        }

        public virtual Object AddObjectFor(string attributeName)
        {
            return null;
        }

        public virtual void ExecuteSubsequentTasks()
        {
        }

        public virtual void ExecuteTasksAfterDeleting()
        {
        }

        protected virtual void WriteSingleValueCompositions()
        {
        }

        protected virtual void DeleteCompositions()
        {
        }

        protected virtual void RefreshDynamicValues()
        {
        }

        protected virtual void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            if (value.ContainsKey("Id")) v_Id.AssignValueQuietly(value["Id"], "Id");
            if (value.ContainsKey("Loid")) v_Loid.AssignValueQuietly(value["Loid"], "Loid");
            if (value.ContainsKey("CreatedOn")) v_CreatedOn.AssignValueQuietly(value["CreatedOn"], "CreatedOn");
            if (value.ContainsKey("UpdatedOn")) v_UpdatedOn.AssignValueQuietly(value["UpdatedOn"], "UpdatedOn");
            if (value.ContainsKey("SortKey")) v_SortKey.AssignValueQuietly(value["SortKey"], "SortKey");
        }

        /// <summary>
        /// Loid is the key itself where the database uses Loid as primary key, so it is assigned
        /// only in the other case.
        /// </summary>
        protected virtual void AddUpdateAssignments(List<string> assignments)
        {
            if (!loidIsKey)
            {
                AddUpdateAssignment(assignments, "Loid");
            }

            AddUpdateAssignment(assignments, "CreatedOn");
            AddUpdateAssignment(assignments, "UpdatedOn");
            AddUpdateAssignment(assignments, "SortKey");
        }

        protected virtual void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            AddDbParameter(parameters, "Loid", Loid);
            AddDbParameter(parameters, "CreatedOn", CreatedOn);
            AddDbParameter(parameters, "UpdatedOn", UpdatedOn);
            AddDbParameter(parameters, "SortKey", SortKey);
        }

        public virtual void UpdateFromXml(XmlNode node)
        {
        }

        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteElement("Loid", Loid);
        }

        protected void AddUpdateAssignment(List<string> assignments, string columnName)
        {
            assignments.Add(columnName.ToSqlAssignmentWithParameter());
        }

        protected void AddDbParameter(List<DbParameter> parameters, string columnName, string value)
        {
            parameters.Add(createDbParameter(settings, columnName, DbType.String, value));
        }

        protected void AddDbParameter(List<DbParameter> parameters, string columnName, bool? value)
        {
            parameters.Add(createDbParameter(settings, columnName, DbType.Boolean, value));
        }

        protected void AddDbParameter(List<DbParameter> parameters, string columnName, int? value)
        {
            parameters.Add(createDbParameter(settings, columnName, DbType.Int32, value));
        }

        protected void AddDbParameter(List<DbParameter> parameters, string columnName, decimal? value)
        {
            parameters.Add(createDbParameter(settings, columnName, DbType.Decimal, value));
        }

        protected void AddDbParameter(List<DbParameter> parameters, string columnName, Guid? value)
        {
            parameters.Add(createDbParameter(settings, columnName, DbType.Guid, value));
        }

        protected void AddDbParameter(List<DbParameter> parameters, string columnName, DateTime? value)
        {
            parameters.Add(createDbParameter(settings, columnName, DbType.DateTime, value));
        }

        protected void AddDbParameter(List<DbParameter> parameters, string columnName, TimeSpan? value)
        {
            parameters.Add(createDbParameter(settings, columnName, DbType.Time, value));
        }

        protected void AddDbParameter(List<DbParameter> parameters, string columnName, byte[] value)
        {
            parameters.Add(createDbParameter(settings, columnName, DbType.Binary, value));
        }

        /// <summary>
        /// A referenced object is stored by its Id.
        /// </summary>
        protected void AddDbParameter(List<DbParameter> parameters, string columnName, Object value)
        {
            parameters.Add(createDbParameter(settings, columnName, DbType.Int32, value?.Id));
        }

        protected void doNothing()
        {
        }

        /// <summary>
        /// Inserts a new object, or updates a stored one that is amended. With useComposition the
        /// single-value compositions are written as well.
        /// </summary>
        public void WriteToDatabase(bool useComposition = false)
        {
            bool written;
            if (!stored)
            {
                insert(false);
                written = true;
                compositionOwner?.RefreshDynamicValues();
            }
            else
            {
                written = IsAmended() && UpdateObjectInDatabase();
            }

            if (useComposition)
            {
                WriteSingleValueCompositions();
            }

            if (written)
            {
                ExecuteSubsequentTasks();
            }
        }

        /// <summary>
        /// Writes every column of a stored object; an object without a row is inserted, as the XML
        /// imports write new compositions and the key of a new object this way.
        /// </summary>
        public bool UpdateObjectInDatabase()
        {
            if (!stored)
            {
                insert(false);
                return true;
            }

            update();
            return true;
        }

        public void ForceCoreUpdateObjectInDatabase()
        {
            update();
        }

        /// <summary>
        /// Inserts the row as it is, its Id included, into the given database.
        /// </summary>
        public void ForceCoreInsertIntoDatabase(DatabaseSettings settings)
        {
            DbSettings = settings;
            insert(true);
        }

        /// <summary>
        /// Deletes the compositions, then the row, and takes the object out of the cache. An
        /// object without a row has no compositions to delete.
        /// </summary>
        public virtual void DeleteInDatabase()
        {
            if (isDeleted)
            {
                return;
            }

            isDeleted = true;
            if (stored)
            {
                DeleteCompositions();
                var parameters = keyParameters();
                Database.ExecuteTextCommandNonQuery(settings.ConnectionString(), $"delete from [{DbTableName}] where {keyCondition}", parameters.ToArray(), "delete " + DbTableName);
            }

            ObjectService.RemoveAmendedObject(this);
            RuntimeSettings.RemoveFromAmendedObjects(this);
            ObjectService.RemoveObject(this);
            ExecuteTasksAfterDeleting();
            OnDeleted();
        }

        /// <summary>
        /// Reads the row again, all columns if ReadAllColumns is set. A missing row changes nothing.
        /// </summary>
        public void ReadFromDatabase()
        {
            if (!stored)
            {
                return;
            }

            var columns = (ReadAllColumns ? GetType().GetAllColumnNames() : null) ?? GetType().GetColumnNames();
            var columnList = columns?.Any() == true ? string.Join(", ", columns.Select(x => $"x.[{x}]")) : "x.*";
            var row = Database.FetchAllRows(settings.ConnectionString(), $"select {columnList} from [{DbTableName}] x where x.{keyCondition}", keyParameters().ToArray()).FirstOrDefault();
            if (row == null)
            {
                return;
            }

            // A lazy load fills in what was not read: a value changed in memory keeps its change.
            foreach (var amended in row.Keys.Where(x => GetType().GetProperties().Where(p => p.Name == "v_" + x).Select(p => p.GetValue(this)).OfType<Value>().Any(v => v.IsAmended())).ToList())
            {
                row.Remove(amended);
            }

            PersistentValues = row;
        }

        public void Refresh()
        {
            if (!IsAmended())
            {
                ReadFromDatabase();
            }

            RefreshDynamicValues();
        }

        /// <summary>
        /// Compares the stored UpdatedOn with the one in memory.
        /// </summary>
        public void Check(out bool deleted, out bool changed)
        {
            deleted = false;
            changed = false;
            if (!stored)
            {
                return;
            }

            var row = Database.FetchAllRows(settings.ConnectionString(), $"select x.[UpdatedOn] from [{DbTableName}] x where x.{keyCondition}", keyParameters().ToArray()).FirstOrDefault();
            if (row == null)
            {
                deleted = true;
                return;
            }

            changed = !Equals(row["UpdatedOn"] as DateTime?, UpdatedOn);
        }

        public void AssureUptoDate()
        {
            Check(out _, out bool changed);
            if (changed && !IsAmended())
            {
                ReadFromDatabase();
            }
        }

        /// <summary>
        /// Stamps UpdatedOn and writes the object, so its subsequent tasks run and other clients
        /// see it changed.
        /// </summary>
        public void Touch()
        {
            v_UpdatedOn.AssignValueQuietly(DateTime.Now);
            WriteToDatabase();
            RefreshDynamicValues();
            OnAmended();
        }

        /// <summary>
        /// The value of the language-specific variant of the attribute for the language of the
        /// given user, or of the current user; the attribute itself where the variant is empty.
        /// </summary>
        public string GetLanguageString(string attributeName, string username = null)
        {
            var user = string.IsNullOrEmpty(username) ? CurrentUser(settings) : AssureUser(username, settings);
            var value = this.GetProperty(attributeName + user?.Language?.GetIsoCodeSuffix()) as string;
            return string.IsNullOrEmpty(value) ? this.GetProperty(attributeName) as string : value;
        }

        public bool IsGerman()
        {
            return RuntimeSettings.IsGerman;
        }

        public string ToIdString()
        {
            return $"{Id}.{GetType().Name}@{DbName}";
        }

        public string ToFullString()
        {
            return $"{this} ({ToIdString()})";
        }

        public override string ToString()
        {
            return $"{EntityName} {Id}";
        }

        /// <summary>
        /// A new child whose inverse attribute points at this object. This object is written
        /// first if it has no row yet, so the child can refer to its Id. The child's first write
        /// refreshes this object's dynamic values, so its composition lists show the child.
        /// </summary>
        public T NewComposition<T>(string inverseAttributeName) where T : Object, new()
        {
            if (!stored)
            {
                WriteToDatabase();
            }

            // The inverse is set before InitializeNewObject, which may read it (an event its ticket).
            return NewObject<T>(DbSettings, composition =>
            {
                composition.SetProperty(inverseAttributeName, this);
                composition.compositionOwner = this;
            });
        }

        protected T CompositionByValue<T>(string inverseAttributeName, string columnName, object value, DatabaseSettings settings = null) where T : Object, new()
        {
            if (!Id.HasValue)
            {
                return null;
            }

            settings ??= DbSettings;
            var condition = $"x.{inverseAttributeName.ToSqlEqualConditionWithParameter(Id)} and x.{columnName.ToSqlEqualConditionWithParameter(value)}";
            var parameters = new List<DbParameter> { createDbParameter(settingsOrDefault(settings), inverseAttributeName, Id) };
            if (value != null)
            {
                parameters.Add(createDbParameter(settingsOrDefault(settings), columnName, value));
            }

            return objectsUsingSql<T>(BuildSelectStatement(typeof(T), new TextCondition(condition)), settings, parameters.ToArray()).FirstOrDefault();
        }

        /// <summary>
        /// The first object with the value; further ones are deleted. A null value finds nothing.
        /// </summary>
        protected T ObjectByValueDeleteOthers<T>(string columnName, object value) where T : Object, new()
        {
            if (value == null)
            {
                return null;
            }

            var objects = ObjectsByValue<T>(columnName, value, DbSettings);
            foreach (var other in objects.Skip(1))
            {
                other.DeleteInDatabase();
            }

            return objects.FirstOrDefault();
        }

        private DatabaseSettings settings => settingsOrDefault(DbSettings);

        private bool loidIsKey => settings?.LoidAsPrimaryKey == true;

        private string keyCondition => (loidIsKey ? "Loid" : "Id").ToSqlAssignmentWithParameter();

        private List<DbParameter> keyParameters()
        {
            var parameters = new List<DbParameter>();
            if (loidIsKey)
            {
                AddDbParameter(parameters, "Loid", Loid);
            }
            else
            {
                AddDbParameter(parameters, "Id", Id);
            }

            return parameters;
        }

        private void loadValues(IDictionary<string, object> values)
        {
            Initializing = true;
            try
            {
                UpdateObjectFromPersistentValues(values);
            }
            finally
            {
                Initializing = false;
            }

            RefreshDynamicValues();
            FinishedLoading = true;
        }

        /// <summary>
        /// Brings UpdatedOn to the precision the database keeps, so Check compares equal values
        /// after a write.
        /// </summary>
        private void prepareWrite()
        {
            var now = DateTime.Now;
            if (!Loid.HasValue)
            {
                v_Loid.AssignValueQuietly(Guid.NewGuid());
            }

            if (!CreatedOn.HasValue)
            {
                v_CreatedOn.AssignValueQuietly(now);
            }

            var updatedOn = UpdatedOn ?? now;
            v_UpdatedOn.AssignValueQuietly(settings.IsSqlServer ? new SqlDateTime(updatedOn).Value : updatedOn.AddTicks(-(updatedOn.Ticks % TimeSpan.TicksPerMillisecond)));
        }

        private void insert(bool withId)
        {
            prepareWrite();
            var parameters = new List<DbParameter>();
            if (withId && Id.HasValue)
            {
                AddDbParameter(parameters, "Id", Id);
            }

            AddUpdateCommandParameters(parameters);
            var columns = string.Join(", ", parameters.Select(x => "[" + x.ParameterName.Substring(1) + "]"));
            var values = string.Join(", ", parameters.Select(x => x.ParameterName));
            var sql = $"insert into [{DbTableName}] ({columns}) values ({values})";
            var connectionString = settings.ConnectionString();

            if (withId && Id.HasValue && settings.IsSqlServer)
            {
                sql = $"set identity_insert [{DbTableName}] on; {sql}; set identity_insert [{DbTableName}] off";
            }

            if ((withId && Id.HasValue) || loidIsKey)
            {
                Database.ExecuteTextCommandNonQuery(connectionString, sql, parameters.ToArray(), "insert " + DbTableName);
            }
            else
            {
                sql += settings.IsSqlServer ? "; select cast(scope_identity() as int)" : "; select last_insert_rowid()";
                v_Id.AssignValueQuietly(Database.ExecuteTextCommandScalar(connectionString, sql, parameters.ToArray(), "insert " + DbTableName));
            }

            stored = true;
            isDeleted = false;
            FinishedLoading = true;

            // New rows are sorted after the existing ones.
            if (!SortKey.HasValue && Id.HasValue)
            {
                v_SortKey.AssignValueQuietly(Id);
                var sortKeyParameters = keyParameters();
                AddDbParameter(sortKeyParameters, "SortKey", SortKey);
                Database.ExecuteTextCommandNonQuery(connectionString, $"update [{DbTableName}] set {"SortKey".ToSqlAssignmentWithParameter()} where {keyCondition}", sortKeyParameters.ToArray(), "sort key " + DbTableName);
            }

            ReinitValues();
            ObjectService.RemoveAmendedObject(this);
        }

        private void update()
        {
            prepareWrite();
            var assignments = new List<string>();
            AddUpdateAssignments(assignments);
            var parameters = new List<DbParameter>();
            AddUpdateCommandParameters(parameters);
            if (!loidIsKey)
            {
                AddDbParameter(parameters, "Id", Id);
            }

            Database.ExecuteTextCommandNonQuery(settings.ConnectionString(), $"update [{DbTableName}] set {string.Join(", ", assignments)} where {keyCondition}", parameters.ToArray(), "update " + DbTableName);
            ReinitValues();
            ObjectService.RemoveAmendedObject(this);
        }

        private static DatabaseSettings settingsOrDefault(DatabaseSettings settings)
        {
            return settings ?? DatabaseSettings.UserDatabase;
        }

        private static DbParameter createDbParameter(DatabaseSettings settings, string name, object value)
        {
            switch (value)
            {
                case bool:
                    return createDbParameter(settings, name, DbType.Boolean, value);
                case int:
                    return createDbParameter(settings, name, DbType.Int32, value);
                case decimal:
                    return createDbParameter(settings, name, DbType.Decimal, value);
                case Guid:
                    return createDbParameter(settings, name, DbType.Guid, value);
                case DateTime:
                    return createDbParameter(settings, name, DbType.DateTime, value);
                case TimeSpan:
                    return createDbParameter(settings, name, DbType.Time, value);
                case byte[]:
                    return createDbParameter(settings, name, DbType.Binary, value);
                case Object obj:
                    return createDbParameter(settings, name, DbType.Int32, obj.Id);
                default:
                    return createDbParameter(settings, name, DbType.String, value?.ToString());
            }
        }

        /// <summary>
        /// SQLite keeps Guids and instants as text and times as ticks, and binary values as the
        /// hex text Database reads back.
        /// </summary>
        private static DbParameter createDbParameter(DatabaseSettings settings, string name, DbType type, object value)
        {
            if (settings.IsSqlite)
            {
                switch (value)
                {
                    case Guid guid:
                        value = guid.ToString("D");
                        type = DbType.String;
                        break;
                    case DateTime dateTime:
                        value = dateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                        type = DbType.String;
                        break;
                    case TimeSpan timeSpan:
                        value = timeSpan.Ticks;
                        type = DbType.Int64;
                        break;
                    case byte[] bytes:
                        value = "0x" + Convert.ToHexString(bytes).ToLowerInvariant();
                        type = DbType.String;
                        break;
                }
            }

            var parameter = SqlFactory.CreateDbParameter(settings, "@" + name, type);
            parameter.Value = value ?? DBNull.Value;
            if (type == DbType.Binary)
            {
                parameter.Size = -1;
            }

            return parameter;
        }
    }
}
