/*
 * Defines an abstract, database-backed record with eight column values, two owned
 * Datenbankzugangsdaten sub-objects and a cached list of candidate target names computed by the
 * subclass. Each column value lives in a wrapper object (the v_ properties), and the base Object
 * calls the overrides below in turn: reload from a column dictionary, build the SQL update's
 * assignments and parameters, test for amendments, reinitialise, and import or export XML. Each
 * sub-object is created on first access, either found through its back-reference to this record's
 * Id or newly composed, and is then written or deleted together with its owner. Bulk assignments
 * run between StartQuietMode and StopQuietMode, and the stop call sits in a finally block so an
 * exception cannot leave quiet mode switched on. Static members give the table's column metadata
 * and typed query and SQL-building shortcuts.
 */
using System;
using System.Linq;
using System.Xml;
using System.Data.Common;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using SqlHelper = de.ixvivia.Charis.Objects.SqlHelper;

namespace de.ixvivia.DatabaseManager.Objects.Objects;

/// <summary>
/// Subclasses must supply GetMöglicheDatenbanknamenZiel; several methods cast this to
/// ParameterFürDatenbanksicherungErstellen with "as", so an instance of any other subclass would
/// store null as the sub-objects' back-reference.
/// </summary>
public abstract class ParameterFürDatenbanksicherungErstellenBase : Object
{
    /// <summary>
    /// Must stay equal to the static TableName further down, which the hand-built select in
    /// AllObjects uses.
    /// </summary>
    public override string DbTableName => "ParameterFürDatenbanksicherungErstellen";
    public int GetCompositionObjectsCount()
    {
        // Counts this record plus whatever each sub-object reports. For example, if both report 1
        // the result is 3. Reading the two properties may create the sub-objects (see
        // v_ZugangsdatenQuelle).
        return 1
            + ZugangsdatenQuelle.GetCompositionObjectsCount()
            + ZugangsdatenZiel.GetCompositionObjectsCount()
            ;
    }
    public virtual void DeepCopyFrom(ParameterFürDatenbanksicherungErstellen source, ProgressObserver progressObserver = null)
    {
        // Advances the observer once for this record before the sub-objects advance it for
        // themselves, so progress totals match GetCompositionObjectsCount.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
        base.DeepCopyFrom(source);
        StartQuietMode();
        try
        {
            // With a null source every ?. yields null, so all values are cleared rather than left
            // as they were.
            DatenbanknameQuelle = source?.DatenbanknameQuelle;
            DatumAnhängen = source?.DatumAnhängen;
            UhrzeitAnhängen = source?.UhrzeitAnhängen;
            Dateiname = source?.Dateiname;
            NurSelektierteDatenbank = source?.NurSelektierteDatenbank;
            AlleDatenbanken = source?.AlleDatenbanken;
            ImportierenIn = source?.ImportierenIn;
            DatenbanknameZiel = source?.DatenbanknameZiel;
            // The sub-objects are copied after the scalar values and each is saved at once inside
            // its Copy method, while the owner itself is not written here.
            CopyZugangsdatenQuelleFrom(source?.ZugangsdatenQuelle, progressObserver);
            CopyZugangsdatenZielFrom(source?.ZugangsdatenZiel, progressObserver);
        }
        finally
        {
            StopQuietMode();
        }
    }
    /// <summary>
    /// Copies into the sub-object this record already owns (created on demand by the property)
    /// instead of swapping in the source instance. It then points the back-reference at this owner
    /// and saves, so the copied row stays linked to this record and not to the source's owner.
    /// </summary>
    public void CopyZugangsdatenQuelleFrom(Datenbankzugangsdaten sourceComp, ProgressObserver progressObserver = null)
    {
        ZugangsdatenQuelle.DeepCopyFrom(sourceComp, progressObserver);
        ZugangsdatenQuelle.ParameterFürDatenbanksicherungErstellenQuelle = this as ParameterFürDatenbanksicherungErstellen;
        ZugangsdatenQuelle.WriteToDatabase(true);
    }
    public void CopyZugangsdatenZielFrom(Datenbankzugangsdaten sourceComp, ProgressObserver progressObserver = null)
    {
        ZugangsdatenZiel.DeepCopyFrom(sourceComp, progressObserver);
        ZugangsdatenZiel.ParameterFürDatenbanksicherungErstellenZiel = this as ParameterFürDatenbanksicherungErstellen;
        ZugangsdatenZiel.WriteToDatabase(true);
    }
    public override void DeepLoad()
    {
        // The start time is taken before base.DeepLoad, so the logged duration covers the base
        // load and both sub-objects too. It is logged in the finally block, so a failed load is
        // logged as well.
        var start = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            // Each discard reads a getter only for its side effects on the value wrapper; the
            // results themselves are thrown away.
            _ = this.Id.HasValue;
            _ = this.Loid.HasValue;
            _ = this.CreatedOn.HasValue;
            _ = this.UpdatedOn.HasValue;
            _ = this.SortKey.HasValue;
            _ = DatenbanknameQuelle;
            _ = DatumAnhängen.HasValue;
            _ = UhrzeitAnhängen.HasValue;
            _ = Dateiname;
            _ = NurSelektierteDatenbank.HasValue;
            _ = AlleDatenbanken.HasValue;
            _ = ImportierenIn;
            _ = DatenbanknameZiel;
            // Recursing through the properties creates a missing sub-object before it is loaded.
            ZugangsdatenQuelle.DeepLoad();
            ZugangsdatenZiel.DeepLoad();
        }
        finally
        {
            StopQuietMode();
            Log.LogDuration(System.Reflection.MethodInfo.GetCurrentMethod(), start, ToString());
        }
    }

    /// <summary>
    /// Each wrapper is registered with its owner under the property's nameof, and those names
    /// double as the column names used in ColumnNames, UpdateObjectFromPersistentValues and
    /// AddUpdateAssignments. Renaming a property therefore renames its column. The two sub-object
    /// wrappers are not built here but on first access.
    /// </summary>
    protected ParameterFürDatenbanksicherungErstellenBase()
    {
        v_DatenbanknameQuelle = new ReferenceByIdValue<Datenbankname>(this, nameof(DatenbanknameQuelle), false);
        v_DatumAnhängen = new BooleanValue(this, nameof(DatumAnhängen));
        v_UhrzeitAnhängen = new BooleanValue(this, nameof(UhrzeitAnhängen));
        v_Dateiname = new StringValue(this, nameof(Dateiname));
        v_NurSelektierteDatenbank = new BooleanValue(this, nameof(NurSelektierteDatenbank));
        v_AlleDatenbanken = new BooleanValue(this, nameof(AlleDatenbanken));
        v_ImportierenIn = new ReferenceByIdValue<Datenbankinstanz>(this, nameof(ImportierenIn), false);
        v_DatenbanknameZiel = new StringValue(this, nameof(DatenbanknameZiel));
    }

    public Datenbankname DatenbanknameQuelle
    {
        get => v_DatenbanknameQuelle._Value;
        set
        {
            // The static Equals handles null on either side, so assigning the reference already
            // held, or null when null is held, leaves the wrapper untouched.
            if (!Equals(v_DatenbanknameQuelle._Value, value))
            {
                v_DatenbanknameQuelle._Value = value;
            }
        }
    }

    /// <summary>
    /// The wrapper keeps the referenced object and its Id. AddUpdateCommandParameters stores that
    /// Id in the column, not the object.
    /// </summary>
    public ReferenceByIdValue<Datenbankname> v_DatenbanknameQuelle { get; }

    /// <summary>
    /// Null means no value. UpdateFromXml maps an empty element to null rather than to false.
    /// </summary>
    public bool? DatumAnhängen
    {
        get => v_DatumAnhängen._Value;
        set => v_DatumAnhängen._Value = value;
    }

    public BooleanValue v_DatumAnhängen { get; }

    public bool? UhrzeitAnhängen
    {
        get => v_UhrzeitAnhängen._Value;
        set => v_UhrzeitAnhängen._Value = value;
    }

    public BooleanValue v_UhrzeitAnhängen { get; }

    public string Dateiname
    {
        get => v_Dateiname._Value;
        set => v_Dateiname._Value = value;
    }

    public StringValue v_Dateiname { get; }

    public bool? NurSelektierteDatenbank
    {
        get => v_NurSelektierteDatenbank._Value;
        set => v_NurSelektierteDatenbank._Value = value;
    }

    public BooleanValue v_NurSelektierteDatenbank { get; }

    public bool? AlleDatenbanken
    {
        get => v_AlleDatenbanken._Value;
        set => v_AlleDatenbanken._Value = value;
    }

    public BooleanValue v_AlleDatenbanken { get; }

    public Datenbankinstanz ImportierenIn
    {
        get => v_ImportierenIn._Value;
        set
        {
            // Same equality guard as DatenbanknameQuelle: the wrapper is written only when the
            // reference really changes.
            if (!Equals(v_ImportierenIn._Value, value))
            {
                v_ImportierenIn._Value = value;
            }
        }
    }

    public ReferenceByIdValue<Datenbankinstanz> v_ImportierenIn { get; }

    /// <summary>
    /// Cache for MöglicheDatenbanknamenZiel: null means not yet computed. RefreshDynamicValues sets
    /// it back to null.
    /// </summary>
    protected IList<string> möglicheDatenbanknamenZiel;
    public IList<string> MöglicheDatenbanknamenZiel
    {
        get
        {
            // A null result from GetMöglicheDatenbanknamenZiel is not cached, so it is computed
            // again on every read until it returns a list.
            if (möglicheDatenbanknamenZiel != null)
            {
                return möglicheDatenbanknamenZiel;
            }
            möglicheDatenbanknamenZiel = GetMöglicheDatenbanknamenZiel();
            return möglicheDatenbanknamenZiel;
        }
    }
    /// <summary>
    /// Called only through MöglicheDatenbanknamenZiel, which caches the list until
    /// RefreshDynamicValues clears it.
    /// </summary>
    public abstract IList<string> GetMöglicheDatenbanknamenZiel();
    public string DatenbanknameZiel
    {
        get => v_DatenbanknameZiel._Value;
        set => v_DatenbanknameZiel._Value = value;
    }

    public StringValue v_DatenbanknameZiel { get; }

    /// <summary>
    /// Stays null until v_ZugangsdatenQuelle is first read. IsAmended reads this field directly, so
    /// checking for changes neither creates nor loads the sub-object.
    /// </summary>
    protected ReferenceByIdValue<Datenbankzugangsdaten> zugangsdatenQuelle;
    public Datenbankzugangsdaten ZugangsdatenQuelle => v_ZugangsdatenQuelle._Value;
    public ReferenceByIdValue<Datenbankzugangsdaten> v_ZugangsdatenQuelle
    {
        get
        {
            if (zugangsdatenQuelle == null)
                zugangsdatenQuelle = new ReferenceByIdValue<Datenbankzugangsdaten>(this, nameof(ZugangsdatenQuelle), false);
            // When the wrapper is empty, it looks for a Datenbankzugangsdaten whose
            // ParameterFürDatenbanksicherungErstellenQuelle column equals this record's Id, and
            // composes a new one only if none is found. It assigns quietly, then calls
            // AssureUptoDate on every read, so even plain property reads can touch the database.
            if (zugangsdatenQuelle._Value == null)
                zugangsdatenQuelle.AssignValueQuietly(
                    ObjectByValueDeleteOthers<Datenbankzugangsdaten>(nameof(Datenbankzugangsdaten.ParameterFürDatenbanksicherungErstellenQuelle), Id)
                    ?? NewComposition<Datenbankzugangsdaten>(nameof(Datenbankzugangsdaten.ParameterFürDatenbanksicherungErstellenQuelle))
                );
            zugangsdatenQuelle._Value?.AssureUptoDate();
            return zugangsdatenQuelle;
        }
    }

    /// <summary>
    /// Same lazy scheme as zugangsdatenQuelle, but keyed by the
    /// ParameterFürDatenbanksicherungErstellenZiel back-reference, so source and target credentials
    /// never resolve to the same row through the same column.
    /// </summary>
    protected ReferenceByIdValue<Datenbankzugangsdaten> zugangsdatenZiel;
    public Datenbankzugangsdaten ZugangsdatenZiel => v_ZugangsdatenZiel._Value;
    public ReferenceByIdValue<Datenbankzugangsdaten> v_ZugangsdatenZiel
    {
        get
        {
            if (zugangsdatenZiel == null)
                zugangsdatenZiel = new ReferenceByIdValue<Datenbankzugangsdaten>(this, nameof(ZugangsdatenZiel), false);
            // Lookup by the Ziel back-reference equal to Id first, otherwise a newly composed
            // object, then AssureUptoDate on every read.
            if (zugangsdatenZiel._Value == null)
                zugangsdatenZiel.AssignValueQuietly(
                    ObjectByValueDeleteOthers<Datenbankzugangsdaten>(nameof(Datenbankzugangsdaten.ParameterFürDatenbanksicherungErstellenZiel), Id)
                    ?? NewComposition<Datenbankzugangsdaten>(nameof(Datenbankzugangsdaten.ParameterFürDatenbanksicherungErstellenZiel))
                );
            zugangsdatenZiel._Value?.AssureUptoDate();
            return zugangsdatenZiel;
        }
    }

    public override void OnAmended() 
    {
        // Only delegates; override point for reactions to a change.
        base.OnAmended();
    }

    public override bool IsAmended()
    {
        // It stops at the first change found, checking the base values first, then the eight
        // wrappers in declaration order, then the sub-objects.
        if (base.IsAmended())
            return true;

        bool? amended;
        if (v_DatenbanknameQuelle.IsAmended())
            return true;
        if (v_DatumAnhängen.IsAmended())
            return true;
        if (v_UhrzeitAnhängen.IsAmended())
            return true;
        if (v_Dateiname.IsAmended())
            return true;
        if (v_NurSelektierteDatenbank.IsAmended())
            return true;
        if (v_AlleDatenbanken.IsAmended())
            return true;
        if (v_ImportierenIn.IsAmended())
            return true;
        if (v_DatenbanknameZiel.IsAmended())
            return true;
        // Read through the backing fields, so a sub-object that was never accessed counts as
        // unchanged. GetValueOrDefault turns a null from either ?. into false.
        amended = zugangsdatenQuelle?._Value?.IsAmended();
        if (amended.GetValueOrDefault())
            return true;
        amended = zugangsdatenZiel?._Value?.IsAmended();
        if (amended.GetValueOrDefault())
            return true;
        return false;
    }

    public override void ReinitValues()
    {
        // Only the eight column wrappers are reinitialised. The sub-objects and the cached name
        // list keep their state.
        base.ReinitValues();
        v_DatenbanknameQuelle.Reinit();
        v_DatumAnhängen.Reinit();
        v_UhrzeitAnhängen.Reinit();
        v_Dateiname.Reinit();
        v_NurSelektierteDatenbank.Reinit();
        v_AlleDatenbanken.Reinit();
        v_ImportierenIn.Reinit();
        v_DatenbanknameZiel.Reinit();
    }

    public override void ResetTransientValues()
    {
        // Only delegates; this type adds no transient values of its own.
        base.ResetTransientValues();
    }

    protected override void WriteSingleValueCompositions()
    {
        base.WriteSingleValueCompositions();
        // Runs after the base write. Going through the properties may first create a sub-object,
        // so saving an owner also saves both sub-objects, new ones included.
        ZugangsdatenQuelle?.WriteToDatabase(false);
        ZugangsdatenZiel?.WriteToDatabase(false);
    }

    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        // Deletes both sub-objects after the base deletion. Reading the properties can create one
        // just to delete it.
        ZugangsdatenQuelle?.DeleteInDatabase();
        ZugangsdatenZiel?.DeleteInDatabase();
    }

    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        // Only the cache is cleared; the list is rebuilt on the next read of
        // MöglicheDatenbanknamenZiel.
        möglicheDatenbanknamenZiel = null;
    }

    /// <summary>
    /// The dictionary keys are the column names. A key that is absent leaves the current value as
    /// it is, while a key that is present, even with a null value, is assigned quietly.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("DatenbanknameQuelle"))
            v_DatenbanknameQuelle.AssignValueQuietly(value["DatenbanknameQuelle"], "DatenbanknameQuelle");
        if (value.ContainsKey("DatumAnhängen"))
            v_DatumAnhängen.AssignValueQuietly(value["DatumAnhängen"], "DatumAnhängen");
        if (value.ContainsKey("UhrzeitAnhängen"))
            v_UhrzeitAnhängen.AssignValueQuietly(value["UhrzeitAnhängen"], "UhrzeitAnhängen");
        if (value.ContainsKey("Dateiname"))
            v_Dateiname.AssignValueQuietly(value["Dateiname"], "Dateiname");
        if (value.ContainsKey("NurSelektierteDatenbank"))
            v_NurSelektierteDatenbank.AssignValueQuietly(value["NurSelektierteDatenbank"], "NurSelektierteDatenbank");
        if (value.ContainsKey("AlleDatenbanken"))
            v_AlleDatenbanken.AssignValueQuietly(value["AlleDatenbanken"], "AlleDatenbanken");
        if (value.ContainsKey("ImportierenIn"))
            v_ImportierenIn.AssignValueQuietly(value["ImportierenIn"], "ImportierenIn");
        if (value.ContainsKey("DatenbanknameZiel"))
            v_DatenbanknameZiel.AssignValueQuietly(value["DatenbanknameZiel"], "DatenbanknameZiel");
    }

    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        // One assignment per own column, in the same order and with the same names as the
        // parameters in AddUpdateCommandParameters, which must be kept in step with this list.
        AddUpdateAssignment(assignments, "DatenbanknameQuelle");
        AddUpdateAssignment(assignments, "DatumAnhängen");
        AddUpdateAssignment(assignments, "UhrzeitAnhängen");
        AddUpdateAssignment(assignments, "Dateiname");
        AddUpdateAssignment(assignments, "NurSelektierteDatenbank");
        AddUpdateAssignment(assignments, "AlleDatenbanken");
        AddUpdateAssignment(assignments, "ImportierenIn");
        AddUpdateAssignment(assignments, "DatenbanknameZiel");
    }

    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // Reference columns receive the wrapper's Id, not the referenced object, while the bool?
        // and string columns receive the raw values, nulls included.
        AddDbParameter(parameters, "DatenbanknameQuelle", v_DatenbanknameQuelle.Id);
        AddDbParameter(parameters, "DatumAnhängen", DatumAnhängen);
        AddDbParameter(parameters, "UhrzeitAnhängen", UhrzeitAnhängen);
        AddDbParameter(parameters, "Dateiname", Dateiname);
        AddDbParameter(parameters, "NurSelektierteDatenbank", NurSelektierteDatenbank);
        AddDbParameter(parameters, "AlleDatenbanken", AlleDatenbanken);
        AddDbParameter(parameters, "ImportierenIn", v_ImportierenIn.Id);
        AddDbParameter(parameters, "DatenbanknameZiel", DatenbanknameZiel);
    }

    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        // Quiet mode covers the whole loop and is ended in finally even when parsing throws.
        StartQuietMode();
        try
        {
            // Child elements are matched by name, and names not listed below, including
            // MöglicheDatenbanknamenZiel written by WriteXml, are ignored.
            foreach (XmlNode n in node.ChildNodes)
            {
                string value = n.InnerText;
                string referencedLoid = n.Attributes?["Loid"]?.Value;
                switch (n.Name)
                {
                    case "Loid":
                        // An empty element clears Loid. Otherwise the Guid constructor throws on
                        // malformed text. The new Loid is saved at once, before the remaining
                        // elements are applied.
                        Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                        UpdateObjectInDatabase();
                        break;
                    case nameof(DatenbanknameQuelle):
                        // A reference needs a Loid attribute: without one the result is null even
                        // when the element has text. With one, lookup is by Loid first and by Name
                        // matching the text second. For example, Loid="" with text "X" yields
                        // null.
                        DatenbanknameQuelle = string.IsNullOrEmpty(referencedLoid) ? null
                            : ObjectByValue<Datenbankname>(nameof(DatenbanknameQuelle.Loid), Guid.Parse(referencedLoid)) ?? ObjectByValue<Datenbankname>(nameof(DatenbanknameQuelle.Name), value);
                        break;
                    case nameof(DatumAnhängen):
                        // bool.Parse accepts "True" or "false" in any case and throws for anything
                        // else, such as "1". Empty text means null.
                        DatumAnhängen = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                        break;
                    case nameof(UhrzeitAnhängen):
                        UhrzeitAnhängen = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                        break;
                    case nameof(Dateiname):
                        Dateiname = value;
                        break;
                    case nameof(NurSelektierteDatenbank):
                        NurSelektierteDatenbank = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                        break;
                    case nameof(AlleDatenbanken):
                        AlleDatenbanken = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                        break;
                    case nameof(ImportierenIn):
                        // Same resolution as DatenbanknameQuelle, except that the fallback matches
                        // the Anzeige column instead of Name.
                        ImportierenIn = string.IsNullOrEmpty(referencedLoid) ? null
                            : ObjectByValue<Datenbankinstanz>(nameof(ImportierenIn.Loid), Guid.Parse(referencedLoid)) ?? ObjectByValue<Datenbankinstanz>(nameof(ImportierenIn.Anzeige), value);
                        break;
                    case nameof(DatenbanknameZiel):
                        DatenbanknameZiel = value;
                        break;
                    case "ZugangsdatenQuelle":
                        // Every child node updates the sub-object found through the Quelle
                        // back-reference or a newly composed one. It then sets the back-reference
                        // and saves, so each node is applied and written on its own.
                        foreach (XmlNode n0 in n.ChildNodes)
                        {
                            Datenbankzugangsdaten comp = ObjectByValue<Datenbankzugangsdaten>("ParameterFürDatenbanksicherungErstellenQuelle", Id)
                                ?? NewComposition<Datenbankzugangsdaten>("ParameterFürDatenbanksicherungErstellenQuelle");
                            comp.UpdateFromXml(n0);
                            comp.ParameterFürDatenbanksicherungErstellenQuelle = this as ParameterFürDatenbanksicherungErstellen;
                            comp.UpdateObjectInDatabase();
                        }
                        break;
                    case "ZugangsdatenZiel":
                        // Same handling as ZugangsdatenQuelle, keyed by the Ziel back-reference.
                        foreach (XmlNode n0 in n.ChildNodes)
                        {
                            Datenbankzugangsdaten comp = ObjectByValue<Datenbankzugangsdaten>("ParameterFürDatenbanksicherungErstellenZiel", Id)
                                ?? NewComposition<Datenbankzugangsdaten>("ParameterFürDatenbanksicherungErstellenZiel");
                            comp.UpdateFromXml(n0);
                            comp.ParameterFürDatenbanksicherungErstellenZiel = this as ParameterFürDatenbanksicherungErstellen;
                            comp.UpdateObjectInDatabase();
                        }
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
        // Elements are written in declaration order. WriteElement receives the referenced objects
        // themselves for the two references.
        writer.WriteElement("DatenbanknameQuelle", DatenbanknameQuelle);
        writer.WriteElement("DatumAnhängen", DatumAnhängen);
        writer.WriteElement("UhrzeitAnhängen", UhrzeitAnhängen);
        writer.WriteElement("Dateiname", Dateiname);
        writer.WriteElement("NurSelektierteDatenbank", NurSelektierteDatenbank);
        writer.WriteElement("AlleDatenbanken", AlleDatenbanken);
        writer.WriteElement("ImportierenIn", ImportierenIn);
        // Reading the property may compute and cache the list. Null entries are dropped and the
        // rest are joined with ToCommaSeparatedString. UpdateFromXml does not read this element
        // back.
        writer.WriteElement("MöglicheDatenbanknamenZiel", MöglicheDatenbanknamenZiel?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
        writer.WriteElement("DatenbanknameZiel", DatenbanknameZiel);
        // The sub-objects are nested last. Reading them may create them, as with the other
        // composition accessors.
        writer.IncludeElement("ZugangsdatenQuelle", ZugangsdatenQuelle);
        writer.IncludeElement("ZugangsdatenZiel", ZugangsdatenZiel);
    }

    public DataObjects.ParameterFürDatenbanksicherungErstellen ToDataObject()
    {
        var result = new DataObjects.ParameterFürDatenbanksicherungErstellen()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey
                    };
        // References and sub-objects are reduced to their Loids, so the data object holds no
        // object graph.
        result.DatenbanknameQuelle = DatenbanknameQuelle?.Loid;
        result.DatumAnhängen = DatumAnhängen;
        result.UhrzeitAnhängen = UhrzeitAnhängen;
        result.Dateiname = Dateiname;
        result.NurSelektierteDatenbank = NurSelektierteDatenbank;
        result.AlleDatenbanken = AlleDatenbanken;
        result.ImportierenIn = ImportierenIn?.Loid;
        // Copies the cached list into a new list without null entries, so changing the data
        // object's list leaves the cache unchanged.
        result.MöglicheDatenbanknamenZiel = MöglicheDatenbanknamenZiel?.Where(x => x != null).Select(x => x).ToList();
        result.DatenbanknameZiel = DatenbanknameZiel;
        result.ZugangsdatenQuelle = ZugangsdatenQuelle?.Loid;
        result.ZugangsdatenZiel = ZugangsdatenZiel?.Loid;
                                    return result;
    }

    /// <summary>
    /// Id and SortKey are not taken from the data object. The reference Loids are resolved with
    /// ObjectByLoid, while the sub-objects and the computed list are not restored here.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.ParameterFürDatenbanksicherungErstellen from)
    {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;
        DatenbanknameQuelle = ObjectByLoid<Datenbankname>(from.DatenbanknameQuelle);
        DatumAnhängen = from.DatumAnhängen;
        UhrzeitAnhängen = from.UhrzeitAnhängen;
        Dateiname = from.Dateiname;
        NurSelektierteDatenbank = from.NurSelektierteDatenbank;
        AlleDatenbanken = from.AlleDatenbanken;
        ImportierenIn = ObjectByLoid<Datenbankinstanz>(from.ImportierenIn);
        DatenbanknameZiel = from.DatenbanknameZiel;
    }

    /// <summary>
    /// Human-readable entity name, distinct from the table name.
    /// </summary>
    public override string EntityName => "Parameter für Datenbanksicherung erstellen";

    public static readonly string TableName = "ParameterFürDatenbanksicherungErstellen";
    /// <summary>
    /// The order here sets the column order in GetColumnNamesAsString and so in the select built by
    /// AllObjects. The sub-objects and the computed list are not columns.
    /// </summary>
    public static readonly string[] ColumnNames =
    [
        nameof(Id),
        nameof(Loid),
        nameof(CreatedOn),
        nameof(UpdatedOn),
        nameof(SortKey),
        nameof(DatenbanknameQuelle),
        nameof(DatumAnhängen),
        nameof(UhrzeitAnhängen),
        nameof(Dateiname),
        nameof(NurSelektierteDatenbank),
        nameof(AlleDatenbanken),
        nameof(ImportierenIn),
        nameof(DatenbanknameZiel),
    ];
    /// <summary>
    /// A separate array with the same entries as ColumnNames.
    /// </summary>
    public static readonly string[] AllColumnNames = [.. ColumnNames];
    /// <summary>
    /// The two properties handled as owned sub-objects rather than columns.
    /// </summary>
    public static readonly string[] CompositionPropertyNames =
    [
        nameof(ZugangsdatenQuelle),
        nameof(ZugangsdatenZiel),
    ];
    public static readonly string IdentifyingAttributeName = "";
    /// <summary>
    /// Quotes each column in brackets behind the given alias. For example, prefix "x" yields
    /// x.[Id], x.[Loid] and so on, joined by ToCommaSeparatedString.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    public static ParameterFürDatenbanksicherungErstellen NewObject() => Object.NewObject<ParameterFürDatenbanksicherungErstellen>();
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = default(string), object inverseAttributeTarget = default(object))
    {
        // A target that is not an Object gives a null id, so the filter then searches for null in
        // the named column.
        int? id = (inverseAttributeTarget as Object)?.Id;
        // An empty name returns all records; otherwise only records whose named column equals the
        // target's Id.
        var objects = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id);
        // Records without an Id are skipped. Each key joins ToString with the technical Id string,
        // and ToDictionary throws ArgumentException if two records produce the same key.
        return objects
            .Where(x => x.Id != null)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }
    /// <summary>
    /// Delegates to the generic base lookup for this concrete type.
    /// </summary>
    public static IList<ParameterFürDatenbanksicherungErstellen> AllObjects(DatabaseSettings settings = default)
        => Object.AllObjects<ParameterFürDatenbanksicherungErstellen>(settings);
    /// <summary>
    /// Returns at most 10 rows, ordered by UpdatedOn and then Id ascending. Both string arguments
    /// are pasted into the SQL text as they are, and because conditions follow "1=1", each must
    /// bring its own leading "and". The knownUpTo pair becomes an extra condition on alias x
    /// through GetKnownUpToSqlCondition.
    /// </summary>
    public static IList<ParameterFürDatenbanksicherungErstellen> AllObjects
        (
            string additionalJoins,
            string additionalConditions,
            DateTime? knownUpTo,
            int? knownUpToId
        )
        => ObjectsUsingSql<ParameterFürDatenbanksicherungErstellen>
        (
$@"select top 10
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
    x.Id asc"
        );
    /// <summary>
    /// Typed shortcuts over the generic Object lookups, fixed to
    /// ParameterFürDatenbanksicherungErstellen.
    /// </summary>
    public static ParameterFürDatenbanksicherungErstellen ObjectById(int? id, DatabaseSettings settings = default)
        => Object.ObjectById<ParameterFürDatenbanksicherungErstellen>(id, settings);
    public static ParameterFürDatenbanksicherungErstellen ObjectByLoid(Guid? loid, DatabaseSettings settings = default)
        => Object.ObjectByLoid<ParameterFürDatenbanksicherungErstellen>(loid, settings);
    public static ParameterFürDatenbanksicherungErstellen OwnObject()
        => Object.OwnObject<ParameterFürDatenbanksicherungErstellen>();
    /// <summary>
    /// One overload per column type lets the compiler choose the typed generic filter. An int?
    /// argument, as in KeyIdMap, takes the int? overload.
    /// </summary>
    public static IList<ParameterFürDatenbanksicherungErstellen> ObjectsByValue(string columnName, bool? value)
        => ObjectsByValue<ParameterFürDatenbanksicherungErstellen>(columnName, value);
    public static IList<ParameterFürDatenbanksicherungErstellen> ObjectsByValue(string columnName, Guid? value)
        => ObjectsByValue<ParameterFürDatenbanksicherungErstellen>(columnName, value);
    public static IList<ParameterFürDatenbanksicherungErstellen> ObjectsByValue(string columnName, DateTime? value)
        => ObjectsByValue<ParameterFürDatenbanksicherungErstellen>(columnName, value);
    public static IList<ParameterFürDatenbanksicherungErstellen> ObjectsByValue(string columnName, int? value)
        => ObjectsByValue<ParameterFürDatenbanksicherungErstellen>(columnName, value);
    public static IList<ParameterFürDatenbanksicherungErstellen> ObjectsByValue(string columnName, decimal? value)
        => ObjectsByValue<ParameterFürDatenbanksicherungErstellen>(columnName, value);
    public static IList<ParameterFürDatenbanksicherungErstellen> ObjectsByValue(string columnName, string value)
        => ObjectsByValue<ParameterFürDatenbanksicherungErstellen>(columnName, value);
    /// <summary>
    /// Runs caller-supplied SQL and maps the rows to this type.
    /// </summary>
    public static IList<ParameterFürDatenbanksicherungErstellen> ObjectsUsingSql(string sql, DatabaseSettings settings = default)
        => Object.ObjectsUsingSql<ParameterFürDatenbanksicherungErstellen>(sql, settings);
    /// <summary>
    /// A value that is not a string becomes null through "as" before it reaches the LIKE condition.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
        => BuildSelectStatement(typeof(ParameterFürDatenbanksicherungErstellen), new SqlHelper.LikeCondition(columnName, value as string), false);
    public static string BuildSelectStatement(string columnName, object value)
        => BuildSelectStatement(typeof(ParameterFürDatenbanksicherungErstellen), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value), false);
    /// <summary>
    /// Passes the default OrderByColumn, so no ordering is requested.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
        => BuildSelectStatement(typeof(ParameterFürDatenbanksicherungErstellen), condition, default(SqlHelper.OrderByColumn), false);
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
        => BuildSelectStatement(typeof(ParameterFürDatenbanksicherungErstellen), condition, orderByColumns, default(string), false);
    /// <summary>
    /// A single order column is wrapped in a one-element array, and a default one becomes a null
    /// list.
    /// </summary>
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
        => BuildSelectStatement(typeof(ParameterFürDatenbanksicherungErstellen), condition, (IList<SqlHelper.OrderByColumn>)(orderByColumns == default ? default : new SqlHelper.OrderByColumn[] { orderByColumns }), name, false);
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
        => BuildSelectStatement(typeof(ParameterFürDatenbanksicherungErstellen), condition, orderByColumns, default(string), false);
    public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
        => BuildSelectStatement(typeof(ParameterFürDatenbanksicherungErstellen), condition, orderByColumns, tableNameInSql, false);

}
