/*
 * Maps one configuration record to the KonfigurationShare table and carries it between the
 * database, XML, JSON and lightweight data objects. The constructor wraps each of the eight
 * configuration values (three references by id, four strings and one memo text) in a value holder,
 * and every other member walks the same eight holders or property names. Loading fills the holders
 * quietly from a dictionary of column values. Saving builds update assignments and parameters from
 * the same names. XML and data-object conversion go through the public properties. Adding a value
 * means touching each of these lists, the column arrays and the constructor in step.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Share.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Objects;

namespace de.ixvivia.Share.Objects.Objects
{
	/// <summary>
	/// Base for the KonfigurationShare class; the static helpers at the end pass that subclass as
	/// the type argument so callers get typed results.
	/// </summary>
	public abstract class KonfigurationShareBase : de.ixvivia.Charis.Objects.Abstract.Object 
	{
		#region Class definition
		public override string DbTableName 
		{
			get 
			{
				return "KonfigurationShare";
			}
		}
		
		/// <summary>
		/// The count is fixed at 1, which matches CompositionPropertyNames holding no entries.
		/// </summary>
		public int GetCompositionObjectsCount() 
		{
			var result = 1;
			return result;
		}
		
		/// <summary>
		/// Reports progress before copying, so the observer counts this object even if the copy
		/// later throws. With a null source every value becomes null through the null-conditional
		/// reads. Reference values are assigned as the same instances, not cloned.
		/// </summary>
		public virtual void DeepCopyFrom(KonfigurationShare source, de.ixvivia.Charis.Tools.ProgressObserver? progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			// Quiet mode spans all eight assignments and is ended in finally, so an exception
			// during the copy cannot leave the object in quiet mode.
			this.StartQuietMode();
			try
			{
				this.EigeneOrganisation = source?.EigeneOrganisation;
				this.KanalFürEMail = source?.KanalFürEMail;
				this.TicketnummerPräfix = source?.TicketnummerPräfix;
				this.TicketnummerSuffix = source?.TicketnummerSuffix;
				this.TicketverweisPräfix = source?.TicketverweisPräfix;
				this.TicketverweisSuffix = source?.TicketverweisSuffix;
				this.CSSFürUnformatierteEMails = source?.CSSFürUnformatierteEMails;
				this.Standardland = source?.Standardland;
			}
			finally
			{
				this.StopQuietMode();
			}
		}

		/// <summary>
		/// Reads every value once through its getter inside quiet mode. The start time is taken
		/// before base.DeepLoad so the logged duration covers the base work as well.
		/// </summary>
		public override void DeepLoad()
		{
			var deepLoadStart = DateTime.Now;
			base.DeepLoad();
			this.StartQuietMode();
			try
			{
				// Each line only reads one value; the three reference values are read through
				// ReferenceByIdValue._Value, the others through their holders.
				if (!this.Id.HasValue) doNothing();
				if (!this.Loid.HasValue) doNothing();
				if (!this.CreatedOn.HasValue) doNothing();
				if (!this.UpdatedOn.HasValue) doNothing();
				if (!this.SortKey.HasValue) doNothing();
				if (this.EigeneOrganisation == null) doNothing();
				if (this.KanalFürEMail == null) doNothing();
				if (this.TicketnummerPräfix == null) doNothing();
				if (this.TicketnummerSuffix == null) doNothing();
				if (this.TicketverweisPräfix == null) doNothing();
				if (this.TicketverweisSuffix == null) doNothing();
				if (this.CSSFürUnformatierteEMails == null) doNothing();
				if (this.Standardland == null) doNothing();
			}
			finally 
			{
				this.StopQuietMode();
				// Logged in finally, so the duration is written even when loading fails part way.
				de.ixvivia.Charis.Conf.Tracing.Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), deepLoadStart, ToString(), null);
			}
		}
		#endregion
		
		#region Value definitions
		/// <summary>
		/// Registers each holder with this object under the exact name used as column, dictionary
		/// key and XML element elsewhere; a rename here must be repeated in all those places.
		/// </summary>
		protected KonfigurationShareBase()
		{
			v_EigeneOrganisation = new ReferenceByIdValue<Organisation>(this, "EigeneOrganisation", false, false);
			v_KanalFürEMail = new ReferenceByIdValue<Kommunikationskanal>(this, "KanalFürEMail", false, false);
			v_TicketnummerPräfix = new StringValue(this, "TicketnummerPräfix", false);
			v_TicketnummerSuffix = new StringValue(this, "TicketnummerSuffix", false);
			v_TicketverweisPräfix = new StringValue(this, "TicketverweisPräfix", false);
			v_TicketverweisSuffix = new StringValue(this, "TicketverweisSuffix", false);
			v_CSSFürUnformatierteEMails = new MemoValue(this, "CSSFürUnformatierteEMails", false);
			v_Standardland = new ReferenceByIdValue<Land>(this, "Standardland", false, false);
		}

		public Organisation EigeneOrganisation 
		{
			get 
			{
				return v_EigeneOrganisation._Value;
			}
			set 
			{
				// Reference setters assign only when the new object differs by object.Equals, so
				// setting the same reference again does not touch the holder; the string setters
				// below assign unconditionally.
				if(!object.Equals(v_EigeneOrganisation._Value, value))
				{
					v_EigeneOrganisation._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Organisation> v_EigeneOrganisation { get; }

		public Kommunikationskanal KanalFürEMail 
		{
			get 
			{
				return v_KanalFürEMail._Value;
			}
			set 
			{
				if(!object.Equals(v_KanalFürEMail._Value, value))
				{
					v_KanalFürEMail._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Kommunikationskanal> v_KanalFürEMail { get; }

		public string TicketnummerPräfix 
		{
			get 
			{
				return v_TicketnummerPräfix._Value;
			}
			set 
			{
				v_TicketnummerPräfix._Value = value;
			}
		}
		public StringValue v_TicketnummerPräfix { get; }

		public string TicketnummerSuffix 
		{
			get 
			{
				return v_TicketnummerSuffix._Value;
			}
			set 
			{
				v_TicketnummerSuffix._Value = value;
			}
		}
		public StringValue v_TicketnummerSuffix { get; }

		public string TicketverweisPräfix 
		{
			get 
			{
				return v_TicketverweisPräfix._Value;
			}
			set 
			{
				v_TicketverweisPräfix._Value = value;
			}
		}
		public StringValue v_TicketverweisPräfix { get; }

		public string TicketverweisSuffix 
		{
			get 
			{
				return v_TicketverweisSuffix._Value;
			}
			set 
			{
				v_TicketverweisSuffix._Value = value;
			}
		}
		public StringValue v_TicketverweisSuffix { get; }

		public string CSSFürUnformatierteEMails 
		{
			get 
			{
				// The memo holder is read and written through the StringValue type, so this
				// property behaves like the other string values.
				return ((StringValue) v_CSSFürUnformatierteEMails)._Value;
			}
			set 
			{
				((StringValue) v_CSSFürUnformatierteEMails)._Value = value;
			}
		}
		public MemoValue v_CSSFürUnformatierteEMails { get; }

		public Land Standardland 
		{
			get 
			{
				return v_Standardland._Value;
			}
			set 
			{
				if(!object.Equals(v_Standardland._Value, value))
				{
					v_Standardland._Value = value;
				}
			}
		}
		public ReferenceByIdValue<Land> v_Standardland { get; }
		#endregion

		#region Saving and loading
		public override void OnAmended()
		{
			base.OnAmended();
		}
		
		/// <summary>
		/// Stops at the first amended holder; the object counts as amended if the base or any one
		/// of the eight values is.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_EigeneOrganisation.IsAmended()) return true;
			if (v_KanalFürEMail.IsAmended()) return true;
			if (v_TicketnummerPräfix.IsAmended()) return true;
			if (v_TicketnummerSuffix.IsAmended()) return true;
			if (v_TicketverweisPräfix.IsAmended()) return true;
			if (v_TicketverweisSuffix.IsAmended()) return true;
			if (v_CSSFürUnformatierteEMails.IsAmended()) return true;
			if (v_Standardland.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Must reinitialise the same eight holders that IsAmended checks, otherwise a value could
		/// stay flagged as amended after reinitialisation.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_EigeneOrganisation.Reinit();
			v_KanalFürEMail.Reinit();
			v_TicketnummerPräfix.Reinit();
			v_TicketnummerSuffix.Reinit();
			v_TicketverweisPräfix.Reinit();
			v_TicketverweisSuffix.Reinit();
			v_CSSFürUnformatierteEMails.Reinit();
			v_Standardland.Reinit();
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

		/// <summary>
		/// Only keys present in the dictionary are assigned; a value whose column is missing keeps
		/// its current content. Assignment is quiet, so loading from persistence does not count as
		/// a user change.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("EigeneOrganisation")) v_EigeneOrganisation.AssignValueQuietly(value["EigeneOrganisation"], "EigeneOrganisation");
			if (value.ContainsKey("KanalFürEMail")) v_KanalFürEMail.AssignValueQuietly(value["KanalFürEMail"], "KanalFürEMail");
			if (value.ContainsKey("TicketnummerPräfix")) v_TicketnummerPräfix.AssignValueQuietly(value["TicketnummerPräfix"], "TicketnummerPräfix");
			if (value.ContainsKey("TicketnummerSuffix")) v_TicketnummerSuffix.AssignValueQuietly(value["TicketnummerSuffix"], "TicketnummerSuffix");
			if (value.ContainsKey("TicketverweisPräfix")) v_TicketverweisPräfix.AssignValueQuietly(value["TicketverweisPräfix"], "TicketverweisPräfix");
			if (value.ContainsKey("TicketverweisSuffix")) v_TicketverweisSuffix.AssignValueQuietly(value["TicketverweisSuffix"], "TicketverweisSuffix");
			if (value.ContainsKey("CSSFürUnformatierteEMails")) ((StringValue) v_CSSFürUnformatierteEMails).AssignValueQuietly(value["CSSFürUnformatierteEMails"], "CSSFürUnformatierteEMails");
			if (value.ContainsKey("Standardland")) v_Standardland.AssignValueQuietly(value["Standardland"], "Standardland");
		}

		/// <summary>
		/// The column names listed here and the parameters added in AddUpdateCommandParameters must
		/// match one for one, since each assignment refers to a parameter of the same name.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "EigeneOrganisation");
			AddUpdateAssignment(assignments, "KanalFürEMail");
			AddUpdateAssignment(assignments, "TicketnummerPräfix");
			AddUpdateAssignment(assignments, "TicketnummerSuffix");
			AddUpdateAssignment(assignments, "TicketverweisPräfix");
			AddUpdateAssignment(assignments, "TicketverweisSuffix");
			AddUpdateAssignment(assignments, "CSSFürUnformatierteEMails");
			AddUpdateAssignment(assignments, "Standardland");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// References are stored by their database Id from the holder, while the data objects
			// and XML below identify them by Loid.
			AddDbParameter(parameters, "EigeneOrganisation", v_EigeneOrganisation.Id);
			AddDbParameter(parameters, "KanalFürEMail", v_KanalFürEMail.Id);
			AddDbParameter(parameters, "TicketnummerPräfix", TicketnummerPräfix);
			AddDbParameter(parameters, "TicketnummerSuffix", TicketnummerSuffix);
			AddDbParameter(parameters, "TicketverweisPräfix", TicketverweisPräfix);
			AddDbParameter(parameters, "TicketverweisSuffix", TicketverweisSuffix);
			AddDbParameter(parameters, "CSSFürUnformatierteEMails", CSSFürUnformatierteEMails);
			AddDbParameter(parameters, "Standardland", v_Standardland.Id);
		}
		#endregion

		#region Xml serialization and deserialization
		/// <summary>
		/// Applies each known child element to the matching value inside quiet mode; unknown
		/// element names are ignored. An empty element sets a string value to the empty inner text.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			this.StartQuietMode();
			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					var valueString = childNode.InnerText;
					// Reference elements carry the referenced object's Loid in an attribute and a
					// readable name as inner text.
					var loidString = childNode.Attributes?["Loid"]?.Value;
					switch(childNode.Name)
					{
						case "Loid":
							// An empty Loid element clears the Loid; the object is written to the
							// database at once, before the remaining elements are applied.
							this.Loid = !String.IsNullOrEmpty(valueString) ? new Guid(valueString) : null;
							this.UpdateObjectInDatabase();
							break;
						case "EigeneOrganisation":
							// Lookup by Loid comes first and the Anzeige text is only a fallback
							// when no object has that Loid. If the Loid attribute is missing or
							// empty the reference becomes null even when inner text is present. A
							// malformed Loid makes Guid.Parse throw, which skips
							// ExecuteSubsequentTasks but still ends quiet mode.
							EigeneOrganisation = !String.IsNullOrEmpty(loidString)
								? (Organisation.ObjectByValue<Organisation>("Loid", Guid.Parse(loidString)) ??
								   Organisation.ObjectByValue<Organisation>("Anzeige", valueString))
								: null;
							break;
						case "KanalFürEMail":
							// Same scheme as above, with Bezeichnung as the fallback field for the
							// name lookup.
							KanalFürEMail = !String.IsNullOrEmpty(loidString)
								? (Kommunikationskanal.ObjectByValue<Kommunikationskanal>("Loid", Guid.Parse(loidString)) ??
								   Kommunikationskanal.ObjectByValue<Kommunikationskanal>("Bezeichnung", valueString))
								: null;
							break;
						case "TicketnummerPräfix":
							TicketnummerPräfix = valueString;
							break;
						case "TicketnummerSuffix":
							TicketnummerSuffix = valueString;
							break;
						case "TicketverweisPräfix":
							TicketverweisPräfix = valueString;
							break;
						case "TicketverweisSuffix":
							TicketverweisSuffix = valueString;
							break;
						case "CSSFürUnformatierteEMails":
							CSSFürUnformatierteEMails = valueString;
							break;
						case "Standardland":
							// Same scheme again, falling back to the Name field.
							Standardland = !String.IsNullOrEmpty(loidString)
								? (Land.ObjectByValue<Land>("Loid", Guid.Parse(loidString)) ??
								   Land.ObjectByValue<Land>("Name", valueString))
								: null;
							break;
					}
				}
				// Runs once after all elements have been applied, so follow-up work sees the
				// complete set of values.
				ExecuteSubsequentTasks();
			}
			finally 
			{
				this.StopQuietMode();
			}
		}

		/// <summary>
		/// Element names match the cases in UpdateFromXml, so output written here can be read back
		/// by it.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("EigeneOrganisation", EigeneOrganisation);
			writer.WriteElement("KanalFürEMail", KanalFürEMail);
			writer.WriteElement("TicketnummerPräfix", TicketnummerPräfix);
			writer.WriteElement("TicketnummerSuffix", TicketnummerSuffix);
			writer.WriteElement("TicketverweisPräfix", TicketverweisPräfix);
			writer.WriteElement("TicketverweisSuffix", TicketverweisSuffix);
			writer.WriteElement("CSSFürUnformatierteEMails", CSSFürUnformatierteEMails);
			writer.WriteElement("Standardland", Standardland);
		}

		#endregion

		#region Light weight data object
		/// <summary>
		/// Always copies Id, Loid, CreatedOn, UpdatedOn and SortKey. The eight configuration values
		/// are added only when the form view exists in the model database, the entity's attribute
		/// list is non-empty and the view reports needing that attribute; references are reduced to
		/// their Loid.
		/// </summary>
		public de.ixvivia.Share.Objects.DataObjects.KonfigurationShare ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			var formView = FormViewBase.ObjectByLoid(formViewLoid, de.ixvivia.Charis.Conf.DatabaseSettings.ModelDatabase);
			var result = new de.ixvivia.Share.Objects.DataObjects.KonfigurationShare
			{
				Id = Id, 
				Loid = Loid, 
				CreatedOn = CreatedOn, 
				UpdatedOn = UpdatedOn, 
				SortKey = SortKey, 
			};
			// Without a form view the result carries only the identifying and timestamp fields.
			if (formView == null) return result;
			var attributeList = EntityBase.ObjectByLoid(new Guid("fea4f933-9302-4f56-a100-10a2bb858a33"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributeList == null || !attributeList.Any()) return result;
			// Each attribute is looked up by its fixed Loid; one that is not found stays null and
			// is still passed to NeedsDataFor.
			var attribute_0 = attributeList.FirstOrDefault(x => x.Loid == new Guid("32bf21ec-c437-4f2d-b182-bfb319beafde"));
			var attribute_1 = attributeList.FirstOrDefault(x => x.Loid == new Guid("f408b038-37b2-4c3c-b6ff-806234f0a42b"));
			var attribute_2 = attributeList.FirstOrDefault(x => x.Loid == new Guid("2d370bd8-0ba1-4657-abae-171c25116617"));
			var attribute_3 = attributeList.FirstOrDefault(x => x.Loid == new Guid("6313754d-a3a3-4454-b55f-c649f01c980e"));
			var attribute_4 = attributeList.FirstOrDefault(x => x.Loid == new Guid("2f81c7bd-e054-46fa-8c63-9d761da072fd"));
			var attribute_5 = attributeList.FirstOrDefault(x => x.Loid == new Guid("9bce6d18-a741-4e39-9d99-31a28becd792"));
			var attribute_6 = attributeList.FirstOrDefault(x => x.Loid == new Guid("fcabb65a-12d1-4a19-91e5-7d4995bdd45b"));
			var attribute_7 = attributeList.FirstOrDefault(x => x.Loid == new Guid("7bfb4ea0-4d8f-4b93-bf7d-d59434eaf332"));
			if (formView.NeedsDataFor(attribute_0)) result.EigeneOrganisation = EigeneOrganisation?.Loid;
			if (formView.NeedsDataFor(attribute_1)) result.KanalFürEMail = KanalFürEMail?.Loid;
			if (formView.NeedsDataFor(attribute_2)) result.TicketnummerPräfix = TicketnummerPräfix;
			if (formView.NeedsDataFor(attribute_3)) result.TicketnummerSuffix = TicketnummerSuffix;
			if (formView.NeedsDataFor(attribute_4)) result.TicketverweisPräfix = TicketverweisPräfix;
			if (formView.NeedsDataFor(attribute_5)) result.TicketverweisSuffix = TicketverweisSuffix;
			if (formView.NeedsDataFor(attribute_6)) result.CSSFürUnformatierteEMails = CSSFürUnformatierteEMails;
			if (formView.NeedsDataFor(attribute_7)) result.Standardland = Standardland?.Loid;
			return result;
		}

		/// <summary>
		/// Same selection as the form view variant, with the table view deciding which of the eight
		/// values are filled.
		/// </summary>
		public de.ixvivia.Share.Objects.DataObjects.KonfigurationShare ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			var tableView = TableViewBase.ObjectByLoid(tableViewLoid, de.ixvivia.Charis.Conf.DatabaseSettings.ModelDatabase);
			var result = new de.ixvivia.Share.Objects.DataObjects.KonfigurationShare
			{
				Id = Id, 
				Loid = Loid, 
				CreatedOn = CreatedOn, 
				UpdatedOn = UpdatedOn, 
				SortKey = SortKey, 
			};
			if (tableView == null) return result;
			var attributeList = EntityBase.ObjectByLoid(new Guid("fea4f933-9302-4f56-a100-10a2bb858a33"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributeList == null || !attributeList.Any()) return result;
			var attribute_0 = attributeList.FirstOrDefault(x => x.Loid == new Guid("32bf21ec-c437-4f2d-b182-bfb319beafde"));
			var attribute_1 = attributeList.FirstOrDefault(x => x.Loid == new Guid("f408b038-37b2-4c3c-b6ff-806234f0a42b"));
			var attribute_2 = attributeList.FirstOrDefault(x => x.Loid == new Guid("2d370bd8-0ba1-4657-abae-171c25116617"));
			var attribute_3 = attributeList.FirstOrDefault(x => x.Loid == new Guid("6313754d-a3a3-4454-b55f-c649f01c980e"));
			var attribute_4 = attributeList.FirstOrDefault(x => x.Loid == new Guid("2f81c7bd-e054-46fa-8c63-9d761da072fd"));
			var attribute_5 = attributeList.FirstOrDefault(x => x.Loid == new Guid("9bce6d18-a741-4e39-9d99-31a28becd792"));
			var attribute_6 = attributeList.FirstOrDefault(x => x.Loid == new Guid("fcabb65a-12d1-4a19-91e5-7d4995bdd45b"));
			var attribute_7 = attributeList.FirstOrDefault(x => x.Loid == new Guid("7bfb4ea0-4d8f-4b93-bf7d-d59434eaf332"));
			if (tableView.NeedsDataFor(attribute_0)) result.EigeneOrganisation = EigeneOrganisation?.Loid;
			if (tableView.NeedsDataFor(attribute_1)) result.KanalFürEMail = KanalFürEMail?.Loid;
			if (tableView.NeedsDataFor(attribute_2)) result.TicketnummerPräfix = TicketnummerPräfix;
			if (tableView.NeedsDataFor(attribute_3)) result.TicketnummerSuffix = TicketnummerSuffix;
			if (tableView.NeedsDataFor(attribute_4)) result.TicketverweisPräfix = TicketverweisPräfix;
			if (tableView.NeedsDataFor(attribute_5)) result.TicketverweisSuffix = TicketverweisSuffix;
			if (tableView.NeedsDataFor(attribute_6)) result.CSSFürUnformatierteEMails = CSSFürUnformatierteEMails;
			if (tableView.NeedsDataFor(attribute_7)) result.Standardland = Standardland?.Loid;
			return result;
		}
		
		/// <summary>
		/// Carries only the identifying and timestamp fields, never the configuration values.
		/// </summary>
		public de.ixvivia.Share.Objects.DataObjects.KonfigurationShare ToLightWeightDataObject()
		{
			return new de.ixvivia.Share.Objects.DataObjects.KonfigurationShare
			{
				Id = Id, 
				Loid = Loid, 
				CreatedOn = CreatedOn, 
				UpdatedOn = UpdatedOn, 
				SortKey = SortKey, 
			};
		}
		#endregion

		#region Data object
		/// <summary>
		/// Full copy with every value; references become their Loid, or null when unset.
		/// </summary>
		public de.ixvivia.Share.Objects.DataObjects.KonfigurationShare ToDataObject()
		{
			return new de.ixvivia.Share.Objects.DataObjects.KonfigurationShare
			{
				Id = Id, 
				Loid = Loid, 
				CreatedOn = CreatedOn, 
				UpdatedOn = UpdatedOn, 
				SortKey = SortKey, 
				EigeneOrganisation = EigeneOrganisation?.Loid, 
				KanalFürEMail = KanalFürEMail?.Loid, 
				TicketnummerPräfix = TicketnummerPräfix, 
				TicketnummerSuffix = TicketnummerSuffix, 
				TicketverweisPräfix = TicketverweisPräfix, 
				TicketverweisSuffix = TicketverweisSuffix, 
				CSSFürUnformatierteEMails = CSSFürUnformatierteEMails, 
				Standardland = Standardland?.Loid, 
			};
		}
		
		/// <summary>
		/// Loid, CreatedOn and UpdatedOn keep their current values when the source leaves them
		/// null, but references and strings are overwritten, so a null in the source clears them.
		/// Id and SortKey are not taken from the source. A null argument throws on the first read.
		/// </summary>
		public void UpdateFromDataObject(de.ixvivia.Share.Objects.DataObjects.KonfigurationShare from)
		{
			// Batch mode wraps all assignments and is ended in finally even if a lookup throws.
			this.StartBatchMode();
			try
			{
				Loid = from.Loid ?? Loid;
				CreatedOn = from.CreatedOn ?? CreatedOn;
				UpdatedOn = from.UpdatedOn ?? UpdatedOn;
				// The reference is resolved by Loid; if no object is found the value becomes null.
				EigeneOrganisation = Organisation.ObjectByLoid<Organisation>(from.EigeneOrganisation);
				KanalFürEMail = Kommunikationskanal.ObjectByLoid<Kommunikationskanal>(from.KanalFürEMail);
				TicketnummerPräfix = from.TicketnummerPräfix;
				TicketnummerSuffix = from.TicketnummerSuffix;
				TicketverweisPräfix = from.TicketverweisPräfix;
				TicketverweisSuffix = from.TicketverweisSuffix;
				CSSFürUnformatierteEMails = from.CSSFürUnformatierteEMails;
				Standardland = Land.ObjectByLoid<Land>(from.Standardland);
			}
			finally 
			{
				this.StopBatchMode();
			}
		}

		/// <summary>
		/// Returns null for null or empty input and, after logging the exception and the JSON text,
		/// for any parse or read failure. Id is never read, so a deserialised object carries no
		/// database id.
		/// </summary>
		public static de.ixvivia.Share.Objects.DataObjects.KonfigurationShare? Deserialize(string? json)
		{
			if (String.IsNullOrEmpty(json)) return null;
			try
			{
				using var doc = JsonDocument.Parse(json);
				var root = doc.RootElement;
				// JSON keys spell umlauts as ae or ue and give references a Loid suffix, for
				// example TicketnummerPraefix for TicketnummerPräfix and KanalFuerEMailLoid for
				// KanalFürEMail.
				return new de.ixvivia.Share.Objects.DataObjects.KonfigurationShare()
				{
					Loid = root.GetGuidValue("Loid"), 
					CreatedOn = root.GetInstantValue("CreatedOn"), 
					UpdatedOn = root.GetInstantValue("UpdatedOn"), 
					SortKey = root.GetIntegerValue("SortKey"), 
					EigeneOrganisation = root.GetGuidValue("EigeneOrganisationLoid"), 
					KanalFürEMail = root.GetGuidValue("KanalFuerEMailLoid"), 
					TicketnummerPräfix = root.GetStringValue("TicketnummerPraefix"), 
					TicketnummerSuffix = root.GetStringValue("TicketnummerSuffix"), 
					TicketverweisPräfix = root.GetStringValue("TicketverweisPraefix"), 
					TicketverweisSuffix = root.GetStringValue("TicketverweisSuffix"), 
					CSSFürUnformatierteEMails = root.GetMemoValue("CSSFuerUnformatierteEMails"), 
					Standardland = root.GetGuidValue("StandardlandLoid"), 
				};
			}
			catch (Exception ex) 
			{
				de.ixvivia.Charis.Conf.Tracing.Log.Error(ex, $"{System.Reflection.MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
				return null;
			}
		}

		#endregion

		#region Meta inforamtions about composition, identification and tables/sql
		/// <summary>
		/// Readable entity name with a space, unlike the technical name and table name below.
		/// </summary>
		public override string EntityName
		{
			get
			{
				return "Konfiguration Share";
			}
		}

		public override string EntityTechnicalName
		{
			get
			{
				return "KonfigurationShare";
			}
		}

		/// <summary>
		/// Reports that these records are not model data.
		/// </summary>
		public override bool IsModelData
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Builds the select list from ColumnNames, each name bracketed and qualified by the
		/// prefix; with prefix "x" the items read x.[Id], x.[Loid] and so on, joined by
		/// ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		#endregion
		#region Sql static methods
		public static readonly string TableName = "KonfigurationShare";

		/// <summary>
		/// Order and spelling must match the database columns and the names used in the update and
		/// load methods above.
		/// </summary>
		public static readonly string[] ColumnNames = {
			"Id"
			, "Loid"
			, "CreatedOn"
			, "UpdatedOn"
			, "SortKey"
			, "EigeneOrganisation"
			, "KanalFürEMail"
			, "TicketnummerPräfix"
			, "TicketnummerSuffix"
			, "TicketverweisPräfix"
			, "TicketverweisSuffix"
			, "CSSFürUnformatierteEMails"
			, "Standardland"
		};

		/// <summary>
		/// Holds the same thirteen names as ColumnNames.
		/// </summary>
		public static readonly string[] AllColumnNames = {
			"Id"
			, "Loid"
			, "CreatedOn"
			, "UpdatedOn"
			, "SortKey"
			, "EigeneOrganisation"
			, "KanalFürEMail"
			, "TicketnummerPräfix"
			, "TicketnummerSuffix"
			, "TicketverweisPräfix"
			, "TicketverweisSuffix"
			, "CSSFürUnformatierteEMails"
			, "Standardland"
		};

		public static readonly string[] CompositionPropertyNames = {
		};
		
		public static readonly string IdentifyingAttributeName = "";

		public static KonfigurationShare NewObject()
		{
			return NewObject<KonfigurationShare>();
		}

		/// <summary>
		/// Restricts to objects whose inverse attribute matches the target's Id when a name is
		/// given, otherwise takes all objects. Objects without an Id are dropped, so the value is
		/// never the fallback 0. Each key joins the object's text with its technical Id;
		/// ToDictionary throws if two objects give the same key text.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
		{
			// A target that is not an Object yields a null id for the lookup.
			var id = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			return (!String.IsNullOrEmpty(inverseAttributeName) ? ObjectsByValue<KonfigurationShare>(inverseAttributeName, id) : AllObjects<KonfigurationShare>())
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id ?? 0);
		}

		public static new IList<KonfigurationShare> AllObjects(DatabaseSettings? settings = null)
		{
			return AllObjects<KonfigurationShare>(settings);
		}

		/// <summary>
		/// Returns at most ten rows, ordered by UpdatedOn and then Id ascending. The known-up-to
		/// condition from the base is appended after the caller's conditions. The where clause
		/// starts with 1=1, so additionalConditions must begin with a connector such as "and";
		/// additionalJoins is inserted as given after the table.
		/// </summary>
		public static new IList<KonfigurationShare> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			var sqlCommand = $@"select top 10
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
			return ObjectsUsingSql<KonfigurationShare>(sqlCommand);
		}

		public static new KonfigurationShare? ObjectById(int? id, DatabaseSettings? settings = null)
		{
			return ObjectById<KonfigurationShare>(id, settings);
		}

		public static new KonfigurationShare? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
		{
			return ObjectByLoid<KonfigurationShare>(loid, settings);
		}

		/// <summary>
		/// Typed wrapper for the base OwnObject lookup.
		/// </summary>
		public static new KonfigurationShare OwnObject()
		{
			return OwnObject<KonfigurationShare>();
		}

		/// <summary>
		/// The ObjectsByValue overloads only fix the type argument; each one forwards the column
		/// name and value unchanged.
		/// </summary>
		public static new IList<KonfigurationShare> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<KonfigurationShare>(columnName, value);
		}

		public static new IList<KonfigurationShare> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<KonfigurationShare>(columnName, value);
		}

		public static new IList<KonfigurationShare> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<KonfigurationShare>(columnName, value);
		}

		public static new IList<KonfigurationShare> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<KonfigurationShare>(columnName, value);
		}

		public static new IList<KonfigurationShare> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<KonfigurationShare>(columnName, value);
		}

		public static new IList<KonfigurationShare> ObjectsByValue(string columnName, string? value)
		{
			return ObjectsByValue<KonfigurationShare>(columnName, value);
		}

		public static new IList<KonfigurationShare> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
		{
			return ObjectsUsingSql<KonfigurationShare>(sql, settings);
		}

		/// <summary>
		/// The value is cast with as string, so any non-string value reaches the LIKE condition as
		/// null.
		/// </summary>
		public static new string BuildSelectStatementUsingLike(string columnName, object? value)
		{
			return BuildSelectStatement(typeof(KonfigurationShare), new LikeCondition(columnName, value as string), false);
		}

		/// <summary>
		/// Compares the column for equality with the value instead of using a LIKE match.
		/// </summary>
		public static new string BuildSelectStatement(string columnName, object? value)
		{
			return BuildSelectStatement(typeof(KonfigurationShare), new EqualCondition(new EqualColumn(columnName), value), false);
		}

		public static new string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(KonfigurationShare), condition, (OrderByColumn?) null, false);
		}

		public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
		{
			return BuildSelectStatement(typeof(KonfigurationShare), condition, orderByColumns, null, false);
		}

		public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name)
		{
			// A single order column is wrapped in a one-element array, while null stays null
			// instead of becoming an empty list.
			return BuildSelectStatement(typeof(KonfigurationShare), condition, orderByColumns == null ? (IList<OrderByColumn>?) null : new [] { orderByColumns }, name, false);
		}

		public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
		{
			return BuildSelectStatement(typeof(KonfigurationShare), condition, orderByColumns, null, false);
		}

		public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql)
		{
			return BuildSelectStatement(typeof(KonfigurationShare), condition, orderByColumns, tableNameInSql, false);
		}
		#endregion
	}
}
