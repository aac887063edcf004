/*
 * Defines the shared data and persistence logic for firewall rule records stored in the
 * "Firewallregel" table. Each column is held in a value object bound to this instance, and that
 * object feeds change tracking, reloads from stored values, SQL update parameters, XML import and
 * export, and deep copies. The rule owns a list of EntfernterHost compositions linked back through
 * their "Regel" column; this class creates, rewrites and deletes them along with the rule. Several
 * lists and the display text are computed lazily, cached, and cleared by RefreshDynamicValues.
 * Subclasses supply the allowed organisations and servers, the display text, and activation and
 * deactivation; static helpers run queries for Firewallregel.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Globalization;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.FirewallManager.Objects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
    /// <summary>
    /// Abstract base for Firewallregel: the concrete type is the one that the static helpers query
    /// and that hosts point to through Regel.
    /// </summary>
    public abstract class FirewallregelBase : Object
    { 
        /// <summary>
        /// Cache behind ErlaubteOrganisationen; RefreshDynamicValues resets it to null so the next
        /// read recomputes it.
        /// </summary>
        protected IList<Organisation> erlaubteOrganisationen;
        /// <summary>
        /// Lazily filled from GetErlaubteOrganisationen on first read. If the subclass returns
        /// null, nothing is cached and every read calls it again. UpdateFromXml uses this list to
        /// resolve an Organisation element.
        /// </summary>
        public IList<Organisation> ErlaubteOrganisationen
        {
            get
            {
                if (erlaubteOrganisationen != null)
			    {
                    return erlaubteOrganisationen;
			    }
                else
			    {
                    erlaubteOrganisationen = GetErlaubteOrganisationen();
                    return erlaubteOrganisationen;
			    }
            }
        }
        /// <summary>
        /// Supplies the organisations that Organisation may be set to; XML import only resolves
        /// organisations found in this list.
        /// </summary>
        public abstract IList<Organisation> GetErlaubteOrganisationen();
        public Organisation Organisation
        {
            get
            {
                // The reference is stored by Id (see AddUpdateCommandParameters), so this getter
                // resolves the referenced object through the value wrapper.
                return v_Organisation._Value;
            }
            set
            {
				lock (this)
			    {
                    // Assignment happens only when the new reference differs, so setting the same
                    // organisation again leaves the value wrapper untouched.
                    if (!Object.Equals(v_Organisation._Value, value))
					    v_Organisation._Value = value;
			    }
            }
        }
        /// <summary>
        /// Holds the organisation reference and its amendment state; its Id, not the object, is
        /// what gets written to the database.
        /// </summary>
        public ReferenceByIdValue<Organisation> v_Organisation { get; }
        /// <summary>
        /// Cache behind ErlaubteServer, cleared by RefreshDynamicValues.
        /// </summary>
        protected IList<Server> erlaubteServer;
        /// <summary>
        /// Same lazy pattern as ErlaubteOrganisationen: a null result from GetErlaubteServer is not
        /// cached and is recomputed on each read.
        /// </summary>
        public IList<Server> ErlaubteServer
        {
            get
            {
                if (erlaubteServer != null)
			    {
                    return erlaubteServer;
			    }
                else
			    {
                    erlaubteServer = GetErlaubteServer();
                    return erlaubteServer;
			    }
            }
        }
        /// <summary>
        /// Supplies the candidate servers that XML import may match a Server element against.
        /// </summary>
        public abstract IList<Server> GetErlaubteServer();
        public Server Server
        {
            get
            {
                return v_Server._Value;
            }
            set
            {
				lock (this)
			    {
                    // As with Organisation, an equal reference is not reassigned.
                    if (!Object.Equals(v_Server._Value, value))
					    v_Server._Value = value;
			    }
            }
        }
        public ReferenceByIdValue<Server> v_Server { get; }
        public string Hostname
        {
            get
            {
                return v_Hostname._Value;
            }
            set
            {
				// Every setter locks on this instance, so concurrent setters on one rule run one
				// at a time. Getters take no lock.
				lock (this)
			    {
                    v_Hostname._Value = value;
			    }
            }
        }
        public StringValue v_Hostname { get; }
        public string Name
        {
            get
            {
                return v_Name._Value;
            }
            set
            {
				lock (this)
			    {
                    v_Name._Value = value;
			    }
            }
        }
        public StringValue v_Name { get; }
        public DateTime? GeändertAm
        {
            get
            {
                return v_GeändertAm._Value;
            }
            set
            {
				lock (this)
			    {
                    v_GeändertAm._Value = value;
			    }
            }
        }
        public InstantValue v_GeändertAm { get; }
        public DateTime? AktiviertAm
        {
            get
            {
                return v_AktiviertAm._Value;
            }
            set
            {
				lock (this)
			    {
                    v_AktiviertAm._Value = value;
			    }
            }
        }
        public InstantValue v_AktiviertAm { get; }
        public string Servername
        {
            get
            {
                return v_Servername._Value;
            }
            set
            {
				lock (this)
			    {
                    v_Servername._Value = value;
			    }
            }
        }
        public StringValue v_Servername { get; }
        public string Instanzname
        {
            get
            {
                return v_Instanzname._Value;
            }
            set
            {
				lock (this)
			    {
                    v_Instanzname._Value = value;
			    }
            }
        }
        public StringValue v_Instanzname { get; }
        public string Programmpfad
        {
            get
            {
                return v_Programmpfad._Value;
            }
            set
            {
				lock (this)
			    {
                    v_Programmpfad._Value = value;
			    }
            }
        }
        public StringValue v_Programmpfad { get; }
        public bool? AlleHostsErlauben
        {
            get
            {
                return v_AlleHostsErlauben._Value;
            }
            set
            {
				lock (this)
			    {
                    v_AlleHostsErlauben._Value = value;
			    }
            }
        }
        public BooleanValue v_AlleHostsErlauben { get; }
        /// <summary>
        /// Cache for the hosts owned by this rule; cleared by RefreshDynamicValues.
        /// </summary>
        protected IList<EntfernterHost> erlaubteHosts;
        public IList<EntfernterHost> ErlaubteHosts
        {
            get
            {
                // Loads every EntfernterHost whose "Regel" column equals this rule's Id, using
                // this rule's DbSettings. The null-coalescing assignment caches a non-null result
                // on the first read; a null result is queried again next time.
                return erlaubteHosts ?? (erlaubteHosts = ObjectsByValue<EntfernterHost>("Regel", Id, DbSettings));
            }
        }
        public string Einfärbung
        {
            get
            {
                return v_Einfärbung._Value;
            }
            set
            {
				lock (this)
			    {
                    v_Einfärbung._Value = value;
			    }
            }
        }
        public StringValue v_Einfärbung { get; }
        public bool? NameBearbeitbar
        {
            get
            {
                return v_NameBearbeitbar._Value;
            }
            set
            {
				lock (this)
			    {
                    v_NameBearbeitbar._Value = value;
			    }
            }
        }
        public BooleanValue v_NameBearbeitbar { get; }
        public bool? HatNichtAktivierteÄnderung
        {
            get
            {
                return v_HatNichtAktivierteÄnderung._Value;
            }
            set
            {
				lock (this)
			    {
                    v_HatNichtAktivierteÄnderung._Value = value;
			    }
            }
        }
        public BooleanValue v_HatNichtAktivierteÄnderung { get; }
        public bool? Fehlerhaft
        {
            get
            {
                return v_Fehlerhaft._Value;
            }
            set
            {
				lock (this)
			    {
                    v_Fehlerhaft._Value = value;
			    }
            }
        }
        public BooleanValue v_Fehlerhaft { get; }
        /// <summary>
        /// Cache for the display text produced by GetAnzeige; reset to null by
        /// RefreshDynamicValues.
        /// </summary>
        protected string anzeige;
        /// <summary>
        /// Computed once through GetAnzeige and then reused. ToString, WriteXml and ToDataObject
        /// all read it, and UpdateFromXml matches organisations and servers by their Anzeige.
        /// </summary>
        public string Anzeige
        {
            get
            {
                if (anzeige != null)
			    {
                    return anzeige;
			    }
                else
			    {
                    anzeige = GetAnzeige();
                    return anzeige;
			    }
            }
        }
        /// <summary>
        /// Produces the text used as the rule's display and identifying attribute (see
        /// IdentifyingAttributeName).
        /// </summary>
        public abstract string GetAnzeige();
        public int? Port
        {
            get
            {
                return v_Port._Value;
            }
            set
            {
				lock (this)
			    {
                    v_Port._Value = value;
			    }
            }
        }
        public IntegerValue v_Port { get; }
        public string Protokoll
        {
            get
            {
                return v_Protokoll._Value;
            }
            set
            {
				lock (this)
			    {
                    v_Protokoll._Value = value;
			    }
            }
        }
        public StringValue v_Protokoll { get; }
        /// <summary>
        /// Creates one value object per column, each bound to this instance under its column name.
        /// These names must match the keys used in UpdateObjectFromPersistentValues,
        /// AddUpdateAssignments and AddDbParameter, and the entries in ColumnNames.
        /// </summary>
        protected FirewallregelBase()
        {
            v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
            v_Server = new ReferenceByIdValue<Server>(this, "Server", false);
            v_Hostname = new StringValue(this, "Hostname");
            v_Name = new StringValue(this, "Name");
            v_GeändertAm = new InstantValue(this, "GeändertAm");
            v_AktiviertAm = new InstantValue(this, "AktiviertAm");
            v_Servername = new StringValue(this, "Servername");
            v_Instanzname = new StringValue(this, "Instanzname");
            v_Programmpfad = new StringValue(this, "Programmpfad");
            v_AlleHostsErlauben = new BooleanValue(this, "AlleHostsErlauben");
            v_Einfärbung = new StringValue(this, "Einfärbung");
            v_NameBearbeitbar = new BooleanValue(this, "NameBearbeitbar");
            v_HatNichtAktivierteÄnderung = new BooleanValue(this, "HatNichtAktivierteÄnderung");
            v_Fehlerhaft = new BooleanValue(this, "Fehlerhaft");
            v_Port = new IntegerValue(this, "Port");
            v_Protokoll = new StringValue(this, "Protokoll");
        }
        /// <summary>
        /// Same literal as TableName and EntityName; all three name the table the rule rows live
        /// in.
        /// </summary>
        public override string DbTableName 
        {
            get
            {
                return "Firewallregel";
            }
        }

        /// <summary>
        /// Implemented by subclasses; both take the administration context and return a string.
        /// </summary>
        public abstract string Aktivieren(IObjectAdministration admin);
        public abstract string Deaktivieren(IObjectAdministration admin);

        /// <summary>
        /// Falls back to the base text while Anzeige is null, for example before a subclass can
        /// produce one.
        /// </summary>
        public override string ToString()
        {
            return Anzeige == null ? base.ToString() : Anzeige.ToString();
        }

        /// <summary>
        /// Creates a blank object for a list attribute. Allowed organisations and servers get
        /// free-standing new objects. Hosts get a composition tied to this rule through "Regel".
        /// Any other name yields null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "ErlaubteOrganisationen":
                    return NewObject<Organisation>();
                case "ErlaubteServer":
                    return NewObject<Server>();
                case "ErlaubteHosts":
                    return NewComposition<EntfernterHost>("Regel");
                default:
                    return null;
            }
        }

        /// <summary>
        /// These five handlers forward a row action on the ErlaubteHosts list to the administration
        /// context and always return null.
        /// </summary>
        public virtual string EntfernterHostAusErlaubteHostsÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("ErlaubteHosts");
            return null;
        }

        public virtual string EntfernterHostInErlaubteHostsAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("ErlaubteHosts", true);
            return null;
        }

        public virtual string EntfernterHostAusErlaubteHostsLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("ErlaubteHosts");
            return null;
        }

        public virtual string EntfernterHostAusErlaubteHostsNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("ErlaubteHosts");
            return null;
        }

        public virtual string EntfernterHostAusErlaubteHostsNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("ErlaubteHosts");
            return null;
        }

        /// <summary>
        /// Counts this rule plus every object nested under its hosts. For example, with three hosts
        /// that each report 1, the result is 1 + 3 = 4. With no hosts, or a null list, it is 1.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int retValue = 1;
            retValue = retValue + (ErlaubteHosts?.Sum(x => x.GetCompositionObjectsCount()) ?? 0);
            return retValue;
        }

        /// <summary>
        /// Copies every column and replaces this rule's hosts with deep copies of the source's
        /// hosts. The observer advances once for the rule itself and, through
        /// CopyErlaubteHostsFrom, once more for each copied host.
        /// </summary>
        public virtual void DeepCopyFrom(Firewallregel source, ProgressObserver progressObserver = null)
        {
            // Reports the source rule's text before any copying starts; with a null source the
            // message text is null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Values are assigned while quiet mode is on. The finally block turns it off again
            // even if a copy or database write throws.
            StartQuietMode();
            try
            {
                this.Organisation = (source?.Organisation);
                this.Server = (source?.Server);
                Hostname = (source?.Hostname);
                Name = (source?.Name);
                GeändertAm = (source?.GeändertAm);
                AktiviertAm = (source?.AktiviertAm);
                Servername = (source?.Servername);
                Instanzname = (source?.Instanzname);
                Programmpfad = (source?.Programmpfad);
                AlleHostsErlauben = (source?.AlleHostsErlauben);
                Einfärbung = (source?.Einfärbung);
                NameBearbeitbar = (source?.NameBearbeitbar);
                HatNichtAktivierteÄnderung = (source?.HatNichtAktivierteÄnderung);
                Fehlerhaft = (source?.Fehlerhaft);
                Port = (source?.Port);
                Protokoll = (source?.Protokoll);
                // Existing hosts are deleted before the source hosts are copied in, so the rule
                // ends up with only the source's hosts rather than both sets.
                DeleteAllErlaubteHosts();
                CopyErlaubteHostsFrom(source?.ErlaubteHosts, progressObserver);
            }
            finally
            {
                StopQuietMode();
            }
        }


        /// <summary>
        /// Deletes each host row of this rule straight in the database; a null host list does
        /// nothing.
        /// </summary>
        public void DeleteAllErlaubteHosts()
        {
            if (ErlaubteHosts == null) return;
            foreach (var member in ErlaubteHosts)
            {
                member.DeleteInDatabase();
            }
        }

        /// <summary>
        /// For each source host, creates a new composition under this rule, deep-copies the source
        /// into it, points it at this rule and writes it immediately. A null source list does
        /// nothing; an empty one writes nothing.
        /// </summary>
        public void CopyErlaubteHostsFrom(IList<EntfernterHost> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null) return;

            foreach (var sourceMember in sourceComps)
            {
                var member = NewComposition<EntfernterHost>("Regel");
                member.DeepCopyFrom(sourceMember, progressObserver);
                // Regel is set after DeepCopyFrom so that the copied host points to this rule
                // rather than to the source's rule.
                member.Regel = this as Firewallregel;
                member.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Loads the rule after the base class, then reads each column property and loads each host
        /// in turn. The elapsed time since start is logged in the finally block, together with
        /// ToString.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { }
                if (!CreatedOn.HasValue) { }
                if (!UpdatedOn.HasValue) { }
                if (!SortKey.HasValue) { }
                if (Organisation == null) { }
                if (Server == null) { }
                if (Hostname == null) { }
                if (Name == null) { }
                if (!GeändertAm.HasValue) { }
                if (!AktiviertAm.HasValue) { }
                if (Servername == null) { }
                if (Instanzname == null) { }
                if (Programmpfad == null) { }
                if (AlleHostsErlauben == null) { }
                if (Einfärbung == null) { }
                if (NameBearbeitbar == null) { }
                if (HatNichtAktivierteÄnderung == null) { }
                if (Fehlerhaft == null) { }
                if (!Port.HasValue) { }
                if (Protokoll == null) { }
                // Each host loads its own nested data; the host list is read through
                // ErlaubteHosts, so it is fetched here if not yet cached.
                foreach (var obj in ErlaubteHosts)
                {
                    obj.DeepLoad();
                }
            }
            finally
            {
                StopQuietMode();
                Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, ToString());
            }
        }



        /// <summary>
        /// Returns true as soon as the base state or any single column value reports a change;
        /// false only when none of them does.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Organisation.IsAmended()) return true;
            if (v_Server.IsAmended()) return true;
            if (v_Hostname.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_GeändertAm.IsAmended()) return true;
            if (v_AktiviertAm.IsAmended()) return true;
            if (v_Servername.IsAmended()) return true;
            if (v_Instanzname.IsAmended()) return true;
            if (v_Programmpfad.IsAmended()) return true;
            if (v_AlleHostsErlauben.IsAmended()) return true;
            if (v_Einfärbung.IsAmended()) return true;
            if (v_NameBearbeitbar.IsAmended()) return true;
            if (v_HatNichtAktivierteÄnderung.IsAmended()) return true;
            if (v_Fehlerhaft.IsAmended()) return true;
            if (v_Port.IsAmended()) return true;
            if (v_Protokoll.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Resets the base state and then each column value object; the host list and cached texts
        /// are not touched here.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Organisation.Reinit();
            v_Server.Reinit();
            v_Hostname.Reinit();
            v_Name.Reinit();
            v_GeändertAm.Reinit();
            v_AktiviertAm.Reinit();
            v_Servername.Reinit();
            v_Instanzname.Reinit();
            v_Programmpfad.Reinit();
            v_AlleHostsErlauben.Reinit();
            v_Einfärbung.Reinit();
            v_NameBearbeitbar.Reinit();
            v_HatNichtAktivierteÄnderung.Reinit();
            v_Fehlerhaft.Reinit();
            v_Port.Reinit();
            v_Protokoll.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Host rows are deleted after the base compositions, whenever the rule's compositions are
        /// removed.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            if (ErlaubteHosts != null)
            {
                foreach (var member in ErlaubteHosts) member.DeleteInDatabase();
            }
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Drops all four caches so that the next read of ErlaubteOrganisationen, ErlaubteServer,
        /// ErlaubteHosts or Anzeige recomputes it.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            erlaubteOrganisationen = null;
            erlaubteServer = null;
            erlaubteHosts = null;
            anzeige = null;
        }

        /// <summary>
        /// Only keys present in the dictionary are assigned; a column missing from it keeps its
        /// current value. Assignment goes through AssignValueQuietly, one call per column.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string,object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation"); 
            if (value.ContainsKey("Server")) v_Server.AssignValueQuietly(value["Server"], "Server"); 
            if (value.ContainsKey("Hostname")) v_Hostname.AssignValueQuietly(value["Hostname"], "Hostname"); 
            if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], "Name"); 
            if (value.ContainsKey("GeändertAm")) v_GeändertAm.AssignValueQuietly(value["GeändertAm"], "GeändertAm"); 
            if (value.ContainsKey("AktiviertAm")) v_AktiviertAm.AssignValueQuietly(value["AktiviertAm"], "AktiviertAm"); 
            if (value.ContainsKey("Servername")) v_Servername.AssignValueQuietly(value["Servername"], "Servername"); 
            if (value.ContainsKey("Instanzname")) v_Instanzname.AssignValueQuietly(value["Instanzname"], "Instanzname"); 
            if (value.ContainsKey("Programmpfad")) v_Programmpfad.AssignValueQuietly(value["Programmpfad"], "Programmpfad"); 
            if (value.ContainsKey("AlleHostsErlauben")) v_AlleHostsErlauben.AssignValueQuietly(value["AlleHostsErlauben"], "AlleHostsErlauben"); 
            if (value.ContainsKey("Einfärbung")) v_Einfärbung.AssignValueQuietly(value["Einfärbung"], "Einfärbung"); 
            if (value.ContainsKey("NameBearbeitbar")) v_NameBearbeitbar.AssignValueQuietly(value["NameBearbeitbar"], "NameBearbeitbar"); 
            if (value.ContainsKey("HatNichtAktivierteÄnderung")) v_HatNichtAktivierteÄnderung.AssignValueQuietly(value["HatNichtAktivierteÄnderung"], "HatNichtAktivierteÄnderung"); 
            if (value.ContainsKey("Fehlerhaft")) v_Fehlerhaft.AssignValueQuietly(value["Fehlerhaft"], "Fehlerhaft"); 
            if (value.ContainsKey("Port")) v_Port.AssignValueQuietly(value["Port"], "Port"); 
            if (value.ContainsKey("Protokoll")) v_Protokoll.AssignValueQuietly(value["Protokoll"], "Protokoll"); 
        }

        /// <summary>
        /// Lists the columns for the UPDATE statement after the base ones. Each name here has a
        /// matching parameter in AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Server");
            AddUpdateAssignment(assignments, "Hostname");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "GeändertAm");
            AddUpdateAssignment(assignments, "AktiviertAm");
            AddUpdateAssignment(assignments, "Servername");
            AddUpdateAssignment(assignments, "Instanzname");
            AddUpdateAssignment(assignments, "Programmpfad");
            AddUpdateAssignment(assignments, "AlleHostsErlauben");
            AddUpdateAssignment(assignments, "Einfärbung");
            AddUpdateAssignment(assignments, "NameBearbeitbar");
            AddUpdateAssignment(assignments, "HatNichtAktivierteÄnderung");
            AddUpdateAssignment(assignments, "Fehlerhaft");
            AddUpdateAssignment(assignments, "Port");
            AddUpdateAssignment(assignments, "Protokoll");
        }

        /// <summary>
        /// Adds one parameter per column, in the same order as AddUpdateAssignments.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // References are stored by the Id held in their value object, not as the referenced
            // object.
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
            AddDbParameter(parameters, "Server", v_Server.Id);
            AddDbParameter(parameters, "Hostname", Hostname);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "GeändertAm", GeändertAm);
            AddDbParameter(parameters, "AktiviertAm", AktiviertAm);
            AddDbParameter(parameters, "Servername", Servername);
            AddDbParameter(parameters, "Instanzname", Instanzname);
            AddDbParameter(parameters, "Programmpfad", Programmpfad);
            AddDbParameter(parameters, "AlleHostsErlauben", AlleHostsErlauben);
            AddDbParameter(parameters, "Einfärbung", Einfärbung);
            AddDbParameter(parameters, "NameBearbeitbar", NameBearbeitbar);
            AddDbParameter(parameters, "HatNichtAktivierteÄnderung", HatNichtAktivierteÄnderung);
            AddDbParameter(parameters, "Fehlerhaft", Fehlerhaft);
            AddDbParameter(parameters, "Port", Port);
            AddDbParameter(parameters, "Protokoll", Protokoll);
        }

        /// <summary>
        /// Applies each recognised child element to the matching property; unknown element names
        /// are ignored. Elements that WriteXml emits but no case handles here
        /// (ErlaubteOrganisationen, ErlaubteServer, Anzeige) have no effect on read.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach(XmlNode child in node.ChildNodes)
            {
                string text = child.InnerText;
                // The Loid attribute decides whether a reference element sets a reference at all.
                string loidAttribute = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    case "Organisation":
                        // Without a Loid attribute the organisation becomes null. With one, the
                        // first allowed organisation whose Loid equals the parsed Guid wins, and
                        // otherwise the first one whose Anzeige equals the element text. If
                        // neither matches, or the allowed list is null, the organisation is set to
                        // null. A malformed Loid makes Guid.Parse throw a FormatException as soon
                        // as the allowed list has an entry to compare.
                        this.Organisation = !String.IsNullOrEmpty(loidAttribute) ? (ErlaubteOrganisationen?.FirstOrDefault(x => Object.Equals(Guid.Parse(loidAttribute), x.Loid)) ?? ErlaubteOrganisationen?.FirstOrDefault(x => Object.Equals(x.Anzeige, text))) : null; break;
                    case "Server":
                        this.Server = !String.IsNullOrEmpty(loidAttribute) ? (ErlaubteServer?.FirstOrDefault(x => Object.Equals(Guid.Parse(loidAttribute), x.Loid)) ?? ErlaubteServer?.FirstOrDefault(x => Object.Equals(x.Anzeige, text))) : null; break;
                    case "Hostname":
                        Hostname = text; break;
                    case "Name":
                        Name = text; break;
                    case "GeändertAm":
                        // Empty text clears the date; other text is parsed with the invariant
                        // culture, so the format does not depend on machine settings, and
                        // unparsable text throws.
                        GeändertAm = !String.IsNullOrEmpty(text) ? DateTime.Parse(text, CultureInfo.InvariantCulture) : (DateTime?)null; break;
                    case "AktiviertAm":
                        AktiviertAm = !String.IsNullOrEmpty(text) ? DateTime.Parse(text, CultureInfo.InvariantCulture) : (DateTime?)null; break;
                    case "Servername":
                        Servername = text; break;
                    case "Instanzname":
                        Instanzname = text; break;
                    case "Programmpfad":
                        Programmpfad = text; break;
                    case "AlleHostsErlauben":
                        // Boolean.Parse accepts "True" or "False" in any letter case, with
                        // surrounding whitespace; anything else throws, and empty text clears the
                        // value.
                        AlleHostsErlauben = !String.IsNullOrEmpty(text) ? Boolean.Parse(text) : (Boolean?)null; break;
                    case "ErlaubteHosts":
                        // Starts from all current hosts. Each XML member that matches an existing
                        // host removes it from this list, so whatever remains afterwards is absent
                        // from the XML and gets deleted.
                        var obsoleteErlaubteHostsMembers = ErlaubteHosts.Cast<Object>().ToList(); 
                        foreach (XmlNode member in child.ChildNodes)
                        {
                            string loid = member.GetChildNodeValue("Loid");
                            string ipAdresse = member.GetChildNodeValue("IPAdresse");
                            // A host is matched first by Loid and then by IPAdresse within this
                            // rule, and a new composition is created only when neither matches.
                            // A member without a Loid element skips the match by Loid.
                            EntfernterHost memberObject = (string.IsNullOrEmpty(loid) ? null : CompositionByValue<EntfernterHost>("Regel", "Loid", Guid.Parse(loid))) ?? CompositionByValue<EntfernterHost>("Regel", "IPAdresse", ipAdresse) ?? NewComposition<EntfernterHost>("Regel");
                            // For a newly created host this removal finds nothing and the list is
                            // unchanged.
                            obsoleteErlaubteHostsMembers.Remove(memberObject);
                            memberObject.UpdateFromXml(member);
                            memberObject.Regel = this as Firewallregel;
                            // Each member is written as soon as it is updated, so hosts processed
                            // before a later parse error stay written.
                            memberObject.WriteToDatabase(true);
                        }
                        // Deletion happens only after every XML member has been processed, so a
                        // host matched by any member survives.
                        foreach (var obsoleteMember in obsoleteErlaubteHostsMembers) obsoleteMember.DeleteInDatabase();
                        break;
                    case "Einfärbung":
                        Einfärbung = text; break;
                    case "NameBearbeitbar":
                        NameBearbeitbar = !String.IsNullOrEmpty(text) ? Boolean.Parse(text) : (Boolean?)null; break;
                    case "HatNichtAktivierteÄnderung":
                        HatNichtAktivierteÄnderung = !String.IsNullOrEmpty(text) ? Boolean.Parse(text) : (Boolean?)null; break;
                    case "Fehlerhaft":
                        Fehlerhaft = !String.IsNullOrEmpty(text) ? Boolean.Parse(text) : (Boolean?)null; break;
                    case "Port":
                        // Port text is parsed with the invariant culture; for example "8080" gives
                        // 8080, and empty text clears the port.
                        Port = !String.IsNullOrEmpty(text) ? Int32.Parse(text, CultureInfo.InvariantCulture) : (Int32?)null; break;
                    case "Protokoll":
                        Protokoll = text; break;
                }
            }
        }

        /// <summary>
        /// Writes the base elements, then the allowed lists, the references and the columns, plus
        /// the computed Anzeige.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The allowed organisations and servers are written alongside the chosen reference,
            // each converted to an array of Object; a null list is passed on as null.
            writer.WriteElement("ErlaubteOrganisationen", ErlaubteOrganisationen?.Select(x => (Object)x).ToArray());
            writer.WriteElement("Organisation", this.Organisation);
            writer.WriteElement("ErlaubteServer", ErlaubteServer?.Select(x => (Object)x).ToArray());
            writer.WriteElement("Server", this.Server);
            writer.WriteElement("Hostname", Hostname);
            writer.WriteElement("Name", Name);
            writer.WriteElement("GeändertAm", GeändertAm);
            writer.WriteElement("AktiviertAm", AktiviertAm);
            writer.WriteElement("Servername", Servername);
            writer.WriteElement("Instanzname", Instanzname);
            writer.WriteElement("Programmpfad", Programmpfad);
            writer.WriteElement("AlleHostsErlauben", AlleHostsErlauben);
            // Hosts are written through IncludeElement rather than WriteElement.
            writer.IncludeElement("ErlaubteHosts", ErlaubteHosts?.Select(x => (Object)x).ToArray());
            writer.WriteElement("Einfärbung", Einfärbung);
            writer.WriteElement("NameBearbeitbar", NameBearbeitbar);
            writer.WriteElement("HatNichtAktivierteÄnderung", HatNichtAktivierteÄnderung);
            writer.WriteElement("Fehlerhaft", Fehlerhaft);
            // Reading Anzeige here triggers GetAnzeige if the cache is empty.
            writer.WriteElement("Anzeige", Anzeige);
            writer.WriteElement("Port", Port);
            writer.WriteElement("Protokoll", Protokoll);
        }

        /// <summary>
        /// Flattens the rule into a data object. References become their Loid, so a null reference
        /// gives null. The allowed lists keep only entries with a Loid: three organisations, one
        /// without a Loid, give a list of two Guids. Hosts are converted one by one through their
        /// own ToDataObject.
        /// </summary>
        public DataObjects.Firewallregel ToDataObject() => new DataObjects.Firewallregel
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            ErlaubteOrganisationen = ErlaubteOrganisationen?.Where(x => x.Loid != null).Select(x => x.Loid ?? Guid.Empty ).ToList(),
            Organisation = Organisation?.Loid,
            ErlaubteServer = ErlaubteServer?.Where(x => x.Loid != null).Select(x => x.Loid ?? Guid.Empty ).ToList(),
            Server = Server?.Loid,
            Hostname = Hostname,
            Name = Name,
            GeändertAm = GeändertAm,
            AktiviertAm = AktiviertAm,
            Servername = Servername,
            Instanzname = Instanzname,
            Programmpfad = Programmpfad,
            AlleHostsErlauben = AlleHostsErlauben,
            ErlaubteHosts = ErlaubteHosts?.Select(x => x.ToDataObject()).ToList(),
            Einfärbung = Einfärbung,
            NameBearbeitbar = NameBearbeitbar,
            HatNichtAktivierteÄnderung = HatNichtAktivierteÄnderung,
            Fehlerhaft = Fehlerhaft,
            Anzeige = Anzeige,
            Port = Port,
            Protokoll = Protokoll
        };

        public override string EntityName
        {
            get
            {
                return TableName;
            }
        }

        public static readonly string TableName = "Firewallregel";
        /// <summary>
        /// The column order used when a select list is built; ColumnNames and AllColumnNames hold
        /// the same names.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Server", "Hostname", "Name", "GeändertAm", "AktiviertAm", "Servername", "Instanzname", "Programmpfad", "AlleHostsErlauben", "Einfärbung", "NameBearbeitbar", "HatNichtAktivierteÄnderung", "Fehlerhaft", "Port", "Protokoll" };
        public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Server", "Hostname", "Name", "GeändertAm", "AktiviertAm", "Servername", "Instanzname", "Programmpfad", "AlleHostsErlauben", "Einfärbung", "NameBearbeitbar", "HatNichtAktivierteÄnderung", "Fehlerhaft", "Port", "Protokoll" };
        public static readonly string[] CompositionPropertyNames = new string[] {"ErlaubteHosts"};
        /// <summary>
        /// Names the attribute used to identify a rule to the user, which is the display text from
        /// GetAnzeige.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Anzeige";
        /// <summary>
        /// Prefixes and brackets each column; for example, prefix "r" gives r.[Id], r.[Loid] and so
        /// on up to r.[Protokoll], joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

        public static Firewallregel NewObject()
        {
            return NewObject<Firewallregel>();
        }

        /// <summary>
        /// Builds a map from display key to Id, for example for selection lists. Without an inverse
        /// attribute name it covers all rules. With one, it covers the rules whose column of that
        /// name equals the target's Id.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object, or has no Id, yields a null Id for the lookup.
            int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Rules without an Id are skipped. Each key is the rule's text followed by its
            // technical Id string, and ToDictionary throws an ArgumentException if two keys
            // coincide.
            return (
                string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Firewallregel>() : ObjectsByValue<Firewallregel>(inverseAttributeName, inverseAttributeTargetId)
                ).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<Firewallregel> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Firewallregel>(settings);
        }
        
        public static Firewallregel ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Firewallregel>(id, settings);
        }
        
        public static Firewallregel ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Firewallregel>(loid, settings);
        }

        public static Firewallregel OwnObject()
        {
            return OwnObject<Firewallregel>();
        }

        public static IList<Firewallregel> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Firewallregel>(columnName, value);
        }

        public static IList<Firewallregel> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Firewallregel>(columnName, value);
        }

        public static IList<Firewallregel> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Firewallregel>(columnName, value);
        }

        public static IList<Firewallregel> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Firewallregel>(columnName, value);
        }

        public static IList<Firewallregel> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Firewallregel>(columnName, value);
        }

        public static IList<Firewallregel> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Firewallregel>(columnName, value);
        }

        public static IList<Firewallregel> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Firewallregel>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with as string, so a non-string value produces a LIKE condition
            // with null.
            return BuildSelectStatement(typeof(Firewallregel), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Firewallregel), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Firewallregel), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Firewallregel), condition, orderByColumns, (string)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null passes through as
            // no ordering; the other overloads also end in the typeof(Firewallregel) form.
            return BuildSelectStatement(typeof(Firewallregel), condition, orderByColumns == null ? null : new OrderByColumn[] {orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Firewallregel), condition, orderByColumns, (string)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Firewallregel), condition, orderByColumns, tableNameInSql);
        }
    }
}
