/*
 * Holds the Anschrift entity's eleven stored fields: four references (Organisation, Adresse, Land,
 * Kunde) and seven strings. Each field lives in a value object that the constructor names after
 * its database column. Those same names tie together loading from persistent values, the SQL
 * update assignments and parameters, XML import and export, and conversion to and from the
 * DataObjects.Anschrift transfer type. The static members load and query Anschrift rows through
 * the generic Object helpers. Bulk writers set fields inside StartQuietMode/StopQuietMode, or
 * batch mode for data objects, and always end that mode in a finally block.
 */
namespace de.ixvivia.Share.Objects.Objects;

using System.Linq;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects;
using de.ixvivia.Share.Objects.DataObjects;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using JsonExtension = de.ixvivia.Charis.Objects.JsonExtension;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

/// <summary>
/// Abstract base for Anschrift: the static helpers below create and load Anschrift, so this type is
/// only used through that subclass. Adding a field means adding its value object, property,
/// constructor line, amended and reinit checks, persistence keys, SQL assignment and parameter, XML
/// cases, data-object mappings and column name, all with the same name string.
/// </summary>
public abstract class AnschriftBase: Object
{
   // Object DbTableName
	   public override string DbTableName { get { return "Anschrift";} }
   // Object GetCompositionObjectsCount()
	   public int GetCompositionObjectsCount()
	   {
	      return 1;	// le(1) der Compositions
	   }

   // Implementation of DeepCopy
   public virtual void DeepCopyFrom(Anschrift? source, ProgressObserver? progressObserver = null)
   {
      // The observer is incremented before anything is copied, so a progress step is counted even
      // if the copy then throws; a null source reports a null message.
      progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
      
      // DeepCopy-Basis-Properties laden
      base.DeepCopyFrom(source);

      // Quiet mode starts only after the base copy and covers just the field assignments below;
      // the finally block ends it even if an assignment throws.
      this.StartQuietMode();
      try
      {
          // With a null source every field copied here becomes null. Organisation, Adresse and
          // Kunde are not copied and keep their current values, while Land is copied as the same
          // referenced object.
          Straße = source?.Straße;
          Hausnummer = source?.Hausnummer;
          StraßeUndHausnummer = source?.StraßeUndHausnummer;
          Postleitzahl = source?.Postleitzahl;
          Ort = source?.Ort;
          Land = source?.Land;
          MehrzeiligerText = source?.MehrzeiligerText;
          EinzeiligerText = source?.EinzeiligerText;
      }
      finally
      {
         this.StopQuietMode();
      }

   }

   // DeepLoad, um bei Qualifier-Abfragen (ohne voll zu laden) in TableViews alles korrekt darstellen zu können und um alle Objekte für Exporte etc. zu haben
   public override void DeepLoad()
   {
      // The start time is taken before base.DeepLoad so the logged duration includes the base
      // class's loading work.
      var before = DateTime.Now;
      base.DeepLoad();
      this.StartQuietMode();
      try
      {
         // Each condition exists only to read a property, which runs its getter and the value
         // object's _Value access; doNothing bodies leave the result unchanged, so only the reads
         // matter. Inside quiet mode, whatever those accesses trigger stays quiet.
         if (!Id.HasValue) { doNothing(); }
         if (!Loid.HasValue) { doNothing(); }
         if (!CreatedOn.HasValue) { doNothing(); }
         if (!UpdatedOn.HasValue) { doNothing(); }
         if (!SortKey.HasValue) { doNothing(); }
         if (Organisation == null) { doNothing(); }
         if (Adresse == null) { doNothing(); }
         if (Straße == null) { doNothing(); }
         if (Hausnummer == null) { doNothing(); }
         if (StraßeUndHausnummer == null) { doNothing(); }
         if (Postleitzahl == null) { doNothing(); }
         if (Ort == null) { doNothing(); }
         if (Land == null) { doNothing(); }
         if (MehrzeiligerText == null) { doNothing(); }
         if (EinzeiligerText == null) { doNothing(); }
         if (Kunde == null) { doNothing(); }
      }
      finally
      {
         this.StopQuietMode();
         // The duration is logged in finally, so a DeepLoad that throws still gets a timing entry,
         // provided the current method can be resolved.
         var method = MethodBase.GetCurrentMethod();
         if (method != null)
         {
            Tracing.Log.LogDuration(method, before, this.ToString());
         }
      }
   }

   #region Fields

   /// <summary>
   /// Reference setters compare with object.Equals first, so assigning an equal object never
   /// reaches the value object; the string properties below assign unconditionally.
   /// </summary>
   public Organisation? Organisation
   {
      get => this.v_Organisation._Value;
      set
      {
         if (!object.Equals(this.v_Organisation._Value, value))
         {
            this.v_Organisation._Value = value;
         }
      }
   }
	/// <summary>
	/// The backing value object for Organisation; persistence and update parameters use its Id,
	/// while the property exposes the resolved object.
	/// </summary>
	public ReferenceByIdValue<Organisation> v_Organisation { get; }
   public Adresse? Adresse
   {
      get => this.v_Adresse._Value;
      set
      {
         if (!object.Equals(this.v_Adresse._Value, value))
         {
            this.v_Adresse._Value = value;
         }
      }
   }
	public ReferenceByIdValue<Adresse> v_Adresse { get; }
   /// <summary>
   /// String fields pass every assignment, including null and repeated values, straight to the
   /// StringValue.
   /// </summary>
   public string? Straße
   {
      get => this.v_Straße._Value;
      set => this.v_Straße._Value=value;
   }
   public StringValue v_Straße { get; }

   public string? Hausnummer
   {
      get => this.v_Hausnummer._Value;
      set => this.v_Hausnummer._Value=value;
   }
   public StringValue v_Hausnummer { get; }

   public string? StraßeUndHausnummer
   {
      get => this.v_StraßeUndHausnummer._Value;
      set => this.v_StraßeUndHausnummer._Value=value;
   }
   public StringValue v_StraßeUndHausnummer { get; }

   public string? Postleitzahl
   {
      get => this.v_Postleitzahl._Value;
      set => this.v_Postleitzahl._Value=value;
   }
   public StringValue v_Postleitzahl { get; }

   public string? Ort
   {
      get => this.v_Ort._Value;
      set => this.v_Ort._Value=value;
   }
   public StringValue v_Ort { get; }

   public Land? Land
   {
      get => this.v_Land._Value;
      set
      {
         if (!object.Equals(this.v_Land._Value, value))
         {
            this.v_Land._Value = value;
         }
      }
   }
	public ReferenceByIdValue<Land> v_Land { get; }
   public string? MehrzeiligerText
   {
      get => this.v_MehrzeiligerText._Value;
      set => this.v_MehrzeiligerText._Value=value;
   }
   public StringValue v_MehrzeiligerText { get; }

   public string? EinzeiligerText
   {
      get => this.v_EinzeiligerText._Value;
      set => this.v_EinzeiligerText._Value=value;
   }
   public StringValue v_EinzeiligerText { get; }

   public Kunde? Kunde
   {
      get => this.v_Kunde._Value;
      set
      {
         if (!object.Equals(this.v_Kunde._Value, value))
         {
            this.v_Kunde._Value = value;
         }
      }
   }
	public ReferenceByIdValue<Kunde> v_Kunde { get; }
   #endregion Fields

   /// <summary>
   /// Each value object is bound to this instance and to a name; that name must match the
   /// dictionary keys, SQL column names and ColumnNames entries used elsewhere in this class.
   /// </summary>
   protected AnschriftBase()
   {
      this.v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation");
      this.v_Adresse = new ReferenceByIdValue<Adresse>(this, "Adresse");
      this.v_Straße = new StringValue(this, "Straße");
      this.v_Hausnummer = new StringValue(this, "Hausnummer");
      this.v_StraßeUndHausnummer = new StringValue(this, "StraßeUndHausnummer");
      this.v_Postleitzahl = new StringValue(this, "Postleitzahl");
      this.v_Ort = new StringValue(this, "Ort");
      this.v_Land = new ReferenceByIdValue<Land>(this, "Land");
      this.v_MehrzeiligerText = new StringValue(this, "MehrzeiligerText");
      this.v_EinzeiligerText = new StringValue(this, "EinzeiligerText");
      this.v_Kunde = new ReferenceByIdValue<Kunde>(this, "Kunde");

   }

   /// <summary>
   /// Amendment is passed on to the referenced Organisation, Adresse and Kunde, but not to Land; a
   /// null reference is skipped.
   /// </summary>
   public override void OnAmended()
   {
      base.OnAmended();
      this.Organisation?.OnAmended();
      this.Adresse?.OnAmended();
      this.Kunde?.OnAmended();
   }

   /// <summary>
   /// Returns true at the first amended value object, after the base check; the order only decides
   /// how many checks run, not the result.
   /// </summary>
   public override bool IsAmended()
   {
      if (base.IsAmended()) { return true; }
      if(this.v_Organisation.IsAmended()) { return true; }
      if(this.v_Adresse.IsAmended()) { return true; }
      if(this.v_Straße.IsAmended()) { return true; }
      if(this.v_Hausnummer.IsAmended()) { return true; }
      if(this.v_StraßeUndHausnummer.IsAmended()) { return true; }
      if(this.v_Postleitzahl.IsAmended()) { return true; }
      if(this.v_Ort.IsAmended()) { return true; }
      if(this.v_Land.IsAmended()) { return true; }
      if(this.v_MehrzeiligerText.IsAmended()) { return true; }
      if(this.v_EinzeiligerText.IsAmended()) { return true; }
      if(this.v_Kunde.IsAmended()) { return true; }
      return false;
   }

   /// <summary>
   /// Resets each of the eleven value objects after the base values; a new field missing here keeps
   /// its old state across a reinit.
   /// </summary>
   public override void ReinitValues()
   {
      base.ReinitValues();
      v_Organisation.Reinit();
      v_Adresse.Reinit();
      v_Straße.Reinit();
      v_Hausnummer.Reinit();
      v_StraßeUndHausnummer.Reinit();
      v_Postleitzahl.Reinit();
      v_Ort.Reinit();
      v_Land.Reinit();
      v_MehrzeiligerText.Reinit();
      v_EinzeiligerText.Reinit();
      v_Kunde.Reinit();
   }

   public override void ResetTransientValues()
   {
      base.ResetTransientValues();
   }


	protected override void WriteSingleValueCompositions()
	{
		base.WriteSingleValueCompositions();
	}

   protected override void DeleteCompositions()
   {
      base.DeleteCompositions();
   }


   /// <summary>
   /// Like OnAmended, this refreshes only the Organisation, Adresse and Kunde references, not Land.
   /// </summary>
   protected override void RefreshDynamicValues()
   {
      base.RefreshDynamicValues();
      this.Organisation?.Refresh();
      this.Adresse?.Refresh();
      this.Kunde?.Refresh();
   }

	#region UpdateFromPersistence
	/// <summary>
	/// Setzt die Inhalte der eigenen Fields/Properties aus den Persistenten Werten in <paramref name="value"/>
	/// Nur zur internen Verwendung!
	/// </summary>
	/// <param name="value"></param>
	protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
	{
      // Only keys present in the dictionary are assigned, so a partial row leaves the other fields
      // as they were. Quiet assignment fills values from storage, as opposed to going through the
      // public setters.
      base.UpdateObjectFromPersistentValues(value);
		// Referenzen
      if (value.ContainsKey("Organisation")) { this.v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation"); }
      if (value.ContainsKey("Adresse")) { this.v_Adresse.AssignValueQuietly(value["Adresse"], "Adresse"); }
		// Attribute
      if (value.ContainsKey("Straße")) { this.v_Straße.AssignValueQuietly(value["Straße"], "Straße"); }
      if (value.ContainsKey("Hausnummer")) { this.v_Hausnummer.AssignValueQuietly(value["Hausnummer"], "Hausnummer"); }
      if (value.ContainsKey("StraßeUndHausnummer")) { this.v_StraßeUndHausnummer.AssignValueQuietly(value["StraßeUndHausnummer"], "StraßeUndHausnummer"); }
      if (value.ContainsKey("Postleitzahl")) { this.v_Postleitzahl.AssignValueQuietly(value["Postleitzahl"], "Postleitzahl"); }
      if (value.ContainsKey("Ort")) { this.v_Ort.AssignValueQuietly(value["Ort"], "Ort"); }
      if (value.ContainsKey("Land")) { this.v_Land.AssignValueQuietly(value["Land"], "Land"); }
      if (value.ContainsKey("MehrzeiligerText")) { this.v_MehrzeiligerText.AssignValueQuietly(value["MehrzeiligerText"], "MehrzeiligerText"); }
      if (value.ContainsKey("EinzeiligerText")) { this.v_EinzeiligerText.AssignValueQuietly(value["EinzeiligerText"], "EinzeiligerText"); }
      if (value.ContainsKey("Kunde")) { this.v_Kunde.AssignValueQuietly(value["Kunde"], "Kunde"); }
	}
	#endregion UpdateFromPersistence
	#region Persistence
   #region UpdateObjectInDatabase
   /// <summary>
   /// The column names here must match those in AddUpdateCommandParameters, because each assignment
   /// expects a parameter of the same name.
   /// </summary>
   protected override void AddUpdateAssignments(List<string> assignments)
   {
      base.AddUpdateAssignments(assignments);
      AddUpdateAssignment(assignments, "Organisation");
      AddUpdateAssignment(assignments, "Adresse");
      AddUpdateAssignment(assignments, "Straße");
      AddUpdateAssignment(assignments, "Hausnummer");
      AddUpdateAssignment(assignments, "StraßeUndHausnummer");
      AddUpdateAssignment(assignments, "Postleitzahl");
      AddUpdateAssignment(assignments, "Ort");
      AddUpdateAssignment(assignments, "Land");
      AddUpdateAssignment(assignments, "MehrzeiligerText");
      AddUpdateAssignment(assignments, "EinzeiligerText");
      AddUpdateAssignment(assignments, "Kunde");
   }

   protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
   {
      base.AddUpdateCommandParameters(parameters);
      // References are written as the value object's Id rather than the object itself; a null
      // reference yields a null Id parameter.
      AddDbParameter(parameters, "Organisation", this.v_Organisation.Id);
      AddDbParameter(parameters, "Adresse", this.v_Adresse.Id);
      AddDbParameter(parameters, "Straße", Straße);
      AddDbParameter(parameters, "Hausnummer", Hausnummer);
      AddDbParameter(parameters, "StraßeUndHausnummer", StraßeUndHausnummer);
      AddDbParameter(parameters, "Postleitzahl", Postleitzahl);
      AddDbParameter(parameters, "Ort", Ort);
      AddDbParameter(parameters, "Land", this.v_Land.Id);
      AddDbParameter(parameters, "MehrzeiligerText", MehrzeiligerText);
      AddDbParameter(parameters, "EinzeiligerText", EinzeiligerText);
      AddDbParameter(parameters, "Kunde", this.v_Kunde.Id);
   }
   #endregion UpdateObjectInDatabase

   #region Import/Export
   public override void UpdateFromXml(XmlNode node)
   {
      // The base part of the node is applied first; then each child element is matched by name,
      // and unknown element names are ignored.
      base.UpdateFromXml(node);
      StartQuietMode();
      try
      {
         foreach (XmlNode childNode in node.ChildNodes)
         {
            var parsedValue = childNode.InnerText;
            // Reference elements are resolved from their Loid attribute; the element's inner text
            // is used for reference lookups only as a fallback.
            var loidValue = childNode.Attributes?["Loid"]?.Value;
            switch (childNode.Name)
            {
               case "Loid":
                  // An empty Loid text clears the Loid. The object is then written to the database
                  // at once, before the remaining child elements are processed.
                  Loid = string.IsNullOrEmpty(parsedValue) ? (Guid?)null : new Guid(parsedValue);
                  UpdateObjectInDatabase();
               break;
               case "Organisation":
                  // Looks up the Organisation by Loid first and, if none is found, by its Anzeige
                  // value equal to the element text. Without a Loid attribute the reference is
                  // cleared even when text is present; a malformed Loid makes Guid.Parse throw out
                  // of this method, and quiet mode still ends in finally.
                  Organisation = 
                     !string.IsNullOrEmpty(loidValue)
                     ? Object.ObjectByValue<Organisation>("Loid", Guid.Parse(loidValue)) ?? Object.ObjectByValue<Organisation>("Anzeige", parsedValue)
                     : null;
                  break;
               case "Adresse":
                  // Unlike Organisation, Land and Kunde, Adresse has no fallback lookup by text,
                  // so an unknown Loid leaves it null.
                  Adresse = 
                     !string.IsNullOrEmpty(loidValue)
                     ? Object.ObjectByValue<Adresse>("Loid", Guid.Parse(loidValue)) 
                     : null;
                  break;
               case "Straße":
                  Straße = parsedValue;
                  break;
               case "Hausnummer":
                  Hausnummer = parsedValue;
                  break;
               case "StraßeUndHausnummer":
                  StraßeUndHausnummer = parsedValue;
                  break;
               case "Postleitzahl":
                  Postleitzahl = parsedValue;
                  break;
               case "Ort":
                  Ort = parsedValue;
                  break;
               case "Land":
                  // Land and Kunde fall back to matching the element text against their Name
                  // column.
                  Land = 
                     !string.IsNullOrEmpty(loidValue)
                     ? Object.ObjectByValue<Land>("Loid", Guid.Parse(loidValue)) ?? Object.ObjectByValue<Land>("Name", parsedValue)
                     : null;
                  break;
               case "MehrzeiligerText":
                  MehrzeiligerText = parsedValue;
                  break;
               case "EinzeiligerText":
                  EinzeiligerText = parsedValue;
                  break;
               case "Kunde":
                  Kunde = 
                     !string.IsNullOrEmpty(loidValue)
                     ? Object.ObjectByValue<Kunde>("Loid", Guid.Parse(loidValue)) ?? Object.ObjectByValue<Kunde>("Name", parsedValue)
                     : null;
                  break;
            }
         }
         // Anstehende Tasks erledigen, die von den Attributen bestellt wurden
         ExecuteSubsequentTasks();
      }
      finally
      {
         StopQuietMode();
      }
   }

   /// <summary>
   /// The elements are written in the same order and with the same names that UpdateFromXml reads,
   /// so exported XML can be imported again. The WriteElement overloads receive reference objects
   /// as they are.
   /// </summary>
   public override void WriteXml(XmlWriter writer)
   {
      base.WriteXml(writer);
      writer.WriteElement("Organisation", Organisation);
      writer.WriteElement("Adresse", Adresse);
      writer.WriteElement("Straße", Straße);
      writer.WriteElement("Hausnummer", Hausnummer);
      writer.WriteElement("StraßeUndHausnummer", StraßeUndHausnummer);
      writer.WriteElement("Postleitzahl", Postleitzahl);
      writer.WriteElement("Ort", Ort);
      writer.WriteElement("Land", Land);
      writer.WriteElement("MehrzeiligerText", MehrzeiligerText);
      writer.WriteElement("EinzeiligerText", EinzeiligerText);
      writer.WriteElement("Kunde", Kunde);
   }
   #endregion Import/Export
   #endregion Persistence

   #region Helper
   public de.ixvivia.Share.Objects.DataObjects.Anschrift ToLightWeightDataObjectForFormView(Guid formViewLoid)
   {
      // The form view and the entity's attribute list are both read from the model database, not
      // from this object's database.
      var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
      // Id, Loid, CreatedOn, UpdatedOn and SortKey are always filled. The other fields are only
      // set when the form view asks for their attribute, so the rest stay at their defaults.
      var ret = new de.ixvivia.Share.Objects.DataObjects.Anschrift()
      { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
      // With no form view, or with an entity that has no attributes, only the base fields are
      // returned.
      if (formView == null) { return ret; }
      var attributes = Entity.ObjectByLoid(Guid.Parse("da1a48a0-b9a6-4652-86c9-9f0ca713eca5"), DatabaseSettings.ModelDatabase)?.Attributes;
      if (attributes == null || !attributes.Any()) { return ret; }
      // Each line finds one attribute by its fixed Loid; if it is absent, FirstOrDefault passes
      // null to NeedsDataFor. References are carried as the target's Loid, or null when unset.
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("a7c2e867-bffe-4580-9627-80e82cb2ca81")))) { ret.Organisation = Organisation?.Loid; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("0ff00dfd-48b7-4e3c-94bf-85c29deb377f")))) { ret.Adresse = Adresse?.Loid; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("209727c1-482d-4c29-9719-f6a3b0c63da4")))) { ret.Straße = Straße; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("ddcd0701-cb52-49ff-9b0e-d8d96c4a3215")))) { ret.Hausnummer = Hausnummer; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("4830c9fd-1d94-4cf5-8faf-158be3cc7f7b")))) { ret.StraßeUndHausnummer = StraßeUndHausnummer; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("58bec6d8-2931-4908-b065-8a260408343f")))) { ret.Postleitzahl = Postleitzahl; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("edfebbc1-6a54-4046-bd14-9855ee8d6116")))) { ret.Ort = Ort; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("bf8e5943-0969-4fba-ba68-b68208479633")))) { ret.Land = Land?.Loid; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("b9f8f57b-9821-46e3-8237-576ad860da12")))) { ret.MehrzeiligerText = MehrzeiligerText; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("b76bee9f-7b33-41aa-b99d-03c059ba9a07")))) { ret.EinzeiligerText = EinzeiligerText; }
      if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("a066e903-3f3e-4c3a-b7cc-de0e927d4105")))) { ret.Kunde = Kunde?.Loid; }

      return ret;
   }
	public de.ixvivia.Share.Objects.DataObjects.Anschrift ToLightWeightDataObjectForTableView(Guid tableViewLoid)
	{
      // Same selection as the form-view variant, but driven by the table view's NeedsDataFor, so a
      // table row carries only the columns that view needs.
      var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
      var ret = new de.ixvivia.Share.Objects.DataObjects.Anschrift()
      { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
      if (tableView == null) { return ret; }
      var attributes = Entity.ObjectByLoid(Guid.Parse("da1a48a0-b9a6-4652-86c9-9f0ca713eca5"), DatabaseSettings.ModelDatabase)?.Attributes;
      if (attributes == null || !attributes.Any()) { return ret; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("a7c2e867-bffe-4580-9627-80e82cb2ca81")))) { ret.Organisation = Organisation?.Loid; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("0ff00dfd-48b7-4e3c-94bf-85c29deb377f")))) { ret.Adresse = Adresse?.Loid; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("209727c1-482d-4c29-9719-f6a3b0c63da4")))) { ret.Straße = Straße; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("ddcd0701-cb52-49ff-9b0e-d8d96c4a3215")))) { ret.Hausnummer = Hausnummer; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("4830c9fd-1d94-4cf5-8faf-158be3cc7f7b")))) { ret.StraßeUndHausnummer = StraßeUndHausnummer; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("58bec6d8-2931-4908-b065-8a260408343f")))) { ret.Postleitzahl = Postleitzahl; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("edfebbc1-6a54-4046-bd14-9855ee8d6116")))) { ret.Ort = Ort; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("bf8e5943-0969-4fba-ba68-b68208479633")))) { ret.Land = Land?.Loid; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("b9f8f57b-9821-46e3-8237-576ad860da12")))) { ret.MehrzeiligerText = MehrzeiligerText; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("b76bee9f-7b33-41aa-b99d-03c059ba9a07")))) { ret.EinzeiligerText = EinzeiligerText; }
      if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == Guid.Parse("a066e903-3f3e-4c3a-b7cc-de0e927d4105")))) { ret.Kunde = Kunde?.Loid; }
      return ret;
	}
	public de.ixvivia.Share.Objects.DataObjects.Anschrift ToLightWeightDataObject()
	{
		// Carries only the identity and timestamp fields, with every attribute left at its
		// default.
		return new de.ixvivia.Share.Objects.DataObjects.Anschrift() 
      { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey };
	}
	public de.ixvivia.Share.Objects.DataObjects.Anschrift ToDataObject()
	{
		// Full conversion; each reference is reduced to its Loid, and null references become null
		// Loids.
		return new de.ixvivia.Share.Objects.DataObjects.Anschrift() 
      { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey
      ,Organisation = Organisation?.Loid
      ,Adresse = Adresse?.Loid
      ,Straße = Straße
      ,Hausnummer = Hausnummer
      ,StraßeUndHausnummer = StraßeUndHausnummer
      ,Postleitzahl = Postleitzahl
      ,Ort = Ort
      ,Land = Land?.Loid
      ,MehrzeiligerText = MehrzeiligerText
      ,EinzeiligerText = EinzeiligerText
      ,Kunde = Kunde?.Loid
      };
	}
   public void UpdateFromDataObject(de.ixvivia.Share.Objects.DataObjects.Anschrift from)
   {
   // Batch mode wraps all assignments and is ended in finally even if a lookup throws.
   this.StartBatchMode();
   try
   {
      var to = this;
      // Loid, CreatedOn and UpdatedOn keep their current values when the source has null; Id and
      // SortKey are not taken from the source at all.
      to.Loid = from.Loid ?? to.Loid;
      to.CreatedOn = from.CreatedOn ?? to.CreatedOn;
      to.UpdatedOn = from.UpdatedOn ?? to.UpdatedOn;
      // Every other field is overwritten unconditionally, so a null in the source clears the field
      // here. References are resolved by Loid through ObjectByLoid.
      to.Organisation = Charis.Objects.Abstract.Object.ObjectByLoid<Organisation>(from.Organisation);
      to.Adresse = Charis.Objects.Abstract.Object.ObjectByLoid<Adresse>(from.Adresse);
      to.Straße = from.Straße;
      to.Hausnummer = from.Hausnummer;
      to.StraßeUndHausnummer = from.StraßeUndHausnummer;
      to.Postleitzahl = from.Postleitzahl;
      to.Ort = from.Ort;
      to.Land = Charis.Objects.Abstract.Object.ObjectByLoid<Land>(from.Land);
      to.MehrzeiligerText = from.MehrzeiligerText;
      to.EinzeiligerText = from.EinzeiligerText;
      to.Kunde = Charis.Objects.Abstract.Object.ObjectByLoid<Kunde>(from.Kunde);
   }
   finally
   {
      this.StopBatchMode();
   }
   }
   public static de.ixvivia.Share.Objects.DataObjects.Anschrift? Deserialize(string json)
   {
      // Null or empty input returns null without parsing; any parse or read error is logged with
      // the JSON text and also returns null.
      if(string.IsNullOrEmpty(json)) { return null; }
      try
      {
         using var jsonDocument = JsonDocument.Parse(json);
         var jsonObj = jsonDocument.RootElement;
         // The JSON keys differ from the property names: references are read from "<Name>Loid"
         // keys and the street fields from ASCII "Strasse" keys. Id is not read, so the result has
         // no Id.
         return new de.ixvivia.Share.Objects.DataObjects.Anschrift()
         {
            Loid = jsonObj.GetGuidValue("Loid")
            ,CreatedOn = jsonObj.GetInstantValue("CreatedOn")
            ,UpdatedOn = jsonObj.GetInstantValue("UpdatedOn")
            ,SortKey = jsonObj.GetIntegerValue("SortKey")
            ,Organisation = jsonObj.GetGuidValue("OrganisationLoid")
            ,Adresse = jsonObj.GetGuidValue("AdresseLoid")
            ,Straße = jsonObj.GetStringValue("Strasse")
            ,Hausnummer = jsonObj.GetStringValue("Hausnummer")
            ,StraßeUndHausnummer = jsonObj.GetStringValue("StrasseUndHausnummer")
            ,Postleitzahl = jsonObj.GetStringValue("Postleitzahl")
            ,Ort = jsonObj.GetStringValue("Ort")
            ,Land = jsonObj.GetGuidValue("LandLoid")
            ,MehrzeiligerText = jsonObj.GetStringValue("MehrzeiligerText")
            ,EinzeiligerText = jsonObj.GetStringValue("EinzeiligerText")
            ,Kunde = jsonObj.GetGuidValue("KundeLoid")
         };
      }
      catch (Exception e)
      {
         Tracing.Log.Error(e, $"{(MethodBase.GetCurrentMethod()?.Fullname())}, json: {json}");
         return null;
      }
   }

   #endregion Helper

   #region OnlyForModels

   public override string EntityName { get { return "Anschrift"; } }
   public override string EntityTechnicalName { get { return "Anschrift"; } }
   public override bool IsModelData { get { return false; } }
   /// <summary>
   /// Used as the table name in the paging SQL of AllObjects.
   /// </summary>
   public static readonly string TableName = "Anschrift";
   /// <summary>
   /// The order and names must match the columns that ObjectsUsingSql expects, since
   /// GetColumnNamesAsString builds the select list from this array.
   /// </summary>
   public static readonly string[] ColumnNames = { "Id",  "Loid",  "CreatedOn",  "UpdatedOn",  "SortKey",  "Organisation",  "Adresse", "Straße", "Hausnummer", "StraßeUndHausnummer", "Postleitzahl", "Ort",  "Land", "MehrzeiligerText", "EinzeiligerText",  "Kunde"};
   public static readonly string[] AllColumnNames = { "Id",  "Loid",  "CreatedOn",  "UpdatedOn",  "SortKey",  "Organisation",  "Adresse", "Straße", "Hausnummer", "StraßeUndHausnummer", "Postleitzahl", "Ort",  "Land", "MehrzeiligerText", "EinzeiligerText",  "Kunde"};
   public static readonly string[] CompositionPropertyNames = { };
   public static readonly string IdentifyingAttributeName = "";
   /// <summary>
   /// Qualifies each column with the prefix and brackets, for example prefix "x" gives "x.[Id]",
   /// "x.[Loid]" and so on, joined by ToCommaSeparatedString.
   /// </summary>
   public static string GetColumnNamesAsString(string prefix)
   {
      return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
   }

   public static Anschrift NewObject()
   {
      return NewObject<Anschrift>();
   }

   public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
   {
      // A target that is not an Object gives a null Id, so the lookup then filters the inverse
      // column by null.
      var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
      // Without an inverse name every Anschrift is loaded. Objects without an Id are dropped
      // before ToDictionary, so "?? 0" is never used; each key is the object's text plus its
      // technical Id string, and ToDictionary throws if two keys are equal.
      return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Anschrift>() : ObjectsByValue<Anschrift>(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
   }

   public static IList<Anschrift> AllObjects(DatabaseSettings settings = null)
   {
      return AllObjects<Anschrift>(settings);
   }
   public static IList<Anschrift> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
   {
      // Returns at most 10 rows ordered by UpdatedOn and then Id, so a caller can page by passing
      // the last row's UpdatedOn and Id as knownUpTo and knownUpToId. additionalJoins and
      // additionalConditions are inserted verbatim; because of "1=1", conditions must begin with a
      // connective such as "and".
      var sql = $@"select top 10
   {GetColumnNamesAsString("x")} 
from 
   {TableName} x
   {additionalJoins}
where
   1=1
   {additionalConditions}
   {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, tableNameInSql:"x")}
order by
   x.UpdatedOn asc,
   x.Id asc";
      return ObjectsUsingSql<Anschrift>(sql);
   }


   public static Anschrift ObjectById(int? id, DatabaseSettings settings = null)
   {
      return ObjectById<Anschrift>(id, settings);
   }

   public static Anschrift ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
   {
      return ObjectByLoid<Anschrift>(loid, settings);
   }

   public static Anschrift OwnObject()
   {
      return OwnObject<Anschrift>();
   }

   public static IList<Anschrift> ObjectsByValue(string columnName, bool? value)
   {
      return ObjectsByValue<Anschrift>(columnName, value);
   }

   public static IList<Anschrift> ObjectsByValue(string columnName, Guid? value)
   {
      return ObjectsByValue<Anschrift>(columnName, value);
   }

   public static IList<Anschrift> ObjectsByValue(string columnName, DateTime? value)
   {
      return ObjectsByValue<Anschrift>(columnName, value);
   }

   public static IList<Anschrift> ObjectsByValue(string columnName, int? value)
   {
      return ObjectsByValue<Anschrift>(columnName, value);
   }

   public static IList<Anschrift> ObjectsByValue(string columnName, decimal? value)
   {
      return ObjectsByValue<Anschrift>(columnName, value);
   }

   public static IList<Anschrift> ObjectsByValue(string columnName, string value)
   {
      return ObjectsByValue<Anschrift>(columnName, value);
   }

   public static IList<Anschrift> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
   {
      return ObjectsUsingSql<Anschrift>(sql, settings);
   }

   public static string BuildSelectStatementUsingLike(string columnName, object value)
   {
      // Any value that is not a string reaches the LikeCondition as null through the "as" cast.
      return BuildSelectStatement(typeof(Anschrift), new LikeCondition(columnName, value as string), false);
   }

   public static string BuildSelectStatement(string columnName, object value)
   {
      return BuildSelectStatement(typeof(Anschrift), new EqualCondition(new EqualColumn(columnName), value), false);
   }

   public static string BuildSelectStatement(SqlCondition condition)
   {
      return BuildSelectStatement(typeof(Anschrift), condition, null, false);
   }

   public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
   {
      return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns, null, false);
   }

   public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
   {
      // A single order column is wrapped in a one-element array; null stays null so no ordering is
      // passed on.
      return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns == null ? null : new[] {orderByColumns}, name, false);
   }
   public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
   {
      return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns, null, false);
   }

   public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
   {
      return BuildSelectStatement(typeof(Anschrift), condition, orderByColumns, tableNameInSql, false);
   }
   #endregion OnlyForModels
}
