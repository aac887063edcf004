using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using System;
using System.Linq;
using System.Collections.Generic;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using System.Reflection;
using System.Xml.Serialization;
using de.ixvivia.Charis.Objects;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using System.Data.Common;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Tracing = de.ixvivia.Charis.Conf.Tracing;
using User = de.ixvivia.Charis.Objects.Objects.User;
using Language = de.ixvivia.Charis.Objects.Objects.Language;
using LanguageBase = de.ixvivia.Charis.Objects.Objects.LanguageBase;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	/// <summary>
	/// <para>Business-Objekt &quot;Verwaltung von Sprachen (Core)&quot;.</para>
	/// </summary>
	public abstract class VerwaltungVonSprachenCoreBase : Object
	{
		// Constants

		/// <summary>Name der Datenbank-Tabelle. Nur über DbTableName ansprechen.</summary>
		public static readonly string TableName = "VerwaltungVonSprachenCore";

		/// <summary>Namen der Datenbank-Spalten: nur für interne Zwecke verwenden.</summary>
		public static readonly string[] ColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"};

		/// <summary>Namen der Datenbank-Spalten: nur für interne Zwecke verwenden.</summary>
		public static readonly string[] AllColumnNames = {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"};

		/// <summary>Name der Datenbank-Tabelle. Nur über DbTableName ansprechen.</summary>
		public override string DbTableName
		{
			// This literal must stay equal to TableName, which holds the same string.
			get { return "VerwaltungVonSprachenCore"; }
		}

		/// <summary>Namen der Zusammensetzungen, die immer mitgeladen werden.
		/// Nur für interne Zwecke verwenden.</summary>
		public static readonly string[] CompositionPropertyNames = { };

		/// <summary>Name der Eigenschaft, die das Objekt eindeutig identifizieren kann.</summary>
		public static readonly string IdentifyingAttributeName = "";

		public override Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "Sprachen":
					// Only "Sprachen" creates a child object, a new Language; every other name
					// returns null.
					return Object.NewObject<Language>();
				default:
					return null;
			}
		}

		/// <summary>Gibt die Anzahl der direkt zusammengesetzten Objekte zurück.</summary>
		public int GetCompositionObjectsCount()
		{ 
			// This count covers the single composition, Sprachen.
			var result = 1;
			return result;
 
		}

		/// <summary>Diese Methode vollzieht die Zuordnung der Eigenschaften
		/// des angegebenen Objekts in dieses Objekt nach. Dazu gehören auch
		/// die zusammengesetzten Objekte, deren es keine weitere Repräsentation gibt.
		/// Durch den Abgleich anhand der Objektreferenzen ist kein manueller Eingriff erforderlich.
		///</summary>
		/// <param name="source">Das Objekt, welchem die zugewiesenen Eigenschaften nachvollzogen werden sollen.</param>
		/// <param name="progressObserver">Ermöglicht die Anzeige von Statusinformationen und Mitteln Abbruchwunsch.</param>
		public virtual void DeepCopyFrom(VerwaltungVonSprachenCore source, ProgressObserver progressObserver = null)
		{
			// Progress is counted before copying. A null source gives a null message and leaves
			// Owner null after the copy.
			if (progressObserver != null)
				progressObserver.IncrementCountAndUpdateMessage(source != null ? source.ToString() : null);
			base.DeepCopyFrom(source);
			// StopQuietMode is paired in finally, so a failing assignment cannot leave the object
			// in quiet mode.
			StartQuietMode();
			try
			{
				Owner = source?.Owner;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>Vorbereitung für das Programm-interne Kopieren eines Objektes.</summary>
		public override void DeepLoad()
		{
				var start = DateTime.Now;
				base.DeepLoad();
				StartQuietMode();
				try
				{
					if (!Id.HasValue)
						{ }
					if (!Loid.HasValue)
						{ }
					if (!CreatedOn.HasValue)
						{ }
					if (!UpdatedOn.HasValue)
						{ }
					if (!SortKey.HasValue)
						{ }
					if (Owner == null)
						{ }
				}
				finally
				{
					StopQuietMode();
					// The duration is logged in finally, so it is also written when base.DeepLoad
					// or the checks throw.
					Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
				}
		}

		protected VerwaltungVonSprachenCoreBase()
		{
			// v_Owner must exist before Owner is used, because the Owner getter and setter
			// dereference it without a null check.
			v_Owner = new ReferenceByIdValue<User>(this, "Owner");
		}

		#region Owner

		/// <summary>Über diese Eigenschaft wird der Wert des Attributs &quot;Owner&quot; kontrolliert.
		/// Ein Zugriff auf die Eigenschaft steht im laufenden Programm nicht zur Verfügung.</summary>
		public ReferenceByIdValue<User> v_Owner { get; }

		/// <summary>Verwalter</summary>
		public User Owner {
			get { return v_Owner._Value; }
			set {
				// The setter locks on this instance, and an equal value leaves v_Owner untouched.
				lock (this)
				{
					if (!Object.Equals(v_Owner._Value, value))
						v_Owner._Value = value;
				}
			}
		}
		#endregion
		#region Sprachen

		/// <summary>Sprachen</summary>
		public IList<Language> Sprachen {
			// This loads every stored Language through LanguageBase.AllObjects, not only those
			// tied to this object or its owner. The list is cached in sprachen after the first
			// read and reloaded only after RefreshDynamicValues clears it.
			get { return sprachen ?? (sprachen = LanguageBase.AllObjects(DbSettings)); }
		}

		protected IList<Language> sprachen;
		#endregion

		#region Modification

		/// <summary>Stößt eine Folgebehandlung nach der Bearbeitung dieses Objektes an.</summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>Ermittelt, ob sich die Haupteigenschaften dieses Objektes geändert haben.</summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			// Owner is the only value of this class checked here. Sprachen is not a column of this
			// table and so never counts as amended.
			if (v_Owner.IsAmended()) return true;
			return false;
		}

		/// <summary>Verwirft nicht persistierte Änderungen an den Haupteigenschaften dieses Objektes.</summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
		}

		/// <summary>Diese Methode stellt den Anfangszustand für Eigenschaften wieder
		/// her, welche nicht dauerhaft gespeichert werden. Dazu gehören auch die
		/// zusammengesetzten Objekte, deren es keine weitere Repräsentation gibt.
		/// Der Zusammenhang der Objekte geht dabei verloren.
		///</summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}
		#endregion

		#region Update methods

		/// <summary>Danach werden die direkt zusammengesetzten Objekte aktualisiert.
		/// Diese Methode wird vom Framework aufgerufen.</summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>Vorher werden die zusammengesetzten Objekte gänzlich entfernt.
		/// Diese Methode wird vom Framework aufgerufen.</summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>Danach werden die dynamischen Värte aktualisiert.
		/// Diese Methode wird vom Framework aufgerufen.</summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Clearing the cache makes the next read of Sprachen query the database again, so it
			// reflects languages added or removed elsewhere.
			sprachen = null;
		}
		#endregion

		#region Persistent Values

		/// <summary>Die Werte des Objekts werden durch die Werte aus dem angegebenen Dictionary überschrieben.</summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Owner is replaced only when the dictionary has an "Owner" key; otherwise the current
			// value is kept.
			if (value.ContainsKey("Owner"))
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}
		#endregion

		#region Update and Insert commands

		/// <summary>Die Zuweisungen des SQL-Datenmanipulationbefehls Update.</summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The name must match the "Owner" entry in ColumnNames and the parameter added in
			// AddUpdateCommandParameters.
			AddUpdateAssignment(assignments, "Owner");
		}

		/// <summary>Die Parameter des SQL-Datenmanipulationbefehls Update.</summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The parameter carries the referenced user's Id, not its Loid.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}
		#endregion

		#region Own

		/// <summary>Liest den Zustand dieses Objektes aus dem XmlNode.
		/// Existierende XML-Zusammensetzungen werden nicht mitgelesen, sondern aufgelöst.
		/// Diese Methode ist nur zu benutzen, wenn die Aktualität der XML-Daten garantiert ist.
		/// Daher sollte sich diese Methode stets auf Objekte beziehen, die lokal erzeugt wurden.</summary>
		public override void UpdateFromXml(System.Xml.XmlNode node)
		{
			base.UpdateFromXml(node);
			foreach (System.Xml.XmlNode childNode in node.ChildNodes)
			{
				var value = childNode.InnerText;
				var loidString = childNode.Attributes?["Loid"]?.Value;
				switch (childNode.Name)
				{
					case "Owner":
						// The owner is looked up by the element's Loid attribute, not by its text.
						// A missing or empty attribute sets Owner to null, and a malformed one
						// makes Guid.Parse throw FormatException. The assignment goes through the
						// Owner setter.
						Owner = !string.IsNullOrEmpty(loidString) ? Object.ObjectByValue<User>("Loid", Guid.Parse(loidString)) : null;
						continue;
					case "Sprachen":
						// The Sprachen element is skipped on read, because the list always comes
						// from the database. WriteXml output therefore does not restore Sprachen
						// when read back.
						continue;
				}
			}
		}

		/// <summary>Schreibt den Zustand dieses Objektes in den XmlWriter.
		/// XML-Zusammensetzungen werden nicht mitgeschrieben.</summary>
		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			// Reading Sprachen here loads the languages from the database if they are not cached
			// yet. They are written as an array copy of the current list.
			writer.WriteElement("Sprachen", Sprachen?.Select(x => x)?.ToArray());
		}

		/// <summary>Überträgt dieses Objekt in das dazugehörige Datentransferobjekt. 
		/// Datentransferobjekte sind dazu da, um dieses Objekt verschicken zu können.</summary>
		public DataObjects.VerwaltungVonSprachenCore ToDataObject()
		{
			var result = new DataObjects.VerwaltungVonSprachenCore
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey
			};
			// Only the owner's Loid is transferred; it is null when there is no owner or the owner
			// has no Loid.
			result.Owner = Owner?.Loid;
			// Languages without a Loid are left out, so the transfer list can be shorter than
			// Sprachen. For example, three languages with one lacking a Loid give two Guids.
			result.Sprachen = Sprachen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value)?.ToList();
			return result;
		}
		#endregion

		/// <summary>Name der Entität, um die es in diesem Objekt im Sinne der Geschäftslogik geht.
		/// Diese Eigenschaft überschreibt die Basismethode.</summary>
		public override string EntityName { get { return "Verwaltung von Sprachen (Core)"; } }

		/// <summary>Liefert alle Attributnamen der Klasse VerwaltungVonSprachenCore.
		/// Nur für interne Zwecke verwenden.</summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			// For example, the prefix "v" yields "v.[Id]", "v.[Loid]" and so on for all six
			// columns, joined by ToCommaSeparatedString. The bracket quoting applies to the column
			// name only, not to the prefix.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		/// <summary>Erzeugt ein neues VerwaltungVonSprachenCore-Objekt.</summary>
		public static VerwaltungVonSprachenCore NewObject()
		{
			return NewObject<VerwaltungVonSprachenCore>();
		}

		/// <summary>Liefert eine Zuordnung der vorhandenen VerwaltungVonSprachenCore-Objekte.</summary>
		/// <param name="inverseAttributeName">
		///Name einer assoziierten Eigenschaft in dem Objekt, aus dem heraus diese Methode aufgerufen wird.
		///Dieses Kriterium beschränkt die Objekte auf die mit derselben Assoziation.
		///</param>
		///<param name="inverseAttributeTarget">
		///Wert der indirekten Assoziation in dem Objekt, aus dem heraus diese Methode aufgerufen wird.
		///Dieses Kriterium beschränkt die Objekte auf die mit derselben Assoziation.
		///</param>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is null or not an Object gives a null Id, which is then passed to
			// ObjectsByValue as the value to match.
			int? value = (inverseAttributeTarget as Object)?.Id;
			// Objects without an Id are skipped. Each key is the object's ToString, a space and
			// the technical string of its Id. ToDictionary throws ArgumentException if two objects
			// produce the same key.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, value))
				.Where(x => x.Id.HasValue).ToDictionary(x => x.ToString() + " " + x.v_Id.ToTechnicalString(), x => x.Id.GetValueOrDefault());
		}

		/// <summary>Liefert alle vorhandenen VerwaltungVonSprachenCore-Objekte.
		/// Falls bereits Objekte bekannt sind werden diese replaziert,
		/// wenn sie nicht mehr unverändert sind.</summary>
		/// <param name="settings">Gibt die zu benutzende Datenbankverbindung vor.</param>
		public static IList<VerwaltungVonSprachenCore> AllObjects(DatabaseSettings settings=null)
		{
			return AllObjects<VerwaltungVonSprachenCore>(settings);
		}

		/// <summary>Liefert eine VerwaltungVonSprachenCore-Objekt. Falls das Objekt nicht in der
		/// Objektverwaltung bereits bekannt ist, wird es bei Existenz in der
		/// Datenbank geladen.</summary>
		/// <param name="id">Primärschlüssel des gesuchten Objekts.</param>
		/// <param name="settings">Gibt die zu benutzende Datenbankverbindung vor.</param>
		public static VerwaltungVonSprachenCore ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<VerwaltungVonSprachenCore>(id, settings);
		}

		/// <summary>Liefert eine VerwaltungVonSprachenCore-Objekt. Falls das Objekt nicht in der
		/// Objektverwaltung bereits bekannt ist, wird es bei Existenz in der
		/// Datenbank geladen.</summary>
		/// <param name="loid">LOID des gesuchten Objekts.</param>
		/// <param name="settings">Gibt die zu benutzende Datenbankverbindung vor.</param>
		public static VerwaltungVonSprachenCore ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<VerwaltungVonSprachenCore>(loid, settings);
		}

		/// <summary>Liefert das nutzerspeifische VerwaltungVonSprachenCore-Objekt.</summary>
		public static VerwaltungVonSprachenCore OwnObject()
		{
			return OwnObject<VerwaltungVonSprachenCore>();
		}


		/// <summary>Liefert alle VerwaltungVonSprachenCore-Objekte, 
		/// welche den angegebenen Wert in dem angegebenen Attribut besitzen.</summary>
		/// <param name="columnName">Name des zu prüfenden Attributs.</param>
		/// <param name="value">Wert dar Prüfung</param>
		public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
		}

		/// <summary>Liefert alle VerwaltungVonSprachenCore-Objekte, 
		/// welche den angegebenen Wert in dem angegebenen Attribut besitzen.</summary>
		/// <param name="columnName">Name des zu prüfenden Attributs.</param>
		/// <param name="value">Wert dar Prüfung</param>
		public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
		}

		/// <summary>Liefert alle VerwaltungVonSprachenCore-Objekte, 
		/// welche den angegebenen Wert in dem angegebenen Attribut besitzen.</summary>
		/// <param name="columnName">Name des zu prüfenden Attributs.</param>
		/// <param name="value">Wert dar Prüfung</param>
		public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
		}

		/// <summary>Liefert alle VerwaltungVonSprachenCore-Objekte, 
		/// welche den angegebenen Wert in dem angegebenen Attribut besitzen.</summary>
		/// <param name="columnName">Name des zu prüfenden Attributs.</param>
		/// <param name="value">Wert dar Prüfung</param>
		public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
		}

		/// <summary>Liefert alle VerwaltungVonSprachenCore-Objekte, 
		/// welche den angegebenen Wert in dem angegebenen Attribut besitzen.</summary>
		/// <param name="columnName">Name des zu prüfenden Attributs.</param>
		/// <param name="value">Wert dar Prüfung</param>
		public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
		}

		/// <summary>Liefert alle VerwaltungVonSprachenCore-Objekte, 
		/// welche den angegebenen Wert in dem angegebenen Attribut besitzen.</summary>
		/// <param name="columnName">Name des zu prüfenden Attributs.</param>
		/// <param name="value">Wert dar Prüfung</param>
		public static IList<VerwaltungVonSprachenCore> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<VerwaltungVonSprachenCore>(columnName, value);
		}

		/// <summary>Liefert Objekte der Klasse VerwaltungVonSprachenCore anhand 
		/// der angegebenen SQL-Kommandos.
		/// Die Klassen auf der SQL-Ebene entsprechen den jeweiligen Eigenschaften 
		/// der Intance-Objekte.</summary>
		public static IList<VerwaltungVonSprachenCore> ObjectsUsingSql(string sql, DatabaseSettings settings=null)
		{
			return ObjectsUsingSql<VerwaltungVonSprachenCore>(sql, settings);
		}

		/// <summary>Liefert ein Datenbankabfrage (SQL) nach den Objekten der Klasse VerwaltungVonSprachenCore,
		/// welche dem angegebenen Wert in dem angegebenen Attribut besitzen.
		/// Im DbCommand muss mindestens ein Parameter angegeben sein.</summary>
		/// <param name="columnName">Name des zu prüfenden Attributs.</param>
		/// <param name="value">Wert dar Prüfung</param>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string reaches LikeCondition as null.
			return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), new LikeCondition(columnName, value as string));
		}

		/// <summary>Liefert ein Datenbankabfrage (SQL) nach den Objekten der Klasse VerwaltungVonSprachenCore,
		/// welche dem angegebenen Wert in dem angegebenen Attribut besitzen.</summary>
		/// <param name="columnName">Name des zu prüfenden Attributs.</param>
		/// <param name="value">Wert dar Prüfung</param>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array. A null column stays null instead of
			// becoming an array holding null.
			return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns == null ? null : new[] {orderByColumns}, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(VerwaltungVonSprachenCore), condition, orderByColumns, tableNameInSql);
		}
	}
}
