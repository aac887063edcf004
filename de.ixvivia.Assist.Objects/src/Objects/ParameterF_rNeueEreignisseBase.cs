/*
 * Abstract base for the persisted entity ParameterFürNeueEreignisse. It holds three stored values
 * (an Ereignistyp reference, the memo Ereignisinhalt and the integer Aufwand) and a composition of
 * Ereignisanhang children linked back through their "ParameterEreignis" column. Static helpers
 * pass the concrete type ParameterFürNeueEreignisse to the generic Object query and SQL-building
 * methods. Instance members hook these values into the base persistence cycle: amended checks,
 * reinit, update assignments and parameters. They also handle XML import and export, data-object
 * conversion, deep copy and deep load. The lists ErlaubteEreignistypen and Ereignisanhänge are
 * loaded lazily and cached until RefreshDynamicValues clears them.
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
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Assist.Objects.Objects
{
	/// <summary>
	/// Derived classes must implement GetErlaubteEreignistypen. The static helpers always create
	/// and return the concrete ParameterFürNeueEreignisse type, not this base.
	/// </summary>
	public abstract class ParameterFürNeueEreignisseBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		#region table properties

		public new static readonly string TableName = "ParameterFürNeueEreignisse";
		public override string DbTableName => "ParameterFürNeueEreignisse";


		/// <summary>
		/// Feeds GetColumnNamesAsString and so sets the select list of the paged AllObjects query.
		/// AllColumnNames below has the same entries.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] {
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Ereignistyp",
			"Ereignisinhalt",
			"Aufwand",
		};

		public static readonly string[] AllColumnNames = new string[] {
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Ereignistyp",
			"Ereignisinhalt",
			"Aufwand",
		};

		/// <summary>
		/// Ereignisanhänge is the only composition. It matches the attribute name handled in
		/// AddObjectFor and the element name read and written in the XML methods.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {
			"Ereignisanhänge",
		};

		#endregion


		#region static

		public static readonly string IdentifyingAttributeName = "";

		#endregion

		#region Dictionaries

		/// <summary>
		/// Keys combine the object's ToString with its technical Id, and each maps to that Id.
		/// Without an attribute name all objects are used. Otherwise only objects whose given
		/// column equals the target's Id are used, and objects with a null Id are skipped.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not a Charis Object gives a null id, so the filter then compares
			// the column against null.
			int? inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName)
				? AllObjects()
				: ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? default);
		}

		#endregion

		#region abstract methods



		/// <summary>
		///     Beschreibt Methode GetErlaubteEreignistypen.
		///     </summary>
		public abstract IList<Ereignistyp> GetErlaubteEreignistypen();
		#endregion


		#region AddObjectFor


		/// <summary>
		/// "ErlaubteEreignistypen" yields a standalone Ereignistyp that is not linked to this
		/// object. "Ereignisanhänge" yields a composition child linked via "ParameterEreignis". Any
		/// other name returns null.
		/// </summary>
		public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "ErlaubteEreignistypen":
					return NewObject<Ereignistyp>();
				case "Ereignisanhänge":
					return NewComposition<Ereignisanhang>("ParameterEreignis");
			}
			return null;
		}
		#endregion

		#region composition actions

		/// <summary>
		/// Each composition action forwards to the administration grid for "Ereignisanhänge" and
		/// returns null as its result string.
		/// </summary>
		public virtual string EreignisanhangAusEreignisanhängeÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Ereignisanhänge");
			return null;
		}

		public virtual string EreignisanhangInEreignisanhängeAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Ereignisanhänge", true);
			return null;
		}

		public virtual string EreignisanhangAusEreignisanhängeLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Ereignisanhänge");
			return null;
		}

		public virtual string EreignisanhangAusEreignisanhängeNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Ereignisanhänge");
			return null;
		}

		public virtual string EreignisanhangAusEreignisanhängeNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Ereignisanhänge");
			return null;
		}

		/// <summary>
		/// Counts this object plus the recursive counts of all attachments, which are loaded lazily
		/// if needed. With two attachments that each report 1, the result is 1 + 2 = 3.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int count = 1;
			count += Ereignisanhänge?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
			return count;
		}
		#endregion

		#region static methods


		public static string GetColumnNamesAsString(string prefix)
		{
			// With prefix "x" each entry becomes "x.[Id]", "x.[Loid]" and so on, joined by
			// ToCommaSeparatedString.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static ParameterFürNeueEreignisse NewObject()
		{
			return NewObject<ParameterFürNeueEreignisse>();
		}

		public static IList<ParameterFürNeueEreignisse> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<ParameterFürNeueEreignisse>(settings);
		}

		/// <summary>
		/// Returns at most 10 rows ordered by UpdatedOn, then Id, so callers can page with the
		/// known-up-to values. additionalJoins and additionalConditions are interpolated verbatim.
		/// "1=1" lets conditions be appended, so each condition must begin with its own "and".
		/// </summary>
		public static IList<ParameterFürNeueEreignisse> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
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
			return ObjectsUsingSql<ParameterFürNeueEreignisse>(sql);
		}

		public static ParameterFürNeueEreignisse ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<ParameterFürNeueEreignisse>(id, settings);
		}

		public static ParameterFürNeueEreignisse ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<ParameterFürNeueEreignisse>(loid, settings);
		}

		public static ParameterFürNeueEreignisse OwnObject()
		{
			return OwnObject<ParameterFürNeueEreignisse>();
		}

		public static IList<ParameterFürNeueEreignisse> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<ParameterFürNeueEreignisse>(columnName, value);
		}

		public static IList<ParameterFürNeueEreignisse> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<ParameterFürNeueEreignisse>(columnName, value);
		}

		public static IList<ParameterFürNeueEreignisse> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<ParameterFürNeueEreignisse>(columnName, value);
		}

		public static IList<ParameterFürNeueEreignisse> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<ParameterFürNeueEreignisse>(columnName, value);
		}

		public static IList<ParameterFürNeueEreignisse> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<ParameterFürNeueEreignisse>(columnName, value);
		}

		public static IList<ParameterFürNeueEreignisse> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<ParameterFürNeueEreignisse>(columnName, value);
		}

		public static IList<ParameterFürNeueEreignisse> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<ParameterFürNeueEreignisse>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A non-string value becomes null through the "as string" cast before it reaches
			// LikeCondition.
			return BuildSelectStatement(typeof(ParameterFürNeueEreignisse), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(ParameterFürNeueEreignisse), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(ParameterFürNeueEreignisse), condition, (OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(ParameterFürNeueEreignisse), condition, orderByColumns, (string)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array, and null passes through as
			// no ordering.
			return BuildSelectStatement(typeof(ParameterFürNeueEreignisse), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(ParameterFürNeueEreignisse), condition, orderByColumns, (string)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(ParameterFürNeueEreignisse), condition, orderByColumns, tableNameInSql);
		}
		#endregion

		#region constructors etc

		/// <summary>
		/// Each value holder is bound to this object and to the column name used later in update
		/// assignments, parameters and persistent-value lookups.
		/// </summary>
		protected ParameterFürNeueEreignisseBase()
		{
			v_Ereignistyp = new ReferenceByIdValue<Ereignistyp>(this, "Ereignistyp", false);
			v_Ereignisinhalt = new MemoValue(this, "Ereignisinhalt");
			v_Aufwand = new IntegerValue(this, "Aufwand");
		}
		#endregion

		#region associations delegated to f_a_a modeled as properties

		public Ereignistyp Ereignistyp
		{
			get => v_Ereignistyp._Value;
			// The value is assigned only when it differs by Equals from the current reference.
			set { if (!Equals(v_Ereignistyp._Value, value)) v_Ereignistyp._Value = value; }
		}

		public ReferenceByIdValue<Ereignistyp> v_Ereignistyp { get; }

		protected IList<Ereignistyp> erlaubteEreignistypen = null;
		/// <summary>
		/// Computed once through the subclass's GetErlaubteEreignistypen and cached. If that method
		/// returns null, it is called again on every access.
		/// </summary>
		public IList<Ereignistyp> ErlaubteEreignistypen => erlaubteEreignistypen ?? (erlaubteEreignistypen = GetErlaubteEreignistypen());



		public string Ereignisinhalt
		{
			get => v_Ereignisinhalt._Value;
			set
			{
				v_Ereignisinhalt._Value = value;
			}
		}
		public MemoValue v_Ereignisinhalt { get; }



		protected IList<Ereignisanhang> ereignisanhänge = null;
		/// <summary>
		/// Loads attachments whose ParameterEreignis column equals this object's Id, using this
		/// object's DbSettings. The result stays cached until RefreshDynamicValues.
		/// </summary>
		public IList<Ereignisanhang> Ereignisanhänge => ereignisanhänge ?? (ereignisanhänge = ObjectsByValue<Ereignisanhang>("ParameterEreignis", Id, DbSettings));




		public int? Aufwand
		{
			get => v_Aufwand._Value;
			set
			{
				v_Aufwand._Value = value;
			}
		}
		public IntegerValue v_Aufwand { get; }


		#endregion



		#region persistence

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// The object counts as amended if the base or any of the three own values reports a
		/// change. Attachments are not consulted.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_Ereignistyp.IsAmended()) return true;
			if (v_Ereignisinhalt.IsAmended()) return true;
			if (v_Aufwand.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Ereignistyp.Reinit();
			v_Ereignisinhalt.Reinit();
			v_Aufwand.Reinit();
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
		/// Attachments are deleted one by one after the base deletion. Each DeleteInDatabase call
		/// handles that child's own cleanup.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();

			if (Ereignisanhänge != null)
			{
				foreach (Ereignisanhang component in Ereignisanhänge)
					component.DeleteInDatabase();
			}
		}


		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Clearing both caches makes the next property access reload from the subclass and the
			// database.
			erlaubteEreignistypen = null;
			ereignisanhänge = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are applied, so a partial row leaves the other
			// values untouched.
			if (value.ContainsKey("Ereignistyp")) v_Ereignistyp.AssignValueQuietly(value["Ereignistyp"], "Ereignistyp");
			if (value.ContainsKey("Ereignisinhalt")) v_Ereignisinhalt.AssignValueQuietly(value["Ereignisinhalt"], "Ereignisinhalt");
			if (value.ContainsKey("Aufwand")) v_Aufwand.AssignValueQuietly(value["Aufwand"], "Aufwand");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Ereignistyp");
			AddUpdateAssignment(assignments, "Ereignisinhalt");
			AddUpdateAssignment(assignments, "Aufwand");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The reference is persisted as the referenced object's Id, not as the object.
			AddDbParameter(parameters, "Ereignistyp", v_Ereignistyp.Id);
			AddDbParameter(parameters, "Ereignisinhalt", Ereignisinhalt);
			AddDbParameter(parameters, "Aufwand", Aufwand);
		}


		/// <summary>
		/// Aktualisiert das Objekt anhand einer XmlNode-Repräsentation aus einer XML-Serialisierung.
		/// </summary>
		/// <param name="node">
		/// Der XmlNode, der die serialisierten Objektdaten enthält.
		/// </param>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			// Quiet mode covers the whole element loop, and finally ends it even when parsing
			// throws.
			StartQuietMode();
			try
			{
				foreach (XmlNode element in node.ChildNodes)
				{
					string text = element.InnerText;
					var loidAttribute = element.Attributes?["Loid"]?.Value;
					switch (element.Name)
					{
						case "Loid":
							Loid = string.IsNullOrEmpty(text) ? null : (Guid?)new Guid(text);
							// The object is written as soon as its Loid element is read. Elements
							// are handled in document order, so later elements apply to the
							// already-written object.
							WriteToDatabase();
							break;
						case "Ereignistyp":
							// Resolution only searches ErlaubteEreignistypen: by the Loid
							// attribute when present, otherwise by Bezeichnung equal to the text.
							// No match, or a null list, sets the reference to null. An unparsable
							// Loid attribute makes Guid.Parse throw.
							Ereignistyp = string.IsNullOrEmpty(loidAttribute)
								? ErlaubteEreignistypen?.FirstOrDefault(x => Equals(x.Bezeichnung, text))
								: ErlaubteEreignistypen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid));
							break;
						case "Ereignisinhalt":
							Ereignisinhalt = text;
							break;
						case "Ereignisanhänge":
							{
								// Starts with every existing attachment. Each matched or new child
								// is removed from the list, so only attachments absent from the
								// XML are deleted afterwards.
								var forDeletion = Ereignisanhänge.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();
								foreach (XmlNode child in element.ChildNodes)
								{
									string identifyingLoid = child.GetChildNodeValue("Loid");
									string identifyingName = child.GetChildNodeValue("Bezeichnung");
									// Matching tries the Loid first, then the Bezeichnung, and
									// creates a new attachment only if both fail. A child without
									// a Loid skips the Loid match; Guid.Parse throws when the Loid
									// is unparsable.
									Ereignisanhang dbObject = (string.IsNullOrEmpty(identifyingLoid) ? null : CompositionByValue<Ereignisanhang>("ParameterEreignis", "Loid", Guid.Parse(identifyingLoid))) ??
															  CompositionByValue<Ereignisanhang>("ParameterEreignis", "Bezeichnung", identifyingName) ??
															  NewComposition<Ereignisanhang>("ParameterEreignis");
									forDeletion.Remove(dbObject);
									dbObject.UpdateFromXml(child);
									// Each child is relinked to this object and written, whether
									// it was matched or newly created.
									dbObject.ParameterEreignis = this as ParameterFürNeueEreignisse;
									dbObject.WriteToDatabase();
								}
								foreach (var obj in forDeletion)
									obj.DeleteInDatabase();
								break;
							}
						case "Aufwand":
							// Parsed with the invariant culture, and empty text gives null.
							// Non-numeric or out-of-range text makes int.Parse throw.
							Aufwand = string.IsNullOrEmpty(text) ? null : (int?)int.Parse(text, CultureInfo.InvariantCulture);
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
			writer.WriteElement("Ereignistyp", Ereignistyp);
			// ErlaubteEreignistypen is exported, but UpdateFromXml has no case for this element,
			// so it is ignored on import.
			writer.WriteElement("ErlaubteEreignistypen", ErlaubteEreignistypen?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object) x).ToArray());
			writer.WriteElement("Ereignisinhalt", Ereignisinhalt);
			// Attachments are written through IncludeElement, while the scalar values use
			// WriteElement.
			writer.IncludeElement("Ereignisanhänge", Ereignisanhänge?.Select(x => (de.ixvivia.Charis.Objects.Abstract.Object)x).ToArray());
			writer.WriteElement("Aufwand", Aufwand);
		}
		#endregion

		#region PropertyNames / DataObject

		public de.ixvivia.Assist.Objects.DataObjects.ParameterFürNeueEreignisse ToDataObject()
		{
			// References become Loids. List entries without a Loid are dropped, so the lists can
			// be shorter than the loaded collections.
			var toDataObject = new de.ixvivia.Assist.Objects.DataObjects.ParameterFürNeueEreignisse
			{
				Id  = this.Id,
				Loid  = this.Loid,
				CreatedOn  = this.CreatedOn,
				UpdatedOn  = this.UpdatedOn,
				SortKey  = this.SortKey,
				Ereignistyp = this.Ereignistyp?.Loid,
				ErlaubteEreignistypen = this.ErlaubteEreignistypen?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
				Ereignisinhalt = this.Ereignisinhalt,
				Ereignisanhänge = this.Ereignisanhänge?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
				Aufwand = this.Aufwand,
			};					
			return toDataObject;
		}

		/// <summary>
		/// Id, SortKey and both lists are not taken over. Ereignistyp is looked up by Loid across
		/// all Ereignistyp objects, not just the allowed ones.
		/// </summary>
		public void UpdateFromDataObject(de.ixvivia.Assist.Objects.DataObjects.ParameterFürNeueEreignisse from)
		{
			Loid = from.Loid; 
			CreatedOn = from.CreatedOn; 
			UpdatedOn = from.UpdatedOn; 
			Ereignistyp = de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<Ereignistyp>(from.Ereignistyp);
			Ereignisinhalt = from.Ereignisinhalt; 
			Aufwand = from.Aufwand; 
		}
		#endregion

		#region metadata

		public override string EntityName => "Parameter für neue Ereignisse";
		#endregion


		#region DeepCopy

		/// <summary>
		/// With a null source, the reference and Aufwand become null. string.Concat turns the
		/// missing Ereignisinhalt into an empty string.
		/// </summary>
		public virtual void DeepCopyFrom(ParameterFürNeueEreignisse source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				Ereignistyp = source?.Ereignistyp;
				Ereignisinhalt = string.Concat(source?.Ereignisinhalt);
				Aufwand = source?.Aufwand;
				// Existing attachments are deleted from the database before the source's
				// attachments are copied as new children.
				DeleteAllEreignisanhänge();
				CopyEreignisanhängeFrom(source?.Ereignisanhänge, progressObserver);
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Deletes each attachment currently in the cached list. Returns at once when the list is
		/// null.
		/// </summary>
		public void DeleteAllEreignisanhänge()
		{
			if (Ereignisanhänge == null) return;
			foreach (var component in Ereignisanhänge)
				component.DeleteInDatabase();
		}

		public void CopyEreignisanhängeFrom(IList<Ereignisanhang> sourceComps, ProgressObserver progressObserver = null)
		{
			if (sourceComps == null) return;
			foreach (var component in sourceComps)
			{
				// Every source component gets a fresh composition that is deep-copied, linked to
				// this object and then written.
				var copy = NewComposition<Ereignisanhang>("ParameterEreignis");
				copy.DeepCopyFrom(component, progressObserver);
				copy.ParameterEreignis = this as ParameterFürNeueEreignisse ;
				copy.WriteToDatabase();
			}
		}
		#endregion

		#region DeepLoad

		public override void DeepLoad()
		{
			var start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				// Each empty if statement only reads its property, so the getter loads the value
				// during the deep load.
				if (Id == null) { } // ensure deep load
				if (Loid == null) { } // ensure deep load
				if (CreatedOn == null) { } // ensure deep load
				if (UpdatedOn == null) { } // ensure deep load
				if (SortKey == null) { } // ensure deep load
				if (Ereignistyp == null) { } // ensure deep load
				if (Ereignisinhalt == null) { } // ensure deep load
				if (Aufwand == null) { } // ensure deep load
				// Attachments are deep-loaded recursively after this object's own values.
				foreach (var obj in Ereignisanhänge)
					obj.DeepLoad();
			}
			finally 
			{ 
				StopQuietMode(); 
				MethodBase method = System.Reflection.MethodInfo.GetCurrentMethod();
				// The elapsed time since start is logged in the finally block, so it is recorded
				// even when loading throws.
				Log.LogDuration(method, start, ToString());
			}

		}
		#endregion



	}
}
