using System;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.Data.Common;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;

using System.Linq;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using SqlHelper = de.ixvivia.Charis.Objects.SqlHelper;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	/// <summary>
	///	Generated base implementation of <see cref="EntfernterHost"/>.
	/// </summary>
	///
	public abstract partial class EntfernterHostBase : Object
		{
		#region Class and static declarations

		public override String DbTableName
		{
			get { return TableName; }
		}

		public static readonly String TableName = "EntfernterHost";
		public static readonly String[] ColumnNames = new[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Regel", "Konfiguration", "IPAdresse", "Bezeichnung"};
		public static readonly String[] AllColumnNames = new[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Regel", "Konfiguration", "IPAdresse", "Bezeichnung"};
		public static readonly String[] CompositionPropertyNames = new String[0];
		/// <summary>
		/// IPAdresse identifies a host and is also what ToString shows, so a host with no address
		/// falls back to the base text.
		/// </summary>
		public static readonly String IdentifyingAttributeName = "IPAdresse";

		#endregion

		#region Object identifier, toString, hash code support

		public override String ToString()
		{
			return IPAdresse != null ? IPAdresse.ToString() : base.ToString();
		}

		#endregion

		#region Attributes
		protected
			EntfernterHostBase()
		{
			// References are stored by id and the values are created in the constructor, so the v_
			// properties are never null after construction.
			v_Regel = new ReferenceByIdValue<Firewallregel>(this, "Regel", false);
			v_Konfiguration = new ReferenceByIdValue<KonfigurationFirewallManager>(this, "Konfiguration", false);
			v_IPAdresse = new StringValue(this, "IPAdresse");
			v_Bezeichnung = new StringValue(this, "Bezeichnung");
		}
		#region Dependents attribute Regel

		public  Firewallregel Regel
		{
			get { return v_Regel._Value; }
			set
			{
				// The setters lock on the instance so that concurrent writers do not interleave on
				// the same value holder.
				lock(this)
				{
					// Assignment is skipped when the reference is unchanged, which avoids flagging
					// the value as amended without a real change.
					if (!Equals(v_Regel._Value, value))
						v_Regel._Value = value;
				}
			}
		}
		
		public ReferenceByIdValue<Firewallregel> v_Regel { get; }
		#endregion
		#region Dependents attribute Konfiguration

		public  KonfigurationFirewallManager Konfiguration
		{
			get { return v_Konfiguration._Value; }
			set
			{
				lock(this)
				{
					if (!Equals(v_Konfiguration._Value, value))
						v_Konfiguration._Value = value;
				}
			}
		}
		
		public ReferenceByIdValue<KonfigurationFirewallManager> v_Konfiguration { get; }
		#endregion
		#region Attribute IPAdresse

		public  String IPAdresse
		{
			get { return v_IPAdresse._Value; }
			set
			{
				lock(this)
				{
					// Unlike the references, strings are assigned without an equality check, so
					// setting the same text still goes through the value holder.
					v_IPAdresse._Value = value;
				}
			}
		}

		public StringValue v_IPAdresse { get; }
		#endregion
		#region Attribute Bezeichnung

		public  String Bezeichnung
		{
			get { return v_Bezeichnung._Value; }
			set
			{
				lock(this)
				{
					v_Bezeichnung._Value = value;
				}
			}
		}

		public StringValue v_Bezeichnung { get; }
		#endregion

		#endregion

		#region Own attributes and compositions and their accessors

		#endregion

		#region Getting dependents and compositions

		#endregion

		#region Copy, refresh support

		public int GetCompositionObjectsCount()
		{
			var result = 1;
			return result;
		}

		public virtual void DeepCopyFrom(EntfernterHost source, ProgressObserver progressObserver = null)
		{
			if (progressObserver != null) progressObserver.IncrementCountAndUpdateMessage((source != null) ? source.EntityName + "-Objekt: " + source.ToString() : null);

			// DeepCopyFrom copies only the address and the label; Regel and Konfiguration are not
			// copied by this override.
			base.DeepCopyFrom(source);

			// Suppress change triggers.
			this.StartQuietMode();
			try
			{
				// With a null source both fields become null rather than keeping their old values.
				IPAdresse = source?.IPAdresse;
				Bezeichnung = source?.Bezeichnung;
			}
			finally
			{
				// Reset change triggers.
				this.StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			var start = DateTime.Now;

			base.DeepLoad();

			// Suppress change triggers.
			this.StartQuietMode();
			try
			{
				if (Id == null) { /* object needed for Id mapping and object existence access for composed single value attributes */ }
				if (Loid == null) { /* LOID needed and present in object */ }
				if (CreatedOn == null) { /* creation date needed and present in object */ }
				if (UpdatedOn == null) { /* update date needed and present in object */ }
				if (SortKey == null) { }
				if (Regel == null) { /* Use value null for assignment support */ };
				if (Konfiguration == null) { /* Use value null for assignment support */ };
				if (IPAdresse == null) { /* Use value null for assignment support */ };
				if (Bezeichnung == null) { /* Use value null for assignment support */ };
			}
			finally
			{
				// Reset change triggers.
				this.StopQuietMode();
				Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, this.ToString());
			}
		}

		#endregion

		#region Own lifecycle support

		public override void OnAmended()
		{
			base.OnAmended();
			// owned on both sides
			Regel?.OnAmended();
			Konfiguration?.OnAmended();
		}

		#endregion

		#region Value support

		public override Boolean IsAmended()
		{
			if (base.IsAmended()) return true;

			// The host counts as amended as soon as any one of its four values differs.
			if (v_Regel.IsAmended()) return true;
			if (v_Konfiguration.IsAmended()) return true;
			if (v_IPAdresse.IsAmended()) return true;
			if (v_Bezeichnung.IsAmended()) return true;

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Regel.Reinit();
			v_Konfiguration.Reinit();
			v_IPAdresse.Reinit();
			v_Bezeichnung.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		#endregion

		#region Database CRUD support

		protected
			override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected
			override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		protected
			override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			// Referenced objects are refreshed after the base refresh, so they reload alongside
			// the host.
			Regel?.Refresh();
			Konfiguration?.Refresh();
		}

		protected
			override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are applied, so a partial row leaves the other
			// values untouched; quiet assignment avoids triggering changes.
			if (value.ContainsKey("Regel")) v_Regel.AssignValueQuietly(value["Regel"], "Regel");
			if (value.ContainsKey("Konfiguration")) v_Konfiguration.AssignValueQuietly(value["Konfiguration"], "Konfiguration");
			if (value.ContainsKey("IPAdresse")) v_IPAdresse.AssignValueQuietly(value["IPAdresse"], "IPAdresse");
			if (value.ContainsKey("Bezeichnung")) v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
		}

		protected
			override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Regel");
			AddUpdateAssignment(assignments, "Konfiguration");
			AddUpdateAssignment(assignments, "IPAdresse");
			AddUpdateAssignment(assignments, "Bezeichnung");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// References are written by id, which may be null when nothing is assigned.
			AddDbParameter(parameters, "Regel", v_Regel.Id);
			AddDbParameter(parameters, "Konfiguration", v_Konfiguration.Id);
			AddDbParameter(parameters, "IPAdresse", IPAdresse);
			AddDbParameter(parameters, "Bezeichnung", Bezeichnung);
		}

		#endregion

		#region XML Support

		/// <summary>
		///     Update the object model from a XML node.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			foreach (XmlNode childNode in node.ChildNodes)
			{
				var innerText = childNode.InnerText;
				// The Loid attribute is what identifies a referenced object in XML; the element
				// text is only a fallback for the rule.
				var loid = childNode.Attributes?["Loid"]?.Value;
				switch (childNode.Name)
				{
					case "Regel":
                        // A rule is looked up by Loid first and then by its display text; without
                        // a Loid the reference is cleared even if the element has text. A Loid
                        // that is not a GUID makes new Guid throw.
                        Regel = !string.IsNullOrEmpty(loid) ? ObjectByValue<Firewallregel>("Loid", new Guid(loid)) ?? ObjectByValue<Firewallregel>("Anzeige", innerText) : null;
						break;
					case "Konfiguration":
                        // The configuration has no text fallback, so an unknown Loid leaves the
                        // reference null.
                        Konfiguration = !string.IsNullOrEmpty(loid) ? ObjectByValue<KonfigurationFirewallManager>("Loid", new Guid(loid)) : null;
						break;
					case "IPAdresse":
                        IPAdresse = innerText;
						break;
					case "Bezeichnung":
                        Bezeichnung = innerText;
						break;
				}
			}
		}

		/// <summary>
		///     Write the object model to the XML file.
		/// </summary>
		/// 
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			// Element order matches the cases read back in UpdateFromXml, so a written host can be
			// read back in again.
			writer.WriteElement("Regel", Regel);
			writer.WriteElement("Konfiguration", Konfiguration);
			writer.WriteElement("IPAdresse", IPAdresse);
			writer.WriteElement("Bezeichnung", Bezeichnung);
		}

		#endregion

		#region Data object serializing and deserializing

		public DataObjects.EntfernterHost ToDataObject()
		{
			return new DataObjects.EntfernterHost
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Regel = Regel?.Loid,
				Konfiguration = Konfiguration?.Loid,
				IPAdresse = IPAdresse,
				Bezeichnung = Bezeichnung
			};
		}

		#endregion

		#region Own side of dependency statements

		#endregion

		#region Class access support

		public override String EntityName
		{
			get { return "Entfernter Host"; }
		}

		public static String GetColumnNamesAsString(String prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static EntfernterHost NewObject()
		{
			return Object.NewObject<EntfernterHost>();
		}

		/// <summary>
		/// Keys combine the IP address text with the technical id, so hosts that share an address
		/// still get unique keys.
		/// </summary>
		public static IDictionary<String, int> KeyIdMap(String inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
			return (
				from x in (string.IsNullOrEmpty(inverseAttributeName)
					? AllObjects<EntfernterHost>()
					: ObjectsByValue<EntfernterHost>(inverseAttributeName, inverseAttributeTargetId))
				         where x.Id != null
				select x).ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => (int) x.Id);
		}

		/// <summary>
		/// Gets all existing <see cref="EntfernterHost"/> objects.
		/// </summary>
		///
		/// <param name="settings">The settings is used to determine the data source aka database, the runtime system is
		/// connected with.</param>
		///
		/// <returns>All <see cref="EntfernterHost"/> objects as a list.</returns>

		public static IList<EntfernterHost> AllObjects(DatabaseSettings settings = null)
		{
			return Object.AllObjects<EntfernterHost>(settings);
		}
		/// <summary>
		/// Gets the <see cref="EntfernterHost"/> with the specified id.
		/// </summary>
		/// <param name="id"><see cref="Id"/>.</param>
		/// <param name="settings">The settings is used to determine the data source aka database, the runtime system is
		/// connected with.</param>
		///
		/// <returns>The <see cref="EntfernterHost"/> or null.</returns>

		public static EntfernterHost ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<EntfernterHost>(id, settings);
		}

		/// <summary>
		/// Gets the <see cref="EntfernterHost"/> with the specified loid.
		/// </summary>
		/// <param name="loid"><see cref="Loid"/>.</param>
		/// <param name="settings">The settings is used to determine the data source aka database, the runtime system is
		/// connected with.</param>
		///
		/// <returns>The <see cref="EntfernterHost"/> or null.</returns>

		public static EntfernterHost ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<EntfernterHost>(loid, settings);
		}

		public static EntfernterHost OwnObject()
		{
			return Object.OwnObject<EntfernterHost>();
		}

		/// <summary>
		/// Gets all objects with the specified attribute.
		/// </summary>
		///
		/// <param name="columnName">Name of the column.</param>
		/// <param name="value">The searched for value.</param>
		///
		/// <returns>The objects as a list.</returns>

		public static IList<EntfernterHost> ObjectsByValue(String columnName, Boolean? value)
		{
			return ObjectsByValue<EntfernterHost>(columnName, value);
		}
		public static IList<EntfernterHost> ObjectsByValue(String columnName, Guid? value)
		{
			return ObjectsByValue<EntfernterHost>(columnName, value);
		}
		public static IList<EntfernterHost> ObjectsByValue(String columnName, DateTime? value)
		{
			return ObjectsByValue<EntfernterHost>(columnName, value);
		}
		public static IList<EntfernterHost> ObjectsByValue(String columnName, Int32? value)
		{
			return ObjectsByValue<EntfernterHost>(columnName, value);
		}
		public static IList<EntfernterHost> ObjectsByValue(String columnName, Decimal? value)
		{
			return ObjectsByValue<EntfernterHost>(columnName, value);
		}
		public static IList<EntfernterHost> ObjectsByValue(String columnName, String value)
		{
			return ObjectsByValue<EntfernterHost>(columnName, value);
		}

		/// <summary>
		/// Gets all objects satisfying the condition given with the SQL statement.
		/// </summary>
		///
		/// <param name="sql">The SQL statement.</param>
		/// <param name="settings">The settings is used to determine the data source aka database, the runtime system is
		/// connected with.</param>
		///
		/// <returns>The objects as a list.</returns>

		public static IList<EntfernterHost> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<EntfernterHost>(sql, settings);
		}

		/// <summary>
		/// Builds a string representing an SQL statement to select the objects with the specified attribute which is matched against the given pattern.
		/// </summary>
		///
		/// <param name="columnName">Name of the column.</param>
		/// <param name="value">The value the objects column must like.</param>
		///
		/// <returns>A string representing an SQL statement.</returns>
		///
		public static String BuildSelectStatementUsingLike(String columnName, object value)
		{
			return BuildSelectStatement(typeof (EntfernterHost), new SqlHelper.LikeCondition(columnName, value as string));
		}
		public static String BuildSelectStatement(String columnName, object value)
		{
			return BuildSelectStatement(typeof(EntfernterHost), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value));
		}

		/// <summary>
		/// Builds a string representing an SQL statement to select the objects satisfying the condition given with the SQL statement.
		/// </summary>
		///
		/// <param name="condition">The condition.</param>
		///
		/// <returns>A string representing an SQL statement.</returns>
		///
		public static String BuildSelectStatement(SqlHelper.SqlCondition condition)
		{
			return BuildSelectStatement(typeof(EntfernterHost), condition);
		}

		public static String BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(EntfernterHost), condition, orderByColumns);
		}

		public static String BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, String name)
		{
			return BuildSelectStatement(typeof(EntfernterHost), condition, orderByColumns == null ? null : new[]{orderByColumns}, name);
		}

		public static String BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(EntfernterHost), condition, orderByColumns);
		}

		public static String BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, String tableNameInSql)
		{
			return BuildSelectStatement(typeof(EntfernterHost), condition, orderByColumns, tableNameInSql);
		}

		#endregion
	}

	public class EntfernterHost : EntfernterHostBase, IEntfernterHost
	{
		#region Constructors

		#endregion

		#region Domain logic

		/// <summary>
		/// After a change, the rule's change date is updated; when a configuration is set, all
		/// active rules are checked; finally the management object is touched.
		/// </summary>
		public override void ExecuteSubsequentTasks()
		{
			base.ExecuteSubsequentTasks();
			Regel?.UpdateGeändertAm();
			if (Konfiguration != null)
			{
				// The check runs over all active rules, not just the host's own rule, so its cost
				// grows with the number of rules.
				VerwaltungVonFirewallregeln.CheckAllActiveRegeln();
			}
			// OwnObject may return null, in which case the touch is skipped.
			Object.OwnObject<VerwaltungVonFirewallregeln>()?.Touch();
		}

		/// <summary>
		/// A null IPAdresse is passed straight to IsValidIpV4, so the result for a host without an
		/// address depends on that method.
		/// </summary>
		public Boolean IsValidIpV4Address()
		{
			return IPAdresse.IsValidIpV4();
		}

		#endregion
	}
}
