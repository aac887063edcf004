/*
 * Maps one row of the Kommunikation table onto a persistent object: scalar columns and references,
 * a single Ersteller composition, and three list compositions held as Kommunikationspartner and
 * Kommunikationsanhang child objects. Each scalar lives in a value object created in the
 * constructor, and the typed properties read and write through it. Child objects are tied to their
 * parent by a column holding the parent's Id, and the name of that column gives the role:
 * Ersteller, Gesprächspartner, Beobachter or Kommunikation. The same fields feed several paths in
 * and out: database load and update, XML import and export, deep copy, deep load, and the data
 * objects built for views or from JSON. Quiet mode or batch mode brackets the bulk updates.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using AttributeNames = de.ixvivia.Share.Objects.Names.Attributes;
using FormViewNames = de.ixvivia.Share.Objects.Names.FormViews;
using KommunikationDataObject = de.ixvivia.Share.Objects.DataObjects.Kommunikation;

namespace de.ixvivia.Share.Objects.Objects;

/// <summary>
/// Leaves the UI actions Ausblenden, Einblenden, AnhangSpeichern, AlleAnhängeSpeichern and
/// TicketÖffnen abstract; the derived type supplies them. The casts to Kommunikation further down
/// assume that every instance is a Kommunikation.
/// </summary>
public abstract class KommunikationBase : Charis.Objects.Abstract.Object
{
  /// <summary>
  /// Lazily filled cache behind v_Ersteller. IsAmended reads this field directly so that it does
  /// not create or load an Ersteller.
  /// </summary>
  protected ReferenceByIdValue<Kommunikationspartner> ersteller;
  /// <summary>
  /// Lazily filled list caches for the three list compositions. RefreshDynamicValues sets them back
  /// to null so that the next access queries again.
  /// </summary>
  protected IList<Kommunikationspartner> kommunikationspartner;
  protected IList<Kommunikationspartner> beobachter;
  protected IList<Kommunikationsanhang> anhänge;

  public override string DbTableName { get { return "Kommunikation"; } }

  /// <summary>
  /// Creates a new, empty child for a list-composition attribute, bound through the inverse column
  /// of its role. Kommunikationspartner and Beobachter both yield a Kommunikationspartner and
  /// differ only in that column. Any other attribute name gives null.
  /// </summary>
  public override Charis.Objects.Abstract.Object AddObjectFor (string attributeName)
  {
    switch (attributeName) {
      case "Kommunikationspartner":
        return NewComposition<Kommunikationspartner> ("Gesprächspartner");
      case "Beobachter":
        return NewComposition<Kommunikationspartner> ("Beobachter");
      case "Anhänge":
        return NewComposition<Kommunikationsanhang> ("Kommunikation");
      default:
        return null;
    }
  }

  public abstract string Ausblenden ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin);

  public abstract string Einblenden ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin);

  public abstract string AnhangSpeichern ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin);

  public abstract string AlleAnhängeSpeichern ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin);

  public abstract string TicketÖffnen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin);

  /// <summary>
  /// Opens a partner in its form view. Each action method here returns null.
  /// </summary>
  public virtual string KommunikationspartnerÖffnen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationspartner targetObject)
  {
    // The ObjectList ties the shown form to this object's Kommunikationspartner list and to the
    // SelektierterKommunikationspartner reference, which holds the current selection.
    admin.ShowObject (
      targetObject,
      FormViewNames.Kommunikationspartner.KommunikationspartnerKommunikationspartner1,
      new ObjectList<Kommunikationspartner> (admin, this, AttributeNames.Kommunikation.Kommunikationspartner,
        AttributeNames.Kommunikation.SelektierterKommunikationspartner, FormViewNames.Kommunikationspartner.KommunikationspartnerKommunikationspartner1));
    return null;
  }

  /// <summary>
  /// Creates a conversation partner, makes it the selected partner, and only then shows the form,
  /// so the form opens with the new object already selected.
  /// </summary>
  public virtual string KommunikationspartnerAnlegen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin)
  {
    Kommunikationspartner newObject = NewComposition<Kommunikationspartner> ("Gesprächspartner");
    SelektierterKommunikationspartner = newObject;
    admin.ShowObject (
      newObject,
      "Kommunikationspartner => Kommunikationspartner1",
      new ObjectList<Kommunikationspartner> (admin, this, AttributeNames.Kommunikation.Kommunikationspartner,
        AttributeNames.Kommunikation.SelektierterKommunikationspartner, FormViewNames.Kommunikationspartner.KommunikationspartnerKommunikationspartner1));
    return null;
  }

  /// <summary>
  /// A null target makes this a no-op. The cached Kommunikationspartner list is not cleared here.
  /// </summary>
  public virtual string KommunikationspartnerLöschen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationspartner targetObject)
  {
    targetObject?.DeleteInDatabase ();
    return null;
  }

  /// <summary>
  /// Reorders within the cached partner list. If the getter yields null, nothing is moved.
  /// </summary>
  public virtual string KommunikationspartnerNachOben ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationspartner targetObject)
  {
    var self = Kommunikationspartner;
    if (self != null) {
      self.MoveUp (targetObject);
    }
    return null;
  }

  public virtual string KommunikationspartnerNachUnten ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationspartner targetObject)
  {
    var self = Kommunikationspartner;
    if (self != null) {
      self.MoveDown (targetObject);
    }
    return null;
  }

  /// <summary>
  /// Same as KommunikationspartnerÖffnen, but over the Beobachter list. Observers still share the
  /// SelektierterKommunikationspartner reference for the selection.
  /// </summary>
  public virtual string BeobachterÖffnen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationspartner targetObject)
  {
    admin.ShowObject (
      targetObject,
      FormViewNames.Kommunikationspartner.KommunikationspartnerKommunikationspartner1,
      new ObjectList<Kommunikationspartner> (admin, this, AttributeNames.Kommunikation.Beobachter,
        AttributeNames.Kommunikation.SelektierterKommunikationspartner, FormViewNames.Kommunikationspartner.KommunikationspartnerKommunikationspartner1));
    return null;
  }

  /// <summary>
  /// Observers are Kommunikationspartner objects whose Beobachter column, not Gesprächspartner,
  /// points at this object.
  /// </summary>
  public virtual string BeobachterAnlegen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin)
  {
    Kommunikationspartner newObject = NewComposition<Kommunikationspartner> ("Beobachter");
    SelektierterKommunikationspartner = newObject;
    admin.ShowObject (
      newObject,
      "Kommunikationspartner => Kommunikationspartner1",
      new ObjectList<Kommunikationspartner> (admin, this, AttributeNames.Kommunikation.Beobachter,
        AttributeNames.Kommunikation.SelektierterKommunikationspartner, FormViewNames.Kommunikationspartner.KommunikationspartnerKommunikationspartner1));
    return null;
  }

  public virtual string BeobachterLöschen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationspartner targetObject)
  {
    targetObject?.DeleteInDatabase ();
    return null;
  }

  public virtual string BeobachterNachOben ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationspartner targetObject)
  {
    var self = Beobachter;
    if (self != null) {
      self.MoveUp (targetObject);
    }
    return null;
  }

  public virtual string BeobachterNachUnten ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationspartner targetObject)
  {
    var self = Beobachter;
    if (self != null) {
      self.MoveDown (targetObject);
    }
    return null;
  }

  /// <summary>
  /// Attachments have their own selection reference, SelektierterKommunikationsanhang, and their
  /// own form view.
  /// </summary>
  public virtual string KommunikationsanhangÖffnen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationsanhang targetObject)
  {
    admin.ShowObject (
      targetObject,
      FormViewNames.Kommunikationsanhang.Kommunikationsanhang_,
      new ObjectList<Kommunikationsanhang> (admin, this, AttributeNames.Kommunikation.Anhänge,
        AttributeNames.Kommunikation.SelektierterKommunikationsanhang, FormViewNames.Kommunikationsanhang.Kommunikationsanhang_));
    return null;
  }

  /// <summary>
  /// Sets the selection before the form is shown, just as KommunikationspartnerAnlegen does.
  /// </summary>
  public virtual string KommunikationsanhangAnlegen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin)
  {
    Kommunikationsanhang newObject = NewComposition<Kommunikationsanhang> ("Kommunikation");
    SelektierterKommunikationsanhang = newObject;
    admin.ShowObject (
      newObject,
      "Kommunikationsanhang",
      new ObjectList<Kommunikationsanhang> (admin, this, AttributeNames.Kommunikation.Anhänge,
        AttributeNames.Kommunikation.SelektierterKommunikationsanhang, FormViewNames.Kommunikationsanhang.Kommunikationsanhang_));
    return null;
  }

  public virtual string KommunikationsanhangLöschen ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationsanhang targetObject)
  {
    targetObject?.DeleteInDatabase ();
    return null;
  }

  public virtual string KommunikationsanhangNachOben ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationsanhang targetObject)
  {
    var self = Anhänge;
    if (self != null) {
      self.MoveUp (targetObject);
    }
    return null;
  }

  public virtual string KommunikationsanhangNachUnten ([JetBrains.Annotations.NotNull] Charis.Interfaces.IObjectAdministration admin, Kommunikationsanhang targetObject)
  {
    var self = Anhänge;
    if (self != null) {
      self.MoveDown (targetObject);
    }
    return null;
  }

  /// <summary>
  /// Counts this object plus every object in its composition tree. For example, if the Ersteller,
  /// two partners and one attachment each return 1 and there are no observers, the sum is 1 + 1 + 2
  /// + 0 + 1 = 5.
  /// </summary>
  public int GetCompositionObjectsCount ()
  {
    // Reading Ersteller goes through v_Ersteller, which creates a composition when none is stored,
    // so the Ersteller is always counted.
    var sum = 1 +
      Ersteller.GetCompositionObjectsCount ();

    // A null list adds 0. An empty list also adds 0, because Sum over no elements is 0.
    sum += Kommunikationspartner?.Sum (x => x.GetCompositionObjectsCount ()) ?? 0;
    sum += Beobachter?.Sum (x => x.GetCompositionObjectsCount ()) ?? 0;
    sum += Anhänge?.Sum (x => x.GetCompositionObjectsCount ()) ?? 0;

    return sum;
  }

  /// <summary>
  /// Makes this object a copy of source, child compositions included. A null source sets every
  /// scalar and reference to null and copies no children.
  /// </summary>
  public virtual void DeepCopyFrom (Kommunikation source, ProgressObserver progressObserver = null)
  {
    // Reports progress once for this object. The child copies below pass the same observer on, so
    // they report too.
    progressObserver?.IncrementCountAndUpdateMessage (source?.ToString ());
    base.DeepCopyFrom (source);

    // Quiet mode holds for all assignments. The finally block ends it even when a copy throws.
    StartQuietMode ();
    try {

      // Selection references are copied like the other references, so the copy points at the
      // source's selected objects, not at copies of them.
      this.Zeitpunkt = source?.Zeitpunkt;
      this.Kanal = source?.Kanal;
      this.Betreff = source?.Betreff;
      this.BetreffOhnePräfix = source?.BetreffOhnePräfix;
      this.UrsprünglicherBetreff = source?.UrsprünglicherBetreff;
      this.TicketnummerAusBetreff = source?.TicketnummerAusBetreff;
      this.Inhalt = source?.Inhalt;
      this.EMailPostfach = source?.EMailPostfach;
      this.MessageId = source?.MessageId;
      this.NachrichtenId = source?.NachrichtenId;
      this.Textinhalt = source?.Textinhalt;
      this.ErstellerAnzeige = source?.ErstellerAnzeige;
      this.KommunikationspartnerAnzeige = source?.KommunikationspartnerAnzeige;
      this.BeobachterAnzeige = source?.BeobachterAnzeige;
      this.BackColor = source?.BackColor;
      this.ForeColor = source?.ForeColor;
      this.Ausgeblendet = source?.Ausgeblendet;
      this.Richtung = source?.Richtung;
      this.SelektierterKommunikationspartner = source?.SelektierterKommunikationspartner;
      this.SelektierterKommunikationsanhang = source?.SelektierterKommunikationsanhang;

      // The Ersteller is copied into this object's existing Ersteller rather than into a new
      // composition.
      CopyErstellerFrom (source?.Ersteller, progressObserver);

      // Existing children are deleted before the copy, so repeated copies do not pile up partners,
      // observers or attachments.
      DeleteAllKommunikationspartner ();
      CopyKommunikationspartnerFrom (source?.Kommunikationspartner, progressObserver);

      DeleteAllBeobachter ();
      CopyBeobachterFrom (source?.Beobachter, progressObserver);

      DeleteAllAnhänge ();
      CopyAnhängeFrom (source?.Anhänge, progressObserver);
    } finally {
      StopQuietMode ();
    }
  }

  /// <summary>
  /// Deletes every stored partner in the database. The cached list itself stays as it is.
  /// </summary>
  public void DeleteAllKommunikationspartner ()
  {
    if (Kommunikationspartner == null) { return; }
    foreach (var x in Kommunikationspartner) {
      x.DeleteInDatabase ();
    }
  }

  public void DeleteAllBeobachter ()
  {
    if (Beobachter == null) { return; }
    foreach (var x in Beobachter) {
      x.DeleteInDatabase ();
    }
  }

  public void DeleteAllAnhänge ()
  {
    if (Anhänge == null) { return; }
    foreach (var x in Anhänge) {
      x.DeleteInDatabase ();
    }
  }

  /// <summary>
  /// For each source partner, makes a new Gesprächspartner child, fills it by deep copy, points it
  /// at this object and writes it. A null source list does nothing.
  /// </summary>
  public void CopyKommunikationspartnerFrom (IList<Kommunikationspartner> sourceComps, ProgressObserver progressObserver = null)
  {
    if (sourceComps == null) { return; }
    foreach (var source in sourceComps) {
      var obj = NewComposition<Kommunikationspartner> ("Gesprächspartner");
      obj.DeepCopyFrom (source, progressObserver);
      // The back-reference is set after DeepCopyFrom, so whatever that copy assigned, the new
      // child ends up owned by this object and not by the source.
      obj.Gesprächspartner = (Kommunikation)this;
      obj.WriteToDatabase (true);
    }
  }

  /// <summary>
  /// Same pattern as CopyKommunikationspartnerFrom, but under the Beobachter role.
  /// </summary>
  public void CopyBeobachterFrom (IList<Kommunikationspartner> sourceComps, ProgressObserver progressObserver = null)
  {
    if (sourceComps == null) { return; }
    foreach (var source in sourceComps) {
      var obj = NewComposition<Kommunikationspartner> ("Beobachter");
      obj.DeepCopyFrom (source, progressObserver);
      obj.Beobachter = (Kommunikation)this;
      obj.WriteToDatabase (true);
    }
  }

  /// <summary>
  /// Same pattern again for attachments, whose back-reference column is Kommunikation.
  /// </summary>
  public void CopyAnhängeFrom (IList<Kommunikationsanhang> sourceComps, ProgressObserver progressObserver = null)
  {
    if (sourceComps == null) { return; }
    foreach (var source in sourceComps) {
      var obj = NewComposition<Kommunikationsanhang> ("Kommunikation");
      obj.DeepCopyFrom (source, progressObserver);
      obj.Kommunikation = (Kommunikation)this;
      obj.WriteToDatabase (true);
    }
  }

  /// <summary>
  /// Overwrites the existing Ersteller, which v_Ersteller creates if needed, instead of adding a
  /// new one, and then rebinds it to this object.
  /// </summary>
  public void CopyErstellerFrom (Kommunikationspartner sourceComp, ProgressObserver progressObserver = null)
  {
    Ersteller.DeepCopyFrom (sourceComp, progressObserver);
    Ersteller.Ersteller = (Kommunikation)this;
    Ersteller.WriteToDatabase (true);
  }

  /// <summary>
  /// Forces every value and every child composition to load now instead of on demand, and logs how
  /// long the load took.
  /// </summary>
  public override void DeepLoad ()
  {
    // The timestamp is taken before base.DeepLoad, so the logged duration covers the base load as
    // well.
    var loadStart = DateTime.Now;
    base.DeepLoad ();
    StartQuietMode ();
    try {

      // Each discard reads a property only for the side effect of loading it.
      _ = Id;
      _ = Loid;
      _ = CreatedOn;
      _ = UpdatedOn;
      _ = SortKey;

      _ = Zeitpunkt;
      _ = Kanal;
      _ = Betreff;
      _ = BetreffOhnePräfix;
      _ = UrsprünglicherBetreff;
      _ = TicketnummerAusBetreff;
      // Reading Inhalt here, and Textinhalt below, may re-read the whole row, because these memo
      // columns are loaded on demand.
      _ = Inhalt;
      _ = EMailPostfach;
      _ = MessageId;
      _ = NachrichtenId;
      _ = Textinhalt;
      _ = ErstellerAnzeige;
      _ = KommunikationspartnerAnzeige;
      _ = BeobachterAnzeige;
      _ = BackColor;
      _ = ForeColor;
      _ = Ausgeblendet;
      _ = Richtung;
      _ = SelektierterKommunikationspartner;
      _ = SelektierterKommunikationsanhang;

      // Loads each composition tree in turn: Ersteller, then partners, observers and attachments.
      Ersteller.DeepLoad ();

      if (Kommunikationspartner != null) {
        foreach (var partner in Kommunikationspartner) {
          partner.DeepLoad ();
        }
      }

      if (Beobachter != null) {
        foreach (var observer in Beobachter) {
          observer.DeepLoad ();
        }
      }

      if (Anhänge != null) {
        foreach (var attachment in Anhänge) {
          attachment.DeepLoad ();
        }
      }

    } finally {
      // The duration is logged in the finally block, so it is written even when loading fails.
      StopQuietMode ();
      var method = System.Reflection.MethodBase.GetCurrentMethod ();
      if (method != null) {
        Charis.Conf.Tracing.Log.LogDuration (method, loadStart, ToString ());
      }
    }
  }

  /// <summary>
  /// Exposes the single Ersteller composition. A stored child whose Ersteller column equals this Id
  /// is used, and otherwise a new one is created. The Ersteller property reads through here, so
  /// reading it creates an Ersteller when none is stored.
  /// </summary>
  public ReferenceByIdValue<Kommunikationspartner> v_Ersteller
  {
    get {
      // The value object is built on first access instead of in the constructor, unlike the other
      // value objects.
      if (ersteller == null) {
        ersteller = new ReferenceByIdValue<Kommunikationspartner> (this, "Ersteller", false, false);
      }
      if (ersteller._Value == null) {
        // ObjectByValueDeleteOthers is used for the lookup, so the name suggests that any extra
        // Ersteller rows for this Id are removed. Only one Ersteller is kept.
        var value = ObjectByValueDeleteOthers<Kommunikationspartner> ("Ersteller", Id) ??
                  NewComposition<Kommunikationspartner> ("Ersteller");
        ersteller.AssignValueQuietly (value);
      }
      // AssureUptoDate runs on every read, including reads that hit the cache.
      ersteller._Value?.AssureUptoDate ();
      return ersteller;
    }
  }

  /// <summary>
  /// Partners are the Kommunikationspartner rows whose Gesprächspartner column holds this object's
  /// Id. They are queried once, and the result is cached until RefreshDynamicValues.
  /// </summary>
  public IList<Kommunikationspartner> Kommunikationspartner
  {
    get {
      return kommunikationspartner ??
             (kommunikationspartner = ObjectsByValue<Kommunikationspartner> ("Gesprächspartner", Id, DbSettings));
    }
  }

  /// <summary>
  /// Uses the same type as the partner list but selects through the Beobachter column.
  /// </summary>
  public IList<Kommunikationspartner> Beobachter
  {
    get {
      return beobachter ?? (beobachter = ObjectsByValue<Kommunikationspartner> ("Beobachter", Id, DbSettings));
    }
  }

  /// <summary>
  /// Attachments are selected through their Kommunikation column.
  /// </summary>
  public IList<Kommunikationsanhang> Anhänge
  {
    get { return anhänge ?? (anhänge = ObjectsByValue<Kommunikationsanhang> ("Kommunikation", Id, DbSettings)); }
  }

  /// <summary>
  /// Value objects are created once in the constructor. The typed properties below read and write
  /// their _Value.
  /// </summary>
  public InstantValue v_Zeitpunkt { get; }

  public ReferenceByIdValue<Kommunikationskanal> v_Kanal { get; }

  public StringValue v_Betreff { get; }

  public StringValue v_BetreffOhnePräfix { get; }

  public StringValue v_UrsprünglicherBetreff { get; }

  public StringValue v_TicketnummerAusBetreff { get; }

  public MemoValue v_Inhalt { get; }

  public ReferenceByIdValue<EMailPostfach> v_EMailPostfach { get; }

  public StringValue v_MessageId { get; }

  public IntegerValue v_NachrichtenId { get; }

  public MemoValue v_Textinhalt { get; }

  public StringValue v_ErstellerAnzeige { get; }

  public StringValue v_KommunikationspartnerAnzeige { get; }

  public StringValue v_BeobachterAnzeige { get; }

  public StringValue v_BackColor { get; }

  public StringValue v_ForeColor { get; }

  public BooleanValue v_Ausgeblendet { get; }

  public StringValue v_Richtung { get; }

  public ReferenceByIdValue<Kommunikationspartner> v_SelektierterKommunikationspartner { get; }

  public ReferenceByIdValue<Kommunikationsanhang> v_SelektierterKommunikationsanhang { get; }

  /// <summary>
  /// Registers one value object per column under its attribute name. Only the two selection
  /// references pass true as the last argument. Those two are also left out of ColumnNames, the
  /// update assignments and UpdateObjectFromPersistentValues, so they are not written to table
  /// columns.
  /// </summary>
  protected KommunikationBase () : base ()
  {
    v_Zeitpunkt = new InstantValue (this, "Zeitpunkt", false);
    v_Kanal = new ReferenceByIdValue<Kommunikationskanal> (this, "Kanal", false, false);
    v_Betreff = new StringValue (this, "Betreff", false);
    v_BetreffOhnePräfix = new StringValue (this, "BetreffOhnePräfix", false);
    v_UrsprünglicherBetreff = new StringValue (this, "UrsprünglicherBetreff", false);
    v_TicketnummerAusBetreff = new StringValue (this, "TicketnummerAusBetreff", false);
    v_Inhalt = new MemoValue (this, "Inhalt", false);
    v_EMailPostfach = new ReferenceByIdValue<EMailPostfach> (this, "EMailPostfach", false, false);
    v_MessageId = new StringValue (this, "MessageId", false);
    v_NachrichtenId = new IntegerValue (this, "NachrichtenId", false);
    v_Textinhalt = new MemoValue (this, "Textinhalt", false);
    v_ErstellerAnzeige = new StringValue (this, "ErstellerAnzeige", false);
    v_KommunikationspartnerAnzeige = new StringValue (this, "KommunikationspartnerAnzeige", false);
    v_BeobachterAnzeige = new StringValue (this, "BeobachterAnzeige", false);
    v_BackColor = new StringValue (this, "BackColor", false);
    v_ForeColor = new StringValue (this, "ForeColor", false);
    v_Ausgeblendet = new BooleanValue (this, "Ausgeblendet", false);
    v_Richtung = new StringValue (this, "Richtung", false);
    v_SelektierterKommunikationspartner = new ReferenceByIdValue<Kommunikationspartner> (this, "SelektierterKommunikationspartner", false, true);
    v_SelektierterKommunikationsanhang = new ReferenceByIdValue<Kommunikationsanhang> (this, "SelektierterKommunikationsanhang", false, true);
  }

  /// <summary>
  /// A plain pass-through to the value object. Most scalar properties below follow the same
  /// pattern.
  /// </summary>
  public DateTime? Zeitpunkt
  {
    get { return v_Zeitpunkt._Value; }
    set { v_Zeitpunkt._Value = value; }
  }

  /// <summary>
  /// Assigns only when the new reference differs by Equals, so the value object is left untouched
  /// when the same reference is set again.
  /// </summary>
  public Kommunikationskanal Kanal
  {
    get { return v_Kanal._Value; }
    set {
      if (!Equals (v_Kanal._Value, value)) {
        v_Kanal._Value = value;
      }
    }
  }

  public string Betreff
  {
    get { return v_Betreff._Value; }
    set { v_Betreff._Value = value; }
  }

  public string BetreffOhnePräfix
  {
    get { return v_BetreffOhnePräfix._Value; }
    set { v_BetreffOhnePräfix._Value = value; }
  }

  public string UrsprünglicherBetreff
  {
    get { return v_UrsprünglicherBetreff._Value; }
    set { v_UrsprünglicherBetreff._Value = value; }
  }

  public string TicketnummerAusBetreff
  {
    get { return v_TicketnummerAusBetreff._Value; }
    set { v_TicketnummerAusBetreff._Value = value; }
  }

  /// <summary>
  /// Read-only. The Ersteller can only be changed through its own properties or through
  /// CopyErstellerFrom and UpdateFromXml.
  /// </summary>
  public Kommunikationspartner Ersteller { get { return v_Ersteller._Value; } }

  /// <summary>
  /// Inhalt is not in ColumnNames, so the normal row read may leave it unset. A null value is
  /// therefore treated as possibly not yet loaded.
  /// </summary>
  public string Inhalt
  {
    get {
      // A non-null value is returned at once, with no database access.
      if (v_Inhalt._Value != null) { return v_Inhalt._Value; }
      // Once all columns have been read, null is the real stored value, and there is no second
      // read.
      if (ReadAllColumns) { return v_Inhalt._Value; }
      // The flag is set before ReadFromDatabase, so the read covers all columns and a later null
      // read does not repeat it.
      ReadAllColumns = true;
      ReadFromDatabase ();
      OnAmended ();
      return v_Inhalt._Value;
    }
    set {
      // The full row is loaded before the assignment, so this setter applies the new value last
      // and no read follows it.
      if (!ReadAllColumns) {
        ReadAllColumns = true;
        ReadFromDatabase ();
        OnAmended ();
      }
      v_Inhalt._Value = value;
    }
  }

  public EMailPostfach EMailPostfach
  {
    get { return v_EMailPostfach._Value; }
    set {
      if (!Equals (v_EMailPostfach._Value, value)) {
        v_EMailPostfach._Value = value;
      }
    }
  }

  public string MessageId
  {
    get { return v_MessageId._Value; }
    set { v_MessageId._Value = value; }
  }

  public int? NachrichtenId
  {
    get { return v_NachrichtenId._Value; }
    set { v_NachrichtenId._Value = value; }
  }

  /// <summary>
  /// Loaded on demand exactly like Inhalt. It is also left out of ColumnNames.
  /// </summary>
  public string Textinhalt
  {
    get {
      if (v_Textinhalt._Value != null) { return v_Textinhalt._Value; }
      if (ReadAllColumns) { return v_Textinhalt._Value; }
      ReadAllColumns = true;
      ReadFromDatabase ();
      OnAmended ();
      return v_Textinhalt._Value;
    }
    set {
      if (!ReadAllColumns) {
        ReadAllColumns = true;
        ReadFromDatabase ();
        OnAmended ();
      }
      v_Textinhalt._Value = value;
    }
  }

  public string ErstellerAnzeige
  {
    get { return v_ErstellerAnzeige._Value; }
    set { v_ErstellerAnzeige._Value = value; }
  }

  public string KommunikationspartnerAnzeige
  {
    get { return v_KommunikationspartnerAnzeige._Value; }
    set { v_KommunikationspartnerAnzeige._Value = value; }
  }

  public string BeobachterAnzeige
  {
    get { return v_BeobachterAnzeige._Value; }
    set { v_BeobachterAnzeige._Value = value; }
  }

  public string BackColor
  {
    get { return v_BackColor._Value; }
    set { v_BackColor._Value = value; }
  }

  public string ForeColor
  {
    get { return v_ForeColor._Value; }
    set { v_ForeColor._Value = value; }
  }

  public bool? Ausgeblendet
  {
    get { return v_Ausgeblendet._Value; }
    set { v_Ausgeblendet._Value = value; }
  }

  public string Richtung
  {
    get { return v_Richtung._Value; }
    set { v_Richtung._Value = value; }
  }

  /// <summary>
  /// The current selection in the partner and observer forms. It is a reference only and is cleared
  /// by ResetTransientValues.
  /// </summary>
  public Kommunikationspartner SelektierterKommunikationspartner
  {
    get { return v_SelektierterKommunikationspartner._Value; }
    set {
      if (!Equals (v_SelektierterKommunikationspartner._Value, value)) {
        v_SelektierterKommunikationspartner._Value = value;
      }
    }
  }

  public Kommunikationsanhang SelektierterKommunikationsanhang
  {
    get { return v_SelektierterKommunikationsanhang._Value; }
    set {
      if (!Equals (v_SelektierterKommunikationsanhang._Value, value)) {
        v_SelektierterKommunikationsanhang._Value = value;
      }
    }
  }

  public override void OnAmended ()
  {
    base.OnAmended ();
  }

  /// <summary>
  /// Reports a change if the base object, any persisted scalar or reference, or an already loaded
  /// Ersteller has changed. The selection references and the three lists are not checked here.
  /// </summary>
  public override bool IsAmended ()
  {
    if (base.IsAmended ()) return true;
    if (v_Zeitpunkt.IsAmended ()) return true;
    if (v_Kanal.IsAmended ()) return true;
    if (v_Betreff.IsAmended ()) return true;
    if (v_BetreffOhnePräfix.IsAmended ()) return true;
    if (v_UrsprünglicherBetreff.IsAmended ()) return true;
    if (v_TicketnummerAusBetreff.IsAmended ()) return true;
    // Checks the field and not v_Ersteller, so the check never creates or loads an Ersteller.
    if (ersteller?._Value != null && ersteller._Value.IsAmended ()) return true;
    if (v_Inhalt.IsAmended ()) return true;
    if (v_EMailPostfach.IsAmended ()) return true;
    if (v_MessageId.IsAmended ()) return true;
    if (v_NachrichtenId.IsAmended ()) return true;
    if (v_Textinhalt.IsAmended ()) return true;
    if (v_ErstellerAnzeige.IsAmended ()) return true;
    if (v_KommunikationspartnerAnzeige.IsAmended ()) return true;
    if (v_BeobachterAnzeige.IsAmended ()) return true;
    if (v_BackColor.IsAmended ()) return true;
    if (v_ForeColor.IsAmended ()) return true;
    if (v_Ausgeblendet.IsAmended ()) return true;
    if (v_Richtung.IsAmended ()) return true;
    return false;
  }

  /// <summary>
  /// Resets every value object, including the two selection references. The Ersteller and the list
  /// caches are left alone.
  /// </summary>
  public override void ReinitValues ()
  {
    base.ReinitValues ();
    v_Zeitpunkt.Reinit ();
    v_Kanal.Reinit ();
    v_Betreff.Reinit ();
    v_BetreffOhnePräfix.Reinit ();
    v_UrsprünglicherBetreff.Reinit ();
    v_TicketnummerAusBetreff.Reinit ();
    v_Inhalt.Reinit ();
    v_EMailPostfach.Reinit ();
    v_MessageId.Reinit ();
    v_NachrichtenId.Reinit ();
    v_Textinhalt.Reinit ();
    v_ErstellerAnzeige.Reinit ();
    v_KommunikationspartnerAnzeige.Reinit ();
    v_BeobachterAnzeige.Reinit ();
    v_BackColor.Reinit ();
    v_ForeColor.Reinit ();
    v_Ausgeblendet.Reinit ();
    v_Richtung.Reinit ();
    v_SelektierterKommunikationspartner.Reinit ();
    v_SelektierterKommunikationsanhang.Reinit ();
  }

  /// <summary>
  /// The selections are treated as transient: they are cleared here and do not survive a reset.
  /// </summary>
  public override void ResetTransientValues ()
  {
    base.ResetTransientValues ();
    SelektierterKommunikationspartner = null;
    SelektierterKommunikationsanhang = null;
  }

  /// <summary>
  /// Writes only the Ersteller as a single-value composition. The list children are written by
  /// their own calls in the copy and XML paths.
  /// </summary>
  protected override void WriteSingleValueCompositions ()
  {
    base.WriteSingleValueCompositions ();
    Ersteller?.WriteToDatabase (false);
  }

  /// <summary>
  /// Runs when this object is deleted. It deletes the Ersteller and every partner, observer and
  /// attachment, using the lists as currently loaded or queried.
  /// </summary>
  protected override void DeleteCompositions ()
  {
    base.DeleteCompositions ();
    Ersteller?.DeleteInDatabase ();
    if (Kommunikationspartner != null) {
      foreach (var partner in Kommunikationspartner) {
        partner.DeleteInDatabase ();
      }
    }

    if (Beobachter != null) {
      foreach (var observer in Beobachter) {
        observer.DeleteInDatabase ();
      }
    }

    if (Anhänge != null) {
      foreach (var attachment in Anhänge) {
        attachment.DeleteInDatabase ();
      }
    }
  }

  /// <summary>
  /// Dropping the caches makes the next access to Kommunikationspartner, Beobachter or Anhänge
  /// query the database again.
  /// </summary>
  protected override void RefreshDynamicValues ()
  {
    base.RefreshDynamicValues ();
    kommunikationspartner = null;
    beobachter = null;
    anhänge = null;
  }

  /// <summary>
  /// Assigns quietly only the columns present in the dictionary. A missing key leaves the current
  /// value in place.
  /// </summary>
  protected override void UpdateObjectFromPersistentValues (IDictionary<string, object> value)
  {
    base.UpdateObjectFromPersistentValues (value);
    if (value.ContainsKey ("Zeitpunkt")) v_Zeitpunkt.AssignValueQuietly (value["Zeitpunkt"], "Zeitpunkt");
    if (value.ContainsKey ("Kanal")) v_Kanal.AssignValueQuietly (value["Kanal"], "Kanal");
    if (value.ContainsKey ("Betreff")) v_Betreff.AssignValueQuietly (value["Betreff"], "Betreff");
    if (value.ContainsKey ("BetreffOhnePräfix")) v_BetreffOhnePräfix.AssignValueQuietly (value["BetreffOhnePräfix"], "BetreffOhnePräfix");
    if (value.ContainsKey ("UrsprünglicherBetreff")) v_UrsprünglicherBetreff.AssignValueQuietly (value["UrsprünglicherBetreff"], "UrsprünglicherBetreff");
    if (value.ContainsKey ("TicketnummerAusBetreff")) v_TicketnummerAusBetreff.AssignValueQuietly (value["TicketnummerAusBetreff"], "TicketnummerAusBetreff");
    if (value.ContainsKey ("Inhalt")) v_Inhalt.AssignValueQuietly (value["Inhalt"], "Inhalt");
    if (value.ContainsKey ("EMailPostfach")) v_EMailPostfach.AssignValueQuietly (value["EMailPostfach"], "EMailPostfach");
    if (value.ContainsKey ("MessageId")) v_MessageId.AssignValueQuietly (value["MessageId"], "MessageId");
    if (value.ContainsKey ("NachrichtenId")) v_NachrichtenId.AssignValueQuietly (value["NachrichtenId"], "NachrichtenId");
    if (value.ContainsKey ("Textinhalt")) v_Textinhalt.AssignValueQuietly (value["Textinhalt"], "Textinhalt");
    if (value.ContainsKey ("ErstellerAnzeige")) v_ErstellerAnzeige.AssignValueQuietly (value["ErstellerAnzeige"], "ErstellerAnzeige");
    if (value.ContainsKey ("KommunikationspartnerAnzeige")) v_KommunikationspartnerAnzeige.AssignValueQuietly (value["KommunikationspartnerAnzeige"], "KommunikationspartnerAnzeige");
    if (value.ContainsKey ("BeobachterAnzeige")) v_BeobachterAnzeige.AssignValueQuietly (value["BeobachterAnzeige"], "BeobachterAnzeige");
    if (value.ContainsKey ("BackColor")) v_BackColor.AssignValueQuietly (value["BackColor"], "BackColor");
    if (value.ContainsKey ("ForeColor")) v_ForeColor.AssignValueQuietly (value["ForeColor"], "ForeColor");
    if (value.ContainsKey ("Ausgeblendet")) v_Ausgeblendet.AssignValueQuietly (value["Ausgeblendet"], "Ausgeblendet");
    if (value.ContainsKey ("Richtung")) v_Richtung.AssignValueQuietly (value["Richtung"], "Richtung");
  }

  /// <summary>
  /// These must name the same columns as AddUpdateCommandParameters. Selection references and
  /// compositions are not part of the table update.
  /// </summary>
  protected override void AddUpdateAssignments (List<string> assignments)
  {
    base.AddUpdateAssignments (assignments);
    AddUpdateAssignment (assignments, "Zeitpunkt");
    AddUpdateAssignment (assignments, "Kanal");
    AddUpdateAssignment (assignments, "Betreff");
    AddUpdateAssignment (assignments, "BetreffOhnePräfix");
    AddUpdateAssignment (assignments, "UrsprünglicherBetreff");
    AddUpdateAssignment (assignments, "TicketnummerAusBetreff");
    AddUpdateAssignment (assignments, "Inhalt");
    AddUpdateAssignment (assignments, "EMailPostfach");
    AddUpdateAssignment (assignments, "MessageId");
    AddUpdateAssignment (assignments, "NachrichtenId");
    AddUpdateAssignment (assignments, "Textinhalt");
    AddUpdateAssignment (assignments, "ErstellerAnzeige");
    AddUpdateAssignment (assignments, "KommunikationspartnerAnzeige");
    AddUpdateAssignment (assignments, "BeobachterAnzeige");
    AddUpdateAssignment (assignments, "BackColor");
    AddUpdateAssignment (assignments, "ForeColor");
    AddUpdateAssignment (assignments, "Ausgeblendet");
    AddUpdateAssignment (assignments, "Richtung");
  }

  /// <summary>
  /// Reference columns are written as the referenced row's Id, taken from the value object's Id.
  /// </summary>
  protected override void AddUpdateCommandParameters (List<DbParameter> parameters)
  {
    base.AddUpdateCommandParameters (parameters);
    AddDbParameter (parameters, "Zeitpunkt", Zeitpunkt);
    AddDbParameter (parameters, "Kanal", v_Kanal.Id);
    AddDbParameter (parameters, "Betreff", Betreff);
    AddDbParameter (parameters, "BetreffOhnePräfix", BetreffOhnePräfix);
    AddDbParameter (parameters, "UrsprünglicherBetreff", UrsprünglicherBetreff);
    AddDbParameter (parameters, "TicketnummerAusBetreff", TicketnummerAusBetreff);
    // Reading Inhalt, and later Textinhalt, through the getter loads the stored memo when it was
    // never read. The update then carries the stored text instead of an unloaded null.
    AddDbParameter (parameters, "Inhalt", Inhalt);
    AddDbParameter (parameters, "EMailPostfach", v_EMailPostfach.Id);
    AddDbParameter (parameters, "MessageId", MessageId);
    AddDbParameter (parameters, "NachrichtenId", NachrichtenId);
    AddDbParameter (parameters, "Textinhalt", Textinhalt);
    AddDbParameter (parameters, "ErstellerAnzeige", ErstellerAnzeige);
    AddDbParameter (parameters, "KommunikationspartnerAnzeige", KommunikationspartnerAnzeige);
    AddDbParameter (parameters, "BeobachterAnzeige", BeobachterAnzeige);
    AddDbParameter (parameters, "BackColor", BackColor);
    AddDbParameter (parameters, "ForeColor", ForeColor);
    AddDbParameter (parameters, "Ausgeblendet", Ausgeblendet);
    AddDbParameter (parameters, "Richtung", Richtung);
  }

  /// <summary>
  /// Imports values from XML child elements, dispatching on the element name. Unknown elements are
  /// ignored, and the order of elements does not matter. For the list elements, the XML gives the
  /// full set of children: matched children are updated, unmatched ones are created, and stored
  /// children missing from the XML are deleted.
  /// </summary>
  public override void UpdateFromXml (XmlNode node)
  {
    base.UpdateFromXml (node);
    StartQuietMode ();
    try {
      foreach (XmlNode child in node.ChildNodes) {

        var value = child.InnerText;
        // References are found through a Loid attribute on the element. If that attribute is
        // missing or empty, the reference is set to null even when the element has text.
        var loid = child.Attributes?["Loid"]?.Value;

        switch (child.Name) {
          // An empty element clears Loid. The object is written at once with the new Loid. A
          // malformed Guid throws.
          case "Loid": Loid = !string.IsNullOrEmpty (value) ? (Guid?)new Guid (value) : null; UpdateObjectInDatabase (); break;
          // Parsed with the invariant culture, so the text must not follow the local date format.
          // Empty text gives null.
          case "Zeitpunkt": Zeitpunkt = !string.IsNullOrEmpty (value) ? (DateTime?)DateTime.Parse (value, System.Globalization.CultureInfo.InvariantCulture) : null; break;
          // Looks up by Loid first and falls back to matching the element text against
          // Bezeichnung.
          case "Kanal": Kanal = !string.IsNullOrEmpty (loid) ? ObjectByValue<Kommunikationskanal> ("Loid", (Guid?)Guid.Parse (loid)) ?? ObjectByValue<Kommunikationskanal> ("Bezeichnung", value) : null; break;
          case "Betreff": Betreff = value; break;
          case "BetreffOhnePräfix": BetreffOhnePräfix = value; break;
          case "UrsprünglicherBetreff": UrsprünglicherBetreff = value; break;
          case "TicketnummerAusBetreff": TicketnummerAusBetreff = value; break;
          // Within this case, ersteller is a local that hides the field of the same name.
          case "Ersteller":
            // Looks up the stored Ersteller by this Id, or makes a new one, then updates it from
            // the nested XML and saves it.
            var ersteller = ObjectByValue<Kommunikationspartner> ("Ersteller", Id) ??
                          NewComposition<Kommunikationspartner> ("Ersteller");
            ersteller.UpdateFromXml (child);
            ersteller.Ersteller = (Kommunikation)this;
            ersteller.UpdateObjectInDatabase ();
            break;
          // Syncs the partner list with the XML children.
          case "Kommunikationspartner": {
              // Persists this object before its children are matched and linked to it.
              UpdateObjectInDatabase ();
              // The list starts with all current partners. Every matched XML child is removed from
              // it, and whatever is left is deleted at the end.
              var objsToBeDeleted = Kommunikationspartner.Cast<Charis.Objects.Abstract.Object> ().ToList ();
              foreach (XmlNode childNode in child.ChildNodes) {
                var childValue = childNode.GetChildNodeValue ("Loid");
                var childDisplayValue = childNode.GetChildNodeValue ("AsString");
                // Matches a child by Loid among this object's Gesprächspartner compositions. A
                // missing or empty Loid, or no match, creates a new child. A malformed Loid
                // throws.
                var childObj = (!string.IsNullOrEmpty (childValue) ? CompositionByValue<Kommunikationspartner> ("Gesprächspartner", "Loid", (Guid?)Guid.Parse (childValue)) : null)
                            ?? NewComposition<Kommunikationspartner> ("Gesprächspartner");
                // Removing a new child does nothing, because it was never in the list.
                objsToBeDeleted.Remove (childObj);
                childObj.UpdateFromXml (childNode);
                childObj.Gesprächspartner = (Kommunikation)this;
                childObj.UpdateObjectInDatabase ();
              }
              // For example, if three partners are stored and the XML lists two of them by Loid,
              // those two are updated and the third is deleted.
              foreach (var x in objsToBeDeleted) {
                x.DeleteInDatabase ();
              }
            }
            break;
          // Same sync as for partners, but under the Beobachter role.
          case "Beobachter": {
              UpdateObjectInDatabase ();
              var objsToBeDeleted = Beobachter.Cast<Charis.Objects.Abstract.Object> ().ToList ();
              foreach (XmlNode childNode in child.ChildNodes) {
                var childValue = childNode.GetChildNodeValue ("Loid");
                var childDisplayValue = childNode.GetChildNodeValue ("AsString");
                var childObj = (!string.IsNullOrEmpty (childValue) ? CompositionByValue<Kommunikationspartner> ("Beobachter", "Loid", (Guid?)Guid.Parse (childValue)) : null)
                            ?? NewComposition<Kommunikationspartner> ("Beobachter");
                objsToBeDeleted.Remove (childObj);
                childObj.UpdateFromXml (childNode);
                childObj.Beobachter = (Kommunikation)this;
                childObj.UpdateObjectInDatabase ();
              }
              foreach (var x in objsToBeDeleted) {
                x.DeleteInDatabase ();
              }
            }
            break;
          case "Inhalt": Inhalt = value; break;
          // Same sync for attachments. Matching falls back to Bezeichnung when there is no Loid
          // match.
          case "Anhänge": {
              UpdateObjectInDatabase ();
              var objsToBeDeleted = Anhänge.Cast<Charis.Objects.Abstract.Object> ().ToList ();
              foreach (XmlNode childNode in child.ChildNodes) {
                var childValue = childNode.GetChildNodeValue ("Loid");
                var childDisplayValue = childNode.GetChildNodeValue ("Bezeichnung");
                // The fallback order is Loid, then Bezeichnung from the child's Bezeichnung
                // element, then a new attachment.
                var childObj = (!string.IsNullOrEmpty (childValue) ? CompositionByValue<Kommunikationsanhang> ("Kommunikation", "Loid", (Guid?)Guid.Parse (childValue)) : null)
                            ?? CompositionByValue<Kommunikationsanhang> ("Kommunikation", "Bezeichnung", childDisplayValue)
                            ?? NewComposition<Kommunikationsanhang> ("Kommunikation");
                objsToBeDeleted.Remove (childObj);
                childObj.UpdateFromXml (childNode);
                childObj.Kommunikation = (Kommunikation)this;
                childObj.UpdateObjectInDatabase ();
              }
              foreach (var x in objsToBeDeleted) {
                x.DeleteInDatabase ();
              }
            }
            break;
          // Like Kanal, but the text fallback matches the Anzeige column.
          case "EMailPostfach": EMailPostfach = !string.IsNullOrEmpty (loid) ? ObjectByValue<EMailPostfach> ("Loid", (Guid?)Guid.Parse (loid)) ?? ObjectByValue<EMailPostfach> ("Anzeige", value) : null; break;
          case "MessageId": MessageId = value; break;
          // Parsed with the invariant culture. Non-numeric or out-of-range text throws.
          case "NachrichtenId": NachrichtenId = !string.IsNullOrEmpty (value) ? (int?)int.Parse (value, System.Globalization.CultureInfo.InvariantCulture) : null; break;
          case "Textinhalt": Textinhalt = value; break;
          case "ErstellerAnzeige": ErstellerAnzeige = value; break;
          case "KommunikationspartnerAnzeige": KommunikationspartnerAnzeige = value; break;
          case "BeobachterAnzeige": BeobachterAnzeige = value; break;
          case "BackColor": BackColor = value; break;
          case "ForeColor": ForeColor = value; break;
          // bool.Parse accepts only True or False, in any letter case. Anything else throws.
          case "Ausgeblendet": Ausgeblendet = !string.IsNullOrEmpty (value) ? (bool?)bool.Parse (value) : null; break;
          case "Richtung": Richtung = value; break;
          // Looked up only by Loid, with no text fallback, unlike
          // SelektierterKommunikationsanhang.
          case "SelektierterKommunikationspartner": SelektierterKommunikationspartner = !string.IsNullOrEmpty (loid) ? ObjectByValue<Kommunikationspartner> ("Loid", (Guid?)Guid.Parse (loid)) : null; break;
          case "SelektierterKommunikationsanhang": SelektierterKommunikationsanhang = !string.IsNullOrEmpty (loid) ? ObjectByValue<Kommunikationsanhang> ("Loid", (Guid?)Guid.Parse (loid)) ?? ObjectByValue<Kommunikationsanhang> ("Bezeichnung", value) : null; break;
        }
      }
      // Runs while still in quiet mode, after every element has been applied.
      ExecuteSubsequentTasks ();
    } finally {
      StopQuietMode ();
    }
  }

  /// <summary>
  /// Writes every value after the base elements. Compositions go through IncludeElement and
  /// references and scalars through WriteElement. UpdateFromXml reads elements by name, so the
  /// order here does not bind the reader.
  /// </summary>
  public override void WriteXml (XmlWriter writer)
  {
    base.WriteXml (writer);
    writer.WriteElement ("Zeitpunkt", Zeitpunkt);
    writer.WriteElement ("Kanal", Kanal);
    writer.WriteElement ("Betreff", Betreff);
    writer.WriteElement ("BetreffOhnePräfix", BetreffOhnePräfix);
    writer.WriteElement ("UrsprünglicherBetreff", UrsprünglicherBetreff);
    writer.WriteElement ("TicketnummerAusBetreff", TicketnummerAusBetreff);
    // An Ersteller is always written, because the getter creates one when none is stored.
    writer.IncludeElement ("Ersteller", Ersteller);
    writer.IncludeElement ("Kommunikationspartner", Kommunikationspartner?.Select (x => x).ToArray ());
    writer.IncludeElement ("Beobachter", Beobachter?.Select (x => x).ToArray ());
    writer.WriteElement ("Inhalt", Inhalt);
    writer.IncludeElement ("Anhänge", Anhänge?.Select (x => x).ToArray ());
    writer.WriteElement ("EMailPostfach", EMailPostfach);
    writer.WriteElement ("MessageId", MessageId);
    writer.WriteElement ("NachrichtenId", NachrichtenId);
    writer.WriteElement ("Textinhalt", Textinhalt);
    writer.WriteElement ("ErstellerAnzeige", ErstellerAnzeige);
    writer.WriteElement ("KommunikationspartnerAnzeige", KommunikationspartnerAnzeige);
    writer.WriteElement ("BeobachterAnzeige", BeobachterAnzeige);
    writer.WriteElement ("BackColor", BackColor);
    writer.WriteElement ("ForeColor", ForeColor);
    writer.WriteElement ("Ausgeblendet", Ausgeblendet);
    writer.WriteElement ("Richtung", Richtung);
    writer.WriteElement ("SelektierterKommunikationspartner", SelektierterKommunikationspartner);
    writer.WriteElement ("SelektierterKommunikationsanhang", SelektierterKommunikationsanhang);
  }

  /// <summary>
  /// Builds a data object that carries only the attributes the given form view needs. Each
  /// attribute is found in the entity model by a fixed Loid and copied only if NeedsDataFor accepts
  /// it. Skipped attributes are never read, so their memo reloads and list queries do not happen.
  /// </summary>
  public KommunikationDataObject ToLightWeightDataObjectForFormView (Guid formViewLoid)
  {
    // The form view and the entity definition come from the model database, not from this object's
    // database.
    var formView = FormView.ObjectByLoid (formViewLoid, DatabaseSettings.ModelDatabase);
    var dataObject = new KommunikationDataObject {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey,
    };
    // Without a form view, only the identity fields set above are returned.
    if (formView == null) { return dataObject; }
    // Loads the entity's attribute definitions once. Each check below picks one of them by Loid.
    var attributes = ((Charis.Objects.Objects.EntityBase)Charis.Objects.Objects.EntityBase.ObjectByLoid (new Guid ("f5b1207f-8498-425f-8310-b942227c8700"), DatabaseSettings.ModelDatabase))?.Attributes;
    if (attributes == null || !attributes.Any ()) { return dataObject; }

    // If no attribute matches the Loid, FirstOrDefault passes null to NeedsDataFor.
    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("63f9265f-a60d-443a-84c8-3b7267a3f44f"))))) {
      dataObject.Zeitpunkt = Zeitpunkt;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("bf899eca-4771-4a30-88cc-3c11a85d607a"))))) {
      // References are sent as the referenced object's Loid, or null.
      dataObject.Kanal = Kanal?.Loid;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("c2c3ad49-9c5f-4a0a-9b34-d3150ac14b58"))))) {
      dataObject.Betreff = Betreff;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("9fb88cec-2a02-44bc-b779-9ffd1ceb09cf"))))) {
      dataObject.BetreffOhnePräfix = BetreffOhnePräfix;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("70672658-a11d-4226-8553-38375fb2887c"))))) {
      dataObject.UrsprünglicherBetreff = UrsprünglicherBetreff;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("8037cf72-49ef-4080-b1b7-5a478e9723a1"))))) {
      dataObject.TicketnummerAusBetreff = TicketnummerAusBetreff;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("0add33f5-1e02-4d53-b40e-616bef27d5b6"))))) {
      dataObject.Ersteller = Ersteller?.Loid;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("2009b06a-3b22-4762-a53e-c515ae1a176b"))))) {
      // List compositions become lists of Loids. Children without a Loid are skipped, and a null
      // list stays null.
      dataObject.Kommunikationspartner = Kommunikationspartner?.Where (x => x.Loid != null).Select (x => x.Loid!.Value).ToList ();
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("adee79eb-d654-4aa4-83d4-a2ff42891ff3"))))) {
      dataObject.Beobachter = Beobachter?.Where (x => x.Loid != null).Select (x => x.Loid!.Value).ToList ();
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("67ffa71a-f523-41b2-b1ec-5d5eec71764a"))))) {
      // Reading Inhalt may load the whole row, and this happens only when the view needs it.
      dataObject.Inhalt = Inhalt;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("83de8aa4-7702-4c2a-b2b8-d4ac605a241a"))))) {
      dataObject.Anhänge = Anhänge?.Where (x => x.Loid != null).Select (x => x.Loid!.Value).ToList ();
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("eba1e995-4e05-4320-a4bf-7490bf49bd67"))))) {
      dataObject.EMailPostfach = EMailPostfach?.Loid;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("a9589518-f12e-4970-8395-7d79bb43fe91"))))) {
      dataObject.MessageId = MessageId;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("1b0afff2-8bee-448f-bcdd-2f6c2857344d"))))) {
      dataObject.NachrichtenId = NachrichtenId;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("99b8838e-f1ab-4b88-b626-912aa9edfe1e"))))) {
      dataObject.Textinhalt = Textinhalt;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("dfd5bc90-65dc-4c7d-9eac-bfdd597e696a"))))) {
      dataObject.ErstellerAnzeige = ErstellerAnzeige;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("e1e50fe5-1842-4afa-a2d0-a7635676535b"))))) {
      dataObject.KommunikationspartnerAnzeige = KommunikationspartnerAnzeige;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("96326359-db84-4c27-9634-b3d64cfde821"))))) {
      dataObject.BeobachterAnzeige = BeobachterAnzeige;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("74d13870-23f2-4035-b4e0-555b76cb5c6a"))))) {
      dataObject.BackColor = BackColor;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("16d7541d-68f5-4fdf-af12-882b0135968b"))))) {
      dataObject.ForeColor = ForeColor;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("fa0bd2f0-d0e5-45c0-92dc-d7b58d883f9b"))))) {
      dataObject.Ausgeblendet = Ausgeblendet;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("b12c47ed-120e-4290-8774-917c44bd7b59"))))) {
      dataObject.Richtung = Richtung;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("b79d6a98-727b-4027-a61c-605911618bd4"))))) {
      dataObject.SelektierterKommunikationspartner = SelektierterKommunikationspartner?.Loid;
    }

    if (formView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("d2c0bcc7-ad98-40c2-968d-e1acf355d9e2"))))) {
      dataObject.SelektierterKommunikationsanhang = SelektierterKommunikationsanhang?.Loid;
    }

    return dataObject;
  }

  /// <summary>
  /// Same selection logic as the form-view variant, but the attribute requirements come from a
  /// table view.
  /// </summary>
  public KommunikationDataObject ToLightWeightDataObjectForTableView (Guid tableViewLoid)
  {
    var tableView = TableView.ObjectByLoid (tableViewLoid, DatabaseSettings.ModelDatabase);
    var dataObject = new KommunikationDataObject {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey,
    };
    if (tableView == null) { return dataObject; }
    var attributes = ((Charis.Objects.Objects.EntityBase)Charis.Objects.Objects.EntityBase.ObjectByLoid (new Guid ("f5b1207f-8498-425f-8310-b942227c8700"), DatabaseSettings.ModelDatabase))?.Attributes;
    if (attributes == null || !attributes.Any ()) { return dataObject; }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("63f9265f-a60d-443a-84c8-3b7267a3f44f"))))) {
      dataObject.Zeitpunkt = Zeitpunkt;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("bf899eca-4771-4a30-88cc-3c11a85d607a"))))) {
      dataObject.Kanal = Kanal?.Loid;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("c2c3ad49-9c5f-4a0a-9b34-d3150ac14b58"))))) {
      dataObject.Betreff = Betreff;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("9fb88cec-2a02-44bc-b779-9ffd1ceb09cf"))))) {
      dataObject.BetreffOhnePräfix = BetreffOhnePräfix;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("70672658-a11d-4226-8553-38375fb2887c"))))) {
      dataObject.UrsprünglicherBetreff = UrsprünglicherBetreff;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("8037cf72-49ef-4080-b1b7-5a478e9723a1"))))) {
      dataObject.TicketnummerAusBetreff = TicketnummerAusBetreff;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("0add33f5-1e02-4d53-b40e-616bef27d5b6"))))) {
      dataObject.Ersteller = Ersteller?.Loid;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("2009b06a-3b22-4762-a53e-c515ae1a176b"))))) {
      dataObject.Kommunikationspartner = Kommunikationspartner?.Where (x => x.Loid != null).Select (x => x.Loid!.Value).ToList ();
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("adee79eb-d654-4aa4-83d4-a2ff42891ff3"))))) {
      dataObject.Beobachter = Beobachter?.Where (x => x.Loid != null).Select (x => x.Loid!.Value).ToList ();
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("67ffa71a-f523-41b2-b1ec-5d5eec71764a"))))) {
      dataObject.Inhalt = Inhalt;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("83de8aa4-7702-4c2a-b2b8-d4ac605a241a"))))) {
      dataObject.Anhänge = Anhänge?.Where (x => x.Loid != null).Select (x => x.Loid!.Value).ToList ();
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("eba1e995-4e05-4320-a4bf-7490bf49bd67"))))) {
      dataObject.EMailPostfach = EMailPostfach?.Loid;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("a9589518-f12e-4970-8395-7d79bb43fe91"))))) {
      dataObject.MessageId = MessageId;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("1b0afff2-8bee-448f-bcdd-2f6c2857344d"))))) {
      dataObject.NachrichtenId = NachrichtenId;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("99b8838e-f1ab-4b88-b626-912aa9edfe1e"))))) {
      dataObject.Textinhalt = Textinhalt;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("dfd5bc90-65dc-4c7d-9eac-bfdd597e696a"))))) {
      dataObject.ErstellerAnzeige = ErstellerAnzeige;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("e1e50fe5-1842-4afa-a2d0-a7635676535b"))))) {
      dataObject.KommunikationspartnerAnzeige = KommunikationspartnerAnzeige;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("96326359-db84-4c27-9634-b3d64cfde821"))))) {
      dataObject.BeobachterAnzeige = BeobachterAnzeige;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("74d13870-23f2-4035-b4e0-555b76cb5c6a"))))) {
      dataObject.BackColor = BackColor;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("16d7541d-68f5-4fdf-af12-882b0135968b"))))) {
      dataObject.ForeColor = ForeColor;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("fa0bd2f0-d0e5-45c0-92dc-d7b58d883f9b"))))) {
      dataObject.Ausgeblendet = Ausgeblendet;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("b12c47ed-120e-4290-8774-917c44bd7b59"))))) {
      dataObject.Richtung = Richtung;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("b79d6a98-727b-4027-a61c-605911618bd4"))))) {
      dataObject.SelektierterKommunikationspartner = SelektierterKommunikationspartner?.Loid;
    }

    if (tableView.NeedsDataFor (attributes.FirstOrDefault (x => Equals (((Charis.Objects.Abstract.Object)x).Loid, new Guid ("d2c0bcc7-ad98-40c2-968d-e1acf355d9e2"))))) {
      dataObject.SelektierterKommunikationsanhang = SelektierterKommunikationsanhang?.Loid;
    }

    return dataObject;
  }

  /// <summary>
  /// Carries only the identity fields, with no attribute values.
  /// </summary>
  public KommunikationDataObject ToLightWeightDataObject ()
  {
    return new KommunikationDataObject {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey,
    };
  }

  /// <summary>
  /// Copies every attribute. References and list children are reduced to Loids, and Inhalt and
  /// Textinhalt are loaded if needed.
  /// </summary>
  public KommunikationDataObject ToDataObject ()
  {
    return new KommunikationDataObject {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey,

      Zeitpunkt = Zeitpunkt,
      Kanal = Kanal?.Loid,
      Betreff = Betreff,
      BetreffOhnePräfix = BetreffOhnePräfix,
      UrsprünglicherBetreff = UrsprünglicherBetreff,
      TicketnummerAusBetreff = TicketnummerAusBetreff,
      Ersteller = Ersteller?.Loid,
      Kommunikationspartner = Kommunikationspartner?.Where (x => x.Loid != null).Select (x => x.Loid!.Value).ToList (),
      Beobachter = Beobachter?.Where (x => x.Loid != null).Select (x => x.Loid!.Value).ToList (),
      Inhalt = Inhalt,
      Anhänge = Anhänge?.Where (x => x.Loid != null).Select (x => x.Loid!.Value).ToList (),
      EMailPostfach = EMailPostfach?.Loid,
      MessageId = MessageId,
      NachrichtenId = NachrichtenId,
      Textinhalt = Textinhalt,
      ErstellerAnzeige = ErstellerAnzeige,
      KommunikationspartnerAnzeige = KommunikationspartnerAnzeige,
      BeobachterAnzeige = BeobachterAnzeige,
      BackColor = BackColor,
      ForeColor = ForeColor,
      Ausgeblendet = Ausgeblendet,
      Richtung = Richtung,
      SelektierterKommunikationspartner = SelektierterKommunikationspartner?.Loid,
      SelektierterKommunikationsanhang = SelektierterKommunikationsanhang?.Loid,
    };
  }

  /// <summary>
  /// Applies a data object's values to this object inside batch mode. Compositions, Id and SortKey
  /// are not taken over.
  /// </summary>
  public void UpdateFromDataObject (KommunikationDataObject from)
  {
    // The finally block ends batch mode even when a lookup or setter throws.
    StartBatchMode ();
    try {
      // Identity and timestamp values are kept when the data object has null for them. Every other
      // value below is overwritten, null included.
      this.Loid = from.Loid ?? this.Loid;
      this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
      this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
      Zeitpunkt = from.Zeitpunkt;
      // A Loid that is null or not found gives a null reference, assuming ObjectByLoid returns
      // null then.
      Kanal = Kommunikationskanal.ObjectByLoid (from.Kanal);
      Betreff = from.Betreff;
      BetreffOhnePräfix = from.BetreffOhnePräfix;
      UrsprünglicherBetreff = from.UrsprünglicherBetreff;
      TicketnummerAusBetreff = from.TicketnummerAusBetreff;
      Inhalt = from.Inhalt;
      EMailPostfach = EMailPostfach.ObjectByLoid (from.EMailPostfach);
      MessageId = from.MessageId;
      NachrichtenId = from.NachrichtenId;
      Textinhalt = from.Textinhalt;
      ErstellerAnzeige = from.ErstellerAnzeige;
      KommunikationspartnerAnzeige = from.KommunikationspartnerAnzeige;
      BeobachterAnzeige = from.BeobachterAnzeige;
      BackColor = from.BackColor;
      ForeColor = from.ForeColor;
      Ausgeblendet = from.Ausgeblendet;
      Richtung = from.Richtung;
      // Each selection reference is looked up by Loid like the other references.
      SelektierterKommunikationspartner = ObjectByLoid<Kommunikationspartner> (from.SelektierterKommunikationspartner);
      SelektierterKommunikationsanhang = Kommunikationsanhang.ObjectByLoid (from.SelektierterKommunikationsanhang);
    } finally {
      StopBatchMode ();
    }
  }

  /// <summary>
  /// Builds a data object from a JSON object. Null or empty input gives null. Any parse or read
  /// error is logged and also gives null.
  /// </summary>
  public static KommunikationDataObject? Deserialize (string? json)
  {
    if (string.IsNullOrEmpty (json)) return null;
    try {
      using var doc = System.Text.Json.JsonDocument.Parse (json);
      var root = doc.RootElement;
      // The JSON keys are not always the property names: references take a Loid suffix, and
      // umlauts are written as ae or ue. List compositions and Id are not read.
      return new KommunikationDataObject {
        Loid = root.GetGuidValue ("Loid"),
        CreatedOn = root.GetInstantValue ("CreatedOn"),
        UpdatedOn = root.GetInstantValue ("UpdatedOn"),
        SortKey = root.GetIntegerValue ("SortKey"),
        Zeitpunkt = root.GetInstantValue ("Zeitpunkt"),
        Kanal = root.GetGuidValue ("KanalLoid"),
        Betreff = root.GetStringValue ("Betreff"),
        BetreffOhnePräfix = root.GetStringValue ("BetreffOhnePraefix"),
        UrsprünglicherBetreff = root.GetStringValue ("UrspruenglicherBetreff"),
        TicketnummerAusBetreff = root.GetStringValue ("TicketnummerAusBetreff"),
        Ersteller = root.GetGuidValue ("ErstellerLoid"),
        Inhalt = root.GetMemoValue ("Inhalt"),
        EMailPostfach = root.GetGuidValue ("EMailPostfachLoid"),
        MessageId = root.GetStringValue ("MessageId"),
        NachrichtenId = root.GetIntegerValue ("NachrichtenId"),
        Textinhalt = root.GetMemoValue ("Textinhalt"),
        ErstellerAnzeige = root.GetStringValue ("ErstellerAnzeige"),
        KommunikationspartnerAnzeige = root.GetStringValue ("KommunikationspartnerAnzeige"),
        BeobachterAnzeige = root.GetStringValue ("BeobachterAnzeige"),
        BackColor = root.GetStringValue ("BackColor"),
        ForeColor = root.GetStringValue ("ForeColor"),
        Ausgeblendet = root.GetBooleanValue ("Ausgeblendet"),
        Richtung = root.GetStringValue ("Richtung"),
        SelektierterKommunikationspartner = root.GetGuidValue ("SelektierterKommunikationspartnerLoid"),
        SelektierterKommunikationsanhang = root.GetGuidValue ("SelektierterKommunikationsanhangLoid"),
      };
    } catch (Exception e) {
      // The log entry includes the full JSON text.
      Charis.Conf.Tracing.Log.Error (e, System.Reflection.MethodBase.GetCurrentMethod ()?.Fullname () + ", json: " + json);
      return null;
    }
  }

  public override string EntityName { get { return "Kommunikation"; } }
  public override string EntityTechnicalName { get { return "Kommunikation"; } }
  /// <summary>
  /// Marks Kommunikation as ordinary data, in contrast to the form views and entities read from the
  /// model database above.
  /// </summary>
  public override bool IsModelData { get { return false; } }

  public static readonly string TableName = "Kommunikation";
  /// <summary>
  /// ColumnNames leaves out the memo columns Inhalt and Textinhalt, which are read on demand.
  /// AllColumnNames includes them.
  /// </summary>
  public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Zeitpunkt", "Kanal", "Betreff", "BetreffOhnePräfix", "UrsprünglicherBetreff", "TicketnummerAusBetreff", "EMailPostfach", "MessageId", "NachrichtenId", "ErstellerAnzeige", "KommunikationspartnerAnzeige", "BeobachterAnzeige", "BackColor", "ForeColor", "Ausgeblendet", "Richtung"};
  public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Zeitpunkt", "Kanal", "Betreff", "BetreffOhnePräfix", "UrsprünglicherBetreff", "TicketnummerAusBetreff", "Inhalt", "EMailPostfach", "MessageId", "NachrichtenId", "Textinhalt", "ErstellerAnzeige", "KommunikationspartnerAnzeige", "BeobachterAnzeige", "BackColor", "ForeColor", "Ausgeblendet", "Richtung"};
  /// <summary>
  /// The four properties that hold owned child objects, in the order they are deep-copied, loaded
  /// and deleted.
  /// </summary>
  public static readonly string[] CompositionPropertyNames = new string[] { "Ersteller", "Kommunikationspartner", "Beobachter", "Anhänge" };
  public static readonly string IdentifyingAttributeName = "";

  /// <summary>
  /// Qualifies each column in ColumnNames with the prefix. For the prefix x this gives x.[Id], then
  /// x.[Loid] and so on. The memo columns are left out.
  /// </summary>
  public static string GetColumnNamesAsString (string prefix)
  {
    return ColumnNames.Select (name => prefix + ".[" + name + "]").ToCommaSeparatedString ();
  }

  public static Kommunikation NewObject ()
  {
    return NewObject<Kommunikation> ();
  }

  /// <summary>
  /// Maps a display key to each object's Id. The key is the object's text followed by its technical
  /// Id string. Objects without an Id are skipped, and ToDictionary throws if two keys are equal.
  /// </summary>
  public static IDictionary<string, int> KeyIdMap (string? inverseAttributeName = null, object? inverseAttributeTarget = null)
  {
    // If the target is not a persistent object, targetId is null, and the lookup compares the
    // column with null.
    var targetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
    // Without an attribute name, all objects are used. Otherwise only objects whose named column
    // holds the target's Id are used.
    return (
      string.IsNullOrEmpty (inverseAttributeName)
        ? AllObjects ()
        : ObjectsByValue (inverseAttributeName!, targetId)
      ).Where (x => x.Id != null).ToDictionary (x => $"{x} {x.v_Id.ToTechnicalString ()}", x => (int)x.Id!);
  }

  public static IList<Kommunikation> AllObjects (DatabaseSettings? settings = null)
  {
    return AllObjects<Kommunikation> (settings);
  }

  /// <summary>
  /// Returns at most ten rows, oldest UpdatedOn first and Id as the tie-breaker. The known-up-to
  /// condition lets the caller fetch the next batch after the last row it has seen.
  /// </summary>
  public static IList<Kommunikation> AllObjects (string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
  {
    // The joins and conditions are inserted as given. The where 1=1 means additionalConditions
    // must start with a connector such as and.
    return ObjectsUsingSql<Kommunikation> ($@"select top 10
    {GetColumnNamesAsString ("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition (knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
  }

  public static Kommunikation? ObjectById (int? id, DatabaseSettings? settings = null)
  {
    return ObjectById<Kommunikation> (id, settings);
  }

  public static Kommunikation? ObjectByLoid (Guid? loid, DatabaseSettings? settings = null)
  {
    return ObjectByLoid<Kommunikation> (loid, settings);
  }

  public static Kommunikation OwnObject ()
  {
    return OwnObject<Kommunikation> ();
  }

  /// <summary>
  /// Each overload passes a typed value to the generic lookup by column.
  /// </summary>
  public static IList<Kommunikation> ObjectsByValue (string columnName, bool? value)
  {
    return ObjectsByValue<Kommunikation> (columnName, value);
  }

  public static IList<Kommunikation> ObjectsByValue (string columnName, Guid? value)
  {
    return ObjectsByValue<Kommunikation> (columnName, value);
  }

  public static IList<Kommunikation> ObjectsByValue (string columnName, DateTime? value)
  {
    return ObjectsByValue<Kommunikation> (columnName, value);
  }

  public static IList<Kommunikation> ObjectsByValue (string columnName, int? value)
  {
    return ObjectsByValue<Kommunikation> (columnName, value);
  }

  public static IList<Kommunikation> ObjectsByValue (string columnName, decimal? value)
  {
    return ObjectsByValue<Kommunikation> (columnName, value);
  }

  public static IList<Kommunikation> ObjectsByValue (string columnName, string? value)
  {
    return ObjectsByValue<Kommunikation> (columnName, value);
  }

  public static IList<Kommunikation> ObjectsUsingSql (string sql, DatabaseSettings? settings = null)
  {
    return ObjectsUsingSql<Kommunikation> (sql, settings);
  }

  /// <summary>
  /// The value is used only if it is a string. Any other value becomes null in the LIKE condition.
  /// </summary>
  public static string BuildSelectStatementUsingLike (string columnName, object? value)
  {
    return BuildSelectStatement (typeof (Kommunikation), new LikeCondition (columnName, value as string), false);
  }

  public static string BuildSelectStatement (string columnName, object? value)
  {
    return BuildSelectStatement (typeof (Kommunikation), new EqualCondition (new EqualColumn (columnName), value), false);
  }

  public static string BuildSelectStatement (SqlCondition condition)
  {
    return BuildSelectStatement (typeof (Kommunikation), condition, (OrderByColumn?)null, false);
  }

  public static string BuildSelectStatement (SqlCondition condition, OrderByColumn? orderByColumns)
  {
    return BuildSelectStatement (typeof (Kommunikation), condition, orderByColumns, (string?)null, false);
  }

  /// <summary>
  /// Wraps a single order column in a one-element list. Null means no ordering.
  /// </summary>
  public static string BuildSelectStatement (SqlCondition condition, OrderByColumn? orderByColumns, string? name)
  {
    return BuildSelectStatement (typeof (Kommunikation), condition,
      orderByColumns == null
        ? null
        : [orderByColumns],
      name, false);
  }

  public static string BuildSelectStatement (SqlCondition condition, IList<OrderByColumn>? orderByColumns)
  {
    return BuildSelectStatement (typeof (Kommunikation), condition, orderByColumns, (string?)null, false);
  }

  public static string BuildSelectStatement (SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql)
  {
    return BuildSelectStatement (typeof (Kommunikation), condition, orderByColumns, tableNameInSql, false);
  }
}
