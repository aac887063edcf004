/*
 * Maps one row of the Ereignis table onto typed value holders and keeps that row in step with the
 * database, XML and a flat data object. Each persistent attribute lives in a v_ holder created in
 * the constructor, and the property accessors read and write through it. The same attribute names
 * drive the amendment check, reinit, loading of persistent values, the SQL update assignments and
 * their parameters, so these lists must be changed together. The two memo columns Inhalt and
 * HtmlInhalt are kept out of ColumnNames and fetched lazily by their getters. Computed display
 * values come from abstract Get methods, are cached in protected fields and are cleared by
 * RefreshDynamicValues. Attachments are an owned composition found by their Ereignis
 * back-reference, and the copy, XML import and delete paths create, rewrite or delete them
 * together with the parent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.Abstract;
using System.Reflection;
using de.ixvivia.Charis.Interfaces;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Assist.Objects.Objects
{
    // File: EreignisBase.cs
    public abstract class EreignisBase : Object
    {

        /// <summary>
        /// Cache for the computed Anzeige value; null means it has not been computed yet, or that
        /// GetAnzeige last returned null, so the getter calls GetAnzeige again on the next read.
        /// </summary>
        protected string anzeige = null;
        /// <summary>
        /// Cached attachment list, filled on first access to Anhänge by a query on the Ereignis
        /// back-reference column and set back to null in RefreshDynamicValues so that the next
        /// access queries again.
        /// </summary>
        protected IList<Ereignisanhang> anhänge = null;
        /// <summary>
        /// Cache for ErstelltAmAnzeige; the same null-means-recompute rule applies as for anzeige.
        /// </summary>
        protected string erstelltAmAnzeige = null;
        /// <summary>
        /// Nullable cache for ÖffnenMöglich; if GetÖffnenMöglich returns null the result is not
        /// kept, so every read calls it again until it yields true or false.
        /// </summary>
        protected bool? öffnenMöglich = null;
        /// <summary>
        /// Cache for EMailVersendetAmAnzeige, cleared together with the other computed caches in
        /// RefreshDynamicValues.
        /// </summary>
        protected string eMailVersendetAmAnzeige = null;
        /// <summary>
        /// Nullable cache for KategorisierungErfolgreich; a null result from the abstract getter is
        /// not kept and is recomputed on the next read.
        /// </summary>
        protected bool? kategorisierungErfolgreich = null;

        /// <summary>
        /// Same table name as the static TableName and EntityName further down; all three must
        /// change together if the table is renamed.
        /// </summary>
        public override string DbTableName => "Ereignis";
        /// <summary>
        /// Gets the string representation of the instance.
        /// </summary>
        /// <returns>the string representation</returns>
        public override string ToString()
        {
            // Goes through the cached Anzeige property, so the first ToString call may run the
            // abstract GetAnzeige; when it yields null the base representation is used instead.
            if (this.Anzeige == null)
                return base.ToString();
            return this.Anzeige.ToString();
        }

        /// <summary>
        /// Only the composition name "Anhänge" is handled; it returns a fresh attachment bound
        /// through its "Ereignis" attribute, and any other name returns null so the caller can tell
        /// that nothing was added.
        /// </summary>
        public override Object AddObjectFor(String attributeName)
        {
            // The case label must match the entry in CompositionPropertyNames and the property
            // name Anhänge.
            switch (attributeName)
            {
                case "Anhänge":
                    return NewComposition<Ereignisanhang>("Ereignis");

                default:
                    return null;
            }
        }

        /// <summary>
        /// Prepare Request.
        /// </summary>
        /// <returns></returns>
        public abstract bool EmpfangsbestätigungVersenden_PrepareParameter(IObjectAdministration admin, ParameterFürEMailVersand parameter);

        /// <summary>
        /// Request.
        /// </summary>
        /// <returns></returns>
        public abstract string EmpfangsbestätigungVersenden(IObjectAdministration admin, ParameterFürEMailVersand parameter);

        /// <summary>
        /// Prepare Request.
        /// </summary>
        /// <returns></returns>
        public abstract bool RückmeldungVersenden_PrepareParameter(IObjectAdministration admin, ParameterFürEMailVersand parameter);

        /// <summary>
        /// Request.
        /// </summary>
        /// <returns></returns>
        public abstract string RückmeldungVersenden(IObjectAdministration admin, ParameterFürEMailVersand parameter);

        /// <summary>
        /// Computes the value of the ComputedFieldAttribut Anzeige.
        /// </summary>
        public abstract string GetAnzeige();

        /// <summary>
        /// Computes the value of the ComputedFieldAttribut ErstelltAmAnzeige.
        /// </summary>
        public abstract string GetErstelltAmAnzeige();

        /// <summary>
        /// Computes the value of the ComputedFieldAttribut ÖffnenMöglich.
        /// </summary>
        public abstract bool? GetÖffnenMöglich();

        /// <summary>
        /// Computes the value of the ComputedFieldAttribut EMailVersendetAmAnzeige.
        /// </summary>
        public abstract string GetEMailVersendetAmAnzeige();

        /// <summary>
        /// Computes the value of the ComputedFieldAttribut KategorisierungErfolgreich.
        /// </summary>
        public abstract bool? GetKategorisierungErfolgreich();

        /// <summary>
        /// Opens the ErgebnisAnhang.
        /// </summary>
        /// <returns></returns>
        public virtual string ErgebnisanhangAusEreignisanhängeÖffnen(IObjectAdministration admin)
        {
            // Marks the selected row of the "Ereignisanhänge" list as active through the
            // administration object; the null result means no message is handed back to the
            // caller.
            admin.ActivateSelectedRow("Ereignisanhänge");
            return null;
        }

        /// <summary>
        /// Counts this event plus whatever each attachment reports for itself. For example, three
        /// attachments that each return 1 give 1 + 3 = 4; with no attachments the result is 1.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var result = 1;
            // A null attachment list adds nothing, so the count never drops below 1.
            result += this.Anhänge == null ? 0 : this.Anhänge.Sum(x => x.GetCompositionObjectsCount());
            return result;
        }

        /// <summary>
        /// Copies the base state first and then the attributes of this type inside quiet mode,
        /// finally replacing all attachments with copies of the source's attachments. Ticket is not
        /// among the copied attributes, so the target keeps its own Ticket.
        /// </summary>
        public virtual void DeepCopyFrom(Ereignis source, ProgressObserver progressObserver = null)
        {
            // Reports one step for this event before any copying; each attachment copy receives
            // the same observer, so it can report its own steps. A null source only produces a
            // null message here.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);
            // Quiet mode is stopped in the finally block, so an exception while copying or writing
            // attachments never leaves the object stuck in quiet mode.
            this.StartQuietMode();
            try
            {
                // The null-conditional reads mean each of these attributes is set to null when no
                // source is given.
                this.Typ = source?.Typ;
                this.ErstelltVon = source?.ErstelltVon;
                this.OrganisationAnzeige = source?.OrganisationAnzeige;
                this.LösungAnzeige = source?.LösungAnzeige;
                this.Inhalt = source?.Inhalt;
                this.HtmlInhalt = source?.HtmlInhalt;
                this.NachrichtenId = source?.NachrichtenId;
                this.Aufwand = source?.Aufwand;
                this.EMailVon = source?.EMailVon;
                this.EMailAn = source?.EMailAn;
                this.EMailCC = source?.EMailCC;
                this.EMailBetreff = source?.EMailBetreff;
                this.EMailZuVersenden = source?.EMailZuVersenden;
                this.EMailVersendetAm = source?.EMailVersendetAm;
                this.EMailZuVersendenError = source?.EMailZuVersendenError;
                this.EMailMessageId = source?.EMailMessageId;
                this.Hintergrundfarbe = source?.Hintergrundfarbe;
                this.Vordergrundfarbe = source?.Vordergrundfarbe;
                this.IstFakturiert = source?.IstFakturiert;
                this.IstGutgeschrieben = source?.IstGutgeschrieben;
                this.IstBehandelt = source?.IstBehandelt;
                this.Templateinhalt = source?.Templateinhalt;
                // Existing attachments are deleted in the database before the copies are written,
                // so the target ends up with exactly the source's attachments instead of a merge
                // of both sets.
                this.DeleteAllAnhänge();
                this.CopyAnhängeFrom(source?.Anhänge, progressObserver);
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        /// <summary>
        /// Deletes each attachment row through its own DeleteInDatabase; the cached list in anhänge
        /// is not cleared here and still holds the deleted objects until the next refresh.
        /// </summary>
        public void DeleteAllAnhänge()
        {
            // A null list means there is nothing to delete, so the method simply returns.
            if (this.Anhänge == null) return;
            foreach (var item in this.Anhänge)
            {
                item.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Creates one new attachment per source attachment, deep-copies it, points it at this
        /// event and saves it immediately; a null source list copies nothing.
        /// </summary>
        public void CopyAnhängeFrom(IList<Ereignisanhang> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null) return;
            foreach (var sourceComp in sourceComps)
            {
                var targetComp = this.NewComposition<Ereignisanhang>("Ereignis");
                targetComp.DeepCopyFrom(sourceComp, progressObserver);
                // The back-reference is assigned after DeepCopyFrom, so the saved copy belongs to
                // this event whatever the copy step assigned to it.
                targetComp.Ereignis = this as Ereignis;
                // Each copy is written right away, one database write per attachment, not in a
                // batch when the parent is saved.
                targetComp.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Forces every reference and every column of this event, and then every attachment, to be
        /// read now, so that the object can be used later without further lazy database access. The
        /// time this takes is logged.
        /// </summary>
        public override void DeepLoad()
        {
            // Taken before the base load so that the logged duration covers the whole deep load.
            var callTime = DateTime.Now;

            // The base part is loaded before quiet mode starts; only the reads of this type's own
            // properties run in quiet mode.
            base.DeepLoad();

            this.StartQuietMode();
            try
            {
                // Reading each property is the point, because the getters load referenced objects
                // and trigger the full-column read for Inhalt and HtmlInhalt.
                _ = this.Id;
                _ = this.Loid;
                _ = this.CreatedOn;
                _ = this.UpdatedOn;
                _ = this.SortKey;
                _ = this.Ticket;
                _ = this.Typ;
                _ = this.ErstelltVon;
                _ = this.OrganisationAnzeige;
                _ = this.LösungAnzeige;
                _ = this.Inhalt;
                _ = this.HtmlInhalt;
                _ = this.NachrichtenId;
                _ = this.Aufwand;
                _ = this.EMailVon;
                _ = this.EMailAn;
                _ = this.EMailCC;
                _ = this.EMailBetreff;
                _ = this.EMailZuVersenden;
                _ = this.EMailVersendetAm;
                _ = this.EMailZuVersendenError;
                _ = this.EMailMessageId;
                _ = this.Hintergrundfarbe;
                _ = this.Vordergrundfarbe;
                _ = this.IstFakturiert;
                _ = this.IstGutgeschrieben;
                _ = this.IstBehandelt;
                _ = this.Templateinhalt;

                // Each attachment loads its own references and columns, so the deep load reaches
                // the whole composition tree.
                foreach (var composition in this.Anhänge)
                {
                    composition.DeepLoad();
                }
            }
            finally
            {
                // Runs even when a read throws, so quiet mode is always ended and the duration is
                // still logged with the object's display text.
                this.StopQuietMode();
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), callTime, ToString());
            }
        }

        /// <summary>
        /// Creates one value holder per persistent attribute. The name given to each holder is the
        /// column name used by ColumnNames, UpdateObjectFromPersistentValues, AddUpdateAssignments
        /// and AddUpdateCommandParameters, so a new attribute needs a holder here and an entry in
        /// each of those places.
        /// </summary>
        protected EreignisBase()
        {

            this.v_Ticket = new ReferenceByIdValue<Ticket>(this, "Ticket");
            this.v_Typ = new ReferenceByIdValue<Ereignistyp>(this, "Typ");
            this.v_ErstelltVon = new ReferenceByIdValue<User>(this, "ErstelltVon");
            this.v_OrganisationAnzeige = new StringValue(this, "OrganisationAnzeige");
            this.v_LösungAnzeige = new StringValue(this, "LösungAnzeige");
            // Inhalt and HtmlInhalt use memo holders and are absent from ColumnNames, which is why
            // their getters fetch them separately.
            this.v_Inhalt = new MemoValue(this, "Inhalt");
            this.v_HtmlInhalt = new MemoValue(this, "HtmlInhalt");
            this.v_NachrichtenId = new StringValue(this, "NachrichtenId");
            this.v_Aufwand = new IntegerValue(this, "Aufwand");
            this.v_EMailVon = new StringValue(this, "EMailVon");
            this.v_EMailAn = new StringValue(this, "EMailAn");
            this.v_EMailCC = new StringValue(this, "EMailCC");
            this.v_EMailBetreff = new StringValue(this, "EMailBetreff");
            this.v_EMailZuVersenden = new BooleanValue(this, "EMailZuVersenden");
            this.v_EMailVersendetAm = new InstantValue(this, "EMailVersendetAm");
            this.v_EMailZuVersendenError = new StringValue(this, "EMailZuVersendenError");
            this.v_EMailMessageId = new StringValue(this, "EMailMessageId");
            this.v_Hintergrundfarbe = new StringValue(this, "Hintergrundfarbe");
            this.v_Vordergrundfarbe = new StringValue(this, "Vordergrundfarbe");
            this.v_IstFakturiert = new BooleanValue(this, "IstFakturiert");
            this.v_IstGutgeschrieben = new BooleanValue(this, "IstGutgeschrieben");
            this.v_IstBehandelt = new BooleanValue(this, "IstBehandelt");
            this.v_Templateinhalt = new ReferenceByIdValue<Templateinhalt>(this, "Templateinhalt");
        }

        /// <summary>
        /// gets the value of the ComputedFieldAttribut Anzeige.
        /// </summary>
        public String Anzeige
        {
            // Computed once through the abstract GetAnzeige and then served from the field until
            // RefreshDynamicValues clears it; a null result is not cached.
            get => this.anzeige ?? (this.anzeige = this.GetAnzeige());
        }

        /// <summary>
        /// Gets or sets the value of the attribute Ticket.
        /// </summary>
        public Ticket Ticket
        {
            // The holder resolves the stored id to a Ticket object; the setter writes only when
            // the value really changes.
            get => this.v_Ticket._Value;
            set
            {
                // Equal references are skipped, so the holder's setter runs only on a real change;
                // the same guard is used for Typ, ErstelltVon and Templateinhalt, while the plain
                // value properties assign unconditionally.
                if (!object.Equals(this.v_Ticket._Value, value))
                    this.v_Ticket._Value = value;
            }
        }
        public ReferenceByIdValue<Ticket> v_Ticket { get; }

        /// <summary>
        /// Gets or sets the value of the attribute Typ.
        /// </summary>
        public Ereignistyp Typ
        {
            // Resolves the stored Ereignistyp id through the reference holder; the setter below
            // again skips equal values.
            get => this.v_Typ._Value;
            set
            {
                if (!object.Equals(this.v_Typ._Value, value))
                    this.v_Typ._Value = value;
            }
        }
        public ReferenceByIdValue<Ereignistyp> v_Typ { get; }

        /// <summary>
        /// gets the value of the ComputedFieldAttribut Anhänge.
        /// </summary>
        public IList<Ereignisanhang> Anhänge => this.anhänge ?? (this.anhänge = ObjectsByValue<Ereignisanhang>("Ereignis", this.Id, this.DbSettings));

        /// <summary>
        /// Gets or sets the value of the attribute ErstelltVon.
        /// </summary>
        public User ErstelltVon
        {
            // Resolves the stored User id; UpdateFromXml fills this reference only from a Loid
            // attribute, never from inner text.
            get => this.v_ErstelltVon._Value;
            set
            {
                if (!object.Equals(this.v_ErstelltVon._Value, value))
                    this.v_ErstelltVon._Value = value;
            }
        }
        public ReferenceByIdValue<User> v_ErstelltVon { get; }

        /// <summary>
        /// Gets or sets the value of the attribute OrganisationAnzeige.
        /// </summary>
        public String OrganisationAnzeige
        {
            // Plain string attribute; the setter always assigns, even when the value is unchanged.
            get => this.v_OrganisationAnzeige._Value;
            set { this.v_OrganisationAnzeige._Value = value; }
        }
        public StringValue v_OrganisationAnzeige { get; }

        /// <summary>
        /// Gets or sets the value of the attribute LösungAnzeige.
        /// </summary>
        public String LösungAnzeige
        {
            get => this.v_LösungAnzeige._Value;
            set { this.v_LösungAnzeige._Value = value; }
        }
        public StringValue v_LösungAnzeige { get; }

        /// <summary>
        /// Gets or sets the value of the attribute Inhalt.
        /// </summary>
        public String Inhalt
        {
            // Loads the memo column on demand: a value already present is returned as is;
            // otherwise a full-column read happens once per object.
            get
            {
                // A non-null value, loaded or set by code, is returned without touching the
                // database.
                if (this.v_Inhalt._Value != null)
                    return this.v_Inhalt._Value;
                // When all columns have already been read, a null here is the real stored value,
                // so the method returns it instead of reading again on every access.
                if (this.ReadAllColumns)
                    return this.v_Inhalt._Value;
                // The flag is set before the read, so the read happens at most once even if the
                // column stays null, and the same read also serves HtmlInhalt.
                this.ReadAllColumns = true;
                this.ReadFromDatabase();
                // Signals the change after the read, which also reaches the owning Ticket through
                // the OnAmended override.
                OnAmended();
                return this.v_Inhalt._Value;
            }
            set { this.v_Inhalt._Value = value; }
        }
        public MemoValue v_Inhalt { get; }

        /// <summary>
        /// Gets or sets the value of the attribute HtmlInhalt.
        /// </summary>
        public String HtmlInhalt
        {
            // Same on-demand loading as Inhalt; once one of the two getters has read all columns,
            // the other one finds ReadAllColumns set and never reads again.
            get
            {
                if (this.v_HtmlInhalt._Value != null)
                    return this.v_HtmlInhalt._Value;
                if (this.ReadAllColumns)
                    return this.v_HtmlInhalt._Value;
                // Setting this flag also stops the Inhalt getter from reading a second time.
                this.ReadAllColumns = true;
                this.ReadFromDatabase();
                OnAmended();
                return this.v_HtmlInhalt._Value;
            }
            set { this.v_HtmlInhalt._Value = value; }
        }
        public MemoValue v_HtmlInhalt { get; }

        /// <summary>
        /// gets the value of the ComputedFieldAttribut ErstelltAmAnzeige.
        /// </summary>
        public String ErstelltAmAnzeige
        {
            // Cached result of the abstract GetErstelltAmAnzeige; a null result is recomputed on
            // every read.
            get => this.erstelltAmAnzeige ?? (this.erstelltAmAnzeige = this.GetErstelltAmAnzeige());
        }

        /// <summary>
        /// gets the value of the ComputedFieldAttribut ÖffnenMöglich.
        /// </summary>
        public bool? ÖffnenMöglich
        {
            // The ?? operator on a bool? recomputes only while the cache is null; a cached false
            // is kept and not recomputed.
            get => this.öffnenMöglich ?? (this.öffnenMöglich = this.GetÖffnenMöglich());
        }

        /// <summary>
        /// Gets or sets the value of the attribute NachrichtenId.
        /// </summary>
        public String NachrichtenId
        {
            // Plain string attribute stored in the NachrichtenId column.
            get => this.v_NachrichtenId._Value;
            set { this.v_NachrichtenId._Value = value; }
        }
        public StringValue v_NachrichtenId { get; }

        /// <summary>
        /// Gets or sets the value of the attribute Aufwand.
        /// </summary>
        public Int32? Aufwand
        {
            // Nullable integer; UpdateFromXml parses it with the invariant culture and maps empty
            // text to null.
            get => this.v_Aufwand._Value;
            set { this.v_Aufwand._Value = value; }
        }
        public IntegerValue v_Aufwand { get; }

        /// <summary>
        /// Gets or sets the value of the attribute EMailVon.
        /// </summary>
        public String EMailVon
        {
            // Plain string attribute; the four EMail address and subject attributes below follow
            // the same pattern.
            get => this.v_EMailVon._Value;
            set { this.v_EMailVon._Value = value; }
        }
        public StringValue v_EMailVon { get; }

        /// <summary>
        /// Gets or sets the value of the attribute EMailAn.
        /// </summary>
        public String EMailAn
        {
            get => this.v_EMailAn._Value;
            set { this.v_EMailAn._Value = value; }
        }
        public StringValue v_EMailAn { get; }

        /// <summary>
        /// Gets or sets the value of the attribute EMailCC.
        /// </summary>
        public String EMailCC
        {
            get => this.v_EMailCC._Value;
            set { this.v_EMailCC._Value = value; }
        }
        public StringValue v_EMailCC { get; }

        /// <summary>
        /// Gets or sets the value of the attribute EMailBetreff.
        /// </summary>
        public String EMailBetreff
        {
            get => this.v_EMailBetreff._Value;
            set { this.v_EMailBetreff._Value = value; }
        }
        public StringValue v_EMailBetreff { get; }

        /// <summary>
        /// Gets or sets the value of the attribute EMailZuVersenden.
        /// </summary>
        public Boolean? EMailZuVersenden
        {
            // Nullable flag; a null value is kept separate from false both in XML and in the data
            // object.
            get => this.v_EMailZuVersenden._Value;
            set { this.v_EMailZuVersenden._Value = value; }
        }
        public BooleanValue v_EMailZuVersenden { get; }

        /// <summary>
        /// Gets or sets the value of the attribute EMailVersendetAm.
        /// </summary>
        public DateTime? EMailVersendetAm
        {
            // Nullable timestamp held by an InstantValue; UpdateFromXml parses it with the
            // invariant culture.
            get => this.v_EMailVersendetAm._Value;
            set { this.v_EMailVersendetAm._Value = value; }
        }
        public InstantValue v_EMailVersendetAm { get; }

        /// <summary>
        /// gets the value of the ComputedFieldAttribut EMailVersendetAmAnzeige.
        /// </summary>
        public String EMailVersendetAmAnzeige
        {
            // Cached result of the abstract GetEMailVersendetAmAnzeige; it is not refreshed when
            // EMailVersendetAm is set, only when RefreshDynamicValues clears the cache.
            get => this.eMailVersendetAmAnzeige ?? (this.eMailVersendetAmAnzeige = this.GetEMailVersendetAmAnzeige());
        }

        /// <summary>
        /// Gets or sets the value of the attribute EMailZuVersendenError.
        /// </summary>
        public String EMailZuVersendenError
        {
            // Plain string attribute stored in the EMailZuVersendenError column.
            get => this.v_EMailZuVersendenError._Value;
            set { this.v_EMailZuVersendenError._Value = value; }
        }
        public StringValue v_EMailZuVersendenError { get; }

        /// <summary>
        /// Gets or sets the value of the attribute EMailMessageId.
        /// </summary>
        public String EMailMessageId
        {
            // Plain string attribute stored in the EMailMessageId column.
            get => this.v_EMailMessageId._Value;
            set { this.v_EMailMessageId._Value = value; }
        }
        public StringValue v_EMailMessageId { get; }

        /// <summary>
        /// Gets or sets the value of the attribute Hintergrundfarbe.
        /// </summary>
        public String Hintergrundfarbe
        {
            // Stored as free text; nothing in this class checks its format.
            get => this.v_Hintergrundfarbe._Value;
            set { this.v_Hintergrundfarbe._Value = value; }
        }
        public StringValue v_Hintergrundfarbe { get; }

        /// <summary>
        /// Gets or sets the value of the attribute Vordergrundfarbe.
        /// </summary>
        public String Vordergrundfarbe
        {
            // Stored as free text, just like Hintergrundfarbe.
            get => this.v_Vordergrundfarbe._Value;
            set { this.v_Vordergrundfarbe._Value = value; }
        }
        public StringValue v_Vordergrundfarbe { get; }

        /// <summary>
        /// Gets or sets the value of the attribute IstFakturiert.
        /// </summary>
        public Boolean? IstFakturiert
        {
            // Nullable flag, written to and read from the IstFakturiert column.
            get => this.v_IstFakturiert._Value;
            set { this.v_IstFakturiert._Value = value; }
        }
        public BooleanValue v_IstFakturiert { get; }

        /// <summary>
        /// Gets or sets the value of the attribute IstGutgeschrieben.
        /// </summary>
        public Boolean? IstGutgeschrieben
        {
            // Nullable flag, written to and read from the IstGutgeschrieben column.
            get => this.v_IstGutgeschrieben._Value;
            set { this.v_IstGutgeschrieben._Value = value; }
        }
        public BooleanValue v_IstGutgeschrieben { get; }

        /// <summary>
        /// Gets or sets the value of the attribute IstBehandelt.
        /// </summary>
        public Boolean? IstBehandelt
        {
            // Nullable flag, written to and read from the IstBehandelt column.
            get => this.v_IstBehandelt._Value;
            set { this.v_IstBehandelt._Value = value; }
        }
        public BooleanValue v_IstBehandelt { get; }

        /// <summary>
        /// gets the value of the ComputedFieldAttribut KategorisierungErfolgreich.
        /// </summary>
        public bool? KategorisierungErfolgreich
        {
            // Cached result of the abstract GetKategorisierungErfolgreich; a null result is not
            // kept and is recomputed on the next read.
            get => this.kategorisierungErfolgreich ?? (this.kategorisierungErfolgreich = this.GetKategorisierungErfolgreich());
        }

        /// <summary>
        /// Gets or sets the value of the attribute Templateinhalt.
        /// </summary>
        public Templateinhalt Templateinhalt
        {
            // Resolves the stored Templateinhalt id; UpdateFromXml falls back to a lookup by its
            // Anzeige column.
            get => this.v_Templateinhalt._Value;
            set
            {
                // Skips equal values, as the other reference setters do.
                if (!object.Equals(this.v_Templateinhalt._Value, value))
                    this.v_Templateinhalt._Value = value;
            }
        }
        public ReferenceByIdValue<Templateinhalt> v_Templateinhalt { get; }

        /// <summary>
        /// Is called when the object has been amended.
        /// </summary>
        public override void OnAmended()
        {
            // After the base handling, the owning Ticket is told as well, so a change to an event
            // counts as a change to its ticket; no Ticket means nothing is propagated.
            base.OnAmended();
            this.Ticket?.OnAmended();
        }

        /// <summary>
        /// Checks whether the object is amended.
        /// </summary>
        /// <returns>true if object is amended</returns>
        public override bool IsAmended()
        {
            // Returns on the first amended value. Attachments are not checked here, so a change
            // only inside an attachment does not make the event itself count as amended.
            if (base.IsAmended()) return true;
            if (this.v_Ticket.IsAmended()) return true;
            if (this.v_Typ.IsAmended()) return true;
            if (this.v_ErstelltVon.IsAmended()) return true;
            if (this.v_OrganisationAnzeige.IsAmended()) return true;
            if (this.v_LösungAnzeige.IsAmended()) return true;
            if (this.v_Inhalt.IsAmended()) return true;
            if (this.v_HtmlInhalt.IsAmended()) return true;
            if (this.v_NachrichtenId.IsAmended()) return true;
            if (this.v_Aufwand.IsAmended()) return true;
            if (this.v_EMailVon.IsAmended()) return true;
            if (this.v_EMailAn.IsAmended()) return true;
            if (this.v_EMailCC.IsAmended()) return true;
            if (this.v_EMailBetreff.IsAmended()) return true;
            if (this.v_EMailZuVersenden.IsAmended()) return true;
            if (this.v_EMailVersendetAm.IsAmended()) return true;
            if (this.v_EMailZuVersendenError.IsAmended()) return true;
            if (this.v_EMailMessageId.IsAmended()) return true;
            if (this.v_Hintergrundfarbe.IsAmended()) return true;
            if (this.v_Vordergrundfarbe.IsAmended()) return true;
            if (this.v_IstFakturiert.IsAmended()) return true;
            if (this.v_IstGutgeschrieben.IsAmended()) return true;
            if (this.v_IstBehandelt.IsAmended()) return true;
            if (this.v_Templateinhalt.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Reinits all values according to their persistent states.
        /// Do nothing if not previously read from database.
        /// </summary>
        public override void ReinitValues()
        {
            // Resets each holder to its persistent state in the same order as the constructor; the
            // computed caches are not touched here.
            base.ReinitValues();
            this.v_Ticket.Reinit();
            this.v_Typ.Reinit();
            this.v_ErstelltVon.Reinit();
            this.v_OrganisationAnzeige.Reinit();
            this.v_LösungAnzeige.Reinit();
            this.v_Inhalt.Reinit();
            this.v_HtmlInhalt.Reinit();
            this.v_NachrichtenId.Reinit();
            this.v_Aufwand.Reinit();
            this.v_EMailVon.Reinit();
            this.v_EMailAn.Reinit();
            this.v_EMailCC.Reinit();
            this.v_EMailBetreff.Reinit();
            this.v_EMailZuVersenden.Reinit();
            this.v_EMailVersendetAm.Reinit();
            this.v_EMailZuVersendenError.Reinit();
            this.v_EMailMessageId.Reinit();
            this.v_Hintergrundfarbe.Reinit();
            this.v_Vordergrundfarbe.Reinit();
            this.v_IstFakturiert.Reinit();
            this.v_IstGutgeschrieben.Reinit();
            this.v_IstBehandelt.Reinit();
            this.v_Templateinhalt.Reinit();
        }

        /// <summary>
        /// Reinits all transient values of this object.
        /// Do nothing if not previously read from database.
        /// </summary>
        public override void ResetTransientValues()
        {
            // Ereignis adds no transient values, so only the base reset runs.
            base.ResetTransientValues();
        }

        /// <summary>
        /// writes the state of this instance (if single-valued compositions) to the database.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            // Ereignis has no single-valued compositions of its own, so only the base write runs.
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// deletes this instance's compositions.
        /// </summary>
        protected override void DeleteCompositions()
        {
            // After the base step, every attachment row is deleted one by one; a null list skips
            // this step.
            base.DeleteCompositions();
            if (this.Anhänge != null) foreach (Ereignisanhang comp1 in this.Anhänge) comp1.DeleteInDatabase();
        }

        /// <summary>
        /// Refreshes all dynamic values, including those of inverse compositions in memory.
        /// Does not refresh associated objects; use Object.IsChanged() to determine whether
        /// associated objects must be refreshed.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            // Dropping the caches makes the next read of each computed property call its Get
            // method again and makes Anhänge query the database again.
            base.RefreshDynamicValues();
            this.anzeige = null;
            this.anhänge = null;
            this.erstelltAmAnzeige = null;
            this.öffnenMöglich = null;
            this.eMailVersendetAmAnzeige = null;
            this.kategorisierungErfolgreich = null;
            // The owning Ticket is refreshed too, so the ticket's view stays in line with its
            // refreshed event.
            this.Ticket?.Refresh();
        }

        /// <summary>
        /// Updates this instance from the isPersistent map.
        /// </summary>
        /// <param name="value"></param>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            // Only keys present in the map are assigned, so a partial row (for example one read
            // without the memo columns) leaves the other values as they are instead of setting
            // them to null.
            base.UpdateObjectFromPersistentValues(value);
            // AssignValueQuietly receives the raw column value, for a reference the stored id,
            // along with the column name.
            if (value.ContainsKey("Ticket")) this.v_Ticket.AssignValueQuietly(value["Ticket"], "Ticket");
            if (value.ContainsKey("Typ")) this.v_Typ.AssignValueQuietly(value["Typ"], "Typ");
            if (value.ContainsKey("ErstelltVon")) this.v_ErstelltVon.AssignValueQuietly(value["ErstelltVon"], "ErstelltVon");
            if (value.ContainsKey("OrganisationAnzeige")) this.v_OrganisationAnzeige.AssignValueQuietly(value["OrganisationAnzeige"], "OrganisationAnzeige");
            if (value.ContainsKey("LösungAnzeige")) this.v_LösungAnzeige.AssignValueQuietly(value["LösungAnzeige"], "LösungAnzeige");
            if (value.ContainsKey("Inhalt")) this.v_Inhalt.AssignValueQuietly(value["Inhalt"], "Inhalt");
            if (value.ContainsKey("HtmlInhalt")) this.v_HtmlInhalt.AssignValueQuietly(value["HtmlInhalt"], "HtmlInhalt");
            if (value.ContainsKey("NachrichtenId")) this.v_NachrichtenId.AssignValueQuietly(value["NachrichtenId"], "NachrichtenId");
            if (value.ContainsKey("Aufwand")) this.v_Aufwand.AssignValueQuietly(value["Aufwand"], "Aufwand");
            if (value.ContainsKey("EMailVon")) this.v_EMailVon.AssignValueQuietly(value["EMailVon"], "EMailVon");
            if (value.ContainsKey("EMailAn")) this.v_EMailAn.AssignValueQuietly(value["EMailAn"], "EMailAn");
            if (value.ContainsKey("EMailCC")) this.v_EMailCC.AssignValueQuietly(value["EMailCC"], "EMailCC");
            if (value.ContainsKey("EMailBetreff")) this.v_EMailBetreff.AssignValueQuietly(value["EMailBetreff"], "EMailBetreff");
            if (value.ContainsKey("EMailZuVersenden")) this.v_EMailZuVersenden.AssignValueQuietly(value["EMailZuVersenden"], "EMailZuVersenden");
            if (value.ContainsKey("EMailVersendetAm")) this.v_EMailVersendetAm.AssignValueQuietly(value["EMailVersendetAm"], "EMailVersendetAm");
            if (value.ContainsKey("EMailZuVersendenError")) this.v_EMailZuVersendenError.AssignValueQuietly(value["EMailZuVersendenError"], "EMailZuVersendenError");
            if (value.ContainsKey("EMailMessageId")) this.v_EMailMessageId.AssignValueQuietly(value["EMailMessageId"], "EMailMessageId");
            if (value.ContainsKey("Hintergrundfarbe")) this.v_Hintergrundfarbe.AssignValueQuietly(value["Hintergrundfarbe"], "Hintergrundfarbe");
            if (value.ContainsKey("Vordergrundfarbe")) this.v_Vordergrundfarbe.AssignValueQuietly(value["Vordergrundfarbe"], "Vordergrundfarbe");
            if (value.ContainsKey("IstFakturiert")) this.v_IstFakturiert.AssignValueQuietly(value["IstFakturiert"], "IstFakturiert");
            if (value.ContainsKey("IstGutgeschrieben")) this.v_IstGutgeschrieben.AssignValueQuietly(value["IstGutgeschrieben"], "IstGutgeschrieben");
            if (value.ContainsKey("IstBehandelt")) this.v_IstBehandelt.AssignValueQuietly(value["IstBehandelt"], "IstBehandelt");
            if (value.ContainsKey("Templateinhalt")) this.v_Templateinhalt.AssignValueQuietly(value["Templateinhalt"], "Templateinhalt");
        }

        /// <summary>
        /// Adds sql assignments of all values to update to given list.
        /// </summary>
        /// <param name="assignments"></param>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            // Adds one assignment per column name; the set of names must match the parameters
            // added in AddUpdateCommandParameters.
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Ticket");
            AddUpdateAssignment(assignments, "Typ");
            AddUpdateAssignment(assignments, "ErstelltVon");
            AddUpdateAssignment(assignments, "OrganisationAnzeige");
            AddUpdateAssignment(assignments, "LösungAnzeige");
            // The memo columns are included in every update, so their parameter values must hold
            // the real text; see the getter use in AddUpdateCommandParameters.
            AddUpdateAssignment(assignments, "Inhalt");
            AddUpdateAssignment(assignments, "HtmlInhalt");
            AddUpdateAssignment(assignments, "NachrichtenId");
            AddUpdateAssignment(assignments, "Aufwand");
            AddUpdateAssignment(assignments, "EMailVon");
            AddUpdateAssignment(assignments, "EMailAn");
            AddUpdateAssignment(assignments, "EMailCC");
            AddUpdateAssignment(assignments, "EMailBetreff");
            AddUpdateAssignment(assignments, "EMailZuVersenden");
            AddUpdateAssignment(assignments, "EMailVersendetAm");
            AddUpdateAssignment(assignments, "EMailZuVersendenError");
            AddUpdateAssignment(assignments, "EMailMessageId");
            AddUpdateAssignment(assignments, "Hintergrundfarbe");
            AddUpdateAssignment(assignments, "Vordergrundfarbe");
            AddUpdateAssignment(assignments, "IstFakturiert");
            AddUpdateAssignment(assignments, "IstGutgeschrieben");
            AddUpdateAssignment(assignments, "IstBehandelt");
            AddUpdateAssignment(assignments, "Templateinhalt");
        }

        /// <summary>
        /// Adds dbparameters of all values to update to given list.
        /// </summary>
        /// <param name="parameters"></param>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            // References are written as the ids held by their holders, not as the resolved
            // objects, so an update does not load the referenced rows.
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Ticket", this.v_Ticket.Id);
            AddDbParameter(parameters, "Typ", this.v_Typ.Id);
            AddDbParameter(parameters, "ErstelltVon", this.v_ErstelltVon.Id);
            AddDbParameter(parameters, "OrganisationAnzeige", this.OrganisationAnzeige);
            AddDbParameter(parameters, "LösungAnzeige", this.LösungAnzeige);
            // Reading through the Inhalt and HtmlInhalt getters means that an object whose memo
            // columns have not yet been read loads them before the parameters are built.
            AddDbParameter(parameters, "Inhalt", this.Inhalt);
            AddDbParameter(parameters, "HtmlInhalt", this.HtmlInhalt);
            AddDbParameter(parameters, "NachrichtenId", this.NachrichtenId);
            // A null Aufwand is handed on as null; how it becomes a database null is up to
            // AddDbParameter.
            AddDbParameter(parameters, "Aufwand", this.Aufwand);
            AddDbParameter(parameters, "EMailVon", this.EMailVon);
            AddDbParameter(parameters, "EMailAn", this.EMailAn);
            AddDbParameter(parameters, "EMailCC", this.EMailCC);
            AddDbParameter(parameters, "EMailBetreff", this.EMailBetreff);
            AddDbParameter(parameters, "EMailZuVersenden", this.EMailZuVersenden);
            AddDbParameter(parameters, "EMailVersendetAm", this.EMailVersendetAm);
            AddDbParameter(parameters, "EMailZuVersendenError", this.EMailZuVersendenError);
            AddDbParameter(parameters, "EMailMessageId", this.EMailMessageId);
            AddDbParameter(parameters, "Hintergrundfarbe", this.Hintergrundfarbe);
            AddDbParameter(parameters, "Vordergrundfarbe", this.Vordergrundfarbe);
            AddDbParameter(parameters, "IstFakturiert", this.IstFakturiert);
            AddDbParameter(parameters, "IstGutgeschrieben", this.IstGutgeschrieben);
            AddDbParameter(parameters, "IstBehandelt", this.IstBehandelt);
            // Templateinhalt is written by id, like the other references.
            AddDbParameter(parameters, "Templateinhalt", this.v_Templateinhalt.Id);
        }

        /// <summary>
        /// updates all properties from corresponding child nodes of the given node.
        /// </summary>
        /// <param name="node"></param>
        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            // Applies each known child element by name; unknown or computed elements such as
            // Anzeige fall into the default branch and are ignored, so WriteXml output can be read
            // back here.
            base.UpdateFromXml(node);
            // Quiet mode covers the whole loop and ends in the finally block even if a parse
            // throws.
            this.StartQuietMode();
            try
            {
                foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                {
                    var innerText = childNode.InnerText;
                    // The Loid attribute, when present, is the first lookup key for references;
                    // inner text is the fallback.
                    var loidAttribute = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            // Empty text clears the Loid; other text must be a valid Guid or the
                            // constructor throws. The object is saved at once, so the event has a
                            // database row that attachments processed later in the same import can
                            // refer to.
                            this.Loid = !string.IsNullOrEmpty(innerText) ? new System.Guid(innerText) : (Guid?)null;
                            this.WriteToDatabase(true);
                            break;
                        case "Ticket":
                            // Looks up by Loid when the attribute is given and falls back to the
                            // Nummer column matched against the inner text; if neither finds
                            // anything, Ticket becomes null.
                            this.Ticket = 
                                (!string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Ticket>("Loid", System.Guid.Parse(loidAttribute), null) : null)
                                ?? ObjectByValue<Ticket>("Nummer", innerText, null);
                            break;
                        case "Typ":
                            // Same two-step lookup as Ticket, with the Bezeichnung column as the
                            // fallback key.
                            this.Typ = 
                                (!string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Ereignistyp>("Loid", System.Guid.Parse(loidAttribute), null) : null)
                                ?? ObjectByValue<Ereignistyp>("Bezeichnung", innerText, null);
                            break;
                        case "Anhänge":
                            // Snapshot of the current attachments; every attachment still in it
                            // after the loop had no matching XML element and is deleted.
                            var comps = this.Anhänge.Cast<Object>().ToList();
                            foreach(System.Xml.XmlNode compNode in childNode.ChildNodes)
                            {
                                var loidStr = compNode.GetChildNodeValue("Loid");
                                var attrValue = compNode.GetChildNodeValue("Bezeichnung");
                                // Matching order: Loid child value, then Bezeichnung child value,
                                // else a new attachment. For example, with stored attachments A
                                // and B and XML listing A and C, A is updated, C is created and B
                                // is deleted.
                                var comp = (!string.IsNullOrEmpty(loidStr) ? CompositionByValue<Ereignisanhang>("Ereignis", "Loid", System.Guid.Parse(loidStr), null) : null)
                                               ?? CompositionByValue<Ereignisanhang>("Ereignis", "Bezeichnung", attrValue, null)
                                               ?? this.NewComposition<Ereignisanhang>("Ereignis");
                                // Removing the match from the snapshot protects it from the
                                // deletion pass below; a new attachment is not in the snapshot, so
                                // the removal does nothing.
                                comps.Remove(comp);
                                comp.UpdateFromXml(compNode);
                                // The back-reference is set after the attachment's own import, so
                                // it points at this event whatever the XML contained.
                                comp.Ereignis = this as Ereignis;
                                // Each attachment is saved as soon as it is imported, not when the
                                // parent is saved.
                                comp.WriteToDatabase(true);
                            }
                            foreach(var comp in comps) comp.DeleteInDatabase();
                            break;
                        case "ErstelltVon":
                            // Without a Loid attribute the reference is cleared; the inner text is
                            // not used as a lookup key here.
                            this.ErstelltVon = string.IsNullOrEmpty(loidAttribute) ? null : ObjectByValue<User>("Loid", System.Guid.Parse(loidAttribute), null);
                            break;
                        case "OrganisationAnzeige":
                            this.OrganisationAnzeige = innerText;
                            break;
                        case "LösungAnzeige":
                            this.LösungAnzeige = innerText;
                            break;
                        case "Inhalt":
                            this.Inhalt = innerText;
                            break;
                        case "HtmlInhalt":
                            this.HtmlInhalt = innerText;
                            break;
                        case "NachrichtenId":
                            this.NachrichtenId = innerText;
                            break;
                        case "Aufwand":
                            // Empty text becomes null; any other text must be an invariant-culture
                            // integer or int.Parse throws.
                            this.Aufwand = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, CultureInfo.InvariantCulture) : (int?)null;
                            break;
                        case "EMailVon":
                            this.EMailVon = innerText;
                            break;
                        case "EMailAn":
                            this.EMailAn = innerText;
                            break;
                        case "EMailCC":
                            this.EMailCC = innerText;
                            break;
                        case "EMailBetreff":
                            this.EMailBetreff = innerText;
                            break;
                        case "EMailZuVersenden":
                            // bool.Parse accepts only "True" or "False" in any letter case, with
                            // optional surrounding whitespace; text like "1" throws, and empty
                            // text becomes null.
                            this.EMailZuVersenden = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : (bool?)null;
                            break;
                        case "EMailVersendetAm":
                            // Empty text becomes null; other text is parsed with the invariant
                            // culture.
                            this.EMailVersendetAm = !string.IsNullOrEmpty(innerText) ? DateTime.Parse(innerText, CultureInfo.InvariantCulture) : (DateTime?)null;
                            break;
                        case "EMailZuVersendenError":
                            this.EMailZuVersendenError = innerText;
                            break;
                        case "EMailMessageId":
                            this.EMailMessageId = innerText;
                            break;
                        case "Hintergrundfarbe":
                            this.Hintergrundfarbe = innerText;
                            break;
                        case "Vordergrundfarbe":
                            this.Vordergrundfarbe = innerText;
                            break;
                        case "IstFakturiert":
                            // Same parsing rule as EMailZuVersenden: empty text gives null, and
                            // only the words true or false are accepted.
                            this.IstFakturiert = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : (bool?)null;
                            break;
                        case "IstGutgeschrieben":
                            this.IstGutgeschrieben = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : (bool?)null;
                            break;
                        case "IstBehandelt":
                            this.IstBehandelt = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : (bool?)null;
                            break;
                        case "Templateinhalt":
                            this.Templateinhalt =
                                (!string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Templateinhalt>("Loid", System.Guid.Parse(loidAttribute), null) : null)
                                ?? ObjectByValue<Templateinhalt>("Anzeige", innerText, null);
                            break;
                        // Unlisted elements, including the computed ones WriteXml emits, are
                        // skipped silently.
                        default:
                            break;
                    }
                }
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        /// <summary>
        /// writes to XML
        /// </summary>
        /// <param name="writer"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Nicht verwendete Parameter entfernen", Justification = "<Ausstehend>")]
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // Writes the base elements first, then this type's attributes, including computed
            // values that UpdateFromXml ignores on import.
            base.WriteXml(writer);
            writer.WriteElement("Anzeige", this.Anzeige);
            writer.WriteElement("Ticket", this.Ticket);
            writer.WriteElement("Typ", this.Typ);
            // The attachments are embedded as a nested list; a null list is handed on as null.
            writer.IncludeElement("Anhänge", this.Anhänge?.Select(x => x).ToArray<Object>());
            writer.WriteElement("ErstelltVon", this.ErstelltVon);
            writer.WriteElement("OrganisationAnzeige", this.OrganisationAnzeige);
            writer.WriteElement("LösungAnzeige", this.LösungAnzeige);
            writer.WriteElement("Inhalt", this.Inhalt);
            writer.WriteElement("HtmlInhalt", this.HtmlInhalt);
            writer.WriteElement("ErstelltAmAnzeige", this.ErstelltAmAnzeige);
            // Reading the computed properties here may call their abstract Get methods for the
            // first time.
            writer.WriteElement("ÖffnenMöglich", this.ÖffnenMöglich);
            writer.WriteElement("NachrichtenId", this.NachrichtenId);
            writer.WriteElement("Aufwand", this.Aufwand);
            writer.WriteElement("EMailVon", this.EMailVon);
            writer.WriteElement("EMailAn", this.EMailAn);
            writer.WriteElement("EMailCC", this.EMailCC);
            writer.WriteElement("EMailBetreff", this.EMailBetreff);
            writer.WriteElement("EMailZuVersenden", this.EMailZuVersenden);
            writer.WriteElement("EMailVersendetAm", this.EMailVersendetAm);
            writer.WriteElement("EMailVersendetAmAnzeige", this.EMailVersendetAmAnzeige);
            writer.WriteElement("EMailZuVersendenError", this.EMailZuVersendenError);
            writer.WriteElement("EMailMessageId", this.EMailMessageId);
            writer.WriteElement("Hintergrundfarbe", this.Hintergrundfarbe);
            writer.WriteElement("Vordergrundfarbe", this.Vordergrundfarbe);
            writer.WriteElement("IstFakturiert", this.IstFakturiert);
            writer.WriteElement("IstGutgeschrieben", this.IstGutgeschrieben);
            writer.WriteElement("IstBehandelt", this.IstBehandelt);
            writer.WriteElement("KategorisierungErfolgreich", this.KategorisierungErfolgreich);
            writer.WriteElement("Templateinhalt", this.Templateinhalt);
        }

        /// <summary>
        /// Gets the dataObject to serialize.
        /// </summary>
        /// <returns>the object</returns>
        public de.ixvivia.Assist.Objects.DataObjects.Ereignis ToDataObject()
        {
            // Copies identity fields and the computed Anzeige into a new flat data object;
            // references follow below as Loids.
            var result = new de.ixvivia.Assist.Objects.DataObjects.Ereignis()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Anzeige = this.Anzeige,
            };
            // References are exported as their Loid; a missing reference gives null.
            result.Ticket = this.Ticket?.Loid;
            result.Typ = this.Typ?.Loid;
            // Only attachments that already have a Loid are listed, so attachments without one are
            // left out of the data object.
            result.Anhänge = this.Anhänge?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            result.ErstelltVon = this.ErstelltVon?.Loid;
            result.OrganisationAnzeige = this.OrganisationAnzeige;
            result.LösungAnzeige = this.LösungAnzeige;
            result.Inhalt = this.Inhalt;
            result.HtmlInhalt = this.HtmlInhalt;
            result.ErstelltAmAnzeige = this.ErstelltAmAnzeige;
            result.ÖffnenMöglich = this.ÖffnenMöglich;
            result.NachrichtenId = this.NachrichtenId;
            result.Aufwand = this.Aufwand;
            result.EMailVon = this.EMailVon;
            result.EMailAn = this.EMailAn;
            result.EMailCC = this.EMailCC;
            result.EMailBetreff = this.EMailBetreff;
            result.EMailZuVersenden = this.EMailZuVersenden;
            result.EMailVersendetAm = this.EMailVersendetAm;
            result.EMailVersendetAmAnzeige = this.EMailVersendetAmAnzeige;
            result.EMailZuVersendenError = this.EMailZuVersendenError;
            result.EMailMessageId = this.EMailMessageId;
            result.Hintergrundfarbe = this.Hintergrundfarbe;
            result.Vordergrundfarbe = this.Vordergrundfarbe;
            result.IstFakturiert = this.IstFakturiert;
            result.IstGutgeschrieben = this.IstGutgeschrieben;
            result.IstBehandelt = this.IstBehandelt;
            result.KategorisierungErfolgreich = this.KategorisierungErfolgreich;
            result.Templateinhalt = this.Templateinhalt?.Loid;
            return result;
        }

        /// <summary>
        /// Updates the object from a given dataObject.
        /// </summary>
        /// <param name="from">the source</param>
        public void UpdateFromDataObject(de.ixvivia.Assist.Objects.DataObjects.Ereignis from)
        {
            // Id, SortKey, attachments and computed values are not taken from the data object;
            // only Loid, timestamps and the stored attributes are.
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            // References are resolved from their Loids; if no object is found, the reference is
            // assigned whatever ObjectByLoid returns for that Loid.
            this.Ticket = ObjectByLoid<Ticket>(from.Ticket);
            this.Typ = ObjectByLoid<Ereignistyp>(from.Typ);
            this.ErstelltVon = ObjectByLoid<User>(from.ErstelltVon);
            this.OrganisationAnzeige = from.OrganisationAnzeige;
            this.LösungAnzeige = from.LösungAnzeige;
            this.Inhalt = from.Inhalt;
            this.HtmlInhalt = from.HtmlInhalt;
            this.NachrichtenId = from.NachrichtenId;
            this.Aufwand = from.Aufwand;
            this.EMailVon = from.EMailVon;
            this.EMailAn = from.EMailAn;
            this.EMailCC = from.EMailCC;
            this.EMailBetreff = from.EMailBetreff;
            this.EMailZuVersenden = from.EMailZuVersenden;
            this.EMailVersendetAm = from.EMailVersendetAm;
            this.EMailZuVersendenError = from.EMailZuVersendenError;
            this.EMailMessageId = from.EMailMessageId;
            this.Hintergrundfarbe = from.Hintergrundfarbe;
            this.Vordergrundfarbe = from.Vordergrundfarbe;
            this.IstFakturiert = from.IstFakturiert;
            this.IstGutgeschrieben = from.IstGutgeschrieben;
            this.IstBehandelt = from.IstBehandelt;
            this.Templateinhalt = ObjectByLoid<Templateinhalt>(from.Templateinhalt);
        }

        /// <summary>
        /// Gets the entity name of this object.
        /// </summary>
        public override string EntityName => "Ereignis";

        /// <summary>
        /// Used as the FROM target in the SQL built by AllObjects.
        /// </summary>
        public static readonly string TableName = "Ereignis";

        /// <summary>
        /// Returns a coma-separated list of column names, prefixed with given prefix.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            // Qualifies each normal column with the given alias, for example prefix "x" gives
            // x.[Id], x.[Loid] and so on, joined into one comma-separated string.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        /// Columns read in a normal select: AllColumnNames without Inhalt and HtmlInhalt, which the
        /// getters fetch on demand.
        /// </summary>
        public static readonly string[] ColumnNames =
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Ticket",
            "Typ",
            "ErstelltVon",
            "OrganisationAnzeige",
            "LösungAnzeige",
            "NachrichtenId",
            "Aufwand",
            "EMailVon",
            "EMailAn",
            "EMailCC",
            "EMailBetreff",
            "EMailZuVersenden",
            "EMailVersendetAm",
            "EMailZuVersendenError",
            "EMailMessageId",
            "Hintergrundfarbe",
            "Vordergrundfarbe",
            "IstFakturiert",
            "IstGutgeschrieben",
            "IstBehandelt",
            "Templateinhalt",
        };

        /// <summary>
        /// Full column list, identical to ColumnNames plus the two memo columns Inhalt and
        /// HtmlInhalt.
        /// </summary>
        public static readonly string[] AllColumnNames =
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Ticket",
            "Typ",
            "ErstelltVon",
            "OrganisationAnzeige",
            "LösungAnzeige",
            "Inhalt",
            "HtmlInhalt",
            "NachrichtenId",
            "Aufwand",
            "EMailVon",
            "EMailAn",
            "EMailCC",
            "EMailBetreff",
            "EMailZuVersenden",
            "EMailVersendetAm",
            "EMailZuVersendenError",
            "EMailMessageId",
            "Hintergrundfarbe",
            "Vordergrundfarbe",
            "IstFakturiert",
            "IstGutgeschrieben",
            "IstBehandelt",
            "Templateinhalt",
        };

        /// <summary>
        /// Lists the single composition; the entry must match the name handled in AddObjectFor.
        /// </summary>
        public static readonly string[] CompositionPropertyNames =
        {
            "Anhänge",
        };

        /// <summary>
        /// Names the computed attribute that ToString also uses for display.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Anzeige";

        /// <summary>
        /// draws an object and initializes all of it's values in memory. For
        /// read/write classes like this class sets isPersistent to true.
        /// </summary>
        public static Ereignis NewObject()
        {
            // Creates the concrete Ereignis type through the generic factory, since this base
            // class is abstract.
            return NewObject<Ereignis>();
        }

        /// <summary>
        /// Prepares a mapping from id of this object type to it's unique identifier.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Null when the target is missing or not an Object, in which case ObjectsByValue is
            // asked for rows whose column holds null.
            var id = (inverseAttributeTarget as Object)?.Id;
            // Without an inverse attribute every Ereignis is mapped; otherwise only those whose
            // column holds the target's Id. Objects without an Id are skipped, each key is the
            // display text plus the technical id, and ToDictionary throws on a duplicate key.
            return (string.IsNullOrEmpty(inverseAttributeName)
                       ? AllObjects<Ereignis>()
                       : ObjectsByValue<Ereignis>(inverseAttributeName, id))
                   .Where(x => x.Id.HasValue)
                   .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// get all persistent objects
        /// </summary>
        public static IList<Ereignis> AllObjects(DatabaseSettings settings = null)
        {
            // Fixes the generic lookup to Ereignis; passing null settings leaves the choice of
            // database to the base method.
            return AllObjects<Ereignis>(settings);
        }

        /// <summary>
        /// gets all persistent objects of this class matching the given sql conditions
        /// </summary>
        public static IList<Ereignis> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most ten rows, ordered by UpdatedOn and then Id, so a caller can page
            // forward with the last seen pair. The joins and conditions are inserted as text;
            // since the where clause starts with 1=1, each condition text needs its own leading
            // "and".
            string sql = $@"select top 10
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
            // Runs the assembled query and builds Ereignis objects from the rows.
            return ObjectsUsingSql<Ereignis>(sql);
        }

        /// <summary>
        /// Returns the object with given Object-ID.
        /// </summary>
        public static Ereignis ObjectById(int? id, DatabaseSettings settings = null)
        {
            // Typed wrapper over the generic lookup by numeric id.
            return ObjectById<Ereignis>(id, settings);
        }

        /// <summary>
        /// Returns the object with given Object-ID.
        /// </summary>
        public static Ereignis ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            // Typed wrapper over the generic lookup by Loid.
            return ObjectByLoid<Ereignis>(loid, settings);
        }

        /// <summary>
        /// Returns the first object
        /// </summary>
        public static Ereignis OwnObject()
        {
            // Typed wrapper that returns the first Ereignis object found by the generic method.
            return OwnObject<Ereignis>();
        }

        /// <summary>
        /// Returns all objects whose attribute contains the given value.
        /// </summary>
        public static IList<Ereignis> ObjectsByValue(string columnName, bool? value)
        {
            // Typed wrapper; the nullable bool is handed on to the generic column match as given.
            return ObjectsByValue<Ereignis>(columnName, value);
        }

        /// <summary>
        /// Returns all objects whose attribute contains the given value.
        /// </summary>
        public static IList<Ereignis> ObjectsByValue(string columnName, Guid? value)
        {
            // Typed wrapper for a Guid column match, for example on Loid.
            return ObjectsByValue<Ereignis>(columnName, value);
        }

        /// <summary>
        /// Returns all objects whose attribute contains the given value.
        /// </summary>
        public static IList<Ereignis> ObjectsByValue(string columnName, DateTime? value)
        {
            // Typed wrapper for a date and time column match.
            return ObjectsByValue<Ereignis>(columnName, value);
        }

        /// <summary>
        /// Returns all objects whose attribute contains the given value.
        /// </summary>
        public static IList<Ereignis> ObjectsByValue(string columnName, int? value)
        {
            // Typed wrapper for an integer column match, which also covers reference columns
            // stored as ids.
            return ObjectsByValue<Ereignis>(columnName, value);
        }

        /// <summary>
        /// Returns all objects whose attribute contains the given value.
        /// </summary>
        public static IList<Ereignis> ObjectsByValue(string columnName, decimal? value)
        {
            // Typed wrapper for a decimal column match.
            return ObjectsByValue<Ereignis>(columnName, value);
        }

        /// <summary>
        /// Returns all objects whose attribute contains the given value.
        /// </summary>
        public static IList<Ereignis> ObjectsByValue(string columnName, string value)
        {
            // Typed wrapper for an exact string match; use BuildSelectStatementUsingLike for
            // pattern matching.
            return ObjectsByValue<Ereignis>(columnName, value);
        }

        /// <summary>
        /// Returns all objects using given sql query.
        /// </summary>
        public static IList<Ereignis> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            // Runs caller-supplied SQL; the selected columns must be ones that the object mapping
            // can read.
            return ObjectsUsingSql<Ereignis>(sql, settings);
        }

        /// <summary>
        /// gets the sql statement for selecting Ereignis objects using a like condition.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with as string, so a non-string value becomes a null pattern.
            return BuildSelectStatement(typeof(Ereignis), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// gets the sql statement for selecting Ereignis objects using an equal condition.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            // Builds an equality condition on the named column for the Ereignis type.
            return BuildSelectStatement(typeof(Ereignis), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// gets the sql statement for selecting Ereignis objects that follow given condition.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            // The explicit cast to OrderByColumn picks the overload with a single ordering column
            // and leaves the result unordered.
            return BuildSelectStatement(typeof(Ereignis), condition, (OrderByColumn)null);
        }

        /// <summary>
        /// gets the sql statement for selecting Ereignis objects that follow given condition.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            // Passes one ordering column to the generic builder.
            return BuildSelectStatement(typeof(Ereignis), condition, orderByColumns);
        }

        /// <summary>
        /// gets the sql statement for selecting named Ereignis objects that follow given condition.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single ordering column is wrapped in an array, and a null one is handed on as
            // null, so this overload reaches the list-based builder that takes a name.
            return BuildSelectStatement(typeof(Ereignis), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        /// <summary>
        /// gets the sql statement for selecting named Ereignis objects that follow given condition.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            // Passes the list of ordering columns to the generic builder unchanged.
            return BuildSelectStatement(typeof(Ereignis), condition, orderByColumns);
        }

        /// <summary>
        /// gets the sql statement for selecting named Ereignis objects that follow given condition.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // Same as the previous overload, with the table alias used in the SQL given by the
            // caller.
            return BuildSelectStatement(typeof(Ereignis), condition, orderByColumns, tableNameInSql);
        }
    }
}
