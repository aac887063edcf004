/*
 * Maps one application-deployment record to the table named Anwendungsbereitstellung. Thirteen
 * stored columns sit in value holders built by the constructor, next to a child list of Dokument
 * parts and five derived members whose values come from abstract Get methods that a concrete
 * subclass supplies. The change check, reinitialisation, update-statement assignments and
 * parameter binding each walk the stored columns in the same order that ColumnNames lists them
 * after its five leading base columns. XML import and export, deep copy and conversion to and from
 * a data object move the same fields. The static helpers fetch records of the concrete
 * Anwendungsbereitstellung type and build queries for it.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.DataObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

using Log = de.ixvivia.Charis.Conf.Tracing.Log;
using SqlHelper = de.ixvivia.Charis.Objects.SqlHelper;

namespace de.ixvivia.SolutionManager.Objects.Objects
{

    /// <summary>
    /// Abstract base: a subclass must supply the two package actions and the five derived-value
    /// getters. Several methods link parts back through "this as Anwendungsbereitstellung", which
    /// yields null for any subclass that is not that type.
    /// </summary>
    public abstract class AnwendungsbereitstellungBase : Object
    {
        /// <summary>
        /// Caches for derived members. Null means not yet computed, and RefreshDynamicValues sets
        /// all six caches back to null so that the next read recomputes them.
        /// </summary>
        protected IList<Organisation> erlaubteOrganisationen;
        protected IList<Server> erlaubteServer;
        protected bool? istWebAnwendung;
        protected bool? istWindowsService;
        protected string projektpfad;
        protected IList<Dokument> anwendungspaketteile;
        /// <summary>
        /// Package actions return a string result chosen by the subclass. Nothing in this class
        /// calls them.
        /// </summary>
        public abstract string AnwendungspaketErstellen(IObjectAdministration admin);
        public abstract string AnwendungspaketInstallieren(IObjectAdministration admin);
        /// <summary>
        /// These getters are called only through the caching properties below, on first read or
        /// after a refresh.
        /// </summary>
        public abstract IList<Organisation> GetErlaubteOrganisationen();
        public abstract IList<Server> GetErlaubteServer();
        public abstract bool? GetIstWebAnwendung();
        public abstract bool? GetIstWindowsService();
        public abstract string GetProjektpfad();

        /// <summary>
        /// The same table name as TableName and EntityName. All three must stay equal if the table
        /// is renamed.
        /// </summary>
        public override string DbTableName { get { return "Anwendungsbereitstellung"; } }

        public override string ToString()
        {
            // Any non-null Anzeige wins, even an empty one: with Anzeige "" the result is "", and
            // the base text is used only when Anzeige is null.
            if (Anzeige != null) return Anzeige;
            return base.ToString();
        }

        /// <summary>
        /// Creates a blank related object for the named attribute. Both allowed-value lists get a
        /// plain new object, while parts get a composition whose owner link column is
        /// "Anwendungsbereitstellung". Any other name returns null, so callers must handle null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            Object obj;
            switch (attributeName)
            {
                case "ErlaubteOrganisationen"  :
                    obj = NewObject<Organisation>();
                    break;
                case "ErlaubteServer"  :
                    obj = NewObject<Server>();
                    break;
                case "Anwendungspaketteile" :
                    obj = NewComposition<Dokument>("Anwendungsbereitstellung");
                    break;
                default : obj = null;
                          break;
             }
             return obj;
        }

        /// <summary>
        /// The five row commands below each forward one grid action to admin for the
        /// "Anwendungspaketteile" list and return null, so they report no message.
        /// </summary>
        public virtual string DokumentAusAnwendungspaketteileÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Anwendungspaketteile");
            return null;
        }

        public virtual string DokumentInAnwendungspaketteileAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Anwendungspaketteile", true);
            return null;
        }

        public virtual string DokumentAusAnwendungspaketteileLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Anwendungspaketteile");
            return null;
        }

        public virtual string DokumentAusAnwendungspaketteileNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Anwendungspaketteile");
            return null;
        }

        public virtual string DokumentAusAnwendungspaketteileNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Anwendungspaketteile");
            return null;
        }

        public int GetCompositionObjectsCount()
        {
            // Counts this record plus every part's own count, recursively. With two parts that
            // each report 1, the result is 1 + 2 = 3. With an empty list, Sum gives 0; with a null
            // list, ?? gives 0; either way the result is 1.
            return 1 + (Anwendungspaketteile?.Sum(x => x.GetCompositionObjectsCount()) ?? 0);
        }

        /// <summary>
        /// The progress observer is told about the source before anything is copied, so one step is
        /// counted per copied record, including each part that the part copy passes the observer on
        /// to. In this method's own steps, a null source sets every field here to null and deletes
        /// the existing parts with nothing copied in.
        /// </summary>
        public virtual void DeepCopyFrom(Anwendungsbereitstellung source, Charis.Tools.ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode spans all assignments. The finally block ends it even when a copy or
            // database step throws, so the object is never left in quiet mode.
            StartQuietMode();
            try
            {
                // References are copied as the same objects; the related records are not
                // duplicated. Lösung is not among the fields assigned here.
                Organisation = source?.Organisation;
                Server = source?.Server;
                Anwendungstyp = source?.Anwendungstyp;
                Anzeige = source?.Anzeige;
                Projektordner = source?.Projektordner;
                GitDevZweig = source?.GitDevZweig;
                GitZweig = source?.GitZweig;
                AnwendungspaketErstelltAm = source?.AnwendungspaketErstelltAm;
                AnwendungspaketInstalliertAm = source?.AnwendungspaketInstalliertAm;
                NameDesAnwendungspools = source?.NameDesAnwendungspools;
                NameDesWindowsService = source?.NameDesWindowsService;
                PfadDerAnwendung = source?.PfadDerAnwendung;
                // Existing parts are deleted before the copies are written, so the record ends up
                // with exactly the source's parts and never with both sets. The cached list is
                // reset before and after, so Anwendungspaketteile reflects the stored parts.
                anwendungspaketteile = null;
                DeleteAllAnwendungspaketteile();
                CopyAnwendungspaketteileFrom(source?.Anwendungspaketteile, progressObserver);
                anwendungspaketteile = null;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public void DeleteAllAnwendungspaketteile()
        {
            // A null list means there is nothing to delete. The cached list itself is left as it
            // is, so it still holds the deleted parts until something resets it.
            if (Anwendungspaketteile == null) return;
            foreach (Dokument comp in Anwendungspaketteile) comp.DeleteInDatabase();
        }

        /// <summary>
        /// Each source part becomes a new part of this record and is written to the database at
        /// once, in source order. A null list copies nothing, and an empty list does likewise.
        /// </summary>
        public void CopyAnwendungspaketteileFrom(IList<Dokument> sourceComps, Charis.Tools.ProgressObserver progressObserver = null)
        {
            if (sourceComps == null) return;
            foreach (Dokument sourceComp in sourceComps)
            {
                Dokument obj = NewComposition<Dokument>("Anwendungsbereitstellung");
                // The copy is made before the owner link is set, so the owner taken from the
                // source part is replaced by this record.
                obj.DeepCopyFrom(sourceComp, progressObserver);
                obj.Anwendungsbereitstellung = this as Anwendungsbereitstellung;
                obj.WriteToDatabase(true);
            }
        }

        public override void DeepLoad()
        {
            // The timer starts before base.DeepLoad, so the logged duration covers the base load,
            // every getter read below and the recursive loading of the parts.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each discard reads a property only for what its getter does on first access, so
                // that work happens now, inside quiet mode. The values themselves are not kept
                // here.
                _ = Id.HasValue;
                _ = Loid.HasValue;
                _ = CreatedOn.HasValue;
                _ = UpdatedOn.HasValue;
                _ = SortKey.HasValue;
                _ = Lösung;
                _ = Organisation;
                _ = Server;
                _ = Anwendungstyp;
                _ = Anzeige;
                _ = Projektordner;
                _ = GitDevZweig;
                _ = GitZweig;
                _ = AnwendungspaketErstelltAm.HasValue;
                _ = AnwendungspaketInstalliertAm.HasValue;
                _ = NameDesAnwendungspools;
                _ = NameDesWindowsService;
                _ = PfadDerAnwendung;
                // Loading recurses into every part. The derived members are not read, so their
                // abstract getters do not run during DeepLoad.
                foreach (Dokument compAnwendungspaketteile in Anwendungspaketteile) compAnwendungspaketteile.DeepLoad();
            }
            finally
            {
                StopQuietMode();
                // Runs in finally, so the duration is logged even when loading throws.
                Log.LogDuration(MethodInfo.GetCurrentMethod(), start, ToString());
            }
        }

        /// <summary>
        /// Each holder gets this object as its owner and a column name. These names are the same
        /// strings used by ColumnNames, UpdateObjectFromPersistentValues and AddUpdateAssignments,
        /// so renaming a column means changing all of them together.
        /// </summary>
        protected AnwendungsbereitstellungBase()
        {
            v_Lösung = new ReferenceByIdValue<Lösung>(this, "Lösung");
            v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation");
            v_Server = new ReferenceByIdValue<Server>(this, "Server");
            v_Anwendungstyp = new ReferenceByIdValue<Anwendungstyp>(this, "Anwendungstyp");
            v_Anzeige = new StringValue(this, "Anzeige");
            v_Projektordner = new StringValue(this, "Projektordner");
            v_GitDevZweig = new StringValue(this, "GitDevZweig");
            v_GitZweig = new StringValue(this, "GitZweig");
            v_AnwendungspaketErstelltAm = new InstantValue(this, "AnwendungspaketErstelltAm");
            v_AnwendungspaketInstalliertAm = new InstantValue(this, "AnwendungspaketInstalliertAm");
            v_NameDesAnwendungspools = new StringValue(this, "NameDesAnwendungspools");
            v_NameDesWindowsService = new StringValue(this, "NameDesWindowsService");
            v_PfadDerAnwendung = new StringValue(this, "PfadDerAnwendung");
        }

        public Lösung Lösung
        {
            get { return v_Lösung._Value; }
            // Reference setters assign only when the new value differs by Equals, so setting the
            // current object again leaves the holder untouched. The string and date setters below
            // assign without this check.
            set { if (!Equals(v_Lösung._Value, value)) v_Lösung._Value = value; }
        }
        public ReferenceByIdValue<Lösung> v_Lösung { get; }

        public IList<Organisation> ErlaubteOrganisationen
        {
            // Computed once by the subclass and cached. If the getter returns null, the cache
            // stays null and the getter runs again on the next read.
            get { return (erlaubteOrganisationen ?? (erlaubteOrganisationen = GetErlaubteOrganisationen())); }
        }

        public Organisation Organisation
        {
            get { return v_Organisation._Value; }
            set { if (!Equals(v_Organisation._Value, value)) v_Organisation._Value = value; }
        }
        public ReferenceByIdValue<Organisation> v_Organisation { get; }

        public IList<Server> ErlaubteServer
        {
            // Same caching as ErlaubteOrganisationen: a null result is not cached, so the getter
            // is called again on each read.
            get { return (erlaubteServer ?? (erlaubteServer = GetErlaubteServer())); }
        }

        public Server Server
        {
            get { return v_Server._Value; }
            set { if (!Equals(v_Server._Value, value)) v_Server._Value = value; }
        }
        public ReferenceByIdValue<Server> v_Server { get; }

        public Anwendungstyp Anwendungstyp
        {
            get { return v_Anwendungstyp._Value; }
            set { if (!Equals(v_Anwendungstyp._Value, value)) v_Anwendungstyp._Value = value; }
        }
        public ReferenceByIdValue<Anwendungstyp> v_Anwendungstyp { get; }

        public bool? IstWebAnwendung
        {
            get
            {
                // Only a true or false result is cached. If GetIstWebAnwendung returns null,
                // HasValue stays false and the getter runs again on every read.
                if (istWebAnwendung.HasValue) return istWebAnwendung;
                istWebAnwendung = GetIstWebAnwendung();
                return istWebAnwendung;
            }
        }

        public bool? IstWindowsService
        {
            get
            {
                // Same rule as IstWebAnwendung: a null result is recomputed on each read, while
                // true or false is kept until RefreshDynamicValues.
                if (istWindowsService.HasValue) return istWindowsService;
                istWindowsService = GetIstWindowsService();
                return istWindowsService;
            }
        }

        public string Anzeige
        {
            get { return v_Anzeige._Value; }
            set { v_Anzeige._Value = value; }
        }
        public StringValue v_Anzeige { get; }

        public string Projektordner
        {
            get { return v_Projektordner._Value; }
            set { v_Projektordner._Value = value; }
        }
        public StringValue v_Projektordner { get; }

        public string Projektpfad
        {
            get
            {
                // A null path is recomputed on each read, while an empty string is cached because
                // only null triggers the getter.
                if (projektpfad != null) return projektpfad;
                projektpfad = GetProjektpfad();
                return projektpfad;
            }
        }

        public string GitDevZweig
        {
            get { return v_GitDevZweig._Value; }
            set { v_GitDevZweig._Value = value; }
        }
        public StringValue v_GitDevZweig { get; }

        public string GitZweig
        {
            get { return v_GitZweig._Value; }
            set { v_GitZweig._Value = value; }
        }
        public StringValue v_GitZweig { get; }

        public IList<Dokument> Anwendungspaketteile
        {
            // Loads the parts whose "Anwendungsbereitstellung" column equals this record's Id,
            // using this object's DbSettings. The list is cached until RefreshDynamicValues or
            // DeepCopyFrom clears it, so parts written by other code are seen only after one of
            // those resets.
            get { return (anwendungspaketteile ?? (anwendungspaketteile = ObjectsByValue<Dokument>("Anwendungsbereitstellung", Id, DbSettings))); }
        }

        public DateTime? AnwendungspaketErstelltAm
        {
            get { return v_AnwendungspaketErstelltAm._Value; }
            set { v_AnwendungspaketErstelltAm._Value = value; }
        }
        public InstantValue v_AnwendungspaketErstelltAm { get; }

        public DateTime? AnwendungspaketInstalliertAm
        {
            get { return v_AnwendungspaketInstalliertAm._Value; }
            set { v_AnwendungspaketInstalliertAm._Value = value; }
        }
        public InstantValue v_AnwendungspaketInstalliertAm { get; }

        public string NameDesAnwendungspools
        {
            get { return v_NameDesAnwendungspools._Value; }
            set { v_NameDesAnwendungspools._Value = value; }
        }
        public StringValue v_NameDesAnwendungspools { get; }

        public string NameDesWindowsService
        {
            get { return v_NameDesWindowsService._Value; }
            set { v_NameDesWindowsService._Value = value; }
        }
        public StringValue v_NameDesWindowsService { get; }

        public string PfadDerAnwendung
        {
            get { return v_PfadDerAnwendung._Value; }
            set { v_PfadDerAnwendung._Value = value; }
        }
        public StringValue v_PfadDerAnwendung { get; }

        /// <summary>
        /// Besides the base step, a change is passed on to the owning Lösung, if one is set, so the
        /// owner also sees itself as amended.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            Lösung?.OnAmended();
        }

        /// <summary>
        /// True if the base or any of the thirteen stored holders reports a change. Checking stops
        /// at the first hit. Parts and derived values are not consulted, so editing only a part
        /// does not make this record report a change.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Lösung.IsAmended()) return true;
            if (v_Organisation.IsAmended()) return true;
            if (v_Server.IsAmended()) return true;
            if (v_Anwendungstyp.IsAmended()) return true;
            if (v_Anzeige.IsAmended()) return true;
            if (v_Projektordner.IsAmended()) return true;
            if (v_GitDevZweig.IsAmended()) return true;
            if (v_GitZweig.IsAmended()) return true;
            if (v_AnwendungspaketErstelltAm.IsAmended()) return true;
            if (v_AnwendungspaketInstalliertAm.IsAmended()) return true;
            if (v_NameDesAnwendungspools.IsAmended()) return true;
            if (v_NameDesWindowsService.IsAmended()) return true;
            if (v_PfadDerAnwendung.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Resets every stored holder after the base. The derived caches are left alone, because
        /// only RefreshDynamicValues clears them.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Lösung.Reinit();
            v_Organisation.Reinit();
            v_Server.Reinit();
            v_Anwendungstyp.Reinit();
            v_Anzeige.Reinit();
            v_Projektordner.Reinit();
            v_GitDevZweig.Reinit();
            v_GitZweig.Reinit();
            v_AnwendungspaketErstelltAm.Reinit();
            v_AnwendungspaketInstalliertAm.Reinit();
            v_NameDesAnwendungspools.Reinit();
            v_NameDesWindowsService.Reinit();
            v_PfadDerAnwendung.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        /// <summary>
        /// Only the base step runs, because the one composition here, Anwendungspaketteile, is a
        /// list. Its parts are written by CopyAnwendungspaketteileFrom and UpdateFromXml instead.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            // Deletes the parts in the cached or freshly loaded list after the base step. A part
            // created since the list was cached is not in it and is not deleted here.
            if (Anwendungspaketteile != null) foreach (Dokument comp in Anwendungspaketteile) comp.DeleteInDatabase();
        }

        /// <summary>
        /// Clears all six caches, so that the next read of each derived member or of the part list
        /// calls its getter or query again. The owning Lösung, if any, is refreshed as well.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            erlaubteOrganisationen = null;
            erlaubteServer = null;
            istWebAnwendung = null;
            istWindowsService = null;
            projektpfad = null;
            anwendungspaketteile = null;
            Lösung?.Refresh();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            // Only keys present in the dictionary are assigned. A dictionary holding just
            // "Anzeige" updates that one holder and leaves the other twelve as they were.
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Lösung")) v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");
            if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
            if (value.ContainsKey("Server")) v_Server.AssignValueQuietly(value["Server"], "Server");
            if (value.ContainsKey("Anwendungstyp")) v_Anwendungstyp.AssignValueQuietly(value["Anwendungstyp"], "Anwendungstyp");
            if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
            if (value.ContainsKey("Projektordner")) v_Projektordner.AssignValueQuietly(value["Projektordner"], "Projektordner");
            if (value.ContainsKey("GitDevZweig")) v_GitDevZweig.AssignValueQuietly(value["GitDevZweig"], "GitDevZweig");
            if (value.ContainsKey("GitZweig")) v_GitZweig.AssignValueQuietly(value["GitZweig"], "GitZweig");
            if (value.ContainsKey("AnwendungspaketErstelltAm")) v_AnwendungspaketErstelltAm.AssignValueQuietly(value["AnwendungspaketErstelltAm"], "AnwendungspaketErstelltAm");
            if (value.ContainsKey("AnwendungspaketInstalliertAm")) v_AnwendungspaketInstalliertAm.AssignValueQuietly(value["AnwendungspaketInstalliertAm"], "AnwendungspaketInstalliertAm");
            if (value.ContainsKey("NameDesAnwendungspools")) v_NameDesAnwendungspools.AssignValueQuietly(value["NameDesAnwendungspools"], "NameDesAnwendungspools");
            if (value.ContainsKey("NameDesWindowsService")) v_NameDesWindowsService.AssignValueQuietly(value["NameDesWindowsService"], "NameDesWindowsService");
            if (value.ContainsKey("PfadDerAnwendung")) v_PfadDerAnwendung.AssignValueQuietly(value["PfadDerAnwendung"], "PfadDerAnwendung");
        }

        /// <summary>
        /// Adds one assignment per stored column. The names must match the parameters that
        /// AddUpdateCommandParameters adds, so a new column needs an entry in both methods.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, @"Lösung");
            AddUpdateAssignment(assignments, @"Organisation");
            AddUpdateAssignment(assignments, @"Server");
            AddUpdateAssignment(assignments, @"Anwendungstyp");
            AddUpdateAssignment(assignments, @"Anzeige");
            AddUpdateAssignment(assignments, @"Projektordner");
            AddUpdateAssignment(assignments, @"GitDevZweig");
            AddUpdateAssignment(assignments, @"GitZweig");
            AddUpdateAssignment(assignments, @"AnwendungspaketErstelltAm");
            AddUpdateAssignment(assignments, @"AnwendungspaketInstalliertAm");
            AddUpdateAssignment(assignments, @"NameDesAnwendungspools");
            AddUpdateAssignment(assignments, @"NameDesWindowsService");
            AddUpdateAssignment(assignments, @"PfadDerAnwendung");
        }

        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Reference columns are bound by the holder's Id, not by the object, while text and
            // date columns are bound by their current values.
            AddDbParameter(parameters, @"Lösung", v_Lösung.Id);
            AddDbParameter(parameters, @"Organisation", v_Organisation.Id);
            AddDbParameter(parameters, @"Server", v_Server.Id);
            AddDbParameter(parameters, @"Anwendungstyp", v_Anwendungstyp.Id);
            AddDbParameter(parameters, @"Anzeige", Anzeige);
            AddDbParameter(parameters, @"Projektordner", Projektordner);
            AddDbParameter(parameters, @"GitDevZweig", GitDevZweig);
            AddDbParameter(parameters, @"GitZweig", GitZweig);
            AddDbParameter(parameters, @"AnwendungspaketErstelltAm", AnwendungspaketErstelltAm);
            AddDbParameter(parameters, @"AnwendungspaketInstalliertAm", AnwendungspaketInstalliertAm);
            AddDbParameter(parameters, @"NameDesAnwendungspools", NameDesAnwendungspools);
            AddDbParameter(parameters, @"NameDesWindowsService", NameDesWindowsService);
            AddDbParameter(parameters, @"PfadDerAnwendung", PfadDerAnwendung);
        }

        /// <summary>
        /// Applies each known child element in document order. Elements with other names, including
        /// the derived ones that WriteXml emits, fall through the switch and are ignored. All
        /// assignments happen inside quiet mode, which the finally block ends.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode subNode in node.ChildNodes)
                {
                    // Null when the element has no attributes or no Loid attribute. The reference
                    // cases below treat null and empty in the same way.
                    string loidAttribute = subNode.Attributes?["Loid"]?.Value;
                    string innerText = subNode.InnerText;
                    switch (subNode.Name)
                    {
                        case "Loid":
                        {
                            // Only text of exactly 36 characters, the hyphenated 8-4-4-4-12 form,
                            // is parsed; any other length sets Loid to null. A 36-character string
                            // that is not a Guid makes the constructor throw. The record is
                            // written to the database right away.
                            Loid = subNode.InnerText.Length == 36 ? new Guid(subNode.InnerText) : null;
                            UpdateObjectInDatabase();
                            break;
                        }
                        case "Lösung":
                        {
                            // With a Loid attribute, the lookup is by Loid first and then by
                            // VollständigerName using the element text. Without the attribute,
                            // Lösung becomes null even when the element text names an existing
                            // record. A malformed Loid makes Guid.Parse throw.
                            Lösung = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Lösung>(@"Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Lösung>(@"VollständigerName", innerText) : null;
                            break;
                        }
                        case "Organisation":
                        {
                            // Only members of ErlaubteOrganisationen can be chosen, first by Loid
                            // and then by Anzeige. A match outside that list gives null.
                            // Guid.Parse runs per element tested, so a malformed Loid throws only
                            // if the list is non-empty.
                            Organisation = !string.IsNullOrEmpty(loidAttribute) ? ErlaubteOrganisationen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? ErlaubteOrganisationen?.FirstOrDefault(x => Equals(x.Anzeige, innerText)) : null;
                            break;
                        }
                        case "Server":
                        {
                            // Same rule as Organisation, restricted to ErlaubteServer. A server
                            // that is not allowed resolves to null.
                            Server = !string.IsNullOrEmpty(loidAttribute) ? ErlaubteServer?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? ErlaubteServer?.FirstOrDefault(x => Equals(x.Anzeige, innerText)) : null;
                            break;
                        }
                        case "Anwendungstyp":
                        {
                            // Falls back from Loid to a lookup by Bezeichnung with the element
                            // text. Without a Loid attribute the result is null.
                            Anwendungstyp = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Anwendungstyp>(@"Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Anwendungstyp>(@"Bezeichnung", innerText) : null;
                            break;
                        }
                        case "Anzeige":
                        {
                            // Text elements are taken as they are, so an empty element stores ""
                            // and not null.
                            Anzeige = innerText;
                            break;
                        }
                        case "Projektordner":
                        {
                            Projektordner = innerText;
                            break;
                        }
                        case "GitDevZweig":
                        {
                            GitDevZweig = innerText;
                            break;
                        }
                        case "GitZweig":
                        {
                            GitZweig = innerText;
                            break;
                        }
                        case "Anwendungspaketteile":
                        {
                            // The record is stored before its parts are matched and written, so
                            // the parts are linked to a record already in the database.
                            UpdateObjectInDatabase();
                            // A working copy of the current parts. Each part named in the XML is
                            // removed from it, and whatever is left is deleted at the end. For
                            // example, with stored parts A, B and C and XML listing B and one part
                            // without a Loid, B is updated, a new part is created, and A and C are
                            // deleted.
                            List<Object> _compList = Anwendungspaketteile.Cast<Object>().ToList();
                            foreach (XmlNode compNode in subNode.ChildNodes)
                            {
                                string compLoid = compNode.GetChildNodeValue("Loid");
                                string compAsString = compNode.GetChildNodeValue("AsString");
                                // A part node with no Loid child is created anew; Guid.Parse
                                // throws on a malformed one, and the import then stops partway. Earlier
                                // elements are already applied and are not undone, because only
                                // the quiet mode is ended in the finally block.
                                Dokument comp = (string.IsNullOrEmpty(compLoid) ? null : CompositionByValue<Dokument>(@"Anwendungsbereitstellung", @"Loid", Guid.Parse(compLoid)));
                                if (comp == null)
                                {
                                    comp = NewComposition<Dokument>("Anwendungsbereitstellung");
                                }
                                // The owner link is set before the part applies its own XML and is
                                // saved, so even a newly created part belongs to this record.
                                comp.Anwendungsbereitstellung = this as Anwendungsbereitstellung;
                                // Removal uses the list's equality, so a stored part is kept only
                                // if the looked-up object compares equal to its list entry.
                                _compList.Remove(comp);
                                comp.UpdateFromXml(compNode);
                                comp.UpdateObjectInDatabase();
                            }
                            foreach (Object obj in _compList) obj.DeleteInDatabase();
                            break;
                        }
                        case "AnwendungspaketErstelltAm":
                        {
                            // Parsed with the invariant culture, so the result does not depend on
                            // the machine's locale. An empty element gives null, and text that
                            // cannot be parsed makes DateTime.Parse throw.
                            AnwendungspaketErstelltAm = !string.IsNullOrEmpty(innerText) ? DateTime.Parse(innerText, CultureInfo.InvariantCulture) : null;
                            break;
                        }
                        case "AnwendungspaketInstalliertAm":
                        {
                            AnwendungspaketInstalliertAm = !string.IsNullOrEmpty(innerText) ? DateTime.Parse(innerText, CultureInfo.InvariantCulture) : null;
                            break;
                        }
                        case "NameDesAnwendungspools":
                        {
                            NameDesAnwendungspools = innerText;
                            break;
                        }
                        case "NameDesWindowsService":
                        {
                            NameDesWindowsService = innerText;
                            break;
                        }
                        case "PfadDerAnwendung":
                        {
                            PfadDerAnwendung = innerText;
                            break;
                        }
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Writes the stored values together with the derived members and the allowed lists.
        /// Reading those members here can run the subclass getters. UpdateFromXml does not read the
        /// derived elements back, so a round trip restores only the stored fields and the parts.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement(@"Lösung", Lösung);
            writer.WriteElement(@"ErlaubteOrganisationen", ErlaubteOrganisationen?.Select(x => (Object) x).ToArray());
            writer.WriteElement(@"Organisation", Organisation);
            writer.WriteElement(@"ErlaubteServer", ErlaubteServer?.Select(x => (Object) x).ToArray());
            writer.WriteElement(@"Server", Server);
            writer.WriteElement(@"Anwendungstyp", Anwendungstyp);
            writer.WriteElement(@"IstWebAnwendung", IstWebAnwendung);
            writer.WriteElement(@"IstWindowsService", IstWindowsService);
            writer.WriteElement(@"Anzeige", Anzeige);
            writer.WriteElement(@"Projektordner", Projektordner);
            writer.WriteElement(@"Projektpfad", Projektpfad);
            writer.WriteElement(@"GitDevZweig", GitDevZweig);
            writer.WriteElement(@"GitZweig", GitZweig);
            // Parts go through IncludeElement rather than WriteElement, matching the import side,
            // which reads them element by element.
            writer.IncludeElement(@"Anwendungspaketteile", Anwendungspaketteile?.Select(x => (Object) x).ToArray());
            writer.WriteElement(@"AnwendungspaketErstelltAm", AnwendungspaketErstelltAm);
            writer.WriteElement(@"AnwendungspaketInstalliertAm", AnwendungspaketInstalliertAm);
            writer.WriteElement(@"NameDesAnwendungspools", NameDesAnwendungspools);
            writer.WriteElement(@"NameDesWindowsService", NameDesWindowsService);
            writer.WriteElement(@"PfadDerAnwendung", PfadDerAnwendung);
        }

        /// <summary>
        /// References are reduced to their Loid, which is null when unset. The allowed lists and
        /// the parts are left out, while the derived flags and Projektpfad are filled in, which can
        /// run their getters.
        /// </summary>
        public DataObjects.Anwendungsbereitstellung ToLightWeightDataObject()
        {
            return new DataObjects.Anwendungsbereitstellung()
            {
                 Id = Id
                ,Loid = Loid
                ,CreatedOn = CreatedOn
                ,UpdatedOn = UpdatedOn
                ,SortKey = SortKey
                ,Lösung = Lösung?.Loid
                ,Organisation = Organisation?.Loid
                ,Server = Server?.Loid
                ,Anwendungstyp = Anwendungstyp?.Loid
                ,IstWebAnwendung = IstWebAnwendung
                ,IstWindowsService = IstWindowsService
                ,Anzeige = Anzeige
                ,Projektordner = Projektordner
                ,Projektpfad = Projektpfad
                ,GitDevZweig = GitDevZweig
                ,GitZweig = GitZweig
                ,AnwendungspaketErstelltAm = AnwendungspaketErstelltAm
                ,AnwendungspaketInstalliertAm = AnwendungspaketInstalliertAm
                ,NameDesAnwendungspools = NameDesAnwendungspools
                ,NameDesWindowsService = NameDesWindowsService
                ,PfadDerAnwendung = PfadDerAnwendung
            };
        }

        /// <summary>
        /// Like the light version, but it also carries the allowed lists and the parts as lists of
        /// Loids. Entries without a Loid are dropped: three parts, one of them without a Loid, give
        /// two Guids. A null source list stays null.
        /// </summary>
        public DataObjects.Anwendungsbereitstellung ToDataObject()
        {
            return new DataObjects.Anwendungsbereitstellung()
            {
                 Id = Id
                ,Loid = Loid
                ,CreatedOn = CreatedOn
                ,UpdatedOn = UpdatedOn
                ,SortKey = SortKey
                ,Lösung = Lösung?.Loid
                ,ErlaubteOrganisationen = ErlaubteOrganisationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()
                ,Organisation = Organisation?.Loid
                ,ErlaubteServer = ErlaubteServer?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()
                ,Server = Server?.Loid
                ,Anwendungstyp = Anwendungstyp?.Loid
                ,IstWebAnwendung = IstWebAnwendung
                ,IstWindowsService = IstWindowsService
                ,Anzeige = Anzeige
                ,Projektordner = Projektordner
                ,Projektpfad = Projektpfad
                ,GitDevZweig = GitDevZweig
                ,GitZweig = GitZweig
                ,Anwendungspaketteile = Anwendungspaketteile?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList()
                ,AnwendungspaketErstelltAm = AnwendungspaketErstelltAm
                ,AnwendungspaketInstalliertAm = AnwendungspaketInstalliertAm
                ,NameDesAnwendungspools = NameDesAnwendungspools
                ,NameDesWindowsService = NameDesWindowsService
                ,PfadDerAnwendung = PfadDerAnwendung
            };
        }

        /// <summary>
        /// Id and SortKey are not copied, so the target keeps its own. References are resolved by
        /// Loid, and the derived values and lists in the data object are ignored. A null argument
        /// throws on the first line.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Anwendungsbereitstellung from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Lösung = ObjectByLoid<Lösung>(from.Lösung);
            Organisation = ObjectByLoid<Organisation>(from.Organisation);
            Server = ObjectByLoid<Server>(from.Server);
            Anwendungstyp = ObjectByLoid<Anwendungstyp>(from.Anwendungstyp);
            Anzeige = from.Anzeige;
            Projektordner = from.Projektordner;
            GitDevZweig = from.GitDevZweig;
            GitZweig = from.GitZweig;
            AnwendungspaketErstelltAm = from.AnwendungspaketErstelltAm;
            AnwendungspaketInstalliertAm = from.AnwendungspaketInstalliertAm;
            NameDesAnwendungspools = from.NameDesAnwendungspools;
            NameDesWindowsService = from.NameDesWindowsService;
            PfadDerAnwendung = from.PfadDerAnwendung;
        }

        public override string EntityName => "Anwendungsbereitstellung";

        /// <summary>
        /// The table and column names used by the query helpers. AllColumnNames has the same
        /// entries as ColumnNames here. IdentifyingAttributeName matches the column that ToString
        /// prefers.
        /// </summary>
        public static readonly string TableName = "Anwendungsbereitstellung";
        public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Lösung", "Organisation", "Server", "Anwendungstyp", "Anzeige", "Projektordner", "GitDevZweig", "GitZweig", "AnwendungspaketErstelltAm", "AnwendungspaketInstalliertAm", "NameDesAnwendungspools", "NameDesWindowsService", "PfadDerAnwendung" };
        public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Lösung", "Organisation", "Server", "Anwendungstyp", "Anzeige", "Projektordner", "GitDevZweig", "GitZweig", "AnwendungspaketErstelltAm", "AnwendungspaketInstalliertAm", "NameDesAnwendungspools", "NameDesWindowsService", "PfadDerAnwendung" };
        public static readonly string[] CompositionPropertyNames = { "Anwendungspaketteile" };
        public static readonly string IdentifyingAttributeName = "Anzeige";

        public static string GetColumnNamesAsString(string prefix)
        {
            // Prefixes and brackets each column: with prefix "x", the column Id becomes "x.[Id]".
            // The parts are then joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + ".[" + name + @"]").ToCommaSeparatedString();
        }

        public static Anwendungsbereitstellung NewObject()
        {
            return NewObject<Anwendungsbereitstellung>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object gives a null targetId. Without an attribute name, all
            // records are used instead of filtering. Records without an Id are skipped, and each
            // key joins the display text with the technical Id text. ToDictionary would throw on a
            // repeated key.
            int? targetId = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<Anwendungsbereitstellung>(inverseAttributeName, targetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<Anwendungsbereitstellung> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Anwendungsbereitstellung>(settings);
        }

        public static IList<Anwendungsbereitstellung> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows per call, ordered by UpdatedOn and then Id, which gives a
            // fixed order for the knownUpTo pair passed to GetKnownUpToSqlCondition.
            // additionalConditions is appended after "1=1", so it must start with its own
            // connective such as "and".
            return ObjectsUsingSql<Anwendungsbereitstellung>($@"select top 10
    {GetColumnNamesAsString(@"x")} 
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
        }

        /// <summary>
        /// The static helpers from here on pass the concrete Anwendungsbereitstellung type to the
        /// generic base methods, with no logic of their own.
        /// </summary>
        public static Anwendungsbereitstellung ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Anwendungsbereitstellung>(id, settings: settings);
        }

        public static Anwendungsbereitstellung ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Anwendungsbereitstellung>(loid, settings);
        }

        public static Anwendungsbereitstellung OwnObject()
        {
            return OwnObject<Anwendungsbereitstellung>();
        }

        /// <summary>
        /// One overload per value type, so that a call binds to the matching typed generic lookup.
        /// A null argument of any of these types needs a cast to choose an overload.
        /// </summary>
        public static IList<Anwendungsbereitstellung> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Anwendungsbereitstellung>(columnName, value);
        }

        public static IList<Anwendungsbereitstellung> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Anwendungsbereitstellung>(columnName, value);
        }

        public static IList<Anwendungsbereitstellung> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Anwendungsbereitstellung>(columnName, value);
        }

        public static IList<Anwendungsbereitstellung> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Anwendungsbereitstellung>(columnName, value);
        }

        public static IList<Anwendungsbereitstellung> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Anwendungsbereitstellung>(columnName, value);
        }

        public static IList<Anwendungsbereitstellung> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Anwendungsbereitstellung>(columnName, value);
        }

        public static IList<Anwendungsbereitstellung> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Anwendungsbereitstellung>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is converted with "as string", so a value that is not a string reaches the
            // LIKE condition as null.
            return BuildSelectStatement(typeof(Anwendungsbereitstellung), new SqlHelper.LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Anwendungsbereitstellung), new SqlHelper.EqualCondition( new SqlHelper.EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Anwendungsbereitstellung), condition);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Anwendungsbereitstellung), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // A single ordering column is wrapped in a one-element array, and a null ordering is
            // passed on as null rather than as an empty array.
            return BuildSelectStatement(typeof(Anwendungsbereitstellung), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Anwendungsbereitstellung), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Anwendungsbereitstellung), condition, orderByColumns, tableNameInSql);
        }
    }
}
