/*
 * Maps the four own columns of the KonfigurationProgress table onto properties: a Land reference,
 * an EMailPostfach reference, a memo text and an e-mail address. Each property is backed by a
 * value object created in the constructor. The persistence overrides each call the base class
 * first and then handle the four values in the same fixed order. These cover change detection,
 * reinit, loading from a persisted dictionary, update assignments and parameters, and XML read and
 * write. Static members wrap the base class's generic query and SQL-building helpers with the type
 * fixed to KonfigurationProgress.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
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
using EMailPostfach = de.ixvivia.Assist.Objects.Objects.EMailPostfach;
using Land = de.ixvivia.Share.Objects.Objects.Land;
using XmlWriter = System.Xml.XmlWriter;

namespace de.ixvivia.Progress.Objects.Objects
{
	public abstract class KonfigurationProgressBase : Object
	{
		public static readonly string TableName = "KonfigurationProgress";
		public override string DbTableName => "KonfigurationProgress";
		/// <summary>
		/// Nine columns: the five common ones first, then the four this class maps itself.
		/// AllColumnNames holds the same list, and GetColumnNamesAsString builds on this one.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Standardland", "EMailPostfachFürVersand", "CSSFürUnformatierteEMails", "AlleEMailVersendungenUmleitenNach"};
		public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Standardland", "EMailPostfachFürVersand", "CSSFürUnformatierteEMails", "AlleEMailVersendungenUmleitenNach"};
		/// <summary>
		/// Empty, so the composition overrides further down only call the base.
		/// </summary>
		public new static readonly string[] CompositionPropertyNames = new string[] {};
		public static readonly string IdentifyingAttributeName = "";

		/// <summary>
		/// Returns 1 on every call, whatever the object's state.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int n = 1;
			return n;
		}

		/// <summary>
		/// Copies the four own values after the base copy, inside quiet mode. A null source sets
		/// all four to null through the ?. operators. The observer, when given, is advanced once
		/// for this object.
		/// </summary>
		public virtual void DeepCopyFrom(KonfigurationProgress source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// The finally block pairs StartQuietMode with StopQuietMode, so an exception in an
			// assignment cannot skip the stop call.
			StartQuietMode();
			try
			{
				Standardland = source?.Standardland;
				EMailPostfachFürVersand = source?.EMailPostfachFürVersand;
				CSSFürUnformatierteEMails = source?.CSSFürUnformatierteEMails;
				AlleEMailVersendungenUmleitenNach = source?.AlleEMailVersendungenUmleitenNach;
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			// Taken before base.DeepLoad, so the logged duration covers the base load as well.
			var startTime = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if(Id == null){}
				if(Loid == null){}
				if(CreatedOn == null){}
				if(UpdatedOn == null){}
				if(SortKey == null){}
				if(Standardland == null){}
				if(EMailPostfachFürVersand == null){}
				if(CSSFürUnformatierteEMails == null){}
				if(AlleEMailVersendungenUmleitenNach == null){}
			}
			finally
			{
				StopQuietMode();
				// Runs in finally, so the duration is logged even when loading throws.
				Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), startTime, ToString());
			}
		}

		/// <summary>
		/// Each value object gets this instance and a name equal to its column name. These are the
		/// same strings that UpdateObjectFromPersistentValues and AddUpdateAssignments use.
		/// </summary>
		protected KonfigurationProgressBase()
		{
			v_Standardland = new ReferenceByIdValue<Land>(this, "Standardland");
			v_EMailPostfachFürVersand = new ReferenceByIdValue<EMailPostfach>(this, "EMailPostfachFürVersand");
			v_CSSFürUnformatierteEMails = new MemoValue(this, "CSSFürUnformatierteEMails");
			v_AlleEMailVersendungenUmleitenNach = new EmailAddressValue(this, "AlleEMailVersendungenUmleitenNach");
		}

		public Land Standardland
		{
			get
			{
				return v_Standardland._Value;
			}
			set
			{
				// The lock on this serialises concurrent setters. An Equals-equal value is
				// skipped, so assigning the current Land leaves the value object untouched; the
				// mailbox setter works the same way.
				lock(this)
				{
					if(!object.Equals(v_Standardland._Value, value))
						v_Standardland._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Land> v_Standardland { get; }

		public EMailPostfach EMailPostfachFürVersand
		{
			get
			{
				return v_EMailPostfachFürVersand._Value;
			}
			set
			{
				lock(this)
				{
					if(!object.Equals(v_EMailPostfachFürVersand._Value, value))
						v_EMailPostfachFürVersand._Value = value;
				}
			}
		}
		public ReferenceByIdValue<EMailPostfach> v_EMailPostfachFürVersand { get; }

		public string CSSFürUnformatierteEMails
		{
			get
			{
				return v_CSSFürUnformatierteEMails._Value;
			}
			set
			{
				lock(this)
				{
					// Unlike the two reference setters, this one assigns without comparing first,
					// even when the text is unchanged.
					v_CSSFürUnformatierteEMails._Value = value;
				}
			}
		}
		public MemoValue v_CSSFürUnformatierteEMails { get; }

		public string AlleEMailVersendungenUmleitenNach
		{
			get
			{
				return v_AlleEMailVersendungenUmleitenNach._Value;
			}
			set
			{
				lock(this)
				{
					v_AlleEMailVersendungenUmleitenNach._Value = value;
				}
			}
		}
		public EmailAddressValue v_AlleEMailVersendungenUmleitenNach { get; }

		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			// Short-circuits in order: base first, then the four values. The result is true as
			// soon as any one of the five checks is true.
			if(base.IsAmended())
				return true;
			else if(v_Standardland.IsAmended())
				return true;
			else if(v_EMailPostfachFürVersand.IsAmended())
				return true;
			else if(v_CSSFürUnformatierteEMails.IsAmended())
				return true;
			else if(v_AlleEMailVersendungenUmleitenNach.IsAmended())
				return true;
			return false;
		}

		public override void ReinitValues()
		{
			// Base first, then each of the four values in declaration order.
			base.ReinitValues();
			v_Standardland.Reinit();
			v_EMailPostfachFürVersand.Reinit();
			v_CSSFürUnformatierteEMails.Reinit();
			v_AlleEMailVersendungenUmleitenNach.Reinit();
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
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			// Only keys present in the dictionary are assigned, and a missing key leaves that
			// value as it was. For example, a dictionary holding only CSSFürUnformatierteEMails
			// changes just the memo.
			base.UpdateObjectFromPersistentValues(value);
			if(value.ContainsKey("Standardland"))
				v_Standardland.AssignValueQuietly(value["Standardland"], "Standardland");
			if(value.ContainsKey("EMailPostfachFürVersand"))
				v_EMailPostfachFürVersand.AssignValueQuietly(value["EMailPostfachFürVersand"], "EMailPostfachFürVersand");
			if(value.ContainsKey("CSSFürUnformatierteEMails"))
				v_CSSFürUnformatierteEMails.AssignValueQuietly(value["CSSFürUnformatierteEMails"], "CSSFürUnformatierteEMails");
			if(value.ContainsKey("AlleEMailVersendungenUmleitenNach"))
				v_AlleEMailVersendungenUmleitenNach.AssignValueQuietly(value["AlleEMailVersendungenUmleitenNach"], "AlleEMailVersendungenUmleitenNach");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			// These four names match the four parameters added in AddUpdateCommandParameters, in
			// the same order.
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Standardland");
			AddUpdateAssignment(assignments, "EMailPostfachFürVersand");
			AddUpdateAssignment(assignments, "CSSFürUnformatierteEMails");
			AddUpdateAssignment(assignments, "AlleEMailVersendungenUmleitenNach");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The two references go in as the Id held by their value object; the two texts go in
			// as the property values themselves.
			AddDbParameter(parameters, "Standardland", v_Standardland.Id);
			AddDbParameter(parameters, "EMailPostfachFürVersand", v_EMailPostfachFürVersand.Id);
			AddDbParameter(parameters, "CSSFürUnformatierteEMails", CSSFürUnformatierteEMails);
			AddDbParameter(parameters, "AlleEMailVersendungenUmleitenNach", AlleEMailVersendungenUmleitenNach);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			// Children are matched by element name, so their order does not matter and unknown
			// elements fall through the switch untouched.
			foreach(XmlNode child in node.ChildNodes)
			{
				var value = child.InnerText;
				string loid = child.Attributes?["Loid"]?.Value;
				switch(child.Name)
				{
					case "Standardland":
						// Because ?? binds tighter than ?:, the Name fallback belongs to the
						// lookup branch. An empty or missing Loid clears the reference and ignores
						// the text. Otherwise the Land is found by Loid, or failing that by Name
						// against the element text. Guid.Parse throws a FormatException on a
						// malformed Loid.
						Standardland = string.IsNullOrEmpty(loid) ? null : Object.ObjectByValue<Land>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<Land>("Name", value);
						break;
					case "EMailPostfachFürVersand":
						// Same pattern as Standardland, but the fallback matches the Anzeige
						// column against the element text.
						EMailPostfachFürVersand = string.IsNullOrEmpty(loid) ? null : Object.ObjectByValue<EMailPostfach>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<EMailPostfach>("Anzeige", value);
						break;
					case "CSSFürUnformatierteEMails":
						// An empty element yields an empty string here, not null.
						CSSFürUnformatierteEMails = value;
						break;
					case "AlleEMailVersendungenUmleitenNach":
						AlleEMailVersendungenUmleitenNach = value;
						break;
				}
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// Written after the base elements in a fixed order; UpdateFromXml reads them back by
			// name.
			writer.WriteElement("Standardland", Standardland);
			writer.WriteElement("EMailPostfachFürVersand", EMailPostfachFürVersand);
			writer.WriteElement("CSSFürUnformatierteEMails", CSSFürUnformatierteEMails);
			writer.WriteElement("AlleEMailVersendungenUmleitenNach", AlleEMailVersendungenUmleitenNach);
		}

		public override string EntityName => "Konfiguration Progress";

		public static string GetColumnNamesAsString(string prefix)
		{
			// Prefixes each name in ColumnNames: prefix "k" gives k.Id, k.Loid, …
			// k.AlleEMailVersendungenUmleitenNach, joined by ToCommaSeparatedString.
			return ColumnNames.Select(name => $"{prefix}.{name}").ToCommaSeparatedString();
		}

		public static KonfigurationProgress NewObject()
		{
			return NewObject<KonfigurationProgress>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// Null when the target is not an Object or has no Id; that null is then passed to
			// ObjectsByValue.
			var targetId = (inverseAttributeTarget as Object)?.Id;
			// Without an inverse attribute name, every object is taken. Objects without an Id are
			// dropped. Each key is ToString plus the technical Id text, and ToDictionary throws
			// ArgumentException if two keys coincide.
			return (string.IsNullOrEmpty(inverseAttributeName) 
				? AllObjects<KonfigurationProgress>()
				: ObjectsByValue<KonfigurationProgress>(inverseAttributeName, targetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<KonfigurationProgress> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<KonfigurationProgress>(settings);
		}

		public static KonfigurationProgress ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<KonfigurationProgress>(id, settings);
		}

		public static KonfigurationProgress ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<KonfigurationProgress>(loid, settings);
		}

		public static KonfigurationProgress OwnObject()
		{
			return OwnObject<KonfigurationProgress>();
		}

		public static IList<KonfigurationProgress> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<KonfigurationProgress>(columnName, value);
		}

		public static IList<KonfigurationProgress> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<KonfigurationProgress>(columnName, value);
		}

		public static IList<KonfigurationProgress> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<KonfigurationProgress>(columnName, value);
		}

		public static IList<KonfigurationProgress> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<KonfigurationProgress>(columnName, value);
		}

		public static IList<KonfigurationProgress> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<KonfigurationProgress>(columnName, value);
		}

		public static IList<KonfigurationProgress> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<KonfigurationProgress>(columnName, value);
		}

		public static IList<KonfigurationProgress> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<KonfigurationProgress>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The value is cast with as string, so a non-string value reaches LikeCondition as
			// null.
			return BuildSelectStatement(typeof(KonfigurationProgress), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(KonfigurationProgress), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			// Each shorter overload fills in a null and forwards to a longer one. The cast selects
			// the single-OrderByColumn overload rather than the list one.
			return BuildSelectStatement(typeof(KonfigurationProgress), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(KonfigurationProgress), condition, orderByColumns, (string)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array; null stays null rather than
			// becoming an empty array.
			return BuildSelectStatement(typeof(KonfigurationProgress), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(KonfigurationProgress), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			// The most general overload here; all the others that take a condition end up in the
			// base BuildSelectStatement with the type fixed.
			return BuildSelectStatement(typeof(KonfigurationProgress), condition, orderByColumns, tableNameInSql);
		}
	}
}
