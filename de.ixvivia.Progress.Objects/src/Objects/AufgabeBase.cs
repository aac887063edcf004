/*
 * Defines the persisted base of a task row in table Aufgabe: each of its 22 own attributes lives
 * in a typed value holder, and the generic Charis lookup and select-building methods are
 * re-exposed with the concrete Aufgabe type. Tasks form a tree through VoraussetzungFür: a child
 * stores its parent, and the parent's Voraussetzungen list is loaded lazily by querying that
 * column. Deep copy, deep load, deletion, amendment propagation and XML import all walk this tree.
 * Rows arrive through UpdateObjectFromPersistentValues, updates leave through AddUpdateAssignments
 * and AddUpdateCommandParameters, and XML passes through WriteXml and UpdateFromXml. Work entries
 * and the Beginnen and Erledigen actions are left to the concrete subclass.
 */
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

namespace de.ixvivia.Progress.Objects.Objects
{
    /// <summary>
    /// Abstract base for Aufgabe; the subclass must supply GetEinsätze, Beginnen and Erledigen,
    /// while the static members below use new to hide the untyped base versions with ones that
    /// return Aufgabe.
    /// </summary>
    public abstract class AufgabeBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        #region static
        /// <summary>
        /// Table that DbTableName reports for every instance.
        /// </summary>
        public static readonly string TableName = "Aufgabe";

        /// <summary>
        /// Holds 27 names: the first five (Id, Loid, CreatedOn, UpdatedOn, SortKey) are handled by
        /// the base class, and the other 22 match the value holders set up in the constructor; a
        /// new column has to be added here as well as in every per-attribute list further down.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "ErstelltVon", "Aufgabenbereich", "Titel", "Organisation", "URL", "Beschreibung", "ÜbergeordnetesZiel", "VoraussetzungFür", "ZuErledigenBis", "ZugewiesenAn", "Erledigt", "ErledigtAm", "Begonnen", "BegonnenAm", "ForeColor", "BackColor", "SummeArbeitseinsätzeInStunden", "IstInBearbeitung", "ErstelltVonAnzeige", "ZugewiesenAnAnzeige", "OrganisationAnzeige", "ErinnerungGesendetAm" };

        /// <summary>
        /// Lists the same 27 names in the same order as ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "ErstelltVon", "Aufgabenbereich", "Titel", "Organisation", "URL", "Beschreibung", "ÜbergeordnetesZiel", "VoraussetzungFür", "ZuErledigenBis", "ZugewiesenAn", "Erledigt", "ErledigtAm", "Begonnen", "BegonnenAm", "ForeColor", "BackColor", "SummeArbeitseinsätzeInStunden", "IstInBearbeitung", "ErstelltVonAnzeige", "ZugewiesenAnAnzeige", "OrganisationAnzeige", "ErinnerungGesendetAm" };

        /// <summary>
        /// Names the two list properties filled from other rows instead of columns of this table,
        /// so neither appears in the column arrays.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] { "Voraussetzungen", "Einsätze" };

        /// <summary>
        /// Returns the column names, each prefixed with <paramref name="prefix"/> and ".", as comma separated string.
        /// </summary>
        /// <returns></returns>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString();

        /// <summary>
        /// Factory method that creates a new Aufgabe. The Db-PK is not yet set.
        /// </summary>
        /// <returns>Neu erzeugter Aufgabe</returns>
        public static new Aufgabe NewObject() => NewObject<Aufgabe>();

        /// <summary>
        /// Creates a dictionary with the string representation and the Id of each Aufgabe as key and its Id as value.
        /// </summary>
        /// <param name="inverseAttributeName">
        /// if provided, only those Aufgaben are added whose attribute of this name
        /// refers to <paramref name="inverseAttributeTarget"/> 
        /// </param>
        /// <returns>
        /// Dictionary with the string representation plus Id as keys and the Ids as values.
        /// </returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Ends up null when the target is null or is not a Charis object, so the filtered
            // query then looks for rows whose column holds null.
            var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            // With no attribute name all tasks are loaded; otherwise only those whose named column
            // holds the target's Id, and rows without an Id are dropped before keys are built.
            return
                 (
                    string.IsNullOrEmpty(inverseAttributeName)
                    ?
                    AllObjects<Aufgabe>()
                    :
                    ObjectsByValue<Aufgabe>(inverseAttributeName, targetId)
                )
                .Where(x => x.Id.HasValue)
                // Title is not necessarily unique; add Id to make key unique
                .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        ///  Returns list with all instances of <see cref="Aufgabe"/> stored in database.
        /// </summary>
        /// <returns>List of all instances of Aufgabe stored in database</returns>
        public static new IList<Aufgabe> AllObjects(DatabaseSettings settings = null) => AllObjects<Aufgabe>(settings);

        /// <summary>
        /// Returns the Aufgabe with <paramref name="id"/> given as the ID. The result is null if not found.
        /// </summary>
        /// <param name="id">ID of an Aufgabe</param>
        /// <returns>Aufgabe with given ID; null if not found</returns>
        public static new Aufgabe ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<Aufgabe>(id, settings);

        /// <summary>
        /// Returns the Aufgabe with <paramref name="loid"/> given as the LOID. The result is null if not found.
        /// </summary>
        /// <param name="loid">LOID of an Aufgabe</param>
        /// <returns>Aufgabe with given LOID; null if not found</returns>
        public static new Aufgabe ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<Aufgabe>(loid, settings);

        /// <summary>
        /// Returns the <see cref="de.ixvivia.Progress.Objects.Objects.Aufgabe"/> that this client is currently using.
        /// </summary>
        /// <returns></returns>
        public static new Aufgabe OwnObject() => OwnObject<Aufgabe>();

        /// <summary>
        /// These six overloads differ only in the value type, so callers get a typed list of
        /// Aufgabe whichever kind of column they filter on.
        /// </summary>
        public static new IList<Aufgabe> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<Aufgabe>(columnName, value);

        public static new IList<Aufgabe> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<Aufgabe>(columnName, value);

        public static new IList<Aufgabe> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<Aufgabe>(columnName, value);

        public static new IList<Aufgabe> ObjectsByValue(string columnName, int? value) => ObjectsByValue<Aufgabe>(columnName, value);

        public static new IList<Aufgabe> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<Aufgabe>(columnName, value);

        public static new IList<Aufgabe> ObjectsByValue(string columnName, string value) => ObjectsByValue<Aufgabe>(columnName, value);

        /// <summary>
        /// Executes the given SQL statement as a query and returns the result as a list of <see cref="de.ixvivia.Progress.Objects.Objects.Aufgabe"/>.
        /// </summary>
        /// <param name="sql">SQL statement</param>
        /// <returns>List of <see cref="de.ixvivia.Progress.Objects.Objects.Aufgabe"/></returns>
        public static new IList<Aufgabe> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<Aufgabe>(sql, settings);

        /// <summary>
        /// The value is cast with as string, so a value of any other type reaches LikeCondition as
        /// null.
        /// </summary>
        public static new string BuildSelectStatementUsingLike(string columnName, object value)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Aufgabe), new LikeCondition(columnName, value as string));

        /// <summary>
        /// Builds an equality filter on one column; both this overload and the Like one leave
        /// ordering and table name to the base method's defaults.
        /// </summary>
        public static new string BuildSelectStatement(string columnName, object value)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Aufgabe), new EqualCondition(new EqualColumn(columnName), value));

        /// <summary>
        /// Each overload below fills the missing arguments with null and forwards to the next
        /// richer form, ending in the base BuildSelectStatement with typeof(Aufgabe).
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Aufgabe), condition, (OrderByColumn)null);

        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Aufgabe), condition, orderByColumns, (string)null);

        /// <summary>
        /// A single order column is wrapped into a one-element array, and a null one is passed on
        /// as a null list rather than as a list holding null.
        /// </summary>
        public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Aufgabe), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);

        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Aufgabe), condition, orderByColumns, null);

        public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
            => de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Aufgabe), condition, orderByColumns, tableNameInSql);

        /// <summary>
        /// Titel is also what ToString returns and the fallback key UpdateFromXml uses to match a
        /// prerequisite when its Loid is missing or not found.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Titel";
        #endregion

        /// <summary>
        /// Ties every instance to the static TableName, so queries and updates for subclasses go to
        /// the same table.
        /// </summary>
        public override string DbTableName => TableName;

        /// <summary>
        /// String representation returns <see cref="de.ixvivia.Progress.Objects.Objects.Aufgabe.Titel"/>.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Only a null Titel falls back to the base text; an empty Titel is returned as an
            // empty string, which also makes KeyIdMap keys start with that empty text.
            return Titel == null ? base.ToString() : Titel.ToString();
        }

        /// <summary>
        /// Anzahl der Knoten ist 1 + Sum(Voraussetzungen.GetCompositionObjectsCount())
        /// </summary>
        /// <returns></returns>
        public int GetCompositionObjectsCount()
        {
            // Counts this node as one and adds the counts of all prerequisites at every depth; a
            // task with two prerequisites, one of which has one of its own, gives 1 + (1 + (1 +
            // 1)) = 4.
            int count = 1;
            // The null check covers the list itself; for an object without Id, Voraussetzungen
            // yields an empty list and the sum is 0.
            count = count + (Voraussetzungen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0);
            return count;
        }

        public virtual void DeepCopyFrom(Aufgabe source, ProgressObserver progressObserver = null)
        {
            // Progress is reported once per copied node, before its own prerequisites, so a
            // recursive copy increments the observer once for each task in the tree.
            progressObserver?.IncrementCountAndUpdateMessage($"{source}");
            // The base class copies its own part first; the assignments below then cover only the
            // attributes declared here.
            base.DeepCopyFrom(source);
            // All assignments and prerequisite writes happen in quiet mode, and the finally block
            // ends it even when a database write throws.
            StartQuietMode();
            try
            {
                // The null-conditional reads make a null source clear every copied attribute
                // instead of throwing.
                ErstelltVon = source?.ErstelltVon;
                Aufgabenbereich = source?.Aufgabenbereich;
                Titel = source?.Titel;
                Organisation = source?.Organisation;
                URL = source?.URL;
                Beschreibung = source?.Beschreibung;
                ÜbergeordnetesZiel = source?.ÜbergeordnetesZiel;
                ZuErledigenBis = source?.ZuErledigenBis;
                ZugewiesenAn = source?.ZugewiesenAn;
                Erledigt = source?.Erledigt;
                ErledigtAm = source?.ErledigtAm;
                Begonnen = source?.Begonnen;
                BegonnenAm = source?.BegonnenAm;
                ForeColor = source?.ForeColor;
                BackColor = source?.BackColor;
                SummeArbeitseinsätzeInStunden = source?.SummeArbeitseinsätzeInStunden;
                IstInBearbeitung = source?.IstInBearbeitung;
                ErstelltVonAnzeige = source?.ErstelltVonAnzeige;
                ZugewiesenAnAnzeige = source?.ZugewiesenAnAnzeige;
                OrganisationAnzeige = source?.OrganisationAnzeige;
                ErinnerungGesendetAm = source?.ErinnerungGesendetAm;
                // VoraussetzungFür is not copied above, so the target keeps its own parent; its
                // existing prerequisites are deleted in the database before the copies are
                // written.
                DeleteAllVoraussetzungen();
                // Recurses through the source tree: each copied child repeats this method for its
                // own prerequisites.
                CopyVoraussetzungenFrom(source?.Voraussetzungen, progressObserver);
            }
            finally
            {
                // Pairs with StartQuietMode at the top and runs on both normal and exceptional
                // exit.
                StopQuietMode();
            }
        }

        /// <summary>
        /// Deletes all <see cref="Voraussetzungen"/> zusammengesetzt.
        /// </summary>
        public void DeleteAllVoraussetzungen()
        {
            // For an unsaved object Voraussetzungen is a fresh empty list, so the loop deletes
            // nothing.
            if (Voraussetzungen == null) return;
            foreach (var item in Voraussetzungen)
            {
                // Deletes each child row in turn; whether grandchildren go too depends on the
                // child's own DeleteInDatabase, which reaches DeleteCompositions.
                item.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Adds a deep copy of each of <paramref name="sourceComps"/> as a new composition to <see cref="Voraussetzungen"/>
        /// and writes it to the database.
        /// </summary>
        /// <param name="sourceComps"></param>
        /// <param name="progressObserver"></param>
        public void CopyVoraussetzungenFrom(IList<Aufgabe> sourceComps, ProgressObserver progressObserver = null)
        {
            if (sourceComps == null) return;
            foreach (var sourceComp in sourceComps)
            {
                // Creates the child as a composition keyed by the VoraussetzungFür attribute, the
                // same attribute that Voraussetzungen queries.
                var comp = NewComposition<Aufgabe>(nameof(VoraussetzungFür));
                // The recursive copy fills the child's attributes and its own nested prerequisites
                // from the source child.
                comp.DeepCopyFrom(sourceComp, progressObserver);
                // The parent link is set after copying, since DeepCopyFrom leaves VoraussetzungFür
                // untouched, and before writing so the stored row points at this task.
                comp.VoraussetzungFür = this as Aufgabe;
                // Each child is written as soon as it is built, so an exception part way leaves
                // the earlier copies in the database.
                comp.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Eager loading of objects and array values.
        /// Needed for transient objects before deletion.
        /// </summary>
        public override void DeepLoad()
        {
            // Start time for the duration logged in the finally block.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            // Each empty if below reads one property only so that its getter runs and its value
            // holder produces the value now; the empty bodies are deliberate and removing a line
            // skips loading that attribute.
            try
            {
                #region eager loading
                // eager load values
                if (Id == null) { }
                if (Loid == null) { }
                if (CreatedOn == null) { }
                if (UpdatedOn == null) { }
                if (SortKey == null) { }
                if (ErstelltVon == null) { }
                if (Aufgabenbereich == null) { }
                if (Titel == null) { }
                if (Organisation == null) { }
                if (URL == null) { }
                if (Beschreibung == null) { }
                if (ÜbergeordnetesZiel == null) { }
                if (VoraussetzungFür == null) { }
                if (ZuErledigenBis == null) { }
                if (ZugewiesenAn == null) { }
                if (Erledigt == null) { }
                if (ErledigtAm == null) { }
                if (Begonnen == null) { }
                if (BegonnenAm == null) { }
                if (ForeColor == null) { }
                if (BackColor == null) { }
                if (SummeArbeitseinsätzeInStunden == null) { }
                if (IstInBearbeitung == null) { }
                if (ErstelltVonAnzeige == null) { }
                if (ZugewiesenAnAnzeige == null) { }
                if (OrganisationAnzeige == null) { }
                if (ErinnerungGesendetAm == null) { }
                // eager load compositions
                foreach (Aufgabe item in Voraussetzungen)
                {
                    // Recurses so the whole prerequisite tree is loaded, not just the direct
                    // children.
                    item.DeepLoad();
                }
                #endregion
            }
            finally
            {
                // Quiet mode ends and the duration is logged even when loading throws.
                StopQuietMode();
                // Logs the time since start together with this task's ToString text.
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        #region constructor to support FromLoid
        protected AufgabeBase()
        {
            // The holder properties are get-only, so they can be created only here; each one
            // receives this object and the name of the attribute it backs.
            v_ErstelltVon = new ReferenceByIdValue<Mitarbeiter>(this, nameof(ErstelltVon), false);
            v_Aufgabenbereich = new ReferenceByIdValue<Aufgabenbereich>(this, nameof(Aufgabenbereich), false);
            v_Titel = new StringValue(this, nameof(Titel));
            v_Organisation = new ReferenceByIdValue<Organisation>(this, nameof(Organisation), false);
            v_URL = new UrlValue(this, nameof(URL));
            v_Beschreibung = new MemoValue(this, nameof(Beschreibung));
            v_ÜbergeordnetesZiel = new ReferenceByIdValue<Ziel>(this, nameof(ÜbergeordnetesZiel), false);
            // The parent link of the prerequisite tree is stored as a reference by Id, like the
            // other reference attributes.
            v_VoraussetzungFür = new ReferenceByIdValue<Aufgabe>(this, nameof(VoraussetzungFür), false);
            v_ZuErledigenBis = new DateValue(this, nameof(ZuErledigenBis));
            v_ZugewiesenAn = new ReferenceByIdValue<Mitarbeiter>(this, nameof(ZugewiesenAn), false);
            v_Erledigt = new BooleanValue(this, nameof(Erledigt));
            v_ErledigtAm = new InstantValue(this, nameof(ErledigtAm));
            v_Begonnen = new BooleanValue(this, nameof(Begonnen));
            v_BegonnenAm = new InstantValue(this, nameof(BegonnenAm));
            v_ForeColor = new StringValue(this, nameof(ForeColor));
            v_BackColor = new StringValue(this, nameof(BackColor));
            v_SummeArbeitseinsätzeInStunden = new RealValue(this, nameof(SummeArbeitseinsätzeInStunden));
            v_IstInBearbeitung = new BooleanValue(this, nameof(IstInBearbeitung));
            v_ErstelltVonAnzeige = new StringValue(this, nameof(ErstelltVonAnzeige));
            v_ZugewiesenAnAnzeige = new StringValue(this, nameof(ZugewiesenAnAnzeige));
            v_OrganisationAnzeige = new StringValue(this, nameof(OrganisationAnzeige));
            v_ErinnerungGesendetAm = new InstantValue(this, nameof(ErinnerungGesendetAm));
        }
        #endregion

        #region attributes

        /// <summary>
        /// Reference attributes read their value from the holder and write it under a lock on this
        /// object.
        /// </summary>
        public Mitarbeiter ErstelltVon
        {
            get => v_ErstelltVon._Value;
            set
            {
                lock (this)
                {
                    // The holder is assigned only when Equals reports a change, so setting the
                    // current reference again leaves the holder untouched.
                    if (!Equals(v_ErstelltVon._Value, value)) v_ErstelltVon._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Mitarbeiter> v_ErstelltVon { get; }

        /// <summary>
        /// Aufgabenbereich the Aufgabe relates to
        /// </summary>
        public Aufgabenbereich Aufgabenbereich
        {
            get => v_Aufgabenbereich._Value;
            set
            {
                lock (this)
                {
                    if (!Equals(v_Aufgabenbereich._Value, value)) v_Aufgabenbereich._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Aufgabenbereich> v_Aufgabenbereich { get; }

        /// <summary>
        /// Scalar attributes like this one skip the Equals check and hand every assignment to the
        /// holder, including an unchanged value.
        /// </summary>
        public string Titel
        {
            get => v_Titel._Value;
            set
            {
                lock (this)
                {
                    v_Titel._Value = value;
                }
            }
        }

        public StringValue v_Titel { get; }

        public Organisation Organisation
        {
            get => v_Organisation._Value;
            set
            {
                lock (this)
                {
                    if (!Equals(v_Organisation._Value, value)) v_Organisation._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Organisation> v_Organisation { get; }

        public string URL
        {
            get => v_URL._Value;
            set
            {
                lock (this)
                {
                    v_URL._Value = value;
                }
            }
        }

        public UrlValue v_URL { get; }

        public string Beschreibung
        {
            get => v_Beschreibung._Value;
            set
            {
                lock (this)
                {
                    v_Beschreibung._Value = value;
                }
            }
        }

        public MemoValue v_Beschreibung { get; }

        /// <summary>
        /// The Ziel this Aufgabe directly helps with
        /// </summary>
        public Ziel ÜbergeordnetesZiel
        {
            get => v_ÜbergeordnetesZiel._Value;
            set
            {
                lock (this)
                {
                    if (!Equals(v_ÜbergeordnetesZiel._Value, value)) v_ÜbergeordnetesZiel._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Ziel> v_ÜbergeordnetesZiel { get; }

        /// <summary>
        /// Aufgabe this Aufgabe is a precondition for
        /// </summary>
        public Aufgabe VoraussetzungFür
        {
            get => v_VoraussetzungFür._Value;
            set
            {
                lock (this)
                {
                    if (!Equals(v_VoraussetzungFür._Value, value)) v_VoraussetzungFür._Value = value;
                }
            }
        }

        /// <summary>
        /// Holder for the parent link; its Id is what gets written to the VoraussetzungFür column.
        /// </summary>
        public ReferenceByIdValue<Aufgabe> v_VoraussetzungFür { get; }

        /// <summary>
        /// Zusammengesetzte Aufgaben
        /// </summary>
        public IList<Aufgabe> Voraussetzungen => Id == null ? new List<Aufgabe>() : voraussetzungen ?? (voraussetzungen = ObjectsByValue<Aufgabe>(nameof(VoraussetzungFür), Id, DbSettings));
        /// <summary>
        /// Cache behind Voraussetzungen, which returns a new empty list on every call while Id is
        /// null and otherwise queries once for rows whose VoraussetzungFür equals this Id;
        /// RefreshDynamicValues clears it so the next read queries again.
        /// </summary>
        private IList<Aufgabe> voraussetzungen;

        public DateTime? ZuErledigenBis
        {
            get => v_ZuErledigenBis._Value;
            set
            {
                lock (this)
                {
                    v_ZuErledigenBis._Value = value;
                }
            }
        }

        public DateValue v_ZuErledigenBis { get; }

        public Mitarbeiter ZugewiesenAn
        {
            get => v_ZugewiesenAn._Value;
            set
            {
                lock (this)
                {
                    if (!Equals(v_ZugewiesenAn._Value, value)) v_ZugewiesenAn._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Mitarbeiter> v_ZugewiesenAn { get; }

        /// <summary>
        /// Is <c>true</c> if Aufgabe is fully done; <c>false</c> otherwise.
        /// </summary>
        public bool? Erledigt
        {
            get => v_Erledigt._Value;
            set
            {
                lock (this)
                {
                    v_Erledigt._Value = value;
                }
            }
        }

        public BooleanValue v_Erledigt { get; }

        public DateTime? ErledigtAm
        {
            get => v_ErledigtAm._Value;
            set
            {
                lock (this)
                {
                    v_ErledigtAm._Value = value;
                }
            }
        }

        public InstantValue v_ErledigtAm { get; }

        public bool? Begonnen
        {
            get => v_Begonnen._Value;
            set
            {
                lock (this)
                {
                    v_Begonnen._Value = value;
                }
            }
        }

        public BooleanValue v_Begonnen { get; }

        public DateTime? BegonnenAm
        {
            get => v_BegonnenAm._Value;
            set
            {
                lock (this)
                {
                    v_BegonnenAm._Value = value;
                }
            }
        }

        public InstantValue v_BegonnenAm { get; }

        /// <summary>
        /// Filled lazily from GetEinsätze; if that returns null, the field stays null and the next
        /// read asks again.
        /// </summary>
        public IList<Arbeitseinsatz> Einsätze => einsätze ?? (einsätze = GetEinsätze());
        /// <summary>
        /// Cleared by RefreshDynamicValues; subclasses may also set it directly since it is
        /// protected.
        /// </summary>
        protected IList<Arbeitseinsatz> einsätze;

        /// <summary>
        /// Implemented by the subclass; it receives the object administration and returns a string.
        /// </summary>
        public abstract string Beginnen(IObjectAdministration admin);

        /// <summary>
        /// Implemented by the subclass with the same shape as Beginnen.
        /// </summary>
        public abstract string Erledigen(IObjectAdministration admin);

        public string ForeColor
        {
            get => v_ForeColor._Value;
            set
            {
                lock (this)
                {
                    v_ForeColor._Value = value;
                }
            }
        }

        public StringValue v_ForeColor { get; }

        public string BackColor
        {
            get => v_BackColor._Value;
            set
            {
                lock (this)
                {
                    v_BackColor._Value = value;
                }
            }
        }

        public StringValue v_BackColor { get; }

        /// <summary>
        /// Summe der Arbeitseinsätze in Stunden
        /// </summary>
        public decimal? SummeArbeitseinsätzeInStunden
        {
            // Decimal hours held in a RealValue; UpdateFromXml parses it with invariant culture,
            // so a point is the decimal separator.
            get => v_SummeArbeitseinsätzeInStunden._Value;
            set
            {
                lock (this)
                {
                    v_SummeArbeitseinsätzeInStunden._Value = value;
                }
            }
        }

        public RealValue v_SummeArbeitseinsätzeInStunden { get; }

        /// <summary>
        /// Wenn ja, dann true
        /// </summary>
        public bool? IstInBearbeitung
        {
            get => v_IstInBearbeitung._Value;
            set
            {
                lock (this)
                {
                    v_IstInBearbeitung._Value = value;
                }
            }
        }

        public BooleanValue v_IstInBearbeitung { get; }

        /// <summary>
        /// Für diagnostische Zwecke
        /// </summary>
        public string ErstelltVonAnzeige
        {
            get => v_ErstelltVonAnzeige._Value;
            set
            {
                lock (this)
                {
                    v_ErstelltVonAnzeige._Value = value;
                }
            }
        }

        public StringValue v_ErstelltVonAnzeige { get; }

        /// <summary>
        /// Für diagnostische Zwecke
        /// </summary>
        public string ZugewiesenAnAnzeige
        {
            get => v_ZugewiesenAnAnzeige._Value;
            set
            {
                lock (this)
                {
                    v_ZugewiesenAnAnzeige._Value = value;
                }
            }
        }

        public StringValue v_ZugewiesenAnAnzeige { get; }

        /// <summary>
        /// Für diagnostische Zwecke
        /// </summary>
        public string OrganisationAnzeige
        {
            get => v_OrganisationAnzeige._Value;
            set
            {
                lock (this)
                {
                    v_OrganisationAnzeige._Value = value;
                }
            }
        }

        public StringValue v_OrganisationAnzeige { get; }

        /// <summary>
        /// Zeitstempel, wann zuletzt an die Fälligkeit erinnert wurde
        /// </summary>
        public DateTime? ErinnerungGesendetAm
        {
            get => v_ErinnerungGesendetAm._Value;
            set
            {
                lock (this)
                {
                    v_ErinnerungGesendetAm._Value = value;
                }
            }
        }

        public InstantValue v_ErinnerungGesendetAm { get; }

        #endregion

        #region CHARIS CASE methods

        /// <summary>
        /// Returns all <see cref="de.ixvivia.Progress.Objects.Objects.Arbeitseinsatz"/> that are assigned to this
        /// <see cref="de.ixvivia.Progress.Objects.Objects.Aufgabe"/>.
        /// </summary>
        /// <returns>
        /// List of <see cref="de.ixvivia.Progress.Objects.Objects.Arbeitseinsatz"/>.
        /// </returns>
        public abstract IList<Arbeitseinsatz> GetEinsätze();

        #endregion

        #region overrides and internal methods

        /// <summary>
        /// Passes the amendment on to the parent task, whose own override passes it further, so a
        /// change marks every ancestor up to the root.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            VoraussetzungFür?.OnAmended();
        }

        public override bool IsAmended()
        {
            // Checks the base class first and then the 22 own holders in declaration order,
            // stopping at the first change; the Voraussetzungen and Einsätze lists are not part of
            // this check.
            if (base.IsAmended()) return true;
            else if (v_ErstelltVon.IsAmended()) return true;
            else if (v_Aufgabenbereich.IsAmended()) return true;
            else if (v_Titel.IsAmended()) return true;
            else if (v_Organisation.IsAmended()) return true;
            else if (v_URL.IsAmended()) return true;
            else if (v_Beschreibung.IsAmended()) return true;
            else if (v_ÜbergeordnetesZiel.IsAmended()) return true;
            else if (v_VoraussetzungFür.IsAmended()) return true;
            else if (v_ZuErledigenBis.IsAmended()) return true;
            else if (v_ZugewiesenAn.IsAmended()) return true;
            else if (v_Erledigt.IsAmended()) return true;
            else if (v_ErledigtAm.IsAmended()) return true;
            else if (v_Begonnen.IsAmended()) return true;
            else if (v_BegonnenAm.IsAmended()) return true;
            else if (v_ForeColor.IsAmended()) return true;
            else if (v_BackColor.IsAmended()) return true;
            else if (v_SummeArbeitseinsätzeInStunden.IsAmended()) return true;
            else if (v_IstInBearbeitung.IsAmended()) return true;
            else if (v_ErstelltVonAnzeige.IsAmended()) return true;
            else if (v_ZugewiesenAnAnzeige.IsAmended()) return true;
            else if (v_OrganisationAnzeige.IsAmended()) return true;
            else if (v_ErinnerungGesendetAm.IsAmended()) return true;
            else return false;
        }

        /// <summary>
        /// Reinitialises the base values and then the same 22 holders that IsAmended checks.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_ErstelltVon.Reinit();
            v_Aufgabenbereich.Reinit();
            v_Titel.Reinit();
            v_Organisation.Reinit();
            v_URL.Reinit();
            v_Beschreibung.Reinit();
            v_ÜbergeordnetesZiel.Reinit();
            v_VoraussetzungFür.Reinit();
            v_ZuErledigenBis.Reinit();
            v_ZugewiesenAn.Reinit();
            v_Erledigt.Reinit();
            v_ErledigtAm.Reinit();
            v_Begonnen.Reinit();
            v_BegonnenAm.Reinit();
            v_ForeColor.Reinit();
            v_BackColor.Reinit();
            v_SummeArbeitseinsätzeInStunden.Reinit();
            v_IstInBearbeitung.Reinit();
            v_ErstelltVonAnzeige.Reinit();
            v_ZugewiesenAnAnzeige.Reinit();
            v_OrganisationAnzeige.Reinit();
            v_ErinnerungGesendetAm.Reinit();
        }

        /// <summary>
        /// Adds nothing beyond the base reset.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();

        }

        /// <summary>
        /// Adds nothing beyond the base write.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Removes both kinds of dependent rows, prerequisite tasks and work entries, after the
        /// base compositions.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            // The null check guards the property; for an object without Id it yields an empty
            // list, so nothing is deleted.
            if (Voraussetzungen != null)
            {
                foreach (Aufgabe comp in Voraussetzungen) comp.DeleteInDatabase();
            }
            // Reading Einsätze here may first load them through GetEinsätze.
            if (Einsätze != null)
            {
                foreach (Arbeitseinsatz comp in Einsätze) comp.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Dropping both caches forces the next read of Voraussetzungen or Einsätze to query again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            voraussetzungen = null;
            einsätze = null;
            // Refreshes the parent as well, so its cached prerequisite list also reloads and can
            // include changes made through this child.
            VoraussetzungFür?.Refresh();
        }

        /// <summary>
        /// Assigns only the keys that are present, so a partial dictionary leaves the other holders
        /// as they are.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Each holder receives the raw database value together with its column name.
            if (value.ContainsKey("ErstelltVon")) v_ErstelltVon.AssignValueQuietly(value["ErstelltVon"], "ErstelltVon");
            if (value.ContainsKey("Aufgabenbereich")) v_Aufgabenbereich.AssignValueQuietly(value["Aufgabenbereich"], "Aufgabenbereich");
            if (value.ContainsKey("Titel")) v_Titel.AssignValueQuietly(value["Titel"], "Titel");
            if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
            if (value.ContainsKey("URL")) v_URL.AssignValueQuietly(value["URL"], "URL");
            if (value.ContainsKey("Beschreibung")) v_Beschreibung.AssignValueQuietly(value["Beschreibung"], "Beschreibung");
            if (value.ContainsKey("ÜbergeordnetesZiel")) v_ÜbergeordnetesZiel.AssignValueQuietly(value["ÜbergeordnetesZiel"], "ÜbergeordnetesZiel");
            if (value.ContainsKey("VoraussetzungFür")) v_VoraussetzungFür.AssignValueQuietly(value["VoraussetzungFür"], "VoraussetzungFür");
            if (value.ContainsKey("ZuErledigenBis")) v_ZuErledigenBis.AssignValueQuietly(value["ZuErledigenBis"], "ZuErledigenBis");
            if (value.ContainsKey("ZugewiesenAn")) v_ZugewiesenAn.AssignValueQuietly(value["ZugewiesenAn"], "ZugewiesenAn");
            if (value.ContainsKey("Erledigt")) v_Erledigt.AssignValueQuietly(value["Erledigt"], "Erledigt");
            if (value.ContainsKey("ErledigtAm")) v_ErledigtAm.AssignValueQuietly(value["ErledigtAm"], "ErledigtAm");
            if (value.ContainsKey("Begonnen")) v_Begonnen.AssignValueQuietly(value["Begonnen"], "Begonnen");
            if (value.ContainsKey("BegonnenAm")) v_BegonnenAm.AssignValueQuietly(value["BegonnenAm"], "BegonnenAm");
            if (value.ContainsKey("ForeColor")) v_ForeColor.AssignValueQuietly(value["ForeColor"], "ForeColor");
            if (value.ContainsKey("BackColor")) v_BackColor.AssignValueQuietly(value["BackColor"], "BackColor");
            if (value.ContainsKey("SummeArbeitseinsätzeInStunden")) v_SummeArbeitseinsätzeInStunden.AssignValueQuietly(value["SummeArbeitseinsätzeInStunden"], "SummeArbeitseinsätzeInStunden");
            if (value.ContainsKey("IstInBearbeitung")) v_IstInBearbeitung.AssignValueQuietly(value["IstInBearbeitung"], "IstInBearbeitung");
            if (value.ContainsKey("ErstelltVonAnzeige")) v_ErstelltVonAnzeige.AssignValueQuietly(value["ErstelltVonAnzeige"], "ErstelltVonAnzeige");
            if (value.ContainsKey("ZugewiesenAnAnzeige")) v_ZugewiesenAnAnzeige.AssignValueQuietly(value["ZugewiesenAnAnzeige"], "ZugewiesenAnAnzeige");
            if (value.ContainsKey("OrganisationAnzeige")) v_OrganisationAnzeige.AssignValueQuietly(value["OrganisationAnzeige"], "OrganisationAnzeige");
            if (value.ContainsKey("ErinnerungGesendetAm")) v_ErinnerungGesendetAm.AssignValueQuietly(value["ErinnerungGesendetAm"], "ErinnerungGesendetAm");
        }

        /// <summary>
        /// Lists the same 22 columns as the update parameters below, so a new column needs a line
        /// in both methods.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, nameof(ErstelltVon));
            AddUpdateAssignment(assignments, nameof(Aufgabenbereich));
            AddUpdateAssignment(assignments, nameof(Titel));
            AddUpdateAssignment(assignments, nameof(Organisation));
            AddUpdateAssignment(assignments, nameof(URL));
            AddUpdateAssignment(assignments, nameof(Beschreibung));
            AddUpdateAssignment(assignments, nameof(ÜbergeordnetesZiel));
            AddUpdateAssignment(assignments, nameof(VoraussetzungFür));
            AddUpdateAssignment(assignments, nameof(ZuErledigenBis));
            AddUpdateAssignment(assignments, nameof(ZugewiesenAn));
            AddUpdateAssignment(assignments, nameof(Erledigt));
            AddUpdateAssignment(assignments, nameof(ErledigtAm));
            AddUpdateAssignment(assignments, nameof(Begonnen));
            AddUpdateAssignment(assignments, nameof(BegonnenAm));
            AddUpdateAssignment(assignments, nameof(ForeColor));
            AddUpdateAssignment(assignments, nameof(BackColor));
            AddUpdateAssignment(assignments, nameof(SummeArbeitseinsätzeInStunden));
            AddUpdateAssignment(assignments, nameof(IstInBearbeitung));
            AddUpdateAssignment(assignments, nameof(ErstelltVonAnzeige));
            AddUpdateAssignment(assignments, nameof(ZugewiesenAnAnzeige));
            AddUpdateAssignment(assignments, nameof(OrganisationAnzeige));
            AddUpdateAssignment(assignments, nameof(ErinnerungGesendetAm));
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Reference attributes pass the referenced object's Id taken from the holder, while
            // scalar ones pass the property value itself.
            AddDbParameter(parameters, nameof(ErstelltVon), v_ErstelltVon.Id);
            AddDbParameter(parameters, nameof(Aufgabenbereich), v_Aufgabenbereich.Id);
            AddDbParameter(parameters, nameof(Titel), Titel);
            AddDbParameter(parameters, nameof(Organisation), v_Organisation.Id);
            AddDbParameter(parameters, nameof(URL), URL);
            AddDbParameter(parameters, nameof(Beschreibung), Beschreibung);
            AddDbParameter(parameters, nameof(ÜbergeordnetesZiel), v_ÜbergeordnetesZiel.Id);
            AddDbParameter(parameters, nameof(VoraussetzungFür), v_VoraussetzungFür.Id);
            AddDbParameter(parameters, nameof(ZuErledigenBis), ZuErledigenBis);
            AddDbParameter(parameters, nameof(ZugewiesenAn), v_ZugewiesenAn.Id);
            AddDbParameter(parameters, nameof(Erledigt), Erledigt);
            AddDbParameter(parameters, nameof(ErledigtAm), ErledigtAm);
            AddDbParameter(parameters, nameof(Begonnen), Begonnen);
            AddDbParameter(parameters, nameof(BegonnenAm), BegonnenAm);
            AddDbParameter(parameters, nameof(ForeColor), ForeColor);
            AddDbParameter(parameters, nameof(BackColor), BackColor);
            AddDbParameter(parameters, nameof(SummeArbeitseinsätzeInStunden), SummeArbeitseinsätzeInStunden);
            AddDbParameter(parameters, nameof(IstInBearbeitung), IstInBearbeitung);
            AddDbParameter(parameters, nameof(ErstelltVonAnzeige), ErstelltVonAnzeige);
            AddDbParameter(parameters, nameof(ZugewiesenAnAnzeige), ZugewiesenAnAnzeige);
            AddDbParameter(parameters, nameof(OrganisationAnzeige), OrganisationAnzeige);
            AddDbParameter(parameters, nameof(ErinnerungGesendetAm), ErinnerungGesendetAm);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Handles each child element by name; names with no case, including Einsätze, are
            // skipped.
            foreach (XmlNode child in node.ChildNodes)
            {
                string value = child.InnerText;
                // Reference elements carry the target's Loid as an attribute and its display text
                // as inner text.
                string loid = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    // A missing or empty Loid attribute clears the reference regardless of the
                    // text; otherwise the Loid is looked up first and the display text is tried
                    // when no match is found; a malformed Loid makes Guid.Parse throw a
                    // FormatException.
                    case "ErstelltVon": ErstelltVon = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Mitarbeiter>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Mitarbeiter>("Anzeige", value); break;
                    case "Aufgabenbereich": Aufgabenbereich = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Aufgabenbereich>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Aufgabenbereich>("Bezeichnung", value); break;
                    // Text attributes take the inner text as is, so an empty element stores an
                    // empty string, not null.
                    case "Titel": Titel = value; break;
                    case "Organisation": Organisation = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Organisation>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Organisation>("Anzeige", value); break;
                    case "URL": URL = value; break;
                    case "Beschreibung": Beschreibung = value; break;
                    case "ÜbergeordnetesZiel": ÜbergeordnetesZiel = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Ziel>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Ziel>("Bezeichnung", value); break;
                    case "VoraussetzungFür": VoraussetzungFür = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Aufgabe>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Aufgabe>("Titel", value); break;
                    // Synchronises the stored prerequisites with the listed ones: matched children
                    // are updated, unknown ones created and unlisted ones deleted; with A and B
                    // stored and A and C in the XML, A is updated, C created and B deleted.
                    case "Voraussetzungen":
                        // if there is more at database delete those
                        var oldComps = Voraussetzungen.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();
                        // Snapshot of the stored children, taken before any change, from which
                        // each matched child is removed.
                        foreach (XmlNode comp in child.ChildNodes)
                        {
                            // Reads the child's Loid and Titel nodes, which are the two keys used
                            // to find an existing child.
                            string compLoid = comp.GetChildNodeValue("Loid");
                            string compVoraussetzungFür = comp.GetChildNodeValue("Titel");
                            // Tries the Loid first, then the Titel, and creates a new child only
                            // when both lookups fail.
                            Aufgabe newComp = (string.IsNullOrEmpty(compLoid) ? null : CompositionByValue<Aufgabe>("VoraussetzungFür", "Loid", Guid.Parse(compLoid)))
                                ?? CompositionByValue<Aufgabe>("VoraussetzungFür", "Titel", compVoraussetzungFür)
                                ?? NewComposition<Aufgabe>("VoraussetzungFür");
                            // Removing a newly created child from the snapshot finds nothing and
                            // changes nothing.
                            oldComps.Remove(newComp);
                            // Recurses, so nested prerequisites in the XML are synchronised the
                            // same way.
                            newComp.UpdateFromXml(comp);
                            // The parent is set after UpdateFromXml so that a VoraussetzungFür
                            // element inside the child's XML cannot point it elsewhere.
                            newComp.VoraussetzungFür = this as Aufgabe;
                            // Each child is written immediately; an exception part way leaves
                            // earlier children written and the leftover ones not yet deleted.
                            newComp.WriteToDatabase(true);
                        }
                        // delete the rest
                        foreach (de.ixvivia.Charis.Objects.Abstract.Object oldComp in oldComps) oldComp.DeleteInDatabase();
                        // Leftovers in the snapshot are the stored children missing from the XML,
                        // and they are deleted just before this.
                        break;
                    // Date elements are parsed with invariant culture, and an empty element clears
                    // the value.
                    case "ZuErledigenBis": ZuErledigenBis = string.IsNullOrEmpty(value) ? null : (DateTime?)DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "ZugewiesenAn": ZugewiesenAn = string.IsNullOrEmpty(loid) ? null : ObjectByValue<Mitarbeiter>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Mitarbeiter>("Anzeige", value); break;
                    // bool.Parse accepts true or false in any letter case and throws on any other
                    // text; an empty element clears the value.
                    case "Erledigt": Erledigt = string.IsNullOrEmpty(value) ? null : (bool?)bool.Parse(value); break;
                    case "ErledigtAm": ErledigtAm = string.IsNullOrEmpty(value) ? null : (DateTime?)DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "Begonnen": Begonnen = string.IsNullOrEmpty(value) ? null : (bool?)bool.Parse(value); break;
                    case "BegonnenAm": BegonnenAm = string.IsNullOrEmpty(value) ? null : (DateTime?)DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "ForeColor": ForeColor = value; break;
                    case "BackColor": BackColor = value; break;
                    // Decimal text is parsed with invariant culture, and an empty element clears
                    // the value.
                    case "SummeArbeitseinsätzeInStunden": SummeArbeitseinsätzeInStunden = string.IsNullOrEmpty(value) ? null : (decimal?)decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "IstInBearbeitung": IstInBearbeitung = string.IsNullOrEmpty(value) ? null : (bool?)bool.Parse(value); break;
                    case "ErstelltVonAnzeige": ErstelltVonAnzeige = value; break;
                    case "ZugewiesenAnAnzeige": ZugewiesenAnAnzeige = value; break;
                    case "OrganisationAnzeige": OrganisationAnzeige = value; break;
                    case "ErinnerungGesendetAm": ErinnerungGesendetAm = string.IsNullOrEmpty(value) ? null : (DateTime?)DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture); break;
                }
            }
        }

        /// <summary>
        /// Writes after the base elements, in declaration order, with the two lists placed next to
        /// their neighbouring attributes.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("ErstelltVon", ErstelltVon);
            writer.WriteElement("Aufgabenbereich", Aufgabenbereich);
            writer.WriteElement("Titel", Titel);
            writer.WriteElement("Organisation", Organisation);
            writer.WriteElement("URL", URL);
            writer.WriteElement("Beschreibung", Beschreibung);
            writer.WriteElement("ÜbergeordnetesZiel", ÜbergeordnetesZiel);
            writer.WriteElement("VoraussetzungFür", VoraussetzungFür);
            // The prerequisites are cast to the base object type for IncludeElement; UpdateFromXml
            // reads this element back through its Voraussetzungen case.
            writer.IncludeElement("Voraussetzungen", Voraussetzungen?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x)?.ToArray());
            writer.WriteElement("ZuErledigenBis", ZuErledigenBis);
            writer.WriteElement("ZugewiesenAn", ZugewiesenAn);
            writer.WriteElement("Erledigt", Erledigt);
            writer.WriteElement("ErledigtAm", ErledigtAm);
            writer.WriteElement("Begonnen", Begonnen);
            writer.WriteElement("BegonnenAm", BegonnenAm);
            // Work entries are written out, but UpdateFromXml has no case for them, so importing
            // this output leaves stored work entries as they are.
            writer.IncludeElement("Einsätze", Einsätze?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x)?.ToArray());
            writer.WriteElement("ForeColor", ForeColor);
            writer.WriteElement("BackColor", BackColor);
            writer.WriteElement("SummeArbeitseinsätzeInStunden", SummeArbeitseinsätzeInStunden);
            writer.WriteElement("IstInBearbeitung", IstInBearbeitung);
            writer.WriteElement("ErstelltVonAnzeige", ErstelltVonAnzeige);
            writer.WriteElement("ZugewiesenAnAnzeige", ZugewiesenAnAnzeige);
            writer.WriteElement("OrganisationAnzeige", OrganisationAnzeige);
            writer.WriteElement("ErinnerungGesendetAm", ErinnerungGesendetAm);
        }

        /// <summary>
        /// Entity name matching TableName.
        /// </summary>
        public override string EntityName => "Aufgabe";
        #endregion
    }
}
