/*
 * Base class for an entity stored in table "Lösungsverweis" that links a referring Lösung
 * (VerweisendeLösung), a referred Lösung (VerwieseneLösung) and an Organisation, and owns a list
 * of Entitätenverweis rows that point back to it through their "Lösungsverweis" column. Each
 * reference is held in a ReferenceByIdValue wrapper, which the persistence overrides use to track
 * amendments, rebuild values from a row and write the referenced ids back. The lists
 * MöglicheLösungen and VerwendeteEntitäten load lazily on first access and are dropped in
 * RefreshDynamicValues so the next access reloads them. Instances can be deep-copied, loaded
 * fully, synchronised from XML or data objects, and written to XML. Static helpers wrap the
 * generic Object queries for this type.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.DataObjects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace de.ixvivia.SolutionManager.Objects.Objects;

/// <summary>
/// Subclasses must supply GetMöglicheLösungen and EntitätenAktualisieren. Several methods cast this
/// to Lösungsverweis, so the runtime instance must be a Lösungsverweis, or those casts throw
/// InvalidCastException.
/// </summary>
public abstract class LösungsverweisBase : Object
{
    public static readonly string TableName = "Lösungsverweis";

    /// <summary>
    /// Persisted columns used by GetColumnNamesAsString to build select lists. The list properties
    /// MöglicheLösungen and VerwendeteEntitäten are not columns and are absent here.
    /// </summary>
    public static readonly string[] ColumnNames = {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "VerweisendeLösung",
        "VerwieseneLösung",
        "Organisation"
        };

    public static readonly string[] AllColumnNames = {
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "VerweisendeLösung",
        "VerwieseneLösung",
        "Organisation"
        };

    /// <summary>
    /// Names the one owned composition, whose rows are deleted with this object in
    /// DeleteCompositions.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = {
        "VerwendeteEntitäten"
        };

    public static readonly string IdentifyingAttributeName = "";

    #region Datenbankabbildung

    public override string DbTableName
    {
        get { return "Lösungsverweis"; }
    }
    /// <summary>
    /// Maps an attribute name to a fresh instance to add to it. Entitätenverweis is created as a
    /// composition bound through the "Lösungsverweis" column, while a Lösung is a plain new object.
    /// Any other name returns null, so callers must handle null.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case "MöglicheLösungen":
                return NewObject<Lösung>();
            case "VerwendeteEntitäten":
                return NewComposition<Entitätenverweis>("Lösungsverweis");
            default:
                return null;
        }
    }

    #endregion

    #region Relationen

    /// <summary>
    /// Each wrapper gets its owner and its column name. These are the same names read in
    /// UpdateObjectFromPersistentValues and written in AddUpdateAssignments.
    /// </summary>
    protected LösungsverweisBase()
    {
        v_VerweisendeLösung = new ReferenceByIdValue<Lösung>(this, "VerweisendeLösung");
        v_VerwieseneLösung = new ReferenceByIdValue<Lösung>(this, "VerwieseneLösung");
        v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation");
    }

    public Lösung VerweisendeLösung
    {
        get { return v_VerweisendeLösung._Value; }
        set
        {
            // Assigns only when the value differs by Equals, so setting the current value again
            // leaves the wrapper untouched. The other two reference setters follow the same
            // pattern.
            if (!Equals(v_VerweisendeLösung._Value, value))
            {
                v_VerweisendeLösung._Value = value;
            }
        }
    }
    public ReferenceByIdValue<Lösung> v_VerweisendeLösung { get; }

    protected IList<Lösung> möglicheLösungen;

    /// <summary>
    /// The first access calls the abstract GetMöglicheLösungen and caches the list. A null result
    /// is not cached, so every access then calls it again. RefreshDynamicValues clears the cache.
    /// </summary>
    public IList<Lösung> MöglicheLösungen => möglicheLösungen ?? (möglicheLösungen = GetMöglicheLösungen());

    public abstract IList<Lösung> GetMöglicheLösungen();

    public Lösung VerwieseneLösung
    {
        get { return v_VerwieseneLösung._Value; }
        set
        {
            if (!Equals(v_VerwieseneLösung._Value, value))
            {
                v_VerwieseneLösung._Value = value;
            }
        }
    }
    public ReferenceByIdValue<Lösung> v_VerwieseneLösung { get; }

    public Organisation Organisation
    {
        get { return v_Organisation._Value; }
        set
        {
            if (!Equals(v_Organisation._Value, value))
            {
                v_Organisation._Value = value;
            }
        }
    }
    public ReferenceByIdValue<Organisation> v_Organisation { get; }

    protected IList<Entitätenverweis> verwendeteEntitäten;

    /// <summary>
    /// Loads the Entitätenverweis rows whose "Lösungsverweis" column equals this Id, using this
    /// object's DbSettings. The result is cached until RefreshDynamicValues sets the field back to
    /// null.
    /// </summary>
    public IList<Entitätenverweis> VerwendeteEntitäten => verwendeteEntitäten ?? (verwendeteEntitäten = ObjectsByValue<Entitätenverweis>("Lösungsverweis", Id, DbSettings));

    public abstract string EntitätenAktualisieren(IObjectAdministration admin);

    /// <summary>
    /// These five handlers pass the composition name "VerwendeteEntitäten" to the matching admin
    /// row action and return null in every case.
    /// </summary>
    public virtual string EntitätenverweisAusVerwendeteEntitätenÖffnen(IObjectAdministration admin)
    {
        admin.ActivateSelectedRow("VerwendeteEntitäten");
        return null;
    }

    public virtual string EntitätenverweisInVerwendeteEntitätenAnlegen(IObjectAdministration admin)
    {
        admin.AddRow("VerwendeteEntitäten", true);
        return null;
    }

    public virtual string EntitätenverweisAusVerwendeteEntitätenLöschen(IObjectAdministration admin)
    {
        admin.DeleteSelectedRow("VerwendeteEntitäten");
        return null;
    }

    public virtual string EntitätenverweisAusVerwendeteEntitätenNachOben(IObjectAdministration admin)
    {
        admin.MoveUpSelectedRow("VerwendeteEntitäten");
        return null;
    }

    public virtual string EntitätenverweisAusVerwendeteEntitätenNachUnten(IObjectAdministration admin)
    {
        admin.MoveDownSelectedRow("VerwendeteEntitäten");
        return null;
    }

    public int GetCompositionObjectsCount()
    {
        // Counts this object plus, recursively, the counts of its children. For example, two
        // children with no children of their own give 1 + (1 + 1) = 3. A null list counts as 0.
        return 1 + (VerwendeteEntitäten?.Sum(x => x.GetCompositionObjectsCount()) ?? 0);
    }

    /// <summary>
    /// After the base copy, it takes over VerwieseneLösung and Organisation as the same referenced
    /// objects, without cloning them. It then replaces the owned rows with fresh deep copies. With
    /// a null source, the lines after the base call set both references to null, still delete the
    /// current children and copy none.
    /// </summary>
    public virtual void DeepCopyFrom(Lösungsverweis source, ProgressObserver progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);

        // The finally block runs StopQuietMode even if a delete or copy throws, so quiet mode
        // never stays on.
        StartQuietMode();
        try
        {
            VerwieseneLösung = source?.VerwieseneLösung;
            Organisation = source?.Organisation;
            // Existing rows are deleted before copying, so the copied rows do not end up alongside
            // the old ones.
            DeleteAllVerwendeteEntitäten();
            CopyVerwendeteEntitätenFrom(source?.VerwendeteEntitäten, progressObserver);
        }
        finally
        {
            StopQuietMode();
        }
    }

    public void DeleteAllVerwendeteEntitäten()
    {
        if (VerwendeteEntitäten == null)
        {
            return;
        }
        foreach (var item in VerwendeteEntitäten)
        {
            item.DeleteInDatabase();
        }
    }

    /// <summary>
    /// A null source list copies nothing. Each source row yields a new composition, which is
    /// written to the database immediately.
    /// </summary>
    public void CopyVerwendeteEntitätenFrom(IList<Entitätenverweis> sourceComps, ProgressObserver progressObserver = null)
    {
        if (sourceComps == null)
        {
            return;
        }
        foreach (var sourceComp in sourceComps)
        {
            var comp = NewComposition<Entitätenverweis>("Lösungsverweis");
            comp.DeepCopyFrom(sourceComp, progressObserver);
            // The parent link is set after the deep copy, so it points to this object whatever the
            // copy assigned.
            comp.Lösungsverweis = (Lösungsverweis) this;
            comp.WriteToDatabase(true);
        }
    }

    /// <summary>
    /// Reads every property once to force its value to load, discarding the result. It then
    /// deep-loads each child, so the whole graph is in memory afterwards. The finally block logs
    /// the elapsed time, tagged with this method and ToString.
    /// </summary>
    public override void DeepLoad()
    {
        var start = DateTime.Now;
        base.DeepLoad();

        StartQuietMode();
        try
        {
            _ = Id.HasValue;
            _ = Loid.HasValue;
            _ = CreatedOn.HasValue;
            _ = UpdatedOn.HasValue;
            _ = SortKey.HasValue;
            _ = VerweisendeLösung;
            _ = VerwieseneLösung;
            _ = Organisation;
            foreach (var item in VerwendeteEntitäten)
            {
                item.DeepLoad();
            }
        }
        finally
        {
            StopQuietMode();
            MethodBase method = MethodBase.GetCurrentMethod();
            Log.LogDuration(method, start, ToString());
        }
    }

    #endregion

    #region Operationen

    /// <summary>
    /// An amendment here is also reported to the referring Lösung, if one is set.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
        VerweisendeLösung?.OnAmended();
    }
    /// <summary>
    /// Returns true as soon as the base or any of the three reference wrappers reports an
    /// amendment.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended())
        {
            return true;
        }
        if (v_VerweisendeLösung.IsAmended())
        {
            return true;
        }
        if (v_VerwieseneLösung.IsAmended())
        {
            return true;
        }
        if (v_Organisation.IsAmended())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Resets each reference wrapper after the base has reset its own values.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        v_VerweisendeLösung.Reinit();
        v_VerwieseneLösung.Reinit();
        v_Organisation.Reinit();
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
    /// Deletes each owned Entitätenverweis row in the database after the base deletions. A null
    /// list is skipped.
    /// </summary>
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        if (VerwendeteEntitäten != null)
        {
            foreach (var item in VerwendeteEntitäten)
            {
                item.DeleteInDatabase();
            }
        }
    }
    /// <summary>
    /// Dropping both cached lists makes the next access reload them from GetMöglicheLösungen and
    /// the database. The referring Lösung is refreshed too.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        möglicheLösungen = null;
        verwendeteEntitäten = null;
        VerweisendeLösung?.Refresh();
    }
    /// <summary>
    /// The dictionary is keyed by column name. Only keys that are present are assigned, so a
    /// partial row leaves the other references as they were.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("VerweisendeLösung"))
        {
            v_VerweisendeLösung.AssignValueQuietly(value["VerweisendeLösung"], "VerweisendeLösung");
        }
        if (value.ContainsKey("VerwieseneLösung"))
        {
            v_VerwieseneLösung.AssignValueQuietly(value["VerwieseneLösung"], "VerwieseneLösung");
        }
        if (value.ContainsKey("Organisation"))
        {
            v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
        }
    }
    /// <summary>
    /// Adds the three reference columns to the update statement. AddUpdateCommandParameters
    /// supplies a parameter of the same name for each.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "VerweisendeLösung");
        AddUpdateAssignment(assignments, "VerwieseneLösung");
        AddUpdateAssignment(assignments, "Organisation");
    }
    /// <summary>
    /// Each reference is written as the id held in its wrapper, not as the object.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "VerweisendeLösung", v_VerweisendeLösung.Id);
        AddDbParameter(parameters, "VerwieseneLösung", v_VerwieseneLösung.Id);
        AddDbParameter(parameters, "Organisation", v_Organisation.Id);
    }

    /// <summary>
    /// Handles each child element by name and ignores names it does not know. All assignments run
    /// in quiet mode, which the finally block always ends.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);

        StartQuietMode();
        try
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var innerText = childNode.InnerText;
                var loidAttribute = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    // An empty Loid element is ignored. Otherwise the Loid is replaced and the
                    // object is saved at once.
                    case "Loid":
                        if (!string.IsNullOrEmpty(innerText))
                        {
                            Loid = new(innerText);
                            UpdateObjectInDatabase();
                        }
                        break;
                    case "VerweisendeLösung":
                        {
                            // With a Loid attribute, the Lösung is looked up by Loid first and
                            // then by VollständigerName from the element text. Without one, only
                            // the name is used. Guid.Parse throws on an attribute that is not a
                            // GUID.
                            VerweisendeLösung = string.IsNullOrEmpty(loidAttribute)
                                ? ObjectByValue<Lösung>("VollständigerName", innerText)
                                : ObjectByValue<Lösung>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Lösung>("VollständigerName", innerText);
                            break;
                        }
                    case "VerwieseneLösung":
                        {
                            // The match is taken only from MöglicheLösungen, by Loid first and
                            // then by VollständigerName. A missing Loid attribute clears the
                            // reference even if the element has text.
                            VerwieseneLösung = string.IsNullOrEmpty(loidAttribute)
                                ? null
                                : MöglicheLösungen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid))
                                    ?? MöglicheLösungen?.FirstOrDefault(x => Equals(x.VollständigerName, innerText));
                            break;
                        }
                    case "Organisation":
                        {
                            // A missing Loid attribute clears the reference. Otherwise the lookup
                            // is by Loid, then by the "Anzeige" value in the element text.
                            Organisation = string.IsNullOrEmpty(loidAttribute)
                                ? null
                                : ObjectByValue<Organisation>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Organisation>("Anzeige", innerText);
                            break;
                        }
                    case "VerwendeteEntitäten":
                        {
                            // Synchronises the owned rows with the XML. All current rows start as
                            // candidates for deletion. Each matched or new row is removed from
                            // that list, updated, linked to this object and saved, and the rows
                            // left over are deleted. For example, with rows A, B and C stored and
                            // A and D in the XML, A is updated, D is created, and B and C are
                            // deleted.
                            UpdateObjectInDatabase();
                            var onesToDelete = VerwendeteEntitäten.Cast<Object>().ToList();
                            foreach (var childNode2 in childNode.ChildNodes.Cast<XmlNode>())
                            {
                                var childLoid = childNode2.GetChildNodeValue("Loid");
                                var childValue = childNode2.GetChildNodeValue("Anzeige");
                                // Lookup order is Loid, then Anzeige, then a new row. A child
                                // with no Loid skips the lookup by Loid; Guid.Parse throws on an
                                // unreadable one.
                                var composition = (string.IsNullOrEmpty(childLoid) ? null : CompositionByValue<Entitätenverweis>("Lösungsverweis", "Loid", Guid.Parse(childLoid)))
                                                  ?? CompositionByValue<Entitätenverweis>("Lösungsverweis", "Anzeige", childValue)
                                                  ?? NewComposition<Entitätenverweis>("Lösungsverweis");
                                // For a newly created composition, Remove finds nothing and
                                // changes nothing.
                                onesToDelete.Remove(composition);
                                composition.UpdateFromXml(childNode2);
                                composition.Lösungsverweis = (Lösungsverweis) this;
                                composition.UpdateObjectInDatabase();
                            }
                            foreach (var itemToDelete in onesToDelete)
                            {
                                itemToDelete.DeleteInDatabase();
                            }
                            break;
                        }
                }
            }
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// References and MöglicheLösungen go through WriteElement, and the owned rows through
    /// IncludeElement. The Select/ToArray step turns each typed list into an Object array, and a
    /// null list passes null.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);

        writer.WriteElement("VerweisendeLösung", VerweisendeLösung);
        writer.WriteElement("MöglicheLösungen", MöglicheLösungen?.Select(x => x).ToArray<Object>());
        writer.WriteElement("VerwieseneLösung", VerwieseneLösung);
        writer.WriteElement("Organisation", Organisation);
        writer.IncludeElement("VerwendeteEntitäten", VerwendeteEntitäten?.Select(x => x).ToArray<Object>());
    }

    /// <summary>
    /// Carries only the Loids of the three references and leaves both lists out, so it avoids the
    /// lazy list loads that ToDataObject triggers.
    /// </summary>
    public DataObjects.Lösungsverweis ToLightWeightDataObject()
    {
        return new DataObjects.Lösungsverweis
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            VerweisendeLösung = VerweisendeLösung?.Loid,
            VerwieseneLösung = VerwieseneLösung?.Loid,
            Organisation = Organisation?.Loid,
        };
    }

    /// <summary>
    /// Adds the Loids of both lists to the light fields. Items without a Loid are skipped.
    /// Accessing the lists here loads them if they are not cached.
    /// </summary>
    public DataObjects.Lösungsverweis ToDataObject()
    {
        return new DataObjects.Lösungsverweis()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            VerweisendeLösung = VerweisendeLösung?.Loid,
            MöglicheLösungen = MöglicheLösungen?.Where(x=> x.Loid.HasValue).Select(x=> x.Loid.Value).ToList(),
            VerwieseneLösung = VerwieseneLösung?.Loid,
            Organisation = Organisation?.Loid,
            VerwendeteEntitäten = VerwendeteEntitäten?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
        };
    }
    /// <summary>
    /// References are resolved from their Loids through ObjectByLoid. Id is left as it is.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.Lösungsverweis from)
    {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        VerweisendeLösung = ObjectByLoid<Lösung>(from.VerweisendeLösung);
        VerwieseneLösung = ObjectByLoid<Lösung>(from.VerwieseneLösung);
        Organisation = ObjectByLoid<Organisation>(from.Organisation);
    }

    #endregion

    #region Generatorvorlage: CommonEntityCode

    #region Metainformation

    public override string EntityName
    {
        get;
    } = "Lösungsverweis";
    /// <summary>
    /// Prefixes and brackets each column and joins them comma-separated. For example, prefix "x"
    /// gives x.[Id], x.[Loid] and so on, through x.[Organisation].
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static Lösungsverweis NewObject()
    {
        return NewObject<Lösungsverweis>();
    }
    #endregion

    #region Selektion

    /// <summary>
    /// Without an attribute name it takes all objects; otherwise it takes those whose column equals
    /// the target's Id, which is null if the target is not an Object. Objects without an Id are
    /// skipped. Each key is ToString plus the technical form of the Id, and two equal keys make
    /// ToDictionary throw ArgumentException.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        var id = (inverseAttributeTarget as Object)?.Id;

        return (string.IsNullOrEmpty(inverseAttributeName)
                   ? AllObjects<Lösungsverweis>()
                   : ObjectsByValue<Lösungsverweis>(inverseAttributeName, id))
            .Where(x=> x.Id.HasValue)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }

    public static IList<Lösungsverweis> AllObjects(DatabaseSettings settings = null)
    {
        return AllObjects<Lösungsverweis>(settings);
    }

    /// <summary>
    /// Returns at most 10 rows, ordered by UpdatedOn and then Id, so ties in UpdatedOn have a fixed
    /// order. The joins and conditions are pasted into the SQL text as given. Because of the 1=1,
    /// additionalConditions must begin with its own connector, such as and, and may be empty.
    /// </summary>
    public static IList<Lösungsverweis> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        string sql = @$"select top 10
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
        return ObjectsUsingSql<Lösungsverweis>(sql);
    }

    public static Lösungsverweis ObjectById(int? id, DatabaseSettings settings = null)
    {
        return ObjectById<Lösungsverweis>(id, settings);
    }

    public static Lösungsverweis ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<Lösungsverweis>(loid, settings);
    }

    public static Lösungsverweis OwnObject()
    {
        return OwnObject<Lösungsverweis>();
    }

    /// <summary>
    /// These overloads differ only in the value type passed on to the generic query.
    /// </summary>
    public static IList<Lösungsverweis> ObjectsByValue(string columnName, bool? value)
    {
        return ObjectsByValue<Lösungsverweis>(columnName, value);
    }

    public static IList<Lösungsverweis> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<Lösungsverweis>(columnName, value);
    }

    public static IList<Lösungsverweis> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<Lösungsverweis>(columnName, value);
    }

    public static IList<Lösungsverweis> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<Lösungsverweis>(columnName, value);
    }

    public static IList<Lösungsverweis> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<Lösungsverweis>(columnName, value);
    }

    public static IList<Lösungsverweis> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<Lösungsverweis>(columnName, value);
    }

    public static IList<Lösungsverweis> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<Lösungsverweis>(sql, settings);
    }

    /// <summary>
    /// A value that is not a string becomes null through the as cast before the LikeCondition is
    /// built.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        return BuildSelectStatement(typeof(Lösungsverweis), new LikeCondition(columnName, value as string));
    }

    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(Lösungsverweis), new EqualCondition(new EqualColumn(columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(Lösungsverweis), condition);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(Lösungsverweis), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single order column is wrapped in a one-element array, and null passes null.
        return BuildSelectStatement(typeof(Lösungsverweis), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(Lösungsverweis), condition, orderByColumns);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(Lösungsverweis), condition, orderByColumns, tableNameInSql);
    }

    #endregion
    #endregion
}
