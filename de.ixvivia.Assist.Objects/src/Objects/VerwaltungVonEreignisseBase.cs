/*
 * Abstract base for a persisted entity stored in the VerwaltungVonEreignisse table, holding one
 * owner reference, a search text, three further references, two dates and three yes/no flags. Each
 * stored property reads and writes through a value holder created in the constructor, and those
 * same holders drive amendment checks, reinitialisation, loading from persisted values, SQL update
 * assignments and parameters, XML reading and writing, and conversion to and from the data object,
 * all listing the fields in one fixed order. Anzeige and Ereignisse are computed by abstract
 * methods of the derived class, cached in fields and cleared again in RefreshDynamicValues. Bulk
 * assignments run between StartQuietMode and StopQuietMode inside try/finally, so quiet mode ends
 * even when an assignment throws. Static members wrap the generic lookups and SQL builders for the
 * derived VerwaltungVonEreignisse type.
 */
#nullable enable
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using System.Globalization;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{  
    public abstract class VerwaltungVonEreignisseBase : Object
    {
                /// <summary>
                /// anzeige and ereignisse cache the results of GetAnzeige and GetEreignisse; null
                /// means "not computed yet", so the first read of Anzeige or Ereignisse fills them
                /// and RefreshDynamicValues empties them again.
                /// </summary>
                protected string? anzeige = null;                protected IList<Ereignis>? ereignisse;        public override string DbTableName => "VerwaltungVonEreignisse";

        public override Object? AddObjectFor(
            string attributeName)
        {
            // The match is exact and case-sensitive, so only "Ereignisse" yields a new Ereignis;
            // every other attribute name, including other spellings of it, returns null.
            switch (attributeName)
            {
                case "Ereignisse":
                    return NewObject<Ereignis>();
            }
            return null;
        }
        
        /// <summary>
        /// Supplies the value cached by the Anzeige property; it is called at most once per cache
        /// lifetime, which ends when RefreshDynamicValues clears the field.
        /// </summary>
        public abstract string GetAnzeige();
        
        public virtual string? EreignisAusEreignisseÖffnen(
            IObjectAdministration admin)
        {
            // Asks the administration object to activate the row selected in the Ereignisse list;
            // the method itself returns null and does no further work.
            admin.ActivateSelectedRow("Ereignisse");
            return null;
        }
        
        /// <summary>
        /// Supplies the list cached by the Ereignisse property; WriteXml and ToDataObject both read
        /// that property, so each of them can trigger this call.
        /// </summary>
        public abstract IList<Ereignis> GetEreignisse();
        
        public int GetCompositionObjectsCount()
        {
            // The count is fixed at 1 and does not depend on any field or on the Ereignisse list.
            var count = 1;
            return count;
        }
        
        #region CopyFrom

        public virtual void DeepCopyFrom(
            VerwaltungVonEreignisse source,
            ProgressObserver? progressObserver = null)
        {
            // The observer gets the source's text before any copying; with a null source the
            // message passed is null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode is entered only after the base copy, so only the assignments of this
            // class's own properties run quietly.
            StartQuietMode();
            try
            {
                // Every read uses ?., so a null source would give null for each of these ten
                // properties; references are copied as the same objects, not cloned.
                Owner = source?.Owner;
                Suchbegriff = source?.Suchbegriff;
                Kunde = source?.Kunde;
                Lösung = source?.Lösung;
                Ereignistyp = source?.Ereignistyp;
                DatumVon = source?.DatumVon;
                DatumBis = source?.DatumBis;
                Fakturiert = source?.Fakturiert;
                Gutgeschrieben = source?.Gutgeschrieben;
                Behandelt = source?.Behandelt;
            }
            finally
            {
                StopQuietMode();
            }
        }
        
        #endregion CopyFrom

        #region DeepLoad

        public override void DeepLoad()
        {
            // The start time is taken before the base load so the logged duration covers both the
            // base part and the reads below.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each property is read and the result discarded, so every getter runs once while
                // quiet mode is active; adding a new stored property means adding a read here as
                // well.
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                _ = Owner;
                _ = Suchbegriff;
                _ = Kunde;
                _ = Lösung;
                _ = Ereignistyp;
                _ = DatumVon;
                _ = DatumBis;
                _ = Fakturiert;
                _ = Gutgeschrieben;
                _ = Behandelt;
            }
            finally
            {
                StopQuietMode();
                // Logging sits in the finally block, so a duration is written even when one of the
                // reads throws.
                Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }
        
        #endregion DeepLoad

        #region Values
        
        public User Owner
        {
            get => v_Owner._Value;
            set
            {
                // Assigns only when the new reference differs by Equals, so setting the same
                // object again leaves the holder untouched.
                if (!Equals(v_Owner._Value, value))
                    v_Owner._Value = value;
            }
        }
        
        public ReferenceByIdValue<User> v_Owner { get; }
        
        public string Suchbegriff
        {
            get => v_Suchbegriff._Value;
            set
            {
                // Unlike the reference properties, the text setter writes to the holder without an
                // equality check.
                v_Suchbegriff._Value = value;
            }
        }
        
        public StringValue v_Suchbegriff { get; }
        
        public Kunde Kunde
        {
            get => v_Kunde._Value;
            set
            {
                if (!Equals(v_Kunde._Value, value))
                    v_Kunde._Value = value;
            }
        }
        
        public ReferenceByIdValue<Kunde> v_Kunde { get; }
        
        public Lösung Lösung
        {
            get => v_Lösung._Value;
            set
            {
                if (!Equals(v_Lösung._Value, value))
                    v_Lösung._Value = value;
            }
        }
        
        public ReferenceByIdValue<Lösung> v_Lösung { get; }
        
        public Ereignistyp Ereignistyp
        {
            get => v_Ereignistyp._Value;
            set
            {
                if (!Equals(v_Ereignistyp._Value, value))
                    v_Ereignistyp._Value = value;
            }
        }
        
        public ReferenceByIdValue<Ereignistyp> v_Ereignistyp { get; }
        
        public DateTime? DatumVon
        {
            // The DateValue holder is read and written through its InstantValue view; the same
            // cast is used when persisted values are loaded.
            get => ((InstantValue)v_DatumVon)._Value;
            set
            {
                ((InstantValue)v_DatumVon)._Value = value;
            }
        }
        
        public DateValue v_DatumVon { get; }
        
        public DateTime? DatumBis
        {
            get => ((InstantValue)v_DatumBis)._Value;
            set
            {
                ((InstantValue)v_DatumBis)._Value = value;
            }
        }
        
        public DateValue v_DatumBis { get; }
        
        public bool? Fakturiert
        {
            // The flags are nullable, so null is a third state beside true and false and is passed
            // on as such to SQL, XML and the data object.
            get => v_Fakturiert._Value;
            set
            {
                v_Fakturiert._Value = value;
            }
        }
        
        public BooleanValue v_Fakturiert { get; }
        
        public bool? Gutgeschrieben
        {
            get => v_Gutgeschrieben._Value;
            set
            {
                v_Gutgeschrieben._Value = value;
            }
        }
        
        public BooleanValue v_Gutgeschrieben { get; }
        
        public bool? Behandelt
        {
            get => v_Behandelt._Value;
            set
            {
                v_Behandelt._Value = value;
            }
        }
        
        public BooleanValue v_Behandelt { get; }
        
        
        #endregion Values

        #region AttributeContainer

                public string Anzeige
        {
            get
            {
                // A null cache means not yet computed; if GetAnzeige itself returns null, it is
                // called again on the next read.
                if (anzeige != null)
                    return anzeige;
                anzeige = GetAnzeige();
                return anzeige;
            }
        }                public IList<Ereignis> Ereignisse
        {
            // ??= stores the list on first read and returns the same instance until
            // RefreshDynamicValues clears it.
            get => ereignisse ??= GetEreignisse();
        }
        
        #endregion AttributeContainer

        #region VerwaltungVonEreignisseBase

        public override void OnAmended()
        {
            // Adds nothing to the base behaviour.
            base.OnAmended();
        }

        public override bool IsAmended()
        {
            // Checks stop at the first amended part: the base object first, then the ten holders
            // in declaration order; true is returned as soon as any one of them reports a change.
            if (base.IsAmended()) return true;
            if (v_Owner.IsAmended()) return true;
            if (v_Suchbegriff.IsAmended()) return true;
            if (v_Kunde.IsAmended()) return true;
            if (v_Lösung.IsAmended()) return true;
            if (v_Ereignistyp.IsAmended()) return true;
            if (v_DatumVon.IsAmended()) return true;
            if (v_DatumBis.IsAmended()) return true;
            if (v_Fakturiert.IsAmended()) return true;
            if (v_Gutgeschrieben.IsAmended()) return true;
            if (v_Behandelt.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            // Every holder created in the constructor is reinitialised after the base values; a
            // new holder must be added here or it keeps its old state.
            base.ReinitValues();
            v_Owner.Reinit();
            v_Suchbegriff.Reinit();
            v_Kunde.Reinit();
            v_Lösung.Reinit();
            v_Ereignistyp.Reinit();
            v_DatumVon.Reinit();
            v_DatumBis.Reinit();
            v_Fakturiert.Reinit();
            v_Gutgeschrieben.Reinit();
            v_Behandelt.Reinit();
        }

        public override void ResetTransientValues()
        {
            // Adds nothing to the base behaviour; the cached Anzeige and Ereignisse are cleared in
            // RefreshDynamicValues instead.
            base.ResetTransientValues();
        }
        
        protected override void WriteSingleValueCompositions()
        {
            // Nothing extra to write: CompositionPropertyNames is empty, so this class declares no
            // compositions of its own.
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            // Nothing extra to delete, for the same reason: this class declares no compositions.
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            // Clearing both caches after the base refresh makes the next read of Anzeige or
            // Ereignisse call the abstract methods again.
            base.RefreshDynamicValues();
            anzeige = null;
            ereignisse = null;
        }
        
        #region Persistence

        protected override void UpdateObjectFromPersistentValues(
            IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are assigned, so a partial dictionary such as
            // one holding only "Kunde" leaves the other nine holders unchanged; values are
            // assigned quietly with the column name passed along.
            if (value.ContainsKey("Owner"))
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            if (value.ContainsKey("Suchbegriff"))
                v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
            if (value.ContainsKey("Kunde"))
                v_Kunde.AssignValueQuietly(value["Kunde"], "Kunde");
            if (value.ContainsKey("Lösung"))
                v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");
            if (value.ContainsKey("Ereignistyp"))
                v_Ereignistyp.AssignValueQuietly(value["Ereignistyp"], "Ereignistyp");
            if (value.ContainsKey("DatumVon"))
                ((InstantValue)v_DatumVon).AssignValueQuietly(value["DatumVon"], "DatumVon");
            if (value.ContainsKey("DatumBis"))
                ((InstantValue)v_DatumBis).AssignValueQuietly(value["DatumBis"], "DatumBis");
            if (value.ContainsKey("Fakturiert"))
                v_Fakturiert.AssignValueQuietly(value["Fakturiert"], "Fakturiert");
            if (value.ContainsKey("Gutgeschrieben"))
                v_Gutgeschrieben.AssignValueQuietly(value["Gutgeschrieben"], "Gutgeschrieben");
            if (value.ContainsKey("Behandelt"))
                v_Behandelt.AssignValueQuietly(value["Behandelt"], "Behandelt");
        }

        protected override void AddUpdateAssignments(
            List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Column names are added in the same order in which AddUpdateCommandParameters adds
            // their parameters, and each name matches a parameter name there.
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "Suchbegriff");
            AddUpdateAssignment(assignments, "Kunde");
            AddUpdateAssignment(assignments, "Lösung");
            AddUpdateAssignment(assignments, "Ereignistyp");
            AddUpdateAssignment(assignments, "DatumVon");
            AddUpdateAssignment(assignments, "DatumBis");
            AddUpdateAssignment(assignments, "Fakturiert");
            AddUpdateAssignment(assignments, "Gutgeschrieben");
            AddUpdateAssignment(assignments, "Behandelt");
        }

        protected override void AddUpdateCommandParameters(
            List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // References are written as the Id held by their holder, not as the object, while
            // text, dates and flags are written from the property values, nulls included.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
            AddDbParameter(parameters, "Kunde", v_Kunde.Id);
            AddDbParameter(parameters, "Lösung", v_Lösung.Id);
            AddDbParameter(parameters, "Ereignistyp", v_Ereignistyp.Id);
            AddDbParameter(parameters, "DatumVon", DatumVon);
            AddDbParameter(parameters, "DatumBis", DatumBis);
            AddDbParameter(parameters, "Fakturiert", Fakturiert);
            AddDbParameter(parameters, "Gutgeschrieben", Gutgeschrieben);
            AddDbParameter(parameters, "Behandelt", Behandelt);
        }

        #endregion Persistence

        #region XmlSerialization

        public override void UpdateFromXml(
            XmlNode node)
        {
            base.UpdateFromXml(node);
            // Quiet mode covers every assignment below and is ended in finally, even when a Guid,
            // date or bool in the XML fails to parse.
            StartQuietMode();
            try
            {
                // Child elements are handled in document order; names without a case below, such
                // as the Anzeige and Ereignisse that WriteXml emits, are skipped.
                foreach (var el in node.ChildNodes)
                {
                    // Plain fields use the element's inner text, while references use its Loid
                    // attribute; loidValue is null when the element has no attributes or no Loid
                    // attribute.
                    var value = (el as XmlNode)!.InnerText;
                    var loidValue =
                        (el as XmlNode)!.Attributes?["Loid"]?.Value;
        
                    switch ((el as XmlNode)!.Name)
                    {
                        case "Loid":
                            // An empty Loid element sets Loid to null; WriteToDatabase(true) runs
                            // at the point where this element is met, so any element after it is
                            // assigned only afterwards.
                            Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                            WriteToDatabase(true);
                            break;
                        case "Owner":
                            // Owner is looked up by Loid only; a missing or empty Loid attribute
                            // sets it to null, and text that is not a valid Guid makes Guid.Parse
                            // throw.
                            Owner = string.IsNullOrEmpty(loidValue) ?
                                null : ObjectByValue<User>("Loid", Guid.Parse(loidValue));
                            break;
                        case "Suchbegriff":
                            Suchbegriff = value;
                            break;
                        case "Kunde":
                            // A Loid attribute is required even for the fallback: with one
                            // present, lookup by Loid is tried first and, if that finds nothing,
                            // lookup by Name using the inner text; without one, Kunde becomes
                            // null.
                            Kunde = string.IsNullOrEmpty(loidValue) ?
                                null :
                                ObjectByValue<Kunde>("Loid", Guid.Parse(loidValue)) ?? ObjectByValue<Kunde>("Name", value);
                            break;
                        case "Lösung":
                            Lösung = string.IsNullOrEmpty(loidValue) ?
                                null :
                                ObjectByValue<Lösung>("Loid", Guid.Parse(loidValue)) ?? ObjectByValue<Lösung>("Name", value);
                            break;
                        case "Ereignistyp":
                            Ereignistyp = string.IsNullOrEmpty(loidValue) ?
                                null :
                                ObjectByValue<Ereignistyp>("Loid", Guid.Parse(loidValue)) ?? ObjectByValue<Ereignistyp>("Bezeichnung", value);
                            break;
                        case "DatumVon":
                            DatumVon =
                                string.IsNullOrEmpty(value) ? null : DateTime.Parse(value, CultureInfo.InvariantCulture);
                            break;
                        case "DatumBis":
                            DatumBis =
                                string.IsNullOrEmpty(value) ? null : DateTime.Parse(value, CultureInfo.InvariantCulture);
                            break;
                        case "Fakturiert":
                            Fakturiert =
                                string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                            break;
                        case "Gutgeschrieben":
                            Gutgeschrieben =
                                string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                            break;
                        case "Behandelt":
                            Behandelt =
                                string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Elements are written in the order the fields are declared; writing Anzeige and
            // Ereignisse reads those properties and so fills their caches.
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("Suchbegriff", Suchbegriff);
            writer.WriteElement("Kunde", Kunde);
            writer.WriteElement("Lösung", Lösung);
            writer.WriteElement("Ereignistyp", Ereignistyp);
            writer.WriteElement("DatumVon", DatumVon);
            writer.WriteElement("DatumBis", DatumBis);
            writer.WriteElement("Fakturiert", Fakturiert);
            writer.WriteElement("Gutgeschrieben", Gutgeschrieben);
            writer.WriteElement("Behandelt", Behandelt);
			writer.WriteElement("Anzeige", Anzeige);
            // Each Ereignis is cast to the base Object type so the array overload of WriteElement
            // can be used; a null list stays null through the ?. chain.
            writer.WriteElement("Ereignisse", Ereignisse?.Select(x => x as Object)?.ToArray());
        }

        #endregion XmlSerialization

        #region DataObject

        public DataObjects.VerwaltungVonEreignisse ToDataObject()
        {
            // References become the Loid of the referenced object, or null when the reference is
            // null.
            var result = new DataObjects.VerwaltungVonEreignisse
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Owner = Owner?.Loid,
                  Suchbegriff = Suchbegriff,
                  Kunde = Kunde?.Loid,
                  Lösung = Lösung?.Loid,
                  Ereignistyp = Ereignistyp?.Loid,
                  DatumVon = DatumVon,
                  DatumBis = DatumBis,
                  Fakturiert = Fakturiert,
                  Gutgeschrieben = Gutgeschrieben,
                  Behandelt = Behandelt,
                  Anzeige = Anzeige,
                  Ereignisse = Ereignisse?.Where(x => x.Loid.HasValue)?.Select(x => x.Loid!.Value)?.ToList(),
            };
            return result;
        }

        public void UpdateFromDataObject(
            DataObjects.VerwaltungVonEreignisse from)
        {
                // Id, SortKey, Anzeige and Ereignisse are not taken from the data object; each
                // reference is resolved again with ObjectByLoid from the Guid it carries.
                Loid = from.Loid;
                CreatedOn = from.CreatedOn;
                UpdatedOn = from.UpdatedOn;
                Owner = ObjectByLoid<User>(from.Owner);
                Suchbegriff = from.Suchbegriff;
                Kunde = ObjectByLoid<Kunde>(from.Kunde);
                Lösung = ObjectByLoid<Lösung>(from.Lösung);
                Ereignistyp = ObjectByLoid<Ereignistyp>(from.Ereignistyp);
                DatumVon = from.DatumVon;
                DatumBis = from.DatumBis;
                Fakturiert = from.Fakturiert;
                Gutgeschrieben = from.Gutgeschrieben;
                Behandelt = from.Behandelt;
        }

        #endregion DataObject
        
        #endregion VerwaltungVonEreignisseBase

        #region StaticMembers

        public override string EntityName => "Verwaltung von Ereignisse";

        protected VerwaltungVonEreignisseBase()
        {
            // Each holder is created with this object as its owner and the column name used for
            // persistence and XML; ColumnNames lists the same names after the five base columns.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
            v_Suchbegriff = new StringValue(this, "Suchbegriff");
            v_Kunde = new ReferenceByIdValue<Kunde>(this, "Kunde", false);
            v_Lösung = new ReferenceByIdValue<Lösung>(this, "Lösung", false);
            v_Ereignistyp = new ReferenceByIdValue<Ereignistyp>(this, "Ereignistyp", false);
            v_DatumVon = new DateValue(this, "DatumVon");
            v_DatumBis = new DateValue(this, "DatumBis");
            v_Fakturiert = new BooleanValue(this, "Fakturiert");
            v_Gutgeschrieben = new BooleanValue(this, "Gutgeschrieben");
            v_Behandelt = new BooleanValue(this, "Behandelt");
        }
        public static readonly string TableName =
            "VerwaltungVonEreignisse";
        /// <summary>
        /// Column order here is the order GetColumnNamesAsString emits and the paged AllObjects
        /// query selects; AllColumnNames below holds the same fifteen names.
        /// </summary>
        public static readonly string[] ColumnNames =
        [
            "Id", 
            "Loid", 
            "CreatedOn", 
            "UpdatedOn", 
            "SortKey", 
            "Owner", 
            "Suchbegriff", 
            "Kunde", 
            "Lösung", 
            "Ereignistyp", 
            "DatumVon", 
            "DatumBis", 
            "Fakturiert", 
            "Gutgeschrieben", 
            "Behandelt", 
        ];


        public static readonly string[] AllColumnNames =
        [
            "Id", 
            "Loid", 
            "CreatedOn", 
            "UpdatedOn", 
            "SortKey", 
            "Owner", 
            "Suchbegriff", 
            "Kunde", 
            "Lösung", 
            "Ereignistyp", 
            "DatumVon", 
            "DatumBis", 
            "Fakturiert", 
            "Gutgeschrieben", 
            "Behandelt", 
        ];

        public static readonly string[] CompositionPropertyNames =
        [
        ];
        public static readonly string IdentifyingAttributeName = "";

        public static string GetColumnNamesAsString(
            string prefix)
        {
            // Each column is qualified with the alias and bracketed; prefix "x" gives items such
            // as "x.[Id]" and "x.[Loid]", joined by ToCommaSeparatedString.
            return
                ColumnNames
                .Select(x => prefix + ".[" + x + "]")
                .ToCommaSeparatedString();
        }
        
        public static VerwaltungVonEreignisse NewObject()
        {
            return NewObject<VerwaltungVonEreignisse>();
        }

        public static IDictionary<string, int> KeyIdMap(
            string? inverseAttributeName = null, 
            object? inverseAttributeTarget = null)
        {
            // Without an inverse attribute name every object is used; with one, only objects whose
            // column holds the target's Id, and the Id is null when the target is not an Object.
            return
                (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<VerwaltungVonEreignisse>()
                    : ObjectsByValue<VerwaltungVonEreignisse>(
                        inverseAttributeName, (inverseAttributeTarget as Object)?.Id))
                .Where(x => x.Id.HasValue)
                .ToDictionary(
                    x => (string)$"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id.GetValueOrDefault());
        }
        
        public static IList<VerwaltungVonEreignisse> AllObjects(
            DatabaseSettings? settings = null)
        {
            return AllObjects<VerwaltungVonEreignisse>(settings);
        }
        
        public static IList<VerwaltungVonEreignisse> AllObjects(
            string? additionalJoins, 
            string? additionalConditions,
            DateTime? knownUpTo, 
            int? knownUpToId)
        {
            // Returns at most ten rows; additionalJoins and additionalConditions are inserted
            // verbatim, so conditions must begin with a connector such as "and" to follow "1=1",
            // and ordering by UpdatedOn then Id gives a fixed order for the knownUpTo and
            // knownUpToId pair.
            string sql = $"""
                select top 10
                    {VerwaltungVonEreignisse.GetColumnNamesAsString("x")} 
                from 
                    {VerwaltungVonEreignisse.TableName} x
                    {additionalJoins}
                where
                    1=1
                    {additionalConditions}
                    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
                order by
                    x.UpdatedOn asc,
                    x.Id asc
                """;
            return ObjectsUsingSql<VerwaltungVonEreignisse>(sql);
        }
        
        public static VerwaltungVonEreignisse? ObjectById(
            int? id, 
            DatabaseSettings? settings = null)
        {
            return ObjectById<VerwaltungVonEreignisse>(id, settings);
        }

        public static VerwaltungVonEreignisse? ObjectByLoid(
            Guid? loid, 
            DatabaseSettings? settings = null)
        {
            return ObjectByLoid<VerwaltungVonEreignisse>(loid, settings);
        }

        public static VerwaltungVonEreignisse OwnObject()
        {
            return OwnObject<VerwaltungVonEreignisse>();
        }
        
        /// <summary>
        /// These overloads differ only in the value type and forward to the generic lookup for the
        /// derived type, so overload resolution picks the right one from the argument's static
        /// type.
        /// </summary>
        public static IList<VerwaltungVonEreignisse> ObjectsByValue(
            string columnName, bool? value)
        {
            return ObjectsByValue<VerwaltungVonEreignisse>(columnName, value);
        }

        public static IList<VerwaltungVonEreignisse> ObjectsByValue(
            string columnName, Guid? value)
        {
            return ObjectsByValue<VerwaltungVonEreignisse>(columnName, value);
        }

        public static IList<VerwaltungVonEreignisse> ObjectsByValue(
            string columnName, DateTime? value)
        {
            return ObjectsByValue<VerwaltungVonEreignisse>(columnName, value);
        }

        public static IList<VerwaltungVonEreignisse> ObjectsByValue(
            string columnName, int? value)
        {
            return ObjectsByValue<VerwaltungVonEreignisse>(columnName, value);
        }

        public static IList<VerwaltungVonEreignisse> ObjectsByValue(
            string columnName, decimal? value)
        {
            return ObjectsByValue<VerwaltungVonEreignisse>(columnName, value);
        }

        public static IList<VerwaltungVonEreignisse> ObjectsByValue(
            string columnName, string? value)
        {
            return ObjectsByValue<VerwaltungVonEreignisse>(columnName, value);
        }
        
        public static IList<VerwaltungVonEreignisse> ObjectsUsingSql(
            string sql,
            DatabaseSettings? settings = null)
        {
            return ObjectsUsingSql<VerwaltungVonEreignisse>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is used only if it is a string; any other type becomes null through the as
            // cast.
            return BuildSelectStatement(
                typeof(VerwaltungVonEreignisse), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return 
                BuildSelectStatement(
                    typeof(VerwaltungVonEreignisse), 
                    new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return 
                BuildSelectStatement(
                    typeof(VerwaltungVonEreignisse), 
                    condition);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return 
                BuildSelectStatement(
                    typeof(VerwaltungVonEreignisse), 
                    condition, orderByColumns);
        }

        public static string BuildSelectStatement(
            SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single ordering column is wrapped in a one-element array, and a null one is passed
            // on as null rather than as an empty array.
            return 
                BuildSelectStatement(
                    typeof(VerwaltungVonEreignisse), 
                    condition, orderByColumns == null ? null : new []{ orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return 
                BuildSelectStatement(
                    typeof(VerwaltungVonEreignisse), 
                    condition, orderByColumns);
        }

        /// <summary>
        /// Same as the overload above, with the table name to use inside the generated SQL passed
        /// through.
        /// </summary>
        public static string BuildSelectStatement(
            SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return 
                BuildSelectStatement(
                    typeof(VerwaltungVonEreignisse), 
                    condition, orderByColumns, tableNameInSql);
        }

        #endregion StaticMembers
    }
}
