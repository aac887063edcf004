/*
 * Stores an organisation record: its text fields sit in typed value wrappers bound to column
 * names, and it also holds a lazily loaded list of contact persons, one address composition and a
 * customer reference kept by id. Loading fills the wrappers quietly from a column dictionary.
 * Saving builds update assignments and database parameters under the same column names, and the
 * address and contact persons are written, deleted, deep-copied and deep-loaded together with
 * their owner. XML import and export use matching element names; on import, existing contact
 * persons are matched by Loid and then by Anzeige, and any left unmatched are deleted. The static
 * helpers pass Organisation as the type argument to the generic lookups and SQL builders of the
 * base class.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Conf;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Share.Objects.SelectData;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// This is the abstract base class for objects of class Organisation.
    /// </summary>
    public abstract class OrganisationBase : Object
    {
        /// <summary>
        /// The table name comes from the static TableName declared at the bottom of this class, so
        /// both stay "Organisation".
        /// </summary>
        public override string DbTableName => Organisation.TableName;

        /*
         * General methods (constructor, initializers, getters and setters)
         */
        #region Attributes

        public string Anzeige { get { return this.v_Anzeige._Value; } set { lock (this) { this.v_Anzeige._Value = value; } } }
        /// <summary>
        /// The value lives in this wrapper, which the constructor creates, and not in a backing
        /// field. The property above reads through the wrapper and assigns under a lock on this
        /// instance, so concurrent setters on one object run one at a time. The other scalar
        /// properties follow the same pattern.
        /// </summary>
        public StringValue v_Anzeige { get; }

        public string Name { get { return this.v_Name._Value; } set { lock (this) { this.v_Name._Value = value; } } }
        public StringValue v_Name { get; }

        public string Kurzform { get { return this.v_Kurzform._Value; } set { lock (this) { this.v_Kurzform._Value = value; } } }
        public StringValue v_Kurzform { get; }

        public string EMailAdresse { get { return this.v_EMailAdresse._Value; } set { lock (this) { this.v_EMailAdresse._Value = value; } } }
        /// <summary>
        /// The e-mail, phone and homepage fields use their own wrapper types, but their public
        /// properties still take and return plain strings.
        /// </summary>
        public EmailAddressValue v_EMailAdresse { get; }

        public string Telefonnummer { get { return this.v_Telefonnummer._Value; } set { lock (this) { this.v_Telefonnummer._Value = value; } } }
        public PhoneNumberValue v_Telefonnummer { get; }

        public string Homepage { get { return this.v_Homepage._Value; } set { lock (this) { this.v_Homepage._Value = value; } } }
        public UrlValue v_Homepage { get; }

        public string Domäne { get { return this.v_Domäne._Value; } set { lock (this) { this.v_Domäne._Value = value; } } }
        public StringValue v_Domäne { get; }

        /// <summary>
        /// Cache for the contact persons. Null means not loaded yet, and RefreshDynamicValues sets
        /// it back to null to force a reload.
        /// </summary>
        private IList<Ansprechperson> ansprechpersonen;
        /// <summary>
        /// On first access this queries Ansprechperson objects whose Organisation column equals
        /// this Id, using this object's DbSettings. Later reads return the cached list until it is
        /// reset.
        /// </summary>
        public IList<Ansprechperson> Ansprechpersonen { get { return this.ansprechpersonen ?? (this.ansprechpersonen = ObjectsByValue<Ansprechperson>("Organisation", Id, DbSettings)); } }

        /// <summary>
        /// Unlike the other wrappers, the constructor does not create this one. The v_Anschrift
        /// getter creates it on first use, and IsAmended reads this field directly so that checking
        /// does not trigger a load.
        /// </summary>
        private ReferenceByIdValue<Anschrift> anschrift;
        /// <summary>
        /// Each read goes through v_Anschrift, so it can load or create the address and refreshes
        /// it with AssureUptoDate.
        /// </summary>
        public Anschrift Anschrift { get { return this.v_Anschrift._Value; } }
        public ReferenceByIdValue<Anschrift> v_Anschrift
        {
            get
            {
                // First access: the address linked through its Organisation column to this Id is
                // looked up with ObjectByValueDeleteOthers. When that returns null, a new
                // composition owned through the Organisation column is created. The result is
                // stored with AssignValueQuietly instead of the _Value setter.
                if (this.anschrift == null)
                {
                    this.anschrift = new ReferenceByIdValue<Anschrift>(this, "Anschrift");
                    Anschrift target = ObjectByValueDeleteOthers<Anschrift>("Organisation", Id) ?? NewComposition<Anschrift>("Organisation");
                    anschrift.AssignValueQuietly(target);
                }
                // This runs on every access, not only the first, so each read of Anschrift calls
                // AssureUptoDate on the cached address. The null-conditional covers an empty
                // reference.
                anschrift._Value?.AssureUptoDate();
                return this.anschrift;
            }
        }

        /// <summary>
        /// Unlike the scalar setters, this one assigns only when the new customer differs by
        /// Equals. Setting the same customer again leaves the wrapper untouched.
        /// </summary>
        public Kunde Kunde { get { return this.v_Kunde._Value; } set { lock (this) { if (!Equals(this.v_Kunde._Value, value)) this.v_Kunde._Value = value; } } }
        public ReferenceByIdValue<Kunde> v_Kunde { get; }

        #endregion Attributes


        #region Standards for search dialogs
        public override string ToString()
        {
            // Falls back to the base text when Anzeige is null. KeyIdMap builds its keys from this
            // text.
            return this.Anzeige == null ? base.ToString() : this.Anzeige.ToString();
        }
        #endregion Standards for search dialogs


        #region Methods


        /// <summary>
        /// Each concrete subclass supplies this action.
        /// </summary>
        public abstract string KommunikationenAnzeigen(IObjectAdministration admin);

        /// <summary>
        /// The contact-person actions pass the selected-row operation to the admin view of the
        /// "Ansprechpersonen" table, and each returns null.
        /// </summary>
        public virtual string AnsprechpersonÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Ansprechpersonen");
            return null;
        }

        public virtual string AnsprechpersonAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Ansprechpersonen", true);
            return null;
        }

        public virtual string AnsprechpersonLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Ansprechpersonen");
            return null;
        }

        public virtual string AnsprechpersonNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Ansprechpersonen");
            return null;
        }

        public virtual string AnsprechpersonNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Ansprechpersonen");
            return null;
        }

        public int GetCompositionObjectsCount()
        {
            // Counts this object as 1, plus the address subtree, plus each contact person's
            // subtree. Example: an address counting 1 and two contact persons counting 1 each give
            // 1 + 1 + 2 = 4. A null list adds 0. Reading Anschrift here may load or create the
            // address.
            return 1
                + this.Anschrift.GetCompositionObjectsCount()
                + (this.Ansprechpersonen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0);
        }

        /// <summary>
        /// The progress observer is advanced once for this object, using the source's text. The
        /// fields are copied in quiet mode, and the finally block ends quiet mode even when a
        /// nested copy throws. Because of the ?. accesses, a null source makes every scalar field
        /// and the customer null.
        /// </summary>
        public virtual void DeepCopyFrom(Organisation source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            this.StartQuietMode();
            try
            {
              this.Anzeige = source?.Anzeige;
              this.Name = source?.Name;
              this.Kurzform = source?.Kurzform;
              this.EMailAdresse = source?.EMailAdresse;
              this.Telefonnummer = source?.Telefonnummer;
              this.Homepage = source?.Homepage;
              this.Domäne = source?.Domäne;
              // The customer is copied as a reference to the same Kunde, not deep-copied.
              this.Kunde = source?.Kunde;
              // The source address is copied into this object's existing (or newly created)
              // address, so no second address is made.
              this.CopyAnschriftFrom(source?.Anschrift, progressObserver);
              // Deleting the current contact persons first means the copies below replace them
              // rather than adding to them.
              this.DeleteAllAnsprechpersonen();
              this.CopyAnsprechpersonenFrom(source?.Ansprechpersonen, progressObserver);
            }
            finally
            {
              this.StopQuietMode();
            }
        }

        public void DeleteAllAnsprechpersonen()
        {
            if (this.Ansprechpersonen == null) return;
            foreach (var composition in this.Ansprechpersonen)
            {
                composition.DeleteInDatabase();
            }
        }

        public void CopyAnsprechpersonenFrom(IList<Ansprechperson> sourceComps, ProgressObserver progressObserver = null)
        {
            // A null source list copies nothing. Otherwise each source person gets a new
            // composition that is deep-copied, pointed back at this organisation and written at
            // once.
            if (sourceComps == null) return;
            foreach (Ansprechperson sourceComp in sourceComps)
            {
                Ansprechperson comp = NewComposition<Ansprechperson>("Organisation");
                comp.DeepCopyFrom(sourceComp, progressObserver);
                comp.Organisation = this as Organisation;
                comp.WriteToDatabase(true);
            }
        }

        public void CopyAnschriftFrom(Anschrift sourceComp, ProgressObserver progressObserver = null)
        {
            // The Anschrift getter supplies the target address, loading or creating it. The
            // source, even when null, is passed straight to that address's DeepCopyFrom.
            this.Anschrift.DeepCopyFrom(sourceComp, progressObserver);
            this.Anschrift.Organisation = this as Organisation;
            this.Anschrift.WriteToDatabase(true);
        }
        public override void DeepLoad()
        {
            // Start time for the duration logged in the finally block. It is logged even when
            // loading throws.
            var watchStart = DateTime.Now;
            base.DeepLoad();
            this.StartQuietMode();
            try
            {
                if (Id == null)
                {
                }
                if (this.Loid == null)
                {
                }
                if (this.CreatedOn == null)
                {
                }
                if (this.UpdatedOn == null)
                {
                }
                if (this.SortKey == null)
                {
                }
                if (Anzeige == null)
                {
                }
                if (Name == null)
                {
                }
                if (Kurzform == null)
                {
                }
                if (EMailAdresse == null)
                {
                }
                if (Telefonnummer == null)
                {
                }
                if (Homepage == null)
                {
                }
                if (Domäne == null)
                {
                }
                if (this.Kunde == null)
                {
                }
                // Reading Anschrift and Ansprechpersonen runs their lazy loads, and then each
                // composition is deep-loaded recursively while quiet mode is still on.
                this.Anschrift.DeepLoad();
                foreach (var composition in this.Ansprechpersonen)
                {
                    composition.DeepLoad();
                }
            }
            finally
            {
                this.StopQuietMode();
                Logging.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), watchStart, this.ToString());
            }
        }
        /// <summary>
        /// Each wrapper is bound to this owner and to a column name. These names must match
        /// ColumnNames, the keys in UpdateObjectFromPersistentValues and the names in
        /// AddUpdateAssignments, so renaming one means renaming all of them.
        /// </summary>
        protected OrganisationBase() : base()
        {
            this.v_Anzeige = new StringValue(this, "Anzeige");
            this.v_Name = new StringValue(this, "Name");
            this.v_Kurzform = new StringValue(this, "Kurzform");
            this.v_EMailAdresse = new EmailAddressValue(this, "EMailAdresse");
            this.v_Telefonnummer = new PhoneNumberValue(this, "Telefonnummer");
            this.v_Homepage = new UrlValue(this, "Homepage");
            this.v_Domäne = new StringValue(this, "Domäne");
            this.v_Kunde = new ReferenceByIdValue<Kunde>(this, "Kunde");
        }

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns true at the first amended part; the order does not change the result. The
        /// address is checked through the field, so it counts only if it was already loaded, and
        /// the check never triggers a database lookup.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (this.v_Anzeige.IsAmended()) return true;
            if (this.v_Name.IsAmended()) return true;
            if (this.v_Kurzform.IsAmended()) return true;
            if (this.v_EMailAdresse.IsAmended()) return true;
            if (this.v_Telefonnummer.IsAmended()) return true;
            if (this.v_Homepage.IsAmended()) return true;
            if (this.v_Domäne.IsAmended()) return true;
            if (this.v_Kunde.IsAmended()) return true;
            if (this.anschrift?._Value?.IsAmended() == true) return true;
            return false;
        }

        /// <summary>
        /// Reinitialises each scalar wrapper and the customer reference. The address and the
        /// contact-person cache are left as they are.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            this.v_Anzeige.Reinit();
            this.v_Name.Reinit();
            this.v_Kurzform.Reinit();
            this.v_EMailAdresse.Reinit();
            this.v_Telefonnummer.Reinit();
            this.v_Homepage.Reinit();
            this.v_Domäne.Reinit();
            this.v_Kunde.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
            // The Anschrift getter creates an address when none is found, so saving an
            // organisation also writes an address.
            this.Anschrift?.WriteToDatabase();
        }

        /// <summary>
        /// After the base deletion, this deletes the address and each contact person in the
        /// database. The list getter loads the contact persons first if they are not cached.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            this.Anschrift?.DeleteInDatabase();
            if (this.Ansprechpersonen != null)
            {
                foreach (var ansprechperson in this.Ansprechpersonen)
                    ansprechperson.DeleteInDatabase();
            }
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing the cache makes the next read of Ansprechpersonen query the database again.
            this.ansprechpersonen = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string,object> value)
        {
            // Only keys present in the dictionary are applied, so a partial dictionary leaves the
            // other fields unchanged. Kunde receives the raw column value, which
            // AddUpdateCommandParameters writes as the customer id.
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Anzeige")) this.v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
            if (value.ContainsKey("Name")) this.v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("Kurzform")) this.v_Kurzform.AssignValueQuietly(value["Kurzform"], "Kurzform");
            if (value.ContainsKey("EMailAdresse")) this.v_EMailAdresse.AssignValueQuietly(value["EMailAdresse"], "EMailAdresse");
            if (value.ContainsKey("Telefonnummer")) this.v_Telefonnummer.AssignValueQuietly(value["Telefonnummer"], "Telefonnummer");
            if (value.ContainsKey("Homepage")) this.v_Homepage.AssignValueQuietly(value["Homepage"], "Homepage");
            if (value.ContainsKey("Domäne")) this.v_Domäne.AssignValueQuietly(value["Domäne"], "Domäne");
            if (value.ContainsKey("Kunde")) this.v_Kunde.AssignValueQuietly(value["Kunde"], "Kunde");
        }
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            // These column names must match the parameter names added in
            // AddUpdateCommandParameters.
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Anzeige");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "Kurzform");
            AddUpdateAssignment(assignments, "EMailAdresse");
            AddUpdateAssignment(assignments, "Telefonnummer");
            AddUpdateAssignment(assignments, "Homepage");
            AddUpdateAssignment(assignments, "Domäne");
            AddUpdateAssignment(assignments, "Kunde");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Anzeige", this.Anzeige);
            AddDbParameter(parameters, "Name", this.Name);
            AddDbParameter(parameters, "Kurzform", this.Kurzform);
            AddDbParameter(parameters, "EMailAdresse", this.EMailAdresse);
            AddDbParameter(parameters, "Telefonnummer", this.Telefonnummer);
            AddDbParameter(parameters, "Homepage", this.Homepage);
            AddDbParameter(parameters, "Domäne", this.Domäne);
            // The customer is stored as the id held by the reference wrapper, not as the object.
            AddDbParameter(parameters, "Kunde", this.v_Kunde.Id);
        }
        public override void UpdateFromXml(XmlNode node)
        {
            // Child elements are dispatched by name, and unknown names are ignored. Scalars take
            // the element text. The Loid attribute is used only for Kunde.
            base.UpdateFromXml(node);
            foreach (XmlNode xChild in node.ChildNodes)
            {
                string value = xChild.InnerText;
                string xLoid = xChild.Attributes?["Loid"]?.Value;
                switch(xChild.Name)
                {
                  case "Anzeige":
                    this.Anzeige = value;
                    break;
                  case "Name":
                    this.Name = value;
                    break;
                  case "Kurzform":
                    this.Kurzform = value;
                    break;
                  case "EMailAdresse":
                    this.EMailAdresse = value;
                    break;
                  case "Telefonnummer":
                    this.Telefonnummer = value;
                    break;
                  case "Homepage":
                    this.Homepage = value;
                    break;
                  case "Domäne":
                    this.Domäne = value;
                    break;
                  // All current contact persons start as deletion candidates. Each XML entry is
                  // matched by Loid when present, then by Anzeige, and is otherwise created; the
                  // match is removed from the candidates, and the candidates left at the end are
                  // deleted. Example: existing A and B with XML entries for A and C updates A,
                  // creates C and deletes B. Guid.Parse throws on a malformed Loid.
                  case "Ansprechpersonen":
                    // delete obsolete compositions
                    IList<Object> compositionsToDelete = this.Ansprechpersonen.Cast<Object>().ToList();
                    foreach (XmlNode node2 in xChild.ChildNodes)
                    {
                        string cLoid = node2.GetChildNodeValue("Loid");
                        string cValue_1 = node2.GetChildNodeValue("Anzeige");
                        var comp = (string.IsNullOrEmpty(cLoid) ? null : CompositionByValue<Ansprechperson>("Organisation", "Loid", Guid.Parse(cLoid)))
                                 ?? CompositionByValue<Ansprechperson>("Organisation", "Anzeige", cValue_1)
                                 ?? NewComposition<Ansprechperson>("Organisation");
                        // Removing a newly created composition changes nothing, because it was
                        // never in the list.
                        compositionsToDelete.Remove(comp);
                        comp.UpdateFromXml(node2);
                        comp.Organisation = this as Organisation;
                        comp.WriteToDatabase(true);
                    }
                    foreach (var comp in compositionsToDelete) comp.DeleteInDatabase();
                    break;
                  case "Anschrift":
                    // Each child element is applied to the address found through the Organisation
                    // column equal to this Id, or to a new composition when none is found, and is
                    // written at once.
                    foreach (XmlNode node2 in xChild.ChildNodes)
                    {
                        var comp = ObjectByValue<Anschrift>("Organisation", Id) ?? NewComposition<Anschrift>("Organisation");
                        comp.UpdateFromXml(node2);
                        comp.Organisation = this as Organisation;
                        comp.WriteToDatabase(true);
                    }
                    break;
                  case "Kunde":
                    // The customer is resolved by the Loid attribute, then by the element text as
                    // Name. A missing or empty Loid clears the customer even when the element has
                    // text.
                    this.Kunde = !string.IsNullOrEmpty(xLoid)
                                    ? ObjectByValue<Kunde>("Loid", Guid.Parse(xLoid))
                                      ?? ObjectByValue<Kunde>("Name", value)
                                    : null;
                    break;
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Uses the element names that UpdateFromXml reads. The contact persons are passed as
            // an Object array, or as null when the list is null.
            base.WriteXml(writer);
            writer.WriteElement("Anzeige", this.Anzeige);
            writer.WriteElement("Name", this.Name);
            writer.WriteElement("Kurzform", this.Kurzform);
            writer.WriteElement("EMailAdresse", this.EMailAdresse);
            writer.WriteElement("Telefonnummer", this.Telefonnummer);
            writer.WriteElement("Homepage", this.Homepage);
            writer.WriteElement("Domäne", this.Domäne);
            writer.IncludeElement("Ansprechpersonen", this.Ansprechpersonen?.Select(x => (Object)x).ToArray());
            writer.IncludeElement("Anschrift", this.Anschrift);
            writer.WriteElement("Kunde", this.Kunde);
        }
        #endregion Methods


        #region Static utilities

        public override string EntityName => "Organisation";

        public static Organisation NewObject()
        {
            return NewObject<Organisation>();
        }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Keys combine the ToString text with the technical form of the id, and each key maps
            // to Id. Example: Anzeige "X" with Id 7 gives the key "X" followed by a space and 7's
            // technical string, mapping to 7. Objects without an Id are skipped, duplicate keys
            // make ToDictionary throw, and a target that is not an Object gives a null id.
            int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Organisation>() : ObjectsByValue<Organisation>(inverseAttributeName, inverseAttributeTargetId))
                   .Where(x => x.Id != null)
                   .ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id ?? 0);
        }

        public static IList<Organisation> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Organisation>(settings);
        }

        public static Organisation ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Organisation>(id, settings);
        }

        public static Organisation ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Organisation>(loid, settings);
        }

        public static Organisation OwnObject()
        {
            return OwnObject<Organisation>();
        }

        public static IList<Organisation> ObjectsByValue(String columnName, bool? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(String columnName, Guid? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(String columnName, DateTime? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(String columnName, int? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(String columnName, decimal? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(String columnName, string value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Organisation>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(String columnName, object value)
        {
            // A value that is not a string becomes null through the as cast.
            return BuildSelectStatement(typeof(Organisation), new SqlHelper.LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(String columnName, object value)
        {
            return BuildSelectStatement(typeof(Organisation), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Organisation), condition, (SqlHelper.OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null stays null.
            return BuildSelectStatement(typeof(Organisation), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, String tableNameInSql)
        {
            return BuildSelectStatement(typeof(Organisation), condition, orderByColumns, tableNameInSql);
        }
        public readonly static string TableName = @"Organisation";
        /// <summary>
        /// ColumnNames and AllColumnNames hold the same 13 entries: five base columns followed by
        /// the eight fields of this class, in constructor order.
        /// </summary>
        public readonly static string[] ColumnNames = new string[] {
            @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"Anzeige", @"Name", @"Kurzform", @"EMailAdresse", @"Telefonnummer", @"Homepage", @"Domäne", @"Kunde"
        };
        public readonly static string[] AllColumnNames = new string[] {
            @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"Anzeige", @"Name", @"Kurzform", @"EMailAdresse", @"Telefonnummer", @"Homepage", @"Domäne", @"Kunde"
        };
        /// <summary>
        /// These are the two compositions handled by deletion, copying, XML and the composition
        /// count.
        /// </summary>
        public readonly static string[] CompositionPropertyNames = new string[] {
            @"Ansprechpersonen", @"Anschrift"
        };
        /// <summary>
        /// Anzeige also serves as the fallback key when UpdateFromXml matches contact persons.
        /// </summary>
        public readonly static string IdentifyingAttributeName = @"Anzeige";
        #endregion Static utilities
    }
}
