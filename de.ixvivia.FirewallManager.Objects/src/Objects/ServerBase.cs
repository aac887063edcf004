/*
 * Holds the persisted fields of a server and connects them to the Object base lifecycle. Six value
 * holders (Hostname, DnsName, Ipv4Adresse, InterneBezeichnung, the Organisation reference and
 * Anzeige) back the properties, and writes go through a lock on the instance. Each lifecycle
 * override calls base first and then handles the six fields in the order of ColumnNames: loading
 * from a dictionary, update assignments and parameters, amended checks, reinit, XML read and
 * write, and DataObjects conversion. ErlaubteOrgniasationen is a lazily filled list that
 * RefreshDynamicValues clears. The static members forward to the generic Object helpers with
 * Server as the type argument.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using SqlHelper = de.ixvivia.Charis.Objects.SqlHelper;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

// ReSharper disable once CheckNamespace

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	public abstract class ServerBase : Object
	{
		public override string DbTableName => TableName;

		public override string ToString()
		{
			// Falls back to the base text while Anzeige is unset.
			return Anzeige == null ? base.ToString() : Anzeige.ToString();
		}

		public override Object AddObjectFor(string attributeName)
		{
			// Only "ErlaubteOrgniasationen" yields a new Organisation; any other attribute name
			// gives null.
			switch (attributeName)
			{
				case "ErlaubteOrgniasationen":
					return NewObject<Organisation>();
				default:
					return null;
			}
		}

		public int GetCompositionObjectsCount()
		{
			var result = 1;
			return result;
		}

		/// <summary>
		/// With a null source, all six fields are set to null after the base copy. StopQuietMode
		/// sits in finally, so quiet mode ends even if a setter throws.
		/// </summary>
		public virtual void DeepCopyFrom(Server source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				Hostname = source?.Hostname;
				DnsName = source?.DnsName;
				Ipv4Adresse = source?.Ipv4Adresse;
				InterneBezeichnung = source?.InterneBezeichnung;
				Organisation = source?.Organisation;
				Anzeige = source?.Anzeige;
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			// Captured before base.DeepLoad so the logged duration covers the whole load.
			var started = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (Id == null)
				{
				}

				if (Loid == null)
				{
				}

				if (CreatedOn == null)
				{
				}

				if (UpdatedOn == null)
				{
				}

				if (SortKey == null)
				{
				}

				if (Hostname == null)
				{
				}

				if (DnsName == null)
				{
				}

				if (Ipv4Adresse == null)
				{
				}

				if (InterneBezeichnung == null)
				{
				}

				if (Organisation == null)
				{
				}

				if (Anzeige == null)
				{
				}
			}
			finally
			{
				StopQuietMode();
				// Runs in finally, so the duration is logged even when loading throws.
				Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), started, ToString());
			}
		}

		protected ServerBase()
		{
			// The name given to each holder must match its entry in ColumnNames and the dictionary
			// keys read in UpdateObjectFromPersistentValues.
			v_Hostname = new StringValue(this, "Hostname");
			v_DnsName = new StringValue(this, "DnsName");
			v_Ipv4Adresse = new StringValue(this, "Ipv4Adresse");
			v_InterneBezeichnung = new StringValue(this, "InterneBezeichnung");
			v_Organisation = new ReferenceByIdValue<Organisation>(this, "Organisation", false);
			v_Anzeige = new StringValue(this, "Anzeige");
		}

		public string Hostname
		{
			get => v_Hostname._Value;
			set
			{
				// Writers are serialised on the instance itself, but the getter reads without
				// taking the lock.
				lock (this)
				{
					v_Hostname._Value = value;
				}
			}
		}

		public StringValue v_Hostname { get; }

		public string DnsName
		{
			get => v_DnsName._Value;
			set
			{
				lock (this)
				{
					v_DnsName._Value = value;
				}
			}
		}

		public StringValue v_DnsName { get; }

		public string Ipv4Adresse
		{
			get => v_Ipv4Adresse._Value;
			set
			{
				lock (this)
				{
					v_Ipv4Adresse._Value = value;
				}
			}
		}

		public StringValue v_Ipv4Adresse { get; }

		public string InterneBezeichnung
		{
			get => v_InterneBezeichnung._Value;
			set
			{
				lock (this)
				{
					v_InterneBezeichnung._Value = value;
				}
			}
		}

		public StringValue v_InterneBezeichnung { get; }

		/// <summary>
		/// Null means not yet loaded; ErlaubteOrgniasationen fills it and RefreshDynamicValues
		/// resets it.
		/// </summary>
		protected IList<Organisation> erlaubteOrgniasationen = null;

		/// <summary>
		/// Calls the abstract GetErlaubteOrgniasationen once and caches the result; a null result
		/// is requested again on the next read.
		/// </summary>
		public IList<Organisation> ErlaubteOrgniasationen => erlaubteOrgniasationen ??= GetErlaubteOrgniasationen();
		public abstract IList<Organisation> GetErlaubteOrgniasationen();

		public Organisation Organisation
		{
			get => v_Organisation._Value;
			set
			{
				lock (this)
				{
					// The holder is assigned only when Equals reports a different organisation, so
					// setting the same one leaves it untouched.
					if (!Equals(v_Organisation._Value, value))
						v_Organisation._Value = value;
				}
			}
		}

		public ReferenceByIdValue<Organisation> v_Organisation { get; }

		public string Anzeige
		{
			get => v_Anzeige._Value;
			set
			{
				lock (this)
				{
					v_Anzeige._Value = value;
				}
			}
		}

		public StringValue v_Anzeige { get; }

		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			// Returns true at the first amended part: the base first, then each holder in column
			// order.
			if (base.IsAmended()) return true;
			if (v_Hostname.IsAmended()) return true;
			if (v_DnsName.IsAmended()) return true;
			if (v_Ipv4Adresse.IsAmended()) return true;
			if (v_InterneBezeichnung.IsAmended()) return true;
			if (v_Organisation.IsAmended()) return true;
			if (v_Anzeige.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Hostname.Reinit();
			v_DnsName.Reinit();
			v_Ipv4Adresse.Reinit();
			v_InterneBezeichnung.Reinit();
			v_Organisation.Reinit();
			v_Anzeige.Reinit();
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
			// Dropping the cache forces the next ErlaubteOrgniasationen read to call
			// GetErlaubteOrgniasationen again.
			erlaubteOrgniasationen = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// A key missing from the dictionary leaves that field's current value unchanged.
			if (value.ContainsKey("Hostname")) v_Hostname.AssignValueQuietly(value["Hostname"], "Hostname");
			if (value.ContainsKey("DnsName")) v_DnsName.AssignValueQuietly(value["DnsName"], "DnsName");
			if (value.ContainsKey("Ipv4Adresse")) v_Ipv4Adresse.AssignValueQuietly(value["Ipv4Adresse"], "Ipv4Adresse");
			if (value.ContainsKey("InterneBezeichnung")) v_InterneBezeichnung.AssignValueQuietly(value["InterneBezeichnung"], "InterneBezeichnung");
			if (value.ContainsKey("Organisation")) v_Organisation.AssignValueQuietly(value["Organisation"], "Organisation");
			if (value.ContainsKey("Anzeige")) v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
		}

		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// These names must pair with the parameters that AddUpdateCommandParameters adds for
			// the same columns.
			AddUpdateAssignment(assignments, "Hostname");
			AddUpdateAssignment(assignments, "DnsName");
			AddUpdateAssignment(assignments, "Ipv4Adresse");
			AddUpdateAssignment(assignments, "InterneBezeichnung");
			AddUpdateAssignment(assignments, "Organisation");
			AddUpdateAssignment(assignments, "Anzeige");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Hostname", Hostname);
			AddDbParameter(parameters, "DnsName", DnsName);
			AddDbParameter(parameters, "Ipv4Adresse", Ipv4Adresse);
			AddDbParameter(parameters, "InterneBezeichnung", InterneBezeichnung);
			// The column stores the referenced organisation's Id rather than the object.
			AddDbParameter(parameters, "Organisation", v_Organisation.Id);
			AddDbParameter(parameters, "Anzeige", Anzeige);
		}

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			// Each child element is matched by name and its inner text is used as the value;
			// unknown names are skipped.
			foreach (XmlNode nx in node.ChildNodes)
			{
				var valueOrReference = nx.InnerText;
				var loidAttribute = nx.Attributes?["Loid"]?.Value;
				switch (nx.Name)
				{
					case "Hostname":
						Hostname = valueOrReference;
						break;
					case "DnsName":
						DnsName = valueOrReference;
						break;
					case "Ipv4Adresse":
						Ipv4Adresse = valueOrReference;
						break;
					case "InterneBezeichnung":
						InterneBezeichnung = valueOrReference;
						break;
					case "Organisation":
						// If the Loid attribute is non-empty, the organisation is matched by its
						// parsed Guid, and if none matches, by Anzeige equal to the element text.
						// If the attribute is missing or empty, Organisation becomes null whatever
						// the text says. Guid.Parse throws FormatException for a malformed
						// attribute.
						Organisation = !string.IsNullOrEmpty(loidAttribute) ? ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(Guid.Parse(loidAttribute), x.Loid)) ?? ErlaubteOrgniasationen?.FirstOrDefault(x => Equals(x.Anzeige, valueOrReference)) : null;
						break;
					case "Anzeige":
						Anzeige = valueOrReference;
						break;
				}
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Hostname", Hostname);
			writer.WriteElement("DnsName", DnsName);
			writer.WriteElement("Ipv4Adresse", Ipv4Adresse);
			writer.WriteElement("InterneBezeichnung", InterneBezeichnung);
			// Written as a list of objects; UpdateFromXml has no case for this element, so reading
			// the XML back ignores it.
			writer.WriteElement("ErlaubteOrgniasationen", ErlaubteOrgniasationen?.Select(x => (Object)x).ToArray());
			writer.WriteElement("Organisation", Organisation);
			writer.WriteElement("Anzeige", Anzeige);
		}

		public DataObjects.Server ToDataObject()
		{
			var result = new DataObjects.Server
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Hostname = Hostname,
				DnsName = DnsName,
				Ipv4Adresse = Ipv4Adresse,
				InterneBezeichnung = InterneBezeichnung,
				ErlaubteOrgniasationen = ErlaubteOrgniasationen?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
				Organisation = Organisation?.Loid,
				Anzeige = Anzeige
			};
			return result;
		}

		public override string EntityName
		{
			get
			{
				return "Server";
			}
		}

		public static readonly string TableName = "Server";

		/// <summary>
		/// The order here sets the column order of GetColumnNamesAsString and so of every SELECT
		/// built with it.
		/// </summary>
		public static readonly string[] ColumnNames = {
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Hostname",
			"DnsName",
			"Ipv4Adresse",
			"InterneBezeichnung",
			"Organisation",
			"Anzeige"
		};

		public static readonly string[] AllColumnNames = {
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Hostname",
			"DnsName",
			"Ipv4Adresse",
			"InterneBezeichnung",
			"Organisation",
			"Anzeige"
		};

		public static readonly string[] CompositionPropertyNames = new string[0];

		public static readonly string IdentifyingAttributeName = "Anzeige";

		public static string GetColumnNamesAsString(string prefix)
		{
			// Prefix "x" gives "x.[Id]", "x.[Loid]" and so on for each column, joined by
			// ToCommaSeparatedString.
			return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
		}

		public static Server NewObject()
		{
			return NewObject<Server>();
		}

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// Id is null when the target is null or not an Object, and ObjectsByValue then
			// receives null.
			var id = (inverseAttributeTarget as Object)?.Id;
			// With no attribute name, all servers are used; otherwise only those whose column
			// holds the target's Id. Rows with a null Id are skipped. Each key is the display text
			// plus the technical id, so two servers with the same Anzeige still get distinct keys;
			// a repeated key would make ToDictionary throw.
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects<Server>() : ObjectsByValue<Server>(inverseAttributeName, id)).Where(x => x.Id != null).ToDictionary(x => string.Format("{0} {1}", x, x.v_Id.ToTechnicalString()), x => x.Id ?? default);
		}

		public static IList<Server> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Server>(settings);
		}

		public static Server ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<Server>(id, settings);
		}

		public static Server ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<Server>(loid, settings);
		}

		public static Server OwnObject()
		{
			return OwnObject<Server>();
		}

		public static IList<Server> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Server>(columnName, value);
		}

		public static IList<Server> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Server>(columnName, value);
		}

		public static IList<Server> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Server>(columnName, value);
		}

		public static IList<Server> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Server>(columnName, value);
		}

		public static IList<Server> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Server>(columnName, value);
		}

		public static IList<Server> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Server>(columnName, value);
		}

		public static IList<Server> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<Server>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A non-string value becomes null through the as cast before the like condition is
			// built.
			return BuildSelectStatement(typeof(Server), new SqlHelper.LikeCondition(columnName, value as string), false);
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Server), new SqlHelper.EqualCondition(new SqlHelper.EqualColumn(columnName), value), false);
		}

		public static string BuildSelectStatement(SqlHelper.SqlCondition condition)
		{
			return BuildSelectStatement(typeof(Server), condition, (SqlHelper.OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(Server), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlHelper.SqlCondition condition, SqlHelper.OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array, and null stays null.
			return BuildSelectStatement(typeof(Server), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
		}

		public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(Server), condition, orderByColumns, null, false);
		}

		public static string BuildSelectStatement(SqlHelper.SqlCondition condition, IList<SqlHelper.OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(Server), condition, orderByColumns, tableNameInSql, false);
		}
	}
}
