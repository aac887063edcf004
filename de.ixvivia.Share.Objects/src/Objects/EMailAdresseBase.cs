namespace de.ixvivia.Share.Objects.Objects
{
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

    public abstract class EMailAdresseBase : Object
    {
        /// <summary>
        /// The name is built by concatenation for the same reason given in EntityTechnicalName, and
        /// it yields the same text as the technical entity name.
        /// </summary>
        public static readonly string TableName = "E"+"M"+"a"+"il"+"A"+"d"+"re"+"ss"+"e";

        public static readonly string[] ColumnNames = new string[]
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Adresse", "Kategorie", "BeiEmpfangAusblenden", "Bemerkung"
        };

        public static readonly string[] AllColumnNames = new string[]
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Adresse", "Kategorie", "BeiEmpfangAusblenden", "Bemerkung"
        };

        public static readonly string[] CompositionPropertyNames = new string[] {  };

        public static readonly string IdentifyingAttributeName = "";

        public override string DbTableName
        {
            get
            {
                return TableName;
            }
        }

        #region Compositions

        public int GetCompositionObjectsCount()
        {
            return 1;
        }

        #endregion

        #region Copy with data objects

        /// <summary>
        /// Adresse, Kategorie, BeiEmpfangAusblenden and Bemerkung are copied, but Ansprechperson is
        /// not, so the copy keeps its own contact person. With a null source those four fields
        /// become null.
        /// </summary>
        public virtual void DeepCopyFrom(EMailAdresse source, ProgressObserver progressObserver = null)
        {
            // The progress message is the source's ToString, or null when there is no source.
            if(progressObserver is not null) progressObserver.IncrementCountAndUpdateMessage(source?.ToString());

            this.DeepCopyFrom((Object)source);
            
            // Quiet mode covers the field assignments, and the finally block ends it even when a
            // setter throws.
            this.StartQuietMode();

            try
            {
                this.Adresse = source?.Adresse;
                
                this.Kategorie = source?.Kategorie;

                this.BeiEmpfangAusblenden = source?.BeiEmpfangAusblenden;

                this.Bemerkung = source?.Bemerkung;
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        #endregion

        #region Deep loading

        public override void DeepLoad()
        {
            var start = System.DateTime.Now;
            
            base.DeepLoad();

            this.StartQuietMode();
            
            try
            {
                if (this.Id == null)
                {
                    this.doNothing();
                }

                if (this.Loid == null)
                {
                    this.doNothing();
                }

                if (this.CreatedOn == null)
                {
                    this.doNothing();
                }

                if ((this.UpdatedOn == null))
                {
                    this.doNothing();
                }

                if (this.SortKey == null)
                {
                    this.doNothing();
                }

                if(this.Ansprechperson == null)
                {
                    this.doNothing();
                }
                
                if(this.Adresse == null)
                {
                    this.doNothing();
                }               
                
                if(this.Kategorie == null)
                {
                    this.doNothing();
                }

                if (this.BeiEmpfangAusblenden == null)
                {
                    this.doNothing();
                }

                if (this.Bemerkung == null)
                {
                    this.doNothing();
                }
            }
            finally
            {
                this.StopQuietMode();

                // The duration is logged in the finally block, so it is recorded even when loading
                // throws.
                var method = System.Reflection.MethodInfo.GetCurrentMethod();
                if (method != null) { Charis.Conf.Tracing.Log.LogDuration(method, start, this.ToString()); }
            }
        }

        #endregion

        #region Generated values

        protected EMailAdresseBase()
        {
            // Every value holder must exist before any property is used, because the getters and
            // setters go through them without null checks.
            this.v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, nameof(this.Ansprechperson), false, false);

            this.v_Adresse = new Charis.Objects.Values.EmailAddressValue(this, nameof(this.Adresse), false);

            this.v_Kategorie = new ReferenceByIdValue<Verwendungskategorie>(this, nameof(this.Kategorie), false, false);

            this.v_BeiEmpfangAusblenden = new BooleanValue(this, nameof(this.BeiEmpfangAusblenden), false);

            this.v_Bemerkung = new StringValue(this, nameof(this.Bemerkung), false);
        }

        public Ansprechperson Ansprechperson
        {
            get
            {
                return this.v_Ansprechperson._Value;
            }
            set
            {
                // A reference is passed to the value holder only when it differs by object.Equals,
                // so setting the same object again leaves the holder untouched. The plain-value
                // setters below always pass the value through.
                if(!object.Equals(this.v_Ansprechperson._Value, value))
                {
                    this.v_Ansprechperson._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }

        public string Adresse
        {
            get
            {
                return this.v_Adresse._Value;
            }
            set
            {
                this.v_Adresse._Value = value;
            }
        }

        public Charis.Objects.Values.EmailAddressValue v_Adresse { get; }

        public Verwendungskategorie Kategorie
        {
            get
            {
                return this.v_Kategorie._Value;
            }
            set
            {
                if(!object.Equals(this.v_Kategorie._Value, value))
                {
                    this.v_Kategorie._Value = value;
                }
            }
        }

        public ReferenceByIdValue<Verwendungskategorie> v_Kategorie { get; }

        public bool? BeiEmpfangAusblenden
        {
            get
            {
                return this.v_BeiEmpfangAusblenden._Value;
            }
            set
            {
                this.v_BeiEmpfangAusblenden._Value = value;
            }
        }

        public BooleanValue v_BeiEmpfangAusblenden { get; }

        public string Bemerkung
        {
            get
            {
                return this.v_Bemerkung._Value;
            }
            set
            {
                this.v_Bemerkung._Value = value;
            }
        }

        public StringValue v_Bemerkung { get; }

        public override void OnAmended()
        {
            base.OnAmended();

            // A change here also marks the owning contact person as amended.
            if(this.Ansprechperson != null) this.Ansprechperson.OnAmended();
        }

        public override bool IsAmended()
        {
            // The base state is checked first, then each value in turn. The first amended one ends
            // the check.
            if (base.IsAmended())
            {
                return true;
            }
            if(this.v_Ansprechperson.IsAmended()) { return true; }            
            if(this.v_Adresse.IsAmended()) { return true; }            
            if(this.v_Kategorie.IsAmended()) { return true; }            
            if(this.v_BeiEmpfangAusblenden.IsAmended()) { return true; }            
            if(this.v_Bemerkung.IsAmended()) { return true; }
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            this.v_Ansprechperson.Reinit();
            this.v_Adresse.Reinit();
            this.v_Kategorie.Reinit();
            this.v_BeiEmpfangAusblenden.Reinit();
            this.v_Bemerkung.Reinit();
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

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            
            // The referenced contact person is refreshed along with this object. With no contact
            // person, this is skipped.
            this.Ansprechperson?.Refresh();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);

            // Only keys that are present are applied, and absent keys leave the current value as
            // it is. Assignment is quiet, so loading from persistence raises no change handling.
            if(value.ContainsKey("Ansprechperson"))
            {
                this.v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
            }
            
            if(value.ContainsKey("Adresse"))
            {
                this.v_Adresse.AssignValueQuietly(value["Adresse"], "Adresse");
            }
            
            if(value.ContainsKey("Kategorie"))
            {
                this.v_Kategorie.AssignValueQuietly(value["Kategorie"], "Kategorie");
            }
            
            if(value.ContainsKey("BeiEmpfangAusblenden"))
            {
                this.v_BeiEmpfangAusblenden.AssignValueQuietly(value["BeiEmpfangAusblenden"], "BeiEmpfangAusblenden");
            }
            
            if(value.ContainsKey("Bemerkung"))
            {
                this.v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
            }
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            
            // These column names must be the same ones that AddUpdateCommandParameters uses, so
            // that each assignment has a matching parameter.
            this.AddUpdateAssignment(assignments, "Ansprechperson");           
            this.AddUpdateAssignment(assignments, "Adresse");           
            this.AddUpdateAssignment(assignments, "Kategorie");           
            this.AddUpdateAssignment(assignments, "BeiEmpfangAusblenden");           
            this.AddUpdateAssignment(assignments, "Bemerkung");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);

            // References are stored by their database Id here, while the data objects and XML
            // carry the Loid.
            this.AddDbParameter(parameters, "Ansprechperson", this.v_Ansprechperson.Id);
            
            this.AddDbParameter(parameters, "Adresse", this.Adresse);
            
            this.AddDbParameter(parameters, "Kategorie", this.v_Kategorie.Id);
            
            this.AddDbParameter(parameters, "BeiEmpfangAusblenden", this.BeiEmpfangAusblenden);
            
            this.AddDbParameter(parameters, "Bemerkung", this.Bemerkung);
        }

        #endregion

        #region Xml methods

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            this.StartQuietMode();
            try
            {
                var childNodes = node.ChildNodes;
                foreach (XmlNode childNode in childNodes)
                {
                    // Elements whose names match no case below are ignored, so extra or unknown
                    // children do not fail the import.
                    var value = childNode.InnerText;
                    var attributeLoid = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case "Loid":
                            if(!string.IsNullOrEmpty(value))
                            {
                                // The Loid is written to the database as soon as this element is
                                // reached. Fields from elements earlier in the node have already
                                // been assigned by then, while later ones have not. An empty
                                // element keeps the current Loid, and malformed text throws a
                                // FormatException.
                                this.Loid = new System.Guid(value);
                                this.UpdateObjectInDatabase();
                            }
                            break;

                        case "Ansprechperson":
                            if(!string.IsNullOrEmpty(attributeLoid))
                            {
                                // A malformed Loid attribute makes Guid.Parse throw a
                                // FormatException. The rest of the children are then skipped,
                                // ExecuteSubsequentTasks does not run, and only the finally block
                                // still ends quiet mode.
                                this.Ansprechperson = Object.ObjectByValue<Ansprechperson>("Loid", System.Guid.Parse(attributeLoid));
                                if(this.Ansprechperson == null)
                                {
                                    // If no contact person has this Loid, the element text is
                                    // matched against the "Anzeige" column instead. If that also
                                    // finds nothing, the reference ends up null.
                                    this.Ansprechperson = Object.ObjectByValue<Ansprechperson>("Anzeige", value);
                                }
                            }
                            else
                            {
                                // Without a Loid attribute the reference is cleared, even when the
                                // element carries text.
                                this.Ansprechperson = null;
                            }
                            break;

                        case "Adresse":
                            this.Adresse = value;
                            break;

                        case "Kategorie":
                            if(!string.IsNullOrEmpty(attributeLoid))
                            {
                                // The lookup is by Loid first and then by the element text against
                                // "Bezeichnung". A missing attribute clears the category, as for
                                // Ansprechperson.
                                this.Kategorie = Object.ObjectByValue<Verwendungskategorie>("Loid", System.Guid.Parse(attributeLoid));
                                if(this.Kategorie == null)
                                {
                                    this.Kategorie = Object.ObjectByValue<Verwendungskategorie>("Bezeichnung", value);
                                }
                            }
                            else
                            {
                                this.Kategorie = null;
                            }
                            break;

                        case "BeiEmpfangAusblenden":
                            if(!string.IsNullOrEmpty(value))
                            {
                                // bool.Parse accepts "True" or "False" in any case, with
                                // surrounding white space. Any other text throws. An empty element
                                // stores null, so the flag stays three-valued.
                                this.BeiEmpfangAusblenden = bool.Parse(value);
                            }
                            else
                            {
                                this.BeiEmpfangAusblenden = null;
                            }
                            break;

                        case "Bemerkung":
                            this.Bemerkung = value;
                            break;
                    }
                }
                this.ExecuteSubsequentTasks();
            }
            finally
            {
                this.StopQuietMode();
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);

            // The element names written here must match the case labels in UpdateFromXml, or a
            // round trip loses the field.
            writer.WriteElement("Ansprechperson", this.Ansprechperson);
            
            writer.WriteElement("Adresse", this.Adresse);
            
            writer.WriteElement("Kategorie", this.Kategorie);
            
            writer.WriteElement("BeiEmpfangAusblenden", this.BeiEmpfangAusblenden);
            
            writer.WriteElement("Bemerkung", this.Bemerkung);
        }

        #endregion

        #region Res-object (transfer object as struct) and conversion methods

        public DataObjects.EMailAdresse ToLightWeightDataObjectForFormView(System.Guid formViewLoid)
        {
            var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.EMailAdresse()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
            
            // Header fields (Id, Loid, timestamps, SortKey) are always set. If the form view or
            // the meta attributes cannot be found, only they are returned.
            if(formView == null) return result;
            
            // The meta entity and its attributes are looked up by fixed Loids in the model
            // database, so these Loids must exist in that model for any field to be filled.
            var metaAttributes = EntityBase.ObjectByLoid(new System.Guid("bbd5f7f7-20fb-445d-ab50-9172da1a73c5"), DatabaseSettings.ModelDatabase)?.Attributes;
            if(metaAttributes == null || !metaAttributes.Any()) return result;

            // Each field is copied only when the view needs its attribute. References are reduced
            // to their Loid, and null stays null.
            if(formView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("c2585061-02dc-47e2-ba71-318e66cbb1f7"))))
            {
                result.Ansprechperson = this.Ansprechperson?.Loid;
            }
            
            if(formView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("c4ce6798-29dd-4528-94b6-f23e4f0bd33d"))))
            {
                result.Adresse = this.Adresse;
            }
            
            if(formView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("7673f875-5004-4e88-9851-1d0778b0c592"))))
            {
                result.Kategorie = this.Kategorie?.Loid;
            }
            
            if(formView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("151a6bfc-4a68-4712-8980-36e29fa19fd7"))))
            {
                result.BeiEmpfangAusblenden = this.BeiEmpfangAusblenden;
            }

            if(formView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("ce69de21-1897-415e-abe9-c7f1fb20f38a"))))
            {
                result.Bemerkung = this.Bemerkung;
            }

            return result;
        }

        public DataObjects.EMailAdresse ToLightWeightDataObjectForTableView(System.Guid tableViewLoid)
        {
            var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            var result = new DataObjects.EMailAdresse()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
            
            // This follows the same rules as the form-view variant: header fields always, other
            // fields only as the table view needs them.
            if(tableView == null) return result;
            
            var metaAttributes = EntityBase.ObjectByLoid(new System.Guid("bbd5f7f7-20fb-445d-ab50-9172da1a73c5"), DatabaseSettings.ModelDatabase)?.Attributes;
            if(metaAttributes == null || !metaAttributes.Any()) return result;

            if(tableView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("c2585061-02dc-47e2-ba71-318e66cbb1f7"))))
            {
                result.Ansprechperson = this.Ansprechperson?.Loid;
            }
            
            if(tableView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("c4ce6798-29dd-4528-94b6-f23e4f0bd33d"))))
            {
                result.Adresse = this.Adresse;
            }
            
            if(tableView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("7673f875-5004-4e88-9851-1d0778b0c592"))))
            {
                result.Kategorie = this.Kategorie?.Loid;
            }
            
            if(tableView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("151a6bfc-4a68-4712-8980-36e29fa19fd7"))))
            {
                result.BeiEmpfangAusblenden = this.BeiEmpfangAusblenden;
            }

            if(tableView.NeedsDataFor(metaAttributes.FirstOrDefault(x => x.Loid == new System.Guid("ce69de21-1897-415e-abe9-c7f1fb20f38a"))))
            {
                result.Bemerkung = this.Bemerkung;
            }

            return result;
        }

        /// <summary>
        /// Only the header fields are set; all business fields stay at their defaults.
        /// </summary>
        public DataObjects.EMailAdresse ToLightWeightDataObject()
        {
            return new DataObjects.EMailAdresse()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey
            };
        }

        /// <summary>
        /// Unlike ToLightWeightDataObject, this copies every field. References are flattened to
        /// their Loid, or null when unset.
        /// </summary>
        public DataObjects.EMailAdresse ToDataObject()
        {
            return new DataObjects.EMailAdresse()
            {
                Id = this.Id,
                Loid = this.Loid,
                CreatedOn = this.CreatedOn,
                UpdatedOn = this.UpdatedOn,
                SortKey = this.SortKey,
                Ansprechperson = this.Ansprechperson?.Loid,
                Adresse = this.Adresse,
                Kategorie = this.Kategorie?.Loid,
                BeiEmpfangAusblenden = this.BeiEmpfangAusblenden,
                Bemerkung = this.Bemerkung
            };
        }

        public void UpdateFromDataObject(DataObjects.EMailAdresse from)
        {
            this.StartBatchMode();
            try
            {
                // Loid, CreatedOn and UpdatedOn keep their current values when the source leaves
                // them null. All other fields are overwritten even with null, so a null reference
                // Loid clears the reference. Id and SortKey are never taken from the source.
                this.Loid = from.Loid ?? this.Loid;
                this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
                this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
                // The reference is resolved by Loid, so a Loid with no matching row also leaves
                // the reference null.
                this.Ansprechperson = Object.ObjectByLoid<Ansprechperson>(from.Ansprechperson);
                this.Adresse = from.Adresse;
                this.Kategorie = Object.ObjectByLoid<Verwendungskategorie>(from.Kategorie);
                this.BeiEmpfangAusblenden = from.BeiEmpfangAusblenden;
                this.Bemerkung = from.Bemerkung;
            }
            finally
            {
                this.StopBatchMode();
            }
        }

        public static DataObjects.EMailAdresse Deserialize(string json)
        {
            // A null or empty input returns null without logging.
            if(string.IsNullOrEmpty(json)) return null;
            try
            {
                using var document = JsonDocument.Parse(json);
                var root = document.RootElement;
                return new DataObjects.EMailAdresse()
                {
                    Loid = root.GetGuidValue("Loid"),
                    CreatedOn = root.GetInstantValue("CreatedOn"),
                    UpdatedOn = root.GetInstantValue("UpdatedOn"),
                    SortKey = root.GetIntegerValue("SortKey"),
                    Ansprechperson =  root.GetGuidValue("AnsprechpersonLoid"),
                    Adresse =  root.GetEmailAddressValue("Adresse"),
                    Kategorie =  root.GetGuidValue("KategorieLoid"),
                    BeiEmpfangAusblenden =  root.GetBooleanValue("BeiEmpfangAusblenden"),
                    Bemerkung =  root.GetStringValue("Bemerkung")
                };
            }
            catch (Exception e)
            {
                // Any parse or conversion error is logged together with the full input and turned
                // into null. Callers therefore cannot tell malformed JSON from an empty string.
                Charis.Conf.Tracing.Log.Error(e, $"{MethodInfo.GetCurrentMethod()?.Fullname()}, json: {json}");
                return null;
            }
        }

        #endregion

        public override string EntityName
        {
            get
            {
                return "E-"+"M"+"a"+"il-"+"A"+"d"+"re"+"s"+"s"+"e";
            }
        }

        public override string EntityTechnicalName
        {
            get
            {
                // in order to prevent accidental search&replace we use a string expression instad of the plain constant: "EMailAdresse" 
                return "E"+"M"+"a"+"il"+"A"+"d"+"re"+"ss"+"e";
            }
        }

        public override bool IsModelData
        {
            get
            {
                /* 
                 * Status: M0 A0 W0 I0 U0 M-1
                 * 
                 * EMailAdresse is neither Model-data, nor a System-Entity
                 */
                return false;
            }
        }

        public static string GetColumnNamesAsString(string prefix)
        {
            // Each name is prefixed and bracketed, and the results are joined with commas. For
            // example, prefix "x" gives x.[Id], x.[Loid], x.[CreatedOn] and so on, in ColumnNames
            // order.
            return ColumnNames.Select((name) => { return prefix + ".[" + name + "]"; }).ToCommaSeparatedString();
        }

        /// <summary>
        /// Creates a new (unique) EMailAdresse object.
        /// </summary>
        /// <returns> the new object. </returns>
        public static EMailAdresse NewObject()
        {
            // The new object comes from the shared factory in Object. This class only fixes the
            // type.
            return Object.NewObject<EMailAdresse>();
        }

        /// <summary>
        /// Builds a dictionary, which maps objects of "EMailAdresse" to unique keys.
        /// </summary>
        /// <remarks>Helpful in the context of data synchronization.</remarks>
        /// <returns>The key-object map.</returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object yields a null Id, which then goes to ObjectsByValue
            // as the value to match.
            int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;

            // Objects without an Id are left out. The key combines ToString with the technical Id,
            // and ToDictionary throws ArgumentException if two objects produce the same key.
            return (string.IsNullOrEmpty(inverseAttributeName) ? EMailAdresse.AllObjects() : EMailAdresse.ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
                .Where(x=>x.Id.HasValue)
                .ToDictionary(
                    x => $"{x} {x.v_Id.ToTechnicalString()}", 
                    x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Returns all EMailAdresse objects
        /// </summary>
        /// <returns>The list of all objects, ordered by updated-on and id.</returns>
        public static IList<EMailAdresse> AllObjects(DatabaseSettings settings = null)
        {
            // The settings parameter may be null. It is passed unchanged to Object.AllObjects.
            return Object.AllObjects<EMailAdresse>(settings);
        }

        /// <summary>
        /// Returns all EMailAdresse objects using conditions - ONLY FOR USE BY SYNCHRONIZATION.
        /// </summary>
        /// <param name="additionalJoins">
        /// Allows to join further tables in the sql statement that can then be accessed 
        /// in additonalConditions parameter below. IMPORTANT: do not forget to add a blank 
        /// space at the beginning of this parameter.
        /// </param>
        /// <param name="additionalConditions">
        /// Allows to add further conditions to restrict the subset of EMailAdresse objects to 
        /// be returned. IMPORTANT: do not forget to add a blank space at the beginning of 
        /// this parameter.
        /// </param>
        /// <param name="knownUpTo">
        /// Indicates the date up to which caller is already knowing all objects. This is used 
        /// to speed up synchronisation processes by excluding irrelevant data.
        /// </param>
        /// <param name="knownUpToId">
        /// Indicates the id up to which the caller is already knowing all objects. This is used 
        /// to speed up synchronisation processes by excluding irrelevant data.
        /// </param>
        /// <returns>
        /// The list of all objects, ordered by updated-on and id.
        /// </returns>
        public static IList<EMailAdresse> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // The joins and conditions are inserted verbatim. The "1=1" lets every condition begin
            // with "and". Ordering by UpdatedOn and then Id matches the knownUpTo and knownUpToId
            // pair used to exclude objects already known.
            return Object.ObjectsUsingSql<EMailAdresse>(
$@"select top 10
    {EMailAdresse.GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc");
        }

        /// <summary>
        /// Returns the EMailAdresse object identified by the given (database-)id.
        /// </summary> 
        /// <param name ="id">
        /// the database-id to be searched.
        /// </param>
        /// <returns>
        /// The object, if it exists, else null.
        /// </returns>
        public static EMailAdresse ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<EMailAdresse>(id, settings);
        }

        /// <summary>
        /// Returns the EMailAdresse object identified by the given loid.
        /// </summary>
        /// <param name ="loid">The loid to be searched.</param>
        /// <returns>the object, if it exists, else null.</returns>
        public static EMailAdresse ObjectByLoid(System.Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<EMailAdresse>(loid, settings);
        }

        /// <summary>
        /// Serves to avoid infinite loops.
        /// </summary>
        /// <returns>this object</returns>
        public static EMailAdresse OwnObject()
        {
            return Object.OwnObject<EMailAdresse>();
        }

        /// <summary>
        /// Returns a list of all EMailAdresse objects by the given value for the specified property.
        /// </summary>
        /// <param name="columnName">
        /// the name of the column to restrict the object selection. Must be equal to one of the fields of the database type.
        /// </param>
        /// <param name="value">
        /// the value which must be matched.
        /// </param>
        /// <returns>
        /// the list of all suitable objects.
        /// </returns>
        public static IList<EMailAdresse> ObjectsByValue(string columnName, bool? value)
        {
            return Object.ObjectsByValue<EMailAdresse>(columnName, value);
        }

        /// <summary>
        /// Returns a list of all EMailAdresse objects by the given value for the specified property.
        /// </summary>
        /// <param name="columnName">
        /// the name of the column to restrict the object selection. Must be equal to one of the fields of the database type.
        /// </param>
        /// <param name="value">
        /// the value which must be matched.
        /// </param>
        /// <returns>
        /// the list of all suitable objects.
        /// </returns>
        public static IList<EMailAdresse> ObjectsByValue(string columnName, System.Guid? value)
        {
            return Object.ObjectsByValue<EMailAdresse>(columnName, value);
        }

        /// <summary>
        /// Returns a list of all EMailAdresse objects by the given value for the specified property.
        /// </summary>
        /// <param name="columnName">
        /// the name of the column to restrict the object selection. Must be equal to one of the fields of the database type.
        /// </param>
        /// <param name="value">
        /// the value which must be matched.
        /// </param>
        /// <returns>
        /// the list of all suitable objects.
        /// </returns>
        public static IList<EMailAdresse> ObjectsByValue(string columnName, DateTime? value)
        {
            return Object.ObjectsByValue<EMailAdresse>(columnName, value);
        }

        /// <summary>
        /// Returns a list of all EMailAdresse objects by the given value for the specified property.
        /// </summary>
        /// <param name="columnName">
        /// the name of the column to restrict the object selection. Must be equal to one of the fields of the database type.
        /// </param>
        /// <param name="value">
        /// the value which must be matched.
        /// </param>
        /// <returns>
        /// the list of all suitable objects.
        /// </returns>
        public static IList<EMailAdresse> ObjectsByValue(string columnName, int? value)
        {
            return Object.ObjectsByValue<EMailAdresse>(columnName, value);
        }

        /// <summary>
        /// Returns a list of all EMailAdresse objects by the given value for the specified property.
        /// </summary>
        /// <param name="columnName">
        /// the name of the column to restrict the object selection. Must be equal to one of the fields of the database type.
        /// </param>
        /// <param name="value">
        /// the value which must be matched.
        /// </param>
        /// <returns>
        /// the list of all suitable objects.
        /// </returns>
        public static IList<EMailAdresse> ObjectsByValue(string columnName, decimal? value)
        {
            return Object.ObjectsByValue<EMailAdresse>(columnName, value);
        }

        /// <summary>
        /// Returns a list of all EMailAdresse objects by the given value for the specified property.
        /// </summary>
        /// <param name="columnName">
        /// the name of the column to restrict the object selection. Must be equal to one of the fields of the database type.
        /// </param>
        /// <param name="value">
        /// the value which must be matched.
        /// </param>
        /// <returns>
        /// the list of all suitable objects.
        /// </returns>
        public static IList<EMailAdresse> ObjectsByValue(string columnName, string value)
        {
            return Object.ObjectsByValue<EMailAdresse>(columnName, value);
        }

        /// <summary>
        /// Returns the EMailAdresse objects specified by the given SQL statement
        /// </summary>   
        /// <remarks>
        /// the "from clause" must exactly be like the following: "from EMailAdresse x"
        /// </remarks>
        /// <param name="sql">The SQL statement.</param> 
        /// <returns>The object list.</returns>
        public static IList<EMailAdresse> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            // The SQL must use "from EMailAdresse x" exactly, as the remarks state.
            return Object.ObjectsUsingSql<EMailAdresse>(sql, settings);
        }

        /// <summary>
        /// Create and returns a Select statement for objects of type EMailAdresse.
        /// </summary>
        /// <param name="columnName">the name of the column to select objects.</param>
        /// <param name="value">the value for the condition used to select objects.</param>
        /// <returns>the full SQL select command</returns>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null in the LIKE condition.
            return Object.BuildSelectStatement(typeof(EMailAdresse), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Create and returns a Select statement for objects of type EMailAdresse.
        /// </summary>
        /// <param name="columnName">the name of the column to select objects.</param>
        /// <param name="value">the value for the condition used to select objects.</param>
        /// <returns>the full SQL select command</returns>
        public static string BuildSelectStatement(string columnName, object value)
        {
            return Object.BuildSelectStatement(typeof(EMailAdresse), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Create and returns a Select statement for objects of type EMailAdresse.
        /// </summary>
        /// <param name="condition">the condition used to select objects.</param>
        /// <returns>the full SQL select command</returns>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return Object.BuildSelectStatement(typeof(EMailAdresse), condition);
        }

        /// <summary>
        /// Create and returns a Select statement for objects of type EMailAdresse.
        /// </summary>
        /// <param name="condition">the condition used to select objects.</param>
        /// <param name="orderByColumn">the column-expression object to order by the result-lit.</param>
        /// <returns>the full SQL select command</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns);
        }

        /// <summary>
        /// Create and returns a Select statement for objects of type EMailAdresse.
        /// </summary>
        /// <param name="condition">the condition used to select objects.</param>
        /// <param name="orderByColumn">the column-expression object to order by the result-lit.</param>
        /// <param name="name">the table's name used in the SQL select statement.</param>
        /// <returns>the full SQL select command</returns>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null order column is passed on as a null list, not as an array holding null.
            return Object.BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        /// <summary>
        /// Create and returns a Select statement for objects of type EMailAdresse.
        /// </summary>
        /// <param name="condition">the condition used to select objects.</param>
        /// <param name="orderByColumns">the column-expression objects to order by the result-lit.</param>
        /// <returns>the full SQL select command</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return Object.BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns);
        }

        /// <summary>
        /// Create and returns a Select statement for objects of type EMailAdresse.
        /// </summary>
        /// <param name="condition">the condition used to select objects.</param>
        /// <param name="orderByColumns">the column-expression objects to order by the result-lit.</param>
        /// <param name="name">The table- or table-alias-name used as a prefix for columns in the SQL statement.</param>
        /// <returns>the full SQL select command</returns>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return Object.BuildSelectStatement(typeof(EMailAdresse), condition, orderByColumns, tableNameInSql);
        }
    }
}
