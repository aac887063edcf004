/*
 * Abstract base for a stored entity that links three Kommunikation references, an Organisation, an
 * Ansprechperson and an EMailAdresse. Each link lives in a ReferenceByIdValue wrapper built in the
 * constructor. The wrapper's name string is also the column name, the persistent-dictionary key
 * and the XML element name. Persistence overrides always call the base class first and then handle
 * the six wrappers in one fixed order: loading values, building UPDATE assignments with matching
 * parameters, and the amend and reinit checks. XML import resolves each link by its Loid attribute
 * with a text fallback, and Ansprechperson is matched only against a candidate list that
 * subclasses supply and that stays cached until RefreshDynamicValues. The static members forward
 * to the generic base queries, typed to Kommunikationspartner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Reflection;

using de.ixvivia.Share.Objects.Objects;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Share.Objects.Objects
{
    public abstract class KommunikationspartnerBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        #region überschriebene Eigenschaften und Methoden
        /// <summary>
        /// Comes from the static TableName, so instance-based persistence and the static SELECT
        /// builders use the same table.
        /// </summary>
        public override String DbTableName { get { return TableName; } }
        
        /// <summary>
        /// The count is fixed at one whatever the state. This matches the empty
        /// CompositionPropertyNames: this type owns no composition children of its own.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int result = 1;
            return result;
        }

        /// <summary>
        /// Copies only Organisation, Ansprechperson and EMailAdresse. The three Kommunikation links
        /// are not copied here, so the target keeps its current ones. With a null source, the
        /// null-conditional reads set all three copied properties to null instead of throwing.
        /// </summary>
        public virtual void DeepCopyFrom(Kommunikationspartner source, ProgressObserver progressObserver = null)
        {
            // The observer is advanced before any copying starts. Its message is the source's
            // ToString, or null when source is null.
            if ( progressObserver != null ) progressObserver.IncrementCountAndUpdateMessage( source?.ToString() );

            // The base part is copied before quiet mode begins, so only the assignments below run
            // inside the StartQuietMode/StopQuietMode bracket.
            base.DeepCopyFrom((de.ixvivia.Charis.Objects.Abstract.Object)source);
            StartQuietMode();
            try
            {
                Organisation = source?.Organisation;
                Ansprechperson = source?.Ansprechperson;
                EMailAdresse = source?.EMailAdresse;
            }
            finally
            {
                // Sits in finally so quiet mode is ended even if one of the assignments throws.
                // Otherwise the object would stay in quiet mode.
                StopQuietMode();
            }

        }

        /// <summary>
        /// Dieses Objekt so initialisieren, dass alle Eigenschaften 
        /// mit bestmöglichen Werten besetzt werden.
        /// </summary>
        public override void DeepLoad()
        {
            // Taken before base.DeepLoad, so the duration logged in the finally block covers the
            // base load plus the reads below.
            DateTime start = DateTime.Now;
            base.DeepLoad();
            this.StartQuietMode();
            try
            {
                // Reads every scalar and reference property once through its getter while quiet
                // mode is on. The local variables are not used after the reads.
                var id = this.Id;
                if( !id.HasValue ) {}
                var loid = this.Loid;
                if( !loid.HasValue ) {}
                var createdOn = this.CreatedOn;
                if( !createdOn.HasValue ) {}
                var updatedOn = this.UpdatedOn;
                if( !updatedOn.HasValue ) {}
                var sortKey = this.SortKey;
                if( !sortKey.HasValue ) {}
                var kommunikationspartner = this.Kommunikationspartner;
                if( kommunikationspartner == null ) {}
                var beobachter = this.Beobachter;
                if( beobachter == null ) {}
                var ersteller = this.Ersteller;
                if( ersteller == null ) {}
                var organisation = this.Organisation;
                if( organisation == null ) {}
                var ansprechperson = this.Ansprechperson;
                if( ansprechperson == null ) {}
                var eMailAdresse = this.EMailAdresse;
                if( eMailAdresse == null ) {}
            }
            finally
            {
                this.StopQuietMode();
                // Logged in finally, so a duration entry is written even when base.DeepLoad or a
                // getter throws. The object's ToString serves as context.
                de.ixvivia.Charis.Conf.Logging.LogDuration( MethodBase.GetCurrentMethod(), start, ToString() );
            }



        }
        #endregion

        #region Beziehung zu anderen Objekten

        // begin region Kommunikationspartner (Referenz auf ein Objekt, hier: Kommunikation)
        public Kommunikation Kommunikationspartner
        {
            get { return v_Kommunikationspartner._Value; }
            // Takes a lock on this instance and writes to the wrapper only when object.Equals
            // reports a change. Assigning an equal value, including null over null, leaves the
            // wrapper untouched. All six reference setters follow this pattern.
            set { lock (this) { if (!object.Equals( v_Kommunikationspartner._Value, value)) v_Kommunikationspartner._Value = value; } }
        }
        
        /// <summary>
        /// Get-only and set once in the constructor. The property above, the persistence code and
        /// the XML code all go through this wrapper. The update parameters use its Id rather than
        /// the object.
        /// </summary>
        public ReferenceByIdValue<Kommunikation> v_Kommunikationspartner { get; }
        
        // end of region

        // begin region Beobachter (Referenz auf ein Objekt, hier: Kommunikation)
        public Kommunikation Beobachter
        {
            get { return v_Beobachter._Value; }
            set { lock (this) { if (!object.Equals( v_Beobachter._Value, value)) v_Beobachter._Value = value; } }
        }
        
        public ReferenceByIdValue<Kommunikation> v_Beobachter { get; }
        
        // end of region

        // begin region Ersteller (Referenz auf ein Objekt, hier: Kommunikation)
        public Kommunikation Ersteller
        {
            get { return v_Ersteller._Value; }
            set { lock (this) { if (!object.Equals( v_Ersteller._Value, value)) v_Ersteller._Value = value; } }
        }
        
        public ReferenceByIdValue<Kommunikation> v_Ersteller { get; }
        
        // end of region

        // begin region Organisation (Referenz auf ein Objekt, hier: Organisation)
        public Organisation Organisation
        {
            get { return v_Organisation._Value; }
            set { lock (this) { if (!object.Equals( v_Organisation._Value, value)) v_Organisation._Value = value; } }
        }
        
        public ReferenceByIdValue<Organisation> v_Organisation { get; }
        
        // end of region

        // begin region Ansprechperson (Referenz auf ein Objekt, hier: Ansprechperson)
        protected IList<Ansprechperson> möglicheAnsprechpersonen;
        public IList<Ansprechperson> MöglicheAnsprechpersonen
        {
            // Loads the candidate list on first access and caches it in the protected field. If
            // GetMöglicheAnsprechpersonen returns null, nothing is cached and the next access
            // calls it again. RefreshDynamicValues clears the cache.
            get => möglicheAnsprechpersonen ?? (möglicheAnsprechpersonen = GetMöglicheAnsprechpersonen());
        }
        public Ansprechperson Ansprechperson
        {
            get { return v_Ansprechperson._Value; }
            set { lock (this) { if (!object.Equals( v_Ansprechperson._Value, value)) v_Ansprechperson._Value = value; } }
        }
        
        public ReferenceByIdValue<Ansprechperson> v_Ansprechperson { get; }

        /// <summary>
        /// Subclasses decide which Ansprechpersonen are selectable. UpdateFromXml resolves an
        /// Ansprechperson only within this list, and WriteXml exports it.
        /// </summary>
        public abstract IList<Ansprechperson> GetMöglicheAnsprechpersonen();
        
        // end of region

        // begin region EMailAdresse (Referenz auf ein Objekt, hier: EMailAdresse)
        public EMailAdresse EMailAdresse
        {
            get { return v_EMailAdresse._Value; }
            set { lock (this) { if (!object.Equals( v_EMailAdresse._Value, value)) v_EMailAdresse._Value = value; } }
        }
        
        public ReferenceByIdValue<EMailAdresse> v_EMailAdresse { get; }
        
        // end of region

        #endregion


        #region allgemeine Persistenzmethoden
        protected KommunikationspartnerBase()
        {
            // Each wrapper is bound to this object under a name that must match the strings used
            // in UpdateObjectFromPersistentValues, AddUpdateAssignments,
            // AddUpdateCommandParameters and ColumnNames. Renaming one without the others breaks
            // loading or saving of that column.
            v_Kommunikationspartner = new ReferenceByIdValue<Kommunikation>(this, "Kommunikationspartner", false);
            v_Beobachter = new ReferenceByIdValue<Kommunikation>(this, "Beobachter", false);
            v_Ersteller = new ReferenceByIdValue<Kommunikation>(this, "Ersteller", false);
            v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
            v_Ansprechperson = new ReferenceByIdValue<Ansprechperson>(this, "Ansprechperson", false);
            v_EMailAdresse = new ReferenceByIdValue<EMailAdresse>(this, "EMailAdresse", false);
        }


        #endregion

        /// <summary>
        /// Alle noch nicht geänderten paralogen Eigenschaften in den geänderten Zustand bringen.
        /// </summary>
        /// <remarks>
        /// Weil dieser Datensatz gerade gespeichert wird muss eine abhängige Eigenschaft als geändert 
        /// markiert werden, wenn die überwachte Eigenschaft geändert wurde.
        /// Beispiel: In Java würde man sonst statt dieser Methode schreiben
        /// <code>
        /// if (Telefonnummer != null) Telefonnummer.OnAmended();
        /// </code>
        /// </remarks>
        public override void OnAmended()
        {
            // Marks only the three Kommunikation references as amended, after the base.
            // Organisation, Ansprechperson and EMailAdresse are not passed on to. A null reference
            // is skipped.
            base.OnAmended();
            this.Kommunikationspartner?.OnAmended();
            Beobachter?.OnAmended();
            Ersteller?.OnAmended();
        }

        public override bool IsAmended()
        {
            // Short-circuits at the first amended part: the base first, then the six wrappers in
            // constructor order. It returns false only when none of them reports a change.
            if (base.IsAmended()) return true;
            if (v_Kommunikationspartner.IsAmended()) return true;
            if (v_Beobachter.IsAmended()) return true;
            if (v_Ersteller.IsAmended()) return true;
            if (v_Organisation.IsAmended()) return true;
            if (v_Ansprechperson.IsAmended()) return true;
            if (v_EMailAdresse.IsAmended()) return true;
            return false;
        }

        public override void ReinitValues()
        {
            // Resets the base values first, then each of the six wrappers. A new reference wrapper
            // must be added here too, or its state survives a reinit.
            base.ReinitValues();
            v_Kommunikationspartner.Reinit();
            v_Beobachter.Reinit();
            v_Ersteller.Reinit();
            v_Organisation.Reinit();
            v_Ansprechperson.Reinit();
            v_EMailAdresse.Reinit();
        }

        public override void ResetTransientValues()
        {
            // Adds nothing beyond the base, because this type declares no transient values of its
            // own.
            base.ResetTransientValues();
        }

        #region Persistenz

        // schreibt die Zustände aller zu diesem Objekt gehörenden Artifacts (bis auf die Kollektionen) in die Datenbank
        protected override void WriteSingleValueCompositions()
        {
            // Writes only what the base writes. This type has no single-value compositions, as the
            // empty CompositionPropertyNames shows.
            base.WriteSingleValueCompositions();


        }

        protected override void DeleteCompositions()
        {
            // Deletes only what the base deletes. The six references are links, not owned
            // children, so deleting this object does not delete them.
            base.DeleteCompositions();
        }

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            // Drops the cached candidate list so the next access to MöglicheAnsprechpersonen calls
            // GetMöglicheAnsprechpersonen again. The three Kommunikation references are then
            // refreshed, while a null reference is skipped.
            möglicheAnsprechpersonen = null;
            this.Kommunikationspartner?.Refresh();
            Beobachter?.Refresh();
            Ersteller?.Refresh();

        }

        protected override void UpdateObjectFromPersistentValues(IDictionary<String, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            // Only keys present in the dictionary are applied. A missing key leaves that wrapper's
            // current value as it is. Values are assigned quietly under the same name used as the
            // key.
            if (value.ContainsKey( "Kommunikationspartner" )) v_Kommunikationspartner.AssignValueQuietly( value["Kommunikationspartner"], "Kommunikationspartner" );
            if (value.ContainsKey( "Beobachter" )) v_Beobachter.AssignValueQuietly( value["Beobachter"], "Beobachter" );
            if (value.ContainsKey( "Ersteller" )) v_Ersteller.AssignValueQuietly( value["Ersteller"], "Ersteller" );
            if (value.ContainsKey( "Organisation" )) v_Organisation.AssignValueQuietly( value["Organisation"], "Organisation" );
            if (value.ContainsKey( "Ansprechperson" )) v_Ansprechperson.AssignValueQuietly( value["Ansprechperson"], "Ansprechperson" );
            if (value.ContainsKey( "EMailAdresse" )) v_EMailAdresse.AssignValueQuietly( value["EMailAdresse"], "EMailAdresse" );
        }

        protected override void AddUpdateAssignments(List<String> assignments)
        {
            base.AddUpdateAssignments(assignments);
            // Adds one assignment per reference column, after the base columns. The names and
            // their order must stay in step with AddUpdateCommandParameters below.
            AddUpdateAssignment(assignments, "Kommunikationspartner");
            AddUpdateAssignment(assignments, "Beobachter");
            AddUpdateAssignment(assignments, "Ersteller");
            AddUpdateAssignment(assignments, "Organisation");
            AddUpdateAssignment(assignments, "Ansprechperson");
            AddUpdateAssignment(assignments, "EMailAdresse");
        }

        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // Passes each wrapper's Id rather than the referenced object, so the UPDATE stores
            // foreign-key ids. The order matches the assignments added above.
            AddDbParameter(parameters, "Kommunikationspartner", v_Kommunikationspartner.Id);
            AddDbParameter(parameters, "Beobachter", v_Beobachter.Id);
            AddDbParameter(parameters, "Ersteller", v_Ersteller.Id);
            AddDbParameter(parameters, "Organisation", v_Organisation.Id);
            AddDbParameter(parameters, "Ansprechperson", v_Ansprechperson.Id);
            AddDbParameter(parameters, "EMailAdresse", v_EMailAdresse.Id);
        }
        #endregion Persistenz

        #region Xml-Schnittstelle

        /// <summary>
        /// Überträgt die im XmlNode vorliegenden Daten in's Objekt. 
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            // Child elements with names not listed in the switch are ignored. A reference whose
            // element is absent keeps its current value.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                string value = childNode.InnerText;
                // Null when the element has no Loid attribute. In that case the case below assigns
                // null, even if the element has inner text.
                string loidAttribute = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Kommunikationspartner":
                        // With a Loid, looks the object up by Loid first and falls back to a
                        // lookup by the element's text in the AsString column. An empty or missing
                        // Loid sets the property to null. A Loid that is not a valid Guid makes
                        // Guid.Parse throw FormatException.
                        Kommunikationspartner = !String.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Kommunikation>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Kommunikation>("AsString", value) : null;
                        break;
                    case "Beobachter":
                        Beobachter = !String.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Kommunikation>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Kommunikation>("AsString", value) : null;
                        break;
                    case "Ersteller":
                        Ersteller = !String.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Kommunikation>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Kommunikation>("AsString", value) : null;
                        break;
                    case "Organisation":
                        // Same scheme as the Kommunikation links, but the text fallback looks up
                        // the Anzeige column instead of AsString.
                        Organisation = !String.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Organisation>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Organisation>("Anzeige", value) : null;
                        break;
                    case "Ansprechperson":
                        // Searches only MöglicheAnsprechpersonen, which may trigger the subclass's
                        // GetMöglicheAnsprechpersonen on first use. The Guid is parsed again for
                        // each candidate tested. The fallback matches Anzeige against the element
                        // text. With a null list or no match, the result is null.
                        Ansprechperson = !String.IsNullOrEmpty(loidAttribute) ? MöglicheAnsprechpersonen?.FirstOrDefault(x => Guid.Parse(loidAttribute) == x.Loid) ?? MöglicheAnsprechpersonen?.FirstOrDefault(x => x.Anzeige == value) : null;
                        break;
                    case "EMailAdresse":
                        EMailAdresse = !String.IsNullOrEmpty(loidAttribute) ? ObjectByValue<EMailAdresse>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<EMailAdresse>("AsString", value) : null;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Schreibt den gesamten Objektbaum als XML mit dem angegebenen Writer.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            // Writes the base elements first, then one element per reference in a fixed order. The
            // candidate list sits between Organisation and Ansprechperson.
            base.WriteXml(writer);
            XmlWriterExtension.WriteElement(writer, "Kommunikationspartner", (de.ixvivia.Charis.Objects.Abstract.Object)Kommunikationspartner);
            XmlWriterExtension.WriteElement(writer, "Beobachter", (de.ixvivia.Charis.Objects.Abstract.Object)Beobachter);
            XmlWriterExtension.WriteElement(writer, "Ersteller", (de.ixvivia.Charis.Objects.Abstract.Object)Ersteller);
            XmlWriterExtension.WriteElement(writer, "Organisation", (de.ixvivia.Charis.Objects.Abstract.Object)Organisation);
            // Reading MöglicheAnsprechpersonen here may load the candidate list on first use. If
            // the list is null, the null-conditional passes null instead of an array.
            XmlWriterExtension.WriteElement(writer, "MöglicheAnsprechpersonen", (MöglicheAnsprechpersonen)?.Select( x => (de.ixvivia.Charis.Objects.Abstract.Object)x ).ToArray());
            XmlWriterExtension.WriteElement(writer, "Ansprechperson", (de.ixvivia.Charis.Objects.Abstract.Object)Ansprechperson);
            XmlWriterExtension.WriteElement(writer, "EMailAdresse", (de.ixvivia.Charis.Objects.Abstract.Object)EMailAdresse);
        }
        #endregion Xml-Schnittstelle

        /// <summary>
        /// Same string as TableName.
        /// </summary>
        public override string EntityName => "Kommunikationspartner";

        #region Klassenoperationen (C# static)

        // neues Objekt
        public static Kommunikationspartner NewObject() => NewObject<Kommunikationspartner>();

        /// <summary>
        /// Liefert ein Collection mit Objekten vom Typ Kommunikationspartner 
        /// unter ihrem synthetischen Schlüssel.
        /// </summary>
        /// 
        public static System.Collections.Generic.IDictionary<String, int> KeyIdMap(String inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // The Id is null when the target is null or not a persistent Object. Because the type
            // is int?, the int? overload of ObjectsByValue is chosen.
            int? _inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
            var allKommunikationspartner = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : (ObjectsByValue(inverseAttributeName, _inverseAttributeTargetId));
            // Objects without an Id are left out, so the fallback value 0 is never reached. The
            // key is the object's ToString, a space, and its technical Id string. Two objects
            // producing the same key make ToDictionary throw ArgumentException.
            return allKommunikationspartner
                  .Where(x => x.Id.HasValue)
                  .ToDictionary(
                    x => $"{x} {x.v_Id.ToTechnicalString()}",
                    x => x.Id ?? 0
                  );
        }
        
        /// <summary>
        /// When settings is null, the call still goes to the generic base query and passes the null
        /// along. The same holds for ObjectById and ObjectByLoid.
        /// </summary>
        public static System.Collections.Generic.IList<Kommunikationspartner> AllObjects(de.ixvivia.Charis.Conf.DatabaseSettings settings = null) => AllObjects<Kommunikationspartner>(settings);

        public static Kommunikationspartner ObjectById(int? id, de.ixvivia.Charis.Conf.DatabaseSettings settings = null) => ObjectById<Kommunikationspartner>(id, settings);

        public static Kommunikationspartner ObjectByLoid(Guid? loid, de.ixvivia.Charis.Conf.DatabaseSettings settings = null) => ObjectByLoid<Kommunikationspartner>(loid, settings);

        /// <summary>
        /// Liefert das Objekt, das durch den aktuellen Benutzer editiert wird.
        /// </summary>
        /// 
        public static Kommunikationspartner OwnObject() => OwnObject<Kommunikationspartner>();

        #region ObjectsByValue(columnName, value)
        /// <summary>
        /// One overload per nullable value type lets callers with a typed value bind statically.
        /// KeyIdMap relies on the int? version for foreign-key columns.
        /// </summary>
        public static IList<Kommunikationspartner> ObjectsByValue(String columnName, bool? value) => ObjectsByValue<Kommunikationspartner>(columnName, value);
        public static IList<Kommunikationspartner> ObjectsByValue(String columnName, Guid? value) => ObjectsByValue<Kommunikationspartner>(columnName, value);
        public static IList<Kommunikationspartner> ObjectsByValue(String columnName, DateTime? value) => ObjectsByValue<Kommunikationspartner>(columnName, value);
        public static IList<Kommunikationspartner> ObjectsByValue(String columnName, int? value) => ObjectsByValue<Kommunikationspartner>(columnName, value);
        public static IList<Kommunikationspartner> ObjectsByValue(String columnName, decimal? value) => ObjectsByValue<Kommunikationspartner>(columnName, value);
        public static IList<Kommunikationspartner> ObjectsByValue(String columnName, string value) => ObjectsByValue<Kommunikationspartner>(columnName, value);
        #endregion

        /// <summary>
        /// Liefert alle Objekte, die die im Statement angegebenen Bedingungen erfüllen.
        ///
        /// Beispiel:
        /// <code>
        /// Student.ObjectsUsingSql("SELECT DISTINCT [Student].*, [Vorname] + ' ' + [Name] AS [$SortKey$] FROM [Student] WHERE [Name] LIKE " + "Peter".AsSqlFragment() + " ORDER BY [$SortKey$]")
        /// </code>
        /// 
        /// "SELECT DISTINCT" ist garantiert, d.h. es werden gleiche Objekte in dieser Abfrage höchstens einmal vorkommen.
        /// ORDER BY-Ausdrücke in der Parameter-Abfrage sind immer Alias-Bezeichner ohne die Spaltennamen eckig zu klammern. (<b>[</b>$SortKey$<b>]</b>)
        /// 
        /// </summary>
        /// <param name="sql">Eine paramtrisierte Select-Abfrage</param>
        public static IList<Kommunikationspartner> ObjectsUsingSql(string sql, de.ixvivia.Charis.Conf.DatabaseSettings settings = null) => ObjectsUsingSql<Kommunikationspartner>(sql, settings);
        #endregion

        #region Generierung von SELECT-Statement strings
        // Plain-Jane-Statement
        public static readonly String TableName = "Kommunikationspartner";

        /// <summary>
        /// Eleven columns: the five base columns followed by the six reference columns, named as in
        /// the constructor.
        /// </summary>
        public static readonly string[] ColumnNames = new []{ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Kommunikationspartner", "Beobachter", "Ersteller", "Organisation", "Ansprechperson", "EMailAdresse" };

        /// <summary>
        /// Same eleven names in the same order as ColumnNames.
        /// </summary>
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Kommunikationspartner", "Beobachter", "Ersteller", "Organisation", "Ansprechperson", "EMailAdresse" };

        /// <summary>
        /// Empty because this type owns no composition properties. WriteSingleValueCompositions and
        /// DeleteCompositions only call the base.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = new string[]{ };

        public static readonly string IdentifyingAttributeName = "";



        /// <summary>
        /// A value that is not a string reaches LikeCondition as null, because the as-cast fails
        /// silently.
        /// </summary>
        public static String BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(Kommunikationspartner), new LikeCondition(columnName, value as String));

        /// <summary>
        /// Builds an equality condition on a single column, bound to the Kommunikationspartner
        /// type.
        /// </summary>
        public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(Kommunikationspartner), new EqualCondition(new EqualColumn(columnName), value));

        public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(Kommunikationspartner), condition, null);

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(Kommunikationspartner), condition, orderByColumns, null);

        /// <summary>
        /// Wraps a single order-by column in a one-element array. A null order-by stays null
        /// instead of becoming an array holding null.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, String name) => BuildSelectStatement(typeof(Kommunikationspartner), condition, orderByColumns == null ? null : (new[] { orderByColumns }), name);

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(Kommunikationspartner), condition, orderByColumns, null);

        /// <summary>
        /// The last parameter is passed on as the table name to use inside the generated SQL. The
        /// other overloads pass null here.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, String tableNameInSql) => BuildSelectStatement(typeof(Kommunikationspartner), condition, orderByColumns, tableNameInSql);



        #endregion Generierung von SELECT-Statement strings


    }
}
