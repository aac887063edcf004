/*
 * Abstract base for the Referenzliste entity. It ties four persisted fields (DatumVon, DatumBis,
 * ProluxEinbeziehen and an Organisation reference) to value holders and keeps them in step with
 * the database row, XML and the DataObjects.Referenzliste transfer type. Each public property
 * forwards to a holder built in the constructor. Change tracking, reinitialisation, loading from
 * persistent dictionaries and SQL update building each call the base class first and then handle
 * the same four holders. Subclasses compute DatesPresent and implement Export and MapTicketNumber,
 * while the static members pass Referenzliste as the type argument to the generic query helpers of
 * the base class.
 */
#nullable enable

using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Assist.Objects.DataObjects;
using System.Runtime.CompilerServices;
using Abstract = de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
	public abstract class ReferenzlisteBase : Abstract.Object
	{
        public override string DbTableName => "Referenzliste";
		public static readonly string TableName = "Referenzliste";
        /// <summary>
        /// GetColumnNamesAsString, and through it the hand-built query in AllObjects, reads these
        /// names, so a new persisted column must be listed here and also in the update assignments,
        /// parameters and persistent-value loading below.
        /// </summary>
        public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "DatumVon", "DatumBis", "ProluxEinbeziehen", "Organisation" };
        public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "DatumVon", "DatumBis", "ProluxEinbeziehen", "Organisation" };

        public static readonly string[] CompositionPropertyNames = new string[] {  };

        public int GetCompositionObjectsCount()
        {
            int count = 1;
            return count;
        }

        public static readonly string IdentifyingAttributeName = "";

		/// <summary>
		/// Takes the base fields from base.DeepCopyFrom and then copies the four own values in
		/// quiet mode. With a null source the ?. accesses set all four to null. The observer is
		/// advanced once per copied object, and StopQuietMode sits in finally so an exception
		/// cannot leave the object quiet.
		/// </summary>
		public virtual void DeepCopyFrom(Referenzliste source,ProgressObserver progressObserver=null)
		{
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				DatumVon=source?.DatumVon;
				DatumBis=source?.DatumBis;
				ProluxEinbeziehen=source?.ProluxEinbeziehen;
				Organisation=source?.Organisation;
			}
			finally
			{
				StopQuietMode();
			}
		}
        
		/// <summary>
		/// The duration is logged in finally, so it is written even when the work inside the try
		/// fails, but not when base.DeepLoad itself throws.
		/// </summary>
		public override void DeepLoad()
		{	var start = System.DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{	if(Id is null){}
				if (Loid is null) { }
				if (CreatedOn is null) {}
				if (UpdatedOn is null) {}
				if (SortKey is null) {}
				if (DatumVon is null) {}
				if (DatumBis is null) {}
				if (ProluxEinbeziehen is null) {}
				if (Organisation is null) {}
			}
			finally
			{
				StopQuietMode();
				Log.LogDuration(MethodInfo.GetCurrentMethod(),start,ToString());
			}
		}

		#region value properties
		/// <summary>
		/// Each holder gets this object and a column name, and that name must match the keys used
		/// in UpdateObjectFromPersistentValues, AddUpdateAssignment and AddDbParameter.
		/// </summary>
		protected ReferenzlisteBase()
		{
			v_DatumVon=new DateValue(this,"DatumVon");
			v_DatumBis=new DateValue(this,"DatumBis");
			v_ProluxEinbeziehen=new BooleanValue(this,"ProluxEinbeziehen");
			v_Organisation=new ReferenceByIdValue<Organisation>(this,"Organisation",false);
        }

		public DateTime? DatumVon
		{
			get{return v_DatumVon._Value;}
			set{v_DatumVon._Value=value;}
		}
		public DateValue v_DatumVon{get;}

		public DateTime? DatumBis
		{
			get{return v_DatumBis._Value;}
			set{v_DatumBis._Value=value;}
		}
		public DateValue v_DatumBis{get;}

		public bool? ProluxEinbeziehen
		{
			get{return v_ProluxEinbeziehen._Value;}
			set{v_ProluxEinbeziehen._Value=value;}
		}
		public BooleanValue v_ProluxEinbeziehen{get;}

		public Organisation Organisation
		{
			get{return v_Organisation._Value;}
			// The holder is only written when the new value differs by Equals, so assigning the
			// organisation that is already set leaves the holder untouched.
			set{if(!Equals(v_Organisation._Value,value))v_Organisation._Value=value;}
		}
		public ReferenceByIdValue<Organisation> v_Organisation{get;}

		#endregion
		#region dynamic value-properties
		/// <summary>
		/// Cache for DatesPresent, where null means not yet computed; RefreshDynamicValues resets
		/// it.
		/// </summary>
		protected bool? datesPresent;
        public bool? DatesPresent
        {
            // Calls GetDatesPresent on first read and stores the result. If the subclass returns
            // null, nothing is cached and every read calls GetDatesPresent again.
            get { if (datesPresent is not null) return datesPresent; else { datesPresent = GetDatesPresent(); return datesPresent; } }
        }
        public abstract bool? GetDatesPresent();
        public abstract string Export(IObjectAdministration admin);
        public abstract string MapTicketNumber(IObjectAdministration admin, ParameterFürDateiauswahl parameter);
		#endregion

		#region processing properties
		public override void OnAmended()
		{
			base.OnAmended();
		}
		/// <summary>
		/// Stops at the first amended part: true if the base object or any of the four holders
		/// reports a change.
		/// </summary>
		public override bool IsAmended()
		{
			if(base.IsAmended())return true;
			if(v_DatumVon.IsAmended())return true;
			if(v_DatumBis.IsAmended())return true;
			if(v_ProluxEinbeziehen.IsAmended())return true;
			if(v_Organisation.IsAmended())return true;
			return false;
        }
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_DatumVon.Reinit();
			v_DatumBis.Reinit();
			v_ProluxEinbeziehen.Reinit();
			v_Organisation.Reinit();
		}

		public override void ResetTransientValues()
		{	base.ResetTransientValues();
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
		/// Clearing the cache makes the next DatesPresent read call GetDatesPresent again.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
            datesPresent = null;
        }
        /// <summary>
        /// Only keys present in the dictionary are assigned, so a partial row leaves the other
        /// fields as they are. The values are assigned quietly.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
        {
            base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("DatumVon")) v_DatumVon.AssignValueQuietly(value["DatumVon"], "DatumVon");
			if (value.ContainsKey("DatumBis")) v_DatumBis.AssignValueQuietly(value["DatumBis"], "DatumBis");
			if (value.ContainsKey("ProluxEinbeziehen")) v_ProluxEinbeziehen.AssignValueQuietly(value["ProluxEinbeziehen"], "ProluxEinbeziehen");
			if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
        }

        /// <summary>
        /// The column names added here must match the parameter names added in
        /// AddUpdateCommandParameters.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "DatumVon");
			AddUpdateAssignment(assignments, "DatumBis");
			AddUpdateAssignment(assignments, "ProluxEinbeziehen");
			AddUpdateAssignment(assignments, "Organisation");
        }

        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "DatumVon", DatumVon);
			AddDbParameter(parameters, "DatumBis", DatumBis);
			AddDbParameter(parameters, "ProluxEinbeziehen", ProluxEinbeziehen);
			// The reference is stored as the Id from the holder rather than as the object.
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
        }
        #endregion

        #region upload-serialization
        /// <summary>
        /// Reads child elements by name and ignores unknown names, including the DatesPresent
        /// element that WriteXml emits. Parse errors from Guid, DateTime or bool propagate after
        /// quiet mode has been stopped in finally.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode iter in node.ChildNodes)
				{
					string name = iter.Name;
					string value = iter.InnerText;
					string loid = iter.Attributes?["Loid"]?.Value;

                    switch (name)
                    {
						// A non-empty Loid is applied and the object is written to the database at
						// once, before later elements are read.
						case "Loid":if(!string.IsNullOrEmpty(value)) { Loid = new Guid(value); WriteToDatabase(true); }break;
						// Dates are parsed with the invariant culture, so "2020-01-31" reads the
						// same whatever the machine's locale; an empty element gives null.
						case "DatumVon": DatumVon = string.IsNullOrEmpty(value)? null: DateTime.Parse(value,System.Globalization.CultureInfo.InvariantCulture); break;
						case "DatumBis": DatumBis = string.IsNullOrEmpty(value)? null: DateTime.Parse(value,System.Globalization.CultureInfo.InvariantCulture); break;
						case "ProluxEinbeziehen": ProluxEinbeziehen = string.IsNullOrEmpty(value)? null: bool.Parse(value); break;
						// Without a Loid attribute, the organisation is looked up by Kurzform from
						// the element text. With one, it is looked up by Loid and falls back to
						// Kurzform if no object has that Loid.
						case "Organisation": Organisation= string.IsNullOrEmpty(loid) ?
							Object.ObjectByValue<Organisation>("Kurzform", value) :
							Object.ObjectByValue<Organisation>("Loid", new Guid(loid)) 
								?? Object.ObjectByValue<Organisation>("Kurzform", value); break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writes DatesPresent in addition to the stored fields, which computes and caches it
		/// through the getter.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("DatumVon",DatumVon);
			writer.WriteElement("DatumBis",DatumBis);
			writer.WriteElement("ProluxEinbeziehen",ProluxEinbeziehen);
			writer.WriteElement("Organisation",Organisation);
			writer.WriteElement("DatesPresent",DatesPresent);
		}

		#endregion

        public DataObjects.Referenzliste ToDataObject()
        {
            // Organisation is passed as its Loid (null when unset), and DatesPresent is read
            // through the caching getter.
            return new DataObjects.Referenzliste { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey, DatumVon = DatumVon, DatumBis = DatumBis, ProluxEinbeziehen = ProluxEinbeziehen, Organisation = Organisation?.Loid, DatesPresent = DatesPresent, };
        }
        /// <summary>
        /// Id, SortKey and DatesPresent are not taken over. The organisation is looked up again by
        /// the Loid held in the data object.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.Referenzliste from)
        {
            Loid = from.Loid;
            CreatedOn = from.CreatedOn;
            UpdatedOn = from.UpdatedOn;
            DatumVon = from.DatumVon;
            DatumBis = from.DatumBis;
            ProluxEinbeziehen = from.ProluxEinbeziehen;
            Organisation = Object.ObjectByLoid<Organisation>(from.Organisation);
        }
		public override string EntityName => "Referenzliste";

        #region static
		
        public static string GetColumnNamesAsString(string prefix)
        {
            // With prefix "x" this yields x.[Id], x.[Loid] and so on for every entry of
            // ColumnNames, joined by ToCommaSeparatedString.
            return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
        }

		public static Referenzliste NewObject()
		{
			return NewObject<Referenzliste>();
		}

        /// <summary>
        /// Without inverseAttributeName it maps all objects. Otherwise it maps the objects whose
        /// column of that name equals the Id of inverseAttributeTarget, and a target that is not an
        /// Abstract.Object gives a null id. Objects without Id are skipped. Keys are ToString()
        /// plus the technical Id string, and ToDictionary throws if two keys are equal.
        /// </summary>
        public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            int? id = (inverseAttributeTarget as Abstract.Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Referenzliste>() : ObjectsByValue<Referenzliste>(inverseAttributeName, id))?.Where(x => x.Id != null)?.ToDictionary(x =>
            $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }
        
        public static IList<Referenzliste> AllObjects(DatabaseSettings settings = null)
        {
            return AllObjects<Referenzliste>(settings);
        }

		/// <summary>
		/// Returns at most 10 rows ordered by UpdatedOn and then Id, so a caller can page by
		/// passing the last row's UpdatedOn and Id as knownUpTo and knownUpToId. additionalJoins
		/// and additionalConditions are inserted verbatim. Because the where clause starts with
		/// 1=1, conditions must begin with a connector such as "and".
		/// </summary>
		public static IList<Referenzliste> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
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
			return ObjectsUsingSql<Referenzliste>(sql);
		}

        public static Referenzliste ObjectById(int? id, DatabaseSettings settings = null)
        {
            return ObjectById<Referenzliste>(id, settings);
        }

        public static Referenzliste ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
        {
            return ObjectByLoid<Referenzliste>(loid, settings);
        }

        public static Referenzliste OwnObject()
        {
            return OwnObject<Referenzliste>();
        }
        /// <summary>
        /// These overloads only select the typed generic ObjectsByValue for the value's type.
        /// </summary>
        public static IList<Referenzliste> ObjectsByValue(string columnName,bool? value)
        {
            return ObjectsByValue<Referenzliste>(columnName, value);
        }
        public static IList<Referenzliste> ObjectsByValue(string columnName,Guid? value)
        {
            return ObjectsByValue<Referenzliste>(columnName, value);
        }
        public static IList<Referenzliste> ObjectsByValue(string columnName,DateTime? value)
        {
            return ObjectsByValue<Referenzliste>(columnName, value);
        }
        public static IList<Referenzliste> ObjectsByValue(string columnName,int? value)
        {
            return ObjectsByValue<Referenzliste>(columnName, value);
        }
        public static IList<Referenzliste> ObjectsByValue(string columnName,decimal? value)
        {
            return ObjectsByValue<Referenzliste>(columnName, value);
        }
        public static IList<Referenzliste> ObjectsByValue(string columnName,string value)
        {
            return ObjectsByValue<Referenzliste>(columnName, value);
        }
        public static IList<Referenzliste> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
        {
            return ObjectsUsingSql<Referenzliste>(sql, settings);
        }

        /// <summary>
        /// The value is cast with as string, so any non-string value reaches LikeCondition as null.
        /// </summary>
        public static string BuildSelectStatementUsingLike(string columnName,object value)
		{
			LikeCondition condition = new LikeCondition(columnName, value as string);
			return BuildSelectStatement(typeof(Referenzliste), condition);
		}
        public static string BuildSelectStatement(string columnName, object value)
        {
            SqlCondition condition = new EqualCondition(new EqualColumn(columnName), value);
            return BuildSelectStatement(typeof(Referenzliste), condition);
        }
        public static string BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(Referenzliste), condition);
        }

        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
        {
            return BuildSelectStatement(typeof(Referenzliste), condition, orderByColumns);
        }
        public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
        {
            // A single order column is wrapped in an array, and null is passed on as null.
            return BuildSelectStatement(typeof(Referenzliste), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
        }

        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
        {
            return BuildSelectStatement(typeof(Referenzliste), condition, orderByColumns);
        }
        public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
        {
            return BuildSelectStatement(typeof(Referenzliste), condition, orderByColumns, tableNameInSql);
        }

        #endregion
	}
}
