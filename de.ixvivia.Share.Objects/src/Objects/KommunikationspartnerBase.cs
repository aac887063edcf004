/*
 * Kommunikationspartner objects are persisted in the "Kommunikationspartner" table as six
 * references to other objects, held in ReferenceByIdValue holders that store the referenced
 * object's Id. The same references are carried as Loids when the object is exchanged through XML,
 * JSON or data objects. The constructor creates the holders, and the property setters, change
 * tracking, SQL SET assignments and parameters, and persisted-value loading all address them by
 * the same column name strings. The candidate list MöglicheAnsprechpersonen comes from the derived
 * class and is cached until RefreshDynamicValues clears it. Static factory and query helpers pass
 * the concrete Kommunikationspartner type to the generic Object methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Share.Objects.Objects;

/// <summary>
/// Base for the concrete Kommunikationspartner type. A derived class must supply
/// GetMöglicheAnsprechpersonen, and the static helpers below create and query that derived type
/// rather than this abstract one.
/// </summary>
public abstract class KommunikationspartnerBase: Object
{
    public override string DbTableName => "Kommunikationspartner";


    /// <summary>
    /// Backing cache for MöglicheAnsprechpersonen. Null means "not fetched yet", so a null result
    /// from GetMöglicheAnsprechpersonen is fetched again on the next read.
    /// </summary>
    protected IList<Ansprechperson> cachedMöglicheAnsprechpersonen;
    public abstract IList<Ansprechperson> GetMöglicheAnsprechpersonen ();

    /// <summary>
    /// Only "MöglicheAnsprechpersonen" yields a new Ansprechperson; any other attribute name,
    /// including the six reference properties, returns null.
    /// </summary>
    public override Object AddObjectFor(string attributeName)
    {
        switch (attributeName)
        {
            case "MöglicheAnsprechpersonen":
                return NewObject< Ansprechperson> ();
        }
        return null;
    }
    
    public int GetCompositionObjectsCount()
    {
        return 1;
    }

    /// <summary>
    /// Copies only Organisation, Ansprechperson and EMailAdresse; the three Kommunikation
    /// references are left as they are on this instance. With a null source, each of the three
    /// becomes null through the ?. operator. The assignments run in quiet mode, and the finally
    /// block ends quiet mode even if a setter throws.
    /// </summary>
    public virtual void DeepCopyFrom (Kommunikationspartner source,
                                     ProgressObserver progressObserver = null)
    {
        // Progress is reported before any copying, so the observer counts an item even if the copy
        // fails later.
        progressObserver?.IncrementCountAndUpdateMessage (source?.ToString ());
        base.DeepCopyFrom (source);
        StartQuietMode ();
        try
        {
            Organisation = source?.Organisation;
            Ansprechperson = source?.Ansprechperson;
            EMailAdresse = source?.EMailAdresse;
        }
        finally
        {
            StopQuietMode ();
        }
    }
    
    /// <summary>
    /// Runs base.DeepLoad, then reads every identity field and reference property once while quiet
    /// mode is on. The finally block always leaves quiet mode and logs the elapsed time since
    /// logStart, labelled with ToString(), even when a read throws.
    /// </summary>
    public override void DeepLoad ()
    {
        DateTime logStart = DateTime.Now;
        base.DeepLoad ();
        StartQuietMode ();
        try
        {
            if (!Id.HasValue)
            {
                doNothing ();
            }

            if (!Loid.HasValue)
            {
                doNothing ();
            }

            if (!CreatedOn.HasValue)
            {
                doNothing ();
            }

            if (!UpdatedOn.HasValue)
            {
                doNothing ();
            }

            if (!SortKey.HasValue)
            {
                doNothing ();
            }

            if (Gesprächspartner == null)
            {
                doNothing ();
            }

            if (Beobachter == null)
            {
                doNothing ();
            }

            if (Ersteller == null)
            {
                doNothing ();
            }

            if (Organisation == null)
            {
                doNothing ();
            }

            if (Ansprechperson == null)
            {
                doNothing ();
            }

            if (EMailAdresse == null)
            {
                doNothing ();
            }
        }
        finally
        {
            StopQuietMode ();
            // GetCurrentMethod can return null, so the duration is only logged when a method is
            // found.
            MethodBase currentMethod = MethodBase.GetCurrentMethod ();
            if (currentMethod != null)
            {
                Tracing.Log.LogDuration (currentMethod,
                                         logStart,
                                         ToString ());
            }
        }
    }
    
    #region Constructor and property values

    /// <summary>
    /// The name given to each holder is the same string used as the column name and dictionary key
    /// in the persistence methods below, so renaming one requires renaming all of them.
    /// </summary>
    protected KommunikationspartnerBase ():
        base()
    {
        v_Gesprächspartner = new ReferenceByIdValue<Kommunikation>(this, "Gesprächspartner");
        v_Beobachter = new ReferenceByIdValue<Kommunikation>(this, "Beobachter");
        v_Ersteller = new ReferenceByIdValue<Kommunikation>(this, "Ersteller");
        v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation");
        v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson");
        v_EMailAdresse = new ReferenceByIdValue<EMailAdresse>(this, "EMailAdresse");
    }

    #region Gesprächspartner
    
    /// <summary>
    /// Like every reference property here, the setter writes to the holder only when Equals reports
    /// a different value. Assigning the value that is already set leaves the holder untouched.
    /// </summary>
    public Kommunikation Gesprächspartner
    {
        get => v_Gesprächspartner._Value;
        set
        {
            if (!Equals (v_Gesprächspartner._Value, value))
            {
                v_Gesprächspartner._Value = value;
            }
        }
    }
    

    
    // Value class for the property "Gesprächspartner"
    public ReferenceByIdValue<Kommunikation> v_Gesprächspartner { get; }
    
    #endregion

    #region Beobachter
    
    public Kommunikation Beobachter
    {
        get => v_Beobachter._Value;
        set
        {
            if (!Equals (v_Beobachter._Value, value))
            {
                v_Beobachter._Value = value;
            }
        }
    }
    

    
    // Value class for the property "Beobachter"
    public ReferenceByIdValue<Kommunikation> v_Beobachter { get; }
    
    #endregion

    #region Ersteller
    
    public Kommunikation Ersteller
    {
        get => v_Ersteller._Value;
        set
        {
            if (!Equals (v_Ersteller._Value, value))
            {
                v_Ersteller._Value = value;
            }
        }
    }
    

    
    // Value class for the property "Ersteller"
    public ReferenceByIdValue<Kommunikation> v_Ersteller { get; }
    
    #endregion

    #region Organisation
    
    public Organisation Organisation
    {
        get => v_Organisation._Value;
        set
        {
            if (!Equals (v_Organisation._Value, value))
            {
                v_Organisation._Value = value;
            }
        }
    }
    

    
    // Value class for the property "Organisation"
    public ReferenceByIdValue<Organisation> v_Organisation { get; }
    
    #endregion

    #region Ansprechperson
    
    /// <summary>
    /// The first read calls GetMöglicheAnsprechpersonen and stores the result; later reads return
    /// the stored list until RefreshDynamicValues sets the cache back to null.
    /// </summary>
    public IList<Ansprechperson> MöglicheAnsprechpersonen => 
        cachedMöglicheAnsprechpersonen ?? (cachedMöglicheAnsprechpersonen = GetMöglicheAnsprechpersonen ());


    public Ansprechperson Ansprechperson
    {
        get => v_Ansprechperson._Value;
        set
        {
            if (!Equals (v_Ansprechperson._Value, value))
            {
                v_Ansprechperson._Value = value;
            }
        }
    }

    
    // Value class for the property "Ansprechperson"
    public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }
    
    #endregion

    #region EMailAdresse
    
    public EMailAdresse EMailAdresse
    {
        get => v_EMailAdresse._Value;
        set
        {
            if (!Equals (v_EMailAdresse._Value, value))
            {
                v_EMailAdresse._Value = value;
            }
        }
    }
    

    
    // Value class for the property "EMailAdresse"
    public ReferenceByIdValue<EMailAdresse> v_EMailAdresse { get; }
    
    #endregion

    
    #endregion

    #region Change handling

    /// <summary>
    /// Amendment is passed on only to the three Kommunikation references. Organisation,
    /// Ansprechperson and EMailAdresse are not notified.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended ();
        Gesprächspartner?.OnAmended ();
        Beobachter?.OnAmended ();
        Ersteller?.OnAmended ();
    }
    
    /// <summary>
    /// Returns true as soon as the base or any one holder reports a change, so later holders are
    /// not checked once a change is found.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended ())
        {
            return true;
        }
        if (v_Gesprächspartner.IsAmended ())
        {
            return true;
        }
        if (v_Beobachter.IsAmended ())
        {
            return true;
        }
        if (v_Ersteller.IsAmended ())
        {
            return true;
        }
        if (v_Organisation.IsAmended ())
        {
            return true;
        }
        if (v_Ansprechperson.IsAmended ())
        {
            return true;
        }
        if (v_EMailAdresse.IsAmended ())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Every holder created in the constructor has to be reinitialised here; a new reference
    /// property needs its own Reinit call.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues ();
        v_Gesprächspartner.Reinit ();
        v_Beobachter.Reinit ();
        v_Ersteller.Reinit ();
        v_Organisation.Reinit ();
        v_Ansprechperson.Reinit ();
        v_EMailAdresse.Reinit ();
    }
    
    public override void ResetTransientValues ()
    {
        base.ResetTransientValues ();
    }
    
    #endregion

    
    
    #region Persistence
    
    protected override void WriteSingleValueCompositions ()
    {
        base.WriteSingleValueCompositions ();
    }

    protected override void DeleteCompositions ()
    {
        base.DeleteCompositions ();
    }

    /// <summary>
    /// Clearing the cache makes the next read of MöglicheAnsprechpersonen fetch the list again. The
    /// three Kommunikation references are refreshed as well, skipping any that are null.
    /// </summary>
    protected override void RefreshDynamicValues ()
    {
        base.RefreshDynamicValues ();
        
        cachedMöglicheAnsprechpersonen = null;
        
        Gesprächspartner?.Refresh ();
        Beobachter?.Refresh ();
        Ersteller?.Refresh ();
    }

    
    // Update the class' fields with the values given as a String/Object dictionary.
    // This can be used to update the instance with data retrieved in a single database
    // operation.
    
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        // Base fields are applied first. After that, only keys present in the dictionary are
        // assigned, so a partial row leaves the other references at their current values.
        base.UpdateObjectFromPersistentValues (value);

        if (value.ContainsKey ("Gesprächspartner"))
        {
            v_Gesprächspartner.AssignValueQuietly (value["Gesprächspartner"], "Gesprächspartner");
        }
        if (value.ContainsKey ("Beobachter"))
        {
            v_Beobachter.AssignValueQuietly (value["Beobachter"], "Beobachter");
        }
        if (value.ContainsKey ("Ersteller"))
        {
            v_Ersteller.AssignValueQuietly (value["Ersteller"], "Ersteller");
        }
        if (value.ContainsKey ("Organisation"))
        {
            v_Organisation.AssignValueQuietly (value["Organisation"], "Organisation");
        }
        if (value.ContainsKey ("Ansprechperson"))
        {
            v_Ansprechperson.AssignValueQuietly (value["Ansprechperson"], "Ansprechperson");
        }
        if (value.ContainsKey ("EMailAdresse"))
        {
            v_EMailAdresse.AssignValueQuietly (value["EMailAdresse"], "EMailAdresse");
        }
    }
    
    // Add the SET assignments for fields of this class
    
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        // The names added here must match the parameter names added in AddUpdateCommandParameters
        // so that each SET assignment finds its value.
        base.AddUpdateAssignments (assignments);

        AddUpdateAssignment (assignments, "Gesprächspartner");
        AddUpdateAssignment (assignments, "Beobachter");
        AddUpdateAssignment (assignments, "Ersteller");
        AddUpdateAssignment (assignments, "Organisation");
        AddUpdateAssignment (assignments, "Ansprechperson");
        AddUpdateAssignment (assignments, "EMailAdresse");
    }

    // Add the command parameters for SET assignments for fields of this class
    
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        // The database stores each reference as the referenced object's Id taken from its holder,
        // not the Loid used in the XML and data-object exchange.
        base.AddUpdateCommandParameters (parameters);

        AddDbParameter (parameters, "Gesprächspartner",
                       v_Gesprächspartner.Id);
        AddDbParameter (parameters, "Beobachter",
                       v_Beobachter.Id);
        AddDbParameter (parameters, "Ersteller",
                       v_Ersteller.Id);
        AddDbParameter (parameters, "Organisation",
                       v_Organisation.Id);
        AddDbParameter (parameters, "Ansprechperson",
                       v_Ansprechperson.Id);
        AddDbParameter (parameters, "EMailAdresse",
                       v_EMailAdresse.Id);
    }
    #endregion
    
    #region Exchange

    // Update the values of this instance from an XmlNode received from another instance
    // The XmlNode node is supposed to be a result of ToXml or Serialize
    
    public override void UpdateFromXml (XmlNode node)
    {
        // Elements are matched by name. Unknown names, and the "MöglicheAnsprechpersonen" element
        // that WriteXml emits, are skipped. A reference element with no Loid attribute sets that
        // property to null.
        base.UpdateFromXml (node);
        StartQuietMode ();
        try
        {
            foreach (XmlNode valueNode in node.ChildNodes)
            {
                string innerText = valueNode.InnerText;
                // Attributes is null for non-element nodes, so the ?. chain leaves loidAttribute
                // null rather than throwing.
                string loidAttribute = valueNode.Attributes?["Loid"]?.Value;

                switch (valueNode.Name)
                {
                    
                case "Loid":
                                    // An empty text clears Loid; malformed text makes the Guid
                                    // constructor throw, which skips ExecuteSubsequentTasks. The
                                    // database row is updated as soon as the Loid changes, before
                                    // the remaining elements are processed.
                                    Loid = !string.IsNullOrEmpty (innerText)
                                               ? new Guid (innerText)
                                               : (Guid?)null;

                        UpdateObjectInDatabase ();
                                    break;
                

                case "Gesprächspartner":
                                    Gesprächspartner = string.IsNullOrEmpty (loidAttribute)
                                                             ? null
                                                             : ObjectByValue<Kommunikation> ("Loid", Guid.Parse (loidAttribute));
                                    break;
                                
                

                case "Beobachter":
                                    Beobachter = string.IsNullOrEmpty (loidAttribute)
                                                     ? null
                                                     : ObjectByValue<Kommunikation> ("Loid", Guid.Parse (loidAttribute));
                                    break;
                                
                

                case "Ersteller":
                                    Ersteller = string.IsNullOrEmpty (loidAttribute)
                                                    ? null
                                                    : ObjectByValue<Kommunikation> ("Loid", Guid.Parse (loidAttribute));
                                    break;
                                
                

                case "Organisation":
                                    // If no Organisation has the given Loid, the lookup falls back
                                    // to an Organisation whose Anzeige equals the element's text.
                                    // For example, an unknown Loid with text "Muster" picks the
                                    // Organisation shown as "Muster".
                                    Organisation = string.IsNullOrEmpty (loidAttribute)
                                                       ? null
                                                       : ObjectByValue<Organisation> ("Loid", Guid.Parse (loidAttribute)) ?? 
                                                         ObjectByValue<Organisation> ("Anzeige", innerText);
                                    break;
                                
                

                case "Ansprechperson":
                                    // Ansprechperson is only ever picked from
                                    // MöglicheAnsprechpersonen, first by Loid and then by Anzeige
                                    // equal to the element text. If neither matches, or the list
                                    // is null, it becomes null. Guid.Parse is re-run for every
                                    // candidate and throws a FormatException on a malformed
                                    // attribute.
                                    Ansprechperson = string.IsNullOrEmpty (loidAttribute)
                                                         ? null
                                                         : MöglicheAnsprechpersonen?.FirstOrDefault (x => Equals (Guid.Parse (loidAttribute), x.Loid)) ?? 
                                                           MöglicheAnsprechpersonen?.FirstOrDefault (x => Equals (x.Anzeige, innerText));
                                    break;
                                
                

                case "EMailAdresse":
                                    EMailAdresse = string.IsNullOrEmpty (loidAttribute)
                                                       ? null
                                                       : ObjectByValue<EMailAdresse> ("Loid", Guid.Parse (loidAttribute));
                                    break;
                                
                    
                }
            }
            // Runs only after every element has been applied without an exception; the finally
            // block still ends quiet mode on failure.
            ExecuteSubsequentTasks ();
        }
        finally
        {
            StopQuietMode ();
        }
    }
    
    // Write XML containing the values of this instance
    
    public override void WriteXml(XmlWriter writer)
    {
        // The candidate list is written as well, which triggers the lazy fetch of
        // MöglicheAnsprechpersonen if it has not been read yet.
        base.WriteXml (writer);

        writer.WriteElement("Gesprächspartner", 
                                    Gesprächspartner);
        writer.WriteElement("Beobachter", 
                                    Beobachter);
        writer.WriteElement("Ersteller", 
                                    Ersteller);
        writer.WriteElement("Organisation", 
                                    Organisation);
        writer.WriteElement("MöglicheAnsprechpersonen", 
                                    MöglicheAnsprechpersonen?.Select (x => (Object)x).ToArray ());
        writer.WriteElement("Ansprechperson", 
                                    Ansprechperson);
        writer.WriteElement("EMailAdresse", 
                                    EMailAdresse);
        
    }
    #endregion

    #region Light weight data objects

    // Returns a copy of this instance filtered according to the data requirements of the corresponding
    // FormView.
    public DataObjects.Kommunikationspartner ToLightWeightDataObjectForFormView (Guid formViewLoid)
    {
        // Builds a data object holding the identity fields and only those references the form view
        // needs. If the form view or the entity's attribute list cannot be found, only Id, Loid,
        // CreatedOn, UpdatedOn and SortKey are set.
        FormView formView = FormViewBase.ObjectByLoid (formViewLoid, Charis.Conf.DatabaseSettings.ModelDatabase);
        DataObjects.Kommunikationspartner result = new()
                                                    {
                                                        Id = Id,
                                                        Loid = Loid,
                                                        CreatedOn = CreatedOn,
                                                        UpdatedOn = UpdatedOn,
                                                        SortKey = SortKey
                                                    };
        if (formView == null)
        {
            return result;
        }
        
        // The attribute list is read from the model database entity with this fixed Loid. Each
        // check below looks up one attribute in it by its own fixed Loid.
        IList<Charis.Objects.Objects.Attribute> attributes = EntityBase.ObjectByLoid (new Guid ("5868f353-4e7a-4ab1-a853-dd0ae6cadead"), Charis.Conf.DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any ())
        {
            return result;
        }
        
        if(formView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("74795757-ac5c-4230-9e68-b0fc17dee001"))))) // Gesprächspartner
        {
            result.Gesprächspartner = Gesprächspartner?.Loid;
        }
        if(formView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("634b1419-4ee6-4728-8e40-5f5a1cd66739"))))) // Beobachter
        {
            result.Beobachter = Beobachter?.Loid;
        }
        if(formView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("99d03d29-bd1c-46e9-a2bc-30af6e7ca129"))))) // Ersteller
        {
            result.Ersteller = Ersteller?.Loid;
        }
        if(formView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("acc82804-7a98-4132-a5fe-feae23b17d27"))))) // Organisation
        {
            result.Organisation = Organisation?.Loid;
        }
        if(formView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("b537abac-5030-4be7-b28e-944318b9c585"))))) // MöglicheAnsprechpersonen
        {
            // Candidates without a Loid are dropped, so the list can be shorter than
            // MöglicheAnsprechpersonen. For example, three candidates of which one has no Loid
            // give two Guids.
            result.MöglicheAnsprechpersonen = MöglicheAnsprechpersonen?.Where (x => x.Loid.HasValue).Select (x => x.Loid.Value).ToList ();
        }
        if(formView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("fc7c327c-424d-4311-8d9f-44cd118fdf8a"))))) // Ansprechperson
        {
            result.Ansprechperson = Ansprechperson?.Loid;
        }
        if(formView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("150bf697-1ffd-47be-8dab-d9124bd4096d"))))) // EMailAdresse
        {
            result.EMailAdresse = EMailAdresse?.Loid;
        }
        return result;
    }

    // Returns a copy of this instance filtered according to the data requirements of the corresponding
    // TableView.
    public DataObjects.Kommunikationspartner ToLightWeightDataObjectForTableView (Guid tableViewLoid) 
    {
        // Same filtering as the form-view variant, driven by the table view's NeedsDataFor. A
        // missing table view or attribute list again yields only the identity fields.
        TableView tableView = TableViewBase.ObjectByLoid (tableViewLoid, Charis.Conf.DatabaseSettings.ModelDatabase);
        DataObjects.Kommunikationspartner result = new()
                                                    {
                                                        Id = Id,
                                                        Loid = Loid,
                                                        CreatedOn = CreatedOn,
                                                        UpdatedOn = UpdatedOn,
                                                        SortKey = SortKey
                                                    };
        if (tableView == null)
        {
            return result;
        }
        
        IList<Charis.Objects.Objects.Attribute> attributes = EntityBase.ObjectByLoid (new Guid ("5868f353-4e7a-4ab1-a853-dd0ae6cadead"), Charis.Conf.DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any ())
        {
            return result;
        }
        
        if(tableView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("74795757-ac5c-4230-9e68-b0fc17dee001"))))) // Gesprächspartner
        {
            result.Gesprächspartner = Gesprächspartner?.Loid;
        }
        if(tableView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("634b1419-4ee6-4728-8e40-5f5a1cd66739"))))) // Beobachter
        {
            result.Beobachter = Beobachter?.Loid;
        }
        if(tableView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("99d03d29-bd1c-46e9-a2bc-30af6e7ca129"))))) // Ersteller
        {
            result.Ersteller = Ersteller?.Loid;
        }
        if(tableView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("acc82804-7a98-4132-a5fe-feae23b17d27"))))) // Organisation
        {
            result.Organisation = Organisation?.Loid;
        }
        if(tableView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("b537abac-5030-4be7-b28e-944318b9c585"))))) // MöglicheAnsprechpersonen
        {
            result.MöglicheAnsprechpersonen = MöglicheAnsprechpersonen?.Where (x => x.Loid.HasValue).Select (x => x.Loid.Value).ToList ();
        }
        if(tableView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("fc7c327c-424d-4311-8d9f-44cd118fdf8a"))))) // Ansprechperson
        {
            result.Ansprechperson = Ansprechperson?.Loid;
        }
        if(tableView.NeedsDataFor (attributes.FirstOrDefault(x => Equals (x.Loid, new Guid ("150bf697-1ffd-47be-8dab-d9124bd4096d"))))) // EMailAdresse
        {
            result.EMailAdresse = EMailAdresse?.Loid;
        }
        return result;
    }

    // Returns a contents free copy of this instance that's suitable
    // for transfer over a node's Connection to another node in order to
    // establish equality of instances existing in the both nodes.
    public DataObjects.Kommunikationspartner ToLightWeightDataObject ()
    {
        // No references are included, only the identity fields, so the receiver can match the
        // instance but gets none of its contents.
        return new DataObjects.Kommunikationspartner
                              {
                                  Id = Id,
                                  Loid = Loid,
                                  CreatedOn = CreatedOn,
                                  UpdatedOn = UpdatedOn,
                                  SortKey = SortKey
                              };
    }
    
    // Returns a copy of this instance suitable for transfer over a node's Connection
    // to another node
    public DataObjects.Kommunikationspartner ToDataObject ()
    {
        // Every reference is sent as its Loid, or null when the reference is unset. The candidate
        // list skips entries without a Loid, as in the view variants.
        DataObjects.Kommunikationspartner result = new()
                          {
                              Id = Id,
                              Loid = Loid,
                              CreatedOn = CreatedOn,
                              UpdatedOn = UpdatedOn,
                              SortKey = SortKey
                          };
        result.Gesprächspartner = Gesprächspartner?.Loid;
        result.Beobachter = Beobachter?.Loid;
        result.Ersteller = Ersteller?.Loid;
        result.Organisation = Organisation?.Loid;
        result.MöglicheAnsprechpersonen = MöglicheAnsprechpersonen?.Where (x => x.Loid.HasValue).Select (x => x.Loid.Value).ToList ();
        result.Ansprechperson = Ansprechperson?.Loid;
        result.EMailAdresse = EMailAdresse?.Loid;
        return result;
    }

    // Updates this instance from a data object received from another node
    public void UpdateFromDataObject (DataObjects.Kommunikationspartner from)
    {
        // All assignments run in batch mode, and StopBatchMode is called even if a lookup throws.
        StartBatchMode ();
        try
        {
            // Loid, CreatedOn and UpdatedOn keep their current values when the incoming field is
            // null. Id and SortKey are not taken from the data object at all.
            Loid = from.Loid ?? Loid; 
            CreatedOn = from.CreatedOn ?? CreatedOn; 
            UpdatedOn = from.UpdatedOn ?? UpdatedOn; 
            // References have no keep-current fallback: each one is replaced by whatever
            // ObjectByLoid returns for the incoming Loid.
            Gesprächspartner = ObjectByLoid<Kommunikation> (from.Gesprächspartner);
            Beobachter = ObjectByLoid<Kommunikation> (from.Beobachter);
            Ersteller = ObjectByLoid<Kommunikation> (from.Ersteller);
            Organisation = ObjectByLoid<Organisation> (from.Organisation);
            Ansprechperson = ObjectByLoid<Ansprechperson> (from.Ansprechperson);
            EMailAdresse = ObjectByLoid<EMailAdresse> (from.EMailAdresse);
        }
        finally
        {
            StopBatchMode ();
        }
    }

    // Creates a new data object Kommunikationspartner from an instance of
    // Kommunikationspartner represented in JSON.
    public static DataObjects.Kommunikationspartner Deserialize (string json)
    {
        // Null or empty input returns null without being parsed.
        if (string.IsNullOrEmpty (json))
        {
            return null;
        }

        try
        {
            using JsonDocument document = JsonDocument.Parse (json);
            // The JSON keys differ from the property names: references carry a "Loid" suffix, and
            // Gesprächspartner is read from "GespraechspartnerLoid". Id is not read.
            JsonElement element = document.RootElement;
            return new DataObjects.Kommunikationspartner
                   {
                       Loid = element.GetGuidValue ("Loid"),
                       CreatedOn = element.GetInstantValue ("CreatedOn"),
                       UpdatedOn = element.GetInstantValue ("UpdatedOn"),
                       SortKey = element.GetIntegerValue ("SortKey"),
                       Gesprächspartner = element.GetGuidValue ("GespraechspartnerLoid"),
                       Beobachter = element.GetGuidValue ("BeobachterLoid"),
                       Ersteller = element.GetGuidValue ("ErstellerLoid"),
                       Organisation = element.GetGuidValue ("OrganisationLoid"),
                       Ansprechperson = element.GetGuidValue ("AnsprechpersonLoid"),
                       EMailAdresse = element.GetGuidValue ("EMailAdresseLoid")
                   };
        }
        catch (Exception e)
        {
            // Any parse or conversion failure is logged together with the full JSON text and
            // turned into a null result instead of an exception.
            Tracing.Log.Error (e, MethodBase.GetCurrentMethod ()?.Fullname () + ", json: " + json);
            return null;
        }
    }

    #endregion

    #region Meta data
    
    public override string EntityName =>
        "Kommunikationspartner";

    
    public override string EntityTechnicalName =>
        "Kommunikationspartner";


    public override bool IsModelData => false;
    
    #region Columns

    public static readonly string TableName = "Kommunikationspartner";

    /// <summary>
    /// Lists the table columns in a fixed order; GetColumnNamesAsString builds the select list from
    /// this array.
    /// </summary>
    public static readonly string[] ColumnNames =
    {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Gesprächspartner", "Beobachter", "Ersteller", "Organisation", "Ansprechperson", "EMailAdresse"
    };

    public static readonly string[] AllColumnNames =
    {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Gesprächspartner", "Beobachter", "Ersteller", "Organisation", "Ansprechperson", "EMailAdresse"
    };
    
    public static readonly string[] CompositionPropertyNames =
    {
        
    };

    public static readonly string IdentifyingAttributeName = "";

    /// <summary>
    /// Qualifies and brackets every column with the prefix. For example, prefix "x" gives x.[Id],
    /// x.[Loid] and so on through x.[EMailAdresse], separated by commas.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.Select (name => prefix + ".[" + name + "]")
                          .ToCommaSeparatedString ();
    }
    
    #endregion
    
    
    #endregion

    #region Factory methods

    // Returns a new Kommunikationspartner object
    public static Kommunikationspartner NewObject()
    {
        // Creates the concrete Kommunikationspartner, since this base class is abstract.
        return Object.NewObject<Kommunikationspartner> ();
    }

    // Returns a dictionary of all Kommunikationspartner instances (or of those referencing
    // the given target through the given attribute), keyed by their display text followed by
    // their technical Id, the dictionary value being the corresponding Kommunikationspartner's Id.
    public static IDictionary<string, int> KeyIdMap (string inverseAttributeName = null,
                                                    object inverseAttributeTarget = null)
    {
        // A target that is not an Object gives a null targetId, which is passed on to the int?
        // overload of ObjectsByValue.
        var targetId =  (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
        // Objects without an Id are left out. Each key combines ToString() with the technical form
        // of the Id, and each value is that Id; ToDictionary throws if two objects produce the
        // same key.
        return (string.IsNullOrEmpty (inverseAttributeName) ? AllObjects () :
                                   ObjectsByValue (inverseAttributeName, targetId))
              .Where (x => x.Id.HasValue)
              .ToDictionary (x => (string)$"{x} {x.v_Id.ToTechnicalString ()}",
                             x => x.Id.GetValueOrDefault ());
    }

    // Return all instances of +Kommunikationspartner+.
    public static IList <Kommunikationspartner> AllObjects (DatabaseSettings settings = null)
    {
        return AllObjects<Kommunikationspartner>(settings);
    }
    
    // Fetch up to 10 instances of ´Kommunikationspartner´ by appending
    // the specified string values to the query.
    public static IList <Kommunikationspartner> AllObjects (string additionalJoins,
                                                        string additionalConditions,
                                                        DateTime? knownUpTo,
                                                        int? knownUpToId)
    {
        // Returns at most ten rows. The 1=1 lets additionalConditions start with "and", and the
        // known-up-to condition is appended after it. Rows are ordered by UpdatedOn and then Id,
        // so rows with equal timestamps still come back in a fixed order.
        return ObjectsUsingSql<Kommunikationspartner>($@"select top 10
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
    
    // Returns the instance identified by Id or null,
    // if no such instance with this values exists.
    public static Kommunikationspartner ObjectById (int? id, DatabaseSettings settings = null)
    {
        return ObjectById<Kommunikationspartner> (id, settings);
    }

    // Returns the instance identified by Loid or null,
    // if no such instance with this values exists.
    public static Kommunikationspartner ObjectByLoid (Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<Kommunikationspartner> (loid, settings);
    }

    // Returns an instance to represent "self", i.e. the user running the application.
    public static Kommunikationspartner OwnObject()
    {
        return OwnObject<Kommunikationspartner>();
    }
    
    // Fetch all instances of ´Kommunikationspartner´ where the value
    // in field ´columnName´ is equal to ´value´, if not null.
    public static IList <Kommunikationspartner> ObjectsByValue (string columnName, bool? value)
    {
        return ObjectsByValue<Kommunikationspartner>(columnName, value);
    }
    
    // Fetch all instances of ´Kommunikationspartner´ where the value
    // in field ´columnName´ is equal to ´value´, if not null.
    public static IList <Kommunikationspartner> ObjectsByValue (string columnName, Guid? value)
    {
        return ObjectsByValue<Kommunikationspartner>(columnName, value);
    }
    
    // Fetch all instances of ´Kommunikationspartner´ where the value
    // in field ´columnName´ is equal to ´value´, if not null.
    public static IList <Kommunikationspartner> ObjectsByValue (string columnName, DateTime? value)
    {
        return ObjectsByValue<Kommunikationspartner>(columnName, value);
    }
    
    // Fetch all instances of ´Kommunikationspartner´ where the value
    // in field ´columnName´ is equal to ´value´, if not null.
    public static IList <Kommunikationspartner> ObjectsByValue (string columnName, int? value)
    {
        return ObjectsByValue<Kommunikationspartner>(columnName, value);
    }
    
    // Fetch all instances of ´Kommunikationspartner´ where the value
    // in field ´columnName´ is equal to ´value´, if not null.
    public static IList <Kommunikationspartner> ObjectsByValue (string columnName, decimal? value)
    {
        return ObjectsByValue<Kommunikationspartner>(columnName, value);
    }
    
    // Fetch all instances of ´Kommunikationspartner´ where the value
    // in field ´columnName´ is equal to ´value´, if not null.
    public static IList <Kommunikationspartner> ObjectsByValue (string columnName, string value)
    {
        return ObjectsByValue<Kommunikationspartner>(columnName, value);
    }
    
    // Fetch all instances of ´Kommunikationspartner´ using
    // the specified query.
    public static IList <Kommunikationspartner> ObjectsUsingSql (string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<Kommunikationspartner>(sql, settings);
    }
    
    #region Interface to scripting context

    public static string BuildSelectStatementUsingLike (string columnName, object value)
    {
        // A value that is not a string reaches the LIKE condition as null.
        return BuildSelectStatement (typeof(Kommunikationspartner),
                                     new LikeCondition (columnName, value as string));
    }

    public static string BuildSelectStatement (string columnName, object value)
    {
        return BuildSelectStatement (typeof(Kommunikationspartner),
                                     new EqualCondition (new EqualColumn (columnName), value));
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement (typeof(Kommunikationspartner),
                                     condition);
    }

    public static string BuildSelectStatement(SqlCondition condition,
                                              OrderByColumn orderByColumns)
    {
        return BuildSelectStatement (typeof(Kommunikationspartner),
                                     condition,
                                     orderByColumns);
    } 

    public static string BuildSelectStatement(SqlCondition condition,
                                              OrderByColumn orderByColumns,
                                              string name)
    {
        // A single order column is wrapped in a one-element array, and a null order column is
        // passed on as null.
        return BuildSelectStatement (typeof(Kommunikationspartner),
                                     condition,
                                     orderByColumns == null
                                         ? null
                                         : new[] { orderByColumns },
                                     name);
    }

    public static string BuildSelectStatement(SqlCondition condition,
                                              IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement (typeof(Kommunikationspartner),
                                     condition,
                                     orderByColumns);
    }
    
    public static string BuildSelectStatement(SqlCondition condition,
                                              IList<OrderByColumn> orderByColumns,
                                              string tableNameInSql)
    {
        return BuildSelectStatement (typeof(Kommunikationspartner),
                                     condition,
                                     orderByColumns,
                                     tableNameInSql);
    }
    #endregion

    #endregion

}
