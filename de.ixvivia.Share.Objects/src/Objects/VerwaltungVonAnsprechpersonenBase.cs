/*
 * Holds the persisted state of a contact-person management record: an owner, an organisation, a
 * search term and a selected contact person, plus two derived, cached values (a display text and
 * the contact-person list) that subclasses supply. Each persisted attribute sits in a value
 * wrapper created in the constructor, and the database, XML and data-object paths all read and
 * write through those wrappers under the same attribute names. Quiet or batch mode brackets bulk
 * assignments, and RefreshDynamicValues clears the two caches so the abstract getters run again on
 * next read. Static helpers forward to the generic Object base for queries and SQL building.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Objects.Objects;
using MethodBase = System.Reflection.MethodBase;

namespace de.ixvivia.Share.Objects.Objects
{
    /// <summary>
    /// Abstract base for the record; subclasses must implement the display text, the contact-person
    /// list and the filter and communication actions declared abstract below.
    /// </summary>
    public abstract class VerwaltungVonAnsprechpersonenBase : Charis.Objects.Abstract.Object
    {
        //attributes

        
        public User Owner
        {
            // Returns the referenced user held by the wrapper; no database lookup is done here
            // beyond what the wrapper itself does.
            get
            {
                return v_Owner._Value;
            }
            set
            { 
                // Assigns only when the new value differs, so setting the same user again leaves
                // the wrapper and its amended state untouched.
                if (!object.Equals(v_Owner._Value, value))
                {
                    v_Owner._Value = value;
                }
            }
        }
        /// <summary>
        /// Wrapper that stores the owner reference; its Id is what AddUpdateCommandParameters
        /// writes to the Owner column.
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get;}
        //----
        
        public Organisation Organisation
        {
            get
            {
                return v_Organisation._Value;
            }
            set
            { 
                // Same equality guard as Owner: an equal organisation is not reassigned.
                if (!object.Equals(v_Organisation._Value, value))
                {
                    v_Organisation._Value = value;
                }
            }
        }
        /// <summary>
        /// Wrapper for the organisation reference, persisted by Id in the Organisation column.
        /// </summary>
        public ReferenceByIdValue<Organisation> v_Organisation { get;}
        //----
        
        public string Suchbegriff
        {
            get
            {
                return v_Suchbegriff._Value;
            }
            set
            {
                // Unlike the reference setters there is no equality check here, so every
                // assignment goes to the wrapper.
                v_Suchbegriff._Value = value;
            }
        }
        /// <summary>
        /// Wrapper for the search term; UpdateFromXml, DeepCopyFrom and UpdateFromDataObject all
        /// assign through the Suchbegriff property into it.
        /// </summary>
        public StringValue v_Suchbegriff { get;}
        //----
        
          protected string anzeige;
          /// <summary>
          /// Display text computed by the subclass and cached until RefreshDynamicValues resets it.
          /// </summary>
          public string Anzeige
          {
              get
              {
                   // A null result from GetAnzeige is not cached, so in that case the getter calls
                   // GetAnzeige again on every read.
                   if (anzeige != null)
                   {
                       return anzeige;
                   }
                   anzeige = GetAnzeige();
                   return anzeige;
              }
          }
        //----

          protected System.Collections.Generic.IList<Ansprechperson> ansprechpersonen;
          /// <summary>
          /// Contact-person list, loaded lazily from GetAnsprechpersonen and kept until
          /// RefreshDynamicValues clears it; a null result is likewise fetched again on each read.
          /// </summary>
          public System.Collections.Generic.IList<Ansprechperson> Ansprechpersonen
          {
              get
              {
                   return ansprechpersonen ?? (ansprechpersonen = GetAnsprechpersonen());
              }
          }
        //----
        
        public Ansprechperson SelektierteAnsprechperson
        {
            get
            {
                return v_SelektierteAnsprechperson._Value;
            }
            set
            { 
                // Equality guard as for the other references; reselecting the current contact
                // person does nothing.
                if (!object.Equals(v_SelektierteAnsprechperson._Value, value))
                {
                    v_SelektierteAnsprechperson._Value = value;
                }
            }
        }
        /// <summary>
        /// Wrapper for the selected contact person, persisted by Id in the
        /// SelektierteAnsprechperson column.
        /// </summary>
        public ReferenceByIdValue<Ansprechperson> v_SelektierteAnsprechperson { get;}
        //----
        
        public override string DbTableName { get { return "VerwaltungVonAnsprechpersonen"; } }
        
        /// <summary>
        /// Creates a new element for a list attribute; only the name "Ansprechpersonen" is
        /// recognised, and any other name yields null.
        /// </summary>
        public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
        {
            if (attributeName == "Ansprechpersonen")
            {
                return NewObject<Ansprechperson>();
            }
            
            return null;
        }
        
        public abstract string AlleFilterLöschen(IObjectAdministration admin);
        /// <summary>
        /// Opens the given contact person in its form view, passing an ObjectList bound to this
        /// object's Ansprechpersonen and SelektierteAnsprechperson attributes so the view is tied
        /// to that list and that selection; always returns null.
        /// </summary>
        public virtual string AnsprechpersonÖffnen(IObjectAdministration admin, Ansprechperson targetObject)
        {
            admin.ShowObject((object) targetObject, de.ixvivia.Share.Objects.Names.FormViews.Ansprechperson.Ansprechperson_, new ObjectList<Ansprechperson>(admin, (Charis.Objects.Abstract.Object) this,
            de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonAnsprechpersonen.Ansprechpersonen,
            de.ixvivia.Share.Objects.Names.Attributes.VerwaltungVonAnsprechpersonen.SelektierteAnsprechperson,
            de.ixvivia.Share.Objects.Names.FormViews.Ansprechperson.Ansprechperson_));

            
            return null;
        }
        /// <summary>
        /// Creates a fresh contact person and makes it the selection before showing it, so the
        /// selection reference already points at the new object when the view opens; returns null.
        /// </summary>
        public virtual string AnsprechpersonAnlegen(IObjectAdministration admin)
        {
            var targetObject = Charis.Objects.Abstract.Object.NewObject<Ansprechperson>();
            
            SelektierteAnsprechperson = targetObject;

            admin.ShowObject((object) targetObject, "Ansprechperson", new ObjectList<Ansprechperson>(admin, (Charis.Objects.Abstract.Object) this, 
            de. ixvivia.Share.Objects.Names.Attributes.VerwaltungVonAnsprechpersonen.Ansprechpersonen, 
            de. ixvivia.Share.Objects.Names.Attributes.VerwaltungVonAnsprechpersonen.SelektierteAnsprechperson, 
            de. ixvivia.Share.Objects.Names.FormViews.Ansprechperson.Ansprechperson_));

            
            return null;
        }
        /// <summary>
        /// Deletes the given contact person from the database; a null target is skipped. The cached
        /// Ansprechpersonen list is not cleared here, only by RefreshDynamicValues.
        /// </summary>
        public virtual string AnsprechpersonLöschen(IObjectAdministration admin, Ansprechperson targetObject)
        {
            targetObject?.DeleteInDatabase();
            
            return null;
        }

        /// <summary>
        /// Reading Ansprechpersonen loads the list if needed, then MoveUp is applied to the target
        /// within it; a null list is skipped.
        /// </summary>
        public virtual string AnsprechpersonNachOben(IObjectAdministration admin, Ansprechperson targetObject)
        {
            var list = Ansprechpersonen;
            list?.MoveUp(targetObject);
            return null;
        }

        /// <summary>
        /// Same as AnsprechpersonNachOben but moves the target one place down via MoveDown.
        /// </summary>
        public virtual string AnsprechpersonNachUnten(IObjectAdministration admin, Ansprechperson targetObject)
        {
            var list = Ansprechpersonen;
            list?.MoveDown(targetObject);
            return null;
        }

        /// <summary>
        /// Returns a fixed count of 1 regardless of the object's state.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1;
          }
        /// <summary>
        /// Copies this record's attributes from source after the base copy; reference attributes
        /// take the same referenced objects rather than copies of them.
        /// </summary>
        public virtual void DeepCopyFrom(VerwaltungVonAnsprechpersonen source, Charis.Tools.ProgressObserver progressObserver =  null)
        {
            // Reports progress before copying, using the source's string form as the message; a
            // null source gives a null message.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // Quiet mode covers the four assignments and is always ended in the finally block,
            // even if an assignment throws.
            StartQuietMode();
            try
            {
                Owner = source?.Owner;
                
                Organisation = source?.Organisation;
                
                Suchbegriff = source?.Suchbegriff;
                
                SelektierteAnsprechperson = source?.SelektierteAnsprechperson;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads the object fully by reading every attribute once inside quiet mode, then logs how
        /// long the load took.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            base.DeepLoad();

            StartQuietMode();
            try
            {
                // Each check only reads the property so its getter runs during the load; the
                // doNothing branch has no effect on the result.
                if (Id == null) { this.doNothing(); }
                
                if (Loid == null) { this.doNothing(); }
                
                if (CreatedOn == null) { this.doNothing(); }
                
                if (UpdatedOn == null) { this.doNothing(); }
                
                if (SortKey == null) { this.doNothing(); }
                
                if (Owner == null) { this.doNothing(); }
                
                if (Organisation == null) { this.doNothing(); }
                
                if (Suchbegriff == null) { this.doNothing(); }
                
                if (SelektierteAnsprechperson == null) { this.doNothing(); }
            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so the duration is recorded whether or not the reads
                // succeeded, measured from start before base.DeepLoad.
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }

        #region init

        /// <summary>
        /// Creates the four value wrappers; the names passed here are the same strings used as
        /// dictionary keys, column names and XML element names elsewhere, so they must stay in
        /// step.
        /// </summary>
        protected VerwaltungVonAnsprechpersonenBase() : base()
        {
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
            v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false, false);
            v_Suchbegriff = new StringValue(this, "Suchbegriff", false);
            v_SelektierteAnsprechperson = new ReferenceByIdValue<Ansprechperson>(this, "SelektierteAnsprechperson", false, false);
        }

        #endregion

        #region support-methods

        public abstract string GetAnzeige();

        public abstract IList<Ansprechperson> GetAnsprechpersonen();

        public abstract string KommunikationenAnzeigen(IObjectAdministration admin);
        #endregion

        /// <summary>
        /// Adds nothing beyond the base behaviour.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
        
        }

        /// <summary>
        /// True if the base or any of the four wrappers reports a change; checks stop at the first
        /// amended one.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) { return true; }
            if (v_Owner.IsAmended()) { return true; }
            if (v_Organisation.IsAmended()) { return true; }
            if (v_Suchbegriff.IsAmended()) { return true; }
            if (v_SelektierteAnsprechperson.IsAmended()) { return true; }
            return false;
        }

        /// <summary>
        /// Reinitialises the base values first, then each wrapper, so all four attributes return to
        /// their reinitialised state together.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Owner.Reinit();
            v_Organisation.Reinit();
            v_Suchbegriff.Reinit();
            v_SelektierteAnsprechperson.Reinit();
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
        /// Clears both cached derived values so the next read of Anzeige or Ansprechpersonen calls
        /// the abstract getters again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            anzeige = null;
            ansprechpersonen = null;
        }

        /// <summary>
        /// Copies values from a loaded row into the wrappers without raising change handling; a key
        /// missing from the dictionary leaves that attribute unchanged.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
        
            if (value.ContainsKey("Owner")) { v_Owner.AssignValueQuietly(value["Owner"], "Owner"); }
            if (value.ContainsKey("Organisation")) { v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation"); }
            if (value.ContainsKey("Suchbegriff")) { v_Suchbegriff.AssignValueQuietly(value["Suchbegriff"], "Suchbegriff"); }
            if (value.ContainsKey("SelektierteAnsprechperson")) { v_SelektierteAnsprechperson.AssignValueQuietly(value["SelektierteAnsprechperson"], "SelektierteAnsprechperson"); }
        }

        /// <summary>
        /// Adds one update assignment per persisted attribute on top of the base ones, using the
        /// same four names as AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(System.Collections.Generic.List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Owner");
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Suchbegriff");
            AddUpdateAssignment(assignments, "SelektierteAnsprechperson");
        }

        /// <summary>
        /// References are written as their database Id, not their Loid; for example an organisation
        /// with Id 42 stores 42 in the Organisation column.
        /// </summary>
        protected override void AddUpdateCommandParameters(System.Collections.Generic.List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Owner", v_Owner.Id);
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
            AddDbParameter(parameters, "Suchbegriff", Suchbegriff);
            AddDbParameter(parameters, "SelektierteAnsprechperson", v_SelektierteAnsprechperson.Id);
        }
        
        /// <summary>
        /// Applies child elements of an XML node to this object; unknown element names are ignored.
        /// </summary>
        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);
            
            StartQuietMode();
            try 
            {
                foreach(System.Xml.XmlNode child in node.ChildNodes)
                {
                    var innerText = child.InnerText;
                    // Reference elements carry the target's Loid as an attribute, read here before
                    // the switch.
                    var loid = child.Attributes?["Loid"]?.Value;

                    switch(child.Name)
                    {
                        // A non-empty Loid element replaces this object's Loid and immediately
                        // writes the object to the database; new Guid throws on a malformed value.
                        case "Loid": if (!string.IsNullOrEmpty(innerText)) { Loid = new Guid(innerText); UpdateObjectInDatabase(); } break;
                        
                        // An empty or missing Loid attribute clears the owner; there is no
                        // fallback lookup for owners. Guid.Parse throws on a malformed Loid.
                        case "Owner": Owner = string.IsNullOrEmpty(loid) ? null : Charis.Objects.Abstract.Object.ObjectByValue<User>("Loid", Guid.Parse(loid)); break;
                        
                        case "Organisation": 
                        Organisation = string.IsNullOrEmpty(loid) ? null : Charis.Objects.Abstract.Object.ObjectByValue<Organisation>("Loid", Guid.Parse(loid)); 
                        // If lookup by Loid found nothing, the organisation is looked up by its
                        // Anzeige value, using the element text.
                        if (Organisation == null) { Organisation = Charis.Objects.Abstract.Object.ObjectByValue<Organisation>("Anzeige", innerText);  }
                       break;
                        
                        case "Suchbegriff": Suchbegriff = innerText; break;
                        
                        case "SelektierteAnsprechperson": 
                    // Same two-step lookup as Organisation: by Loid first, then by Anzeige using
                    // the element text.
                    SelektierteAnsprechperson = string.IsNullOrEmpty(loid) ? null : Charis.Objects.Abstract.Object.ObjectByValue<Ansprechperson>("Loid", Guid.Parse(loid)); 
                        if (SelektierteAnsprechperson == null) { SelektierteAnsprechperson = Charis.Objects.Abstract.Object.ObjectByValue<Ansprechperson>("Anzeige", innerText);  }
                        break;
                    }
                }

                // Runs after all children are applied, still inside quiet mode.
                ExecuteSubsequentTasks();
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Writes the attributes after the base elements; the derived Anzeige and Ansprechpersonen
        /// are written too, which loads them if not yet cached.
        /// </summary>
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Owner", Owner);
            
            writer.WriteElement("Organisation", Organisation);
            
            writer.WriteElement("Suchbegriff", Suchbegriff);
            writer.WriteElement("Anzeige", Anzeige);

            // The list is cast to base objects for WriteElement; a null list yields a null
            // argument.
            writer.WriteElement("Ansprechpersonen", Ansprechpersonen?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());

            writer.WriteElement("SelektierteAnsprechperson", SelektierteAnsprechperson);
        }
        
        #region Array Support

        /// <summary>
        /// Builds a data object with base fields always set and each attribute filled only if the
        /// given form view needs it.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            // The form view is looked up in the model database; if it is not found only the base
            // fields are returned.
            var formView = Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase); 
            
            var result = new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen() 
            {
                Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey
            };
            
            if (formView == null)
            {
               return result;
            }
            
            // Loads the attribute list of the entity with this fixed Loid from the model database;
            // without attributes no optional field is filled.
            var attributes = (Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("37ab30ed-e0d9-4155-977e-b5206ee07552"), DatabaseSettings.ModelDatabase))?.Attributes; 
            if (attributes == null || !attributes.Any())
            {
               return result;
            }

            // Each block looks up one attribute by fixed Loid and fills the matching field only
            // when the form view reports it needs that attribute.
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f1862f95-6cc4-41d3-922b-7fc3b3077949"))))
            {
              result.Owner = Owner?.Loid;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7fe3e679-3e50-4d8c-bd5d-f8d4a0d99fe6"))))
            {
              result.Organisation = Organisation?.Loid;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f8bf8fad-82e9-46b4-af11-6fd91a2e37ea"))))
            {
              result.Suchbegriff = Suchbegriff;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("9726b9e2-519d-4079-bc82-08ebbc769c3a"))))
            {
              result.Anzeige = Anzeige;
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("e3ec9ef2-87bc-4383-87c4-27c5274f5839"))))
            {
              // Contact persons without a Loid are left out, so the Loid list can be shorter than
              // Ansprechpersonen.
              result.Ansprechpersonen = Ansprechpersonen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            }
            if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("be930bc8-1f48-4a0c-928a-52921e2ed2bf"))))
            {
              result.SelektierteAnsprechperson = SelektierteAnsprechperson?.Loid;
            }

            return result;
        }
        /// <summary>
        /// Same selection logic as the form-view variant, but driven by a table view looked up in
        /// the model database.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase); 
            
            var result = new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen() 
            {
                Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey
            };
            
            if (tableView == null)
            {
               return result;
            }
            
            var attributes = (Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("37ab30ed-e0d9-4155-977e-b5206ee07552"), DatabaseSettings.ModelDatabase))?.Attributes; 
            if (attributes == null || !attributes.Any())
            {
               return result;
            }

            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f1862f95-6cc4-41d3-922b-7fc3b3077949"))))
            {
              result.Owner = Owner?.Loid;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7fe3e679-3e50-4d8c-bd5d-f8d4a0d99fe6"))))
            {
              result.Organisation = Organisation?.Loid;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("f8bf8fad-82e9-46b4-af11-6fd91a2e37ea"))))
            {
              result.Suchbegriff = Suchbegriff;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("9726b9e2-519d-4079-bc82-08ebbc769c3a"))))
            {
              result.Anzeige = Anzeige;
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("e3ec9ef2-87bc-4383-87c4-27c5274f5839"))))
            {
              result.Ansprechpersonen = Ansprechpersonen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            }
            if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("be930bc8-1f48-4a0c-928a-52921e2ed2bf"))))
            {
              result.SelektierteAnsprechperson = SelektierteAnsprechperson?.Loid;
            }

            return result;
        }
        /// <summary>
        /// Returns only the base identification and timestamp fields, with no attribute data.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen ToLightWeightDataObject()
        {
            return new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen() 
            {
                Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey
            };
        }
        /// <summary>
        /// Fills every field unconditionally; reading Anzeige and Ansprechpersonen here triggers
        /// their lazy loading.
        /// </summary>
        public de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen ToDataObject()
        {
            
            var result = new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen() 
            {
                Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey
            };
            result.Owner = Owner?.Loid;
            result.Organisation = Organisation?.Loid;
            result.Suchbegriff = Suchbegriff;
            result.Anzeige = Anzeige;
            result.Ansprechpersonen = Ansprechpersonen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
            result.SelektierteAnsprechperson = SelektierteAnsprechperson?.Loid;

            return result;
        }
        /// <summary>
        /// Applies a data object inside batch mode, which is ended in finally even if a lookup
        /// throws.
        /// </summary>
        public void UpdateFromDataObject(de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen from) {
            StartBatchMode();
            try
            {
                // A null Loid or date in the data object keeps the current value; Id and SortKey
                // are never taken from it.
                Loid = from.Loid ?? Loid;
                CreatedOn = from.CreatedOn ?? CreatedOn;
                UpdatedOn = from.UpdatedOn ?? UpdatedOn;

                // References and the search term are always assigned from the data object, so a
                // null there replaces the current value.
                Owner = Charis.Objects.Abstract.Object.ObjectByLoid<User>(from.Owner);
                Organisation = Charis.Objects.Abstract.Object.ObjectByLoid<Organisation>(from.Organisation);
                Suchbegriff = from.Suchbegriff;
                SelektierteAnsprechperson = Charis.Objects.Abstract.Object.ObjectByLoid<Ansprechperson>(from.SelektierteAnsprechperson);
            }
            finally 
            {
                StopBatchMode();
            }
        }
        #endregion

        #region De-Serialization

        /// <summary>
        /// Parses JSON into a data object; null or empty input, or any exception while parsing or
        /// reading, gives null.
        /// </summary>
        public static de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen Deserialize(string json) {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            
            try {
                using(var document = JsonDocument.Parse(json, default))
                {
                    var root = document.RootElement;
                    
                    // Reference fields are read from keys with a Loid suffix, such as OwnerLoid;
                    // Id and Anzeige are not read.
                    return new de.ixvivia.Share.Objects.DataObjects.VerwaltungVonAnsprechpersonen() 
                    {
                        Loid = root.GetGuidValue("Loid"),
                        CreatedOn = root.GetInstantValue("CreatedOn"),
                        UpdatedOn = root.GetInstantValue("UpdatedOn"),

                        SortKey = root.GetIntegerValue("SortKey"), 
                        Owner = root.GetGuidValue("OwnerLoid"), 
                        Organisation = root.GetGuidValue("OrganisationLoid"), 
                        Suchbegriff = root.GetStringValue("Suchbegriff"), 
                        SelektierteAnsprechperson = root.GetGuidValue("SelektierteAnsprechpersonLoid")
                    };
                    }
            }
            catch(Exception ex) {
                // The full JSON text is logged with the method name before returning null.
                Charis.Conf.Tracing.Log.Error(ex, System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
                return null;
            }
        }
        #endregion
        #region Entity

        public override String EntityName => "Verwaltung von Ansprechpersonen";
        public override String EntityTechnicalName => "VerwaltungVonAnsprechpersonen"; 
        public override bool IsModelData => false;
            
        
        /// <summary>
        /// Table used by the static SQL helpers below.
        /// </summary>
        public static readonly string TableName = "VerwaltungVonAnsprechpersonen";

        /// <summary>
        /// Column names in select order; GetColumnNamesAsString builds the column list from this
        /// array.
        /// </summary>
        public static readonly string[] ColumnNames =
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Organisation", "Suchbegriff", "SelektierteAnsprechperson", };

        public static readonly string[] AllColumnNames =
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner", "Organisation", "Suchbegriff", "SelektierteAnsprechperson", };

        public static readonly string[] CompositionPropertyNames = {  };

        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Prefixes and brackets each column, so prefix "x" gives x.[Id], x.[Loid] and so on,
        /// joined as one comma-separated string.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString(); }

        

        #region object-read operations

        public static VerwaltungVonAnsprechpersonen NewObject() 
        {
            return Charis.Objects.Abstract.Object.NewObject<VerwaltungVonAnsprechpersonen>();
        }

        /// <summary>
        /// Maps a label of each object's string form plus its technical Id to its Id; with an
        /// inverse attribute name only objects whose column matches the target's Id are taken.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Objects without an Id are dropped; ToDictionary throws if two objects produce the
            // same label.
            return (string.IsNullOrEmpty(inverseAttributeName) ? VerwaltungVonAnsprechpersonen.AllObjects() : VerwaltungVonAnsprechpersonen.ObjectsByValue(inverseAttributeName, (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<VerwaltungVonAnsprechpersonen> AllObjects(DatabaseSettings settings = null)
        {
            return Charis.Objects.Abstract.Object.AllObjects<VerwaltungVonAnsprechpersonen>(settings);
        }

        /// <summary>
        /// Returns at most ten rows ordered by UpdatedOn and then Id, oldest first; the knownUpTo
        /// pair is passed to GetKnownUpToSqlCondition for the table alias x.
        /// </summary>
        public static IList<VerwaltungVonAnsprechpersonen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // additionalJoins is inserted after the table and additionalConditions after 1=1, both
            // verbatim, so each condition needs its own leading and.
            return Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonAnsprechpersonen>($@"select top 10
    {VerwaltungVonAnsprechpersonen.GetColumnNamesAsString("x")} 
from 
    {VerwaltungVonAnsprechpersonen.TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        }

        public static VerwaltungVonAnsprechpersonen ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectById<VerwaltungVonAnsprechpersonen>(id, settings);
        }

        public static VerwaltungVonAnsprechpersonen ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectByLoid<VerwaltungVonAnsprechpersonen>(loid, settings);
        }

        public static VerwaltungVonAnsprechpersonen OwnObject()
        {
            return Charis.Objects.Abstract.Object.OwnObject<VerwaltungVonAnsprechpersonen>(); 
        }

        public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, bool? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
        }

        public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, Guid? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
        }

        public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, DateTime? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
        }

        public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, int? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
        }

        public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, decimal? value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
        }

        public static IList<VerwaltungVonAnsprechpersonen> ObjectsByValue(string columnName, string value)
        {
            return Charis.Objects.Abstract.Object.ObjectsByValue<VerwaltungVonAnsprechpersonen>(columnName, value);
        }

        public static IList<VerwaltungVonAnsprechpersonen> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectsUsingSql<VerwaltungVonAnsprechpersonen>(sql, settings);
        }

        #region - for search and bulk update operations -

        /// <summary>
        /// Non-string values become null through the as-cast before the LIKE condition is built.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) 
        { 
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds an equality condition on the given column with the value as given.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value) 
        { 
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array; null is passed on as null.
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition, orderByColumns == null ? null : new [] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(VerwaltungVonAnsprechpersonen), condition, orderByColumns, tableNameInSql);
        }
        #endregion
        #endregion
        #endregion
    }
}
