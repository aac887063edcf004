/*
 * Maps an organisation record to its database table, XML, JSON and lightweight data objects, and
 * manages its owned child objects: one Anschrift and a list of Ansprechperson entries. Field
 * values live in value holders created in the constructor, and each public property reads and
 * writes through its holder. Child objects are loaded lazily by the organisation's Id, and the
 * Ansprechpersonen list stays cached until RefreshDynamicValues clears it. Copy, load and XML
 * import run between StartQuietMode and StopQuietMode, and the finally blocks make sure quiet mode
 * is always ended. Static helpers wrap the generic lookups and SQL builders of the base Object for
 * the Organisation type.
 */
using de.ixvivia.Share.Objects.Names.FormViews;
using de.ixvivia.Share.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System;
using System.Xml;
using System.Data.Common;
using System.Text.Json;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects;

/// <summary>
/// Holds the shared logic for organisations, and the concrete Organisation type is expected to
/// derive from it. Several members cast this to Organisation; if the runtime type is not
/// Organisation, that cast yields null.
/// </summary>
public abstract class OrganisationBase: Object
{
    /// <summary>
    /// The derived type must supply the action that shows communications; the returned string has
    /// the same role as the null returned by the other action methods in this class.
    /// </summary>
    public abstract string KommunikationenAnzeigen(IObjectAdministration admin);

    /// <summary>
    /// Uses the same table name as the static TableName field, so instance queries and static
    /// queries read the same table.
    /// </summary>
    public override string DbTableName => Organisation.TableName;

    /// <summary>
    /// Falls back to the base text only when Anzeige is null; an empty Anzeige is still returned as
    /// an empty string.
    /// </summary>
    public override string ToString()
    {
        if (Anzeige != null) {
            return Anzeige.ToString();
        }
        return base.ToString();
    }

    public override Object AddObjectFor(string attributeName)
    {
        // Only the list attribute "Ansprechpersonen" can create a child here; every other
        // attribute name gets null.
        if (attributeName == "Ansprechpersonen") {
            return NewComposition<Ansprechperson>(Organisation.TableName);
        }
        return null;
    }

    public virtual string AnsprechpersonÖffnen(IObjectAdministration admin, Ansprechperson targetObject)
    {
        // Passes an ObjectList bound to this organisation, its Ansprechpersonen attribute and its
        // selection attribute, so the opened form can move between the organisation's entries.
        admin.ShowObject(targetObject, Names.FormViews.Ansprechperson.AnsprechpersonNamen, new ObjectList<Ansprechperson>(admin, this, Names.Attributes.Organisation.Ansprechpersonen, Names.Attributes.Organisation.SelektiertesAnsprechperson, Names.FormViews.Ansprechperson.AnsprechpersonNamen));
        return null; 
    }

    /// <summary>
    /// Creates the child first and makes it the current selection, so the form opened next already
    /// points at the new entry.
    /// </summary>
    public virtual string AnsprechpersonAnlegen(IObjectAdministration admin)
    {
        var newObject = NewComposition<Ansprechperson>(Organisation.TableName);
        SelektiertesAnsprechperson = newObject;
        // The form view is named here with a string literal, while AnsprechpersonÖffnen uses the
        // constant from Names.FormViews.
        admin.ShowObject(newObject, "Ansprechperson => Namen", new ObjectList<Ansprechperson>(admin, this, Names.Attributes.Organisation.Ansprechpersonen, Names.Attributes.Organisation.SelektiertesAnsprechperson, Names.FormViews.Ansprechperson.AnsprechpersonNamen));
        return null; 
    }

    /// <summary>
    /// A null target is ignored. A non-null target is deleted in the database, but it is not
    /// removed from the cached Ansprechpersonen list here.
    /// </summary>
    public virtual string AnsprechpersonLöschen(IObjectAdministration admin, Ansprechperson targetObject)
    {
        if (targetObject != null) {
            targetObject.DeleteInDatabase();
        }
        return null; 
    }

    public virtual string AnsprechpersonNachOben(IObjectAdministration admin, Ansprechperson targetObject)
    {
        // When the list is null the call is skipped; otherwise MoveUp decides what happens to the
        // entry.
        Ansprechpersonen?.MoveUp(targetObject); 
        return null; 
    }

    public virtual string AnsprechpersonNachUnten(IObjectAdministration admin, Ansprechperson targetObject)
    {
        // Same as AnsprechpersonNachOben, but moves the entry one place down.
        Ansprechpersonen?.MoveDown(targetObject); 
        return null; 
    }

    /// <summary>
    /// Counts this object as 1, adds the Anschrift's own count, and adds the sum over all entries,
    /// with 0 when the list is null. For example, if the Anschrift reports 1 and two entries report
    /// 1 each, the result is 1 + 1 + 2 = 4.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        return 1
            + Anschrift.GetCompositionObjectsCount()
            + (Ansprechpersonen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0)
            ;
    }

    public override string EntityName => "Organisation";

    public override string EntityTechnicalName => "Organisation";

    public override bool IsModelData => false;

    public virtual void DeepCopyFrom(Organisation source, ProgressObserver progressObserver = null)
    {
        // The progress step is counted before any copying starts, so the observer advances even
        // when copying later fails.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        // Quiet mode is started after base.DeepCopyFrom, so only the field and child assignments
        // below run quietly.
        StartQuietMode();
        try
        {
            // With a null source every scalar and reference is set to null.
            // SelektiertesAnsprechperson takes the same referenced object as the source and is not
            // mapped to one of the copies made below.
            Anzeige = source?.Anzeige;
            Name = source?.Name;
            Kurzform = source?.Kurzform;
            EMailAdresse = source?.EMailAdresse;
            Telefonnummer = source?.Telefonnummer;
            Homepage = source?.Homepage;
            Domäne = source?.Domäne;
            Kunde = source?.Kunde;
            SelektiertesAnsprechperson = source?.SelektiertesAnsprechperson;
            // Copies into this object's existing Anschrift rather than creating a second one.
            CopyAnschriftFrom(source?.Anschrift, progressObserver);
            // Existing entries are deleted before the source entries are copied, so the target
            // does not keep its old entries next to the copies.
            DeleteAllAnsprechpersonen();
            CopyAnsprechpersonenFrom(source?.Ansprechpersonen, progressObserver);
        }
        finally
        {
            StopQuietMode();
        }
    }

    public void DeleteAllAnsprechpersonen()
    {
        if (Ansprechpersonen == null) {
            return;
        }
        // Sends one database delete per loaded entry.
        foreach (var comp in Ansprechpersonen)
        {
            comp.DeleteInDatabase();
        }
    }
    /// <summary>
    /// A null source list does nothing. Each source entry becomes a new child of this organisation:
    /// it is deep-copied, linked back through Organisation, and written at once with
    /// WriteToDatabase(true).
    /// </summary>
    public void CopyAnsprechpersonenFrom(IList<Ansprechperson> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps == null) {
            return;
        }
        foreach (var sourceComp in sourceComps)
        {
            var targetComp = NewComposition<Ansprechperson>(Organisation.TableName);
            targetComp.DeepCopyFrom(sourceComp, progressObserver);
            // The back-reference must be set before the write so the stored row belongs to this
            // organisation.
            targetComp.Organisation = this as Organisation;
            targetComp.WriteToDatabase(true);
        }
    }
    public void CopyAnschriftFrom(Anschrift sourceComp, ProgressObserver progressObserver = null)
    {
        // The Anschrift getter creates or loads the child if needed, so the target is never taken
        // from the source. A null source is passed on to Anschrift.DeepCopyFrom as is.
        Anschrift.DeepCopyFrom(sourceComp, progressObserver);
        Anschrift.Organisation = this as Organisation;
        Anschrift.WriteToDatabase(true);
    }
    /// <summary>
    /// Lädt ein vollständiges Objekt aus der DB mit Eigenschaften, abgeleiteten Eigenschaften und composite Properties
    /// </summary>
    public override void DeepLoad()
    {
        // Taken before base.DeepLoad so the logged duration covers the whole load, including the
        // children.
        var startTime = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Reads every scalar and reference property in turn; the null checks only call
            // doNothing.
            if (Id == null) { doNothing(); }
            if (Loid == null) { doNothing(); }
            if (CreatedOn == null) { doNothing(); }
            if (UpdatedOn == null) { doNothing(); }
            if (SortKey == null) { doNothing(); }
            if (Anzeige == null) { doNothing(); }
            if (Name == null) { doNothing(); }
            if (Kurzform == null) { doNothing(); }
            if (EMailAdresse == null) { doNothing(); }
            if (Telefonnummer == null) { doNothing(); }
            if (Homepage == null) { doNothing(); }
            if (Domäne == null) { doNothing(); }
            if (Kunde == null) { doNothing(); }
            if (SelektiertesAnsprechperson == null) { doNothing(); }
            // Goes through the Anschrift getter, which looks up or creates the child before
            // loading it.
            Anschrift.DeepLoad();
            // The Ansprechpersonen getter loads the list from the database if it is not cached
            // yet, and then each entry is deep-loaded.
            if (Ansprechpersonen != null) {
                foreach (var comp in Ansprechpersonen) {
                    comp.DeepLoad();
                }
            }
        }
        finally
        {
            // Quiet mode ends and the duration is logged even when loading throws.
            StopQuietMode();
            var method = MethodBase.GetCurrentMethod();
            if (method != null) { Log.LogDuration(method, startTime, ToString()); }
        }
    }

    /// <summary>
    /// Binds each value holder to this object and to a name. These names must match the keys in
    /// UpdateObjectFromPersistentValues, AddUpdateAssignments and AddDbParameter. The two
    /// ReferenceByIdValue holders for Kunde and SelektiertesAnsprechperson differ only in their
    /// last argument.
    /// </summary>
    protected OrganisationBase()
    {
        v_Anzeige = new StringValue(this, "Anzeige", false);
        v_Name = new StringValue(this, "Name", false);
        v_Kurzform = new StringValue(this, "Kurzform", false);
        v_EMailAdresse = new EmailAddressValue(this, "EMailAdresse", false);
        v_Telefonnummer = new PhoneNumberValue(this, "Telefonnummer", false);
        v_Homepage = new UrlValue(this, "Homepage", false);
        v_Domäne = new StringValue(this, "Domäne", false);
        v_Kunde = new ReferenceByIdValue<Kunde>(this, "Kunde", false, false);
        v_SelektiertesAnsprechperson = new ReferenceByIdValue<Ansprechperson>(this, "SelektiertesAnsprechperson", false, true);
    }

    /// <summary>
    /// This and the following scalar properties only forward to _Value of their holder, and the
    /// matching v_ property exposes the holder for change tracking and reinitialisation.
    /// </summary>
    public string Anzeige
    {
        get => v_Anzeige._Value;
        set => v_Anzeige._Value = value;
    }
    public StringValue v_Anzeige { get; }
    public string Name
    {
        get => v_Name._Value;
        set => v_Name._Value = value;
    }
    public StringValue v_Name { get; }
    public string Kurzform
    {
        get => v_Kurzform._Value;
        set => v_Kurzform._Value = value;
    }
    public StringValue v_Kurzform { get; }
    public string EMailAdresse
    {
        get => v_EMailAdresse._Value;
        set => v_EMailAdresse._Value = value;
    }
    public EmailAddressValue v_EMailAdresse { get; }
    public string Telefonnummer
    {
        get => v_Telefonnummer._Value;
        set => v_Telefonnummer._Value = value;
    }
    public PhoneNumberValue v_Telefonnummer { get; }
    public string Homepage
    {
        get => v_Homepage._Value;
        set => v_Homepage._Value = value;
    }
    public UrlValue v_Homepage { get; }
    public string Domäne
    {
        get => v_Domäne._Value;
        set => v_Domäne._Value = value;
    }
    public StringValue v_Domäne { get; }
    /// <summary>
    /// Cache for the entry list. It stays null until the first read and is set back to null by
    /// RefreshDynamicValues.
    /// </summary>
    protected IList<Ansprechperson> ansprechpersonen;
    public IList<Ansprechperson> Ansprechpersonen
    {
        // On first access, loads the Ansprechperson rows whose organisation column holds this Id,
        // using the object's DbSettings. Later reads return the same list until the cache is
        // cleared.
        get => ansprechpersonen ?? (ansprechpersonen = ObjectsByValue<Ansprechperson>(Organisation.TableName, Id, DbSettings));
    }
    /// <summary>
    /// Created lazily by v_Anschrift; IsAmended reads this field directly so it does not trigger a
    /// load.
    /// </summary>
    protected ReferenceByIdValue<Anschrift> anschrift;
    /// <summary>
    /// Each read goes through v_Anschrift, which can query the database, create a child, and call
    /// AssureUptoDate.
    /// </summary>
    public Anschrift Anschrift => v_Anschrift._Value;
    public ReferenceByIdValue<Anschrift> v_Anschrift {
        get
        {
            // The holder is created on the first access rather than in the constructor.
            if (anschrift == null) {
                anschrift = new ReferenceByIdValue<Anschrift>(this, "Anschrift", false, false);
            }
            // When the holder is empty, it takes the stored Anschrift for this Id;
            // ObjectByValueDeleteOthers removes any further matches. If none is stored, a new
            // composition is created. The assignment is quiet, so filling the holder here does not
            // count as an edit.
            if (anschrift._Value == null) {
                var composition =
                    ObjectByValueDeleteOthers<Anschrift>(Organisation.TableName, Id)
                    ?? NewComposition<Anschrift>(Organisation.TableName);
                anschrift.AssignValueQuietly(composition);
            }
            // Runs on every access, even when the holder was already filled.
            anschrift._Value?.AssureUptoDate();
            return anschrift;
        }
    }
    public Kunde Kunde
    {
        get => v_Kunde._Value;
        set
        {
            // Assigns only when the value differs, so setting the current Kunde again leaves the
            // holder untouched.
            if (!Object.Equals(v_Kunde._Value, value)) {
                v_Kunde._Value = value;
            }
        }
    }
    public ReferenceByIdValue<Kunde> v_Kunde { get; }
    public Ansprechperson SelektiertesAnsprechperson
    {
        get => v_SelektiertesAnsprechperson._Value;
        set
        {
            // Same rule as for Kunde: assigning the already selected entry does nothing.
            if (!Object.Equals(v_SelektiertesAnsprechperson._Value, value)) {
                v_SelektiertesAnsprechperson._Value = value;
            }
        }
    }
    public ReferenceByIdValue<Ansprechperson> v_SelektiertesAnsprechperson { get; }
    /// <summary>
    /// Neuen Zustand dieses Objektes im Transaktionslog vermerken
    /// wird aufgerufen, wenn dieses Objekt in eine Transaktion einbezogen wird
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Returns true at the first changed part. The Anschrift counts only if it was already loaded
    /// into the field; an Anschrift that was never accessed counts as unchanged.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended()) { return true; }
        if (v_Anzeige.IsAmended()) { return true; }
        if (v_Name.IsAmended()) { return true; }
        if (v_Kurzform.IsAmended()) { return true; }
        if (v_EMailAdresse.IsAmended()) { return true; }
        if (v_Telefonnummer.IsAmended()) { return true; }
        if (v_Homepage.IsAmended()) { return true; }
        if (v_Domäne.IsAmended()) { return true; }
        if (this.anschrift?._Value?.IsAmended() ?? false) { return true; }
        if (v_Kunde.IsAmended()) { return true; }
        return false;
    }

    public override void ReinitValues()
    {
        // The base values are reset first, then each holder created in the constructor.
        base.ReinitValues();
        v_Anzeige.Reinit();
        v_Name.Reinit();
        v_Kurzform.Reinit();
        v_EMailAdresse.Reinit();
        v_Telefonnummer.Reinit();
        v_Homepage.Reinit();
        v_Domäne.Reinit();
        v_Kunde.Reinit();
        v_SelektiertesAnsprechperson.Reinit();
    }

    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
        // Clears only the current entry selection; stored fields stay as they are.
        SelektiertesAnsprechperson = null;
    }

    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
        // The Anschrift getter can create a new child, so this call may write a new Anschrift row.
        Anschrift?.WriteToDatabase();
    }

    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        // The Anschrift is deleted first, then every entry in the list, which is loaded first if
        // it is not cached.
        Anschrift?.DeleteInDatabase();
        if (Ansprechpersonen != null) {
            foreach (var comp in Ansprechpersonen) {
                comp.DeleteInDatabase();
            }
        }
    }
 
    /// <summary>
    /// Lädt dynamische Werte neu aus der DB, ohne die Bearbeitung abzubrechen 
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        // Clearing the cache makes the next read of Ansprechpersonen query the database again.
        ansprechpersonen = null;
    }

    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        // Only keys present in the dictionary are assigned, so missing keys leave current values
        // unchanged. The assignments are quiet, so loading stored values does not count as an
        // edit. SelektiertesAnsprechperson has no key here.
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("Anzeige")) {
            v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
        }
        if (value.ContainsKey("Name")) {
            v_Name.AssignValueQuietly(value["Name"], "Name");
        }
        if (value.ContainsKey("Kurzform")) {
            v_Kurzform.AssignValueQuietly(value["Kurzform"], "Kurzform");
        }
        if (value.ContainsKey("EMailAdresse")) {
            v_EMailAdresse.AssignValueQuietly(value["EMailAdresse"], "EMailAdresse");
        }
        if (value.ContainsKey("Telefonnummer")) {
            v_Telefonnummer.AssignValueQuietly(value["Telefonnummer"], "Telefonnummer");
        }
        if (value.ContainsKey("Homepage")) {
            v_Homepage.AssignValueQuietly(value["Homepage"], "Homepage");
        }
        if (value.ContainsKey("Domäne")) {
            v_Domäne.AssignValueQuietly(value["Domäne"], "Domäne");
        }
        if (value.ContainsKey("Kunde")) {
            v_Kunde.AssignValueQuietly(value["Kunde"], "Kunde");
        }
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        // The names added here must match the parameter names added in AddUpdateCommandParameters,
        // one for one.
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
        AddDbParameter(parameters, "Anzeige", Anzeige);
        AddDbParameter(parameters, "Name", Name);
        AddDbParameter(parameters, "Kurzform", Kurzform);
        AddDbParameter(parameters, "EMailAdresse", EMailAdresse);
        AddDbParameter(parameters, "Telefonnummer", Telefonnummer);
        AddDbParameter(parameters, "Homepage", Homepage);
        AddDbParameter(parameters, "Domäne", Domäne);
        // Kunde is stored by the Id of the referenced object, not by the object itself.
        AddDbParameter(parameters, "Kunde", v_Kunde.Id);
    }
    public override void UpdateFromXml(XmlNode node)
    {
        // The child elements are applied one by one in document order; elements with unknown names
        // are skipped.
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var value = childNode.InnerText;
                var loid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Loid":
                        // An empty Loid clears it; any other text must be a valid Guid, otherwise
                        // the Guid constructor throws. The object is saved right away so later
                        // steps work with the stored row.
                        Loid = String.IsNullOrEmpty(value)
                            ? null
                            : new Guid(value)
                        ;
                        UpdateObjectInDatabase();
                        break;
                    case "Anzeige":
                        Anzeige = value;
                        break;
                    case "Name":
                        Name = value;
                        break;
                    case "Kurzform":
                        Kurzform = value;
                        break;
                    case "EMailAdresse":
                        EMailAdresse = value;
                        break;
                    case "Telefonnummer":
                        Telefonnummer = value;
                        break;
                    case "Homepage":
                        Homepage = value;
                        break;
                    case "Domäne":
                        Domäne = value;
                        break;
                    case "Ansprechpersonen":
                        // The organisation is saved first so its Id exists before the children are
                        // matched and linked to it.
                        UpdateObjectInDatabase();
                        // Starts with every existing entry marked for deletion; each entry matched
                        // in the XML is taken off this list.
                        var toDelete = Ansprechpersonen.Cast<Object>().ToList();
                        foreach (XmlNode compNode in childNode.ChildNodes)
                        {
                            var compLoid = compNode.GetChildNodeValue("Loid");
                            var compName = compNode.GetChildNodeValue("Anzeige");
                            // Matches by Loid first, then by Anzeige, and otherwise creates a new
                            // child. For example, with stored entries A, B and C and XML for A and
                            // D, A is updated, D is created, and B and C are deleted afterwards.
                            var comp = (String.IsNullOrEmpty(compLoid)
                                ? null
                                : CompositionByValue<Ansprechperson>(Organisation.TableName, "Loid", Guid.Parse(compLoid)))
                            ?? CompositionByValue<Ansprechperson>(Organisation.TableName, "Anzeige", compName)
                            ?? NewComposition<Ansprechperson>(Organisation.TableName);
                            toDelete.Remove(comp);
                            comp.UpdateFromXml(compNode);
                            comp.Organisation = this as Organisation;
                            comp.UpdateObjectInDatabase();
                        }
                        foreach (Ansprechperson comp in toDelete) {
                            comp.DeleteInDatabase();
                        }
                        break;
                    case "Anschrift":
                        // Unlike the v_Anschrift getter, this lookup does not delete other
                        // matches. An existing Anschrift is updated; otherwise a new one is
                        // created.
                        var anschrift = ObjectByValue<Anschrift>(Organisation.TableName, Id)
                            ?? NewComposition<Anschrift>(Organisation.TableName);
                        anschrift.UpdateFromXml(childNode);
                        anschrift.Organisation = this as Organisation;
                        anschrift.UpdateObjectInDatabase();
                        break;
                    case "Kunde":
                        // The reference is read from the element's Loid attribute. Without that
                        // attribute the reference is cleared even if the element has text. With
                        // it, the lookup is by Loid, and the element text is used as the name only
                        // if that fails.
                        Kunde = String.IsNullOrEmpty(loid)
                            ? null
                            : ObjectByValue<Kunde>("Loid", Guid.Parse(loid))
                              ?? ObjectByValue<Kunde>("Name", value)
                        ;
                        break;
                    case "SelektiertesAnsprechperson":
                        // Works like Kunde, but the fallback lookup compares the text with Anzeige
                        // instead of Name.
                        SelektiertesAnsprechperson = String.IsNullOrEmpty(loid)
                            ? null
                            : ObjectByValue<Ansprechperson>("Loid", Guid.Parse(loid))
                              ?? ObjectByValue<Ansprechperson>("Anzeige", value)
                        ;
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

    public override void WriteXml(XmlWriter writer)
    {
        // The elements are written in a fixed order, and UpdateFromXml reads the same names back.
        // The two lists are written with IncludeElement, the references with WriteElement.
        base.WriteXml(writer);
        writer.WriteElement("Anzeige", Anzeige);
        writer.WriteElement("Name", Name);
        writer.WriteElement("Kurzform", Kurzform);
        writer.WriteElement("EMailAdresse", EMailAdresse);
        writer.WriteElement("Telefonnummer", Telefonnummer);
        writer.WriteElement("Homepage", Homepage);
        writer.WriteElement("Domäne", Domäne);
        // The entries are passed as a base Object array; when the list is null, null is passed.
        writer.IncludeElement("Ansprechpersonen", Ansprechpersonen?.Select(x => x as Object).ToArray());
        writer.IncludeElement("Anschrift", Anschrift);
        writer.WriteElement("Kunde", Kunde);
        writer.WriteElement("SelektiertesAnsprechperson", SelektiertesAnsprechperson);
    }

    /// <summary>
    /// Liefert ein LightWeightDataObject mit dem nativen Typ der Eigenschaften zurück, schließt aber Eigenschaften aus, die es in der FormView nicht gibt
    /// </summary>
    public DataObjects.Organisation ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // Id, Loid, the timestamps and SortKey are always filled. Any other field is filled only
        // if the form view asks for its model attribute.
        var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.Organisation
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        // Without a form view, or without model attributes further down, only the base fields are
        // returned.
        if (formView == null) {
            return result;
        }
        //  führt dazu, dass immer eine einzelne DB-Anfrage geschickt wird, wenn eine Form geöffnet wird
        //  das ist aber OK, da selbst bei 1000 geöffneten Forms nur 1000 Requests pro Sekunde erzeugt werden
        var modelAttributes = EntityBase.ObjectByLoid(new ("665588fd-f725-4f91-978a-560ee599adee"), DatabaseSettings.ModelDatabase)?.Attributes; 
        if (modelAttributes == null || !modelAttributes.Any()) { 
            return result;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("7e197a08-0750-4197-b2d3-336a6a2b8117"))))) { // Namen
            result.Anzeige = Anzeige;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("5358a39d-c7d2-4e02-8da4-7787d347e63f"))))) { // Name
            result.Name = Name;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("d983bcdd-bc73-4b97-a4c2-888170ab6c5b"))))) { // Kurzform
            result.Kurzform = Kurzform;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("e4044f07-4794-4155-870e-5832e70486d9"))))) { // E-Mail-Adresse
            result.EMailAdresse = EMailAdresse;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("0a056f61-4422-4abd-8326-eafda434247e"))))) { // Telefonnummer
            result.Telefonnummer = Telefonnummer;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("fd8f9281-dd16-41a3-bf90-43d265ba5116"))))) { // Homepage
            result.Homepage = Homepage;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("685b6377-e726-4933-995b-1764df73527e"))))) { // Domäne
            result.Domäne = Domäne;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("54e80ee1-738b-4a03-b0c2-e5cedd75a932"))))) { // Ansprechpersonen
            // Entries without a Loid are left out, so the list can be shorter than
            // Ansprechpersonen.
            result.Ansprechpersonen = Ansprechpersonen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("dcc24ee3-298f-4f05-9626-a90f613a4586"))))) { // Anschrift
            // References are exported as the Loid of the target, or null when there is no target.
            result.Anschrift = Anschrift?.Loid;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("567eb6c4-0f21-4fd5-95c4-abca5dcff34c"))))) { // Kunde
            result.Kunde = Kunde?.Loid;
        }
        if (formView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("39403b8e-20ed-4591-a26b-526212324709"))))) { // Selektiertes Ansprechperson
            result.SelektiertesAnsprechperson = SelektiertesAnsprechperson?.Loid;
        }
        return result;
    }

    /// <summary>
    /// Liefert ein LightWeightDataObject mit dem nativen Typ der Eigenschaften zurück, schließt aber Eigenschaften aus, die es in der TableView nicht gibt
    /// </summary>
    public DataObjects.Organisation ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        // Works the same way as the form-view variant, but asks the table view which fields it
        // needs.
        var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObjects.Organisation 
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        // Without a table view, only the base fields are returned.
        if (tableView == null) {
            return result;
        }
        //  führt dazu, dass immer eine einzelne DB-Anfrage geschickt wird, wenn eine Table geöffnet wird
        //  das ist aber OK, da selbst bei 1000 geöffneten Tables nur 1000 Requests pro Sekunde erzeugt werden
        var modelAttributes = EntityBase.ObjectByLoid(new ("665588fd-f725-4f91-978a-560ee599adee"), DatabaseSettings.ModelDatabase)?.Attributes; 
        if (modelAttributes == null || !modelAttributes.Any()) { 
            return result;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("7e197a08-0750-4197-b2d3-336a6a2b8117"))))) { // Namen
            result.Anzeige = Anzeige;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("5358a39d-c7d2-4e02-8da4-7787d347e63f"))))) { // Name
            result.Name = Name;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("d983bcdd-bc73-4b97-a4c2-888170ab6c5b"))))) { // Kurzform
            result.Kurzform = Kurzform;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("e4044f07-4794-4155-870e-5832e70486d9"))))) { // E-Mail-Adresse
            result.EMailAdresse = EMailAdresse;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("0a056f61-4422-4abd-8326-eafda434247e"))))) { // Telefonnummer
            result.Telefonnummer = Telefonnummer;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("fd8f9281-dd16-41a3-bf90-43d265ba5116"))))) { // Homepage
            result.Homepage = Homepage;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("685b6377-e726-4933-995b-1764df73527e"))))) { // Domäne
            result.Domäne = Domäne;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("54e80ee1-738b-4a03-b0c2-e5cedd75a932"))))) { // Ansprechpersonen
            // Entries without a Loid are left out of the exported list.
            result.Ansprechpersonen = Ansprechpersonen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("dcc24ee3-298f-4f05-9626-a90f613a4586"))))) { // Anschrift
            result.Anschrift = Anschrift?.Loid;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("567eb6c4-0f21-4fd5-95c4-abca5dcff34c"))))) { // Kunde
            result.Kunde = Kunde?.Loid;
        }
        if (tableView.NeedsDataFor(modelAttributes.FirstOrDefault(x => x.Loid.Equals(new Guid("39403b8e-20ed-4591-a26b-526212324709"))))) { // Selektiertes Ansprechperson
            result.SelektiertesAnsprechperson = SelektiertesAnsprechperson?.Loid;
        }
        return result;
    }

    /// <summary>
    /// Erzeugt ein LightWeightDataObject
    /// für die Kommunikation
    /// und für Sonderfälle, wo in Ausnahmefällen mit LightWeightDataObjects gearbeitet werden muss
    /// </summary>
    // Achtung! Passend zum NativDataObject implementieren
    // Achtung! außerdem passend zu 'DataObjects.Organisation ToLightWeightDataObject()' implementieren
    // Achtung! außerdem passend zu 'JsonNode ToJson()' implementieren
    public DataObjects.Organisation ToLightWeightDataObject()
    {
        // Fills only the base fields and Anzeige; the comments above list the other members that
        // must stay in step with it.
        return new DataObjects.Organisation 
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Anzeige = Anzeige,
        };
    }

    /// <summary>
    /// Erzeugt ein MutableDataObject
    /// </summary>
    // Achtung! Passend zum NativDataObject implementieren
    public DataObjects.Organisation ToDataObject()
    {
        // Unlike ToLightWeightDataObject, copies every field and turns references into Loids.
        var result = new DataObjects.Organisation
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Anzeige = Anzeige,
            Name = Name,
            Kurzform = Kurzform,
            EMailAdresse = EMailAdresse,
            Telefonnummer = Telefonnummer,
            Homepage = Homepage,
            Domäne = Domäne,
        };
        // Entries without a Loid are skipped, so the list keeps only the Loids of stored entries.
        result.Ansprechpersonen = Ansprechpersonen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
        result.Anschrift = Anschrift?.Loid;
        result.Kunde = Kunde?.Loid;
        result.SelektiertesAnsprechperson = SelektiertesAnsprechperson?.Loid;
        return result;
    }

    /// <summary>
    /// Übernimmt Werte aus dem MutableDataObject in das NativeObject
    /// </summary>
    // Achtung! Passend zum NativDataObject implementieren
    public void UpdateFromDataObject(DataObjects.Organisation from)
    {
        // Batch mode covers all assignments, and the finally block ends it even if a lookup
        // throws.
        StartBatchMode();
        try {
            // A null Loid or timestamp keeps the current value, while the text fields below are
            // overwritten even with null. Id and SortKey are never taken from the data object.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            Anzeige = from.Anzeige;
            Name = from.Name;
            Kurzform = from.Kurzform;
            EMailAdresse = from.EMailAdresse;
            Telefonnummer = from.Telefonnummer;
            Homepage = from.Homepage;
            Domäne = from.Domäne;
            // References are looked up by Loid, so an unknown or null Loid sets the reference to
            // whatever ObjectByLoid returns.
            Kunde = ObjectByLoid<Kunde>(from.Kunde);
            SelektiertesAnsprechperson = ObjectByLoid<Ansprechperson>(from.SelektiertesAnsprechperson);
        }
        finally {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Liefert ein LightWeightDataObject für komplexere Sonderfallimplementierungen von Client-Anwendungen
    /// </summary>
    public static DataObjects.Organisation Deserialize(string json)
    {
        // Null or empty input returns null without logging.
        if (String.IsNullOrEmpty(json)) { return null; }
        try 
        {
            // The document is disposed when the method ends. Any exception in parsing or reading
            // is caught below.
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            // Id is not read, and the lists of entries are not filled here. Domäne is read from
            // the key "Domaene", and the references from keys ending in "Loid".
            return new DataObjects.Organisation
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                Anzeige = root.GetStringValue("Anzeige"),
                Name = root.GetStringValue("Name"),
                Kurzform = root.GetStringValue("Kurzform"),
                EMailAdresse = root.GetEmailAddressValue("EMailAdresse"),
                Telefonnummer = root.GetPhoneNumberValue("Telefonnummer"),
                Homepage = root.GetUrlValue("Homepage"),
                Domäne = root.GetStringValue("Domaene"),
                // Für Ansprechpersonen muss das JSON-Objekt mit dem Client-Object-Graph ausserhalb deserialisiert werden
                Anschrift = root.GetGuidValue("AnschriftLoid"),
                Kunde = root.GetGuidValue("KundeLoid"),
                SelektiertesAnsprechperson = root.GetGuidValue("SelektiertesAnsprechpersonLoid"),
            };
        }
        catch (Exception e) 
        {
            // Logs the method name together with the full input text, then returns null instead of
            // throwing.
            Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }

    public static readonly string TableName = "Organisation";

    /// <summary>
    /// Lists the columns that GetColumnNamesAsString puts into SQL SELECT lists;
    /// SelektiertesAnsprechperson has no column here.
    /// </summary>
    public static readonly string[] ColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Name", "Kurzform", "EMailAdresse", "Telefonnummer", "Homepage", "Domäne", "Kunde"];

    public static readonly string[] AllColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Anzeige", "Name", "Kurzform", "EMailAdresse", "Telefonnummer", "Homepage", "Domäne", "Kunde"];

    /// <summary>
    /// Names the two child properties of this type.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = ["Ansprechpersonen", "Anschrift",];

    public static readonly string IdentifyingAttributeName = "Anzeige";

    public static string GetColumnNamesAsString(string prefix)
    {
        // Prefixes each column with a table alias in brackets; for example, the prefix "x" gives
        // "x.[Id]" as the first item, joined by ToCommaSeparatedString.
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static Organisation NewObject()
    {
        return NewObject<Organisation>();
    }

    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // Without an attribute name it maps every organisation. Otherwise it maps those whose
        // column holds the Id of the given target. Rows without an Id are skipped. The key is the
        // display text plus the technical Id, and ToDictionary throws if two keys are equal.
        var targetId = (inverseAttributeTarget as Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects()
                : ObjectsByValue(inverseAttributeName, targetId))
            .Where(x => x.Id != null)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    public static IList<Organisation> AllObjects(DatabaseSettings settings = null)
    {
        return Object.AllObjects<Organisation>(settings);
    }

    ///<param name="knownUpToId">nicht verwenden, wenn knownuUpToDate leer ist</param>
    public static IList<Organisation> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most 10 rows, sorted by UpdatedOn and then Id. The "1=1" lets
        // additionalConditions start with "and", and joins and conditions are inserted into the
        // SQL text as given.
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
        // Uses the default database settings, because no settings are passed.
        return Object.ObjectsUsingSql<Organisation>(sql);
    }

    public static Organisation ObjectById(int? id, DatabaseSettings settings = null)
    {
        // Forwards to the generic lookup, typed as Organisation.
        return Object.ObjectById<Organisation>(id, settings);
    }

    public static Organisation ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return Object.ObjectByLoid<Organisation>(loid, settings);
    }
    
    public static Organisation OwnObject()
    {
        return Object.OwnObject<Organisation>();
    }

    public static IList<Organisation> ObjectsByValue(string columnName, bool? value)
    {
        // The ObjectsByValue overloads differ only in the value type they pass on to the generic
        // lookup.
        return Object.ObjectsByValue<Organisation>(columnName, value);
    }

    public static IList<Organisation> ObjectsByValue(string columnName, Guid? value)
    {
        return Object.ObjectsByValue<Organisation>(columnName, value);
    }

    public static IList<Organisation> ObjectsByValue(string columnName, DateTime? value)
    {
        return Object.ObjectsByValue<Organisation>(columnName, value);
    }

    public static IList<Organisation> ObjectsByValue(string columnName, int? value)
    {
        return Object.ObjectsByValue<Organisation>(columnName, value);
    }

    public static IList<Organisation> ObjectsByValue(string columnName, decimal? value)
    {
        return Object.ObjectsByValue<Organisation>(columnName, value);
    }

    public static IList<Organisation> ObjectsByValue(string columnName, string value)
    {
        return Object.ObjectsByValue<Organisation>(columnName, value);
    }

    /// <summary>
    /// Runs the given SQL text as it is and maps the rows to Organisation objects.
    /// </summary>
    public static IList<Organisation> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return Object.ObjectsUsingSql<Organisation>(sql, settings);
    }

    /// <summary>
    /// Liefert ein 'wildes' SQL-Statement zum Suchen nach einem Wert 
    /// für Sonderfälle auf DB-Ebene, ist Substring-Suche verwendbar und daher zeitaufwendig
    /// Spalten, die mit dem angegebenen Suchtextbeginnen werden zuerst angezeigt
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        // The value is cast to string, so any non-string value gives a LikeCondition with null.
        return BuildSelectStatement(typeof(Organisation), new LikeCondition(columnName, value as string), false);
    }

    /// <summary>
    /// Liefert ein einfaches SQL-Statement zum Suchen nach einem Wert 
    /// für Sonderfälle auf DB-Ebene
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value)
    {
        // Builds an equality condition on one column with the given value.
        return BuildSelectStatement(typeof(Organisation), new EqualCondition(new EqualColumn(columnName), value), false);
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        // Passes no sort column.
        return BuildSelectStatement(typeof(Organisation), condition, (OrderByColumn)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single sort column is wrapped in a one-element list, and null stays null.
        return BuildSelectStatement(typeof(Organisation), condition, orderByColumns == null ? null : [orderByColumns], name, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        // tableNameInSql is passed on as the name for the table in the statement.
        return BuildSelectStatement(typeof(Organisation), condition, orderByColumns, tableNameInSql, false);
    }

}
