/*
 * Persists an organisation and its contacts. Each of its eight own columns lives in a typed value
 * object created in the constructor, and the public properties read and write through that object.
 * Contacts (Ansprechperson) are loaded lazily by Organisation id into a cached list, which
 * RefreshDynamicValues and DeepCopyFrom reset to null. The same column names recur in amendment
 * checks, reinit, row loading, update SQL, XML import and export, and ColumnNames, so a new column
 * has to be added in each of these places. The static members forward to generic base-class
 * queries with the type fixed to Organisation.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Progress.Objects.Objects
{
    public abstract class OrganisationBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// Cache behind Ansprechpersonen. Null means not loaded or invalidated, and the next read
        /// of the property queries the database again.
        /// </summary>
        private IList<Ansprechperson> ansprechpersonen;
        public override string DbTableName => Organisation.TableName;

        public override string ToString()
        {
            // Anzeige is also the text that DeepCopyFrom reports to the progress observer and the
            // first part of the KeyIdMap keys.
            return ( Anzeige == null ) ? base.ToString() : Anzeige.ToString();
        }

        /// <summary>
        /// These five grid actions forward to the admin with the list name "Ansprechpersonen" and
        /// all return null.
        /// </summary>
        public virtual string AnsprechpersonAusAnsprechpersonenÖffnen(IObjectAdministration admin)
        {
            admin.ActivateSelectedRow("Ansprechpersonen");
            return null;
        }

        public virtual string AnsprechpersonInAnsprechpersonenAnlegen(IObjectAdministration admin)
        {
            admin.AddRow("Ansprechpersonen", true);
            return null;
        }

        public virtual string AnsprechpersonAusAnsprechpersonenLöschen(IObjectAdministration admin)
        {
            admin.DeleteSelectedRow("Ansprechpersonen");
            return null;
        }

        public virtual string AnsprechpersonAusAnsprechpersonenNachOben(IObjectAdministration admin)
        {
            admin.MoveUpSelectedRow("Ansprechpersonen");
            return null;
        }

        public virtual string AnsprechpersonAusAnsprechpersonenNachUnten(IObjectAdministration admin)
        {
            admin.MoveDownSelectedRow("Ansprechpersonen");
            return null;
        }

        /// <summary>
        /// Counts this object plus each contact's own count, recursively. For example, two contacts
        /// that each report 1 give 3. Reading Ansprechpersonen loads the contacts if they are not
        /// cached.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var count = 1;
            count += Ansprechpersonen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
            return count;
        }

        /// <summary>
        /// Copies the scalar fields and then replaces the contacts. With a null source, the
        /// null-conditional reads below set every field here to null and no contacts are copied.
        /// </summary>
        public virtual void DeepCopyFrom(Organisation source, ProgressObserver progressObserver = null)
        {
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            try
            {
                // StartQuietMode is paired with StopQuietMode in finally, so the object does not
                // stay in quiet mode if the copy throws.
                StartQuietMode();
                Name = source?.Name;
                Kurzform = source?.Kurzform;
                Anzeige = source?.Anzeige;
                Anschrift = source?.Anschrift;
                EMailAdresse = source?.EMailAdresse;
                Telefonnummer = source?.Telefonnummer;
                Homepage = source?.Homepage;
                Domäne = source?.Domäne;
                // Existing contacts are deleted from the database before the copy. Without this
                // step, copying twice would leave duplicate contacts. The cached list is cleared
                // after the copy so the next access reloads it.
                DeleteAllAnsprechpersonen();
                CopyAnsprechpersonenFrom(source?.Ansprechpersonen, progressObserver);
                ansprechpersonen = null;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Deletes the database rows of the cached or freshly loaded contacts but keeps the cached
        /// list. Callers therefore reset ansprechpersonen afterwards, as DeepCopyFrom does.
        /// </summary>
        public void DeleteAllAnsprechpersonen()
        {
            if (Ansprechpersonen == null)
                return;
            foreach (var item in Ansprechpersonen)
            {
                item.DeleteInDatabase();
            }
        }

        /// <summary>
        /// Each source contact becomes a new composition that is deep-copied, linked to the current
        /// Id and written at once. The link takes whatever Id holds at that moment, so the
        /// organisation needs an Id first for the contacts to point at it.
        /// </summary>
        public void CopyAnsprechpersonenFrom(IList<Ansprechperson> sourceComps, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
        {
            if (sourceComps == null)
                return;
            foreach (var comp in sourceComps)
            {
                var newComp = NewComposition<Ansprechperson>("Organisation");
                newComp.DeepCopyFrom(comp, progressObserver);
                newComp.v_Organisation.Id = Id;
                newComp.WriteToDatabase(true);
            }
        }

        /// <summary>
        /// Loads the base first, then each contact recursively in quiet mode. The duration is
        /// logged in finally, so it is recorded even when loading throws.
        /// </summary>
        public override void DeepLoad()
        {
            var started = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if ( !Id.HasValue ) {}
                if ( !Loid.HasValue ) {}
                if ( !CreatedOn.HasValue ) {}
                if ( !UpdatedOn.HasValue ) {}
                if ( !SortKey.HasValue ) {}
                if ( Name == null ) {}
                if ( Kurzform == null ) {}
                if ( Anzeige == null ) {}
                if ( Anschrift == null ) {}
                if ( EMailAdresse == null ) {}
                if ( Telefonnummer == null ) {}
                if ( Homepage == null ) {}
                if ( Domäne == null ) {}
                foreach (var item in Ansprechpersonen)
                {
                    item.DeepLoad();
                }
            }
            finally
            {
                StopQuietMode();
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), started, ToString());
            }
        }

        /// <summary>
        /// The strings given to the value objects are the same keys used by
        /// UpdateObjectFromPersistentValues, AddUpdateAssignment and the XML element names.
        /// </summary>
        protected OrganisationBase()
        {
            v_Name = new StringValue(this, "Name");
            v_Kurzform = new StringValue(this, "Kurzform");
            v_Anzeige = new StringValue(this, "Anzeige");
            v_Anschrift = new ReferenceByIdValue<Anschrift>(this, "Anschrift", false);
            v_EMailAdresse = new EmailAddressValue(this, "EMailAdresse");
            v_Telefonnummer = new PhoneNumberValue(this, "Telefonnummer");
            v_Homepage = new UrlValue(this, "Homepage");
            v_Domäne = new StringValue(this, "Domäne");
        }

        /// <summary>
        /// The setters lock the instance so that writes to a value object are serialised. The
        /// getters read without taking the lock.
        /// </summary>
        public string Name
        {
            get => v_Name._Value;
            set
            {
                lock (this)
                {
                    v_Name._Value = value;
                }
            }
        }
        public StringValue v_Name { get; }


        public string Kurzform
        {
            get => v_Kurzform._Value;
            set
            {
                lock (this)
                {
                    v_Kurzform._Value = value;
                }
            }
        }
        public StringValue v_Kurzform { get; }


        public string Anzeige
        {
            get => v_Anzeige._Value;
            set
            {
                lock (this)
                {
                    v_Anzeige._Value = value;
                }
            }
        }
        public StringValue v_Anzeige { get; }


        public Anschrift Anschrift
        {
            get => v_Anschrift._Value;
            set
            {
                lock (this)
                {
                    // Anschrift is assigned only when it differs by Equals, so setting the same
                    // address again does not touch the value object.
                    if (!Equals(v_Anschrift._Value, value))
                        v_Anschrift._Value = value;
                }
            }
        }
        public ReferenceByIdValue<Anschrift> v_Anschrift { get; }


        public string EMailAdresse
        {
            get => v_EMailAdresse._Value;
            set
            {
                lock (this)
                {
                    v_EMailAdresse._Value = value;
                }
            }
        }
        public EmailAddressValue v_EMailAdresse { get; }


        public string Telefonnummer
        {
            get => v_Telefonnummer._Value;
            set
            {
                lock (this)
                {
                    v_Telefonnummer._Value = value;
                }
            }
        }
        public PhoneNumberValue v_Telefonnummer { get; }


        public string Homepage
        {
            get => v_Homepage._Value;
            set
            {
                lock (this)
                {
                    v_Homepage._Value = value;
                }
            }
        }
        public UrlValue v_Homepage { get; }


        public string Domäne
        {
            get => v_Domäne._Value;
            set
            {
                lock (this)
                {
                    v_Domäne._Value = value;
                }
            }
        }
        public StringValue v_Domäne { get; }

        /// <summary>
        /// Queries the contacts whose Organisation column equals Id, using this object's
        /// DbSettings, and caches the result. Every caller gets the same list instance until the
        /// cache is reset.
        /// </summary>
        public IList<Ansprechperson> Ansprechpersonen => ansprechpersonen ?? (ansprechpersonen = ObjectsByValue<Ansprechperson>("Organisation", Id, DbSettings));

        public override void OnAmended()
        {
            base.OnAmended();
        }

        /// <summary>
        /// Returns at the first amended value. This override checks no contacts, so a change made
        /// only inside a contact does not show here.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
                return true;
            if ( v_Name.IsAmended() )
                return true;
            if ( v_Kurzform.IsAmended() )
                return true;
            if ( v_Anzeige.IsAmended() )
                return true;
            if ( v_Anschrift.IsAmended() )
                return true;
            if ( v_EMailAdresse.IsAmended() )
                return true;
            if ( v_Telefonnummer.IsAmended() )
                return true;
            if ( v_Homepage.IsAmended() )
                return true;
            if ( v_Domäne.IsAmended() )
                return true;
            return false;
        }

        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Name.Reinit();
            v_Kurzform.Reinit();
            v_Anzeige.Reinit();
            v_Anschrift.Reinit();
            v_EMailAdresse.Reinit();
            v_Telefonnummer.Reinit();
            v_Homepage.Reinit();
            v_Domäne.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
        }

        /// <summary>
        /// Removes the contact rows along with the organisation's compositions, working from the
        /// cached list or loading it first.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            if (Ansprechpersonen != null)
            {
                foreach (var comp in Ansprechpersonen)
                    comp.DeleteInDatabase();
            }
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Dropping the cache makes the next Ansprechpersonen read reload from the database.
            ansprechpersonen = null;
        }

        /// <summary>
        /// Only keys present in the dictionary are assigned, so a partial row leaves the other
        /// values unchanged. The values are set on the value objects directly rather than through
        /// the locking property setters.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if ( value.ContainsKey("Name") ) v_Name.AssignValueQuietly(value["Name"], "Name");
            if ( value.ContainsKey("Kurzform") ) v_Kurzform.AssignValueQuietly(value["Kurzform"], "Kurzform");
            if ( value.ContainsKey("Anzeige") ) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
            if ( value.ContainsKey("Anschrift") ) v_Anschrift.AssignValueQuietly(value["Anschrift"], "Anschrift");
            if ( value.ContainsKey("EMailAdresse") ) v_EMailAdresse.AssignValueQuietly(value["EMailAdresse"], "EMailAdresse");
            if ( value.ContainsKey("Telefonnummer") ) v_Telefonnummer.AssignValueQuietly(value["Telefonnummer"], "Telefonnummer");
            if ( value.ContainsKey("Homepage") ) v_Homepage.AssignValueQuietly(value["Homepage"], "Homepage");
            if ( value.ContainsKey("Domäne") ) v_Domäne.AssignValueQuietly(value["Domäne"], "Domäne");
        }

        /// <summary>
        /// These column names pair with the parameters added in AddUpdateCommandParameters, so the
        /// two lists have to stay in step.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "Kurzform");
            AddUpdateAssignment(assignments, "Anzeige");
            AddUpdateAssignment(assignments, "Anschrift");
            AddUpdateAssignment(assignments, "EMailAdresse");
            AddUpdateAssignment(assignments, "Telefonnummer");
            AddUpdateAssignment(assignments, "Homepage");
            AddUpdateAssignment(assignments, "Domäne");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "Kurzform", Kurzform);
            AddDbParameter(parameters, "Anzeige", Anzeige);
            // Anschrift is stored through the id that its value object holds, not through the
            // referenced object.
            AddDbParameter(parameters, "Anschrift", v_Anschrift.Id);
            AddDbParameter(parameters, "EMailAdresse", EMailAdresse);
            AddDbParameter(parameters, "Telefonnummer", Telefonnummer);
            AddDbParameter(parameters, "Homepage", Homepage);
            AddDbParameter(parameters, "Domäne", Domäne);
        }

        /// <summary>
        /// Child elements are matched by name, and unknown names are ignored. Scalar columns take
        /// the inner text, so an empty element yields an empty string rather than null.
        /// </summary>
        public override void UpdateFromXml(System.Xml.XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach ( System.Xml.XmlNode child in node.ChildNodes )
            {
                var value = child.InnerText;
                var loid = child.Attributes?["Loid"]?.Value;
                switch ( child.Name )
                {
                    case "Name" : Name = value; break;
                    case "Kurzform" : Kurzform = value; break;
                    case "Anzeige" : Anzeige = value; break;
                    // With a Loid attribute, the address is looked up by Loid and then by its text
                    // in AsString. Without one it becomes null, even when the element has text.
                    case "Anschrift" : Anschrift = !string.IsNullOrEmpty(loid) ? ObjectByValue<Anschrift>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Anschrift>("AsString", value) : null; break;
                    case "EMailAdresse" : EMailAdresse = value; break;
                    case "Telefonnummer" : Telefonnummer = value; break;
                    case "Homepage" : Homepage = value; break;
                    case "Domäne" : Domäne = value; break;
                    case "Ansprechpersonen":
                        // Every stored contact starts out marked for deletion. Each contact
                        // matched from the XML is removed from the list, and the rest are deleted
                        // after the loop. For example, three stored contacts with XML naming two
                        // of them by Loid leaves one deleted.
                        var toDelete = Ansprechpersonen.Cast<Object>().ToList();
                        foreach ( System.Xml.XmlNode childComp in child.ChildNodes )
                        {
                            var loidComp = childComp.GetChildNodeValue("Loid");
                            var anzeige = childComp.GetChildNodeValue("Anzeige");
                            // Matches by Loid first, then by Anzeige, and otherwise creates a new
                            // contact. A missing Loid element skips the match by Loid; a malformed
                            // one makes Guid.Parse throw before the fallbacks run.
                            var comp = (string.IsNullOrEmpty(loidComp) ? null : CompositionByValue<Ansprechperson>("Organisation", "Loid", Guid.Parse(loidComp))) ??
                                       CompositionByValue<Ansprechperson>("Organisation", "Anzeige", anzeige) ??
                                       NewComposition<Ansprechperson>("Organisation");
                            toDelete.Remove(comp);
                            comp.UpdateFromXml(childComp);
                            // The link to this organisation is set before the write, so a newly
                            // created contact is stored with it.
                            comp.v_Organisation.Id = Id;
                            comp.WriteToDatabase(true);
                        }
                        foreach ( var comp in toDelete )
                            comp.DeleteInDatabase();
                        break;
                }
            }
        }

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("Name", Name);
            writer.WriteElement("Kurzform", Kurzform);
            writer.WriteElement("Anzeige", Anzeige);
            writer.WriteElement("Anschrift", Anschrift);
            writer.WriteElement("EMailAdresse", EMailAdresse);
            writer.WriteElement("Telefonnummer", Telefonnummer);
            writer.WriteElement("Homepage", Homepage);
            writer.WriteElement("Domäne", Domäne);
            // Contacts are cast to the base Object type so IncludeElement receives them as an
            // array. A null list passes null.
            writer.IncludeElement("Ansprechpersonen", Ansprechpersonen?.Select(x => (Object)x).ToArray());
        }

        public override string EntityName => "Organisation";
        public static readonly string TableName = "Organisation";
        /// <summary>
        /// ColumnNames and AllColumnNames list the same thirteen columns here.
        /// GetColumnNamesAsString reads only ColumnNames.
        /// </summary>
        public static readonly string[] ColumnNames = { "Id","Loid","CreatedOn","UpdatedOn","SortKey","Name","Kurzform","Anzeige","Anschrift","EMailAdresse","Telefonnummer","Homepage","Domäne" };
        public static readonly string[] AllColumnNames = { "Id","Loid","CreatedOn","UpdatedOn","SortKey","Name","Kurzform","Anzeige","Anschrift","EMailAdresse","Telefonnummer","Homepage","Domäne" };
        public static readonly string[] CompositionPropertyNames = { "Ansprechpersonen" };
        public static readonly string IdentifyingAttributeName = "Anzeige";
        public static string GetColumnNamesAsString(string prefix)
        {
            // Prefixes each column and joins the results: prefix "o" gives "o.Id", "o.Loid", and
            // so on up to "o.Domäne".
            return ColumnNames.Select((string name) => prefix + "." + name).ToCommaSeparatedString();
        }
        public static Organisation NewObject()
        {
            return NewObject<Organisation>();
        }

        /// <summary>
        /// Without an inverse attribute name, all organisations are taken. Otherwise only those
        /// whose column matches the target's Id are taken, and a target that is not an Object
        /// matches a null id. Objects without an Id are dropped, and ToDictionary throws if two
        /// keys come out equal.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            // Each key joins ToString with v_Id.ToTechnicalString(), so two organisations with the
            // same Anzeige can still differ by the id part.
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Organisation>() : ObjectsByValue<Organisation>(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        public static IList<Organisation> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Organisation>(settings);
        }

        public static Organisation ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Organisation>(id, settings);
        }

        public static Organisation ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Organisation>(loid, settings);
        }

        public static Organisation OwnObject()
        {
            return OwnObject<Organisation>();
        }

        public static IList<Organisation> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Organisation>(columnName, value);
        }

        public static IList<Organisation> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Organisation>(sql, settings);
        }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The as cast turns a non-string value into null before the LIKE condition is built.
            return BuildSelectStatement(typeof(Organisation), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Organisation), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Organisation), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array. Null passes no ordering on.
            return BuildSelectStatement(typeof(Organisation), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Organisation), condition, orderByColumns, tableNameInSql);
        }

    }
}
