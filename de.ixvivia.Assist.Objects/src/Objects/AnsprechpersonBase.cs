/*
 * Defines the generated, abstract persistence base for Ansprechperson entities. It holds six
 * column values (four strings and two references resolved by id), each wrapped in a value object.
 * It also owns a list of EMailAdresse child rows that is loaded lazily through their
 * Ansprechperson attribute. Rows, XML and the DataObjects.Ansprechperson transfer object are
 * mapped onto these wrappers. Deep copy, deep load and XML import run between StartQuietMode and
 * StopQuietMode in try/finally, so quiet mode ends even when a step throws. Static members give
 * table and column metadata and typed query helpers that delegate to the generic Object helpers.
 */
using System.Reflection;
using System.Xml;
using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

// This code was generated from a template.
//
// Manual changes to this file may cause unexpected behavior in your application.
// Manual changes to this file will be overwritten if the code is regenerated.

namespace de.ixvivia.Assist.Objects.Objects;

// auto generated
/// <summary>
/// Contains generated base methods and member variables of class <see cref="Ansprechperson"/> for handling
/// Ansprechperson objects.
/// Note: Don't implement logic here! Add statements to the derived classes as this class
/// will be regenerated! 
/// </summary>
public abstract class AnsprechpersonBase: Object
{
    #region BaseClass

    // class
    protected AnsprechpersonBase()
    {
        // Each wrapper gets this object as owner and its property name. The same names are the
        // keys used in UpdateObjectFromPersistentValues, AddUpdateAssignments and
        // AddUpdateCommandParameters, and they appear in ColumnNames.
        v_Organisation = new ReferenceByIdValue<Organisation>(this, nameof(Organisation));
        v_Vorname = new StringValue(this, nameof(Vorname));
        v_Nachname = new StringValue(this, nameof(Nachname));
        v_Titel = new StringValue(this, nameof(Titel));
        v_Anzeige = new StringValue(this, nameof(Anzeige));
        v_Auswahl = new ReferenceByIdValue<AnsprechpersonAuswahl>(this, nameof(Auswahl));
    }

    public override string DbTableName => TableName;

    /// <summary>
    /// Uses Anzeige as the display text and falls back to the base text only when Anzeige is null.
    /// This text appears in KeyIdMap keys, progress messages and the DeepLoad duration log.
    /// </summary>
    public override string ToString() => Anzeige?.ToString() ?? base.ToString();

    /// <summary>
    /// Only "EMailAdressen" yields a new EMailAdresse composition linked through its Ansprechperson
    /// attribute. Every other name returns null; the null-forgiving operator only silences the
    /// nullable warning.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case nameof(EMailAdressen):
                return NewComposition<EMailAdresse>(nameof(Ansprechperson));
            default:
                return null!;
        }
    }

    /// <summary>
    /// This and the next four actions pass the composition property name to the administration
    /// interface for the selected or new row, and each returns null.
    /// </summary>
    public virtual string? EMailAdresseAusEMailAdressenÖffnen(IObjectAdministration admin)
    {
        admin.ActivateSelectedRow(nameof(EMailAdressen));
        return null;
    }

    public virtual string? EMailAdresseInEMailAdressenAnlegen(IObjectAdministration admin)
    {
        admin.AddRow(nameof(EMailAdressen), true);
        return null;
    }

    public virtual string? EMailAdresseAusEMailAdressenLöschen(IObjectAdministration admin)
    {
        admin.DeleteSelectedRow(nameof(EMailAdressen));
        return null;
    }

    public virtual string? EMailAdresseAusEMailAdressenNachOben(IObjectAdministration admin)
    {
        admin.MoveUpSelectedRow(nameof(EMailAdressen));
        return null;
    }

    public virtual string? EMailAdresseAusEMailAdressenNachUnten(IObjectAdministration admin)
    {
        admin.MoveDownSelectedRow(nameof(EMailAdressen));
        return null;
    }

    /// <summary>
    /// Counts this object as 1 plus each address's own count. For example, three addresses that
    /// each report 1 give 4.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        var count = 1;
        count += EMailAdressen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
        return count;
    }

    /// <summary>
    /// Reports progress with the source's text and copies base values first. It then assigns every
    /// column from the source; a null source gives nulls throughout. Organisation and Auswahl
    /// receive the source's referenced objects rather than deep copies.
    /// </summary>
    public virtual void DeepCopyFrom(Ansprechperson? source,
        ProgressObserver? progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        
        StartQuietMode();
        try
        {
            Organisation= source?.Organisation;
            Vorname= source?.Vorname;
            Nachname= source?.Nachname;
            Titel= source?.Titel;
            Anzeige= source?.Anzeige;
            Auswahl= source?.Auswahl;
            // The old addresses are deleted before the source's are copied, so the target ends
            // with only the copied ones. With a null source the addresses are still deleted and
            // nothing is copied.
            DeleteAllEMailAdressen();
            CopyEMailAdressenFrom(source?.EMailAdressen, progressObserver);
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Deletes each child row in the database but leaves the cached eMailAdressen list as it is;
    /// RefreshDynamicValues is what drops that cache.
    /// </summary>
    public void DeleteAllEMailAdressen()
    {
        if (EMailAdressen == null) return;
        foreach (var comp in EMailAdressen)
        {
            comp.DeleteInDatabase();
        }
    }
    /// <summary>
    /// For each source address, creates a new composition, deep-copies it, points it at this object
    /// and writes it at once. A null list does nothing. The back-reference is set after the copy,
    /// so it wins over whatever the copy assigned; the "as" cast gives null if this is not an
    /// Ansprechperson.
    /// </summary>
    public void CopyEMailAdressenFrom(IList<EMailAdresse>? sourceComps,
        ProgressObserver? progressObserver = null)
    {
        if (sourceComps == null) return;
        foreach (var comp in sourceComps)
        {
            var newComp = NewComposition<EMailAdresse>(nameof(Ansprechperson));
            newComp.DeepCopyFrom(comp, progressObserver);
            newComp.Ansprechperson = this as Ansprechperson;
            newComp.WriteToDatabase();
        }
    }
    /// <summary>
    /// Loads the base values, then deep-loads every address in quiet mode. The start time is taken
    /// before base.DeepLoad, so the logged duration covers the whole tree.
    /// </summary>
    public override void DeepLoad()
    {
        var start = DateTime.Now;
        base.DeepLoad();

        StartQuietMode();
        try
        {
            if (!Id.HasValue)
            {
            }

            if (!Loid.HasValue)
            {
            }

            if (!CreatedOn.HasValue)
            {
            }

            if (!UpdatedOn.HasValue)
            {
            }

            if (!SortKey.HasValue)
            {
            }

            if (Organisation == null)
            {
            }

            if (Vorname == null)
            {
            }

            if (Nachname == null)
            {
            }

            if (Titel == null)
            {
            }

            if (Anzeige == null)
            {
            }

            if (Auswahl == null)
            {
            }

            // Enumerating EMailAdressen fills the cached list on first access, so each child is
            // fetched and then deep-loaded recursively.
            foreach (var comp in EMailAdressen)
            {
                comp.DeepLoad();
            }
        }
        finally
        {
            StopQuietMode();
            // Logging sits in finally, so a duration is written even when loading throws.
            Log.LogDuration(MethodBase.GetCurrentMethod()!, start, ToString());
        }
    }

    #endregion BaseClass

    #region DynamicValue

    /// <summary>
    /// Gets all objects of all EMailAdresse composition objects.
    /// </summary>
    public IList<EMailAdresse> EMailAdressen => eMailAdressen ??= ObjectsByValue<EMailAdresse>(nameof(Ansprechperson), Id, DbSettings);
    /// <summary>
    /// Cache behind EMailAdressen, where null means not yet loaded. The property fills it through
    /// ObjectsByValue with the Ansprechperson attribute and this object's Id. RefreshDynamicValues
    /// sets it back to null.
    /// </summary>
    protected IList<EMailAdresse>? eMailAdressen;

    #endregion

    #region ColumnValues

    /// <summary>
    /// Gets or sets the Organisation of this object.
    /// </summary>
    public Organisation? Organisation
    {
        get => v_Organisation._Value;
        set
        {
            // Reference setters touch the wrapper only when Equals reports a different object,
            // whereas the string setters below assign unconditionally.
            if (!Equals(v_Organisation._Value, value)) v_Organisation._Value = value;
        }
    }
    /// <summary>
    /// Exposes the reference wrapper; its Id, not the object, is what AddUpdateCommandParameters
    /// writes to the Organisation column.
    /// </summary>
    public ReferenceByIdValue<Organisation> v_Organisation { get; }

    /// <summary>
    /// Gets or sets the Vorname of this object.
    /// </summary>
    public string? Vorname
    {
        get => v_Vorname._Value;
        set
        {
            v_Vorname._Value = value;
        }
    }
    public StringValue v_Vorname { get; }

    /// <summary>
    /// Gets or sets the Nachname of this object.
    /// </summary>
    public string? Nachname
    {
        get => v_Nachname._Value;
        set
        {
            v_Nachname._Value = value;
        }
    }
    public StringValue v_Nachname { get; }

    /// <summary>
    /// Gets or sets the Titel of this object.
    /// </summary>
    public string? Titel
    {
        get => v_Titel._Value;
        set
        {
            v_Titel._Value = value;
        }
    }
    public StringValue v_Titel { get; }

    /// <summary>
    /// Gets or sets the Anzeige of this object.
    /// </summary>
    public string? Anzeige
    {
        get => v_Anzeige._Value;
        set
        {
            v_Anzeige._Value = value;
        }
    }
    public StringValue v_Anzeige { get; }

    /// <summary>
    /// Gets or sets the Auswahl of this object.
    /// </summary>
    public AnsprechpersonAuswahl? Auswahl
    {
        get => v_Auswahl._Value;
        set
        {
            if (!Equals(v_Auswahl._Value, value)) v_Auswahl._Value = value;
        }
    }
    public ReferenceByIdValue<AnsprechpersonAuswahl> v_Auswahl { get; }


    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Returns true as soon as the base or any one of the six wrappers reports a change. The
    /// address list is not inspected here.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;
        if (v_Organisation.IsAmended()) return true;
        if (v_Vorname.IsAmended()) return true;
        if (v_Nachname.IsAmended()) return true;
        if (v_Titel.IsAmended()) return true;
        if (v_Anzeige.IsAmended()) return true;
        if (v_Auswahl.IsAmended()) return true;
        return false;
    }

    /// <summary>
    /// Reinitialises the base values and then each of the six wrappers, in the same order as the
    /// constructor.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Organisation.Reinit();
        v_Vorname.Reinit();
        v_Nachname.Reinit();
        v_Titel.Reinit();
        v_Anzeige.Reinit();
        v_Auswahl.Reinit();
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
    /// After the base deletion, each address row is deleted one by one via DeleteInDatabase.
    /// </summary>
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        if (EMailAdressen != null)
        {
            foreach (var comp in EMailAdressen) comp.DeleteInDatabase();
        }
    }


    /// <summary>
    /// Dropping the cache makes the next EMailAdressen access query the children again.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        eMailAdressen = null;
    }
    /// <summary>
    /// Only keys present in the dictionary are assigned, so a partial dictionary leaves the other
    /// columns at their current values.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
    {
        base.UpdateObjectFromPersistentValues(value);

        if (value.ContainsKey(nameof(Organisation))) v_Organisation.AssignValueQuietly(value[nameof(Organisation)], nameof(Organisation));
        if (value.ContainsKey(nameof(Vorname))) v_Vorname.AssignValueQuietly(value[nameof(Vorname)], nameof(Vorname));
        if (value.ContainsKey(nameof(Nachname))) v_Nachname.AssignValueQuietly(value[nameof(Nachname)], nameof(Nachname));
        if (value.ContainsKey(nameof(Titel))) v_Titel.AssignValueQuietly(value[nameof(Titel)], nameof(Titel));
        if (value.ContainsKey(nameof(Anzeige))) v_Anzeige.AssignValueQuietly(value[nameof(Anzeige)], nameof(Anzeige));
        if (value.ContainsKey(nameof(Auswahl))) v_Auswahl.AssignValueQuietly(value[nameof(Auswahl)], nameof(Auswahl));
    }

    /// <summary>
    /// Adds the six column names in the same order as the parameters added by
    /// AddUpdateCommandParameters.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, nameof(Organisation));
        AddUpdateAssignment(assignments, nameof(Vorname));
        AddUpdateAssignment(assignments, nameof(Nachname));
        AddUpdateAssignment(assignments, nameof(Titel));
        AddUpdateAssignment(assignments, nameof(Anzeige));
        AddUpdateAssignment(assignments, nameof(Auswahl));
    }

    protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // Reference columns are written as the wrapper's Id; string columns are written as their
        // text.
        AddDbParameter(parameters, nameof(Organisation), v_Organisation.Id);
        AddDbParameter(parameters, nameof(Vorname), Vorname);
        AddDbParameter(parameters, nameof(Nachname), Nachname);
        AddDbParameter(parameters, nameof(Titel), Titel);
        AddDbParameter(parameters, nameof(Anzeige), Anzeige);
        AddDbParameter(parameters, nameof(Auswahl), v_Auswahl.Id);
    }

    #endregion

    #region Xml

    /// <summary>
    /// Reads each child element by name after the base update, and names with no case here are
    /// ignored. For "Loid", empty text gives null; otherwise new Guid parses the text (malformed
    /// text throws FormatException) and the object is written at once.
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
                var objectLoid = child.Attributes?["Loid"]?.Value;
                switch (child.Name)
                {
                    case "Loid":
                        Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                        WriteToDatabase();
                        break;
                    case nameof(EMailAdressen):
                        // Snapshots the current addresses. Each XML entry removes its match from
                        // the snapshot, and whatever is left is deleted after the loop, so the XML
                        // list decides which children remain. Example: with existing A and B, XML
                        // naming only A's Loid plus one unknown entry updates A, creates one new
                        // address and deletes B.
                        var EMailAdressenToRemove = EMailAdressen.Cast<Object>().ToList();
                        foreach (XmlNode grandChild in child.ChildNodes)
                        {
                            var loid = grandChild.GetChildNodeValue("Loid");
                            var anzeige = grandChild.GetChildNodeValue("Anzeige");
                            // Matching tries the Loid first, then the Anzeige text, and creates a
                            // new composition only when neither lookup returns one. A non-empty
                            // but malformed Loid makes Guid.Parse throw.
                            var composition = (string.IsNullOrEmpty(loid) ? null : CompositionByValue<EMailAdresse>(nameof(Ansprechperson), nameof(Object.Loid), Guid.Parse(loid!))) ??
                                              CompositionByValue<EMailAdresse>(nameof(Ansprechperson), nameof(Anzeige), anzeige) ??
                                              NewComposition<EMailAdresse>(nameof(Ansprechperson));
                            // Removing a newly created composition from the snapshot finds nothing
                            // and is harmless.
                            EMailAdressenToRemove.Remove(composition);
                            composition.UpdateFromXml(grandChild);
                            // The back-reference is set after UpdateFromXml, so the child points
                            // at this object whatever its XML contained.
                            composition.Ansprechperson = this as Ansprechperson;
                            composition.WriteToDatabase();
                        }
                        foreach (var grandChild in EMailAdressenToRemove) grandChild.DeleteInDatabase();
                        break;
                    case nameof(Organisation):
                        // The reference is cleared when the element has no non-empty Loid
                        // attribute, even if its text is set. The Kurzform lookup on the element
                        // text runs only when the Loid lookup returns nothing.
                        Organisation = string.IsNullOrEmpty(objectLoid) ? null :
                            ObjectByValue<Organisation>(nameof(Organisation.Loid), Guid.Parse(objectLoid!)) ??
                            ObjectByValue<Organisation>(nameof(Organisation.Kurzform), value);
                        break;
                    case nameof(Vorname):
                        Vorname = value;
                        break;
                    case nameof(Nachname):
                        Nachname = value;
                        break;
                    case nameof(Titel):
                        Titel = value;
                        break;
                    case nameof(Anzeige):
                        Anzeige = value;
                        break;
                    case nameof(Auswahl):
                        // Auswahl is resolved by the Loid attribute alone; without one it becomes
                        // null.
                        Auswahl = string.IsNullOrEmpty(objectLoid) ? null : ObjectByValue<AnsprechpersonAuswahl>(nameof(AnsprechpersonAuswahl.Loid), Guid.Parse(objectLoid!));
                        break;
                }
            }
        }
        finally
        {
            StopQuietMode();
        }
    }

    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        // Writes element names that match the cases in UpdateFromXml, so the output can be read
        // back by it.
        writer.IncludeElement("EMailAdressen", EMailAdressen?.Select(x => (Object)x).ToArray());
        writer.WriteElement(nameof(Organisation), Organisation);
        writer.WriteElement(nameof(Vorname), Vorname);
        writer.WriteElement(nameof(Nachname), Nachname);
        writer.WriteElement(nameof(Titel), Titel);
        writer.WriteElement(nameof(Anzeige), Anzeige);
        writer.WriteElement(nameof(Auswahl), Auswahl);
    }
    #endregion

    #region DataObject

    /// <summary>
    /// References become their Loid values, and addresses without a Loid are left out of the id
    /// list. A null Organisation or Auswahl gives a null Guid.
    /// </summary>
    public DataObjects.Ansprechperson ToDataObject() => new()
    {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey,
        EMailAdressen = EMailAdressen?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList(),
        Organisation = Organisation?.Loid,
        Vorname = Vorname,
        Nachname = Nachname,
        Titel = Titel,
        Anzeige = Anzeige,
        Auswahl = Auswahl?.Loid,
    };

    /// <summary>
    /// Copies Loid and the timestamps but not Id, SortKey or the addresses. References are looked
    /// up again with ObjectByLoid.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.Ansprechperson from)
    {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;

        Organisation = ObjectByLoid<Organisation>(from.Organisation);
        Vorname = from.Vorname;
        Nachname = from.Nachname;
        Titel = from.Titel;
        Anzeige = from.Anzeige;
        Auswahl = ObjectByLoid<AnsprechpersonAuswahl>(from.Auswahl);
    }
    #endregion

    #region Class

    public override string EntityName => nameof(Ansprechperson);
    public static readonly string TableName = "Ansprechperson";   // data table name of this class
    /// <summary>
    /// ColumnNames and AllColumnNames hold the same eleven names, in the order used for generated
    /// select lists.
    /// </summary>
    public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Vorname", "Nachname", "Titel", "Anzeige", "Auswahl" };
    public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Vorname", "Nachname", "Titel", "Anzeige", "Auswahl" };
    public static readonly string[] CompositionPropertyNames = { "EMailAdressen" };
    /// <summary>
    /// Anzeige is also the text used by ToString and by the address matching fallback in
    /// UpdateFromXml.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "Anzeige";

    /// <summary>
    /// Prefixes and brackets each column name, so prefix "x" gives items such as x.[Id] and
    /// x.[Loid], joined by ToCommaSeparatedString.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();

    public static Ansprechperson NewObject() => NewObject<Ansprechperson>();

    /// <summary>
    /// Creates a map containing a key of every object combined with its values which might be
    /// identifying that object. The keys of the result map contains a human readable textual
    /// representation of an object followed by its technical values.
    /// </summary>
    /// <param name="inverseAttributeName">The attribute of this type to be used to determine the correct map
    /// entries for. If not set will determine each value for all objects being avalable. This
    /// allows limiting the amount of returned values to those for which the attribute matches
    /// the value set in the following </param>
    /// <param name="inverseAttributeTarget">The value to be used to determine matching attributes.
    /// Only used in case of inverseAttributeName is specified.</param>
    public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        // The target's Id is used only when the target is an Object; otherwise the filter value is
        // null. Without an attribute name all objects are taken. Objects without an Id are
        // skipped, and each key is the display text followed by the technical Id string.
        var targetId = (inverseAttributeTarget as Object)?.Id;
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId))
            .Where(x => x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id!.Value);
    }

    public static IList<Ansprechperson> AllObjects(DatabaseSettings? settings = null)
    {
        return AllObjects<Ansprechperson>(settings);
    }
    public static IList<Ansprechperson> AllObjects(string additionalJoins, string additionalConditions,
        DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most 10 rows, ordered by UpdatedOn and then Id ascending. That is the same
        // pair passed as knownUpTo and knownUpToId to GetKnownUpToSqlCondition. "1=1" lets the
        // inserted condition texts be appended directly; the joins and conditions are inserted
        // into the SQL as given.
        var sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId,"x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
        return ObjectsUsingSql<Ansprechperson>(sql);
    }
    /// <summary>
    /// These static lookups fix the generic Object helpers to Ansprechperson, with optional
    /// database settings.
    /// </summary>
    public static Ansprechperson? ObjectById(int? id, DatabaseSettings? settings = null) => ObjectById<Ansprechperson>(id, settings);
    public static Ansprechperson? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) => ObjectByLoid<Ansprechperson>(loid, settings);
    public static Ansprechperson OwnObject() => OwnObject<Ansprechperson>();
    
    /// <summary>
    /// One overload per value type lets callers pass typed values; each forwards to the generic
    /// ObjectsByValue.
    /// </summary>
    public static IList<Ansprechperson> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<Ansprechperson>(columnName, value);
    public static IList<Ansprechperson> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<Ansprechperson>(columnName, value);
    public static IList<Ansprechperson> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<Ansprechperson>(columnName, value);
    public static IList<Ansprechperson> ObjectsByValue(string columnName, int? value) => ObjectsByValue<Ansprechperson>(columnName, value);
    public static IList<Ansprechperson> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<Ansprechperson>(columnName, value);
    public static IList<Ansprechperson> ObjectsByValue(string columnName, string? value) => ObjectsByValue<Ansprechperson>(columnName, value);
    public static IList<Ansprechperson> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) => ObjectsUsingSql<Ansprechperson>(sql, settings);
    /// <summary>
    /// The "as string" cast turns any non-string value into null before it reaches LikeCondition.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object? value) => BuildSelectStatement(typeof(Ansprechperson), new LikeCondition(columnName, value as string), false);
    public static string BuildSelectStatement(string columnName, object? value) => BuildSelectStatement(typeof(Ansprechperson), new EqualCondition(new EqualColumn(columnName), value), false);
    public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(Ansprechperson), condition, null, false);
    public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns) => BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, null, false);
    /// <summary>
    /// A single order column is wrapped in a one-element array, and null stays null.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns, string? name) => BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
    public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns) => BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, null, false);
    public static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql) => BuildSelectStatement(typeof(Ansprechperson), condition, orderByColumns, tableNameInSql, false);

    #endregion
}
