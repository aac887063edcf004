/*
 * Maps one widget type row of the WidgetType table to an object and back, keeping each column in
 * its own value holder that the constructor creates. Static finders and SELECT builders pass
 * WidgetType as the type argument to the generic lookups of Abstract.Object. Overrides chain to
 * the base class first, then handle the eight own columns, which must stay listed in step across
 * the holder constructor, IsAmended, ReinitValues, persistent-value loading, UPDATE assignments
 * and parameters, and XML reading and writing. Data-object conversion and XML turn the
 * AttributeType reference into its Loid and look it up again when reading. Static properties fetch
 * fixed records from the model database by Loid.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Interfaces;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
	/// <summary>
	/// Object for: widget type
	/// </summary>
	public abstract class WidgetTypeBase : Abstract.Object
	{
		#region Table Name

		/// <summary>
		/// Used as the FROM table in the custom query of AllObjects; DbTableName returns the same
		/// text for the instance side.
		/// </summary>
		public static readonly string TableName = "WidgetType";
		public override string DbTableName
		{
			get { return "WidgetType"; }
		}

		#endregion
		#region Column Names and Composition

		/// <summary>
        /// list of attribute names, excluding calculated attributes
        ///  
        /// avoid using constant in userdatamodel.weave.cs because it triggers re-compile when attribute is changed
        /// </summary>
		public static readonly string[] ColumnNames = {
			@"Id",
			@"Loid",
			@"CreatedOn",
			@"UpdatedOn",
			@"SortKey",
            @"AttributeType",
            @"Name",
            @"TechnicalName",
            @"MinimumCardinality",
            @"MaximumCardinality",
            @"SuggestUseAdditionalWidth",
            @"SuggestUseAdditionalHeight",
            @"Fullname"
		};
        
        /// <summary>
        /// list of all attribute names including calculated values
        /// 
        /// avoid using constant in userdatamodel.weave.cs because it triggers re-compile when attribute is changed
        /// </summary>
		public static readonly string[] AllColumnNames = new string[]
		{
			@"Id",
			@"Loid",
			@"CreatedOn",
			@"UpdatedOn",
			@"SortKey",
            @"AttributeType",
            @"Name",
            @"TechnicalName",
            @"MinimumCardinality",
            @"MaximumCardinality",
            @"SuggestUseAdditionalWidth",
            @"SuggestUseAdditionalHeight",
            @"Fullname"
		};

		/// <summary>
		/// Prefixes and brackets each entry of ColumnNames and joins them with
		/// ToCommaSeparatedString, so prefix "x" turns the first two entries into x.[Id] and
		/// x.[Loid]; only ColumnNames is used, not AllColumnNames.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}


        /// <summary>
        /// list of attributes serving as composite primary keys, potentially reflecting value of 'IdentifyingAttributeName'
        /// 
        /// avoid using constant in userdatamodel.weave.cs because it triggers re-compile when attribute is changed
        /// </summary>
	    public static readonly string[] CompositionPropertyNames = new string[]
	    { 
		};

		/// <summary>
		/// Fullname is also the value ToString shows, so the keys built by KeyIdMap carry it.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Fullname";

		#endregion
		#region To String

		/// <summary>
		/// Falls back to the base text while Fullname is null, so an object without a full name
		/// still gives a non-null string.
		/// </summary>
		public override string ToString()
		{
			return Fullname == null ? base.ToString() : Fullname.ToString();
		}

		/// <summary>
		/// Returns 1 whatever the object holds; CompositionPropertyNames is empty, so no
		/// composition objects are counted beyond this one.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int count = 1;
			return count;
		}

		#endregion
		#region Entity Name

		public override string EntityName { get { return "widget type"; } }

		#endregion
		#region Factory Methods

		public static WidgetType NewObject()
		{
			return Abstract.Object.NewObject<WidgetType>();
		}

        
		/// <summary>
		/// Creates a dictionary of string-identifier to object-id.
        /// 
        /// The string-identifier consists of the LocalizedTypeName and the value of IdentifyingAttributeName, e.g. "Widget: 123",
        /// while the value of the dictionary is the int id of the object.
		/// </summary>
		/// <param name="inverseAttributeName">(optional) only load objects that have this attribute</param>
		/// <param name="inverseAttributeTarget">attribute target value to filter by</param>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not an Abstract.Object, or is null, gives a null id, so the
			// filtered lookup then searches for a null column value.
			int? inverseAttributeTargetId = (inverseAttributeTarget as Abstract.Object)?.Id;
			// An empty or null attribute name loads every widget type; otherwise the int? overload
			// of ObjectsByValue is chosen because inverseAttributeTargetId is an int?.
			IEnumerable<WidgetType> objects = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId);
			// Objects without an Id are dropped because their value would be meaningless; the key
			// joins ToString with the technical text of the id, and ToDictionary throws if two
			// objects produce the same key.
			return objects.Where(x => x.Id != null).ToDictionary(
				x => $"{x} {x.v_Id.ToTechnicalString()}",
				x => x.Id.GetValueOrDefault()
			);
		}

        
        public static IList<WidgetType> AllObjects(DatabaseSettings settings = null)
        {
	        return Abstract.Object.AllObjects<WidgetType>(settings);
        }
        
        /// <summary>
        /// Returns at most ten rows per call, ordered by UpdatedOn and then Id ascending; the
        /// ordering uses the same two fields as the knownUpTo and knownUpToId pair handed to
        /// GetKnownUpToSqlCondition.
        /// </summary>
        public static IList<WidgetType> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
	        // The constant 1=1 lets additionalConditions and the known-up-to fragment be appended
	        // as-is, so each must begin with a conjunction such as and or be empty;
	        // additionalJoins is inserted after the aliased table x, so its joins can refer to x.
	        string sql = $@"select top 10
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
	        return ObjectsUsingSql(sql);
        }

        public static WidgetType ObjectById(int? id, DatabaseSettings settings = null)
        {
	        return Abstract.Object.ObjectById<WidgetType>(id, settings);
        }

        public static WidgetType ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
	        return Abstract.Object.ObjectByLoid<WidgetType>(loid, settings);
        }

        public static WidgetType OwnObject()
        {
	        return Abstract.Object.OwnObject<WidgetType>();
        }
        
        /// <summary>
        /// Separate typed overloads let the generic lookup receive a correctly typed value; a bare
        /// null literal as the second argument does not compile because several overloads accept
        /// it.
        /// </summary>
        public static IList<WidgetType> ObjectsByValue(string columnName, bool? value)
        {
	        return Abstract.Object.ObjectsByValue<WidgetType>(columnName, value);
        }

        public static IList<WidgetType> ObjectsByValue(string columnName, Guid? value)
        {
	        return Abstract.Object.ObjectsByValue<WidgetType>(columnName, value);
        }

        public static IList<WidgetType> ObjectsByValue(string columnName, DateTime? value)
        {
	        return Abstract.Object.ObjectsByValue<WidgetType>(columnName, value);
        }

        public static IList<WidgetType> ObjectsByValue(string columnName, int? value)
        {
	        return Abstract.Object.ObjectsByValue<WidgetType>(columnName, value);
        }

        public static IList<WidgetType> ObjectsByValue(string columnName, decimal? value)
        {
	        return Abstract.Object.ObjectsByValue<WidgetType>(columnName, value);
        }

        public static IList<WidgetType> ObjectsByValue(string columnName, string value)
        {
	        return Abstract.Object.ObjectsByValue<WidgetType>(columnName, value);
        }

        public static IList<WidgetType> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
	        return Abstract.Object.ObjectsUsingSql<WidgetType>(sql, settings);
        }


        // SELECT command help for inner use

        public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            // The value is cast with as, so a non-string value reaches LikeCondition as null.
            return BuildSelectStatement(typeof(WidgetType), new LikeCondition(columnName, value as string));
        }
      
        public static string BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(WidgetType), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(WidgetType), condition);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(WidgetType), condition, orderByColumns);
        }

        /// <summary>
        /// A single order column is wrapped in a one-element array, and null is passed on as null
        /// rather than as an empty list.
        /// </summary>
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            return BuildSelectStatement(typeof(WidgetType), condition, orderByColumns == null ? null : new[] {orderByColumns}, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(WidgetType), condition, orderByColumns);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(WidgetType), condition, orderByColumns, tableNameInSql);
        }
        
        #endregion

        #region Deep copy

        /// <summary>
        /// The base part is copied before quiet mode begins, then the typed columns are copied
        /// inside it; a null source sets each of these columns to null through the null-conditional
        /// reads.
        /// </summary>
        public virtual void DeepCopyFrom(WidgetType source, ProgressObserver progressObserver = null)
        {
	        // The progress message is the source's ToString text, or null when there is no source.
	        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
	        base.DeepCopyFrom(source);

	        // The finally block ends quiet mode even when an assignment throws, so the object
	        // never stays in quiet mode after this call.
	        StartQuietMode();
	        try
	        {
		        Name = source?.Name;
		        TechnicalName = source?.TechnicalName;
		        MinimumCardinality = source?.MinimumCardinality;
		        MaximumCardinality = source?.MaximumCardinality;
		        SuggestUseAdditionalWidth = source?.SuggestUseAdditionalWidth;
		        SuggestUseAdditionalHeight = source?.SuggestUseAdditionalHeight;
		        Fullname = source?.Fullname;
	        }
	        finally
	        {
		        StopQuietMode();
	        }
        }

        #endregion
        #region Deep Load

        public override void DeepLoad()
        {
	        // Taken before base.DeepLoad so the logged duration covers the base load as well as
	        // this level.
	        DateTime start = DateTime.Now;
	        base.DeepLoad();

	        StartQuietMode();
	        try
	        {
		        if (Id == null)
		        {
		        }			    
		        if (Loid == null)
		        {
		        }			    
		        if (CreatedOn == null)
		        {
		        }			    
		        if (UpdatedOn == null)
		        {
		        }			    
		        if (SortKey == null)
		        {
		        }			    
		        if (AttributeType == null)
		        {
		        }			    
		        if (Name == null)
		        {
		        }			    
		        if (TechnicalName == null)
		        {
		        }			    
		        if (MinimumCardinality == null)
		        {
		        }			    
		        if (MaximumCardinality == null)
		        {
		        }			    
		        if (SuggestUseAdditionalWidth == null)
		        {
		        }			    
		        if (SuggestUseAdditionalHeight == null)
		        {
		        }			    
		        if (Fullname == null)
		        {
		        }			    
	        }
	        finally
	        {
		        StopQuietMode();
		        
		        // Logging runs in finally, so the duration is written even when loading throws;
		        // GetCurrentMethod yields this DeepLoad, which names the log entry.
		        MethodBase mb = MethodBase.GetCurrentMethod();
		        if (mb != null) Log.LogDuration(mb, start, this.ToString());
	        }
        }
        #endregion
        #region Data Members

        #region AttributeType

        /// <summary>
        /// The setter compares with Equals and writes only on a change, so assigning the reference
        /// already held leaves the holder untouched; the other column setters assign
        /// unconditionally.
        /// </summary>
        public de.ixvivia.Charis.Objects.AttributeType AttributeType
        {
            get { return v_AttributeType._Value; }
	        set
	        {
		        if (!Equals(v_AttributeType._Value, value))
					v_AttributeType._Value = value;
	        }
        }

        /// <summary>
        /// Keeps the reference together with its id; AddUpdateCommandParameters reads the id from
        /// here rather than from the referenced object.
        /// </summary>
        public ReferenceByIdValue<de.ixvivia.Charis.Objects.AttributeType> v_AttributeType { get; }

        #endregion

        #region Name

        public string Name
        {
            get { return v_Name._Value; }
            set { v_Name._Value = value; }
        }

        public StringValue v_Name { get; }

        #endregion

        #region TechnicalName

        public string TechnicalName
        {
            get { return v_TechnicalName._Value; }
            set { v_TechnicalName._Value = value; }
        }

        public StringValue v_TechnicalName { get; }

        #endregion

        #region MinimumCardinality

        public int? MinimumCardinality
        {
            get { return v_MinimumCardinality._Value; }
            set { v_MinimumCardinality._Value = value; }
        }

        public IntegerValue v_MinimumCardinality { get; }

        #endregion

        #region MaximumCardinality

        public int? MaximumCardinality
        {
            get { return v_MaximumCardinality._Value; }
            set { v_MaximumCardinality._Value = value; }
        }

        public IntegerValue v_MaximumCardinality { get; }

        #endregion

        #region SuggestUseAdditionalWidth

        public bool? SuggestUseAdditionalWidth
        {
            get { return v_SuggestUseAdditionalWidth._Value; }
            set { v_SuggestUseAdditionalWidth._Value = value; }
        }

        public BooleanValue v_SuggestUseAdditionalWidth { get; }

        #endregion

        #region SuggestUseAdditionalHeight

        public bool? SuggestUseAdditionalHeight
        {
            get { return v_SuggestUseAdditionalHeight._Value; }
            set { v_SuggestUseAdditionalHeight._Value = value; }
        }

        public BooleanValue v_SuggestUseAdditionalHeight { get; }

        #endregion

        #region Fullname

        public string Fullname
        {
            get { return v_Fullname._Value; }
            set { v_Fullname._Value = value; }
        }

        public StringValue v_Fullname { get; }

        #endregion

        #endregion
        #region Constructor

        /// <summary>
        /// Each holder is bound to this object and to the column name that the persistence, update
        /// and XML code use; the holders are get-only, so they exist for the whole life of the
        /// object.
        /// </summary>
        protected WidgetTypeBase()
        {
            v_AttributeType = new ReferenceByIdValue<de.ixvivia.Charis.Objects.AttributeType>(this, @"AttributeType", false);
            v_Name = new StringValue(this, @"Name");
            v_TechnicalName = new StringValue(this, @"TechnicalName");
            v_MinimumCardinality = new IntegerValue(this, @"MinimumCardinality");
            v_MaximumCardinality = new IntegerValue(this, @"MaximumCardinality");
            v_SuggestUseAdditionalWidth = new BooleanValue(this, @"SuggestUseAdditionalWidth");
            v_SuggestUseAdditionalHeight = new BooleanValue(this, @"SuggestUseAdditionalHeight");
            v_Fullname = new StringValue(this, @"Fullname");
		}

        #endregion
        #region Overwritten Methods from Object

		/// <summary>
		/// Passes the amended notice on to the referenced attribute type as well; nothing is passed
		/// on when no reference is set.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
			AttributeType?.OnAmended();
		}

		/// <summary>
		/// The base columns are checked first and the loop of checks stops at the first amended
		/// holder; a new column that is left out here will not make the object count as amended.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			
			if (v_AttributeType.IsAmended()) return true;
			if (v_Name.IsAmended()) return true;
			if (v_TechnicalName.IsAmended()) return true;
			if (v_MinimumCardinality.IsAmended()) return true;
			if (v_MaximumCardinality.IsAmended()) return true;
			if (v_SuggestUseAdditionalWidth.IsAmended()) return true;
			if (v_SuggestUseAdditionalHeight.IsAmended()) return true;
			if (v_Fullname.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Reinitialises the base state first and then every own holder, in the same order as the
		/// constructor creates them.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			
			v_AttributeType.Reinit();
			v_Name.Reinit();
			v_TechnicalName.Reinit();
			v_MinimumCardinality.Reinit();
			v_MaximumCardinality.Reinit();
			v_SuggestUseAdditionalWidth.Reinit();
			v_SuggestUseAdditionalHeight.Reinit();
			v_Fullname.Reinit();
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
		/// Refreshes the referenced attribute type after the base refresh; with no reference set,
		/// only the base refresh runs.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			AttributeType?.Refresh();
		}

		/// <summary>
		/// Only keys present in the dictionary are written, so a partial row leaves the other
		/// holders as they are; for example a dictionary holding only Name changes v_Name and
		/// nothing else.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
		
			// Assignment goes through AssignValueQuietly with the column name, which is also the
			// key that was looked up.
			if (value.ContainsKey(@"AttributeType")) v_AttributeType.AssignValueQuietly(value[@"AttributeType"], "AttributeType");
			if (value.ContainsKey(@"Name")) v_Name.AssignValueQuietly(value[@"Name"], "Name");
			if (value.ContainsKey(@"TechnicalName")) v_TechnicalName.AssignValueQuietly(value[@"TechnicalName"], "TechnicalName");
			if (value.ContainsKey(@"MinimumCardinality")) v_MinimumCardinality.AssignValueQuietly(value[@"MinimumCardinality"], "MinimumCardinality");
			if (value.ContainsKey(@"MaximumCardinality")) v_MaximumCardinality.AssignValueQuietly(value[@"MaximumCardinality"], "MaximumCardinality");
			if (value.ContainsKey(@"SuggestUseAdditionalWidth")) v_SuggestUseAdditionalWidth.AssignValueQuietly(value[@"SuggestUseAdditionalWidth"], "SuggestUseAdditionalWidth");
			if (value.ContainsKey(@"SuggestUseAdditionalHeight")) v_SuggestUseAdditionalHeight.AssignValueQuietly(value[@"SuggestUseAdditionalHeight"], "SuggestUseAdditionalHeight");
			if (value.ContainsKey(@"Fullname")) v_Fullname.AssignValueQuietly(value[@"Fullname"], "Fullname");
		}

		/// <summary>
		/// Adds one assignment per own column after the base ones; each name here must have a
		/// parameter of the same name in AddUpdateCommandParameters.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, @"AttributeType");
			AddUpdateAssignment(assignments, @"Name");
			AddUpdateAssignment(assignments, @"TechnicalName");
			AddUpdateAssignment(assignments, @"MinimumCardinality");
			AddUpdateAssignment(assignments, @"MaximumCardinality");
			AddUpdateAssignment(assignments, @"SuggestUseAdditionalWidth");
			AddUpdateAssignment(assignments, @"SuggestUseAdditionalHeight");
			AddUpdateAssignment(assignments, @"Fullname");
		}

		protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The reference column is stored as the id held by v_AttributeType, not as the object
			// itself.
			AddDbParameter(parameters, @"AttributeType", v_AttributeType.Id);
			AddDbParameter(parameters, @"Name", Name);
			AddDbParameter(parameters, @"TechnicalName", TechnicalName);
			AddDbParameter(parameters, @"MinimumCardinality", MinimumCardinality);
			AddDbParameter(parameters, @"MaximumCardinality", MaximumCardinality);
			AddDbParameter(parameters, @"SuggestUseAdditionalWidth", SuggestUseAdditionalWidth);
			AddDbParameter(parameters, @"SuggestUseAdditionalHeight", SuggestUseAdditionalHeight);
			AddDbParameter(parameters, @"Fullname", Fullname);
		}

		/// <summary>
		/// Reads child elements by name after the base fields are read; elements with unknown names
		/// fall through the switch and are ignored.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

	        StartQuietMode();
	        try
	        {
	            foreach (XmlNode n in node.ChildNodes)
	            {
	                string innerText = n.InnerText;
	                // Only the AttributeType case uses this Loid attribute; it is null when the
	                // element carries no attributes or no Loid attribute.
	                string loid = n.Attributes?[@"Loid"]?.Value;
	                switch (n.Name)
	                {
	                    case "Loid":
	                        // An empty element clears the Loid, and a malformed one makes the Guid
	                        // constructor throw; the object is written to the database at once,
	                        // while the other elements of the node are still being read.
	                        Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : (Guid?) null;
	                        UpdateObjectInDatabase();
	                        break;
	                    
	                    case @"AttributeType":
							// Without a Loid attribute the reference becomes null even if the
							// element has text; with one, a failed Loid lookup falls back to a
							// lookup by Name using the element text, and a malformed Loid makes
							// Guid.Parse throw.
							AttributeType = !string.IsNullOrEmpty(loid) ? (ObjectByValue<de.ixvivia.Charis.Objects.AttributeType>("Loid", Guid.Parse(loid)) ?? ObjectByValue<de.ixvivia.Charis.Objects.AttributeType>("Name", innerText)) : null;
							break;
						case @"Name":
							Name = innerText;
							break;
						case @"TechnicalName":
							TechnicalName = innerText;
							break;
						case @"MinimumCardinality":
							// Parsed with the invariant culture so the result does not depend on
							// the machine's number format; empty text gives null, and non-numeric
							// text throws.
							MinimumCardinality = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, CultureInfo.InvariantCulture) : (int?) null;
							break;
						case @"MaximumCardinality":
							MaximumCardinality = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, CultureInfo.InvariantCulture) : (int?) null;
							break;
						case @"SuggestUseAdditionalWidth":
							// bool.Parse accepts True or False in any letter case and throws on
							// other text; empty text gives null.
							SuggestUseAdditionalWidth = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : (bool?) null;
							break;
						case @"SuggestUseAdditionalHeight":
							SuggestUseAdditionalHeight = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : (bool?) null;
							break;
						case @"Fullname":
							Fullname = innerText;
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
        /// Writes elements under the same names that UpdateFromXml reads, so written XML can be
        /// read back into an object.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// The cast to Abstract.Object selects the WriteElement overload for object references.
			writer.WriteElement(@"AttributeType", (Abstract.Object)this.AttributeType);
			writer.WriteElement(@"Name", this.Name);
			writer.WriteElement(@"TechnicalName", this.TechnicalName);
			writer.WriteElement(@"MinimumCardinality", this.MinimumCardinality);
			writer.WriteElement(@"MaximumCardinality", this.MaximumCardinality);
			writer.WriteElement(@"SuggestUseAdditionalWidth", this.SuggestUseAdditionalWidth);
			writer.WriteElement(@"SuggestUseAdditionalHeight", this.SuggestUseAdditionalHeight);
			writer.WriteElement(@"Fullname", this.Fullname);
		}

        #endregion
        #region Overwritten Methods from Abstract.Object

        /// <summary>
        /// Builds the same result as ToDataObject; the reference is given as the Loid of the
        /// attribute type, or null when none is set.
        /// </summary>
        public DataObjects.WidgetType ToLightWeightDataObject()
        {
            return new DataObjects.WidgetType {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                AttributeType = AttributeType?.Loid,
                Name = Name,
                TechnicalName = TechnicalName,
                MinimumCardinality = MinimumCardinality,
                MaximumCardinality = MaximumCardinality,
                SuggestUseAdditionalWidth = SuggestUseAdditionalWidth,
                SuggestUseAdditionalHeight = SuggestUseAdditionalHeight,
                Fullname = Fullname
            };
        }

        public DataObjects.WidgetType ToDataObject()
        {
            return new DataObjects.WidgetType {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey,
                AttributeType = AttributeType?.Loid,
                Name = Name,
                TechnicalName = TechnicalName,
                MinimumCardinality = MinimumCardinality,
                MaximumCardinality = MaximumCardinality,
                SuggestUseAdditionalWidth = SuggestUseAdditionalWidth,
                SuggestUseAdditionalHeight = SuggestUseAdditionalHeight,
                Fullname = Fullname
            };
        }

        /// <summary>
        /// Reverses ToDataObject: the reference is looked up again from its Loid through
        /// ObjectByLoid; SortKey is not assigned here either.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.WidgetType from)
		{
			// NOTE: id is not assigned here

			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
	        this.AttributeType = ObjectByLoid<de.ixvivia.Charis.Objects.AttributeType>(from.AttributeType);
			this.Name = from.Name;
			this.TechnicalName = from.TechnicalName;
			this.MinimumCardinality = from.MinimumCardinality;
			this.MaximumCardinality = from.MaximumCardinality;
			this.SuggestUseAdditionalWidth = from.SuggestUseAdditionalWidth;
			this.SuggestUseAdditionalHeight = from.SuggestUseAdditionalHeight;
			this.Fullname = from.Fullname;
		}

        #endregion
        #region Special properties

        /// <summary>
        /// Each access runs a fresh ObjectByLoid lookup against the model database with a fixed
        /// Loid; this class keeps no cached result, so callers that need the object repeatedly
        /// should hold on to it.
        /// </summary>
        public static WidgetType StringForString
        {
	        get { return ObjectByLoid(new Guid("7bab82b3-4617-471d-bc19-ff34375aec7f"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType IntegerForIntegralNumber
        {
	        get { return ObjectByLoid(new Guid("f4f6f927-aad6-4ff9-8e07-e25ad409d3d1"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType RealForRealNumber
        {
	        get { return ObjectByLoid(new Guid("b17f65c8-baf8-45ad-af6c-eb9b7f2751a7"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType BooleanForBoolean
        {
	        get { return ObjectByLoid(new Guid("8a258ada-828c-4975-a406-19740a6beeed"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType InstantForInstant
        {
	        get { return ObjectByLoid(new Guid("4abaecdb-117e-47f2-b697-3d581dc65bc6"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType DateForDate
        {
	        get { return ObjectByLoid(new Guid("c7df3f9c-51d1-4911-ba9f-e67b59bb528f"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType TimeForTime
        {
	        get { return ObjectByLoid(new Guid("7eb5bc15-1597-407b-b959-f506c86600fd"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType GUIDForGUID
        {
	        get { return ObjectByLoid(new Guid("fe4529dd-acf9-44d1-8b30-4290ae04992d"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType KeyboardShortcutForKeyboardShortcut
        {
	        get { return ObjectByLoid(new Guid("c94ccbbb-9a92-4707-a63d-746f8020e635"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType ReferenceForReferenceByID
        {
	        get { return ObjectByLoid(new Guid("bf7278a3-6302-42ed-add7-271b7b9e9735"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType ReferencesForReferenceByID
        {
	        get { return ObjectByLoid(new Guid("135cf1de-94e5-40d2-b719-3efcbe0a85f7"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType URLForURL
        {
	        get { return ObjectByLoid(new Guid("d8396c49-de3c-4c35-aa52-15ae3aff42da"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType EmailAddressForEmailAddress
        {
	        get { return ObjectByLoid(new Guid("d95eebf9-48db-4cb8-884e-918be4192416"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType PhoneNumberForPhoneNumber
        {
	        get { return ObjectByLoid(new Guid("4e0fa769-7d4f-4818-bf5a-95344e1f8499"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType FileForFile
        {
	        get { return ObjectByLoid(new Guid("a03b19d5-52ae-4a42-8aa2-14abed8b1429"), Conf.DatabaseSettings.ModelDatabase); }
        }

        /// <summary>
        /// Like every property in this region, it depends on a record with this Loid being present
        /// in the model database that DatabaseSettings.ModelDatabase points to.
        /// </summary>
        public static WidgetType ImageFileForFile
        {
	        get { return ObjectByLoid(new Guid("ac894262-efd6-49d6-bf5c-bf6128552a75"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType EmbeddedFormViewForReferenceByID
        {
	        get { return ObjectByLoid(new Guid("31536871-4916-41a7-a253-1c19a778c849"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType BytesForBytes
        {
	        get { return ObjectByLoid(new Guid("99d45d99-cfc8-4f45-9f8a-6edceac54f09"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType CheckboxGroupForReferenceByID
        {
	        get { return ObjectByLoid(new Guid("ba2afd8d-8e9b-433b-a0c5-b88264a71e97"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType StringForMemo
        {
	        get { return ObjectByLoid(new Guid("5cf8e6a0-d534-46de-83cd-3ad01e7880c5"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType DateForInstant
        {
	        get { return ObjectByLoid(new Guid("5abf0518-7de0-4918-826f-5f2784a1e520"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType LabelForString
        {
	        get { return ObjectByLoid(new Guid("5016bc03-7837-4406-abf4-dbde7cfdf336"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType TrafficLightForIntegralNumber
        {
	        get { return ObjectByLoid(new Guid("84e896e8-bc0c-4352-b73c-73b611f64b82"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType ImageFileToolbarForFile
        {
	        get { return ObjectByLoid(new Guid("1682ba5e-fa52-42e8-b63e-14cdc67c0fd2"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType ReferenceForReferenceByLOID
        {
	        get { return ObjectByLoid(new Guid("a46d42de-a996-408b-b119-5f4d905e6f04"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType ReferencesForReferenceByLOID
        {
	        get { return ObjectByLoid(new Guid("aec1c88e-3ca8-470f-8f4d-c247f7f9eead"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType EmbeddedFormViewForReferenceByLOID
        {
	        get { return ObjectByLoid(new Guid("c80d0c5c-06a3-4903-92ae-68980f979bb6"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType CheckboxGroupForReferenceByLOID
        {
	        get { return ObjectByLoid(new Guid("ce30a5a0-af30-4359-ab76-cca24ebf3428"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType YesNoForBoolean
        {
	        get { return ObjectByLoid(new Guid("78ce4d22-40f3-4fe1-b460-921db48939e8"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType GeographyMapForGeography
        {
	        get { return ObjectByLoid(new Guid("577ba907-614b-4271-9788-b7aa093b50ef"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType GeographiesMapForReferenceByID
        {
	        get { return ObjectByLoid(new Guid("54572809-dcc1-409b-b525-32b938facf82"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType MapForReferenceByLOID
        {
	        get { return ObjectByLoid(new Guid("d43de1d2-4859-426b-b72a-c6613dd12b4f"), Conf.DatabaseSettings.ModelDatabase); }
        }

        public static WidgetType GeographiesMapForGeography
        {
	        get { return ObjectByLoid(new Guid("d9e04e2b-5f58-4180-aeb4-ba984fccfefc"), Conf.DatabaseSettings.ModelDatabase); }
        }

        /// <summary>
        /// Follows the same pattern as the properties above it: a fixed Loid is resolved in the
        /// model database on every read.
        /// </summary>
        public static WidgetType ImageURLForURL
        {
	        get { return ObjectByLoid(new Guid("c6c135d9-c6c8-4702-be43-55231a79be36"), Conf.DatabaseSettings.ModelDatabase); }
        }
        #endregion

    }
}
