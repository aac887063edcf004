/*
 * Maps one persisted row of the "AdministrationOfLanguages" table whose only column of its own is
 * the Owner reference to a User, held in the value object v_Owner. That value feeds every
 * persistence path here: amended checks, reinit, the update SQL assignments and parameters, reload
 * from a persisted value dictionary, deep copy, XML and the data object. The Sprachen list is not
 * a column; it is all Language objects, loaded on first read and dropped again in
 * RefreshDynamicValues. The row commands forward to the administration grid named "Sprachen", and
 * DeepLoad reads each property inside quiet mode so they are loaded.
 */
using System.Collections;
using System.Xml;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using Humanizer;
using System;
using System.Reflection;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using System.Linq;
using de.ixvivia.Charis.Interfaces;
using System.Data.Common;


namespace de.ixvivia.DatabaseManager.Objects.Objects
{
    public abstract partial class AdministrationOfLanguagesBase : Object
    {
        /// <summary>
        /// Cache behind Sprachen: null means not yet loaded, so the next read fills it from
        /// LanguageBase.AllObjects(DbSettings), which is not filtered by this object.
        /// </summary>
        protected IList<Language> sprachen;

        /// <summary>
        /// Same value as the static TableName in the other half of this partial class.
        /// </summary>
        public override string DbTableName => "AdministrationOfLanguages";


        // CONSTRUCTOR  =========================================================================================

        protected AdministrationOfLanguagesBase()
        {
            // Built once here, and v_Owner has only a getter, so the later members never see it
            // null.
            v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
        }




        // PROPERTIES      ======================================================================================

        // ---------  PUBLIC PROPS    ------------------------------------------------------------------------------
        // PUBLIC EVALUATION PROPS     .................................................... 





        // ---------  PUBLIC AND PRIVATE PROPS    -------------------------------------------------------------------
        // PUBLIC AND PRIVATE VALUE PROPS, persistent

        

        // PUBLIC AND PRIVATE DYNAMIC VALUE PROPS

        public IList<Language> Sprachen => sprachen ?? (sprachen = LanguageBase.AllObjects(DbSettings));



        // PUBLIC AND PRIVATE VALUE ASSIGNMENTS AND OPERATIONS

        // PUBLIC AND PRIVATE ASSIGN OPERATIONS

        


        public virtual string SpracheAusSprachenÖffnen(IObjectAdministration admin)
        {           
            // Each command returns the message to show, or null for none; this one opens the
            // selected language row.
            admin.ActivateSelectedRow("Sprachen");
            return null;
        }

        public virtual string SpracheInSprachenAnlegen(IObjectAdministration admin)
        {
            // Adds a row to the grid and makes it the active row; the Language itself comes from
            // AddObjectFor("Sprachen").
            admin.AddRow("Sprachen", activate: true);
            return null;
        }

        public virtual string SpracheAusSprachenLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Sprachen");
            // Deletes the grid row, then always returns a German notice saying that model data in
            // the target databases must be deleted through data migration tasks.
            return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";
        }

        public virtual string SpracheAusSprachenNachOben(IObjectAdministration admin)
        {
            // Moves the row within the grid; no SortKey is written here.
            admin.MoveUpSelectedRow("Sprachen");
            return null;
        }

        public virtual string SpracheAusSprachenNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Sprachen");
            return null;
        }





        public override Object AddObjectFor(string attributeName)
        {
           
            // Only the "Sprachen" grid gets a new Language; it is not put into the cached list.
            // Any other name returns null.
            if (attributeName == "Sprachen") return NewObject<Language>();

            return null;
        }


        // METHODS  ================================================================================================

        // PUBLIC METHODS   ----------------------------------------------------------------------------------------

        public int GetCompositionObjectsCount()
        {
            // A constant; nothing is counted at runtime.
            return 1;
        }


        public virtual void DeepCopyFrom(AdministrationOfLanguages source, ProgressObserver progressObserver = null)
        {
            //  incrementing progress
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            // Base values are copied first, then Owner inside quiet mode.
            base.DeepCopyFrom(source);

            StartQuietMode();
            try
            {
                // Takes the source's User reference itself; a null source gives a null Owner.
                Owner = source?.Owner;
            }
            finally
            {
                // In finally, so quiet mode ends even when the assignment throws.
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // Start time for the duration that is logged in the finally block.
            var start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
               // Discards force each getter to run so the value is loaded; quiet mode keeps these
               // reads from acting as changes.
               _ = Id;
               _ = Loid;
               _ = CreatedOn;
               _ = UpdatedOn;
               _ = SortKey;
               _ = Owner;
            

            }
            finally
            {
                StopQuietMode();
                // Logged in finally, so a failed load still logs how long it ran.
                Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
            }
        }


        /// <summary>
        /// is called when the properties need to be reset
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
                // Owner is the only value this class adds, so it is the only one reset here.
                v_Owner.Reinit();
        }


        /// <summary>
        /// is called after an update to re-eval the assignments in properties where the object itself is involved
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
        }


        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            // Returns true on the first changed part: base values first, then Owner.
            if (v_Owner.IsAmended()) return true;
            return false;
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }



     




        // ---------  PUBLIC AND PRIVATE PROPS    -------------------------------------------------------------------
        // PUBLIC AND PRIVATE VALUE PROPS, persistent

        public User Owner
        {
            get => v_Owner._Value;
            set
            {
                // Static Equals handles null on either side; an equal value, including null to
                // null, leaves v_Owner untouched.
                if (!Equals(v_Owner._Value, value))
                {
                    v_Owner._Value = value;
                }
            }
        }

        /// <summary>
        /// A system object showing which user owns this object
        /// </summary>
        public ReferenceByIdValue<User> v_Owner { get; }

   








        // PROTECTED METHODS  --------------------------------------------------------------------------------


        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
           
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Drops the cached languages so the next read of Sprachen queries them again.
            sprachen = null;
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // A missing key leaves Owner as it is; a present key is assigned quietly.
            if (value.ContainsKey("Owner"))
                v_Owner.AssignValueQuietly(value["Owner"], "Owner");
            
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Pairs with the "Owner" parameter added in AddUpdateCommandParameters; both must list
            // the same column.
            AddUpdateAssignment(assignments, "Owner");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The column stores the referenced User's Id, not its Loid.
            AddDbParameter(parameters, "Owner", v_Owner.Id);
        }




        // METHODS      ========================================================================================







        // XML      ================================================

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                // Child elements are matched by name; unknown names and "Sprachen" are skipped, so
                // the XML never changes the language list.
                foreach (XmlNode child in node.ChildNodes)
                {
                    var value = child.InnerText;
                    // Reference elements carry the target's Loid as an attribute, unlike plain
                    // values, which use the inner text.
                    var loid = child.Attributes?["Loid"]?.Value;
                    switch (child.Name)
                    {
                               case "Loid":                       
                                    // Empty text clears Loid, while text that is not a Guid makes
                                    // the constructor throw. The new Loid is then written to the
                                    // database straight away.
                                    Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                                    UpdateObjectInDatabase();
                                    break;
                                case "Owner":
                                    // The User is looked up by its Loid; a missing attribute gives
                                    // null.
                                    Owner = string.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", Guid.Parse(loid));
                                    break;
                                case "Sprachen":
                            break;


                    }
                    
                }
            }
            finally
            {
                // Quiet mode ends even when parsing or the database write throws.
                StopQuietMode();
            }
        }




        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);                      
            writer.WriteElement("Owner", Owner);
            // Writes a copy of the current cached list, loading it first if needed.
            writer.WriteElement("Sprachen", Sprachen?.Select(x => x).ToArray());
     
        }


        /// <summary>
        ///  ToDataObject
        /// </summary>
        public DataObjects.AdministrationOfLanguages ToDataObject()
        {
            var result = new DataObjects.AdministrationOfLanguages
            {
                    Id = Id,
                    Loid = Loid,
                    CreatedOn = CreatedOn,
                    UpdatedOn = UpdatedOn,
                    SortKey = SortKey              
            };

        // References leave as Loids; a missing Owner gives null.
        result.Owner = Owner?.Loid;
// Languages that have no Loid yet are left out of the list.
result.Sprachen = Sprachen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
return result;
        }
        /// <summary>
        /// UpdateFromDataObject
        /// </summary>
        public void UpdateFromDataObject(DataObjects.AdministrationOfLanguages from)
        {
            // Only Loid, the timestamps and Owner are copied back; Id, SortKey and the language
            // list are not.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;

            Owner = ObjectByLoid<User>(from.Owner);
        }




        /// <summary>
        /// German label used as the entity name for this type.
        /// </summary>
        public override string EntityName => "Verwaltung von Sprachen (Core)";



        // STATIC STUFF      ====================================================================================

        // STATIC PUBLIC METHODS  -------------

  
        // -------------------------------------

 

    }



}
