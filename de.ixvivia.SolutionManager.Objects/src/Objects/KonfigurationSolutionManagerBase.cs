/*
 * Instance side of the persistent configuration record. It holds a stored icon file, a reference
 * to an Organisation, and two single Datenbankzugangsdaten compositions, each tied back to this
 * record through its own back-reference column. The composition accessors create their value
 * holder on first read and then load the matching row or create a new composition. The life-cycle
 * overrides each call the base step first and then handle these four values: change checks,
 * reload, writes, deletes, SQL update columns, XML import and export, and conversion to and from
 * DataObjects. DeepCopyFrom, DeepLoad and UpdateFromXml run their work between StartQuietMode and
 * StopQuietMode, with the stop in a finally block so quiet mode ends even when an exception is
 * thrown.
 */
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
  public abstract partial class KonfigurationSolutionManagerBase : de.ixvivia.Charis.Objects.Abstract.Object
  {
    /// <summary>
    /// These backing fields stay null until a v_ accessor is first read. IsAmended reads the fields
    /// directly, so it never triggers that load.
    /// </summary>
    protected de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Datenbankzugangsdaten> standardwerteFürModelldatenbanken;
    protected de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Datenbankzugangsdaten> standardwerteFürBenutzerdatenbanken;
  public override string DbTableName => "KonfigurationSolutionManager";

  public override string EntityName => "Konfiguration SolutionManager";

  /// <summary>
  /// Counts this object as 1, plus each composition's own count. Reading the two properties creates
  /// the compositions if they are missing.
  /// </summary>
  public int GetCompositionObjectsCount()
    {
      return 1+StandardwerteFürModelldatenbanken.GetCompositionObjectsCount()+StandardwerteFürBenutzerdatenbanken.GetCompositionObjectsCount();
    }

    /// <summary>
    /// base.DeepCopyFrom runs before quiet mode starts. With a null source, StandardIcon and
    /// EigeneOrganisation are set to null, and the StandardIcon setter then clears the file.
    /// </summary>
    public virtual void DeepCopyFrom(KonfigurationSolutionManager source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
    {
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

      base.DeepCopyFrom(source);
      StartQuietMode();

      try {
        this.StandardIcon = source?.StandardIcon;
        this.EigeneOrganisation = source?.EigeneOrganisation;
          // The compositions are copied into this object's existing compositions rather than
          // shared with source.
          this.CopyStandardwerteFürModelldatenbankenFrom(source?.StandardwerteFürModelldatenbanken, progressObserver);
          this.CopyStandardwerteFürBenutzerdatenbankenFrom(source?.StandardwerteFürBenutzerdatenbanken, progressObserver);
      }
      finally {
        StopQuietMode();
      }
    }


    /// <summary>
    /// The back-reference is set after the copy, so it points to this object whatever the copy
    /// assigned. The composition is then written at once.
    /// </summary>
    public void CopyStandardwerteFürModelldatenbankenFrom(Datenbankzugangsdaten sourceComp, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
    {
      this.StandardwerteFürModelldatenbanken.DeepCopyFrom(sourceComp, progressObserver);
      this.StandardwerteFürModelldatenbanken.ModellInKonfigurationSolutionManager = this as KonfigurationSolutionManager;
      this.StandardwerteFürModelldatenbanken.WriteToDatabase(true);
    }
    public void CopyStandardwerteFürBenutzerdatenbankenFrom(Datenbankzugangsdaten sourceComp, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
    {
      this.StandardwerteFürBenutzerdatenbanken.DeepCopyFrom(sourceComp, progressObserver);
      this.StandardwerteFürBenutzerdatenbanken.UserInModellInKonfigurationSolutionManager = this as KonfigurationSolutionManager;
      this.StandardwerteFürBenutzerdatenbanken.WriteToDatabase(true);
    }

    /// <summary>
    /// Every read below exists only to force lazy values to load. Reading the two compositions also
    /// creates and loads them if they are missing. The duration is logged in the finally block, so
    /// it is recorded even when loading fails.
    /// </summary>
    public override void DeepLoad()
    {
      var startTime = DateTime.Now;
      base.DeepLoad();
      StartQuietMode();

      try {
        // The values are never used; each read only forces the value to be loaded.
        _ = Id;
        _ = Loid;
        _ = CreatedOn;
        _ = UpdatedOn;
        _ = SortKey;
        _ = this.StandardIcon?.Content;
        _ = EigeneOrganisation;
        this.StandardwerteFürModelldatenbanken.DeepLoad();
        this.StandardwerteFürBenutzerdatenbanken.DeepLoad();
      }
      finally {
        StopQuietMode();
        MethodBase.GetCurrentMethod()?.LogDuration(startTime, this.ToString());
      }
    }


    #region public persistent properties
    /// <summary>
    /// Only the icon and organisation holders are built here. The composition holders are created
    /// lazily by their v_ accessors.
    /// </summary>
    protected KonfigurationSolutionManagerBase()
    {
      v_StandardIcon = new de.ixvivia.Charis.Objects.Values.FileValue(this, "StandardIcon");
      v_EigeneOrganisation = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Organisation>(this, "EigeneOrganisation", false);
    }
    #region ObjectReferenceInspectionTarget.Default
   /// <summary>
   /// The setter never stores the caller's File. A null value clears the holder, and an equal value
   /// does nothing. Any other value is deep-copied into this object's own File, which is created
   /// first if there is none, and that File is written to the database.
   /// </summary>
   public de.ixvivia.Charis.Objects.Objects.File StandardIcon
    {
      get => v_StandardIcon._Value;
      set
      {
      if(value == null) {
        v_StandardIcon._Value = null;
        return;
      }
      if(v_StandardIcon._Value != null && object.Equals(v_StandardIcon._Value, value)) {
          return;
        }
        v_StandardIcon._Value ??= NewObject<de.ixvivia.Charis.Objects.Objects.File>();
        v_StandardIcon._Value.DeepCopyFrom(value, (de.ixvivia.Charis.Tools.ProgressObserver)null);
        v_StandardIcon._Value.WriteToDatabase(true);
      }
    }
    /// <summary>
    /// Write-only. It hands the path to the FileValue, which loads the file content from it.
    /// </summary>
    public string StandardIcon_AsFilePath
    {
      set
      { 
        v_StandardIcon.ValueAsFilePath = value;
      }
    }
    public de.ixvivia.Charis.Objects.Values.FileValue v_StandardIcon { get; }
    #endregion ObjectReferenceInspectionTarget.Default
   /// <summary>
   /// Assigns only when object.Equals reports a different organisation, so assigning the current
   /// one leaves the holder untouched.
   /// </summary>
   public Organisation EigeneOrganisation
    {
      get => v_EigeneOrganisation._Value;
      set
      {
          if(!object.Equals(v_EigeneOrganisation._Value, value)) {
            v_EigeneOrganisation._Value = value;
          }
      }
    }
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Organisation> v_EigeneOrganisation { get; }

    public Datenbankzugangsdaten StandardwerteFürModelldatenbanken => v_StandardwerteFürModelldatenbanken._Value;

    /// <summary>
    /// On each read, the holder is created if absent. If it is empty, the composition whose
    /// ModellInKonfigurationSolutionManager equals this Id is looked up, and a new composition is
    /// created when none is found. That composition is assigned quietly, and AssureUptoDate is
    /// called on every read. Id is used for the lookup, so a null Id finds nothing and a new
    /// composition is made.
    /// </summary>
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Datenbankzugangsdaten> v_StandardwerteFürModelldatenbanken 
    {
      get 
      { 
        if(standardwerteFürModelldatenbanken == null) {
          standardwerteFürModelldatenbanken = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Datenbankzugangsdaten>(this, "StandardwerteFürModelldatenbanken", false);
        }

        if(standardwerteFürModelldatenbanken._Value == null) {
          var compo = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("ModellInKonfigurationSolutionManager", Id)  ?? NewComposition<Datenbankzugangsdaten>("ModellInKonfigurationSolutionManager");
          standardwerteFürModelldatenbanken.AssignValueQuietly(compo);
        }
        
        standardwerteFürModelldatenbanken._Value?.AssureUptoDate();
        return standardwerteFürModelldatenbanken;
      } 
    }

    public Datenbankzugangsdaten StandardwerteFürBenutzerdatenbanken => v_StandardwerteFürBenutzerdatenbanken._Value;

    /// <summary>
    /// Same steps as the model-database accessor, but it matches on
    /// UserInModellInKonfigurationSolutionManager.
    /// </summary>
    public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Datenbankzugangsdaten> v_StandardwerteFürBenutzerdatenbanken 
    {
      get 
      { 
        if(standardwerteFürBenutzerdatenbanken == null) {
          standardwerteFürBenutzerdatenbanken = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Datenbankzugangsdaten>(this, "StandardwerteFürBenutzerdatenbanken", false);
        }

        if(standardwerteFürBenutzerdatenbanken._Value == null) {
          var compo = ObjectByValueDeleteOthers<Datenbankzugangsdaten>("UserInModellInKonfigurationSolutionManager", Id)  ?? NewComposition<Datenbankzugangsdaten>("UserInModellInKonfigurationSolutionManager");
          standardwerteFürBenutzerdatenbanken.AssignValueQuietly(compo);
        }
        
        standardwerteFürBenutzerdatenbanken._Value?.AssureUptoDate();
        return standardwerteFürBenutzerdatenbanken;
      } 
    }
    #endregion public persistent properties

    #region Life
    public override void OnAmended()
    {
      base.OnAmended();
    }

    /// <summary>
    /// Diese Methode prüft, ob ein Unterschied des aktuell in diesem Object gemerkten Zustand eines Objects in der Datenbank im Vergleich zum aktuellen Zustand in der Datenbank besteht.
    /// Unterschiede können nur auftreten, wenn sich eine Person mit einem anderen Claim oder Server angemeldet hat, der gleichzeitig dieses Object bearbeitet oder eine mit diesem Object verknüpfte Object verändert.
    /// </summary>
    public override bool IsAmended()
    {
      // Checks stop at the first change found. The compositions are checked only if their holders
      // already exist, so this check never creates or loads them.
      if(base.IsAmended()) return true;
      if(this.v_StandardIcon.IsAmended()) return true;
      if(this.v_EigeneOrganisation.IsAmended()) return true;
      if(standardwerteFürModelldatenbanken?._Value?.IsAmended() == true) return true;
    if(standardwerteFürBenutzerdatenbanken?._Value?.IsAmended() == true) return true;

      return false;
    }

    /// <summary>
    /// Man läd das Object in diesem Server neu aus der Datenbank mit der Wirkung, dass die sich aktuell in Arbeit befindlichen Datenänderungen verloren gehen
    /// </summary>
    public override void ReinitValues()
    {
      // Only the icon and organisation holders are reinitialized. The composition holders keep
      // their loaded values.
      base.ReinitValues();
      this.v_StandardIcon.Reinit();
      this.v_EigeneOrganisation.Reinit();
    }

    /// <summary>
    /// Transiente Properties eines Objects auf Default zurücksetzen.
    /// </summary>
    public override void ResetTransientValues()
    {
      base.ResetTransientValues();
    }

    /// <summary>
    /// Both compositions are written after the base write. Reading the properties creates them
    /// first if they are missing.
    /// </summary>
    protected override void WriteSingleValueCompositions()
    {
      base.WriteSingleValueCompositions();
      StandardwerteFürModelldatenbanken?.WriteToDatabase();
      StandardwerteFürBenutzerdatenbanken?.WriteToDatabase();
    }

    /// <summary>
    /// Deletes the icon file and both compositions after the base step. Reading the composition
    /// properties here can first create compositions that are then deleted.
    /// </summary>
    protected override void DeleteCompositions()
    {
      base.DeleteCompositions();
      StandardIcon?.DeleteInDatabase();
      StandardwerteFürModelldatenbanken?.DeleteInDatabase();
      StandardwerteFürBenutzerdatenbanken?.DeleteInDatabase();
    }

    protected override void RefreshDynamicValues()
    {
      base.RefreshDynamicValues();
    }

    /// <summary>
    /// Only keys present in the dictionary are applied, so a missing key leaves that value
    /// unchanged.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
      base.UpdateObjectFromPersistentValues(value);
      if(value.ContainsKey("StandardIcon")) {
        v_StandardIcon.AssignValueQuietly(value["StandardIcon"], "StandardIcon");
      }

      if(value.ContainsKey("EigeneOrganisation")) {
        v_EigeneOrganisation.AssignValueQuietly(value["EigeneOrganisation"], "EigeneOrganisation");
      }
    }

    /// <summary>
    /// The names here must match those used in AddUpdateCommandParameters, since each assignment
    /// needs a parameter of the same name.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
      base.AddUpdateAssignments(assignments);
      AddUpdateAssignment(assignments, "StandardIcon");
      AddUpdateAssignment(assignments, "EigeneOrganisation");
    }

    protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
    {
      base.AddUpdateCommandParameters(parameters);
      AddDbParameter(parameters, "StandardIcon", this.StandardIcon);
      // The organisation is stored by its Id, while the icon is handed over as the File object
      // itself.
      AddDbParameter(parameters, "EigeneOrganisation", v_EigeneOrganisation.Id);
    }

    /// <summary>
    /// Child nodes are matched by element name, and unknown names are ignored.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
      base.UpdateFromXml(node);
      StartQuietMode();

      try {
        foreach(XmlNode childNode in node.ChildNodes) {
          var innerText = childNode.InnerText;
          var referenceLoid = childNode.Attributes?["Loid"]?.Value;

          switch(childNode.Name) {
            case "Loid": {
                // Empty text yields a null Loid. Text that is not a valid GUID makes the Guid
                // constructor throw a FormatException. The new Loid is saved at once.
                Loid = String.IsNullOrEmpty(innerText) ? ((System.Guid?)null) : new System.Guid(innerText);
                UpdateObjectInDatabase();
                break;
              }

            case "StandardIcon": {
                StandardIcon = de.ixvivia.Charis.Objects.Objects.File.FromXmlNode(childNode);
                break;
              }

            case "EigeneOrganisation": {
                // Without a Loid attribute the organisation is cleared. Otherwise it is looked up
                // by Loid, then by the "Anzeige" column matched against the element text. A
                // malformed Loid attribute makes Guid.Parse throw.
                EigeneOrganisation = String.IsNullOrEmpty(referenceLoid) ? null : (ObjectByValue<Organisation>("Loid", System.Guid.Parse(referenceLoid), null) ?? ObjectByValue<Organisation>("Anzeige", innerText));
                break;
              }

            case "StandardwerteFürModelldatenbanken": {
                foreach(XmlNode grandChildNode in childNode.ChildNodes) {
                  // Each grandchild node is applied to the composition found through the
                  // back-reference to this Id, or to a newly created one. The composition is then
                  // re-linked to this object and saved.
                  var composition = ObjectByValue<Datenbankzugangsdaten>("ModellInKonfigurationSolutionManager", Id) ?? NewComposition<Datenbankzugangsdaten>("ModellInKonfigurationSolutionManager");
                  composition.UpdateFromXml(grandChildNode);
                  composition.ModellInKonfigurationSolutionManager = this as KonfigurationSolutionManager;
                  composition.UpdateObjectInDatabase();
                }
                break;
              }

            case "StandardwerteFürBenutzerdatenbanken": {
                foreach(XmlNode grandChildNode in childNode.ChildNodes) {
                  var composition = ObjectByValue<Datenbankzugangsdaten>("UserInModellInKonfigurationSolutionManager", Id) ?? NewComposition<Datenbankzugangsdaten>("UserInModellInKonfigurationSolutionManager");
                  composition.UpdateFromXml(grandChildNode);
                  composition.UserInModellInKonfigurationSolutionManager = this as KonfigurationSolutionManager;
                  composition.UpdateObjectInDatabase();
                }
                break;
              }

          }
        }
      }
      finally {
        StopQuietMode();
      }
    }

    /// <summary>
    /// The compositions are read through their properties, so writing XML can create them if they
    /// are missing.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
      base.WriteXml(writer);
    writer.WriteElement("StandardIcon", this.StandardIcon);
      writer.WriteElement("EigeneOrganisation", EigeneOrganisation);
      writer.IncludeElement("StandardwerteFürModelldatenbanken", StandardwerteFürModelldatenbanken);
      writer.IncludeElement("StandardwerteFürBenutzerdatenbanken", StandardwerteFürBenutzerdatenbanken);
    }

    /// <summary>
    /// Builds the same fields as ToDataObject. The icon is sent as Base64 and each reference as its
    /// Loid.
    /// </summary>
    public DataObjects.KonfigurationSolutionManager ToLightWeightDataObject()
    {
      var result = new DataObjects.KonfigurationSolutionManager
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey
        ,StandardIcon = this.StandardIcon?.ToBase64()
        , EigeneOrganisation = EigeneOrganisation?.Loid
        , StandardwerteFürModelldatenbanken = StandardwerteFürModelldatenbanken?.Loid
        , StandardwerteFürBenutzerdatenbanken = StandardwerteFürBenutzerdatenbanken?.Loid
      };
      return result;
    }


    public DataObjects.KonfigurationSolutionManager ToDataObject()
    {
      var result = new DataObjects.KonfigurationSolutionManager
      {
        Id = Id,
        Loid = Loid,
        CreatedOn = CreatedOn,
        UpdatedOn = UpdatedOn,
        SortKey = SortKey        
        ,StandardIcon = this.StandardIcon?.ToBase64()
        , EigeneOrganisation = EigeneOrganisation?.Loid
        , StandardwerteFürModelldatenbanken = StandardwerteFürModelldatenbanken?.Loid
        , StandardwerteFürBenutzerdatenbanken = StandardwerteFürBenutzerdatenbanken?.Loid
      };
      return result;
    }

    /// <summary>
    /// Id, SortKey and the two composition Loids are not applied. The organisation is looked up by
    /// Loid.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.KonfigurationSolutionManager from)
    {
      Loid = from.Loid;
      CreatedOn = from.CreatedOn;
      UpdatedOn = from.UpdatedOn;
      // An existing File is updated in place from the Base64 text, and the result goes through the
      // StandardIcon setter. An equal result is a no-op there. Without an existing file, a new
      // File is built from the Base64 text.
      StandardIcon = StandardIcon != null ? StandardIcon?.UpdateFromBase64(from.StandardIcon) : de.ixvivia.Charis.Objects.Objects.File.FromBase64String(from.StandardIcon);

      EigeneOrganisation = ObjectByLoid<Organisation>(from.EigeneOrganisation); 
    }

    #endregion Life
  }
}
