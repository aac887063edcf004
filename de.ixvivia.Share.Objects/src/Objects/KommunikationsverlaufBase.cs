/*
 * Abstract base for a database-backed object stored in table Kommunikationsverlauf. It holds an
 * Owner reference, a SelektierteKommunikation reference, a Betreff string and four nullable
 * boolean flags, each inside a value wrapper built in the constructor, plus two lazily computed
 * values, Kommunikationen and Anzeige, that subclasses supply. Only Owner, Betreff and
 * SelektierteKommunikation are read from and written to the database: they alone appear in the
 * column lists, update assignments, update parameters, persistent-value load and amendment check,
 * while the four flags are cleared as transient values. The same state converts to and from XML, a
 * full or view-filtered data object, and JSON, and static helpers forward to generic query methods
 * with this type filled in.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using DataObjects = de.ixvivia.Share.Objects.DataObjects;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Share.Objects.Names;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;
using Attributes = de.ixvivia.Share.Objects.Names.Attributes;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Subclasses must supply AlleFilterLöschen, GetKommunikationen and GetAnzeige; every other
    /// member here works on the wrapped values declared below.
    /// </summary>
    public abstract class KommunikationsverlaufBase : Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Cache behind Kommunikationen; null means not yet computed, so if GetKommunikationen
        /// itself returns null it is called again on every read.
        /// </summary>
        protected IList<Kommunikation> kommunikationen;
        /// <summary>
        /// Cache behind Anzeige, with the same null rule as kommunikationen: a null from GetAnzeige
        /// is recomputed on each read.
        /// </summary>
        protected string anzeige;

        public override string DbTableName { get => "Kommunikationsverlauf"; }

        /// <summary>
        /// Only the exact, case-sensitive name "Kommunikationen" yields a new Kommunikation; any
        /// other attribute name returns null.
        /// </summary>
        public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            if (attributeName == "Kommunikationen") return NewObject<Kommunikation>();
            return null;
        }

        public abstract string AlleFilterLöschen(IObjectAdministration admin);
        /// <summary>
        /// Opens the target in the Kommunikation form view, passing an ObjectList bound to this
        /// object's Kommunikationen and SelektierteKommunikation attributes; it returns null.
        /// </summary>
        public virtual string KommunikationÖffnen(IObjectAdministration admin, Kommunikation targetObject)
        {
            admin.ShowObject(targetObject, FormViews.Kommunikation.Kommunikation_, new ObjectList<Kommunikation>(admin, this, Attributes.Kommunikationsverlauf.Kommunikationen, Attributes.Kommunikationsverlauf.SelektierteKommunikation, FormViews.Kommunikation.Kommunikation_));
            return null;
        }
        public abstract IList<Kommunikation> GetKommunikationen();
        public abstract string GetAnzeige();

        public int GetCompositionObjectsCount() { return 1; }

        public virtual void DeepCopyFrom(Kommunikationsverlauf source, ProgressObserver progressObserver = null)
        {
            // Progress is reported before anything is copied, using the source's ToString, or null
            // when source is null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            // Base values are copied first and outside quiet mode; only the assignments below run
            // quietly, and the finally block ends quiet mode even if a setter throws. The cached
            // Kommunikationen and Anzeige are not copied, and with a null source every assigned
            // value becomes null.
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                Betreff = source?.Betreff;
                EingängeAnzeigen = source?.EingängeAnzeigen;
                AusgängeAnzeigen = source?.AusgängeAnzeigen;
                InterneAnzeigen = source?.InterneAnzeigen;
                AuchAusgeblendeteAnzeigen = source?.AuchAusgeblendeteAnzeigen;
                SelektierteKommunikation = source?.SelektierteKommunikation;
            }
            finally { StopQuietMode(); }
        }
        public override void DeepLoad()
        {
            var _start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each comparison exists only so that the property getter runs; whatever loading a
                // getter performs happens here, inside quiet mode. A property added to the class
                // needs its own line here to be included.
                if (Id == null) doNothing();
                if (Loid == null) doNothing();
                if (CreatedOn == null) doNothing();
                if (UpdatedOn == null) doNothing();
                if (SortKey == null) doNothing();
                if (Owner == null) doNothing();
                if (Betreff == null) doNothing();
                if (EingängeAnzeigen == null) doNothing();
                if (AusgängeAnzeigen == null) doNothing();
                if (InterneAnzeigen == null) doNothing();
                if (AuchAusgeblendeteAnzeigen == null) doNothing();
                if (SelektierteKommunikation == null) doNothing();
            }
            finally
            {
                StopQuietMode();

                // The duration is logged in finally, so it is recorded even when loading throws;
                // inside this method GetCurrentMethod yields DeepLoad itself.
                var method = System.Reflection.MethodBase.GetCurrentMethod();
                if (method != null) Log.LogDuration(method, _start, ToString());
            }
        }
        /// <summary>
        /// Each wrapper receives the same name that the persistent-value keys, update columns and
        /// XML element names below use, so renaming an attribute means changing every one of those
        /// strings together.
        /// </summary>
        protected KommunikationsverlaufBase()
        {
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
            v_Betreff = new StringValue(this, "Betreff", false);
            v_EingängeAnzeigen = new BooleanValue(this, "EingängeAnzeigen", true);
            v_AusgängeAnzeigen = new BooleanValue(this, "AusgängeAnzeigen", true);
            v_InterneAnzeigen = new BooleanValue(this, "InterneAnzeigen", true);
            v_AuchAusgeblendeteAnzeigen = new BooleanValue(this, "AuchAusgeblendeteAnzeigen", true);
            v_SelektierteKommunikation = new ReferenceByIdValue<Kommunikation>(this, "SelektierteKommunikation", false, false);
        }
        public ReferenceByIdValue<User> v_Owner { get; }
        public User Owner
        {
            get => v_Owner._Value;
            // The equality check means assigning an equal User leaves the wrapper untouched
            // instead of passing through its setter.
            set {
                if (!Equals(v_Owner._Value, value)) v_Owner._Value = value;
            }
        }
        public StringValue v_Betreff { get; }
        public string Betreff
        {
            get => v_Betreff._Value;
            set => v_Betreff._Value = value;
        }
        /// <summary>
        /// Computed on first read through GetKommunikationen and reused until RefreshDynamicValues
        /// clears the cache.
        /// </summary>
        public IList<Kommunikation> Kommunikationen { get => kommunikationen ?? (kommunikationen = GetKommunikationen()); }
        public BooleanValue v_EingängeAnzeigen { get; }
        public bool? EingängeAnzeigen
        {
            get => v_EingängeAnzeigen._Value;
            set => v_EingängeAnzeigen._Value = value;
        }
        public BooleanValue v_AusgängeAnzeigen { get; }
        public bool? AusgängeAnzeigen
        {
            get => v_AusgängeAnzeigen._Value;
            set => v_AusgängeAnzeigen._Value = value;
        }
        public BooleanValue v_InterneAnzeigen { get; }
        public bool? InterneAnzeigen
        {
            get => v_InterneAnzeigen._Value;
            set => v_InterneAnzeigen._Value = value;
        }
        public BooleanValue v_AuchAusgeblendeteAnzeigen { get; }
        public bool? AuchAusgeblendeteAnzeigen
        {
            get => v_AuchAusgeblendeteAnzeigen._Value;
            set => v_AuchAusgeblendeteAnzeigen._Value = value;
        }
        /// <summary>
        /// Computed on first read through GetAnzeige and reused until RefreshDynamicValues clears
        /// the cache.
        /// </summary>
        public string Anzeige { get => anzeige ?? (anzeige = GetAnzeige()); }
        public ReferenceByIdValue<Kommunikation> v_SelektierteKommunikation { get; }
        public Kommunikation SelektierteKommunikation
        {
            get => v_SelektierteKommunikation._Value;
            // As with Owner, an equal Kommunikation is not written back to the wrapper.
            set {
                if (!Equals(v_SelektierteKommunikation._Value, value)) v_SelektierteKommunikation._Value = value;
            }
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }
        /// <summary>
        /// Changes to the four boolean flags are not checked, so editing only a flag does not make
        /// the object count as amended here.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;
            if (v_Betreff.IsAmended()) return true;
            if (v_SelektierteKommunikation.IsAmended()) return true;
            return false;
        }
        /// <summary>
        /// Reinit is called on all seven wrappers, including the four flags that IsAmended and the
        /// column lists leave out.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_Betreff.Reinit();
            v_EingängeAnzeigen.Reinit();
            v_AusgängeAnzeigen.Reinit();
            v_InterneAnzeigen.Reinit();
            v_AuchAusgeblendeteAnzeigen.Reinit();
            v_SelektierteKommunikation.Reinit();
        }
        /// <summary>
        /// The flags are set to null through their properties rather than reinitialised, so they go
        /// through the same setters as any caller's assignment.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            EingängeAnzeigen = null;
            AusgängeAnzeigen = null;
            InterneAnzeigen = null;
            AuchAusgeblendeteAnzeigen = null;
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Dropping both caches makes the next read of Kommunikationen or Anzeige call the subclass
        /// again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            kommunikationen = null;
            anzeige = null;
        }
        /// <summary>
        /// A key missing from the dictionary keeps the current value; for example, a dictionary
        /// holding only "Betreff" updates Betreff and leaves Owner and SelektierteKommunikation as
        /// they are.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if (value.ContainsKey("Betreff")) v_Betreff.AssignValueQuietly(value["Betreff"], "Betreff");
            if (value.ContainsKey("SelektierteKommunikation")) v_SelektierteKommunikation.AssignValueQuietly(value["SelektierteKommunikation"], "SelektierteKommunikation");
        }

        /// <summary>
        /// Adds the same three columns that ColumnNames lists beyond the base columns, and in the
        /// same order as the parameters added below.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "Betreff");
            AddUpdateAssignment(assignments, "SelektierteKommunikation");
        }
        /// <summary>
        /// References go in as the wrappers' Id values, not Loids, while Betreff is passed as the
        /// string itself.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            AddDbParameter(parameters, "Betreff", Betreff);
            AddDbParameter(parameters, "SelektierteKommunikation", v_SelektierteKommunikation.Id);
        }

        /// <summary>
        /// Children are handled in document order inside quiet mode, and unknown element names are
        /// skipped, including Kommunikationen and Anzeige, which WriteXml does emit.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode cNode in node.ChildNodes)
                {
                    var cText = cNode.InnerText;
                    var cLoid = cNode.Attributes?["Loid"]?.Value;
                    switch (cNode.Name)
                    {
                        case "Loid":
                            // The database update runs as soon as the Loid element is read, so
                            // values from elements before or after it are treated differently.
                            Loid = string.IsNullOrEmpty(cText) ? null : new Guid(cText);
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            // References are resolved from the Loid attribute, not the element
                            // text; a missing or empty attribute sets null, and text that is not a
                            // GUID throws.
                            Owner = string.IsNullOrEmpty(cLoid) ? null : ObjectByValue<User>("Loid", new Guid(cLoid));
                            break;
                        case "Betreff":
                            Betreff = cText;
                            break;
                        case "EingängeAnzeigen":
                            // Example: text "True" or "false" parses case-insensitively, empty
                            // text gives null, and anything else makes bool.Parse throw, leaving
                            // the loop before ExecuteSubsequentTasks.
                            EingängeAnzeigen = string.IsNullOrEmpty(cText) ? null : bool.Parse(cText);
                            break;
                        case "AusgängeAnzeigen":
                            AusgängeAnzeigen = string.IsNullOrEmpty(cText) ? null : bool.Parse(cText);
                            break;
                        case "InterneAnzeigen":
                            InterneAnzeigen = string.IsNullOrEmpty(cText) ? null : bool.Parse(cText);
                            break;
                        case "AuchAusgeblendeteAnzeigen":
                            AuchAusgeblendeteAnzeigen = string.IsNullOrEmpty(cText) ? null : bool.Parse(cText);
                            break;
                        case "SelektierteKommunikation":
                            SelektierteKommunikation = string.IsNullOrEmpty(cLoid) ? null : ObjectByValue<Kommunikation>("Loid", new Guid(cLoid));
                            break;
                    }
                }
                // Runs once after all children are applied and still inside quiet mode; it is
                // skipped if any element fails to parse, while quiet mode still ends.
                ExecuteSubsequentTasks();
            }
            finally { StopQuietMode(); }
        }
        /// <summary>
        /// Writes the base data first, then each value including both computed ones, so writing XML
        /// fills the Kommunikationen and Anzeige caches.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("Betreff", Betreff);
            // A null list stays null rather than becoming an empty array.
            writer.WriteElement("Kommunikationen", Kommunikationen?.Select(x => x as Charis.Objects.Abstract.Object).ToArray());
            writer.WriteElement("EingängeAnzeigen", EingängeAnzeigen);
            writer.WriteElement("AusgängeAnzeigen", AusgängeAnzeigen);
            writer.WriteElement("InterneAnzeigen", InterneAnzeigen);
            writer.WriteElement("AuchAusgeblendeteAnzeigen", AuchAusgeblendeteAnzeigen);
            writer.WriteElement("Anzeige", Anzeige);
            writer.WriteElement("SelektierteKommunikation", SelektierteKommunikation);
        }
        /// <summary>
        /// Fills only the attributes the given form view needs, so the caller gets the identity
        /// fields plus a filtered subset.
        /// </summary>
        public DataObjects.Kommunikationsverlauf ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.Kommunikationsverlauf
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            // An unknown form view Loid yields just Id, Loid, timestamps and SortKey.
            if (formView == null) return result;
            // The entity's attribute list is looked up in the model database by a fixed Loid; if
            // the entity is missing or has no attributes, only the identity fields are returned.
            var attributes = Entity.ObjectByLoid(new Guid("63681f8b-5655-420d-abb5-79cbc476da99"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return result;
            // FirstOrDefault passes null when no attribute has that Loid, so NeedsDataFor decides
            // what an absent attribute means.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b590570d-61b7-4c17-b82a-2e53bc157948")))))
                result.Owner = Owner?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("80c43caf-9a23-4f6f-ab38-ee85486b8d91")))))
                result.Betreff = Betreff;
            // Kommunikationen is computed only when the view needs it, and entries without a Loid
            // are left out of the returned list.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0769cb7d-ada6-4f1d-8f0d-b3159ab959d7")))))
                result.Kommunikationen = Kommunikationen? .Where(x => x.Loid != null ).Select(x => (Guid)x.Loid!).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("48dd89b0-f15c-4b41-b87f-40183d2b2960")))))
                result.EingängeAnzeigen = EingängeAnzeigen;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b76f7e29-4350-4173-9120-c587fb22889d")))))
                result.AusgängeAnzeigen = AusgängeAnzeigen;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c8043f66-150d-4a4c-8093-e59d5bad48c5")))))
                result.InterneAnzeigen = InterneAnzeigen;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("520306bb-1dd3-49dd-9470-3f000f52f2c9")))))
                result.AuchAusgeblendeteAnzeigen = AuchAusgeblendeteAnzeigen;
            // Anzeige is likewise computed only when the view asks for it.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("144aab7a-0493-4f77-916a-3609fdb08f3f")))))
                result.Anzeige = Anzeige;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("06185ead-c3b8-4dfe-9b90-81e687c9e00e")))))
                result.SelektierteKommunikation = SelektierteKommunikation? .Loid;
            return result;
        }
        /// <summary>
        /// Same filtering as the form-view variant, but driven by a TableView loaded from the model
        /// database.
        /// </summary>
        public DataObjects.Kommunikationsverlauf ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.Kommunikationsverlauf
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
            if (tableView == null) return result;
            var attributes = Entity.ObjectByLoid(new Guid("63681f8b-5655-420d-abb5-79cbc476da99"), DatabaseSettings.ModelDatabase)?.Attributes;
            if (attributes == null || !attributes.Any()) return result;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b590570d-61b7-4c17-b82a-2e53bc157948")))))
                result.Owner = Owner?.Loid;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("80c43caf-9a23-4f6f-ab38-ee85486b8d91")))))
                result.Betreff = Betreff;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("0769cb7d-ada6-4f1d-8f0d-b3159ab959d7")))))
                result.Kommunikationen = Kommunikationen? .Where(x => x.Loid != null ).Select(x => (Guid)x.Loid!).ToList();
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("48dd89b0-f15c-4b41-b87f-40183d2b2960")))))
                result.EingängeAnzeigen = EingängeAnzeigen;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b76f7e29-4350-4173-9120-c587fb22889d")))))
                result.AusgängeAnzeigen = AusgängeAnzeigen;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c8043f66-150d-4a4c-8093-e59d5bad48c5")))))
                result.InterneAnzeigen = InterneAnzeigen;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("520306bb-1dd3-49dd-9470-3f000f52f2c9")))))
                result.AuchAusgeblendeteAnzeigen = AuchAusgeblendeteAnzeigen;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("144aab7a-0493-4f77-916a-3609fdb08f3f")))))
                result.Anzeige = Anzeige;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("06185ead-c3b8-4dfe-9b90-81e687c9e00e")))))
                result.SelektierteKommunikation = SelektierteKommunikation? .Loid;
            return result;
        }
        /// <summary>
        /// Carries only identity, timestamps and SortKey, and never computes Kommunikationen or
        /// Anzeige.
        /// </summary>
        public DataObjects.Kommunikationsverlauf ToLightWeightDataObject()
        {
            return new DataObjects.Kommunikationsverlauf
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };
        }
        /// <summary>
        /// Full conversion that reads both computed values; references are reduced to their Loids
        /// and Kommunikationen entries without a Loid are dropped.
        /// </summary>
        public DataObjects.Kommunikationsverlauf ToDataObject() {
            return new DataObjects.Kommunikationsverlauf()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                Betreff = Betreff,
                Kommunikationen = Kommunikationen? .Where(x => x .Loid != null ) .Select(x => (Guid) x .Loid!) .ToList(),
                EingängeAnzeigen = EingängeAnzeigen,
                AusgängeAnzeigen = AusgängeAnzeigen,
                InterneAnzeigen = InterneAnzeigen,
                AuchAusgeblendeteAnzeigen = AuchAusgeblendeteAnzeigen,
                Anzeige = Anzeige,
                SelektierteKommunikation = SelektierteKommunikation?.Loid
            };
        }
        /// <summary>
        /// Batch mode wraps all assignments, and the finally block ends it even if a lookup throws;
        /// Id, SortKey and the computed values are not taken from the source.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Kommunikationsverlauf from)
        {
            StartBatchMode();
            try {
                // Null Loid and timestamps in the source keep the current values, unlike the
                // fields below.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                // References are resolved by Loid and every following value is overwritten, even
                // with null, so a partial data object clears what it leaves out.
                Owner = ObjectByLoid<User>(from.Owner);
                Betreff = from.Betreff;
                EingängeAnzeigen = from.EingängeAnzeigen;
                AusgängeAnzeigen = from.AusgängeAnzeigen;
                InterneAnzeigen = from.InterneAnzeigen;
                AuchAusgeblendeteAnzeigen = from.AuchAusgeblendeteAnzeigen;
                SelektierteKommunikation = ObjectByLoid<Kommunikation>(from.SelektierteKommunikation);
            }
            finally { StopBatchMode(); }
        }
        /// <summary>
        /// Builds a data object from JSON without touching any database; Id, Kommunikationen and
        /// Anzeige are not read.
        /// </summary>
        public static DataObjects.Kommunikationsverlauf? Deserialize(string? json)
        {
            // Null or empty input returns null without logging, while malformed JSON is logged and
            // also returns null.
            if (string.IsNullOrEmpty(json)) return null;
            try {
                using var doc = JsonDocument.Parse(json!);
                var root = doc.RootElement;
                // The JSON keys differ from the property names: references are read from OwnerLoid
                // and SelektierteKommunikationLoid, and the umlauts in the two flag names are
                // spelled as "ae".
                return new DataObjects.Kommunikationsverlauf {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Owner = root.GetGuidValue("OwnerLoid"),
                    Betreff = root.GetStringValue("Betreff"),
                    EingängeAnzeigen = root.GetBooleanValue("EingaengeAnzeigen"),
                    AusgängeAnzeigen = root.GetBooleanValue("AusgaengeAnzeigen"),
                    InterneAnzeigen = root.GetBooleanValue("InterneAnzeigen"),
                    AuchAusgeblendeteAnzeigen = root.GetBooleanValue("AuchAusgeblendeteAnzeigen"),
                    SelektierteKommunikation = root.GetGuidValue("SelektierteKommunikationLoid")
                };
            }
            catch (Exception ex) {
                // The log line includes the full JSON text alongside the method name.
                Log.Error(ex, $"{System.Reflection.MethodInfo.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
            }
        }

        public override string EntityName { get => "Kommunikationsverlauf"; }
        public override string EntityTechnicalName { get => "Kommunikationsverlauf"; }
        public override bool IsModelData { get => false; }

        public static readonly string TableName = @"Kommunikationsverlauf";
        /// <summary>
        /// None of the four flag names appear here, so the flags are never selected from or written
        /// to the table; AllColumnNames holds the same eight entries.
        /// </summary>
        public static readonly string[] ColumnNames = {
            @"Id",
            @"Loid",
            @"CreatedOn",
            @"UpdatedOn",
            @"SortKey",
            @"Owner",
            @"Betreff",
            @"SelektierteKommunikation",
        };
        public static readonly string[] AllColumnNames = {
            @"Id",
            @"Loid",
            @"CreatedOn",
            @"UpdatedOn",
            @"SortKey",
            @"Owner",
            @"Betreff",
            @"SelektierteKommunikation",
        };
        public static readonly string[] CompositionPropertyNames = {};
        public static readonly string IdentifyingAttributeName = @"";

        /// <summary>
        /// Example: prefix "x" yields x.[Id], x.[Loid] and so on for all eight columns, joined by
        /// ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString(); }
        public static Kommunikationsverlauf NewObject() => NewObject<Kommunikationsverlauf>();
        /// <summary>
        /// Without an inverse attribute all objects are used, otherwise those whose column matches
        /// the target's Id; objects lacking an Id are skipped, and keys combine ToString with the
        /// technical Id, so two objects giving the same key make ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) => (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Kommunikationsverlauf>() : ObjectsByValue(inverseAttributeName, (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault(0));
        public static IList<Kommunikationsverlauf> AllObjects(DatabaseSettings settings = null) => AllObjects<Kommunikationsverlauf>(settings);
        /// <summary>
        /// Returns at most 10 rows ordered by UpdatedOn and then Id, the same pair passed as
        /// knownUpTo and knownUpToId; "1=1" lets additionalConditions start with "and", and both
        /// joins and conditions are inserted as raw SQL text.
        /// </summary>
        public static IList<Kommunikationsverlauf> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => ObjectsUsingSql<Kommunikationsverlauf>($@"select top 10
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
        public static Kommunikationsverlauf ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<Kommunikationsverlauf>(id, settings);
        public static Kommunikationsverlauf ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<Kommunikationsverlauf>(loid, settings);
        public static Kommunikationsverlauf OwnObject() => OwnObject<Kommunikationsverlauf>();
        public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<Kommunikationsverlauf>(columnName, value);
        public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<Kommunikationsverlauf>(columnName, value);
        public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<Kommunikationsverlauf>(columnName, value);
        public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, int? value) => ObjectsByValue<Kommunikationsverlauf>(columnName, value);
        public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<Kommunikationsverlauf>(columnName, value);
        public static IList<Kommunikationsverlauf> ObjectsByValue(string columnName, string value) => ObjectsByValue<Kommunikationsverlauf>(columnName, value);
        public static IList<Kommunikationsverlauf> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<Kommunikationsverlauf>(sql, settings);
        /// <summary>
        /// A value that is not a string becomes null through the "as" cast before reaching
        /// LikeCondition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(Kommunikationsverlauf), new LikeCondition(columnName, value as string));
        public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(Kommunikationsverlauf), new EqualCondition(new EqualColumn(columnName), value));
        public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(Kommunikationsverlauf), condition, (OrderByColumn)null);
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(Kommunikationsverlauf), condition, orderByColumns, null);
        /// <summary>
        /// The single order column is wrapped in a one-element array, while null stays null rather
        /// than becoming an empty array.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(Kommunikationsverlauf), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(Kommunikationsverlauf), condition, orderByColumns);
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(Kommunikationsverlauf), condition, orderByColumns, tableNameInSql);
    }
}
