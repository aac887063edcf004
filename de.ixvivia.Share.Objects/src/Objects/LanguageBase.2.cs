/*
 * Maps a terminology language, made of a name and an ISO code, onto the "Language" table through
 * the shared Charis object base class. Two StringValue holders carry Name and IsoCode and feed the
 * amendment check, reinitialisation, database update assignments and parameters, loading from
 * persisted dictionaries, and XML reading and writing. A cached ISO code suffix is derived from
 * the first LanguageConfiguration's base language and is cleared whenever dynamic values are
 * refreshed. Static members forward to the generic base lookups and SQL builders with Language as
 * the type, and six properties fetch fixed records by Loid.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data.Common;
using System.Xml;
using System.Linq;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

using Object = de.ixvivia.Charis.Objects.Abstract.Object;


namespace de.ixvivia.Share.Objects.Objects
{
	public abstract class LanguageBase : Charis.Objects.Abstract.Object
	{

		public override string DbTableName
		{
			get { return "Language"; }
		}

		/// <summary>
		/// Falls back to the base text while Name is unset; KeyIdMap, DeepCopyFrom's progress
		/// message and DeepLoad's duration log all use this text.
		/// </summary>
		public override string ToString()
		{
			if (Name == null) 
			      return base.ToString();
			      
			return Name.ToString();
		}









		/// <summary>
		/// Cache behind IsoCodeSuffix, where null means not yet computed; because the base
		/// language's suffix is itself null, that language recomputes it on every read.
		/// </summary>
		protected string isoCodeSuffix;

		/// <summary>
		/// Yields null for the configured base language and "_" plus IsoCode for any other, so a
		/// non-base language with IsoCode "fr" gives "_fr".
		/// </summary>
		public virtual string GetIsoCodeSuffix()
		{
			return Object.Equals(FirstObject<LanguageConfiguration>()?.BaseLanguage, this) ? null : ("_" + IsoCode);
		}




		public int GetCompositionObjectsCount()
		{
			int count = 1;
			return count;
		}



		/// <summary>
		/// Reports progress with the source's text before copying, then copies base state and
		/// afterwards Name and IsoCode in quiet mode; a null source sets both to null, and the
		/// finally block ends quiet mode even if an assignment throws.
		/// </summary>
		public virtual void DeepCopyFrom(Language source, ProgressObserver progressObserver = null)
		{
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
		/// The logged duration is measured from before base.DeepLoad, so it covers the base load as
		/// well as the quiet-mode block.
		/// </summary>
		public override void DeepLoad()
		{




			DateTime start = DateTime.Now;

			base.DeepLoad();

			this.StartQuietMode();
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

		
				if (Name == null)
				{

				}

		
				if (IsoCode == null)
				{

				}

		
			}
			finally
			{
				this.StopQuietMode();

				Logging.LogDuration(MethodInfo.GetCurrentMethod(), start, ToString());
			}
		}



		/// <summary>
		/// Each holder is bound to this object under the same name used as column, persisted
		/// dictionary key and XML element, so those strings must stay in step.
		/// </summary>
		protected LanguageBase()
		{
			this.v_Name = new StringValue(this, "Name");
			this.v_IsoCode = new StringValue(this, "IsoCode");
		}

		public string Name
		{
			get { return v_Name._Value; }
            set
            {
                // Writes lock on the instance, while reads of the same value do not lock.
                lock (this)
                {
                    v_Name._Value = value;
                }
            }
		}

		public StringValue v_Name { get; }

		public string IsoCode
		{
			get { return v_IsoCode._Value; }
            set
            {
                lock (this)
                {
                    v_IsoCode._Value = value;
                }
            }
		}

		public StringValue v_IsoCode { get; }




		/// <summary>
		/// Computed on first read and kept until RefreshDynamicValues clears it, so a change of
		/// base language only shows after a refresh.
		/// </summary>
		public string IsoCodeSuffix
		{
			get {
				if (isoCodeSuffix != null)
					return isoCodeSuffix;
				else
				{
					isoCodeSuffix = GetIsoCodeSuffix();
					return isoCodeSuffix;
				}
			}
		} 


		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Reports a change as soon as the base state or either of the two value holders reports
		/// one.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended())
				return true;

			if (v_Name.IsAmended())
				return true;

			if (v_IsoCode.IsAmended())
				return true;

			return false;
		}

		/// <summary>
		/// Reinitialises the base values first, then both holders, so every tracked value is reset
		/// together.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();

			v_Name.Reinit();
			v_IsoCode.Reinit();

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

			// Clearing the cache makes the next IsoCodeSuffix read check the current
			// LanguageConfiguration again.
			isoCodeSuffix = null;
		}

		/// <summary>
		/// Only keys present in the dictionary are assigned, so a partial dictionary leaves the
		/// other value untouched; assignment is quiet.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			if(value.ContainsKey("Name"))
				v_Name.AssignValueQuietly(value["Name"], "Name");
			if(value.ContainsKey("IsoCode"))
				v_IsoCode.AssignValueQuietly(value["IsoCode"], "IsoCode");
		}

		/// <summary>
		/// The column names added here must match the parameters added in
		/// AddUpdateCommandParameters.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Name");
			AddUpdateAssignment(assignments, "IsoCode");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Name", Name);
			AddDbParameter(parameters, "IsoCode", IsoCode);
		}

		/// <summary>
		/// Child elements are matched by exact name and any other element is ignored, so the
		/// IsoCodeSuffix element that WriteXml emits is not read back.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			string xmlText, loid;

			foreach (XmlNode childNode in node.ChildNodes)
			{
				xmlText = childNode.InnerText;
				loid = childNode.Attributes?["Loid"]?.Value;

				switch(childNode.Name)
				{
                    case "Name":
						this.Name = xmlText;
						break;
                    case "IsoCode":
						this.IsoCode = xmlText;
						break;
				}
			}
		}

		/// <summary>
		/// IsoCodeSuffix is written as a derived value beside the two stored ones.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteElement("Name", this.Name);
			writer.WriteElement("IsoCode", this.IsoCode);
			writer.WriteElement("IsoCodeSuffix", this.IsoCodeSuffix);

		}







		/// <summary>
		/// Each language property runs a fresh ObjectByLoid lookup on every access.
		/// </summary>
		public static Language English { get { return ObjectByLoid(new Guid("6d5c2083-b84b-4d64-8e08-ebc91ec9910f")); } }
		public static Language Spanish { get { return ObjectByLoid(new Guid("e1eb1587-0a65-4199-aba5-2b4de7f47082")); } }
		public static Language French { get { return ObjectByLoid(new Guid("9a6f8aba-4def-4baa-a03e-604ba4029497")); } }
		public static Language Portuguese { get { return ObjectByLoid(new Guid("7674bc2d-afcf-4c5e-b025-ede7914d5d91")); } }
		public static Language German { get { return ObjectByLoid(new Guid("555caedc-9dd6-4c29-83dc-c3e962e5b0f6")); } }
		public static Language Italian { get { return ObjectByLoid(new Guid("d2743689-681d-4716-ad4d-5c056041498a")); } }


		public override String EntityName
		{
			get { return "Sprache (Core)"; }
		}

		public static Language NewObject()
		{
			return Object.NewObject<Language>();

		}


        /// <summary>
        /// With no inverse attribute name every language is taken; otherwise languages whose column
        /// equals the target's Id, which is null when the target is not an Object. Entries without
        /// an Id are skipped, and each key joins ToString with the technical Id text, so two
        /// entries with equal keys make ToDictionary throw.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? targetId = (inverseAttributeTarget as Object)?.Id;

            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Language>(null) : ObjectsByValue<Language>(inverseAttributeName, targetId, null))
                .Where(x => x.Id != null)
                .ToDictionary(
                    x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()),
                    x => x.Id.GetValueOrDefault()
                );
        }


        public static IList<Language> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<Language>(settings);
        }

		public static Language ObjectById(int? id, DatabaseSettings settings = null)
        {
            return Object.ObjectById<Language>(id, settings);
        }

		public static Language ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return Object.ObjectByLoid<Language>(loid, settings);
        }

        public static Language OwnObject()
        {
            return Object.OwnObject<Language>();
        }

        public static IList<Language> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<Language>(columnName, value, null);
        }

        public static IList<Language> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<Language>(columnName, value, null);
        }

        public static IList<Language> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<Language>(columnName, value, null);
        }
			

        public static IList<Language> ObjectsByValue(string columnName, Int32? value)
        {
            return ObjectsByValue<Language>(columnName, value, null);
        }
			

        public static IList<Language> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<Language>(columnName, value, null);
        }
			

        public static IList<Language> ObjectsByValue(string columnName, string value)
        {
            return ObjectsByValue<Language>(columnName, value, null);
        }






        public static IList<Language> ObjectsUsingSql(string sql, DatabaseSettings settings=null)
        {
            return ObjectsUsingSql<Language>(sql, settings);
        }

		/// <summary>
		/// A value that is not a string becomes null through the as cast before it reaches the
		/// LikeCondition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Language), new LikeCondition(columnName, value as string));
        }

        public static String BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(Language), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static String BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Language), condition, (OrderByColumn)null);
        }
        public static String BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Language), condition, orderByColumns, (string)null);
        }

		/// <summary>
		/// A single order column is wrapped in a one-element array, and null stays null.
		/// </summary>
		public static String BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            return BuildSelectStatement(typeof(Language), condition, orderByColumns == null ? null: new OrderByColumn[]{orderByColumns}, name);
        }

        public static String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Language), condition, orderByColumns, (string)null);
        }


        public static String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Language), condition, orderByColumns, tableNameInSql);
        }


		public static readonly string TableName = "Language";

		/// <summary>
		/// ColumnNames and AllColumnNames list the same seven columns in the same order.
		/// </summary>
		public static readonly string[] ColumnNames = {
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Name",
			"IsoCode"			
		};

		public static readonly string[] AllColumnNames = {
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Name",
			"IsoCode"			
		};

		/// <summary>
		/// Empty because a language has no composition properties, matching the composition
		/// overrides that only call their base.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[0];

		/// <summary>
		/// Name is the attribute that identifies a language, which is also what ToString shows.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Name";

	}
}
