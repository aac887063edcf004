/*
 * Maps one row of the Datenbankzugangsdaten table onto an object whose eleven stored attributes
 * each sit in a value holder created in the constructor: five references to other objects, kept by
 * id, and six plain values (five strings and a nullable boolean). The same attribute list is
 * walked in parallel by change detection, reinitialisation, loading from a persisted dictionary,
 * building update assignments and parameters, XML import and export, and conversion to and from a
 * DataObjects transfer object, so a new attribute has to be added in each of these places. Two
 * computed values, Anzeige and AuthentifizierungErforderlich, come from abstract methods and are
 * cached until RefreshDynamicValues clears them. The static helpers at the end forward to generic
 * base queries with the type argument fixed to Datenbankzugangsdaten.
 */
namespace de.ixvivia.DatabaseManager.Objects.Objects {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using de.ixvivia.Charis.Objects;
    using de.ixvivia.Charis.Tools;
    /// <summary>
    /// Abstract: a subclass must implement the two Get methods below. The static helpers and
    /// DeepCopyFrom are typed on Datenbankzugangsdaten rather than on this base class.
    /// </summary>
    public abstract class DatenbankzugangsdatenBase : de.ixvivia.Charis.Objects.Abstract.Object {
        /// <summary>
        /// Computes the value that AuthentifizierungErforderlich caches. Because the cache treats
        /// null as "not computed", a null result is never kept, and this method runs again on every
        /// read until it returns a non-null value.
        /// </summary>
        public abstract Nullable<bool> GetAuthentifizierungErforderlich();
        /// <summary>
        /// Computes the text that Anzeige caches, which ToString, WriteXml and ToDataObject read.
        /// As with GetAuthentifizierungErforderlich, a null result is not cached and causes a fresh
        /// call on each read.
        /// </summary>
        public abstract string GetAnzeige();
        /// <summary>
        /// Same string as the static TableName and as EntityName further down; the three are
        /// separate literals and have to be kept in step.
        /// </summary>
        public override string DbTableName {
            get { return "Datenbankzugangsdaten"; }
        }
        /// <summary>
        /// Reading Anzeige calls GetAnzeige on first use and returns the cached text afterwards;
        /// only a null result falls back to the base text.
        /// </summary>
        public override string ToString() {
            if (Anzeige != null) return Anzeige.ToString();
            return base.ToString();
        }
        /// <summary>
        /// Counts this object alone. No composition properties are declared
        /// (CompositionPropertyNames is empty), so nothing is added to the 1.
        /// </summary>
        public int GetCompositionObjectsCount() {
            int count = 1;
            return count;
        }
        /// <summary>
        /// Copies only the six plain values after the base copy; the five references are not copied
        /// here. When an observer is given, it is advanced once with the source's text. With a null
        /// source, each of the six values is set to null because every read uses ?., while
        /// base.DeepCopyFrom receives the null unchanged.
        /// </summary>
        public virtual void DeepCopyFrom(Datenbankzugangsdaten source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null) {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // The assignments run between StartQuietMode and StopQuietMode. The finally makes sure
            // StopQuietMode runs even when a setter throws, so quiet mode is never left switched
            // on.
            StartQuietMode();
            try {
                Servername = source?.Servername;
                Instanzname = source?.Instanzname;
                IntegrierteSicherheit = source?.IntegrierteSicherheit;
                Benutzername = source?.Benutzername;
                Passwort = source?.Passwort;
                Datenbankname = source?.Datenbankname;
              } finally { StopQuietMode(); }
         }
        /// <summary>
        /// Every getter is read once, inside quiet mode, so that reference and value holders load
        /// their data now rather than lazily later. The discards exist only to trigger those
        /// reads. If you add a property, add a read here too, or it will stay unloaded. The finally
        /// block logs the duration even when a getter throws.
        /// </summary>
        public override void DeepLoad() {
            // Taken before base.DeepLoad, so the logged duration covers the base load as well as
            // the reads below.
            var StartTime = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try {
                // Id, Loid, CreatedOn, UpdatedOn and SortKey are inherited, not declared here;
                // reading them includes the base attributes in the same pass.
                _ = Id;
                _ = Loid;
                _ = CreatedOn;
                _ = UpdatedOn;
                _ = SortKey;
                // Anzeige and AuthentifizierungErforderlich are not in this list, so their
                // abstract Get methods still run lazily on first read rather than during DeepLoad.
                _ = Datenbank;
                _ = DatenbanksicherungOwner;
                _ = ParameterFürDatenbanksicherungErstellenQuelle;
                _ = ParameterFürDatenbanksicherungErstellenZiel;
                _ = ParameterFürVonSicherungWiederherstellen;
                _ = Servername;
                _ = Instanzname;
                _ = IntegrierteSicherheit;
                _ = Benutzername;
                _ = Passwort;
                _ = Datenbankname;
              } finally { StopQuietMode(); var method = System.Reflection.MethodBase.GetCurrentMethod(); if (method != null) de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(method, StartTime, ToString()); }
         }
        #region attributes

        /// <summary>
        /// Creates one holder per stored attribute, passing this object and a name equal to its
        /// column name, persisted-dictionary key and XML element name. The holder properties are
        /// get-only, so these instances stay with the object for its lifetime. Every property
        /// getter dereferences its holder, so all holders must exist before any getter runs.
        /// </summary>
        protected DatenbankzugangsdatenBase() : base() {
            // Reference attributes use ReferenceByIdValue; AddUpdateCommandParameters writes the
            // holder's Id, not the referenced object, to the column.
            v_Datenbank = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.Datenbank>(this, "Datenbank");
            v_DatenbanksicherungOwner = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.Datenbanksicherung>(this, "DatenbanksicherungOwner");
            v_ParameterFürDatenbanksicherungErstellenQuelle = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen>(this, "ParameterFürDatenbanksicherungErstellenQuelle");
            v_ParameterFürDatenbanksicherungErstellenZiel = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen>(this, "ParameterFürDatenbanksicherungErstellenZiel");
            v_ParameterFürVonSicherungWiederherstellen = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürVonSicherungWiederherstellen>(this, "ParameterFürVonSicherungWiederherstellen");
            // Plain attributes use StringValue or BooleanValue, and their current property value
            // is passed directly as the update parameter.
            v_Servername = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Servername");
            v_Instanzname = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Instanzname");
            v_IntegrierteSicherheit = new de.ixvivia.Charis.Objects.Values.BooleanValue(this, "IntegrierteSicherheit");
            v_Benutzername = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Benutzername");
            v_Passwort = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Passwort");
            v_Datenbankname = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Datenbankname");

        }
        #region Datenbank
        /// <summary>
        /// The setter assigns only when object.Equals reports a different value, so assigning the
        /// same reference again leaves the holder untouched. The six plain-value setters below have
        /// no such check and always assign.
        /// </summary>
        public de.ixvivia.DatabaseManager.Objects.Objects.Datenbank Datenbank {
            get { return v_Datenbank._Value; }
            set { if (!object.Equals(v_Datenbank._Value, value)) { v_Datenbank._Value = value; } }
        }
        /// <summary>
        /// Besides backing the property, the holder is used directly by IsAmended, ReinitValues,
        /// UpdateObjectFromPersistentValues and AddUpdateCommandParameters.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.Datenbank> v_Datenbank { get; }
        #endregion Datenbank
        #region DatenbanksicherungOwner
        /// <summary>
        /// Same pattern as Datenbank. In UpdateFromXml, this is the only reference with a second
        /// lookup when the Loid finds nothing.
        /// </summary>
        public de.ixvivia.DatabaseManager.Objects.Objects.Datenbanksicherung DatenbanksicherungOwner {
            get { return v_DatenbanksicherungOwner._Value; }
            set { if (!object.Equals(v_DatenbanksicherungOwner._Value, value)) { v_DatenbanksicherungOwner._Value = value; } }
        }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.Datenbanksicherung> v_DatenbanksicherungOwner { get; }
        #endregion DatenbanksicherungOwner
        #region ParameterFürDatenbanksicherungErstellenQuelle
        public de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen ParameterFürDatenbanksicherungErstellenQuelle {
            get { return v_ParameterFürDatenbanksicherungErstellenQuelle._Value; }
            set { if (!object.Equals(v_ParameterFürDatenbanksicherungErstellenQuelle._Value, value)) { v_ParameterFürDatenbanksicherungErstellenQuelle._Value = value; } }
        }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen> v_ParameterFürDatenbanksicherungErstellenQuelle { get; }
        #endregion ParameterFürDatenbanksicherungErstellenQuelle
        #region ParameterFürDatenbanksicherungErstellenZiel
        /// <summary>
        /// Quelle and Ziel are two independent references of the same type, each with its own
        /// holder, column and XML element.
        /// </summary>
        public de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen ParameterFürDatenbanksicherungErstellenZiel {
            get { return v_ParameterFürDatenbanksicherungErstellenZiel._Value; }
            set { if (!object.Equals(v_ParameterFürDatenbanksicherungErstellenZiel._Value, value)) { v_ParameterFürDatenbanksicherungErstellenZiel._Value = value; } }
        }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen> v_ParameterFürDatenbanksicherungErstellenZiel { get; }
        #endregion ParameterFürDatenbanksicherungErstellenZiel
        #region ParameterFürVonSicherungWiederherstellen
        public de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürVonSicherungWiederherstellen ParameterFürVonSicherungWiederherstellen {
            get { return v_ParameterFürVonSicherungWiederherstellen._Value; }
            set { if (!object.Equals(v_ParameterFürVonSicherungWiederherstellen._Value, value)) { v_ParameterFürVonSicherungWiederherstellen._Value = value; } }
        }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürVonSicherungWiederherstellen> v_ParameterFürVonSicherungWiederherstellen { get; }
        #endregion ParameterFürVonSicherungWiederherstellen
        #region Servername
        /// <summary>
        /// Assigns unconditionally, without the equality check that the reference setters make; the
        /// same holds for the other string setters and for IntegrierteSicherheit.
        /// </summary>
        public string Servername {
            get { return v_Servername._Value; }
            set { v_Servername._Value = value; }
        }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Servername { get; }
        #endregion Servername
        #region Instanzname
        public string Instanzname {
            get { return v_Instanzname._Value; }
            set { v_Instanzname._Value = value; }
        }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Instanzname { get; }
        #endregion Instanzname
        #region IntegrierteSicherheit
        /// <summary>
        /// Nullable: null means no value is stored, and UpdateFromXml maps an empty element to
        /// null.
        /// </summary>
        public Nullable<bool> IntegrierteSicherheit {
            get { return v_IntegrierteSicherheit._Value; }
            set { v_IntegrierteSicherheit._Value = value; }
        }
        public de.ixvivia.Charis.Objects.Values.BooleanValue v_IntegrierteSicherheit { get; }
        #endregion IntegrierteSicherheit
        #region AuthentifizierungErforderlich
        /// <summary>
        /// Cache for the computed flag. Null means not yet computed, so
        /// GetAuthentifizierungErforderlich runs again on the next read; RefreshDynamicValues
        /// resets the cache to null.
        /// </summary>
        protected Nullable<bool> authentifizierungErforderlich = null;
        /// <summary>
        /// Read-only and not persisted: it has no holder, no entry in ColumnNames and no case in
        /// UpdateFromXml. WriteXml and ToDataObject still emit it, and an exported value is not
        /// read back on import.
        /// </summary>
        public Nullable<bool> AuthentifizierungErforderlich {
            get {
                if (authentifizierungErforderlich != null) return authentifizierungErforderlich;
                authentifizierungErforderlich = GetAuthentifizierungErforderlich();
                return authentifizierungErforderlich;
            }
        }
        #endregion AuthentifizierungErforderlich
        #region Benutzername
        public string Benutzername {
            get { return v_Benutzername._Value; }
            set { v_Benutzername._Value = value; }
        }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Benutzername { get; }
        #endregion Benutzername
        #region Passwort
        public string Passwort {
            get { return v_Passwort._Value; }
            set { v_Passwort._Value = value; }
        }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Passwort { get; }
        #endregion Passwort
        #region Datenbankname
        public string Datenbankname {
            get { return v_Datenbankname._Value; }
            set { v_Datenbankname._Value = value; }
        }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Datenbankname { get; }
        #endregion Datenbankname
        #region Anzeige
        /// <summary>
        /// Cache for the display text, with the same rules as authentifizierungErforderlich: null
        /// means compute again, and RefreshDynamicValues clears it.
        /// </summary>
        protected string anzeige = null;
        /// <summary>
        /// IdentifyingAttributeName names this property. Like the flag above, it is exported but
        /// never imported.
        /// </summary>
        public string Anzeige {
            get {
                if (anzeige != null) return anzeige;
                anzeige = GetAnzeige();
                return anzeige;
            }
        }
        #endregion Anzeige
        #endregion attributes

        /// <summary>
        /// Reports a change if the base or any of the eleven holders is amended. The holders are
        /// checked in declaration order, stopping at the first hit. A holder missing from this list
        /// would change without the object counting as amended, and the two computed values never
        /// count because they have no holder.
        /// </summary>
        public override bool IsAmended() {
            if (base.IsAmended()) return true;
            if ((v_Datenbank as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_DatenbanksicherungOwner as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_ParameterFürDatenbanksicherungErstellenQuelle as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_ParameterFürDatenbanksicherungErstellenZiel as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_ParameterFürVonSicherungWiederherstellen as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_Servername as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_Instanzname as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_IntegrierteSicherheit as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_Benutzername as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_Passwort as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            if ((v_Datenbankname as de.ixvivia.Charis.Objects.Values.Value).IsAmended()) return true;
            return false;
        }
        /// <summary>
        /// After the base handling, calls OnAmended on each referenced object that is set; null
        /// references are skipped by ?., and plain values have nothing to notify.
        /// </summary>
        public override void OnAmended() {
            base.OnAmended();
            Datenbank?.OnAmended();
            DatenbanksicherungOwner?.OnAmended();
            ParameterFürDatenbanksicherungErstellenQuelle?.OnAmended();
            ParameterFürDatenbanksicherungErstellenZiel?.OnAmended();
            ParameterFürVonSicherungWiederherstellen?.OnAmended();
        }
        /// <summary>
        /// Calls Reinit on all eleven holders after the base. Like IsAmended, this list has to name
        /// every holder declared in the constructor.
        /// </summary>
        public override void ReinitValues() {
            base.ReinitValues();
            (v_Datenbank as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_DatenbanksicherungOwner as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_ParameterFürDatenbanksicherungErstellenQuelle as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_ParameterFürDatenbanksicherungErstellenZiel as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_ParameterFürVonSicherungWiederherstellen as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_Servername as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_Instanzname as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_IntegrierteSicherheit as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_Benutzername as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_Passwort as de.ixvivia.Charis.Objects.Values.Value).Reinit();
            (v_Datenbankname as de.ixvivia.Charis.Objects.Values.Value).Reinit();
        }
        /// <summary>
        /// Adds nothing to the base. The two caches of this class are cleared in
        /// RefreshDynamicValues, not here.
        /// </summary>
        public override void ResetTransientValues() {
            base.ResetTransientValues();
        }
        /// <summary>
        /// No single-value compositions are declared, so only the base work runs.
        /// </summary>
        protected override void WriteSingleValueCompositions() {
            base.WriteSingleValueCompositions();
        }
        /// <summary>
        /// Likewise, no compositions of this type exist to delete beyond what the base handles.
        /// </summary>
        protected override void DeleteCompositions() {
            base.DeleteCompositions();
        }
        /// <summary>
        /// Runs after the base refresh. It first clears both caches, so the next read of Anzeige or
        /// AuthentifizierungErforderlich calls the abstract Get method again. It then calls Refresh
        /// on each referenced object that is set.
        /// </summary>
        protected override void RefreshDynamicValues() {
            base.RefreshDynamicValues();
            authentifizierungErforderlich = null;
            anzeige = null;
            Datenbank?.Refresh();
            DatenbanksicherungOwner?.Refresh();
            ParameterFürDatenbanksicherungErstellenQuelle?.Refresh();
            ParameterFürDatenbanksicherungErstellenZiel?.Refresh();
            ParameterFürVonSicherungWiederherstellen?.Refresh();
        }
        #region persistence
        /// <summary>
        /// Loads a persisted row given as column-to-value pairs. An attribute is assigned only when
        /// its key is present, so a partial dictionary leaves the other holders as they were, while
        /// a key that is present with a null value is still passed on. Keys must match the column
        /// names exactly, including the ü in the parameter names.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value) {
            base.UpdateObjectFromPersistentValues(value);
            #region Datenbank
            // Assigns through the holder rather than the Datenbank setter, so the setter's
            // object.Equals check is bypassed and the dictionary value is handed to the holder as
            // is. The same applies to every branch below.
            if (value.ContainsKey("Datenbank")) v_Datenbank.AssignValueQuietly(value["Datenbank"], "Datenbank");
            #endregion Datenbank
            #region DatenbanksicherungOwner
            if (value.ContainsKey("DatenbanksicherungOwner")) v_DatenbanksicherungOwner.AssignValueQuietly(value["DatenbanksicherungOwner"], "DatenbanksicherungOwner");
            #endregion DatenbanksicherungOwner
            #region ParameterFürDatenbanksicherungErstellenQuelle
            if (value.ContainsKey("ParameterFürDatenbanksicherungErstellenQuelle")) v_ParameterFürDatenbanksicherungErstellenQuelle.AssignValueQuietly(value["ParameterFürDatenbanksicherungErstellenQuelle"], "ParameterFürDatenbanksicherungErstellenQuelle");
            #endregion ParameterFürDatenbanksicherungErstellenQuelle
            #region ParameterFürDatenbanksicherungErstellenZiel
            if (value.ContainsKey("ParameterFürDatenbanksicherungErstellenZiel")) v_ParameterFürDatenbanksicherungErstellenZiel.AssignValueQuietly(value["ParameterFürDatenbanksicherungErstellenZiel"], "ParameterFürDatenbanksicherungErstellenZiel");
            #endregion ParameterFürDatenbanksicherungErstellenZiel
            #region ParameterFürVonSicherungWiederherstellen
            if (value.ContainsKey("ParameterFürVonSicherungWiederherstellen")) v_ParameterFürVonSicherungWiederherstellen.AssignValueQuietly(value["ParameterFürVonSicherungWiederherstellen"], "ParameterFürVonSicherungWiederherstellen");
            #endregion ParameterFürVonSicherungWiederherstellen
            #region Servername
            if (value.ContainsKey("Servername")) v_Servername.AssignValueQuietly(value["Servername"], "Servername");
            #endregion Servername
            #region Instanzname
            if (value.ContainsKey("Instanzname")) v_Instanzname.AssignValueQuietly(value["Instanzname"], "Instanzname");
            #endregion Instanzname
            #region IntegrierteSicherheit
            if (value.ContainsKey("IntegrierteSicherheit")) v_IntegrierteSicherheit.AssignValueQuietly(value["IntegrierteSicherheit"], "IntegrierteSicherheit");
            #endregion IntegrierteSicherheit
            #region Benutzername
            if (value.ContainsKey("Benutzername")) v_Benutzername.AssignValueQuietly(value["Benutzername"], "Benutzername");
            #endregion Benutzername
            #region Passwort
            if (value.ContainsKey("Passwort")) v_Passwort.AssignValueQuietly(value["Passwort"], "Passwort");
            #endregion Passwort
            #region Datenbankname
            if (value.ContainsKey("Datenbankname")) v_Datenbankname.AssignValueQuietly(value["Datenbankname"], "Datenbankname");
            #endregion Datenbankname
        }
        /// <summary>
        /// Adds one assignment per stored attribute after the base ones, in the same order as
        /// ColumnNames. The names here and the parameter names in AddUpdateCommandParameters must
        /// stay paired one to one.
        /// </summary>
        protected override void AddUpdateAssignments(System.Collections.Generic.List<string> assignments) {
            base.AddUpdateAssignments(assignments);
            #region Datenbank
            AddUpdateAssignment(assignments, "Datenbank");
            #endregion Datenbank
            #region DatenbanksicherungOwner
            AddUpdateAssignment(assignments, "DatenbanksicherungOwner");
            #endregion DatenbanksicherungOwner
            #region ParameterFürDatenbanksicherungErstellenQuelle
            AddUpdateAssignment(assignments, "ParameterFürDatenbanksicherungErstellenQuelle");
            #endregion ParameterFürDatenbanksicherungErstellenQuelle
            #region ParameterFürDatenbanksicherungErstellenZiel
            AddUpdateAssignment(assignments, "ParameterFürDatenbanksicherungErstellenZiel");
            #endregion ParameterFürDatenbanksicherungErstellenZiel
            #region ParameterFürVonSicherungWiederherstellen
            AddUpdateAssignment(assignments, "ParameterFürVonSicherungWiederherstellen");
            #endregion ParameterFürVonSicherungWiederherstellen
            #region Servername
            AddUpdateAssignment(assignments, "Servername");
            #endregion Servername
            #region Instanzname
            AddUpdateAssignment(assignments, "Instanzname");
            #endregion Instanzname
            #region IntegrierteSicherheit
            AddUpdateAssignment(assignments, "IntegrierteSicherheit");
            #endregion IntegrierteSicherheit
            #region Benutzername
            AddUpdateAssignment(assignments, "Benutzername");
            #endregion Benutzername
            #region Passwort
            AddUpdateAssignment(assignments, "Passwort");
            #endregion Passwort
            #region Datenbankname
            AddUpdateAssignment(assignments, "Datenbankname");
            #endregion Datenbankname
        }
        /// <summary>
        /// References are written as their holder's Id and plain attributes as the property's
        /// current value, under the same names used in AddUpdateAssignments. The computed values
        /// get no parameter because they have no column.
        /// </summary>
        protected override void AddUpdateCommandParameters(System.Collections.Generic.List<System.Data.Common.DbParameter> parameters) {
            base.AddUpdateCommandParameters(parameters);
            #region Datenbank
            AddDbParameter(parameters, "Datenbank", v_Datenbank.Id);
            #endregion Datenbank
            #region DatenbanksicherungOwner
            AddDbParameter(parameters, "DatenbanksicherungOwner", v_DatenbanksicherungOwner.Id);
            #endregion DatenbanksicherungOwner
            #region ParameterFürDatenbanksicherungErstellenQuelle
            AddDbParameter(parameters, "ParameterFürDatenbanksicherungErstellenQuelle", v_ParameterFürDatenbanksicherungErstellenQuelle.Id);
            #endregion ParameterFürDatenbanksicherungErstellenQuelle
            #region ParameterFürDatenbanksicherungErstellenZiel
            AddDbParameter(parameters, "ParameterFürDatenbanksicherungErstellenZiel", v_ParameterFürDatenbanksicherungErstellenZiel.Id);
            #endregion ParameterFürDatenbanksicherungErstellenZiel
            #region ParameterFürVonSicherungWiederherstellen
            AddDbParameter(parameters, "ParameterFürVonSicherungWiederherstellen", v_ParameterFürVonSicherungWiederherstellen.Id);
            #endregion ParameterFürVonSicherungWiederherstellen
            #region Servername
            AddDbParameter(parameters, "Servername", Servername);
            #endregion Servername
            #region Instanzname
            AddDbParameter(parameters, "Instanzname", Instanzname);
            #endregion Instanzname
            #region IntegrierteSicherheit
            AddDbParameter(parameters, "IntegrierteSicherheit", IntegrierteSicherheit);
            #endregion IntegrierteSicherheit
            #region Benutzername
            AddDbParameter(parameters, "Benutzername", Benutzername);
            #endregion Benutzername
            #region Passwort
            AddDbParameter(parameters, "Passwort", Passwort);
            #endregion Passwort
            #region Datenbankname
            AddDbParameter(parameters, "Datenbankname", Datenbankname);
            #endregion Datenbankname
        }
        #endregion persistence
        #region xml-read
        /// <summary>
        /// Applies child elements by name inside quiet mode. Names not listed in the switch are
        /// ignored, and if an element appears twice, the later one overwrites the earlier.
        /// References are taken from the element's Loid attribute, not its text. Strings take the
        /// inner text, so an empty element stores an empty string rather than null. A parse
        /// exception propagates out, but the finally still ends quiet mode.
        /// </summary>
        public override void UpdateFromXml(System.Xml.XmlNode node) {
            base.UpdateFromXml(node);
            StartQuietMode();
            try {
                foreach (System.Xml.XmlNode childNode in node.ChildNodes) {
                    string childValue = childNode.InnerText;
                    // Null when the element has no attributes or no Loid attribute; the reference
                    // cases treat null and empty alike and clear the reference.
                    string childLoid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name) {
                        case "Loid":
                            // Empty text clears Loid. Non-empty text must be a valid GUID or the
                            // Guid constructor throws a FormatException.
                            Loid = string.IsNullOrEmpty(childValue) ? null as Guid? : new Guid(childValue);
                            // Runs as soon as the Loid element is reached, so values from elements
                            // that come after it have not been applied when this update happens.
                            UpdateObjectInDatabase();
                            break;
                        case "Datenbank":
                            // A non-empty Loid attribute that is not a valid GUID makes Guid.Parse
                            // throw, which ends the whole import at this element.
                            Datenbank = string.IsNullOrEmpty(childLoid) ? null : de.ixvivia.DatabaseManager.Objects.Objects.Datenbank.ObjectByLoid(Guid.Parse(childLoid));
                            break;
                        case "DatenbanksicherungOwner":
                            // If ObjectByLoid returns null, this falls back to a search for a
                            // Datenbanksicherung whose Anzeige column equals the element's inner
                            // text.
                            DatenbanksicherungOwner = string.IsNullOrEmpty(childLoid) ? null : (de.ixvivia.DatabaseManager.Objects.Objects.Datenbanksicherung.ObjectByLoid(Guid.Parse(childLoid)) ?? ObjectByValue<de.ixvivia.DatabaseManager.Objects.Objects.Datenbanksicherung>("Anzeige", childValue));
                            break;
                        case "ParameterFürDatenbanksicherungErstellenQuelle":
                            ParameterFürDatenbanksicherungErstellenQuelle = string.IsNullOrEmpty(childLoid) ? null : de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen.ObjectByLoid(Guid.Parse(childLoid));
                            break;
                        case "ParameterFürDatenbanksicherungErstellenZiel":
                            ParameterFürDatenbanksicherungErstellenZiel = string.IsNullOrEmpty(childLoid) ? null : de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen.ObjectByLoid(Guid.Parse(childLoid));
                            break;
                        case "ParameterFürVonSicherungWiederherstellen":
                            ParameterFürVonSicherungWiederherstellen = string.IsNullOrEmpty(childLoid) ? null : de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürVonSicherungWiederherstellen.ObjectByLoid(Guid.Parse(childLoid));
                            break;
                        case "Servername":
                            Servername = childValue;
                            break;
                        case "Instanzname":
                            Instanzname = childValue;
                            break;
                        case "IntegrierteSicherheit":
                            // bool.Parse accepts True or False in any letter case, ignoring
                            // surrounding whitespace, and throws a FormatException for anything
                            // else, such as 1 or yes.
                            IntegrierteSicherheit = string.IsNullOrEmpty(childValue) ? null as Boolean? : bool.Parse(childValue);
                            break;
                        case "Benutzername":
                            Benutzername = childValue;
                            break;
                        case "Passwort":
                            Passwort = childValue;
                            break;
                        case "Datenbankname":
                            Datenbankname = childValue;
                            break;
                    }
                }
            } finally { StopQuietMode(); }

        }
        #endregion xml-read
        #region xml-write
        /// <summary>
        /// Writes the base content, then one element per attribute through the WriteElement
        /// extension. The two computed values are included, so this can call GetAnzeige and
        /// GetAuthentifizierungErforderlich when their caches are empty. All element names except
        /// AuthentifizierungErforderlich and Anzeige have a matching case in UpdateFromXml.
        /// </summary>
        public override void WriteXml(System.Xml.XmlWriter writer) {
            base.WriteXml(writer);
            writer.WriteElement("Datenbank", Datenbank);
            writer.WriteElement("DatenbanksicherungOwner", DatenbanksicherungOwner);
            writer.WriteElement("ParameterFürDatenbanksicherungErstellenQuelle", ParameterFürDatenbanksicherungErstellenQuelle);
            writer.WriteElement("ParameterFürDatenbanksicherungErstellenZiel", ParameterFürDatenbanksicherungErstellenZiel);
            writer.WriteElement("ParameterFürVonSicherungWiederherstellen", ParameterFürVonSicherungWiederherstellen);
            writer.WriteElement("Servername", Servername);
            writer.WriteElement("Instanzname", Instanzname);
            writer.WriteElement("IntegrierteSicherheit", IntegrierteSicherheit);
            writer.WriteElement("AuthentifizierungErforderlich", AuthentifizierungErforderlich);
            writer.WriteElement("Benutzername", Benutzername);
            writer.WriteElement("Passwort", Passwort);
            writer.WriteElement("Datenbankname", Datenbankname);
            writer.WriteElement("Anzeige", Anzeige);
        }
        #endregion xml-write
        #region json
        /// <summary>
        /// Builds a flat copy in which each reference becomes the Loid of the referenced object, or
        /// null when unset. The computed values are included, so their Get methods may run here.
        /// </summary>
        public DataObjects.Datenbankzugangsdaten ToDataObject() {
            return new DataObjects.Datenbankzugangsdaten {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                Datenbank = Datenbank?.Loid,
                DatenbanksicherungOwner = DatenbanksicherungOwner?.Loid,
                ParameterFürDatenbanksicherungErstellenQuelle = ParameterFürDatenbanksicherungErstellenQuelle?.Loid,
                ParameterFürDatenbanksicherungErstellenZiel = ParameterFürDatenbanksicherungErstellenZiel?.Loid,
                ParameterFürVonSicherungWiederherstellen = ParameterFürVonSicherungWiederherstellen?.Loid,
                Servername = Servername,
                Instanzname = Instanzname,
                IntegrierteSicherheit = IntegrierteSicherheit,
                AuthentifizierungErforderlich = AuthentifizierungErforderlich,
                Benutzername = Benutzername,
                Passwort = Passwort,
                Datenbankname = Datenbankname,
                Anzeige = Anzeige
            };
        }
        /// <summary>
        /// Reverse of ToDataObject for the stored attributes only: Id, SortKey and the two computed
        /// values are not taken over. Each reference is looked up again through ObjectByLoid, and a
        /// null Loid is passed to it unchanged. Unlike UpdateFromXml and DeepCopyFrom, these
        /// setters run outside quiet mode.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Datenbankzugangsdaten from) {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Datenbank = de.ixvivia.DatabaseManager.Objects.Objects.Datenbank.ObjectByLoid(from.Datenbank);
            DatenbanksicherungOwner = de.ixvivia.DatabaseManager.Objects.Objects.Datenbanksicherung.ObjectByLoid(from.DatenbanksicherungOwner);
            ParameterFürDatenbanksicherungErstellenQuelle = de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen.ObjectByLoid(from.ParameterFürDatenbanksicherungErstellenQuelle);
            ParameterFürDatenbanksicherungErstellenZiel = de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürDatenbanksicherungErstellen.ObjectByLoid(from.ParameterFürDatenbanksicherungErstellenZiel);
            ParameterFürVonSicherungWiederherstellen = de.ixvivia.DatabaseManager.Objects.Objects.ParameterFürVonSicherungWiederherstellen.ObjectByLoid(from.ParameterFürVonSicherungWiederherstellen);
            Servername = from.Servername;
            Instanzname = from.Instanzname;
            IntegrierteSicherheit = from.IntegrierteSicherheit;
            Benutzername = from.Benutzername;
            Passwort = from.Passwort;
            Datenbankname = from.Datenbankname;
        }
        #endregion json
        /// <summary>
        /// Same literal as TableName and DbTableName.
        /// </summary>
        public override string EntityName => "Datenbankzugangsdaten";
        public static readonly string TableName = "Datenbankzugangsdaten";

        /// <summary>
        /// Sixteen names: the five base columns Id to SortKey, then the eleven stored attributes in
        /// declaration order. The computed values are absent because they have no column, and
        /// AllColumnNames holds the same sixteen names.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Datenbank", "DatenbanksicherungOwner", "ParameterFürDatenbanksicherungErstellenQuelle", "ParameterFürDatenbanksicherungErstellenZiel", "ParameterFürVonSicherungWiederherstellen", "Servername", "Instanzname", "IntegrierteSicherheit", "Benutzername", "Passwort", "Datenbankname" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Datenbank", "DatenbanksicherungOwner", "ParameterFürDatenbanksicherungErstellenQuelle", "ParameterFürDatenbanksicherungErstellenZiel", "ParameterFürVonSicherungWiederherstellen", "Servername", "Instanzname", "IntegrierteSicherheit", "Benutzername", "Passwort", "Datenbankname" };
        /// <summary>
        /// Empty because this type declares no compositions; GetCompositionObjectsCount and the
        /// composition overrides above reflect this.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = { };

        /// <summary>
        /// Prefixes and brackets every column, then joins the results with ToCommaSeparatedString.
        /// For example, prefix "x" yields the items x.[Id], x.[Loid] and so on up to
        /// x.[Datenbankname], sixteen in all, which is how AllObjects with SQL builds its select
        /// list.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        /// <summary>
        /// Names Anzeige, the computed text that ToString also returns.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Anzeige";

        /// <summary>
        /// Forwards to the generic base factory with the type argument fixed to
        /// Datenbankzugangsdaten.
        /// </summary>
        public static Datenbankzugangsdaten NewObject() {
            return NewObject<Datenbankzugangsdaten>();
        }
        /// <summary>
        /// Maps a display key to an Id. Without inverseAttributeName, all objects are included.
        /// Otherwise only objects whose inverseAttributeName column equals the target's Id are
        /// included, using the int? overload of ObjectsByValue; that Id is null when the target is
        /// not an Abstract.Object. Objects without an Id are dropped. Each key is the object's
        /// ToString text, a space, and v_Id.ToTechnicalString(), and ToDictionary throws an
        /// ArgumentException if two keys coincide.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null) {
            var filterObjectId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            var objects = (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, filterObjectId)).Where(x => x.Id != null);
            return objects.ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id ?? 0);
        }
        public static IList<Datenbankzugangsdaten> AllObjects(de.ixvivia.Charis.Conf.DatabaseSettings settings = null) {
            return AllObjects<Datenbankzugangsdaten>(settings);
        }
        /// <summary>
        /// Returns at most 10 rows, ordered by UpdatedOn and then Id ascending; that ordering
        /// matches the knownUpTo and knownUpToId pair handed to GetKnownUpToSqlCondition with alias
        /// x. additionalJoins and additionalConditions are inserted into the SQL text as given.
        /// Because conditions follow 1=1, each must start with its own connective such as and, and
        /// an empty string adds nothing.
        /// </summary>
        public static IList<Datenbankzugangsdaten> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) {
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
            return ObjectsUsingSql<Datenbankzugangsdaten>(sql);
        }
        /// <summary>
        /// These typed wrappers only fix the generic argument to Datenbankzugangsdaten; the lookup
        /// itself is done by the base.
        /// </summary>
        public static Datenbankzugangsdaten ObjectById(int? id, de.ixvivia.Charis.Conf.DatabaseSettings settings = null) {
            return ObjectById<Datenbankzugangsdaten>(id, settings);
        }
        public static Datenbankzugangsdaten ObjectByLoid(Guid? loid, de.ixvivia.Charis.Conf.DatabaseSettings settings = null) {
            return ObjectByLoid<Datenbankzugangsdaten>(loid, settings);
        }
        public static Datenbankzugangsdaten OwnObject() {
            return OwnObject<Datenbankzugangsdaten>();
        }
        /// <summary>
        /// One overload per value type, each forwarding to the generic base lookup. KeyIdMap uses
        /// the int? overload because an object's Id is int?.
        /// </summary>
        public static IList<Datenbankzugangsdaten> ObjectsByValue(string columnName, bool? value) {
            return ObjectsByValue<Datenbankzugangsdaten>(columnName, value);
        }
        public static IList<Datenbankzugangsdaten> ObjectsByValue(string columnName, Guid? value) {
            return ObjectsByValue<Datenbankzugangsdaten>(columnName, value);
        }
        public static IList<Datenbankzugangsdaten> ObjectsByValue(string columnName, DateTime? value) {
            return ObjectsByValue<Datenbankzugangsdaten>(columnName, value);
        }
        public static IList<Datenbankzugangsdaten> ObjectsByValue(string columnName, int? value) {
            return ObjectsByValue<Datenbankzugangsdaten>(columnName, value);
        }
        public static IList<Datenbankzugangsdaten> ObjectsByValue(string columnName, Decimal? value) {
            return ObjectsByValue<Datenbankzugangsdaten>(columnName, value);
        }
        public static IList<Datenbankzugangsdaten> ObjectsByValue(string columnName, string value) {
            return ObjectsByValue<Datenbankzugangsdaten>(columnName, value);
        }
        public static IList<Datenbankzugangsdaten> ObjectsUsingSql(string sql, de.ixvivia.Charis.Conf.DatabaseSettings settings = null) {
            return ObjectsUsingSql<Datenbankzugangsdaten>(sql, settings);
        }
        /// <summary>
        /// value as string turns any non-string value into null before the LIKE condition is built,
        /// so only string values take part in the pattern.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) {
            return BuildSelectStatement(typeof(Datenbankzugangsdaten), new de.ixvivia.Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
        }
        /// <summary>
        /// Builds an equality condition on a single column, with the value passed through untyped.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value) {
            return BuildSelectStatement(typeof(Datenbankzugangsdaten), new de.ixvivia.Charis.Objects.SqlHelper.EqualCondition(new de.ixvivia.Charis.Objects.SqlHelper.EqualColumn(columnName), value));
        }
        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition) {
            return BuildSelectStatement(typeof(Datenbankzugangsdaten), condition, default(de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn));
        }
        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns) {
            return BuildSelectStatement(typeof(Datenbankzugangsdaten), condition, orderByColumns, null);
        }
        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name) {
            // A single ordering column is wrapped in a one-element array, and a null ordering is
            // passed on as null rather than as an array holding null.
            return BuildSelectStatement(typeof(Datenbankzugangsdaten), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }
        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns) {
            return BuildSelectStatement(typeof(Datenbankzugangsdaten), condition, orderByColumns);
        }
        /// <summary>
        /// Same as the overload above, plus the table name to use in the SQL, which is forwarded to
        /// the base builder.
        /// </summary>
        public static string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql) {
            return BuildSelectStatement(typeof(Datenbankzugangsdaten), condition, orderByColumns, tableNameInSql);
        }
    }
}
