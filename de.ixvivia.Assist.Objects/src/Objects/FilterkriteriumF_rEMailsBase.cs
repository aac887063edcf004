/*
 * Base class for a persistent filter criterion record. It has a title and an optional reference to
 * a KonfigurationAssist object, and it is stored in the table named by TableName. Each persisted
 * field sits in a value wrapper created in the constructor. The overrides call the base
 * implementation first and then handle those two wrappers for loading from a select result,
 * building update assignments and parameters, amendment checks, reinitialisation, and XML import
 * and export. The static helpers forward to the generic lookups of the base Object class with
 * FilterkriteriumFürEMails as the type. During XML import the object is written to the database as
 * soon as its Loid element is read, so element order decides which fields are already set at that
 * write.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data.Common;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Reflection;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Assist.Objects.DataObjects;

namespace de.ixvivia.Assist.Objects.Objects
{
	public abstract class FilterkriteriumFürEMailsBase : Charis.Objects.Abstract.Object
	{
		public static readonly string TableName = "FilterkriteriumFürEMails";
		/// <summary>
		/// ColumnNames feeds GetColumnNamesAsString and the admin select below; AllColumnNames
		/// holds the same seven columns.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Titel", "KonfigurationAssist" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Titel", "KonfigurationAssist" };
		/// <summary>
		/// Empty because this type owns no compositions, which is why the composition write and
		/// delete overrides only call the base and the composition count stays at one.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = { };
		
		public override string DbTableName { get => "FilterkriteriumFürEMails"; }
	
		public override string ToString()
		{
			// An empty title is still returned as is; only a null title falls back to the base
			// text.
			return Titel != null ? Titel.ToString() : base.ToString();
		}
		public int GetCompositionObjectsCount()
		{
			// Only the object itself is counted, which matches the single progress increment made
			// in DeepCopyFrom.
			var counter = 1; // for myself
			return counter;
		}
		
		/// <summary>
		/// Only Titel is assigned inside quiet mode; the KonfigurationAssist reference on this
		/// object is left as it was. A null source gives a null progress message and sets Titel to
		/// null.
		/// </summary>
		public virtual void DeepCopyFrom(FilterkriteriumFürEMails source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			
				Titel = source?.Titel;
			StopQuietMode();
		}
	
		public override void DeepLoad()
		{
		// The logged duration includes base.DeepLoad, but if base.DeepLoad throws, the try has not
		// started and no duration is logged.
		var start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			// The finally block ends quiet mode and logs the duration even if a step inside the
			// try throws.
			try
			{
				if (!this.Id.HasValue) { }
				if (!this.Loid.HasValue) { }
				if (!this.CreatedOn.HasValue) { }
				if (!this.UpdatedOn.HasValue) { }
				if (!this.SortKey.HasValue) { }
				if (Titel == null) { }
				if (KonfigurationAssist == null) { }
			}
			finally
			{
				StopQuietMode();
				Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
	
		#pragma warning disable 612, 618
		/// <summary>
		/// The wrappers must exist before any property is used, because every getter and setter
		/// dereferences them.
		/// </summary>
		protected FilterkriteriumFürEMailsBase()
		{
			v_Titel = new StringValue(this, nameof(Titel));
			v_KonfigurationAssist = new ReferenceByIdValue<KonfigurationAssist>(this, nameof(KonfigurationAssist), false);
		}
		#pragma warning restore 612, 618
		public string Titel
		{
			get => v_Titel._Value;
			set => v_Titel._Value = value;
		}
		public StringValue v_Titel { get; }
		public KonfigurationAssist KonfigurationAssist
		{
			get => v_KonfigurationAssist._Value;
			// The wrapper is written only when the new value differs by Equals, so assigning the
			// same reference again leaves it untouched, unlike the Titel setter, which always
			// writes.
			set { if (!Equals(v_KonfigurationAssist._Value, value)) v_KonfigurationAssist._Value = value; }
		}
		public ReferenceByIdValue<KonfigurationAssist> v_KonfigurationAssist { get; }
		
		public override void OnAmended()
		{
			base.OnAmended();
			// Amendment is passed on to the referenced configuration object when one is set.
			KonfigurationAssist?.OnAmended();
		}
		
		public override bool IsAmended()
		{
			// Checks stop at the first amended part, starting with the base fields.
			if (base.IsAmended()) return true;
			if (v_Titel.IsAmended()) return true;
			if (v_KonfigurationAssist.IsAmended()) return true;
			return false;
		}
	
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Titel.Reinit();
			v_KonfigurationAssist.Reinit();
		}
		
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}
		
		// Aufbau der n:1 Referenzen für "1 zu n"
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}
		
		// Kaskadierende Löschvorgänge für Kompositionen
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}
		
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// The referenced configuration object is refreshed along with this one; a null
			// reference is skipped.
			KonfigurationAssist?.Refresh();
		}
		
		// Wertzuweisung von den Werten aus einem assoziativen Array in die genierten Felder (nach select)
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the row are assigned, so a partial result leaves the other
			// fields with their current values.
			if (value.ContainsKey("Titel")) v_Titel.AssignValueQuietly(value["Titel"], "Titel");
			if (value.ContainsKey("KonfigurationAssist")) v_KonfigurationAssist.AssignValueQuietly(value["KonfigurationAssist"], "KonfigurationAssist");
		}
		
		// Anhängen der geänderten Felder an Liste (z.B. für update SQL)
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Titel");
			AddUpdateAssignment(assignments, "KonfigurationAssist");
		}
		
		// Setzen der Parameter der upd/ins Datenbank-Befehle
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Titel", Titel);
			// The reference column gets the wrapper's Id rather than the object, so the row stores
			// the referenced record's numeric id.
			AddDbParameter(parameters, "KonfigurationAssist", this.v_KonfigurationAssist.Id);
		}
	
		// Aktualisierung der Verbundobjekte aus XML-Dokument
		// muss Start und Stop quitemode verwenden, es wird kein intent propagation verarbeitet (um zyklen zu vermeiden)
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			
			try
			{
				// Element names not matched by the switch are ignored.
				foreach (XmlNode xmlNode in node.ChildNodes)
				{
					var nodeValue = xmlNode.InnerText;
					var refLoid = xmlNode.Attributes?["Loid"]?.Value;
					switch (xmlNode.Name)
					{
						case "Loid":
							Guid? loidValue = null;
							// An empty Loid element yields a null Loid, and text that is not a
							// GUID makes the constructor throw; the finally block still ends quiet
							// mode.
							if (!string.IsNullOrEmpty(nodeValue)) loidValue = new Guid(nodeValue);
						
							Loid = loidValue;
							// WriteToDatabase muss hier vorgenommen werden um eine Objektlookup (bereits erfolgt) für die FK-Referenz zu erhalten
							// ValueLog wird hier nicht vorgelegt, weil das neue Importierte geschrieben wird
							WriteToDatabase(true);
							break;
						case "Titel":
							Titel = nodeValue;
							break;
						
						case "KonfigurationAssist":
							KonfigurationAssist konfigurationAssist = null;
							// The reference is resolved from the Loid attribute, not the inner
							// text. If the attribute is missing or empty, the reference is
							// cleared, and a malformed value makes Guid.Parse throw.
							if (!string.IsNullOrEmpty(refLoid)) konfigurationAssist = ObjectByValue<KonfigurationAssist>("Loid", System.Guid.Parse(refLoid));
							
							KonfigurationAssist = konfigurationAssist;
						
							break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}
		
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Titel", Titel);
			writer.WriteElement("KonfigurationAssist", KonfigurationAssist);
		}
		
		public DataObjects.FilterkriteriumFürEMails ToDataObject()
		{
			// The reference is flattened to its Loid, so an unset reference becomes null in the
			// data object.
			return new DataObjects.FilterkriteriumFürEMails
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Titel = Titel,
				KonfigurationAssist = KonfigurationAssist?.Loid
			};
		}
		
		public void UpdateFromDataObject(DataObjects.FilterkriteriumFürEMails from)
		{
			// Id and SortKey are not taken from the data object. The reference is looked up again
			// by Loid, so a data object from ToDataObject restores the same configuration object
			// if it still exists.
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Titel = from.Titel;
			KonfigurationAssist = Charis.Objects.Abstract.Object.ObjectByLoid<KonfigurationAssist>(from.KonfigurationAssist);
		}
		
		public override string EntityName { get => "Filterkriterium für E-Mails"; }
		
		public static string GetColumnNamesAsString(string prefix)
		{
			// With prefix "x" this gives x.[Id], x.[Loid], and so on through
			// x.[KonfigurationAssist], joined with commas.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		
		public static FilterkriteriumFürEMails NewObject()
		{
			return Charis.Objects.Abstract.Object.NewObject<FilterkriteriumFürEMails>();
		}
		
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var inverseId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			// Without an attribute name, all objects are used; otherwise only those whose column
			// equals the target's Id, and a target that is not an Object gives a null id. Objects
			// without an Id are dropped. Each key is the display text followed by the technical id
			// string, and ToDictionary throws if two objects produce the same key.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<FilterkriteriumFürEMails>(inverseAttributeName, inverseId)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		
		public static IList<FilterkriteriumFürEMails> AllObjects(DatabaseSettings settings = null)
		{
			return Charis.Objects.Abstract.Object.AllObjects<FilterkriteriumFürEMails>(settings);
		}
		
		// Liste der Objekte mit Filter, nur für Admin-Funktionen
		public static IList<FilterkriteriumFürEMails> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most ten rows, ordered by UpdatedOn and then Id. Passing the last row's
			// values as knownUpTo and knownUpToId moves to the next ten. The joins and conditions
			// are inserted as given, and the 1=1 lets each appended condition begin with and.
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
			return ObjectsUsingSql<FilterkriteriumFürEMails>(sql);
		}
		
		public static FilterkriteriumFürEMails ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Charis.Objects.Abstract.Object.ObjectById<FilterkriteriumFürEMails>(id, settings);
		}
		
		public static FilterkriteriumFürEMails ObjectByLoid(System.Guid? loid, DatabaseSettings settings = null)
		{
			return Charis.Objects.Abstract.Object.ObjectByLoid<FilterkriteriumFürEMails>(loid, settings);
		}
		
		public static FilterkriteriumFürEMails OwnObject()
		{
			return Charis.Objects.Abstract.Object.OwnObject<FilterkriteriumFürEMails>();
		}
		
		public static IList<FilterkriteriumFürEMails> ObjectsByValue(string columnName, bool? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<FilterkriteriumFürEMails>(columnName, value);
		}
		
		public static IList<FilterkriteriumFürEMails> ObjectsByValue(string columnName, System.Guid? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<FilterkriteriumFürEMails>(columnName, value);
		}
		
		public static IList<FilterkriteriumFürEMails> ObjectsByValue(string columnName, DateTime? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<FilterkriteriumFürEMails>(columnName, value);
		}
		
		public static IList<FilterkriteriumFürEMails> ObjectsByValue(string columnName, int? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<FilterkriteriumFürEMails>(columnName, value);
		}
		
		public static IList<FilterkriteriumFürEMails> ObjectsByValue(string columnName, decimal? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<FilterkriteriumFürEMails>(columnName, value);
		}
		
		public static IList<FilterkriteriumFürEMails> ObjectsByValue(string columnName, string value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<FilterkriteriumFürEMails>(columnName, value);
		}
		
		public static IList<FilterkriteriumFürEMails> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Charis.Objects.Abstract.Object.ObjectsUsingSql<FilterkriteriumFürEMails>(sql, settings);
		}
		
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string becomes null through the as cast.
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(FilterkriteriumFürEMails), new LikeCondition(columnName, value as string));
		}
		
		public static string BuildSelectStatement(string columnName, object value)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(FilterkriteriumFürEMails), new EqualCondition(new EqualColumn(columnName), value));
		}
		
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(FilterkriteriumFürEMails), condition);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(FilterkriteriumFürEMails), condition, orderByColumns);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array, and a null column is passed
			// on as null.
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(FilterkriteriumFürEMails), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(FilterkriteriumFürEMails), condition, orderByColumns);
		}
		
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(FilterkriteriumFürEMails), condition, orderByColumns, tableNameInSql);
		}
		
		/// <summary>
		/// Titel identifies the object, the same field ToString shows.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Titel";
	}
}
