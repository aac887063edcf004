/*
 * Defines the stored shape of an organisation, kept in the "Organisation" table. It has five text
 * attributes, and each one is backed by a value holder. Change detection, reinitialisation,
 * loading from persisted dictionaries, SQL update assignments and parameters, XML read/write and
 * the data-object snapshot all go through the same five columns by name. Adding or renaming an
 * attribute therefore means editing each of these places and ColumnNames together. The static
 * helpers hand queries and SELECT building to the generic base, typed to Organisation. The action
 * methods forward to a given administration view for its "Ansprechpersonen" rows.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Xml;

using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Tools;
using System.Data.Common;
using de.ixvivia.FirewallManager.Objects.DataObjects;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.FirewallManager.Objects.Objects
{
	/// <summary>
	/// Abstract, so callers work with the concrete Organisation type, which the static helpers and
	/// DeepCopyFrom are typed to.
	/// </summary>
	public abstract class OrganisationBase
		: Charis.Objects.Abstract.Object
	{
		public override string DbTableName { get { return "Organisation"; } }

		/// <summary>
		/// Converts this to a string.
		/// </summary>
		/// <returns> A string that represents this. </returns>
		public override string ToString()
		{
			// Falls back to the base text when Anzeige is null. KeyIdMap builds its dictionary
			// keys from this text, so changing it changes those keys.
			return this.Anzeige == null ? base.ToString() : this.Anzeige.ToString();
		}

		/// <summary>
		/// This method and the four after it forward one call to admin for the "Ansprechpersonen"
		/// rows and always return null. A null admin raises a NullReferenceException.
		/// </summary>
		public virtual string AnsprechpersonÖffnen(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("Ansprechpersonen");
			return null;
		}

		public virtual string AnsprechpersonAnlegen(IObjectAdministration admin)
		{
			admin.AddRow("Ansprechpersonen", true);
			return null;
		}

		public virtual string AnsprechpersonLöschen(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("Ansprechpersonen");
			return null;
		}

		public virtual string AnsprechpersonNachOben(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("Ansprechpersonen");
			return null;
		}

		public virtual string AnsprechpersonNachUnten(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("Ansprechpersonen");
			return null;
		}

		public int GetCompositionObjectsCount()
		{
			// Only the object itself is counted, because CompositionPropertyNames is empty and
			// there is nothing nested to copy.
			var result = 1; //für dieses Objekt selbst
			return result;
		}

		public virtual void DeepCopyFrom(Organisation source, Charis.Tools.ProgressObserver progressObserver = null)
		{
			// The observer is optional. A null source passes a null message instead of throwing
			// here.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// The attributes are assigned in quiet mode, and the finally block ends quiet mode
			// even if an assignment throws, so the object is never left quiet. With a null source,
			// each null-conditional read assigns null to its attribute.
			this.StartQuietMode();
			try
			{
				this.Kurzform = source?.Kurzform;
				this.Name = source?.Name;
				this.Homepage = source?.Homepage;
				this.Domäne = source?.Domäne;
				this.Anzeige = source?.Anzeige;
			}
			finally
			{
				this.StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			// The start time is taken before base loading, so the logged duration includes it. The
			// finally block logs even when loading throws.
			var start = DateTime.Now;
			base.DeepLoad();
			this.StartQuietMode();
			try
			{
				if (this.Id == null) ;
				if (this.Loid == null) ;
				if (this.CreatedOn == null) ;
				if (this.UpdatedOn == null) ;
				if (this.SortKey == null) ;
				if (this.Kurzform == null) ;
				if (this.Name == null) ;
				if (this.Homepage == null) ;
				if (this.Domäne == null) ;
				if (this.Anzeige == null) ;

			}
			finally
			{
				this.StopQuietMode();
				Charis.Conf.Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
		#region Inits

		protected OrganisationBase()
		{
			// The holders must exist before any property is touched, because every getter and
			// setter dereferences them. Each holder gets this object and the column name that the
			// persistence and XML methods also use. Homepage uses UrlValue, although its property
			// is a plain string.
			this.v_Kurzform = new StringValue(this, "Kurzform");
			this.v_Name = new StringValue(this, "Name");
			this.v_Homepage = new UrlValue(this, "Homepage");
			this.v_Domäne = new StringValue(this, "Domäne");
			this.v_Anzeige = new StringValue(this, "Anzeige");
		}

		#endregion

		#region Attribute

		public string Kurzform
		{
			get { return this.v_Kurzform._Value; }
			set
			{
				// Setters lock on this instance and getters do not. The same pattern repeats for
				// each attribute below.
				lock (this)
				{
					this.v_Kurzform._Value = value;
				}
			}
		}
		public StringValue v_Kurzform
		{
			get;
			private set;
		}
		public string Name
		{
			get { return this.v_Name._Value; }
			set
			{
				lock (this)
				{
					this.v_Name._Value = value;
				}
			}
		}
		public StringValue v_Name
		{
			get;
			private set;
		}
		public string Homepage
		{
			get { return this.v_Homepage._Value; }
			set
			{
				lock (this)
				{
					this.v_Homepage._Value = value;
				}
			}
		}
		public UrlValue v_Homepage
		{
			get;
			private set;
		}
		public string Domäne
		{
			get { return this.v_Domäne._Value; }
			set
			{
				lock (this)
				{
					this.v_Domäne._Value = value;
				}
			}
		}
		public StringValue v_Domäne
		{
			get;
			private set;
		}
		public string Anzeige
		{
			get { return this.v_Anzeige._Value; }
			set
			{
				lock (this)
				{
					this.v_Anzeige._Value = value;
				}
			}
		}
		public StringValue v_Anzeige
		{
			get;
			private set;
		}
		#endregion
		#region Value-Updates

		/// <summary>
		/// Updates the values based the latest loaded persisted values.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Determines whether at least one Value is amended.
		/// </summary>
		/// <returns> true if amended, false if not. </returns>
		public override bool IsAmended()
		{
			// Checks the base values first, then stops at the first amended holder, so it returns
			// true as soon as any single value has changed.
			if (base.IsAmended()) return true;
			if (this.v_Kurzform.IsAmended()) return true;
			if (this.v_Name.IsAmended()) return true;
			if (this.v_Homepage.IsAmended()) return true;
			if (this.v_Domäne.IsAmended()) return true;
			if (this.v_Anzeige.IsAmended()) return true;
			return false;
		}

		public override void ReinitValues()
		{
			// Calls base first, then reinitialises each of the five holders, so no attribute keeps
			// stale state.
			base.ReinitValues();
			this.v_Kurzform.Reinit();
			this.v_Name.Reinit();
			this.v_Homepage.Reinit();
			this.v_Domäne.Reinit();
			this.v_Anzeige.Reinit();
		}

		/// <summary>
		/// Resets the transient values.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		#endregion
		#region Persistence

		/// <summary>
		/// Writes the single value compositions.
		/// </summary>
		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Deletes the compositions.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>
		/// Refreshs dynamic values.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
		}

		/// <summary>
		/// Updates the object from persistent values.
		/// </summary>
		/// <param name="value"> The value. </param>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			// Only keys present in the dictionary are assigned, so a partial row leaves the other
			// attributes unchanged. Assignment goes through AssignValueQuietly rather than the
			// locking setters.
			if (value.ContainsKey("Kurzform")) this.v_Kurzform.AssignValueQuietly(value["Kurzform"], "Kurzform");
			if (value.ContainsKey("Name")) this.v_Name.AssignValueQuietly(value["Name"], "Name");
			if (value.ContainsKey("Homepage")) this.v_Homepage.AssignValueQuietly(value["Homepage"], "Homepage");
			if (value.ContainsKey("Domäne")) this.v_Domäne.AssignValueQuietly(value["Domäne"], "Domäne");
			if (value.ContainsKey("Anzeige")) this.v_Anzeige.AssignValueQuietly(value["Anzeige"], "Anzeige");
		}


		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// Each column named here has a parameter of the same name added in
			// AddUpdateCommandParameters. The two lists must stay in step or the update command
			// will reference a missing parameter.
			this.AddUpdateAssignment(assignments, "Kurzform");
			this.AddUpdateAssignment(assignments, "Name");
			this.AddUpdateAssignment(assignments, "Homepage");
			this.AddUpdateAssignment(assignments, "Domäne");
			this.AddUpdateAssignment(assignments, "Anzeige");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// Takes the current property values, so the parameters reflect any unsaved edits.
			this.AddDbParameter(parameters, "Kurzform", this.Kurzform);
			this.AddDbParameter(parameters, "Name", this.Name);
			this.AddDbParameter(parameters, "Homepage", this.Homepage);
			this.AddDbParameter(parameters, "Domäne", this.Domäne);
			this.AddDbParameter(parameters, "Anzeige", this.Anzeige);
		}

		#endregion

		#region Xml I/O

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			// Child elements are matched by exact name, and unknown names are ignored. If an
			// element repeats, the last one wins. An empty element yields an empty string, not
			// null. Unlike loading from persisted values, these assignments use the public locking
			// setters.
			foreach (XmlNode child in node.ChildNodes)
			{
				var innertext = child.InnerText;
				switch (child.Name)
				{
					case "Kurzform":
						this.Kurzform = innertext;
						break;
					case "Name":
						this.Name = innertext;
						break;
					case "Homepage":
						this.Homepage = innertext;
						break;
					case "Domäne":
						this.Domäne = innertext;
						break;
					case "Anzeige":
						this.Anzeige = innertext;
						break;
				}
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			// Base elements are written first, then the five attributes. Reading does not depend
			// on this order, because UpdateFromXml switches on the element names.
			XmlWriterExtension.WriteElement(writer, "Kurzform", this.Kurzform);
			XmlWriterExtension.WriteElement(writer, "Name", this.Name);
			XmlWriterExtension.WriteElement(writer, "Homepage", this.Homepage);
			XmlWriterExtension.WriteElement(writer, "Domäne", this.Domäne);
			XmlWriterExtension.WriteElement(writer, "Anzeige", this.Anzeige);
		}

		public DataObjects.Organisation ToDataObject()
		{
			// Builds a separate snapshot of the base columns and attributes. The strings and
			// nullable values it holds are not tied to this object's later edits.
			return new DataObjects.Organisation 
			{
				Id = this.Id, 
				Loid = this.Loid, 
				CreatedOn = this.CreatedOn, 
				UpdatedOn = this.UpdatedOn, 
				SortKey = this.SortKey, 
				Kurzform = this.Kurzform, 
				Name = this.Name, 
				Homepage = this.Homepage, 
				Domäne = this.Domäne, 
				Anzeige = this.Anzeige 
			};
		}

		#endregion
		#region Static

		public override string EntityName => "Organisation";

		public static readonly string TableName = "Organisation";
		/// <summary>
		/// ColumnNames and AllColumnNames hold the same ten entries: the five base columns first,
		/// then the five attributes.
		/// </summary>
		public static readonly string[] ColumnNames = new string[]{ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Kurzform", "Name", "Homepage", "Domäne", "Anzeige"};
		public static readonly string[] AllColumnNames = new string[]{ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Kurzform", "Name", "Homepage", "Domäne", "Anzeige"};
		public static readonly string[] CompositionPropertyNames = new string[]{ };
		/// <summary>
		/// Anzeige is also the text that ToString returns.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Anzeige";
		/// <summary>
		/// For example, the prefix "o" turns each name into "o.[Id]", "o.[Loid]" and so on, joined
		/// by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames
				.Select(name => $"{prefix}.[{name}]")
				.ToCommaSeparatedString();
		}
		#region Object

		/// <summary>
		/// Creates a new object.
		/// </summary>
		public static Organisation NewObject()
		{
			return Charis.Objects.Abstract.Object.NewObject<Organisation>();
		}

		public static IDictionary<string, int> KeyIdMap(
			string inverseAttributeName = null
			, object inverseAttributeTarget = null
			)
		{
			// A target that is null, or is not a Charis object, gives a null id. An empty or null
			// attribute name ignores the target and uses all objects. Objects without an Id are
			// skipped. Each key joins the display text with the technical id string, so
			// organisations with the same Anzeige still get distinct keys when their id strings
			// differ. Identical keys would make ToDictionary throw.
			var inverseAttributeTargetId = (inverseAttributeTarget as Charis.Objects.Abstract.Object)?.Id;
			return 
				(
					String.IsNullOrEmpty(inverseAttributeName)
					? AllObjects()
					: ObjectsByValue<Organisation>(inverseAttributeName, inverseAttributeTargetId)
				)
				.Where(x => x.Id.HasValue)
				.ToDictionary
				(
					x => $"{x} {x.v_Id.ToTechnicalString()}"
					, x => x.Id.GetValueOrDefault()
				);
		}
		public static IList<Organisation> AllObjects(DatabaseSettings settings = null)
		{
			return Charis.Objects.Abstract.Object.AllObjects<Organisation>(settings);
		}

		public static Organisation ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Charis.Objects.Abstract.Object.ObjectById<Organisation>(id, settings);
		}

		public static Organisation ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Charis.Objects.Abstract.Object.ObjectByLoid<Organisation>(loid, settings);
		}

		/// <summary>
		/// Gets the own object.
		/// </summary>
		/// <returns> The own object. </returns>
		public static Organisation OwnObject()
		{
			return Charis.Objects.Abstract.Object.OwnObject<Organisation>();
		}

		/// <summary>
		/// These overloads differ only in the value type and each forwards to the generic query
		/// typed to Organisation.
		/// </summary>
		public static IList<Organisation> ObjectsByValue(string columnName, bool? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, Guid? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, DateTime? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, int? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, decimal? value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsByValue(string columnName, string value)
		{
			return Charis.Objects.Abstract.Object.ObjectsByValue<Organisation>(columnName, value);
		}

		public static IList<Organisation> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return Charis.Objects.Abstract.Object.ObjectsUsingSql<Organisation>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// A value that is not a string becomes null through the "as" cast before it reaches
			// LikeCondition.
			return Charis.Objects.Abstract.Object.BuildSelectStatement(
				typeof(Organisation)
				, new Charis.Objects.SqlHelper.LikeCondition(columnName, value as string)
				, false
			);
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			// Unlike the LIKE variant, the value is passed through as an object, so non-string
			// values keep their type.
			return Charis.Objects.Abstract.Object.BuildSelectStatement(
				typeof(Organisation)
				, new Charis.Objects.SqlHelper.EqualCondition(new Charis.Objects.SqlHelper.EqualColumn(columnName), value)
				, false
			);
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(
				typeof(Organisation)
				, condition
			);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(
				typeof(Organisation)
				, condition
				, orderByColumns
			);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single ordering column is wrapped in a one-element array, and null is passed on as
			// null rather than as an empty array.
			return Charis.Objects.Abstract.Object.BuildSelectStatement(
				typeof(Organisation)
				, condition
				, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }
				, name
			);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(
				typeof(Organisation)
				, condition
				, orderByColumns
			);
		}

		public static string BuildSelectStatement(
			SqlCondition condition
			, IList<OrderByColumn> orderByColumns
			, string tableNameInSql
			)
		{
			return Charis.Objects.Abstract.Object.BuildSelectStatement(
				typeof(Organisation)
				, condition
				, orderByColumns
				, tableNameInSql
			);
		}

		#endregion
		#endregion
	}
}
