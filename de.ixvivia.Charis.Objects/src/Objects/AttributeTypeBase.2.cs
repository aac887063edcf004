/*
 * Models a persisted attribute type in the "AttributeType" table: nine typed value holders plus a
 * lazily loaded list of WidgetType children that point back to it through their "AttributeType"
 * column. Values come in from database dictionaries, XML nodes or data objects, and go out through
 * update assignments, SQL parameters, XML elements and data objects. Child lists are kept in step
 * with a source by creating children through NewComposition, matching them through
 * CompositionByValue and deleting the ones left over. Multi-step updates run between
 * StartQuietMode and StopQuietMode, and a finally block always ends quiet mode. Static members
 * wrap the generic Object queries with AttributeType as the type argument and look up fixed
 * attribute types by loid in the model database.
 */
using System;
using System.Xml;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using HtmlAgilityPack;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections.Concurrent;

using CsvHelper;
using Newtonsoft.Json;

using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Text;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Values.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Transients;
using de.ixvivia.Charis.Objects.Extensions;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Abstract base for AttributeType; several methods assign "this as AttributeType" to child
    /// back-references, so a runtime instance of another subclass would leave those references
    /// null.
    /// </summary>
    public abstract class AttributeTypeBase: Object  {
        /// <summary>
        /// Cache behind WidgetTypes: null means not loaded yet or invalidated by
        /// RefreshDynamicValues, and the next read of WidgetTypes reloads it.
        /// </summary>
        protected IList<WidgetType> widgetTypes;

        /// <summary>
        /// Same text as the static TableName, so instance-level and static SQL use one table.
        /// </summary>
        public override string DbTableName {
            get {
                return "AttributeType";
            }
        }
        /// <summary>
        /// Falls back to the base text while Name is null; KeyIdMap uses this text as part of its
        /// dictionary keys.
        /// </summary>
        public override string ToString() {
            return this.Name == null? base.ToString(): this.Name.ToString();
        }

        /// <summary>
        /// Factory used for the composition named in CompositionPropertyNames; the new WidgetType
        /// is created with "AttributeType" as its back-reference column, and any other attribute
        /// name yields null.
        /// </summary>
        public override Object AddObjectFor(string attributeName) {
            switch (attributeName) {
                case "WidgetTypes": return this.NewComposition<WidgetType>("AttributeType");
                default: return null;
            }
        }

        /// <summary>
        /// These row handlers all forward to the administration view using the list name
        /// "WidgetTypes", which must match the composition property name; a null return means there
        /// is no message for the caller.
        /// </summary>
        public virtual string OpenWidgetType(IObjectAdministration admin) {
            admin.ActivateSelectedRow("WidgetTypes");
            return null;
        }
        public virtual string CreateWidgetType(IObjectAdministration admin) {
            admin.AddRow("WidgetTypes", true);
            return null;
        }
        /// <summary>
        /// Unlike the other row handlers, this one returns a message text after asking the view to
        /// delete the selected row.
        /// </summary>
        public virtual string DeleteWidgetType(IObjectAdministration admin) {
            admin.DeleteSelectedRow("WidgetTypes");
#pragma warning disable 0162
            return "Please use data migration tasks in order to delete model data in target databases.";
#pragma warning restore 0162
        }
        public virtual string MoveUpWidgetType(IObjectAdministration admin) {
            admin.MoveUpSelectedRow("WidgetTypes");
            return null;
        }
        public virtual string MoveDownWidgetType(IObjectAdministration admin) {
            admin.MoveDownSelectedRow("WidgetTypes");
            return null;
        }

        /// <summary>
        /// Counts this object as 1 plus each child's own recursive count; for example, two widget
        /// types that each report 1 give 3, and a null list adds 0.
        /// </summary>
        public int GetCompositionObjectsCount() {
            int ret = 1;
            ret += this.WidgetTypes?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return ret;
        }

        /// <summary>
        /// Copies all values as deep copy from object.
        /// </summary>
        public virtual void DeepCopyFrom(AttributeType source, ProgressObserver progressObserver = null) {
            // The progress message uses the source's text before any copying, so each copied
            // object, including each child copied further down, advances the observer once.
            progressObserver?.IncrementCountAndUpdateMessage($"{source}");
            // Base fields are copied first, outside quiet mode; only the attribute values and the
            // children below are copied quietly.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try {
                // With a null source, each value below becomes null and CopyWidgetTypesFrom
                // returns at once, so the children are removed but none are copied.
                this.Name = source?.Name;
                this.TechnicalName = source?.TechnicalName;
                this.CodeType = source?.CodeType;
                this.DatabaseType = source?.DatabaseType;
                this.LegacyLoid = source?.LegacyLoid;
                this.Comment = source?.Comment;
                this.DefaultFormatString = source?.DefaultFormatString;
                this.DefaultCoulmnWidth = source?.DefaultCoulmnWidth;
                this.DefaultLazyLoading = source?.DefaultLazyLoading;
                // Existing children are deleted from the database before the source's children are
                // copied, so the result holds only copies of the source's list and never a mix of
                // old and new rows.
                DeleteAllWidgetTypes();
                CopyWidgetTypesFrom(source?.WidgetTypes, progressObserver);
            }
            finally {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Deletes all Db assignments to objects in WidgetTypes. The objects remain existing.
        /// </summary>
        public void DeleteAllWidgetTypes() {
            // A null list means there is nothing to delete; the cached list itself is not cleared
            // here.
            if (this.WidgetTypes == null) return;
            foreach (WidgetType val in this.WidgetTypes) {
                val.DeleteInDatabase();
            }
        }
        /// <summary>
        /// Each source child gets a fresh composition that is deep-copied (recursing into its own
        /// children), pointed at this object and written to the database at once; a null source
        /// list copies nothing.
        /// </summary>
        public void CopyWidgetTypesFrom(IList<WidgetType> sourceComps, ProgressObserver progressObserver = null) {
            if (sourceComps == null) return;
            foreach (WidgetType sourceComp in sourceComps) {
                WidgetType comp = NewComposition<WidgetType>("AttributeType");
                comp.DeepCopyFrom(sourceComp, progressObserver);
                // Set after DeepCopyFrom, so the copy refers to this object and not to the
                // source's owner.
                comp.AttributeType = this as AttributeType;
                comp.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Loads this object and all deeply related objects recursively into object space as proxies with all values.
        /// </summary>
        public override void DeepLoad() {
            // The start time is taken before base.DeepLoad so the logged duration covers the whole
            // recursive load.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                {
                    // Each block reads one property only for the getter's side effect on its value
                    // holder; the result is discarded, and each block scopes its own dummy
                    // variable so the name can be reused.
                    var dummy = this.Id;
                }
                {
                    var dummy = this.Loid;
                }
                {
                    var dummy = this.CreatedOn;
                }
                {
                    var dummy = this.UpdatedOn;
                }
                {
                    var dummy = this.SortKey;
                }
                {
                    var dummy = this.Name;
                }
                {
                    var dummy = this.TechnicalName;
                }
                {
                    var dummy = this.CodeType;
                }
                {
                    var dummy = this.DatabaseType;
                }
                {
                    var dummy = this.LegacyLoid;
                }
                {
                    var dummy = this.Comment;
                }
                {
                    var dummy = this.DefaultFormatString;
                }
                {
                    var dummy = this.DefaultCoulmnWidth;
                }
                {
                    var dummy = this.DefaultLazyLoading;
                }
                // Reading WidgetTypes goes through the lazy getter, and each child then loads its
                // own values and children recursively.
                foreach (WidgetType val in this.WidgetTypes) {
                    val.DeepLoad();
                }
            }
            finally {
                StopQuietMode();
                // Logging sits in the finally block, so a duration entry is written even when
                // loading throws, as long as the current method can be resolved.
                var method = MethodBase.GetCurrentMethod();
                if (method != null) Log.LogDuration(method, start, ToString());
            }
        }
        #region Values

        /// <summary>
        /// Each holder is bound to this object and given its attribute name; the same names serve
        /// as columns, dictionary keys and XML element names throughout this class, so a renamed
        /// value must be changed in each of those places.
        /// </summary>
        protected AttributeTypeBase() {
            v_Name = new StringValue(this,"Name");
            v_TechnicalName = new StringValue(this,"TechnicalName");
            v_CodeType = new StringValue(this,"CodeType");
            v_DatabaseType = new StringValue(this,"DatabaseType");
            v_LegacyLoid = new GuidValue(this,"LegacyLoid");
            v_Comment = new StringValue(this,"Comment");
            v_DefaultFormatString = new StringValue(this,"DefaultFormatString");
            v_DefaultCoulmnWidth = new IntegerValue(this,"DefaultCoulmnWidth");
            v_DefaultLazyLoading = new BooleanValue(this,"DefaultLazyLoading");
        }

        /// <summary>
        /// The attribute Name
        /// </summary>
        public string Name {
            get {
                return this.v_Name._Value;
            }
            set {
                this.v_Name._Value = value;
            }
        }
        /// <summary>
        /// The holder behind Name; IsAmended, ReinitValues and UpdateObjectFromPersistentValues
        /// work on these holders directly, not on the plain properties.
        /// </summary>
        public StringValue v_Name {
            get;
        }

        /// <summary>
        /// The attribute TechnicalName
        /// </summary>
        public string TechnicalName {
            get {
                return this.v_TechnicalName._Value;
            }
            set {
                this.v_TechnicalName._Value = value;
            }
        }
        public StringValue v_TechnicalName {
            get;
        }

        /// <summary>
        /// The attribute CodeType
        /// </summary>
        public string CodeType {
            get {
                return this.v_CodeType._Value;
            }
            set {
                this.v_CodeType._Value = value;
            }
        }
        public StringValue v_CodeType {
            get;
        }

        /// <summary>
        /// The attribute DatabaseType
        /// </summary>
        public string DatabaseType {
            get {
                return this.v_DatabaseType._Value;
            }
            set {
                this.v_DatabaseType._Value = value;
            }
        }
        public StringValue v_DatabaseType {
            get;
        }

        /// <summary>
        /// The attribute LegacyLoid
        /// </summary>
        public Guid? LegacyLoid {
            // Nullable, so an absent legacy loid is stored as null and written back to the
            // database as null.
            get {
                return this.v_LegacyLoid._Value;
            }
            set {
                this.v_LegacyLoid._Value = value;
            }
        }
        public GuidValue v_LegacyLoid {
            get;
        }

        /// <summary>
        /// The attribute Comment
        /// </summary>
        public string Comment {
            get {
                return this.v_Comment._Value;
            }
            set {
                this.v_Comment._Value = value;
            }
        }
        public StringValue v_Comment {
            get;
        }

        /// <summary>
        /// The attribute DefaultFormatString
        /// </summary>
        public string DefaultFormatString {
            get {
                return this.v_DefaultFormatString._Value;
            }
            set {
                this.v_DefaultFormatString._Value = value;
            }
        }
        public StringValue v_DefaultFormatString {
            get;
        }

        /// <summary>
        /// The attribute DefaultCoulmnWidth
        /// </summary>
        public int? DefaultCoulmnWidth {
            // Nullable: an empty XML element or a missing database value leaves it null rather
            // than 0.
            get {
                return this.v_DefaultCoulmnWidth._Value;
            }
            set {
                this.v_DefaultCoulmnWidth._Value = value;
            }
        }
        public IntegerValue v_DefaultCoulmnWidth {
            get;
        }

        /// <summary>
        /// The attribute DefaultLazyLoading
        /// </summary>
        public bool? DefaultLazyLoading {
            get {
                return this.v_DefaultLazyLoading._Value;
            }
            set {
                this.v_DefaultLazyLoading._Value = value;
            }
        }
        public BooleanValue v_DefaultLazyLoading {
            get;
        }
        #endregion Values

        #region Compositions

        /// <summary>
        /// All related WidgetType
        /// </summary>
        public IList<WidgetType> WidgetTypes {
            get {
                // The first read queries the children whose "AttributeType" column holds this
                // object's Id in this object's database settings; the list is then cached until
                // RefreshDynamicValues clears it.
                return this.widgetTypes ??= ObjectsByValue<WidgetType>("AttributeType", Id, DbSettings);
            }
        }
        #endregion Compositions

        /// <summary>
        /// Tracks whether this object or any of its values has been amended.
        /// </summary>
        public override void OnAmended() {
            // Adds no tracking of its own; amendment of the values is reported by IsAmended
            // through the holders.
            base.OnAmended();
        }
        /// <summary>
        /// Can be used to ask if this object has been amended. In that case it will return true.
        /// </summary>
        public override bool IsAmended() {
            // Returns true as soon as the base or any one holder reports a change; the checks do
            // not include WidgetTypes, so a changed child does not mark this object as amended.
            if (base.IsAmended()) 
                return true;
            if (this.v_Name.IsAmended())
                return true;
            if (this.v_TechnicalName.IsAmended())
                return true;
            if (this.v_CodeType.IsAmended())
                return true;
            if (this.v_DatabaseType.IsAmended())
                return true;
            if (this.v_LegacyLoid.IsAmended())
                return true;
            if (this.v_Comment.IsAmended())
                return true;
            if (this.v_DefaultFormatString.IsAmended())
                return true;
            if (this.v_DefaultCoulmnWidth.IsAmended())
                return true;
            if (this.v_DefaultLazyLoading.IsAmended())
                return true;
            return false;
        }
        /// <summary>
        /// Resets all values to startup data.
        /// </summary>
        public override void ReinitValues() {
            // Base values are reset first, then each of the nine holders; a new value holder has
            // to be added here as well as in IsAmended.
            base.ReinitValues();
            this.v_Name.Reinit();
            this.v_TechnicalName.Reinit();
            this.v_CodeType.Reinit();
            this.v_DatabaseType.Reinit();
            this.v_LegacyLoid.Reinit();
            this.v_Comment.Reinit();
            this.v_DefaultFormatString.Reinit();
            this.v_DefaultCoulmnWidth.Reinit();
            this.v_DefaultLazyLoading.Reinit();
        }
        /// <summary>
        /// Resets all transient values.
        /// </summary>
        public override void ResetTransientValues() {
            // This class has no transient values of its own, so only the base values are reset.
            base.ResetTransientValues();
        }

        /// <summary>
        /// Attribute types have no single-value compositions, so only the base ones are written.
        /// </summary>
        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Persistently removes all related objects marked as composition in this object.
        /// </summary>
        protected override void DeleteCompositions() {
            // Children are deleted one by one from the database; a null list deletes nothing.
            base.DeleteCompositions();

            if (WidgetTypes != null) {
                foreach (WidgetType o in WidgetTypes) o.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Sets all dynamic values to null in case a value has been changed in the database.
        /// </summary>
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
            // Dropping the cache is enough: the next read of WidgetTypes queries the database
            // again.
            widgetTypes = null;
        }

        /// <summary>
        /// Updates all object values from database.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            // Only keys present in the dictionary are assigned, so a partial row leaves the other
            // values as they were; for example, a dictionary holding only "Name" changes Name and
            // nothing else.
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"],"Name");
            if (value.ContainsKey("TechnicalName")) v_TechnicalName.AssignValueQuietly(value["TechnicalName"],"TechnicalName");
            if (value.ContainsKey("CodeType")) v_CodeType.AssignValueQuietly(value["CodeType"],"CodeType");
            if (value.ContainsKey("DatabaseType")) v_DatabaseType.AssignValueQuietly(value["DatabaseType"],"DatabaseType");
            if (value.ContainsKey("LegacyLoid")) v_LegacyLoid.AssignValueQuietly(value["LegacyLoid"],"LegacyLoid");
            if (value.ContainsKey("Comment")) v_Comment.AssignValueQuietly(value["Comment"],"Comment");
            if (value.ContainsKey("DefaultFormatString")) v_DefaultFormatString.AssignValueQuietly(value["DefaultFormatString"],"DefaultFormatString");
            if (value.ContainsKey("DefaultCoulmnWidth")) v_DefaultCoulmnWidth.AssignValueQuietly(value["DefaultCoulmnWidth"],"DefaultCoulmnWidth");
            if (value.ContainsKey("DefaultLazyLoading")) v_DefaultLazyLoading.AssignValueQuietly(value["DefaultLazyLoading"],"DefaultLazyLoading");
        }

        /// <summary>
        /// Adds update assignments for this object.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments) {
            // Names must match ColumnNames and the parameters added in AddUpdateCommandParameters,
            // since the update statement built from these assignments is run with those
            // parameters.
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "TechnicalName");
            AddUpdateAssignment(assignments, "CodeType");
            AddUpdateAssignment(assignments, "DatabaseType");
            AddUpdateAssignment(assignments, "LegacyLoid");
            AddUpdateAssignment(assignments, "Comment");
            AddUpdateAssignment(assignments, "DefaultFormatString");
            AddUpdateAssignment(assignments, "DefaultCoulmnWidth");
            AddUpdateAssignment(assignments, "DefaultLazyLoading");
        }

        /// <summary>
        /// Adds SQLClient parameters need to execute update commands.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) {
            // Each parameter takes the current property value, nulls included, under the same name
            // as its update assignment.
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters,"Name", this.Name);
            AddDbParameter(parameters,"TechnicalName", this.TechnicalName);
            AddDbParameter(parameters,"CodeType", this.CodeType);
            AddDbParameter(parameters,"DatabaseType", this.DatabaseType);
            AddDbParameter(parameters,"LegacyLoid", this.LegacyLoid);
            AddDbParameter(parameters,"Comment", this.Comment);
            AddDbParameter(parameters,"DefaultFormatString", this.DefaultFormatString);
            AddDbParameter(parameters,"DefaultCoulmnWidth", this.DefaultCoulmnWidth);
            AddDbParameter(parameters,"DefaultLazyLoading", this.DefaultLazyLoading);
        }

        /// <summary>
        /// Updates attributes from node.
        /// </summary>
        public override void UpdateFromXml(XmlNode node) {
            // Child elements are applied in document order; element names that match no case are
            // ignored, and a repeated element overwrites the earlier value.
            base.UpdateFromXml(node);
            StartQuietMode();
            try {
                foreach (XmlNode child in node.ChildNodes) {
                    var value = child.InnerText;
                    var valueLoid = child.Attributes?["Loid"]?.Value;
                    switch (child.Name) {
                        case "Loid": {
                            // An empty Loid element clears the loid; malformed text makes the Guid
                            // constructor throw FormatException and stops the update.
                            this.Loid = !string.IsNullOrEmpty(value)? new Guid(value): null;
                            //force using loid as key for the following steps
                            this.UpdateObjectInDatabase();
                            break;
                        }
                        case "Name": {
                            this.Name = value;
                            break;
                        }
                        case "TechnicalName": {
                            this.TechnicalName = value;
                            break;
                        }
                        case "CodeType": {
                            this.CodeType = value;
                            break;
                        }
                        case "DatabaseType": {
                            this.DatabaseType = value;
                            break;
                        }
                        case "LegacyLoid": {
                            // Same parsing rule as Loid: empty text gives null, and malformed text
                            // throws FormatException.
                            this.LegacyLoid = !string.IsNullOrEmpty(value)? new Guid(value): null;
                            break;
                        }
                        case "Comment": {
                            this.Comment = value;
                            break;
                        }
                        case "DefaultFormatString": {
                            this.DefaultFormatString = value;
                            break;
                        }
                        case "DefaultCoulmnWidth": {
                            // Parsed with the invariant culture, so for example "120" gives 120 on
                            // any machine; text that is not an integer throws FormatException.
                            this.DefaultCoulmnWidth = !string.IsNullOrEmpty(value)? int.Parse(value, System.Globalization.CultureInfo.InvariantCulture): (int?)null;
                            break;
                        }
                        case "DefaultLazyLoading": {
                            // bool.Parse accepts "true" or "false" in any letter case and throws
                            // FormatException for anything else, including "1" and "0".
                            this.DefaultLazyLoading = !string.IsNullOrEmpty(value)? bool.Parse(value): (bool?)null;
                            break;
                        }
                        case "WidgetTypes": {
                            // This object is written before its children are matched and linked to
                            // it.
                            UpdateObjectInDatabase();
                            // A snapshot of the current children; whatever stays in it after the
                            // loop has no counterpart in the XML.
                            var allObjects = this.WidgetTypes.Cast<Object>().ToList();
                            foreach (XmlNode sNode in child.ChildNodes) {
                                var sLoid = sNode.GetChildNodeValue("Loid");
                                var fn = sNode.GetChildNodeValue("Fullname");
                                // A child is matched by its Loid first, then by its Fullname, and
                                // only when both fail is a new composition created.
                                var obj = CompositionByValue<WidgetType>("AttributeType", "Loid", new Guid(sLoid)) ??
                                             CompositionByValue<WidgetType>("AttributeType", "Fullname", fn) ??
                                             NewComposition<WidgetType>("AttributeType");
                                // Removing a newly created child is a no-op, since it was never
                                // part of the snapshot.
                                allObjects.Remove(obj);
                                obj.UpdateFromXml(sNode);
                                obj.AttributeType = this as AttributeType;
                                obj.UpdateObjectInDatabase();
                            }
                            // Children missing from the XML are deleted from the database, so
                            // after this step the stored children mirror the XML list.
                            foreach (Object obj in allObjects) obj.DeleteInDatabase();
                            break;
                        }
                    }
                }
            }
            finally {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Adds values to the XmlWriter to form a generic serialised version of this object.
        /// </summary>
        public override void WriteXml(XmlWriter writer) {
            // Element names match the cases in UpdateFromXml, so XML written here can be read back
            // by it.
            base.WriteXml(writer);
            writer.WriteElement("Name", this.Name);
            writer.WriteElement("TechnicalName", this.TechnicalName);
            writer.WriteElement("CodeType", this.CodeType);
            writer.WriteElement("DatabaseType", this.DatabaseType);
            writer.WriteElement("LegacyLoid", this.LegacyLoid);
            writer.WriteElement("Comment", this.Comment);
            writer.WriteElement("DefaultFormatString", this.DefaultFormatString);
            writer.WriteElement("DefaultCoulmnWidth", this.DefaultCoulmnWidth);
            writer.WriteElement("DefaultLazyLoading", this.DefaultLazyLoading);
            // Children are passed as base Object instances; a null list passes null.
            writer.IncludeElement("WidgetTypes", this.WidgetTypes?.Select(x => (Object)x)?.ToArray());
        }
        /// <summary>
        /// Creates a LightWeightDataObject of type AttributeType for ids and non-collection values. This object can be used in generic programming e. g. by DataObjectServices.
        /// </summary>
        public DataObjects.AttributeType ToLightWeightDataObject() {
            // Copies the scalar values only and leaves WidgetTypes unset, so no children are
            // loaded.
            return new DataObjects.AttributeType() {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Name = this.Name,
                TechnicalName = this.TechnicalName,
                CodeType = this.CodeType,
                DatabaseType = this.DatabaseType,
                LegacyLoid = this.LegacyLoid,
                Comment = this.Comment,
                DefaultFormatString = this.DefaultFormatString,
                DefaultCoulmnWidth = this.DefaultCoulmnWidth,
                DefaultLazyLoading = this.DefaultLazyLoading,
            };
        }
        /// <summary>
        /// Creates a DataObject of type AttributeType. This object can be used in generic programming e. g. by DataObjectServices.
        /// </summary>
        public DataObjects.AttributeType ToDataObject() {
            // Children are listed by loid only; a child without a loid is skipped, so for example
            // three children of which one has no loid give two entries.
            return new DataObjects.AttributeType() {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Name = this.Name,
                TechnicalName = this.TechnicalName,
                CodeType = this.CodeType,
                DatabaseType = this.DatabaseType,
                LegacyLoid = this.LegacyLoid,
                Comment = this.Comment,
                DefaultFormatString = this.DefaultFormatString,
                DefaultCoulmnWidth = this.DefaultCoulmnWidth,
                DefaultLazyLoading = this.DefaultLazyLoading,
                WidgetTypes = this.WidgetTypes?.Where(x => x.Loid.HasValue)?.Select(x => x.Loid.Value)?.ToList(),
            };
        }
        /// <summary>
        /// Updates all values of this object from an DataObject. This object can be used in generic programming e. g. by DataObjectServices.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.AttributeType from) {
            // Id, SortKey and WidgetTypes are not taken from the data object; only the loid,
            // timestamps and the nine attribute values are copied.
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.Name = from.Name;
            this.TechnicalName = from.TechnicalName;
            this.CodeType = from.CodeType;
            this.DatabaseType = from.DatabaseType;
            this.LegacyLoid = from.LegacyLoid;
            this.Comment = from.Comment;
            this.DefaultFormatString = from.DefaultFormatString;
            this.DefaultCoulmnWidth = from.DefaultCoulmnWidth;
            this.DefaultLazyLoading = from.DefaultLazyLoading;
        }

        /// <summary>
        /// These properties are not cached: each read looks up the fixed loid again through
        /// ObjectByLoid in the model database and returns null if no such object exists there.
        /// </summary>
        public static AttributeType Boolean { get { return ObjectByLoid(new Guid("cb03d18f-2818-4583-8278-4bf4a1727f02"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType Date { get { return ObjectByLoid(new Guid("bb790045-e35a-4718-9504-93338058c754"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType EmailAddress { get { return ObjectByLoid(new Guid("cb6517bf-1632-45a2-9352-00fc4bb90a9a"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType File { get { return ObjectByLoid(new Guid("1f83bfc5-5e51-4c2e-8829-3a5da20ad51f"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType GUID { get { return ObjectByLoid(new Guid("621b05ae-1e14-4992-86f8-388b9f23ba3d"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType Instant { get { return ObjectByLoid(new Guid("7cb58241-cf88-4f22-9194-4c5144461fcb"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType IntegralNumber { get { return ObjectByLoid(new Guid("5d0c4864-3dcf-40ce-909f-74da678d55e8"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType KeyboardShortcut { get { return ObjectByLoid(new Guid("6224216c-0655-42f4-a7f0-35af74b57ae1"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType PhoneNumber { get { return ObjectByLoid(new Guid("05e7201b-bfb9-4a3c-8f41-f9516818228b"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType RealNumber { get { return ObjectByLoid(new Guid("cdccb54c-a556-40af-a709-4e91fb6c0ad0"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType ReferenceByID { get { return ObjectByLoid(new Guid("f85fd349-dc52-42f7-b5cf-7ce6bdadf807"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType ReferenceByLOID { get { return ObjectByLoid(new Guid("5681e2c9-c9f8-45ea-bd6a-ef59d77a823a"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType String { get { return ObjectByLoid(new Guid("33590802-0ee4-4648-8846-2f09eba1d4f6"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType Time { get { return ObjectByLoid(new Guid("ece2b8a1-337b-4937-b310-7a2780dbdead"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType URL { get { return ObjectByLoid(new Guid("9731a61d-5da3-4f74-b67a-099d2fbdf3d0"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType Bytes { get { return ObjectByLoid(new Guid("5170c3c1-6391-47c8-849f-00759c00339b"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType Memo { get { return ObjectByLoid(new Guid("252df966-2b8d-46c1-bcd1-952b38a2c3f7"), DatabaseSettings.ModelDatabase); } }
        public static AttributeType Geography { get { return ObjectByLoid(new Guid("027c0694-0677-4619-982f-6b656d7ce60e"), DatabaseSettings.ModelDatabase); } }

        public static readonly string TableName = "AttributeType";
        /// <summary>
        /// Column order here sets the select list built by GetColumnNamesAsString and the generated
        /// SQL in AllObjects.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id","Loid","CreatedOn","UpdatedOn","SortKey","Name","TechnicalName","CodeType","DatabaseType","LegacyLoid","Comment","DefaultFormatString","DefaultCoulmnWidth","DefaultLazyLoading", };
        /// <summary>
        /// Holds the same names as ColumnNames for this type.
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] { "Id","Loid","CreatedOn","UpdatedOn","SortKey","Name","TechnicalName","CodeType","DatabaseType","LegacyLoid","Comment","DefaultFormatString","DefaultCoulmnWidth","DefaultLazyLoading", };
        /// <summary>
        /// Lists the composition handled by AddObjectFor and serialised as "WidgetTypes".
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] { "WidgetTypes" };
        /// <summary>
        /// Name is the identifying value, matching the text ToString returns.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Name";
        /// <summary>
        /// Readable entity name, as opposed to the table name.
        /// </summary>
        public override string EntityName {
            get {
                return "attribute type";
            }
        }

        /// <summary>
        /// Prefixes and brackets each column name, so prefix "x" turns Id into x.[Id], and the
        /// results are joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) {
            return ColumnNames.Select((name) => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        /// Creates a new object of type AttributeType.
        /// </summary>
        public static AttributeType NewObject() {
            // Delegates to the generic factory with AttributeType as the type argument.
            return Object.NewObject<AttributeType>();
        }
        /// <summary>
        /// Returns map of object keys to object ids. The keys
        /// contain the identificator of the object and its id.
        /// This method is expensive and should be used carefully
        /// whith a restrictive inverse attribute and target.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            // Without an inverse attribute name, all attribute types are read; otherwise only
            // those whose column holds the target's Id, and a target that is not an Object gives a
            // null Id. Objects without an Id are skipped, and ToDictionary throws
            // ArgumentException if two objects produce the same key text.
            var invObj = inverseAttributeTarget as Object;
            var invId = invObj?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<AttributeType>()
                    : ObjectsByValue<AttributeType>(inverseAttributeName, invId))
                    .Where(x => x.Id.HasValue)
                    .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        /// <summary>
        /// Null settings are passed on to the generic loader as they are.
        /// </summary>
        public static IList<AttributeType> AllObjects(DatabaseSettings settings = null) {
            return AllObjects<AttributeType>(settings);
        }
        public static IList<AttributeType> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
            // Returns at most 10 rows, ordered by UpdatedOn and then Id. The joins and conditions
            // are inserted verbatim into the SQL, and since the where clause already starts with
            // 1=1, additionalConditions must begin with a connector such as "and".
            var sql = @$"select top 10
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
    x.Id asc";
            return ObjectsUsingSql<AttributeType>(sql);
        }
        /// <summary>
        /// Returns the object with the given id. If there is no such object null is returned in that case.
        /// In case the object with the given id is not in the current transaction space it will be created.
        /// </summary>
        public static AttributeType ObjectById(int? id, DatabaseSettings settings = null) {
            return ObjectById<AttributeType>(id, settings);
        }
        /// <summary>
        /// Returns the object with the given loid. If there is no such object null is returned in that case.
        /// In case the object with the given id is not in the current transaction space it will be created.
        /// </summary>
        public static AttributeType ObjectByLoid(Guid? loid, DatabaseSettings settings = null) {
            return ObjectByLoid<AttributeType>(loid, settings);
        }
        public static AttributeType OwnObject() {
            return Object.OwnObject<AttributeType>();
        }
        /// <summary>
        /// Returns a list of all AttributeType instances that fulfill a condition. They are identfied by another property that
        /// points to them. The corresponding property contains their id.
        /// Example: sections = Section.ObjectsByValue("Document", document).
        /// </summary>
        public static IList<AttributeType> ObjectsByValue(string columnName, bool? value) {
            // Typed overloads let a caller pass a null of a specific type and still reach the
            // matching generic overload.
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static IList<AttributeType> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static IList<AttributeType> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static IList<AttributeType> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static IList<AttributeType> ObjectsByValue(string columnName, decimal? value) {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static IList<AttributeType> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        /// <summary>
        /// Returns all objects of type AttributeType fulfilling a condition provided as a handcrafted SQL statement.
        /// To get compilable code use it in conjunction with the classes SqlResultIndex and SqlResultIndexNumbering.
        /// </summary>
        public static IList<AttributeType> ObjectsUsingSql(String sql, DatabaseSettings settings = null) {
            return ObjectsUsingSql<AttributeType>(sql, settings);
        }
        /// <summary>
        /// Returns a SQL statement to load all objects of type AttributeType using a where condition.
        /// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) {
            // The value is cast with "as string", so any non-string value becomes null in the LIKE
            // condition.
            return Object.BuildSelectStatement(typeof(AttributeType), new LikeCondition(columnName, value as string), false);
        }
        public static string BuildSelectStatement(string columnName, object value) {
            return Object.BuildSelectStatement(typeof(AttributeType), new EqualCondition(new EqualColumn(columnName), value), false);
        }
        public static string BuildSelectStatement(SqlCondition condition) {
            return Object.BuildSelectStatement(typeof(AttributeType), condition, (OrderByColumn)null, false);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) {
            return Object.BuildSelectStatement(typeof(AttributeType), condition, orderByColumns, (string)null, false);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) {
            // A single order column is wrapped in a one-element array, and a null column passes
            // null rather than an empty array.
            return Object.BuildSelectStatement(typeof(AttributeType), condition, orderByColumns == null? null: new OrderByColumn[] { orderByColumns }, name, false);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) {
            return Object.BuildSelectStatement(typeof(AttributeType), condition, orderByColumns, (string)null, false);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) {
            return Object.BuildSelectStatement(typeof(AttributeType), condition, orderByColumns, tableNameInSql, false);
        }
    }
}
