using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data.Common;
using System.IO;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Charis.Objects.Objects {
    /// <summary>
    /// General meta-data of files
    /// </summary>
    public abstract class FileBase : de.ixvivia.Charis.Objects.Abstract.Object {
        /// <summary>
        ///This object is mapped to the database table "File". 
        /// </summary>
        public override string DbTableName {
            get {
                return "File";
            }
        }

        #region Class methods

        /// <summary>
        /// Returns string representation of the object.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            // Falls back to the type name when Fullname is null.
            return this.Fullname?.ToString() ?? base.ToString();
        }

        /// <summary>
        /// Returns the number of all its composition objects which have to be written (without multiple values).
        /// </summary>
        /// <returns></returns>
        public int GetCompositionObjectsCount() {
            var result = 1;
            return result;
        }

        /// <summary>
        /// Copy all values from given source but without the values of the inverse attributes.
        /// </summary>
        /// <param name="source"></param>
        public virtual void DeepCopyFrom(File source, ProgressObserver progressObserver = null) {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode is held while the values are copied and released in the finally block
            // even if a setter throws.
            StartQuietMode();
            try {
                // A null source clears every value rather than leaving the old ones.
                this.Name = source == null ? null : source.Name;
                this.Extension = source == null ? null : source.Extension;
                this.Size = source == null ? null : source.Size;
                this.Fullname = source == null ? null : source.Fullname;
                // Reading source.Content may load the blob of the source from the database.
                this.Content = source == null ? null : source.Content;
            } finally {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Reads all values from database which have not been read yet
        /// </summary>
        public override void DeepLoad() {
            // Taken before base.DeepLoad so the logged duration covers the whole load.
            var __currentDate = System.DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                if (this.Id == null) {}
                if (this.Loid == null) {}
                if (this.CreatedOn == null) {}
                if (this.UpdatedOn == null) {}
                if (this.SortKey == null) {}
                if (this.Name == null) {}
                if (this.Extension == null) {}
                if (this.Size == null) {}
                if (this.Fullname == null) {}
                // This getter is the only one here with a side effect: it loads the content when
                // it is not yet in memory.
                if (this.Content == null) {}
            } finally {
                StopQuietMode();
                // The duration is logged in the finally block, so it is written even when loading
                // throws.
                System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
                if (method != null) {
                    de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(method, __currentDate, this.ToString(), null);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the class for use by derived classes.
        /// </summary>
        protected FileBase()
        {
            // Each value is bound to its column name; these names must match the keys used in
            // persistence, update and XML code.
            this.v_Name = new StringValue(this, "Name");
            this.v_Extension = new StringValue(this, "Extension");
            this.v_Size = new StringValue(this, "Size");
            this.v_Fullname = new StringValue(this, "Fullname");
            this.v_Content = new BytesValue(this, "Content");
        }
        #endregion

        #region Attributes
        public string Name {
            get {
                return this.v_Name._Value;
            }
            set {
                this.v_Name._Value = value;
            }
        }

        public StringValue v_Name { get; }
        public string Extension {
            get {
                return this.v_Extension._Value;
            }
            set {
                this.v_Extension._Value = value;
            }
        }

        public StringValue v_Extension { get; }
        public string Size {
            get {
                return this.v_Size._Value;
            }
            set {
                this.v_Size._Value = value;
            }
        }

        public StringValue v_Size { get; }
        public string Fullname {
            get {
                return this.v_Fullname._Value;
            }
            set {
                this.v_Fullname._Value = value;
            }
        }

        public StringValue v_Fullname { get; }
        public byte[] Content {
            get {
                // A value already present is returned as is; no database read happens.
                if (this.v_Content._Value != null) {
                    return this.v_Content._Value;
                } else if (this.ReadAllColumns) {
                    return this.v_Content._Value;
                } else {
                    // Set before the read so the reload fetches every column, Content included,
                    // and later calls take the branch above instead of reading again.
                    this.ReadAllColumns = true;
                    this.ReadFromDatabase();
                    // The lazy load counts as an amendment of this object, even though only the
                    // getter was called.
                    this.OnAmended();
                    return this.v_Content._Value;
                }
            }
            set {
                this.v_Content._Value = value;
            }
        }

        public BytesValue v_Content { get; }
        #endregion

        #region Methods
        public override void OnAmended() {
            base.OnAmended();
        }

        public override bool IsAmended() {
            if (base.IsAmended()) { return true; }
            if (this.v_Name.IsAmended()) { return true; }
            if (this.v_Extension.IsAmended()) { return true; }
            if (this.v_Size.IsAmended()) { return true; }
            if (this.v_Fullname.IsAmended()) { return true; }
            if (this.v_Content.IsAmended()) { return true; }
            return false;
        }

        public override void ReinitValues() {
            base.ReinitValues();
            v_Name.Reinit();
            v_Extension.Reinit();
            v_Size.Reinit();
            v_Fullname.Reinit();
            v_Content.Reinit();
        }

        public override void ResetTransientValues() {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions() {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are applied; absent columns keep their current
            // values.
            if (value.ContainsKey("Name")) { v_Name.AssignValueQuietly(value["Name"], "Name"); }
            if (value.ContainsKey("Extension")) { v_Extension.AssignValueQuietly(value["Extension"], "Extension"); }
            if (value.ContainsKey("Size")) { v_Size.AssignValueQuietly(value["Size"], "Size"); }
            if (value.ContainsKey("Fullname")) { v_Fullname.AssignValueQuietly(value["Fullname"], "Fullname"); }
            // Content is only set when the row held that column, as with a read of all columns.
            if (value.ContainsKey("Content")) { v_Content.AssignValueQuietly(value["Content"], "Content"); }
        }

        protected override void AddUpdateAssignments(List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            // Column order here must stay paired with the parameters added in
            // AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "Extension");
            AddUpdateAssignment(assignments, "Size");
            AddUpdateAssignment(assignments, "Fullname");
            AddUpdateAssignment(assignments, "Content");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Name", this.Name);
            AddDbParameter(parameters, "Extension", this.Extension);
            AddDbParameter(parameters, "Size", this.Size);
            AddDbParameter(parameters, "Fullname", this.Fullname);
            // Reading Content may load the blob first, so the update writes the stored content
            // back rather than null when it was never touched.
            AddDbParameter(parameters, "Content", this.Content);
        }

        public override void UpdateFromXml(XmlNode node) {
            base.UpdateFromXml(node);
            StartQuietMode();
            try {
                foreach (XmlNode child in node.ChildNodes) {
                    string value = child.InnerText;
                    // The Loid attribute is read but not used for matching.
                    string? loid = child.Attributes?["Loid"]?.Value; // not looking at loid yet!
                    switch (child.Name) {
                        case "Loid":
                            // An empty or missing text clears Loid; any other text must parse as a
                            // Guid or the constructor throws.
                            Loid = String.IsNullOrEmpty(value) ? null : new Guid(value);
                            // The object is written to the database as soon as the Loid element is
                            // reached, so elements after it in the node are applied only in
                            // memory.
                            UpdateObjectInDatabase();
                            break;
                        case "Name":
                            this.Name = value;
                            break;
                        case "Extension":
                            this.Extension = value;
                            break;
                        case "Size":
                            this.Size = value;
                            break;
                        case "Fullname":
                            this.Fullname = value;
                            break;
                        case "Content":
                            // Content is never taken from XML, so an XML round trip leaves the
                            // stored content unchanged.
                            break;
                    }
                }
            } finally {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteElement("Name", this.Name);
            writer.WriteElement("Extension", this.Extension);
            writer.WriteElement("Size", this.Size);
            writer.WriteElement("Fullname", this.Fullname);
            // Reading Content here can trigger a full database read of the record when the bytes
            // have not been loaded yet.
            writer.WriteElement("Content", this.Content);
        }

        /// <summary>
        /// Returns a shallow copy containing only the non-file, non-binary attributes.
        /// </summary>
        /// <returns></returns>
        public de.ixvivia.Charis.Objects.DataObjects.File ToLightWeightDataObject() {
            // Content is left out, so building this copy never triggers the lazy content read.
            return new de.ixvivia.Charis.Objects.DataObjects.File() {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name,
                Extension = Extension,
                Size = Size,
                Fullname = Fullname,
            };
        }

        /// <summary>
        /// Returns a shallow copy.
        /// </summary>
        /// <returns></returns>
        public de.ixvivia.Charis.Objects.DataObjects.File ToDataObject() {
            return new de.ixvivia.Charis.Objects.DataObjects.File() {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Name = Name,
                Extension = Extension,
                Size = Size,
                Fullname = Fullname,
                Content = Content,
            };
        }

        /// <summary>
        /// This method permits to update a file in memory and its representing file content in a fast way.
        /// No duplicate checking.
        /// </summary>
        /// <param name="from"></param>
        public void UpdateFromDataObject(de.ixvivia.Charis.Objects.DataObjects.File from) {
            // Id and SortKey are not copied; the object keeps its own.
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.Name = from.Name;
            this.Extension = from.Extension;
            this.Size = from.Size;
            this.Fullname = from.Fullname;
            // Assigning null sets no content, and a later read of Content may load it from the
            // database again.
            this.Content = from.Content;
        }
        #endregion

        #region Static methods and properties

        public override string EntityName {
            get {
                return "file";
            }
        }

        public static readonly string TableName = "File";

        /// <summary>
        /// Content is left out so that plain selects do not fetch the binary column.
        /// </summary>
        public static readonly String[] ColumnNames = new String[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "Extension", "Size", "Fullname" };

        /// <summary>
        /// Same as ColumnNames with Content appended; both lists keep the same leading order.
        /// </summary>
        public static readonly String[] AllColumnNames = new String[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "Extension", "Size", "Fullname", "Content" };

        public static readonly String[] CompositionPropertyNames = new String[] { };

        /// <summary>
        /// Fullname is the attribute that identifies a File, and ToString shows it as well.
        /// </summary>
        public static readonly String IdentifyingAttributeName = "Fullname";


        /// <summary>
        /// Make comma separated string listing all columns of this entity. To be used in ObjectsUsingSql("..."). Note: Lacking after this are special Hierarchy columns.
        /// </summary>
        /// <returns></returns>
        public static string GetColumnNamesAsString(string prefix) {
            // For example, prefix "x" gives "x.[Id], x.[Loid], …, x.[Fullname]", without Content.
            return StringListExtension.ToCommaSeparatedString(ColumnNames.Select(name => prefix + ".[" + name + "]"));
        }

        /// <summary>
        /// Creates a new File object holding default values.
        /// </summary>
        /// <returns></returns>
        public static File NewObject() {
            return (File)NewObject<File>();
        }

        /// <summary>
        /// Reads all Files and returns a dictionary taking all key values (combines values from set of identifyingAttributeNames concatenated with ' ').
        /// The dictionary maps onto the ids of the Files.
        /// </summary>
        /// <param name="inverseAttributeName"></param>
        /// <param name="inverseAttributeTarget"></param>
        /// <returns></returns>
        public static IDictionary<String, int> KeyIdMap(string inverseAttributeName = default, object inverseAttributeTarget = null) {
            // A target that is not an Object, or has no Id, yields a null id in the value query.
            int? inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            // Objects without an Id are skipped. Keys are the Fullname, a space and the technical
            // Id string, so equal Fullnames still give distinct keys.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<File>(null) : ObjectsByValue<File>(inverseAttributeName, inverseAttributeTargetId, null)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
        }
        /// <summary>
        /// Reads all Files and returns a list holding the objects.
        /// </summary>
        /// <returns></returns>
        public static new IList<File> AllObjects(DatabaseSettings settings = null) => AllObjects<File>(settings);

        /// <summary>
        /// At most ten rows are returned, oldest UpdatedOn first with Id as the tie-break, so
        /// repeated calls with the last seen pair page forward.
        /// </summary>
        public static new IList<File> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => ObjectsUsingSql<File>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");

        /// <summary>
        /// Returns the unique File object for given id. If no such object exists, null is returned.
        /// No lobs are read. Use File.ReadAllColumns = true if you want to access the lobs.
        /// </summary>
        /// <returns></returns>
        public static File ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<File>(id, settings);

        /// <summary>
        /// Returns the unique File object for given loid. If no such object exists, null is returned.
        /// No lobs are read. Use File.ReadAllColumns = true if you want to access the lobs.
        /// </summary>
        /// <returns></returns>
        public static File ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<File>(loid, settings);

        /// <summary>
        /// Returns the singleton.
        /// </summary>
        /// <returns></returns>
        public static new File OwnObject() {
            return OwnObject<File>();
        }

        /// <summary>
        /// Returns Files which have a value in a specific column 'columnName' matching given value.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static IList<File> ObjectsByValue(String columnName, bool? value) => ObjectsByValue<File>(columnName, value);

        /// <summary>
        /// Returns Files which have a value in a specific column 'columnName' matching given value.
        /// </summary>
        public static IList<File> ObjectsByValue(String columnName, Guid? value) => ObjectsByValue<File>(columnName, value);

        /// <summary>
        /// Returns Files which have a value in a specific column 'columnName' matching given value.
        /// </summary>
        public static IList<File> ObjectsByValue(String columnName, DateTime? value) => ObjectsByValue<File>(columnName, value);

        /// <summary>
        /// Returns Files which have a value in a specific column 'columnName' matching given value.
        /// </summary>
        public static IList<File> ObjectsByValue(String columnName, int? value) => ObjectsByValue<File>(columnName, value);

        /// <summary>
        /// Returns Files which have a value in a specific column 'columnName' matching given value.
        /// </summary>
        public static IList<File> ObjectsByValue(String columnName, decimal? value) => ObjectsByValue<File>(columnName, value);

        /// <summary>
        /// Returns Files which have a value in a specific column 'columnName' matching given value.
        /// </summary>
        public static IList<File> ObjectsByValue(String columnName, string value) => ObjectsByValue<File>(columnName, value);

        public static IList<File> ObjectsUsingSql(String sql, Conf.DatabaseSettings settings = null) => ObjectsUsingSql<File>(sql, settings);

        public static string BuildSelectStatementUsingLike(String columnName, Object value) =>
            BuildSelectStatement(typeof(File), new LikeCondition(columnName, value as string), false);

        public static string BuildSelectStatement(String columnName, Object value) =>
            BuildSelectStatement(typeof(File), new EqualCondition(new EqualColumn(columnName), value), false);

        public static string BuildSelectStatement(SqlCondition condition) =>
            BuildSelectStatement(typeof(File), condition, (OrderByColumn)null, false);

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) =>
            BuildSelectStatement(typeof(File), condition, orderByColumns, (string)null, false);

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) =>
            BuildSelectStatement(typeof(File), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) =>
            BuildSelectStatement(typeof(File), condition, orderByColumns, (string)null, false);

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) =>
            BuildSelectStatement(typeof(File), condition, orderByColumns, tableNameInSql, false);

        #endregion
    }
}
