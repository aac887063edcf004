using de.ixvivia.Assist.Objects.DataObjects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Assist.Objects.Objects
{
	/// <summary>
	/// Parameter für Dateiauswahl
	/// </summary>
	public abstract partial class ParameterFürDateiauswahlBase: Object
	{
		/// <summary>
		/// Name der Tabelle für diese Klasse in der Datenbank
		/// </summary>
		public override string DbTableName => "ParameterFürDateiauswahl";

		/// <summary>
		/// Berechnet für Testzwecke die Anzahl der Objekte in der gesamten Kompositionshierarchie an Child-Objekten
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			// Only this object is counted, because CompositionPropertyNames is empty.
			int count = 1;

			return count;
		}

		/// <summary>
		/// Benutzen Sie diese Methode nach dem Kopieren von Daten aus einem anderen Objekt.
		/// Die Methode verknüpft dieses Objekt mit Clones seiner "abhängigen" Daten.
		/// Alle im Aufruf benutzen Objekte müssen vom selben Typ sein.
		/// </summary>
		public virtual void DeepCopyFrom(ParameterFürDateiauswahl source, ProgressObserver progressObserver = null)
		{
			// A null source gives a null message.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);

			// Quiet mode starts only after the base copy. The finally block always ends it, even
			// if the assignment throws.
			StartQuietMode();
			try
			{
				// A null source sets the path to null.
				PfadZurDatei = source?.PfadZurDatei;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Lädt alle Child-Objekte aus der Datenbank.
		/// </summary>
		public override void DeepLoad()
		{
			var start = DateTime.Now;

			base.DeepLoad();

			StartQuietMode();
			try
			{
				if (!Id.HasValue) { }
				if (!Loid.HasValue) { }
				if (!CreatedOn.HasValue) { }
				if (!UpdatedOn.HasValue) { }
				if (!SortKey.HasValue) { }
				if (PfadZurDatei == null) { }
			}
			finally
			{
				StopQuietMode();
				// Runs in finally, so the duration is logged even when loading throws.
				Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}

		#region Deklaration der Attributsvariablen

		/// <summary>
		/// Der Attributswert als Wert-Objekt
		/// </summary>
		public StringValue v_PfadZurDatei { get; }
		#endregion

		#region Getter und Setter
		/// <summary>
		/// Getter und Setter für das Attribut "PfadZurDatei", Wert aus Datenbankspalte PfadZurDatei
		/// </summary>
		public string PfadZurDatei
		{
			get => v_PfadZurDatei._Value;
			set => v_PfadZurDatei._Value = value;
		}
		#endregion

		#region Standardmethoden

		protected ParameterFürDateiauswahlBase()
		{
			// Both accessors of PfadZurDatei use this value object, so it must exist before any
			// property access. The property has no setter, so it is assigned only here.
			v_PfadZurDatei = new StringValue(this, nameof(PfadZurDatei));
		}

		/// <summary>
		/// Setzt das Objekt in den Zustand "geändert". Wird von Attributen aufgerufen, wenn sich ihr Wert ändert. Überschreiben erlaubt.
		/// Im Gegensatz zu OnValueChanged(), wird OnAmended() nicht aufgerufen, wenn QuietMode an ist (Laden aus der Datenbank usw.)
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Prüft, ob das Objekt für die Speicherung in der Datenbank vorgemerkt ist. Überschreiben erlaubt.
		/// </summary>
		public override bool IsAmended()
		{
			// The object counts as changed when the base attributes or the path have changed.
			if (base.IsAmended()) return true;
			if (v_PfadZurDatei.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Bringt alle Attribute auf den Wert, den sie beim Laden aus der Datenbank hatten.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_PfadZurDatei.Reinit();
		}

		/// <summary>
		/// Setzt "vergängliche" Eigenschaften wieder auf den Initialzustand
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		/// <summary>
		/// Schreibt alle untergeordneten Eigenschaftswerte in die Datenbank, wird von WriteToDatabase() aufgerufen.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Löscht alle Kompositionen, d.h. Inhalte potentiell abhängiger Tabellen, wird von Delete() aufgerufen.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>
		/// Lädt Werte, die für das Objekt zusätzlich berechnet werden, wird von Load() aufgerufen, nachdem ReinitValues() gemacht wurde.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}

		/// <summary>
		/// Initialisiert die Attribute dieses Objekts aus den in "values" definierten Spaltennamen und Werten.
		/// </summary>
		/// <param name="value">Spaltennamen und Werte aus der Datenbank</param>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// A row without this column leaves the current value unchanged, so partial column sets
			// are allowed.
			if (value.ContainsKey("PfadZurDatei")) v_PfadZurDatei.AssignValueQuietly(value["PfadZurDatei"], "PfadZurDatei");
		}

		/// <summary>
		/// Fügt alle Spaltennamen der Tabelle, die in einem SQL-Update-Statement gesetzt werden müssen, in die Liste ein
		/// </summary>
		/// <param name="assignments">zu erweiternde Liste von Spaltennamen</param>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The column name here must match the parameter name in AddUpdateCommandParameters. A
			// new column must also be added to ColumnNames, AllColumnNames,
			// UpdateObjectFromPersistentValues, the XML methods and the data object conversions.
			AddUpdateAssignment(assignments, "PfadZurDatei");
		}

		/// <summary>
		/// Fügt alle Parameter (Spaltennamen und Werten), die in ein Update Statement eingesetzt werden müssen, in die Liste ein
		/// </summary>
		/// <param name="parameters">zu erweiternde Liste von Spaltennamen und Werten</param>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "PfadZurDatei", PfadZurDatei);
		}

		/// <summary>
		/// Initialisiert dieses Objekt anhand der ihm übergebenen XML Node mit den entsprechenden Kindknoten, die mit denen in der Sicht entsprechen
		/// </summary>
		/// <param name="node">XML-Node von der die Werte dieses Objekts entnommen werden sollen</param>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();

			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					string v = childNode.InnerText;
					string idOfObjectReferencedByNode = childNode.Attributes?["Loid"]?.Value;

					switch (childNode.Name)
					{
						// Element order matters. The record is written as soon as the Loid element
						// is read, so elements after it change only the in-memory object. Empty
						// Loid text gives null, and text that is not a valid Guid throws
						// FormatException.
						case "Loid": Loid = string.IsNullOrEmpty(v) ? null as Guid? : new Guid(v); WriteToDatabase(); break;
						// An empty element yields an empty string, not null. Element names not
						// handled here are ignored.
						case "PfadZurDatei": PfadZurDatei = v; break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Schreibt die Werte des Objekts in einen xml-Stream
		/// </summary>
		/// <param name="writer">Textstream der geschrieben wird.</param>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// The element name must match the case label in UpdateFromXml for the XML round trip
			// to work.
			writer.WriteElement("PfadZurDatei", PfadZurDatei);
		}

		/// <summary>
		/// Liefert eine DataObject-Darstellung dieses Objekts
		/// </summary>
		/// <returns></returns>
		public ParameterFürDateiauswahl ToDataObject()
		{
			// Copies all six columns, including Id and SortKey.
			ParameterFürDateiauswahl ret = new() { Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey,
				PfadZurDatei = PfadZurDatei
			};
			return ret;
		}

		/// <summary>
		/// Kopiert die Werte des DataObjects in dieses Objekt
		/// </summary>
		/// <param name="from">DataObject, von dem die Werte kopiert werden</param>
		public void UpdateFromDataObject(ParameterFürDateiauswahl from)
		{
			// Id and SortKey are not taken over, unlike in ToDataObject, so this object keeps its
			// own values for them. from must not be null.
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			PfadZurDatei = from.PfadZurDatei;
		}

		/// <summary>
		/// Anzeigename dieser Objektklasse
		/// </summary>
		public override string EntityName => "Parameter für Dateiauswahl";

		#endregion

		#region statische Methoden

		/// <summary>
		/// Liefert die Spaltennamen dieses Typs mit Präfix als kommagetrennte Liste
		/// </summary>
		/// <param name="prefix">Alias der Tabelle in der Abfrage</param>
		public static string GetColumnNamesAsString(string prefix)
		{
			// For prefix "x" this returns the six columns from x.[Id] to x.[PfadZurDatei],
			// separated by commas.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		/// <summary>
		/// Erzeugt ein neues Objekt dieses Typs
		/// </summary>
		public static ParameterFürDateiauswahl NewObject()
		{
			return Object.NewObject<ParameterFürDateiauswahl>();
		}

		/// <summary>
		/// Liefert eine Zuordnung von Anzeigetext zu Id für alle Objekte dieses Typs, optional eingeschränkt auf ein inverses Attribut
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// If the target is not an Object, targetId is null and the lookup filters on null.
			int? targetId = (inverseAttributeTarget as Object)?.Id;
			IEnumerable<ParameterFürDateiauswahl> objects = string.IsNullOrEmpty(inverseAttributeName)
				? Object.AllObjects<ParameterFürDateiauswahl>(null)
				: Object.ObjectsByValue<ParameterFürDateiauswahl>(inverseAttributeName, targetId, null);
			// Objects without an Id are skipped. The key joins the display text with the technical
			// Id, so two objects with the same ToString still get different keys.
			return objects
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		/// <summary>
		/// Liefert alle Objekte dieses Typs
		/// </summary>
		public static IList<ParameterFürDateiauswahl> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<ParameterFürDateiauswahl>(settings);
		}

		/// <summary>
		/// Liefert die nächsten Objekte dieses Typs nach dem angegebenen Stand
		/// </summary>
		public static IList<ParameterFürDateiauswahl> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns pages of at most 10 rows, sorted by UpdatedOn and then Id. Passing the
			// UpdatedOn and Id of the last row as knownUpTo and knownUpToId fetches the next page.
			// Because of "1=1", additionalConditions may be empty; otherwise it must begin with a
			// connector such as "and".
			string sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
			return Object.ObjectsUsingSql<ParameterFürDateiauswahl>(sql, null);
		}

		/// <summary>
		/// Liefert das Objekt mit der angegebenen Id
		/// </summary>
		public static ParameterFürDateiauswahl ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<ParameterFürDateiauswahl>(id, settings);
		}

		/// <summary>
		/// Liefert das Objekt mit der angegebenen Loid
		/// </summary>
		public static ParameterFürDateiauswahl ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<ParameterFürDateiauswahl>(loid, settings);
		}

		/// <summary>
		/// Liefert das eigene Objekt dieses Typs
		/// </summary>
		public static ParameterFürDateiauswahl OwnObject()
		{
			return Object.OwnObject<ParameterFürDateiauswahl>(null);
		}

		/// <summary>
		/// Liefert alle Objekte, deren Spalte den angegebenen Wert hat
		/// </summary>
		public static IList<ParameterFürDateiauswahl> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<ParameterFürDateiauswahl>(columnName, value, null);
		}

		/// <summary>
		/// Liefert alle Objekte, deren Spalte den angegebenen Wert hat
		/// </summary>
		public static IList<ParameterFürDateiauswahl> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<ParameterFürDateiauswahl>(columnName, value, null);
		}

		/// <summary>
		/// Liefert alle Objekte, deren Spalte den angegebenen Wert hat
		/// </summary>
		public static IList<ParameterFürDateiauswahl> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<ParameterFürDateiauswahl>(columnName, value, null);
		}

		/// <summary>
		/// Liefert alle Objekte, deren Spalte den angegebenen Wert hat
		/// </summary>
		public static IList<ParameterFürDateiauswahl> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<ParameterFürDateiauswahl>(columnName, value, null);
		}

		/// <summary>
		/// Liefert alle Objekte, deren Spalte den angegebenen Wert hat
		/// </summary>
		public static IList<ParameterFürDateiauswahl> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<ParameterFürDateiauswahl>(columnName, value, null);
		}

		/// <summary>
		/// Liefert alle Objekte, deren Spalte den angegebenen Wert hat
		/// </summary>
		public static IList<ParameterFürDateiauswahl> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<ParameterFürDateiauswahl>(columnName, value, null);
		}

		/// <summary>
		/// Liefert alle Objekte, die von der angegebenen SQL-Abfrage geliefert werden
		/// </summary>
		public static IList<ParameterFürDateiauswahl> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<ParameterFürDateiauswahl>(sql, settings);
		}

		/// <summary>
		/// Erzeugt ein Select-Statement mit einer Like-Bedingung
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string becomes null in the condition.
			return Object.BuildSelectStatement(typeof(ParameterFürDateiauswahl), new LikeCondition(columnName, value as string), false);
		}

		/// <summary>
		/// Erzeugt ein Select-Statement mit einer Gleichheitsbedingung
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(ParameterFürDateiauswahl), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		/// <summary>
		/// Erzeugt ein Select-Statement mit der angegebenen Bedingung
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition)
		{
			// The casts select the intended BuildSelectStatement overload.
			return Object.BuildSelectStatement(typeof(ParameterFürDateiauswahl), condition, (OrderByColumn)null, false);
		}

		/// <summary>
		/// Erzeugt ein Select-Statement mit der angegebenen Bedingung und Sortierung
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(ParameterFürDateiauswahl), condition, orderByColumns, (string)null, false);
		}

		/// <summary>
		/// Erzeugt ein Select-Statement mit der angegebenen Bedingung, Sortierung und Tabellenbezeichnung
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A null column gives a null list rather than a list holding null.
			IList<OrderByColumn> columns = orderByColumns == null ? null : new[] { orderByColumns };
			return Object.BuildSelectStatement(typeof(ParameterFürDateiauswahl), condition, columns, name, false);
		}

		/// <summary>
		/// Erzeugt ein Select-Statement mit der angegebenen Bedingung und Sortierung
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(ParameterFürDateiauswahl), condition, orderByColumns, (string)null, false);
		}

		/// <summary>
		/// Erzeugt ein Select-Statement mit der angegebenen Bedingung, Sortierung und Tabellenbezeichnung
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Object.BuildSelectStatement(typeof(ParameterFürDateiauswahl), condition, orderByColumns, tableNameInSql, false);
		}

		/// <summary>
		/// Echter Name dieser Objektklasse im Datenbankschema
		/// </summary>
		public static readonly string TableName = "ParameterFürDateiauswahl";

		/// <summary>
		/// Vollständige Liste der Spalten dieses Typs, die in Abfragen aufgenommen werden sollen 
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "PfadZurDatei" };

		/// <summary>
		/// Vollständige Liste der Spalten dieses Typs, die in Export oder DataObjects sollen 
		/// </summary>
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "PfadZurDatei" };

		/// <summary>
		/// Liste von Attributen, die Kompositionen sind (deren Inhalte in die Datenbank geschrieben werden müssen)
		/// </summary>
		public static readonly string[] CompositionPropertyNames = {   };

		/// <summary>
		/// Name des Attributs, das am besten Objekte dieses Types identifiziert
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";
	#endregion
	}
}
