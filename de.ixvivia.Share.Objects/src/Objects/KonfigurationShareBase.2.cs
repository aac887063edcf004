/*
 * Business object for one configuration record with eight fields: references to an organisation, a
 * communication channel and a default country, four ticket prefix/suffix strings and a CSS memo
 * for emails. Each field lives in a value wrapper that the constructor creates with this object
 * and the column name, and the public properties read and write that wrapper's _Value under a lock
 * on the instance. Every instance override calls the base Object first and then handles the same
 * eight fields in the same order: change detection, reinitialisation, loading from a column
 * dictionary, SQL update assignments and parameters, and XML import and export. The static helpers
 * pass KonfigurationShare as the type to the generic Object query and SELECT-building methods.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Linq;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
[SuppressMessage("ReSharper", "InconsistentNaming")]
[global::System.CodeDom.Compiler.GeneratedCode("TellaZoCodeGeneratorMethods.GenerateInterfaceObject", "5.64.33.20001")]
    public abstract class KonfigurationShareBase : de.ixvivia.Charis.Objects.Abstract.Object
    {
        /// <summary>
        /// This name is used in sql statements to address the corresponding table. 
        /// </summary>
        public override string DbTableName {
            
            // Same text as the static TableName field, so SQL built from either one addresses the
            // same table.
            get { return @"KonfigurationShare"; }
        }
		/// <summary>
		/// Always 1 whatever the state: CompositionPropertyNames is empty, so there are no composed
		/// children to add to the count.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int result = 1;
			return result;
		}

        /// <summary>
        /// The observer is told about the source before any copying starts. The base state is
        /// copied first, and then the eight fields are copied by assignment. If source is null,
        /// each of the eight fields is set to null.
        /// </summary>
        public virtual void DeepCopyFrom(KonfigurationShare source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);
            // Quiet mode covers all eight assignments, and the finally block ends it even if a
            // setter throws, so the object is never left in quiet mode.
            StartQuietMode();
            try
            {
                this.EigeneOrganisation = source?.EigeneOrganisation;
                this.KanalFürEMail = source?.KanalFürEMail;
                this.TicketnummerPräfix = source?.TicketnummerPräfix;
                this.TicketnummerSuffix = source?.TicketnummerSuffix;
                this.TicketverweisPräfix = source?.TicketverweisPräfix;
                this.TicketverweisSuffix = source?.TicketverweisSuffix;
                this.CSSFürUnformatierteEMails = source?.CSSFürUnformatierteEMails;
                this.Standardland = source?.Standardland;
            }
            finally
            {
                StopQuietMode();
            }
            
        }

        /// <summary>
        /// The start time is taken before base.DeepLoad, so the logged duration includes the base
        /// load as well as the work in this override.
        /// </summary>
        public override void DeepLoad()
        {
            var start = DateTime.Now;
            base.DeepLoad();
            // Quiet mode is paired with the StopQuietMode call in the finally block below.
            StartQuietMode();
            try
            {
                if (this.Id == null)
                {
                }
                if (this.Loid == null)
                {
                }
                if (this.CreatedOn == null)
                {
                }
                if (this.UpdatedOn == null)
                {
                }
                if (this.SortKey == null)
                {
                }
                if (this.EigeneOrganisation == null)
                {
                }
                if (this.KanalFürEMail == null)
                {
                }
                if (this.TicketnummerPräfix == null)
                {
                }
                if (this.TicketnummerSuffix == null)
                {
                }
                if (this.TicketverweisPräfix == null)
                {
                }
                if (this.TicketverweisSuffix == null)
                {
                }
                if (this.CSSFürUnformatierteEMails == null)
                {
                }
                if (this.Standardland == null)
                {
                }
            }
            finally
            {
                StopQuietMode();
                // This runs in the finally block, so the duration is logged even when loading
                // throws. It is logged after quiet mode has ended.
                Logging.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, this.ToString());
            }

                        
        }
    
        /// <summary>
        /// Each column name passed here must match the matching entry in ColumnNames and the keys
        /// read in UpdateObjectFromPersistentValues; otherwise loading and saving miss that field.
        /// The CSS text uses MemoValue rather than StringValue.
        /// </summary>
        protected KonfigurationShareBase()
        {


            v_EigeneOrganisation = new ReferenceByIdValue<Organisation>(this, "EigeneOrganisation", false);
            v_KanalFürEMail = new ReferenceByIdValue<Kommunikationskanal>(this, "KanalFürEMail", false);
            v_TicketnummerPräfix = new StringValue(this, "TicketnummerPräfix");
            v_TicketnummerSuffix = new StringValue(this, "TicketnummerSuffix");
            v_TicketverweisPräfix = new StringValue(this, "TicketverweisPräfix");
            v_TicketverweisSuffix = new StringValue(this, "TicketverweisSuffix");
            v_CSSFürUnformatierteEMails = new MemoValue(this, "CSSFürUnformatierteEMails");
            v_Standardland = new ReferenceByIdValue<Land>(this, "Standardland", false);
        }

                /// <summary>
                /// The setter compares with Equals before assigning, so assigning the reference
                /// already held leaves the wrapper untouched. The lock on this serialises writers
                /// to the same instance.
                /// </summary>
                public Organisation EigeneOrganisation
        {
            get { return v_EigeneOrganisation._Value; }
            set { lock (this) { if(!Equals(v_EigeneOrganisation._Value, value)) v_EigeneOrganisation._Value = value; } }
        }
        /// <summary>
        /// Get-only, so it is set once in the constructor and the same wrapper instance is kept for
        /// the object's lifetime.
        /// </summary>
        public ReferenceByIdValue<Organisation> v_EigeneOrganisation {
            get;
        }


                public Kommunikationskanal KanalFürEMail
        {
            get { return v_KanalFürEMail._Value; }
            set { lock (this) { if(!Equals(v_KanalFürEMail._Value, value)) v_KanalFürEMail._Value = value; } }
        }
        public ReferenceByIdValue<Kommunikationskanal> v_KanalFürEMail {
            get;
        }


                /// <summary>
                /// Unlike the reference properties, the string setters skip the equality check and
                /// always assign to the wrapper, even when the value is unchanged.
                /// </summary>
                public string TicketnummerPräfix
        {
            get { return v_TicketnummerPräfix._Value; }
            set { lock (this) { v_TicketnummerPräfix._Value = value; } }
        }
        public StringValue v_TicketnummerPräfix {
            get;
        }


                public string TicketnummerSuffix
        {
            get { return v_TicketnummerSuffix._Value; }
            set { lock (this) { v_TicketnummerSuffix._Value = value; } }
        }
        public StringValue v_TicketnummerSuffix {
            get;
        }


                public string TicketverweisPräfix
        {
            get { return v_TicketverweisPräfix._Value; }
            set { lock (this) { v_TicketverweisPräfix._Value = value; } }
        }
        public StringValue v_TicketverweisPräfix {
            get;
        }


                public string TicketverweisSuffix
        {
            get { return v_TicketverweisSuffix._Value; }
            set { lock (this) { v_TicketverweisSuffix._Value = value; } }
        }
        public StringValue v_TicketverweisSuffix {
            get;
        }


                public string CSSFürUnformatierteEMails
        {
            get { return v_CSSFürUnformatierteEMails._Value; }
            set { lock (this) { v_CSSFürUnformatierteEMails._Value = value; } }
        }
        /// <summary>
        /// The CSS text is held in a MemoValue, while the four ticket strings use StringValue.
        /// </summary>
        public MemoValue v_CSSFürUnformatierteEMails {
            get;
        }


                public Land Standardland
        {
            get { return v_Standardland._Value; }
            set { lock (this) { if(!Equals(v_Standardland._Value, value)) v_Standardland._Value = value; } }
        }
        /// <summary>
        /// Persisted through its Id in AddUpdateCommandParameters, like the other two reference
        /// wrappers.
        /// </summary>
        public ReferenceByIdValue<Land> v_Standardland {
            get;
        }



        
        /// <summary>
        /// Adds no behaviour of its own; it only forwards to the base.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();

        }
        
        /// <summary>
        /// Returns true as soon as the base or any one of the eight wrappers reports a change. For
        /// example, if only TicketnummerSuffix was changed, the checks stop at the
        /// v_TicketnummerSuffix line. Returns false only when every check fails.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;
            if (v_EigeneOrganisation.IsAmended()) return true;
            if (v_KanalFürEMail.IsAmended()) return true;
            if (v_TicketnummerPräfix.IsAmended()) return true;
            if (v_TicketnummerSuffix.IsAmended()) return true;
            if (v_TicketverweisPräfix.IsAmended()) return true;
            if (v_TicketverweisSuffix.IsAmended()) return true;
            if (v_CSSFürUnformatierteEMails.IsAmended()) return true;
            if (v_Standardland.IsAmended()) return true;

            return false;
        }
        /// <summary>
        /// The base is reinitialised first, then each of the eight wrappers. A field added to the
        /// class needs its own Reinit call here.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_EigeneOrganisation.Reinit();
            v_KanalFürEMail.Reinit();
            v_TicketnummerPräfix.Reinit();
            v_TicketnummerSuffix.Reinit();
            v_TicketverweisPräfix.Reinit();
            v_TicketverweisSuffix.Reinit();
            v_CSSFürUnformatierteEMails.Reinit();
            v_Standardland.Reinit();
        }

        /// <summary>
        /// This type has no transient values of its own, so it only forwards to the base.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues();
        }



        
        /// <summary>
        /// CompositionPropertyNames is empty, so this and the two overrides below only forward to
        /// the base.
        /// </summary>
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
        }
        
        /// <summary>
        /// Only keys present in the dictionary are assigned; a missing key leaves that field as it
        /// was. For example, a dictionary with just "Standardland" updates only v_Standardland and
        /// leaves the other seven fields unchanged.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if(value.ContainsKey("EigeneOrganisation")) v_EigeneOrganisation.AssignValueQuietly(value["EigeneOrganisation"], "EigeneOrganisation");
            if(value.ContainsKey("KanalFürEMail")) v_KanalFürEMail.AssignValueQuietly(value["KanalFürEMail"], "KanalFürEMail");
            if(value.ContainsKey("TicketnummerPräfix")) v_TicketnummerPräfix.AssignValueQuietly(value["TicketnummerPräfix"], "TicketnummerPräfix");
            if(value.ContainsKey("TicketnummerSuffix")) v_TicketnummerSuffix.AssignValueQuietly(value["TicketnummerSuffix"], "TicketnummerSuffix");
            if(value.ContainsKey("TicketverweisPräfix")) v_TicketverweisPräfix.AssignValueQuietly(value["TicketverweisPräfix"], "TicketverweisPräfix");
            if(value.ContainsKey("TicketverweisSuffix")) v_TicketverweisSuffix.AssignValueQuietly(value["TicketverweisSuffix"], "TicketverweisSuffix");
            if(value.ContainsKey("CSSFürUnformatierteEMails")) v_CSSFürUnformatierteEMails.AssignValueQuietly(value["CSSFürUnformatierteEMails"], "CSSFürUnformatierteEMails");
            if(value.ContainsKey("Standardland")) v_Standardland.AssignValueQuietly(value["Standardland"], "Standardland");
        }   

        /// <summary>
        /// The column names added here must match ColumnNames and the parameter names in
        /// AddUpdateCommandParameters, so the update statement and its parameters line up.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "EigeneOrganisation");
            AddUpdateAssignment(assignments, "KanalFürEMail");
            AddUpdateAssignment(assignments, "TicketnummerPräfix");
            AddUpdateAssignment(assignments, "TicketnummerSuffix");
            AddUpdateAssignment(assignments, "TicketverweisPräfix");
            AddUpdateAssignment(assignments, "TicketverweisSuffix");
            AddUpdateAssignment(assignments, "CSSFürUnformatierteEMails");
            AddUpdateAssignment(assignments, "Standardland");
        }

        /// <summary>
        /// Reference fields pass the wrapper's Id, not the referenced object, while string fields
        /// pass the property value. For example, Standardland is written as v_Standardland.Id.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters) 
        {
            base.AddUpdateCommandParameters(parameters);
            AddDbParameter(parameters, "EigeneOrganisation", v_EigeneOrganisation.Id);
            AddDbParameter(parameters, "KanalFürEMail", v_KanalFürEMail.Id);
            AddDbParameter(parameters, "TicketnummerPräfix", TicketnummerPräfix);
            AddDbParameter(parameters, "TicketnummerSuffix", TicketnummerSuffix);
            AddDbParameter(parameters, "TicketverweisPräfix", TicketverweisPräfix);
            AddDbParameter(parameters, "TicketverweisSuffix", TicketverweisSuffix);
            AddDbParameter(parameters, "CSSFürUnformatierteEMails", CSSFürUnformatierteEMails);
            AddDbParameter(parameters, "Standardland", v_Standardland.Id);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("TellaZoCodeGeneratorMethods.UpdateFromXml", "5.64.33.20001")]
        public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);
            foreach (XmlNode childNode in node.ChildNodes)
            {
                // InnerText includes the text of every descendant, and an empty element gives an
                // empty string. String fields take it as is, so an empty element sets them to "",
                // not null.
                var text = childNode.InnerText;
                // Nodes without attributes, such as text nodes, give a null Attributes collection;
                // the null-conditional operators turn that into a null loidAttribute.
                var loidAttribute = childNode.Attributes?["Loid"]?.Value;
                // A text or comment child has a name such as "#text", which matches no case and is
                // skipped.
                switch (childNode.Name)
                {
                    case "EigeneOrganisation":
                        EigeneOrganisation = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Organisation>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Organisation>("Anzeige", text) : null;
                        break;
                    case "KanalFürEMail":
                        KanalFürEMail = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Kommunikationskanal>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Kommunikationskanal>("Bezeichnung", text) : null;
                        break;
                    case "TicketnummerPräfix":
                        TicketnummerPräfix = text;
                        break;
                    case "TicketnummerSuffix":
                        TicketnummerSuffix = text;
                        break;
                    case "TicketverweisPräfix":
                        TicketverweisPräfix = text;
                        break;
                    case "TicketverweisSuffix":
                        TicketverweisSuffix = text;
                        break;
                    case "CSSFürUnformatierteEMails":
                        CSSFürUnformatierteEMails = text;
                        break;
                    case "Standardland":
                        Standardland = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<Land>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<Land>("Name", text) : null;
                        break;
                }
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCode("TellaZoCodeGeneratorMethods.UpdateToXml", "5.64.33.20001")]
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml(writer);
            writer.WriteElement("EigeneOrganisation", EigeneOrganisation);
            writer.WriteElement("KanalFürEMail", KanalFürEMail);
            writer.WriteElement("TicketnummerPräfix", TicketnummerPräfix);
            writer.WriteElement("TicketnummerSuffix", TicketnummerSuffix);
            writer.WriteElement("TicketverweisPräfix", TicketverweisPräfix);
            writer.WriteElement("TicketverweisSuffix", TicketverweisSuffix);
            writer.WriteElement("CSSFürUnformatierteEMails", CSSFürUnformatierteEMails);
            writer.WriteElement("Standardland", Standardland);
        }

        /// <summary>
        /// A display name with a space, which differs from the table name used in SQL.
        /// </summary>
        public override string EntityName
        {
            [global::System.CodeDom.Compiler.GeneratedCode("TellaZoCodeGeneratorMethods.EntityName", "5.64.33.20001")]
            get { return @"Konfiguration Share"; }
        }

        /// <summary>
        /// The name of the database table for the business objects of this type.
        /// </summary>
        public static readonly string TableName = @"KonfigurationShare";
        
        /// <summary>
        /// The names of all columns in the database table.
        /// </summary>
        public static readonly string[] ColumnNames = { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"EigeneOrganisation", @"KanalFürEMail", @"TicketnummerPräfix", @"TicketnummerSuffix", @"TicketverweisPräfix", @"TicketverweisSuffix", @"CSSFürUnformatierteEMails", @"Standardland" };

        /// <summary>
        /// The names of all columns in the database table (including Id).
        /// </summary>
        public static readonly string[] AllColumnNames = { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"EigeneOrganisation", @"KanalFürEMail", @"TicketnummerPräfix", @"TicketnummerSuffix", @"TicketverweisPräfix", @"TicketverweisSuffix", @"CSSFürUnformatierteEMails", @"Standardland" };
        
        /// <summary>
        /// The names of all compositions
        /// </summary>
        public static readonly string[] CompositionPropertyNames = { };
        
        /// <summary>
        /// The name of the attribute of the businessid
        /// </summary>
        public static readonly string IdentifyingAttributeName = @"";
        public static KonfigurationShare NewObject() 
        {
            return Object.NewObject<KonfigurationShare>();
        }
        
        /// <summary>
        /// With no attribute name, all objects are used. Otherwise only objects whose column equals
        /// the target's Id are used; a null target, or one that is not an Object, gives a null Id.
        /// Objects without an Id are dropped. Each key is the object's ToString plus a space plus
        /// its technical Id string, and each value is the Id as an int. ToDictionary throws an
        /// ArgumentException if two keys are equal.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id))
                .Where(x => x.Id != null)
                .ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => (int)x.Id);
        }

        /// <summary>
        /// Declared with new, so it hides the base AllObjects. It returns the result already typed
        /// as KonfigurationShare.
        /// </summary>
        public static new IList<KonfigurationShare> AllObjects(DatabaseSettings settings = null) 
        {
            return Object.AllObjects<KonfigurationShare>(settings);
        }

        public static KonfigurationShare ObjectById(int? id, DatabaseSettings settings = null) 
        {
            return Object.ObjectById<KonfigurationShare>(id, settings);
        }
        
        public static KonfigurationShare ObjectByLoid(Guid? loid, DatabaseSettings settings = null) 
        {
            return Object.ObjectByLoid<KonfigurationShare>(loid, settings);
        }

        /// <summary>
        /// Delegates to the generic Object.OwnObject with this type.
        /// </summary>
        public static KonfigurationShare OwnObject() 
        {
            return Object.OwnObject<KonfigurationShare>();
        }
        
        /// <summary>
        /// These overloads differ only in the value type, so the compiler picks the lookup from the
        /// static type of the argument, for example int? for Id columns and Guid? for Loid.
        /// </summary>
        public static IList<KonfigurationShare> ObjectsByValue(string columnName, bool? value) 
        {
            return Object.ObjectsByValue<KonfigurationShare>(columnName, value);
        }
        
        public static IList<KonfigurationShare> ObjectsByValue(string columnName, Guid? value) 
        {
            return Object.ObjectsByValue<KonfigurationShare>(columnName, value);
        }
        
        public static IList<KonfigurationShare> ObjectsByValue(string columnName, DateTime? value) 
        {
            return Object.ObjectsByValue<KonfigurationShare>(columnName, value);
        }

        public static IList<KonfigurationShare> ObjectsByValue(string columnName, int? value) 
        {
            return Object.ObjectsByValue<KonfigurationShare>(columnName, value);
        }
        
        public static IList<KonfigurationShare> ObjectsByValue(string columnName, decimal? value) 
        {
            return Object.ObjectsByValue<KonfigurationShare>(columnName, value);
        }

        public static IList<KonfigurationShare> ObjectsByValue(string columnName, string value) 
        {
            return Object.ObjectsByValue<KonfigurationShare>(columnName, value);
        }

        /// <summary>
        /// Hands the SQL text straight to Object.ObjectsUsingSql; nothing here checks or escapes
        /// it.
        /// </summary>
        public static IList<KonfigurationShare> ObjectsUsingSql(string sql, DatabaseSettings settings = null) 
        {
            return Object.ObjectsUsingSql<KonfigurationShare>(sql, settings);
        }


        /// <summary>
        /// The value is cast with as string, so a non-string value reaches LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName, object value) 
        {
            return Object.BuildSelectStatement(typeof(KonfigurationShare), new LikeCondition(columnName, value as string));
        }

        public static string BuildSelectStatement(string columnName, object value) 
        {
            return Object.BuildSelectStatement(typeof(KonfigurationShare), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition) 
        {
            // The cast on null selects the single-OrderByColumn overload, which then forwards with
            // a null table name.
            return Object.BuildSelectStatement(typeof(KonfigurationShare), condition, (OrderByColumn)null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) 
        {
            return Object.BuildSelectStatement(typeof(KonfigurationShare), condition, orderByColumns, null);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) 
        {
            // A single ordering column is wrapped in a one-element array; a null one stays null
            // instead of becoming an array holding null.
            return Object.BuildSelectStatement(typeof(KonfigurationShare), condition, orderByColumns == null ? null : new []{orderByColumns}, name);
        }
        
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) 
        {
            return Object.BuildSelectStatement(typeof(KonfigurationShare), condition, orderByColumns, null);
        }        
        
        /// <summary>
        /// The most general overload; the other BuildSelectStatement helpers above fill in defaults
        /// and then reach the same Object.BuildSelectStatement.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) 
        {
            return Object.BuildSelectStatement(typeof(KonfigurationShare), condition, orderByColumns, tableNameInSql);
        }


    }
}
