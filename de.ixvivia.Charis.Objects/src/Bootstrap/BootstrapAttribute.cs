/*
 * Adds a database column for each stored, single-valued attribute whose table lacks one, using
 * ALTER TABLE. AssureDatabaseColumn first filters out attributes that get no column of their own.
 * A plain attribute then gets one column named TechnicalName, and a language-specific one gets a
 * column per language. Column names are read once per table into the static ExistingColumnsCache,
 * which BootstrapEntity also reads, extends and resets. getDatabaseType turns the attribute type
 * into a SQL Server or SQLite column type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Conf;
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
        /// An attribute is a composition when it names an inverse attribute but no inverse target:
        /// InverseAttribute = 7 with InverseAttributeTarget null gives true, while both set or
        /// InverseAttribute null gives false.
        /// </summary>
        public bool IsComposition()
        {
            if (InverseAttribute.HasValue)
            {
                return InverseAttributeTarget.HasValue == false;
            }

            return false;
        }


        private IList<Language> allLanguages;

        public IList<Language> AllLanguages
        {
            get
            {
                if (this.allLanguages != null)
                {
                    return this.allLanguages;
                }

                // If loading the languages throws, a fixed list of six languages is used and
                // cached instead, so later reads do not retry the load.
                try
                {
                    allLanguages = LanguageBase.AllObjects(null);
                }
                catch
                {
                    allLanguages = new List<Language>
                    {
                        new Language {Id = 1, Name = "English", IsoCode = "en"},
                        new Language {Id = 2, Name = "German", IsoCode = "de"},
                        new Language {Id = 3, Name = "French", IsoCode = "fr"},
                        new Language {Id = 4, Name = "Spanish", IsoCode = "es"},
                        new Language {Id = 5, Name = "Italian", IsoCode = "it"},
                        new Language {Id = 6, Name = "Portuguese", IsoCode = "pt"}
                    };
                }

                return this.allLanguages;
            }
        }

        public void AssureDatabaseColumn(DatabaseSettings settings)
        {
            // Taken before the checks so that the duration logged in finally also covers the early
            // returns.
            var startTime = DateTime.Now;
            try
            {
                // None of the early returns below touches the database. Compositions, transient
                // attributes and those with RunCodeForValue get no column, and only a
                // MaximumCardinality of exactly 1 passes, so null (read as 0) or 2 is skipped.
                if (IsComposition())
                {
                    return;
                }

                if (Transient.GetValueOrDefault())
                {
                    return;
                }

                if (RunCodeForValue.GetValueOrDefault())
                {
                    return;
                }

                if (MaximumCardinality.GetValueOrDefault() != 1)
                {
                    return;
                }

                if (this.TechnicalName == null)
                {
                    return;
                }

                if (this.TableName == null)
                {
                    return;
                }

                // A null LanguageSpecific counts as false, which gives a single column named
                // exactly TechnicalName.
                if (!LanguageSpecific.GetValueOrDefault())
                {
                    this.assureDatabaseColumn(settings, this.TechnicalName);
                    return;
                }

                try
                {
                    // Each language gets its own column, named TechnicalName followed by that
                    // language's IsoCodeSuffix.
                    foreach (var language in AllLanguages)
                    {
                        var columnName = this.TechnicalName + language.IsoCodeSuffix;
                        this.assureDatabaseColumn(settings, columnName);
                    }
                }
                catch (Exception)
                {
                    // If reading the languages or creating a per-language column fails, the column
                    // with the bare TechnicalName is still assured before the original exception
                    // is rethrown.
                    this.assureDatabaseColumn(settings, this.TechnicalName);
                    throw;
                }
            }
            catch (Exception e)
            {
                // Any failure leaves this method as an Exception whose message is the method name,
                // with the original as its inner exception.
                throw new Exception(MethodBase.GetCurrentMethod()?.Name ?? "", e);
            }
            finally
            {
                Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), startTime, this.TechnicalName);
            }
        }

        /// <summary>
        /// Keyed by table name exactly as passed, so differently cased spellings of one table get
        /// separate entries. BootstrapEntity appends lowercase names to these lists after creating
        /// mandatory columns.
        /// </summary>
        public static IDictionary<string, IList<string>> ExistingColumnsCache =
            new Dictionary<string, IList<string>>();

        /// <summary>
        /// The database is queried only the first time a table is asked for. Later calls return the
        /// same list object, so changes made to it are seen by every caller until
        /// ResetExistingTables replaces the dictionary.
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
            if (string.IsNullOrEmpty(this.TableName))
            {
                return;
            }

            // The comparison ignores case, so an existing column "title" satisfies technicalName
            // "Title".
            if (GetExistingColumns(TableName, settings).Any(x => technicalName.ToLower().Equals(x.ToLower())))
            {
                return;
            }
            this.createDatabaseColumn(settings, technicalName);
        }

        /// <summary>
        /// The base call runs first, then each property is copied from PersistentValues under its
        /// own name. A value boxed as another type, such as a long for MaximumCardinality, makes
        /// the cast throw InvalidCastException, while null gives a null property.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            this.TechnicalName = (string)this.PersistentValues["TechnicalName"];
            this.AttributeType = (string)this.PersistentValues["AttributeType"];
            this.MaximumCardinality = (int?)this.PersistentValues["MaximumCardinality"];
            this.InverseAttribute = (int?)this.PersistentValues["InverseAttribute"];
            this.InverseAttributeTarget = (int?)this.PersistentValues["InverseAttributeTarget"];
            this.RunCodeForValue = (bool?)this.PersistentValues["RunCodeForValue"];
            this.Transient = (bool?)this.PersistentValues["Transient"];
            this.TableName = (string)this.PersistentValues["TableName"];
            this.LanguageSpecific = (bool?)this.PersistentValues["LanguageSpecific"];
        }

        private void createDatabaseColumn(DatabaseSettings settings, string technicalName)
        {
            if (technicalName == null)
            {
                return;
            }

            if (this.TableName == null)
            {
                return;
            }

            if (this.AttributeType == null)
            {
                return;
            }

            // Names are wrapped in square brackets in the statement, so any name containing ']' is
            // skipped rather than built into it.
            if (technicalName.Contains(']') || this.TableName.Contains(']'))
            {
                return;
            }

            var databaseType = getDatabaseType(settings, this.AttributeType!);
            if (string.IsNullOrEmpty(technicalName))
            {
                return;
            }

            if (string.IsNullOrEmpty(databaseType))
            {
                return;
            }

            // For table "Person", name "Age" and type "Integer" this yields: alter table [Person]
            // add [Age] int. No default or not-null clause is added.
            string statement = $"alter table [{this.TableName}] add [{technicalName}] {databaseType}";
            Database.ExecuteScalar(settings.ConnectionString(), statement,
                "add column " + technicalName + " to table " + this.TableName);
        }

        /// <summary>
        /// Types not listed, including misspelled ones, fall back to nvarchar(4000). Only a null or
        /// empty type gives null, which makes createDatabaseColumn skip the column.
        /// </summary>
        private static string getDatabaseType(DatabaseSettings settings, string attributeType)
        {
            if (string.IsNullOrEmpty(attributeType))
            {
                return null;
            }

            switch (attributeType)
            {
                case "Bytes":
                    return "varbinary(max)";

                case "Boolean":
                    return "bit";

                case "Guid":
                    return "uniqueidentifier";

                case "Instant":
                    return "datetime";

                case "Date":
                    return "date";

                case "Time":
                    return "time";

                case "Integer":
                    return "int";

                case "File":
                    // This follows RuntimeSettings.LoidAsPrimaryKey, not the settings parameter:
                    // uniqueidentifier when it is set, otherwise int.
                    return RuntimeSettings.LoidAsPrimaryKey ? "uniqueidentifier" : "int";

                case "ReferenceById":
                    return "int";

                case "ReferenceByLoid":
                    return "uniqueidentifier";

                case "Real":
                    return "numeric(20, 10)";

                case "Memo":
                    return settings.IsSqlite ? "text" : "nvarchar(max)";

                case "KeyboardShortcut":
                    return "nvarchar(100)";

                case "Url":
                    return "nvarchar(4000)";

                case "EmailAddress":
                    return "nvarchar(4000)";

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
