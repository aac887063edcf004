/*
 * Defines the abstract base of an organisation-management object that stores an owner, a search
 * term and a selected organisation, and computes a display text and an organisation list on
 * demand. Value-holder objects created in the constructor back the three stored attributes; the
 * getters, setters, change checks, resets and SQL update code all go through those holders. The
 * display text and the list are cached in plain fields and filled by the abstract GetAnzeige and
 * GetOrganisationen. RefreshDynamicValues clears both caches. The class also maps to XML, to a
 * lightweight data object and from JSON, and offers static helpers that load instances from the
 * "VerwaltungVonOrganisationen" table.
 */
namespace de.ixvivia.Share.Objects.Objects
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Reflection;
    using System.Text.Json;
    using System.Xml;
    using de.ixvivia.Charis.Conf;
    using de.ixvivia.Charis.Conf.Tracing;
    using de.ixvivia.Charis.Interfaces;
    using de.ixvivia.Charis.Objects;
    using de.ixvivia.Charis.Objects.Abstract;
    using de.ixvivia.Charis.Objects.Model.Options;
    using de.ixvivia.Charis.Objects.Objects;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Tools;
    using Names = de.ixvivia.Share.Objects.Names;
    using Object = de.ixvivia.Charis.Objects.Abstract.Object;

    /// <summary>
    /// Diese Klasse ist das Basisobjekt für <c cref="VerwaltungVonOrganisationen"/>.<br></br>
    /// </summary>
    /// <remarks>
    /// Das Basisobjekt enthält alle generierten Attribute, Attribut-Zugriffs-Methoden und DataObject-Methoden.<br></br>
    /// <br></br>
    /// Implementiert direkt:
    /// <list type="bullet">
    ///     <item><c cref="de.ixvivia.Charis.Objects.Abstract.Object"/></item>
    /// </list>
    /// <br></br>
    /// Kindklassen:
    /// <list type="bullet">
    ///     <item> 
    ///         <c cref="de.ixvivia.Charis.Objects.Abstract.Object"/>
    ///         <list type="bullet">
    ///             <item> 
    ///                 <c cref="VerwaltungVonOrganisationenBase"/>
    ///                 <list type="bullet">
    ///                     <item><c cref="VerwaltungVonOrganisationen"/></item>
    ///                 </list>
    ///             </item>
    ///         </list>
    ///     </item>
    /// </list>
    /// </remarks>
    [Modifiers(ClassHeaderModifier.Abstract, Location.TechnicalLayer)]
    public abstract class VerwaltungVonOrganisationenBase : de.ixvivia.Charis.Objects.Abstract.Object

    {
        /// <summary cref="VerwaltungVonOrganisationen._Owner_">
        /// Speichert die enthaltene Benutzer-Instanz des Attributes <c cref="VerwaltungVonOrganisationen.Owner"/>.<br></br>
        /// </summary>
        [Charis.Objects.Values.Modifiers(TransientOrPersistentMember.Persistent, SaveOrDirect.Save, ChildParentOrOwn.Own, _ValueSetModifier.Normal, MemberVisibility.Public)]
        public User Owner
        {
            // Reads through v_Owner, so the constructor must have created that holder before any
            // access.
            get
            {
                return this.v_Owner._Value;
            }

            set
            {
                // The assignment is skipped when the new value equals the current one by
                // object.Equals, so v_Owner is only touched on a real change.
                if (!object.Equals(this.v_Owner._Value, value))
                {
                    this.v_Owner._Value = value;
                }
            }
        }

        /// <summary cref="VerwaltungVonOrganisationen.v_Owner"/>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User> v_Owner { get; }

        /// <summary cref="VerwaltungVonOrganisationen._Suchbegriff_">
        /// Speichert die enthaltene Zeichenkette-Instanz des Attributes <c cref="VerwaltungVonOrganisationen.Suchbegriff"/>.<br></br>
        /// </summary>
        [Charis.Objects.Values.Modifiers(TransientOrPersistentMember.Transient, SaveOrDirect.Save, ChildParentOrOwn.Own, _ValueSetModifier.Normal, MemberVisibility.Public)]
        public string Suchbegriff
        {
            get
            {
                return this.v_Suchbegriff._Value;
            }

            set
            {
                // Unlike Owner and SelektierteOrganisation, this setter writes to v_Suchbegriff
                // even when the value is unchanged.
                this.v_Suchbegriff._Value = value;
            }
        }

        /// <summary cref="VerwaltungVonOrganisationen.v_Suchbegriff"/>
        public de.ixvivia.Charis.Objects.Values.StringValue v_Suchbegriff { get; }

        /// <summary cref="VerwaltungVonOrganisationen._Anzeige_">
        /// Speichert die enthaltene Zeichenkette-Instanz des Attributes <c cref="VerwaltungVonOrganisationen.Anzeige"/>.<br></br>
        /// </summary>
        [Charis.Objects.Values.Modifiers(TransientOrPersistentMember.Transient, SaveOrDirect.Direct, ChildParentOrOwn.Own, _ValueSetModifier.None, MemberVisibility.Public)]
        protected string anzeige;
        /// <summary>
        /// Has no setter. The value is computed once by GetAnzeige and cached in anzeige until
        /// RefreshDynamicValues sets the field back to null.
        /// </summary>
        public string Anzeige
        {
            get
            {
                // Null stands for "not computed yet", so a GetAnzeige that returns null is called
                // again on every read.
                if (this.anzeige != null)
                {
                    return this.anzeige;
                }

                this.anzeige = GetAnzeige();
                return this.anzeige;
            }
        }

        /// <summary cref="VerwaltungVonOrganisationen._Organisationen_">
        /// Speichert die enthaltene Organisationsliste-Instanz des Attributes <c cref="VerwaltungVonOrganisationen.Organisationen"/>.<br></br>
        /// </summary>
        [Charis.Objects.Values.Modifiers(TransientOrPersistentMember.Transient, SaveOrDirect.Direct, ChildParentOrOwn.Own, _ValueSetModifier.Normal, MemberVisibility.Public)]
        protected IList<Organisation> organisationen;
        /// <summary>
        /// Computed once by GetOrganisationen and cached in organisationen until
        /// RefreshDynamicValues clears it. As with Anzeige, a null result is not cached and
        /// triggers a new call on the next read.
        /// </summary>
        public IList<Organisation> Organisationen
        {
            get
            {
                return this.organisationen ?? (this.organisationen = GetOrganisationen());
            }
        }

        /// <summary cref="VerwaltungVonOrganisationen._SelektierteOrganisation_">
        /// Speichert die enthaltene Organisation-Instanz des Attributes <c cref="VerwaltungVonOrganisationen.SelektierteOrganisation"/>.<br></br>
        /// </summary>
        [Charis.Objects.Values.Modifiers(TransientOrPersistentMember.Persistent, SaveOrDirect.Save, ChildParentOrOwn.Own, _ValueSetModifier.Normal, MemberVisibility.Public)]
        public Organisation SelektierteOrganisation
        {
            get
            {
                return this.v_SelektierteOrganisation._Value;
            }

            set
            {
                // Same equality guard as Owner: an unchanged selection leaves
                // v_SelektierteOrganisation untouched.
                if (!object.Equals(this.v_SelektierteOrganisation._Value, value))
                {
                    this.v_SelektierteOrganisation._Value = value;
                }
            }
        }

        /// <summary cref="VerwaltungVonOrganisationen.v_SelektierteOrganisation"/>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Organisation> v_SelektierteOrganisation { get; }

        #region Basismethoden

        #region Methoden

        /// <summary cref="_AlleFilterLöschen_">
        /// Implementiert die Operation <c cref="_AlleFilterLöschen_">Alle Filter löschen</c>.
        /// </summary>
        /// <param name="admin">Das Verwaltungsobjekt</param>
        /// <returns>Die Aktion, die nach der Ausführung angezeigt werden soll</returns>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Abstract, MemberVisibility.Public)]
        public abstract string AlleFilterLöschen(IObjectAdministration admin);

        /// <summary cref="_KommunikationenAnzeigen_">
        /// Implementiert die Operation <c cref="_KommunikationenAnzeigen_">Kommunikationen anzeigen</c>.
        /// </summary>
        /// <param name="admin">Das Verwaltungsobjekt</param>
        /// <returns>Die Aktion, die nach der Ausführung angezeigt werden soll</returns>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Abstract, MemberVisibility.Public)]
        public abstract string KommunikationenAnzeigen(IObjectAdministration admin);

        /// <summary cref="_GetAnzeige_">
        /// Implementiert die Operation <c cref="_GetAnzeige_">Get Anzeige</c>.
        /// </summary>
        /// <returns>Die Rückgabe der Operation</returns>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Abstract, MemberVisibility.Public)]
        public abstract string GetAnzeige();

        /// <summary cref="_GetOrganisationen_">
        /// Implementiert die Operation <c cref="_GetOrganisationen_">Get Organisationen</c>.
        /// </summary>
        /// <returns>Die Rückgabe der Operation</returns>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Abstract, MemberVisibility.Public)]
        public abstract IList<Organisation> GetOrganisationen();

        #endregion

        #region Operations

        /// <summary cref="_Organisationen_öffnen_">
        /// Implementiert die Operation <c cref="_Organisationen_öffnen_">Organisation öffnen</c>.
        /// </summary>
        /// <param name="admin">Das Verwaltungsobjekt</param>
        /// <param name="targetObject">Die empfangende Instanz</param>
        /// <returns>Die Aktion, die nach der Ausführung angezeigt werden soll</returns>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public virtual string OrganisationÖffnen(IObjectAdministration admin, [Argument(_Annotation.None, Position = Position.End)] Organisation targetObject)
        {
            // Opens the target in the Organisation_ form view and passes an ObjectList built over
            // this object's Organisationen attribute together with its SelektierteOrganisation
            // attribute. The method returns null rather than the name of a follow-up action.
            admin.ShowObject(targetObject, de.ixvivia.Share.Objects.Names.FormViews.Organisation.Organisation_, new ObjectList<Organisation>(admin, this, de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonOrganisationen.Organisationen, de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonOrganisationen.SelektierteOrganisation, de.ixvivia.Share.Objects.Names.FormViews.Organisation.Organisation_));
            return null;
        }

        /// <summary cref="_Organisationen_anlegen_">
        /// Implementiert die Operation <c cref="_Organisationen_anlegen_">Organisation anlegen</c>.
        /// </summary>
        /// <param name="admin">Das Verwaltungsobjekt</param>
        /// <returns>Die Aktion, die nach der Ausführung angezeigt werden soll</returns>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public virtual string OrganisationAnlegen(IObjectAdministration admin)
        {
            // The new organisation becomes the selection before the form opens, so
            // SelektierteOrganisation points to it while it is being edited.
            Organisation s = Object.NewObject<Organisation>();
            this.SelektierteOrganisation = s;
            // The same ObjectList as in OrganisationÖffnen is passed here, which ties the shown
            // object to the Organisationen and SelektierteOrganisation attributes.
            admin.ShowObject(s, "Organisation", new ObjectList<Organisation>(admin, this, de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonOrganisationen.Organisationen, de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonOrganisationen.SelektierteOrganisation, de.ixvivia.Share.Objects.Names.FormViews.Organisation.Organisation_));
            return null;
        }

        /// <summary cref="_Organisationen_löschen_">
        /// Implementiert die Operation <c cref="_Organisationen_löschen_">Organisation löschen</c>.
        /// </summary>
        /// <param name="admin">Das Verwaltungsobjekt</param>
        /// <param name="targetObject">Die empfangende Instanz</param>
        /// <returns>Die Aktion, die nach der Ausführung angezeigt werden soll</returns>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public virtual string OrganisationLöschen(IObjectAdministration admin, [Argument(_Annotation.None, Position = Position.End)] Organisation targetObject)
        {
            // A null target is ignored. Deletion is left to the organisation's own
            // DeleteInDatabase.
            if (targetObject != null)
            {
                targetObject.DeleteInDatabase();
            }

            return null;
        }

        /// <summary cref="_Organisationen_nach_oben_">
        /// Implementiert die Operation <c cref="_Organisationen_nach_oben_">Organisation nach oben</c>.
        /// </summary>
        /// <param name="admin">Das Verwaltungsobjekt</param>
        /// <param name="targetObject">Die empfangende Instanz</param>
        /// <returns>Die Aktion, die nach der Ausführung angezeigt werden soll</returns>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public virtual string OrganisationNachOben(IObjectAdministration admin, [Argument(_Annotation.None, Position = Position.End)] Organisation targetObject)
        {
            // Reading Organisationen may call GetOrganisationen the first time. If that yields
            // null, the method returns without moving anything.
            IList<Organisation> organisationen = this.Organisationen;
            if (organisationen == null)
            {
                return null;
            }

            // Reordering is delegated to MoveUp on the list. The target is passed as given,
            // including null.
            organisationen.MoveUp(targetObject);
            return null;
        }

        /// <summary cref="_Organisationen_nach_unten_">
        /// Implementiert die Operation <c cref="_Organisationen_nach_unten_">Organisation nach unten</c>.
        /// </summary>
        /// <param name="admin">Das Verwaltungsobjekt</param>
        /// <param name="targetObject">Die empfangende Instanz</param>
        /// <returns>Die Aktion, die nach der Ausführung angezeigt werden soll</returns>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public virtual string OrganisationNachUnten(IObjectAdministration admin, [Argument(_Annotation.None, Position = Position.End)] Organisation targetObject)
        {
            // Mirrors OrganisationNachOben: it gets the list, returns early when it is null, and
            // otherwise moves the target with MoveDown.
            IList<Organisation> organisationen = this.Organisationen;
            if (organisationen == null)
            {
                return null;
            }

            organisationen.MoveDown(targetObject);
            return null;
        }

        #endregion

        #endregion

        #region Model-Methoden

        /// <summary>
        /// Returns the same string as the static TableName field.
        /// </summary>
        public override string DbTableName
        {
            get
            {
                return "VerwaltungVonOrganisationen";
            }
        }

        /// <summary>
        /// Only the attribute name "Organisationen" produces a new object, a fresh Organisation.
        /// Any other name, for example "Owner", returns null.
        /// </summary>
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case "Organisationen":
                    {
                        return Object.NewObject<de.ixvivia.Share.Objects.Objects.Organisation>();
                    }

                default: return null;
            }
        }

        /// <summary>
        /// Always returns 1, because result starts at 0 and is incremented exactly once.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int result = 0;
            result += 1;

            return result;
        }

        #endregion

        #region DataObject-Methoden

        /// <summary>
        /// Kopiert Daten aus der Quelle in dieses Objekt.
        /// Dabei wird jedes Kompositionsobjekt aus der Quelle *kopiert*.
        /// Dadurch soll der Sicherungspunktmechanismus zwischen den Datenbankänderungen verschiedener Objekte funktinoieren.
        /// Also nicht auf andere Obheime2-Objekte referenziert werden.
        /// </summary>
        /// <param name="source">Die Quelle für das Kopieren</param>
        public virtual void DeepCopyFrom(
            VerwaltungVonOrganisationen source,
            ProgressObserver progressObserver = null)
        {
            // String concatenation turns a null source into an empty message instead of throwing.
            // The observer itself is optional.
            progressObserver?.IncrementCountAndUpdateMessage("" + source);
            base.DeepCopyFrom(source);

            // Quiet mode covers only the three attribute copies, and the finally block ends it
            // even if an assignment throws.
            StartQuietMode();

            try
            {
                // With a null source, every one of the three values becomes null. Anzeige and
                // Organisationen are not copied; they are recomputed on demand in this object.
                Owner = source?.Owner;
                Suchbegriff = source?.Suchbegriff;
                SelektierteOrganisation = source?.SelektierteOrganisation;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start time is taken before base.DeepLoad, so the logged duration includes the
            // base class work.
            DateTime startTime = DateTime.Now;
            base.DeepLoad();

            StartQuietMode();

            try
            {
                // Reads Id, Loid, CreatedOn, UpdatedOn, SortKey, Owner, Suchbegriff and
                // SelektierteOrganisation in turn while quiet mode is on. Each branch only calls
                // doNothing.
                if (!Id.HasValue) doNothing();
                if (!Loid.HasValue) doNothing();
                if (!CreatedOn.HasValue) doNothing();
                if (!UpdatedOn.HasValue) doNothing();
                if (!SortKey.HasValue) doNothing();
                if (Owner == null) doNothing();
                if (this.Suchbegriff == null) doNothing();
                if (SelektierteOrganisation == null) doNothing();
            }
            finally
            {
                // Ending quiet mode and logging the duration sit in finally, so both happen even
                // when loading throws.
                StopQuietMode();

                var method = MethodBase.GetCurrentMethod();
                if (method != null)
                    Log.LogDuration(method, startTime, this.ToString());
            }
        }

        #endregion

        protected VerwaltungVonOrganisationenBase()
        {
            // Each holder gets the attribute name that is also used as its column name in
            // ColumnNames, the update assignments and UpdateObjectFromPersistentValues. These
            // holders must exist before any property getter or setter runs.
            this.v_Owner = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User>(this, "Owner", false, false);
            this.v_Suchbegriff = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Suchbegriff", false);
            this.v_SelektierteOrganisation = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Organisation>(this, "SelektierteOrganisation", false, false);
        }

        /// <summary cref="Charis.Objects.Abstract.Object.OnAmended"/>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public override void OnAmended()
        {
            // Adds nothing beyond the base behaviour.
            base.OnAmended();
        }

        /// <summary cref="Charis.Objects.Abstract.Object.IsAmended"/>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public override bool IsAmended()
        {
            // Checks the base first and then the three value holders, and returns true at the
            // first change found. The cached Anzeige and Organisationen have no holders and are
            // not part of this check.
            if (base.IsAmended())
                return true;
            if (this.v_Owner.IsAmended())
                return true;
            if (this.v_Suchbegriff.IsAmended())
                return true;
            if (this.v_SelektierteOrganisation.IsAmended())
                return true;

            return false;
        }

        /// <summary cref="Charis.Objects.Abstract.Object.ReinitValues"/>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public override void ReinitValues()
        {
            // Resets the base values first and then each of the three holders. The anzeige and
            // organisationen caches are not touched here.
            base.ReinitValues();
            this.v_Owner.Reinit();
            this.v_Suchbegriff.Reinit();
            this.v_SelektierteOrganisation.Reinit();
        }

        /// <summary cref="Charis.Objects.Abstract.Object.ResetTransientValues"/>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public override void ResetTransientValues()
        {
            // Adds nothing beyond the base behaviour.
            base.ResetTransientValues();
        }

        /// <summary cref="Charis.Objects.Abstract.Object.WriteSingleValueCompositions"/>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        protected override void WriteSingleValueCompositions()
        {
            // Adds nothing beyond the base behaviour.
            base.WriteSingleValueCompositions();
        }

        /// <summary cref="Charis.Objects.Abstract.Object.DeleteCompositions"/>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        protected override void DeleteCompositions()
        {
            // Adds nothing beyond the base behaviour.
            base.DeleteCompositions();
        }

        /// <summary cref="Charis.Objects.Abstract.Object.RefreshDynamicValues"/>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Transient, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Clearing both caches makes the next read of Anzeige or Organisationen call
            // GetAnzeige or GetOrganisationen again.
            this.anzeige = null;
            this.organisationen = null;
        }

        #region Persistence

        /// <summary>
        /// Only keys present in the dictionary are applied. For example, a dictionary holding just
        /// "Suchbegriff" changes the search term and leaves Owner and SelektierteOrganisation as
        /// they were. Values are assigned quietly through the holders.
        /// </summary>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Owner"))
            {
                this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            }

            if (value.ContainsKey("Suchbegriff"))
            {
                this.v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff");
            }

            if (value.ContainsKey("SelektierteOrganisation"))
            {
                this.v_SelektierteOrganisation.AssignValueQuietly(value["SelektierteOrganisation"], "SelektierteOrganisation");
            }
        }

        /// <summary>
        /// Adds one assignment per stored column, in the order Owner, Suchbegriff,
        /// SelektierteOrganisation. The names match the parameters added in
        /// AddUpdateCommandParameters.
        /// </summary>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "Suchbegriff");
            AddUpdateAssignment(assignments, "SelektierteOrganisation");
        }

        /// <summary>
        /// The reference columns get the referenced object's Id from the holder, not the object
        /// itself. The search term is passed as its string value.
        /// </summary>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Owner", this.v_Owner.Id);
            AddDbParameter(parameters, "Suchbegriff", this.Suchbegriff);
            AddDbParameter(parameters, "SelektierteOrganisation", this.v_SelektierteOrganisation.Id);
        }

        /// <summary>
        /// Child elements are matched by name. Any element not listed, including "Anzeige" and
        /// "Organisationen" as written by WriteXml, is skipped through the default continue.
        /// </summary>
        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

            StartQuietMode();

            try
            {
                foreach (XmlNode xmlNode in node.ChildNodes)
                {
                    string innerText = xmlNode.InnerText;
                    string xmlLoidAttribute = xmlNode.Attributes?["Loid"]?.Value;

                    switch (xmlNode.Name)
                    {
                        case "Loid":
                            // An empty element sets Loid to null. Text that is not a valid GUID
                            // makes the Guid constructor throw. The object is written to the
                            // database right after the Loid changes.
                            Loid = string.IsNullOrEmpty(innerText) ? (Guid?)null : new Guid(innerText);
                            UpdateObjectInDatabase();
                            break;
                        case "Owner":
                            // The reference comes from the element's Loid attribute, not its text.
                            // A missing or empty attribute clears Owner, and a malformed one makes
                            // Guid.Parse throw.
                            Owner = string.IsNullOrEmpty(xmlLoidAttribute)
                                ? null
                                : Object.ObjectByValue<User>("Loid", Guid.Parse(xmlLoidAttribute));
                            break;
                        case "Suchbegriff":
                            Suchbegriff = innerText;
                            break;
                        case "SelektierteOrganisation":
                            // Looks up the organisation by the Loid attribute first and falls back
                            // to matching the element text against "Anzeige". The fallback only
                            // runs when the attribute is present, because a missing attribute
                            // already yields null.
                            SelektierteOrganisation = string.IsNullOrEmpty(xmlLoidAttribute)
                                ? null
                                : (Object.ObjectByValue<Organisation>("Loid", Guid.Parse(xmlLoidAttribute)) ?? Object.ObjectByValue<Organisation>("Anzeige", innerText));
                            break;
                        default:
                            continue;
                    }
                }

                // Runs once after all child elements are applied and still inside quiet mode.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        #region XML

        [Charis.Objects.Modifiers(TransientOrPersistentMember.Persistent, ChildParentOrOwn.Own, SaveOrDirect.Save, _StaticMethodModifier.Instance, _VirtualAbstractOrOverridden.Virtual)]
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // Writes Anzeige and Organisationen as well, so calling this may compute both through
            // their getters. A null list is passed on as null instead of an empty array.
            writer.WriteElement("Owner", Owner);
            writer.WriteElement("Suchbegriff", Suchbegriff);
            writer.WriteElement("Anzeige", Anzeige);
            writer.WriteElement("Organisationen", Organisationen?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
            writer.WriteElement("SelektierteOrganisation", SelektierteOrganisation);
        }

        #endregion

        #endregion

        #region DataObject

        /// <summary>
        /// Erzeugt ein Datenbankentität, das alle Attribut enthält, die für die FormView den Wert "Pflicht" haben.
        /// </summary>
        /// <returns>Das erzeugte DataObject</returns>
        public DataObjects.VerwaltungVonOrganisationen ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // The form view is loaded from the model database by the given Loid.
            FormView formView =
                FormViewBase.ObjectByLoid(
                    formViewLoid,
                    DatabaseSettings.ModelDatabase);

            // Id, Loid, CreatedOn, UpdatedOn and SortKey are always filled. They are all that is
            // returned when the view or the entity's attributes cannot be found.
            var result =
                new DataObjects.VerwaltungVonOrganisationen()
                {
                    Id = this.Id,
                    Loid = this.Loid,
                    CreatedOn = this.CreatedOn,
                    UpdatedOn = this.UpdatedOn,
                    SortKey = this.SortKey,
                };

            if (formView == null) return result;

            // Loads the entity's attribute definitions by a fixed Loid. A missing entity gives
            // null through the ?. operator and ends the method at the next check.
            var attributes = EntityBase.ObjectByLoid(
                new Guid("800ad90d-d6f7-45e1-955f-8f6425a3f598"),
                DatabaseSettings.ModelDatabase)?.Attributes;

            if (attributes == null || !attributes.Any())
            {
                return result;
            }

            // Each block finds one attribute by a fixed Loid and copies the matching value only if
            // the view needs data for it. If no attribute matches, FirstOrDefault passes null to
            // NeedsDataFor.
            if (formView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c5c263c6-010b-4434-b76a-36f8708e2a11")))))
            {
                result.Owner = this.Owner?.Loid;
            }

            if (formView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b3b8ebff-09af-4c64-9693-6aa3b1ee55cb")))))
            {
                result.Suchbegriff = this.Suchbegriff;
            }

            if (formView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b784310e-78ec-47bb-8bd0-b1341d670a04")))))
            {
                // Anzeige, and Organisationen below, are only computed through their getters when
                // the view asks for them.
                result.Anzeige = this.Anzeige;
            }

            if (formView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("337fe9be-b50d-41b2-90c7-c67fe93aed28")))))
            {
                // Organisations without a Loid are dropped. For example, three organisations of
                // which one has no Loid give a list of two GUIDs.
                result.Organisationen = this.Organisationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            }

            if (formView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("221119f5-79ac-42a6-93be-5c124601bd08")))))
            {
                result.SelektierteOrganisation = this.SelektierteOrganisation?.Loid;
            }

            return result;
        }

        /// <summary>
        /// Erzeugt ein Datenbankentität, das alle Attribut enthält, die für die FormView den Wert "Pflicht" haben.
        /// </summary>
        /// <returns>Das erzeugte DataObject</returns>
        public DataObjects.VerwaltungVonOrganisationen ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            // Same steps as the form-view variant, but the attributes are checked against a table
            // view loaded from the model database.
            TableView tableView =
                TableViewBase.ObjectByLoid(
                    tableViewLoid,
                    DatabaseSettings.ModelDatabase);

            var result =
                new DataObjects.VerwaltungVonOrganisationen()
                {
                    Id = this.Id,
                    Loid = this.Loid,
                    CreatedOn = this.CreatedOn,
                    UpdatedOn = this.UpdatedOn,
                    SortKey = this.SortKey,
                };

            // A missing table view leaves only the identity and timestamp fields filled.
            if (tableView == null) return result;

            var attributes = EntityBase.ObjectByLoid(
                new Guid("800ad90d-d6f7-45e1-955f-8f6425a3f598"),
                DatabaseSettings.ModelDatabase)?.Attributes;

            if (attributes == null || !attributes.Any())
            {
                return result;
            }

            if (tableView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c5c263c6-010b-4434-b76a-36f8708e2a11")))))
            {
                result.Owner = this.Owner?.Loid;
            }

            if (tableView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b3b8ebff-09af-4c64-9693-6aa3b1ee55cb")))))
            {
                result.Suchbegriff = this.Suchbegriff;
            }

            if (tableView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("b784310e-78ec-47bb-8bd0-b1341d670a04")))))
            {
                result.Anzeige = this.Anzeige;
            }

            if (tableView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("337fe9be-b50d-41b2-90c7-c67fe93aed28")))))
            {
                // Keeps only organisations that have a Loid, as in the form-view variant.
                result.Organisationen = this.Organisationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            }

            if (tableView.NeedsDataFor(
                attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("221119f5-79ac-42a6-93be-5c124601bd08")))))
            {
                result.SelektierteOrganisation = this.SelektierteOrganisation?.Loid;
            }

            return result;
        }

        /// <summary>
        /// Erzeugt ein Datenbankentität, bestehend aus Id und Loid
        /// </summary>
        /// <returns>Das erzeugte DataObject</returns>
        public DataObjects.VerwaltungVonOrganisationen ToLightWeightDataObject()
        {
            // Copies only the identity, timestamps and sort key, so no attribute getter runs and
            // nothing is computed.
            return new DataObjects.VerwaltungVonOrganisationen()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
            };
        }

        /// <summary>
        /// Erstellt das DataObject zu diesem Entity.
        /// </summary>
        /// <returns>Das erzeugte DataObject</returns>
        public DataObjects.VerwaltungVonOrganisationen ToDataObject()
        {
            // Fills every field regardless of any view. Reading Anzeige and Organisationen may
            // call GetAnzeige and GetOrganisationen.
            var result =
                new DataObjects.VerwaltungVonOrganisationen()
                {
                    Id = this.Id,
                    Loid = this.Loid,
                    CreatedOn = this.CreatedOn,
                    UpdatedOn = this.UpdatedOn,
                    SortKey = this.SortKey,
                };

            // References are stored by Loid. A null Owner or SelektierteOrganisation gives a null
            // Loid.
            result.Owner = this.Owner?.Loid;
            result.Suchbegriff = this.Suchbegriff;
            result.Anzeige = this.Anzeige;
            result.Organisationen = this.Organisationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            result.SelektierteOrganisation = this.SelektierteOrganisation?.Loid;

            return result;
        }

        /// <summary>
        /// Überträgt den Inhalt der Daten aus dem Datenbankentität in dieses Objekt.
        /// </summary>
        /// <param name="from">Das Datenbankentität, von dem die Werte gelesen werden.</param>
        public void UpdateFromDataObject(
            DataObjects.VerwaltungVonOrganisationen from)
        {
            // Batch mode wraps all assignments, and the finally block ends it even if a lookup
            // throws.
            StartBatchMode();

            try
            {
                // Null Loid and timestamps in the source keep the current values. Id and SortKey
                // are never taken from the source.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;
                // References are looked up again by their Loid. Suchbegriff is overwritten even
                // when the source holds null. Anzeige and Organisationen are not transferred.
                this.Owner = Object.ObjectByLoid<User>(from.Owner);
                this.Suchbegriff = from.Suchbegriff;
                this.SelektierteOrganisation = Object.ObjectByLoid<Organisation>(from.SelektierteOrganisation);
            }
            finally
            {
                StopBatchMode();
            }
        }

        /// <summary>
        /// Erstellt ein Datenbankentität aus einem Json-String.
        /// </summary>
        /// <param name="json">Der Json-String</param>
        /// <returns>Das erzeugte Datenbankentität</returns>
        public static DataObjects.VerwaltungVonOrganisationen? Deserialize(string json)
        {
            // Null or empty input returns null without parsing or logging.
            if (string.IsNullOrEmpty(json)) return null;
            try
            {
                using JsonDocument jsonDocument = JsonDocument.Parse(json);
                var root = jsonDocument.RootElement;
                // The JSON keys for the references are "OwnerLoid" and
                // "SelektierteOrganisationLoid", not the property names. Id, Anzeige and
                // Organisationen are not read.
                return new DataObjects.VerwaltungVonOrganisationen
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Owner = root.GetGuidValue("OwnerLoid"),
                    Suchbegriff = root.GetStringValue("Suchbegriff"),
                    SelektierteOrganisation = root.GetGuidValue("SelektierteOrganisationLoid")
                };
            }
            catch (Exception ex)
            {
                // Any exception during parsing or reading is logged together with the full JSON
                // text, and null is returned in place of a partial object.
                Log.Error(ex, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }

        #endregion

        #region Entity

        /// <summary>
        /// A readable entity name with spaces, unlike the technical name below.
        /// </summary>
        public override string EntityName
        {
            get
            {
                return "Verwaltung von Organisationen";
            }
        }

        /// <summary>
        /// Equal to TableName and DbTableName.
        /// </summary>
        public override string EntityTechnicalName
        {
            get
            {
                return "VerwaltungVonOrganisationen";
            }
        }

        /// <summary>
        /// Marks instances as application data rather than model data.
        /// </summary>
        public override bool IsModelData
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region static

        /// <summary>
        /// Used by the SQL in AllObjects with filters.
        /// </summary>
        public static readonly string TableName = "VerwaltungVonOrganisationen";

        /// <summary>
        /// Lists the same columns in the same order as AllColumnNames. The last three are the
        /// columns handled in the update assignments and parameters.
        /// </summary>
        public static readonly string[] ColumnNames =
        [
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "SelektierteOrganisation"
        ];

        public static readonly string[] AllColumnNames =
        [
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Suchbegriff", "SelektierteOrganisation" 
        ];

        /// <summary>
        /// Empty array: no attribute of this class is listed as a composition property.
        /// </summary>
        public static readonly string[] CompositionPropertyNames =
        [
        ];

        public static readonly string IdentifyingAttributeName =
            "";

        /// <summary>
        /// Prefixes each column in ColumnNames with the table alias and bracket quoting. For
        /// example, prefix "x" gives "x.[Id]", "x.[Loid]" and so on, joined by
        /// ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            return ColumnNames
                .Select(name => prefix + ".[" + name + "]")
                .ToCommaSeparatedString();
        }

        /// <summary>
        /// Creates the object through the shared factory rather than a constructor, which the
        /// protected base constructor would not allow here.
        /// </summary>
        public static VerwaltungVonOrganisationen NewObject()
        {
            return Object.NewObject<VerwaltungVonOrganisationen>();
        }

        /// <summary>
        /// A target that is null or not a framework object gives a null filter value. A null or
        /// empty attribute name loads all instances instead of filtering.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseAttributeValue = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;

            // Instances without an Id are skipped. Keys combine ToString and the technical Id
            // string, and ToDictionary throws ArgumentException if two keys are equal.
            return
                (string.IsNullOrEmpty(inverseAttributeName)
                        ? VerwaltungVonOrganisationen.AllObjects()
                        : VerwaltungVonOrganisationen.ObjectsByValue(inverseAttributeName, inverseAttributeValue))
                    .Where(x => x.Id.HasValue)
                    .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Passing null settings leaves the choice of database to Object.AllObjects.
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<VerwaltungVonOrganisationen>(settings);
        }

        public static IList<VerwaltungVonOrganisationen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, ordered by UpdatedOn and then Id, ascending. The joins and
            // conditions are inserted verbatim. The "1=1" lets additionalConditions start with
            // "and".
            var sqlStatement =
$@"select top 10
    {VerwaltungVonOrganisationen.GetColumnNamesAsString("x")} 
from 
    {VerwaltungVonOrganisationen.TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";

            return Object.ObjectsUsingSql<VerwaltungVonOrganisationen>(sqlStatement);
        }

        /// <summary>
        /// A null id or null settings is passed on unchanged to the generic lookup.
        /// </summary>
        public static VerwaltungVonOrganisationen ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<VerwaltungVonOrganisationen>(id, settings);
        }

        public static VerwaltungVonOrganisationen ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<VerwaltungVonOrganisationen>(loid, settings);
        }

        /// <summary>
        /// Delegates entirely to the generic OwnObject for this type.
        /// </summary>
        public static VerwaltungVonOrganisationen OwnObject()
        {
            return Object.OwnObject<VerwaltungVonOrganisationen>();
        }

        /// <summary>
        /// Each ObjectsByValue overload is chosen by the static type of the value argument.
        /// KeyIdMap uses the int? overload.
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, Guid? value)
        {
            return VerwaltungVonOrganisationen.ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, DateTime? value)
        {
            return VerwaltungVonOrganisationen.ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, int? value)
        {
            return VerwaltungVonOrganisationen.ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        public static IList<VerwaltungVonOrganisationen> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<VerwaltungVonOrganisationen>(columnName, value);
        }

        /// <summary>
        /// The SQL is run as given, with optional database settings.
        /// </summary>
        public static IList<VerwaltungVonOrganisationen> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Object.ObjectsUsingSql<VerwaltungVonOrganisationen>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with "as string", so a value that is not a string reaches the LIKE
            // condition as null.
            return Object.BuildSelectStatement(typeof(VerwaltungVonOrganisationen), new LikeCondition(columnName, value as string), false);
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            // Builds an equality condition on a single column with the given value.
            return Object.BuildSelectStatement(typeof(VerwaltungVonOrganisationen), new EqualCondition(new EqualColumn(columnName), value), false);
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            // Builds the statement without ordering or a table name.
            return Object.BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in an array, while null stays null so that no
            // ordering is applied.
            return Object.BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, null, false);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            // Like the previous overload, but also passes the name used for the table in the SQL.
            return Object.BuildSelectStatement(typeof(VerwaltungVonOrganisationen), condition, orderByColumns, tableNameInSql, false);
        }

        #endregion
    }
}
