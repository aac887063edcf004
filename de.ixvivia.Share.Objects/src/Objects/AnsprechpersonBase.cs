/*
 * Models a contact person as one row of the Ansprechperson table. Each scalar column lives in its
 * own value holder. Phone numbers, addresses and e-mail addresses are child objects of their own
 * types that point back through an "Ansprechperson" column and are loaded lazily on first access.
 * Loading comes in through UpdateObjectFromPersistentValues and saving goes out through
 * AddUpdateAssignments and AddUpdateCommandParameters, while XML import and export, deep copy,
 * data-object conversion and JSON parsing walk the same attribute set again, so a new attribute
 * has to be added to each of them. Three transient selection references record which child the
 * list editors point at, and derived classes supply detection, the communications view and both
 * phone display strings.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Share.Objects.Names;
using de.ixvivia.Share.Objects.Names.FormViews;
using System.Text.Json;
using System.Collections;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// <para>Eine Person aus Sicht einer anderen Organisation.</para>
    /// </summary>
    public abstract class AnsprechpersonBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        //Compositions
        protected IList<Share.Objects.Objects.Telefonnummer> telefonnummern;
        //Values
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Share.Objects.Objects.Organisation> v_Organisation { get; }
        /// <summary>
        /// Each StringValue wraps one column of the table. The plain property of the same name
        /// further down only forwards to its _Value, while IsAmended, ReinitValues and
        /// UpdateObjectFromPersistentValues address the holder itself.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.StringValue v_Anzeige { get; }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Vorname { get; }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Nachname { get; }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Bezeichnung { get; }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Funktion { get; }
        /// <summary>
        /// The e-mail column uses an EmailAddressValue instead of a StringValue, yet the
        /// EMailAdresse property still reads and writes a plain string, and the JSON parser reads
        /// it with GetEmailAddressValue rather than GetStringValue.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.EmailAddressValue v_EMailAdresse { get; }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Bemerkung { get; }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Domäne { get; }
        /// <summary>
        /// Backs a nullable bool, so the attribute has three states: true, false and null for
        /// unset. UpdateFromXml maps an empty element to null, and DeepCopyFrom copies null when
        /// the source has none.
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.BooleanValue v_EMailsBeiEmpfangAusblenden { get; }
        public de.ixvivia.Charis.Objects.Values.StringValue v_Titel { get; }

        //From Telefonnummern
        protected string telefonnummerAnzeige;
        /// <summary>
        /// Together with telefonnummerAnzeige, this caches the result of the abstract getter behind
        /// the matching property. Null means "not computed yet", so a derived getter that returns
        /// null is called again on every read. RefreshDynamicValues sets both fields back to null
        /// so that they are computed anew.
        /// </summary>
        protected string mobiltelefonnummerAnzeige;
        //From Adressen
        protected IList<Share.Objects.Objects.Adresse> adressen;
        //From EMailAdressen
        protected IList<Share.Objects.Objects.EMailAdresse> eMailAdressen;

        /// <summary>
        /// Erkennt die Ansprechperson automatisch.
        /// </summary>
        public abstract string AutomatischeErkennung(IObjectAdministration admin);
        /// <summary>
        /// Zeigt die Kommunikationen der Ansprechperson an.
        /// </summary>
        public abstract string KommunikationenAnzeigen(IObjectAdministration admin);
        /// <summary>
        /// Ermittelt die anzuzeigende Telefonnummer.
        /// </summary>
        public abstract string GetTelefonnummerAnzeige();
        /// <summary>
        /// Ermittelt die anzuzeigende Mobiltelefonnummer.
        /// </summary>
        public abstract string GetMobiltelefonnummerAnzeige();

        //Attributes
        public Share.Objects.Objects.Organisation Organisation {
            get => v_Organisation._Value;
            // The holder is written only when object.Equals reports a difference, so assigning the
            // organisation that is already set leaves v_Organisation untouched. The three
            // selection setters below follow the same rule.
            set {
                if (!object.Equals(v_Organisation._Value, value))
                    v_Organisation._Value = value;
            }
        }
        /// <summary>
        /// Anzeige doubles as the text ToString returns and as IdentifyingAttributeName. It
        /// therefore appears in progress messages of DeepCopyFrom, in the DeepLoad duration log, in
        /// KeyIdMap keys, and as the fallback lookup key for the organisation in UpdateFromXml.
        /// </summary>
        public string Anzeige {
            get => v_Anzeige._Value;
            set => v_Anzeige._Value = value;
        }
        public string Vorname {
            get => v_Vorname._Value;
            set => v_Vorname._Value = value;
        }
        public string Nachname {
            get => v_Nachname._Value;
            set => v_Nachname._Value = value;
        }
        public string Bezeichnung {
            get => v_Bezeichnung._Value;
            set => v_Bezeichnung._Value = value;
        }
        public string Funktion {
            get => v_Funktion._Value;
            set => v_Funktion._Value = value;
        }
        public string EMailAdresse {
            get => v_EMailAdresse._Value;
            set => v_EMailAdresse._Value = value;
        }
        public string Bemerkung {
            get => v_Bemerkung._Value;
            set => v_Bemerkung._Value = value;
        }
        public string Domäne {
            get => v_Domäne._Value;
            set => v_Domäne._Value = value;
        }
        /// <summary>
        /// Nullable, so a missing value is kept apart from false. ToDataObject and
        /// UpdateFromDataObject pass null through unchanged.
        /// </summary>
        public bool? EMailsBeiEmpfangAusblenden {
            get => v_EMailsBeiEmpfangAusblenden._Value;
            set => v_EMailsBeiEmpfangAusblenden._Value = value;
        }
        /// <summary>
        /// Loaded on first access by selecting Telefonnummer objects whose "Ansprechperson" value
        /// equals this object's Id, then kept in telefonnummern. The cached list is returned as is
        /// until RefreshDynamicValues sets the field back to null. The null-coalescing assignment
        /// runs the query only while the field is null.
        /// </summary>
        public IList<Share.Objects.Objects.Telefonnummer> Telefonnummern => telefonnummern ??= ObjectsByValue<Share.Objects.Objects.Telefonnummer>("Ansprechperson", Id, DbSettings);
        /// <summary>
        /// Runs the derived GetTelefonnummerAnzeige only while the cache field is null. The first
        /// non-null result is then returned on every later read, including from WriteXml,
        /// ToDataObject and the lightweight views.
        /// </summary>
        public string TelefonnummerAnzeige => telefonnummerAnzeige ??= GetTelefonnummerAnzeige();
        /// <summary>
        /// Same caching as TelefonnummerAnzeige, backed by mobiltelefonnummerAnzeige and filled
        /// from the derived GetMobiltelefonnummerAnzeige.
        /// </summary>
        public string MobiltelefonnummerAnzeige => mobiltelefonnummerAnzeige ??= GetMobiltelefonnummerAnzeige();
        public string Titel {
            get => v_Titel._Value;
            set => v_Titel._Value = value;
        }
        /// <summary>
        /// Lazily selects the Adresse children by this object's Id, the same way Telefonnummern
        /// does. The list stays cached in adressen until RefreshDynamicValues clears it.
        /// </summary>
        public IList<Share.Objects.Objects.Adresse> Adressen => adressen ??= ObjectsByValue<Share.Objects.Objects.Adresse>("Ansprechperson", Id, DbSettings);
        /// <summary>
        /// Lazily selects the EMailAdresse children by this object's Id. These children are
        /// separate from the single EMailAdresse string column above.
        /// </summary>
        public IList<Share.Objects.Objects.EMailAdresse> EMailAdressen => eMailAdressen ??= ObjectsByValue<Share.Objects.Objects.EMailAdresse>("Ansprechperson", Id, DbSettings);

        /// <summary>
        /// Backed by one of the three holders created with true as their last argument. It is not
        /// part of AddUpdateAssignments, the command parameters or IsAmended. It is still copied by
        /// DeepCopyFrom, written to XML and data objects, and cleared by ResetTransientValues.
        /// </summary>
        public Adresse SelektierteAdresse {
            get => v_SelektierteAdresse._Value;
            set {
                if (!object.Equals(v_SelektierteAdresse._Value, value))
                    v_SelektierteAdresse._Value = value;
            }
        }
        /// <summary>
        /// Points at the entry of EMailAdressen that the list editor treats as selected. The
        /// ObjectList built in the E-Mail actions names this attribute, and
        /// EMailAdresseInEMailAdressenAnlegen sets it to the freshly created child.
        /// </summary>
        public EMailAdresse SelektierteEMailAdresse {
            get => v_SelektierteEMailAdresse._Value;
            set {
                if (!object.Equals(v_SelektierteEMailAdresse._Value, value))
                    v_SelektierteEMailAdresse._Value = value;
            }
        }
        /// <summary>
        /// Holds the selected entry of Telefonnummern. The telephone actions name it in their
        /// ObjectList, and TelefonnummerInTelefonnummernAnlegen assigns the newly created child to
        /// it.
        /// </summary>
        public Telefonnummer SelektierteTelefonnummer {
            get => v_SelektierteTelefonnummer._Value;
            set {
                if (!object.Equals(v_SelektierteTelefonnummer._Value, value))
                    v_SelektierteTelefonnummer._Value = value;
            }
        }

        //TransientValues
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Adresse> v_SelektierteAdresse { get; }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<EMailAdresse> v_SelektierteEMailAdresse { get; }
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Telefonnummer> v_SelektierteTelefonnummer { get; }

        /// <summary>
        /// Constructor InitValues.
        /// </summary>
        protected AnsprechpersonBase()
        {
            //Values of own class
            v_Organisation = new ReferenceByIdValue<Share.Objects.Objects.Organisation>(this, "Organisation", false, false);
            // Each holder gets this object as owner and its attribute name. The same text serves
            // as dictionary key in UpdateObjectFromPersistentValues, as column in
            // AddUpdateAssignments and AddUpdateCommandParameters, and as XML element name, so
            // renaming an attribute means changing it in each of those places together.
            v_Anzeige = new StringValue(this, "Anzeige", false);
            v_Vorname = new StringValue(this, "Vorname", false);
            v_Nachname = new StringValue(this, "Nachname", false);
            v_Bezeichnung = new StringValue(this, "Bezeichnung", false);
            v_Funktion = new StringValue(this, "Funktion", false);
            // Creates the EmailAddressValue for the single e-mail column. The e-mail child list is
            // built separately through EMailAdressen.
            v_EMailAdresse = new EmailAddressValue(this, "EMailAdresse", false);
            v_Bemerkung = new StringValue(this, "Bemerkung", false);
            v_Domäne = new StringValue(this, "Domäne", false);
            // The BooleanValue gets the same arguments as the string holders: owner, column name
            // and false.
            v_EMailsBeiEmpfangAusblenden = new BooleanValue(this, "EMailsBeiEmpfangAusblenden", false);
            v_Titel = new StringValue(this, "Titel", false);

            //TransientValues
            v_SelektierteAdresse = new ReferenceByIdValue<Adresse>(this, "SelektierteAdresse", false, true);
            v_SelektierteEMailAdresse = new ReferenceByIdValue<EMailAdresse>(this, "SelektierteEMailAdresse", false, true);
            v_SelektierteTelefonnummer = new ReferenceByIdValue<Telefonnummer>(this, "SelektierteTelefonnummer", false, true);
        }
        /// <summary>
        /// Matches the static TableName further down, so instance and static SQL code use the same
        /// table.
        /// </summary>
        public override string DbTableName => "Ansprechperson";
        /// <summary>
        /// Converts the object to a formatted string representation.
        /// </summary>
        /// <returns>The formatted string if Anzeige format is available, otherwise the base string representation.</returns>
        public override string ToString()
            => Anzeige == null ? base.ToString() : Anzeige.ToString();

        /// <summary>
        /// Add a new composition object to the specified drop target attribute.
        /// </summary>
        public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            // Maps the property name of a child list to a new child whose back-reference column is
            // "Ansprechperson". Only the three names in CompositionPropertyNames are handled. For
            // example, "Adressen" yields a new Adresse, while "Titel" or any unknown name reaches
            // the default branch.
            switch (attributeName)
            {
                case "Telefonnummern":
                    return NewComposition<Share.Objects.Objects.Telefonnummer>("Ansprechperson");
                case "Adressen":
                    return NewComposition<Share.Objects.Objects.Adresse>("Ansprechperson");
                case "EMailAdressen":
                    return NewComposition<Share.Objects.Objects.EMailAdresse>("Ansprechperson");
                // Any other attribute name gives null. Callers must expect null for names that are
                // not child lists.
                default:
                    return default;
            }
        }
        /// <summary>
        /// Startet den Detaileditor für das ausgewählte Element auf der Liste der E-Mail-Adressen.
        /// </summary>
        public virtual string EMailAdresseAusEMailAdressenÖffnen(IObjectAdministration admin, Share.Objects.Objects.EMailAdresse targetObject)
        {
            // The ObjectList binds the opened editor to this object's EMailAdressen list and its
            // SelektierteEMailAdresse attribute, both given by name constants. It uses the same
            // EMailAdresse_ form view that is opened, so list navigation stays in that view.
            admin.ShowObject(targetObject, de.ixvivia.Share.Objects.Names.FormViews.EMailAdresse.EMailAdresse_, new ObjectList<Share.Objects.Objects.EMailAdresse>(admin, this, de.ixvivia.Share.Objects.Names.Attributes.Ansprechperson.EMailAdressen, de.ixvivia.Share.Objects.Names.Attributes.Ansprechperson.SelektierteEMailAdresse, de.ixvivia.Share.Objects.Names.FormViews.EMailAdresse.EMailAdresse_));
            // Like every UI action of this class, the result string is null.
            return default;
        }
        /// <summary>
        /// Erzeugt eine neue E-Mail-Adresse und zeigt den Detaileditor ohne Speichern an. Ein zweiter Klick auf Speichern fügt das Objekt hinzu.
        /// </summary>
        public virtual string EMailAdresseInEMailAdressenAnlegen(IObjectAdministration admin)
        {
            // The new child is created with "Ansprechperson" as its back-reference column, just as
            // AddObjectFor does for "EMailAdressen".
            var created = NewComposition<EMailAdresse>("Ansprechperson");
            // The selection is set before the editor opens, so the ObjectList handed to ShowObject
            // already treats the new child as its selected entry.
            this.SelektierteEMailAdresse = created;
            // Here the view is passed as the literal "E-Mail-Adresse". The ObjectList argument and
            // the Öffnen action use the EMailAdresse_ constant instead.
            admin.ShowObject(created, "E-Mail-Adresse", new ObjectList<Share.Objects.Objects.EMailAdresse>(admin, this, de.ixvivia.Share.Objects.Names.Attributes.Ansprechperson.EMailAdressen, de.ixvivia.Share.Objects.Names.Attributes.Ansprechperson.SelektierteEMailAdresse, de.ixvivia.Share.Objects.Names.FormViews.EMailAdresse.EMailAdresse_));
            return default;
        }
        /// <summary>
        /// Löscht die selektierte der E-Mail-Adressen.
        /// </summary>
        public virtual string EMailAdresseAusEMailAdressenLöschen(IObjectAdministration admin, Share.Objects.Objects.EMailAdresse targetObject)
        {
            // With no target, as when nothing is selected, the null-conditional call makes the
            // action do nothing. Otherwise only the given child is deleted in the database.
            targetObject?.DeleteInDatabase();
            return default;
        }
        /// <summary>
        /// Verschiebt das ausgewählte Element auf der Liste der E-Mail-Adressen an die nächst höhere Position.
        /// </summary>
        public virtual string EMailAdresseAusEMailAdressenNachOben(IObjectAdministration admin, Share.Objects.Objects.EMailAdresse targetObject)
        {
            // Reading EMailAdressen loads the list if it is not cached yet. MoveUp then shifts the
            // given child within that loaded list. The null check guards only against a null list,
            // not against a null target.
            EMailAdressen?.MoveUp(targetObject);
            return default;
        }
        /// <summary>
        /// Verschiebt das ausgewählte Element auf der Liste der E-Mail-Adressen an die nächst niedrigere Position.
        /// </summary>
        public virtual string EMailAdresseAusEMailAdressenNachUnten(IObjectAdministration admin, Share.Objects.Objects.EMailAdresse targetObject)
        {
            // Mirrors the move-up action through MoveDown on the same lazily loaded EMailAdressen
            // list.
            EMailAdressen?.MoveDown(targetObject);
            return default;
        }
        /// <summary>
        /// Startet den Detaileditor für das ausgewählte Element auf der Liste der Telefonnummern.
        /// </summary>
        public virtual string TelefonnummerAusTelefonnummernÖffnen(IObjectAdministration admin, Share.Objects.Objects.Telefonnummer targetObject)
        {
            // Same pattern as the e-mail editor, for phone numbers. The ObjectList links
            // Telefonnummern, SelektierteTelefonnummer and the Telefonnummer_ view.
            admin.ShowObject(targetObject, de.ixvivia.Share.Objects.Names.FormViews.Telefonnummer.Telefonnummer_, new ObjectList<Share.Objects.Objects.Telefonnummer>(admin, this, de.ixvivia.Share.Objects.Names.Attributes.Ansprechperson.Telefonnummern, de.ixvivia.Share.Objects.Names.Attributes.Ansprechperson.SelektierteTelefonnummer, de.ixvivia.Share.Objects.Names.FormViews.Telefonnummer.Telefonnummer_));
            return default;
        }
        /// <summary>
        /// Erzeugt eine neue Telefonnummer und zeigt den Detaileditor ohne Speichern an. Ein zweiter Klick auf Speichern fügt das Objekt hinzu.
        /// </summary>
        public virtual string TelefonnummerInTelefonnummernAnlegen(IObjectAdministration admin)
        {
            // The new phone number is created as a child with the "Ansprechperson" back-reference
            // column.
            var created = NewComposition<Telefonnummer>("Ansprechperson");
            // Marking the new object as selected first lets the ObjectList given to the editor
            // start on it.
            this.SelektierteTelefonnummer = created;
            // Opens the view by the literal "Telefonnummer", while the ObjectList carries the
            // Telefonnummer_ constant.
            admin.ShowObject(created, "Telefonnummer", new ObjectList<Share.Objects.Objects.Telefonnummer>(admin, this, de.ixvivia.Share.Objects.Names.Attributes.Ansprechperson.Telefonnummern, de.ixvivia.Share.Objects.Names.Attributes.Ansprechperson.SelektierteTelefonnummer, de.ixvivia.Share.Objects.Names.FormViews.Telefonnummer.Telefonnummer_));
            return default;
        }
        /// <summary>
        /// Löscht die selektierte der Telefonnummern.
        /// </summary>
        public virtual string TelefonnummerAusTelefonnummernLöschen(IObjectAdministration admin, Share.Objects.Objects.Telefonnummer targetObject)
        {
            // A null target does nothing. Otherwise only that single phone number is deleted in
            // the database.
            targetObject?.DeleteInDatabase();
            return default;
        }
        /// <summary>
        /// Verschiebt das ausgewählte Element auf der Liste der Telefonnummern an die nächst höhere Position.
        /// </summary>
        public virtual string TelefonnummerAusTelefonnummernNachOben(IObjectAdministration admin, Share.Objects.Objects.Telefonnummer targetObject)
        {
            // Loads Telefonnummern if needed, then moves the target one place up in that list.
            Telefonnummern?.MoveUp(targetObject);
            return default;
        }
        /// <summary>
        /// Verschiebt das ausgewählte Element auf der Liste der Telefonnummern an die nächst niedrigere Position.
        /// </summary>
        public virtual string TelefonnummerAusTelefonnummernNachUnten(IObjectAdministration admin, Share.Objects.Objects.Telefonnummer targetObject)
        {
            // Loads Telefonnummern if needed, then moves the target one place down in that list.
            Telefonnummern?.MoveDown(targetObject);
            return default;
        }
        /// <summary>
        /// Gets the total count of all composition objects, including this object and all nested compositions.
        /// </summary>
        /// <returns>The total count of all composition objects in this composition tree.</returns>
        public int GetCompositionObjectsCount() =>
                1
                + (Telefonnummern?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
                + (Adressen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
                + (EMailAdressen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
                ;
        /// <summary>
        /// Übernimmt Werte und Kompositionen des übergebenen Objektes als Deep Copy, ohne Werte wie <c>Id</c> zu kopieren.
        /// </summary>
        public virtual void DeepCopyFrom(Ansprechperson source, ProgressObserver progressObserver = default)
        {
            // Reports progress before any work, using the source's ToString, which is its Anzeige
            // when that is set. The same observer is handed on to every child copy made below.
            progressObserver?.IncrementCountAndUpdateMessage($"{source}");
            // The base class copies its own part first, outside quiet mode. Only the assignments
            // of this class run between StartQuietMode and StopQuietMode.
            base.DeepCopyFrom(source);
            // Quiet mode is started right before the try, so the finally block always ends it,
            // even if a copy or a database write fails midway.
            StartQuietMode();
            try
            {
                // Every assignment reads the source through ?., so if execution reaches here with
                // a null source, each attribute is set to null. The delete calls further down
                // still run, and the copy helpers then return at once.
                this.Anzeige = source?.Anzeige;
                this.Vorname = source?.Vorname;
                this.Nachname = source?.Nachname;
                this.Bezeichnung = source?.Bezeichnung;
                this.Funktion = source?.Funktion;
                this.EMailAdresse = source?.EMailAdresse;
                this.Bemerkung = source?.Bemerkung;
                this.Domäne = source?.Domäne;
                // Copies the nullable bool as is, so true, false and null all carry over
                // unchanged.
                this.EMailsBeiEmpfangAusblenden = source?.EMailsBeiEmpfangAusblenden;
                this.Titel = source?.Titel;
                // The selections are taken over as the source's own child objects. They are not
                // mapped onto the copies created below, so they keep pointing at the source's
                // children.
                this.SelektierteAdresse = source?.SelektierteAdresse;
                this.SelektierteEMailAdresse = source?.SelektierteEMailAdresse;
                this.SelektierteTelefonnummer = source?.SelektierteTelefonnummer;
                // Each list is first emptied and then refilled, so this object ends up with copies
                // of exactly the source's children. Deleting before copying keeps the fresh copies
                // out of the set that gets deleted.
                DeleteAllTelefonnummern();
                CopyTelefonnummernFrom(source?.Telefonnummern, progressObserver);
                DeleteAllAdressen();
                CopyAdressenFrom(source?.Adressen, progressObserver);
                DeleteAllEMailAdressen();
                CopyEMailAdressenFrom(source?.EMailAdressen, progressObserver);
            }
            finally
            {
                // Always leaves quiet mode, whether the copy succeeded or threw.
                StopQuietMode();
            }
        }
        /// <summary>
        /// Löscht alle in <c>Telefonnummern</c> enthalten Objekte.
        /// </summary>
        public void DeleteAllTelefonnummern()
        {
            // Reading Telefonnummern here loads the list if it is not cached yet. A null list is
            // treated as having nothing to delete.
            if (Telefonnummern == default)
                return;

            // Deletes each child in the database one by one, in list order.
            foreach (var obj in Telefonnummern)
                obj.DeleteInDatabase();
        }
        /// <summary>
        /// Löscht alle in <c>Adressen</c> enthalten Objekte.
        /// </summary>
        public void DeleteAllAdressen()
        {
            if (Adressen == default)
                return;

            foreach (var obj in Adressen)
                obj.DeleteInDatabase();
        }
        /// <summary>
        /// Löscht alle in <c>EMailAdressen</c> enthalten Objekte.
        /// </summary>
        public void DeleteAllEMailAdressen()
        {
            if (EMailAdressen == default)
                return;

            foreach (var obj in EMailAdressen)
                obj.DeleteInDatabase();
        }
        /// <summary>
        /// Legt Deep Copies der übergebenen Telefonnummern als Kompositionen dieses Objektes an und speichert sie.
        /// </summary>
        public void CopyTelefonnummernFrom(IList<Telefonnummer> sourceComps, ProgressObserver progressObserver = default)
        {
            // A null source list leaves this object's children unchanged. An empty list also
            // copies nothing.
            if (sourceComps == default)
                return;

            foreach (var source in sourceComps)
            {
                // For each source child, a new child is created with "Ansprechperson" as its
                // back-reference column.
                var target = NewComposition<Telefonnummer>("Ansprechperson");
                // The child's own DeepCopyFrom fills the new object and receives the shared
                // progress observer.
                target.DeepCopyFrom(source, progressObserver);
                // The back-reference is set after the deep copy, so it points at this object
                // rather than at the source's owner. The as-cast yields null when this instance is
                // not an Ansprechperson.
                target.Ansprechperson = this as Ansprechperson;
                // Each copy is written to the database right away, before the next source child is
                // handled.
                target.WriteToDatabase(true);
            }
        }
        /// <summary>
        /// Legt Deep Copies der übergebenen Adressen als Kompositionen dieses Objektes an und speichert sie.
        /// </summary>
        public void CopyAdressenFrom(IList<Adresse> sourceComps, ProgressObserver progressObserver = default)
        {
            // Same copy routine as for phone numbers, applied to Adresse children. A null list
            // means nothing is copied.
            if (sourceComps == default)
                return;

            foreach (var source in sourceComps)
            {
                var target = NewComposition<Adresse>("Ansprechperson");
                target.DeepCopyFrom(source, progressObserver);
                target.Ansprechperson = this as Ansprechperson;
                target.WriteToDatabase(true);
            }
        }
        /// <summary>
        /// Legt Deep Copies der übergebenen E-Mail-Adressen als Kompositionen dieses Objektes an und speichert sie.
        /// </summary>
        public void CopyEMailAdressenFrom(IList<EMailAdresse> sourceComps, ProgressObserver progressObserver = default)
        {
            // Same copy routine for EMailAdresse children. A null list returns before any child is
            // created.
            if (sourceComps == default)
                return;

            foreach (var source in sourceComps)
            {
                var target = NewComposition<EMailAdresse>("Ansprechperson");
                target.DeepCopyFrom(source, progressObserver);
                target.Ansprechperson = this as Ansprechperson;
                target.WriteToDatabase(true);
            }
        }
        /// <summary>
        /// Makes sure all values are loaded. (prefetching)
        /// </summary>
        public override void DeepLoad()
        {
            // The start time is taken before the base load, so the logged duration covers the base
            // class, this class and all child loads.
            var startedAt = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                // Each condition below only serves to run a property getter. The value is compared
                // with null, and the branch has no effect either way.
                if (Id == null)
                    doNothing(); //just for testing
                
                if (Loid == null)
                    doNothing(); //just for testing
                
                if (CreatedOn == null)
                    doNothing(); //just for testing
                
                if (UpdatedOn == null)
                    doNothing(); //just for testing
                
                if (SortKey == null)
                    doNothing(); //just for testing
                
                if (Organisation == null)
                    doNothing(); //just for testing
                
                if (Anzeige == null)
                    doNothing(); //just for testing
                
                if (this.Vorname == null)
                    doNothing(); //just for testing
                
                if (this.Nachname == null)
                    doNothing(); //just for testing
                
                if (this.Bezeichnung == null)
                    doNothing(); //just for testing
                
                if (this.Funktion == null)
                    doNothing(); //just for testing
                
                if (this.EMailAdresse == null)
                    doNothing(); //just for testing
                
                if (this.Bemerkung == null)
                    doNothing(); //just for testing
                
                if (this.Domäne == null)
                    doNothing(); //just for testing
                
                if (this.EMailsBeiEmpfangAusblenden == null)
                    doNothing(); //just for testing
                
                if (this.Titel == null)
                    doNothing(); //just for testing
                
                if (this.SelektierteAdresse == null)
                    doNothing(); //just for testing
                
                if (this.SelektierteEMailAdresse == null)
                    doNothing(); //just for testing
                
                if (this.SelektierteTelefonnummer == null)
                    doNothing(); //just for testing
                
                // Reading each child list loads it if needed, and DeepLoad is then called on every
                // child. A null list is skipped.
                if (Telefonnummern != default)
                {
                    foreach (var obj in Telefonnummern)
                        obj.DeepLoad();
                }
                
                if (Adressen != default)
                {
                    foreach (var obj in Adressen)
                        obj.DeepLoad();
                }
                
                if (EMailAdressen != default)
                {
                    foreach (var obj in EMailAdressen)
                        obj.DeepLoad();
                }
                
            }
            finally
            {
                StopQuietMode();
                // The finally block leaves quiet mode and logs the duration even when loading
                // throws. The method handle is checked for null before logging, and ToString
                // supplies the object's text for the entry.
                var method = MethodBase.GetCurrentMethod();
                if (method != null)
                    Log.LogDuration(method, startedAt, ToString(), default);
            }
        }
        /// <summary>
        /// Propagates the amendment to the referenced organisation.
        /// </summary>
        public override void OnAmended()
        {
            // A change here is also reported to the referenced organisation, if one is set. The
            // reference is read through the Organisation property.
            base.OnAmended();
            Organisation?.OnAmended();
        }
        /// <summary>
        /// Prüft, ob eines der Wertattribute geändert wurde.
        /// </summary>
        public override bool IsAmended()
        {
            // This override checks only the base state and the eleven persistent holders. A change
            // limited to the three selections or to a child list does not make it return true.
            if (base.IsAmended())
                return true;
            if (v_Organisation.IsAmended())
                return true;
            if (v_Anzeige.IsAmended())
                return true;
            if (v_Vorname.IsAmended())
                return true;
            if (v_Nachname.IsAmended())
                return true;
            if (v_Bezeichnung.IsAmended())
                return true;
            if (v_Funktion.IsAmended())
                return true;
            if (v_EMailAdresse.IsAmended())
                return true;
            if (v_Bemerkung.IsAmended())
                return true;
            if (v_Domäne.IsAmended())
                return true;
            if (v_EMailsBeiEmpfangAusblenden.IsAmended())
                return true;
            if (v_Titel.IsAmended())
                return true;

            // Reached only when no persistent holder reports a change.
            return false;
        }
        /// <summary>
        /// Reset all values to their inital value.
        /// </summary>
        public override void ReinitValues()
        {
            // Resets the persistent holders and also the three transient selection holders. This
            // differs from ResetTransientValues, which clears only the selections through their
            // properties.
            base.ReinitValues();
            v_Organisation.Reinit();
            v_Anzeige.Reinit();
            v_Vorname.Reinit();
            v_Nachname.Reinit();
            v_Bezeichnung.Reinit();
            v_Funktion.Reinit();
            v_EMailAdresse.Reinit();
            v_Bemerkung.Reinit();
            v_Domäne.Reinit();
            v_EMailsBeiEmpfangAusblenden.Reinit();
            v_Titel.Reinit();
            
            // The transient holders are reset after the persistent ones, just as they are declared
            // after them.
            v_SelektierteAdresse.Reinit();
            v_SelektierteEMailAdresse.Reinit();
            v_SelektierteTelefonnummer.Reinit();
        }
        /// <summary>
        /// Sets all transient values to their default values.
        /// </summary>
        public override void ResetTransientValues()
        {
            // Clears the selections through their setters, so the object.Equals check applies and
            // a selection that is already null is not assigned again.
            base.ResetTransientValues();
            SelektierteAdresse = default;
            SelektierteEMailAdresse = default;
            SelektierteTelefonnummer = default;
        }
        /// <summary>
        /// Writes values of composition objects that are not stored in separate tables
        /// but as columns to database.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            // Adds nothing beyond the base class, because the three child lists are separate
            // objects that are saved on their own.
            base.WriteSingleValueCompositions();
        }
        /// <summary>
        /// Deletes explicitly defined composition objects.
        /// </summary>
        protected override void DeleteCompositions()
        {
            // Reading each list loads it if needed. Every child found is then deleted in the
            // database after the base class has handled its own compositions.
            base.DeleteCompositions();
            if (Telefonnummern != default)
            {
                foreach (var obj in Telefonnummern)
                    obj.DeleteInDatabase();
            }
            
            if (Adressen != default)
            {
                foreach (var obj in Adressen)
                    obj.DeleteInDatabase();
            }
            
            if (EMailAdressen != default)
            {
                foreach (var obj in EMailAdressen)
                    obj.DeleteInDatabase();
            }
        }
        /// <summary>
        /// Refresh all cached values that may have been chance by other instances
        /// to the same database values.
        /// Imagine a change in a grandchild composition or a referenced objects leading
        /// to a new summary text.
        /// There is no need to do handle multi-user scininos beyond ownership structures normally.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            // Drops the three cached child lists and both display strings, so their next read
            // queries the database or calls the derived getters again.
            base.RefreshDynamicValues();
            telefonnummern = default;
            telefonnummerAnzeige = default;
            mobiltelefonnummerAnzeige = default;
            adressen = default;
            eMailAdressen = default;
            // The referenced organisation is refreshed too, so changes to it that come from here
            // can show up in it.
            Organisation?.Refresh();
        }
        /// <summary>
        /// Assigns only the keys present in the dictionary, so a partial row leaves the other
        /// values as they are. For example, a dictionary holding just "Vorname" changes v_Vorname
        /// and nothing else. Each assignment is done quietly.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // The Organisation column holds what AddUpdateCommandParameters writes,
            // v_Organisation.Id. The raw value is handed to the reference holder as is.
            if (value.ContainsKey("Organisation"))
                v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
            if (value.ContainsKey("Anzeige"))
                v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
            if (value.ContainsKey("Vorname"))
                v_Vorname.AssignValueQuietly(value["Vorname"], "Vorname");
            if (value.ContainsKey("Nachname"))
                v_Nachname.AssignValueQuietly(value["Nachname"], "Nachname");
            if (value.ContainsKey("Bezeichnung"))
                v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
            if (value.ContainsKey("Funktion"))
                v_Funktion.AssignValueQuietly(value["Funktion"], "Funktion");
            if (value.ContainsKey("EMailAdresse"))
                v_EMailAdresse.AssignValueQuietly(value["EMailAdresse"], "EMailAdresse");
            if (value.ContainsKey("Bemerkung"))
                v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
            // The key keeps the umlaut, as the column name does. Only the JSON parser uses
            // "Domaene" instead.
            if (value.ContainsKey("Domäne"))
                v_Domäne.AssignValueQuietly(value["Domäne"], "Domäne");
            if (value.ContainsKey("EMailsBeiEmpfangAusblenden"))
                v_EMailsBeiEmpfangAusblenden.AssignValueQuietly(value["EMailsBeiEmpfangAusblenden"], "EMailsBeiEmpfangAusblenden");
            if (value.ContainsKey("Titel"))
                v_Titel.AssignValueQuietly(value["Titel"], "Titel");
        }

        /// <summary>
        /// Lists the same eleven columns, in the same order, as AddUpdateCommandParameters. The
        /// transient selections and the child lists are not included.
        /// </summary>
        protected override void AddUpdateAssignments(System.Collections.Generic.List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Anzeige");
            AddUpdateAssignment(assignments, "Vorname");
            AddUpdateAssignment(assignments, "Nachname");
            AddUpdateAssignment(assignments, "Bezeichnung");
            AddUpdateAssignment(assignments, "Funktion");
            AddUpdateAssignment(assignments, "EMailAdresse");
            AddUpdateAssignment(assignments, "Bemerkung");
            AddUpdateAssignment(assignments, "Domäne");
            AddUpdateAssignment(assignments, "EMailsBeiEmpfangAusblenden");
            AddUpdateAssignment(assignments, "Titel");
        }
        /// <summary>
        /// Passes the values that AddUpdateAssignments names. The organisation is written as its
        /// reference Id, and the other values are passed through their plain properties.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The Id is read from the holder, not from the Organisation property.
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
            AddDbParameter(parameters, "Anzeige", Anzeige);
            AddDbParameter(parameters, "Vorname", Vorname);
            AddDbParameter(parameters, "Nachname", Nachname);
            AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
            AddDbParameter(parameters, "Funktion", Funktion);
            AddDbParameter(parameters, "EMailAdresse", EMailAdresse);
            AddDbParameter(parameters, "Bemerkung", Bemerkung);
            AddDbParameter(parameters, "Domäne", Domäne);
            // The nullable bool is passed unchanged, so null stays null in the parameter.
            AddDbParameter(parameters, "EMailsBeiEmpfangAusblenden", EMailsBeiEmpfangAusblenden);
            AddDbParameter(parameters, "Titel", Titel);
        }
        /// <summary>
        /// Load an instance from XML.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            // The base class imports its own elements first. The loop then runs in quiet mode and
            // handles child elements by name. Names without a case are ignored, so an element that
            // is missing leaves its attribute unchanged.
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                //Single value attributes
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Holds the element text for plain values. Reference elements carry their
                    // target in a "Loid" attribute instead.
                    var value = child.InnerText;
                    var loid = child.Attributes?["Loid"]?.Value;
                    switch(child.Name)
                    {
                        // An empty Loid element clears the Loid. Otherwise new Guid throws on text
                        // that is not a GUID. The object is written to the database at once with
                        // the new Loid.
                        case "Loid":
                            Loid = string.IsNullOrEmpty(value) ? default(Guid?) : new Guid(value);
                            UpdateObjectInDatabase();
                            break;
                        case "Organisation":
                            // Without a Loid attribute the organisation is cleared, even if the
                            // element has text. With one, the lookup uses the Loid first and falls
                            // back to an organisation whose Anzeige equals the element text.
                            // Guid.Parse throws on a malformed attribute.
                            Organisation = string.IsNullOrEmpty(loid) ? default : Object.ObjectByValue<Share.Objects.Objects.Organisation>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<Share.Objects.Objects.Organisation>("Anzeige", value);
                            break;
                        case "Anzeige":
                            Anzeige = value;
                            break;
                        case "Vorname":
                            Vorname = value;
                            break;
                        case "Nachname":
                            Nachname = value;
                            break;
                        case "Bezeichnung":
                            Bezeichnung = value;
                            break;
                        case "Funktion":
                            Funktion = value;
                            break;
                        case "EMailAdresse":
                            EMailAdresse = value;
                            break;
                        case "Bemerkung":
                            Bemerkung = value;
                            break;
                        case "Domäne":
                            Domäne = value;
                            break;
                        case "EMailsBeiEmpfangAusblenden":
                            // Empty text gives null. Otherwise bool.Parse accepts "true" or
                            // "false" in any letter case and throws on other text.
                            EMailsBeiEmpfangAusblenden = string.IsNullOrEmpty(value) ? default(bool?) : bool.Parse(value);
                            break;
                        case "Telefonnummern":
                        {
                            // This object is written before its children, so its row exists when
                            // each child is pointed at it and saved.
                            UpdateObjectInDatabase();
                            // Starts from a copy of all current children. Each child matched in
                            // the XML is removed from it, and whatever is left is deleted
                            // afterwards. Example: with children A, B and C, and XML holding A
                            // plus one entry without Loid, A is updated, a new child is added, and
                            // B and C are deleted.
                            var obsolete = new List<Share.Objects.Objects.Telefonnummer>(Telefonnummern?.Cast<Share.Objects.Objects.Telefonnummer>()?.ToList() ?? new List<Share.Objects.Objects.Telefonnummer>());
                            foreach(XmlNode compNode in child.ChildNodes)
                            {
                                var compLoid = compNode.GetChildNodeValue("Loid");
                                var compValue = compNode.GetChildNodeValue("AsString");
                                // Looks the child up by Loid through CompositionByValue with the
                                // "Ansprechperson" key. If the Loid is empty or no child is found,
                                // a new composition is created instead.
                                var comp = (string.IsNullOrEmpty(compLoid) ? default : CompositionByValue<Share.Objects.Objects.Telefonnummer>("Ansprechperson", "Loid", Guid.Parse(compLoid))) ?? NewComposition<Share.Objects.Objects.Telefonnummer>("Ansprechperson");
                                // The removal depends on the found child comparing equal to the
                                // instance in the loaded list. A freshly created child is not in
                                // the list, so nothing is removed for it.
                                obsolete.Remove(comp);
                                // The child imports its own elements, including any nested lists.
                                comp.UpdateFromXml(compNode);
                                // Set after the child's own import, so this object overrides any
                                // back-reference the child node carried.
                                comp.Ansprechperson = this as Ansprechperson;
                                comp.UpdateObjectInDatabase();
                            }
                            // Deletes children that no XML entry matched. An empty Telefonnummern
                            // element therefore removes every existing phone number, while a
                            // missing element leaves them all.
                            foreach (var composition in obsolete)
                                composition.DeleteInDatabase();
                            break;
                        }
                        // Both display strings are derived by the getters, so these elements,
                        // which WriteXml writes, are skipped on import.
                        case "TelefonnummerAnzeige":
                        case "MobiltelefonnummerAnzeige":
                            break;
                        case "Titel":
                            Titel = value;
                            break;
                        case "Adressen":
                        {
                            UpdateObjectInDatabase();
                            var obsolete = new List<Share.Objects.Objects.Adresse>(Adressen?.Cast<Share.Objects.Objects.Adresse>()?.ToList() ?? new List<Share.Objects.Objects.Adresse>());
                            foreach(XmlNode compNode in child.ChildNodes)
                            {
                                var compLoid = compNode.GetChildNodeValue("Loid");
                                var compValue = compNode.GetChildNodeValue("AsString");
                                var comp = (string.IsNullOrEmpty(compLoid) ? default : CompositionByValue<Share.Objects.Objects.Adresse>("Ansprechperson", "Loid", Guid.Parse(compLoid))) ?? NewComposition<Share.Objects.Objects.Adresse>("Ansprechperson");
                                obsolete.Remove(comp);
                                comp.UpdateFromXml(compNode);
                                comp.Ansprechperson = this as Ansprechperson;
                                comp.UpdateObjectInDatabase();
                            }
                            foreach (var composition in obsolete)
                                composition.DeleteInDatabase();
                            break;
                        }
                        case "EMailAdressen":
                        {
                            UpdateObjectInDatabase();
                            var obsolete = new List<Share.Objects.Objects.EMailAdresse>(EMailAdressen?.Cast<Share.Objects.Objects.EMailAdresse>()?.ToList() ?? new List<Share.Objects.Objects.EMailAdresse>());
                            foreach(XmlNode compNode in child.ChildNodes)
                            {
                                var compLoid = compNode.GetChildNodeValue("Loid");
                                var compValue = compNode.GetChildNodeValue("AsString");
                                var comp = (string.IsNullOrEmpty(compLoid) ? default : CompositionByValue<Share.Objects.Objects.EMailAdresse>("Ansprechperson", "Loid", Guid.Parse(compLoid))) ?? NewComposition<Share.Objects.Objects.EMailAdresse>("Ansprechperson");
                                obsolete.Remove(comp);
                                comp.UpdateFromXml(compNode);
                                comp.Ansprechperson = this as Ansprechperson;
                                comp.UpdateObjectInDatabase();
                            }
                            foreach (var composition in obsolete)
                                composition.DeleteInDatabase();
                            break;
                        }
                        // The selections are resolved only through the Loid attribute, with no
                        // fallback by text. A missing attribute clears the selection.
                        case "SelektierteAdresse":
                            SelektierteAdresse = string.IsNullOrEmpty(loid) ? default : Object.ObjectByValue<Adresse>("Loid", Guid.Parse(loid));
                            break;
                        case "SelektierteEMailAdresse":
                            SelektierteEMailAdresse = string.IsNullOrEmpty(loid) ? default : Object.ObjectByValue<EMailAdresse>("Loid", Guid.Parse(loid));
                            break;
                        case "SelektierteTelefonnummer":
                            SelektierteTelefonnummer = string.IsNullOrEmpty(loid) ? default : Object.ObjectByValue<Telefonnummer>("Loid", Guid.Parse(loid));
                            break;
                    }
                }
                // Runs once after all elements have been applied, still inside quiet mode.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }
        /// <summary>
        /// Write this object to an XML node.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            // The base class writes its part first. The element names match the cases in
            // UpdateFromXml, so the output can be read back. The two display strings are written
            // here but skipped on import.
            base.WriteXml(writer);
            writer.WriteElement("Organisation", Organisation);
            writer.WriteElement("Anzeige", Anzeige);
            writer.WriteElement("Vorname", Vorname);
            writer.WriteElement("Nachname", Nachname);
            writer.WriteElement("Bezeichnung", Bezeichnung);
            writer.WriteElement("Funktion", Funktion);
            writer.WriteElement("EMailAdresse", EMailAdresse);
            writer.WriteElement("Bemerkung", Bemerkung);
            writer.WriteElement("Domäne", Domäne);
            writer.WriteElement("EMailsBeiEmpfangAusblenden", EMailsBeiEmpfangAusblenden);
            // The child list is turned into an array, or null when the list is null, before
            // IncludeElement receives it.
            writer.IncludeElement("Telefonnummern", Telefonnummern?.Select(x => x).ToArray());
            // Reading the property may call the derived getter and fill the cache.
            writer.WriteElement("TelefonnummerAnzeige", TelefonnummerAnzeige);
            writer.WriteElement("MobiltelefonnummerAnzeige", MobiltelefonnummerAnzeige);
            writer.WriteElement("Titel", Titel);
            writer.IncludeElement("Adressen", Adressen?.Select(x => x).ToArray());
            writer.IncludeElement("EMailAdressen", EMailAdressen?.Select(x => x).ToArray());
            writer.WriteElement("SelektierteAdresse", SelektierteAdresse);
            writer.WriteElement("SelektierteEMailAdresse", SelektierteEMailAdresse);
            writer.WriteElement("SelektierteTelefonnummer", SelektierteTelefonnummer);
        }
        /// <summary>
        /// Creates a LightWeight data object by including those attributes only that are needed in a specifc form view along a certain UiAction.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.Ansprechperson ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // The view is read from the model database. The result always carries Id, Loid, the
            // timestamps and SortKey, even when the view or the entity attributes cannot be found.
            var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new de.ixvivia.Share.Objects.DataObjects.Ansprechperson() { Id = this.Id, Loid = this.Loid, CreatedOn = this.CreatedOn, UpdatedOn = this.UpdatedOn, SortKey = this.SortKey };
            // An unknown view loid yields only the base fields.
            if (formView == default)
                return result;
            // The entity's attribute list is fetched once per call. Each check below picks one
            // attribute from it by a fixed Loid, named by the trailing comment.
            var attributes = EntityBase.ObjectByLoid(Guid.Parse("b93d7f70-b4f1-4535-a416-a16b56ad7238"), DatabaseSettings.ModelDatabase)?.Attributes; // Entität Ansprechperson
            if (attributes == default || !attributes.Any())
                return result;
            // When an attribute is not found, FirstOrDefault passes null to NeedsDataFor. The
            // organisation is sent as its Loid, not as an object.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("a404f340-dcb4-42ad-b077-bb4c3da16da0")))) // Organisation
                result.Organisation = this.Organisation?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("045e03d4-2979-4235-a29d-6d6808c7553d")))) // Anzeige
                result.Anzeige = Anzeige;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("354a0c70-9b67-464e-83f6-6718c0870e7d")))) // Vorname
                result.Vorname = Vorname;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("717f064b-427d-490e-ac3c-83bb5eca11f2")))) // Nachname
                result.Nachname = Nachname;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("10692145-9ecc-4fb3-8b94-cc6c6c1759b6")))) // Bezeichnung
                result.Bezeichnung = Bezeichnung;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("e7158875-c6f3-43ed-8b42-2839b9874b90")))) // Funktion
                result.Funktion = Funktion;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("5856445b-bc1b-4a44-9866-c458bb2b8f4e")))) // E-Mail-Adresse
                result.EMailAdresse = EMailAdresse;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("59925bdd-9ddf-43cb-83b4-0132adde6d2d")))) // Bemerkung
                result.Bemerkung = Bemerkung;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("56c60921-0041-4d37-8953-00514ea30b68")))) // Domäne
                result.Domäne = Domäne;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("2712cb04-35a1-4a53-9ab9-7f889c39ca77")))) // E-Mails bei Empfang ausblenden
                result.EMailsBeiEmpfangAusblenden = EMailsBeiEmpfangAusblenden;
            // Children are sent as a list of Loids, and children without a Loid are left out. For
            // example, three phone numbers, one of them with a null Loid, give a list of two
            // Guids.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("9b037561-2fbc-4207-a9a3-cfacda30656c")))) // Telefonnummern
                result.Telefonnummern = Telefonnummern?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList();
            // The display string is computed, and cached, only when the view asks for it.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("b30a6203-fa25-42bf-8c6f-38aa1878ab1a")))) // Telefonnummer
                result.TelefonnummerAnzeige = TelefonnummerAnzeige;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("e8ba5db1-591e-483d-bfe5-192500a4061b")))) // Mobiltelefonnummer
                result.MobiltelefonnummerAnzeige = MobiltelefonnummerAnzeige;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("3d63084a-b234-4668-b773-cba06596c29b")))) // Titel
                result.Titel = Titel;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("dc6cd256-0452-4459-940b-cfbb4cfae8a6")))) // Adressen
                result.Adressen = Adressen?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("e4bacc11-0ef4-4e6c-bd25-387ff6dc576e")))) // E-Mail-Adressen
                result.EMailAdressen = EMailAdressen?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList();
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("78bd9453-31d3-49f2-9798-c04e60337b1c")))) // Selektierte Adresse
                result.SelektierteAdresse = SelektierteAdresse?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("5c4572c6-e6b4-4393-a55c-c81f68baf985")))) // Selektierte E-Mail-Adresse
                result.SelektierteEMailAdresse = SelektierteEMailAdresse?.Loid;
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("a37a887b-9a0c-47a8-b3ed-a8ddd23697f0")))) // Selektierte Telefonnummer
                result.SelektierteTelefonnummer = SelektierteTelefonnummer?.Loid;
            return result;
        }
        /// <summary>
        /// Creates a LightWeight data object by including those attributes only that are needed in a specific table view.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.Ansprechperson ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            // Works like the form-view variant, but the filter is a TableView read from the model
            // database.
            var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new de.ixvivia.Share.Objects.DataObjects.Ansprechperson() { Id = this.Id, Loid = this.Loid, CreatedOn = this.CreatedOn, UpdatedOn = this.UpdatedOn, SortKey = this.SortKey };
            // An unknown table view gives only Id, Loid, the timestamps and SortKey.
            if (tableView == default)
                return result;
            var attributes = EntityBase.ObjectByLoid(Guid.Parse("b93d7f70-b4f1-4535-a416-a16b56ad7238"), DatabaseSettings.ModelDatabase)?.Attributes; // Entität Ansprechperson
            if (attributes == default || !attributes.Any())
                return result;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("a404f340-dcb4-42ad-b077-bb4c3da16da0")))) // Organisation
                result.Organisation = this.Organisation?.Loid;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("045e03d4-2979-4235-a29d-6d6808c7553d")))) // Anzeige
                result.Anzeige = Anzeige;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("354a0c70-9b67-464e-83f6-6718c0870e7d")))) // Vorname
                result.Vorname = Vorname;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("717f064b-427d-490e-ac3c-83bb5eca11f2")))) // Nachname
                result.Nachname = Nachname;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("10692145-9ecc-4fb3-8b94-cc6c6c1759b6")))) // Bezeichnung
                result.Bezeichnung = Bezeichnung;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("e7158875-c6f3-43ed-8b42-2839b9874b90")))) // Funktion
                result.Funktion = Funktion;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("5856445b-bc1b-4a44-9866-c458bb2b8f4e")))) // E-Mail-Adresse
                result.EMailAdresse = EMailAdresse;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("59925bdd-9ddf-43cb-83b4-0132adde6d2d")))) // Bemerkung
                result.Bemerkung = Bemerkung;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("56c60921-0041-4d37-8953-00514ea30b68")))) // Domäne
                result.Domäne = Domäne;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("2712cb04-35a1-4a53-9ab9-7f889c39ca77")))) // E-Mails bei Empfang ausblenden
                result.EMailsBeiEmpfangAusblenden = EMailsBeiEmpfangAusblenden;
            // As in the form variant, only children that have a Loid are listed.
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("9b037561-2fbc-4207-a9a3-cfacda30656c")))) // Telefonnummern
                result.Telefonnummern = Telefonnummern?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList();
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("b30a6203-fa25-42bf-8c6f-38aa1878ab1a")))) // Telefonnummer
                result.TelefonnummerAnzeige = TelefonnummerAnzeige;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("e8ba5db1-591e-483d-bfe5-192500a4061b")))) // Mobiltelefonnummer
                result.MobiltelefonnummerAnzeige = MobiltelefonnummerAnzeige;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("3d63084a-b234-4668-b773-cba06596c29b")))) // Titel
                result.Titel = Titel;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("dc6cd256-0452-4459-940b-cfbb4cfae8a6")))) // Adressen
                result.Adressen = Adressen?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList();
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("e4bacc11-0ef4-4e6c-bd25-387ff6dc576e")))) // E-Mail-Adressen
                result.EMailAdressen = EMailAdressen?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid).ToList();
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("78bd9453-31d3-49f2-9798-c04e60337b1c")))) // Selektierte Adresse
                result.SelektierteAdresse = SelektierteAdresse?.Loid;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("5c4572c6-e6b4-4393-a55c-c81f68baf985")))) // Selektierte E-Mail-Adresse
                result.SelektierteEMailAdresse = SelektierteEMailAdresse?.Loid;
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("a37a887b-9a0c-47a8-b3ed-a8ddd23697f0")))) // Selektierte Telefonnummer
                result.SelektierteTelefonnummer = SelektierteTelefonnummer?.Loid;
            return result;
        }
        /// <summary>
        /// Creates a lightweight representation of this object that contains just minimal information. Lazy composition objects are not included.
        /// </summary>
        /// <remarks>
        /// The result can be used e.g. to identify this objetc in a list of objects.
        /// </remarks>
        public de.ixvivia.Share.Objects.DataObjects.Ansprechperson ToLightWeightDataObject()
            => new de.ixvivia.Share.Objects.DataObjects.Ansprechperson() { Id = this.Id, Loid = this.Loid, CreatedOn = this.CreatedOn, UpdatedOn = this.UpdatedOn, SortKey = this.SortKey, Anzeige = this.Anzeige };
        /// <summary>
        /// Creates a representation of this object that contains all persistent values.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.Ansprechperson ToDataObject()
            => new de.ixvivia.Share.Objects.DataObjects.Ansprechperson()
               {
                     Id = this.Id
                   , Loid = this.Loid
                   , CreatedOn = this.CreatedOn
                   , UpdatedOn = this.UpdatedOn
                   , SortKey = this.SortKey
                   , Organisation = this.Organisation?.Loid
                   , Anzeige = this.Anzeige
                   , Vorname = this.Vorname
                   , Nachname = this.Nachname
                   , Bezeichnung = this.Bezeichnung
                   , Funktion = this.Funktion
                   , EMailAdresse = this.EMailAdresse
                   , Bemerkung = this.Bemerkung
                   , Domäne = this.Domäne
                   , EMailsBeiEmpfangAusblenden = this.EMailsBeiEmpfangAusblenden
                   , Telefonnummern = this.Telefonnummern?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList()
                   , TelefonnummerAnzeige = this.TelefonnummerAnzeige
                   , MobiltelefonnummerAnzeige = this.MobiltelefonnummerAnzeige
                   , Titel = this.Titel
                   , Adressen = this.Adressen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList()
                   , EMailAdressen = this.EMailAdressen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList()
                   , SelektierteAdresse = this.SelektierteAdresse?.Loid
                   , SelektierteEMailAdresse = this.SelektierteEMailAdresse?.Loid
                   , SelektierteTelefonnummer = this.SelektierteTelefonnummer?.Loid
                   };
        /// <summary>
        /// Updates all writeable attribue values from a DataObject.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.Share.Objects.DataObjects.Ansprechperson from)
        {
            // All assignments run in batch mode, and the finally block always ends it. Id and
            // SortKey are never taken from the data object.
            StartBatchMode();
            try
            {
                // Loid and the two timestamps are overwritten only when the data object carries a
                // value. A null keeps the current value.
                this.Loid  = from.Loid ?? this.Loid;
                this.CreatedOn  = from.CreatedOn ?? this.CreatedOn;
                this.UpdatedOn  = from.UpdatedOn ?? this.UpdatedOn;
                // The reference is resolved by Loid, the form in which ToDataObject exports it.
                this.Organisation = Object.ObjectByLoid<Organisation>(from.Organisation);
                // Plain values are overwritten even with null. For example, a data object with
                // Vorname null clears Vorname. Child lists and display strings are not taken over.
                this.Anzeige = from.Anzeige;
                this.Vorname = from.Vorname;
                this.Nachname = from.Nachname;
                this.Bezeichnung = from.Bezeichnung;
                this.Funktion = from.Funktion;
                this.EMailAdresse = from.EMailAdresse;
                this.Bemerkung = from.Bemerkung;
                this.Domäne = from.Domäne;
                this.EMailsBeiEmpfangAusblenden = from.EMailsBeiEmpfangAusblenden;
                this.Titel = from.Titel;
                // Selections are resolved from their Loids, like the organisation.
                this.SelektierteAdresse = Object.ObjectByLoid<Adresse>(from.SelektierteAdresse);
                this.SelektierteEMailAdresse = Object.ObjectByLoid<EMailAdresse>(from.SelektierteEMailAdresse);
                this.SelektierteTelefonnummer = Object.ObjectByLoid<Telefonnummer>(from.SelektierteTelefonnummer);
            }
            finally
            {
                StopBatchMode();
            }
        }
        /// <summary>
        /// Deserialize JSON to a DataObject.
        /// </summary>
        public static de.ixvivia.Share.Objects.DataObjects.Ansprechperson? Deserialize(string json)
        {
            // Null or empty text gives null without parsing.
            if (string.IsNullOrEmpty(json))
                return null;
            try
            {
                // The JsonDocument is disposed at the end of the method. Every value is read out
                // inside the object initializer before that happens.
                using var document = JsonDocument.Parse(json);
                var root = document.RootElement;
                return new de.ixvivia.Share.Objects.DataObjects.Ansprechperson()
                       {
                             Loid = root.GetGuidValue("Loid")
                           , CreatedOn = root.GetInstantValue("CreatedOn")
                           , UpdatedOn = root.GetInstantValue("UpdatedOn")
                           , SortKey = root.GetIntegerValue("SortKey")
                           , Organisation = root.GetGuidValue("OrganisationLoid")
                           , Anzeige = root.GetStringValue("Anzeige")
                           , Vorname = root.GetStringValue("Vorname")
                           , Nachname = root.GetStringValue("Nachname")
                           , Bezeichnung = root.GetStringValue("Bezeichnung")
                           , Funktion = root.GetStringValue("Funktion")
                           , EMailAdresse = root.GetEmailAddressValue("EMailAdresse")
                           , Bemerkung = root.GetStringValue("Bemerkung")
                           , Domäne = root.GetStringValue("Domaene")
                           , EMailsBeiEmpfangAusblenden = root.GetBooleanValue("EMailsBeiEmpfangAusblenden")
                           , Titel = root.GetStringValue("Titel")
                           , SelektierteAdresse = root.GetGuidValue("SelektierteAdresseLoid")
                           , SelektierteEMailAdresse = root.GetGuidValue("SelektierteEMailAdresseLoid")
                           , SelektierteTelefonnummer = root.GetGuidValue("SelektierteTelefonnummerLoid")
                           };
            }
            catch (Exception ex)
            {
                // Any parse or conversion error is logged together with the full JSON text, and
                // null is returned instead of an exception.
                Log.Error(ex, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }
        /// <summary>
        /// User friendly name of the DomainObject.
        /// </summary>
        public override string EntityName => "Ansprechperson";
        /// <summary>
        /// Technical name of the DomainObject.
        /// </summary>
        public override string EntityTechnicalName => "Ansprechperson";
        public override bool IsModelData => false;
        /// <summary>
        /// The name of the database table.
        /// </summary>
        public static readonly string TableName = "Ansprechperson";
        /// <summary>
        /// The names of the database columns.
        /// </summary>
        public static readonly string[] ColumnNames = new []
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Organisation",
            "Anzeige",
            "Vorname",
            "Nachname",
            "Bezeichnung",
            "Funktion",
            "EMailAdresse",
            "Bemerkung",
            "Domäne",
            "EMailsBeiEmpfangAusblenden",
            "Titel"
        };
        /// <summary>
        /// Columns names including the id column.
        /// </summary>
        public static readonly string[] AllColumnNames = new []
        {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Organisation",
            "Anzeige",
            "Vorname",
            "Nachname",
            "Bezeichnung",
            "Funktion",
            "EMailAdresse",
            "Bemerkung",
            "Domäne",
            "EMailsBeiEmpfangAusblenden",
            "Titel"
        };
        /// <summary>
        /// These are the three names that AddObjectFor handles. Each names a child list kept in its
        /// own objects rather than in columns of this table.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new []
        {
            "Telefonnummern",
            "Adressen",
            "EMailAdressen"
        };
        /// <summary>
        /// The name of the attribute that identifies an object.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "Anzeige";
        /// <summary>
        /// The names of the database columns prefixed by the given table alias, comma separated.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        /// <summary>
        /// Creates a new instance of Ansprechperson.
        /// </summary>
        public static new Ansprechperson NewObject() => Object.NewObject<Ansprechperson>();
        /// <summary>
        /// Dictionary that contains Ids of Ansprechperson
        /// objects associated to certain generated keys.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = default, object inverseAttributeTarget = default)
            => (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<Ansprechperson>(inverseAttributeName, (inverseAttributeTarget as Object)?.Id))
                .Where(x => x.Id != default)
                    .ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default);
        /// <summary>
        /// Gets all objects of type Ansprechperson.
        /// </summary>
        public static new IList<Share.Objects.Objects.Ansprechperson> AllObjects(DatabaseSettings settings = default) => Object.AllObjects<Share.Objects.Objects.Ansprechperson>(settings);
        /// <summary>
        /// Selects from Database by an SQL where condition string.
        /// </summary>
        public static IList<Share.Objects.Objects.Ansprechperson> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
            => ObjectsUsingSql<Share.Objects.Objects.Ansprechperson>(
                $"""
                select top 10
                    {GetColumnNamesAsString("x")} 
                from 
                    {Share.Objects.Objects.Ansprechperson.TableName} x
                    {additionalJoins}
                where
                    1=1
                    {additionalConditions}
                    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
                order by
                    x.UpdatedOn asc,
                    x.Id asc
                """);
        /// <summary>
        /// Gets object by its Id from Database.
        /// </summary>
        public static new Ansprechperson ObjectById(int? id, DatabaseSettings settings = default) => Object.ObjectById<Ansprechperson>(id, settings);
        /// <summary>
        /// Gets object by its Loid from Database.
        /// </summary>
        public static new Ansprechperson ObjectByLoid(Guid? loid, DatabaseSettings settings = default) => Object.ObjectByLoid<Ansprechperson>(loid, settings);
        /// <summary>
        /// Creates a temp. UI element for new objects of type Ansprechperson.
        /// </summary>
        public static Ansprechperson OwnObject() => Object.OwnObject<Ansprechperson>();
        /// <summary>
        /// Selects all objects of the class from the Database where the column with the name specified
        /// contains the value specified.
        /// </summary>
        public static new IList<Share.Objects.Objects.Ansprechperson> ObjectsByValue(string columnName, bool? value) => Object.ObjectsByValue<Share.Objects.Objects.Ansprechperson>(columnName, value);
        /// <summary>
        /// Selects all objects of the class from the Database where the column with the name specified
        /// contains the value specified.
        /// </summary>
        public static new IList<Share.Objects.Objects.Ansprechperson> ObjectsByValue(string columnName, Guid? value) => Object.ObjectsByValue<Share.Objects.Objects.Ansprechperson>(columnName, value);
        /// <summary>
        /// Selects all objects of the class from the Database where the column with the name specified
        /// contains the value specified.
        /// </summary>
        public static new IList<Share.Objects.Objects.Ansprechperson> ObjectsByValue(string columnName, DateTime? value) => Object.ObjectsByValue<Share.Objects.Objects.Ansprechperson>(columnName, value);
        /// <summary>
        /// Selects all objects of the class from the Database where the column with the name specified
        /// contains the value specified.
        /// </summary>
        public static new IList<Share.Objects.Objects.Ansprechperson> ObjectsByValue(string columnName, int? value) => Object.ObjectsByValue<Share.Objects.Objects.Ansprechperson>(columnName, value);
        /// <summary>
        /// Selects all objects of the class from the Database where the column with the name specified
        /// contains the value specified.
        /// </summary>
        public static new IList<Share.Objects.Objects.Ansprechperson> ObjectsByValue(string columnName, decimal? value) => Object.ObjectsByValue<Share.Objects.Objects.Ansprechperson>(columnName, value);
        /// <summary>
        /// Selects all objects of the class from the Database where the column with the name specified
        /// contains the value specified.
        /// </summary>
        public static new IList<Share.Objects.Objects.Ansprechperson> ObjectsByValue(string columnName, string value) => Object.ObjectsByValue<Share.Objects.Objects.Ansprechperson>(columnName, value);
        /// <summary>
        /// Selects all objects of the class from the database by an SQL where condition string.
        /// </summary>
        public static new IList<Share.Objects.Objects.Ansprechperson> ObjectsUsingSql(string sql, DatabaseSettings settings = default) => Object.ObjectsUsingSql<Share.Objects.Objects.Ansprechperson>(sql, settings);
        /// <summary>
        /// Builds an SQL SELECT statement for all objects of the class where the column with the name specified
        /// contains the value specified using the <c>like</c> operator.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) => Object.BuildSelectStatement(typeof(Ansprechperson), new LikeCondition(columnName, value as string));
        /// <summary>
        /// Builds an SQL SELECT statement for all objects of the class where the column with the name specified
        /// contains the value specified.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value) => Object.BuildSelectStatement(typeof(Ansprechperson), new EqualCondition(new EqualColumn(columnName), value));
        /// <summary>
        /// Builds SQL SELECT statement from criteria.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition) => Object.BuildSelectStatement(typeof(Ansprechperson), condition, default(OrderByColumn), default);
        /// <summary>
        /// Builds SQL SELECT statement from criteria.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns) => Object.BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, default(string), default);
        /// <summary>
        /// Builds SQL SELECT statement from criteria.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string name) => Object.BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns is null ? default : new [] { orderByColumns }, name, default);
        /// <summary>
        /// Builds SQL SELECT statement from criteria.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns) => Object.BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, default(string), default);
        /// <summary>
        /// Builds SQL SELECT statement from criteria.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql) => Object.BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, tableNameInSql, default);
    }
}
