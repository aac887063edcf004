/*
 * Maps the "Dokument" table to an object with a name, a lazily loaded file and a reference kept by
 * id. Each field lives in a value wrapper built in the constructor, and the properties read and
 * write through it. The persistence hooks fill those wrappers from a row dictionary and emit
 * update assignments and parameters for the same three columns. XML and data-object methods
 * convert in both directions, and the static helpers pass Dokument as the type argument to the
 * generic query methods of the base class.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf.Tracing;
using System;
using System.Xml;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using de.ixvivia.Assist.Objects.DataObjects;
using Convert = System.Convert;

namespace de.ixvivia.Assist.Objects.Objects
{
	public abstract class DokumentBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		public static readonly string TableName = "Dokument";

		/// <summary>
		/// Unlike AllColumnNames this list leaves out "Datei", so selects built from
		/// GetColumnNamesAsString do not fetch file content; the Datei getter reads it later when
		/// first asked for.
		/// </summary>
		public static readonly string[] ColumnNames = new string[]{
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Bezeichnung",
			"Ticketabrechnung"
		};

		public static readonly string[] AllColumnNames = new string[]{
			"Id",
			"Loid",
			"CreatedOn",
			"UpdatedOn",
			"SortKey",
			"Bezeichnung",
			"Datei",
			"Ticketabrechnung"
		};

		public static readonly string[] CompositionPropertyNames = new string[]{
		};

		public static readonly string IdentifyingAttributeName = "Bezeichnung";

		public override string DbTableName
		{
			get { return "Dokument"; }
		}

		public override string ToString()
		{
			return this.Bezeichnung == null ? base.ToString() : this.Bezeichnung.ToString();
		}

		/// <summary>
		/// Returns the constant 1 whatever the object's state.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var result = 1;
			return result;
		}
		
		/// <summary>
		/// Only Bezeichnung and Datei are copied here, not Ticketabrechnung. Reading source.Datei
		/// can trigger the source's lazy file load, and assigning Datei writes a file row at once.
		/// </summary>
		public virtual void DeepCopyFrom(Dokument source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage($"{source}");
			base.DeepCopyFrom(source);
			// Quiet mode is ended in finally so an exception while copying does not leave the
			// object quiet.
			this.StartQuietMode();
			try
			{
				this.Bezeichnung = source?.Bezeichnung;
				this.Datei = source?.Datei;
			}
			finally
			{
				this.StopQuietMode();
			}

		}

		public override void DeepLoad()
		{
			var start = DateTime.Now;

			base.DeepLoad();
			this.StartQuietMode();

			try
			{
				if (!this.Id.HasValue) { };
				if (!this.Loid.HasValue) { };
				if (!this.CreatedOn.HasValue) { };
				if (!this.UpdatedOn.HasValue) { };
				if (!this.SortKey.HasValue) { };
				if (this.Bezeichnung == null) { };
			// Evaluating Datei goes through its getter, which can run the lazy read of all
			// columns.
			if (this.Datei?.Content == null) { };
				if (this.Ticketabrechnung == null) { };
			}
			finally
			{
				this.StopQuietMode();
				// Sits in finally, so the duration is logged even when loading throws.
				Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), start, this.ToString());
			}
		}

		/// <summary>
		/// The names given to the wrappers match the column and dictionary keys used by
		/// UpdateObjectFromPersistentValues and AddUpdateAssignment.
		/// </summary>
		protected DokumentBase() : base()
		{
			this.v_Bezeichnung = new StringValue(this, "Bezeichnung");
			this.v_Datei = new FileValue(this, "Datei");
			this.v_Ticketabrechnung = new ReferenceByIdValue<Ticketabbrechnung>(this, "Ticketabrechnung", false);
		}

		public string Bezeichnung
		{
			get { return this.v_Bezeichnung._Value; }
			set
			{
				this.v_Bezeichnung._Value = value;
			}
		}
		public StringValue v_Bezeichnung { get; }

		/// <summary>
		/// The getter returns a loaded file at once. Otherwise it reads the database only once per
		/// object: the flag is set before ReadFromDatabase, so a row whose file column is empty
		/// makes a second access return null without a new query.
		/// </summary>
		public de.ixvivia.Charis.Objects.Objects.File Datei
		{
			get
			{
				if (this.v_Datei._Value != null)
					return this.v_Datei._Value;

				if (this.ReadAllColumns) return this.v_Datei._Value;

				this.ReadAllColumns = true;
				this.ReadFromDatabase();

				this.OnAmended();
				return this.v_Datei._Value;
			}
			// The given File is not stored itself. Its content is copied into this object's own
			// File, created on first use, and that File is written to the database immediately.
			// Null only clears the value.
			set
			{
				if (value == null)
					this.v_Datei._Value = null;
				else
				{
					if (this.v_Datei._Value == null)
					{
						this.v_Datei._Value = NewObject<de.ixvivia.Charis.Objects.Objects.File>();
					}

					this.v_Datei._Value.DeepCopyFrom(value);
					this.v_Datei._Value.WriteToDatabase();
				}
			}
		}

		/// <summary>
		/// Write-only; the FileValue loads the file from the given path.
		/// </summary>
		public string Datei_AsFilePath
		{
			set { this.v_Datei.ValueAsFilePath = value; }
		}
		public FileValue v_Datei { get; }

		/// <summary>
		/// Assignment is skipped when Equals reports the same object, leaving the wrapper
		/// untouched.
		/// </summary>
		public Ticketabbrechnung Ticketabrechnung
		{
			get { return this.v_Ticketabrechnung._Value; }
			set
			{
				if ( !Equals(this.v_Ticketabrechnung._Value, value)) 
					this.v_Ticketabrechnung._Value = value;
			}
		}
		public ReferenceByIdValue<Ticketabbrechnung> v_Ticketabrechnung { get; }
		
		/// <summary>
		/// Amendment is passed on to the referenced Ticketabbrechnung, if one is set.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
			this.Ticketabrechnung?.OnAmended();
		}

		/// <summary>
		/// Reports a change if the base or any of the three wrappers reports one, checking in order
		/// and stopping at the first.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;

			if (this.v_Bezeichnung.IsAmended()) return true;
			if (this.v_Datei.IsAmended()) return true;
			if (this.v_Ticketabrechnung.IsAmended()) return true;

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			
			this.v_Bezeichnung.Reinit();
			this.v_Datei.Reinit();
			this.v_Ticketabrechnung.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}
		
		/// <summary>
		/// The file is treated as owned and deleted along with the document. Reading Datei here can
		/// load it first.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			
			this.Datei?.DeleteInDatabase();
		}
		
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			
			this.Ticketabrechnung?.Refresh();
		}
		
		/// <summary>
		/// Only keys present in the row are assigned, so a row selected with ColumnNames, which
		/// lacks "Datei", leaves a loaded file as it is.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			
			if ( value.ContainsKey("Bezeichnung")) this.v_Bezeichnung.AssignValueQuietly(value["Bezeichnung"], "Bezeichnung");
			if ( value.ContainsKey("Datei")) this.v_Datei.AssignValueQuietly(value["Datei"], "Datei");
			if ( value.ContainsKey("Ticketabrechnung")) this.v_Ticketabrechnung.AssignValueQuietly(value["Ticketabrechnung"], "Ticketabrechnung");
		}

		/// <summary>
		/// The three names must stay in step with AddUpdateCommandParameters so each assignment has
		/// a matching parameter.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			
			AddUpdateAssignment(assignments, "Bezeichnung");
			AddUpdateAssignment(assignments, "Datei");
			AddUpdateAssignment(assignments, "Ticketabrechnung");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);

			AddDbParameter(parameters, "Bezeichnung", this.Bezeichnung);
			// Passes the File object through the getter, which can trigger the lazy read; the
			// reference is passed by its Id.
			AddDbParameter(parameters, "Datei", this.Datei);
			AddDbParameter(parameters, "Ticketabrechnung", this.v_Ticketabrechnung.Id);
		}
		
		/// <summary>
		/// Child elements with other names are ignored.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			
			this.StartQuietMode();
			try
			{
				foreach (XmlNode child in node.ChildNodes)
				{
					var childInnerText = child.InnerText;
					var childLoid = child.Attributes?["Loid"]?.Value;
					switch (child.Name)
					{
						case "Loid":
							// A non-empty Loid is set and written to the database right away; an
							// empty one leaves Loid unchanged.
							if (!string.IsNullOrEmpty(childInnerText))
							{
								this.Loid = new Guid(childInnerText);
                                this.WriteToDatabase();
							}
							break;
						case "Bezeichnung": this.Bezeichnung = childInnerText; break;
						case "Datei": this.Datei = de.ixvivia.Charis.Objects.Objects.File.FromXmlNode(child); break;
						// The reference is found by the child's Loid attribute, not its text. A
						// missing or empty attribute clears it, and a malformed value makes
						// Guid.Parse throw.
						case "Ticketabrechnung": this.Ticketabrechnung = string.IsNullOrEmpty(childLoid) ? null : ObjectByValue<Ticketabbrechnung>("Loid", Guid.Parse(childLoid), null); break;
					}
				}
			}
			finally
			{
				this.StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteElement("Bezeichnung", this.Bezeichnung);
			writer.WriteElement("Datei", this.Datei);
			writer.WriteElement("Ticketabrechnung", this.Ticketabrechnung);
		}

		/// <summary>
		/// The file is exported as Base64 of its Content and the reference as its Loid; reading
		/// Datei can trigger the lazy load.
		/// </summary>
		public DataObjects.Dokument ToDataObject()
		{
			return new DataObjects.Dokument
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				Bezeichnung = this.Bezeichnung,
				Datei = this.Datei == null ? null : Convert.ToBase64String(this.Datei.Content),
				Ticketabrechnung = this.Ticketabrechnung?.Loid

			};
		}

		/// <summary>
		/// Id and SortKey are not taken from the data object. Unlike UpdateFromXml this runs
		/// outside quiet mode, and the Datei setter writes the decoded file row at once.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.Dokument from)
		{
			this.Loid = from.Loid;
			this.CreatedOn = from.CreatedOn;
			this.UpdatedOn = from.UpdatedOn;
			
			this.Bezeichnung = from.Bezeichnung;
			this.Datei = de.ixvivia.Charis.Objects.Objects.File.FromBase64String(from.Datei);
			this.Ticketabrechnung = ObjectByLoid<Ticketabbrechnung>(from.Ticketabrechnung);
		}

		public override string EntityName
		{
			get { return "Dokument"; }
		}
		/// <summary>
		/// With prefix "x" each name becomes "x.[Id]", "x.[Loid]" and so on, joined by
		/// ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix) { return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString(); }
		
		public static Dokument NewObject() { return NewObject<Dokument>(); }
		
		/// <summary>
		/// Without an attribute name all objects are used; otherwise those whose column equals the
		/// target's Id, which is null when the target is not a base Object. Objects without Id are
		/// skipped, and each key is the object's text plus its technical id.
		/// </summary>
		public static System.Collections.Generic.IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{ 
			var inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
		}

		public static IList<Dokument> AllObjects(DatabaseSettings settings = null) { return de.ixvivia.Charis.Objects.Abstract.Object.AllObjects<Dokument>(settings); }
		
		/// <summary>
		/// Returns at most 10 rows ordered by UpdatedOn, then Id. "1=1" lets additionalConditions
		/// and the known-up-to condition each begin with "and". The joins and conditions are
		/// inserted as raw SQL text.
		/// </summary>
		public static IList<Dokument> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			var sql = $@"select top 10
    {GetColumnNamesAsString("x")} 
from 
    {TableName} x
    {additionalJoins}
where
    1=1
    {additionalConditions}
    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
order by
    x.UpdatedOn asc,
    x.Id asc";
			return ObjectsUsingSql<Dokument>(sql);
		}
		
		public static Dokument ObjectById(int? id, DatabaseSettings settings = null) { return ObjectById<Dokument>(id, settings); }

		public static Dokument ObjectByLoid(Guid? loid, DatabaseSettings settings = null) { return ObjectByLoid<Dokument>(loid, settings); }
		
		public static Dokument OwnObject() { return OwnObject<Dokument>(); }

		public static IList<Dokument> ObjectsByValue(string columnName, bool? value)  { return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Dokument>(columnName, value); }

		public static IList<Dokument> ObjectsByValue(string columnName, Guid? value)  { return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Dokument>(columnName, value); }

		public static IList<Dokument> ObjectsByValue(string columnName, DateTime? value)  { return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Dokument>(columnName, value); }

		public static IList<Dokument> ObjectsByValue(string columnName, int? value)  { return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Dokument>(columnName, value); }

		public static IList<Dokument> ObjectsByValue(string columnName, decimal? value)  { return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Dokument>(columnName, value); }

		public static IList<Dokument> ObjectsByValue(string columnName, string value)  { return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsByValue<Dokument>(columnName, value); }

		public static IList<Dokument> ObjectsUsingSql(string sql, DatabaseSettings settings = null) { return de.ixvivia.Charis.Objects.Abstract.Object.ObjectsUsingSql<Dokument>(sql, settings); }

		/// <summary>
		/// The value is cast with "as string", so any non-string value becomes null in the LIKE
		/// condition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value) { return BuildSelectStatement(typeof(Dokument), new LikeCondition(columnName, value as string)); }
		public static string BuildSelectStatement(string columnName, object value) { return BuildSelectStatement(typeof(Dokument), new EqualCondition(new EqualColumn(columnName), value)); }

		public static string BuildSelectStatement(SqlCondition condition) { return BuildSelectStatement(typeof(Dokument), condition); }

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) { return BuildSelectStatement(typeof(Dokument), condition, orderByColumns); }

		/// <summary>
		/// A single order column is wrapped in a one-element array; null is passed on as null.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) { return BuildSelectStatement(typeof(Dokument), condition, orderByColumns == null ? null : new OrderByColumn[]{orderByColumns}, name); }

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) { return BuildSelectStatement(typeof(Dokument), condition, orderByColumns); }

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) { return BuildSelectStatement(typeof(Dokument), condition, orderByColumns, tableNameInSql); }
	}
}
