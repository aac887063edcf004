/*
 * Holds one persistent Adresse row with four plain fields and one owned Anschrift, and supplies
 * the hooks the Object base class calls to load, save, delete, copy and serialise it. Each field
 * lives in a value holder (StringValue or ReferenceByIdValue), and the typed properties read and
 * write through these holders under lock(this). The Anschrift holder is built lazily on first
 * access, which fetches the Anschrift whose Adresse column equals this Id or creates a new one.
 * Saving passes the four columns through AddUpdateAssignments and AddUpdateCommandParameters, then
 * writes the Anschrift separately. The static members delegate to the generic base helpers with
 * Adresse as the type.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using System.Reflection;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.SqlHelper;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Verwendungskategorie = de.ixvivia.Share.Objects.Objects.Verwendungskategorie;

namespace de.ixvivia.Progress.Objects.Objects
{
    public abstract class AdresseBase : Object
    {
        /// <summary>
        /// Same literal as DbTableName and EntityName return; the three are separate literals, not
        /// linked to each other.
        /// </summary>
        public static readonly string TableName = "Adresse";

        /// <summary>
        /// Used by GetColumnNamesAsString; the first five entries are not declared in this class,
        /// the last four match the holders written in AddUpdateAssignments.
        /// </summary>
        public static readonly string[] ColumnNames = {
            "Id",
            "Loid",
            "CreatedOn",
            "UpdatedOn",
            "SortKey",
            "Ansprechperson",
            "Bemerkung",
            "Anzeige",
            "Kategorie"
        };

        public static readonly string[] AllColumnNames =
        {
            "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Ansprechperson", "Bemerkung", "Anzeige", "Kategorie"
        };

        /// <summary>
        /// Anschrift is not a column here; it is its own object pointing back through its Adresse
        /// column, as the lookups in v_Anschrift and UpdateFromXml show.
        /// </summary>
        public static readonly string[] CompositionPropertyNames =
        {
            "Anschrift"
        };
        public static readonly string IdentifyingAttributeName = "";

        public override string DbTableName { get { return "Adresse"; } }


        /// <summary>
        /// Counts this object as 1 plus what the Anschrift reports, e.g. an Anschrift reporting 1
        /// gives 2; reading Anschrift goes through v_Anschrift, so this may fetch or create it.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            var result = 1;
            result += Anschrift.GetCompositionObjectsCount();
            return result;
        }

        /// <summary>
        /// With a null source, Bemerkung, Anzeige and Kategorie become null and CopyAnschriftFrom
        /// receives null.
        /// </summary>
        public virtual void DeepCopyFrom(Adresse source, ProgressObserver progressObserver = null)
        {
            // The same observer is passed on to the Anschrift copy below.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // The finally makes sure StopQuietMode runs even if one of the assignments throws.
            StartQuietMode();
            try
            {
                Bemerkung = source?.Bemerkung;
                Anzeige = source?.Anzeige;
                Kategorie = source?.Kategorie;
            }
            finally
            {
                StopQuietMode();
            }

            // Runs after quiet mode has ended, so the Anschrift copy and its immediate database
            // write happen outside it.
            CopyAnschriftFrom(source?.Anschrift, progressObserver);
        }

        /// <summary>
        /// Copies into the existing or lazily created Anschrift instead of replacing it, points it
        /// back at this object and writes it at once; the as cast gives null when this instance is
        /// not an Adresse.
        /// </summary>
        public void CopyAnschriftFrom(Anschrift sourceComp, ProgressObserver progressObserver = null)
        {
            Anschrift.DeepCopyFrom(sourceComp, progressObserver);
            Anschrift.Adresse = this as Adresse;
            Anschrift.WriteToDatabase(true);
        }

        public override void DeepLoad()
        {
            // Taken before base.DeepLoad so the logged duration covers the whole load, and the
            // finally logs it even when loading throws.
            var t0 = DateTime.Now;
            base.DeepLoad();
            StartQuietMode();
            try
            {
                if (Id == null){}
                if (Loid == null){}
                if (CreatedOn == null){}
                if (UpdatedOn == null){}
                if (SortKey == null){}
                if (Ansprechperson == null){}
                if (Bemerkung == null){}
                if (Anzeige == null){}
                if (Kategorie == null){}
                // Accessing Anschrift may first fetch or create it through v_Anschrift before it
                // is loaded.
                Anschrift.DeepLoad();
            }
            finally
            {
                StopQuietMode();
                Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), t0, ToString());
            }
        }

        /// <summary>
        /// Each holder gets this owner and its column name; the Anschrift holder is not built here
        /// but on first read of v_Anschrift.
        /// </summary>
        protected AdresseBase()
        {
            v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson");
            v_Bemerkung = new StringValue(this, "Bemerkung");
            v_Anzeige = new StringValue(this, "Anzeige");
            v_Kategorie = new ReferenceByIdValue<Verwendungskategorie>(this, "Kategorie");
        }


        public Ansprechperson Ansprechperson
        {
            get { return v_Ansprechperson._Value; }
            set 
            { 
                lock(this){
                    // Static object.Equals treats two nulls as equal, so setting the same
                    // reference, or null over null, leaves the holder untouched.
                    if(!Equals(v_Ansprechperson._Value, value))
                        v_Ansprechperson._Value = value;
                }
            }
        }
        public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }
        
        public Anschrift Anschrift
        {
            get { return v_Anschrift._Value; }
        }
        /// <summary>
        /// Stays null until v_Anschrift is first read; IsAmended relies on this to skip an
        /// Anschrift that was never touched.
        /// </summary>
        private ReferenceByIdValue<Anschrift> anschrift;
        public ReferenceByIdValue<Anschrift> v_Anschrift
        {
            get
            {
                if (anschrift == null)
                {
                    anschrift = new ReferenceByIdValue<Anschrift>(this, "Anschrift");
                    // Uses what ObjectByValueDeleteOthers returns for Adresse equal to this Id,
                    // and only when that is null creates a new composition; the result is assigned
                    // quietly.
                    var a = ObjectByValueDeleteOthers<Anschrift>("Adresse", Id) ?? NewComposition<Anschrift>("Adresse");
                    anschrift.AssignValueQuietly(a);
                }
            
                // Runs on every access, not only the first, so each read of Anschrift calls
                // AssureUptoDate on the held value.
                anschrift._Value?.AssureUptoDate();
                return anschrift;
            }
        }
        
        public string Bemerkung
        {
            get { return v_Bemerkung._Value; }
            set 
            { 
                lock(this){
                    // Unlike the reference setters, strings are assigned without a prior equality
                    // check.
                    v_Bemerkung._Value = value;
                }
            }
        }
        public StringValue v_Bemerkung { get; }
        
        public string Anzeige
        {
            get { return v_Anzeige._Value; }
            set 
            { 
                lock(this){
                    v_Anzeige._Value = value;
                }
            }
        }
        public StringValue v_Anzeige { get; }
        
        public Verwendungskategorie Kategorie
        {
            get { return v_Kategorie._Value; }
            set 
            { 
                lock(this){
                    if(!Equals(v_Kategorie._Value, value))
                        v_Kategorie._Value = value;
                }
            }
        }
        public ReferenceByIdValue<Verwendungskategorie> v_Kategorie { get; }

        public override void OnAmended()
        {
            base.OnAmended();
            // Passes the amendment on to the referenced Ansprechperson when one is set.
            Ansprechperson?.OnAmended();
        }

        /// <summary>
        /// Checks base first, then each holder, stopping at the first true.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended())
                return true;
            
            if (v_Ansprechperson.IsAmended())
                return true;
            if (v_Bemerkung.IsAmended())
                return true;
            if (v_Anzeige.IsAmended())
                return true;
            if (v_Kategorie.IsAmended())
                return true;
            // Reads the backing field, not Anschrift, so checking amendment never fetches or
            // creates the Anschrift.
            if (anschrift?._Value?.IsAmended() == true)
                return true;

            return false;
        }
        
        public override void ReinitValues()
        {
            // Only the four holders made in the constructor are reinitialised; the lazily built
            // Anschrift holder is left as is.
            base.ReinitValues();

            v_Ansprechperson.Reinit();
            v_Bemerkung.Reinit();
            v_Anzeige.Reinit();
            v_Kategorie.Reinit();
        }

        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }

        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions();
            // Reading Anschrift goes through v_Anschrift, so a missing one is created before this
            // write; it passes false, while CopyAnschriftFrom and UpdateFromXml pass true.
            Anschrift?.WriteToDatabase(false);
        }

        protected override void DeleteCompositions()
        {
            base.DeleteCompositions();
            // Also goes through v_Anschrift, so the Anschrift is fetched (or created) before being
            // deleted.
            Anschrift?.DeleteInDatabase();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            Ansprechperson?.Refresh();
        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            // Only keys present in the dictionary are applied, so a partial row leaves the other
            // fields as they are.
            base.UpdateObjectFromPersistentValues(value);
            
            if (value.ContainsKey("Ansprechperson")) v_Ansprechperson.AssignValueQuietly(value["Ansprechperson"], "Ansprechperson");
            if (value.ContainsKey("Bemerkung")) v_Bemerkung.AssignValueQuietly(value["Bemerkung"], "Bemerkung");
            if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
            if (value.ContainsKey("Kategorie")) v_Kategorie.AssignValueQuietly(value["Kategorie"], "Kategorie");
        }

        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // These four names must match the parameters added in AddUpdateCommandParameters, one
            // for one.
            AddUpdateAssignment(assignments, "Ansprechperson");
            AddUpdateAssignment(assignments, "Bemerkung");
            AddUpdateAssignment(assignments, "Anzeige");
            AddUpdateAssignment(assignments, "Kategorie");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // References are written as the holder's Id, strings as their value.
            AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
            AddDbParameter(parameters, "Bemerkung", Bemerkung);
            AddDbParameter(parameters, "Anzeige", Anzeige);
            AddDbParameter(parameters, "Kategorie", v_Kategorie.Id);
        }

        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Children are matched by name, so order does not matter and unknown elements are
            // ignored.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var value = childNode.InnerText;
                // For references the Loid attribute decides: absent or empty clears the reference,
                // otherwise the object with that Loid is used; a Loid that is not a GUID makes
                // Guid.Parse throw.
                var loid = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Ansprechperson":
                        // Falls back to matching the element text against Anzeige; e.g. Loid empty
                        // with text present still sets null, while a Loid with no match tries the
                        // text.
                        Ansprechperson = (!string.IsNullOrEmpty(loid)
                                              ? ObjectByValue<Ansprechperson>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Ansprechperson>("Anzeige", value)
                                              : null);
                        break;
                    case "Anschrift":
                        // The element updates the existing Anschrift of this Adresse, or a new
                        // one if none exists. The result is saved at once with its owner set.
                        var anschrift = ObjectByValue<Anschrift>("Adresse", Id) ?? NewComposition<Anschrift>("Adresse");
                        anschrift.UpdateFromXml(childNode);
                        anschrift.Adresse = this as Adresse;
                        anschrift.WriteToDatabase(true);
                        break;
                    case "Bemerkung":
                        Bemerkung = value;
                        break;
                    case "Anzeige":
                        Anzeige = value;
                        break;
                    case "Kategorie":
                        // Same rule as Ansprechperson, but the text fallback matches Bezeichnung.
                        Kategorie = (!string.IsNullOrEmpty(loid)
                                         ? ObjectByValue<Verwendungskategorie>("Loid", Guid.Parse(loid)) ?? ObjectByValue<Verwendungskategorie>("Bezeichnung", value)
                                         : null);
                        break;
                }
            }
        }

        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            XmlWriterExtension.WriteElement(writer, "Ansprechperson", Ansprechperson);
            // Anschrift is included as a nested element, the other fields as single values;
            // reading it may create it via v_Anschrift.
            XmlWriterExtension.IncludeElement(writer, "Anschrift", Anschrift);

            XmlWriterExtension.WriteElement(writer, "Bemerkung", Bemerkung);
            XmlWriterExtension.WriteElement(writer, "Anzeige", Anzeige);
            XmlWriterExtension.WriteElement(writer, "Kategorie", Kategorie);
        }



        public override string EntityName { get { return "Adresse"; } }

        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix a, each name becomes a.Id, a.Loid and so on, joined by
            // ToCommaSeparatedString.
            return ColumnNames.Select(name => prefix + "." + name).ToCommaSeparatedString();
        }

        public static Adresse NewObject() { return NewObject<Adresse>(); }

        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A null or non-Object target gives a null Id, so the lookup then runs against null.
            var targetId = (inverseAttributeTarget as Object)?.Id;
            // Without an inverse name, all Adresse objects are taken, otherwise those whose column
            // matches targetId; objects without Id are dropped, and each key joins ToString with
            // the technical Id so equal texts stay apart, while ToDictionary throws on a repeated
            // key.
            return
                (string.IsNullOrEmpty(inverseAttributeName)
                     ? AllObjects<Adresse>()
                     : ObjectsByValue<Adresse>(inverseAttributeName, targetId)).Where(x => x.Id != null).
                                                                                             ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => (int)x.Id);
        }
        public static IList<Adresse> AllObjects(DatabaseSettings settings = null) { return AllObjects<Adresse>(settings); }
        public static Adresse ObjectById(int? id, DatabaseSettings settings = null) { return ObjectById<Adresse>(id, settings); }
        public static Adresse ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return ObjectByLoid<Adresse>(loid, settings); }
        public static Adresse OwnObject() { return OwnObject<Adresse>(); }

        public static IList<Adresse> ObjectsByValue(string columnName, bool? value) { return ObjectsByValue<Adresse>(columnName, value); }
        public static IList<Adresse> ObjectsByValue(string columnName, Guid? value) { return ObjectsByValue<Adresse>(columnName, value); }
        public static IList<Adresse> ObjectsByValue(string columnName, DateTime? value) { return ObjectsByValue<Adresse>(columnName, value); }
        public static IList<Adresse> ObjectsByValue(string columnName, int? value) { return ObjectsByValue<Adresse>(columnName, value); }
        public static IList<Adresse> ObjectsByValue(string columnName, decimal? value) { return ObjectsByValue<Adresse>(columnName, value); }
        public static IList<Adresse> ObjectsByValue(string columnName, string value) { return ObjectsByValue<Adresse>(columnName, value); }
        public static IList<Adresse> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return ObjectsUsingSql<Adresse>(sql, settings); }

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // A value that is not a string reaches LikeCondition as null.
            return BuildSelectStatement(typeof(Adresse), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Adresse), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Adresse), condition, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Adresse), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in a one-element array, and null stays null.
            return BuildSelectStatement(typeof(Adresse), condition, orderByColumns is null ? null : new[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Adresse), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Adresse), condition, orderByColumns, tableNameInSql);
        }
    }
}
