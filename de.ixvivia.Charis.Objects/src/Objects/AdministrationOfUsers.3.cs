using System;
using System.Collections.Generic;
using System.Data.Common;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Linq;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// The organisation of access rights to Charis hi5 users. Most sites will have administration of users by one person, and this person does not see any users at all.
    /// </summary>
    abstract public partial class AdministrationOfUsersBase
    {
        #region static access

        /// <summary>
        /// Maps the ids of all Objects of the specilized class AdministrationOfUsers to a string.
        /// Can be used in generic enumerations in the user interface.
        /// </summary>
        /// <param name="inverseAttributeName">reduces the selection to objects that reference the current one</param>
        /// <param name="inverseAttributeTarget">reduces the selection to objects that reference the current one. This object can be complete itself or temporary as long as the id is set</param>
        /// <returns>A string to text map</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object, or has no id, gives a null id, so the filter then
            // matches rows where the column is null.
            int? inverseId = (inverseAttributeTarget as Object)?.Id;
            // Rows without an id are skipped; the key joins the display text and the technical id
            // so that records with the same text stay apart.
            var map = (string.IsNullOrEmpty(inverseAttributeName)
                    ? (AllObjects())
                    : (ObjectsByValue(inverseAttributeName, inverseId)))
                .Where(x => x.Id.HasValue)
                .ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
            return map;
        }

        /// <summary>
        /// Selects all Objecs of type AdministrationOfUsers.
        /// </summary>
        /// <param name="settings">parameters for the database connection to be used. If null is provided, the current value of CurrentDbSettingsReadOnly is used.</param>
        /// <returns>Where the members are filled with the attributes of the datasets.</returns>
        public static new IList<AdministrationOfUsers> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<AdministrationOfUsers>(settings);
        }

        /// <summary>
        /// Selects all Objecs of type AdministrationOfUsers.
        /// </summary>
        /// <param name="additionalJoins">Is inserted into the from clause after the FROM AdministrationOfUsersTable x.</param>
        /// <param name="additionalConditions">Is inserted in the where clause as 'and ' {additionalConditions}, so it probably contains additional conditions.</param>
        /// <param name="knownUpTo">Only objects that are different from the next version on are returned</param>
        /// <param name="knownUpToId">Used together with knownUpTo when there are more objects with same UpdatedOn value</param>
        /// <returns>Where the members are filled with the attributes of the datasets.</returns>
        public static IList<AdministrationOfUsers> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows in UpdatedOn, then Id order; callers page on by passing the
            // last UpdatedOn and Id as knownUpTo and knownUpToId.
            var sql =
            $"select top 10\r\n" +
            $"    {GetColumnNamesAsString("x")} \r\n" +
            $"from \r\n" +
            $"    {TableName} x\r\n" +
            $"    {additionalJoins}\r\n" +
            $"where\r\n" +
            $"    1=1\r\n" +
            $"    {additionalConditions}\r\n" +
            $"    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\n" +
            $"order by\r\n" +
            $"    x.UpdatedOn asc,\r\n"+
            $"    x.Id asc";
            var objects = ObjectsUsingSql(sql);
            return objects;
        }

        /// <summary>
        /// Searches for a dataset of the specified id in the database. If the dataset was found
        /// its id is EQUAL to the id provided. The dataset is represented by an object
        /// of type AdministrationOfUsers with the attributes of the database table set to the values found.
        /// Only this attributes are loaded, no others that might be visible in derived types
        /// is included in the condition.
        /// Compositions are note loaded!
        /// </summary>
        /// <param name="id">id of the wanted object.</param>
        /// <param name="settings">parameters for the database connection to be used. If null is provided, the current value of CurrentDbSettingsReadOnly is used.</param>
        /// <returns>If a dataset of type or derived from AdministrationOfUsers with matching id are found, the first of them is returned, null otherwise.</returns>
        public new static AdministrationOfUsers ObjectById(int? id, DatabaseSettings settings = null)
        {
            return (Object.ObjectById<AdministrationOfUsers>(id, settings));
        }

        /// <summary>
        /// Searches for a dataset with the specified loid in the database. If the dataset was found
        /// its loid is EQUAL to the idloidspecifed. The dataset is represented by an object
        /// of type AdministrationOfUsers with the attributes of the database table set to the values found.
        /// Only this attributes are loaded, no others that might be visible in derived types
        /// is included in the condition.
        /// Compositions are note loaded!
        /// </summary>
        /// <param name="loid">loid of the wanted object.</param>
        /// <param name="settings">parameters for the database connection to be used. If null is provided, the current value of CurrentDbSettingsReadOnly is used.</param>
        /// <returns>If a dataset of type or derived from AdministrationOfUsers with the loid specifed are found, the first of them is returned, null otherwise.</returns>
        public new static AdministrationOfUsers ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return (Object.ObjectByLoid<AdministrationOfUsers>(loid, settings));
        }

        /// <summary>
        /// Selects a specific dataset denoted by its primary key assumed that, it exists,
        /// returning it's attribute values in an object initialized by these values.
        /// </summary>
        /// <returns>The resulting dataset as a object of type AdministrationOfUsers.
        /// If primary key attributes are not sufficient to select the dataset
        /// or the result isempty, null is returned.</returns>
        public new static AdministrationOfUsers OwnObject()
        {
            // Casts the base result to this type; a null result stays null.
            return (AdministrationOfUsers)Object.OwnObject<AdministrationOfUsers>();
        }

        /// <summary>
        /// Searches for a dataset with the specified value for the given column. The dataset is represented by
        /// an object of type AdministrationOfUsers with the attributes of the database table set to the values found.
        /// Only this attributes are loaded, no others that might be visible in derived types
        /// is included in the condition.
        /// Compositions are note loaded!
        /// </summary>
        /// <param name="columnName">name of the column to be searched for value. Must not be null.</param>
        /// <param name="value">specifies the wanted value. If null the condition is columnname is null.
        /// May not be null.</param>
        /// <returns>If a dataset of type or derived from AdministrationOfUsers with matching value are found, all such datasets are returned.</returns>
        public new static IList<AdministrationOfUsers> ObjectsByValue(string columnName, bool? value)
        {
            // Passes null settings, so the default database settings are used.
            return Object.ObjectsByValue<AdministrationOfUsers>(columnName, value, null);
        }

        /// <summary>
        /// Searches for a dataset with the specified value for the given column. The dataset is represented by
        /// an object of type AdministrationOfUsers with the attributes of the database table set to the values found.
        /// Only this attributes are loaded, no others that might be visible in derived types
        /// is included in the condition.
        /// Compositions are note loaded!
        /// </summary>
        /// <param name="columnName">name of the column to be searched for value. Must not be null.</param>
        /// <param name="value">specifies the wanted value. If null the condition is columnnname is null.
        /// May not be null.</param>
        /// <returns>If a dataset of type or derived from AdministrationOfUsers with matching value are found, all such datasets are returned.</returns>
        public new static IList<AdministrationOfUsers> ObjectsByValue(string columnName, Guid? value)
        {
            return Object.ObjectsByValue<AdministrationOfUsers>(columnName, value, null);
        }

        /// <summary>
        /// Searches for a dataset with the specified value for the given column. The dataset is represented by
        /// an object of type AdministrationOfUsers with the attributes of the database table set to the values found.
        /// Only this attributes are loaded, no others that might be visible in derived types
        /// is included in the condition.
        /// Compositions are note loaded!
        /// </summary>
        /// <param name="columnName">name of the column to be searched for value. Must not be null.</param>
        /// <param name="value">specifies the wanted value. If null the condition is columnnname is null.
        /// May not be null.</param>
        /// <returns>If a dataset of type or derived from AdministrationOfUsers with matching value are found, all such datasets are returned.</returns>
        public new static IList<AdministrationOfUsers> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<AdministrationOfUsers>(columnName, value, null);
        }

        /// <summary>
        /// Searches for a dataset with the specified value for the given column. The dataset is represented by
        /// an object of type AdministrationOfUsers with the attributes of the database table set to the values found.
        /// Only this attributes are loaded, no others that might be visible in derived types
        /// is included in the condition.
        /// Compositions are note loaded!
        /// </summary>
        /// <param name="columnName">name of the column to be searched for value. Must not be null.</param>
        /// <param name="value">specifies the wanted value. If null the condition is columnnname is null.
        /// May not be null.</param>
        /// <returns>If a dataset of type or derived from AdministrationOfUsers with matching value are found, all such datasets are returned.</returns>
        public new static IList<AdministrationOfUsers> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<AdministrationOfUsers>(columnName, value, null);
        }

        /// <summary>
        /// Searches for a dataset with the specified value for the given column. The dataset is represented by
        /// an object of type AdministrationOfUsers with the attributes of the database table set to the values found.
        /// Only this attributes are loaded, no others that might be visible in derived types
        /// is included in the condition.
        /// Compositions are note loaded!
        /// </summary>
        /// <param name="columnName">name of the column to be searched for value. Must not be null.</param>
        /// <param name="value">specifies the wanted value. If null the condition is columnnname is null.
        /// May not be null.</param>
        /// <returns>If a dataset of type or derived from AdministrationOfUsers with matching value are found, all such datasets are returned.</returns>
        public new static IList<AdministrationOfUsers> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<AdministrationOfUsers>(columnName, value, null);
        }

        /// <summary>
        /// Searches for a dataset with the specified value for the given column. The dataset is represented by
        /// an object of type AdministrationOfUsers with the attributes of the database table set to the values found.
        /// Only this attributes are loaded, no others that might be visible in derived types
        /// is included in the condition.
        /// Compositions are note loaded!
        /// </summary>
        /// <param name="columnName">name of the column to be searched for value. Must not be null.</param>
        /// <param name="value">specifies the wanted value. If null the condition is columnnname is null.
        /// May not be null.</param>
        /// <returns>If a dataset of type or derived from AdministrationOfUsers with matching value are found, all such datasets are returned.</returns>
        public new static IList<AdministrationOfUsers> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<AdministrationOfUsers>(columnName, value, null);
        }

        /// <summary>
        /// Searches for a dataset the given condition.
        /// Only the attributes of the table and this object's type are loaded, no others that might 
        /// be visible in derived types are included in the condition.
        /// Compositions are not loaded!
        /// </summary>
        /// <param name="sql">condition for a specific dataset. Must not be null.</param>
        /// <param name="settings">parameters for the database connection to be used. If null is provided, the current value of CurrentDbSettingsReadOnly is used.</param>
        /// <returns>If a dataset of type or derived from this with matching name are found, all such datasets are returned.</returns>
        public new static IList<AdministrationOfUsers> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<AdministrationOfUsers>(sql, settings);
        }

        /// <summary>
        /// Creates a new Object of type AdministrationOfUsers
        /// </summary>
        public new static AdministrationOfUsers NewObject()
        {
            return (Object.NewObject<AdministrationOfUsers>());
        }

        /// <summary>
        /// Builds a SQL Select Statement that is usable with ObjectsUsingSql()
        /// The wildcard character for any string is % in SQL.
        /// </summary>
        /// <param name="columnName">column for the condition</param>
        /// <param name="value">value of the selectable object's attribute that matches the given column</param>
        /// <returns>the SQL statement as a string</returns>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string turns into a null pattern.
            return Object.BuildSelectStatement(typeof(AdministrationOfUsers), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds a SQL Select Statement that is usable with ObjectsUsingSql()
        /// </summary>
        /// <param name="columnName">column for the condition</param>
        /// <param name="value">value of the selectable object's attribute that matches the given column</param>
        /// <returns>the SQL statement as a string</returns>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfUsers), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Builds a SQL Select Statement that is usable with ObjectsUsingSql()
        /// </summary>
        /// <param name="condition">condition for the selection, may be null</param>
        /// <returns>the SQL statement as a string</returns>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfUsers), condition);
        }

        /// <summary>
        /// Builds a SQL Select Statement that is usable with ObjectsUsingSql()
        /// </summary>
        /// <param name="condition">condition for the selection, may be null</param>
        /// <param name="orderByColumns">for it <see cref="OrderByColumn"/>, may be null</param>
        /// <returns>the SQL statement as a string</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfUsers), condition, orderByColumns);
        }

        /// <summary>
        /// Builds a SQL Select Statement that is usable with ObjectsUsingSql()
        /// </summary>
        /// <param name="condition">condition for the selection, may be null</param>
        /// <param name="orderByColumns">for it <see cref="OrderByColumn"/>, may be null</param>
        /// <param name="name">may be null</param>
        /// <returns>the SQL statement as a string</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in an array; null passes on as no ordering.
            return Object.BuildSelectStatement(typeof(AdministrationOfUsers), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        /// <summary>
        /// Builds a SQL Select Statement that is usable with ObjectsUsingSql()
        /// </summary>
        /// <param name="condition">condition for the selection, may be null</param>
        /// <param name="orderByColumns">for it <see cref="OrderByColumn"/>, may be null</param>
        /// <returns>the SQL statement as a string</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfUsers), condition, orderByColumns);
        }

        /// <summary>
        /// Builds a SQL Select Statement that is usable with ObjectsUsingSql()
        /// </summary>
        /// <param name="condition">condition for the selection, may be null</param>
        /// <param name="orderByColumns">for it <see cref="OrderByColumn"/>, may be null</param>
        /// <param name="tableNameInSql">may be null</param>
        /// <returns>the SQL statement as a string</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Object.BuildSelectStatement(typeof(AdministrationOfUsers), condition, orderByColumns, tableNameInSql);
        }

        #endregion
    }
}
