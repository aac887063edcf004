using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.Share.Objects.Objects;
using de.ixvivia.Share.Objects.Names;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using MimeKit;
using System.Text.Json;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using FormViews = de.ixvivia.Share.Objects.Names.FormViews;
using Attributes = de.ixvivia.Share.Objects.Names.Attributes;

namespace de.ixvivia.Share.Objects.Objects
{
	public abstract class VerwaltungVonDatenmigrationsaufgabenBase: Object
	{
		protected VerwaltungVonDatenmigrationsaufgabenBase()
		{
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
			// Unlike Owner, this reference is transient, with its last flag set. It is not stored
			// in a column.
			v_SelektiertesDatenmigrationsaufgabe = new ReferenceByIdValue<DataMigrationTask>(this, "SelektiertesDatenmigrationsaufgabe", false, true);
		}

		#region Attribute Owner

		public ReferenceByIdValue<User> v_Owner { get; }

		/// <summary>
		/// Verwaltung von Datenmigrationsaufgaben.Owner
		/// </summary>
		public User Owner
		{
			get
			{
				return v_Owner._Value;
			}
			set
			{
				// Assigning an equal object leaves the value holder untouched.
				if (!Equals(v_Owner._Value, value))
				{
					v_Owner._Value = value;
				}
			}
		}	
		#endregion

		#region Attribute Datenmigrationsaufgaben

		protected IList<DataMigrationTask> datenmigrationsaufgaben;
		public IList<DataMigrationTask> Datenmigrationsaufgaben
		{
			get
			{
				// This loads every DataMigrationTask in DbSettings, not only tasks linked to this
				// record. The list is cached until RefreshDynamicValues sets the field back to
				// null.
				return datenmigrationsaufgaben ?? (datenmigrationsaufgaben = DataMigrationTaskBase.AllObjects(DbSettings));
			}
		}
		#endregion

		#region Attribute SelektiertesDatenmigrationsaufgabe

		public ReferenceByIdValue<DataMigrationTask> v_SelektiertesDatenmigrationsaufgabe { get; }

		/// <summary>
		/// Verwaltung von Datenmigrationsaufgaben.SelektiertesDatenmigrationsaufgabe
		/// </summary>
		public DataMigrationTask SelektiertesDatenmigrationsaufgabe
		{
			get
			{
				return v_SelektiertesDatenmigrationsaufgabe._Value;
			}
			set
			{
				// Assigning an equal task leaves the value holder untouched.
				if (!Equals(v_SelektiertesDatenmigrationsaufgabe._Value, value))
				{
					v_SelektiertesDatenmigrationsaufgabe._Value = value;
				}
			}
		}	
		#endregion

		#region Aggregate Functions
		/// <summary>
		/// Diese wird von der initialen Datenmigration verwendet, um die für das Anlegen der Objekte benötigte Reihenfolge zu berechnen
		/// </summary>
		public int GetCompositionObjectsCount()
		{
		// This class has no composition properties (CompositionPropertyNames is empty), so the
		// count stays at 1.
		int count = 1;
		return count;
		}
		#endregion

		#region DataExchange
		/// <summary>
		/// Überschreibt für die angegebene Loid dieses Model- oder Metaobjekt mit den Daten des übergebenen Objekts.
		/// <br /><br />VerwaltungVonDatenmigrationsaufgaben
		/// <br />Verwaltung von Datenmigrationsaufgaben
		/// </summary>
		/// <param name="source">Objekt mit neuen Eigenschaften / Kompositionen</param>
		/// <param name="progressObserver">Objekt, das bei jeder Modellklasse den Fortschritt erhöht und die aktuelle Klasse protokolliert. Mit dem Zugriff auf progressObserver.Internals.CurrentMessage holt man sich die aktuelle Nachricht, z.B. zur Anzeige in der Benutzeroberfläche.</param>
		public virtual void DeepCopyFrom(VerwaltungVonDatenmigrationsaufgaben source, ProgressObserver progressObserver = null)
		{
			// A null source is tolerated here. It sets Owner and the selection to null.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());	
			base.DeepCopyFrom(source);
		
			// Quiet mode wraps the assignments, and the finally block always ends it, even if a
			// setter throws.
			StartQuietMode();
			try
			{
				// The task list is not copied because it is always loaded from the database.
				Owner = source?.Owner;
				SelektiertesDatenmigrationsaufgabe = source?.SelektiertesDatenmigrationsaufgabe;		
			}
		
			finally
			{
		
				StopQuietMode();
			}
		}
		#endregion

		#region DeepLoad
		/// <summary>
		/// Lädt vollständig diese und alle eingebetteten Aggregate dieses Objekts. Daher können schnell viele Daten geladen werden.
		/// Alle bereits eingelesenen Attribute werden erneut eingelesen.
		/// </summary>
		public override void DeepLoad()
		{
		// This start time is taken before base.DeepLoad, so the logged duration includes the base
		// load.
		DateTime startDatetime = DateTime.Now;
		base.DeepLoad();
			StartQuietMode();
			try
			{
				// Each condition reads one property, and this read is what makes DeepLoad touch
				// every attribute. The branch bodies themselves do nothing.
				if (Id == null)
				{
					doNothing();
				}
				if (Loid == null)
				{
					doNothing();
				}
				if (CreatedOn == null)
				{
					doNothing();
				}
				if (UpdatedOn == null)
				{
					doNothing();
				}
				if (SortKey == null)
				{
					doNothing();
				}
				if (Owner == null)
				{
					doNothing();
				}
				if (SelektiertesDatenmigrationsaufgabe == null)
				{
					doNothing();
				}			
			}
			finally
			{
			StopQuietMode();
			// GetCurrentMethod can return null, and then no duration is logged.
			var currentMethod = MethodBase.GetCurrentMethod();
			if (currentMethod != null)
			{
				Log.LogDuration(currentMethod, startDatetime, ToString());
			}
			}
		}		
		#endregion

		#region Methoden von Obligatorische Aktionen

		public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenÖffnen(IObjectAdministration admin, DataMigrationTask targetObject)
		{
			// The ObjectList ties the form to the task list and to the selection attribute, so
			// navigation in the form changes SelektiertesDatenmigrationsaufgabe.
			admin.ShowObject(targetObject, FormViews.DataMigrationTask.Datenmigrationsaufgabe, new ObjectList<DataMigrationTask>(admin, this, Attributes.VerwaltungVonDatenmigrationsaufgaben.Datenmigrationsaufgaben, Attributes.VerwaltungVonDatenmigrationsaufgaben.SelektiertesDatenmigrationsaufgabe, FormViews.DataMigrationTask.Datenmigrationsaufgabe));
			return null;
		}
		public virtual string DatenmigrationsaufgabeInDatenmigrationsaufgabenAnlegen(IObjectAdministration admin)
		{
			DataMigrationTask newObject = NewObject<DataMigrationTask>();
			// The new task becomes the selection before the form opens, so the list form starts on
			// it.
			SelektiertesDatenmigrationsaufgabe = newObject;
			admin.ShowObject(newObject, "Datenmigrationsaufgabe", new ObjectList<DataMigrationTask>(admin, this, Attributes.VerwaltungVonDatenmigrationsaufgaben.Datenmigrationsaufgaben, Attributes.VerwaltungVonDatenmigrationsaufgaben.SelektiertesDatenmigrationsaufgabe, FormViews.DataMigrationTask.Datenmigrationsaufgabe));
			return null;
		}
		public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenLöschen(IObjectAdministration admin, DataMigrationTask targetObject)
		{
			// The task is deleted only in the database of this object. The returned text points
			// the user to migration tasks for deleting model data in target databases. With a null
			// target nothing is deleted, but the text is still returned.
			targetObject?.DeleteInDatabase();
			return "Bitte verwenden Sie Datenmigrationsaufgaben um Modelldaten in den Zieldatenbanken zu löschen.";		
		}
		public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachOben(IObjectAdministration admin, DataMigrationTask targetObject)
		{
			// The ?. guard only matters if the loaded list is null. Reordering changes the cached
			// list in memory.
			Datenmigrationsaufgaben?.MoveUp(targetObject);
			return null;
		}
		public virtual string DatenmigrationsaufgabeAusDatenmigrationsaufgabenNachUnten(IObjectAdministration admin, DataMigrationTask targetObject)
		{
			Datenmigrationsaufgaben?.MoveDown(targetObject);
			return null;
		}
		#endregion

		#region Object overrides
		public override Object AddObjectFor(string attributeName)
		{
			switch (attributeName) 
			{
				case "Datenmigrationsaufgaben":
					// Only the task list can create entries. Any other attribute name returns
					// null.
					return NewObject<DataMigrationTask>();
			}
			return null;
		}
		/// <summary>
		/// Aktualisiert das Objekt. Das Objekt muss bereits angelegt sein. Instanzwerte werden auf Datenbankwerte gesetzt.
		/// </summary>
		public override void OnAmended()
		{
		base.OnAmended();		
		}
		/// <summary>
		/// Gibt true, wenn seit dem letzten Einlesen Änderungen am Objekt vorgenommen worden sind.
		/// </summary>
		public override bool IsAmended()
		{
			// Only Owner is checked because it is the only column this class stores. A changed
			// selection alone does not mark the object as amended.
			if (base.IsAmended())
			{
				return true;
			}
			if (v_Owner.IsAmended())
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Überträgt die bisher gesetzten Instanzwerte in das Datenbankformat zurück, d.h. verwirft Änderungen. Die Instanzwerte werden auf Datenbankwerte gesetzt.
		/// </summary>
		public override void ReinitValues()
		{
		base.ReinitValues();
		v_Owner.Reinit();
		v_SelektiertesDatenmigrationsaufgabe.Reinit();		
		}
		/// <summary>
		/// Setzt alle transienten Werte dieses Objekts zurück.
		/// </summary>
		public override void ResetTransientValues()
		{
		base.ResetTransientValues();		
		// The selection is transient. It is not in ColumnNames, AddUpdateAssignments or
		// UpdateObjectFromPersistentValues, so it is held only in memory and cleared here.
		SelektiertesDatenmigrationsaufgabe = null;
		}
		/// <summary>
		/// Schreibt die mit #SingleValueComposition gekennzeichneten Eigenschaften.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}
		/// <summary>
		/// Löscht die mit #Composition gekennzeichneten Eigenschaften aus der Datenbank.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}
		/// <summary>
		/// Löscht alle dynamischen Werte. Wird aufgerufen, wenn sich Werte ändern, die bei der Berechnung verwendet werden sollen und noch explizit eine Berechnung angestoßen werden soll.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
		base.RefreshDynamicValues();
		// Dropping the cached list makes the next read of Datenmigrationsaufgaben load the tasks
		// again.
		datenmigrationsaufgaben = null;
		}
		/// <summary>
		/// Schreibt die aus dieser Datenquelle vorgegebenen Attribute in die zugeordneten Werte in diesem Objekt.
		/// </summary>
		/// <param name="value">Die Daten, die in diesem Objekt gelesen wurden.</param>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
		base.UpdateObjectFromPersistentValues(value);
		// Only Owner is a persisted attribute of this class. If the key is missing, Owner keeps
		// its value.
		if (value.ContainsKey("Owner"))
		{
			v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}
		}
		/// <summary>
		/// Baut für die angegebene Anweisung alle Anweisungsteile, in denen die Eigenschaften dieses Objekts verwendet werden (z.B. in einer Update-Anweisung: <code>Feld1 = Wert1, Feld2 = Wert2</code>).
		/// </summary>
		/// <param name="assignments">Anweisungsteile</param>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
		base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
		}
		/// <summary>
		/// Baut für die angegebene Anweisung alle Anweisungsteile, in denen die Eigenschaften dieses Objekts verwendet werden (z.B. in einer Update-Anweisung: <code>Feld1 = Wert1, Feld2 = Wert2</code>).
		/// </summary>
		/// <param name="parameters">Parameter für Anweisung</param>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
		base.AddUpdateCommandParameters(parameters);
			// Owner is stored by its Id, not by the object or its Loid.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}
		/// <summary>
		/// Liest die Eigenschaften dieses Objekts aus dem übergebenen XmlNode-Element.
		/// </summary>
		/// <param name="node">zu lesendes Element</param>
		public override void UpdateFromXml(XmlNode node)
		{
		base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				// Child elements with other names are ignored. This includes the
				// Datenmigrationsaufgaben element that WriteXml writes, so the task list is never
				// read back from XML.
				foreach (XmlNode childNode in node.ChildNodes)
				{
					string text = childNode.InnerText;
					string loid = childNode.Attributes?["Loid"]?.Value;				
					switch (childNode.Name)
					{
						case "Loid":
							Loid = string.IsNullOrEmpty(text) ? null : (Guid?)new Guid(text);
							// This writes to the database while the XML is still being read, and
							// before the elements that follow are applied. An empty Loid element
							// stores a null Loid. Text that is not a GUID makes the Guid
							// constructor throw.
							UpdateObjectInDatabase();
							break;
						case "Owner":
							// The Owner is found by the Loid attribute, not by the inner text. A
							// malformed attribute makes Guid.Parse throw, and quiet mode is still
							// stopped by the finally block.
							Owner = string.IsNullOrEmpty(loid) ? null : Object.ObjectByValue<User>("Loid", Guid.Parse(loid));
							break;
						case "SelektiertesDatenmigrationsaufgabe":
							// An empty Loid attribute gives null even when the element has text.
							// The lookup by Name with the element text is only a fallback, used
							// when no task has that Loid.
							SelektiertesDatenmigrationsaufgabe = string.IsNullOrEmpty(loid) ? null : Object.ObjectByValue<DataMigrationTask>("Loid", Guid.Parse(loid)) ?? Object.ObjectByValue<DataMigrationTask>("Name", text);
							break;
					}
				}			
				// Subsequent tasks run once, after all child elements, and still inside quiet
				// mode.
				ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}
		/// <summary>
		/// Schreibt die Eigenschaften dieses Objekts in Standardschreibweise in das übergebene XmlWriter-Element.
		/// </summary>
		/// <param name="writer">zu schreibendes Element</param>
		public override void WriteXml(XmlWriter writer)
		{
		base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			// The list is written as an Object array so the general element writer can handle it.
			writer.WriteElement("Datenmigrationsaufgaben", Datenmigrationsaufgaben?.Select(x => (Object)x).ToArray());
			writer.WriteElement("SelektiertesDatenmigrationsaufgabe", SelektiertesDatenmigrationsaufgabe);
		}
		#endregion

		#region Methods for data transfer to forms
		/// <summary>
		/// Liest das für ein FormView benötigte Light-Weight-DataObject
		/// </summary>
		/// <param name="formViewLoid">LOID des FormView, von dem das Objekt verwendet wird. Es werden nur die Daten mitgeliefert, die vom FormView benötigt werden.</param>
		/// <returns>befüllte Werte</returns>
		public DataObjects.VerwaltungVonDatenmigrationsaufgaben ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			var dataObject = new DataObjects.VerwaltungVonDatenmigrationsaufgaben
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			// Without a form view there is nothing to ask which fields are needed, so only Id,
			// Loid, CreatedOn, UpdatedOn and SortKey are filled.
			if (formView == null)
			{
				return dataObject;
			}
			// The attributes of this entity are looked up by a fixed Loid in the model database.
			// If none are found, only the five base fields are returned.
			var attributes = EntityBase.ObjectByLoid(new Guid("02e566d1-b91a-4eac-afc9-e4ae23bcab16"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any())
			{
				return dataObject;
			}
			// FirstOrDefault yields null when no attribute has this Loid, and that null is passed
			// to NeedsDataFor.
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c05ffa97-e46a-4f25-b02f-a30e76ef1cf6")))))
			{
				dataObject.Owner = Owner?.Loid; // Reference
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c29fea48-56e7-49fa-b7bb-23bc51de32de")))))
			{
				// Tasks without a Loid are left out. For example, three tasks of which one has no
				// Loid yet give a list of two GUIDs.
				dataObject.Datenmigrationsaufgaben = Datenmigrationsaufgaben?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(); // AggregationLink
			}
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6d064b9d-79ad-4434-8045-84507cd6c7c0")))))
			{
				dataObject.SelektiertesDatenmigrationsaufgabe = SelektiertesDatenmigrationsaufgabe?.Loid; // Reference
			}
			return dataObject;
		}
		#endregion
		/// <summary>
		/// Liest zu dem für diese Table-View benötigten Light-Weight-DataObject passende Daten.
		/// </summary>
		/// <param name="tableViewLoid">LOID des TableView, von dem das Objekt verwendet wird. Es werden nur die Daten mitgeliefert, die vom TableView benötigt werden.</param>
		/// <returns>befüllte Werte</returns>
		public DataObjects.VerwaltungVonDatenmigrationsaufgaben ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			var dataObject = new DataObjects.VerwaltungVonDatenmigrationsaufgaben
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			// Without a table view only the five base fields are filled, the same as for forms.
			if (tableView == null)
			{
				return dataObject;
			}
			var attributes = EntityBase.ObjectByLoid(new Guid("02e566d1-b91a-4eac-afc9-e4ae23bcab16"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any())
			{
				return dataObject;
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c05ffa97-e46a-4f25-b02f-a30e76ef1cf6")))))
			{
				dataObject.Owner = Owner?.Loid; // Reference
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("c29fea48-56e7-49fa-b7bb-23bc51de32de")))))
			{
				dataObject.Datenmigrationsaufgaben = Datenmigrationsaufgaben?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(); // AggregationLink
			}
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, new Guid("6d064b9d-79ad-4434-8045-84507cd6c7c0")))))
			{
				dataObject.SelektiertesDatenmigrationsaufgabe = SelektiertesDatenmigrationsaufgabe?.Loid; // Reference
			}
			return dataObject;
		}
		/// <summary>
		/// Liest das für OData benötigte Light-Weight-DataObject
		/// </summary>
		/// <returns>befüllte Werte</returns>
		public DataObjects.VerwaltungVonDatenmigrationsaufgaben ToLightWeightDataObject()
		{
			// Only the five base fields are filled, never the references.
			return new DataObjects.VerwaltungVonDatenmigrationsaufgaben
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			}; 
		}
		/// <summary>
		/// Liest das für dieses Objekt benötigte Standard-DataObject.
		/// </summary>
		/// <returns>befüllte Werte</returns>
		public DataObjects.VerwaltungVonDatenmigrationsaufgaben ToDataObject()
		{
			var dataObject = new DataObjects.VerwaltungVonDatenmigrationsaufgaben
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			}; 
			// Unlike the view-based copies, this always fills all references.
			dataObject.Owner = Owner?.Loid; // Reference
			dataObject.Datenmigrationsaufgaben = Datenmigrationsaufgaben?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(); // AggregationLink
			dataObject.SelektiertesDatenmigrationsaufgabe = SelektiertesDatenmigrationsaufgabe?.Loid; // Reference
			return dataObject;
		}
		#region Update Mirrored Values of Light-Weight-Objects
		/// <summary>
		/// Kopiert die Werte aus dem angegebenen Daten-Objekt in dieses Objekt.
		/// </summary>
		/// <param name="from">Quelle der Attribute</param>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonDatenmigrationsaufgaben from)
		{
			// Batch mode wraps all assignments, and the finally block ends it even if a lookup
			// throws.
			StartBatchMode();
			try
			{
				// A null in the data object keeps the current value. Id and SortKey are never
				// taken from the data object.
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				// Unlike the lines above, these two are not guarded by ??. Whatever the lookup
				// returns for the given Loid replaces the current reference.
				Owner = Object.ObjectByLoid<User>(from.Owner);
				SelektiertesDatenmigrationsaufgabe = Object.ObjectByLoid<DataMigrationTask>(from.SelektiertesDatenmigrationsaufgabe);
			}
			finally
			{
				StopBatchMode();
			}
		}
		#endregion
		#region Serialization
		public static DataObjects.VerwaltungVonDatenmigrationsaufgaben Deserialize(string json)
		{
			// A null or empty string returns null without trying to parse.
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}
			try
			{
				using var document = JsonDocument.Parse(json);
				var root = document.RootElement;
				// The references are read from keys with a "Loid" suffix ("OwnerLoid",
				// "SelektiertesDatenmigrationsaufgabeLoid"). Id is not read from the JSON.
				return new DataObjects.VerwaltungVonDatenmigrationsaufgaben
				{
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					Owner = root.GetGuidValue("OwnerLoid"),
					SelektiertesDatenmigrationsaufgabe = root.GetGuidValue("SelektiertesDatenmigrationsaufgabeLoid"),
				};
			}
			catch (Exception e)
			{
				// Parse errors are logged together with the full JSON text, and null is returned
				// instead of throwing.
				Log.Error(e, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
				return null;
			}
		}
		#endregion
		#region Attribute and DB-Table Names
		/// <summary>
		/// Name der öffentlich angezeigten Enfität.
		/// </summary>
		public override string EntityName => "Verwaltung von Datenmigrationsaufgaben";

		/// <summary>
		/// Name, unter dem diese Entität im Model definiert ist.
		/// </summary>
		public override string EntityTechnicalName => "VerwaltungVonDatenmigrationsaufgaben";

		/// <summary>
		/// Name von Tabelle in der die Objekte dieser Klasse gespeichert sind.
		/// </summary>
		public override string DbTableName => "VerwaltungVonDatenmigrationsaufgaben";

		/// <summary>
		/// gibt an, ob dieses Objekt in der Model-Datenbank oder in der App-Datenbank abgelegt wird. 
		/// </summary>
		public override bool IsModelData => true;	
		#endregion

		/// <summary>
		/// Name der Tabelle, in der die Objekte dieses Typs gespeichert sind.	
		/// </summary>
		public static readonly string TableName = "VerwaltungVonDatenmigrationsaufgaben";

		/// <summary>
		/// Namen der von diesem Objekt genutzten Spalten der Datenbanktabelle ohne Tabellenalias.
		/// </summary>
		public static readonly string[] ColumnNames = new string[]
		{
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Owner",
		};
		
		/// <summary>
		/// Namen der von diesem Objekt genutzten Spalten der Datenbanktabelle ohne Tabellenalias.
		/// </summary>
		public static readonly string[] AllColumnNames = new string[]
		{
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Owner",
		};
		/// <summary>
		/// Name der Eigenschaften, die Kompositionen enthalten. (nicht: Listen von Links)
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[]
		{
		};
		
		/// <summary>
		/// Name des Attributs dieser Enpität, die als ID zu betrachten ist
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";
		/// <summary>
		/// Liefert die Spalten dieses Objekts als kommagetrennte Zeichenkette, die in einem SELECT verwendet werden kann.
		/// </summary>
		/// <param name="prefix">Tabellenalias, der den Spaltennamen vorangestellt werden soll.</param>
		public static string GetColumnNamesAsString(string prefix)
		{
			// With prefix "x", each name becomes x.[Id], x.[Loid] and so on, joined by commas.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		/// <summary>
		/// Liefert eine neue Instanz dieser Klasse in der Benutzerdatenbank.
		/// </summary>
		public static VerwaltungVonDatenmigrationsaufgaben NewObject()
		{
			return Object.NewObject<VerwaltungVonDatenmigrationsaufgaben>();
		}
		/// <summary>
		/// Liefert alle Objekte nach der Loid als Dictionary: string, Id.
		/// </summary>
		/// <param name="inverseAttributeName">optionale Filterung nach Eigenschaft / Assoziation</param>
		/// <param name="inverseAttributeTarget">optionales Objekt, zu dem die gefundenen Objekte eine Eigenschaft / Assoziation enthalten muss</param>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not an Object gives a null id for the filter.
			var id = (inverseAttributeTarget as Object)?.Id;
			// Appending the technical Id keeps keys apart when two objects print the same text.
			// Objects without an Id are skipped. When inverseAttributeName is empty, all objects
			// are returned and the target is ignored.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonDatenmigrationsaufgaben>() : ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(inverseAttributeName, id)).Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());		
		}
		/// <summary>
		/// Liefert die Instanzen dieser Klasse aus der Modelldatenbank oder der Benutzerdatenbank, sortiert nach der Veränderungszeit.
		/// </summary>
		/// <param name="settings">Definition der angesprochenen Datenbank, Standard = Modelldatenbank</param>
		public static IList<VerwaltungVonDatenmigrationsaufgaben> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<VerwaltungVonDatenmigrationsaufgaben>(settings);
		}
		/// <summary>
		/// Liefert die Instanzen dieser Klasse aus der Modelldatenbank oder der Benutzerdatenbank, davon die ersten 10.
		/// </summary>
		/// <param name="additionalJoins">zusätzliche JOINs in der SQL-Abfrage, bei Bedarf</param>
		/// <param name="additionalConditions">Abfragebedingung in der SQL-Bedingung, Bsp.: <c>" and (x.Attr = 2) "</c></param>
		/// <param name="knownUpTo">Zeitpunkt des letzten Updates als Filterkriterium</param>
		/// <param name="knownUpToId">Id des Objekts, dass zum letzten Zeitpunkt das letzte Update hatte</param>
		/// <returns>Liste der gefundenen Objekte</returns>
		public static IList<VerwaltungVonDatenmigrationsaufgaben> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// The rows are sorted by UpdatedOn, then Id, and read 10 at a time. With knownUpTo and
			// knownUpToId the next call continues after the last row it got. "1=1" lets
			// additionalConditions start with "and". The joins and conditions are inserted as
			// text, exactly as given.
			return ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgaben>($@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc", null);
		}
		/// <summary>
		/// Liefert das Objekt kann in der Benutzerdatenbank eindeutig identifiziert worden ist. Wenn nicht wird <c>null</c> geliefert.
		/// </summary>
		/// <param name="id">ID des Objekts</param>
		/// <param name="settings">Definition der angesprochenen Datenbank, Standard = Modelldatenbank</param>
		public static VerwaltungVonDatenmigrationsaufgaben ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<VerwaltungVonDatenmigrationsaufgaben>(id, settings);
		}
		/// <summary>
		/// Liefert das Objekt kann in der Benutzerdatenbank eindeutig identifiziert worden ist. Wenn nicht wird <c>null</c> geliefert.
		/// </summary>
		/// <param name="loid">LOID des Objekts</param>
		/// <param name="settings">Definition der angesprochenen Datenbank, Standard = Modelldatenbank</param>
		public static VerwaltungVonDatenmigrationsaufgaben ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<VerwaltungVonDatenmigrationsaufgaben>(loid, settings);
		}
		/// <summary>
		/// Liefert ein Objekt, das dieser Prozessschritt selbst zugeordnet ist.
		/// </summary>
		public static VerwaltungVonDatenmigrationsaufgaben OwnObject()
		{
			return Object.OwnObject<VerwaltungVonDatenmigrationsaufgaben>();
		}
		/// <summary>
		/// Liefert die in dieser Datenbank für den Wert angelegten Objekte.
		/// </summary>
		/// <param name="columnName">Name des Attributs</param>
		/// <param name="value">zu vergleichender Wert</param>
		public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, bool? value)
		{
			return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
		}
		/// <summary>
		/// Liefert die in dieser Datenbank für den Wert angelegten Objekte.
		/// </summary>
		/// <param name="columnName">Name des Attributs</param>
		/// <param name="value">zu vergleichender Wert</param>
		public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, Guid? value)
		{
			return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
		}
		/// <summary>
		/// Liefert die in dieser Datenbank für den Wert angelegten Objekte.
		/// </summary>
		/// <param name="columnName">Name des Attributs</param>
		/// <param name="value">zu vergleichender Wert</param>
		public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, DateTime? value)
		{
			return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
		}
		/// <summary>
		/// Liefert die in dieser Datenbank für den Wert angelegten Objekte.
		/// </summary>
		/// <param name="columnName">Name des Attributs</param>
		/// <param name="value">zu vergleichender Wert</param>
		public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, int? value)
		{
			return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
		}
		/// <summary>
		/// Liefert die in dieser Datenbank für den Wert angelegten Objekte.
		/// </summary>
		/// <param name="columnName">Name des Attributs</param>
		/// <param name="value">zu vergleichender Wert</param>
		public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, decimal? value)
		{
			return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
		}
		/// <summary>
		/// Liefert die in dieser Datenbank für den Wert angelegten Objekte.
		/// </summary>
		/// <param name="columnName">Name des Attributs</param>
		/// <param name="value">zu vergleichender Wert</param>
		public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsByValue(string columnName, string value)
		{
			return Object.ObjectsByValue<VerwaltungVonDatenmigrationsaufgaben>(columnName, value);
		}
		/// <summary>
		/// Liefert ein Objekt, wenn eines gefunden worden ist. Wenn nicht wird <c>null</c> geliefert.
		/// </summary>
		/// <param name="sql">nach Objekten suchende SQL-Abfrage. Die Felder "Id, Loid, CreatedOn, UpdatedOn, SortKey" müssen dabei enthalten sein.</param>
		/// <param name="settings">Definition der angesprochenen Datenbank, Standard = Modelldatenbank</param>
		public static IList<VerwaltungVonDatenmigrationsaufgaben> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Object.ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgaben>(sql, settings);
		}
		/// <summary>
		/// Liefert eine SQL-Anweisung um die eine Spalte Objekte dieser Klasse zu suchen. Dabei wird der LIKE-Operator verendet.
		/// </summary>
		/// <param name="columnName">Spaltenname</param>
		/// <param name="value">Spaltenwert</param>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string becomes null in the LIKE condition.
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new LikeCondition(columnName, value as string));
		}
		/// <summary>
		/// Liefert eine SQL-Anweisung um die eine Spalte Objekte dieser Klasse zu suchen.
		/// </summary>
		/// <param name="columnName">Spaltenname</param>
		/// <param name="value">Spaltenwert</param>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), new EqualCondition(new EqualColumn(columnName), value));
		}
		/// <summary>
		/// Liefert die SQL-Anweisung, um die Instanzen dieser Klasse in der Benutzerdatenbank zu suchen.
		/// </summary>
		/// <param name="condition">Abfragebedingung, die im WHERE-Teil verwendet wird</param>
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, (OrderByColumn)null);
		}
		/// <summary>
		/// Liefert die SQL-Anweisung, um die Instanzen dieser Klasse in der Benutzerdatenbank zu suchen.
		/// </summary>
		/// <param name="condition">Abfragebedingung, die im WHERE-Teil verwendet wird</param>
		/// <param name="orderByColumns">sortierendes Feld</param>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, null);
		}
		/// <summary>
		/// Liefert die SQL-Anweisung, um die Instanzen dieser Klasse in der Benutzerdatenbank zu suchen.
		/// </summary>
		/// <param name="condition">Abfragebedingung, die im WHERE-Teil verwendet wird</param>
		/// <param name="orderByColumns">sortierendes Feld</param>
		/// <param name="name">Name der Abfrage; wird bei der Protokollierung mit ausgegeben</param>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single sort column is wrapped in an array, and null is passed on as null.
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns == null ? null : new OrderByColumn[]{orderByColumns}, name);
		}
		/// <summary>
		/// Liefert die SQL-Anweisung, um die Instanzen dieser Klasse in der Benutzerdatenbank zu suchen.
		/// </summary>
		/// <param name="condition">Abfragebedingung, die im WHERE-Teil verwendet wird</param>
		/// <param name="orderByColumns">sortierendes Feld</param>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, null);
		}
		/// <summary>
		/// Liefert die SQL-Anweisung, um die Instanzen dieser Klasse in der Benutzerdatenbank zu suchen.
		/// </summary>
		/// <param name="condition">Abfragebedingung, die im WHERE-Teil verwendet wird</param>
		/// <param name="orderByColumns">sortierendes Feld</param>
		/// <param name="tableNameInSql">Alternativer Name der Tabelle im SQL (WHERE-Teil)</param>
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return Object.BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgaben), condition, orderByColumns, tableNameInSql);
		}
	}
} 
