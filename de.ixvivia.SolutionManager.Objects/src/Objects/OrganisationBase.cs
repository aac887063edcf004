/*
 * Models an abstract persistent entity stored in the "Organisation" table. It has nine scalar
 * attributes, each backed by a value object built in the constructor, plus a list of Lösung
 * compositions that is loaded lazily and cached in the lösungen field. The same attribute names,
 * as plain strings, run through every layer: change detection, reinitialisation, applying
 * persisted values, SQL update assignments and parameters, XML import and export, data-object
 * conversion and the static column arrays. Copying, deep loading and XML import run between
 * StartQuietMode and StopQuietMode, and StopQuietMode sits in a finally block so it runs even when
 * a step throws. The static members pass the concrete Organisation type to the base class's
 * generic query helpers.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
    public abstract class OrganisationBase : global::de.ixvivia.Charis.Objects.Abstract.Object
    {
        #region Class Members

        /// <summary>
        /// Cache behind the Lösungen property. Null means not yet loaded. RefreshDynamicValues sets
        /// it back to null so the next read queries again.
        /// </summary>
        protected IList<global::de.ixvivia.SolutionManager.Objects.Objects.Lösung> lösungen;
        #endregion

        #region Database Attributes

        /// <summary>
        /// Must stay equal to the static TableName further down, which the SQL built in AllObjects
        /// uses.
        /// </summary>
        public override string DbTableName
        {
            get
            {
                return "Organisation";
            }
        }
        #endregion

        #region Core Methods

        /// <summary>
        /// Falls back to the base text only when Anzeige is null. An empty Anzeige gives an empty
        /// string. KeyIdMap builds its dictionary keys from this text.
        /// </summary>
        public override string ToString()
        {
            if (this.Anzeige != null)
            {
                return this.Anzeige.ToString();
            }
            return base.ToString();
        }
        #endregion

        #region Core API Methods

        /// <summary>
        /// Only "Lösungen" yields an object: a new Lösung composition whose back-reference
        /// attribute is "Organisation". Any other name, including null, matches no case and returns
        /// null.
        /// </summary>
        public override global::de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Lösungen": return this.NewComposition<global::de.ixvivia.SolutionManager.Objects.Objects.Lösung>("Organisation");
            }
            return null;
        }
        #endregion

        #region Action Methods

        /// <summary>
        /// Each action method hands the admin the fixed row-set name "Lösungen", the same string as
        /// the composition property, and returns null.
        /// </summary>
        public virtual string LösungAusLösungenÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Lösungen");
            return null;
        }
        public virtual string LösungInLösungenAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Lösungen", true);
            return null;
        }
        public virtual string LösungAusLösungenLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Lösungen");
            return null;
        }
        public virtual string LösungAusLösungenNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Lösungen");
            return null;
        }
        public virtual string LösungAusLösungenNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Lösungen");
            return null;
        }
        /// <summary>
        /// Counts this object as 1 and adds the recursive count of every Lösung. With two solutions
        /// reporting 3 and 1, the result is 1 + 3 + 1 = 5. An empty or null list adds 0, giving 1.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1;
            count += this.Lösungen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return count;
        }
        #endregion

        #region Copy Methods

        /// <summary>
        /// The observer is incremented once for this object with the source's text. The same
        /// observer is passed on to every copied Lösung, so one observer counts the whole tree.
        /// base.DeepCopyFrom runs before quiet mode starts. AnzahlLösungen is copied as stored, not
        /// recomputed from the copied list.
        /// </summary>
        public virtual void DeepCopyFrom(global::de.ixvivia.SolutionManager.Objects.Objects.Organisation source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            this.StartQuietMode();
            try
            {
                // With a null source every attribute becomes null, the existing solutions are
                // still deleted, and CopyLösungenFrom returns without creating any.
                this.Anzeige = source?.Anzeige;
                this.Kurzform = source?.Kurzform;
                this.Name = source?.Name;
                this.Homepage = source?.Homepage;
                this.Domäne = source?.Domäne;
                this.Namensraum = source?.Namensraum;
                this.AnzahlLösungen = source?.AnzahlLösungen;
                this.VordergrundfarbeInSolutionManager = source?.VordergrundfarbeInSolutionManager;
                this.HintergrundfarbeInSolutionManager = source?.HintergrundfarbeInSolutionManager;
                // Deletion happens before copying, so the target ends up holding only the copies
                // and not a merge with its old solutions.
                this.DeleteAllLösungen();
                this.CopyLösungenFrom(source?.Lösungen, progressObserver);
            }
            finally
            {
                this.StopQuietMode();
            }
        }
        /// <summary>
        /// Reading Lösungen here may first load the solutions from the database through the lazy
        /// property. Each one is deleted through DeleteInDatabase, while the list and the lösungen
        /// field are left as they are.
        /// </summary>
        public void DeleteAllLösungen()
        {
            if (this.Lösungen == null) return;
            {
                foreach (var comp in this.Lösungen)
                {
                    comp.DeleteInDatabase();
                }
            }
        }
        /// <summary>
        /// A null list returns at once and an empty list creates nothing. Each source item becomes
        /// a new composition: created, deep-copied, given this organisation as owner, then written.
        /// The new objects are not added to the lösungen cache.
        /// </summary>
        public void CopyLösungenFrom(IList<global::de.ixvivia.SolutionManager.Objects.Objects.Lösung> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null) return;
            foreach (var sourceComp in sourceComps)
            {
                var comp = this.NewComposition<global::de.ixvivia.SolutionManager.Objects.Objects.Lösung>("Organisation");
                comp.DeepCopyFrom(sourceComp, progressObserver);
                // Set after DeepCopyFrom, so whatever the copy left in Organisation is
                // overwritten. The "as" cast yields null when the runtime type is not
                // Organisation.
                comp.Organisation = this as global::de.ixvivia.SolutionManager.Objects.Objects.Organisation;
                comp.WriteToDatabase(true);
            }
        }
        #endregion

        #region Load Methods

        /// <summary>
        /// Forces every attribute to be read and recurses into each Lösung. The start time is taken
        /// before base.DeepLoad, so the logged duration covers the whole tree.
        /// </summary>
        public override void DeepLoad()
        {
            var startDateTime = DateTime.Now;
            base.DeepLoad();
            this.StartQuietMode();
            try
            {
                // Each getter is read and its result discarded. Only the side effect of reading
                // matters here.
                _ = this.Id;
                _ = this.Loid;
                _ = this.CreatedOn;
                _ = this.UpdatedOn;
                _ = this.SortKey;
                _ = this.Anzeige;
                _ = this.Kurzform;
                _ = this.Name;
                _ = this.Homepage;
                _ = this.Domäne;
                _ = this.Namensraum;
                _ = this.AnzahlLösungen;
                _ = this.VordergrundfarbeInSolutionManager;
                _ = this.HintergrundfarbeInSolutionManager;
                // Reading Lösungen fills the lösungen cache, so after DeepLoad the list is held in
                // memory until RefreshDynamicValues clears it.
                foreach (var comp in this.Lösungen)
                {
                    comp.DeepLoad();
                }
            }
            finally
            {
                this.StopQuietMode();
                // GetCurrentMethod can return null, so logging is skipped in that case. Because
                // this sits in finally, the duration is logged even when loading throws.
                var method = MethodBase.GetCurrentMethod();
                if (method != null)
                {
                    Log.LogDuration(method, startDateTime, this.ToString());
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Each value object gets this owner and the attribute name. That same string is used as
        /// column name, dictionary key and XML element name elsewhere in this class. Adding an
        /// attribute means extending every per-attribute list below and both column arrays.
        /// </summary>
        protected OrganisationBase()
        {
            this.v_Anzeige = new StringValue(this, "Anzeige");
            this.v_Kurzform = new StringValue(this, "Kurzform");
            this.v_Name = new StringValue(this, "Name");
            // Homepage alone uses UrlValue, and AnzahlLösungen uses IntegerValue. The properties
            // for both still expose string and int? respectively.
            this.v_Homepage = new UrlValue(this, "Homepage");
            this.v_Domäne = new StringValue(this, "Domäne");
            this.v_Namensraum = new StringValue(this, "Namensraum");
            this.v_AnzahlLösungen = new IntegerValue(this, "AnzahlLösungen");
            this.v_VordergrundfarbeInSolutionManager = new StringValue(this, "VordergrundfarbeInSolutionManager");
            this.v_HintergrundfarbeInSolutionManager = new StringValue(this, "HintergrundfarbeInSolutionManager");
        }
        #endregion

        #region Public Value Attributes

        /// <summary>
        /// The scalar properties pass values straight through to _Value with no conversion here.
        /// Any checking or amendment tracking lives in the value objects.
        /// </summary>
        public string Anzeige
        {
            get
            {
                return v_Anzeige._Value;
            }
            set
            {
                v_Anzeige._Value = value;
            }
        }
        public StringValue v_Anzeige { get; }

        public string Kurzform
        {
            get
            {
                return v_Kurzform._Value;
            }
            set
            {
                v_Kurzform._Value = value;
            }
        }
        public StringValue v_Kurzform { get; }

        public string Name
        {
            get
            {
                return v_Name._Value;
            }
            set
            {
                v_Name._Value = value;
            }
        }
        public StringValue v_Name { get; }

        public string Homepage
        {
            get
            {
                return v_Homepage._Value;
            }
            set
            {
                v_Homepage._Value = value;
            }
        }
        public UrlValue v_Homepage { get; }

        public string Domäne
        {
            get
            {
                return v_Domäne._Value;
            }
            set
            {
                v_Domäne._Value = value;
            }
        }
        public StringValue v_Domäne { get; }

        public string Namensraum
        {
            get
            {
                return v_Namensraum._Value;
            }
            set
            {
                v_Namensraum._Value = value;
            }
        }
        public StringValue v_Namensraum { get; }

        /// <summary>
        /// The first read loads the Lösung objects whose "Organisation" column equals this.Id,
        /// using this object's DbSettings. Later reads return the same list. A null result is not
        /// cached, so the next read queries again.
        /// </summary>
        public IList<global::de.ixvivia.SolutionManager.Objects.Objects.Lösung> Lösungen => this.lösungen ?? (this.lösungen = ObjectsByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Lösung>("Organisation", this.Id, this.DbSettings));

        /// <summary>
        /// Null stands for no number. XML import maps empty text to null, and a text that is not an
        /// integer throws instead of becoming null.
        /// </summary>
        public int? AnzahlLösungen
        {
            get
            {
                return v_AnzahlLösungen._Value;
            }
            set
            {
                v_AnzahlLösungen._Value = value;
            }
        }
        public IntegerValue v_AnzahlLösungen { get; }

        public string VordergrundfarbeInSolutionManager
        {
            get
            {
                return v_VordergrundfarbeInSolutionManager._Value;
            }
            set
            {
                v_VordergrundfarbeInSolutionManager._Value = value;
            }
        }
        public StringValue v_VordergrundfarbeInSolutionManager { get; }

        public string HintergrundfarbeInSolutionManager
        {
            get
            {
                return v_HintergrundfarbeInSolutionManager._Value;
            }
            set
            {
                v_HintergrundfarbeInSolutionManager._Value = value;
            }
        }
        public StringValue v_HintergrundfarbeInSolutionManager { get; }
        #endregion

        #region State Methods

        public override void OnAmended()
        {
            base.OnAmended();
        }
        /// <summary>
        /// Stops at the first amended value. Lösungen are not consulted, so a change that exists
        /// only inside a solution does not make this object report itself as amended.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_Anzeige.IsAmended()) return true;
            if (v_Kurzform.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_Homepage.IsAmended()) return true;
            if (v_Domäne.IsAmended()) return true;
            if (v_Namensraum.IsAmended()) return true;
            if (v_AnzahlLösungen.IsAmended()) return true;
            if (v_VordergrundfarbeInSolutionManager.IsAmended()) return true;
            if (v_HintergrundfarbeInSolutionManager.IsAmended()) return true;

            return false;
        }
        /// <summary>
        /// Resets only the nine value objects after the base. The lösungen cache is untouched here,
        /// and only RefreshDynamicValues clears it.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();

            this.v_Anzeige.Reinit();
            this.v_Kurzform.Reinit();
            this.v_Name.Reinit();
            this.v_Homepage.Reinit();
            this.v_Domäne.Reinit();
            this.v_Namensraum.Reinit();
            this.v_AnzahlLösungen.Reinit();
            this.v_VordergrundfarbeInSolutionManager.Reinit();
            this.v_HintergrundfarbeInSolutionManager.Reinit();
        }
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }
        #endregion

        #region Write To Database Methods

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }
        /// <summary>
        /// Reading Lösungen can load the solutions from the database first, so solutions that were
        /// never loaded are still deleted.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            if (this.Lösungen != null)
            {
                foreach (var comp in this.Lösungen)
                {
                    comp.DeleteInDatabase();
                }
            }
        }
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Dropping the cache makes the next read of Lösungen run the database query again
            // instead of returning the old list.
            this.lösungen = null;
        }
        #endregion

        #region Database Update Methods

        /// <summary>
        /// Only keys present in the dictionary are applied. A missing key leaves the current value
        /// unchanged, so a partial dictionary updates only the columns it names.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Anzeige"))
            {
                this.v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
            }
            if (value.ContainsKey("Kurzform"))
            {
                this.v_Kurzform.AssignValueQuietly(value["Kurzform"], "Kurzform");
            }
            if (value.ContainsKey("Name"))
            {
                this.v_Name.AssignValueQuietly(value["Name"], "Name");
            }
            if (value.ContainsKey("Homepage"))
            {
                this.v_Homepage.AssignValueQuietly(value["Homepage"], "Homepage");
            }
            if (value.ContainsKey("Domäne"))
            {
                this.v_Domäne.AssignValueQuietly(value["Domäne"], "Domäne");
            }
            if (value.ContainsKey("Namensraum"))
            {
                this.v_Namensraum.AssignValueQuietly(value["Namensraum"], "Namensraum");
            }
            if (value.ContainsKey("AnzahlLösungen"))
            {
                this.v_AnzahlLösungen.AssignValueQuietly(value["AnzahlLösungen"], "AnzahlLösungen");
            }
            if (value.ContainsKey("VordergrundfarbeInSolutionManager"))
            {
                this.v_VordergrundfarbeInSolutionManager.AssignValueQuietly(value["VordergrundfarbeInSolutionManager"], "VordergrundfarbeInSolutionManager");
            }
            if (value.ContainsKey("HintergrundfarbeInSolutionManager"))
            {
                this.v_HintergrundfarbeInSolutionManager.AssignValueQuietly(value["HintergrundfarbeInSolutionManager"], "HintergrundfarbeInSolutionManager");
            }
        }
        #endregion

        #region Database Update Commands

        /// <summary>
        /// The base adds its columns first. The nine names here must match the parameter names in
        /// AddUpdateCommandParameters, or an assignment would lack its parameter.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            this.AddUpdateAssignment(assignments, "Anzeige");
            this.AddUpdateAssignment(assignments, "Kurzform");
            this.AddUpdateAssignment(assignments, "Name");
            this.AddUpdateAssignment(assignments, "Homepage");
            this.AddUpdateAssignment(assignments, "Domäne");
            this.AddUpdateAssignment(assignments, "Namensraum");
            this.AddUpdateAssignment(assignments, "AnzahlLösungen");
            this.AddUpdateAssignment(assignments, "VordergrundfarbeInSolutionManager");
            this.AddUpdateAssignment(assignments, "HintergrundfarbeInSolutionManager");
        }
        /// <summary>
        /// Values come from the current properties at call time. AnzahlLösungen is passed as int?,
        /// so null reaches the parameter as no number.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            this.AddDbParameter(parameters, "Anzeige", this.Anzeige);
            this.AddDbParameter(parameters, "Kurzform", this.Kurzform);
            this.AddDbParameter(parameters, "Name", this.Name);
            this.AddDbParameter(parameters, "Homepage", this.Homepage);
            this.AddDbParameter(parameters, "Domäne", this.Domäne);
            this.AddDbParameter(parameters, "Namensraum", this.Namensraum);
            this.AddDbParameter(parameters, "AnzahlLösungen", this.AnzahlLösungen);
            this.AddDbParameter(parameters, "VordergrundfarbeInSolutionManager", this.VordergrundfarbeInSolutionManager);
            this.AddDbParameter(parameters, "HintergrundfarbeInSolutionManager", this.HintergrundfarbeInSolutionManager);
        }
        #endregion

        #region Export Import

        /// <summary>
        /// Children are handled in document order and each one writes its property at once. Element
        /// names outside the switch are ignored. An attribute whose element is absent keeps its
        /// value, while an empty element sets a string attribute to the empty string.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            this.StartQuietMode();
            try
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    var value = child.InnerText;
                    var loid = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            {
                                // Empty text clears the Loid. Any other text that is not a Guid
                                // makes new Guid throw FormatException. The object is written to
                                // the database straight after the Loid is set.
                                this.Loid =string.IsNullOrEmpty(value) ? null : new Guid(value);
                                this.UpdateObjectInDatabase();
                                break;
                            }
                        case "Anzeige":
                            {
                                this.Anzeige = value;
                                break;
                            }
                        case "Kurzform":
                            {
                                this.Kurzform = value;
                                break;
                            }
                        case "Name":
                            {
                                this.Name = value;
                                break;
                            }
                        case "Homepage":
                            {
                                this.Homepage = value;
                                break;
                            }
                        case "Domäne":
                            {
                                this.Domäne = value;
                                break;
                            }
                        case "Namensraum":
                            {
                                this.Namensraum = value;
                                break;
                            }
                        case "Lösungen":
                            {
                                // The organisation is written before its solutions are matched and
                                // updated.
                                this.UpdateObjectInDatabase();
                                // diff starts with every current solution, and each matched one is
                                // removed from it. Whatever is left after the loop is deleted.
                                // Example: stored A, B and C, with XML listing A and a new D,
                                // gives A updated, D created, and B and C deleted.
                                var diff = Lösungen.Cast<global::de.ixvivia.Charis.Objects.Abstract.Object>().ToList();
                                foreach (XmlNode element in child.ChildNodes)
                                {
                                    string elementLoid = element.GetChildNodeValue("Loid");
                                    string elementName = element.GetChildNodeValue("VollständigerName");
                                    // A solution is matched first by Loid, then by
                                    // VollständigerName, and only if both fail is a new one
                                    // created. An element with no Loid child or an empty Loid
                                    // skips the match by Loid. Guid.Parse throws when the text is
                                    // present but not a Guid.
                                    var comp = (string.IsNullOrEmpty(elementLoid) ? null : CompositionByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Lösung>("Organisation", "Loid", (Guid?)Guid.Parse(elementLoid))) ?? CompositionByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Lösung>("Organisation", "VollständigerName", elementName) ?? NewComposition<global::de.ixvivia.SolutionManager.Objects.Objects.Lösung>("Organisation");
                                    // A newly created composition was never in diff, so Remove
                                    // simply returns false for it.
                                    diff.Remove(comp);
                                    comp.UpdateFromXml(element);
                                    // Set after the element's own XML is applied, so the owner is
                                    // always this organisation whatever the element contained.
                                    comp.Organisation = this as global::de.ixvivia.SolutionManager.Objects.Objects.Organisation;
                                    comp.UpdateObjectInDatabase();
                                }
                                foreach (var comp in diff)
                                {
                                    comp.DeleteInDatabase();
                                }
                                break;
                            }
                        case "AnzahlLösungen":
                            {
                                // Parsed with the invariant culture, so "12" gives 12 on any
                                // machine locale. Empty text gives null, and non-numeric text
                                // throws FormatException.
                                this.AnzahlLösungen = string.IsNullOrEmpty(value) ? null : int.Parse(value, CultureInfo.InvariantCulture);
                                break;
                            }
                        case "VordergrundfarbeInSolutionManager":
                            {
                                this.VordergrundfarbeInSolutionManager = value;
                                break;
                            }
                        case "HintergrundfarbeInSolutionManager":
                            {
                                this.HintergrundfarbeInSolutionManager = value;
                                break;
                            }
                    }
                }
            }
            finally
            {
                this.StopQuietMode();
            }
        }
        public override void WriteXml(XmlWriter writer)
        {
            // The element order here decides the order in which UpdateFromXml applies them when
            // reading this output back. Lösungen come after Namensraum and before the last three
            // scalars.
            base.WriteXml(writer);
            writer.WriteElement("Anzeige", this.Anzeige);
            writer.WriteElement("Kurzform", this.Kurzform);
            writer.WriteElement("Name", this.Name);
            writer.WriteElement("Homepage", this.Homepage);
            writer.WriteElement("Domäne", this.Domäne);
            writer.WriteElement("Namensraum", this.Namensraum);
            // When Lösungen is null, the ?. chain yields null for the whole expression, so ToArray
            // is never reached and IncludeElement receives null.
            writer.IncludeElement("Lösungen", this.Lösungen?.Select(x => (global::de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
            writer.WriteElement("AnzahlLösungen", this.AnzahlLösungen);
            writer.WriteElement("VordergrundfarbeInSolutionManager", this.VordergrundfarbeInSolutionManager);
            writer.WriteElement("HintergrundfarbeInSolutionManager", this.HintergrundfarbeInSolutionManager);
        }
        #endregion

        #region ToDataObject

        /// <summary>
        /// Unlike ToDataObject, this leaves out Lösungen, so it never reads the lazy list or
        /// triggers its database query.
        /// </summary>
        public global::de.ixvivia.SolutionManager.Objects.DataObjects.Organisation ToLightWeightDataObject()
        {
            return new global::de.ixvivia.SolutionManager.Objects.DataObjects.Organisation
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Anzeige = this.Anzeige,
                Kurzform = this.Kurzform,
                Name = this.Name,
                Homepage = this.Homepage,
                Domäne = this.Domäne,
                Namensraum = this.Namensraum,
                AnzahlLösungen = this.AnzahlLösungen,
                VordergrundfarbeInSolutionManager = this.VordergrundfarbeInSolutionManager,
                HintergrundfarbeInSolutionManager = this.HintergrundfarbeInSolutionManager,
            };
        }
        /// <summary>
        /// Lösungen become a list of Loids only. A solution without a Loid is skipped, so three
        /// solutions with one lacking a Loid give two Guids.
        /// </summary>
        public global::de.ixvivia.SolutionManager.Objects.DataObjects.Organisation ToDataObject()
        {
            return new global::de.ixvivia.SolutionManager.Objects.DataObjects.Organisation
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Anzeige = this.Anzeige,
                Kurzform = this.Kurzform,
                Name = this.Name,
                Homepage = this.Homepage,
                Domäne = this.Domäne,
                Namensraum = this.Namensraum,
                Lösungen = this.Lösungen?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(),
                AnzahlLösungen = this.AnzahlLösungen,
                VordergrundfarbeInSolutionManager = this.VordergrundfarbeInSolutionManager,
                HintergrundfarbeInSolutionManager = this.HintergrundfarbeInSolutionManager,
            };
        }
        /// <summary>
        /// Copies Loid, timestamps and the scalars, but not Id, SortKey or Lösungen. A null
        /// argument throws at the first line.
        /// </summary>
        public void UpdateFromDataObject(global::de.ixvivia.SolutionManager.Objects.DataObjects.Organisation from)
        {
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.Anzeige = from.Anzeige;
            this.Kurzform = from.Kurzform;
            this.Name = from.Name;
            this.Homepage = from.Homepage;
            this.Domäne = from.Domäne;
            this.Namensraum = from.Namensraum;
            this.AnzahlLösungen = from.AnzahlLösungen;
            this.VordergrundfarbeInSolutionManager = from.VordergrundfarbeInSolutionManager;
            this.HintergrundfarbeInSolutionManager = from.HintergrundfarbeInSolutionManager;
        }
        #endregion

        #region Core

        public override string EntityName => "Organisation";

        public static readonly string TableName = "Organisation";

        /// <summary>
        /// Both arrays are identical here. GetColumnNamesAsString reads only ColumnNames.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Kurzform", "Name", "Homepage", "Domäne", "Namensraum", "AnzahlLösungen", "VordergrundfarbeInSolutionManager", "HintergrundfarbeInSolutionManager" };

        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Kurzform", "Name", "Homepage", "Domäne", "Namensraum", "AnzahlLösungen", "VordergrundfarbeInSolutionManager", "HintergrundfarbeInSolutionManager" };

        /// <summary>
        /// Names the single composition property, the same string used by AddObjectFor, the action
        /// methods and the XML element.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] { "Lösungen" };

        /// <summary>
        /// Anzeige is also the text ToString returns when it is set.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Anzeige";

        /// <summary>
        /// Prefixes and brackets each column, so the prefix "x" gives "x.[Id]" first, and the parts
        /// are joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }
        public static global::de.ixvivia.SolutionManager.Objects.Objects.Organisation NewObject()
        {
            return NewObject<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>();
        }
        /// <summary>
        /// With no attribute name, all organisations are used. Otherwise the named column is
        /// matched against the target's Id, and that Id is null when the target is not an Object.
        /// Objects without an Id are skipped. Each key is the ToString text, a space and the
        /// technical Id text, and ToDictionary throws if two keys coincide.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseId = (inverseAttributeTarget as global::de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>() : ObjectsByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(inverseAttributeName, inverseId))
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        public static IList<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(settings);
        }
        /// <summary>
        /// Returns at most 10 rows, ordered by UpdatedOn and then Id, so repeated calls can page
        /// forward through GetKnownUpToSqlCondition. additionalJoins and additionalConditions go
        /// into the SQL text verbatim. Because of "where 1=1", each condition should begin with
        /// "and".
        /// </summary>
        public static IList<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            return ObjectsUsingSql<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(
            $@"select top 10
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
        }
        public static global::de.ixvivia.SolutionManager.Objects.Objects.Organisation ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(id, settings);
        }
        public static global::de.ixvivia.SolutionManager.Objects.Objects.Organisation ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(loid, settings);
        }
        public static global::de.ixvivia.SolutionManager.Objects.Objects.Organisation OwnObject()
        {
            return OwnObject<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>();
        }
        public static IList<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(columnName, value);
        }
        public static IList<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(columnName, value);
        }
        public static IList<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(columnName, value);
        }
        public static IList<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(columnName, value);
        }
        public static IList<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(columnName, value);
        }
        public static IList<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(columnName, value);
        }
        public static IList<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<global::de.ixvivia.SolutionManager.Objects.Objects.Organisation>(sql, settings);
        }
        /// <summary>
        /// value is cast with "as string", so any value that is not a string reaches LikeCondition
        /// as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof(global::de.ixvivia.SolutionManager.Objects.Objects.Organisation), new de.ixvivia.Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
        }
        /// <summary>
        /// "new" hides the inherited static BuildSelectStatement overloads and fixes the type to
        /// Organisation before delegating.
        /// </summary>
        public static new string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(global::de.ixvivia.SolutionManager.Objects.Objects.Organisation), new de.ixvivia.Charis.Objects.SqlHelper.EqualCondition(new de.ixvivia.Charis.Objects.SqlHelper.EqualColumn(columnName), value));
        }
        public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition)
        {
            return BuildSelectStatement(typeof(global::de.ixvivia.SolutionManager.Objects.Objects.Organisation), condition);
        }
        public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(global::de.ixvivia.SolutionManager.Objects.Objects.Organisation), condition, orderByColumns);
        }
        public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null stays null rather
            // than becoming an empty array.
            return BuildSelectStatement(typeof(global::de.ixvivia.SolutionManager.Objects.Objects.Organisation), condition, orderByColumns == null ? null : new [] {orderByColumns}, name);
        }
        public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(global::de.ixvivia.SolutionManager.Objects.Objects.Organisation), condition, orderByColumns);
        }
        public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(global::de.ixvivia.SolutionManager.Objects.Objects.Organisation), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
