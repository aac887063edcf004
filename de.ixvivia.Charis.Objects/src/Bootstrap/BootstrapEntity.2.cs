/*
 * Ensures the database has a table for one entity. A missing table is created with the key and
 * bookkeeping columns; for an existing one, only the missing columns are added.
 * AssureDatabaseTable checks the name against a static table list that is loaded once and kept
 * until ResetExistingTables clears it, together with BootstrapAttribute's column cache.
 * createDatabaseTable builds SQLite or SQL Server DDL, choosing key columns by LoidAsPrimaryKey.
 * assureMandatoryColumns issues one alter table per missing column and appends each added name,
 * lowercased, to the cached column list, so later checks in the same run see it.
 */
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;

namespace de.ixvivia.Charis.Objects.Bootstrap
{
    public class BootstrapEntity : Abstract.Object
    {
        public string TechnicalName { get; set; }

        public string DatabaseTableName { get; set; }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            TechnicalName = (string)PersistentValues["TechnicalName"];
            DatabaseTableName = (string)PersistentValues["DatabaseTableName"];
        }

        public void AssureDatabaseTable(DatabaseSettings settings)
        {
            var startTime = DateTime.Now;
            try
            {
                if (string.IsNullOrEmpty(DatabaseTableName)) return;

                // Table names are compared lowercased. An existing table is only checked for the
                // mandatory columns here.
                var tableExists = GetExistingTablesCache(settings).Any(x => DatabaseTableName.ToLower().Equals(x.ToLower()));
                if (!tableExists) createDatabaseTable(settings);
                else assureMandatoryColumns(settings);
            }
            finally
            {
                // Exceptions pass through unwrapped, but the duration is still logged.
                Log.LogDuration(MethodBase.GetCurrentMethod(), startTime, TechnicalName);
            }
        }

        private static IList<string> existingTables;

        /// <summary>
        /// Call this when the schema may have changed, so that the next AssureDatabaseTable or
        /// GetExistingColumns reads tables and columns from the database again.
        /// </summary>
        public static void ResetExistingTables()
        {
            existingTables = null;
            BootstrapAttribute.ExistingColumnsCache = new Dictionary<string, IList<string>>();
        }

        public static IList<string> GetExistingTablesCache(DatabaseSettings settings)
        {
            if (existingTables != null) return existingTables;

            existingTables = Database.ExistingTables(settings);
            return existingTables;
        }

        private void assureMandatoryColumns(DatabaseSettings settings)
        {
            if (string.IsNullOrEmpty(DatabaseTableName)) return;

            var existingColumns = BootstrapAttribute.GetExistingColumns(DatabaseTableName, settings);
            var connectionString = settings.ConnectionString();

            // A missing Id is added as an identity primary key only when settings.LoidAsPrimaryKey
            // is set; with the flag off, a missing Id is left alone.
            if (settings.LoidAsPrimaryKey)
            {
                var idExists = existingColumns.Any(x => "id".Equals(x.ToLower()));
                if (!idExists)
                {
                    var sql = "alter table [" + DatabaseTableName + "] add [Id] int identity(1, 1) not null primary key";
                    Database.ExecuteScalar(connectionString, sql, "create column Id in table " + DatabaseTableName);
                    // The list is the one held in BootstrapAttribute.ExistingColumnsCache, so this
                    // entry stays visible to later column checks without a new query.
                    existingColumns.Add("id");
                }
            }

            var loidExists = existingColumns.Any(x => "loid".Equals(x.ToLower()));
            if (!loidExists)
            {
                // On SQLite the default is an empty string. Existing rows are then filled with
                // lowercased random hex in an 8-4-4-4-12 pattern; SQL Server fills them through
                // the newid() default.
                var sql = "alter table [" + DatabaseTableName + "] add [Loid] uniqueidentifier not null default " + (settings.IsSqlite ? "''" : "newid()");
                Database.ExecuteScalar(connectionString, sql, "create column Loid in table " + DatabaseTableName);
                if (settings.IsSqlite)
                    Database.ExecuteScalar(connectionString, "update [" + DatabaseTableName + "] set [Loid] = lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))", "fill column Loid in table " + DatabaseTableName);
                existingColumns.Add("loid");
            }


            var createdOnExists = existingColumns.Any(x => "createdon".Equals(x.ToLower()));
            if (!createdOnExists)
            {
                // As with Loid, SQLite fills existing rows with the local time by a separate
                // update, while SQL Server relies on the getdate() default.
                var sql = "alter table [" + DatabaseTableName + "] add [CreatedOn] datetime not null default " + (settings.IsSqlite ? "''" : "getdate()");
                Database.ExecuteScalar(connectionString, sql, "create column CreatedOn in table " + DatabaseTableName);
                if (settings.IsSqlite)
                    Database.ExecuteScalar(connectionString, "update [" + DatabaseTableName + "] set [CreatedOn] = datetime('now', 'localtime')", "fill column CreatedOn in table " + DatabaseTableName);
                existingColumns.Add("createdon");
            }


            var updatedOnExists = existingColumns.Any(x => "updatedon".Equals(x.ToLower()));
            if (!updatedOnExists)
            {
                var sql = "alter table [" + DatabaseTableName + "] add [UpdatedOn] datetime not null default " + (settings.IsSqlite ? "''" : "getdate()");
                Database.ExecuteScalar(connectionString, sql, "create column UpdatedOn in table " + DatabaseTableName);
                if (settings.IsSqlite)
                    Database.ExecuteScalar(connectionString, "update [" + DatabaseTableName + "] set [UpdatedOn] = datetime('now', 'localtime')", "fill column UpdatedOn in table " + DatabaseTableName);
                existingColumns.Add("updatedon");
            }

            var sortKeyExists = existingColumns.Any(x => "sortkey".Equals(x.ToLower()));
            if (!sortKeyExists)
            {
                // Existing rows get their Id as SortKey, so sorting by SortKey keeps Id order.
                var sql = "alter table [" + DatabaseTableName + "] add [SortKey] int";
                Database.ExecuteScalar(connectionString, sql, "create column SortKey in table " + DatabaseTableName);
                sql = "update[" + DatabaseTableName + "] set [SortKey] = [Id]";
                Database.ExecuteScalar(connectionString, sql, "update SortKey in table " + DatabaseTableName);
                existingColumns.Add("sortkey");
            }
        }

        private void createDatabaseTable(DatabaseSettings settings)
        {
            // New tables get the same columns that assureMandatoryColumns adds later: the key
            // columns, then CreatedOn, UpdatedOn and SortKey. Only the SQL Server variant declares
            // defaults for the dates.
            var sql = settings.IsSqlite
                ? "create table [" + DatabaseTableName + "] (" + getPrimaryKeyColumnsForSqlite(settings) + "[CreatedOn] datetime not null, " + "[UpdatedOn] datetime not null, " + "[SortKey] int)"
                : "create table [" + DatabaseTableName + "] (" + getPrimaryKeyColumnsForSqlServer(settings) + "[CreatedOn] datetime default ((getdate())) not null, " + "[UpdatedOn] datetime default ((getdate())) not null, " + "[SortKey] int null)";
            Database.ExecuteScalar(settings.ConnectionString(), sql, "create table " + DatabaseTableName);
        }

        private string getPrimaryKeyColumnsForSqlite(DatabaseSettings settings)
        {
            // With Loid as the key, the SQLite table has no Id column and no declared primary key.
            // Otherwise Id is an integer primary key that never hands out a deleted row's Id again.
            return settings.LoidAsPrimaryKey ? "[Loid] uniqueidentifier not null, " : "[Id] integer primary key autoincrement, " + "[Loid] uniqueidentifier not null, ";
        }

        private string getPrimaryKeyColumnsForSqlServer(DatabaseSettings settings)
        {
            return settings.LoidAsPrimaryKey ? "[Loid] uniqueidentifier default ((newid())) not null, " : "[Id] int identity (1,1) not null, " + "[Loid] uniqueidentifier default ((newid())) not null, ";
        }
    }
}
