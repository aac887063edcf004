#region auto generated
//
// This file was automatically generated. Changes to it may get lost!
//
#nullable enable
#pragma warning disable 114, 108
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.Share.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Objects;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using User = de.ixvivia.Charis.Objects.Objects.User;

namespace de.ixvivia.Share.Objects.Objects
{

    /// <summary>
    /// * no modifyes here! *
    /// (spec: ObjectBase.langx)
    /// </summary>
    public abstract class VerwaltungVonKommunikationskanäleBase : Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Cache for Kommunikationskanäle. Null means not loaded yet; the getter fills it on first
        /// read and RefreshDynamicValues sets it back to null.
        /// </summary>
        protected IList<Kommunikationskanal>? kommunikationskanäle;

        /// <summary>
        /// The database table name for this class
        /// </summary>
        public override string DbTableName => "VerwaltungVonKommunikationskanäle";

        /// <summary>
        /// Only "Kommunikationskanäle" yields a new child object; every other attribute name gives
        /// null.
        /// </summary>
        public override Charis.Objects.Abstract.Object? AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Kommunikationskanäle": return NewObject<Kommunikationskanal>();
                default: return null;
            }
        }

        public virtual string? KommunikationskanalÖffnen(IObjectAdministration admin, Kommunikationskanal targetObject)
        {
            // The ObjectList ties the form to this object's Kommunikationskanäle list and its
            // SelektierterKommunikationskanal attribute. This method always returns null.
            admin.ShowObject(targetObject, Names.FormViews.Kommunikationskanal.Kommunikationskanal_, new ObjectList<Kommunikationskanal>(admin, this, Names.Attributes.VerwaltungVonKommunikationskanäle.Kommunikationskanäle, Names.Attributes.VerwaltungVonKommunikationskanäle.SelektierterKommunikationskanal, Names.FormViews.Kommunikationskanal.Kommunikationskanal_));
            return null;
        }

        public virtual string? KommunikationskanalAnlegen(IObjectAdministration admin)
        {
            Kommunikationskanal targetObject = NewObject<Kommunikationskanal>();
            // The new object becomes the selection before the form opens, so the form starts on
            // it.
            SelektierterKommunikationskanal = targetObject;
            admin.ShowObject(targetObject, "Kommunikationskanal", new ObjectList<Kommunikationskanal>(admin, this, Names.Attributes.VerwaltungVonKommunikationskanäle.Kommunikationskanäle, Names.Attributes.VerwaltungVonKommunikationskanäle.SelektierterKommunikationskanal, Names.FormViews.Kommunikationskanal.Kommunikationskanal_));
            return null;
        }

        public virtual string? KommunikationskanalLöschen(IObjectAdministration admin, Kommunikationskanal targetObject)
        {
            // A null target does nothing. Only the database row is deleted; the cached list and
            // the selection are not changed here.
            targetObject?.DeleteInDatabase();
            return null;
        }

        public virtual string? KommunikationskanalNachOben(IObjectAdministration admin, Kommunikationskanal targetObject)
        {
            IList<Kommunikationskanal>? elements = this.Kommunikationskanäle;
            // The getter normally fills the list, so this check returns early only if the loader
            // itself gives null.
            if (elements == null) return null;
            elements.MoveUp(targetObject);
            return null;
        }

        public virtual string? KommunikationskanalNachUnten(IObjectAdministration admin, Kommunikationskanal targetObject)
        {
            IList<Kommunikationskanal>? elements = this.Kommunikationskanäle;
            if (elements == null) return null;
            elements.MoveDown(targetObject);
            return null;
        }

        /// <summary>
        /// Gibt die Anzahl der Kompositions-Unterobjekte zurück, +1 für sich selbst.
        /// </summary>
        /// <returns>Anzahl der Objekte in der Komposition</returns>
        public int GetCompositionObjectsCount()
        {
            // Starts at 1 for this object. CompositionPropertyNames is empty, so nothing is added
            // to the count.
            int count = 1;
            
            return count;
        }

        public virtual void DeepCopyFrom(VerwaltungVonKommunikationskanäle source, ProgressObserver progressObserver = null)
        {
            // The progress message is sent before the copy, and a null source produces a null
            // message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Only the references are copied, not the channel objects, and the
            // Kommunikationskanäle list is not copied at all. Quiet mode ends in the finally block
            // even when an assignment throws.
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                SelektierterKommunikationskanal = source?.SelektierterKommunikationskanal;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads the attributes of this object from the database.
        /// This usually done implicitly when any attribute is accessed.
        /// </summary>
        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration includes the
            // base load as well as the property reads below.
            DateTime creationTime = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each line is there only to read the property. The comparison result is
                // discarded, because doNothing is the only possible outcome.
                if (Id == null) doNothing();
                if (Loid == null) doNothing();
                if (CreatedOn == null) doNothing();
                if (UpdatedOn == null) doNothing();
                if (SortKey == null) doNothing();
                if (Owner == null) doNothing();
                if (SelektierterKommunikationskanal == null) doNothing();
            }
            finally
            {
                StopQuietMode();
                // The duration is logged in the finally block, so it is written even when loading
                // throws.
                System.Reflection.MethodBase? currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
                if (currentMethod != null) Tracing.Log.LogDuration(currentMethod, creationTime, ToString());
            }
        }

        protected VerwaltungVonKommunikationskanäleBase() : base()
        {
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
            // Owner is a stored column. SelektierterKommunikationskanal is not in ColumnNames, is
            // not counted by IsAmended and is cleared by ResetTransientValues.
            v_SelektierterKommunikationskanal = new ReferenceByIdValue<Kommunikationskanal>(this, "SelektierterKommunikationskanal", false, true);
        }

		public User? Owner
        {
            get { return v_Owner._Value; }
            // Assigning an equal value skips the value holder completely.
            set { if (!Equals(v_Owner._Value, value)) v_Owner._Value = value; }
        }
		public ReferenceByIdValue<User> v_Owner { get; }
        /// <summary>
		/// Kommunikationskanäle sind Bot-, Mail-, Kanal- usw. Apis etc.
		/// </summary>
		public IList<Kommunikationskanal> Kommunikationskanäle => kommunikationskanäle ??= KommunikationskanalBase.AllObjects(DbSettings);

        public Kommunikationskanal? SelektierterKommunikationskanal
        {
            get { return v_SelektierterKommunikationskanal._Value; }
            set { if (!Equals(v_SelektierterKommunikationskanal._Value, value)) v_SelektierterKommunikationskanal._Value = value; }
        }
		public ReferenceByIdValue<Kommunikationskanal> v_SelektierterKommunikationskanal { get; }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            // Only Owner is checked here. Changing the selection alone does not make the object
            // amended.
            if (v_Owner.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_SelektierterKommunikationskanal.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            // The selection is transient and is dropped whenever transient values are reset.
            SelektierterKommunikationskanal = null;
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing the cache makes the next read of Kommunikationskanäle load the list again.
            kommunikationskanäle = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only Owner is taken from stored values. A missing key leaves Owner as it was.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The Owner column is written as the referenced object's Id, not its Loid.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    string childNodeInnerText = childNode.InnerText;
                    // Guid.Parse throws on a non-empty attribute that is not a valid GUID. The
                    // exception leaves the loop, ExecuteSubsequentTasks is skipped, and the
                    // finally block still ends quiet mode.
                    string? guid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        // UpdateObjectInDatabase runs for every Loid element, even an empty one.
                        // Loid itself changes only when the text is non-empty.
                        case "Loid": if (!string.IsNullOrEmpty(childNodeInnerText)) Loid = new(childNodeInnerText); UpdateObjectInDatabase(); break;
                        case "Owner": Owner =string.IsNullOrEmpty(guid) ? null : ObjectByValue<User>("Loid", Guid.Parse(guid)); break;
                        // The Kommunikationskanal is found by the Loid attribute first and then by
                        // Bezeichnung, using the inner text. The Bezeichnung fallback is tried
                        // only when a Loid attribute is present but matches nothing. A missing or
                        // empty Loid attribute sets the selection to null.
                        case "SelektierterKommunikationskanal": SelektierterKommunikationskanal =string.IsNullOrEmpty(guid) ? null : ObjectByValue<Kommunikationskanal>("Loid", Guid.Parse(guid)) ?? ObjectByValue<Kommunikationskanal>("Bezeichnung", childNodeInnerText); break;
                        // Unknown elements are skipped. This includes the Kommunikationskanäle
                        // element that WriteXml writes, so the list is never read back from XML.
                        default: continue;
                    }
                }

                // This runs inside quiet mode, and only after every child element has been read
                // without error.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            // The channels are cast to the base object type because WriteElement takes an array of
            // that type.
            writer.WriteElement("Kommunikationskanäle", Kommunikationskanäle?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());
            writer.WriteElement("SelektierterKommunikationskanal", SelektierterKommunikationskanal);
        }

        public DataObjects.VerwaltungVonKommunikationskanäle ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            Charis.Objects.Objects.FormView? formView = Charis.Objects.Objects.FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var lightWeightDataObject = new DataObjects.VerwaltungVonKommunikationskanäle
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            // When the form view is unknown, only Id, Loid, CreatedOn, UpdatedOn and SortKey are
            // set.
            if (formView == null) return lightWeightDataObject;

            // Looks up the entity's attributes in the model database by a fixed Loid. If the
            // entity is missing or has no attributes, only the base fields are returned.
            IList<Charis.Objects.Objects.Attribute>? attributes = ((Charis.Objects.Objects.EntityBase)Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("9b6fe1e9-b578-470f-8b2a-945ad17ae9b8"), DatabaseSettings.ModelDatabase))?.Attributes;
            if (attributes == null || !attributes.Any()) return lightWeightDataObject;

            // Each reference is filled only when the view needs that attribute, and each attribute
            // is matched by a fixed Loid. These Loids must stay the same as the ones in
            // ToLightWeightDataObjectForTableView. Channels whose Loid is null are left out of the
            // list.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c795239b-056e-4dea-9bf0-a4d34f009b67")))) lightWeightDataObject.Owner = Owner?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("2b5a34cd-23f7-4c2b-9073-a19a3f284909")))) lightWeightDataObject.Kommunikationskanäle = Kommunikationskanäle?.Where(x => x.Loid is not null).Select(x => x.Loid!.Value).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d75a3521-6e44-401e-ac80-16b4dd4bdcac")))) lightWeightDataObject.SelektierterKommunikationskanal = SelektierterKommunikationskanal?.Loid;
            return lightWeightDataObject;
        }

        public DataObjects.VerwaltungVonKommunikationskanäle ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            Charis.Objects.Objects.TableView? tableView = Charis.Objects.Objects.TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var lightWeightDataObject = new DataObjects.VerwaltungVonKommunikationskanäle
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            // Works like ToLightWeightDataObjectForFormView, except that the view is looked up as
            // a TableView.
            if (tableView == null) return lightWeightDataObject;

            IList<Charis.Objects.Objects.Attribute>? attributes = ((Charis.Objects.Objects.EntityBase)Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("9b6fe1e9-b578-470f-8b2a-945ad17ae9b8"), DatabaseSettings.ModelDatabase))?.Attributes;
            if (attributes == null || !attributes.Any()) return lightWeightDataObject;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c795239b-056e-4dea-9bf0-a4d34f009b67")))) lightWeightDataObject.Owner = Owner?.Loid;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("2b5a34cd-23f7-4c2b-9073-a19a3f284909")))) lightWeightDataObject.Kommunikationskanäle = Kommunikationskanäle?.Where(x => x.Loid is not null).Select(x => x.Loid!.Value).ToList();
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d75a3521-6e44-401e-ac80-16b4dd4bdcac")))) lightWeightDataObject.SelektierterKommunikationskanal = SelektierterKommunikationskanal?.Loid;
            return lightWeightDataObject;
        }

        /// <summary>
        /// Sets only the base fields, never the references or the channel list.
        /// </summary>
        public DataObjects.VerwaltungVonKommunikationskanäle ToLightWeightDataObject()
        {
            return new DataObjects.VerwaltungVonKommunikationskanäle
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
        }

        /// <summary>
        /// Fills every field. Channels whose Loid is null are dropped, so the list can be shorter
        /// than Kommunikationskanäle.
        /// </summary>
        public DataObjects.VerwaltungVonKommunikationskanäle ToDataObject()
        {
            return new DataObjects.VerwaltungVonKommunikationskanäle
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                Kommunikationskanäle = Kommunikationskanäle?.Where(x => x.Loid is not null).Select(x => x.Loid!.Value).ToList(),
                SelektierterKommunikationskanal = SelektierterKommunikationskanal?.Loid,
            };
        }
    
        public void UpdateFromDataObject(DataObjects.VerwaltungVonKommunikationskanäle from)
        {
            // Batch mode ends in the finally block even when a reference lookup throws.
            StartBatchMode();
            try
            {
                // A null field in the data object keeps the current value. For example, from.Loid
                // == null leaves Loid unchanged. Id and SortKey are never taken over.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                // The reference rules differ from the fields above. A null from.Owner sets Owner
                // to null. A Loid with no matching object throws InvalidObjectChangeException. Any
                // assignment already made in this method stays in place, and the finally block
                // still ends batch mode.
                Owner = ObjectByLoid<User>(from.Owner) is var owner && (from.Owner == null || owner != null) ? owner : throw new InvalidObjectChangeException("from.Owner");
                SelektierterKommunikationskanal = ObjectByLoid<Kommunikationskanal>(from.SelektierterKommunikationskanal) is var kanal && (from.SelektierterKommunikationskanal == null || kanal != null) ? kanal : throw new InvalidObjectChangeException("from.SelektierterKommunikationskanal");
            }
            finally
            {
                StopBatchMode();
            }
        }
    
        /// <summary>
        /// Deserialisiert ein serialisierten Json-String in ein Objekt
        /// </summary>
        /// <param name="json">Serialisierter Json-String</param>
        /// <returns>Neues Objekt</returns>
        public static DataObjects.VerwaltungVonKommunikationskanäle? Deserialize(string? json)
        {
            // A null or empty string gives null. Parse and read errors are logged with the JSON
            // text and also give null. The reference keys carry a "Loid" suffix, for example
            // "OwnerLoid". Id and the channel list are not read.
            if (string.IsNullOrEmpty(json)) return null;

            try
            {
                using JsonDocument document = JsonDocument.Parse(json);
                JsonElement node = document.RootElement;

                return new DataObjects.VerwaltungVonKommunikationskanäle()
                {
                    Loid = node.GetGuidValue("Loid"),
                    CreatedOn = node.GetInstantValue("CreatedOn"),
                    UpdatedOn = node.GetInstantValue("UpdatedOn"),
                    SortKey = node.GetIntegerValue("SortKey"),
                    Owner = node.GetGuidValue("OwnerLoid"),
                    SelektierterKommunikationskanal = node.GetGuidValue("SelektierterKommunikationskanalLoid"),
                };
            }
            catch (Exception ex)
            {
                Tracing.Log.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }

        public static readonly string TableName = "VerwaltungVonKommunikationskanäle";
        /// <summary>
        /// Owner is the only reference column. The selection and the channel list have no column in
        /// this table.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] CompositionPropertyNames = { };
        public static readonly string IdentifyingAttributeName = "";

        public override string EntityName => "Verwaltung von Kommunikationskanäle";
        public override string EntityTechnicalName => "VerwaltungVonKommunikationskanäle";
        public override bool IsModelData => false;
        
        /// <summary>
        /// Returns all column names of this table as a comma separated string
        /// </summary>
        /// <param name="prefix">An optional prefix like the tableName</param>
        /// <returns>A string with all attribute names separated by a comma
        /// </returns>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

        /// <summary>
        /// Creates a new object
        /// </summary>
        /// <returns>a new object</returns>
        public static VerwaltungVonKommunikationskanäle NewObject()
        {
            return Charis.Objects.Abstract.Object.NewObject<VerwaltungVonKommunikationskanäle>();
        }

		/// <summary>
		/// Returns a Dictionary of all objects, assigned to its Id string representation.
		/// If attributeName and inverseAttributeTarget is set, only the related objects will be returned.
		/// </summary>
		/// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
		public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
		{
			var inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			// Objects without an Id are left out. Each key is the object's text followed by its
			// technical Id. A target that is not an Object gives a null Id for the lookup.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id is not null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
		}
        
        /// <summary>
        /// Returns all objects of VerwaltungVonKommunikationskanäle
        /// </summary>
        /// <param name="settings">The database to use</param>
        /// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
        public static IList<VerwaltungVonKommunikationskanäle> AllObjects(DatabaseSettings? settings = null)
        {
            return Charis.Objects.Abstract.Object.AllObjects<VerwaltungVonKommunikationskanäle>(settings);
        }
        
        /// <summary>
        /// Return all objects of VerwaltungVonKommunikationskanäle with additional joins, conditions and knownUp settings.
        /// </summary>
        /// <param name="additionalJoins">An optional user specified joins transact sql snippet</param>
        /// <param name="additionalConditions">An optional user specified condition transact sql snippet</param>
        /// <param name="knownUpTo">An optional knownUudpTo date to avoid double objects on paged restservice calls</param>
        /// <param name="knownUpToId">An optional second knownUid after yhe knownUpTo date on the last shown defined by knownUpTo</param>
        /// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
        public static IList<VerwaltungVonKommunikationskanäle> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns one page of at most 10 rows, ordered by UpdatedOn and then Id, so that
            // knownUpTo and knownUpToId can continue after the last row of the previous page.
            // additionalJoins and additionalConditions are inserted into the SQL text unchanged.
            // Because the conditions follow "1=1", each one must begin with "and".
            return Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonKommunikationskanäle>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Charis.Objects.Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        }

        
        /// <summary>
        /// Returns VerwaltungVonKommunikationskanäle depending on the given ID.
        /// </summary>
        /// <param name="id">A specific ID</param>
        /// <param name="settings">The database to use</param>
        /// <returns>A VerwaltungVonKommunikationskanäle object or null</returns>
        public static VerwaltungVonKommunikationskanäle? ObjectById(int? id, DatabaseSettings? settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectById<VerwaltungVonKommunikationskanäle>(id, settings);
        }

        /// <summary>
        /// Returns VerwaltungVonKommunikationskanäle depending on the given Loid.
        /// </summary>
        /// <param name="loid">A specific loid</param>
        /// <param name="settings">The database to use</param>
        /// <returns>A VerwaltungVonKommunikationskanäle object or null</returns>
        public static VerwaltungVonKommunikationskanäle? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectByLoid<VerwaltungVonKommunikationskanäle>(loid, settings);
        }

        /// <summary>
        /// Returns User-Object for current logged in User.
        /// </summary>
        /// <returns>A User object or null</returns>
        public static VerwaltungVonKommunikationskanäle? OwnObject()
        {
            return Charis.Objects.Abstract.Object.OwnObject<VerwaltungVonKommunikationskanäle>(null);
        }

		/// <summary>
		/// Returns a list of all VerwaltungVonKommunikationskanäle objects for the given value
		/// </summary>
		/// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
		public static IList<VerwaltungVonKommunikationskanäle>? ObjectsByValue(string columnName, bool? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value);
		}
		
		/// <summary>
		/// Returns a list of all VerwaltungVonKommunikationskanäle objects for the given Loid value
		/// </summary>
		/// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
		public static IList<VerwaltungVonKommunikationskanäle>? ObjectsByValue(string columnName, Guid? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value);
		}
		
		/// <summary>
		/// Returns a list of all VerwaltungVonKommunikationskanäle objects for the given value
		/// </summary>
		/// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
		public static IList<VerwaltungVonKommunikationskanäle>? ObjectsByValue(string columnName, DateTime? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value);
		}

		/// <summary>
		/// Returns a list of all VerwaltungVonKommunikationskanäle objects for the given Id value
		/// </summary>
		/// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
		public static IList<VerwaltungVonKommunikationskanäle>? ObjectsByValue(string columnName, int? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value);
		}

		/// <summary>
		/// Returns a list of all VerwaltungVonKommunikationskanäle objects for the given value
		/// </summary>
		/// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
		public static IList<VerwaltungVonKommunikationskanäle>? ObjectsByValue(string columnName, decimal? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value);
		}

		/// <summary>
		/// Returns a list of all VerwaltungVonKommunikationskanäle objects for the given value
		/// </summary>
		/// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
		public static IList<VerwaltungVonKommunikationskanäle>? ObjectsByValue(string columnName, string value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonKommunikationskanäle>(columnName, value);
		}
		
		/// <summary>
		/// Returns all objects of VerwaltungVonKommunikationskanäle using the given SQL statement
		/// </summary>
		/// <param name="sql">An SQL query</param>
		/// <param name="settings">The database to use</param>
		/// <returns>A list of VerwaltungVonKommunikationskanäle objects</returns>
		public static IList<VerwaltungVonKommunikationskanäle> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
		{
			return Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonKommunikationskanäle>(sql, settings);
		}

		/// <summary>
		/// Returns the SQL statement for objects of VerwaltungVonKommunikationskanäle with the given condition
		/// </summary>
		/// <param name="columnName">A string column name</param>
		/// <param name="value">An object value</param>
		/// <returns>An SQL select statement</returns>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string becomes null in the LIKE condition.
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), new LikeCondition(columnName, value as string));
		}

		/// <summary>
		/// Returns the SQL statement for objects of VerwaltungVonKommunikationskanäle with the given condition
		/// </summary>
		/// <param name="columnName">A string column name</param>
		/// <param name="value">An object value</param>
		/// <returns>An SQL select statement</returns>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), new EqualCondition(new EqualColumn(columnName), value));
		}

		/// <summary>
		/// Returns the SQL statement for objects of VerwaltungVonKommunikationskanäle with the given condition
		/// </summary>
		/// <param name="condition">The SQL condition object</param>
		/// <returns>An SQL select statement</returns>
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition);
		}

		/// <summary>
		/// Returns the SQL statement for objects of VerwaltungVonKommunikationskanäle with the given condition
		/// </summary>
		/// <param name="condition">The SQL condition object</param>
		/// <param name="orderByColumns">An Order By Clause</param>
		/// <returns>An SQL select statement</returns>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition, orderByColumns);
		}

		/// <summary>
		/// Returns the SQL statement for objects of VerwaltungVonKommunikationskanäle with the given condition
		/// </summary>
		/// <param name="condition">The SQL condition object</param>
		/// <param name="orderByColumns">An Order By Clause</param>
		/// <param name="name">A name</param>
		/// <returns>An SQL select statement</returns>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array, and a null column is passed on as
			// null.
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition, orderByColumns == null ? null : new OrderByColumn[]{orderByColumns}, name);
		}

		/// <summary>
		/// Returns the SQL statement for objects of VerwaltungVonKommunikationskanäle with the given condition
		/// </summary>
		/// <param name="condition">The SQL condition object</param>
		/// <param name="orderByColumns">Order By Clauses</param>
		/// <returns>An SQL select statement</returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition, orderByColumns);
		}

		/// <summary>
		/// Returns the SQL statement for objects of VerwaltungVonKommunikationskanäle with the given condition
		/// </summary>
		/// <param name="condition">The SQL condition object</param>
		/// <param name="orderByColumns">Order By Clauses</param>
		/// <param name="tableNameInSql">The table name to use, otherwise the object's table will be used</param>
		/// <returns>An SQL select statement</returns>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonKommunikationskanäle), condition, orderByColumns, tableNameInSql);
		}
    }

} // namespace de.ixvivia.Share.Objects.Objects

#pragma warning restore 114, 108
#endregion
