using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Progress.Objects.Objects
{
    /// <summary>
    ///     Der Arbeitseinsatz eines Mitarbeiters an einer Aufgabe
    /// </summary>
    public abstract class ArbeitseinsatzBase : Charis.Objects.Abstract.Object
    {
        #region "Definition of Columns in Database Table"

        /// <summary>
        ///     Name of the table where the persistent data of this class is stored.
        /// </summary>
        public static readonly string TableName = "Arbeitseinsatz";

        /// <summary>
        ///     List of the all columns for serialization and object creation (constructors and extensions)
        /// </summary>
        public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Aufgabe", "Mitarbeiter", "BeginnDatum", "BeginnUhrzeit", "Beginn", "EndeDatum", "EndeUhrzeit", "Ende", "DauerInStunden"};

        /// <summary>
        ///     List of the all columns for serialization and object creation (constructors and extensions)
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Aufgabe", "Mitarbeiter", "BeginnDatum", "BeginnUhrzeit", "Beginn", "EndeDatum", "EndeUhrzeit", "Ende", "DauerInStunden"};

        /// <summary>
        ///     List of the composition attribute names for serialization
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[] {};

        /// <summary>
        ///     Name of the Identifying Attribute.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";

        #endregion


        #region "Class"

        /// <summary>
        /// Derived classes define how a work stint is started and return a string result.
        /// </summary>
        public abstract string Beginnen(IObjectAdministration admin);

        /// <summary>
        /// Derived classes define how a work stint is ended and return a string result.
        /// </summary>
        public abstract string Beenden(IObjectAdministration admin);

        /// <summary>
        ///     The name of the table where the persistent data of this class is stored.
        /// </summary>
        /// 
        public override string DbTableName
        {
            // This must name the same table as TableName.
            get { return ("Arbeitseinsatz"); }
        }

        /// <summary>
        ///     Return the number of component object containded in this object as aggregation or composition.
        /// </summary>
        /// 
        public int GetCompositionObjectsCount()
        {
            int count = 1;
            return count;
        }

        /// <summary>
        ///     Copy all user values
        /// </summary>
        /// 
        public virtual void DeepCopyFrom(Arbeitseinsatz source, ProgressObserver progressObserver = null)
        {
            // A null source gives a null progress message, and the copy below then sets every
            // field to null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            // The base copy runs first, outside quiet mode. The fields of this class are then
            // assigned inside quiet mode.
            base.DeepCopyFrom(source);
            
            StartQuietMode();
            // The finally block ensures quiet mode ends even if a setter throws partway through
            // the copy.
            try
            {
                this.Mitarbeiter = source?.Mitarbeiter;
                BeginnDatum = source?.BeginnDatum;
                BeginnUhrzeit = source?.BeginnUhrzeit;
                Beginn = source?.Beginn;
                EndeDatum = source?.EndeDatum;
                EndeUhrzeit = source?.EndeUhrzeit;
                Ende = source?.Ende;
                DauerInStunden = source?.DauerInStunden;
            }
            finally
            {
                StopQuietMode();
            }
        }

        public override void DeepLoad()
        {
            // The start is taken before base.DeepLoad so the logged duration includes the base
            // load.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (!Id.HasValue) { }
                if (!Loid.HasValue) { }
                if (!CreatedOn.HasValue) { }
                if (!UpdatedOn.HasValue) { }
                if (!SortKey.HasValue) { }
                if (Aufgabe == null) { }
                if (Mitarbeiter == null) { }
                if (!BeginnDatum.HasValue) { }
                if (!BeginnUhrzeit.HasValue) { }
                if (!Beginn.HasValue) { }
                if (!EndeDatum.HasValue) { }
                if (!EndeUhrzeit.HasValue) { }
                if (!Ende.HasValue) { }
                if (!DauerInStunden.HasValue) { }
            }
            finally
            {
                StopQuietMode();
                // Logging sits in finally, so the duration is written even when loading throws.
                Charis.Conf.Tracing.Log.LogDuration(
                    System.Reflection.MethodInfo.GetCurrentMethod(),
                    start, ToString());
            }
        }
        #endregion

        #region "Attributes"

        protected ArbeitseinsatzBase()
        {
            // Every value object is created here before any property can be used, because the
            // properties dereference them without null checks.
            v_Aufgabe = new ReferenceByIdValue<Aufgabe>(this, "Aufgabe", false);
            v_Mitarbeiter = new ReferenceByIdValue<Mitarbeiter>(this, "Mitarbeiter", false);
            v_BeginnDatum = new DateValue(this, "BeginnDatum");
            v_BeginnUhrzeit = new TimeValue(this, "BeginnUhrzeit");
            v_Beginn = new InstantValue(this, "Beginn");
            v_EndeDatum = new DateValue(this, "EndeDatum");
            v_EndeUhrzeit = new TimeValue(this, "EndeUhrzeit");
            v_Ende = new InstantValue(this, "Ende");
            v_DauerInStunden = new RealValue(this, "DauerInStunden");
        }        

        /// <summary>
        /// Aufgabe das Ziel des Arbeitseinsatzes
        /// </summary>
        public Aufgabe Aufgabe
        {
            get { return v_Aufgabe._Value; }

            set
            {
                // Locking on the instance serializes this write with the other setters of the same
                // object.
                lock (this)
                {
                    // The value is assigned only when it differs from the current reference, so
                    // setting the same Aufgabe again leaves the value object untouched.
                    if (!Equals(v_Aufgabe._Value, value)) v_Aufgabe._Value = value;
                }
            }
        }
        /// <summary>
        /// Aufgabe das Ziel des Arbeitseinsatzes
        /// </summary>        
        public ReferenceByIdValue<Aufgabe> v_Aufgabe { get; }

        /// <summary>
        /// Mitarbeiter Der Mitarbeiter, er arbeitet oder hat gearbeitet
        /// </summary>
        public Mitarbeiter Mitarbeiter
        {
            get { return v_Mitarbeiter._Value; }

            set
            {
                lock (this)
                {
                    // The value is assigned only when the reference differs, as for Aufgabe.
                    if (!Equals(v_Mitarbeiter._Value, value)) v_Mitarbeiter._Value = value;
                }
            }
        }
        /// <summary>
        /// Mitarbeiter Der Mitarbeiter, er arbeitet oder hat gearbeitet
        /// </summary>        
        public ReferenceByIdValue<Mitarbeiter> v_Mitarbeiter { get; }

        /// <summary>
        /// BeginnDatum Datum der Ausführung
        /// </summary>
        public DateTime? BeginnDatum
        {
            // The DateValue is read through the InstantValue cast, so the date is exposed as
            // DateTime? like the full instants Beginn and Ende.
            get { return ((InstantValue)v_BeginnDatum)._Value; }

            set 
            { 
                lock (this) 
                {
                    ((InstantValue)v_BeginnDatum)._Value = value;
                } 
            }
        }
        /// <summary>
        /// BeginnDatum Datum der Ausführung
        /// </summary>        
        public DateValue v_BeginnDatum { get; }

        /// <summary>
        /// BeginnUhrzeit Zeit der Ausführung
        /// </summary>
        public TimeSpan? BeginnUhrzeit
        {
            get { return v_BeginnUhrzeit._Value; }

            set
            {
                lock (this)
                {
                    v_BeginnUhrzeit._Value = value;
                }
            }
        }
        /// <summary>
        /// BeginnUhrzeit Zeit der Ausführung
        /// </summary>        
        public TimeValue v_BeginnUhrzeit { get; }

        /// <summary>
        /// Beginn Zeitpunkt des Arbeitseinsatzes
        /// </summary>
        public DateTime? Beginn
        {
            get { return v_Beginn._Value; }

            set
            {
                lock (this)
                {
                    v_Beginn._Value = value;
                }
            }
        }
        /// <summary>
        /// Beginn Zeitpunkt des Arbeitseinsatzes
        /// </summary>        
        public InstantValue v_Beginn { get; }

        /// <summary>
        /// EndeDatum Datum der Ausführung
        /// </summary>
        public DateTime? EndeDatum
        {
            // The DateValue is read through the InstantValue cast, exactly as for BeginnDatum.
            get { return ((InstantValue)v_EndeDatum)._Value; }

            set 
            { 
                lock (this) 
                {
                    ((InstantValue)v_EndeDatum)._Value = value;
                } 
            }
        }
        /// <summary>
        /// EndeDatum Datum der Ausführung
        /// </summary>        
        public DateValue v_EndeDatum { get; }

        /// <summary>
        /// EndeUhrzeit Zeit der Ausführung
        /// </summary>
        public TimeSpan? EndeUhrzeit
        {
            get { return v_EndeUhrzeit._Value; }

            set
            {
                lock (this)
                {
                    v_EndeUhrzeit._Value = value;
                }
            }
        }
        /// <summary>
        /// EndeUhrzeit Zeit der Ausführung
        /// </summary>        
        public TimeValue v_EndeUhrzeit { get; }

        /// <summary>
        /// Ende Zeitpunkt des Arbeitseinsatzes
        /// </summary>
        public DateTime? Ende
        {
            get { return v_Ende._Value; }

            set
            {
                lock (this)
                {
                    v_Ende._Value = value;
                }
            }
        }
        /// <summary>
        /// Ende Zeitpunkt des Arbeitseinsatzes
        /// </summary>        
        public InstantValue v_Ende { get; }

        /// <summary>
        /// DauerInStunden Dauer des Arbeitseinsatzes
        /// </summary>
        public decimal? DauerInStunden
        {
            get { return v_DauerInStunden._Value; }

            set
            {
                lock (this)
                {
                    v_DauerInStunden._Value = value;
                }
            }
        }
        /// <summary>
        /// DauerInStunden Dauer des Arbeitseinsatzes
        /// </summary>        
        public RealValue v_DauerInStunden { get; }

        /// <summary>
        /// Notify all values that object has been amended or saved and is no longer in edit mode.
        /// </summary>
        public override void OnAmended()
        {
            // Besides the base notification, the referenced Aufgabe is told it was amended, when
            // one is set.
            base.OnAmended();

            Aufgabe?.OnAmended();
        }

        /// <summary>
        /// Check if one of the values has changed and is different from last load or save operation
        /// </summary>
        /// <returns>
        /// Returns true if one of the values is dirty and has changed
        /// </returns>
        /// 
        public override bool IsAmended()
        {
            // The checks short-circuit, so the first amended value ends the scan.
            if (base.IsAmended()) return true;
            else if (v_Aufgabe.IsAmended()) return true;
            else if (v_Mitarbeiter.IsAmended()) return true;
            else if (v_BeginnDatum.IsAmended()) return true;
            else if (v_BeginnUhrzeit.IsAmended()) return true;
            else if (v_Beginn.IsAmended()) return true;
            else if (v_EndeDatum.IsAmended()) return true;
            else if (v_EndeUhrzeit.IsAmended()) return true;
            else if (v_Ende.IsAmended()) return true;
            else if (v_DauerInStunden.IsAmended()) return true;
            else return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Aufgabe.Reinit();
            v_Mitarbeiter.Reinit();
            v_BeginnDatum.Reinit();
            v_BeginnUhrzeit.Reinit();
            v_Beginn.Reinit();
            v_EndeDatum.Reinit();
            v_EndeUhrzeit.Reinit();
            v_Ende.Reinit();
            v_DauerInStunden.Reinit();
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
            // The referenced Aufgabe is refreshed along with this object's dynamic values, when
            // one is set.
            Aufgabe?.Refresh();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are applied, so a partial row leaves the other
            // values as they were. Values are assigned quietly.
            if (value.ContainsKey("Aufgabe"))
                v_Aufgabe.AssignValueQuietly(value["Aufgabe"], "Aufgabe");
            if (value.ContainsKey("Mitarbeiter"))
                v_Mitarbeiter.AssignValueQuietly(value["Mitarbeiter"], "Mitarbeiter");
            if (value.ContainsKey("BeginnDatum"))
                ((InstantValue) v_BeginnDatum).AssignValueQuietly(value["BeginnDatum"], "BeginnDatum");
            if (value.ContainsKey("BeginnUhrzeit"))
                v_BeginnUhrzeit.AssignValueQuietly(value["BeginnUhrzeit"], "BeginnUhrzeit");
            if (value.ContainsKey("Beginn"))
                v_Beginn.AssignValueQuietly(value["Beginn"], "Beginn");
            if (value.ContainsKey("EndeDatum"))
                ((InstantValue) v_EndeDatum).AssignValueQuietly(value["EndeDatum"], "EndeDatum");
            if (value.ContainsKey("EndeUhrzeit"))
                v_EndeUhrzeit.AssignValueQuietly(value["EndeUhrzeit"], "EndeUhrzeit");
            if (value.ContainsKey("Ende"))
                v_Ende.AssignValueQuietly(value["Ende"], "Ende");
            if (value.ContainsKey("DauerInStunden"))
                v_DauerInStunden.AssignValueQuietly(value["DauerInStunden"], "DauerInStunden");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // These column names must stay in step with the parameters added in
            // AddUpdateCommandParameters and with ColumnNames.
            AddUpdateAssignment(assignments, "Aufgabe");
            AddUpdateAssignment(assignments, "Mitarbeiter");
            AddUpdateAssignment(assignments, "BeginnDatum");
            AddUpdateAssignment(assignments, "BeginnUhrzeit");
            AddUpdateAssignment(assignments, "Beginn");
            AddUpdateAssignment(assignments, "EndeDatum");
            AddUpdateAssignment(assignments, "EndeUhrzeit");
            AddUpdateAssignment(assignments, "Ende");
            AddUpdateAssignment(assignments, "DauerInStunden");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // References are persisted by their Id, not by the referenced object.
            AddDbParameter(parameters, "Aufgabe", v_Aufgabe.Id);
            AddDbParameter(parameters, "Mitarbeiter", v_Mitarbeiter.Id);
            AddDbParameter(parameters, "BeginnDatum", BeginnDatum);
            AddDbParameter(parameters, "BeginnUhrzeit", BeginnUhrzeit);
            AddDbParameter(parameters, "Beginn", Beginn);
            AddDbParameter(parameters, "EndeDatum", EndeDatum);
            AddDbParameter(parameters, "EndeUhrzeit", EndeUhrzeit);
            AddDbParameter(parameters, "Ende", Ende);
            AddDbParameter(parameters, "DauerInStunden", DauerInStunden);
        }

        /// <summary>
        /// Update the values of the object from the given xml fragment
        /// </summary>
        /// <param name="node">
        /// The xml node of the object to be used for updating the values.
        /// </param>
        /// 
        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);
            // Child elements with names not handled below are ignored, and fields whose element is
            // absent keep their current value.
            foreach (System.Xml.XmlNode attr in node.ChildNodes)
            {
                String value = attr.InnerText;
                String loid = attr.Attributes?["Loid"]?.Value;
                switch (attr.Name)
                {
                    case "Aufgabe":
                        // The reference is resolved only when a non-empty Loid attribute is
                        // present. The lookup is by Loid first and falls back to matching the
                        // element text against Titel. Without a Loid the reference is cleared even
                        // if text is present, and a malformed Loid makes Guid.Parse throw.
                        Aufgabe = (Aufgabe) (!string.IsNullOrEmpty(loid)
                            ? ObjectByValue<Aufgabe>("Loid", Guid.Parse(loid), null) ??
                              ObjectByValue<Aufgabe>("Titel", value, null)
                            : null);
                        break;
                    case "Mitarbeiter":
                        // The reference resolves as for Aufgabe, but the fallback matches the
                        // element text against Anzeige.
                        Mitarbeiter = (Mitarbeiter) (!string.IsNullOrEmpty(loid)
                            ? ObjectByValue<Mitarbeiter>("Loid", Guid.Parse(loid), null) ??
                              ObjectByValue<Mitarbeiter>("Anzeige", value, null)
                            : null);
                        break;
                    case "BeginnDatum":
                        // The text is parsed with the invariant culture, so the result does not
                        // depend on the machine's locale. Empty text clears the field, and
                        // unparseable text throws.
                        BeginnDatum = (!string.IsNullOrEmpty(value)
                            ? DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture)
                            : (DateTime?) null);
                        break;
                    case "BeginnUhrzeit":
                        // A TimeSpan in invariant format such as "08:30:00" is expected. Empty
                        // text clears the field.
                        BeginnUhrzeit = (!string.IsNullOrEmpty(value)
                            ? TimeSpan.Parse(value, System.Globalization.CultureInfo.InvariantCulture)
                            : (TimeSpan?) null);
                        break;
                    case "Beginn":
                        Beginn = (!string.IsNullOrEmpty(value)
                            ? DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture)
                            : (DateTime?) null);
                        break;
                    case "EndeDatum":
                        EndeDatum = (!string.IsNullOrEmpty(value)
                            ? DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture)
                            : (DateTime?) null);
                        break;
                    case "EndeUhrzeit":
                        EndeUhrzeit = (!string.IsNullOrEmpty(value)
                            ? TimeSpan.Parse(value, System.Globalization.CultureInfo.InvariantCulture)
                            : (TimeSpan?) null);
                        break;
                    case "Ende":
                        Ende = (!string.IsNullOrEmpty(value)
                            ? DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture)
                            : (DateTime?) null);
                        break;
                    case "DauerInStunden":
                        // The invariant culture requires a dot as decimal separator, as in "1.5"
                        // for one and a half hours. Empty text clears the field.
                        DauerInStunden = (!string.IsNullOrEmpty(value)
                            ? decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture)
                            : (decimal?) null);
                        break;
                }
            }
        }

        /// <summary>
        /// Write all user and system attributes as xml to an XmlTextWriter
        /// </summary>
        /// <param name="writer">
        /// The XmlTextWriter onto which the object should be written.
        /// </param>
        /// 
        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            // The element order here matches the field order of ColumnNames after the base fields,
            // and UpdateFromXml accepts any order.
            writer.WriteElement("Aufgabe", this.Aufgabe);
            writer.WriteElement("Mitarbeiter", this.Mitarbeiter);
            writer.WriteElement("BeginnDatum", BeginnDatum);
            writer.WriteElement("BeginnUhrzeit", BeginnUhrzeit);
            writer.WriteElement("Beginn", Beginn);
            writer.WriteElement("EndeDatum", EndeDatum);
            writer.WriteElement("EndeUhrzeit", EndeUhrzeit);
            writer.WriteElement("Ende", Ende);
            writer.WriteElement("DauerInStunden", DauerInStunden);
        }

        /// <summary>
        /// The name used for writing the template XML file. This name appears as the XML element name.
        /// </summary>
        public override string EntityName
        {
            // This element name is what WriteXml output and templates use for the object.
            get { return("Arbeitseinsatz"); }
        }

        #endregion


        #region "Class Extension Repository Object Queries"

        /// <summary>
        /// Returns a comma separated list of column names with a given prefix.
        /// </summary>
        /// <param name="prefix">
        /// prefix to be added to column name
        /// </param>
        /// <returns>
        /// Returns a comma seperate list of columns
        /// </returns>
        public static string GetColumnNamesAsString(String prefix)
        {
            // Each column is prefixed with the given alias; for prefix "a" this yields "a.Id",
            // "a.Loid" and so on up to "a.DauerInStunden", joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString();
        }

        /// <summary>
        /// Create a new Arbeitseinsatz object
        /// </summary>
        /// <returns>
        /// The new Arbeitseinsatz object created
        /// </returns>
        public static Arbeitseinsatz NewObject()
        {
            return NewObject<Arbeitseinsatz>();
        }

        /// <summary>
        /// Create a Key-ID mapping
        /// </summary>
        /// <param name="inverseAttributeName">
        /// Name of an inverse attribute
        /// </param>
        /// <param name="inverseAttributeTarget">
        /// Target object of the inverse attribute name
        /// </param>
        /// <returns>
        /// Return a dictionary mapping the object key to the id.
        /// </returns>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not a Charis object, or is null, yields a null id, so the inverse
            // query then looks for a null reference.
            var inverseTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // Without an inverse attribute name every record is taken; otherwise only those whose
            // inverse column equals the target id. Records without an Id are dropped. Each key is
            // the record's ToString() followed by a space and its technical id, and ToDictionary
            // throws if two records produce the same key.
            return (String.IsNullOrEmpty(inverseAttributeName)
                      ? AllObjects<Arbeitseinsatz>()
                      : ObjectsByValue<Arbeitseinsatz>(inverseAttributeName, inverseTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => String.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Retrieve all the existing Arbeitseinsatz objects
        /// </summary>
        /// <param name="settings">
        /// An alternative database schema
        /// </param>        
        /// <returns>
        /// The list of the existing objects
        /// </returns>
        public static IList<Arbeitseinsatz> AllObjects(DatabaseSettings settings = null)
        {
            // A null settings argument uses the default database schema.
            return AllObjects<Arbeitseinsatz>(settings);
        }

        /// <summary>
        /// Retrieve a specific Arbeitseinsatz object via the id
        /// </summary>
        /// <param name="id">
        /// The id of the object to be retrieved
        /// </param>
        /// <param name="settings">
        /// An alternative database schema
        /// </param> 
        /// <returns>
        /// Returns the specific object if it exists, otherwise null
        /// </returns>
        public static Arbeitseinsatz ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Arbeitseinsatz>(id, settings);
        }

        /// <summary>
        /// Retrieve a specific Arbeitseinsatz object via the loid
        /// </summary>
        /// <param name="loid">
        /// The loid of the object to be retrieved
        /// </param>
        /// <param name="settings">
        /// An alternative database schema
        /// </param> 
        /// <returns>
        /// Returns the specific object if it exists, otherwise null
        /// </returns>
        public static Arbeitseinsatz ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            // A loid that matches no record returns null.
            return ObjectByLoid<Arbeitseinsatz>(loid, settings);
        }

        /// <summary>
        /// Get the existing unique non persistent Arbeitseinsatz object, if it don't exist, create and
        /// and persist it in the database first. If the Create method alreadys exists and an exception
        /// is thrown an exception is thrown.
        /// </summary>
        /// <returns>
        /// Returns the existing object
        /// </returns>
        public static Arbeitseinsatz OwnObject()
        {
            return OwnObject<Arbeitseinsatz>();
        }

        /// <summary>
        /// Retrieve the list of all Arbeitseinsatz objects where the attribute with the 
        /// value.
        /// </summary>
        /// <param name='columnName'>
        /// The name of the column / attribute to be tested.
        /// </param>
        /// <param name='value'>
        /// The value of the attribute to be tested
        /// </param>
        /// <returns>
        /// The enumeration of all Arbeitseinsatz objects matching the query.
        /// </returns>
        public static IList<Arbeitseinsatz> ObjectsByValue(string columnName, Boolean? value)
        {
            return ObjectsByValue<Arbeitseinsatz>(columnName, value);
        }

        /// <summary>
        /// Retrieve the list of all Arbeitseinsatz objects where the attribute with the 
        /// value.
        /// </summary>
        /// <param name='columnName'>
        /// The name of the column / attribute to be tested.
        /// </param>
        /// <param name='value'>
        /// The value of the attribute to be tested
        /// </param>
        /// <returns>
        /// The enumeration of all Arbeitseinsatz objects matching the query.
        /// </returns>
        public static IList<Arbeitseinsatz> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Arbeitseinsatz>(columnName, value);
        }

        /// <summary>
        /// Retrieve the list of all Arbeitseinsatz objects where the attribute with the 
        /// value.
        /// </summary>
        /// <param name='columnName'>
        /// The name of the column / attribute to be tested.
        /// </param>
        /// <param name='value'>
        /// The value of the attribute to be tested
        /// </param>
        /// <returns>
        /// The enumeration of all Arbeitseinsatz objects matching the query.
        /// </returns>
        public static IList<Arbeitseinsatz> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Arbeitseinsatz>(columnName, value);
        }

        /// <summary>
        /// Retrieve the list of all Arbeitseinsatz objects where the attribute with the 
        /// value.
        /// </summary>
        /// <param name='columnName'>
        /// The name of the column / attribute to be tested.
        /// </param>
        /// <param name='value'>
        /// The value of the attribute to be tested
        /// </param>
        /// <returns>
        /// The enumeration of all Arbeitseinsatz objects matching the query.
        /// </returns>
        public static IList<Arbeitseinsatz> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Arbeitseinsatz>(columnName, value);
        }

        /// <summary>
        /// Retrieve the list of all Arbeitseinsatz objects where the attribute with the 
        /// value.
        /// </summary>
        /// <param name='columnName'>
        /// The name of the column / attribute to be tested.
        /// </param>
        /// <param name='value'>
        /// The value of the attribute to be tested
        /// </param>
        /// <returns>
        /// The enumeration of all Arbeitseinsatz objects matching the query.
        /// </returns>
        public static IList<Arbeitseinsatz> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Arbeitseinsatz>(columnName, value);
        }

        /// <summary>
        /// Retrieve the list of all Arbeitseinsatz objects where the attribute with the 
        /// value.
        /// </summary>
        /// <param name='columnName'>
        /// The name of the column / attribute to be tested.
        /// </param>
        /// <param name='value'>
        /// The value of the attribute to be tested
        /// </param>
        /// <returns>
        /// The enumeration of all Arbeitseinsatz objects matching the query.
        /// </returns>
        public static IList<Arbeitseinsatz> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Arbeitseinsatz>(columnName, value);
        }

        /// <summary>
        /// Retrieve the list of all Arbeitseinsatz objects where the attribute with the 
        /// provided sql statement.
        /// </summary>
        /// <param name='sql'>
        /// The full sql query.
        /// </param>
        /// <param name="settings">An alternative database schema</param>        
        /// <returns>
        /// The enumeration of all Arbeitseinsatz objects matching the query.
        /// </returns>
        public static IList<Arbeitseinsatz> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Arbeitseinsatz>(sql, settings);
        }

        /// <summary>
        /// Build a select statement with a like clause using a wildcard search.
        /// Capitalization has no meaning.
        /// </summary>
        /// <param name='columnName'>
        /// The name of the column / attribute to be tested
        /// </param>
        /// <param name='value'>
        /// The value of the attribute to be tested
        /// </param>
        /// <returns>
        /// A new sql select statement.
        /// </returns>
        public static string BuildSelectStatementUsingLike(String columnName, object value)
        {
            // A value that is not a string reaches the LIKE condition as null.
            return BuildSelectStatement(typeof(Arbeitseinsatz),
                 new LikeCondition(columnName, value as string));
        }

        /// <summary>
        ///  Build a select statement with using an equal operator.
        /// </summary>
        /// <param name='columnName'>
        /// The name of the column / attribute to be tested
        /// </param>
        /// <param name='value'>
        /// The value of the attribute to be tested
        /// </param>
        public static String BuildSelectStatement(String columnName, object value)
        {
            return BuildSelectStatement(typeof(Arbeitseinsatz), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        ///  Build a select statement with a custom sql condition
        /// </summary>
        /// <param name='condition'>
        /// The SQL condition to be used in the where clause of the select statement
        /// </param>
        public static String BuildSelectStatement(SqlCondition condition)
        {
            // No ORDER BY column is given, and the flag is passed as false.
            return BuildSelectStatement(typeof(Arbeitseinsatz), condition, (OrderByColumn) null, false);
        }

        /// <summary>
        ///  Build a select statement with a custom sql condition and an order by clause.
        /// </summary>
        /// <param name='condition'>
        /// The SQL condition to be used in the where clause of the select statement
        /// </param>
        /// <param name='orderByColumns'>
        /// The order by columns to be used in the order by statement
        /// </param>
        public static String BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Arbeitseinsatz), condition, orderByColumns, (string) null, false);
        }

        /// <summary>
        ///  Buid a select statement with a custom sql condition and an order by clause and a predefined
        ///  sql sql statement template.
        /// </summary>
        /// <param name='condition'>
        /// The SQL condition to be used in the where clause of the select statement.
        /// </param>
        /// <param name='orderByColumns'>
        /// The order by columns to be used in the order by statement.
        /// </param>
        /// <param name='name'>
        /// The template's name
        /// </param>
        public static String BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped into a one-element array, and a null column becomes
            // no ordering.
            return BuildSelectStatement(typeof(Arbeitseinsatz), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name, false );
        }

        /// <summary>
        ///  Build a select statement with a custom sql condition and an order by clause.
        /// </summary>
        /// <param name='condition'>
        /// The SQL condition to be used in the where clause of the select statement.
        /// </param>
        /// <param name='orderByColumns'>
        /// The order by columns to be used in the order by statement
        /// </param>
        public static String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Arbeitseinsatz), condition, orderByColumns);
        }

        /// <summary>
        ///  Build a select statement with a custom sql condition and an order by clause.
        /// </summary>
        /// <param name='condition'>
        /// The SQL condition to be used in the where clause of the select statement.
        /// </param>
        /// <param name='orderByColumns'>
        /// The order by columns to be used in the order by statement.
        /// </param>
        /// <param name='tableNameInSql'>
        /// The table name used in the sql statement.
        /// </param>
        public static String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, String tableNameInSql)
        {
            return BuildSelectStatement(typeof(Arbeitseinsatz), condition, orderByColumns, tableNameInSql);
        }

        #endregion
    }
}
