using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Xml;
using System.Reflection;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using Option = de.ixvivia.Charis.Objects.Values.Option;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Assist.Objects.Objects
{
	/// <summary>
	///  	The base class for language.
	///  
	/// </summary>
	public abstract partial class LanguageBase : Object
	{
		public override string DbTableName
		{
			get
			{
				return "Language";
			}
		}

		/// <summary>
		///  	A string that describes this item for humans.
		///  
		/// </summary>
		///  <returns>
		///  	A humanizing string.
		///  </returns>
		public override string ToString()
		{
			// When Name is null, the base description is used, so the text is never null on that
			// account.
			return (Name is null) ? base.ToString() : Name.ToString();
		}

		public virtual string GetIsoCodeSuffix()
		{
			// Null when this is the configured base language, so base-language files carry no
			// suffix. Otherwise "_" plus IsoCode: IsoCode "fr" gives "_fr", and a null IsoCode
			// gives "_". With no LanguageConfiguration, BaseLanguage is null, the comparison
			// fails, and every language gets a suffix.
			return Object.Equals(Object.FirstObject<LanguageConfiguration>()?.BaseLanguage, this) ? null : "_" + IsoCode;
		}

		/// <summary>
		///  	Return the complexity of this object in the number of data base objects. This method is
		///  	used only in the context of deep loading objects.
		///  </summary>
		public int GetCompositionObjectsCount()
		{
			// A language has no compositions (CompositionPropertyNames is empty), so it counts as
			// a single database object.
			int result = 1;
			return result;
		}

		/// <summary>
		///  	Assign values from another object to this one. Compositions are not copied here.
		///  </summary>
		///  <param name="source">
		///  	The row object to receive the settings from.
		///  </param>
		///  <param name="progressObserver">
		///  	An observer for messaging about the progress of the operation. This is used when a multitude of
		///  	related objects are deep copied.
		///  </param>
		public virtual void DeepCopyFrom(Language source, ProgressObserver progressObserver = null)
		{
			// A null source is tolerated here, and Name and IsoCode then become null. The
			// try/finally ends quiet mode even when an assignment throws.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				this.Name = source?.Name;
				this.IsoCode = source?.IsoCode;
			}

			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		///  	Loads the values of this object and all sub-records down through the containment
		///  	hierarchy, so that they are immediately available in memory without any blocking future
		///  	access to the database.
		///  </summary>
		public override void DeepLoad()
		{
			// The duration is logged in the finally block, so it is recorded even when loading
			// fails.
			DateTime started = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (!this.Id.HasValue)
				{
				}

				if (!this.Loid.HasValue)
				{
				}

				if (!this.CreatedOn.HasValue)
				{
				}

				if (!this.UpdatedOn.HasValue)
				{
				}

				if (!this.SortKey.HasValue)
				{
				}

				if (this.Name is null)
				{
				}

				if (this.IsoCode is null)
				{
				}

			}

			finally
			{
				StopQuietMode();
				Log.LogDuration(MethodInfo.GetCurrentMethod(), started, ToString());
			}
		}

		/// <summary>
		/// Both values must exist before any property is read, because the Name and IsoCode
		/// accessors dereference them without a null check.
		/// </summary>
		protected LanguageBase() : base()
		{
			v_Name = new StringValue(this, "Name");
			v_IsoCode = new StringValue(this, "IsoCode");
		}


		public string Name
		{
			get
			{
				return v_Name._Value;
			}

			set
			{
				v_Name._Value = value;
			}
		}

		public StringValue v_Name { get; }

		public string IsoCode
		{
			get
			{
				return v_IsoCode._Value;
			}

			set
			{
				v_IsoCode._Value = value;
			}
		}

		public StringValue v_IsoCode { get; }
	

		protected string isoCodeSuffix;

		/// <summary>
		/// Null marks the cache as empty. The base language's suffix is null, so it is never cached
		/// and GetIsoCodeSuffix runs on every read.
		/// </summary>
		public string IsoCodeSuffix { get { if (isoCodeSuffix != null) return isoCodeSuffix; { isoCodeSuffix = GetIsoCodeSuffix(); return isoCodeSuffix; } } }

		/// <summary>
		///  	The entry method for the on amended hook method. Calls the base method and then the on amended
		///  	implementation, which is usually implemented by the object itself. This method is called after
		///  	the change.
		///  
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		///  	Reports as to whether this object has any amendments that are not yet written to the database.
		///  
		/// </summary>
		///  <returns>
		///  	TRUE if this item has changes, FALSE otherwise.
		///  </returns>
		public override bool IsAmended()
		{
			// Any amended value, whether from the base class, Name or IsoCode, is enough to report
			// a pending change.
			if (base.IsAmended())
				return true;



			if (v_Name.IsAmended())
				return true;

			if (v_IsoCode.IsAmended())
				return true;

			return false;
		}

		/// <summary>
		///  	Reinitializes compounded values to get rid of unsaved changes.
		///  
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();

			// Reverts Name and IsoCode to their loaded state and discards unsaved edits.
			v_Name.Reinit();
			v_IsoCode.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		/// <summary>
		///  	Write all the rows of single value collections to the database.
		///  
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		///  	The entry method for the delete compositions hook method, that is, all compositions are
		///  	deleted here. The XML data importer uses this method to clean the objects thoroughly before
		///  	overwriting them.
		///  
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>
		///  	Refreshes all dynamically calculated values.
		///  
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			
							// Clears the cached suffix so the next read recomputes it. Setting
							// IsoCode does not clear it, so a suffix built from an earlier IsoCode
							// stays until this runs.
							isoCodeSuffix = null;
		}

		protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are assigned. A missing key leaves the current
			// value untouched.
			if (value.ContainsKey("Name"))
				v_Name.AssignValueQuietly(value["Name"], "Name");
			if (value.ContainsKey("IsoCode"))
				v_IsoCode.AssignValueQuietly(value["IsoCode"], "IsoCode");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// These names must match the parameter names added in AddUpdateCommandParameters, so
			// that each assignment finds its parameter.
			AddUpdateAssignment(assignments, "Name");
			AddUpdateAssignment(assignments, "IsoCode");
}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The parameter names here must match the names in AddUpdateAssignments.
			AddDbParameter(parameters, "Name", Name);
			AddDbParameter(parameters, "IsoCode", IsoCode);
		}

		/// <summary>
		///  	Updates the values of this object from the passed XML node.
		///  
		/// </summary>
		///  <param name="node">
		///  	An XML node from which the details for this object can be obtained.
		///  </param>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode subnode in node.ChildNodes)
				{
					string value = subnode.InnerText;
					string loid = subnode.Attributes?["Loid"]?.Value;


					switch (subnode.Name)
					{
						case "Loid":
							// An empty or missing Loid text becomes null. Non-empty text that is
							// not a Guid makes the Guid constructor throw.
							Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
							// The object is written as soon as its Loid element is read. Name or
							// IsoCode elements that come after Loid are only set in memory, so the
							// order of child elements decides what that write contains.
							WriteToDatabase(true);
							break;
						case "Name":
							Name = value;
							continue;
						case "IsoCode":
							IsoCode = value;
							continue;
						default:
							continue;
					}
				}
			}

			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		///  	Writes the XML description of this object to the passed XML writer.
		///  
		/// </summary>
		///  <param name="writer">
		///  	An XML writer to which the XML data shall be written.
		///  </param>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			XmlWriterExtension.WriteElement(writer, "Name", Name);
			XmlWriterExtension.WriteElement(writer, "IsoCode", IsoCode);
			// IsoCodeSuffix is derived and exported for readers only. UpdateFromXml ignores this
			// element, so importing it changes nothing.
			XmlWriterExtension.WriteElement(writer, "IsoCodeSuffix", IsoCodeSuffix);
		}

		/// <summary>
		///  	This is a convenience method for creating serializable data objects that contain the values of this
		///  	programmable object.
		///  
		///  	This methods produces a data object the values of which are the values of this programmable
		///  	object.
		///  </summary>
		///  <returns></returns>
		public DataObjects.Language ToDataObject()
		{
			var result = new
				DataObjects.Language
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				Name = this.Name,
				IsoCode = this.IsoCode,
				IsoCodeSuffix = this.IsoCodeSuffix
			};

			return result;
		}

		/// <summary>
		///  	This is a convenience method for accepting data from serializable data objects into this
		///  	programmable object.
		///  
		///  	This method copies values from the data object into this programmable object.
		///  </summary>
		///  <param name="from">
		///  	The data object from which to take the values.
		///  </param>
		public void UpdateFromDataObject(DataObjects.Language from)
		{
			// Id, SortKey and IsoCodeSuffix are not taken from the data object. A null argument
			// throws here.
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
			this.Name = from.Name;
			this.IsoCode = from.IsoCode;
		}


		public static Language English
		{
			get
			{
				// The Loid is fixed, so this refers to the row stored under exactly this Loid. It
				// is looked up on every read, not held in a field. The same applies to the other
				// languages below.
				return ObjectByLoid(new Guid("6d5c2083-b84b-4d64-8e08-ebc91ec9910f"), null);
			}
		}

		public static Language Spanish
		{
			get
			{
				return ObjectByLoid(new Guid("e1eb1587-0a65-4199-aba5-2b4de7f47082"), null);
			}
		}

		public static Language French
		{
			get
			{
				return ObjectByLoid(new Guid("9a6f8aba-4def-4baa-a03e-604ba4029497"), null);
			}
		}

		public static Language Portuguese
		{
			get
			{
				return ObjectByLoid(new Guid("7674bc2d-afcf-4c5e-b025-ede7914d5d91"), null);
			}
		}

		public static Language German
		{
			get
			{
				return ObjectByLoid(new Guid("555caedc-9dd6-4c29-83dc-c3e962e5b0f6"), null);
			}
		}

		public static Language Italian
		{
			get
			{
				return ObjectByLoid(new Guid("d2743689-681d-4716-ad4d-5c056041498a"), null);
			}
		}

		public override string EntityName
		{
			get
			{
				return "Sprache (Core)";
			}
		}

		public static readonly string TableName = "Language";

		/// <summary>
		/// GetColumnNamesAsString reads this list, so a new persistent column must be added here as
		/// well as in AddUpdateAssignments.
		/// </summary>
		public static readonly string[] ColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "IsoCode"};

		public static readonly string[] AllColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "IsoCode"};

		public static readonly string[] CompositionPropertyNames = new string[0];

		public static readonly string IdentifyingAttributeName = "Name";

		/// <summary>
		/// Each name is prefixed and bracketed, then the names are joined with commas. The prefix
		/// "x" gives "x.[Id]", "x.[Loid]" and so on.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return (from
				name in ColumnNames
				select prefix + ".[" + name + "]").ToCommaSeparatedString();
		}


		/// <summary>
		///  	Creates a new object of this kind.
		///  </summary>
		public new static Language NewObject()
		{
			return Object.NewObject<Language>();
		}

		/// <summary>
		///  	Makes a mapping from display keys to ids in a dictionary.
		/// 
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// The target id is null when the target is not an Object or has no Id, and the filter
			// then runs against null.
			int? targetId = (inverseAttributeTarget as Object)?.Id;
			// Objects without an Id are dropped, because they have no value to map to.
			var objects = (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId)).Where(x => x.Id.HasValue);
			// The key adds the technical id to the display text, so two languages with the same
			// Name get distinct keys. ToDictionary still throws if two keys coincide.
			return objects.ToDictionary(x => x + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		///  	Returns the objects not yet deleted.
		/// 
		///  	This is the workhorse for nearly all overloads of the corresponding static method.
		///  </summary>
		/// 
		///  <param name="settings">
		///  	Explicit database settings to use instead of <see cref="DatabaseSettings.Default"/>
		///  </param>
		public new static IList<Language> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<Language>(settings);
		}

		/// <summary>
		///  	Returns a limited chunk of all objects of this kind from the database. All filtering is here
		///  	done using SQL. This is the workhorse for nearly all overloads of the corresponding static
		///  	method.
		///  </summary>
		/// 
		///  <param name="additionalJoins">
		///  	Any additional join clauses, written in SQL.
		///  </param>
		/// 
		///  <param name="additionalConditions">
		///  	Conditions combined by logical conjunction, written in SQL.
		///  </param>
		public new static IList<Language> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// At most 10 rows are returned per call. additionalJoins and additionalConditions are
			// inserted as written after "1=1", so each condition must begin with its own "and".
			// Ordering by UpdatedOn and then Id gives a fixed order for the known-up-to condition
			// to continue from.
			string sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
			return Object.ObjectsUsingSql<Language>(sql);
		}

		/// <summary>
		///  	Returns the object with the given ID. It is loaded, if not already in memory.
		///  </summary>
		/// 
		///  <param name="id">
		///  	The ID of the desired object.
		///  </param>
		public new static Language ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<Language>(id, settings);
		}

		/// <summary>
		///  	Returns the object with the given global objects ID. It is loaded, if not already in memory.
		///  </summary>
		/// 
		///  <param name="loid">
		///  	The global ID of the desired object.
		///  </param>
		public new static Language ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<Language>(loid, settings);
		}

		/// <summary>
		///  	Returns the object the user belongs to, if applicable.
		///  </summary>
		public new static Language OwnObject()
		{
			return Object.OwnObject<Language>(null);
		}

		/// <summary>
		///  	Returns objects from the database, those matching the specified value. All filtering is here
		///  	done using SQL.
		///  </summary>
		/// 
		///  <param name="columnName">
		///  	Name of the database column where the filtering will take place.
		///  </param>
		/// 
		///  <param name="value">
		///  	The value to filter the objects by.
		///  </param>
		public new static IList<Language> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<Language>(columnName, value);
		}

		/// <summary>
		///  	Returns objects from the database, those matching the specified value. All filtering is here
		///  	done using SQL.
		///  </summary>
		/// 
		///  <param name="columnName">
		///  	Name of the database column where the filtering will take place.
		///  </param>
		/// 
		///  <param name="value">
		///  	The value to filter the objects by.
		///  </param>
		public new static IList<Language> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<Language>(columnName, value);
		}

		/// <summary>
		///  	Returns objects from the database, those matching the specified value. All filtering is here
		///  	done using SQL.
		///  </summary>
		/// 
		///  <param name="columnName">
		///  	Name of the database column where the filtering will take place.
		///  </param>
		/// 
		///  <param name="value">
		///  	The value to filter the objects by.
		///  </param>
		public new static IList<Language> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<Language>(columnName, value);
		}

		/// <summary>
		///  	Returns objects from the database, those matching the specified value. All filtering is here
		///  	done using SQL.
		///  </summary>
		/// 
		///  <param name="columnName">
		///  	Name of the database column where the filtering will take place.
		///  </param>
		/// 
		///  <param name="value">
		///  	The value to filter the objects by.
		///  </param>
		public new static IList<Language> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<Language>(columnName, value);
		}

		/// <summary>
		///  	Returns objects from the database, those matching the specified value. All filtering is here
		///  	done using SQL.
		///  </summary>
		/// 
		///  <param name="columnName">
		///  	Name of the database column where the filtering will take place.
		///  </param>
		/// 
		///  <param name="value">
		///  	The value to filter the objects by.
		///  </param>
		public new static IList<Language> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<Language>(columnName, value);
		}

		/// <summary>
		///  	Returns objects from the database, those matching the specified value. All filtering is here
		///  	done using SQL.
		///  </summary>
		/// 
		///  <param name="columnName">
		///  	Name of the database column where the filtering will take place.
		///  </param>
		/// 
		///  <param name="value">
		///  	The value to filter the objects by.
		///  </param>
		public new static IList<Language> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<Language>(columnName, value);
		}

		/// <summary>
		///  	Returns objects from the database, those matching the given SQL. All SQL is here executed immediately, even not loaded lazily.
		///  </summary>
		public new static IList<Language> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<Language>(sql, settings);
		}

		public new static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string becomes null through the "as" cast.
			return Object.BuildSelectStatement(typeof(Language), new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string), false);
		}

		public new static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(Language), new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value), false);
		}

		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition)
		{
			return Object.BuildSelectStatement(typeof(Language), condition, null, false);
		}

		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(Language), condition, orderByColumns, null, false);
		}

		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array. A null column is passed on as null,
			// not as an array holding null.
			return Object.BuildSelectStatement(typeof(Language), condition, orderByColumns == null ? null : new Charis.Objects.SqlHelper.OrderByColumn[] { orderByColumns }, name, false);
		}

		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(Language), condition, orderByColumns, null, false);
		}

		public new static string BuildSelectStatement(Charis.Objects.SqlHelper.SqlCondition condition, IList<Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Object.BuildSelectStatement(typeof(Language), condition, orderByColumns, tableNameInSql, false);
		}
	}
}
