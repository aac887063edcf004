using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Share.Objects.Objects
{
	/// <summary>
	/// Holds the table columns of a customer plus its single address composition. Loading, copying,
	/// saving, deleting and XML exchange all include that address.
	/// </summary>
	public abstract class KundeBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		#region Constructor

		/// <summary>
		/// Standardkonstruktor für die Initialisierung
		/// </summary>
		protected KundeBase() : base()
		{
			this.v_Anzeige = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Anzeige");
			this.v_Organisation = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.Share.Objects.Objects.Organisation>(this, "Organisation");
			this.v_Name = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Name");
			this.v_StraßeUndHausnummer = new de.ixvivia.Charis.Objects.Values.StringValue(this, "StraßeUndHausnummer");
			this.v_Ort = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Ort");
			this.v_Debitor = new de.ixvivia.Charis.Objects.Values.StringValue(this, "Debitor");
		}
		#endregion

		#region Properties

		/// <summary>DB-Column: Anzeige</summary>
		public string Anzeige
		{
			get { return this.v_Anzeige._Value; }
			set { lock(this) {
				this.v_Anzeige._Value = value;
			}}
		}
		public de.ixvivia.Charis.Objects.Values.StringValue v_Anzeige { get; }
		/// <summary>DB-Column: Organisation</summary>
		public Organisation Organisation
		{
			get { return this.v_Organisation._Value; }
			set { lock(this) {
				// Assigns only on a real change, so setting the same organisation again does not
				// register as an amendment.
				if (!object.Equals(this.v_Organisation._Value, value)) this.v_Organisation._Value = value;
 			}}
		}
		public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.Share.Objects.Objects.Organisation> v_Organisation { get; }
		/// <summary>DB-Column: Name</summary>
		public string Name
		{
			get { return this.v_Name._Value; }
			set { lock(this) {
				this.v_Name._Value = value;
			}}
		}
		public de.ixvivia.Charis.Objects.Values.StringValue v_Name { get; }
		/// <summary>DB-Column: StraßeUndHausnummer</summary>
		public string StraßeUndHausnummer
		{
			get { return this.v_StraßeUndHausnummer._Value; }
			set { lock(this) {
				this.v_StraßeUndHausnummer._Value = value;
			}}
		}
		public de.ixvivia.Charis.Objects.Values.StringValue v_StraßeUndHausnummer { get; }
		/// <summary>DB-Column: Ort</summary>
		public string Ort
		{
			get { return this.v_Ort._Value; }
			set { lock(this) {
				this.v_Ort._Value = value;
			}}
		}
		public de.ixvivia.Charis.Objects.Values.StringValue v_Ort { get; }
		/// <summary>DB-Column: Debitor</summary>
		public string Debitor
		{
			get { return this.v_Debitor._Value; }
			set { lock(this) {
				this.v_Debitor._Value = value;
			}}
		}
		public de.ixvivia.Charis.Objects.Values.StringValue v_Debitor { get; }
		public Anschrift Anschrift { get => v_Anschrift._Value; }
		public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.Share.Objects.Objects.Anschrift> v_Anschrift
		{
			get
			{
				// The wrapper is built once per instance. Later reads reuse it, so the lookup and
				// cleanup above happen only once.
				if (this.anschrift == null)
				{
					this.anschrift = new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.Share.Objects.Objects.Anschrift>(this, "Anschrift");
					// On the first access the address is looked up by this customer's Id, and
					// surplus rows for the same customer are deleted, so at most one address stays
					// linked. If none exists, a new composition tied through "Kunde" is created.
					var value = Anschrift.ObjectByValueDeleteOthers<de.ixvivia.Share.Objects.Objects.Anschrift>("Kunde", this.Id)
						?? this.NewComposition<de.ixvivia.Share.Objects.Objects.Anschrift>("Kunde");
					// The value is assigned quietly, so wiring up the address on the first access
					// does not mark the customer as amended.
					this.anschrift.AssignValueQuietly(value);
				}
				// Runs on every access, not just the first, so each read of Anschrift refreshes
				// the address from the database.
				this.anschrift._Value?.AssureUptoDate();
				
				return this.anschrift;
			}
		}
		protected de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<de.ixvivia.Share.Objects.Objects.Anschrift> anschrift = null;
		#endregion

		public override string DbTableName => "Kunde";

		#region Override Methods

		public override string ToString()
		{
			// Falls back to the base text while Name is null. Progress messages and duration logs
			// use this text.
			return (this.Name == null) ? base.ToString() : this.Name.ToString();
		}

		public int GetCompositionObjectsCount()
		{
			// One counts this customer itself. Reading Anschrift may create the address when none
			// exists yet.
			var result = 1;
			result += this.Anschrift.GetCompositionObjectsCount();
			return result;
		}

		public virtual void DeepCopyFrom(de.ixvivia.Share.Objects.Objects.Kunde source, ProgressObserver progressObserver = null)
		{
			// The progress message is raised before any copying, so the observer counts this
			// customer even if the copy fails.
			if(progressObserver != null) progressObserver.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// Quiet mode begins only after the base copy. It is stopped in finally, so an
			// exception while copying the address cannot leave the object quiet.
			this.StartQuietMode();
			try
			{
				// When source is null, every field, including Organisation, is set to null, and
				// the address is copied from null as well.
				this.Anzeige = source?.Anzeige;
				this.Organisation = source?.Organisation;
				this.Name = source?.Name;
				this.StraßeUndHausnummer = source?.StraßeUndHausnummer;
				this.Ort = source?.Ort;
				this.Debitor = source?.Debitor;
				CopyAnschriftFrom(source?.Anschrift, progressObserver);
			}
			finally
			{
				this.StopQuietMode();
			}
		}
		
		public void CopyAnschriftFrom(de.ixvivia.Share.Objects.Objects.Anschrift sourceComp, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
		{
			// The address is copied first and then re-pointed at this customer, because the copy
			// brings along the source's Kunde reference. It is written at once, outside the
			// customer's own save.
			this.Anschrift.DeepCopyFrom(sourceComp, progressObserver);
			this.Anschrift.Kunde = this as Kunde;
			this.Anschrift.WriteToDatabase(true);
		}
		
		/// <summary>
		/// Lädt alle Werte dieses Objektes sowie abhängige Objekte neu aus der Datenbank.
		/// </summary>
		public override void DeepLoad()
		{
			var start = DateTime.Now;
			base.DeepLoad();
			// Quiet mode stays on for the whole reload and is always switched off in finally, even
			// if a load throws. The duration is logged in either case.
			this.StartQuietMode();
			try
			{
				if (!this.Id.HasValue)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (!this.Loid.HasValue)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (!this.CreatedOn.HasValue)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (!this.UpdatedOn.HasValue)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (!this.SortKey.HasValue)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (this.Anzeige == null)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (this.Organisation == null)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (this.Name == null)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (this.StraßeUndHausnummer == null)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (this.Ort == null)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				if (this.Debitor == null)
					// Der Zugriff dient lediglich dem Laden.
					{ }
				// Loading the address also runs the lazy lookup, so an address may be created or
				// duplicates removed here.
				this.Anschrift.DeepLoad();
			}
			finally
			{
				this.StopQuietMode();
				Logging.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
		#endregion

			#region Events

			public override void OnAmended()
			{
				base.OnAmended();

			}
			public override bool IsAmended()
			{
				if (base.IsAmended()) return true;
				if (this.v_Anzeige.IsAmended()) return true;
				if (this.v_Organisation.IsAmended()) return true;
				if (this.v_Name.IsAmended()) return true;
				if (this.v_StraßeUndHausnummer.IsAmended()) return true;
				if (this.v_Ort.IsAmended()) return true;
				if (this.v_Debitor.IsAmended()) return true;
				// Reads the backing field rather than the Anschrift property. An address that was
				// never touched is not created or loaded just to ask whether it changed.
				if (this.anschrift?._Value?.IsAmended()==true) return true;
				return false;
			}
			#endregion

		#region Hilfsmethoden

		public override void ReinitValues()
		{
			base.ReinitValues();
			this.v_Anzeige.Reinit();
			this.v_Organisation.Reinit();
			this.v_Name.Reinit();
			this.v_StraßeUndHausnummer.Reinit();
			this.v_Ort.Reinit();
			this.v_Debitor.Reinit();
		}
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
			// Runs the lazy address lookup, so saving a customer can create and save a new
			// address.
			this.Anschrift?.WriteToDatabase();
		}
		
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			// Reading Anschrift here can create an address object just before it is deleted.
			this.Anschrift?.DeleteInDatabase();
		}
		
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}
		
		/// <summary>
		/// Initialisiert das Objekt mit Werten aus einer Datenbank-Tabelle; die
		/// Column-Definitionen sind den Spaltenbezeichner entsprechende Keys.
		///
		/// <code>Kunde x = Kunde.NewObject();
		/// x.UpdateFromDictionary(
		///  new Dictionary&lt;string, object&gt;() {
		///    { Kunde.Anzeige, "Anzeige" },
		///    { Kunde.Organisation, 000 },
		///    { Kunde.Name, "Name" },
		///    { Kunde.StraßeUndHausnummer, "StraßeUndHausnummer" },
		///    { Kunde.Ort, "Ort" },
		///    { Kunde.Debitor, "Debitor" }
		///  });</code>
		///
		/// <value>Die Infos aus der Datenbank (hier: eine Zeile der Tabelle Kunde)</value>
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Keys missing from the row leave the current value untouched, so a partial row
			// updates only the columns it contains.
			if (value.ContainsKey("Anzeige")) this.v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
			if (value.ContainsKey("Organisation")) this.v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			if (value.ContainsKey("Name")) this.v_Name.AssignValueQuietly(value["Name"], "Name");
			if (value.ContainsKey("StraßeUndHausnummer")) this.v_StraßeUndHausnummer.AssignValueQuietly(value["StraßeUndHausnummer"], "StraßeUndHausnummer");
			if (value.ContainsKey("Ort")) this.v_Ort.AssignValueQuietly(value["Ort"], "Ort");
			if (value.ContainsKey("Debitor")) this.v_Debitor.AssignValueQuietly(value["Debitor"], "Debitor");
		}
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// These column names must stay in step with the parameters added in
			// AddUpdateCommandParameters.
			this.AddUpdateAssignment(assignments, "Anzeige");
			this.AddUpdateAssignment(assignments, "Organisation");
			this.AddUpdateAssignment(assignments, "Name");
			this.AddUpdateAssignment(assignments, "StraßeUndHausnummer");
			this.AddUpdateAssignment(assignments, "Ort");
			this.AddUpdateAssignment(assignments, "Debitor");
		}
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			this.AddDbParameter(parameters, "Anzeige", this.Anzeige);
			// The reference is stored by its Id, not as an object. The column list must match the
			// assignments added in AddUpdateAssignments.
			this.AddDbParameter(parameters, "Organisation", this.v_Organisation.Id);
			this.AddDbParameter(parameters, "Name", this.Name);
			this.AddDbParameter(parameters, "StraßeUndHausnummer", this.StraßeUndHausnummer);
			this.AddDbParameter(parameters, "Ort", this.Ort);
			this.AddDbParameter(parameters, "Debitor", this.Debitor);
		}
		
		/// <summary>
		/// Initialisiert das Objekt mit Werten aus einem XML-Knoten;
		/// die Struktur der Knoten ist den Elementen der Schema-Definition entsprechende
		/// Tags:
		///
		/// <code>&lt;Attribut&gt;Wert&lt;/Attribut&gt;
		/// &lt;Objektreferenz Loid=&quot;andere loid&quot;&gt;ggf. Bezeichnung&lt;/Objektreferenz&gt;
		/// &lt;Komposition&gt;
		///     eingelagerte Objekte
		/// &lt;/Komposition&gt;</code>
		///
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			foreach (XmlNode subNode in node.ChildNodes)
			{
				var textContent = subNode.InnerText;
				var loid = subNode.Attributes?["Loid"]?.Value;
				// Elements with other names are ignored, so unknown tags in the import leave their
				// values unchanged.
				switch (subNode.Name)
				{
					case "Anzeige":
						this.Anzeige = textContent;
						break;
					case "Organisation":
						// Without a Loid attribute the reference is cleared. With one, lookup by
						// Loid comes first and lookup by display text is the fallback. A malformed
						// Loid makes Guid.Parse throw a FormatException.
						this.Organisation = !String.IsNullOrEmpty(loid)
							? Organisation.ObjectByValue<de.ixvivia.Share.Objects.Objects.Organisation>("Loid", System.Guid.Parse(loid)) ?? Organisation.ObjectByValue<de.ixvivia.Share.Objects.Objects.Organisation>("Anzeige", textContent)
							: null;
						break;
					case "Name":
						this.Name = textContent;
						break;
					case "StraßeUndHausnummer":
						this.StraßeUndHausnummer = textContent;
						break;
					case "Ort":
						this.Ort = textContent;
						break;
					case "Debitor":
						this.Debitor = textContent;
						break;
					case "Anschrift":
						foreach (XmlNode childNode in subNode.ChildNodes)
						{
							// Every child element is merged into the same existing address for
							// this customer, when one exists. With several children the last one
							// wins, and each is saved immediately.
							Anschrift sub = de.ixvivia.Share.Objects.Objects.Anschrift.ObjectByValue<de.ixvivia.Share.Objects.Objects.Anschrift>("Kunde", this.Id)
								?? this.NewComposition<de.ixvivia.Share.Objects.Objects.Anschrift>("Kunde");
							sub.UpdateFromXml(childNode);
							sub.Kunde = this as Kunde;
							sub.WriteToDatabase(true);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Schreibt diesen Eintrag in den XmlWriter
		/// </summary>
		/// <param name="writer"></param>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Anzeige", this.Anzeige);
			writer.WriteElement("Organisation", this.Organisation);
			writer.WriteElement("Name", this.Name);
			writer.WriteElement("StraßeUndHausnummer", this.StraßeUndHausnummer);
			writer.WriteElement("Ort", this.Ort);
			writer.WriteElement("Debitor", this.Debitor);
			writer.IncludeElement("Anschrift", this.Anschrift);
		}
		#endregion

		public override string EntityName => "Kunde";

		#region New Object Creation
		public static new Kunde NewObject()
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.NewObject<de.ixvivia.Share.Objects.Objects.Kunde>();
		}
		
		public static new IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// When the target is not an Object or has no Id, the filter uses a null Id.
			int? inverseAttributeId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			// Objects without an Id are skipped. The key is the ToString text plus the technical
			// Id. ToDictionary throws an ArgumentException if two objects produce the same key.
			return ((string.IsNullOrEmpty(inverseAttributeName)
				? de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<Kunde>()
				: de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Kunde>(inverseAttributeName, inverseAttributeId))
				.Where(x => x.Id.HasValue).ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id.Value));
		}

		public static new IList<Kunde> AllObjects(DatabaseSettings settings = null)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<de.ixvivia.Share.Objects.Objects.Kunde>(settings);
		}

		public static new Kunde ObjectById(int? id, DatabaseSettings settings = null)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectById<de.ixvivia.Share.Objects.Objects.Kunde>(id, settings);
		}

		public static new Kunde ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectByLoid<de.ixvivia.Share.Objects.Objects.Kunde>(loid, settings);
		}

		public static new Kunde OwnObject()
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.OwnObject<de.ixvivia.Share.Objects.Objects.Kunde>();
		}

		/// <summary>
		/// Lädt eine Liste von Objekten anhand eines Wertekriteriums
		/// </summary>
		/// <param name="columnName">Name der DB-Spalte, nach deren Wert geschaut werden soll</param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static new IList<Kunde> ObjectsByValue(string columnName, bool? value)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<de.ixvivia.Share.Objects.Objects.Kunde>(columnName, value);
		}

		/// <summary>
		/// Lädt eine Liste von Objekten anhand eines Wertekriteriums
		/// </summary>
		/// <param name="columnName">Name der DB-Spalte, nach deren Wert geschaut werden soll</param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static new IList<Kunde> ObjectsByValue(string columnName, Guid? value)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<de.ixvivia.Share.Objects.Objects.Kunde>(columnName, value);
		}

		/// <summary>
		/// Lädt eine Liste von Objekten anhand eines Wertekriteriums
		/// </summary>
		/// <param name="columnName">Name der DB-Spalte, nach deren Wert geschaut werden soll</param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static new IList<Kunde> ObjectsByValue(string columnName, DateTime? value)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<de.ixvivia.Share.Objects.Objects.Kunde>(columnName, value);
		}

		/// <summary>
		/// Lädt eine Liste von Objekten anhand eines Wertekriteriums
		/// </summary>
		/// <param name="columnName">Name der DB-Spalte, nach deren Wert geschaut werden soll</param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static new IList<Kunde> ObjectsByValue(string columnName, int? value)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<de.ixvivia.Share.Objects.Objects.Kunde>(columnName, value);
		}

		/// <summary>
		/// Lädt eine Liste von Objekten anhand eines Wertekriteriums
		/// </summary>
		/// <param name="columnName">Name der DB-Spalte, nach deren Wert geschaut werden soll</param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static new IList<Kunde> ObjectsByValue(string columnName, decimal? value)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<de.ixvivia.Share.Objects.Objects.Kunde>(columnName, value);
		}

		/// <summary>
		/// Lädt eine Liste von Objekten anhand eines Wertekriteriums
		/// </summary>
		/// <param name="columnName">Name der DB-Spalte, nach deren Wert geschaut werden soll</param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static new IList<Kunde> ObjectsByValue(string columnName, string value)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<de.ixvivia.Share.Objects.Objects.Kunde>(columnName, value);
		}
		public static new IList<Kunde> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<de.ixvivia.Share.Objects.Objects.Kunde>(sql, settings);
		}
		/// <summary>
		/// Liefert Sql-String um einen Wert (LIKE) in einer definierten Tabelle zu finden
		/// </summary>
		/// <param name="columnName">Name der zu durchsuchenden Spalte</param>
		/// <param name="value">Suchwert</param>
		/// <returns>Sql-String</returns>
		public static new string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string reaches the condition as null.
			return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kunde), new de.ixvivia.Charis.Objects.SqlHelper.LikeCondition(columnName, value as string));
		}
		/// <summary>
		/// Liefert Sql-String um einen Wert in einer definierten Tabelle zu finden
		/// </summary>
		/// <param name="columnName">Name der zu durchsuchenden Spalte</param>
		/// <param name="value">Suchwert</param>
		/// <returns>Sql-String</returns>
		public static new string BuildSelectStatement(string columnName, object value)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kunde), new de.ixvivia.Charis.Objects.SqlHelper.EqualCondition(
				new de.ixvivia.Charis.Objects.SqlHelper.EqualColumn(columnName), value));
		}

		public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kunde), condition);
		}

		public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns);
		}

		public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array, and a null order stays
			// null.
			return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns == null ? null : new []{orderByColumns}, name);
		}

		public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns);
		}

		public static new string BuildSelectStatement(de.ixvivia.Charis.Objects.SqlHelper.SqlCondition condition, IList<de.ixvivia.Charis.Objects.SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return de.ixvivia.Charis.Objects.Abstract.Object.BuildSelectStatement(typeof(Kunde), condition, orderByColumns, tableNameInSql);
		}
		#endregion

		/// <summary>DB-Tabellenname</summary>
		public static readonly string TableName = "Kunde";

		/// <summary>Spalten der Tabelle (Übertragungswerte)</summary>
		public static readonly string[] ColumnNames = new string[]{
		"Id",
		"Loid",
		"CreatedOn",
		"UpdatedOn",
		"SortKey",
		"Anzeige",
		"Organisation",
		"Name",
		"StraßeUndHausnummer",
		"Ort",
		"Debitor",
		};


		/// <summary>Spaltenname (bei nativen Objekten identisch zu den Spaltennamen der Tabelle)</summary>
		public static readonly string[] AllColumnNames = new string[]{
		"Id",
		"Loid",
		"CreatedOn",
		"UpdatedOn",
		"SortKey",
		"Anzeige",
		"Organisation",
		"Name",
		"StraßeUndHausnummer",
		"Ort",
		"Debitor",
		};


		/// <summary>Namen der Eigenschaften von Kompositionen</summary>
		public static readonly string[] CompositionPropertyNames = new string[]{
			"Anschrift"};


		/// <summary>DB-Spalte (alternativer Primärschlüssel)</summary>
		public static readonly string IdentifyingAttributeName = "Name";

	} // public class KundeBase

	public class Kunde : KundeBase, IKunde
	{
		public void UpdateStraßeUndHausnummer()
		{
			// Null when no address is present, which clears the stored street.
			this.StraßeUndHausnummer = this.Anschrift?.StraßeUndHausnummer;
		}
		
		public void UpdateOrt()
		{
			// Null when no address is present, which clears the stored town.
			this.Ort = this.Anschrift?.Ort;
		}
		
		/// <summary>
		/// Both the label and the organisation's name follow the customer name. The parameters are
		/// not read; the current property values are used.
		/// </summary>
		public void NameChanged(string previousValue, string newValue)
		{
			updateAnzeige();
			this.Organisation?.UpdateName(Name);
		}
		
		public void DebitorChanged(string previousValue, string newValue)
		{
			updateAnzeige();
		}

		/// <summary>
		/// Rebuilds the display label from Name and Debitor. Name "Meier" with Debitor "1042" gives
		/// "Meier (1042)". With a blank or whitespace Debitor the label is just "Meier", and with
		/// Name also null it is "". With a null Name and Debitor "7" the label is " (7)", because a
		/// null string concatenates as empty.
		/// </summary>
		private void updateAnzeige()
		{
			Anzeige = string.IsNullOrWhiteSpace(Debitor)
				? Name ?? "" :
				Name + " (" + Debitor + ")";
		}
	}
} // namespace de.ixvivia.Share.Objects.Objects
