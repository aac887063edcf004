using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Xml;
using System.Reflection;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Share.Objects.Objects {
    public abstract class DataMigrationTaskBase : Charis.Objects.Objects.DataMigrationTask {

        /// <summary>
        /// TableName must stay equal to DbTableName below.
        /// </summary>
        public static readonly string TableName = "DataMigrationTask";
        /// <summary>
        /// Both column arrays match because tasks have no language column.
        /// </summary>
        public static readonly string[] ColumnNames = {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Name",
            "TechnicalName",
            "ClassName",
            "Description"
        };
        /// <summary>
        ///   <para>ColumnNames inklusive Spalte für Language bei Multilanguagefähigen DataMigrationTasks</para>
        /// </summary>
        public static readonly string[] AllColumnNames = {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Name",
            "TechnicalName",
            "ClassName",
            "Description"
        };
        public static readonly string[] CompositionPropertyNames = new string[0];
        /// <summary>
        /// Name is the attribute that identifies a task by value, unlike the management object,
        /// which has none.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";

        public override string DbTableName {
            get {
                return "DataMigrationTask";
            }
        }

        /// <summary>
        /// Liefert den String zurück
        /// </summary>
        public override string ToString() {
            // Falls back to the base text when Name is null. The name is therefore used by
            // KeyIdMap keys and progress messages.
            return Name == null ? base.ToString() : Name.ToString();
        }

        /// <summary>
        /// Computes the number of object for all compositions.
        /// </summary>
        /// <returns>The sum of all object in all compositions.</returns>
        public int GetCompositionObjectsCount() {
            // No compositions exist, so the count is the task itself: always 1.
            int count = 1;
            return count;
        }

        /// <summary>
        /// Copy the primitive properties from the given source into this instance.
        /// </summary>
        /// <param name="source">The source for the copy.</param>
        public virtual void DeepCopyFrom(DataMigrationTask source, ProgressObserver progressObserver = null) {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // The base copy gets no observer, so the progress count is incremented once per task,
            // here, not twice.
            base.DeepCopyFrom((Charis.Objects.Objects.DataMigrationTask)source, null);
            base.StartQuietMode();
            try {
            }
            finally {
                // Quiet mode is always ended, even though no own property is copied in between.
                base.StopQuietMode();
            }
        }

        /// <summary>
        /// Load from database everything except from compositions.
        /// </summary>
        public override void DeepLoad() {
            DateTime start = DateTime.Now;
            base.DeepLoad();
            base.StartQuietMode();
            try {
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { }
                if (!CreatedOn.HasValue) { }
                if (!UpdatedOn.HasValue) { }
                if (!SortKey.HasValue) { }
            }
            finally {
                base.StopQuietMode();
                // Logged in finally, so failed loads are timed too. The duration covers
                // base.DeepLoad.
                Logging.LogDuration(MethodBase.GetCurrentMethod(), start, this.ToString());
            }
        }

        protected DataMigrationTaskBase() {
        }

        /// <summary>
        /// This method is called from the object approach everytime
        /// when one of the related objects has recalculated it's ObjectState.
        /// It avoids manual handling of the ObjectState in many classes, which
        /// allows you to do the manual handling in this class, which you will
        /// create yourself if it not exists.
        /// After this you can overwrite this method in Share' class 
        /// DataMigrationTask.cs.
        /// </summary>
        public override void OnAmended() {
            base.OnAmended();
        }

        /// <summary>
        /// Returns if the object is amended.
        /// Iterate over all compositions too. Could be moved into the generated
        /// base class.
        /// </summary>
        public override bool IsAmended() {
            if (base.IsAmended()) return true;

            // Und über alle Relations (der Var-Attribute)
            return false;
        }

        /// <summary>
        /// Ensure that the value are reinitalized with the current values.
        /// Otherwise other parallel instances of the same objects will not
        /// detect the changes instantaneously.
        /// </summary>
        public override void ReinitValues() {
            base.ReinitValues();
        }

        /// <summary>
        /// Compositions always need to be reset.
        /// </summary>
        public override void ResetTransientValues() {
            base.ResetTransientValues();
        }

        /// <summary>
        /// Schreibt alle Einfachkompositionen, also solche bei denen das SetPossible false ist.
        /// </summary>
        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Load the compositions, references and dynamic values of the object that may become stale if the database is changed from outside this object.
        /// Indexed lists should not be recreated automatically on demand but explicit by some user only (refresh/load button) because the user may keep
        /// the reference to the indexed list forever. But on button press menu items or other objects that need current data, should be recreated.
        /// Only Nonindexed compositions are loaded and destroyed automaticly on refresh.
        /// </summary>
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
        }

        /// <summary>
        /// Update own state from a dictionary of the database value.
        /// One could use refelction for a generic implementation, but it's
        /// hard to write with respect to code analysis tools and debugging.
        /// </summary>
        /// <param name="value"></param>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
        }

        /// <summary>
        /// Add assigment related to this classes columns. 
        /// </summary>
        /// <param name="assigments">The collected assigment statements.</param>
        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
        }

        /// <summary>
        /// Add parameters to the update command which correspond to the columns of this class.
        /// Call super class's method with the parameters as the first statement.
        /// </summary>
        /// <param name="parameters">The command parameters.</param>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
        }

        /// <summary>
        /// Assign values from an XmlNode holding data exported from another Share instance.
        /// Do not know about the implementation of any update or insert methods because one
        /// need to be able to override this method in any derived class safely!
        /// </summary>
        /// <param name="node"></param>
        public override void UpdateFromXml(XmlNode node) {
            base.UpdateFromXml(node);

            // Children are read here for symmetry with other classes, but no child name is
            // matched, so only the base import assigns values.
            foreach (XmlNode child in node.ChildNodes) {
                string value = child.InnerText;
                string loid = child.Attributes?["Loid"]?.Value;

                switch (child.Name) {
                }
            }
        }

        public override void WriteXml(XmlWriter writer) {
            // Only the base writes elements, which fits UpdateFromXml matching no names of its
            // own.
            base.WriteXml(writer);
        }

        /// <summary>
        ///   <para>Gibt das DataMigrationTask-Objekt mit dem lokalen Identifikator '61221064-a2d0-49aa-a4dd-6d270b3cfb48' zurück.</para>
        ///   <para>(Rufnummern in Compositions umwandeln)</para>
        /// </summary>
        public static DataMigrationTask TelefonnummerZuComposition {
            get {
                // Each predefined task is fetched by its fixed Loid on every access, with no
                // caching. The result is null when that row is missing.
                return ObjectByLoid(new Guid("61221064-a2d0-49aa-a4dd-6d270b3cfb48"));
            }
        }

        /// <summary>
        ///   <para>Gibt das DataMigrationTask-Objekt mit dem lokalen Identifikator '36f1622b-5f86-4676-b519-dce65ffe5bcf' zurück.</para>
        ///   <para>(E-Mail Adressen bei Kommunikationspartnern setzen)</para>
        /// </summary>
        public static DataMigrationTask EMailAdresseBeiKommunikationspartnerSetzen {
            get {
                // Fetched fresh by fixed Loid on every access, and null if absent.
                return ObjectByLoid(new Guid("36f1622b-5f86-4676-b519-dce65ffe5bcf"));
            }
        }

        /// <summary>
        ///   <para>Gibt das DataMigrationTask-Objekt mit dem lokalen Identifikator 'da4178c9-808e-4a32-ba6b-a80b6df0357b' zurück.</para>
        ///   <para>(Ansprechpersonen aktualisieren)</para>
        /// </summary>
        public static DataMigrationTask AnsprechpersonenAktualisieren {
            get {
                // Fetched fresh by fixed Loid on every access, and null if absent.
                return ObjectByLoid(new Guid("da4178c9-808e-4a32-ba6b-a80b6df0357b"));
            }
        }

        public override string EntityName {
            get {
                return "Datenmigrationsaufgabe";
            }
        }

        public static DataMigrationTask NewObject() {
            return NewObject<DataMigrationTask>();
        }

        ///<summary>
        ///   <para>Returns a dictionary with all instances of DataMigrationTask in the database settings with the Id as the key.</para>
        ///</summary>
        ///<param name="inverseAttributeName">
        ///   <para>If inverseAttributeName is assigned then only the instances of the target of the given relation are used for the key value pairs. 
        ///            This feature can be used to get key-value pairs of related instances.</para>
        ///</param>
        ///<param name="inverseAttributeTarget">
        ///   <para>If inverseAttributeName is assigned then the instances of all object identified by this parameter are used for key value pairs.</para>
        ///</param>
        ///<returns>
        ///   <para>All key-value pairs of all instances of DataMigrationTask</para>
        ///</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            int? inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // Same key scheme as above: "{Name} {technical Id}" for each task that has an Id.
            // Colliding keys make ToDictionary throw ArgumentException, and a non-object target
            // filters on a null id.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(
                    x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Gets the list of all available instances of DataMigrationTask.
        /// </summary>
        /// <param name="settings">The settings which shall be used to retrieve the database connection. If no settings are given the project's default settings shall be used.</param>
        /// <returns>The list (basically a one dimensional list) of all instances of DataMigrationTask found in the database. If no instance is found the method shall return an empty list.</returns>
        public static IList<DataMigrationTask> AllObjects(DatabaseSettings settings = null) {
            return AllObjects<DataMigrationTask>(settings);
        }

        /// <summary>
        /// Gets the DataMigrationTask instance based on the given id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="settings">The settings which shall be used to retrieve the database connection. If no settings are given the project's default settings shall be used.</param>
        /// <returns>The instance of the DataMigrationTask. The return value may be null.</returns>
        public static DataMigrationTask ObjectById(int? id, DatabaseSettings settings = null) {
            return ObjectById<DataMigrationTask>(id, settings);
        }

        /// <summary>
        /// Gets the DataMigrationTask instance based on the given loid.
        /// </summary>
        /// <param name="loid">The loid.</param>
        /// <param name="settings">The settings which shall be used to retrieve the database connection. If no settings are given the project's default settings shall be used.</param>
        /// <returns>The instance of the DataMigrationTask. The return value may be null.</returns>
        public static DataMigrationTask ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
            return ObjectByLoid<DataMigrationTask>(loid, settings);
        }

        public static DataMigrationTask OwnObject() {
            return OwnObject<DataMigrationTask>();
        }

        /// <summary>
        /// Gets all objects of type DataMigrationTask with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of DataMigrationTask. If no instance is found the method shall return an empty list.</returns>
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, bool? value) {
            return ObjectsByValue<DataMigrationTask>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type DataMigrationTask with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of DataMigrationTask. If no instance is found the method shall return an empty list.</returns>
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<DataMigrationTask>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type DataMigrationTask with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of DataMigrationTask. If no instance is found the method shall return an empty list.</returns>
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<DataMigrationTask>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type DataMigrationTask with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of DataMigrationTask. If no instance is found the method shall return an empty list.</returns>
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<DataMigrationTask>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type DataMigrationTask with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of DataMigrationTask. If no instance is found the method shall return an empty list.</returns>
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, decimal? value) {
            return ObjectsByValue<DataMigrationTask>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type DataMigrationTask with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of DataMigrationTask. If no instance is found the method shall return an empty list.</returns>
        public static IList<DataMigrationTask> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<DataMigrationTask>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type DataMigrationTask with the given SQL statement.
        /// </summary>
        /// <param name="sql">The SQL select statement.</param>
        /// <param name="settings">The settings which shall be used to retrieve the database connection. If no settings are given the project's default settings shall be used.</param>
        /// <returns>The list of instances of DataMigrationTask. If no instance is found the method shall return an empty list.</returns>
        public static IList<DataMigrationTask> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            return ObjectsUsingSql<DataMigrationTask>(sql, settings);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of DataMigrationTask with the SQL 'like' conditon based the value. 
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            // Non-string values turn into a null pattern through the "as" cast.
            return BuildSelectStatement(typeof(DataMigrationTask), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of DataMigrationTask with the SQL 'equal' conditon based the value. 
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(string columnName, object value) {
            return BuildSelectStatement(typeof(DataMigrationTask), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of DataMigrationTask.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition) {
            return BuildSelectStatement(typeof(DataMigrationTask), condition, null);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of DataMigrationTask.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, null);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of DataMigrationTask.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            // A single order column becomes a one-element array. Null passes through as no
            // ordering.
            return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of DataMigrationTask.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, null);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of DataMigrationTask.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            return BuildSelectStatement(typeof(DataMigrationTask), condition, orderByColumns, tableNameInSql);
        }

    }

    ///<summary>
    ///   <para>The class DataMigrationTask defines objects related to the database table 'DataMigrationTask' from the table COMMON.DataMigrationTask',</para>
    ///   <para>'which is used in Share's datamigration tool.'.</para>
    ///</summary>
    ///<remarks>
    ///   <para>In the application this class is meant to be inherited by a class in the 'Share' folder outside the common's objects.</para>
    ///   <para>Therfor all 3 columns for right groups and user (OwnerUser, OwnerRightGroup, RightDummy) also all predefined columns (Id, Loid, CreatedOn, UpdatedOn, SortKey) are inherited from the objects.Object class.</para>
    ///</remarks>
    public class DataMigrationTask : DataMigrationTaskBase, IDataMigrationTask {
    }
}
