/*
 * Maps a ticket to the "Ticket" table, to XML and to a flat data object, and holds its attribute
 * values in per-attribute value objects (v_...) that the public properties read and write.
 * Persistence runs through base-class hooks: UpdateObjectFromPersistentValues fills values from a
 * column dictionary, and AddUpdateAssignments plus AddUpdateCommandParameters supply the columns
 * and parameters for an update. MöglicheLösungen, Ereignisse, Hintergrundfarbe and Gesamtaufwand
 * are computed by abstract methods, cached in fields, and dropped again by RefreshDynamicValues.
 * Bulk assignments (DeepCopyFrom, DeepLoad, UpdateFromXml) run between StartQuietMode and
 * StopQuietMode, with the stop in a finally block. Static members wrap the generic queries of
 * Object for the Ticket type.
 */
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects;

#nullable enable

public abstract class TicketBase : Object
{
    public override string DbTableName
    {
        get => "Ticket";
    }

    /// <summary>
    /// Caches for the computed list and transient properties; null means "not computed yet", so a
    /// getter that returns null is called again on the next read.
    /// </summary>
    protected IList<Lösung>? möglicheLösungen = null;
    protected IList<Ereignis>? ereignisse = null;
    protected string? hintergrundfarbe = null;
    protected int? gesamtaufwand = null;

    /// <summary>
    /// The merge, split and open-ticket operations are left to the implementing class; the string
    /// results go back to the caller unchanged.
    /// </summary>
    public abstract bool TicketZusammenführen_PrepareParameter(IObjectAdministration admin, ParameterFürTicketzusammenführung parameter);
    public abstract string? TicketZusammenführen(IObjectAdministration admin, ParameterFürTicketzusammenführung parameter);
    public abstract string? TicketSplitten(IObjectAdministration admin);
    public abstract string? ElternTicketÖffnen(IObjectAdministration admin);
    public abstract string? ZugehörigesTicketÖffnen(IObjectAdministration admin);
    /// <summary>
    /// These four getters fill the caches above and are called only when the matching cache field
    /// is null.
    /// </summary>
    public abstract IList<Lösung>? GetMöglicheLösungen();
    public abstract IList<Ereignis>? GetEreignisse();
    public abstract string? GetHintergrundfarbe();
    public abstract int? GetGesamtaufwand();

    public override string? ToString()
    {
        // Uses Nummer as the display text, which also feeds progress messages and log entries
        // elsewhere in this class; without a Nummer it falls back to the base text.
        return Nummer == null ? base.ToString() : Nummer.ToString();
    }

    public override Object? AddObjectFor(string attributeName)
    {
        // Creates a new entry for a list attribute: a plain Lösung for "MöglicheLösungen", or an
        // Ereignis created as a composition with "Ticket" passed along; any other name yields
        // null.
        return attributeName switch
        {
            "MöglicheLösungen" => NewObject<Lösung>(),
            "Ereignisse" => NewComposition<Ereignis>("Ticket"),
            _ => null,
        };
    }

    public virtual string? EreignisAusEreignisseÖffnen(IObjectAdministration admin)
    {
        // Acts on the admin's "Ereignisse" table and returns null as its string result.
        admin.ActivateSelectedRow("Ereignisse");
        return null;
    }

    public virtual string? EreignisInEreignisseAnlegen(IObjectAdministration admin, ParameterFürNeueEreignisse parameter)
    {
        admin.AddRow("Ereignisse");
        return null;
    }

    public int GetCompositionObjectsCount()
    {
        int result = 1;
        return result;
    }
                                
    /// <summary>
    /// Copies every persistent attribute of this level from source after the base copy; with a null
    /// source each of them ends up null. The progress message is the source's ToString, so its
    /// Nummer when set.
    /// </summary>
    public virtual void DeepCopyFrom(Ticket? source, ProgressObserver? progressObserver = null)
    {
        progressObserver?.IncrementCountAndUpdateMessage($"{source}");

        base.DeepCopyFrom(source);
        // Quiet mode covers only the assignments, and the finally block ends it even if an
        // assignment throws.
        StartQuietMode();
        try
        {
            // Reference attributes are copied as the same object instances, not as copies of the
            // referenced objects.
            Nummer = source?.Nummer;
            Titel = source?.Titel;
            Organisation = source?.Organisation;
            Lösung = source?.Lösung;
            Dringlichkeit = source?.Dringlichkeit;
            Abrechenbarkeit = source?.Abrechenbarkeit;
            TabellenfokusEreignis = source?.TabellenfokusEreignis;
            HatHandlungsbedarf = source?.HatHandlungsbedarf;
            ZeitpunktDesLetztenEreignisses = source?.ZeitpunktDesLetztenEreignisses;
            ZusammengeführtMit = source?.ZusammengeführtMit;
            GesplittetMit = source?.GesplittetMit;
            Kunde = source?.Kunde;
            Aufschlag = source?.Aufschlag;
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Reads every persistent property once, with the results discarded, so each value object
    /// resolves its value while quiet mode is on.
    /// </summary>
    public override void DeepLoad()
    {
        var startTime = DateTime.Now;

        base.DeepLoad();
        StartQuietMode();
        try
        {
            _ = Id;
            _ = Loid;
            _ = CreatedOn;
            _ = UpdatedOn;
            _ = SortKey;
            _ = Nummer;
            _ = Titel;
            _ = Organisation;
            _ = Lösung;
            _ = Dringlichkeit;
            _ = Abrechenbarkeit;
            _ = TabellenfokusEreignis;
            _ = HatHandlungsbedarf;
            _ = ZeitpunktDesLetztenEreignisses;
            _ = ZusammengeführtMit;
            _ = GesplittetMit;
            _ = Kunde;
            _ = Aufschlag;
        }
        finally
        {
            // Runs in finally, so the duration since startTime is logged with the ticket's text
            // even when a read throws.
            StopQuietMode();
            Log.LogDuration(MethodBase.GetCurrentMethod(), startTime, ToString());
        }
    }

    /// <summary>
    /// Each value object gets this object as owner and the attribute name that the persistence, XML
    /// and update code below use as its key.
    /// </summary>
    protected TicketBase() : base()
    {
        v_Nummer = new StringValue(this, "Nummer");
        v_Titel = new StringValue(this, "Titel");
        v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
        v_Lösung = new ReferenceByIdValue<Lösung>(this, "Lösung", false);
        v_Dringlichkeit = new ReferenceByIdValue<Dringlichkeit>(this, "Dringlichkeit", false);
        v_Abrechenbarkeit = new ReferenceByIdValue<Abrechenbarkeit>(this, "Abrechenbarkeit", false);
        v_TabellenfokusEreignis = new ReferenceByIdValue<Ereignis>(this, "TabellenfokusEreignis", false);
        v_HatHandlungsbedarf = new BooleanValue(this, "HatHandlungsbedarf");
        v_ZeitpunktDesLetztenEreignisses = new InstantValue(this, "ZeitpunktDesLetztenEreignisses");
        v_ZusammengeführtMit = new ReferenceByIdValue<Ticket>(this, "ZusammengeführtMit", false);
        v_GesplittetMit = new ReferenceByIdValue<Ticket>(this, "GesplittetMit", false);
        v_Kunde = new ReferenceByIdValue<Kunde>(this, "Kunde", false);
        v_Aufschlag = new BooleanValue(this, "Aufschlag");
    }

    #region Properties for simple attributes
    /// <summary>
    /// The setters of plain string, boolean and instant attributes assign unconditionally, while
    /// reference setters first compare with Equals and skip an equal value.
    /// </summary>
    public string? Nummer
    {
        get => v_Nummer._Value;
        set { v_Nummer._Value = value; }
    }
    
    public StringValue v_Nummer
    {
        get;
    }
    
    public string? Titel
    {
        get => v_Titel._Value;
        set { v_Titel._Value = value; }
    }
    
    public StringValue v_Titel
    {
        get;
    }
    #endregion

    #region Properties for reference attributes
    public Organisation? Organisation
    {
        get => v_Organisation._Value;
        // Leaves the value object alone when the new reference equals the current one.
        set { if (!Equals(v_Organisation._Value, value)) v_Organisation._Value = value; }
    }
    
    public ReferenceByIdValue<Organisation> v_Organisation
    {
        get;
    }
     #endregion

    #region Properties for select attributes
    public IList<Lösung>? MöglicheLösungen
    {
        get
        {
            // Loads the list through GetMöglicheLösungen on first use; UpdateFromXml resolves
            // Lösung against this list rather than querying the database.
            return möglicheLösungen ?? (möglicheLösungen = GetMöglicheLösungen());
        }
    }
    
    public Lösung? Lösung
    {
        get => v_Lösung._Value;
        set { if (!Equals(v_Lösung._Value, value)) v_Lösung._Value = value; }
    }
    
    public ReferenceByIdValue<Lösung> v_Lösung
    {
        get;
    }
    
    public Dringlichkeit? Dringlichkeit
    {
        get => v_Dringlichkeit._Value;
        set { if (!Equals(v_Dringlichkeit._Value, value)) v_Dringlichkeit._Value = value; }
    }
    
    public ReferenceByIdValue<Dringlichkeit> v_Dringlichkeit
    {
        get;
    }
    
    public Abrechenbarkeit? Abrechenbarkeit
    {
        get => v_Abrechenbarkeit._Value;
        set { if (!Equals(v_Abrechenbarkeit._Value, value)) v_Abrechenbarkeit._Value = value; }
    }
    
    public ReferenceByIdValue<Abrechenbarkeit> v_Abrechenbarkeit
    {
        get;
    }
     #endregion

    #region Properties for composition attributes
    public IList<Ereignis>? Ereignisse
    {
        get
        {
            // Loads the composed Ereignis list on first use; DeleteCompositions and WriteXml go
            // through this property, so they can trigger that load.
            return ereignisse ?? (ereignisse = GetEreignisse());
        }
    }
         #endregion

    #region Properties for link attributes
    public Ereignis? TabellenfokusEreignis
    {
        get => v_TabellenfokusEreignis._Value;
        set { if (!Equals(v_TabellenfokusEreignis._Value, value)) v_TabellenfokusEreignis._Value = value; }
    }
    
    public ReferenceByIdValue<Ereignis> v_TabellenfokusEreignis
    {
        get;
    }
     #endregion

    #region Properties for boolean attributes
    public bool? HatHandlungsbedarf
    {
        get => v_HatHandlungsbedarf._Value;
        set { v_HatHandlungsbedarf._Value = value; }
    }
    
    public BooleanValue v_HatHandlungsbedarf
    {
        get;
    }
    #endregion

    #region Properties for instant attributes
    public DateTime? ZeitpunktDesLetztenEreignisses
    {
        get => v_ZeitpunktDesLetztenEreignisses._Value;
        set { v_ZeitpunktDesLetztenEreignisses._Value = value; }
    }
    
    public InstantValue v_ZeitpunktDesLetztenEreignisses
    {
        get;
    }
     #endregion

    #region Properties for single attributes
    public Ticket? ZusammengeführtMit
    {
        get => v_ZusammengeführtMit._Value;
        set { if (!Equals(v_ZusammengeführtMit._Value, value)) v_ZusammengeführtMit._Value = value; }
    }
    
    public ReferenceByIdValue<Ticket> v_ZusammengeführtMit
    {
        get;
    }
     #endregion

    #region Properties for single attributes
    public Ticket? GesplittetMit
    {
        get => v_GesplittetMit._Value;
        set { if (!Equals(v_GesplittetMit._Value, value)) v_GesplittetMit._Value = value; }
    }
    
    public ReferenceByIdValue<Ticket> v_GesplittetMit
    {
        get;
    }
    #endregion

    #region Properties for transient attributes
    /// <summary>
    /// Not persisted: computed on first read and cached until RefreshDynamicValues resets it.
    /// </summary>
    public string? Hintergrundfarbe
    {
        get
        {
            if (hintergrundfarbe != null)
                return hintergrundfarbe;

            hintergrundfarbe = GetHintergrundfarbe();
            return hintergrundfarbe;
        }
    }
    
    /// <summary>
    /// Same caching as Hintergrundfarbe; a null result is not cached and is computed again on the
    /// next read.
    /// </summary>
    public int? Gesamtaufwand
    {
        get
        {
            if (gesamtaufwand != null)
                return gesamtaufwand;

            gesamtaufwand = GetGesamtaufwand();
            return gesamtaufwand;
        }
    }
    #endregion

    #region Properties for single attributes
    public Kunde? Kunde
    {
        get => v_Kunde._Value;
        set { if (!Equals(v_Kunde._Value, value)) v_Kunde._Value = value; }
    }
    
    public ReferenceByIdValue<Kunde> v_Kunde
    {
        get;
    }
     #endregion

    #region Properties for boolean attributes
    public bool? Aufschlag
    {
        get => v_Aufschlag._Value;
        set { v_Aufschlag._Value = value; }
    }
    
    public BooleanValue v_Aufschlag
    {
        get;
    }
    #endregion

    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Returns true as soon as the base or any single value object reports a change, checking them
    /// in declaration order; only if none does is the result false.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended()) return true;



        if (v_Nummer.IsAmended()) return true;

        if (v_Titel.IsAmended()) return true;

        if (v_Organisation.IsAmended()) return true;

        if (v_Lösung.IsAmended()) return true;

        if (v_Dringlichkeit.IsAmended()) return true;

        if (v_Abrechenbarkeit.IsAmended()) return true;

        if (v_TabellenfokusEreignis.IsAmended()) return true;

        if (v_HatHandlungsbedarf.IsAmended()) return true;

        if (v_ZeitpunktDesLetztenEreignisses.IsAmended()) return true;

        if (v_ZusammengeführtMit.IsAmended()) return true;

        if (v_GesplittetMit.IsAmended()) return true;

        if (v_Kunde.IsAmended()) return true;

        if (v_Aufschlag.IsAmended()) return true;

        return false;
    }

    /// <summary>
    /// Resets every value object after the base values; the cached lists and transient fields are
    /// not touched here.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        v_Nummer.Reinit();
        v_Titel.Reinit();
        v_Organisation.Reinit();
        v_Lösung.Reinit();
        v_Dringlichkeit.Reinit();
        v_Abrechenbarkeit.Reinit();
        v_TabellenfokusEreignis.Reinit();
        v_HatHandlungsbedarf.Reinit();
        v_ZeitpunktDesLetztenEreignisses.Reinit();
        v_ZusammengeführtMit.Reinit();
        v_GesplittetMit.Reinit();
        v_Kunde.Reinit();
        v_Aufschlag.Reinit();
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
    /// Deletes each composed Ereignis in the database after the base compositions; reading
    /// Ereignisse here may first load the list.
    /// </summary>
    protected override void DeleteCompositions()
    {
        base.DeleteCompositions();
        if (Ereignisse != null) foreach (Ereignis x in Ereignisse) x.DeleteInDatabase();

    }

    /// <summary>
    /// Clears all four caches so that the next read of MöglicheLösungen, Ereignisse,
    /// Hintergrundfarbe or Gesamtaufwand asks the abstract getters again.
    /// </summary>
    protected override void RefreshDynamicValues()
    {
        base.RefreshDynamicValues();
        möglicheLösungen = null;
        ereignisse = null;
        hintergrundfarbe = null;
        gesamtaufwand = null;
    }

    /// <summary>
    /// Only keys present in the dictionary are assigned; attributes whose column is missing keep
    /// their current values. The assignment goes through AssignValueQuietly with the attribute
    /// name, not through the property setters.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("Nummer"))
            v_Nummer.AssignValueQuietly(value["Nummer"], "Nummer");

        if (value.ContainsKey("Titel"))
            v_Titel.AssignValueQuietly(value["Titel"], "Titel");

        if (value.ContainsKey("Organisation"))
            v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");

        if (value.ContainsKey("Lösung"))
            v_Lösung.AssignValueQuietly(value["Lösung"], "Lösung");

        if (value.ContainsKey("Dringlichkeit"))
            v_Dringlichkeit.AssignValueQuietly(value["Dringlichkeit"], "Dringlichkeit");

        if (value.ContainsKey("Abrechenbarkeit"))
            v_Abrechenbarkeit.AssignValueQuietly(value["Abrechenbarkeit"], "Abrechenbarkeit");

        if (value.ContainsKey("TabellenfokusEreignis"))
            v_TabellenfokusEreignis.AssignValueQuietly(value["TabellenfokusEreignis"], "TabellenfokusEreignis");

        if (value.ContainsKey("HatHandlungsbedarf"))
            v_HatHandlungsbedarf.AssignValueQuietly(value["HatHandlungsbedarf"], "HatHandlungsbedarf");

        if (value.ContainsKey("ZeitpunktDesLetztenEreignisses"))
            v_ZeitpunktDesLetztenEreignisses.AssignValueQuietly(value["ZeitpunktDesLetztenEreignisses"], "ZeitpunktDesLetztenEreignisses");

        if (value.ContainsKey("ZusammengeführtMit"))
            v_ZusammengeführtMit.AssignValueQuietly(value["ZusammengeführtMit"], "ZusammengeführtMit");

        if (value.ContainsKey("GesplittetMit"))
            v_GesplittetMit.AssignValueQuietly(value["GesplittetMit"], "GesplittetMit");

        if (value.ContainsKey("Kunde"))
            v_Kunde.AssignValueQuietly(value["Kunde"], "Kunde");

        if (value.ContainsKey("Aufschlag"))
            v_Aufschlag.AssignValueQuietly(value["Aufschlag"], "Aufschlag");

    }

    /// <summary>
    /// Adds the same thirteen column names, in the same order, as AddUpdateCommandParameters and
    /// the tail of ColumnNames; a new persistent attribute must go into all three.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "Nummer");
        AddUpdateAssignment(assignments, "Titel");
        AddUpdateAssignment(assignments, "Organisation");
        AddUpdateAssignment(assignments, "Lösung");
        AddUpdateAssignment(assignments, "Dringlichkeit");
        AddUpdateAssignment(assignments, "Abrechenbarkeit");
        AddUpdateAssignment(assignments, "TabellenfokusEreignis");
        AddUpdateAssignment(assignments, "HatHandlungsbedarf");
        AddUpdateAssignment(assignments, "ZeitpunktDesLetztenEreignisses");
        AddUpdateAssignment(assignments, "ZusammengeführtMit");
        AddUpdateAssignment(assignments, "GesplittetMit");
        AddUpdateAssignment(assignments, "Kunde");
        AddUpdateAssignment(assignments, "Aufschlag");
    }

    /// <summary>
    /// Plain attributes pass their values, while references pass the Id of their value object, so
    /// the database columns hold numeric ids rather than Loids.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        AddDbParameter(parameters, "Nummer", Nummer);
        AddDbParameter(parameters, "Titel", Titel);
        AddDbParameter(parameters, "Organisation", v_Organisation.Id);
        AddDbParameter(parameters, "Lösung", v_Lösung.Id);
        AddDbParameter(parameters, "Dringlichkeit", v_Dringlichkeit.Id);
        AddDbParameter(parameters, "Abrechenbarkeit", v_Abrechenbarkeit.Id);
        AddDbParameter(parameters, "TabellenfokusEreignis", v_TabellenfokusEreignis.Id);
        AddDbParameter(parameters, "HatHandlungsbedarf", HatHandlungsbedarf);
        AddDbParameter(parameters, "ZeitpunktDesLetztenEreignisses", ZeitpunktDesLetztenEreignisses);
        AddDbParameter(parameters, "ZusammengeführtMit", v_ZusammengeführtMit.Id);
        AddDbParameter(parameters, "GesplittetMit", v_GesplittetMit.Id);
        AddDbParameter(parameters, "Kunde", v_Kunde.Id);
        AddDbParameter(parameters, "Aufschlag", Aufschlag);
    }

    /// <summary>
    /// Reads child elements by name and ignores unknown ones, including MöglicheLösungen,
    /// Ereignisse, Hintergrundfarbe and Gesamtaufwand, which WriteXml writes.
    /// </summary>
    public override void UpdateFromXml(XmlNode? node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            // The return still passes through finally, so quiet mode is ended even for a null
            // node.
            if (node == null) return;
            foreach (XmlNode x in node.ChildNodes)
            {
                var innerText = x.InnerText;
                // References are resolved by this Loid attribute first, with the element text as
                // fallback; an empty or missing attribute makes the reference null even when the
                // text is set.
                var loidAttribute = x.Attributes?["Loid"]?.Value;
                switch (x.Name)
                {
                    case "Loid":
                        Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : null;
                        // Writes to the database as soon as the Loid element is read, so elements
                        // that come before it are part of that write and later ones are not.
                        WriteToDatabase();
                        break;
                    case "Nummer":
                        Nummer = innerText;
                        break;
                    case "Titel":
                        Titel = innerText;
                        break;
                    case "Organisation":
                        // Example: with Loid attribute present but no Organisation with that Loid,
                        // the lookup tries the Kurzform column with the element text; if both fail
                        // the reference is null. Guid.Parse throws FormatException on a malformed
                        // attribute.
                        Organisation = !string.IsNullOrEmpty(loidAttribute) ?
                            ObjectByValue<Organisation>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Organisation>("Kurzform", innerText) :
                            null;
                        break;
                    case "Lösung":
                        // Searches only the cached MöglicheLösungen list, first by Loid, then by
                        // Name; if the list is null the result is null.
                        Lösung = !string.IsNullOrEmpty(loidAttribute) ?
                            MöglicheLösungen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? MöglicheLösungen?.FirstOrDefault(x => Equals(x.Name, innerText)) :
                            null;
                        break;
                    case "Dringlichkeit":
                        Dringlichkeit = !string.IsNullOrEmpty(loidAttribute) ?
                            ObjectByValue<Dringlichkeit>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Dringlichkeit>("Bezeichnung", innerText) :
                            null;
                        break;
                    case "Abrechenbarkeit":
                        Abrechenbarkeit = !string.IsNullOrEmpty(loidAttribute) ?
                            ObjectByValue<Abrechenbarkeit>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Abrechenbarkeit>("Bezeichnung", innerText) :
                            null;
                        break;
                    case "TabellenfokusEreignis":
                        // An Ereignis falls back to its Anzeige column, Dringlichkeit and
                        // Abrechenbarkeit to Bezeichnung.
                        TabellenfokusEreignis = !string.IsNullOrEmpty(loidAttribute) ?
                            ObjectByValue<Ereignis>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Ereignis>("Anzeige", innerText) :
                            null;
                        break;
                    case "HatHandlungsbedarf":
                        // Empty text gives null; bool.Parse accepts "True" or "False" in any case
                        // and throws on anything else.
                        HatHandlungsbedarf = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null;
                        break;
                    case "ZeitpunktDesLetztenEreignisses":
                        // Parsed with the invariant culture, so the text must use the invariant
                        // date format that does not depend on the machine settings.
                        ZeitpunktDesLetztenEreignisses = !string.IsNullOrEmpty(innerText) ? DateTime.Parse(innerText, CultureInfo.InvariantCulture) : null;
                        break;
                    case "ZusammengeführtMit":
                        // Tickets fall back to the Nummer column, the same attribute as
                        // IdentifyingAttributeName.
                        ZusammengeführtMit = !string.IsNullOrEmpty(loidAttribute) ?
                            ObjectByValue<Ticket>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Ticket>("Nummer", innerText) :
                            null;
                        break;
                    case "GesplittetMit":
                        GesplittetMit = !string.IsNullOrEmpty(loidAttribute) ?
                            ObjectByValue<Ticket>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Ticket>("Nummer", innerText) :
                            null;
                        break;
                    case "Kunde":
                        Kunde = !string.IsNullOrEmpty(loidAttribute) ?
                            ObjectByValue<Kunde>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Kunde>("Name", innerText) :
                            null;
                        break;
                    case "Aufschlag":
                        Aufschlag = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : null;
                        break;
                }
            }
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Writes the base elements, then this level's attributes in declaration order; reading
    /// MöglicheLösungen, Ereignisse, Hintergrundfarbe and Gesamtaufwand here can trigger their lazy
    /// computation.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("Nummer", Nummer);
        writer.WriteElement("Titel", Titel);
        writer.WriteElement("Organisation", Organisation);
        writer.WriteElement("MöglicheLösungen", MöglicheLösungen?.Select(x => (Object)x)?.ToArray());
        writer.WriteElement("Lösung", Lösung);
        writer.WriteElement("Dringlichkeit", Dringlichkeit);
        writer.WriteElement("Abrechenbarkeit", Abrechenbarkeit);
        // The composed Ereignis objects go through IncludeElement, while every other attribute,
        // the MöglicheLösungen list included, uses WriteElement.
        writer.IncludeElement("Ereignisse", Ereignisse?.Select(x => (Object)x)?.ToArray());
        writer.WriteElement("TabellenfokusEreignis", TabellenfokusEreignis);
        writer.WriteElement("HatHandlungsbedarf", HatHandlungsbedarf);
        writer.WriteElement("ZeitpunktDesLetztenEreignisses", ZeitpunktDesLetztenEreignisses);
        writer.WriteElement("ZusammengeführtMit", ZusammengeführtMit);
        writer.WriteElement("GesplittetMit", GesplittetMit);
        writer.WriteElement("Hintergrundfarbe", Hintergrundfarbe);
        writer.WriteElement("Gesamtaufwand", Gesamtaufwand);
        writer.WriteElement("Kunde", Kunde);
        writer.WriteElement("Aufschlag", Aufschlag);
    }

    /// <summary>
    /// Builds a flat copy in which every reference is replaced by its Loid and each list by the
    /// Loids of its entries, leaving out entries without a Loid; the transient values are computed
    /// if not cached.
    /// </summary>
    public new de.ixvivia.Assist.Objects.DataObjects.Ticket ToDataObject()
    {
        return new de.ixvivia.Assist.Objects.DataObjects.Ticket()
        {
            Id = Id,
            Loid = Loid,
            CreatedOn = CreatedOn,
            UpdatedOn = UpdatedOn,
            SortKey = SortKey,
            Nummer = Nummer,
            Titel = Titel,
            Organisation = Organisation?.Loid,
            MöglicheLösungen = MöglicheLösungen?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid!).ToList(),
            Lösung = Lösung?.Loid,
            Dringlichkeit = Dringlichkeit?.Loid,
            Abrechenbarkeit = Abrechenbarkeit?.Loid,
            Ereignisse = Ereignisse?.Where(x => x.Loid != null).Select(x => (Guid)x.Loid!).ToList(),
            TabellenfokusEreignis = TabellenfokusEreignis?.Loid,
            HatHandlungsbedarf = HatHandlungsbedarf,
            ZeitpunktDesLetztenEreignisses = ZeitpunktDesLetztenEreignisses,
            ZusammengeführtMit = ZusammengeführtMit?.Loid,
            GesplittetMit = GesplittetMit?.Loid,
            Hintergrundfarbe = Hintergrundfarbe,
            Gesamtaufwand = Gesamtaufwand,
            Kunde = Kunde?.Loid,
            Aufschlag = Aufschlag
        };
    }

    /// <summary>
    /// Copies the values back from a flat object, resolving each Loid with ObjectByLoid; Id and
    /// SortKey are not taken from it. Unlike DeepCopyFrom, this runs outside quiet mode.
    /// </summary>
    public void UpdateFromDataObject(de.ixvivia.Assist.Objects.DataObjects.Ticket from)
    {
        Loid = from.Loid;
        CreatedOn = from.CreatedOn;
        UpdatedOn = from.UpdatedOn;

        Nummer = from.Nummer;
        Titel = from.Titel;
        Organisation = ObjectByLoid<Organisation>(from.Organisation);
        Lösung = ObjectByLoid<Lösung>(from.Lösung);
        Dringlichkeit = ObjectByLoid<Dringlichkeit>(from.Dringlichkeit);
        Abrechenbarkeit = ObjectByLoid<Abrechenbarkeit>(from.Abrechenbarkeit);
        TabellenfokusEreignis = ObjectByLoid<Ereignis>(from.TabellenfokusEreignis);
        HatHandlungsbedarf = from.HatHandlungsbedarf;
        ZeitpunktDesLetztenEreignisses = from.ZeitpunktDesLetztenEreignisses;
        ZusammengeführtMit = ObjectByLoid<Ticket>(from.ZusammengeführtMit);
        GesplittetMit = ObjectByLoid<Ticket>(from.GesplittetMit);
        Kunde = ObjectByLoid<Kunde>(from.Kunde);
        Aufschlag = from.Aufschlag;
    }

    public override string EntityName
    {
        get
        {
            return "Ticket";
        }
    }

    /// <summary>
    /// Same name as DbTableName and EntityName; the SQL in AllObjects uses this field.
    /// </summary>
    public static readonly string TableName = "Ticket";
       
    /// <summary>
    /// Base columns first, then this level's persistent attributes; list and transient attributes
    /// have no column. ColumnNames drives GetColumnNamesAsString, and here it equals
    /// AllColumnNames.
    /// </summary>
    public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Nummer", "Titel", "Organisation", "Lösung", "Dringlichkeit", "Abrechenbarkeit", "TabellenfokusEreignis", "HatHandlungsbedarf", "ZeitpunktDesLetztenEreignisses", "ZusammengeführtMit", "GesplittetMit", "Kunde", "Aufschlag" };
    
    public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Nummer", "Titel", "Organisation", "Lösung", "Dringlichkeit", "Abrechenbarkeit", "TabellenfokusEreignis", "HatHandlungsbedarf", "ZeitpunktDesLetztenEreignisses", "ZusammengeführtMit", "GesplittetMit", "Kunde", "Aufschlag" };
    
    /// <summary>
    /// Ereignisse is the only composition, matching the list deleted in DeleteCompositions.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = new string[] { "Ereignisse" };

    public static readonly string IdentifyingAttributeName = "Nummer";

    /// <summary>
    /// Example: prefix "x" turns "Nummer" into "x.[Nummer]"; the brackets quote column names with
    /// characters such as "ö" for the SQL.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
    }
        
    public new static Ticket NewObject() { return Object.NewObject<Ticket>(); }

    /// <summary>
    /// Without an inverse attribute name this maps all tickets; otherwise only tickets whose
    /// inverseAttributeName column equals the target's Id, where a target that is not an Object
    /// gives a null id.
    /// </summary>
    public new static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
    {
        int? inverseTargetId = (inverseAttributeTarget as Object)?.Id;
        // Tickets without Id are skipped. ToDictionary throws on a duplicate key, so each key
        // joins the ticket's text with the technical string of its Id.
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<Ticket>(inverseAttributeName, inverseTargetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default);
    }

    /// <summary>
    /// Each static member below passes the Ticket type to the generic method of the same name on
    /// Object.
    /// </summary>
    public static new IList<Ticket> AllObjects(DatabaseSettings? settings = null)
    {
        return Object.AllObjects<Ticket>(settings);
    }

    /// <summary>
    /// liefert alle Objekte, aber es müssen Bedingungen,
    /// die man in der WHERE-Klausel unterbringen kann, und ggf. zusätzliche Tabellen übergeben werden,
    /// um die Datenmenge zu reduzieren
    /// </summary>
    public static new IList<Ticket> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // Returns at most 10 rows. The "1=1" lets additionalConditions and the knownUpTo condition
        // each begin with "and"; additionalJoins must use x as the alias of the ticket table.
        // Sorting by UpdatedOn and then Id breaks ties between rows with the same UpdatedOn.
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
        return ObjectsUsingSql<Ticket>(sql);
    }
        
    public new static Ticket? ObjectById(int? id, DatabaseSettings? settings = null) { return Object.ObjectById<Ticket>(id, settings); }

    public new static Ticket? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null) { return Object.ObjectByLoid<Ticket>(loid, settings); }

    public new static Ticket OwnObject() { return Object.OwnObject<Ticket>(); }
        

    public new static IList<Ticket> ObjectsByValue(string columnName, bool? value) { return Object.ObjectsByValue<Ticket>(columnName, value); }

    public new static IList<Ticket> ObjectsByValue(string columnName, Guid? value) { return Object.ObjectsByValue<Ticket>(columnName, value); }

    public new static IList<Ticket> ObjectsByValue(string columnName, DateTime? value) { return Object.ObjectsByValue<Ticket>(columnName, value); }

    public new static IList<Ticket> ObjectsByValue(string columnName, int? value) { return Object.ObjectsByValue<Ticket>(columnName, value); }

    public new static IList<Ticket> ObjectsByValue(string columnName, decimal? value) { return Object.ObjectsByValue<Ticket>(columnName, value); }

    public new static IList<Ticket> ObjectsByValue(string columnName, string? value) { return Object.ObjectsByValue<Ticket>(columnName, value); }
        
    public new static IList<Ticket> ObjectsUsingSql(string sql, DatabaseSettings? settings = null) { return Object.ObjectsUsingSql<Ticket>(sql, settings); }


    /// <summary>
    /// A value that is not a string is passed to LikeCondition as null.
    /// </summary>
    public new static string BuildSelectStatementUsingLike(string columnName, object? value) { return Object.BuildSelectStatement(typeof(Ticket), new LikeCondition(columnName, value as string)); }

    public new static string BuildSelectStatement(string columnName, object? value) { return Object.BuildSelectStatement(typeof(Ticket), new EqualCondition(new EqualColumn(columnName), value)); }

    public new static string BuildSelectStatement(SqlCondition? condition) { return Object.BuildSelectStatement(typeof(Ticket), condition); }

    public new static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns) { return Object.BuildSelectStatement(typeof(Ticket), condition, orderByColumns); }

    /// <summary>
    /// A single order column is wrapped in a one-element array; null stays null.
    /// </summary>
    public new static string BuildSelectStatement(SqlCondition? condition, OrderByColumn? orderByColumns, string? name) { return Object.BuildSelectStatement(typeof(Ticket), condition, orderByColumns == null ? null : new OrderByColumn[]{orderByColumns}, name); }
        
    public new static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns) { return Object.BuildSelectStatement(typeof(Ticket), condition, orderByColumns); }

    public new static string BuildSelectStatement(SqlCondition? condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql) { return Object.BuildSelectStatement(typeof(Ticket), condition, orderByColumns, tableNameInSql); }

}
