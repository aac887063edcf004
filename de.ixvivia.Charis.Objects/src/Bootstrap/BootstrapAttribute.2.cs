/*
 * Holds the schema metadata of one attribute and makes sure the table named by TableName has a
 * column for it. UpdateObjectFromPersistentValues must fill the properties before
 * AssureDatabaseColumn runs. AssureDatabaseColumn drops attributes that need no stored column and
 * calls assureDatabaseColumn once, or once per language. assureDatabaseColumn checks the table's
 * column list, which is fetched once per table and held in the static ExistingColumnsCache. Only
 * for a missing name does it call createDatabaseColumn, which maps AttributeType to an SQL type
 * through getDatabaseType and issues an alter table statement.
 */
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Charis.Objects.Bootstrap
{
    public class BootstrapAttribute : Abstract.Object
    {
        public string TechnicalName { get; set; }

        public string AttributeType { get; set; }

        public int? MaximumCardinality { get; set; }

        public int? InverseAttribute { get; set; }

        public int? InverseAttributeTarget { get; set; }

        public bool? RunCodeForValue { get; set; }

        public bool? Transient { get; set; }

        public string TableName { get; set; }

        public bool? LanguageSpecific { get; set; }

        /// <summary>
        /// Composition means an inverse attribute is set but no inverse attribute target;
        /// AssureDatabaseColumn creates no column for such attributes.
        /// </summary>
        public bool IsComposition()
        {
            return InverseAttribute.HasValue && !InverseAttributeTarget.HasValue;
        }

        /// <summary>
        /// Static cache from table name to column names, shared by all instances and by
        /// BootstrapEntity. BootstrapEntity replaces it in ResetExistingTables and adds names to
        /// the cached lists. Keys use the default case-sensitive comparer.
        /// </summary>
        public static IDictionary<string, IList<string>> ExistingColumnsCache = new Dictionary<string, IList<string>>();

        private IList<Language> allLanguages;

        public IList<Language> AllLanguages
        {
            get
            {
                if (allLanguages != null) return allLanguages;

                // If loading throws, a fixed list of six languages is cached in its place, so
                // later reads never retry the load.
                try
                {
                    allLanguages = LanguageBase.AllObjects();
                }
                catch
                {
                    allLanguages = new List<Language>() {
                        new Language() { Id = 1, Name = "English", IsoCode = "en" },
                        new Language() { Id = 2, Name = "German", IsoCode = "de" },
                        new Language() { Id = 3, Name = "French", IsoCode = "fr" },
                        new Language() { Id = 4, Name = "Spanish", IsoCode = "es" },
                        new Language() { Id = 5, Name = "Italian", IsoCode = "it" },
                        new Language() { Id = 6, Name = "Portuguese", IsoCode = "pt" }
                    };
                }

                return allLanguages;
            }
        }

        public void AssureDatabaseColumn(DatabaseSettings settings)
        {
            var startTime = DateTime.Now;
            try
            {
                // No column is made for compositions, transient attributes or values run by code.
                // MaximumCardinality must be exactly 1, so null also returns. Both names must be
                // set; the finally block still logs these early returns.
                if (IsComposition()) return;
                if (Transient == true) return;
                if (RunCodeForValue == true) return;

                if (MaximumCardinality != 1) return;

                if (TechnicalName == null) return;
                if (TableName == null) return;

                // Language-specific attributes get one column per language, named TechnicalName
                // plus that language's IsoCodeSuffix; all others get one column named
                // TechnicalName.
                if (LanguageSpecific != true)
                {
                    assureDatabaseColumn(settings, TechnicalName);
                    return;
                }

                try
                {
                    foreach (var language in AllLanguages)
                    {
                        var columnName = TechnicalName + language.IsoCodeSuffix;
                        assureDatabaseColumn(settings, columnName);
                    }
                }
                catch (Exception)
                {
                    // If listing languages or creating any suffixed column throws, every
                    // DatabaseProperty row is deleted and one unsuffixed column is ensured
                    // instead. Suffixed columns already added stay in place.
                    Database.ExecuteNonQuery("delete from [DatabaseProperty]");
                    assureDatabaseColumn(settings, TechnicalName);
                }
            }
            catch (Exception e)
            {
                // Other failures are rethrown wrapped in an exception whose message is this
                // method's name.
                throw new Exception(MethodBase.GetCurrentMethod()?.Name ?? "", e);
            }
            finally
            {
                Log.LogDuration(MethodBase.GetCurrentMethod(), startTime, TechnicalName);
            }
        }

        /// <summary>
        /// The database is queried only on the first request for a table name. Later requests get
        /// the cached list until ResetExistingTables replaces the cache.
        /// </summary>
        public static IList<string> GetExistingColumns(string tableName, DatabaseSettings settings)
        {
            if (!ExistingColumnsCache.ContainsKey(tableName))
            {
                ExistingColumnsCache.Add(tableName, Database.ExistingColumns(tableName, settings));
            }

            return ExistingColumnsCache[tableName];
        }

        private void assureDatabaseColumn(DatabaseSettings settings, string technicalName)
        {
            if (string.IsNullOrEmpty(TableName)) return;

            var existingColumns = GetExistingColumns(TableName, settings);
            // Both sides are lowercased, so an existing column Remark matches remark.
            var columnExists = existingColumns.Any(x => technicalName.ToLower().Equals(x.ToLower()));
            if (columnExists) return;

            createDatabaseColumn(settings, technicalName);
        }

        /// <summary>
        /// The base call runs first, since the values are read from PersistentValues. Each cast
        /// needs a null or a value boxed as exactly that type.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            TechnicalName = (string)PersistentValues["TechnicalName"];
            AttributeType = (string)PersistentValues["AttributeType"];
            MaximumCardinality = (int?)PersistentValues["MaximumCardinality"];
            InverseAttribute = (int?)PersistentValues["InverseAttribute"];
            InverseAttributeTarget = (int?)PersistentValues["InverseAttributeTarget"];
            RunCodeForValue = (bool?)PersistentValues["RunCodeForValue"];
            Transient = (bool?)PersistentValues["Transient"];
            TableName = (string)PersistentValues["TableName"];
            LanguageSpecific = (bool?)PersistentValues["LanguageSpecific"];
        }

        private void createDatabaseColumn(DatabaseSettings settings, string technicalName)
        {
            if (technicalName == null) return;
            if (TableName == null) return;
            if (AttributeType == null) return;

            var databaseType = getDatabaseType(settings, AttributeType);

            if (string.IsNullOrEmpty(technicalName)) return;
            if (string.IsNullOrEmpty(databaseType)) return;

            // For example, table Customer, technical name Remark and AttributeType Memo on SQL
            // Server give: alter table [Customer] add [Remark] nvarchar(max).
            var sql = $"alter table [{TableName}] add [{technicalName}] {databaseType}";
            Database.ExecuteScalar(settings.ConnectionString(), sql, "add column " + technicalName + " to table " + TableName);
        }

        private static string getDatabaseType(DatabaseSettings settings, string attributeType)
        {
            if (string.IsNullOrEmpty(attributeType)) return null;

            switch (attributeType)
            {
                case "Bytes":
                    return "varbinary(max)";
                case "Boolean":
                    return "bit";
                case "Guid":
                case "ReferenceByLoid":
                    return "uniqueidentifier";
                case "Instant":
                    return "datetime";
                case "Date":
                    return "date";
                case "Time":
                    return "time";
                case "Integer":
                case "ReferenceById":
                    return "int";
                case "File":
                    return RuntimeSettings.LoidAsPrimaryKey ? "uniqueidentifier" : "int";
                case "Real":
                    return "numeric(20, 10)";
                case "Memo":
                    return settings.IsSqlite ? "text" : "nvarchar(max)";
                case "KeyboardShortcut":
                    return "nvarchar(100)";
                case "Url":
                case "EmailAddress":
                case "PhoneNumber":
                    return "nvarchar(4000)";
                case "Geography":
                    return "geography";
                default:
                    return "nvarchar(4000)";
            }
        }
    }
}
