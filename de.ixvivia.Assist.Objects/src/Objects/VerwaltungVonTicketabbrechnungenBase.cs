/*
 * Maps one row of table VerwaltungVonTicketabbrechnungen to an abstract persisted object with an
 * owner, a date range, a display text, an organisation, two lazily loaded lists and a cached flag,
 * which a derived type supplies through the abstract getters. Each scalar column lives in a value
 * holder created in the constructor, and the properties read and write through those holders. The
 * persistence overrides (IsAmended, ReinitValues, UpdateObjectFromPersistentValues,
 * AddUpdateAssignments, AddUpdateCommandParameters) each walk the same five holders, so a new
 * column has to be added to every one of them and to the column name arrays. XML import and export
 * and the data-object transfer carry the same fields, with references identified by Loid. The
 * static helpers forward to the generic base retrieval methods with the concrete type
 * VerwaltungVonTicketabbrechnungen.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using System.Xml;
using System.Data.Common;
using System.Linq;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;

using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Objects;

namespace de.ixvivia.Assist.Objects.Objects
{
	public abstract class VerwaltungVonTicketabbrechnungenBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
	   	#region Metadata
		/// <summary>
		/// Returned by DbTableName and used as the FROM table in the paged AllObjects query.
		/// </summary>
		public static readonly string TableName = "VerwaltungVonTicketabbrechnungen";
		public override string DbTableName
		{
			get
			{
				return TableName;
			}
		}
		/// <summary>
		/// GetColumnNamesAsString builds its select list from this array, so its order is the
		/// column order of the paged query; here it holds the same ten names as AllColumnNames.
		/// </summary>
		public static readonly string[] ColumnNames = {
			"Id", 
			"Loid", 
			"CreatedOn", 
			"UpdatedOn", 
			"SortKey", 
			"Owner", 
			"DatumVon", 
			"DatumBis", 
			"Anzeige", 
			"Organisation"
		};
		public static readonly string[] AllColumnNames = {
			"Id", 
			"Loid", 
			"CreatedOn", 
			"UpdatedOn", 
			"SortKey", 
			"Owner", 
			"DatumVon", 
			"DatumBis", 
			"Anzeige", 
			"Organisation"
		};
		public static readonly string[] CompositionPropertyNames = {
		};
		public static readonly string IdentifyingAttributeName = "";
		/// <summary>
		/// Creates a new element for a list attribute, for example "Ereignisse" gives a new
		/// Ereignis; any other name returns null, so callers must check the result.
		/// </summary>
		public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName) {
			switch (attributeName)
			{
				case "Ticketabbrechnungen":
					return NewObject<Ticketabbrechnung>();
				case "Ereignisse":
					return NewObject<Ereignis>();
				default:
					return null;
			}
		}
		public abstract string PreviewErstellen(IObjectAdministration admin);
		public abstract string AbrechnungErstellen(IObjectAdministration admin);
		public abstract string KombinierteVorschau(IObjectAdministration admin);
   		#endregion

   		#region Compositions
		/// <summary>
		/// Cache for Ticketabbrechnungen, filled on first read and cleared in RefreshDynamicValues.
		/// </summary>
		protected IList<Ticketabbrechnung> ticketabbrechnungen;
		public abstract IList<Ticketabbrechnung> GetTicketabbrechnungen();
		protected IList<Ereignis> ereignisse;
		public abstract IList<Ereignis> GetEreignisse();
		#endregion

   		#region Methods
		/// <summary>
		/// These row actions pass the attribute name "Ticketabbrechnungen" to the administration
		/// object and return null, so each row operation is carried out by admin.
		/// </summary>
		public virtual string TicketabbrechnungAusTicketabbrechnungenÖffnen(IObjectAdministration admin) {
			admin.ActivateSelectedRow("Ticketabbrechnungen");
			return null;
		}
		public virtual string TicketabbrechnungInTicketabbrechnungenAnlegen(IObjectAdministration admin) {
			admin.AddRow("Ticketabbrechnungen", true);
			return null;
		}
		public virtual string TicketabbrechnungAusTicketabbrechnungenLöschen(IObjectAdministration admin) {
			admin.DeleteSelectedRow("Ticketabbrechnungen");
			return null;
		}
		public virtual string TicketabbrechnungAusTicketabbrechnungenNachOben(IObjectAdministration admin) {
			admin.MoveUpSelectedRow("Ticketabbrechnungen");
			return null;
		}
		public virtual string TicketabbrechnungAusTicketabbrechnungenNachUnten(IObjectAdministration admin) {
			admin.MoveDownSelectedRow("Ticketabbrechnungen");
			return null;
		}
		/// <summary>
		/// Returns 1 regardless of how many elements either list holds.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var c = 1;
			return c;
		}
		/// <summary>
		/// Reports progress before copying, then copies the base values and the five own values in
		/// quiet mode; the lists and the cached flag are not copied, and the finally block ends
		/// quiet mode even if an assignment throws.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonTicketabbrechnungen source, ProgressObserver progressObserver = null) {
			progressObserver?.IncrementCountAndUpdateMessage($"{source}");
			base.DeepCopyFrom(source);
			StartQuietMode();
			try{
				Owner = source?.Owner;
				DatumVon = source?.DatumVon;
				DatumBis = source?.DatumBis;
				Anzeige = source?.Anzeige;
				Organisation = source?.Organisation;
			}
			finally {
				StopQuietMode();
			}
		}
		/// <summary>
		/// The start time is taken before base.DeepLoad so the logged duration covers the whole
		/// load, and logging sits in finally so it also happens when a read throws.
		/// </summary>
		public override void DeepLoad() {
			var start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			// Each value is read once so its accessor runs and loads it while quiet mode is on.
			try{
				_ = Id;
				_ = Loid;
				_ = CreatedOn;
				_ = UpdatedOn;
				_ = SortKey;
				_ = Owner;
				_ = DatumVon;
				_ = DatumBis;
				_ = Anzeige;
				_ = Organisation;
			}
			finally {
				StopQuietMode();
				Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
		#endregion

   		#region Value Accessors
		/// <summary>
		/// Holders must exist before any accessor runs; the name passed to each is the same column
		/// name used by the persistence overrides below.
		/// </summary>
		protected VerwaltungVonTicketabbrechnungenBase() {
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
			v_DatumVon = new DateValue(this, "DatumVon");
			v_DatumBis = new DateValue(this, "DatumBis");
			v_Anzeige = new StringValue(this, "Anzeige");
			v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
		}
		/// <summary>
		/// Owner
		/// </summary>
		public User Owner {
			get {
				return v_Owner._Value;
			}
			set {
				// Assigns only when the new reference differs by Equals, so setting the current
				// owner again leaves the holder untouched; the date and text setters assign
				// unconditionally.
				if (!Equals(v_Owner._Value, value))
					v_Owner._Value = value;
			}
		}
		public ReferenceByIdValue<User> v_Owner {
			get;
		}
		public IList<Ticketabbrechnung> Ticketabbrechnungen
		{
			get {
				// Calls GetTicketabbrechnungen on first read and keeps the result; if that call
				// returns null nothing is cached and the next read calls it again.
				return ticketabbrechnungen ?? (ticketabbrechnungen = GetTicketabbrechnungen());
			}
		}

		public DateTime? DatumVon {
			get {
				return v_DatumVon._Value;
			}
			set {
				v_DatumVon._Value = value;
			}
		}
		public DateValue v_DatumVon {
			get;
		}
		
		public DateTime? DatumBis {
			get {
				return v_DatumBis._Value;
			}
			set {
				v_DatumBis._Value = value;
			}
		}
		public DateValue v_DatumBis {
			get;
		}
		
		/// <summary>
		/// Anzeige
		/// </summary>
		public string Anzeige {
			get {
				return v_Anzeige._Value;
			}
			set {
				v_Anzeige._Value = value;
			}
		}
		public StringValue v_Anzeige {
			get;
		}
		public IList<Ereignis> Ereignisse
		{
			get {
				return ereignisse ?? (ereignisse = GetEreignisse());
			}
		}

		/// <summary>
		/// Organisation
		/// </summary>
		public Organisation Organisation {
			get {
				return v_Organisation._Value;
			}
			set {
				if (!Equals(v_Organisation._Value, value))
					v_Organisation._Value = value;
			}
		}
		public ReferenceByIdValue<Organisation> v_Organisation {
			get;
		}
		
		/// <summary>
		/// Cache for DatumIstGesetzt; as with the lists, a null from GetDatumIstGesetzt is never
		/// cached, so each read repeats the call until a value comes back.
		/// </summary>
		protected bool? datumIstGesetzt;
		public abstract bool? GetDatumIstGesetzt();
		public bool? DatumIstGesetzt
		{
			get {
				if(datumIstGesetzt == null) {
					datumIstGesetzt = GetDatumIstGesetzt();
				}
				return datumIstGesetzt;
			}
		}

		#endregion

   		#region Caches
		public override void OnAmended()
		{
			base.OnAmended();
		}
		public override bool IsAmended()
		{
			// Checks the base first and stops at the first changed holder; the lists and the
			// cached flag take no part in this test.
			if(base.IsAmended())
				return true;
			if(v_Owner.IsAmended())
				return true;
			if(v_DatumVon.IsAmended())
				return true;
			if(v_DatumBis.IsAmended())
				return true;
			if(v_Anzeige.IsAmended())
				return true;
			if(v_Organisation.IsAmended())
				return true;
			return false;
		}
		public override void ReinitValues()
		{
			base.ReinitValues();
			// Reinitialises every holder after the base, matching the five holders checked in
			// IsAmended.
			v_Owner.Reinit();
			v_DatumVon.Reinit();
			v_DatumBis.Reinit();
			v_Anzeige.Reinit();
			v_Organisation.Reinit();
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
		/// Clearing the three caches makes the next read of Ticketabbrechnungen, Ereignisse or
		/// DatumIstGesetzt reload from the abstract getters.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			ticketabbrechnungen = null;
			ereignisse = null;
			datumIstGesetzt = null;
		}
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are assigned, so a partial row leaves the other
			// values as they were.
			if(value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if(value.ContainsKey("DatumVon")) v_DatumVon.AssignValueQuietly(value["DatumVon"], "DatumVon");
			if(value.ContainsKey("DatumBis")) v_DatumBis.AssignValueQuietly(value["DatumBis"], "DatumBis");
			if(value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
			if(value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
		}
		/// <summary>
		/// Each name added here needs a parameter of the same name in AddUpdateCommandParameters.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
			AddUpdateAssignment(assignments, "DatumVon");
			AddUpdateAssignment(assignments, "DatumBis");
			AddUpdateAssignment(assignments, "Anzeige");
			AddUpdateAssignment(assignments, "Organisation");
		}
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);

			// References are passed as the Id kept in their holder rather than through the
			// property.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
			AddDbParameter(parameters, "DatumVon", DatumVon);
			AddDbParameter(parameters, "DatumBis", DatumBis);
			AddDbParameter(parameters, "Anzeige", Anzeige);
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
		}
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try {
				// Child elements are handled in document order and unknown names are skipped, so
				// list elements and DatumIstGesetzt written by WriteXml are not read back.
				foreach (XmlNode childNode in node.ChildNodes) {
					var childText = childNode.InnerText;
					var childLoid = childNode.Attributes?["Loid"]?.Value;
					switch (childNode.Name) {
						case "Loid":
							if(!string.IsNullOrEmpty(childText)) {
								// A non-empty Loid is applied and the object written to the
								// database at once, before any later element is handled.
								Loid = new Guid(childText);
								WriteToDatabase(true);
							}
							break;
						case "Owner":
							// The Loid attribute, not the element text, identifies the owner; an
							// absent or empty attribute clears it, and a malformed one makes
							// Guid.Parse throw.
							Owner = string.IsNullOrEmpty(childLoid) ? null : ObjectByValue<User>("Loid", Guid.Parse(childLoid));
							break;
						case "DatumVon":
							// Dates are parsed with the invariant culture to match the format
							// written out; empty text clears the date.
							DatumVon = (string.IsNullOrEmpty(childText) ? (DateTime?)null : DateTime.Parse(childText, CultureInfo.InvariantCulture));
							break;
						case "DatumBis":
							DatumBis = (string.IsNullOrEmpty(childText) ? (DateTime?)null : DateTime.Parse(childText, CultureInfo.InvariantCulture));
							break;
						case "Anzeige":
							Anzeige = childText;
							break;
						case "Organisation":
							// With a Loid attribute the organisation is looked up by Loid and, if
							// that finds nothing, by Kurzform using the element text; without the
							// attribute it is set to null whatever the text says.
							Organisation = !string.IsNullOrEmpty(childLoid) ? (ObjectByValue<Organisation>("Loid", Guid.Parse(childLoid)) ?? ObjectByValue<Organisation>("Kurzform", childText)) : null;
							break;
					}
				}
			}
			finally {
				StopQuietMode();
			}
		}
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			// The lists are written as arrays; a null list is passed on as null.
			writer.WriteElement("Ticketabbrechnungen", Ticketabbrechnungen?.Select(x => x)?.ToArray());
			writer.WriteElement("DatumVon", DatumVon);
			writer.WriteElement("DatumBis", DatumBis);
			writer.WriteElement("Anzeige", Anzeige);
			writer.WriteElement("Ereignisse", Ereignisse?.Select(x => x)?.ToArray());
			writer.WriteElement("Organisation", Organisation);
			writer.WriteElement("DatumIstGesetzt", DatumIstGesetzt);
		}
		/// <summary>
		/// References become their Loid, and list elements without a Loid are dropped from the Guid
		/// lists.
		/// </summary>
		public DataObjects.VerwaltungVonTicketabbrechnungen ToDataObject() {
			return new DataObjects.VerwaltungVonTicketabbrechnungen
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Owner = Owner?.Loid,
				Ticketabbrechnungen = Ticketabbrechnungen?.Where(x => x.Loid != null)?.Select(x => (Guid)x.Loid)?.ToList(),
				DatumVon = DatumVon,
				DatumBis = DatumBis,
				Anzeige = Anzeige,
				Ereignisse = Ereignisse?.Where(x => x.Loid != null)?.Select(x => (Guid)x.Loid)?.ToList(),
				Organisation = Organisation?.Loid,
				DatumIstGesetzt = DatumIstGesetzt
			};
		}
		/// <summary>
		/// Assigns through the normal setters without quiet mode; Id, SortKey, the lists and
		/// DatumIstGesetzt are not taken from the data object.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonTicketabbrechnungen from) {
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Owner = ObjectByLoid<User>(from.Owner);
			DatumVon = from.DatumVon;
			DatumBis = from.DatumBis;
			Anzeige = from.Anzeige;
			Organisation = ObjectByLoid<Organisation>(from.Organisation);
		}
		#endregion

   		#region Class extensions
		public override string EntityName
		{
			get { return @"Verwaltung von Ticketabbrechnungen"; }
		}
		public static string GetColumnNamesAsString(string prefix)
		{
			// Prefixes and brackets every column name, for example prefix "x" gives x.[Id],
			// x.[Loid] and so on.
			return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}
		public static VerwaltungVonTicketabbrechnungen NewObject()
		{
			return NewObject<VerwaltungVonTicketabbrechnungen>();
		}
		/// <summary>
		/// Without an attribute name all objects are loaded; otherwise only those whose column
		/// equals the target's Id, which is null when the target is not an Object. Objects without
		/// Id are skipped, and ToDictionary throws if two objects produce the same display key.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonTicketabbrechnungen>() : ObjectsByValue<VerwaltungVonTicketabbrechnungen>(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
		}
		#endregion

   		#region Class retrieval by SQL (with paging)
		public static IList<VerwaltungVonTicketabbrechnungen> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<VerwaltungVonTicketabbrechnungen>(settings);
		}
		/// <summary>
		/// Returns a page of at most 10 rows ordered by UpdatedOn then Id, so rows with equal
		/// UpdatedOn still have a fixed order for the next page; additionalJoins and
		/// additionalConditions are inserted as text, and conditions follow 1=1, so they must start
		/// with a connective such as and.
		/// </summary>
		public static IList<VerwaltungVonTicketabbrechnungen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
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
			return ObjectsUsingSql<VerwaltungVonTicketabbrechnungen>(sql);
		}
		#endregion

   		#region Class Retrieval by Id
		public static VerwaltungVonTicketabbrechnungen ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<VerwaltungVonTicketabbrechnungen>(id, settings);
		}
		#endregion

		#region Class Retrieval by Loid
		public static VerwaltungVonTicketabbrechnungen ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<VerwaltungVonTicketabbrechnungen>(loid, settings);
		}
		#endregion

   		#region Class Retrieval by singleton
		public static VerwaltungVonTicketabbrechnungen OwnObject()
		{
			return OwnObject<VerwaltungVonTicketabbrechnungen>();
		}
		#endregion

   		#region Class Retrieval by values
		/// <summary>
		/// These overloads only fix the concrete type and pick the generic lookup by value type.
		/// </summary>
		public static IList<VerwaltungVonTicketabbrechnungen> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<VerwaltungVonTicketabbrechnungen>(columnName, value);
		}
		public static IList<VerwaltungVonTicketabbrechnungen> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonTicketabbrechnungen>(columnName, value);
		}
		public static IList<VerwaltungVonTicketabbrechnungen> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonTicketabbrechnungen>(columnName, value);
		}
		public static IList<VerwaltungVonTicketabbrechnungen> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonTicketabbrechnungen>(columnName, value);
		}
		public static IList<VerwaltungVonTicketabbrechnungen> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonTicketabbrechnungen>(columnName, value);
		}
		public static IList<VerwaltungVonTicketabbrechnungen> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<VerwaltungVonTicketabbrechnungen>(columnName, value);
		}
		public static IList<VerwaltungVonTicketabbrechnungen> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<VerwaltungVonTicketabbrechnungen>(sql, settings);
		}
		/// <summary>
		/// A value that is not a string reaches LikeCondition as null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTicketabbrechnungen), new LikeCondition(columnName, value as string));
		}
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTicketabbrechnungen), new EqualCondition(new EqualColumn(columnName), value));
		}
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTicketabbrechnungen), condition, (OrderByColumn)null);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTicketabbrechnungen), condition, orderByColumns, (string)null);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array, and null stays null.
			return BuildSelectStatement(typeof(VerwaltungVonTicketabbrechnungen), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTicketabbrechnungen), condition, orderByColumns, null);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(VerwaltungVonTicketabbrechnungen), condition, orderByColumns, tableNameInSql);
		}
		#endregion
	}
}
