#if NET6_0_OR_GREATER
#nullable enable annotations
#endif


using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Xml;
using System;
using System.Reflection;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.SolutionManager.Objects.Objects;

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	public abstract partial class AnwendungstypBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		
		public override string DbTableName
		{
			get
			{
				return "Anwendungstyp";
			}
		}
		
		#region  Object members
		public override string ToString()
		{
			if (Bezeichnung != null)
			{
				return Bezeichnung.ToString();
			}
			return base.ToString();
			
		}
		#endregion

		public int GetCompositionObjectsCount()
		{
			var compositionCount = 1;
			
			return compositionCount;
		}
		
		
	
		///
		/// Copy except oid and dependent objects
		///
		public virtual void DeepCopyFrom(Anwendungstyp source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			

			base.DeepCopyFrom(source);
			
			StartQuietMode();
		  
			try
			{
				this.Bezeichnung = source?.Bezeichnung;
			}
			finally
			{
				StopQuietMode();
			}
			
		}
		
		///
		/// Load all single-valued attributes that are not loaded by default.
		/// Important:  Use Id and Loid properties if required.
		///     
		public override void DeepLoad()
		{
			var logtime = DateTime.Now;
		  
			base.DeepLoad();
			StartQuietMode();
		  
			try
			{
				_ = this.Id;
				_ = this.Loid;
				_ = this.CreatedOn;
				_ = this.UpdatedOn;
				_ = this.SortKey;
				_ = this.Bezeichnung;
			}
			finally
			{
				
				StopQuietMode();
				Log.LogDuration(MethodBase.GetCurrentMethod(), logtime, ToString());
						
			}
		}
		
		protected AnwendungstypBase() : base()
		{
			v_Bezeichnung = new StringValue(this, "Bezeichnung");
		}
		
		public string Bezeichnung
		{
			get { return v_Bezeichnung._Value; }
			set { v_Bezeichnung._Value = value; }
		}

		public StringValue v_Bezeichnung { get; }
		
		public override void OnAmended()
		{
			
			base.OnAmended();
		}
		
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			
			if (v_Bezeichnung.IsAmended()) return true;
			
			return false;
		}
		
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Bezeichnung.Reinit();
		}
		
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
			
		}
		
		//----
		// Write all attributes as composition references with singleValueComposition
		//----
		protected override void WriteSingleValueCompositions()
		{
			
			base.WriteSingleValueCompositions();
			
			
		}
		
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			
		}
		
		//----
		// Refresh all dynamic values of this Anwendungstyp
		//----
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			
		}
		
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			
			if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
		}
		
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			
			AddUpdateAssignment(assignments, "Bezeichnung");
			
		  
		}
					
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			
			
			
			AddDbParameter(parameters, "Bezeichnung", this.Bezeichnung);
		}
		
		//----
		// Updates from xml attributes.
		//
		// <param name="node">The xml node.</param>
		//----
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			
			StartQuietMode();
			
			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					string nodeValue = childNode.InnerText;
					
					var nodeGuid = childNode.Attributes?["Loid"]?.Value;
					
					switch (childNode.Name)
					{
						case "Loid":
							Loid = string.IsNullOrEmpty(nodeValue) ? null : new Guid(nodeValue);
							UpdateObjectInDatabase();
							break;
						case "Bezeichnung":
							this.Bezeichnung = nodeValue;
							break;
						default:
						break;
					}
				}
			}
			finally
			{
				StopQuietMode();
				
			}
		}
	
		//----
		// Writes an xml representation for the instance.
		//
		// <param name="writer">The xml writer.</param>
		//----
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			
			
			writer.WriteElement("Bezeichnung", this.Bezeichnung);
			
		}
		
		public DataObjects.Anwendungstyp ToLightWeightDataObject()
		{
			var dataObject = new DataObjects.Anwendungstyp();
			
			dataObject.Id = this.Id;
			dataObject.Loid = this.Loid;
			dataObject.CreatedOn = this.CreatedOn;
			dataObject.UpdatedOn = this.UpdatedOn;
			dataObject.SortKey = this.SortKey;
			
			dataObject.Bezeichnung = this.Bezeichnung;
			
			
			return dataObject;
		}
		
		public DataObjects.Anwendungstyp ToDataObject()
		{
			var dataObject = new DataObjects.Anwendungstyp();
						
			dataObject.Id = this.Id;
			dataObject.Loid = this.Loid;
			dataObject.CreatedOn = this.CreatedOn;
			dataObject.UpdatedOn = this.UpdatedOn;
			dataObject.SortKey = this.SortKey;
			
			dataObject.Bezeichnung = this.Bezeichnung;				
			
			return dataObject;
		}
		
		public void UpdateFromDataObject(DataObjects.Anwendungstyp from)
		{
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
			
			this.Bezeichnung = from.Bezeichnung;
			
		}
		
	}
	
}

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	
	public abstract partial class AnwendungstypBase
	{
		#region Singleton relationships
		
		public static Anwendungstyp WebAnwendung { get { return (Anwendungstyp)ObjectByLoid(new Guid("f50b0bc2-00e7-4ef6-b8ef-d9c635b68468")); } }
		public static Anwendungstyp WindowsService { get { return (Anwendungstyp)ObjectByLoid(new Guid("50e8693b-5998-4bb6-bb5c-57212b85985d")); } }
		#endregion
		
	}
}

namespace de.ixvivia.SolutionManager.Objects.Objects
{
	public abstract partial class AnwendungstypBase
	{
		
		public static readonly string TableName = "Anwendungstyp";
		
		public static readonly string[] ColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung" };

		public static readonly string[] AllColumnNames = new string[] { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Bezeichnung" };
		
		public static readonly string[] CompositionPropertyNames = new string[] { };
		
		public static readonly string IdentifyingAttributeName = "Bezeichnung";

		public override string EntityName
		{
			get
			{
				return "Anwendungstyp";
			}
		}
		
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		
		public static Anwendungstyp NewObject()
		{
			return NewObject<Anwendungstyp>();
		}
		
		
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var inverseAttributeTargetObject = inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object;
			var inverseAttributeTargetObjectId = inverseAttributeTargetObject?.Id;
			
			return 
				(string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Anwendungstyp>() : ObjectsByValue<Anwendungstyp>(inverseAttributeName, inverseAttributeTargetObjectId))
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x=> x.Id.GetValueOrDefault());

		}
		
		public static IList<Anwendungstyp> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Anwendungstyp>(settings);
		}
		
		public static IList<Anwendungstyp> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			var sql = 
				$@"select top 10
    {AllColumnNames.Select(name => "x." + "[" + name + "]").ToCommaSeparatedString()} 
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
			
			return ObjectsUsingSql<Anwendungstyp>(sql);
		}
	
		public static Anwendungstyp ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<Anwendungstyp>(id, settings);
		}

		public static Anwendungstyp ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<Anwendungstyp>(loid, settings);
		}
		
		public static Anwendungstyp OwnObject()
		{
			return OwnObject<Anwendungstyp>();
		}
	
		
	
		public static IList<Anwendungstyp> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Anwendungstyp>(columnName, value);
		}
		
		public static IList<Anwendungstyp> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Anwendungstyp>(columnName, value);
		}
		
		public static IList<Anwendungstyp> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Anwendungstyp>(columnName, value);
		}
		
		public static IList<Anwendungstyp> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Anwendungstyp>(columnName, value);
		}
	
		public static IList<Anwendungstyp> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Anwendungstyp>(columnName, value);
		}
		
		public static IList<Anwendungstyp> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Anwendungstyp>(columnName, value);
		}
		
		public static IList<Anwendungstyp> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<Anwendungstyp>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof (Anwendungstyp), new LikeCondition(columnName, value as string));
		}
		
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof (Anwendungstyp), new EqualCondition(new EqualColumn(columnName), value));
		}
		
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof (Anwendungstyp), condition, (OrderByColumn)null, false);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof (Anwendungstyp), condition, orderByColumns);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			return BuildSelectStatement(typeof (Anwendungstyp), condition, orderByColumns == null ? null : new[] {orderByColumns}, name);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof (Anwendungstyp), condition, orderByColumns);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof (Anwendungstyp), condition, orderByColumns, tableNameInSql);
		}
	}
}
