#nullable enable
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.DataObjects;
using DataObject = de.ixvivia.Share.Objects.DataObjects.EMailPostfach;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Objects;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Share.Objects.Objects;

/// <summary>
/// <para>This class essentially complements the class <see cref="EMailPostfach" />.
/// It is a base class for EMailPostfach and should not be modified unless you know exactly what you are doing.
/// To avoid an overwrite, modify the class <see cref="EMailPostfach" /> instead.</para>
/// <para>All data attributes defined for EMailPostfach are implemented here.</para>
///
/// </summary>
public abstract partial class EMailPostfachBase : Object
{
    #region constants

    /// <summary>
    /// <para>The name of the database table modeled by this class.</para>
    ///
    /// </summary>
    public static readonly string TableName = "EMailPostfach";

    /// <summary>
    /// <para>The names of all database table columns that are associated with the attributes of this class and not inherited attributes (simple text</para>
    /// <para>column names, not including prefix).</para>
    ///
    /// </summary>
    public static readonly string[] ColumnNames =
    [
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Bezeichnung",
        "Servername",
        "Portnummer",
        "Benutzername",
        "Passwort",
        "SslVerschlüsselung",
        "HöchsteBereitsAbgefragteId",
        "Anzeige",
        "Aktiv"
    ];

    /// <summary>
    /// <para>The names of all database table columns associated with this class,</para>
    /// <para>including those of the inherited classes (simple text column names, not including prefix).</para>
    ///
    /// </summary>
    public static readonly string[] AllColumnNames =
    [
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Bezeichnung",
        "Servername",
        "Portnummer",
        "Benutzername",
        "Passwort",
        "SslVerschlüsselung",
        "HöchsteBereitsAbgefragteId",
        "Anzeige",
        "Aktiv"
    ];


    /// <summary>
    /// <para>The names of all properties within this class, that may be a composition (not including inherited properties).</para>
    /// <para>An object may belong to more objects in this composition, but will belong to zero or one of each property (role). </para>
    /// <para>Objects of this class are never dependent, hence a "deep delete" will never delete this object.</para>
    ///
    /// </summary>
    public static readonly string[] CompositionPropertyNames =
    [
    ];

    /// <summary>
    /// <para>The name of the attribute that identifies objects of this class.</para>
    ///
    /// </summary>
    public static readonly string IdentifyingAttributeName = "Anzeige";

    #endregion

    #region constructors

    /// <summary>
    /// This constructor creates an object of type EMailPostfach, which should NOT be called by application programmers, because they should
    ///first ask for a new static object / static instance.By the way this is the correct way to create objects in any class
    ///in the Entity Framework Approach - always ask a class for a new instance / new object!
    ///The correct way to do this, would be: var entity = EMailPostfach.NewObject();
    /// This constructor initialises: 
    /// <list type="bullet">
    /// <item>all attributes inherited from base classes with the DEFAULT values specified in the ObjectSeman, </item>
    /// <item>the subscription to the property changed event (if base classes are observed classes).</item>
    /// </list>
    /// This constructor performs no database operations.
    /// </summary>
    protected EMailPostfachBase() : base()
    {
        // The name given to each value object is its column name. It must match the entries in
        // ColumnNames and the dictionary keys in UpdateObjectFromPersistentValues.
        v_Bezeichnung = new StringValue(this, "Bezeichnung");
        v_Servername = new StringValue(this, "Servername");
        v_Portnummer = new IntegerValue(this, "Portnummer");
        v_Benutzername = new StringValue(this, "Benutzername");
        v_Passwort = new StringValue(this, "Passwort");
        v_SslVerschlüsselung = new BooleanValue(this, "SslVerschlüsselung");
        v_HöchsteBereitsAbgefragteId = new IntegerValue(this, "HöchsteBereitsAbgefragteId");
        v_Anzeige = new StringValue(this, "Anzeige");
        v_Aktiv = new BooleanValue(this, "Aktiv");
    }
    #endregion


    #region methods

    /// <summary>
    /// Abstract, so this class cannot be created itself. NewObject and OwnObject create the derived
    /// EMailPostfach.
    /// </summary>
    public abstract string AlleKommunikationenLöschen(IObjectAdministration admin);

    /// <summary>
    /// <para>Gets the database table name of this class.</para>
    /// <para>If the class is overloaded this method returns the name of the derived class.</para>
    /// 
    /// </summary>
    public override string DbTableName => TableName;

    /// <summary>
    /// <para>Returns the string representation of this object.</para>
    ///
    /// </summary>
    public override string ToString()
    {
        var s = Anzeige;
        // Falls back to the base text only when Anzeige is null. An empty Anzeige yields an empty
        // string.
        return (s != null) ? s.ToString() : base.ToString();
    }


    /// <summary>
    /// Gets the number of composition objects, i.e. objects of a class that are
    /// related to this object in a composition - be it single valued (multiple objects are related to one
    /// object) or multi valued (two sets of objects are releated to one object in many-to-many manner).
    /// </summary>
    public int GetCompositionObjectsCount() => 1;


    /// <summary>
    /// <para>Conducts a deep copy from the given entity.</para>
    /// 
    /// </summary>
    /// <param name="source">The entity whose content is used to update this entity.</param>
    /// <param name="progressObserver">An object holding the progress counters.</param>
    public virtual void DeepCopyFrom(EMailPostfach? source, ProgressObserver? progressObserver = null)
    {
        // Counts the copy before it happens. With a null source, the message passed is null.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        // The base copy runs outside quiet mode. Only the attributes of this class are assigned in
        // quiet mode, and the finally block ends it even if an assignment throws.
        base.DeepCopyFrom((Object?)source);
        StartQuietMode();
        try
        {
            // creation and loid can be kept

            // id updatedOn cannot be changed

            Bezeichnung = source?.Bezeichnung;
            Servername = source?.Servername;
            Portnummer = source?.Portnummer;
            Benutzername = source?.Benutzername;
            Passwort = source?.Passwort;
            SslVerschlüsselung = source?.SslVerschlüsselung;
            HöchsteBereitsAbgefragteId = source?.HöchsteBereitsAbgefragteId;
            Anzeige = source?.Anzeige;
            Aktiv = source?.Aktiv;
        }
        finally
        {
            StopQuietMode();
        }
    }


    /// <summary>
    /// <para>Loads all own properties to avoid later lazy loading.</para>
    /// 
    /// </summary>
    public override void DeepLoad()
    {
        // The start time is taken before base.DeepLoad, so the logged duration includes loading
        // the base attributes.
        var start = DateTime.Now;

        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Each comparison only forces the property getter to run. The result is discarded, and
            // doNothing is just the target of the if.
            if (Id == null) doNothing();

            if (Loid == null) doNothing();

            if (CreatedOn == null) doNothing();

            if (UpdatedOn == null) doNothing();

            if (SortKey == null) doNothing();

            if (Bezeichnung == null) doNothing();

            if (Servername == null) doNothing();

            if (Portnummer == null) doNothing();

            if (Benutzername == null) doNothing();

            if (Passwort == null) doNothing();

            if (SslVerschlüsselung == null) doNothing();

            if (HöchsteBereitsAbgefragteId == null) doNothing();

            if (Anzeige == null) doNothing();

            if (Aktiv == null) doNothing();
        }
        finally
        {
            StopQuietMode();

            // Logged in the finally block, so a failed load is still timed. If the method cannot
            // be resolved, nothing is logged.
            var method = MethodBase.GetCurrentMethod();
            if (method != null) Tracing.Log.LogDuration(method, start, ToString());
        }
    }

    #endregion

    #region attributes

    /// <summary>
    /// Zugriff auf den Inhalt des Wertes "Bezeichnung".
    /// </summary>
    public string? Bezeichnung
    {
        get => v_Bezeichnung._Value;
        set => v_Bezeichnung._Value = value;
    }
    ///<summary>
    /// Zugriff auf die interne Klasse, die den Inhalt des Wertes "Bezeichnung" speichert.
    /// </summary>
    public StringValue v_Bezeichnung { get; }

    /// <summary>
    /// Zugriff auf den Inhalt des Wertes "Servername".
    /// </summary>
    public string? Servername
    {
        get => v_Servername._Value;
        set => v_Servername._Value = value;
    }
    ///<summary>
    /// Zugriff auf die interne Klasse, die den Inhalt des Wertes "Servername" speichert.
    /// </summary>
    public StringValue v_Servername { get; }

    /// <summary>
    /// Zugriff auf den Inhalt des Wertes "Portnummer".
    /// </summary>
    public int? Portnummer
    {
        get => v_Portnummer._Value;
        set => v_Portnummer._Value = value;
    }
    ///<summary>
    /// Zugriff auf die interne Klasse, die den Inhalt des Wertes "Portnummer" speichert.
    /// </summary>
    public IntegerValue v_Portnummer { get; }

    /// <summary>
    /// Zugriff auf den Inhalt des Wertes "Benutzername".
    /// </summary>
    public string? Benutzername
    {
        get => v_Benutzername._Value;
        set => v_Benutzername._Value = value;
    }
    ///<summary>
    /// Zugriff auf die interne Klasse, die den Inhalt des Wertes "Benutzername" speichert.
    /// </summary>
    public StringValue v_Benutzername { get; }

    /// <summary>
    /// Zugriff auf den Inhalt des Wertes "Passwort".
    /// </summary>
    public string? Passwort
    {
        get => v_Passwort._Value;
        set => v_Passwort._Value = value;
    }
    ///<summary>
    /// Zugriff auf die interne Klasse, die den Inhalt des Wertes "Passwort" speichert.
    /// </summary>
    public StringValue v_Passwort { get; }

    /// <summary>
    /// Zugriff auf den Inhalt des Wertes "SslVerschlüsselung".
    /// </summary>
    public bool? SslVerschlüsselung
    {
        get => v_SslVerschlüsselung._Value;
        set => v_SslVerschlüsselung._Value = value;
    }
    ///<summary>
    /// Zugriff auf die interne Klasse, die den Inhalt des Wertes "SslVerschlüsselung" speichert.
    /// </summary>
    public BooleanValue v_SslVerschlüsselung { get; }

    /// <summary>
    /// <para>Die vom Mailserver rausgegebene ID der letzten bereits abgeholten Mail bzw. die höchste</para>
    /// <para>bereits erfassste Mail-ID. Zu Beginn werden alle Mails ab der ersten</para>
    /// <para>vom Server ausgeliefert.</para>
    /// Zugriff auf den Inhalt des Wertes "HöchsteBereitsAbgefragteId".
    /// </summary>
    public int? HöchsteBereitsAbgefragteId
    {
        get => v_HöchsteBereitsAbgefragteId._Value;
        set => v_HöchsteBereitsAbgefragteId._Value = value;
    }
    ///<summary>
    /// Zugriff auf die interne Klasse, die den Inhalt des Wertes "HöchsteBereitsAbgefragteId" speichert.
    /// </summary>
    public IntegerValue v_HöchsteBereitsAbgefragteId { get; }

    /// <summary>
    /// Zugriff auf den Inhalt des Wertes "Anzeige".
    /// </summary>
    public string? Anzeige
    {
        get => v_Anzeige._Value;
        set => v_Anzeige._Value = value;
    }
    ///<summary>
    /// Zugriff auf die interne Klasse, die den Inhalt des Wertes "Anzeige" speichert.
    /// </summary>
    public StringValue v_Anzeige { get; }

    /// <summary>
    /// Zugriff auf den Inhalt des Wertes "Aktiv".
    /// </summary>
    public bool? Aktiv
    {
        get => v_Aktiv._Value;
        set => v_Aktiv._Value = value;
    }
    ///<summary>
    /// Zugriff auf die interne Klasse, die den Inhalt des Wertes "Aktiv" speichert.
    /// </summary>
    public BooleanValue v_Aktiv { get; }
    #endregion

    #region support functions

    /// <summary>
    /// <para>Method to be overridden by the logic programmer. It is called, when</para>
    /// <para>the object has been given a new database id. From that point</para>
    /// <para>the object may be written to or deleted from the database.</para>
    /// 
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Liefert true, wenn mindestens ein Attributwert der Entität modifiziert wurde.
    /// </summary>
    public override bool IsAmended()
    {
        // The base attributes are checked first, and the check stops at the first amended value.
        if (base.IsAmended()) return true;

        if (v_Bezeichnung.IsAmended()) return true;
        if (v_Servername.IsAmended()) return true;
        if (v_Portnummer.IsAmended()) return true;
        if (v_Benutzername.IsAmended()) return true;
        if (v_Passwort.IsAmended()) return true;
        if (v_SslVerschlüsselung.IsAmended()) return true;
        if (v_HöchsteBereitsAbgefragteId.IsAmended()) return true;
        if (v_Anzeige.IsAmended()) return true;
        if (v_Aktiv.IsAmended()) return true;

        return false;
    }

    /// <summary>
    /// Bei einem Undo wird der letzte Wert des Attributs und der erste Wert des Attributs aktualisiert.
    /// </summary>
    public override void ReinitValues()
    {
        // The base values are reinitialised before the values of this class.
        base.ReinitValues();

        v_Bezeichnung.Reinit();
        v_Servername.Reinit();
        v_Portnummer.Reinit();
        v_Benutzername.Reinit();
        v_Passwort.Reinit();
        v_SslVerschlüsselung.Reinit();
        v_HöchsteBereitsAbgefragteId.Reinit();
        v_Anzeige.Reinit();
        v_Aktiv.Reinit();
    }

    /// <summary>
    /// Setzt die veränderbaren Attribute auf ihre Standardwerte zurück.
    /// </summary>
    public override void ResetTransientValues()
    {
        base.ResetTransientValues();

    }

    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
    }


    /// <summary>
    /// Löscht alle 1:N-Compositions und N:M-Compositions.
    /// </summary>
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
    }


    /// <summary>
    /// Prescribes the refresh of dynamic values. All dynamic values are re-read when they are read the first time after this call.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();

    }

    /// <summary>
    /// For internal use only.
    /// </summary>
    /// <param name="value"></param>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        // Only keys present in the dictionary are assigned. A missing key leaves the current value
        // unchanged, while a key with a null value sets it to null.
        if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
        if (value.ContainsKey("Servername")) v_Servername.AssignValueQuietly(value["Servername"], "Servername");
        if (value.ContainsKey("Portnummer")) v_Portnummer.AssignValueQuietly(value["Portnummer"], "Portnummer");
        if (value.ContainsKey("Benutzername")) v_Benutzername.AssignValueQuietly(value["Benutzername"], "Benutzername");
        if (value.ContainsKey("Passwort")) v_Passwort.AssignValueQuietly(value["Passwort"], "Passwort");
        if (value.ContainsKey("SslVerschlüsselung")) v_SslVerschlüsselung.AssignValueQuietly(value["SslVerschlüsselung"], "SslVerschlüsselung");
        if (value.ContainsKey("HöchsteBereitsAbgefragteId")) v_HöchsteBereitsAbgefragteId.AssignValueQuietly(value["HöchsteBereitsAbgefragteId"], "HöchsteBereitsAbgefragteId");
        if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
        if (value.ContainsKey("Aktiv")) v_Aktiv.AssignValueQuietly(value["Aktiv"], "Aktiv");
    }

    /// <summary>
    /// Lists the same columns, in the same order, as AddUpdateCommandParameters. Keep the two in
    /// step so that every assignment has a matching parameter.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Bezeichnung");
        AddUpdateAssignment(assignments, "Servername");
        AddUpdateAssignment(assignments, "Portnummer");
        AddUpdateAssignment(assignments, "Benutzername");
        AddUpdateAssignment(assignments, "Passwort");
        AddUpdateAssignment(assignments, "SslVerschlüsselung");
        AddUpdateAssignment(assignments, "HöchsteBereitsAbgefragteId");
        AddUpdateAssignment(assignments, "Anzeige");
        AddUpdateAssignment(assignments, "Aktiv");
    }


    /// <summary>
    /// Parameter names must match the column names used in AddUpdateAssignments.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
        AddDbParameter(parameters, "Servername", Servername);
        AddDbParameter(parameters, "Portnummer", Portnummer);
        AddDbParameter(parameters, "Benutzername", Benutzername);
        AddDbParameter(parameters, "Passwort", Passwort);
        AddDbParameter(parameters, "SslVerschlüsselung", SslVerschlüsselung);
        AddDbParameter(parameters, "HöchsteBereitsAbgefragteId", HöchsteBereitsAbgefragteId);
        AddDbParameter(parameters, "Anzeige", Anzeige);
        AddDbParameter(parameters, "Aktiv", Aktiv);
    }


    /// <summary>
    /// <para>For internal use - the logic programmer will not need this.</para>
    /// <para>This method is used to transport modified values of new was_amended attribute into the object,</para>
    /// <para>when the property was_amended is written.</para>
    /// 
    /// </summary>
    /// <param name="node">The xml node that contains the values.</param>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                var value = child.InnerText;
                switch (child.Name)
                {
                    case "Loid":
                        // Only the Loid element writes to the database at once, in the middle of
                        // the loop, so elements after it are not yet applied to that write. A
                        // malformed Guid throws FormatException, and quiet mode still ends in the
                        // finally block.
                        Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                        UpdateObjectInDatabase();
                        break;
                    case "Bezeichnung":
                        // String values take the element text as is, so an empty element gives an
                        // empty string here, not null. Element names not listed in this switch are
                        // ignored.
                        Bezeichnung = value;
                        break;
                    case "Servername":
                        Servername = value;
                        break;
                    case "Portnummer":
                        // Empty element text gives null. Text that is not an invariant-culture
                        // integer, or that overflows int, throws, and the children after it are
                        // not applied.
                        Portnummer = string.IsNullOrEmpty(value) ? null : int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "Benutzername":
                        Benutzername = value;
                        break;
                    case "Passwort":
                        Passwort = value;
                        break;
                    case "SslVerschlüsselung":
                        // bool.Parse accepts "true" or "false" in any letter case, with
                        // surrounding white space, and throws on anything else, such as "1". Empty
                        // text gives null.
                        SslVerschlüsselung = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                        break;
                    case "HöchsteBereitsAbgefragteId":
                        HöchsteBereitsAbgefragteId = string.IsNullOrEmpty(value) ? null : int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                        break;
                    case "Anzeige":
                        Anzeige = value;
                        break;
                    case "Aktiv":
                        Aktiv = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                        break;
                }
            }

            // Runs after all children have been applied, still inside quiet mode.
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }
    #endregion

    #region other relationship handling

    /// <summary>
    /// <para>Internal.</para>
    /// <para>Writes the xml node enclosing the values of the new was_amended attribute.</para>
    /// 
    /// </summary>
    /// <param name="writer">The xml writer to use.</param>
    public override void WriteXml(XmlWriter writer)
    {
        // The element names written here are the case labels that UpdateFromXml reads, so a
        // written node can be read back by the same class.
        base.WriteXml(writer);
        writer.WriteElement("Bezeichnung", Bezeichnung);
        writer.WriteElement("Servername", Servername);
        writer.WriteElement("Portnummer", Portnummer);
        writer.WriteElement("Benutzername", Benutzername);
        writer.WriteElement("Passwort", Passwort);
        writer.WriteElement("SslVerschlüsselung", SslVerschlüsselung);
        writer.WriteElement("HöchsteBereitsAbgefragteId", HöchsteBereitsAbgefragteId);
        writer.WriteElement("Anzeige", Anzeige);
        writer.WriteElement("Aktiv", Aktiv);
    }


    /// <summary>
    ///<para>Creates a light weight data object - suitable for forms including some relationships of this object based on the form view</para>
    ///<para>that is identified by the argument.</para>
    /// 
    /// </summary>
    public DataObject? ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObject
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        // Id, Loid, CreatedOn, UpdatedOn and SortKey are always filled. When the view or the
        // entity's attribute list cannot be found, the result holds only these values.
        if (formView == null) return result;
        // The view and the entity model are read from the model database on every call, not from
        // this object's database.
        var viewElements = Entity.ObjectByLoid(new Guid("962dbe01-ab87-425b-8cb9-9ff74f67ccb2"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (viewElements == null || !viewElements.Any()) return result;
        // Each attribute is copied only when the view asks for it, and the check uses the
        // attribute with that fixed loid in the model database. If a loid is absent from the
        // model, FirstOrDefault passes null to NeedsDataFor.
        if (formView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("6910c759-91cc-4c46-811e-ba9b27370f33")))))
            result.Bezeichnung = Bezeichnung;
        if (formView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("5741feb2-d1dd-4b66-8eb8-89d845d8b97f")))))
            result.Servername = Servername;
        if (formView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("99100cf0-ad30-48d3-8aff-45dff97f2e2e")))))
            result.Portnummer = Portnummer;
        if (formView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("e9a42772-6006-4160-b83a-8169e4ffa157")))))
            result.Benutzername = Benutzername;
        if (formView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("dada1a35-7167-4ce6-b630-86e61b606828")))))
            result.Passwort = Passwort;
        if (formView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("533ada40-05e3-4bb6-841c-9039a582a087")))))
            result.SslVerschlüsselung = SslVerschlüsselung;
        if (formView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("04854be7-d7b7-41d3-906b-d962870bd7d4")))))
            result.HöchsteBereitsAbgefragteId = HöchsteBereitsAbgefragteId;
        if (formView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("641ef2c0-efd2-47e4-8124-6d5d71448aa3")))))
            result.Anzeige = Anzeige;
        if (formView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("ed59197f-5820-478d-af87-e1037e2e5e19")))))
            result.Aktiv = Aktiv;
        return result;
    }


    /// <summary>
    ///<para>Creates a light weight data object - suitable for tables including some relationships of this object based on the table view</para>
    ///<para>that is identified by the argument.</para>
    /// 
    /// </summary>
    public DataObject? ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        var result = new DataObject
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
        };
        if (tableView == null) return result;
        var viewElements = Entity.ObjectByLoid(new Guid("962dbe01-ab87-425b-8cb9-9ff74f67ccb2"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (viewElements == null || !viewElements.Any()) return result;
        // Same selection as the form-view variant, driven by the table view's needs.
        if (tableView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("6910c759-91cc-4c46-811e-ba9b27370f33")))))
            result.Bezeichnung = Bezeichnung;
        if (tableView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("5741feb2-d1dd-4b66-8eb8-89d845d8b97f")))))
            result.Servername = Servername;
        if (tableView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("99100cf0-ad30-48d3-8aff-45dff97f2e2e")))))
            result.Portnummer = Portnummer;
        if (tableView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("e9a42772-6006-4160-b83a-8169e4ffa157")))))
            result.Benutzername = Benutzername;
        if (tableView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("dada1a35-7167-4ce6-b630-86e61b606828")))))
            result.Passwort = Passwort;
        if (tableView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("533ada40-05e3-4bb6-841c-9039a582a087")))))
            result.SslVerschlüsselung = SslVerschlüsselung;
        if (tableView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("04854be7-d7b7-41d3-906b-d962870bd7d4")))))
            result.HöchsteBereitsAbgefragteId = HöchsteBereitsAbgefragteId;
        if (tableView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("641ef2c0-efd2-47e4-8124-6d5d71448aa3")))))
            result.Anzeige = Anzeige;
        if (tableView.NeedsDataFor(viewElements.FirstOrDefault(x => x.Loid.Equals(new Guid("ed59197f-5820-478d-af87-e1037e2e5e19")))))
            result.Aktiv = Aktiv;
        return result;
    }
    /// <summary>
    ///<para>Creates a light weight data object suitable for lists.</para>
    /// 
    /// </summary>
    public DataObject? ToLightWeightDataObject()
    {
        // Carries only the identity fields and Anzeige, which is the identifying attribute and is
        // enough for a list entry.
        return new DataObject
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Anzeige = Anzeige

        };
    }

    /// <summary>
    ///<para>Creates a data object.</para>
    /// 
    /// </summary>
    public DataObject? ToDataObject()
    {
        // Copies every attribute, Passwort included.
        return new DataObject
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Bezeichnung = Bezeichnung,
            Servername = Servername,
            Portnummer = Portnummer,
            Benutzername = Benutzername,
            Passwort = Passwort,
            SslVerschlüsselung = SslVerschlüsselung,
            HöchsteBereitsAbgefragteId = HöchsteBereitsAbgefragteId,
            Anzeige = Anzeige,
            Aktiv = Aktiv
        };
    }

    /// <summary>
    ///<para>Updates an entity object from a data object.</para>
    /// 
    /// </summary>
    public void UpdateFromDataObject(DataObject from)
    {
        // Batch mode is ended in the finally block, so it ends even if an assignment throws.
        StartBatchMode();
        try
        {
            // Loid, CreatedOn and UpdatedOn keep their current values when the data object leaves
            // them null. All other attributes are overwritten, including with null. Id and SortKey
            // are never taken from the data object.
            Loid = from.Loid ?? Loid;
            CreatedOn = from.CreatedOn ?? CreatedOn;
            UpdatedOn = from.UpdatedOn ?? UpdatedOn;
            Bezeichnung = from.Bezeichnung;
            Servername = from.Servername;
            Portnummer = from.Portnummer;
            Benutzername = from.Benutzername;
            Passwort = from.Passwort;
            SslVerschlüsselung = from.SslVerschlüsselung;
            HöchsteBereitsAbgefragteId = from.HöchsteBereitsAbgefragteId;
            Anzeige = from.Anzeige;
            Aktiv = from.Aktiv;
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    ///<para>Deserializes a json string to a light weight data object.</para>
    /// 
    /// </summary>
    public static DataObject? Deserialize(string json)
    {
        // Null or empty input returns null without logging. Any parse failure is logged together
        // with the full JSON text, and null is returned instead of throwing.
        if (string.IsNullOrEmpty(json)) return null;
        try
        {
            // The document is disposed when the method returns, so every value is copied out of it
            // first. Id is not read from the JSON.
            using var document = JsonDocument.Parse(json);
            var root = document.RootElement;
            return new DataObject
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),
                Bezeichnung = root.GetStringValue("Bezeichnung"),
                Servername = root.GetStringValue("Servername"),
                Portnummer = root.GetIntegerValue("Portnummer"),
                Benutzername = root.GetStringValue("Benutzername"),
                Passwort = root.GetStringValue("Passwort"),
                SslVerschlüsselung = root.GetBooleanValue("SslVerschluesselung"),
                HöchsteBereitsAbgefragteId = root.GetIntegerValue("HoechsteBereitsAbgefragteId"),
                Anzeige = root.GetStringValue("Anzeige"),
                Aktiv = root.GetBooleanValue("Aktiv")
            };
        }
        catch (Exception e)
        {
            Tracing.Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
        }

        return null;
    }
    #endregion

    #region model object analysis

    /// <summary>
    /// <para>Gets the entity name.</para>
    ///
    /// </summary>
    public override string EntityName => "E-Mail-Postfach";

    /// <summary>
    /// <para>Gets the entity technical name.</para>
    ///
    /// </summary>
    public override string EntityTechnicalName => TableName;

    /// <summary>
    /// Marks mailboxes as application data rather than model data.
    /// </summary>
    public override bool IsModelData => false;

    #endregion

    #region static methods /// entity methods

    /// <summary>
    /// <para>Gets the column names of this class (simple text column names, not including prefix)</para>
    /// <para>each prefixed with the given prefix.</para>
    ///
    /// </summary>
    /// <param name="prefix">The prefix to use.</param>
    /// <returns></returns>
    public static string GetColumnNamesAsString(string prefix) =>
        ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();


    /// <summary>
    /// Erzeugt eine neue Entität der Klasse EMailPostfach.
    /// </summary>
    public static EMailPostfach NewObject() => NewObject<EMailPostfach>();


    /// <summary>
    /// <para>Produces a map of &lt;Id, Anzeige&gt; based on all object of this class.</para>
    /// <para>If a referring (foreign key) attribute name and a value for that is provided, the map is reduced to those objects referring to it (it is identified by its Id).</para>
    /// 
    /// </summary>
    /// <param name="inverseAttributeName"></param>
    /// <param name="inverseAttributeTarget"></param>
    public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        var target = inverseAttributeTarget as Object;
        // With no attribute name, every object is listed. If inverseAttributeTarget is not an
        // Object, target is null, and the filter runs with a null Id.
        var allObjects = (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, target?.Id));
        // Objects with a null Id are skipped, so the "?? 0" never produces a key for an unsaved
        // object. The key is the display text, a space, then the technical string of the Id.
        // Because the Id is part of the key, two mailboxes with the same Anzeige get distinct
        // keys, which ToDictionary requires, since it throws on a duplicate key.
        return allObjects.Where(x => x.Id != null).ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
    }

    // static methods generating object graphs that relate in any way to this class:

    /// <summary>
    /// <para>Generates the complete object graph of this class.</para>
    ///
    /// </summary>
    public static IList<EMailPostfach> AllObjects(DatabaseSettings? settings = null) =>
        AllObjects<EMailPostfach>(settings);


    /// <summary>
    /// <para>Generates the list of objects of this class that are compatible with the given arguments.</para>
    /// <para>The arguments are the parts of an SQL statement used for filtering the list. They represent the additional table name for reading the objects (localization),</para>
    /// <para>the additional conditions (localization) and the last known update instant and the last known id of the last object to read.</para>
    /// <para>Any of the arguments may be null, because (in a stateless client) the latter two may not be known.</para>
    /// <para>In that case the other arguments are retrieved from some session state or similar means.</para>
    /// <para>The combination of an unrestricted WHERE statement, this time and object ide retrieves all updated objects.</para>
    /// 
    /// </summary>
    /// <param name="additionalJoins">Additional joins to load dependent also objects.</param>
    /// <param name="additionalConditions">Additional conditions to filter the object list.</param>
    /// <param name="knownUpTo">The time up tp which the client already knows.</param>
    /// <param name="knownUpToId">An additional indication of up to where the client already knows - in case not all objects up to KnownUpTo transferred.</param>
    public static IList<EMailPostfach> AllObjects(string? additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most ten rows per call, ordered by UpdatedOn and then Id, so a client can
        // page forward by passing the UpdatedOn and Id of the last row it received as knownUpTo
        // and knownUpToId. Both additionalJoins and additionalConditions are pasted into the
        // statement text as given. The "1=1" lets additionalConditions be empty or start with a
        // connective such as "and".
        return
            ObjectsUsingSql<EMailPostfach>($"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");
    }


    /// <summary>
    /// <para>Returns the  object with the given id or null.</para>
    /// 
    /// </summary>
    /// <param name="id">The id of the object in the database table.</param>
    public static EMailPostfach? ObjectById(int? id, DatabaseSettings? settings = null)
    {
        // A null id is passed through to the generic lookup unchanged.
        return ObjectById<EMailPostfach>(id, settings);
    }


    /// <summary>
    /// Returns the  object with the given loid or null.
    /// </summary>
    /// <param name="loid">The loid of the object.</param>
    public static EMailPostfach? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) => ObjectByLoid<EMailPostfach>(loid, settings);


    /// <summary>
    /// Erzeugt eine neue Entität der Klasse EMailPostfach und lädt sie aus der Datenbank falls sie bereits existiert.
    /// </summary>
    public static EMailPostfach OwnObject() => OwnObject<EMailPostfach>();

    /// <summary>
    /// The overload is chosen by the static type of value. A bare null literal is ambiguous among
    /// these overloads, so cast it to the column's type.
    /// </summary>
    public static IList<EMailPostfach> ObjectsByValue(string columnName, bool? value) =>
        ObjectsByValue<EMailPostfach>(columnName, value);


    public static IList<EMailPostfach> ObjectsByValue(string columnName, Guid? value) =>
        ObjectsByValue<EMailPostfach>(columnName, value);


    public static IList<EMailPostfach> ObjectsByValue(string columnName, DateTime? value) =>
        ObjectsByValue<EMailPostfach>(columnName, value);


    public static IList<EMailPostfach> ObjectsByValue(string columnName, int? value) =>
        ObjectsByValue<EMailPostfach>(columnName, value);

    public static IList<EMailPostfach> ObjectsByValue(string columnName, decimal? value) =>
        ObjectsByValue<EMailPostfach>(columnName, value);

    public static IList<EMailPostfach> ObjectsByValue(string columnName, string? value) =>
        ObjectsByValue<EMailPostfach>(columnName, value);


    /// <summary>
    /// <para>Gets the object list for the given SQL statement.</para>
    /// 
    /// </summary>
    /// <param name="sql">An SQL statement.</param>
    /// <param name="settings">The database to use.</param>
    public static IList<EMailPostfach> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
    {
        return ObjectsUsingSql<EMailPostfach>(sql, settings);
    }


    /// <summary>
    /// <para>Build an SqlSelectStatement from the criteria.</para>
    /// 
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    public static string BuildSelectStatementUsingLike(string columnName, object? value) => BuildSelectStatement(typeof(EMailPostfach), new LikeCondition(columnName, value as string));
    /// <summary>
    /// <para>Build an SqlSelectStatement from the criteria.</para>
    /// 
    /// </summary>
    /// <param name="columnName"></param>
    /// <param name="value"></param>
    public static string BuildSelectStatement(string columnName, object? value) => BuildSelectStatement(typeof(EMailPostfach), new EqualCondition(new EqualColumn(columnName), value));


    /// <summary>
    /// <para>Build an SqlSelectStatement from the criteria.</para>
    /// 
    /// </summary>
    /// <param name="condition"></param>
    public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(EMailPostfach), condition, (OrderByColumn?)null, false);


    /// <summary>
    /// <para>Build an SqlSelectStatement from the criteria.</para>
    /// 
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="orderByColumns"></param>
    public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns) => BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, null);


    /// <summary>
    /// <para>Build an SqlSelectStatement from the criteria.</para>
    /// 
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="orderByColumns"></param>
    /// <param name="name"></param>
    public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns, string? name) => BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);


    /// <summary>
    /// <para>Build an SqlSelectStatement from the criteria.</para>
    /// 
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="orderByColumns"></param>
    public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns) => BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, null);


    /// <summary>
    /// <para>Build an SqlSelectStatement from the criteria.</para>
    /// 
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="orderByColumns"></param>
    /// <param name="tableNameInSql"></param>
    public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql) => BuildSelectStatement(typeof(EMailPostfach), condition, orderByColumns, tableNameInSql);

    #endregion
}
