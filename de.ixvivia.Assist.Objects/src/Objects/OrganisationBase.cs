/*
 * Maps an organisation record to the "Organisation" table and serialises it to XML and to a data
 * object, on top of the framework's Object base class. Each persistent attribute pairs a typed
 * property with a value holder, and the holder handles change tracking, reinitialisation and quiet
 * assignment from loaded rows. The persistence overrides call the base class first and then handle
 * the six holders in one fixed order, and the update assignments must name the same columns as the
 * command parameters. Contact persons are a cached transient list that RefreshDynamicValues
 * clears. The static helpers at the end pass Organisation as the type argument to the generic
 * Object queries and select-statement builders.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System;
using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;



namespace de.ixvivia.Assist.Objects.Objects
{
    /// <summary>
    /// Abstract base for Organisation; the static helpers below create and query Organisation, so
    /// subclass instances come from the framework's factory rather than from this constructor
    /// directly.
    /// </summary>
    public abstract class OrganisationBase : Object
    {
        public override string DbTableName { get { return "Organisation"; } }

        /// <summary>
        /// Falls back to the base text while Kurzform is null; Kurzform is also the
        /// IdentifyingAttributeName, and KeyIdMap uses this text in its keys.
        /// </summary>
        public override string ToString()
        {
            return Kurzform == null ? base.ToString() : Kurzform.ToString();
        }


        /// <summary>
        /// Only "Ansprechpersonen" yields a new child object, an Ansprechperson; any other
        /// attribute name returns null, so callers must handle null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
            switch (attributeName)
            {
                case nameof(Ansprechpersonen):    return NewObject<Ansprechperson>();
                default:                    return null;
            }
        }

        #region Composition

        public int GetCompositionObjectsCount()
        {
            var count = 1;
            return count;
        }



        /// <summary>
        /// Copies the six persistent attributes after the base copy, inside quiet mode, with
        /// finally ending quiet mode even when an assignment throws. Kunde is copied as the same
        /// referenced object, not duplicated. With a null source every attribute is set to null.
        /// </summary>
        public virtual void DeepCopyFrom(Organisation source, ProgressObserver progressObserver = null)
        {
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
            base.DeepCopyFrom(source);

            StartQuietMode();
            try
            {
                Kunde = source?.Kunde;
                Kurzform = source?.Kurzform;
                EMailAdresse = source?.EMailAdresse;
                Telefonnummer = source?.Telefonnummer;
                Name = source?.Name;
                Anzeige = source?.Anzeige;
            }
            finally
            {
                StopQuietMode();
            }
        }

        /// <summary>
        /// Loads through the base class, then checks each attribute inside quiet mode; the finally
        /// block ends quiet mode and logs the elapsed time since the start, even when loading
        /// throws.
        /// </summary>
        public override void DeepLoad()
        {
            var started = DateTime.Now;
            base.DeepLoad();

            StartQuietMode();
            try
            {
                if (!Id.HasValue)
                {
                    // This is an optimization for legacy applications based on our ISAM framework.
                    // It made some sense when it was written but, since more recently, we have
                    // removed Id-based access method to some extent, it is now rather counter-productive.
                }
                if (!Loid.HasValue)
                {
                    // Rationale see above
                }
                if (!CreatedOn.HasValue)
                {
                    // Rationale see above
                }
                if (!UpdatedOn.HasValue)
                {
                    // Rationale see above
                }
                if (!SortKey.HasValue)
                {
                    // Rationale see above
                }
                if (Kunde == null)
                {
                    // Rationale see above
                }
                if (Kurzform == null)
                {
                    // Rationale see above
                }
                if (EMailAdresse == null)
                {
                    // Rationale see above
                }
                if (Telefonnummer == null)
                {
                    // Rationale see above
                }
                if (Name == null)
                {
                    // Rationale see above
                }
                if (Anzeige == null)
                {
                    // Rationale see above
                }
            }
            finally
            {
                StopQuietMode();
                Log.LogDuration(MethodBase.GetCurrentMethod(), started, this.ToString());
            }
        }



        #endregion

        #region Persistent attributes

        #region Kunde

        /// <summary>
        /// Assigns only when the new value differs by object.Equals, so setting the same Kunde
        /// again leaves the holder untouched; the string setters below always assign.
        /// </summary>
        public Kunde Kunde { get { return v_Kunde._Value; } set { if (!object.Equals(v_Kunde._Value, value)) v_Kunde._Value = value; } }

        /// <summary>
        /// Holds the referenced Kunde; its Id, not the object, is what AddUpdateCommandParameters
        /// writes to the Kunde column.
        /// </summary>
        public ReferenceByIdValue<Kunde> v_Kunde { get; }
        #endregion
        #region Kurzform

        public string Kurzform { get { return v_Kurzform._Value; } set { v_Kurzform._Value = value; } }

        public StringValue v_Kurzform { get; }
        #endregion
        #region EMailAdresse

        public string EMailAdresse { get { return v_EMailAdresse._Value; } set { v_EMailAdresse._Value = value; } }

        public StringValue v_EMailAdresse { get; }
        #endregion
        #region Telefonnummer

        public string Telefonnummer { get { return v_Telefonnummer._Value; } set { v_Telefonnummer._Value = value; } }

        public StringValue v_Telefonnummer { get; }
        #endregion
        #region Name

        public string Name { get { return v_Name._Value; } set { v_Name._Value = value; } }

        public StringValue v_Name { get; }
        #endregion
        #region Anzeige

        public string Anzeige { get { return v_Anzeige._Value; } set { v_Anzeige._Value = value; } }

        public StringValue v_Anzeige { get; }
        #endregion

        #endregion

        #region Transient attributes

        #region Ansprechpersonen

        /// <summary>
        /// Cache behind Ansprechpersonen; null means not yet loaded or cleared by
        /// RefreshDynamicValues.
        /// </summary>
        protected IList<Ansprechperson> ansprechpersonen;

        /// <summary>
        /// On first access loads the list with AnsprechpersonBase.AllObjects for this object's
        /// DbSettings and keeps it until RefreshDynamicValues sets the field back to null.
        /// </summary>
        public IList<Ansprechperson> Ansprechpersonen { get { return ansprechpersonen ?? (ansprechpersonen = AnsprechpersonBase.AllObjects(DbSettings)); } }

        #endregion

        #endregion

        #region Construction

        /// <summary>
        /// Creates one value holder per persistent attribute, each bound to this object and its
        /// property name; the get-only properties cannot be reassigned later, so every method here
        /// may use them without a null check.
        /// </summary>
        protected OrganisationBase()
        {
            v_Kunde = new ReferenceByIdValue<Kunde>(this, nameof(Kunde), false);
            v_Kurzform = new StringValue(this, nameof(Kurzform));
            v_EMailAdresse = new StringValue(this, nameof(EMailAdresse));
            v_Telefonnummer = new StringValue(this, nameof(Telefonnummer));
            v_Name = new StringValue(this, nameof(Name));
            v_Anzeige = new StringValue(this, nameof(Anzeige));
        }



        #endregion

        #region Persistence

        #region Writing

        /// <summary>
        /// Only the base behaviour runs here; dependent objects are not touched on amendment.
        /// </summary>
        public override void OnAmended()
        {
            base.OnAmended();
            // Most ISAM-Framework classes implement IEntityMaker with its OnAmended
            // and OnAmendedAflter interface methods.  This is fine for them because
            // they are used as-is and both methods can be overridden in the occassional
            // extension as required.  The OnAmended method of the base class accesses
            // dependent objects so that they are updated even if not explicitly refreshed.

            // Unfortunately, because of C#'s lack of multiple inheritance, this technique
            // is not viable for more complex classes that might be subclassed and the code was
            // removed from the base class.  The original comment remains as a reminder.
        }


        
        /// <summary>
        /// Short-circuits on the first amended part, base state first and then the holders in
        /// declaration order; a newly added attribute needs its own line here.
        /// </summary>
        public override bool IsAmended()
        {
            if (base.IsAmended()) return true;                                      
            if (v_Kunde.IsAmended()) return true;
            if (v_Kurzform.IsAmended()) return true;
            if (v_EMailAdresse.IsAmended()) return true;
            if (v_Telefonnummer.IsAmended()) return true;
            if (v_Name.IsAmended()) return true;
            if (v_Anzeige.IsAmended()) return true;
            return false;
        }

        /// <summary>
        /// Reinitialises the base values, then every holder; it must cover the same six holders as
        /// IsAmended so that nothing stays marked as changed.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues();
            v_Kunde.Reinit();
            v_Kurzform.Reinit();
            v_EMailAdresse.Reinit();
            v_Telefonnummer.Reinit();
            v_Name.Reinit();
            v_Anzeige.Reinit();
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
        /// Clearing the cache makes the next read of Ansprechpersonen query the database again.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
            ansprechpersonen = null;
        }


        /// <summary>
        /// Assigns only the keys present in the row dictionary, so a partial row leaves the other
        /// attributes as they were; the quiet assignment also passes the attribute name to the
        /// holder.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
            if (value.ContainsKey(nameof(Kunde))) v_Kunde.AssignValueQuietly(value[nameof(Kunde)], nameof(Kunde)); 
            if (value.ContainsKey(nameof(Kurzform))) v_Kurzform.AssignValueQuietly(value[nameof(Kurzform)], nameof(Kurzform)); 
            if (value.ContainsKey(nameof(EMailAdresse))) v_EMailAdresse.AssignValueQuietly(value[nameof(EMailAdresse)], nameof(EMailAdresse)); 
            if (value.ContainsKey(nameof(Telefonnummer))) v_Telefonnummer.AssignValueQuietly(value[nameof(Telefonnummer)], nameof(Telefonnummer)); 
            if (value.ContainsKey(nameof(Name))) v_Name.AssignValueQuietly(value[nameof(Name)], nameof(Name)); 
            if (value.ContainsKey(nameof(Anzeige))) v_Anzeige.AssignValueQuietly(value[nameof(Anzeige)], nameof(Anzeige)); 
        }

        /// <summary>
        /// Adds one assignment per persistent column after the base ones; the names must match
        /// those used in AddUpdateCommandParameters, or the update command will reference
        /// parameters that were never added.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, nameof(Kunde));
            AddUpdateAssignment(assignments, nameof(Kurzform));
            AddUpdateAssignment(assignments, nameof(EMailAdresse));
            AddUpdateAssignment(assignments, nameof(Telefonnummer));
            AddUpdateAssignment(assignments, nameof(Name));
            AddUpdateAssignment(assignments, nameof(Anzeige));
        }

        protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
            // The Kunde column stores the referenced object's Id, taken from the holder, rather
            // than the Kunde object itself.
            AddDbParameter(parameters, nameof(Kunde), v_Kunde.Id); // Note some difference compared to generated code
            AddDbParameter(parameters, nameof(Kurzform), Kurzform);
            AddDbParameter(parameters, nameof(EMailAdresse), EMailAdresse);
            AddDbParameter(parameters, nameof(Telefonnummer), Telefonnummer);
            AddDbParameter(parameters, nameof(Name), Name);
            AddDbParameter(parameters, nameof(Anzeige), Anzeige);
        }

        #endregion

        #region XML serialization

        #region Updating from XML

        /// <summary>
        /// Applies child elements in document order inside quiet mode, and elements with unknown
        /// names are ignored because the switch has no default branch.
        /// </summary>
        public override void UpdateFromXml(XmlNode node) 
        {
        	base.UpdateFromXml(node);
        	StartQuietMode();
        	try 
        	{
                // Each child's Loid attribute is read as well, but only the Kunde case uses it.
                foreach (XmlNode childNode in node.ChildNodes) 
                {
                    var innerText = childNode.InnerText;
                    var loid = childNode.Attributes?["Loid"]?.Value;
                    switch(childNode.Name) 
                    {
                        // An empty Loid element clears the Loid; otherwise the text must parse as
                        // a Guid or the constructor throws. The write happens at once, so the
                        // attributes set before this element are saved with it.
                        case nameof(Loid): 
                            Loid = string.IsNullOrEmpty(innerText) ? (Guid?) null : new Guid(innerText);
                            WriteToDatabase(true);
                            break;
                        // Single-value composition
                        // Referenced by loid
                        case nameof(Kunde): Kunde = !string.IsNullOrEmpty(loid) ? ObjectByValue<Kunde>(nameof(Loid), Guid.Parse(loid)) ?? ObjectByValue<Kunde>(nameof(Name), innerText) : null; break;
                		// Standard value types
                        case nameof(Kurzform): Kurzform = innerText; break;
                        // Plain string attributes take the element text as is; an empty element
                        // sets an empty string, not null.
                        case nameof(EMailAdresse): EMailAdresse = innerText; break;
                        case nameof(Telefonnummer): Telefonnummer = innerText; break;
                        case nameof(Name): Name = innerText; break;
                        case nameof(Anzeige): Anzeige = innerText; break;
                        
                        // Skip transient attributes but avoid error message overload by handling them explicitly
                        case nameof(Ansprechpersonen): break;
                    }
                }


        	}
        	finally	
            {
        		StopQuietMode();
        	}
        }

        #endregion

        #region Writing as XML

        /// <summary>
        /// Writes the base elements, then the attributes in declaration order, then the contact
        /// persons as an array of base objects; UpdateFromXml reads that last element back but
        /// ignores it.
        /// </summary>
        public override void WriteXml(XmlWriter writer) 
        {
            base.WriteXml(writer);
			writer.WriteElement(nameof(Kunde), Kunde);
			writer.WriteElement(nameof(Kurzform), Kurzform);
			writer.WriteElement(nameof(EMailAdresse), EMailAdresse);
			writer.WriteElement(nameof(Telefonnummer), Telefonnummer);
			writer.WriteElement(nameof(Name), Name);
			writer.WriteElement(nameof(Anzeige), Anzeige);
            writer.WriteElement(nameof(Ansprechpersonen), Ansprechpersonen?.Select(x=>(Object)x).ToArray());
		}

        #endregion

        #region JSON Serialization

        /// <summary>
        /// Copies identity and timestamps and the string attributes; Kunde is reduced to its Loid,
        /// and contact persons without a Loid are left out of the Loid list.
        /// </summary>
        public DataObjects.Organisation ToDataObject()
        {
            var result = new DataObjects.Organisation()
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
            };
            result.Kunde = Kunde?.Loid;
            result.Kurzform = Kurzform;
            result.EMailAdresse = EMailAdresse;
            result.Telefonnummer = Telefonnummer;
            result.Name = Name;
            result.Anzeige = Anzeige;
            result.Ansprechpersonen = Ansprechpersonen?.Where(x=>x.Loid.HasValue).Select(x=>x.Loid.Value).ToList();
            return result;
        }

        /// <summary>
        /// Id and SortKey are not taken from the data object; Kunde is resolved again from its Loid
        /// with ObjectByLoid.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Organisation from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;

            Kunde = ObjectByLoid<Kunde>(from.Kunde);
            Kurzform = from.Kurzform;
            EMailAdresse = from.EMailAdresse;
            Telefonnummer = from.Telefonnummer;
            Name = from.Name;
            Anzeige = from.Anzeige;
        }


		#endregion

		#endregion

		#endregion

		#region Convenience factory methods

		public override string EntityName { get { return @"Organisation"; } }

		/// <summary>
		/// Same name as DbTableName; AllObjects with SQL uses this field in its from clause.
		/// </summary>
		public static readonly string TableName = @"Organisation";
		public static readonly string[] ColumnNames = new string[] { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"Kunde", @"Kurzform", @"EMailAdresse", @"Telefonnummer", @"Name", @"Anzeige" };
		public static readonly string[] AllColumnNames = new string[] { @"Id", @"Loid", @"CreatedOn", @"UpdatedOn", @"SortKey", @"Kunde", @"Kurzform", @"EMailAdresse", @"Telefonnummer", @"Name", @"Anzeige" };
		/// <summary>
		/// Empty, which matches the base-only bodies of WriteSingleValueCompositions and
		/// DeleteCompositions.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {  };
		public static readonly string IdentifyingAttributeName = @"Kurzform";

		/// <summary>
		/// Prefixes each column in ColumnNames with the alias and brackets, for example prefix "x"
		/// gives x.[Id], x.[Loid] and so on, joined with ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public new static Organisation NewObject()
		{
			return Object.NewObject<Organisation>();
		}

		/// <summary>
		/// Without an inverse attribute name it takes all organisations; otherwise it takes those
		/// whose column equals the target's Id, which is null when the target is not an Object.
		/// Objects without an Id are skipped. Keys are the display text plus a space plus the
		/// technical Id text, and ToDictionary throws if two keys are equal.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var inverseAttributeId = (inverseAttributeTarget as Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? Object.AllObjects<Organisation>() : Object.ObjectsByValue<Organisation>(inverseAttributeName, inverseAttributeId))
				.Where(x=> x.Id!= null)
				.ToDictionary(x=> x + " " + x.v_Id.ToTechnicalString(), x=> x.Id.GetValueOrDefault());
		}


		public new static IList<Organisation> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<Organisation>(settings);
		}


		/// <summary>
		/// Returns at most ten rows per call. The condition "1=1" lets additionalConditions start
		/// with "and". additionalJoins and additionalConditions are inserted into the SQL text
		/// exactly as given. Rows are sorted by UpdatedOn and then Id, the same pair that knownUpTo
		/// and knownUpToId pass to GetKnownUpToSqlCondition.
		/// </summary>
		public static IList<Organisation> AllObjects(string additionalJoins, string additionalConditions,
			DateTime? knownUpTo, int? knownUpToId)
		{
			var sql = $@"select top 10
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
    x.Id asc";

			return ObjectsUsingSql<Organisation>(sql);
		}

		public new static Organisation ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<Organisation>(id, settings);
		}

		public new static Organisation ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<Organisation>(loid, settings);
		}
		

		public new static Organisation OwnObject()
		{
			return Object.OwnObject<Organisation>();
		}

		/// <summary>
		/// The typed overloads all call the generic ObjectsByValue, so the caller's argument type
		/// chooses which base method runs.
		/// </summary>
		public static IList<Organisation> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<Organisation>(columnName, value);
		}
		
		public static IList<Organisation> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<Organisation>(columnName, value);
		}
		
		public static IList<Organisation> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<Organisation>(columnName, value);
		}
		
		public static IList<Organisation> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<Organisation>(columnName, value);
		}
		
		public static IList<Organisation> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<Organisation>(columnName, value);
		}


		public new static IList<Organisation> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<Organisation>(sql, settings);
		}
		

		/// <summary>
		/// The value is cast with "as string", so any non-string value reaches the like condition
		/// as null.
		/// </summary>
		public new static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(Organisation),
				new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string), false);
		}
		public new static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(Organisation),
				new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value), false);
		}
		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition)
		{
			return Object.BuildSelectStatement(typeof(Organisation), condition, null, false);
		}

		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null, false);
		}

		/// <summary>
		/// A single order column is wrapped in a one-element array, and null is passed on as null,
		/// so the list overloads can share the base builder.
		/// </summary>
		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
		{
			return Object.BuildSelectStatement(typeof(Organisation), condition, orderByColumns == null ? null : new [] { orderByColumns }, name, false);
		}

		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(Organisation), condition, orderByColumns, null, false);
		}

		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Object.BuildSelectStatement(typeof(Organisation), condition, orderByColumns, tableNameInSql, false);
		}

		#endregion
	}
}
