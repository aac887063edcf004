/*
 * Maps one row of the ParameterFürEMailVersand table to a persistent object built on the framework
 * base class Object. Scalar columns live in typed value holders. Two child collections,
 * AnsprechpersonAuswahl and Anhänge, are loaded lazily through the owner column
 * "ParameterFürEMailVersand", and a Templateinhalte list is supplied by the subclass. The
 * overrides pass the same column names to the base class for change tracking, reloads and SQL
 * updates. DeepCopyFrom, UpdateFromXml and UpdateFromDataObject pull state in from another object,
 * an XML node or a data object, while WriteXml and ToDataObject push it out. Bulk changes run
 * between StartQuietMode and StopQuietMode, with the stop in a finally block so an exception
 * cannot leave the object quiet.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Data.Common;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
using DO=de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

// base-object: ParameterFürEMailVersand

namespace de.ixvivia.Assist.Objects.Objects
{
    public abstract class ParameterFürEMailVersandBase : Object
    {
        #region Table
        public static readonly string TableName = "ParameterFürEMailVersand";

        public static readonly string IdentifyingAttributeName = "";

        public override string DbTableName => TableName;

        /// <summary>
        /// Default column list used by GetColumnNamesAsString; it leaves out Inhalt, so rows read
        /// with it have no Inhalt value until the Inhalt getter fetches the full row.
        /// </summary>
        public static readonly string[] ColumnNames = new string[]
            {
                "Id",
                "Loid",
                "CreatedOn",
                "UpdatedOn",
                "SortKey",
                "An",
                "Von",
                "Cc",
                "Betreff",
                "Aufwand",
                "Ticket",
                "EMailVerlaufAnhängen"
            };

        /// <summary>
        /// Full column list, the same as ColumnNames plus Inhalt between Betreff and Aufwand.
        /// </summary>
        public static readonly string[] AllColumnNames = new string[]
            {
                "Id",
                "Loid",
                "CreatedOn",
                "UpdatedOn",
                "SortKey",
                "An",
                "Von",
                "Cc",
                "Betreff",
                "Inhalt",
                "Aufwand",
                "Ticket",
                "EMailVerlaufAnhängen"
            };

        /// <summary>
        /// Qualifies each default column with the alias and brackets, e.g. prefix "x" turns "Id"
        /// into "x.[Id]", and joins the results with ToCommaSeparatedString; Inhalt is never part
        /// of this list.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
            =>
            ColumnNames.Select(name => $"{prefix}.[{name}]").ToList().ToCommaSeparatedString();
        #endregion

        #region CompositionProperties
            /// <summary>
            /// Names the two owned collections whose rows point back through the
            /// "ParameterFürEMailVersand" column; Templateinhalte is not among them.
            /// </summary>
            public static readonly string[] CompositionPropertyNames = new string[]
            {
                "AnsprechpersonAuswahl",
"Anhänge",
            };

            /// <summary>
            /// Caches for the child lists, filled on first property access and set back to null by
            /// RefreshDynamicValues so the next access queries again.
            /// </summary>
            protected IList<AnsprechpersonAuswahl> ansprechpersonAuswahl;

            protected IList<Templateinhalt> templateinhalte;

            protected IList<Ereignisanhang> anhänge;
        #endregion

        #region Composition
        /// <summary>
        /// The subclass supplies the template contents; the Templateinhalte property caches the
        /// returned list.
        /// </summary>
        public abstract IList<Templateinhalt> GetTemplateinhalte();

        /// <summary>
        /// Creates a new child for a grid by attribute name: the two compositions are created bound
        /// to the owner column, Templateinhalte gets a plain new object with no owner link, and any
        /// other name yields null.
        /// </summary>
        public override Object AddObjectFor(String attributeName) {
            switch (attributeName) {
                case "AnsprechpersonAuswahl":
                    return NewComposition<AnsprechpersonAuswahl>("ParameterFürEMailVersand");
                case "Templateinhalte":
                    return NewObject<Templateinhalt>();
                case "Anhänge":
                    return NewComposition<Ereignisanhang>("ParameterFürEMailVersand");
            }

            return null;
        }

        /// <summary>
        /// Each row action below forwards the grid name to the administration UI and returns null;
        /// the grid names must match the attribute names handled in AddObjectFor.
        /// </summary>
        public virtual string TemplateinhaltAusTemplateinhalteÖffnen(IObjectAdministration admin) {
            admin.ActivateSelectedRow("Templateinhalte");
            return null;
        }

        public virtual string TemplateinhaltInTemplateinhalteAnlegen(IObjectAdministration admin) {
            admin.AddRow("Templateinhalte", true);
            return null;
        }

        public virtual string TemplateinhaltAusTemplateinhalteLöschen(IObjectAdministration admin) {
            admin.DeleteSelectedRow("Templateinhalte");
            return null;
        }

        public virtual string AnsprechpersonAuswahlAusAnsprechpersonAuswahlÖffnen(IObjectAdministration admin) {
            admin.ActivateSelectedRow("AnsprechpersonAuswahl");
            return null;
        }

        public virtual string AnsprechpersonAuswahlInAnsprechpersonAuswahlAnlegen(IObjectAdministration admin, ParameterFürAnsprechpersonAuswahl parameter) {
            admin.AddRow("AnsprechpersonAuswahl", true);
            return null;
        }

        public virtual string AnsprechpersonAuswahlAusAnsprechpersonAuswahlLöschen(IObjectAdministration admin) {
            admin.DeleteSelectedRow("AnsprechpersonAuswahl");
            return null;
        }

        public virtual string AnsprechpersonAuswahlAusAnsprechpersonAuswahlNachOben(IObjectAdministration admin) {
            admin.MoveUpSelectedRow("AnsprechpersonAuswahl");
            return null;
        }

        public virtual string AnsprechpersonAuswahlAusAnsprechpersonAuswahlNachUnten(IObjectAdministration admin) {
            admin.MoveDownSelectedRow("AnsprechpersonAuswahl");
            return null;
        }

        public virtual string EreignisanhangAusAnhängeÖffnen(IObjectAdministration admin) {
            admin.ActivateSelectedRow("Anhänge");
            return null;
        }

        public virtual string EreignisanhangInAnhängeAnlegen(IObjectAdministration admin) {
            admin.AddRow("Anhänge", true);
            return null;
        }

        public virtual string EreignisanhangAusAnhängeLöschen(IObjectAdministration admin) {
            admin.DeleteSelectedRow("Anhänge");
            return null;
        }

        public virtual string EreignisanhangAusAnhängeNachOben(IObjectAdministration admin) {
            admin.MoveUpSelectedRow("Anhänge");
            return null;
        }

        public virtual string EreignisanhangAusAnhängeNachUnten(IObjectAdministration admin) {
            admin.MoveDownSelectedRow("Anhänge");
            return null;
        }

        /// <summary>
        /// Counts this object as 1 plus the recursive counts of all children in both compositions,
        /// with a null list adding 0; e.g. two AnsprechpersonAuswahl rows that each count 1 and no
        /// Anhänge give 3. Templateinhalte are not counted.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var result = 1;
            result += AnsprechpersonAuswahl?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
result += Anhänge?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
return result;
        }

        /// <summary>
        /// Copies the base fields, then the scalar values and the Ticket reference (the same Ticket
        /// object, not a copy), then replaces both child collections with fresh copies. The
        /// progress observer is advanced once for this object and passed down to the children. A
        /// null source sets every scalar to null and deletes the children without creating new
        /// ones.
        /// </summary>
        public virtual void DeepCopyFrom(ParameterFürEMailVersand source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            StartQuietMode();
            try
            {
                An = source?.An;
Von = source?.Von;
Cc = source?.Cc;
Betreff = source?.Betreff;
Inhalt = source?.Inhalt;
Aufwand = source?.Aufwand;
Ticket = source?.Ticket;
EMailVerlaufAnhängen = source?.EMailVerlaufAnhängen;
// Existing children are deleted in the database before the copies are written, so the target ends
// up with the source's rows rather than a union of both.
DeleteAllAnsprechpersonAuswahl();
CopyAnsprechpersonAuswahlFrom(source?.AnsprechpersonAuswahl, progressObserver);
DeleteAllAnhänge();
CopyAnhängeFrom(source?.Anhänge, progressObserver);
            } finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Deletes every loaded child row in the database; a null list does nothing. The cached
        /// list itself is not cleared here.
        /// </summary>
        public void DeleteAllAnsprechpersonAuswahl()
        {
            if (AnsprechpersonAuswahl == null)
                return;
            foreach (var comp in AnsprechpersonAuswahl)
            {
                comp.DeleteInDatabase();
            }
        }

        public void DeleteAllAnhänge()
        {
            if (Anhänge == null)
                return;
            foreach (var comp in Anhänge)
            {
                comp.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Each source child becomes a new composition that is deep-copied, then attached to this
        /// object and written with WriteToDatabase(true). The owner is set after DeepCopyFrom, so
        /// it points at this object whatever the copy carried over. A null list does nothing.
        /// </summary>
        public void CopyAnsprechpersonAuswahlFrom(IList<AnsprechpersonAuswahl> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var source in sourceComps)
            {
                var comp = NewComposition<AnsprechpersonAuswahl>("ParameterFürEMailVersand");
                comp.DeepCopyFrom(source, progressObserver);
                comp.ParameterFürEMailVersand = this as ParameterFürEMailVersand;
                comp.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Same steps as CopyAnsprechpersonAuswahlFrom, for the Anhänge rows.
        /// </summary>
        public void CopyAnhängeFrom(IList<Ereignisanhang> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var source in sourceComps)
            {
                var comp = NewComposition<Ereignisanhang>("ParameterFürEMailVersand");
                comp.DeepCopyFrom(source, progressObserver);
                comp.ParameterFürEMailVersand = this as ParameterFürEMailVersand;
                comp.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Loads the base object and then every child of both collections recursively, in quiet
        /// mode. The elapsed time since start, which includes base.DeepLoad, is logged in the
        /// finally block even when loading throws.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id == null)
                {
                }

                if (Loid == null)
                {
                }

                if (CreatedOn == null)
                {
                }

                if (UpdatedOn == null)
                {
                }

                if (SortKey == null)
                {
                }

                if (An == null)
                {
                }

                if (Von == null)
                {
                }

                if (Cc == null)
                {
                }

                if (Betreff == null)
                {
                }

                if (Inhalt == null)
                {
                }

                if (Aufwand == null)
                {
                }

                if (Ticket == null)
                {
                }

                if (EMailVerlaufAnhängen == null)
                {
                }

                // Reading the property here loads the list from the database if it is not cached
                // yet.
                foreach (var comp in AnsprechpersonAuswahl)
                {
                    comp.DeepLoad();
                }

                foreach (var comp in Anhänge)
                {
                    comp.DeepLoad();
                }
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }
        #endregion

        #region Values
        /// <summary>
        /// Value holders for the scalar columns; the public properties below read and write their
        /// _Value.
        /// </summary>
        public StringValue v_An { get; }

        public StringValue v_Von { get; }

        public StringValue v_Cc { get; }

        public StringValue v_Betreff { get; }

        public MemoValue v_Inhalt { get; }

        public IntegerValue v_Aufwand { get; }

        public ReferenceByIdValue<Ticket> v_Ticket { get; }

        public BooleanValue v_EMailVerlaufAnhängen { get; }

        /// <summary>
        /// Each holder is bound to this object and a column name; these strings must match
        /// ColumnNames, because the overrides below look columns up by the same names.
        /// </summary>
        protected ParameterFürEMailVersandBase()
        {
            v_An = new StringValue(this, "An");
            v_Von = new StringValue(this, "Von");
            v_Cc = new StringValue(this, "Cc");
            v_Betreff = new StringValue(this, "Betreff");
            v_Inhalt = new MemoValue(this, "Inhalt");
            v_Aufwand = new IntegerValue(this, "Aufwand");
            // The Ticket reference is held by id; AddUpdateCommandParameters writes v_Ticket.Id
            // rather than the object.
            v_Ticket = new ReferenceByIdValue<Ticket>(this, "Ticket");
            v_EMailVerlaufAnhängen = new BooleanValue(this, "EMailVerlaufAnhängen");
        }

        /// <inheritdoc cref="DataObjects.ParameterFürEMailVersand.An"/>
        public string An
        {
            get => v_An._Value;

            set
            {
                v_An._Value = value;
            }
        }

        /// <inheritdoc cref="DataObjects.ParameterFürEMailVersand.Von"/>
        public string Von
        {
            get => v_Von._Value;

            set
            {
                v_Von._Value = value;
            }
        }

        /// <inheritdoc cref="DataObjects.ParameterFürEMailVersand.Cc"/>
        public string Cc
        {
            get => v_Cc._Value;

            set
            {
                v_Cc._Value = value;
            }
        }

        /// <inheritdoc cref="DataObjects.ParameterFürEMailVersand.Betreff"/>
        public string Betreff
        {
            get => v_Betreff._Value;

            set
            {
                v_Betreff._Value = value;
            }
        }

        /// <inheritdoc cref="DataObjects.ParameterFürEMailVersand.Inhalt"/>
        public string Inhalt
        {
            // Inhalt is not in ColumnNames, so an object read with the default columns has a null
            // holder here. The first read then sets ReadAllColumns, reloads the row and raises
            // OnAmended. Because ReadAllColumns stays true afterwards, a value that is really null
            // in the database is returned without another read.
            get
            {
                if (v_Inhalt._Value != null || ReadAllColumns)
                    return v_Inhalt._Value;
                ReadAllColumns = true;
                ReadFromDatabase();
                OnAmended();
                return v_Inhalt._Value;
            }

            set
            {
                v_Inhalt._Value = value;
            }
        }

        public IList<AnsprechpersonAuswahl> AnsprechpersonAuswahl
        {
            // Loads the AnsprechpersonAuswahl rows whose owner column equals this Id, using this
            // object's database settings, once per cache lifetime.
            get => ansprechpersonAuswahl ??= ObjectsByValue<AnsprechpersonAuswahl>("ParameterFürEMailVersand", Id, DbSettings);
        }

        /// <inheritdoc cref="DataObjects.ParameterFürEMailVersand.Aufwand"/>
        public int? Aufwand
        {
            get => v_Aufwand._Value;

            set
            {
                v_Aufwand._Value = value;
            }
        }

        public IList<Templateinhalt> Templateinhalte
        {
            // Cached with ??=, so if GetTemplateinhalte returns null it is called again on the
            // next access.
            get => templateinhalte ??= GetTemplateinhalte();
        }

        /// <inheritdoc cref="DataObjects.ParameterFürEMailVersand.Ticket"/>
        public Ticket Ticket
        {
            get => v_Ticket._Value;

            set
            {
                // An equal Ticket leaves the holder untouched; only a different value is assigned.
                if (!Equals(v_Ticket._Value, value)) v_Ticket._Value = value;
            }
        }

        public IList<Ereignisanhang> Anhänge
        {
            // Loads the Anhänge rows whose owner column equals this Id, cached until
            // RefreshDynamicValues.
            get => anhänge ??= ObjectsByValue<Ereignisanhang>("ParameterFürEMailVersand", Id, DbSettings);
        }

        /// <inheritdoc cref="DataObjects.ParameterFürEMailVersand.EMailVerlaufAnhängen"/>
        public bool? EMailVerlaufAnhängen
        {
            get => v_EMailVerlaufAnhängen._Value;

            set
            {
                v_EMailVerlaufAnhängen._Value = value;
            }
        }
        #endregion

        #region Dynamic Overrides

        #region Events
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// The object counts as changed if the base reports a change or any of the eight value
        /// holders does; changes inside the child collections are not checked here.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            else if (v_An.IsAmended()) return true;
else if (v_Von.IsAmended()) return true;
else if (v_Cc.IsAmended()) return true;
else if (v_Betreff.IsAmended()) return true;
else if (v_Inhalt.IsAmended()) return true;
else if (v_Aufwand.IsAmended()) return true;
else if (v_Ticket.IsAmended()) return true;
else if (v_EMailVerlaufAnhängen.IsAmended()) return true;
            else return false;
        }

        /// <summary>
        /// Resets all eight holders after the base fields, so every column of this type is covered.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            
            v_An.Reinit();
v_Von.Reinit();
v_Cc.Reinit();
v_Betreff.Reinit();
v_Inhalt.Reinit();
v_Aufwand.Reinit();
v_Ticket.Reinit();
v_EMailVerlaufAnhängen.Reinit();
        }
        #endregion

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// After the base removal, deletes every child of both collections in the database; reading
        /// the properties may query the lists first. Templateinhalte are not deleted.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            if (AnsprechpersonAuswahl != null)
            {
                foreach (var comp in AnsprechpersonAuswahl) comp.DeleteInDatabase();
            }
if (Anhänge != null)
            {
                foreach (var comp in Anhänge) comp.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Dropping the three caches makes the next property access query the children again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            ansprechpersonAuswahl = null;
templateinhalte = null;
anhänge = null;
        }

        /// <summary>
        /// Only keys present in the row are applied, so a row read with ColumnNames leaves the
        /// Inhalt holder unchanged and its lazy read still works.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            if (value.ContainsKey("An")) v_An.AssignValueQuietly(value["An"], "An");
if (value.ContainsKey("Von")) v_Von.AssignValueQuietly(value["Von"], "Von");
if (value.ContainsKey("Cc")) v_Cc.AssignValueQuietly(value["Cc"], "Cc");
if (value.ContainsKey("Betreff")) v_Betreff.AssignValueQuietly(value["Betreff"], "Betreff");
if (value.ContainsKey("Inhalt")) v_Inhalt.AssignValueQuietly(value["Inhalt"], "Inhalt");
if (value.ContainsKey("Aufwand")) v_Aufwand.AssignValueQuietly(value["Aufwand"], "Aufwand");
if (value.ContainsKey("Ticket")) v_Ticket.AssignValueQuietly(value["Ticket"], "Ticket");
if (value.ContainsKey("EMailVerlaufAnhängen")) v_EMailVerlaufAnhängen.AssignValueQuietly(value["EMailVerlaufAnhängen"], "EMailVerlaufAnhängen");
        }

        /// <summary>
        /// Adds the eight columns of this type to the UPDATE statement; AddUpdateCommandParameters
        /// must provide a parameter for each of these names.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "An");
AddUpdateAssignment(assignments, "Von");
AddUpdateAssignment(assignments, "Cc");
AddUpdateAssignment(assignments, "Betreff");
AddUpdateAssignment(assignments, "Inhalt");
AddUpdateAssignment(assignments, "Aufwand");
AddUpdateAssignment(assignments, "Ticket");
AddUpdateAssignment(assignments, "EMailVerlaufAnhängen");
        }

        /// <summary>
        /// Inhalt is read through its getter, so a null Inhalt with ReadAllColumns false causes a
        /// database read before the parameter is built. Ticket is written as the referenced id.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "An", An);
AddDbParameter(parameters, "Von", Von);
AddDbParameter(parameters, "Cc", Cc);
AddDbParameter(parameters, "Betreff", Betreff);
AddDbParameter(parameters, "Inhalt", Inhalt);
AddDbParameter(parameters, "Aufwand", Aufwand);
AddDbParameter(parameters, "Ticket", v_Ticket.Id);
AddDbParameter(parameters, "EMailVerlaufAnhängen", EMailVerlaufAnhängen);
        }

        /// <summary>
        /// Applies the child elements of the node in document order; element names without a case
        /// are ignored. Quiet mode stays on for the whole import and is ended in the finally block.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    var value = child.InnerText;
                    var loid = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                        case "Loid":
                            // An empty Loid becomes null and a malformed one throws; the object is
                            // written to the database immediately, before the remaining elements
                            // are applied.
                            Loid = String.IsNullOrEmpty(value) ? null : new Guid(value);
                            WriteToDatabase();
                            break;
                        case "An":
                            An = value;
                            break;
case "Von":
                            Von = value;
                            break;
case "Cc":
                            Cc = value;
                            break;
case "Betreff":
                            Betreff = value;
                            break;
case "Inhalt":
                            Inhalt = value;
                            break;
case "AnsprechpersonAuswahl":
                            // Snapshot of the current rows. Every row matched or created from the
                            // XML is removed from it, and whatever is left afterwards is deleted.
                            // For example, with rows A and B stored and XML holding A's Loid plus
                            // a row without Loid, A is updated, a new row is created and B is
                            // deleted.
                            var rowsAnsprechpersonAuswahl = AnsprechpersonAuswahl.Cast<Object>().ToList();
foreach (XmlNode xmlRow in child.ChildNodes)
                            {
                                // rowAsString is read here but is not used for
                                // AnsprechpersonAuswahl rows; they are matched only by Loid.
                                // A row without a Loid is created new; Guid.Parse throws for a
                                // malformed one.
                                var rowLoid = xmlRow.GetChildNodeValue("Loid");
                                var rowAsString = xmlRow.GetChildNodeValue("AsString");
                                var loidRow = (string.IsNullOrEmpty(rowLoid) ? null : CompositionByValue<AnsprechpersonAuswahl>("ParameterFürEMailVersand", "Loid", Guid.Parse(rowLoid)))
                                     ?? NewComposition<AnsprechpersonAuswahl>("ParameterFürEMailVersand");
                                rowsAnsprechpersonAuswahl.Remove(loidRow);
                                loidRow.UpdateFromXml(xmlRow);
                                loidRow.ParameterFürEMailVersand = this as ParameterFürEMailVersand;
                                loidRow.WriteToDatabase();
                            }
                            foreach (var notFoundComposition in rowsAnsprechpersonAuswahl) notFoundComposition.DeleteInDatabase();
                            break;
case "Aufwand":
                            // Parsed with the invariant culture, so "12" gives 12 on every locale;
                            // empty gives null and non-numeric text throws.
                            Aufwand = String.IsNullOrEmpty(value) ? null : int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                            break;
case "Ticket":
                            // The Ticket is resolved only when the element has a Loid attribute:
                            // first by Loid, then by the element text in the "Nummer" column.
                            // Without the attribute the reference is set to null even if text is
                            // present.
                            Ticket = !String.IsNullOrEmpty(loid) ? ObjectByValue<Ticket>("Loid", Guid.Parse(loid))
                                 ?? ObjectByValue<Ticket>("Nummer", value) : null;
                            break;
case "Anhänge":
                            // Same synchronisation as for AnsprechpersonAuswahl, but a row without
                            // a matching Loid is next looked up by its Bezeichnung before a new
                            // one is created. For example, a row whose Loid is unknown but whose
                            // Bezeichnung matches a stored attachment updates that attachment.
                            var rowsAnhänge = Anhänge.Cast<Object>().ToList();
foreach (XmlNode xmlRow in child.ChildNodes)
                            {
                                var rowLoid = xmlRow.GetChildNodeValue("Loid");
                                var rowAsString = xmlRow.GetChildNodeValue("Bezeichnung");
                                var loidRow = (string.IsNullOrEmpty(rowLoid) ? null : CompositionByValue<Ereignisanhang>("ParameterFürEMailVersand", "Loid", Guid.Parse(rowLoid)))
                                     ?? CompositionByValue<Ereignisanhang>("ParameterFürEMailVersand", "Bezeichnung", rowAsString)
                                     ?? NewComposition<Ereignisanhang>("ParameterFürEMailVersand");
                                rowsAnhänge.Remove(loidRow);
                                loidRow.UpdateFromXml(xmlRow);
                                loidRow.ParameterFürEMailVersand = this as ParameterFürEMailVersand;
                                loidRow.WriteToDatabase();
                            }
                            foreach (var notFoundComposition in rowsAnhänge) notFoundComposition.DeleteInDatabase();
                            break;
case "EMailVerlaufAnhängen":
                            // bool.Parse accepts "true" or "false" in any case and with
                            // surrounding spaces; empty gives null and anything else, such as "1",
                            // throws.
                            EMailVerlaufAnhängen = String.IsNullOrEmpty(value) ? null : bool.Parse(value);
                            break;
                    }
                }
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Writes the base fields, then the columns and child lists of this type. Templateinhalte
        /// are written here but have no case in UpdateFromXml, so they are skipped when the XML is
        /// read back.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            
            writer.WriteElement("An", An);
writer.WriteElement("Von", Von);
writer.WriteElement("Cc", Cc);
writer.WriteElement("Betreff", Betreff);
// Reading Inhalt may trigger the lazy full-row read.
writer.WriteElement("Inhalt", Inhalt);
writer.IncludeElement("AnsprechpersonAuswahl", AnsprechpersonAuswahl?.Select(x => x).ToArray());
writer.WriteElement("Aufwand", Aufwand);
writer.WriteElement("Templateinhalte", Templateinhalte?.Select(x => x).ToArray());
writer.WriteElement("Ticket", Ticket);
writer.IncludeElement("Anhänge", Anhänge?.Select(x => x).ToArray());
writer.WriteElement("EMailVerlaufAnhängen", EMailVerlaufAnhängen);
        }

        #endregion

        #region Data Objects
        /// <summary>
        /// Flattens the object: child collections and the Ticket become Loid values, and children
        /// without a Loid are left out of the lists. Reading the list properties and Inhalt may
        /// query the database.
        /// </summary>
        public DO.ParameterFürEMailVersand ToDataObject()
        {
            return new DO.ParameterFürEMailVersand
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                An = An,
                Von = Von,
                Cc = Cc,
                Betreff = Betreff,
                Inhalt = Inhalt,
                AnsprechpersonAuswahl = AnsprechpersonAuswahl?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid).ToList(),
                Aufwand = Aufwand,
                Templateinhalte = Templateinhalte?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid).ToList(),
                Ticket = Ticket?.Loid,
                Anhänge = Anhänge?.Where(x => x.Loid != null).Select(x => (Guid) x.Loid).ToList(),
                EMailVerlaufAnhängen = EMailVerlaufAnhängen,
            };
        }

        /// <summary>
        /// Takes over the scalar fields and resolves the Ticket by its Loid; Id, SortKey and the
        /// child lists of the data object are not applied.
        /// </summary>
        public void UpdateFromDataObject(DO.ParameterFürEMailVersand from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            An = from.An;
            Von = from.Von;
            Cc = from.Cc;
            Betreff = from.Betreff;
            Inhalt = from.Inhalt;
            Aufwand = from.Aufwand;
            Ticket = ObjectByLoid<Ticket>(from.Ticket);
            EMailVerlaufAnhängen = from.EMailVerlaufAnhängen;
        }

        /// <summary>
        /// Human-readable name of the entity type.
        /// </summary>
        public override string EntityName => "Parameter für E-Mail Versand";
        #endregion

        #region Collection Handling

        /// <summary>
        /// Creates a new, unsaved instance of the concrete type through the generic base factory.
        /// </summary>
        public static ParameterFürEMailVersand NewObject() => NewObject<ParameterFürEMailVersand>();

        /// <summary>
        /// Builds a lookup from "ToString() plus technical id" to Id. With no inverse attribute it
        /// uses all objects; otherwise only those whose inverse column equals the target's Id, and
        /// a target that is not an Object gives a null id. Objects without Id are skipped, and two
        /// objects with the same key make ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null,
            object inverseAttributeTarget = null)
        {
            var inverseId = (inverseAttributeTarget as Object)?.Id;
            var allObjects = string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects<ParameterFürEMailVersand>()
                : ObjectsByValue<ParameterFürEMailVersand>(inverseAttributeName, inverseId);
            return allObjects
                .Where(x => x.Id != null)
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        #endregion

        #region Queries

        public static IList<ParameterFürEMailVersand> AllObjects(DatabaseSettings settings = null)
            => AllObjects<ParameterFürEMailVersand>(settings);

        /// <summary>
        /// Returns at most 10 rows with the default columns, so Inhalt is loaded lazily. The joins
        /// and conditions are inserted into the SQL text as given, so additionalConditions must
        /// begin with "and" to follow "1=1". Ordering by UpdatedOn and then Id fixes the order of
        /// each batch; the known-up-to condition comes from the base class.
        /// </summary>
        public static IList<ParameterFürEMailVersand> AllObjects(
            string additionalJoins,
            string additionalConditions,
            DateTime? knownUpTo,
            int? knownUpToId)
        {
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
            return ObjectsUsingSql<ParameterFürEMailVersand>(sql);
        }

        /// <summary>
        /// Typed wrappers that bind the generic base lookups to ParameterFürEMailVersand.
        /// </summary>
        public static ParameterFürEMailVersand ObjectById(int? id, DatabaseSettings settings = null)
            => ObjectById<ParameterFürEMailVersand>(id, settings);

        public static ParameterFürEMailVersand ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
            => ObjectByLoid<ParameterFürEMailVersand>(loid, settings);

        public static ParameterFürEMailVersand OwnObject() => OwnObject<ParameterFürEMailVersand>();

        /// <summary>
        /// Each ObjectsByValue overload fixes the value type for the generic equality query on the
        /// given column.
        /// </summary>
        public static IList<ParameterFürEMailVersand> ObjectsByValue(string columnName, bool? value)
            => ObjectsByValue<ParameterFürEMailVersand>(columnName, value);

        public static IList<ParameterFürEMailVersand> ObjectsByValue(string columnName, Guid? value)
            => ObjectsByValue<ParameterFürEMailVersand>(columnName, value);

        public static IList<ParameterFürEMailVersand> ObjectsByValue(string columnName, DateTime? value)
            => ObjectsByValue<ParameterFürEMailVersand>(columnName, value);

        public static IList<ParameterFürEMailVersand> ObjectsByValue(string columnName, int? value)
            => ObjectsByValue<ParameterFürEMailVersand>(columnName, value);

        public static IList<ParameterFürEMailVersand> ObjectsByValue(string columnName, decimal? value)
            => ObjectsByValue<ParameterFürEMailVersand>(columnName, value);

        public static IList<ParameterFürEMailVersand> ObjectsByValue(string columnName, string value)
            => ObjectsByValue<ParameterFürEMailVersand>(columnName, value);

        public static IList<ParameterFürEMailVersand> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
            => ObjectsUsingSql<ParameterFürEMailVersand>(sql, settings);

        /// <summary>
        /// Builds a LIKE query on one column; a non-string value becomes null through the "as
        /// string" cast.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
            => BuildSelectStatement(typeof(ParameterFürEMailVersand), new LikeCondition(columnName, value as string),
                false);

        /// <summary>
        /// Builds an equality query on one column with the given value.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
            => BuildSelectStatement(typeof(ParameterFürEMailVersand), new
                    EqualCondition(new EqualColumn(columnName), value),
                false);

        public static string BuildSelectStatement(SqlCondition condition)
            => BuildSelectStatement(typeof(ParameterFürEMailVersand), condition, null, false);

        public static string BuildSelectStatement(
            SqlCondition condition, OrderByColumn orderByColumns)
            => BuildSelectStatement(typeof(ParameterFürEMailVersand), condition, orderByColumns, null, false);

        /// <summary>
        /// A single order column is wrapped in an array, and null is passed on as no ordering; name
        /// is passed where the other overloads pass null.
        /// </summary>
        public static string BuildSelectStatement(
            SqlCondition condition, OrderByColumn orderByColumns, string name)
            => BuildSelectStatement(typeof(ParameterFürEMailVersand), condition, orderByColumns == null ? null : new[]
            {
                orderByColumns
            }, name, false);

        public static string BuildSelectStatement(
            SqlCondition condition, IList<OrderByColumn> orderByColumns)
            => BuildSelectStatement(typeof(ParameterFürEMailVersand), condition, orderByColumns, null, false);

        /// <summary>
        /// Passes tableNameInSql in the same position that the other overload fills with name.
        /// </summary>
        public static string BuildSelectStatement(
            SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
            => BuildSelectStatement(typeof(ParameterFürEMailVersand), condition, orderByColumns, tableNameInSql, false);
        #endregion
    }
}
