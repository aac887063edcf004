/*
 * Maps one parameter record to its database row, XML and data-transfer objects, with four
 * persisted fields (an entity, a source and a target form view, and a copy flag) plus a
 * composition of widget references owned by this record. The referenced objects are held in value
 * holders created in the constructor, while the available form views, available widgets and
 * selected references are cached lists filled on first read and cleared by RefreshDynamicValues.
 * The persisted fields must be listed alike in UpdateObjectFromPersistentValues, IsAmended,
 * ReinitValues, AddUpdateAssignments and AddUpdateCommandParameters. Copying, deleting and XML
 * import write the owned references to the database one by one as they go.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Conf.Settings;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Versioning = de.ixvivia.Charis.Conf.Versioning;

namespace de.ixvivia.Charis.Objects.Objects
{
	public abstract partial class ParameterForMoveWidgetsBase : de.ixvivia.Charis.Objects.Abstract.Object
	{
		/// <summary>
		/// Lazy cache behind AvailableFormViews; null means not yet computed, and
		/// RefreshDynamicValues sets it back to null.
		/// </summary>
		protected IList<FormView> availableFormViews;
 

		protected IList<FormViewWidget> availableFormViewWidgets;
 

		/// <summary>
		/// Lazy cache of the owned references; RefreshDynamicValues and
		/// DeleteAllSelectedFormViewWidgets reset it to null so the next read queries the database
		/// again.
		/// </summary>
		protected IList<FormViewWidgetReference> selectedFormViewWidgets;
 

		/// <summary>
		/// Subclasses supply the candidate form views; the result is cached by AvailableFormViews
		/// and also used to resolve TargetFormView during XML import.
		/// </summary>
		public abstract IList<FormView> GetAvailableFormViews();

		public abstract IList<FormViewWidget> GetAvailableFormViewWidgets();

		public override string DbTableName { get { return "ParameterForMoveWidgets"; } }

		/// <summary>
		/// Composition attributes get an owned object tied to the owner column
		/// "ParameterForMoveWidgets", the lookup lists get a plain new object, and any other name
		/// gives null.
		/// </summary>
		public override Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "AvailableFormViews": return NewObject<FormView>();
				case "AvailableFormViewWidgets": return NewObject<FormViewWidget>();
				case "SelectedFormViewWidgets": return NewComposition<FormViewWidgetReference>("ParameterForMoveWidgets");
				default: return null;
			}
		}

		/// <summary>
		/// Counts this object plus the recursive counts of its references; with two references that
		/// each report 1 the result is 3, and a null list adds 0.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int count = 1;

			count += SelectedFormViewWidgets?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;

			return count;
		}
		public virtual void DeepCopyFrom(ParameterForMoveWidgets source, ProgressObserver progressObserver = null)
		{
            // Progress is reported before any copying, using the source's text or null when the
            // source is null.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

			// Quiet mode is ended in the finally block, so it does not stay on if a copy step
			// throws.
			StartQuietMode();
			try
			{
				// With a null source each of these assignments becomes null.
				Entity = source?.Entity;
				TargetFormView = source?.TargetFormView;
				SourceFormView = source?.SourceFormView;
				CopyWidgets = source?.CopyWidgets;
				// Old references are deleted before the copies are made, so the result holds only
				// the source's references; afterwards the cache is null and reloads on the next
				// read.
				DeleteAllSelectedFormViewWidgets();
				CopySelectedFormViewWidgetsFrom(source?.SelectedFormViewWidgets, progressObserver);
			}
			finally
			{
				StopQuietMode();
			}
		}
		/// <summary>
		/// Deletes each selected reference in the database and clears the cached list, so the next
		/// read loads the current references.
		/// </summary>
		public void DeleteAllSelectedFormViewWidgets()
		{
			if (SelectedFormViewWidgets == null) return;
			foreach (var comp in SelectedFormViewWidgets)
			{
				comp.DeleteInDatabase();
			}
			selectedFormViewWidgets = null;
		}
		/// <summary>
		/// Each source reference becomes a new owned reference that is written to the database at
		/// once; the cached list is not updated here. A null list copies nothing.
		/// </summary>
		public void CopySelectedFormViewWidgetsFrom(IList<FormViewWidgetReference> sourceComps, ProgressObserver progressObserver = null)
		{
			if (sourceComps == null) return;
			foreach (var sourceComp in sourceComps)
			{
				var newComp = NewComposition<FormViewWidgetReference>("ParameterForMoveWidgets");
				newComp.DeepCopyFrom(sourceComp, progressObserver);
				// The owner is set after DeepCopyFrom, so this object is the owner whatever the
				// copy assigned.
				newComp.ParameterForMoveWidgets = this as ParameterForMoveWidgets;
				newComp.WriteToDatabase(true);
			}
		}
		/// <summary>
		/// Forces every persisted field and each owned reference to load; the elapsed time since
		/// the start is logged in the finally block even if loading throws.
		/// </summary>
		public override void DeepLoad()
		{
			var before = DateTime.Now;
			base.DeepLoad();

			StartQuietMode();
			try
			{
				// Reading each property into a discard runs its getter purely to make it load.
				_ = Id;
				_ = Loid;
				_ = CreatedOn;
				_ = UpdatedOn;
				_ = SortKey;
				_ = Entity;
				_ = TargetFormView;
				_ = SourceFormView;
				_ = CopyWidgets;

				foreach (var comp in SelectedFormViewWidgets) comp.DeepLoad();

			}
			finally
			{
				StopQuietMode();
				Log.LogDuration(System.Reflection.MethodBase.GetCurrentMethod(), before, this.ToString());
			}
		}

		#region protected attributes

		/// <summary>
		/// Each value holder is bound to this object and to the column name used in persistence and
		/// XML.
		/// </summary>
		protected ParameterForMoveWidgetsBase()
		{
			v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false);
			v_TargetFormView = new ReferenceByIdValue<FormView>(this, "TargetFormView", false);
			v_SourceFormView = new ReferenceByIdValue<FormView>(this, "SourceFormView", false);
			v_CopyWidgets = new BooleanValue(this, "CopyWidgets");
		}

		#endregion

        #region public properties

		public Entity Entity
		{
			get { return v_Entity._Value; }
			// The holder is assigned only when the new value differs by Equals, so setting the
			// same reference leaves it untouched.
			set { if (!Equals(v_Entity._Value, value)) v_Entity._Value = value; }
		}

		public ReferenceByIdValue<Entity> v_Entity { get; }

		public IList<FormView> AvailableFormViews
		{
			// If GetAvailableFormViews returns null, nothing is cached and every read calls it
			// again.
			get { return availableFormViews ?? (availableFormViews = GetAvailableFormViews()); }
		}

		public FormView TargetFormView
		{
			get { return v_TargetFormView._Value; }
			set { if (!Equals(v_TargetFormView._Value, value)) v_TargetFormView._Value = value; }
		}

		public ReferenceByIdValue<FormView> v_TargetFormView { get; }

		public FormView SourceFormView
		{
			get { return v_SourceFormView._Value; }
			set { if (!Equals(v_SourceFormView._Value, value)) v_SourceFormView._Value = value; }
		}

		public ReferenceByIdValue<FormView> v_SourceFormView { get; }

		public IList<FormViewWidget> AvailableFormViewWidgets
		{
			get { return availableFormViewWidgets ?? (availableFormViewWidgets = GetAvailableFormViewWidgets()); }
		}

		public IList<FormViewWidgetReference> SelectedFormViewWidgets
		{
			// Loads the references whose owner column equals this object's Id, using this object's
			// database settings.
			get { return selectedFormViewWidgets ?? (selectedFormViewWidgets = ObjectsByValue<FormViewWidgetReference>("ParameterForMoveWidgets", Id, DbSettings)); }
		}

		public bool? CopyWidgets
		{
			get { return v_CopyWidgets._Value; }
			// Unlike the reference setters, this assigns even when the value is unchanged.
			set { v_CopyWidgets._Value = value; }
		}

		public BooleanValue v_CopyWidgets { get; }

		#endregion

		#region object implementation
		public override void OnAmended()
		{
			base.OnAmended();
		}

		/// <summary>
		/// Only the base and the four value holders are checked; changes in the owned references do
		/// not mark this object amended.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_Entity.IsAmended()) return true;
			if (v_TargetFormView.IsAmended()) return true;
			if (v_SourceFormView.IsAmended()) return true;
			if (v_CopyWidgets.IsAmended()) return true;

			return false;
		}

		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Entity.Reinit();
			v_TargetFormView.Reinit();
			v_SourceFormView.Reinit();
			v_CopyWidgets.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();
		}

		#endregion

        #region composition writing helpers

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}

		/// <summary>
		/// Deletes the owned references in the database but leaves the cached list as it is.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			if (SelectedFormViewWidgets != null) foreach (var comp in SelectedFormViewWidgets) comp.DeleteInDatabase();
		}

		#endregion

		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			availableFormViews = null;
			availableFormViewWidgets = null;
			selectedFormViewWidgets = null;
		}

		#region load and write instance

		/// <summary>
		/// Only keys present in the dictionary are assigned, so a partial row leaves the other
		/// fields unchanged.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Entity")) v_Entity.AssignValueQuietly(value["Entity"], "Entity");
			if (value.ContainsKey("TargetFormView")) v_TargetFormView.AssignValueQuietly(value["TargetFormView"], "TargetFormView");
			if (value.ContainsKey("SourceFormView")) v_SourceFormView.AssignValueQuietly(value["SourceFormView"], "SourceFormView");
			if (value.ContainsKey("CopyWidgets")) v_CopyWidgets.AssignValueQuietly(value["CopyWidgets"], "CopyWidgets");

		}

		/// <summary>
		/// Adds the assignments that are used in the update statement of WriteToDatabase()
		/// </summary>
		/// <param name="assignments"></param>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			// The column names here must match those given to AddDbParameter in
			// AddUpdateCommandParameters.
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Entity");
			AddUpdateAssignment(assignments, "TargetFormView");
			AddUpdateAssignment(assignments, "SourceFormView");
			AddUpdateAssignment(assignments, "CopyWidgets");
		}

		/// <summary>
		/// Adds the WbDbParameters to the object that represent the actual values, as they are to be send to the database
		/// </summary>
		/// <param name="parameters">List of database parameters for an 'update' or 'insert'-statement</param>
		protected override void AddUpdateCommandParameters(List<System.Data.Common.DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			// References are written as the Id held by the value holder, not as the object.
			AddDbParameter(parameters, "Entity", v_Entity.Id);
			AddDbParameter(parameters, "TargetFormView", v_TargetFormView.Id);
			AddDbParameter(parameters, "SourceFormView", v_SourceFormView.Id);
			AddDbParameter(parameters, "CopyWidgets", CopyWidgets);
		}
		#endregion

		#region xml serialization

		/// <summary>
		/// Child elements are handled in document order; names without a case, such as the
		/// Available* lists, are ignored.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();
			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					switch (childNode.Name)
					{
						case "Loid":
							{
								var innerText = childNode.InnerText;
								// An empty Loid becomes null; the change is written to the
								// database right away.
								Loid = !string.IsNullOrEmpty(innerText) ? new Guid(innerText) : (Guid?)null;
								UpdateObjectInDatabase();
							}
							break;
						case "Entity":
							{
								var innerText = childNode.InnerText;
								// for reference attributes the loid is stored as an attribute to the element, too
								var loidAttribute = childNode.Attributes?["Loid"]?.Value;
								// Without a Loid attribute the reference becomes null even when
								// the element has text; with one, the Loid is tried first and Name
								// is the fallback.
								Entity = !string.IsNullOrEmpty(loidAttribute)
									? ObjectByValue<Entity>("Loid", Guid.Parse(loidAttribute)) // Prio 1: per per loid, if specified
										?? ObjectByValue<Entity>("Name", innerText) // Fallback Prio 2: per attribute-value
									: null;
							}
							break;
						case "TargetFormView":
							{
								var innerText = childNode.InnerText;
								// for reference attributes the loid is stored as an attribute to the element, too
								var loidAttribute = childNode.Attributes?["Loid"]?.Value;
								// Unlike Entity and SourceFormView, the target is searched only
								// within AvailableFormViews, by Loid and then by Fullname.
								TargetFormView = !string.IsNullOrEmpty(loidAttribute)
									? AvailableFormViews?.FirstOrDefault(x=> Equals(Guid.Parse(loidAttribute), x.Loid)) // Prio 1: per per loid, if specified
										?? AvailableFormViews?.FirstOrDefault(x=> Equals(x.Fullname, innerText)) // Fallback Prio 2: per attribute-value
									: null;
							}
							break;
						case "SourceFormView":
							{
								var innerText = childNode.InnerText;
								// for reference attributes the loid is stored as an attribute to the element, too
								var loidAttribute = childNode.Attributes?["Loid"]?.Value;
								SourceFormView = !string.IsNullOrEmpty(loidAttribute)
									? ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute)) // Prio 1: per per loid, if specified
										?? ObjectByValue<FormView>("Fullname", innerText) // Fallback Prio 2: per attribute-value
									: null;
							}
							break;
						case "SelectedFormViewWidgets":
							{
								// This object is written before its references are matched,
								// created or deleted.
								UpdateObjectInDatabase();
								// References not matched by an XML component are deleted
								// afterwards; e.g. existing A and B with XML B and C updates B,
								// creates C and deletes A.
								var thisValues = SelectedFormViewWidgets.Cast<Charis.Objects.Abstract.Object>().ToList();
								foreach (XmlNode componentNode in childNode.ChildNodes)
								{
									var componentLoid = componentNode.GetChildNodeValue("Loid");
									var componentAsString = componentNode.GetChildNodeValue("AsString");
									// An existing owned reference with the same Loid is reused;
									// otherwise a new one is created, which the Remove below does
									// not affect.
									var newComp = CompositionByValue<FormViewWidgetReference>("ParameterForMoveWidgets", "Loid", Guid.Parse(componentLoid)) ?? NewComposition<FormViewWidgetReference>("ParameterForMoveWidgets");
									thisValues.Remove(newComp);
									newComp.UpdateFromXml(componentNode);
									newComp.ParameterForMoveWidgets = this as ParameterForMoveWidgets;
									newComp.UpdateObjectInDatabase();
								}
								foreach (var thisValue in thisValues) thisValue.DeleteInDatabase();
							}
							break;
						case "CopyWidgets":
							{
								var innerText = childNode.InnerText;
								// bool.Parse accepts "True" or "false" in any letter case, and an
								// empty text gives null.
								CopyWidgets = !string.IsNullOrEmpty(innerText) ? bool.Parse(innerText) : (bool?)null;
							}
							break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Reading the Available* lists and the references here fills their caches if they are
		/// empty.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Entity", this.Entity);
			writer.WriteElement("AvailableFormViews", AvailableFormViews?.Select(x => x)?.ToArray());
			writer.WriteElement("TargetFormView", TargetFormView);
			writer.WriteElement("SourceFormView", SourceFormView);
			writer.WriteElement("AvailableFormViewWidgets", AvailableFormViewWidgets?.Select(x => x)?.ToArray());
			// The selected references use IncludeElement, while all other fields use WriteElement.
			writer.IncludeElement("SelectedFormViewWidgets", SelectedFormViewWidgets?.Select(x => x)?.ToArray());
			writer.WriteElement("CopyWidgets", CopyWidgets);
		}

		#endregion

        #region load and write data object

		/// <summary>
		/// Creates a simple container object, that can be serialized to send to the client (used as return value of webservice-methods)
		/// This object has no session data, methods are not applicable.
		/// </summary>
		/// <returns></returns>
		public DataObjects.ParameterForMoveWidgets ToLightWeightDataObject()
		{
			// References are reduced to their Loid, and the list attributes are left out.
			return new DataObjects.ParameterForMoveWidgets
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Entity = this.Entity?.Loid,
				TargetFormView = TargetFormView?.Loid,
				SourceFormView = SourceFormView?.Loid,
				CopyWidgets = CopyWidgets,
			};
		}

		/// <summary>
		/// Creates a container object, that can be serialized to send to the client (used as return value of webservice-methods)
		/// This object has no  session data methods. Computing  attributes - specified in Charis.conf.xml - can be included, methods still not.
		/// </summary>
		/// <returns></returns>
		public DataObjects.ParameterForMoveWidgets ToDataObject()
		{
			// Lists hold only the Loids of items that have one; a null list stays null. Reading
			// them fills the caches.
			var result = new DataObjects.ParameterForMoveWidgets()
			{
				Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				Entity = Entity?.Loid,
				AvailableFormViews = AvailableFormViews?.Where(x=> x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
				TargetFormView = TargetFormView?.Loid,
				SourceFormView = SourceFormView?.Loid,
				AvailableFormViewWidgets = AvailableFormViewWidgets?.Where(x=> x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
				SelectedFormViewWidgets = SelectedFormViewWidgets?.Where(x=> x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),
				CopyWidgets = CopyWidgets,
			};
			return result;
		}

		/// <summary>
		/// Id and SortKey are not taken from the data object, and its lists are ignored; references
		/// are resolved through ObjectByLoid.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.ParameterForMoveWidgets from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			Entity = ObjectByLoid<Entity>(from.Entity);
			TargetFormView = ObjectByLoid<FormView>(from.TargetFormView);
			SourceFormView = ObjectByLoid<FormView>(from.SourceFormView);
			CopyWidgets = from.CopyWidgets;
		}
		#endregion
	}
}
