using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

#nullable enable
namespace de.ixvivia.Assist.Objects.Objects
{
    /// <summary>
    /// Base class for ParameterFürAnsprechpersonAuswahl. Provides most of the implementation and
    /// allows easy customization since subclasses may define methods like new Equals()
    /// which hide existing methods within this class.
    /// </summary>
    public abstract class ParameterFürAnsprechpersonAuswahlBase : Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Creates the value holders for all attributes and references.
        /// </summary>
        protected ParameterFürAnsprechpersonAuswahlBase()
        {
            // The third argument is false for both references. Neither reference has a column in
            // ColumnNames, and neither is read in UpdateObjectFromPersistentValues or written in
            // AddUpdateAssignments. Both are cleared in ResetTransientValues.
            v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson", false);
            v_EMailAdresse = new ReferenceByIdValue<EMailAdresse>(this, "EMailAdresse", false);
            v_Organisation = new StringValue(this, "Organisation");
            v_Name = new StringValue(this, "Name");
            v_EMailAdresseString = new StringValue(this, "EMailAdresseString");
        }

        /// <summary>
        /// Zugehöriger Wert aus der Datenbanktabelle
        /// </summary>
        public Ansprechperson? Ansprechperson
        {
            // Returns whatever the value holder currently holds. ResetTransientValues sets it to
            // null, so a caller can see null here after a reset even if a value was assigned
            // earlier.
            get { return v_Ansprechperson._Value; }
            set
            {
                // Assigning the reference it already holds skips the write, so the value holder is
                // not touched. The string properties below always write, even when the value is
                // the same.
                if (!Equals(v_Ansprechperson._Value, value))
                    v_Ansprechperson._Value = value;
            }
        }

        /// <summary>
        /// Zugehöriger ReferenceByIdValue für Ansprechperson
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }

        /// <summary>
        /// Zugehöriger Wert aus der Datenbanktabelle
        /// </summary>
        public EMailAdresse? EMailAdresse
        {
            get { return v_EMailAdresse._Value; }
            set
            {
                if (!Equals(v_EMailAdresse._Value, value))
                    v_EMailAdresse._Value = value;
            }
        }

        /// <summary>
        /// Zugehöriger ReferenceByIdValue für EMailAdresse
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<EMailAdresse> v_EMailAdresse { get; }

        /// <summary>
        /// Gibt Organisation zurück/legt diese fest
        /// </summary>
        public string? Organisation
        {
            get => v_Organisation._Value;
            set
            {
                v_Organisation._Value = value;
            }
        }

        /// <summary>
        /// Zugehöriger StringValue für Organisation
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.StringValue v_Organisation { get; }
        /// <summary>
        /// Gibt Name zurück/legt diese fest
        /// </summary>
        public string? Name
        {
            get => v_Name._Value;
            set
            {
                v_Name._Value = value;
            }
        }

        /// <summary>
        /// Zugehöriger StringValue für Name
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.StringValue v_Name { get; }
        /// <summary>
        /// Gibt EMailAdresse zurück/legt diese fest
        /// </summary>
        public string? EMailAdresseString
        {
            get => v_EMailAdresseString._Value;
            set
            {
                v_EMailAdresseString._Value = value;
            }
        }

        /// <summary>
        /// Zugehöriger StringValue für EMailAdresse
        /// </summary>
        public de.ixvivia.Charis.Objects.Values.StringValue v_EMailAdresseString { get; }

        /// <summary>
        /// Name der Datenbanktabelle
        /// </summary>
        public static readonly string TableName = "ParameterFürAnsprechpersonAuswahl";

        /// <summary>
        /// Name der Datenbanktabelle
        /// </summary>
        public override string DbTableName { get { return "ParameterFürAnsprechpersonAuswahl"; } }

        /// <summary>
        /// Dynamisch geladene Werte, die vom zu aktualisierenden Zielobjektkontext bestimmt sind.
        /// </summary>
        protected IList<EMailAdresse>? erlaubteEMailAdressen;
        /// <summary>
        /// Dynamisch geladene Werte, die vom zu aktualisierenden Zielobjektkontext bestimmt sind.
        /// </summary>
        protected IList<Ansprechperson>? erlaubteAnsprechpersonen;

        /// <summary>
        /// Navigiert zu den Ansprechpersonen.
        /// </summary>
        public abstract string ZuAnsprechpersonenNavigieren(IObjectAdministration admin);

        /// <summary>
        /// Gibt Erlaubte E-Mail-Adressen zurück
        /// </summary>
        public IList<EMailAdresse>? ErlaubteEMailAdressen
        {
            // The list is loaded on first access and cached until RefreshDynamicValues clears it.
            // If GetErlaubteEMailAdressen returns null, nothing is cached and every access calls
            // it again.
            get { return erlaubteEMailAdressen ??= GetErlaubteEMailAdressen(); }
        }

        /// <summary>
        /// Gets a list of possible values for <see cref="EMailAdresse"/>.
        /// </summary>
        public abstract IList<EMailAdresse>? GetErlaubteEMailAdressen();
        /// <summary>
        /// Gibt Erlaubte Ansprechpersonen zurück
        /// </summary>
        public IList<Ansprechperson>? ErlaubteAnsprechpersonen
        {
            // Same lazy caching as ErlaubteEMailAdressen. A null result is not cached and is
            // fetched again on each access.
            get { return erlaubteAnsprechpersonen ??= GetErlaubteAnsprechpersonen(); }
        }

        /// <summary>
        /// Gets a list of possible values for <see cref="Ansprechperson"/>.
        /// </summary>
        public abstract IList<Ansprechperson>? GetErlaubteAnsprechpersonen();

        /// <summary>
        /// Creates a new object that can be added to the list with the given attribute name.
        /// </summary>
        public override Charis.Objects.Abstract.Object? AddObjectFor(string attributeName)
        {
            // The cases match the property names through nameof, so renaming either list property
            // keeps this switch in step. Any other attribute name returns null.
            switch (attributeName)
            {
                case nameof(ErlaubteEMailAdressen):
                    return Charis.Objects.Abstract.Object.NewObject<EMailAdresse>();
                case nameof(ErlaubteAnsprechpersonen):
                    return Charis.Objects.Abstract.Object.NewObject<Ansprechperson>();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the number of objects including this one and its compositions.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            // Starts at 1 for this object and stays there, since CompositionPropertyNames is empty
            // and nothing else is counted.
            int count = 1;
            return count;
        }

        /// <summary>
        /// Copies all values from the given source object into this object.
        /// </summary>
        public virtual void DeepCopyFrom(ParameterFürAnsprechpersonAuswahl source, ProgressObserver? progressObserver = null)
        {
            // The progress count goes up before any value is copied. With a null source, every
            // value below becomes null because of the ?. accesses.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode covers only the field assignments. The finally block ends it even if an
            // assignment throws.
            StartQuietMode();
            try
            {
                this.Ansprechperson = source?.Ansprechperson;
                this.EMailAdresse = source?.EMailAdresse;
                this.Organisation = source?.Organisation;
                Name = source?.Name;
                EMailAdresseString = source?.EMailAdresseString;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads this object together with all associated objects.
        /// </summary>
        public override void DeepLoad()
        {
            // Quiet mode starts only after base.DeepLoad returns, outside the try. If
            // base.DeepLoad throws, neither StopQuietMode nor the duration log runs.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
            }
            finally
            {
                StopQuietMode();
                // The duration is measured from before base.DeepLoad. The empty try block adds
                // nothing, so the logged time is the base load plus quiet-mode overhead.
                Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString(), null);
            }
        }

        /// <summary>
        /// All transient data must be reset in this method.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Checks whether any of the values of this object has been amended.
        /// </summary>
        public override bool IsAmended()
        {
            // The checks run in order and stop at the first amended value. Every value holder
            // created in the constructor must appear here, or changes to it go unnoticed.
            if (base.IsAmended())
                return true;
            else if (v_Ansprechperson.IsAmended())
                return true;
            else if (v_EMailAdresse.IsAmended())
                return true;
            else if (v_Organisation.IsAmended())
                return true;
            else if (v_Name.IsAmended())
                return true;
            else if (v_EMailAdresseString.IsAmended())
                return true;
            else
                return false;
        }

        /// <summary>
        /// Re-establishes the backup value for each member variable in this object. This
        /// is required before updating a persistent object which was changed after the
        /// last save operation to HSA database.
        /// Please note that in case the primary key has changed, the object will be
        /// updated and is no longer found by the old key.
        /// </summary>
        public override void ReinitValues()
        {
            // This will reset the ValueAmended property for all member variables
            // such that the update operation will not write any values into the database.
            // This will not update keys; hence the object will be updated as long as the key
            // has not been changed after loading.
            base.ReinitValues();
            // For attributes
            v_Ansprechperson.Reinit();
            // Each value holder from the constructor is reinitialised, matching the set checked in
            // IsAmended.
            v_EMailAdresse.Reinit();
            v_Organisation.Reinit();
            v_Name.Reinit();
            v_EMailAdresseString.Reinit();
        }

        /// <summary>
        /// Resets the transient references of this object.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
            // These go through the property setters, so a reference that is already null is not
            // written again.
            this.Ansprechperson = null;
            this.EMailAdresse = null;
        }

        /// <summary>
        /// This adds nothing to the base behaviour, since the class declares no compositions.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Performs a delete operation on all associated objects
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
        }

        /// <summary>
        /// Dropping both cached lists makes the next access to ErlaubteEMailAdressen or
        /// ErlaubteAnsprechpersonen call the Get methods again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            erlaubteEMailAdressen = null;
            erlaubteAnsprechpersonen = null;
        }

        /// <summary>
        /// Updates the value of this object from some other values
        /// </summary>
        /// <param name="value">Provides the values that shall be assigned in dictionary
        /// entries. For any key a value must have been provided, but the value may be null
        /// to indicate a SQL NULL.</param>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            // Only the three string columns are read here. A missing key leaves the current value
            // as it is, while a key with a null value assigns null.
            base.UpdateObjectFromPersistentValues(value);

            // For each attribute there must exist exactly one line like this, if not code generation has failed:
            if (value.ContainsKey("Organisation"))
                v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
            // The dictionary key must equal the column name in ColumnNames.
            if (value.ContainsKey("Name"))
                v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("EMailAdresseString"))
                v_EMailAdresseString.AssignValueQuietly(value["EMailAdresseString"], "EMailAdresseString");
        }

        /// <summary>
        /// Adds SQL update assignments to the list passed in as an argument (appending),
        /// based on its current property values. This method is used by WriteToDatabase.
        /// Override this method if the default implementation which adds update operations
        /// for all attributes should not be sufficient in a class.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            // The column names here must match ColumnNames and the parameter names added in
            // AddUpdateCommandParameters.
            base.AddUpdateAssignments(assignments);
            // All attribute columns ...
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "EMailAdresseString");
        }

        /// <summary>
        /// Adds SQL parameter values to the list passed in as an argument (appending),
        /// based on its current property values. This method is used by WriteToDatabase.
        /// Override this method if the default implementation which adds update parameters
        /// for all attributes should not be sufficient in a class.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            // One parameter per assignment in AddUpdateAssignments, using the same names. The
            // references have no parameter because they have no column.
            base.AddUpdateCommandParameters(parameters);
            // All attribute columns ...
            AddDbParameter(parameters, "Organisation", Organisation);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "EMailAdresseString", EMailAdresseString);
        }

        /// <summary>
        /// Takes the data of the given node to update this object.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            // Child elements are handled in document order. Names without a case, including
            // ErlaubteEMailAdressen and ErlaubteAnsprechpersonen, which WriteXml emits, are
            // ignored.
            base.UpdateFromXml(node);
            StartQuietMode();
            try
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    // InnerText of an empty element is an empty string, not null. The string
                    // properties therefore receive "" for an empty element.
                    string child = childNode.InnerText;
                    string? loidAttribute = childNode.Attributes?["Loid"]?.Value;
                    switch (childNode.Name)
                    {
                        case nameof(Loid):
                            // Empty text gives a null Loid. Text that is not a GUID makes the Guid
                            // constructor throw, and the finally block still ends quiet mode.
                            Loid = string.IsNullOrEmpty(child) ? null : new Guid(child);
                            // The write happens at the moment the Loid element is read. Elements
                            // that come before it are already applied, and elements after it are
                            // only set in memory by this loop.
                            WriteToDatabase(true);
                            break;
                        case nameof(Ansprechperson):
                            // A missing or empty Loid attribute yields null even when the element
                            // has display text. Otherwise the Loid is matched first, then the text
                            // against Anzeige. No match gives null.
                            this.Ansprechperson = string.IsNullOrEmpty(loidAttribute)
                                ? null
                                : ErlaubteAnsprechpersonen?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid))
                                  ?? ErlaubteAnsprechpersonen?.FirstOrDefault(x => Equals(x.Anzeige, child));
                            break;
                        case nameof(EMailAdresse):
                            // Resolved the same way as Ansprechperson, against
                            // ErlaubteEMailAdressen. Reading it may load and cache that list.
                            this.EMailAdresse = string.IsNullOrEmpty(loidAttribute)
                                ? null
                                : ErlaubteEMailAdressen?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid))
                                  ?? ErlaubteEMailAdressen?.FirstOrDefault(x => Equals(x.Anzeige, child));
                            break;
                        case nameof(Organisation):
                            this.Organisation = child;
                            break;
                        case nameof(Name):
                            Name = child;
                            break;
                        case nameof(EMailAdresseString):
                            EMailAdresseString = child;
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
        /// Writes this objects in XML format to the given writer.
        /// </summary>
        /// <param name="writer"></param>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            // The references are written by object. UpdateFromXml reads them back through the Loid
            // attribute, falling back to the element text.
            writer.WriteElement(nameof(Ansprechperson), this.Ansprechperson);
            writer.WriteElement(nameof(EMailAdresse), this.EMailAdresse);
            writer.WriteElement(nameof(Organisation), this.Organisation);
            writer.WriteElement(nameof(Name), Name);
            writer.WriteElement(nameof(EMailAdresseString), EMailAdresseString);
            // Reading ErlaubteEMailAdressen here triggers its lazy load if it has not been cached
            // yet. A null list is passed on as null.
            writer.WriteElement(nameof(ErlaubteEMailAdressen), ErlaubteEMailAdressen?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());
            writer.WriteElement(nameof(ErlaubteAnsprechpersonen), ErlaubteAnsprechpersonen?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());
        }

        /// <summary>
        /// Creates a data object that can be serialized to send to a client.
        /// </summary>
        public DataObjects.ParameterFürAnsprechpersonAuswahl ToDataObject()
        {
            var result = new DataObjects.ParameterFürAnsprechpersonAuswahl()
                {
                    Id = this.Id,
                    Loid = this.Loid,
                    CreatedOn = this.CreatedOn,
                    UpdatedOn = this.UpdatedOn,
                    SortKey = this.SortKey,
                };
            // The references travel only as their Loid. A reference without a Loid becomes null.
            result.Ansprechperson = this.Ansprechperson?.Loid;
            result.EMailAdresse = this.EMailAdresse?.Loid;
            result.Organisation = this.Organisation;
            result.Name = Name;
            result.EMailAdresseString = EMailAdresseString;
            // Entries without a Loid are dropped. For example, three allowed addresses where one
            // has no Loid give a list of two Guids. A null list stays null.
            result.ErlaubteEMailAdressen =
                ErlaubteEMailAdressen?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            result.ErlaubteAnsprechpersonen =
                ErlaubteAnsprechpersonen?.Where(x => x.Loid.HasValue).Select(x => x.Loid!.Value).ToList();
            return result;
        }

        /// <summary>
        /// Updates this data objects using values from a data object that can be deserialized on a client.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.ParameterFürAnsprechpersonAuswahl from)
        {
            // Note that primary keys also have setters although they must not be changed, because
            // the internal consistency of object relations is not maintained. The primary key
            // may only be set during deserialization or initialization.
            Loid = from.Loid;
            // Id and SortKey are not taken from the data object, and the allowed lists are not
            // read back. The references are looked up again by Loid.
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            this.Ansprechperson = Charis.Objects.Abstract.Object.ObjectByLoid<Ansprechperson>(from.Ansprechperson);
            this.EMailAdresse = Charis.Objects.Abstract.Object.ObjectByLoid<EMailAdresse>(from.EMailAdresse);
            this.Organisation = from.Organisation;
            Name = from.Name;
            EMailAdresseString = from.EMailAdresseString;
        }
        /// <summary>
        /// Name of this entity in user interface (e.g. plural in German)
        /// </summary>
        public override string EntityName { get { return "Parameter für Ansprechperson auswahl"; } }

        /// <summary>
        /// Returns the column names prefixed with the given table alias as comma separated string.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x", each name in ColumnNames becomes x.[Id], x.[Loid] and so on, joined
            // by commas. The reference properties contribute no columns.
            return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
        }

        /// <summary>
        /// Provides a map from primary key id to a string representation of an object
        /// which can then be used in a select dialog. Note that the string representation
        /// of the selected id is not included and must be added by the caller. The string
        /// representation may be updated before use, since it may be outdated due to
        /// changes of associated properties.
        /// </summary>
        /// <returns></returns>
        public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
        {
            // A target that is not a Charis object gives a null id. When inverseAttributeName is
            // null or empty, all objects are returned and the target is ignored.
            int? inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
            // Objects without an Id are left out. Each key combines ToString with the technical id
            // so that objects with equal text get distinct keys. ToDictionary throws on any
            // duplicate key that remains.
            var result = (string.IsNullOrEmpty(inverseAttributeName)
                    ? AllObjects<ParameterFürAnsprechpersonAuswahl>()
                    : ObjectsByValue<ParameterFürAnsprechpersonAuswahl>(inverseAttributeName!, inverseAttributeTargetId))
                .Where(x => x.Id.HasValue)
                .ToDictionary(
                    x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id.GetValueOrDefault()
                );
            return result;
        }

        /// <summary>
        /// DB column names in order of appearance, yet without columns for OrderProperty.
        /// </summary>
        public static readonly string[] ColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Name", "EMailAdresseString" };
        /// <summary>
        /// DB column names in order of appearance, starting with declaration, then add-on columns, then columns for OrderProperty.
        /// </summary>
        public static readonly string[] AllColumnNames = new[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Organisation", "Name", "EMailAdresseString" };

        /// <summary>
        /// Name of composite properties which are associated to single object which is the DB column.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = Array.Empty<string>();

        /// <summary>
        /// Name of an attribute which provides a unique identifying value within its class.
        /// May be an empty string if not applicable.
        /// </summary>
        public static readonly string IdentifyingAttributeName = "";

        /// <summary>
        /// Creates a new object and returns it.
        /// </summary>
        public static ParameterFürAnsprechpersonAuswahl NewObject()
        {
            return Charis.Objects.Abstract.Object.NewObject<ParameterFürAnsprechpersonAuswahl>();
        }

        /// <summary>
        /// Returns all instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// If the column name is null, then all instances are returned and the value is ignored.
        /// </summary>
        public static IList<ParameterFürAnsprechpersonAuswahl> AllObjects(DatabaseSettings? settings = null)
        {
            return AllObjects<ParameterFürAnsprechpersonAuswahl>(settings);
        }

        public static IList<ParameterFürAnsprechpersonAuswahl> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
            // Returns at most 10 rows, ordered by UpdatedOn and then Id, so a caller can pass the
            // last UpdatedOn and Id seen as knownUpTo and knownUpToId to get the next batch. The
            // "1=1" lets each fragment in additionalConditions begin with "and". additionalJoins
            // and additionalConditions are inserted as they are and must be valid SQL for this
            // position.
            var sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
            // The statement is built here in full, so the DatabaseSettings overloads are not
            // involved.
            return Charis.Objects.Abstract.Object.ObjectsUsingSql<ParameterFürAnsprechpersonAuswahl>(sql);
        }

        /// <summary>
        /// Returns an instance of ParameterFürAnsprechpersonAuswahl with the given id.
        /// </summary>
        public static ParameterFürAnsprechpersonAuswahl? ObjectById(int? id, DatabaseSettings? settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectById<ParameterFürAnsprechpersonAuswahl>(id, settings);
        }

        /// <summary>
        /// Returns an instance of ParameterFürAnsprechpersonAuswahl with the given loid.
        /// </summary>
        public static ParameterFürAnsprechpersonAuswahl? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
        {
            return Charis.Objects.Abstract.Object.ObjectByLoid<ParameterFürAnsprechpersonAuswahl>(loid, settings);
        }

        /// <summary>
        /// Gibt im Falle einer Lazy Replication das Objekt mit der Id 0 zurück oder
        /// ein neues Objekt, falls es ein solches nicht gibt.
        /// </summary>
        public static ParameterFürAnsprechpersonAuswahl OwnObject()
        {
            // The comment above describes the lookup by id 0 or the creation of a new object. The
            // body only delegates to the generic OwnObject.
            return Charis.Objects.Abstract.Object.OwnObject<ParameterFürAnsprechpersonAuswahl>();
        }

        /// <summary>
        /// Returns all instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// If the column name is null, then all instances are returned and the value is ignored.
        /// </summary>
        public static IList<ParameterFürAnsprechpersonAuswahl> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<ParameterFürAnsprechpersonAuswahl>(columnName, value);
        }

        /// <summary>
        /// Returns all instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// If the column name is null, then all instances are returned and the value is ignored.
        /// </summary>
        public static IList<ParameterFürAnsprechpersonAuswahl> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<ParameterFürAnsprechpersonAuswahl>(columnName, value);
        }

        /// <summary>
        /// Returns all instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// If the column name is null, then all instances are returned and the value is ignored.
        /// </summary>
        public static IList<ParameterFürAnsprechpersonAuswahl> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<ParameterFürAnsprechpersonAuswahl>(columnName, value);
        }

        /// <summary>
        /// Returns all instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// If the column name is null, then all instances are returned and the value is ignored.
        /// </summary>
        public static IList<ParameterFürAnsprechpersonAuswahl> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<ParameterFürAnsprechpersonAuswahl>(columnName, value);
        }

        /// <summary>
        /// Returns all instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// If the column name is null, then all instances are returned and the value is ignored.
        /// </summary>
        public static IList<ParameterFürAnsprechpersonAuswahl> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<ParameterFürAnsprechpersonAuswahl>(columnName, value);
        }

        /// <summary>
        /// Returns all instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// If the column name is null, then all instances are returned and the value is ignored.
        /// </summary>
        public static IList<ParameterFürAnsprechpersonAuswahl> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<ParameterFürAnsprechpersonAuswahl>(columnName, value);
        }

        /// <summary>
        /// Returns all instances of ParameterFürAnsprechpersonAuswahl which satisfy the SQL condition.
        /// </summary>
        public static IList<ParameterFürAnsprechpersonAuswahl> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
        {
            return ObjectsUsingSql<ParameterFürAnsprechpersonAuswahl>(sql, settings);
        }

        /// <summary>
        /// Builds a SQL query to return instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// If the column name is null, then all instances are returned and the value is ignored.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string becomes null through the as cast before it reaches the
            // LikeCondition.
            return BuildSelectStatement(typeof(ParameterFürAnsprechpersonAuswahl), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds a SQL query to return instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// If the column name is null, then all instances are returned and the value is ignored.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value)
        {
            // Unlike the like variant, the value is passed to EqualCondition unchanged, whatever
            // its type.
            return BuildSelectStatement(typeof(ParameterFürAnsprechpersonAuswahl), new EqualCondition(new EqualColumn(columnName), value));
        }

        /// <summary>
        /// Builds a SQL query to return instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(ParameterFürAnsprechpersonAuswahl), condition, (OrderByColumn?)null);
        }

        /// <summary>
        /// Builds a SQL query to return instances of ParameterFürAnsprechpersonAuswahl which satisfy specified conditions.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(ParameterFürAnsprechpersonAuswahl), condition, orderByColumns);
        }

        /// <summary>
        /// Builds a SQL query to return instances of ParameterFürAnsprechpersonAuswahl which satisfy specified conditions.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A null orderByColumns is passed on as null rather than as an array containing null.
            return BuildSelectStatement(typeof(ParameterFürAnsprechpersonAuswahl), condition, orderByColumns == null ? null : new []{ orderByColumns}, name);
        }

        /// <summary>
        /// Builds a SQL query to return instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(ParameterFürAnsprechpersonAuswahl), condition, orderByColumns);
        }

        /// <summary>
        /// Builds a SQL query to return instances of ParameterFürAnsprechpersonAuswahl which satisfy some condition.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(ParameterFürAnsprechpersonAuswahl), condition, orderByColumns, tableNameInSql);
        }
    }
}
