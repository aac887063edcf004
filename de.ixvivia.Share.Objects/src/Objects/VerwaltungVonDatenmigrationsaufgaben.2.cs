using System;
using System.Collections.Generic;
using System.Linq;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using System.Data.Common;
using System.Xml;
using System.Reflection;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects.Objects {
    public abstract class VerwaltungVonDatenmigrationsaufgabenBase : Charis.Objects.Abstract.Object {

        /// <summary>
        /// TableName and DbTableName return the same string and must be changed together.
        /// </summary>
        public static readonly string TableName = "VerwaltungVonDatenmigrationsaufgaben";
        /// <summary>
        /// ColumnNames and AllColumnNames are identical because this table has no language column.
        /// </summary>
        public static readonly string[] ColumnNames = {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };
        /// <summary>
        ///   <para>ColumnNames inklusive Spalte für Language bei Multilanguagefähigen Users</para>
        /// </summary>
        public static readonly string[] AllColumnNames = {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Owner"
        };
        public static readonly string[] CompositionPropertyNames = new string[0];
        /// <summary>
        /// Empty, so no attribute identifies these objects by value.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        ///   <para>Aufgabenbereich: Verwaltung von Datenmigrationsaufgaben (Aufgabenbereich)</para>
        /// </summary>
        public override string DbTableName {
            get {
                return "VerwaltungVonDatenmigrationsaufgaben";
            }
        }

        /// <summary>
        ///   <para>Die ausgewählte Datenmigrationsaufgabe öffnen</para>
        /// </summary>
        public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenÖffnen(Charis.Interfaces.IObjectAdministration admin)
        {
            // Row actions address the list by the property name "Datenmigrationsaufgaben".
            // Renaming the property needs the same change in all five actions.
            admin.ActivateSelectedRow("Datenmigrationsaufgaben");
            return null;
        }

        /// <summary>
        ///   <para>Eine Datenmigrationsaufgabe in Datenmigrationsaufgaben anlegen</para>
        /// </summary>
        public virtual string DatenmigrationsaufgabeInDatenmigrationsaufgabenAnlegen(Charis.Interfaces.IObjectAdministration admin)
        {
            admin.AddRow("Datenmigrationsaufgaben", true);
            return null;
        }

        /// <summary>
        ///   <para>Die ausgewählte Datenmigrationsaufgabe aus Datenmigrationsaufgaben löschen</para>
        /// </summary>
        public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenLöschen(Charis.Interfaces.IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Datenmigrationsaufgaben");
            // Unlike the other row actions, this one returns a message string after the delete, so
            // the caller gets a text to show, where the other actions return null.
            return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
        }

        /// <summary>
        ///   <para>Die ausgewählte Datenmigrationsaufgabe in Datenmigrationsaufgaben nach oben verschieben</para>
        /// </summary>
        public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachOben(Charis.Interfaces.IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Datenmigrationsaufgaben");
            return null;
        }

        /// <summary>
        ///   <para>Die ausgewählte Datenmigrationsaufgabe in Datenmigrationsaufgaben nach unten verschieben</para>
        /// </summary>
        public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachUnten(Charis.Interfaces.IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Datenmigrationsaufgaben");
            return null;
        }

        /// <summary>
        /// Computes the number of object for all compositions.
        /// </summary>
        /// <returns>The sum of all object in all compositions.</returns>
        public int GetCompositionObjectsCount() {
            // This class has no compositions, so the count is just the object itself: always 1.
            int count = 1;
            return count;
        }

        /// <summary>
        /// Copy the primitive properties from the given source into this instance.
        /// </summary>
        /// <param name="source">The source for the copy.</param>
        public virtual void DeepCopyFrom(VerwaltungVonDatenmigrationsaufgaben source, ProgressObserver progressObserver = null) {
            // The observer counts the copy before any copying, so a copy that throws is still
            // counted. A null source reports a null message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom((Charis.Objects.Abstract.Object)source);
            base.StartQuietMode();
            try {
                // Owner is copied by reference and not duplicated. Quiet mode around the
                // assignment keeps the copy from raising change handling for each property. A null
                // source gives a null Owner.
                Owner = source?.Owner;
            }
            finally {
                // Quiet mode is ended in finally so an exception during the copy does not leave
                // the object silenced.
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
                if (Owner == null) { }
            }
            finally {
                base.StopQuietMode();
                // The duration is logged in finally, so it is written even when loading fails. It
                // covers the time since start, including base.DeepLoad.
                Logging.LogDuration(MethodBase.GetCurrentMethod(), start, this.ToString());
            }
        }

        protected VerwaltungVonDatenmigrationsaufgabenBase() {
            // The value object must exist before any use of Owner, v_Owner, IsAmended,
            // ReinitValues or persistence. Every one of them dereferences it without a null check.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
        }

        /// <summary>
        ///   <para>Anwender</para>
        /// </summary>
        public User Owner {
            get {
                return v_Owner._Value;
            }
            set {
                // The lock serialises concurrent setters on the same instance. The equality check
                // leaves the value object untouched when the same User, or null over null, is
                // assigned again.
                lock (this) {
                    if (!object.Equals(v_Owner._Value, value))
                        v_Owner._Value = value;
                }
            }
        }

        /// <summary>
        ///   <para>Attribute Value object for attribute 'Owner'</para>
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        ///   <para>Die Datenmigrationsaufgaben in dieser Verwaltung von Datenmigrationsaufgaben</para>
        /// </summary>
        public IList<DataMigrationTask> Datenmigrationsaufgaben {
            get {
                // The list is loaded once on first access and cached. It holds every
                // DataMigrationTask visible through DbSettings, not only those tied to this object
                // or its Owner. The cache is only cleared by RefreshDynamicValues.
                return datenmigrationsaufgaben ?? (datenmigrationsaufgaben = DataMigrationTaskBase.AllObjects(DbSettings));
            }
        }
        IList<DataMigrationTask> datenmigrationsaufgaben;

        /// <summary>
        /// This method is called from the object approach everytime
        /// when one of the related objects has recalculated it's ObjectState.
        /// It avoids manual handling of the ObjectState in many classes, which
        /// allows you to do the manual handling in this class, which you will
        /// create yourself if it not exists.
        /// After this you can overwrite this method in Share' class 
        /// VerwaltungVonDatenmigrationsaufgaben.cs.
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
            // Owner is the only own attribute, so checking the base state and v_Owner covers every
            // change this class can make.
            if (v_Owner.IsAmended()) return true;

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
            // Owner is reinitialised after the base values, so it reads the current state even
            // when other instances of the same row changed it.
            v_Owner.Reinit();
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
            // Dropping the cached list makes the next read of Datenmigrationsaufgaben query the
            // database again, so tasks added or removed elsewhere become visible.
            datenmigrationsaufgaben = null;
        }

        /// <summary>
        /// Update own state from a dictionary of the database value.
        /// One could use refelction for a generic implementation, but it's
        /// hard to write with respect to code analysis tools and debugging.
        /// </summary>
        /// <param name="value"></param>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            // Owner is assigned only when the row dictionary has an "Owner" key. A row without
            // that column keeps the current Owner, and the quiet assignment is meant not to count
            // as a user change.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        /// <summary>
        /// Add assigment related to this classes columns. 
        /// </summary>
        /// <param name="assigments">The collected assigment statements.</param>
        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            // The column name here must match the parameter name added in
            // AddUpdateCommandParameters. Otherwise the update statement refers to a parameter
            // that was never supplied.
            AddUpdateAssignment(assignments, "Owner");
        }

        /// <summary>
        /// Add parameters to the update command which correspond to the columns of this class.
        /// Call super class's method with the parameters as the first statement.
        /// </summary>
        /// <param name="parameters">The command parameters.</param>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            // The stored value is the referenced user's Id, not the User object. A null Owner
            // therefore yields whatever v_Owner.Id returns for no reference.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        /// <summary>
        /// Assign values from an XmlNode holding data exported from another Share instance.
        /// Do not know about the implementation of any update or insert methods because one
        /// need to be able to override this method in any derived class safely!
        /// </summary>
        /// <param name="node"></param>
        public override void UpdateFromXml(XmlNode node) {
            base.UpdateFromXml(node);

            // Children are matched by element name. Unknown elements are skipped, and Owner stays
            // unchanged if no "Owner" child exists. If several "Owner" children exist, the last
            // one wins.
            foreach (XmlNode child in node.ChildNodes) {
                string value = child.InnerText;
                string loid = child.Attributes?["Loid"]?.Value;

                switch (child.Name) {
                    case "Owner":
                        // Owner is looked up only when the child carries a non-empty Loid
                        // attribute. The lookup goes by Loid first, then by the element text
                        // through "AsString". A missing or empty Loid sets Owner to null even if
                        // the element has text. A Loid that is not a valid GUID makes Guid.Parse
                        // throw FormatException and stops the rest of the import.
                        Owner = !string.IsNullOrEmpty(loid) ? ObjectByValue<User>("Loid", Guid.Parse(loid), null) ?? ObjectByValue<User>("AsString", value, null) : null;
                        break;
                }
            }
        }

        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            // Owner is written before the task list. Export therefore carries the owner reference
            // together with every task returned by Datenmigrationsaufgaben, which may trigger the
            // database load of that list.
            writer.WriteElement("Owner", Owner);
            // A null list writes a null array. The element cast is only needed to match the
            // parameter type of WriteElement.
            writer.WriteElement("Datenmigrationsaufgaben", Datenmigrationsaufgaben?.Select<DataMigrationTask, Charis.Objects.Abstract.Object>(x => x).ToArray());
        }

        /// <summary>
        ///   <para>Gibt das Verwaltung von Datenmigrationsaufgaben-Objekt mit dem lokalen Identifikator 1391aa59-8a91-4fd3-a3a0-08505705f9d6 zurück.</para>
        ///   <para>(Verwaltung von Datenmigrationsaufgaben)</para>
        /// </summary>
        public static VerwaltungVonDatenmigrationsaufgaben VerwaltungVonDatenmigrationsaufgaben001 {
            get {
                // Returns null when no object with this fixed Loid exists in the default database.
                return ObjectByLoid(new Guid("1391aa59-8a91-4fd3-a3a0-08505705f9d6"));
            }
        }

        /// <summary>
        ///   <para>Gibt das Verwaltung von Datenmigrationsaufgaben-Objekt mit dem lokalen Identifikator 5d888000-99b3-4cb3-a8b3-339724733e4e zurück.</para>
        ///   <para>(Verwaltung von Datenmigrationsaufgaben)</para>
        /// </summary>
        public static VerwaltungVonDatenmigrationsaufgaben VerwaltungVonDatenmigrationsaufgaben002 {
            get {
                // Same as above for the second fixed Loid, which may also return null.
                return ObjectByLoid(new Guid("5d888000-99b3-4cb3-a8b3-339724733e4e"));
            }
        }

        public override string EntityName {
            get {
                return "Verwaltung von Datenmigrationsaufgaben";
            }
        }

        public static VerwaltungVonDatenmigrationsaufgaben NewObject() {
            return NewObject<VerwaltungVonDatenmigrationsaufgaben>();
        }

        ///<summary>
        ///   <para>Returns a dictionary with all instances of VerwaltungVonDatenmigrationsaufgaben in the database settings with the Id as the key.</para>
        ///</summary>
        ///<param name="inverseAttributeName">
        ///   <para>If inverseAttributeName is assigned then only the instances of the target of the given relation are used for the key value pairs. 
        ///            This feature can be used to get key-value pairs of related instances.</para>
        ///</param>
        ///<param name="inverseAttributeTarget">
        ///   <para>If inverseAttributeName is assigned then the instances of all object identified by this parameter are used for key value pairs.</para>
        ///</param>
        ///<returns>
        ///   <para>All key-value pairs of all instances of VerwaltungVonDatenmigrationsaufgaben</para>
        ///</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            // A target that is not a Charis object, or is null, gives a null id, so the filter
            // then matches rows whose column is null.
            int? inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // Rows without an Id are skipped. The key is the display text plus the technical Id,
            // for example "Verwaltung 17" for Id 17. Equal keys would make ToDictionary throw
            // ArgumentException.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(
                    x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Gets the list of all available instances of VerwaltungVonDatenmigrationsaufgaben.
        /// </summary>
        /// <param name="settings">The settings which shall be used to retrieve the database connection. If no settings are given the project's default settings shall be used.</param>
        /// <returns>The list (basically a one dimensional list) of all instances of VerwaltungVonDatenmigrationsaufgaben found in the database. If no instance is found the method shall return an empty list.</returns>
        public static IList<VerwaltungVonDatenmigrationsaufgaben> AllObjects(DatabaseSettings settings = null) {
            return AllObjects<VerwaltungVonDatenmigrationsaufgaben>(settings);
        }

        /// <summary>
        /// Gets the VerwaltungVonDatenmigrationsaufgaben instance based on the given id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="settings">The settings which shall be used to retrieve the database connection. If no settings are given the project's default settings shall be used.</param>
        /// <returns>The instance of the VerwaltungVonDatenmigrationsaufgaben. The return value may be null.</returns>
        public static VerwaltungVonDatenmigrationsaufgaben ObjectById(int? id, DatabaseSettings settings = null) {
            return ObjectById<VerwaltungVonDatenmigrationsaufgaben>(id, settings);
        }

        /// <summary>
        /// Gets the VerwaltungVonDatenmigrationsaufgaben instance based on the given loid.
        /// </summary>
        /// <param name="loid">The loid.</param>
        /// <param name="settings">The settings which shall be used to retrieve the database connection. If no settings are given the project's default settings shall be used.</param>
        /// <returns>The instance of the VerwaltungVonDatenmigrationsaufgaben. The return value may be null.</returns>
        public static VerwaltungVonDatenmigrationsaufgaben ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
            return ObjectByLoid<VerwaltungVonDatenmigrationsaufgaben>(loid, settings);
        }

        public static VerwaltungVonDatenmigrationsaufgaben OwnObject() {
            return OwnObject<VerwaltungVonDatenmigrationsaufgaben>();
        }

        /// <summary>
        /// Gets all objects of type VerwaltungVonDatenmigrationsaufgaben with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of VerwaltungVonDatenmigrationsaufgaben. If no instance is found the method shall return an empty list.</returns>
        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, bool? value) {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type VerwaltungVonDatenmigrationsaufgaben with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of VerwaltungVonDatenmigrationsaufgaben. If no instance is found the method shall return an empty list.</returns>
        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type VerwaltungVonDatenmigrationsaufgaben with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of VerwaltungVonDatenmigrationsaufgaben. If no instance is found the method shall return an empty list.</returns>
        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type VerwaltungVonDatenmigrationsaufgaben with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of VerwaltungVonDatenmigrationsaufgaben. If no instance is found the method shall return an empty list.</returns>
        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type VerwaltungVonDatenmigrationsaufgaben with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of VerwaltungVonDatenmigrationsaufgaben. If no instance is found the method shall return an empty list.</returns>
        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, decimal? value) {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type VerwaltungVonDatenmigrationsaufgaben with the SQL 'equal' conditon based on the column name and the value.
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The list of VerwaltungVonDatenmigrationsaufgaben. If no instance is found the method shall return an empty list.</returns>
        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value, null);
        }

        /// <summary>
        /// Gets all objects of type VerwaltungVonDatenmigrationsaufgaben with the given SQL statement.
        /// </summary>
        /// <param name="sql">The SQL select statement.</param>
        /// <param name="settings">The settings which shall be used to retrieve the database connection. If no settings are given the project's default settings shall be used.</param>
        /// <returns>The list of instances of VerwaltungVonDatenmigrationsaufgaben. If no instance is found the method shall return an empty list.</returns>
        public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsUsingSql(string sql, DatabaseSettings settings = null) {
            return ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgaben>(sql, settings);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of VerwaltungVonDatenmigrationsaufgaben with the SQL 'like' conditon based the value. 
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            // A non-string value becomes null through the "as" cast before the LIKE condition is
            // built.
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of VerwaltungVonDatenmigrationsaufgaben with the SQL 'equal' conditon based the value. 
        /// </summary>
        /// <param name="columnName">The name of the column.</param>
        /// <param name="value">The value.</param>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(string columnName, object value) {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of VerwaltungVonDatenmigrationsaufgaben.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition) {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, null);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of VerwaltungVonDatenmigrationsaufgaben.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, null);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of VerwaltungVonDatenmigrationsaufgaben.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            // A single order column is wrapped in a one-element array, and null stays null, so the
            // overload taking a list receives either no order or exactly one.
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of VerwaltungVonDatenmigrationsaufgaben.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, null);
        }

        /// <summary>
        /// Builds a SQL select statement to retrieve instances of VerwaltungVonDatenmigrationsaufgaben.
        /// </summary>
        /// <returns>The SQL sentence which may be manipulated to add more tables or columns or throgh a programmer.</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, tableNameInSql);
        }

    }

    ///<summary>
    ///   <para>The class VerwaltungVonDatenmigrationsaufgaben defines objects related to the database table 'VerwaltungVonDatenmigrationsaufgaben' from the collaboration model.</para>
    ///</summary>
    ///<remarks>
    ///   <para>In the application this class is meant to be inherited by a class in the 'Share' folder outside the decoupled subsystem object.</para>
    ///   <para>Therfor all 3 columns for right groups and user (OwnerUser, OwnerRightGroup, RightDummy) also all predefined columns (Id, Loid, CreatedOn, UpdatedOn, SortKey) are inherited from the objects.Object class.</para>
    ///</remarks>
    public class VerwaltungVonDatenmigrationsaufgaben : VerwaltungVonDatenmigrationsaufgabenBase, IVerwaltungVonDatenmigrationsaufgaben {
    }
}
