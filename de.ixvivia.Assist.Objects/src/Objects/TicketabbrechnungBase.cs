/*
 * Holds one ticket settlement record with five scalar values and a list of owned Dokument objects,
 * and maps it to and from database rows, XML and a plain data object. Each scalar lives in a value
 * wrapper made in the constructor, and the persistence hooks (reading rows, building update
 * assignments and parameters) address them by the same column names. The document list is queried
 * lazily from the Id and cached until RefreshDynamicValues clears it. Bulk assignments run between
 * StartQuietMode and StopQuietMode, released in finally blocks. The static helpers forward to
 * generic base queries with Ticketabbrechnung as the type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Assist.Objects.Objects
{
	public abstract class TicketabbrechnungBase : Object
	{
		public static readonly string TableName = @"Ticketabbrechnung";

		/// <summary>
		/// GetColumnNamesAsString builds the top-ten query's select list from these names;
		/// AllColumnNames holds the same ten names.
		/// </summary>
		public static readonly string[] ColumnNames = new[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Nr", "DatumVon", "DatumBis", "ErstelltAmString", "OrganisationAnzeige"};

		public static readonly string[] AllColumnNames = new[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Nr", "DatumVon", "DatumBis", "ErstelltAmString", "OrganisationAnzeige"};

		/// <summary>
		/// Dokument is the only composition, and the only name AddObjectFor answers.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new[] {@"Dokument"};

		public static readonly string IdentifyingAttributeName = "";

		public override string DbTableName
		{
			get { return TableName; }
		}

		/// <summary>
		/// Matches the attribute name exactly; "Dokument" yields a new document linked through its
		/// Ticketabrechnung value, and any other name yields null.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			switch(attributeName)
			{
				case "Dokument":
					return NewComposition<Dokument>("Ticketabrechnung");
				default:
					return null;
			}
		}

		/// <summary>
		/// Counts this object as 1 plus each document's own count. For example, two documents that
		/// each report 1 give 3. A null list adds 0.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var c = 1;
			c += (Dokument?.Sum(x => x.GetCompositionObjectsCount()) ?? 0);
			return c;
		}

		/// <summary>
		/// Reports progress before copying, so each object copied is counted once. A null source
		/// sets every scalar here to null and copies no documents.
		/// </summary>
		public virtual void DeepCopyFrom(Ticketabbrechnung source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				Nr = source?.Nr;
				DatumVon = source?.DatumVon;
				DatumBis = source?.DatumBis;
				ErstelltAmString = source?.ErstelltAmString;
				OrganisationAnzeige = source?.OrganisationAnzeige;
				// The current documents are deleted first, so afterwards only copies of the
				// source's documents belong to this record.
				DeleteAllDokument();
				CopyDokumentFrom(source?.Dokument, progressObserver);
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Deletes the row of each document in the list; the cached list itself is left as it is.
		/// </summary>
		public void DeleteAllDokument()
		{
			if(Dokument == null)
				return;
			foreach(var x in Dokument)
			{
				x.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Each source document becomes a new stored document. The back-reference is set after the
		/// deep copy, so the owner is this object whatever the copy assigned, and each one is
		/// written at once.
		/// </summary>
		public void CopyDokumentFrom(IList<Dokument> sourceComps, ProgressObserver progressObserver = null)
		{
			if(sourceComps == null)
				return;
			foreach(var sourceComp in sourceComps)
			{
				var destComp = NewComposition<Dokument>("Ticketabrechnung");
				destComp.DeepCopyFrom(sourceComp, progressObserver);
				destComp.Ticketabrechnung = this as Ticketabbrechnung;
				destComp.WriteToDatabase(true);
			}
		}

		/// <summary>
		/// Loads the base data, then each document's full graph; reading Dokument here runs the
		/// lazy query if the list is not cached yet.
		/// </summary>
		public override void DeepLoad()
		{
			var started = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if(Id == null)
				{
				}
				if(Loid == null)
				{
				}
				if(CreatedOn == null)
				{
				}
				if(UpdatedOn == null)
				{
				}
				if(SortKey == null)
				{
				}
				if(Nr == null)
				{
				}
				if(DatumVon == null)
				{
				}
				if(DatumBis == null)
				{
				}
				if(ErstelltAmString == null)
				{
				}
				if(OrganisationAnzeige == null)
				{
				}
				foreach(var c in Dokument)
				{
					c.DeepLoad();
				}
			}
			finally
			{
				StopQuietMode();
				// Runs in finally, so the duration is logged even when a document fails to load.
				Tracing.Log.LogDuration(MethodInfo.GetCurrentMethod(), started, ToString());
			}
		}

		/// <summary>
		/// Each wrapper is bound to this object under its column name; these names must match
		/// ColumnNames and the keys read in UpdateObjectFromPersistentValues.
		/// </summary>
		protected TicketabbrechnungBase()
		{
			v_Nr = new IntegerValue(this, "Nr");
			v_DatumVon = new DateValue(this, "DatumVon");
			v_DatumBis = new DateValue(this, "DatumBis");
			v_ErstelltAmString = new StringValue(this, "ErstelltAmString");
			v_OrganisationAnzeige = new StringValue(this, "OrganisationAnzeige");
		}

		/// <summary>
		/// Like the other scalar properties, it reads and writes only the wrapper's _Value, so
		/// IsAmended and ReinitValues work through the wrapper.
		/// </summary>
		public int? Nr
		{
			get
			{
				return v_Nr._Value;
			}
			set
			{
				v_Nr._Value = value;
			}
		}

		public IntegerValue v_Nr { get; }

		public DateTime? DatumVon
		{
			get
			{
				return v_DatumVon._Value;
			}
			set
			{
				v_DatumVon._Value = value;
			}
		}

		public DateValue v_DatumVon { get; }

		public DateTime? DatumBis
		{
			get
			{
				return v_DatumBis._Value;
			}
			set
			{
				v_DatumBis._Value = value;
			}
		}

		public DateValue v_DatumBis { get; }

		/// <summary>
		/// First read queries the documents whose Ticketabrechnung value equals this Id and caches
		/// the list in dokument; later reads return the cache.
		/// </summary>
		public IList<Dokument> Dokument
		{
			get
			{
				return dokument != null ? dokument : dokument = ObjectsByValue<Dokument>("Ticketabrechnung", Id, DbSettings);
			}
		}

		protected IList<Dokument> dokument;

		public string ErstelltAmString
		{
			get
			{
				return v_ErstelltAmString._Value;
			}
			set
			{
				v_ErstelltAmString._Value = value;
			}
		}

		public StringValue v_ErstelltAmString { get; }

		public string OrganisationAnzeige
		{
			get
			{
				return v_OrganisationAnzeige._Value;
			}
			set
			{
				v_OrganisationAnzeige._Value = value;
			}
		}

		public StringValue v_OrganisationAnzeige { get; }

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// True as soon as the base or one of the five wrappers reports a change; changes inside
		/// documents are not checked here.
		/// </summary>
		public override bool IsAmended()
		{
			if(base.IsAmended())
				return true;
			if(v_Nr.IsAmended())
				return true;
			if(v_DatumVon.IsAmended())
				return true;
			if(v_DatumBis.IsAmended())
				return true;
			if(v_ErstelltAmString.IsAmended())
				return true;
			if(v_OrganisationAnzeige.IsAmended())
				return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Nr.Reinit();
			v_DatumVon.Reinit();
			v_DatumBis.Reinit();
			v_ErstelltAmString.Reinit();
			v_OrganisationAnzeige.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Removes every document row along with this record, so no document keeps pointing to a
		/// deleted owner.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			if(Dokument != null)
			{
				foreach (var x in Dokument) x.DeleteInDatabase();
			}
		}

		/// <summary>
		/// Dropping the cache makes the next Dokument read query the database again.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			dokument = null;
		}

		/// <summary>
		/// Only keys present in the dictionary are assigned, and quietly. For example, a dictionary
		/// holding just "Nr" = 5 sets Nr to 5 and leaves the dates and strings unchanged.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if(value.ContainsKey("Nr")) v_Nr.AssignValueQuietly(value["Nr"], "Nr");
			if(value.ContainsKey("DatumVon")) v_DatumVon.AssignValueQuietly(value["DatumVon"], "DatumVon");
			if(value.ContainsKey("DatumBis")) v_DatumBis.AssignValueQuietly(value["DatumBis"], "DatumBis");
			if(value.ContainsKey("ErstelltAmString")) v_ErstelltAmString.AssignValueQuietly(value["ErstelltAmString"], "ErstelltAmString");
			if(value.ContainsKey("OrganisationAnzeige")) v_OrganisationAnzeige.AssignValueQuietly(value["OrganisationAnzeige"], "OrganisationAnzeige");
		}

		/// <summary>
		/// Assignment names here must line up with the parameter names added in
		/// AddUpdateCommandParameters.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Nr");
			AddUpdateAssignment(assignments, "DatumVon");
			AddUpdateAssignment(assignments, "DatumBis");
			AddUpdateAssignment(assignments, "ErstelltAmString");
			AddUpdateAssignment(assignments, "OrganisationAnzeige");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Nr", Nr);
			AddDbParameter(parameters, "DatumVon", DatumVon);
			AddDbParameter(parameters, "DatumBis", DatumBis);
			AddDbParameter(parameters, "ErstelltAmString", ErstelltAmString);
			AddDbParameter(parameters, "OrganisationAnzeige", OrganisationAnzeige);
		}

		/// <summary>
		/// Child elements are matched by exact name, and unknown names are ignored. Empty text
		/// becomes null; otherwise numbers and dates are parsed with the invariant culture, and
		/// malformed text throws a FormatException.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach(XmlNode child in node.ChildNodes)
				{
					var innerText = child.InnerText;
					var loid = child.Attributes?["Loid"]?.Value;
					switch(child.Name)
					{
						case "Loid":
							Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : (Guid?) null;
							// The record is saved as soon as its Loid is read, before later
							// elements in the same node are applied.
							WriteToDatabase(true);
							break;
						case "Nr":
							Nr = !string.IsNullOrEmpty(innerText) ? int.Parse(innerText, CultureInfo.InvariantCulture) : (int?) null;
							break;
						case "DatumVon":
							DatumVon = !string.IsNullOrEmpty(innerText) ? DateTime.Parse(innerText, CultureInfo.InvariantCulture) : (DateTime?) null;
							break;
						case "DatumBis":
							DatumBis = !string.IsNullOrEmpty(innerText) ? DateTime.Parse(innerText, CultureInfo.InvariantCulture) : (DateTime?) null;
							break;
						case "Dokument":
							// Syncs documents with the XML. Existing A and B with XML entries for
							// A and a new C: A is updated, C is created, and B, left in the
							// snapshot, is deleted.
							var oldObjects_Dokument = Dokument.Cast<Object>().ToList();
							foreach(XmlNode compositionNode in child.ChildNodes)
							{
								var compLoid = compositionNode.GetChildNodeValue("Loid");
								var compName = compositionNode.GetChildNodeValue("Bezeichnung");
								// Match order is Loid first, then Bezeichnung, then a new
								// document. An entry with no Loid skips the Loid match;
								// Guid.Parse throws for a malformed one, so the name fallback is
								// reached only for a missing Loid or one that finds no document.
								var composition = (!string.IsNullOrEmpty(compLoid) ? CompositionByValue<Dokument>("Ticketabrechnung", "Loid", Guid.Parse(compLoid)) : null)
										?? CompositionByValue<Dokument>("Ticketabrechnung", "Bezeichnung", compName)
										?? NewComposition<Dokument>("Ticketabrechnung");
								// For a newly created document Remove finds nothing, which leaves
								// the snapshot unchanged.
								oldObjects_Dokument.Remove(composition);
								composition.UpdateFromXml(compositionNode);
								composition.Ticketabrechnung = this as Ticketabbrechnung;
								composition.WriteToDatabase(true);
							}
							foreach(var c in oldObjects_Dokument)
								c.DeleteInDatabase();
							break;
						case "ErstelltAmString":
							ErstelltAmString = innerText;
							break;
						case "OrganisationAnzeige":
							OrganisationAnzeige = innerText;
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
		/// Writes the base elements first, then these in a fixed order, with the documents nested
		/// under a Dokument element.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Nr", Nr);
			writer.WriteElement("DatumVon", DatumVon);
			writer.WriteElement("DatumBis", DatumBis);
			writer.IncludeElement("Dokument", Dokument?.Select(x => x as Object).ToArray());
			writer.WriteElement("ErstelltAmString", ErstelltAmString);
			writer.WriteElement("OrganisationAnzeige", OrganisationAnzeige);
		}

		/// <summary>
		/// Documents are reduced to their Loids, and those without one are dropped. For example,
		/// three documents of which one lacks a Loid give a list of two Guids.
		/// </summary>
		public DataObjects.Ticketabbrechnung ToDataObject()
		{
			var data = new DataObjects.Ticketabbrechnung
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Nr = Nr,
				DatumVon = DatumVon,
				DatumBis = DatumBis,
				Dokument = Dokument?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
				ErstelltAmString = ErstelltAmString,
				OrganisationAnzeige = OrganisationAnzeige
			};
			return data;
		}

		/// <summary>
		/// Id, SortKey and the document list are not taken from the data object, and no quiet mode
		/// is started.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.Ticketabbrechnung from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Nr = from.Nr;
			DatumVon = from.DatumVon;
			DatumBis = from.DatumBis;
			ErstelltAmString = from.ErstelltAmString;
			OrganisationAnzeige = from.OrganisationAnzeige;
		}

		public override string EntityName
		{
			get { return @"Ticketabbrechnung"; }
		}

		public static Ticketabbrechnung NewObject()
		{
			return NewObject<Ticketabbrechnung>();
		}

		/// <summary>
		/// Maps a display label ("ToString" plus the technical Id) to the Id, skipping records
		/// without an Id. With an inverse attribute name, only records whose value equals the
		/// target's Id are taken.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var id = (inverseAttributeTarget as Object)?.Id;
			return
				(string.IsNullOrEmpty(inverseAttributeName) 
					? AllObjects<Ticketabbrechnung>() 
					: ObjectsByValue<Ticketabbrechnung>(inverseAttributeName, id))
				.Where(x => x.Id != null)
				.ToDictionary<Ticketabbrechnung, string, int>(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<Ticketabbrechnung> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Ticketabbrechnung>(settings);
		}

		/// <summary>
		/// Returns at most ten rows ordered by UpdatedOn, then Id. Joins and conditions are pasted
		/// into the SQL text as given; the 1=1 lets each appended condition start with its own
		/// connective, such as "and".
		/// </summary>
		public static IList<Ticketabbrechnung> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			var sql = @"select top 10
    " + GetColumnNamesAsString("x") + @" 
from 
    " + TableName + @" x
    " + additionalJoins + @"
where
    1=1
    " + additionalConditions + @"
    " + GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x") + @"
order by
    x.UpdatedOn asc,
    x.Id asc";
			return ObjectsUsingSql<Ticketabbrechnung>(sql);
		}

		/// <summary>
		/// For prefix "x" this gives x.[Id], x.[Loid] and so on, joined by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames
				.Select(name => prefix + ".[" + name + "]")
				.ToCommaSeparatedString();
		}

		public static Ticketabbrechnung ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<Ticketabbrechnung>(id, settings);
		}

		public static Ticketabbrechnung ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<Ticketabbrechnung>(loid, settings);
		}

		public static Ticketabbrechnung OwnObject()
		{
			return OwnObject<Ticketabbrechnung>();
		}

		/// <summary>
		/// The typed overloads let a call pick the matching generic query by the value's type.
		/// </summary>
		public static IList<Ticketabbrechnung> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Ticketabbrechnung>(columnName, value);
		}

		public static IList<Ticketabbrechnung> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Ticketabbrechnung>(columnName, value);
		}

		public static IList<Ticketabbrechnung> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Ticketabbrechnung>(columnName, value);
		}

		public static IList<Ticketabbrechnung> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Ticketabbrechnung>(columnName, value);
		}

		public static IList<Ticketabbrechnung> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Ticketabbrechnung>(columnName, value);
		}

		public static IList<Ticketabbrechnung> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Ticketabbrechnung>(columnName, value);
		}

		public static IList<Ticketabbrechnung> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<Ticketabbrechnung>(sql, settings);
		}

		/// <summary>
		/// A value that is not a string reaches LikeCondition as null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Ticketabbrechnung), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Ticketabbrechnung), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(Ticketabbrechnung), condition, (OrderByColumn) null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(Ticketabbrechnung), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array; null stays null.
			return BuildSelectStatement(typeof(Ticketabbrechnung), condition, orderByColumns == null ? null : new []{orderByColumns}, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(Ticketabbrechnung), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(Ticketabbrechnung), condition, orderByColumns, tableNameInSql);
		}
	}
}
