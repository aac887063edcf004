/*
 * Holds one VerwaltungVonVerwendungskategorien object: a stored Owner reference, a lazily loaded
 * list of Verwendungskategorie objects, and a SelektierteVerwendungskategorie selection that has
 * no database column. It moves that state between the database, XML, JSON and
 * DataObjects.VerwaltungVonVerwendungskategorien transfer objects. The persistence and XML
 * overrides call their base implementation first and then add Owner, the only column this class
 * adds to the base columns. Assignments from copies, XML or transfer objects run between
 * StartQuietMode/StopQuietMode or StartBatchMode/StopBatchMode, with the closing call in a finally
 * block. The action methods taking an IObjectAdministration open, create, delete or reorder list
 * entries and always return null, while the static members wrap the generic
 * Charis.Objects.Abstract.Object queries for this type.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.Share.Objects.Names;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;
using Attributes = de.ixvivia.Share.Objects.Names.Attributes;

namespace de.ixvivia.Share.Objects.Objects
{
    public abstract class VerwaltungVonVerwendungskategorienBase : Charis.Objects.Abstract.Object
    {
        #region Compositions

        /// <summary>
        /// Returns the fixed count 1 and looks at no state of the instance.
        /// </summary>
        public int GetCompositionObjectsCount() { return 1; }

        #endregion Compositions

        #region Values

        /// <summary>
        /// Konfiguriere die Werte, die kopiert werden müssen.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonVerwendungskategorien source, ProgressObserver progressObserver = null)
        {
            // The observer is optional, and its message comes from source?.ToString(), so a null
            // source still advances the count, with a null message.
            if (null != progressObserver)
                progressObserver.IncrementCountAndUpdateMessage(source?.ToString());

            // The base copy runs first, so the shared fields are already set before Owner and the
            // selection are assigned.
            base.DeepCopyFrom(source);

            // StopQuietMode sits in the finally block, so quiet mode also ends when an assignment
            // throws.
            StartQuietMode();
            try
            {
                // A null source clears both references instead of leaving the current values in
                // place.
                Owner = source?.Owner;
                SelektierteVerwendungskategorie = source?.SelektierteVerwendungskategorie;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Lädt den ganzen Objektbaum (alle Attribute des Objekts).
        /// </summary>
        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the duration logged in the finally
            // block covers the base load as well and is written even when loading throws.
            var timestamp = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each property is read once so that its getter runs. The null comparison only
                // gives the read a statement, because doNothing is called either way the branch
                // goes. The Verwendungskategorien list is not read here.
                if (null == this.Id) { doNothing(); }

                if (null == this.Loid) { doNothing(); }

                if (null == this.CreatedOn) { doNothing(); }

                if (null == this.UpdatedOn) { doNothing(); }

                if (null == this.SortKey) { doNothing(); }

                if (null == this.Owner) { doNothing(); }

                if (null == this.SelektierteVerwendungskategorie) { doNothing(); }
            }
            finally
            {
                StopQuietMode();
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), timestamp, ToString());
            }
        }

        /// <summary>
        /// Returns the same text as the static TableName field.
        /// </summary>
        public override string DbTableName { get { return "VerwaltungVonVerwendungskategorien"; } }

        /// <summary>
        /// Only the exact, case-sensitive name "Verwendungskategorien" yields a new
        /// Verwendungskategorie. Any other attribute name, including null, returns null.
        /// </summary>
        public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            if ("Verwendungskategorien" == attributeName)
                return NewObject<Verwendungskategorie>();

            return null;
        }

        /// <summary>
        /// Both value holders are created here, so v_Owner and v_SelektierteVerwendungskategorie
        /// are never null once an instance exists.
        /// </summary>
        protected VerwaltungVonVerwendungskategorienBase()
            : base()
        {
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
            v_SelektierteVerwendungskategorie = new ReferenceByIdValue<Verwendungskategorie>(this, "SelektierteVerwendungskategorie", false, true);
        }

        /// <summary>
        /// Owner ist ein Pflichtfeld und der Besitzer dieser Instanz.
        /// </summary>
        public User Owner
        {
            get { return v_Owner._Value; }
            set
            {
                // Assigning a value that Equals the current one returns early, so the holder's
                // _Value setter is not called for an unchanged value.
                if (Equals(v_Owner._Value, value)) return;

                v_Owner._Value = value;
            }
        }

        public ReferenceByIdValue<User> v_Owner { get; }

        /// <summary>
        /// Verwendungskategorien ist ein Pflichtfeld und eine eingebettete Liste der bearbeiteten Verwendungskategorien. 
        /// </summary>
        public System.Collections.Generic.IList<Verwendungskategorie> Verwendungskategorien { get { return verwendungskategorien ??= VerwendungskategorieBase.AllObjects(DbSettings); } }
        /// <summary>
        /// Cache behind the Verwendungskategorien getter. The first read fills it with
        /// VerwendungskategorieBase.AllObjects(DbSettings), which does not filter by this instance.
        /// Later reads reuse it until RefreshDynamicValues sets it back to null.
        /// </summary>
        protected System.Collections.Generic.IList<Verwendungskategorie> verwendungskategorien;

        /// <summary>
        /// SelektierteVerwendungskategorie ist das in der Verwendungskategorienliste selektierte Verwendungskategorien. 
        /// </summary>
        public Verwendungskategorie SelektierteVerwendungskategorie
        {
            get { return v_SelektierteVerwendungskategorie._Value; }
            set
            {
                // Same early return as Owner: an equal value never reaches the holder.
                if (Equals(v_SelektierteVerwendungskategorie._Value, value)) return;

                v_SelektierteVerwendungskategorie._Value = value;
            }
        }

        public ReferenceByIdValue<Verwendungskategorie> v_SelektierteVerwendungskategorie { get; }

        public virtual string VerwendungskategorieAusVerwendungskategorienÖffnen(IObjectAdministration admin, Verwendungskategorie targetObject)
        {
            var theVerwendungskategorie = targetObject;
            // The target is shown in the Verwendungskategorie_ form view. The ObjectList passed
            // with it is bound to this object's Verwendungskategorien attribute and its
            // SelektierteVerwendungskategorie attribute.
            admin.ShowObject(theVerwendungskategorie, FormViews.Verwendungskategorie.Verwendungskategorie_, new ObjectList<Verwendungskategorie>(admin, this, Attributes.VerwaltungVonVerwendungskategorien.Verwendungskategorien, Attributes.VerwaltungVonVerwendungskategorien.SelektierteVerwendungskategorie, FormViews.Verwendungskategorie.Verwendungskategorie_));
            return null;
        }

        public virtual string VerwendungskategorieInVerwendungskategorienAnlegen(IObjectAdministration admin)
        {
            // The new object is created and made the current selection before the form opens, so
            // SelektierteVerwendungskategorie already points at it while it is shown.
            var newVerwendungskategorie = NewObject<Verwendungskategorie>();
            this.SelektierteVerwendungskategorie = newVerwendungskategorie;
            // The view is passed as the literal "Verwendungskategorie", while the list is built
            // with the FormViews.Verwendungskategorie.Verwendungskategorie_ constant used by the
            // open action.
            admin.ShowObject(newVerwendungskategorie, "Verwendungskategorie", new ObjectList<Verwendungskategorie>(admin, this, Attributes.VerwaltungVonVerwendungskategorien.Verwendungskategorien, Attributes.VerwaltungVonVerwendungskategorien.SelektierteVerwendungskategorie, FormViews.Verwendungskategorie.Verwendungskategorie_));
            return null;
        }

        public virtual string VerwendungskategorieAusVerwendungskategorienLöschen(IObjectAdministration admin, Verwendungskategorie targetObject)
        {
            // A null target does nothing. Otherwise only the database row is deleted, and the
            // cached Verwendungskategorien list is reloaded only after RefreshDynamicValues clears
            // it.
            targetObject?.DeleteInDatabase();
            return null;
        }

        public virtual string VerwendungskategorieAusVerwendungskategorienNachOben(IObjectAdministration admin, Verwendungskategorie targetObject)
        {
            // Reorders the target inside the cached list that the getter returns, loading the list
            // first if it has not been read yet.
            Verwendungskategorien?.MoveUp(targetObject);
            return null;
        }

        public virtual string VerwendungskategorieAusVerwendungskategorienNachUnten(IObjectAdministration admin, Verwendungskategorie targetObject)
        {
            // Counterpart of the move-up action, using MoveDown on the same cached list.
            Verwendungskategorien?.MoveDown(targetObject);
            return null;
        }

        #endregion Values

        #region Methods

        /// <summary>
        /// Prüfe alle beteiligten Werte auf Änderung.
        /// </summary>
        public override bool IsAmended()
        {
            // Only Owner is checked beyond the base values. SelektierteVerwendungskategorie has no
            // column and is cleared by ResetTransientValues, so changing it alone does not make
            // the object amended.
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            // Both holders are reinitialised, including the selection that IsAmended ignores.
            v_Owner.Reinit();
            v_SelektierteVerwendungskategorie.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            // The selection is the transient value that gets cleared, while Owner keeps its value.
            SelektierteVerwendungskategorie = null;
        }

        /// <summary>
        /// Setzt alle allgemein nach einer Änderung notwendigen Aufräumarbeiten um.
        /// </summary>
        public override void OnAmended() { base.OnAmended(); }

        /// <summary>
        /// Statt Create für das ganze Objekt werden nur die unmittelbar Compositions am Ende (vor dem Commit) geschrieben.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            // Adds nothing to the base, consistent with the empty CompositionPropertyNames.
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Deletes compositions for a given object. This includes composition for single values.
        /// In case the composition is Maybe, StrictMaybe or Strict it triggers the deletion of targets.
        /// </summary>
        protected override void DeleteCompositions() { base.DeleteCompositions(); }

        /// <summary>Setzt alle dynamischen Werte zurück.</summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Setting the field to null makes the next read of Verwendungskategorien query the
            // list again.
            verwendungskategorien = null;
        }

        /// <summary>Copies the object scalar raw values from persistence.</summary>
        protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Owner is the only value read back from persistence here. If the dictionary has no
            // "Owner" key, the current Owner stays unchanged, and the value is assigned quietly
            // through the holder rather than through the property setter.
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
        }

        /// <summary>
        /// Map all raw values to a database writeable string.
        /// </summary>
        /// <param name="assignments">List<string> of all column names.</param>
        protected override void AddUpdateAssignments(System.Collections.Generic.List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Adds the Owner assignment after the base assignments, matching the last entry of
            // ColumnNames.
            AddUpdateAssignment(assignments, "Owner");
        }

        /// <summary>
        /// Adds all attributes as parameters so that UpdateCommand can consume them.
        /// </summary>
        /// <param name="parameters">List<DbParameter></param>
        protected override void AddUpdateCommandParameters(System.Collections.Generic.List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The parameter gets v_Owner.Id, the numeric database id of the referenced user, not
            // its Loid.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }

        /// <summary>
        /// Aktualisiert als Template operierend alle passenden Attribute mit den je <see cref="XmlNode.InnerText"/> des
        /// Nodes. Die Basisimplementierung hier überschreibt nur den Wert <see cref="Loid"/>.
        /// </summary>
        /// <param name="node">Eine einzelner XML Knoten, dessen Name einem Objektattribut entspricht.</param>
        public override void UpdateFromXml(XmlNode node)
        {
            // The base update runs before quiet mode starts, and then each child element is
            // matched by name. Elements with other names, including "Verwendungskategorien", are
            // skipped.
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode property in node.ChildNodes)
                {
                    var value = property.InnerText;
                    // References are taken from a Loid attribute on the child element, while value
                    // is the element's inner text.
                    var reference = property.Attributes?["Loid"]?.Value;
                    switch (property.Name)
                    {
                        case "Loid":
                            // Empty text leaves Loid unchanged. Text that is not a valid Guid
                            // makes the Guid constructor throw, and the finally block still stops
                            // quiet mode.
                            if (!string.IsNullOrEmpty(value))
                                Loid = new Guid(value);
                            break;
                        case "Owner":
                            // A missing or empty Loid attribute clears Owner. Otherwise the user
                            // is looked up by its Loid in DbSettings, and Guid.Parse throws on
                            // malformed text.
                            Owner = string.IsNullOrEmpty(reference) ? null : ObjectByValue<User>("Loid", Guid.Parse(reference), DbSettings);
                            break;
                        case "SelektierteVerwendungskategorie":
                            SelektierteVerwendungskategorie = string.IsNullOrEmpty(reference) ? null : ObjectByValue<Verwendungskategorie>("Loid", Guid.Parse(reference), DbSettings);
                            // Fallback when the Loid lookup found nothing or no Loid attribute was
                            // given. For example, an element with the text Alpha and no attribute
                            // is looked up by Bezeichnung equal to "Alpha".
                            SelektierteVerwendungskategorie ??= ObjectByValue<Verwendungskategorie>("Bezeichnung", value, DbSettings);
                            break;
                    }
                }

                // Runs once after all child elements have been applied, still inside quiet mode.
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
            // Writing the list reads the Verwendungskategorien getter, so a list not loaded yet is
            // loaded here. Select(x => x).ToArray() passes it on as an array.
            writer.WriteElement("Verwendungskategorien", Verwendungskategorien?.Select(x => x).ToArray());
            writer.WriteElement("SelektierteVerwendungskategorie", SelektierteVerwendungskategorie);
        }

        /// <summary>
        /// Returns a <see cref="VerwaltungVonVerwendungskategorien"/> of the local object. 
        /// Only attributes selected by the referenced Form View are considered
        /// leading to a possibly sparsley populated data object
        /// instance for optimized query responses.
        /// </summary>
        /// <returns>VerwaltungVonVerwendungskategorien</returns>
        public DataObjects.VerwaltungVonVerwendungskategorien ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // The form view is looked up in the model database. If none is found, only the five
            // base fields are returned.
            var form = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

            var dto = new DataObjects.VerwaltungVonVerwendungskategorien
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

            if (null == form)
                return dto;

            // The attribute definitions come from the entity with this fixed Loid in the model
            // database. A missing entity or an empty attribute list also returns only the base
            // fields.
            var entity = EntityBase.ObjectByLoid(new Guid("941ebb49-8b3e-4e50-a87f-f1d736d059c2"), DatabaseSettings.ModelDatabase);
            var attributes = entity?.Attributes;
            if (null == attributes || !attributes.Any())
                return dto;

            // Each attribute is picked by its fixed Loid and handed to NeedsDataFor, and the value
            // is copied only when the form asks for it.
            if (form.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("e0b04db3-bb1d-4dc6-bce5-563da5129be1"))))
                dto.Owner = Owner?.Loid;

            if (form.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("4b2b662c-7e59-4386-ace1-5eff00fbcc68"))))
                dto.Verwendungskategorien = Verwendungskategorien?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

            if (form.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("088d849f-5a48-4fc6-93da-e88665d79c58"))))
                dto.SelektierteVerwendungskategorie = SelektierteVerwendungskategorie?.Loid;

            return dto;
        }

        /// <summary>
        /// Similar to <see cref="ToLightWeightDataObjectForFormView(Guid)"/> but for TableView.
        /// </summary>
        /// <param name="tableViewLoid">Loid of a TableView containing the attribute set.</param>
        /// <returns><see cref="VerwaltungVonVerwendungskategorien"/></returns>
        public DataObjects.VerwaltungVonVerwendungskategorien ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            // Same steps as the form view variant, with the table view deciding which attributes
            // are filled.
            var table = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

            var dto = new DataObjects.VerwaltungVonVerwendungskategorien
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

            if (null == table)
                return dto;

            var entity = EntityBase.ObjectByLoid(new Guid("941ebb49-8b3e-4e50-a87f-f1d736d059c2"), DatabaseSettings.ModelDatabase);
            var attributes = entity?.Attributes;
            if (null == attributes || !attributes.Any())
                return dto;

            if (table.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("e0b04db3-bb1d-4dc6-bce5-563da5129be1"))))
                dto.Owner = Owner?.Loid;

            // Reading Verwendungskategorien here can load the list, and entries without a Loid are
            // skipped.
            if (table.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("4b2b662c-7e59-4386-ace1-5eff00fbcc68"))))
                dto.Verwendungskategorien = Verwendungskategorien?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();

            if (table.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("088d849f-5a48-4fc6-93da-e88665d79c58"))))
                dto.SelektierteVerwendungskategorie = SelektierteVerwendungskategorie?.Loid;

            return dto;
        }

        /// <summary>
        /// Returns a <see cref="VerwaltungVonVerwendungskategorien"/> without attributes.
        /// </summary>
        /// <returns>VerwaltungVonVerwendungskategorien</returns>
        public DataObjects.VerwaltungVonVerwendungskategorien ToLightWeightDataObject()
        {
            // Carries only the five base fields and reads no references or lists.
            return new DataObjects.VerwaltungVonVerwendungskategorien
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
        }

        /// <summary>
        /// Returns a full <see cref="VerwaltungVonVerwendungskategorien"/> of the object.
        /// </summary>
        public DataObjects.VerwaltungVonVerwendungskategorien ToDataObject()
        {
            var dto = new DataObjects.VerwaltungVonVerwendungskategorien
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

            // All three references are filled without consulting a view, and each reference
            // becomes its Loid, or null when it is missing.
            dto.Owner = Owner?.Loid;
            // Reading the list here loads it if needed, and entries with a null Loid are left out.
            dto.Verwendungskategorien = Verwendungskategorien?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            dto.SelektierteVerwendungskategorie = SelektierteVerwendungskategorie?.Loid;

            return dto;
        }

        /// <summary>
        /// Controlled update for batch mode.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.VerwaltungVonVerwendungskategorien from)
        {
            // StopBatchMode is in the finally block, so batch mode ends even if a lookup throws.
            // Passing a null from fails on the first access.
            StartBatchMode();
            try
            {
                // A null Loid, CreatedOn or UpdatedOn in the transfer object keeps the current
                // value. Id, SortKey and the list are not taken from it.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                // Unlike the fields above, both references are always replaced by the result of
                // ObjectByLoid, with no ?? fallback to the current value.
                Owner = Charis.Objects.Abstract.Object.ObjectByLoid<User>(from.Owner);
                SelektierteVerwendungskategorie = Charis.Objects.Abstract.Object.ObjectByLoid<Verwendungskategorie>(from.SelektierteVerwendungskategorie);
            }
            finally
            {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Deserializes a JSON string into a <see cref="VerwaltungVonVerwendungskategorien"/> object.
        /// </summary>
        /// <returns>VerwaltungVonVerwendungskategorien</returns>
        public static DataObjects.VerwaltungVonVerwendungskategorien Deserialize(string json)
        {
            // A null or empty string returns null before any parsing.
            if (string.IsNullOrEmpty(json))
                return null;

            try
            {
                // The using declaration disposes the JsonDocument when the method returns, after
                // the transfer object has been built from the root element.
                using var dom = JsonDocument.Parse(json);
                var root = dom.RootElement;
                return new DataObjects.VerwaltungVonVerwendungskategorien
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Owner = root.GetGuidValue("OwnerLoid"),
                    SelektierteVerwendungskategorie = root.GetGuidValue("SelektierteVerwendungskategorieLoid")
                };
            }
            catch (Exception e)
            {
                // Any exception, such as invalid JSON or a failing value getter, is logged
                // together with the raw json and turned into null, the same result as empty input.
                Tracing.Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }

        /// <summary>Ein visuelle, Nutzer tragbare Bezeichnung dieses Objekts.</summary>
        public override string EntityName { get { return "Verwaltung von Verwendungskategorien"; } }

        public override string EntityTechnicalName { get { return "VerwaltungVonVerwendungskategorien"; } }

        public override bool IsModelData { get { return false; } }

        #endregion Methods

        #region Static Methods

        /// <summary>
        /// Returns a prefixed column name for each name.
        /// </summary>
        /// <param name="prefix">The table prefix.</param>
        /// <returns></returns>
        public static string GetColumnNamesAsString(string prefix)
        {
            // Each column name becomes prefix.[name], so the prefix "x" gives x.[Id], x.[Loid] and
            // so on up to x.[Owner], and the parts are combined by ToCommaSeparatedString.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

        public static readonly string TableName = "VerwaltungVonVerwendungskategorien";
        /// <summary>
        /// Both arrays list the same six columns, and neither the selection nor the list has a
        /// column.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
        public static readonly string[] CompositionPropertyNames = new string[] { };
        public static readonly string IdentifyingAttributeName = "";

        public static VerwaltungVonVerwendungskategorien NewObject() { return Charis.Objects.Abstract.Object.NewObject<VerwaltungVonVerwendungskategorien>(); }

        public static System.Collections.Generic.IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // targetId is null when the target is not a Charis.Objects.Abstract.Object. Because Id
            // is an int?, the call below resolves to the int? overload of ObjectsByValue.
            var targetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // Without an inverse attribute name, all objects are used. Objects without an Id are
            // skipped, and each key is the object's text followed by its technical id string.
            // ToDictionary throws if two objects produce the same key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId)).Where(x => x.Id.HasValue).ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
        }

        public static System.Collections.Generic.IList<VerwaltungVonVerwendungskategorien> AllObjects(DatabaseSettings settings = null) { return Charis.Objects.Abstract.Object.AllObjects<VerwaltungVonVerwendungskategorien>(settings); }

        public static System.Collections.Generic.IList<VerwaltungVonVerwendungskategorien> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows ordered by UpdatedOn and then Id, the same pair passed to
            // GetKnownUpToSqlCondition. The joins and conditions are inserted verbatim into the
            // SQL text, and the where clause starts with 1=1, so additionalConditions must begin
            // with its own "and".
            var sql = $@"select top 10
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
            return ObjectsUsingSql<VerwaltungVonVerwendungskategorien>(sql);
        }

        /// <summary>
        /// Both lookups pass the optional settings through, and a null settings value is forwarded
        /// unchanged.
        /// </summary>
        public static VerwaltungVonVerwendungskategorien ObjectById(int? id, DatabaseSettings settings = null) { return Charis.Objects.Abstract.Object.ObjectById<VerwaltungVonVerwendungskategorien>(id, settings); }

        public static VerwaltungVonVerwendungskategorien ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return Charis.Objects.Abstract.Object.ObjectByLoid<VerwaltungVonVerwendungskategorien>(loid, settings); }

        /// <summary>
        /// Returns a distinct one instance.
        /// </summary>
        public static VerwaltungVonVerwendungskategorien OwnObject() { return Charis.Objects.Abstract.Object.OwnObject<VerwaltungVonVerwendungskategorien>(); }

        /// <summary>
        /// These overloads are chosen by the static type of value, so passing a bare null literal
        /// is ambiguous and does not compile without a cast.
        /// </summary>
        public static System.Collections.Generic.IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, bool? value) { return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value); }

        public static System.Collections.Generic.IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, Guid? value) { return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value); }

        public static System.Collections.Generic.IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, DateTime? value) { return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value); }

        public static System.Collections.Generic.IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, int? value) { return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value); }

        public static System.Collections.Generic.IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, decimal? value) { return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value); }

        public static System.Collections.Generic.IList<VerwaltungVonVerwendungskategorien> ObjectsByValue(string columnName, string value) { return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonVerwendungskategorien>(columnName, value); }

        public static System.Collections.Generic.IList<VerwaltungVonVerwendungskategorien> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonVerwendungskategorien>(sql, settings); }

        /// <summary>
        /// value is cast with as string, so any non-string value reaches the LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) { return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), new LikeCondition(columnName, value as string)); }

        /// <summary>
        /// Builds an equality condition on the single named column.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value) { return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), new EqualCondition(new EqualColumn(columnName), value)); }

        public static string BuildSelectStatement(SqlCondition condition) { return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition); }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition, orderByColumns); }

        /// <summary>
        /// A single order column is wrapped in a one-element array, and a null order column is
        /// passed on as null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition, orderByColumns == null ? null : new[] { orderByColumns }, name); }

        public static string BuildSelectStatement(SqlCondition condition, System.Collections.Generic.IList<OrderByColumn> orderByColumns) { return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition, orderByColumns); }

        public static string BuildSelectStatement(SqlCondition condition, System.Collections.Generic.IList<OrderByColumn> orderByColumns, string tableNameInSql) { return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonVerwendungskategorien), condition, orderByColumns, tableNameInSql); }
        #endregion Static Methods

    }
}
