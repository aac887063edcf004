/*
 * Abstract base for a persisted row of the AdministrationOfUserEntryPoints table. It holds an
 * Owner reference to a User, a SelectedUserEntryPoint that is not written to the table, and a
 * lazily loaded list of every UserEntryPoint. The UI action methods (open, create, delete, move)
 * work on that list and selection, and they hand the admin an ObjectList bound to both attribute
 * names. Persistence, XML import and export, and the three data-object forms (full, light and
 * view-filtered) each cover the three references in their own way. The static helpers delegate to
 * generic base lookups and are typed to the derived AdministrationOfUserEntryPoints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Names.Attributes;
using de.ixvivia.Charis.Objects.Names.FormViews;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;

namespace de.ixvivia.Charis.Objects.Objects
{
	/// <summary>
	/// DeepCopyFrom and every static helper use the derived AdministrationOfUserEntryPoints type,
	/// so code reaches this abstract base through that type.
	/// </summary>
	public abstract class AdministrationOfUserEntryPointsBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		/// <summary>
		/// le;Administration von Benutzereinstiegspunkten
		/// en:Administration of user entry points
		/// </summary>
		// as used in database table named AdministrationOfUserEntryPoints
		
		public static readonly string[] ColumnNames = {
			"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"
		};
		/// <summary>
		/// Identical to ColumnNames: neither UserEntryPoints nor SelectedUserEntryPoint is a
		/// column, and the Owner column receives the referenced user's id (see
		/// AddUpdateCommandParameters).
		/// </summary>
		public static readonly string[] AllColumnNames = {
			"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Owner"
		};

		/// <summary>
		/// Null means "not loaded yet". The UserEntryPoints getter fills it with all UserEntryPoint
		/// objects for DbSettings, without filtering by owner. RefreshDynamicValues sets it back to
		/// null so the next read queries again.
		/// </summary>
		protected IList<global::de.ixvivia.Charis.Objects.Objects.UserEntryPoint> userEntryPoints; // backing store for use only inside UserEntryPoints attribute

		/// <summary>
		/// Same text as the static TableName, so instance and static SQL address one table.
		/// </summary>
		public override string DbTableName { get { return "AdministrationOfUserEntryPoints"; } }

		/// <summary>
		/// Only the attribute name "UserEntryPoints" yields a new object; any other name, including
		/// null, returns null. The new object is not added to the cached list.
		/// </summary>
		public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			if (attributeName == "UserEntryPoints")
				return NewObject<UserEntryPoint>(); 
			return null;
		}

		/// <summary>
		/// Implemented by the derived class; this base gives no behaviour for the string export.
		/// </summary>
		public abstract string ExportLanguageSpecificStrings(IObjectAdministration admin);

		public abstract string ImportLanguageSpecificStrings(IObjectAdministration admin, ParameterForFile parameter);

		/// <summary>
		/// The ObjectList is built from this object plus the names of its list and selection
		/// attributes, which ties the shown form to this administration's entry points. Every
		/// action method here returns null.
		/// </summary>
		public virtual string OpenUserEntryPoint(IObjectAdministration admin, UserEntryPoint targetObject)
		{
			admin.ShowObject(targetObject, Names.FormViews.UserEntryPoint.UserEntryPoint_, new ObjectList<UserEntryPoint>(admin
			                                                                                                       , this
			                                                                                                       , Names.Attributes.AdministrationOfUserEntryPoints.UserEntryPoints
			                                                                                                       , Names.Attributes.AdministrationOfUserEntryPoints.SelectedUserEntryPoint
			                                                                                                       , Names.FormViews.UserEntryPoint.UserEntryPoint_));
			return null;
		}

		/// <summary>
		/// The selection is set before ShowObject, so the form opens with the new object already
		/// selected. The view is passed as the literal "user entry point", not the form-view
		/// constant used by OpenUserEntryPoint. The new object is not put into the cached list.
		/// </summary>
		public virtual string CreateUserEntryPoint(IObjectAdministration admin)
		{
			var newUserEntryPoint = NewObject<UserEntryPoint>();
			SelectedUserEntryPoint = newUserEntryPoint;
			admin.ShowObject(newUserEntryPoint, "user entry point", new ObjectList<UserEntryPoint>(admin
			                                                                                       , this
			                                                                                       , Names.Attributes.AdministrationOfUserEntryPoints.UserEntryPoints
			                                                                                       , Names.Attributes.AdministrationOfUserEntryPoints.SelectedUserEntryPoint
			                                                                                       , Names.FormViews.UserEntryPoint.UserEntryPoint_));
			return null;
		}

		/// <summary>
		/// A null target does nothing. The cached UserEntryPoints list and SelectedUserEntryPoint
		/// are left as they are until RefreshDynamicValues or ResetTransientValues run.
		/// </summary>
		public virtual string DeleteUserEntryPoint(IObjectAdministration admin, UserEntryPoint targetObject)
		{
			if (targetObject != null)
				targetObject.DeleteInDatabase();
			return null;
		}

		/// <summary>
		/// The guard returns early only if AllObjects produced null; ordering is handled entirely
		/// by the list's MoveUp.
		/// </summary>
		public virtual string MoveUpUserEntryPoint(IObjectAdministration admin, UserEntryPoint targetObject)
		{
			if (UserEntryPoints == null) return null;
			UserEntryPoints.MoveUp(targetObject);
			return null;
		}

		/// <summary>
		/// Mirror of MoveUpUserEntryPoint, using MoveDown on the same cached list.
		/// </summary>
		public virtual string MoveDownUserEntryPoint(IObjectAdministration admin, UserEntryPoint targetObject)
		{
			if (UserEntryPoints == null) return null;
			UserEntryPoints.MoveDown(targetObject);
			return null;
		}

		/// <summary>
		/// Constant result, independent of CompositionPropertyNames, which is empty.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			return 1;
		}

		/// <summary>
		/// The base copy runs first, then the two references are copied in quiet mode, and finally
		/// guarantees StopQuietMode after an exception. With a null source the ?. operators make
		/// both references null, provided the base call accepts null. The UserEntryPoints cache is
		/// not copied.
		/// </summary>
		public virtual void DeepCopyFrom(AdministrationOfUserEntryPoints source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{
				Owner = source?.Owner;
				SelectedUserEntryPoint = source?.SelectedUserEntryPoint;
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Each condition reads an attribute getter, so whatever loading those getters do happens
		/// inside quiet mode; the doNothing branches add no work. The cached UserEntryPoints list
		/// is not read. The finally block logs the time since start even when loading throws.
		/// </summary>
		public override void DeepLoad()
		{
			var start = DateTime.Now;

			base.DeepLoad();
			StartQuietMode();
			try
			{
				if (Id == null)
					doNothing();
				if (Loid == null)
					doNothing();
				if (CreatedOn == null)
					doNothing();
				if (UpdatedOn == null)
					doNothing();
				if (SortKey == null)
					doNothing();
				if (Owner == null)
					doNothing();
				if (SelectedUserEntryPoint == null)
					doNothing();
			}
			finally
			{
				StopQuietMode();
				MethodBase.GetCurrentMethod()?.LogDuration(start, ToString());
			}
		}

		#region attributes

		#region accessors for attribute Owner /d611ce24-fcf3-4dc2-9fe7-d336b5b25325/
		/// <summary>
		/// Both value holders must exist before any property is used, because every getter and
		/// setter dereferences them. The two holders differ only in their last flag argument.
		/// </summary>
		protected AdministrationOfUserEntryPointsBase()
		{
			v_Owner = new ReferenceByIdValue<de.ixvivia.Charis.Objects.Objects.User>(this, "Owner", false, false);
			
			v_SelectedUserEntryPoint = new ReferenceByIdValue<UserEntryPoint>(this, "SelectedUserEntryPoint", false, true);
		}

		/// <summary>
		/// le;Eigentmer
		/// en;Owner
		/// </summary>
		public User Owner
        {
            get { return v_Owner._Value; }
            // Assignment is skipped when Equals reports the same value, so setting the current
            // user again leaves the holder untouched.
            set { if (!Equals(v_Owner._Value, value)) v_Owner._Value = value; }
        }
		/// <summary>
		/// The holder, not the property, supplies the id for the update parameter and takes part in
		/// IsAmended and ReinitValues.
		/// </summary>
		public ReferenceByIdValue<de.ixvivia.Charis.Objects.Objects.User> v_Owner { get; }
		#endregion

		/// <summary>
		/// le;Benutzereinstiegspunkte
		/// en;User entry points
		/// </summary>
		public IList<UserEntryPoint> UserEntryPoints => userEntryPoints ?? (userEntryPoints = UserEntryPointBase.AllObjects(DbSettings));

		#region accessors for attribute SelectedUserEntryPoint /34b44912-0af0-4774-aec6-1d830f5a85ab/
		/// <summary>
		/// le;Gewhlter Benutzereinstiegspunkt
		/// en;Selected user entry point
		/// </summary>
		public UserEntryPoint SelectedUserEntryPoint
		{
			get { return v_SelectedUserEntryPoint._Value; }
			// Same equality guard as Owner.
			set { if (!Equals(v_SelectedUserEntryPoint._Value, value)) v_SelectedUserEntryPoint._Value = value; }
		}
		/// <summary>
		/// Unlike v_Owner, this holder is not checked in IsAmended and has no update assignment or
		/// parameter; ReinitValues and DeepLoad do use it.
		/// </summary>
		public ReferenceByIdValue<UserEntryPoint> v_SelectedUserEntryPoint { get; }
		#endregion

		#endregion

		#region AmendObject

		/// <summary>
		/// Adds nothing to the base behaviour.
		/// </summary>
		public override void OnAmended()
        {
	        base.OnAmended();
        }

		/// <summary>
		/// Only base attributes and Owner count as changes; changing SelectedUserEntryPoint alone
		/// leaves the result false.
		/// </summary>
		public override bool IsAmended()
		{
			if(base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			return false;
		}

		/// <summary>
		/// Both holders are reset after the base values, including the selection that IsAmended
		/// ignores.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Owner.Reinit();
			v_SelectedUserEntryPoint.Reinit();
		}

		/// <summary>
		/// Goes through the setter, so the equality guard applies and an already-null selection is
		/// not touched.
		/// </summary>
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		    SelectedUserEntryPoint = null;
		}

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
		}

		/// <summary>
		/// Dropping the cache is enough: the UserEntryPoints getter reloads on its next read.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();

			userEntryPoints = null;
		}

		#endregion

		#region persistence

		/// <summary>
		/// Owner is assigned quietly and only when the dictionary has an "Owner" key; a missing key
		/// keeps the current owner, which differs from a key that holds null.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Owner"))
				v_Owner.AssignValueQuietly(value["Owner"], "Owner");
		}

		/// <summary>
		/// The assignment name "Owner" must match the parameter added in
		/// AddUpdateCommandParameters.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Owner");
		}

		protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// The parameter carries the holder's Id, the referenced user's row id, not the User
			// object or its Loid.
			AddDbParameter(parameters, "Owner", v_Owner.Id);
		}

		#endregion

		#region XML-Import (= load from XML-File or BLOB)

		/// <summary>
		/// Child elements are matched by name, and unknown names are ignored. References are
		/// resolved by their Loid attribute first and then by inner text. Example: an Owner element
		/// whose Loid matches no user falls back to a user whose Fullname equals its text, while an
		/// element with no Loid attribute sets Owner to null whatever its text. A malformed Loid
		/// makes Guid.Parse throw, and finally still ends quiet mode.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode subnode in node.ChildNodes)
				{
					var value = subnode.InnerText;
					var loidString = subnode.Attributes?["Loid"]?.Value;

					switch (subnode.Name)
					{
						case "Loid":
							// An empty element clears Loid; a non-empty value that is not a Guid
							// makes the Guid constructor throw.
							Loid = string.IsNullOrEmpty(value) ? null : (Guid?)new Guid(value);
							// Saves right after the Loid is set, before the remaining child nodes
							// are processed, so the other attributes assigned later in the loop
							// are not part of this save.
							UpdateObjectInDatabase();
							break;

						case "Owner":
							Owner = string.IsNullOrEmpty(loidString)
								? null
								: ObjectByValue<User>("Loid", Guid.Parse(loidString)) ??
								  ObjectByValue<User>("Fullname", value);
							break;


						// The list is never imported, because its getter always rebuilds it from
						// all UserEntryPoint objects.
						case "UserEntryPoints":
							// reverse attribute, nothing to do
							break;
						
						case "SelectedUserEntryPoint":
							SelectedUserEntryPoint = string.IsNullOrEmpty(loidString)
								? null
								: ObjectByValue<UserEntryPoint>("Loid", Guid.Parse(loidString)) ??
								  ObjectByValue<UserEntryPoint>("Name", value);
							break;
		
					}
				}
				// Runs once, after every child node has been applied, and still inside quiet mode.
				ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}
		#endregion

		#region XML-Export (= save to XML-File or BLOB)

		/// <summary>
		/// Writes the element names that UpdateFromXml reads. The list is cast to Abstract.Object
		/// so it can be written as one array element; UpdateFromXml skips it again on import.
		/// </summary>
		public override void WriteXml(System.Xml.XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Owner", Owner);
			writer.WriteElement("UserEntryPoints", UserEntryPoints?.Select(x => (Abstract.Object)x).ToArray());
			writer.WriteElement("SelectedUserEntryPoint", SelectedUserEntryPoint);
		}

		#endregion

		/// <summary>
		/// The five base fields are always filled. Each reference is filled only when the form view
		/// exists, the entity's attribute list is found and not empty, and NeedsDataFor approves
		/// the attribute with that fixed Loid. Example: a view that needs only Owner returns an
		/// object whose UserEntryPoints and SelectedUserEntryPoint stay at their defaults. If no
		/// attribute matches, FirstOrDefault passes null to NeedsDataFor.
		/// </summary>
		public global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			// DataObjectSupportForFormView_dataObjectLightForm_Produce
			var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			var dataObject = new global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints
			{
				Id = Id, // DataObjectSupportForFormView_dataObjectLightForm_Element_Id
				Loid = Loid, // DataObjectSupportForFormView_dataObjectLightForm_Element_Loid
				CreatedOn = CreatedOn, // DataObjectSupportForFormView_dataObjectLightForm_Element_CreatedOn
				UpdatedOn = UpdatedOn, // DataObjectSupportForFormView_dataObjectLightForm_Element_UpdatedOn
				SortKey = SortKey, // DataObjectSupportForFormView_dataObjectLightForm_Element_SortKey
				
			};
			// An unknown view Loid still returns the base fields rather than null.
			if (formView == null) return dataObject;
			var attributes = EntityBase.ObjectByLoid(new Guid("0c16658e-cffb-4795-8a1f-9afb13497906"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any()) return dataObject;
			// BEGIN DataObjectSupportForFormView_dataObjectLightForm_Element_sections_externals
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("d611ce24-fcf3-4dc2-9fe7-d336b5b25325")))))
				dataObject.Owner = Owner?.Loid;
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("cb96bbcb-d240-4366-af3c-be6f86efbbe6")))))
				dataObject.UserEntryPoints = UserEntryPoints?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			if (formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("34b44912-0af0-4774-aec6-1d830f5a85ab")))))
				dataObject.SelectedUserEntryPoint = SelectedUserEntryPoint?.Loid;
			// END DataObjectSupportForFormView_dataObjectLightForm_Element_sections_externals
			return dataObject;
		}

		/// <summary>
		/// Same logic as ToLightWeightDataObjectForFormView, except that the view is looked up
		/// through TableViewBase.
		/// </summary>
		public global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			// DataObjectSupportForFormView_dataObjectLightTable_Produce
			var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			var dataObject = new global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints
			{
				Id = Id, // DataObjectSupportForFormView_dataObjectLightTable_Element_Id
				Loid = Loid, // DataObjectSupportForFormView_dataObjectLightTable_Element_Loid
				CreatedOn = CreatedOn, // DataObjectSupportForFormView_dataObjectLightTable_Element_CreatedOn
				UpdatedOn = UpdatedOn, // DataObjectSupportForFormView_dataObjectLightTable_Element_UpdatedOn
				SortKey = SortKey, // DataObjectSupportForFormView_dataObjectLightTable_Element_SortKey
				
			};
			// Without a matching table view only the base fields are returned.
			if (tableView == null) return dataObject;
			var attributes = EntityBase.ObjectByLoid(new Guid("0c16658e-cffb-4795-8a1f-9afb13497906"), DatabaseSettings.ModelDatabase)?.Attributes;
			if (attributes == null || !attributes.Any()) return dataObject;
			// BEGIN DataObjectSupportForFormView_dataObjectLightTable_Element_sections_externals
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("d611ce24-fcf3-4dc2-9fe7-d336b5b25325")))))
				dataObject.Owner = Owner?.Loid;
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("cb96bbcb-d240-4366-af3c-be6f86efbbe6")))))
				dataObject.UserEntryPoints = UserEntryPoints?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid.Equals(new Guid("34b44912-0af0-4774-aec6-1d830f5a85ab")))))
				dataObject.SelectedUserEntryPoint = SelectedUserEntryPoint?.Loid;
			// END DataObjectSupportForFormView_dataObjectLightTable_Element_sections_externals
			return dataObject;
		}

		/// <summary>
		/// Carries no references at all, whatever any view needs.
		/// </summary>
		public global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints ToLightWeightDataObject()
		{
			var dataObject = new global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints
			{
				Id = Id, // DataObject_Element_Id
				Loid = Loid, // DataObject_Element_Loid
				CreatedOn = CreatedOn, // DataObject_Element_CreatedOn
				UpdatedOn = UpdatedOn, // DataObject_Element_UpdatedOn
				SortKey = SortKey // DataObject_Element_SortKey
			};
			return dataObject;
		}

		/// <summary>
		/// Fills every reference without view filtering, and so reads, and if needed loads, the
		/// full UserEntryPoints list.
		/// </summary>
		public global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints ToDataObject()
		{
			var dataObject = new global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints
			{
				Id = Id, // DataObject_Element_Id
				Loid = Loid, // DataObject_Element_Loid
				CreatedOn = CreatedOn, // DataObject_Element_CreatedOn
				UpdatedOn = UpdatedOn, // DataObject_Element_UpdatedOn
				SortKey = SortKey, // DataObject_Element_SortKey
				
				// DataObject_Element_sections_externals
				Owner = Owner?.Loid, // DataObject_Element_external_attribute
				UserEntryPoints = UserEntryPoints?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(), // DataObject_Element_external_attribute
				SelectedUserEntryPoint = SelectedUserEntryPoint?.Loid // DataObject_Element_external_attribute
				
			};
			return dataObject;
		}

		/// <summary>
		/// from must not be null. Loid, CreatedOn and UpdatedOn keep their current values when from
		/// has null. Owner and SelectedUserEntryPoint are always replaced by a Loid lookup, even
		/// when from's Loid is null. Id and SortKey are not copied. Batch mode is ended in finally
		/// even if a lookup throws.
		/// </summary>
		public void UpdateFromDataObject(global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints from)
		{
			StartBatchMode();
			try
			{
				Loid = from.Loid ?? Loid; // DataObject_GenerateFrom_Loid
				CreatedOn = from.CreatedOn ?? CreatedOn; // DataObject_GenerateFrom_CreatedOn
				UpdatedOn = from.UpdatedOn ?? UpdatedOn; // DataObject_GenerateFrom_UpdatedOn

				// DataObject_GenerateFrom_sections_externals
				Owner = ObjectByLoid<User>(from.Owner);
				SelectedUserEntryPoint = ObjectByLoid<UserEntryPoint>(from.SelectedUserEntryPoint);
				
			}
			finally
			{
				StopBatchMode();
			}
		}

		/// <summary>
		/// Null or empty input returns null without logging. Any parse or read failure is logged
		/// together with the whole json text and also returns null. The JSON keys for references
		/// end in "Loid" ("OwnerLoid") while the data-object properties do not, and Id and
		/// UserEntryPoints are never read. The document is disposed when the try block exits.
		/// </summary>
		public static global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints Deserialize(string json)
		{
			if (string.IsNullOrEmpty(json)) return null;
			try
			{
				using var document = JsonDocument.Parse(json);
				var root = document.RootElement;
				return new global::de.ixvivia.Charis.Objects.DataObjects.AdministrationOfUserEntryPoints
				{
					Loid = root.GetGuidValue("Loid"), // DataObject_Deserialize_Element_Loid
					CreatedOn = root.GetInstantValue("CreatedOn"), // DataObject_Deserialize_Element_CreatedOn
					UpdatedOn = root.GetInstantValue("UpdatedOn"), // DataObject_Deserialize_Element_UpdatedOn
					SortKey = root.GetIntegerValue("SortKey"), // DataObject_Deserialize_Element_SortKey
					Owner = root.GetGuidValue("OwnerLoid"), // DataObject_Deserialize_Element_external_attribute
					SelectedUserEntryPoint = root.GetGuidValue("SelectedUserEntryPointLoid") // DataObject_Deserialize_Element_external_attribute
				};
			}
			catch (Exception x)
			{
				Log.Error(x, MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json);
				return null;
			}
		}

		// DataObject_class_others
		public override string EntityName => "administration of user entry points";
		public override string EntityTechnicalName => "AdministrationOfUserEntryPoints";
		/// <summary>
		/// The instance data lives in the regular database, whereas the view and entity metadata
		/// above are read from DatabaseSettings.ModelDatabase.
		/// </summary>
		public override bool IsModelData => false;

		#region static access methods

		/// <summary>
		/// Each column is bracketed and given the prefix, so prefix "x" gives x.[Id], x.[Loid] and
		/// so on up to x.[Owner], joined by ToCommaSeparatedString.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + @".[" + name + "]").ToCommaSeparatedString();
		}

		public static AdministrationOfUserEntryPoints NewObject()
		{
			// DataObject_NewObject_import_namespace
			return NewObject<AdministrationOfUserEntryPoints>();
		}

		/// <summary>
		/// Without an inverse attribute name every object is used; otherwise the rows are those
		/// whose column equals the target's Id, which is null when the target is not an
		/// Abstract.Object. Rows without Id are skipped. Each key is the object's string form plus
		/// its technical id, and two equal keys make ToDictionary throw ArgumentException.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// DataObject_KeyIdMap_import_namespace
			var targetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, targetId))
			       .Where(x => x.Id != null)
			       .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<AdministrationOfUserEntryPoints> AllObjects(DatabaseSettings settings = null)
		{
			// DataObject_AllObjects_import_namespace
			return AllObjects<AdministrationOfUserEntryPoints>(settings);
		}

		/// <summary>
		/// Returns at most ten rows, ordered by UpdatedOn and then Id, ascending. additionalJoins
		/// and additionalConditions are inserted as given; the conditions follow "1=1" and so must
		/// begin with a connective such as "and". The alias "x" must match the prefix used for
		/// columns and for GetKnownUpToSqlCondition.
		/// </summary>
		public static IList<AdministrationOfUserEntryPoints> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// DataObject_AllObjectsUsingSql_import_namespace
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
			return AdministrationOfUserEntryPoints.ObjectsUsingSql(sql);
		}

		public static AdministrationOfUserEntryPoints ObjectById(int? id, DatabaseSettings settings = null)
		{
			// DataObject_ObjectById_import_namespace
			return ObjectById<AdministrationOfUserEntryPoints>(id, settings);
		}

		public static AdministrationOfUserEntryPoints ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			// DataObject_ObjectByLoid_import_namespace
			return ObjectByLoid<AdministrationOfUserEntryPoints>(loid, settings);
		}

		public static AdministrationOfUserEntryPoints OwnObject()
		{
			// DataObject_OwnObject_import_namespace
			return OwnObject<AdministrationOfUserEntryPoints>();
		}

		/// <summary>
		/// Each ObjectsByValue overload only fixes the value type passed to the generic lookup.
		/// </summary>
		public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, bool? value)
		{
			// DataObject_ObjectsByValue_import_namespace
			return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
		}

		public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, Guid? value)
		{
			// DataObject_ObjectsByValue_import_namespace
			return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
		}

		public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, DateTime? value)
		{
			// DataObject_ObjectsByValue_import_namespace
			return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
		}

		public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, int? value)
		{
			// DataObject_ObjectsByValue_import_namespace
			return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
		}

		public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, decimal? value)
		{
			// DataObject_ObjectsByValue_import_namespace
			return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
		}

		public static IList<AdministrationOfUserEntryPoints> ObjectsByValue(string columnName, string value)
		{
			// DataObject_ObjectsByValue_import_namespace
			return ObjectsByValue<AdministrationOfUserEntryPoints>(columnName, value);
		}

		public static IList<AdministrationOfUserEntryPoints> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			// DataObject_ObjectsUsingSql_import_namespace
			return ObjectsUsingSql<AdministrationOfUserEntryPoints>(sql, settings);
		}

		#endregion
		#region Sql

		public static readonly string TableName = "AdministrationOfUserEntryPoints";

		/// <summary>
		/// The value is passed on only as a string; any non-string value becomes null in the
		/// LikeCondition.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(AdministrationOfUserEntryPoints)
			                           , new LikeCondition(columnName, value as string));
		}

		/// <summary>
		/// Builds an equality condition on the named column with no ordering.
		/// </summary>
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(AdministrationOfUserEntryPoints)
			                           , new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(AdministrationOfUserEntryPoints)
			                           , condition
			                           , (OrderByColumn)null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition, orderByColumns, /* name */null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order-by column is wrapped in a one-element array; null stays null instead
			// of becoming an array holding null.
			return BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition, orderByColumns, /* name */null);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(AdministrationOfUserEntryPoints), condition, orderByColumns, tableNameInSql);
		}

		#endregion
		/// <summary>
		/// Empty because the entity declares no identifying attribute, and CompositionPropertyNames
		/// is empty to match the composition overrides above, which only call their base.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "";
		public static readonly string[] CompositionPropertyNames = {
		};
	}
}
