/*
 * Abstract persistent base for a user's personal settings, kept in one table with an Owner
 * reference to a User and a composition list of host-dependent settings linked back by the column
 * PersönlicheEinstellungenSolutionManager. Owner travels through a ReferenceByIdValue holder that
 * the amend check, reinit, persistent-value loading, update SQL and XML code all go through.
 * BesitzerAnzeige and the composition list are loaded lazily into fields that RefreshDynamicValues
 * clears. Deep copy, deep load, delete and XML import all recurse into the compositions. Static
 * helpers wrap the generic lookups of the Charis base object for this type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects;
using Humanizer;

using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Objects;


namespace de.ixvivia.SolutionManager.Objects.Objects
{
	public abstract class PersönlicheEinstellungenSolutionManagerBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		public static readonly string TableName = "PersönlicheEinstellungenSolutionManager";
		/// <summary>
		/// ColumnNames and AllColumnNames hold the same six columns; GetColumnNamesAsString builds
		/// select lists from ColumnNames.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };

		public static readonly string[] CompositionPropertyNames = { "HostAbhängigeEinstellungen" };
		public static readonly string IdentifyingAttributeName	= "";


		public override string DbTableName {
			get
			{ 
				return "PersönlicheEinstellungenSolutionManager";
			}
		}


		#region Allgemeine Objektmethoden

		/// <summary>
		/// Only the attribute name HostAbhängigeEinstellungen yields a new object, a composition
		/// linked through the PersönlicheEinstellungenSolutionManager attribute; any other name
		/// gives null.
		/// </summary>
		public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			if (attributeName=="HostAbhängigeEinstellungen") {
				return NewComposition<HostAbhängigeEinstellungenSolutionManager>("PersönlicheEinstellungenSolutionManager");
			}
			return null;
		}
		#endregion
		protected PersönlicheEinstellungenSolutionManagerBase() : base()
		{
			// Every Owner read, write, amend check and SQL parameter goes through this holder, so
			// it must exist before any of them runs.
			v_Owner=new de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User>(this, "Owner", false);

		}

		 #region Referenzen
		public User Owner {
			get
			{ 
				return v_Owner._Value;
			}
			set
            {
                // Assigns only when the user differs, so setting the same owner again leaves the
                // holder untouched.
                if (!Object.Equals(v_Owner._Value, value))
                {
                    v_Owner._Value = value;
                }
            }
		}

		public de.ixvivia.Charis.Objects.Values.ReferenceByIdValue<User> v_Owner { get; }
		#endregion

        #region Dynamische Attribute


		protected string besitzerAnzeige;
		public string BesitzerAnzeige 
		{
			get
			{ 
				// Cached after the first call; if GetBesitzerAnzeige returns null, it is called
				// again on every read.
				if (besitzerAnzeige!=null) {
					return besitzerAnzeige;
				}
				besitzerAnzeige = GetBesitzerAnzeige();
				return besitzerAnzeige;
			}
		}
		public abstract string GetBesitzerAnzeige();

		/// <summary>Virtuelles dynamisches Attribut HostAbhängigeEinstellungen. Die HostAbhängigeEinstellungen aus denen der PersönlicheEinstellungenSolutionManager besteht. 
		/// </summary>
		protected IList<HostAbhängigeEinstellungenSolutionManager> hostAbhängigeEinstellungen;
		/// <summary>Die HostAbhängigeEinstellungen aus denen der PersönlicheEinstellungenSolutionManager besteht. 
		/// </summary>
		public IList<HostAbhängigeEinstellungenSolutionManager> HostAbhängigeEinstellungen
		{
			get
			{
				if (hostAbhängigeEinstellungen==null) 
				{
					// Loads the children whose PersönlicheEinstellungenSolutionManager column
					// equals this object's Id. The list stays cached until RefreshDynamicValues
					// clears it, so rows added elsewhere are not seen before then.
					hostAbhängigeEinstellungen = ObjectsByValue<HostAbhängigeEinstellungenSolutionManager>("PersönlicheEinstellungenSolutionManager", this.Id, DbSettings); 

				}
				return hostAbhängigeEinstellungen;
			}
		}
		#endregion


		/// <summary>
		/// These five actions only forward to the administration interface on the row named
		/// HostAbhängigeEinstellungen and return null.
		/// </summary>
		public virtual string HostAbhängigeEinstellungenSolutionManagerAusHostAbhängigeEinstellungenÖffnen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin) {
			admin.ActivateSelectedRow("HostAbhängigeEinstellungen");
			return null;
		}
		public virtual string HostAbhängigeEinstellungenSolutionManagerInHostAbhängigeEinstellungenAnlegen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin) {
			admin.AddRow("HostAbhängigeEinstellungen", true);
			return null;
		}
		public virtual string HostAbhängigeEinstellungenSolutionManagerAusHostAbhängigeEinstellungenLöschen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin) {
			admin.DeleteSelectedRow("HostAbhängigeEinstellungen");
			return null;
		}

		public virtual string HostAbhängigeEinstellungenSolutionManagerAusHostAbhängigeEinstellungenNachOben(de.ixvivia.Charis.Interfaces.IObjectAdministration admin) {
			admin.MoveUpSelectedRow("HostAbhängigeEinstellungen");
			return null;
		}

		public virtual string HostAbhängigeEinstellungenSolutionManagerAusHostAbhängigeEinstellungenNachUnten(de.ixvivia.Charis.Interfaces.IObjectAdministration admin) {
			admin.MoveDownSelectedRow("HostAbhängigeEinstellungen");
			return null;
		}
		#region Laden

        public abstract string PersönlicheEinstellungenSicherstellen(de.ixvivia.Charis.Interfaces.IObjectAdministration admin);

		#endregion


        #region Kopieren und Löschen
		public int GetCompositionObjectsCount()
		{
			// zählt die abhängigen Objekte zum Objekt
			int n = 1;
			// Counts this object as one and adds each child's own count; for example, two children
			// that each count 1 give 3.
			n+= HostAbhängigeEinstellungen?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;

			return n;

		}
		
		/// <summary>
		/// If source is null, Owner becomes null and every existing child is deleted with none
		/// copied in its place.
		/// </summary>
		public virtual void DeepCopyFrom(PersönlicheEinstellungenSolutionManager source, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null)
		{

			// Reports progress before any copying, so the observer counts this object ahead of its
			// children, which report in their own DeepCopyFrom.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());	

			base.DeepCopyFrom(source);

			// Quiet mode is ended in the finally block, so an exception during the copy cannot
			// leave it switched on.
			StartQuietMode();
			try
			{
				this.Owner=source?.Owner;

				// Existing children are deleted before the source's are copied, so the result
				// holds only copies of the source's children and none of the old ones.
				DeleteAllHostAbhängigeEinstellungen();
				CopyHostAbhängigeEinstellungenFrom(source?.HostAbhängigeEinstellungen, progressObserver);

			}
			finally
			{
				StopQuietMode();
			}
		}
		
		/// <summary>
		/// Deletes each child in the database but does not clear the cached list field.
		/// </summary>
		public void DeleteAllHostAbhängigeEinstellungen() {
			if (HostAbhängigeEinstellungen==null) { return; }
			foreach (HostAbhängigeEinstellungenSolutionManager comp in HostAbhängigeEinstellungen)
			{
				comp.DeleteInDatabase();
			}
		}
		
		public void CopyHostAbhängigeEinstellungenFrom(IList<HostAbhängigeEinstellungenSolutionManager> sourceComps, de.ixvivia.Charis.Tools.ProgressObserver progressObserver = null) {
			if (sourceComps==null) { return;}

			foreach (HostAbhängigeEinstellungenSolutionManager comp in sourceComps)
			{
				// Each source child gets a fresh composition that is filled by deep copy and then
				// saved with WriteToDatabase(true).
				HostAbhängigeEinstellungenSolutionManager copy = NewComposition<HostAbhängigeEinstellungenSolutionManager>("PersönlicheEinstellungenSolutionManager");
				copy.DeepCopyFrom(comp, progressObserver);
				// The parent is set after DeepCopyFrom, so whatever the copy assigned there, the
				// new child ends up pointing at this object.
				copy.PersönlicheEinstellungenSolutionManager=this as PersönlicheEinstellungenSolutionManager;
				copy.WriteToDatabase(true);
			}

		}


		public override void DeepLoad()
		{
			// Taken before the base load so the logged duration covers the whole recursive load.
			DateTime startTime = DateTime.Now;

			base.DeepLoad();

			StartQuietMode();
			try
			{

				// Attribute in diesem Objekt holen
				_ = this.Id;
				_ = this.Loid;
				_ = this.CreatedOn;
				_ = this.UpdatedOn;
				_ = this.SortKey;

				_ = this.Owner;

				// Recurses into every child, so one call loads the whole composition tree.
				foreach (HostAbhängigeEinstellungenSolutionManager comp in this.HostAbhängigeEinstellungen)
				{
					comp.DeepLoad();
				}



			}
			finally
			{
				StopQuietMode();
				// The duration is logged in the finally block, so it is written even when loading
				// throws.
				System.Reflection.MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
				if (currentMethod != null) {
					de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(currentMethod, startTime, this.ToString());
				}
			}

		}
		#endregion


		#region Änderung des Objekts

		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Amended if the base reports a change or the Owner holder does; the composition list is
		/// not checked here.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) {
				return true;
			}
			if (this.v_Owner.IsAmended()) {
				return true;
			}
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			// Resets the Owner holder along with the base values.
			this.v_Owner.Reinit();
		}


		#endregion

			/// <summary>
		/// Löscht alle Attribute, die mit dem Transient-Flag versehen sind
		/// </summary>

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		/// <summary>
		/// Schreibt alle Zuweisungen in den Parameter Liste, die für einwertige (z.B. 1:n) Beziehungen notwendig sind.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}
		
		
		/// <summary>
		/// Löscht alle einekten Objekte dieses Objekts (z.B. Bestellpositionen).
		/// die referenzierenen Objekte müssen FindReferenced == null sein
		/// </summary>
		protected override void DeleteCompositions()
		{
			// Children are deleted after the base's own compositions, using the cached or freshly
			// loaded list.
			base.DeleteCompositions();
			
			if (HostAbhängigeEinstellungen!=null) {
				foreach (HostAbhängigeEinstellungenSolutionManager comp in HostAbhängigeEinstellungen)
				{
					comp.DeleteInDatabase();
				}
			}			
		}

		
		/// <summary>
		/// Setzt alle dnymischen Objekte zurück, damit vor dem Speichern nach Änderungen erzwungen die aktuelle Datenbasis zugrunde gelegt wird.
		/// </summary>
		
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Clearing both fields makes the next read call GetBesitzerAnzeige and reload the
			// children from the database.
			besitzerAnzeige=null;
			hostAbhängigeEinstellungen=null;

		}
		
		
		/// <summary>
		/// Aktualisiert die Attribute des Objekts aus den übergebenen persistenten Werten
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(System.Collections.Generic.IDictionary<string,object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Owner is only touched when the dictionary holds that key, so a partial value set
			// keeps the current owner.
			if (value.ContainsKey("Owner")) {
				// Assigned quietly, taking the raw persisted value as it comes from the
				// dictionary.
				this.v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			}
		}
		
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);

			// Adds the Owner column assignment; it must pair with the parameter of the same name
			// added in AddUpdateCommandParameters.
			AddUpdateAssignment(assignments, "Owner");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Stores the referenced user's Id, not the object, as the Owner column value.
			AddDbParameter(parameters, "Owner", this.v_Owner.Id);
		}

		
		#region XmlSchnittstelle
		public override void UpdateFromXml(System.Xml.XmlNode node)
		{			StartQuietMode();
			try {
				base.UpdateFromXml(node);
				
				foreach (System.Xml.XmlNode childNode in node.ChildNodes) {
					string value = childNode.InnerText;
					string loid = childNode.Attributes?["Loid"]?.Value;

					switch (childNode.Name) {
						case "Loid":
							if (!String.IsNullOrEmpty(value)) {
								// A Loid element with text replaces the object's Loid and writes
								// it at once; new Guid throws on text that is not a GUID.
								this.Loid = new Guid(value);
								UpdateObjectInDatabase();
							}
						break;
						case "Owner":
							// The owner is found by the element's Loid attribute, not by its inner
							// text; a missing attribute sets Owner to null.
							this.Owner= String.IsNullOrEmpty(loid) ? null : ObjectByValue<User>("Loid", System.Guid.Parse(loid), (DatabaseSettings) null);
						break;
						case "HostAbhängigeEinstellungen":
							// Liste mit den zu löschenden Objekten aufbauen
							UpdateObjectInDatabase();
							// Starts with all current children; each one that the XML names is
							// taken out, so whatever is left at the end gets deleted.
							List<de.ixvivia.Charis.Objects.Abstract.Object> removeList = HostAbhängigeEinstellungen.Cast<de.ixvivia.Charis.Objects.Abstract.Object>().ToList();
							foreach (XmlNode childChildNode in childNode.ChildNodes) {

								string loidValue = childChildNode.GetChildNodeValue("Loid");
								string asString = childChildNode.GetChildNodeValue("AsString");

								// find or create the element to be updated
								HostAbhängigeEinstellungenSolutionManager comp = (String.IsNullOrEmpty(loidValue) ? null : CompositionByValue<HostAbhängigeEinstellungenSolutionManager>("PersönlicheEinstellungenSolutionManager","Loid", System.Guid.Parse(loidValue), (DatabaseSettings) null)) ?? NewComposition<HostAbhängigeEinstellungenSolutionManager>("PersönlicheEinstellungenSolutionManager");

								// This relies on the found object comparing equal to the one in
								// the list; an object not matched that way stays in the list and
								// is deleted below.
								removeList.Remove(comp);

								comp.UpdateFromXml(childChildNode);

								comp.PersönlicheEinstellungenSolutionManager=this as PersönlicheEinstellungenSolutionManager;
								comp.UpdateObjectInDatabase();

							}
							// For example, with children A and B and XML naming A and a new C, A
							// is updated, C is created and B is deleted.
							foreach (de.ixvivia.Charis.Objects.Abstract.Object elemToDelete in removeList) {
								elemToDelete.DeleteInDatabase();
							}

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
		/// Schreibt eine XMLRepräsentation des Objekts mit da.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{

			base.WriteXml(writer);

			// Writes Owner, the display text and the children after the base element content.
			writer.WriteElement("Owner", this.Owner);
			writer.WriteElement("BesitzerAnzeige", this.BesitzerAnzeige);
			// Select(x => x) before ToArray leaves a null list as null, since the null-conditional
			// skips the whole chain.
			writer.IncludeElement("HostAbhängigeEinstellungen", HostAbhängigeEinstellungen?.Select(x=>x).ToArray());

		}
		#endregion
		

		/// <summary>
		/// The light form carries Owner as its Loid and the display text, but no list of children.
		/// </summary>
		public de.ixvivia.SolutionManager.Objects.DataObjects.PersönlicheEinstellungenSolutionManager ToLightWeightDataObject() {
			return new de.ixvivia.SolutionManager.Objects.DataObjects.PersönlicheEinstellungenSolutionManager() {
					Id = this.Id,
					Loid = this.Loid,
					CreatedOn = this.CreatedOn,
					UpdatedOn = this.UpdatedOn,
					SortKey = this.SortKey,
				
					Owner = this.Owner?.Loid,
					BesitzerAnzeige = this.BesitzerAnzeige,
				
			};
		}

		public de.ixvivia.SolutionManager.Objects.DataObjects.PersönlicheEinstellungenSolutionManager ToDataObject() {
			var result = new de.ixvivia.SolutionManager.Objects.DataObjects.PersönlicheEinstellungenSolutionManager() {
					Id = this.Id,
					Loid = this.Loid,
					CreatedOn = this.CreatedOn,
					UpdatedOn = this.UpdatedOn,
					SortKey = this.SortKey,
				
					Owner = this.Owner?.Loid,
					BesitzerAnzeige = this.BesitzerAnzeige,
				
			};
			// Only children that have a Loid are listed, as Loids; children without one are left
			// out.
			result.HostAbhängigeEinstellungen = HostAbhängigeEinstellungen?.Where(x=>x.Loid.HasValue)
				.Select(x=>x.Loid.Value).ToList();

			return result;
		}

		/// <summary>
		/// Takes Loid, CreatedOn, UpdatedOn and the owner looked up by Loid; Id, SortKey and the
		/// children are not taken over.
		/// </summary>
		public void UpdateFromDataObject(de.ixvivia.SolutionManager.Objects.DataObjects.PersönlicheEinstellungenSolutionManager from) { // LWDO
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			this.Owner = ObjectByLoid<User>(from.Owner, (DatabaseSettings) null);
			
		}



		public override string EntityName { get { return "Persönliche Einstellungen SolutionManager"; } }


		#region Static

		public static string GetColumnNamesAsString(string prefix)
		{
			// Prefixes and brackets each column, for example prefix x gives x.[Id], x.[Loid] and
			// so on, joined by ToCommaSeparatedString.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		
		
		public static PersönlicheEinstellungenSolutionManager NewObject() {
			return NewObject<PersönlicheEinstellungenSolutionManager>();
		}
		
		/// <summary>
		/// Liefert ein Dictionary mit allen vorhandenen Objekt als Schlüsselwert und dem zugehörigen Schlüssel.
		/// Ideal für DropDown-Menüs.
		/// Der Schlüssel-Wert kann auch mit inverseAttributeName und _inverseAttributeTarget gefiltert werden.
		/// Die folgende Abfrage würde alle PersönlicheEinstellungenSolutionManager zurückliefern, die Mitglied mit der Id 2 sind:
		/// var dic = PersönlicheEinstellungenSolutionManager.KeyIdMap("Customer", 2);
		/// </summary>
		/// <param name="inverseAttributeName">Das optionale Attribut, über dessen zugewiesenem Zielobjekt die Anfrage gefiltert werden soll. Es muss sich um eine einwertige Referenz handeln.</param>
		/// <param name="inverseAttributeTarget">Das Referenzobjekt über dessen inverses Attribut die Anfrage gefiltert werden soll. Das inverseAttribute muss auf das Referenzobjekt verweisen</param>
		/// <returns></returns>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, System.Object inverseAttributeTarget = null) {
			// A target that is not a Charis object, or has no Id, gives a null Id to filter by.
			int? inverseId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			// With no attribute name all objects are listed, otherwise those referring to the
			// target. Objects without an Id are skipped, and ToDictionary throws if two objects
			// produce the same key.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseId))
				.Where(x => x.Id.HasValue).ToDictionary(x => x.ToString() + " " + x.v_Id.ToTechnicalString(), x => x.Id ?? 0);
		}



		public static IList<PersönlicheEinstellungenSolutionManager> AllObjects(de.ixvivia.Charis.Conf.DatabaseSettings settings = null) {
			return AllObjects<PersönlicheEinstellungenSolutionManager>(settings);
		}

		public static IList<PersönlicheEinstellungenSolutionManager> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most 10 rows ordered by UpdatedOn and then Id, both ascending. The joins
			// and conditions are inserted as given, and the 1=1 lets additionalConditions start
			// with and. The knownUpTo pair is handed to GetKnownUpToSqlCondition for alias x.
			return ObjectsUsingSql<PersönlicheEinstellungenSolutionManager>(
			$"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");
		}

		public static PersönlicheEinstellungenSolutionManager ObjectById(int? id, de.ixvivia.Charis.Conf.DatabaseSettings settings = null) {
			return ObjectById<PersönlicheEinstellungenSolutionManager>(id, settings);
		}


		public static PersönlicheEinstellungenSolutionManager ObjectByLoid(System.Guid? loid, de.ixvivia.Charis.Conf.DatabaseSettings settings = null) {
			return ObjectByLoid<PersönlicheEinstellungenSolutionManager>(loid, settings);
		}


		/// <summary>
		/// Passes null to the generic OwnObject; which object that resolves to is decided by the
		/// base.
		/// </summary>
		public static PersönlicheEinstellungenSolutionManager OwnObject() {
			return OwnObject<PersönlicheEinstellungenSolutionManager>(null);
		}


		/// <summary>
		/// Each of these ObjectsByValue overloads passes null settings, leaving the database choice
		/// to the generic lookup.
		/// </summary>
		public static IList<PersönlicheEinstellungenSolutionManager> ObjectsByValue(string columnName, bool? value) {
			return ObjectsByValue<PersönlicheEinstellungenSolutionManager>(columnName, value, null);
		}
		public static IList<PersönlicheEinstellungenSolutionManager> ObjectsByValue(string columnName, Guid? value) {
			return ObjectsByValue<PersönlicheEinstellungenSolutionManager>(columnName, value, null);
		}
		public static IList<PersönlicheEinstellungenSolutionManager> ObjectsByValue(string columnName, DateTime? value) {
			return ObjectsByValue<PersönlicheEinstellungenSolutionManager>(columnName, value, null);
		}
		public static IList<PersönlicheEinstellungenSolutionManager> ObjectsByValue(string columnName, int? value) {
			return ObjectsByValue<PersönlicheEinstellungenSolutionManager>(columnName, value, null);
		}
		public static IList<PersönlicheEinstellungenSolutionManager> ObjectsByValue(string columnName, decimal? value) {
			return ObjectsByValue<PersönlicheEinstellungenSolutionManager>(columnName, value, null);
		}
		public static IList<PersönlicheEinstellungenSolutionManager> ObjectsByValue(string columnName, string value) {
			return ObjectsByValue<PersönlicheEinstellungenSolutionManager>(columnName, value, null);
		}

		public static IList<PersönlicheEinstellungenSolutionManager> ObjectsUsingSql(string sql, de.ixvivia.Charis.Conf.DatabaseSettings settings = null) {
			return ObjectsUsingSql<PersönlicheEinstellungenSolutionManager>(sql, settings);
		}



		public static string BuildSelectStatementUsingLike(string columnName, System.Object value)
		{
			// A value that is not a string becomes null in the like condition.
			return BuildSelectStatement(typeof(PersönlicheEinstellungenSolutionManager), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, System.Object value)
		{
			return BuildSelectStatement(typeof(PersönlicheEinstellungenSolutionManager), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(PersönlicheEinstellungenSolutionManager),condition);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(PersönlicheEinstellungenSolutionManager), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in an array; null stays null, so no order is given.
			return BuildSelectStatement(typeof(PersönlicheEinstellungenSolutionManager), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(PersönlicheEinstellungenSolutionManager), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(PersönlicheEinstellungenSolutionManager), condition, orderByColumns, tableNameInSql);
		}



		#endregion


	}



}
