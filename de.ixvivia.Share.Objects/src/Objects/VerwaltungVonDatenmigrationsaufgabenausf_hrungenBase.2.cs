/*
 * Persistent object stored in the table VerwaltungVonDatenmigrationsaufgabenausführungen whose
 * only own stored value is an Owner reference to a User. Owner passes through the holder v_Owner:
 * it is loaded in UpdateObjectFromPersistentValues, written to SQL by AddUpdateAssignments and
 * AddUpdateCommandParameters, copied in DeepCopyFrom, and read from and written to XML. The
 * Datenmigrationsaufgabenausführungen list is not stored. It is loaded lazily on first read and
 * dropped again in RefreshDynamicValues. The row methods hand the list's name to an
 * IObjectAdministration, and the static helpers call the generic queries with this type fixed.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using System.Collections.Generic;
using System;
using System.Data.Common;
using System.Reflection;
using System.Xml;
using System.Linq;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Share.Objects.Objects
{
	public abstract class VerwaltungVonDatenmigrationsaufgabenausführungenBase : Object
	{
		#region Konzept: DataMigrationTaskExecution
		/// <summary>
		/// Cache behind Datenmigrationsaufgabenausführungen. Null means not loaded yet, and
		/// RefreshDynamicValues sets it back to null so the next read queries again.
		/// </summary>
		IList<DataMigrationTaskExecution>? datenmigrationsaufgabenausführungen;
		#endregion //Konzept: DataMigrationTaskExecution


		#region Hardcoded methods
		public override string DbTableName { get { return "VerwaltungVonDatenmigrationsaufgabenausführungen"; } }
		/// <summary>
		/// Passes the list's name so admin acts on the selected row there. This method and the four
		/// after it always return null.
		/// </summary>
		public virtual string? DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Datenmigrationsaufgabenausführungen");
			return null;
		}
		public virtual string? DatenmigrationsaufgabenausführungInDatenmigrationsaufgabenausführungenAnlegen(IObjectAdministration admin)
		{
			// The true flag is handed to AddRow unchanged.
			admin.AddRow("Datenmigrationsaufgabenausführungen", true);
			return null;
		}
		public virtual string? DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Datenmigrationsaufgabenausführungen");
			return null;
		}
		public virtual string? DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Datenmigrationsaufgabenausführungen");
			return null;
		}
		public virtual string? DatenmigrationsaufgabenausführungAusDatenmigrationsaufgabenausführungenNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Datenmigrationsaufgabenausführungen");
			return null;
		}
		#endregion //Hardcoded methods

		public static readonly string TableName = "VerwaltungVonDatenmigrationsaufgabenausführungen";
		/// <summary>
		/// ColumnNames and AllColumnNames list the same six columns. Of these, the overrides below
		/// handle only Owner themselves and leave the rest to the base calls.
		/// </summary>
		public static readonly string[] ColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] AllColumnNames = { "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner" };
		public static readonly string[] CompositionPropertyNames = { };
		/// <summary>
		/// Empty string, so no attribute is named as identifying for this type.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";

		public int GetCompositionObjectsCount()
		{
			// Counting starts at 1 for this object. Because CompositionPropertyNames is empty,
			// nothing is added, so the result is always 1.
			int compositionObjectsCount = 1; //for self

			return compositionObjectsCount;
		}

		/// <summary>
		/// The base copy runs first, then Owner is taken from source. A null source sets Owner to
		/// null, and the observer then gets a null message.
		/// </summary>
		public virtual void DeepCopyFrom(VerwaltungVonDatenmigrationsaufgabenausführungen? source, ProgressObserver? progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// StopQuietMode sits in finally, so quiet mode ends even if the Owner assignment
			// throws.
			StartQuietMode();
			try
			{
				Owner = source?.Owner;
			}
			finally { StopQuietMode(); }
		}

		public override void DeepLoad()
		{
			// The start time is taken before base.DeepLoad, so the logged duration includes the
			// base load.
			var deepLoadStart = DateTime.Now;
			base.DeepLoad();
			// StopQuietMode and the duration log both run in finally, so they happen even when
			// loading throws.
			StartQuietMode();
			try
			{
				if (Id.HasValue) { }
				if (Loid.HasValue) { }
				if (CreatedOn.HasValue) { }
				if (UpdatedOn.HasValue) { }
				if (SortKey.HasValue) { }
				if (Owner != null) { }
			}
			finally { StopQuietMode(); Logging.LogDuration(MethodBase.GetCurrentMethod(), deepLoadStart, ToString()); }
		}

		protected VerwaltungVonDatenmigrationsaufgabenausführungenBase()
		{
			// The holder is created once, and the property name "Owner" matches the key used by
			// load, update and XML code. The false flag is passed as is.
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false);
		}

		/// <summary>
		/// The setter locks on the instance and writes only when Equals reports a different value,
		/// so assigning an equal User never reaches v_Owner._Value.
		/// </summary>
		public User? Owner { get { return v_Owner._Value; } set { lock (this) { if (!Equals(v_Owner._Value, value)) v_Owner._Value = value; } } }
		/// <summary>
		/// Get-only holder that keeps the loaded value. IsAmended, ReinitValues and the SQL
		/// parameter all go through it.
		/// </summary>
		public ReferenceByIdValue<User> v_Owner { get; }
		/// <summary>
		/// The first read loads every DataMigrationTaskExecution for this object's DbSettings and
		/// caches the list. It is not filtered by this object, and later reads reuse the list until
		/// RefreshDynamicValues clears it.
		/// </summary>
		public IList<DataMigrationTaskExecution> Datenmigrationsaufgabenausführungen { get { return datenmigrationsaufgabenausführungen ?? (datenmigrationsaufgabenausführungen = DataMigrationTaskExecutionBase.AllObjects(DbSettings)); } }

		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			// Reports a change when the base does or when the Owner holder does. The cached list
			// is not checked.
			if (base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			// Runs after the base reinit so the Owner holder is reset along with the inherited
			// values.
			v_Owner.Reinit();
		}

		public override void ResetTransientValues() {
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
			// Dropping the cache makes the next read of Datenmigrationsaufgabenausführungen query
			// the database again.
			datenmigrationsaufgabenausführungen = null;
		}
		
		#region generated by CodeGeneratorBase.insertLoadMethods
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Applied only when the dictionary has an "Owner" key. Without that key the current
			// Owner stays as it is.
			if (value.ContainsKey(nameof(Owner))) v_Owner.AssignValueQuietly(value[nameof(Owner)], nameof(Owner));
		}
		#endregion //generated by CodeGeneratorBase.insertLoadMethods

		#region generated by CodeGeneratorBase.insertUpdateMethods
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// Pairs with AddUpdateCommandParameters, which supplies the value under the same name
			// "Owner".
			AddUpdateAssignment(assignments, nameof(Owner));
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Binds v_Owner.Id, the referenced User's id, rather than the User object.
			AddDbParameter(parameters, nameof(Owner), v_Owner.Id);
		}
		#endregion //generated by CodeGeneratorBase.insertUpdateMethods

		#region generated by CodeGeneratorBase.insertUpdateFromXmlMethods
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			// Children are matched by element name. Datenmigrationsaufgabenausführungen and
			// unknown names are skipped, so the list is written out but never read back.
			foreach (XmlNode childNode in node.ChildNodes)
			{
				string value = childNode.InnerText;
				// The ?. chain yields null when the node has no attributes or no Loid attribute.
				string? loid = childNode.Attributes?["Loid"]?.Value;
				switch(childNode.Name) {
					case nameof(Owner):
						// With a non-empty Loid, the User is looked up by Loid and, failing that,
						// by AsString equal to the element text. Without a Loid, Owner becomes
						// null even if the element has text. A malformed Loid makes Guid.Parse
						// throw FormatException.
						Owner = !String.IsNullOrEmpty(loid) ? ObjectByValue<User>("Loid", (Guid?)Guid.Parse(loid)) ?? ObjectByValue<User>("AsString", value) : null;
						break;
					case nameof(Datenmigrationsaufgabenausführungen): default: break;
				}
			}
		}
		#endregion //generated by CodeGeneratorBase.insertUpdateFromXmlMethods

		#region generated by CodeGeneratorBase.insertWriteXmlMethods
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement(nameof(Owner), Owner);
			// Reading the property here triggers the lazy load, so the export contains every
			// loaded execution, each cast to the base Object.
			writer.WriteElement(nameof(Datenmigrationsaufgabenausführungen), Datenmigrationsaufgabenausführungen?.Select(x=>(Object)x).ToArray());
		}
		#endregion //generated by CodeGeneratorBase.insertWriteXmlMethods

		public override string EntityName { get { return "Verwaltung von Datenmigrationsaufgabenausführungen"; } }

		#region generated by CodeGeneratorBase.insertStaticHelperMethods
		public static VerwaltungVonDatenmigrationsaufgabenausführungen NewObject()
		{
			return NewObject<VerwaltungVonDatenmigrationsaufgabenausführungen>();
		}

		public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
		{
			int? target = (inverseAttributeTarget as Object)?.Id;
			// With no inverseAttributeName, all objects of this type are used. Otherwise only
			// those whose given column equals the target's Id are used, with null when the target
			// is not an Object. Objects without an Id are dropped. Each key is ToString() plus a
			// space plus the technical Id text, and the value is the Id. ToDictionary throws if a
			// key repeats.
			return (String.IsNullOrEmpty(inverseAttributeName) ? AllObjects<VerwaltungVonDatenmigrationsaufgabenausführungen>() : ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(inverseAttributeName, target)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		
		
		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> AllObjects(DatabaseSettings? settings = null)
		{
			return AllObjects<VerwaltungVonDatenmigrationsaufgabenausführungen>(settings);
		}

		public static VerwaltungVonDatenmigrationsaufgabenausführungen? ObjectById(int? id, DatabaseSettings? settings = null)
		{
			return ObjectById<VerwaltungVonDatenmigrationsaufgabenausführungen>(id, settings);
		}

		public static VerwaltungVonDatenmigrationsaufgabenausführungen? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
		{
			return ObjectByLoid<VerwaltungVonDatenmigrationsaufgabenausführungen>(loid, settings);
		}

		public static VerwaltungVonDatenmigrationsaufgabenausführungen OwnObject()
		{
			return OwnObject<VerwaltungVonDatenmigrationsaufgabenausführungen>();
		}

		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, bool? value)
		{
			// These overloads differ only in the value type, which selects the matching generic
			// overload with this type fixed.
			return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		}

		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		}

		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		}

		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		}

		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		}

		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsByValue(string columnName, string? value)
		{
			return ObjectsByValue<VerwaltungVonDatenmigrationsaufgabenausführungen>(columnName, value);
		}

		public static IList<VerwaltungVonDatenmigrationsaufgabenausführungen> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
		{
			return ObjectsUsingSql<VerwaltungVonDatenmigrationsaufgabenausführungen>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The value is cast with as string, so any non-string value reaches LikeCondition as
			// null.
			return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			// Builds an equality condition on a single column against value.
			return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			// The cast to OrderByColumn? selects the single-column overload, passing no ordering.
			return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, (OrderByColumn?)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name)
		{
			// A single order column is wrapped in a one-element array, and a null one stays null.
			return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
		{
			return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql)
		{
			return BuildSelectStatement(typeof(VerwaltungVonDatenmigrationsaufgabenausführungen), condition, orderByColumns, tableNameInSql);
		}
		#endregion //generated by CodeGeneratorBase.insertStaticHelperMethods
	}
}
