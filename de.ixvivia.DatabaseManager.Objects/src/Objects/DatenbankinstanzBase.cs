namespace de.ixvivia.DatabaseManager.Objects.Objects {
    using System;
    using System.Xml;
    using System.Linq;
    using System.Data.Common;
    using System.Collections.Generic;
    using de.ixvivia.Charis.Conf;
    using de.ixvivia.Charis.Conf.Tracing;
    using de.ixvivia.Charis.Tools;
    using de.ixvivia.Charis.Objects;
    using de.ixvivia.Charis.Objects.SqlHelper;
    using de.ixvivia.Charis.Objects.Abstract;
    using de.ixvivia.Charis.Objects.Values;
    using de.ixvivia.Charis.Interfaces;
    using Object = de.ixvivia.Charis.Objects.Abstract.Object;
    using DataObjects = de.ixvivia.DatabaseManager.Objects.DataObjects;
    
    public abstract class DatenbankinstanzBase : Object
    {
        public static readonly string TableName = @"Datenbankinstanz";
        /// <summary>
        /// Persisted columns; the table-driven SQL uses this order. It is identical to
        /// AllColumnNames, so both must be kept in step.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {
            @"Id",
            @"Loid",
            @"CreatedOn",
            @"UpdatedOn",
            @"SortKey",
            @"Organisation",
            @"Server",
            @"Servername",
            @"Instanzname",
            @"IntegrierteSicherheit",
            @"Benutzername",
            @"Passwort",
            @"DatenbanknamenSuchbegriff",
            @"AusgewählterDatenbankname",
        };
        public static readonly string[] AllColumnNames = new string[] {
            @"Id",
            @"Loid",
            @"CreatedOn",
            @"UpdatedOn",
            @"SortKey",
            @"Organisation",
            @"Server",
            @"Servername",
            @"Instanzname",
            @"IntegrierteSicherheit",
            @"Benutzername",
            @"Passwort",
            @"DatenbanknamenSuchbegriff",
            @"AusgewählterDatenbankname",
        };
        public static readonly string[] CompositionPropertyNames = new string[] {
            @"Datenbanknamen",
        };
        public static readonly string IdentifyingAttributeName = @"Anzeige";
        protected IList<Organisation> erlaubteOrgniasationen;
        protected IList<Server> erlaubteServer;
        protected bool? authentifizierungErforderlich;
        protected string anzeige;
        protected string datenbanknamenAnzeige;
        protected IList<Datenbankname> datenbanknamen;
        
        public override String DbTableName { get { return @"Datenbankinstanz"; } }
        
        //
        // Object methods
        //
        
        public override String ToString()
        {
            // Falls back to the base text while Anzeige is null.
            if (Anzeige != null){return Anzeige.ToString();}
            return base.ToString();
        }
        
        /// <summary>
        /// Creates the object to add for a list attribute; names that are not handled return null.
        /// Datenbanknamen rows are created as a composition owned by this record.
        /// </summary>
        public override Charis.Objects.Abstract.Object AddObjectFor(String attributeName)
        {
            switch (attributeName)
            {
            case @"ErlaubteOrgniasationen": return Object.NewObject<Organisation>();
            case @"ErlaubteServer": return Object.NewObject<Server>();
            case @"Datenbanknamen": return NewComposition<Datenbankname>(@"Datenbankinstanz");
            }
            return null;
        }
        
        public abstract bool AutomatischErkennen_PrepareParameter(IObjectAdministration admin, Datenbankzugangsdaten parameter);
        
        public abstract String AutomatischErkennen(IObjectAdministration admin, Datenbankzugangsdaten parameter);
        
        public abstract bool SicherungErstellen_PrepareParameter(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter);
        
        public abstract String SicherungErstellen(IObjectAdministration admin, ParameterFürDatenbanksicherungErstellen parameter);
        
        public abstract bool VonSicherungWiederherstellen_PrepareParameter(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter);
        
        public abstract String VonSicherungWiederherstellen(IObjectAdministration admin, ParameterFürVonSicherungWiederherstellen parameter);
        
        public abstract String BacpacOrdnerÖffnen(IObjectAdministration admin);
        
        public virtual string DatenbanknameAusDatenbanknamenÖffnen(IObjectAdministration admin)
        {
            // The action methods only pass on to the admin UI for the Datenbanknamen list and
            // always return null.
            admin.ActivateSelectedRow(@"Datenbanknamen");
            return null;
        }
        
        public virtual string DatenbanknameInDatenbanknamenAnlegen(IObjectAdministration admin)
        {
            admin.AddRow(@"Datenbanknamen", true);
            return null;
        }
        
        public virtual string DatenbanknameAusDatenbanknamenLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow(@"Datenbanknamen");
            return null;
        }
        
        /// <summary>
        /// Always 1, matching the single entry in CompositionPropertyNames.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            return 1;
        }
        //
        // object attributes
        //
        
        public abstract IList<Organisation> GetErlaubteOrgniasationen();
        
        public IList<Organisation> ErlaubteOrgniasationen {
            // Loaded once through the abstract getter and cached until RefreshDynamicValues; a
            // null result is fetched again on the next access.
            get { return erlaubteOrgniasationen ?? (erlaubteOrgniasationen = GetErlaubteOrgniasationen()); }
            
        }
        
        //
        // Object DeepCopy & DeepLoad
        //
        
        public virtual void DeepCopyFrom(Datenbankinstanz source, ProgressObserver progressObserver = null)
        {
            // The progress message is sent before copying, so it shows the source even if the copy
            // fails.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode wraps the field copies and is always stopped in finally.
            StartQuietMode();
            try
            {
                // A null source sets every copied field to null. Calculated values and composed
                // database-name rows are not copied.
                Organisation = source?.Organisation;
                Server = source?.Server;
                Servername = source?.Servername;
                Instanzname = source?.Instanzname;
                IntegrierteSicherheit = source?.IntegrierteSicherheit;
                Benutzername = source?.Benutzername;
                Passwort = source?.Passwort;
                DatenbanknamenSuchbegriff = source?.DatenbanknamenSuchbegriff;
                AusgewählterDatenbankname = source?.AusgewählterDatenbankname;
            }
            finally { StopQuietMode(); }
        }
        
        /// <summary>
        /// Load all objects referenced by reference by id, recursicvely
        /// </summary>
        public override void DeepLoad()
        {
            // The duration is logged in finally, so it is recorded even when loading throws.
            var startTime = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                _ = Id.HasValue;
                _ = Loid.HasValue;
                _ = CreatedOn.HasValue;
                _ = UpdatedOn.HasValue;
                _ = SortKey.HasValue;
                _ = Organisation;
                _ = Server;
                _ = Servername;
                _ = Instanzname;
                _ = IntegrierteSicherheit.HasValue;
                _ = Benutzername;
                _ = Passwort;
                _ = DatenbanknamenSuchbegriff;
                _ = AusgewählterDatenbankname;
            }
            finally
            {
                StopQuietMode();
                System.Reflection.MethodInfo.GetCurrentMethod()?.LogDuration(startTime, ToString(), null);
            }
        }
        #region obligatory object feature methods 
        /// <summary> Constructor for Datenbankinstanz</summary>
        protected DatenbankinstanzBase()
        {
            v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
            v_Server = new ReferenceByIdValue<Server>(this, "Server", false);
            v_Servername = new StringValue(this, "Servername");
            v_Instanzname = new StringValue(this, "Instanzname");
            v_IntegrierteSicherheit = new BooleanValue(this, "IntegrierteSicherheit");
            v_Benutzername = new StringValue(this, "Benutzername");
            v_Passwort = new StringValue(this, "Passwort");
            v_DatenbanknamenSuchbegriff = new StringValue(this, "DatenbanknamenSuchbegriff");
            v_AusgewählterDatenbankname = new ReferenceByIdValue<Datenbankname>(this, "AusgewählterDatenbankname", false);
        }
        #endregion 

        #region relevant object attributes
        
        /// <summary> attribute 'Organisation' with alias Organisationskennung. Use this.Organisation to access the value of this attribute </summary>
        public Organisation Organisation {
            get { return v_Organisation._Value; }
            set { 
                // The reference value is assigned only when it really differs, so setting the same
                // object again does not mark the value as amended.
                if (!object.Equals(v_Organisation._Value, value))
                {
                    v_Organisation._Value = value;
                }
            }
        }
        
        public ReferenceByIdValue<Organisation> v_Organisation { get; }
        
        public IList<Server> ErlaubteServer {
            // Every Server in the database given by DbSettings, loaded once and cached until
            // RefreshDynamicValues.
            get { return erlaubteServer ?? (erlaubteServer = ServerBase.AllObjects(DbSettings)); }
            
        }
        
        /// <summary> attribute 'Server' with alias Verbindung. Use this.Server to access the value of this attribute </summary>
        public Server Server {
            get { return v_Server._Value; }
            set { 
                // Unchanged references are skipped so IsAmended stays false for no-op assignments.
                if (!object.Equals(v_Server._Value, value))
                {
                    v_Server._Value = value;
                }
            }
        }
        
        public ReferenceByIdValue<Server> v_Server { get; }
        
        /// <summary> attribute 'Servername' with alias MSSQL-Server. Use this.Servername to access the value of this attribute </summary>
        public String Servername {
            get { return v_Servername._Value; }
            set { 
                v_Servername._Value = value;
            }
        }
        
        public StringValue v_Servername { get; }
        
        /// <summary> attribute 'Instanzname'. Assign value to this.Instanzname to change the value of this attribute </summary>
        public String Instanzname {
            get { return v_Instanzname._Value; }
            set { 
                v_Instanzname._Value = value;
            }
        }
        
        public StringValue v_Instanzname { get; }
        
        /// <summary> attribute 'IntegrierteSicherheit' with alias Windows auth.. Use this.IntegrierteSicherheit to access the value of this attribute </summary>
        public bool? IntegrierteSicherheit {
            get { return v_IntegrierteSicherheit._Value; }
            set { 
                v_IntegrierteSicherheit._Value = value;
            }
        }
        
        public BooleanValue v_IntegrierteSicherheit { get; }
        
        public abstract bool? GetAuthentifizierungErforderlich();
        
        /// <summary> attribute 'AuthentifizierungErforderlich' with alias Authentifizierung erforderlich. Use this.AuthentifizierungErforderlich to access the value of this attribute </summary>
        /// <remarks>calculated attribute: Will be calculated on first access. Influencing values: IntegrierteSicherheit. </remarks>
        public bool? AuthentifizierungErforderlich {
            get {
                // The cache counts as empty only while it is null, so a null result from
                // GetAuthentifizierungErforderlich is recomputed on every access, while true or
                // false is kept until RefreshDynamicValues.
                if (authentifizierungErforderlich != null) {return authentifizierungErforderlich;}
                authentifizierungErforderlich = GetAuthentifizierungErforderlich();
                return authentifizierungErforderlich;
            }
        }
        
        /// <summary> attribute 'Benutzername'. Assign value to this.Benutzername to change the value of this attribute </summary>
        public String Benutzername {
            get { return v_Benutzername._Value; }
            set { 
                v_Benutzername._Value = value;
            }
        }
        
        public StringValue v_Benutzername { get; }
        
        /// <summary> attribute 'Passwort'. Assign value to this.Passwort to change the value of this attribute </summary>
        public String Passwort {
            get { return v_Passwort._Value; }
            set { 
                v_Passwort._Value = value;
            }
        }
        
        public StringValue v_Passwort { get; }
        
        public abstract String GetAnzeige();
        
        /// <summary> attribute 'Anzeige'. Use this.Anzeige to access the value of this attribute </summary>
        /// <remarks>calculated attribute: Will be calculated on first access. Influencing values: Servername, Instanzname, AuthentifizierungErforderlich, Benutzername, Passwort. </remarks>
        public String Anzeige {
            get {
                // A null result from GetAnzeige is not cached and is recomputed on each access; a
                // non-null result stays until RefreshDynamicValues, even when Servername,
                // Instanzname or the login values change.
                if (anzeige != null) {return anzeige;}
                anzeige = GetAnzeige();
                return anzeige;
            }
        }
        
        /// <summary> attribute 'DatenbanknamenSuchbegriff' with alias Datenbankname enthält. Use this.DatenbanknamenSuchbegriff to access the value of this attribute </summary>
        public String DatenbanknamenSuchbegriff {
            get { return v_DatenbanknamenSuchbegriff._Value; }
            set { 
                v_DatenbanknamenSuchbegriff._Value = value;
            }
        }
        
        public StringValue v_DatenbanknamenSuchbegriff { get; }
        
        public abstract String GetDatenbanknamenAnzeige();
        
        /// <summary> attribute 'DatenbanknamenAnzeige'. Use this.DatenbanknamenAnzeige to access the value of this attribute </summary>
        /// <remarks>calculated attribute: Will be calculated on first access. </remarks>
        public String DatenbanknamenAnzeige {
            get {
                // Same caching rule: null is recomputed each time and a non-null value stays until
                // RefreshDynamicValues.
                if (datenbanknamenAnzeige != null) {return datenbanknamenAnzeige;}
                datenbanknamenAnzeige = GetDatenbanknamenAnzeige();
                return datenbanknamenAnzeige;
            }
        }
        
        public abstract IList<Datenbankname> GetDatenbanknamen();
        
        public IList<Datenbankname> Datenbanknamen {
            // The composed database-name rows, loaded once through GetDatenbanknamen and cached
            // until RefreshDynamicValues.
            get { return datenbanknamen ?? (datenbanknamen = GetDatenbanknamen()); }
            
        }
        
        /// <summary> attribute 'AusgewählterDatenbankname'. Use this.AusgewählterDatenbankname to access the value of this attribute </summary>
        public Datenbankname AusgewählterDatenbankname {
            get { return v_AusgewählterDatenbankname._Value; }
            set { 
                // Same guard as the other references: equal values are not written back.
                if (!object.Equals(v_AusgewählterDatenbankname._Value, value))
                {
                    v_AusgewählterDatenbankname._Value = value;
                }
            }
        }
        
        public ReferenceByIdValue<Datenbankname> v_AusgewählterDatenbankname { get; }
        #endregion 

        #region obligatory object feature method implementations
        public override void OnAmended()
        {
            base.OnAmended();
        }
        /// <summary>
        /// Checks the base first, then each persisted value; a persisted attribute that is missing
        /// here is never seen as changed and is not saved.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) { return true; }
            if (v_Organisation.IsAmended()) { return true; }
            if (v_Server.IsAmended()) { return true; }
            if (v_Servername.IsAmended()) { return true; }
            if (v_Instanzname.IsAmended()) { return true; }
            if (v_IntegrierteSicherheit.IsAmended()) { return true; }
            if (v_Benutzername.IsAmended()) { return true; }
            if (v_Passwort.IsAmended()) { return true; }
            if (v_DatenbanknamenSuchbegriff.IsAmended()) { return true; }
            if (v_AusgewählterDatenbankname.IsAmended()) { return true; }
            return false;
        }
        /// <summary>
        /// Resets each persisted value; this list should match IsAmended and the update methods.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Organisation.Reinit();
            v_Server.Reinit();
            v_Servername.Reinit();
            v_Instanzname.Reinit();
            v_IntegrierteSicherheit.Reinit();
            v_Benutzername.Reinit();
            v_Passwort.Reinit();
            v_DatenbanknamenSuchbegriff.Reinit();
            v_AusgewählterDatenbankname.Reinit();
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

            // Rows in Datenbanknamen are deleted one by one after the base deletion; reading the
            // property here loads the list through GetDatenbanknamen if it is not cached yet.
            if (Datenbanknamen != null)
            {
                foreach (var value in Datenbanknamen) { value.DeleteInDatabase(); }
            }
        }
        /// <summary>
        /// Clears every lazily cached value so the next access recomputes it; a cache added to this
        /// class must be reset here too, or it will keep showing stale data.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            erlaubteOrgniasationen = null;
            erlaubteServer = null;
            authentifizierungErforderlich = null;
            anzeige = null;
            datenbanknamenAnzeige = null;
            datenbanknamen = null;
        }
        
        /// <summary>
        /// Only keys in the dictionary are applied, so a partial row leaves the other values
        /// untouched; AssignValueQuietly sets them without raising change handling.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<String, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey("Organisation")) { v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation"); }
            if (value.ContainsKey("Server")) { v_Server.AssignValueQuietly(value["Server"], "Server"); }
            if (value.ContainsKey("Servername")) { v_Servername.AssignValueQuietly(value["Servername"], "Servername"); }
            if (value.ContainsKey("Instanzname")) { v_Instanzname.AssignValueQuietly(value["Instanzname"], "Instanzname"); }
            if (value.ContainsKey("IntegrierteSicherheit")) { v_IntegrierteSicherheit.AssignValueQuietly(value["IntegrierteSicherheit"], "IntegrierteSicherheit"); }
            if (value.ContainsKey("Benutzername")) { v_Benutzername.AssignValueQuietly(value["Benutzername"], "Benutzername"); }
            if (value.ContainsKey("Passwort")) { v_Passwort.AssignValueQuietly(value["Passwort"], "Passwort"); }
            if (value.ContainsKey("DatenbanknamenSuchbegriff")) { v_DatenbanknamenSuchbegriff.AssignValueQuietly(value["DatenbanknamenSuchbegriff"], "DatenbanknamenSuchbegriff"); }
            if (value.ContainsKey("AusgewählterDatenbankname")) { v_AusgewählterDatenbankname.AssignValueQuietly(value["AusgewählterDatenbankname"], "AusgewählterDatenbankname"); }
        }
        
        /// <summary>
        /// The column names here must match the parameter names added in
        /// AddUpdateCommandParameters, or the update statement and its parameters will not line up.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Server");
            AddUpdateAssignment(assignments, "Servername");
            AddUpdateAssignment(assignments, "Instanzname");
            AddUpdateAssignment(assignments, "IntegrierteSicherheit");
            AddUpdateAssignment(assignments, "Benutzername");
            AddUpdateAssignment(assignments, "Passwort");
            AddUpdateAssignment(assignments, "DatenbanknamenSuchbegriff");
            AddUpdateAssignment(assignments, "AusgewählterDatenbankname");
        }
        
        /// <summary>
        /// Reference columns are stored as the referenced Id, not as the object; a null reference
        /// passes a null Id.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
            AddDbParameter(parameters, "Server", v_Server.Id);
            AddDbParameter(parameters, "Servername", Servername);
            AddDbParameter(parameters, "Instanzname", Instanzname);
            AddDbParameter(parameters, "IntegrierteSicherheit", IntegrierteSicherheit);
            AddDbParameter(parameters, "Benutzername", Benutzername);
            AddDbParameter(parameters, "Passwort", Passwort);
            AddDbParameter(parameters, "DatenbanknamenSuchbegriff", DatenbanknamenSuchbegriff);
            AddDbParameter(parameters, "AusgewählterDatenbankname", v_AusgewählterDatenbankname.Id);
        }
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            
            // Quiet mode is held for the whole loop and released in finally even when parsing
            // throws.
            StartQuietMode();
            try
            {
                // Unknown element names are ignored, so XML from WriteXml can be read back even
                // though it also holds calculated and list elements that are never assigned here.
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    var innerText = childNode.InnerText;
                    var loidAttribute = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                    case "Loid":
                        // An empty Loid element sets Loid to null; any other text must be a valid
                        // Guid or the constructor throws.
                        Loid = string.IsNullOrEmpty(innerText) ? null : new Guid(innerText);
                        // The record is written to the database as soon as the Loid element is
                        // read, while the other child elements are still being applied, so the
                        // stored row holds whatever values were set before this element.
                        UpdateObjectInDatabase();
                        break;

                    case "Organisation":
                        // Organisation is matched by Loid first and by display text (Anzeige) only
                        // if no Loid matches; Guid.Parse throws on a malformed Loid attribute, and
                        // an element with no Loid attribute clears the reference even when it
                        // carries text.
                        Organisation = string.IsNullOrEmpty(loidAttribute) ? null : (ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(x.Anzeige, innerText)));
                        break;

                    case "Server":
                        // Server is resolved the same way: by Loid against ErlaubteServer, falling
                        // back to Anzeige equal to the inner text, and set to null when the Loid
                        // attribute is missing or empty.
                        Server = string.IsNullOrEmpty(loidAttribute) ? null : (ErlaubteServer?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? ErlaubteServer?.FirstOrDefault(x => Equals(x.Anzeige, innerText)));
                        break;

                    case "Servername":
                        Servername = innerText;
                        break;
                    case "Instanzname":
                        Instanzname = innerText;
                        break;
                    case "IntegrierteSicherheit":
                        // Empty text means "not set"; anything other than "True" or "False" (any
                        // case) makes bool.Parse throw.
                        IntegrierteSicherheit = string.IsNullOrEmpty(innerText) ? null : bool.Parse(innerText);
                        break;
                    case "Benutzername":
                        Benutzername = innerText;
                        break;
                    case "Passwort":
                        Passwort = innerText;
                        break;
                    case "DatenbanknamenSuchbegriff":
                        DatenbanknamenSuchbegriff = innerText;
                        break;
                    case "AusgewählterDatenbankname":
                        // The selected database name is looked up by Loid, then by the Name column
                        // with the inner text; without a Loid attribute the reference is cleared.
                        AusgewählterDatenbankname = string.IsNullOrEmpty(loidAttribute) ? null : (ObjectByValue<Datenbankname>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Datenbankname>("Name", innerText));
                        break;
                    }
                }
                
            }
            finally { StopQuietMode(); }
        }

        public override void WriteXml(XmlWriter writer)
        {
            // Calculated values (AuthentifizierungErforderlich, Anzeige, DatenbanknamenAnzeige)
            // and the allowed lists are written out too; reading them triggers their lazy load.
            // Passwort is written as plain element text.
            base.WriteXml(writer);
            writer.WriteElement(@"ErlaubteOrgniasationen", ErlaubteOrgniasationen?.Select(x => x).ToArray());
            writer.WriteElement(@"Organisation", Organisation);
            writer.WriteElement(@"ErlaubteServer", ErlaubteServer?.Select(x => x).ToArray());
            writer.WriteElement(@"Server", Server);
            writer.WriteElement(@"Servername", Servername);
            writer.WriteElement(@"Instanzname", Instanzname);
            writer.WriteElement(@"IntegrierteSicherheit", IntegrierteSicherheit);
            writer.WriteElement(@"AuthentifizierungErforderlich", AuthentifizierungErforderlich);
            writer.WriteElement(@"Benutzername", Benutzername);
            writer.WriteElement(@"Passwort", Passwort);
            writer.WriteElement(@"Anzeige", Anzeige);
            writer.WriteElement(@"DatenbanknamenSuchbegriff", DatenbanknamenSuchbegriff);
            writer.WriteElement(@"DatenbanknamenAnzeige", DatenbanknamenAnzeige);
            // The composed rows are included as elements, not written as references like the other
            // lists.
            writer.IncludeElement(@"Datenbanknamen", Datenbanknamen?.Select(x => x).ToArray());
            writer.WriteElement(@"AusgewählterDatenbankname", AusgewählterDatenbankname);
        }
        #endregion 

        #region Transform to DataObject_methods
        /// <summary>Creates a DataObjects.Datenbankinstanz object derived from this object</summary>
        public DataObjects.Datenbankinstanz ToDataObject()
        {
            // References become Loids; list members with no Loid are dropped, so a list of three
            // rows where one has no Loid yields two Guids.
            var dataObject = new DataObjects.Datenbankinstanz
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                ErlaubteOrgniasationen = ErlaubteOrgniasationen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
                Organisation = Organisation?.Loid,
                ErlaubteServer = ErlaubteServer?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
                Server = Server?.Loid,
                Servername = Servername,
                Instanzname = Instanzname,
                IntegrierteSicherheit = IntegrierteSicherheit,
                AuthentifizierungErforderlich = AuthentifizierungErforderlich,
                Benutzername = Benutzername,
                Passwort = Passwort,
                Anzeige = Anzeige,
                DatenbanknamenSuchbegriff = DatenbanknamenSuchbegriff,
                DatenbanknamenAnzeige = DatenbanknamenAnzeige,
                Datenbanknamen = Datenbanknamen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
                AusgewählterDatenbankname = AusgewählterDatenbankname?.Loid
            };
            return dataObject;
        }
        
        /// <summary>Updates this object by values from a DataObjects.Datenbankinstanz object</summary>
        public void UpdateFromDataObject(DataObjects.Datenbankinstanz from)
        {
            // Id and SortKey are not taken from the data object; references are resolved by Loid,
            // and a Loid with no matching object sets the reference to null.
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            Organisation = ObjectByLoid<Organisation>(from.Organisation);
            Server = ObjectByLoid<Server>(from.Server);
            Servername = from.Servername;
            Instanzname = from.Instanzname;
            IntegrierteSicherheit = from.IntegrierteSicherheit;
            Benutzername = from.Benutzername;
            Passwort = from.Passwort;
            DatenbanknamenSuchbegriff = from.DatenbanknamenSuchbegriff;
            AusgewählterDatenbankname = ObjectByLoid<Datenbankname>(from.AusgewählterDatenbankname);
        }
        #endregion
        #region obligatory static object feature methods
        /// <summary>Provides the name of an object's class as defined as a persisted type</summary>
        public override string EntityName
        {
            get { return @"Datenbankinstanz"; }
        }
        /// <summary>Gets a comma separated list of all column names, prefixed by the given prefix</summary>
        public static string GetColumnNamesAsString(String prefix)
        {
            // Each column is qualified and bracketed, e.g. prefix "x" gives "x.[Id], x.[Loid],
            // ...", depending on how ToCommaSeparatedString joins items.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>Gets a new object </summary>
        public static Datenbankinstanz NewObject()
        {
            return Object.NewObject<Datenbankinstanz>();
        }

        /// <summary>Gets a Dictionary of values to Ids for all objects of type Datenbankinstanz filtered by the inverse attribute and its target</summary>
        public static IDictionary<string,int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // Only the target's Id is used for filtering; a target that is not an Object filters
            // by a null Id.
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Objects without an Id are skipped; the key is ToString plus the technical Id, so
            // objects with the same display text still get distinct keys.
            return(string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
                .Where(x => x.Id != null)
                .ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id ?? 0);
        }

        /// <summary>Gets all objects of type Datenbankinstanz</summary>
        public static IList<Datenbankinstanz> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Datenbankinstanz>(settings); 
        }

        /// <summary>Gets firstKnownRows new objects of type Datenbankinstanz which are "newer" than the supplied date and ID</summary>
        public static IList<Datenbankinstanz> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Loads at most 10 rows per call, oldest UpdatedOn first with Id breaking ties,
            // starting after the given known point, so repeated calls move through the table in
            // order.
            const int firstKnownRows = 10;
            // additionalJoins and additionalConditions are placed into the SQL as they are;
            // conditions must begin with their own "and", since the where clause starts with 1=1.
            return ObjectsUsingSql<Datenbankinstanz>(
                $@"select top {firstKnownRows}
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
    x.Id asc");
        }
        #endregion
        #region obligatory instance object feature methods
        /// <summary>Gets the Datenbankinstanz object for id from local memory or database (if this id actually exist).
        /// This method is true guid enabled. If multiple objects are found with the same id, the optional parameter is needed, otherwise a MultipleObjectsException is thrown for this method.
        /// </summary>
        /// <remarks>To enable true database guid, you have to activate this feature in de.ixvivia.Charis.Objects.dll.config</remarks>
        /// <param name="id">the Datenbankinstanz object is searched by</param>
        /// <param name="settings">Use this optional parameter to take only Datenbankinstanz objects into account from a specific database determined by given DatabaseSettings</param>
        /// <exception cref="MultipleObjectsException">Thrown when multiple objects are found with the same id. If this might happen because of true guid violation, use an optional parameter, e.g. loid</exception>
        public static Datenbankinstanz ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<Datenbankinstanz>(id, settings);
        }
        
        /// <summary>Gets the Datenbankinstanz object for loid from local memory or database (if this id actually exist).
        /// </summary>
        /// <param name="loid">the Datenbankinstanz object is searched by</param>
        /// <param name="settings">Use this optional parameter to take only Datenbankinstanz objects into account from a specific database determined by given DatabaseSettings</param>
        public static Datenbankinstanz ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<Datenbankinstanz>(loid, settings);
        }

        /// <summary>Gets the instance of OwnObject. If none can be found, a new object of type Datenbankinstanz is returned.</summary>
        /// <exception cref="MultipleObjectsException">Thrown when multiple OwnObject instances are found in the database with loids from the .config files.</exception>
        public static Datenbankinstanz OwnObject()
        {
            return OwnObject<Datenbankinstanz>(); 
        }

        /// <summary>Gets all objects referenced by a given column and the value the column has to be set to</summary>
        public static IList<Datenbankinstanz> ObjectsByValue(String columnName, bool? value)
        {
            return ObjectsByValue<Datenbankinstanz>(columnName, value); 
        }

        /// <summary>Gets all objects referenced by a given column and the value the column has to be set to</summary>
        public static IList<Datenbankinstanz> ObjectsByValue(String columnName, Guid? value)
        {
            return ObjectsByValue<Datenbankinstanz>(columnName, value); 
        }

        /// <summary>Gets all objects referenced by a given column and the value the column has to be set to</summary>
        public static IList<Datenbankinstanz> ObjectsByValue(String columnName, DateTime? value)
        {
            return ObjectsByValue<Datenbankinstanz>(columnName, value); 
        }

        /// <summary>Gets all objects referenced by a given column and the value the column has to be set to</summary>
        public static IList<Datenbankinstanz> ObjectsByValue(String columnName, int? value)
        {
            return ObjectsByValue<Datenbankinstanz>(columnName, value); 
        }

        /// <summary>Gets all objects referenced by a given column and the value the column has to be set to</summary>
        public static IList<Datenbankinstanz> ObjectsByValue(String columnName, decimal? value)
        {
            return ObjectsByValue<Datenbankinstanz>(columnName, value); 
        }

        /// <summary>Gets all objects referenced by a given column and the value the column has to be set to</summary>
        public static IList<Datenbankinstanz> ObjectsByValue(String columnName, string value)
        {
            return ObjectsByValue<Datenbankinstanz>(columnName, value); 
        }

        /// <summary>Gets all objects referenced by a given column and the value the column has to be set to</summary>
        public static IList<Datenbankinstanz> ObjectsUsingSql(String sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Datenbankinstanz>(sql, settings); 
        }
        /// <summary>Generates a sql select statement for selecting all Datenbankinstanz objects filtered by a given column with like and its value. Column is compared using like. </summary> 
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Datenbankinstanz), new LikeCondition(columnName, value as string));
        }
        
        /// <summary>Generates a sql select statement for selecting all Datenbankinstanz objects filtered by a given column with equal and its value. A null value leads to IS NULL statement. </summary> 
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Datenbankinstanz), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>Generates a sql select statement for selecting all Datenbankinstanz objects </summary> 
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Datenbankinstanz), condition, orderByColumns: null);
        }

        /// <summary>Generates a sql select statement for selecting all Datenbankinstanz objects filtered and ordered using SqlCondition and OrderByColumn </summary> 
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Datenbankinstanz), condition, orderByColumns, null, false);
        }

        /// <summary>Generates a sql select statement for selecting all Datenbankinstanz objects filtered and ordered using SqlCondition and OrderByColumn </summary> 
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, String name)
        {
            return BuildSelectStatement(typeof(Datenbankinstanz), condition, orderByColumns: orderByColumns == null ? null : new[]{orderByColumns}, tableNameInSql: name);
        }
        
        /// <summary>Generates a sql select statement for selecting all Datenbankinstanz objects filtered by a given column with equal and its value. A null value leads to IS NULL statement. </summary> 
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Datenbankinstanz), condition, orderByColumns);
        }   
             
        /// <summary>Generates a sql select statement for selecting all Datenbankinstanz objects filtered and ordered using SqlCondition and OrderByColumn </summary> 
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, String tableNameInSql)
        {
            return BuildSelectStatement(typeof(Datenbankinstanz), condition, orderByColumns, tableNameInSql);
        }
        #endregion
    }
}
