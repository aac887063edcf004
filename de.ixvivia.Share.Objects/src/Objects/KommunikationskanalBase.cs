/*
 * Base entity for the Kommunikationskanal table. Its columns are the five shared ones listed first
 * in ColumnNames plus Bezeichnung, which is held in a StringValue container. Each persistence path
 * extends the base class's version with a Bezeichnung step: loading from a value dictionary,
 * update assignments and parameters, XML import and export, and the amendment and reinit checks.
 * The DataObjects section maps between this object and the DataObjects.Kommunikationskanal
 * transfer type, either fully or filtered by a form or table view. Copying, deep loading and XML
 * import run inside quiet mode, and data-object updates run inside batch mode, each closed in a
 * finally block.
 */
namespace de.ixvivia.Share.Objects.Objects
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Globalization;
	using System.Linq;
	using System.Reflection;
	using System.Text.Json;
	using System.Xml;
	using de.ixvivia.Charis.Conf;
	using de.ixvivia.Charis.Objects;
	using de.ixvivia.Charis.Objects.Abstract;
	using de.ixvivia.Charis.Objects.Objects;
	using de.ixvivia.Charis.Objects.SqlHelper;
	using de.ixvivia.Charis.Objects.Values;
	using de.ixvivia.Charis.Tools;
	using Tracing = de.ixvivia.Charis.Conf.Tracing;

	public abstract partial class KommunikationskanalBase
			: de.ixvivia.Charis.Objects.Abstract.Object
	{
		#region Technical fields
		public static readonly string TableName = "Kommunikationskanal";

		/// <summary>
		/// GetColumnNamesAsString uses this list to build SELECTs. AllColumnNames holds the same
		/// names in a separate array, so changing one does not change the other.
		/// </summary>
		public static readonly string[] ColumnNames =
		[
				"Id",
				"Loid",
				"CreatedOn",
				"UpdatedOn",
				"SortKey",
				"Bezeichnung",
			];

		public static readonly string[] AllColumnNames =
		[
				"Id",
				"Loid",
				"CreatedOn",
				"UpdatedOn",
				"SortKey",
				"Bezeichnung",
			];

		public static readonly string[] CompositionPropertyNames =
		[
			];

		public static readonly string IdentifyingAttributeName = "Bezeichnung";
		#endregion

		#region Changing objects
		public override string DbTableName => "Kommunikationskanal";
		#endregion

		#region Standard ToString, Equals and GetHashCode methods
		/// <summary>
		/// A null Bezeichnung falls back to the base text. This string feeds progress messages,
		/// duration logs and the KeyIdMap keys.
		/// </summary>
		public override string ToString()
			=> Bezeichnung != null ? Bezeichnung : base.ToString();
		#endregion

		#region Own methods
		public int GetCompositionObjectsCount() => 1;

		/// <summary>
		/// Deep copy all properties from source object, identified by Id, to this one.
		/// Please do not copy Id.
		/// </summary>
		public virtual void DeepCopyFrom(
				Kommunikationskanal source,
				ProgressObserver progressObserver = null)
		{
			// Progress is counted before copying, and a null source is still counted, with a null
			// message.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);

			StartQuietMode();
			try
			{
				// A null source clears Bezeichnung rather than leaving it unchanged. This method
				// assigns no Id.
				Bezeichnung = source?.Bezeichnung;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Touch all relevant values for later updates.
		/// </summary>
		public override void DeepLoad()
		{
			// Timestamp for the duration logged in the finally block, which also runs when a read
			// throws.
			var start = DateTime.Now;

			base.DeepLoad();

			StartQuietMode();
			try
			{
				// Each condition reads one property through its getter, so every value,
				// Bezeichnung through its StringValue included, is accessed once while quiet mode
				// is on.
				if (!Id.HasValue) doNothing();
				if (!Loid.HasValue) doNothing();
				if (!CreatedOn.HasValue) doNothing();
				if (!UpdatedOn.HasValue) doNothing();
				if (!SortKey.HasValue) doNothing();
				if (Bezeichnung == null) doNothing();
			}
			finally
			{
				StopQuietMode();
				Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), start, ToString());
			}
		}
		#endregion

		#region Relationships between our objects
		#endregion

		#region Attributes
		/// <summary>
		/// Technically: Value container of string (Startet in CHARIS-Framework)
		/// Meaning: Kommunikationskanal (starter) - Kennzahl 'Bezeichnung' für die Gruppierung der Datensätze
		/// </summary>
		public string Bezeichnung
		{
			get => v_Bezeichnung._Value;
			// Reads and writes go through the container, which is what IsAmended, ReinitValues and
			// the database methods consult.
			set => v_Bezeichnung._Value = value; // Assignments possible, so use property
		}

		public de.ixvivia.Charis.Objects.Values.StringValue v_Bezeichnung { get; }
		#endregion

		protected KommunikationskanalBase()
		{
			// Created in the constructor, so every instance has a non-null v_Bezeichnung, and the
			// get-only property cannot be replaced later.
			v_Bezeichnung = new StringValue(this, @"Bezeichnung", false);
		}

		public override void OnAmended()
		{
			base.OnAmended();
		}

		#region Serializing support
		public override bool IsAmended()
		{
			if (base.IsAmended())
				return true;

			// The object counts as amended when the base reports so or when the Bezeichnung
			// container does. The base is checked first.
			if (v_Bezeichnung.IsAmended())
				return true;

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Bezeichnung.Reinit();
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
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			// A missing key leaves the current Bezeichnung unchanged, while a present key with a
			// null value assigns null. The quiet assignment bypasses the property setter.
			if (value.ContainsKey(@"Bezeichnung"))
				v_Bezeichnung.AssignValueQuietly(value[@"Bezeichnung"], "Bezeichnung");
		}
		#endregion

		#region Database serializing
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			// The assignment here and the parameter in AddUpdateCommandParameters both use the
			// literal Bezeichnung. Keep them in step if the column is renamed.
			AddUpdateAssignment(assignments, "Bezeichnung");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, @"Bezeichnung", Bezeichnung);
		}
		#endregion

		#region XML serializing
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();
			try
			{
				// Child elements are matched by name and unknown names are ignored. An empty
				// Bezeichnung element assigns an empty string.
				foreach (XmlNode subNode in node.ChildNodes)
				{
					var content = subNode.InnerText;
					var locNode = subNode.Attributes?["Loid"]?.Value;
					var loidValue = default(Guid?);
					switch (subNode.Name)
					{
						case "Loid":
							// Empty text clears Loid, and malformed text makes the Guid
							// constructor throw FormatException, which leaves quiet mode through
							// finally. The object is written to the database immediately, before
							// any later elements such as Bezeichnung are applied.
							loidValue = string.IsNullOrEmpty(content) ? null : new Guid(content);
							Loid = loidValue;
							UpdateObjectInDatabase();
							break;
						case "Bezeichnung":
							Bezeichnung = content;
							break;
						default:        //This should not occur now. But this XML parser is able to import other versions of our objects, perhaps with even more attributes!
							break;
					}
				}
				// Runs once after all child elements have been handled, still inside quiet mode.
				ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			// Writes the same element name that UpdateFromXml reads, so an exported node can be
			// imported again.
			base.WriteXml(writer);
			//Write our own attributes
			writer.WriteElement("Bezeichnung", this.Bezeichnung);
			//Be carefull about single-value compositions: Handle as compositions too!
		}
		#endregion
		#region DataObjects
		public de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal ToLightWeightDataObjectForFormView(
				Guid formViewLoid)
		{
			// The view is loaded from the model database. If it is missing, only the five shared
			// fields are filled and Bezeichnung stays unset.
			var view = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			var result = new de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
			if (view is null) return result;

			// The attributes of a fixed model entity are searched for the attribute with a fixed
			// Loid, and Bezeichnung is copied only when the view needs data for it. A missing
			// entity or an empty attribute list also leaves Bezeichnung unset.
			Entity toManyEntity = Entity.ObjectByLoid(new Guid("396cba7d-110f-4244-b0df-a7742b7b0f5d"), DatabaseSettings.ModelDatabase);
			var attributes = toManyEntity?.Attributes;
			if (attributes is null || !attributes.Any()) return result;

			if (view.NeedsDataFor(attributes.FirstOrDefault(
							x => x.Loid == new Guid("7625f8a4-74c7-415f-8d36-5d18c36ee51b"))))
				result.Bezeichnung = Bezeichnung;

			return result;
		}

		public de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal
				ToLightWeightDataObjectForTableView(
						Guid tableViewLoid)
		{
			// Same filtering as the form-view variant, driven by a table view instead.
			var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			var result = new de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
			if (tableView is null) return result;

			Entity toManyEntity = Entity.ObjectByLoid(new Guid("396cba7d-110f-4244-b0df-a7742b7b0f5d"), DatabaseSettings.ModelDatabase);
			var attributes = toManyEntity?.Attributes;
			if (attributes is null || !attributes.Any()) return result;

			if (tableView.NeedsDataFor(attributes.FirstOrDefault(
							x => x.Loid == new Guid("7625f8a4-74c7-415f-8d36-5d18c36ee51b"))))
				result.Bezeichnung = Bezeichnung;

			return result;
		}

		/// <summary>
		/// Both unfiltered conversions copy the same six fields, Bezeichnung included.
		/// </summary>
		public de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal
				ToLightWeightDataObject()
			=> new de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				Bezeichnung = this.Bezeichnung,
			};

		public de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal
				ToDataObject()
			=> new de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
				Bezeichnung = this.Bezeichnung,
			};

		public void UpdateFromDataObject(
				de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal from)
		{
			StartBatchMode();
			try
			{
				// A null Loid, CreatedOn or UpdatedOn in the source keeps the current value, but
				// Bezeichnung is always overwritten, even with null. Id and SortKey are never
				// taken over. A null argument throws NullReferenceException at the first access.
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				Bezeichnung = from.Bezeichnung;
			}
			finally
			{
				StopBatchMode();
			}
		}

		public static de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal Deserialize(
				string json)
		{
			// Null or empty input returns null without logging. Any exception from parsing or from
			// reading a field is logged together with the full JSON text, and null is returned.
			if (string.IsNullOrEmpty(json))
				return null;

			try
			{
				using var jsonDocument = JsonDocument.Parse(json);
				var jsonElement = jsonDocument.RootElement;
				// Id is not read from the JSON, so the result carries no Id from the input.
				return new de.ixvivia.Share.Objects.DataObjects.Kommunikationskanal
				{
					Loid = jsonElement.GetGuidValue("Loid"),
					CreatedOn = jsonElement.GetInstantValue("CreatedOn"),
					UpdatedOn = jsonElement.GetInstantValue("UpdatedOn"),
					SortKey = jsonElement.GetIntegerValue("SortKey"),
					// Special attributes
					Bezeichnung = jsonElement.GetStringValue("Bezeichnung"),
				};
			}
			catch (Exception ex)
			{
				Tracing.Log.Error(ex,
						$"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
				return null;
			}
		}
		#endregion

		public override string EntityName
			=> "Kommunikationskanal";

		public override string EntityTechnicalName
			=> "Kommunikationskanal";

		public override bool IsModelData
			=> false;

		/// <summary>
		/// We need a way to fetch the DataObjects in the right way
		/// but have another way to sort the TableValues.
		/// To separate the fetch from the select
		/// we use the prefix only during the fetch.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
			=> ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
	}
}
