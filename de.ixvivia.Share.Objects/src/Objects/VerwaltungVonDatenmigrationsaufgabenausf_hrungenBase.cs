/*
 * Persists one row of the VerwaltungVonDatenmigrationsaufgabenausführungen table and manages a
 * list of DataMigrationTaskExecution objects for the UI. The only stored column beyond the
 * inherited ones is Owner. The list itself is loaded lazily from all DataMigrationTaskExecution
 * records, and the selected entry is held in memory only. The composition methods open, create,
 * delete and reorder list entries through an IObjectAdministration, and they keep the selection in
 * step with the form. The rest of the class maps the object to and from the database, XML, JSON
 * and the DataObjects transfer type, using quiet or batch mode around bulk assignments.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Text.Json;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using de.ixvivia.Share.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
	#region Base repository for VerwaltungVonDatenmigrationsaufgabenausführungen

	/// <summary>
	/// Generated base for the repository object; change tracking covers Owner alone, while the
	/// selected entry is transient and reset by ResetTransientValues.
	/// </summary>
	public abstract class VerwaltungVonDatenmigrationsaufgabenausführungenBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		/// <summary>
		/// Cache behind Datenmigrationsaufgabenausführungen; null means not yet loaded, and
		/// RefreshDynamicValues sets it back to null to force a reload.
		/// </summary>
		protected IList<DataMigrationTaskExecution> datenmigrationsaufgabenausführungen;

		#region Overridden properties and methods

		public override string DbTableName => "VerwaltungVonDatenmigrationsaufgabenausführungen";

		/// <summary>
		/// Returns a fresh DataMigrationTaskExecution only for the attribute name
		/// "Datenmigrationsaufgabenausführungen" and null for any other name; the new object is not
		/// added to the cached list here.
		/// </summary>
		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			if (attributeName == "Datenmigrationsaufgabenausführungen")
			{
				return Charis.Objects.Abstract.Object.NewObject<DataMigrationTaskExecution>();
			}
			return null;
		}

		#endregion

		#region Composition methods which implement methods defined in the model
		public virtual String DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenÖffnen(IObjectAdministration admin, DataMigrationTaskExecution targetObject)
		{
			// The ObjectList ties the form to this object's list attribute and its selection
			// attribute, so navigation in the shown form can move between entries and update
			// SelektiertesDatenmigrationsaufgabenausführung.
			admin.ShowObject(targetObject, Names.FormViews.DataMigrationTaskExecution.Datenmigrationsaufgabenausführung, new ObjectList<DataMigrationTaskExecution>(admin, this, Names.Attributes.VerwaltungVonDatenmigrationsaufgabenausführungen.Datenmigrationsaufgabenausführungen, Names.Attributes.VerwaltungVonDatenmigrationsaufgabenausführungen.SelektiertesDatenmigrationsaufgabenausführung, Names.FormViews.DataMigrationTaskExecution.Datenmigrationsaufgabenausführung ));
			return null;
		}
		public virtual String DatenmigrationsaufgabenausführungInDatenmigrationsaufgabenausführungenAnlegen(IObjectAdministration admin)
		{
			// The new object is made the selection before the form opens, so the form and the
			// selection refer to the same unsaved instance.
			var newObject = NewObject<DataMigrationTaskExecution>();
			SelektiertesDatenmigrationsaufgabenausführung = newObject;
			// Unlike the open method, the form view is named here by a string literal; it must
			// match the Names.FormViews constant passed to the ObjectList.
			admin.ShowObject(newObject, "Datenmigrationsaufgabenausführung", new ObjectList<DataMigrationTaskExecution>(admin, this, Names.Attributes.VerwaltungVonDatenmigrationsaufgabenausführungen.Datenmigrationsaufgabenausführungen, Names.Attributes.VerwaltungVonDatenmigrationsaufgabenausführungen.SelektiertesDatenmigrationsaufgabenausführung, Names.FormViews.DataMigrationTaskExecution.Datenmigrationsaufgabenausführung ));
			return null;
		}
		public virtual String DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenLöschen(IObjectAdministration admin, DataMigrationTaskExecution targetObject)
		{
			// A null target is ignored. The cached list is left as it is until
			// RefreshDynamicValues clears it.
			if(targetObject != null) targetObject.DeleteInDatabase();
			return null;
		}
		public virtual String DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachOben(IObjectAdministration admin, DataMigrationTaskExecution targetObject)
		{
			// The getter loads the list on first use, so this may trigger a database query before
			// the entry is moved.
			Datenmigrationsaufgabenausführungen?.MoveUp(targetObject);
			return null;
		}
		public virtual String DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachUnten(IObjectAdministration admin, DataMigrationTaskExecution targetObject)
		{
			Datenmigrationsaufgabenausführungen?.MoveDown(targetObject);
			return null;
		}

		#endregion

		/// <summary>
		/// Always returns 1, whatever the object holds.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var count = 1;
			return count;
		}

		/// <summary>
		/// Copies the base values first, then Owner and the selection under quiet mode, with the
		/// finally block ending quiet mode even when an assignment throws. A null source leaves
		/// both references null. The list is not copied because it is loaded from the database, not
		/// owned by this object.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonDatenmigrationsaufgabenausführungen source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				Owner = source?.Owner;
				SelektiertesDatenmigrationsaufgabenausführung = source?.SelektiertesDatenmigrationsaufgabenausführung;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Reads each value once inside quiet mode and discards the result through doNothing. The
		/// finally block ends quiet mode and logs how long the call took, including the base
		/// DeepLoad.
		/// </summary>
		public override void DeepLoad()
		{
			var start = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (!Id.HasValue) doNothing();
				if (!Loid.HasValue) doNothing();
				if (!CreatedOn.HasValue) doNothing();
				if (!UpdatedOn.HasValue) doNothing();
				if (!SortKey.HasValue) doNothing();
				if (Owner == null) doNothing();
				if (SelektiertesDatenmigrationsaufgabenausführung == null) doNothing();
			}
			finally
			{
				StopQuietMode();
				var method = MethodBase.GetCurrentMethod();
				if (method != null) Log.LogDuration(method, start, ToString());
			}
		}

		#region Backing fields and properties

		/// <summary>
		/// Both value wrappers must exist before any property is read, because every getter and
		/// setter dereferences them; each is bound to this object and to its attribute name.
		/// </summary>
		protected VerwaltungVonDatenmigrationsaufgabenausführungenBase()
		{
			v_Owner = new ReferenceByIdValue<User> (this, "Owner");
			v_SelektiertesDatenmigrationsaufgabenausführung = new ReferenceByIdValue<DataMigrationTaskExecution> (this, "SelektiertesDatenmigrationsaufgabenausführung", false, true);
		}

		public User Owner
		{
			get => v_Owner._Value;
			set
			{
				// The wrapper is assigned only when the new value differs, so setting the same
				// Owner again does not reach the wrapper's change handling.
				if (!Equals(v_Owner._Value, value)) v_Owner._Value = value;
			}
		}
		public ReferenceByIdValue<User> v_Owner { get; }
		/// <summary>
		/// Loads every DataMigrationTaskExecution for this object's DbSettings, not only those
		/// linked to this object, and keeps the result until RefreshDynamicValues clears the field.
		/// </summary>
		public IList<DataMigrationTaskExecution> Datenmigrationsaufgabenausführungen => datenmigrationsaufgabenausführungen ?? (datenmigrationsaufgabenausführungen = DataMigrationTaskExecutionBase.AllObjects(DbSettings));
		public DataMigrationTaskExecution SelektiertesDatenmigrationsaufgabenausführung
		{
			get => v_SelektiertesDatenmigrationsaufgabenausführung._Value;
			set
			{
				// Same equality guard as Owner; the selection is not written to the database,
				// since it is absent from ColumnNames and from the update assignments.
				if (!Equals(v_SelektiertesDatenmigrationsaufgabenausführung._Value, value)) v_SelektiertesDatenmigrationsaufgabenausführung._Value = value;
			}
		}
		public ReferenceByIdValue<DataMigrationTaskExecution> v_SelektiertesDatenmigrationsaufgabenausführung { get; }

		#endregion

		#region Value change tracking methods

		public override void OnAmended()
		{
			base.OnAmended();
			// Nothing to do here.
		}

		/// <summary>
		/// Only Owner is checked after the base, so changing the selection alone never marks the
		/// object as amended.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			return false;
		} // IsAmended

		/// <summary>
		/// Both wrappers are reinitialised, including the selection that IsAmended ignores.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
			v_SelektiertesDatenmigrationsaufgabenausführung.Reinit();
		}

		#endregion

		#region Other overridden methods

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
			// The selection counts as transient state, so it is dropped here along with the base
			// class's transient values.
			SelektiertesDatenmigrationsaufgabenausführung = null;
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
			// Clearing the cache makes the next read of Datenmigrationsaufgabenausführungen query
			// the database again.
			datenmigrationsaufgabenausführungen = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Owner is assigned only when the row data contains the key, so a partial dictionary
			// keeps the current Owner; AssignValueQuietly is used so that loading from the
			// database does not count as a change.
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// This assignment and the parameter added in AddUpdateCommandParameters both use the
			// name "Owner" and must stay matched.
			AddUpdateAssignment(assignments, "Owner");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The stored value is the referenced User's Id taken from the wrapper, not its Loid.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}

		/// <summary>
		/// Handles child elements by name and ignores unknown ones, including the written list
		/// element. References are resolved through their Loid attribute, and an empty or missing
		/// attribute gives null. A malformed Guid makes Guid.Parse or new Guid throw, and the
		/// finally block still ends quiet mode.
		/// </summary>
		public override void UpdateFromXml(System.Xml.XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach(XmlNode child in node.ChildNodes)
				{
					var innerText = child.InnerText;
					var loid = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						case "Loid": if (!string.IsNullOrEmpty(innerText)) Loid = new Guid(innerText); break;
						case "Owner": Owner = string.IsNullOrEmpty(loid) ? null : Charis.Objects.Abstract.Object.ObjectByValue<User>("Loid", Guid.Parse(loid)); break;
						case "SelektiertesDatenmigrationsaufgabenausführung": SelektiertesDatenmigrationsaufgabenausführung = string.IsNullOrEmpty(loid) ? null : Charis.Objects.Abstract.Object.ObjectByValue<DataMigrationTaskExecution>("Loid", Guid.Parse(loid)); break;
					}
				}
				// Runs after every child has been applied and while still in quiet mode, so any
				// follow-up tasks see the complete state.
				ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			// Writing the list reads the lazy getter, so serialising may load all
			// DataMigrationTaskExecution records from the database.
			writer.WriteElement("Datenmigrationsaufgabenausführungen", Datenmigrationsaufgabenausführungen?.Select(x => (Charis.Objects.Abstract.Object)x).ToArray());
			writer.WriteElement("SelektiertesDatenmigrationsaufgabenausführung", SelektiertesDatenmigrationsaufgabenausführung);
		}

		#endregion

		#region ToDataObjects methods

		/// <summary>
		/// Fills only the attributes the form view layout asks for. If the layout is not found in
		/// the model database, or the entity has no attributes there, only the base fields are
		/// returned.
		/// </summary>
		public DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			var formViewLayout = Charis.Objects.Objects.FormViewBase.ObjectByLoid(formViewLoid, Charis.Conf.DatabaseSettings.ModelDatabase);
			var target = new DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			if (formViewLayout == null) return target;
			// Fetches the attribute definitions of this entity from the model database by a fixed
			// Loid; each attribute below is picked from them by its own fixed Loid.
			var attributes = (Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("877c2ba2-0284-4935-872c-3f48df65b198"), Charis.Conf.DatabaseSettings.ModelDatabase) as EntityBase)?.Attributes;
			if (attributes == null || !attributes.Any()) return target;
			if (formViewLayout.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b1fc7d97-fa33-4ee9-94be-3ab4080bb561")))) target.Owner = Owner?.Loid; // internal attributes
			// Entries without a Loid are skipped, so the returned list can be shorter than the
			// loaded list.
			if (formViewLayout.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7f4a57ac-6c1a-4018-997e-cc4f2657428d")))) target.Datenmigrationsaufgabenausführungen = Datenmigrationsaufgabenausführungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(); // compositions
			if (formViewLayout.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("000bdb66-1065-4dfc-80c9-412ded9db187")))) target.SelektiertesDatenmigrationsaufgabenausführung = SelektiertesDatenmigrationsaufgabenausführung?.Loid; // single-valued compositions
			return target;
		}
		/// <summary>
		/// Same flow as the form view variant, but it uses the table view layout to decide which
		/// attributes to fill.
		/// </summary>
		public DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			var tableViewLayout = Charis.Objects.Objects.TableViewBase.ObjectByLoid(tableViewLoid, Charis.Conf.DatabaseSettings.ModelDatabase);
			var target = new DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
			};
			if (tableViewLayout == null) return target;
			var attributes = (Charis.Objects.Objects.EntityBase.ObjectByLoid(new Guid("877c2ba2-0284-4935-872c-3f48df65b198"), Charis.Conf.DatabaseSettings.ModelDatabase) as EntityBase)?.Attributes;
			if (attributes == null || !attributes.Any()) return target;
			if (tableViewLayout.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b1fc7d97-fa33-4ee9-94be-3ab4080bb561")))) target.Owner = Owner?.Loid; // internal attributes
			if (tableViewLayout.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("7f4a57ac-6c1a-4018-997e-cc4f2657428d")))) target.Datenmigrationsaufgabenausführungen = Datenmigrationsaufgabenausführungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(); // compositions
			if (tableViewLayout.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("000bdb66-1065-4dfc-80c9-412ded9db187")))) target.SelektiertesDatenmigrationsaufgabenausführung = SelektiertesDatenmigrationsaufgabenausführung?.Loid; // single-valued compositions
			return target;
		}
		/// <summary>
		/// Carries only Id, Loid, timestamps and SortKey, with no references and no list.
		/// </summary>
		public DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen ToLightWeightDataObject()
		{
			return new DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen
			{
					Id = Id,
					Loid = Loid,
					CreatedOn = CreatedOn,
					UpdatedOn = UpdatedOn,
					SortKey = SortKey,
			};
		}
		/// <summary>
		/// Fills every attribute regardless of any layout, which loads the list if it has not been
		/// loaded yet.
		/// </summary>
		public DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen ToDataObject()
		{
			var target = new DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen
			{
					Id = Id,
					Loid = Loid,
					CreatedOn = CreatedOn,
					UpdatedOn = UpdatedOn,
					SortKey = SortKey,
			};
			target.Owner = Owner?.Loid;
			target.Datenmigrationsaufgabenausführungen = Datenmigrationsaufgabenausführungen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			target.SelektiertesDatenmigrationsaufgabenausführung = SelektiertesDatenmigrationsaufgabenausführung?.Loid;
			return target;
		}

		#endregion

		#region UpdateFromDataObject methods

		/// <summary>
		/// The argument must not be null. Loid and the timestamps fall back to the current values
		/// when the source has none, but Owner and the selection are assigned from the source's
		/// Loids in any case. Id and SortKey are not taken over. Batch mode wraps the assignments,
		/// and the finally block ends it even on failure.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen from)
		{
			StartBatchMode();
			try
			{
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				Owner = Charis.Objects.Abstract.Object.ObjectByLoid<User>(from.Owner);
				SelektiertesDatenmigrationsaufgabenausführung = Charis.Objects.Abstract.Object.ObjectByLoid<DataMigrationTaskExecution>(from.SelektiertesDatenmigrationsaufgabenausführung);
			}
			finally
			{
				StopBatchMode();
			}
		}

		#endregion

		#region Deserialize methods

		/// <summary>
		/// Empty input gives null. Any parse or lookup exception is logged together with the JSON
		/// text, and null is returned instead of throwing. The reference keys are "OwnerLoid" and a
		/// spelling with "ue" instead of "ü", and no Id is read.
		/// </summary>
		public static DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen Deserialize(string json)
		{
			if (string.IsNullOrEmpty(json)) return null;
			try
			{
				using var doc = JsonDocument.Parse(json);
				var root = doc.RootElement;
				return new DataObjects.VerwaltungVonDatenmigrationsaufgabenausführungen
				{
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					Owner = root.GetGuidValue("OwnerLoid"),
					SelektiertesDatenmigrationsaufgabenausführung = root.GetGuidValue("SelektiertesDatenmigrationsaufgabenausfuehrungLoid"),
				};
			}
			catch (Exception e)
			{
				Log.Error(e, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
				return null;
			}
		}

		#endregion

		#region Conversion to Charis framework's NamedObject methods

		public override string EntityName => "Verwaltung von Datenmigrationsaufgabenausführungen";
		public override string EntityTechnicalName => "VerwaltungVonDatenmigrationsaufgabenausführungen";
		public override bool IsModelData => false;

		#endregion

		#region Static methods

		/// <summary>
		/// For prefix "x" this yields x.[Id], x.[Loid], x.[CreatedOn], x.[UpdatedOn], x.[SortKey],
		/// x.[Owner] joined by commas.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		public static VerwaltungVonDatenmigrationsaufgabenausführungen NewObject() => NewObject<VerwaltungVonDatenmigrationsaufgabenausführungen>();

		/// <summary>
		/// With no attribute name, all objects are used; otherwise objects are matched where that
		/// column equals the target's Id, which is null when the target is not a Charis object.
		/// Each key joins the object's text and its technical Id, and a duplicate key makes
		/// ToDictionary throw.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var keyId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, keyId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static VerwaltungVonDatenmigrationsaufgabenausführungen ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<VerwaltungVonDatenmigrationsaufgabenausführungen>( id, settings);
		public static VerwaltungVonDatenmigrationsaufgabenausführungen ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<VerwaltungVonDatenmigrationsaufgabenausführungen>( loid, settings);
		public static VerwaltungVonDatenmigrationsaufgabenausführungen OwnObject() => OwnObject<VerwaltungVonDatenmigrationsaufgabenausführungen>(null);

		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, int? value) => ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, string value) => ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgabenausführungen>(sql, settings);
		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> AllObjects(DatabaseSettings settings = null) => AllObjects<VerwaltungVonDatenmigrationsaufgabenausführungen>(settings);

		/// <summary>
		/// Returns at most 10 rows ordered by UpdatedOn and then Id, so a caller can page by
		/// passing the last seen UpdatedOn and Id as knownUpTo and knownUpToId. The joins and
		/// conditions are inserted verbatim after "where 1=1", so each condition must begin with
		/// "and".
		/// </summary>
		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			var sql =
				"select top 10\r\n" +
				$"    {GetColumnNamesAsString("x")} \r\n" +
				$"from \r\n" +
				$"    {TableName} x\r\n" +
				$"    {additionalJoins}\r\n" +
				$"where\r\n" +
				$"    1=1\r\n" +
				$"    {additionalConditions}\r\n" +
				$"    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\n" +
				$"order by\r\n" +
				$"    x.UpdatedOn asc,\r\n" +
				$"    x.Id asc";
			return ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgabenausführungen>(sql);
		}

		/// <summary>
		/// A value that is not a string is turned into null by the as cast before the LIKE
		/// condition is built.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), new LikeCondition(columnName, value as string));
		public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), new EqualCondition(new EqualColumn(columnName), value));
		public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, default(OrderByColumn));
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, null);
		/// <summary>
		/// A single order column is wrapped in a one-element array, and null stays null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns);
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, tableNameInSql);

		public static readonly string TableName = "VerwaltungVonDatenmigrationsaufgabenausführungen";
		/// <summary>
		/// The selection column is absent here, which is why it is neither selected nor updated;
		/// ColumnNames and AllColumnNames currently list the same six columns.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		/// <summary>
		/// Empty, so no single-valued compositions are written or deleted with this object.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = { };
		public static readonly string IdentifyingAttributeName = "";

		#endregion
	}

	#endregion
}
