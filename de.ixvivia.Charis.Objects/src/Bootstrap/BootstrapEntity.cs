/*
 * Makes sure an entity's table exists and carries the columns stored objects need: Loid,
 * CreatedOn, UpdatedOn, SortKey and, depending on LoidAsPrimaryKey, Id. AssureDatabaseTable looks
 * the table up in a static list of existing tables. A missing table is created in one statement,
 * and an existing one gets any missing columns added by ALTER TABLE. Column names come from
 * BootstrapAttribute's shared cache, and ResetExistingTables clears both caches so the next calls
 * read the schema again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

        public bool? ReferencedByLOID { get; set; }
        /// <summary>
        /// Loaded once by GetExistingTablesCache and shared by all instances until
        /// ResetExistingTables sets it back to null.
        /// </summary>
        private static IList<string> existingTables;

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            this.TechnicalName = (string)this.PersistentValues["TechnicalName"];
            this.DatabaseTableName = (string)this.PersistentValues["DatabaseTableName"];
            this.ReferencedByLOID = (bool?)this.PersistentValues["ReferencedByLOID"];
        }

        public void AssureDatabaseTable(DatabaseSettings settings)
        {
            var startTime = DateTime.Now;
            try
            {
                // Empty names are skipped, and so are names containing ']', because every
                // statement wraps the name in square brackets.
                if (string.IsNullOrEmpty(this.DatabaseTableName))
                {
                    return;
                }

                if (this.DatabaseTableName.Contains(']'))
                {
                    return;
                }

                // The table lookup ignores case. A table created here returns at once, so the
                // column check runs only for tables that already existed.
                if (!GetExistingTablesCache(settings).Any(x => DatabaseTableName!.ToLower().Equals(x.ToLower())))
                {
                    this.createDatabaseTable(settings);
                    return;
                }

                this.assureMandatoryColumns(settings);
            }
            finally
            {
                // Timed in finally, so early returns and failures are logged too. Unlike in
                // BootstrapAttribute, exceptions pass through unwrapped.
                Log.LogDuration(MethodBase.GetCurrentMethod(), startTime, this.TechnicalName);
            }
        }

        public static void ResetExistingTables()
        {
            existingTables = null;
            BootstrapAttribute.ExistingColumnsCache = new Dictionary<string, IList<string>>();
        }

        /// <summary>
        /// Only the first call queries the database. Later calls return the same list until
        /// ResetExistingTables is called.
        /// </summary>
        public static IList<string> GetExistingTablesCache(DatabaseSettings settings)
        {
            if (existingTables != null)
            {
                return existingTables;
            }

            existingTables = Database.ExistingTables(settings);
            return existingTables;
        }

        private void assureMandatoryColumns(DatabaseSettings settings)
        {
            if (string.IsNullOrEmpty(this.DatabaseTableName))
            {
                return;
            }

            // The cached list is extended in place with each column added below, so later checks
            // here and in BootstrapAttribute see it without a new query.
            var existingColumns = BootstrapAttribute.GetExistingColumns(DatabaseTableName!, settings);
            var connectionString = settings.ConnectionString();
            // An Id column is added here only when LoidAsPrimaryKey is set, as an identity primary
            // key counting from 1.
            if (settings.LoidAsPrimaryKey)
            {
                if (!existingColumns.Any(x => "id".Equals(x.ToLower())))
                {
                    var statement = "alter table [" + this.DatabaseTableName + "] add [Id] int identity(1, 1) not null primary key";
                    Database.ExecuteScalar(connectionString, statement, "create column Id in table " + this.DatabaseTableName);
                    existingColumns.Add("id");
                }
            }
            

            if (!existingColumns.Any(x => "loid".Equals(x.ToLower())))
            {
                // The default lets SQL Server fill the new not-null column for rows that already
                // exist; SQLite takes no function as default there, so its rows are filled after.
                var statement = "alter table [" + this.DatabaseTableName + "] add [Loid] uniqueidentifier not null default " + (settings.IsSqlite ? "''" : "newid()");
                Database.ExecuteScalar(connectionString, statement, "create column Loid in table " + this.DatabaseTableName);
                // The fill gives each row a lowercase hex string in 8-4-4-4-12 form: randomblob(4)
                // yields 8 hex digits, randomblob(2) yields 4 and randomblob(6) yields 12.
                if (settings.IsSqlite)
                    Database.ExecuteScalar(connectionString, "update [" + this.DatabaseTableName + "] set [Loid] = lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))", "fill column Loid in table " + this.DatabaseTableName);
                existingColumns.Add("loid");
            }
            

            if (!existingColumns.Any(x => "createdon".Equals(x.ToLower())))
            {
                // As with Loid, SQL Server fills existing rows from getdate(). SQLite gets an
                // empty default and then the local current time.
                var statement = "alter table [" + this.DatabaseTableName + "] add [CreatedOn] datetime not null default " + (settings.IsSqlite ? "''" : "getdate()");
                Database.ExecuteScalar(connectionString, statement, "create column CreatedOn in table " + this.DatabaseTableName);
                if (settings.IsSqlite)
                    Database.ExecuteScalar(connectionString, "update [" + this.DatabaseTableName + "] set [CreatedOn] = datetime('now', 'localtime')", "fill column CreatedOn in table " + this.DatabaseTableName);
                existingColumns.Add("createdon");
            }

            if (!existingColumns.Any(x => "updatedon".Equals(x.ToLower())))
            {
                var statement = "alter table [" + this.DatabaseTableName + "] add [UpdatedOn] datetime not null default " + (settings.IsSqlite ? "''" : "getdate()");
                Database.ExecuteScalar(connectionString, statement, "create column UpdatedOn in table " + this.DatabaseTableName);
                if (settings.IsSqlite)
                    Database.ExecuteScalar(connectionString, "update [" + this.DatabaseTableName + "] set [UpdatedOn] = datetime('now', 'localtime')", "fill column UpdatedOn in table " + this.DatabaseTableName);
                existingColumns.Add("updatedon");
            }

            // SortKey is nullable and starts out equal to Id, so existing rows keep their Id order
            // when sorted by it.
            if (!existingColumns.Any(x => "sortkey".Equals(x.ToLower())))
            {
                var statement = "alter table [" + this.DatabaseTableName + "] add [SortKey] int";
                Database.ExecuteScalar(connectionString, statement, "create column SortKey in table " + this.DatabaseTableName);
                statement = "update[" + this.DatabaseTableName + "] set [SortKey] = [Id]";
                Database.ExecuteScalar(connectionString, statement, "update SortKey in table " + this.DatabaseTableName);
                existingColumns.Add("sortkey");
            }
        }

        /// <summary>
        /// On SQLite, CreatedOn and UpdatedOn have no default, so inserts must supply them; on SQL
        /// Server they default to getdate(). The key fragment ends in ", " so it joins directly
        /// onto the CreatedOn column.
        /// </summary>
        private void createDatabaseTable(DatabaseSettings settings)
        {
            var statement = settings.IsSqlite ?
                "create table [" + this.DatabaseTableName + "] (" + getPrimaryKeyColumnsForSqlite(settings) + "[CreatedOn] datetime not null, [UpdatedOn] datetime not null, [SortKey] int)" :
                "create table [" + this.DatabaseTableName + "] (" + getPrimaryKeyColumnsForSqlServer(settings) + "[CreatedOn] datetime default ((getdate())) not null, [UpdatedOn] datetime default ((getdate())) not null, [SortKey] int null)";
            
            Database.ExecuteScalar(settings.ConnectionString(), statement, "create table " + this.DatabaseTableName);
        }

        private string getPrimaryKeyColumnsForSqlite(DatabaseSettings settings)
        {
            // In SQLite an "integer primary key" column aliases the rowid, so Id values are
            // assigned automatically; autoincrement keeps the Id of a deleted row from being
            // handed out again, as SQL Server's identity does.
            return settings.LoidAsPrimaryKey ? "[Loid] uniqueidentifier not null, " : "[Id] integer primary key autoincrement, [Loid] uniqueidentifier not null, ";
        }

        /// <summary>
        /// Without LoidAsPrimaryKey, Id is an identity column starting at 1 with step 1. In both
        /// cases Loid defaults to newid().
        /// </summary>
        private string getPrimaryKeyColumnsForSqlServer(DatabaseSettings settings)
        {
            return settings.LoidAsPrimaryKey ? "[Loid] uniqueidentifier default ((newid())) not null, " : "[Id] int identity (1,1) not null, [Loid] uniqueidentifier default ((newid())) not null, ";
        }
    }
}
