/*
 * Defines the persistent base for attribute-type model records stored in the "AttributeType"
 * table. Each record has nine scalar values, each held in a value wrapper, a reference to one
 * selected widget type, and a lazily loaded list of owned widget-type records. The same field set
 * travels through several paths: database rows in through UpdateObjectFromPersistentValues and out
 * through update assignments and parameters, XML in and out, JSON and data-object conversion, and
 * deep copy and deep load across the owned widget types. Bulk operations run inside quiet or batch
 * mode, which is started before the work and stopped in a finally block. Static members wrap the
 * base Object's generic lookup and SQL helpers with AttributeType as the type argument, and expose
 * fixed records looked up by Loid in the model database.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Code here casts this to AttributeType and returns AttributeType from lookups, so concrete
    /// instances are expected to be of that type.
    /// </summary>
    public abstract class AttributeTypeBase : Object
    {
        /// <summary>
        /// Table name the base class uses for this record's SQL; it matches the static TableName
        /// further down.
        /// </summary>
        public override string DbTableName { get { return "AttributeType"; } }

        /// <summary>
        /// Name serves as the display text when set, else the base text is used; DeepLoad logging
        /// and copy progress messages use this text.
        /// </summary>
        public override string ToString() {
            if (Name != null) return Name.ToString();
            return base.ToString();
        } 

        /// <summary>
        /// Only "WidgetTypes" is recognised; it yields a new widget type composed under this record
        /// through its "AttributeType" back-reference column. Any other name returns null.
        /// </summary>
        public override Object AddObjectFor(string attributeName)
        {
			switch (attributeName)
			{
				case "WidgetTypes":
                    return NewComposition<WidgetType> ("AttributeType");
			}
            return null;
        }

        /// <summary>
        /// Creates a new widget type under this record and makes it the selected one. It then asks
        /// the admin to show it together with a list navigator over WidgetTypes bound to
        /// SelectedWidgetType. It returns null.
        /// </summary>
        public virtual string CreateWidgetType(de.ixvivia.Charis.Interfaces.IObjectAdministration admin)
        {
            var newComposition = NewComposition<WidgetType>("AttributeType");
            SelectedWidgetType = newComposition;

            // The title passed here is the literal "widget type", while OpenWidgetType passes the
            // form view name in the same position.
            admin.ShowObject (newComposition, "widget type", new ObjectList<WidgetType>(admin, this, Names.Attributes.AttributeType.WidgetTypes, Names.Attributes.AttributeType.SelectedWidgetType, Names.FormViews.WidgetType.WidgetType_));
            return null;
        }

        /// <summary>
        /// Shows an existing widget type with the same list navigator that CreateWidgetType builds;
        /// returns null.
        /// </summary>
        public virtual string OpenWidgetType(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, WidgetType targetObject)
        {
            admin.ShowObject (targetObject, Names.FormViews.WidgetType.WidgetType_, new ObjectList<WidgetType>(admin, this, Names.Attributes.AttributeType.WidgetTypes, Names.Attributes.AttributeType.SelectedWidgetType, Names.FormViews.WidgetType.WidgetType_));
            return null;
        }

        /// <summary>
        /// Deletes the given widget type in this record's database when it is not null. The fixed
        /// text about data migration tasks is returned in both cases, including when targetObject
        /// is null.
        /// </summary>
        public virtual string DeleteWidgetType(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, WidgetType targetObject)
        {
            targetObject?.DeleteInDatabase();
            return "Please use data migration tasks in order to delete model data in target databases.";
        }

        /// <summary>
        /// Moves the item one place earlier within the loaded WidgetTypes list; does nothing when
        /// that list is null. Returns null.
        /// </summary>
        public virtual String MoveUpWidgetType(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, WidgetType targetObject)
        {
            WidgetTypes?.MoveUp (targetObject);
            return null;
        }

        /// <summary>
        /// Counterpart of MoveUpWidgetType: moves the item one place later in the loaded list, does
        /// nothing when the list is null, and returns null.
        /// </summary>
        public virtual String MoveDownWidgetType(de.ixvivia.Charis.Interfaces.IObjectAdministration admin, WidgetType targetObject)
        {
            WidgetTypes?.MoveDown (targetObject);
            return null;
        }

        /// <summary>
        /// Counts this record plus everything below it. It starts at 1 for itself and adds each
        /// widget type's own count; with two widget types that each report 1, the result is 3. A
        /// null list adds 0.
        /// </summary>
        public int GetCompositionObjectsCount()
        {
            int count = 1;
            count += WidgetTypes?.Sum (x => x.GetCompositionObjectsCount()) ?? 0;
            return count;
        }

        public override void DeepLoad()
        {
            // Start time for the duration logged in the finally block.
            var t1 = DateTime.Now;
            
            // Base runs first so inherited values are loaded before this class's own values.
            base.DeepLoad ();

            // Quiet mode is on for all the reads below and is stopped in finally even if a read
            // throws.
            StartQuietMode ();
            try {
            
            // Each property is read and the result discarded, so any loading its getter performs
            // happens now rather than later.
            _ = Id;
            _ = Loid;
            _ = CreatedOn;
            _ = UpdatedOn;
            _ = SortKey;
            _ = Name;
            _ = TechnicalName;
            _ = CodeType;
            _ = DatabaseType;
            _ = LegacyLoid;
            _ = Comment;
            _ = DefaultFormatString;
            _ = DefaultColumnWidth;
            _ = DefaultLazyLoading;
            _ = SelectedWidgetType;
            
                // Recurses into each owned widget type. The first read of WidgetTypes fills the
                // cached list from the database.
                if (WidgetTypes != null)
                    foreach (var comp in WidgetTypes)
                        comp.DeepLoad ();

             } finally { 
                StopQuietMode ();

                // Logs the time elapsed since t1 together with this record's text; the null check
                // covers GetCurrentMethod returning null.
                var m = System.Reflection.MethodBase.GetCurrentMethod(); if (m != null) Log.LogDuration (m, t1, ToString());
            }
        }

        /// <summary>
        /// Copies all stored values and owned widget types from source into this record. With a
        /// null source every value becomes null and nothing is copied, but existing widget types
        /// are still deleted.
        /// </summary>
        public virtual void DeepCopyFrom(AttributeType? source, ProgressObserver? progressObserver = null)
        {
            // Reports progress once per copied record, using source's display text.
            progressObserver?.IncrementCountAndUpdateMessage (source?.ToString());

            // Inherited values are copied first, then this class's values inside quiet mode.
            base.DeepCopyFrom (source);

            StartQuietMode ();

            try {
                Name = source?.Name;
                TechnicalName = source?.TechnicalName;
                CodeType = source?.CodeType;
                DatabaseType = source?.DatabaseType;
                LegacyLoid = source?.LegacyLoid;
                Comment = source?.Comment;
                DefaultFormatString = source?.DefaultFormatString;
                DefaultColumnWidth = source?.DefaultColumnWidth;
                DefaultLazyLoading = source?.DefaultLazyLoading;
                // Assigns source's own selected widget type object; the copies created below are
                // not matched to it.
                SelectedWidgetType = source?.SelectedWidgetType;
                // Existing children are removed first so that afterwards only copies of source's
                // widget types are stored under this record.
                DeleteAllWidgetTypes ();
                CopyWidgetTypesFrom(source?.WidgetTypes, progressObserver);
            } finally {
                StopQuietMode ();
            }
        }

        /// <summary>
        /// Deletes each loaded widget type in the database; the cached list object itself keeps its
        /// entries.
        /// </summary>
        public void DeleteAllWidgetTypes()
        {
            if (WidgetTypes == null) return;
            foreach (var entry in WidgetTypes)
		        entry.DeleteInDatabase ();
        }

        /// <summary>
        /// For each source widget type this creates a new composition, deep-copies the source into
        /// it, points it at this record and writes it at once. A null source list does nothing.
        /// </summary>
        public void CopyWidgetTypesFrom(IList<WidgetType>? sourceComps, ProgressObserver? progressObserver = null)
        {
            if (sourceComps == null) return;
		    foreach (var sComp in sourceComps) {
			    var comp = NewComposition<WidgetType> ("AttributeType");
			    comp.DeepCopyFrom (sComp, progressObserver);
			    // Set after the copy, so this record ends up as the owner whatever the copy
			    // assigned.
			    comp.AttributeType = this as AttributeType;
			    comp.WriteToDatabase(true);
		    }
        }

        /// <summary>
        /// Creates one value wrapper per stored field, each given the column name it maps to. The
        /// public properties read and write through these wrappers, so the wrappers must exist
        /// before any accessor runs.
        /// </summary>
        protected AttributeTypeBase()
        {
            v_Name = new StringValue(this, "Name");
            v_TechnicalName = new StringValue(this, "TechnicalName");
            v_CodeType = new StringValue(this, "CodeType");
            v_DatabaseType = new StringValue(this, "DatabaseType");
            v_LegacyLoid = new GuidValue(this, "LegacyLoid");
            v_Comment = new StringValue(this, "Comment");
            v_DefaultFormatString = new StringValue(this, "DefaultFormatString");
            v_DefaultColumnWidth = new IntegerValue(this, "DefaultColumnWidth");
            v_DefaultLazyLoading = new BooleanValue(this, "DefaultLazyLoading");
            v_SelectedWidgetType = new ReferenceByIdValue<WidgetType>(this, "SelectedWidgetType", false, true);
        }

        /// <summary>
        /// Each public property passes straight through to its wrapper's _Value. The v_ wrapper of
        /// the same name is exposed for per-value work such as IsAmended, Reinit and
        /// AssignValueQuietly.
        /// </summary>
        public string? Name { get { return v_Name._Value; } set { v_Name._Value = value; } }
        public StringValue v_Name { get; }

        public string? TechnicalName { get { return v_TechnicalName._Value; } set { v_TechnicalName._Value = value; } }
        public StringValue v_TechnicalName { get; }

        public string? CodeType { get { return v_CodeType._Value; } set { v_CodeType._Value = value; } }
        public StringValue v_CodeType { get; }

        public string? DatabaseType { get { return v_DatabaseType._Value; } set { v_DatabaseType._Value = value; } }
        public StringValue v_DatabaseType { get; }

        /// <summary>
        /// Nullable Guid held in a Guid wrapper; XML input with empty text sets it to null.
        /// </summary>
        public Guid? LegacyLoid { get { return v_LegacyLoid._Value; } set { v_LegacyLoid._Value = value; } }
        public GuidValue v_LegacyLoid { get; }

        public string? Comment { get { return v_Comment._Value; } set { v_Comment._Value = value; } }
        public StringValue v_Comment { get; }

        public string? DefaultFormatString { get { return v_DefaultFormatString._Value; } set { v_DefaultFormatString._Value = value; } }
        public StringValue v_DefaultFormatString { get; }

        /// <summary>
        /// Nullable integer; the XML reader parses it with the invariant culture.
        /// </summary>
        public int? DefaultColumnWidth { get { return v_DefaultColumnWidth._Value; } set { v_DefaultColumnWidth._Value = value; } }
        public IntegerValue v_DefaultColumnWidth { get; }

        public bool? DefaultLazyLoading { get { return v_DefaultLazyLoading._Value; } set { v_DefaultLazyLoading._Value = value; } }
        public BooleanValue v_DefaultLazyLoading { get; }

        /// <summary>
        /// The setter writes only when the new value differs by Equals, so assigning the current
        /// object again leaves the wrapper untouched.
        /// </summary>
        public WidgetType? SelectedWidgetType {
            get { return v_SelectedWidgetType._Value; }
            set { if (!Equals(v_SelectedWidgetType._Value, value)) v_SelectedWidgetType._Value = value; }
        }
        public ReferenceByIdValue<WidgetType> v_SelectedWidgetType { get; }

        /// <summary>
        /// Cache behind WidgetTypes; null means not loaded yet. RefreshDynamicValues sets it back
        /// to null.
        /// </summary>
        protected IList<WidgetType>? widgetTypes;
        /// <summary>
        /// On first access this loads every WidgetType whose "AttributeType" column equals this
        /// record's Id, using this record's DbSettings. The same list is then returned until the
        /// cache is cleared.
        /// </summary>
        public IList<WidgetType>? WidgetTypes { get { return widgetTypes ??= ObjectsByValue<WidgetType>("AttributeType", Id, DbSettings); } }

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        public override void OnAmended ()
        {
            base.OnAmended ();
        }

        /// <summary>
        /// Returns true if the base or any of the nine scalar wrappers reports a change, stopping
        /// at the first hit; otherwise false.
        /// </summary>
        public override bool IsAmended ()
        {
            if (base.IsAmended ())
                return true;

			if (v_Name.IsAmended())
				return true;

			if (v_TechnicalName.IsAmended())
				return true;

			if (v_CodeType.IsAmended())
				return true;

			if (v_DatabaseType.IsAmended())
				return true;

			if (v_LegacyLoid.IsAmended())
				return true;

			if (v_Comment.IsAmended())
				return true;


			if (v_DefaultFormatString.IsAmended())
				return true;


			if (v_DefaultColumnWidth.IsAmended())
				return true;


			if (v_DefaultLazyLoading.IsAmended())
				return true;


            return false;
        }

        /// <summary>
        /// After the base, every wrapper is reinitialised, including the selected widget type
        /// reference.
        /// </summary>
        public override void ReinitValues()
        {
            base.ReinitValues ();

            v_Name.Reinit();

            v_TechnicalName.Reinit();

            v_CodeType.Reinit();

            v_DatabaseType.Reinit();

            v_LegacyLoid.Reinit();

            v_Comment.Reinit();

            v_DefaultFormatString.Reinit();

            v_DefaultColumnWidth.Reinit();

            v_DefaultLazyLoading.Reinit();

            v_SelectedWidgetType.Reinit();

        }

        /// <summary>
        /// After the base reset, the selected widget type is cleared through its setter.
        /// </summary>
        public override void ResetTransientValues()
        {
            base.ResetTransientValues ();
            
			SelectedWidgetType = null;
        }

        /// <summary>
        /// Adds nothing to the base; this type has no single-value compositions of its own.
        /// </summary>
        protected override void WriteSingleValueCompositions()
        {
            base.WriteSingleValueCompositions ();
        }

        /// <summary>
        /// After the base work, each owned widget type is deleted in the database.
        /// </summary>
        protected override void DeleteCompositions()
        {
            base.DeleteCompositions ();
            if (WidgetTypes != null)
                foreach (var comp in WidgetTypes)
                    comp.DeleteInDatabase ();
            
        }

        /// <summary>
        /// Dropping the cached list makes the next WidgetTypes read reload it from the database.
        /// </summary>
        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues ();
            widgetTypes = null;
        }

        /// <summary>
        /// Applies a row of column values directly to the wrappers. Only keys present in the
        /// dictionary are touched, so columns missing from the row keep their current values.
        /// </summary>
        protected override void UpdateObjectFromPersistentValues(IDictionary<string, object?> value)
        {
            base.UpdateObjectFromPersistentValues (value);

            if (value.ContainsKey("Name"))
                v_Name.AssignValueQuietly(value["Name"], "Name");
            if (value.ContainsKey("TechnicalName"))
                v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
            if (value.ContainsKey("CodeType"))
                v_CodeType.AssignValueQuietly(value["CodeType"], "CodeType");
            if (value.ContainsKey("DatabaseType"))
                v_DatabaseType.AssignValueQuietly(value["DatabaseType"], "DatabaseType");
            if (value.ContainsKey("LegacyLoid"))
                v_LegacyLoid.AssignValueQuietly(value["LegacyLoid"], "LegacyLoid");
            if (value.ContainsKey("Comment"))
                v_Comment.AssignValueQuietly(value["Comment"], "Comment");
            if (value.ContainsKey("DefaultFormatString"))
                v_DefaultFormatString.AssignValueQuietly(value["DefaultFormatString"], "DefaultFormatString");
            if (value.ContainsKey("DefaultColumnWidth"))
                v_DefaultColumnWidth.AssignValueQuietly(value["DefaultColumnWidth"], "DefaultColumnWidth");
            if (value.ContainsKey("DefaultLazyLoading"))
                v_DefaultLazyLoading.AssignValueQuietly(value["DefaultLazyLoading"], "DefaultLazyLoading");
        }

        /// <summary>
        /// Lists the nine columns to set in an update. Keep it in step with
        /// AddUpdateCommandParameters, which supplies a parameter under each of the same names.
        /// </summary>
        protected override void AddUpdateAssignments(List<string> assignments)
        {
            base.AddUpdateAssignments(assignments);
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "TechnicalName");
            AddUpdateAssignment(assignments, "CodeType");
            AddUpdateAssignment(assignments, "DatabaseType");
            AddUpdateAssignment(assignments, "LegacyLoid");
            AddUpdateAssignment(assignments, "Comment");
            AddUpdateAssignment(assignments, "DefaultFormatString");
            AddUpdateAssignment(assignments, "DefaultColumnWidth");
            AddUpdateAssignment(assignments, "DefaultLazyLoading");
        }

        /// <summary>
        /// Supplies the current value for each column named in AddUpdateAssignments, using matching
        /// names.
        /// </summary>
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
        {
            base.AddUpdateCommandParameters (parameters);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "TechnicalName", TechnicalName);
            AddDbParameter(parameters, "CodeType", CodeType);
            AddDbParameter(parameters, "DatabaseType", DatabaseType);
            AddDbParameter(parameters, "LegacyLoid", LegacyLoid);
            AddDbParameter(parameters, "Comment", Comment);
            AddDbParameter(parameters, "DefaultFormatString", DefaultFormatString);
            AddDbParameter(parameters, "DefaultColumnWidth", DefaultColumnWidth);
            AddDbParameter(parameters, "DefaultLazyLoading", DefaultLazyLoading);
        }

		/// <summary>
		/// Applies each child element of node by element name inside quiet mode; unknown names are
		/// ignored. Empty text gives null for the Guid, integer and boolean fields, while the
		/// string fields take the empty text as is.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
        {
            base.UpdateFromXml(node);

			StartQuietMode ();
            try {
            foreach (XmlNode childNode in node.ChildNodes)
            {
				string textValue = childNode.InnerText;
		        string? relatedObjectLoid = childNode.Attributes?["Loid"]?.Value;
            	switch (childNode.Name) {

                    // A changed Loid is written to the database immediately, not only at the end.
                    case "Loid": Loid = string.IsNullOrEmpty(textValue)?null:new Guid(textValue); UpdateObjectInDatabase(); break;

                    case "Name": Name = textValue; break;

                    case "TechnicalName": TechnicalName = textValue; break;

                    case "CodeType": CodeType = textValue; break;

                    case "DatabaseType": DatabaseType = textValue; break;

                    case "LegacyLoid": LegacyLoid = string.IsNullOrEmpty(textValue)?null:new Guid(textValue); break;

                    case "Comment": Comment = textValue; break;

                    case "DefaultFormatString": DefaultFormatString = textValue; break;

                    // Parsed with the invariant culture, so "120" gives 120 under any locale; text
                    // that is not an integer throws.
                    case "DefaultColumnWidth": DefaultColumnWidth = string.IsNullOrEmpty(textValue)?null:int.Parse(textValue, System.Globalization.CultureInfo.InvariantCulture); break;

                    // bool.Parse accepts "true" or "false" in any letter case; other text throws.
                    case "DefaultLazyLoading": DefaultLazyLoading = string.IsNullOrEmpty(textValue)?null:bool.Parse(textValue); break;

                    // Synchronises owned widget types with the XML list. Each child element is
                    // matched to an existing widget type by Loid, then by Fullname, or a new one
                    // is created; the match is updated from the element and saved. Widget types
                    // matched by no element are deleted afterwards.
                    case "WidgetTypes":
                    {
			            // This record is written before the children, so it is stored before they
			            // are saved with a reference to it.
			            UpdateObjectInDatabase();
						// A separate copy of the current widget types; each matched one is removed
						// from it, which leaves only the ones to delete.
						var subObjects = WidgetTypes.Cast<Object>().ToList();
				        foreach (XmlNode subNode in childNode.ChildNodes) {

					        var subLoid = subNode.GetChildNodeValue ("Loid");
					        var subFullname = subNode.GetChildNodeValue ("Fullname");

							// An element with an empty Loid skips the Loid lookup and goes
							// straight to the Fullname lookup; a non-empty Loid that is not a
							// valid Guid makes Guid.Parse throw.
							var subObject = string.IsNullOrEmpty(subLoid)? null : CompositionByValue<WidgetType> ("AttributeType", "Loid", Guid.Parse(subLoid));
					        if (subObject == null) {
							    subObject = CompositionByValue<WidgetType> ("AttributeType", "Fullname", subFullname);
						
					if (subObject == null) {
						        subObject = NewComposition<WidgetType> ("AttributeType");
					}
					}

						// Removing a newly created widget type has no effect, since it was never
						// in the copy.
						subObjects.Remove(subObject);
						
				        subObject.UpdateFromXml(subNode);
							subObject.AttributeType = this as AttributeType;
					        subObject.UpdateObjectInDatabase ();
							        

				        }

						// Whatever is left in the copy had no matching element and is deleted.
						foreach (var subObject in subObjects)
							subObject.DeleteInDatabase ();
						break;
					}


                    // The Loid attribute is tried first, then the element text as Fullname. When
                    // the Loid attribute is missing or empty the result is null and the Fullname
                    // lookup is not tried.
                    case "SelectedWidgetType": SelectedWidgetType = string.IsNullOrEmpty(relatedObjectLoid)?null:ObjectByValue<WidgetType> ("Loid", Guid.Parse(relatedObjectLoid)) ?? ObjectByValue<WidgetType> ("Fullname", textValue); break;



                }
            }
			// Called once after all elements are applied, while quiet mode is still on.
			ExecuteSubsequentTasks();
			} finally { 
                StopQuietMode ();
			}
		}

        /// <summary>
        /// Writes elements under the same names that UpdateFromXml reads. Widget types are nested
        /// through IncludeElement, and the selected widget type is written as an object element.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            base.WriteXml (writer);

            writer.WriteElement("Name", Name);
            writer.WriteElement("TechnicalName", TechnicalName);
            writer.WriteElement("CodeType", CodeType);
            writer.WriteElement("DatabaseType", DatabaseType);
            writer.WriteElement("LegacyLoid", LegacyLoid);
            writer.WriteElement("Comment", Comment);
            writer.WriteElement("DefaultFormatString", DefaultFormatString);
            writer.WriteElement("DefaultColumnWidth", DefaultColumnWidth);
            writer.WriteElement("DefaultLazyLoading", DefaultLazyLoading);
            writer.IncludeElement("WidgetTypes", WidgetTypes?.Select(x => x).ToArray());
            writer.WriteElement("SelectedWidgetType", SelectedWidgetType);

        }

        /// <summary>
        /// Always fills the identity fields, then each other field only when the form view needs
        /// it. A field is matched by a fixed attribute Loid in the entity's attribute list, and
        /// NeedsDataFor receives null when no attribute matches. A missing form view or an empty
        /// attribute list leaves only the identity fields filled.
        /// </summary>
        public DataObjects.AttributeType? ToLightWeightDataObjectForFormView(Guid formViewLoid)
        {
            var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

            var dataObject = new DataObjects.AttributeType
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

            if (formView == null)
                return dataObject;

            // Attribute list of the entity record with this fixed Loid, read from the model
            // database.
            var attributes = Entity.ObjectByLoid(Guid.Parse("6927669a-a3c0-41ee-9d25-93454b63d516"), DatabaseSettings.ModelDatabase)?.Attributes;

            if (attributes == null || !attributes.Any())
                return dataObject;

            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("946483a6-c707-4909-b997-6c9c5919cbba")))))
                dataObject.Name = this.Name;

            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("63eca2ef-706f-408d-b0e5-f614816729ed")))))
                dataObject.TechnicalName = this.TechnicalName;

            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("441d23c7-97ed-468c-8a61-3188c4fa582d")))))
                dataObject.CodeType = this.CodeType;

            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("78df17d5-6373-4f78-942a-df8a85e2c9c3")))))
                dataObject.DatabaseType = this.DatabaseType;

            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("bdd475f5-89d9-4907-8f2b-a01a41799e95")))))
                dataObject.LegacyLoid = this.LegacyLoid;

            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("2e8f2fa8-7187-46f3-8cb7-b8ade7db781a")))))
                dataObject.Comment = this.Comment;

            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("37e81ed4-003b-4e6d-b17b-9134d2d4070e")))))
                dataObject.DefaultFormatString = this.DefaultFormatString;

            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("ef7d1957-66ba-4a05-852e-ea6209e5e0f0")))))
                dataObject.DefaultColumnWidth = this.DefaultColumnWidth;

            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("cf1c7263-a410-4fd9-b8c8-7ea31f806915")))))
                dataObject.DefaultLazyLoading = this.DefaultLazyLoading;

            // Widget types are passed as a list of Loids, skipping any that have none.
            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("4df312d2-d43c-4f6b-b417-ac04a9710000")))))
                dataObject.WidgetTypes = this.WidgetTypes?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList();

            // Only the Loid of the selected widget type is passed.
            if (formView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("d3e0a16e-7cfd-496d-a178-6f0382acab52")))))
                dataObject.SelectedWidgetType = this.SelectedWidgetType?.Loid;

            return dataObject;
        }

        /// <summary>
        /// Same field-by-field selection as the form view version, but the table view decides which
        /// fields are needed.
        /// </summary>
        public DataObjects.AttributeType? ToLightWeightDataObjectForTableView(Guid tableViewLoid)
        {
            var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
            
            var dataObject = new DataObjects.AttributeType
            {
                Id = Id,
                Loid = Loid,
                CreatedOn = CreatedOn,
                UpdatedOn = UpdatedOn,
                SortKey = SortKey
            };

            if (tableView == null)
                return dataObject;

            // The same fixed entity Loid as in the form view version supplies the attribute list.
            var attributes = Entity.ObjectByLoid(Guid.Parse("6927669a-a3c0-41ee-9d25-93454b63d516"), DatabaseSettings.ModelDatabase)?.Attributes;

            if (attributes == null || !attributes.Any())
                return dataObject;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("946483a6-c707-4909-b997-6c9c5919cbba")))))
                dataObject.Name = this.Name;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("63eca2ef-706f-408d-b0e5-f614816729ed")))))
                dataObject.TechnicalName = this.TechnicalName;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("441d23c7-97ed-468c-8a61-3188c4fa582d")))))
                dataObject.CodeType = this.CodeType;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("78df17d5-6373-4f78-942a-df8a85e2c9c3")))))
                dataObject.DatabaseType = this.DatabaseType;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("bdd475f5-89d9-4907-8f2b-a01a41799e95")))))
                dataObject.LegacyLoid = this.LegacyLoid;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("2e8f2fa8-7187-46f3-8cb7-b8ade7db781a")))))
                dataObject.Comment = this.Comment;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("37e81ed4-003b-4e6d-b17b-9134d2d4070e")))))
                dataObject.DefaultFormatString = this.DefaultFormatString;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("ef7d1957-66ba-4a05-852e-ea6209e5e0f0")))))
                dataObject.DefaultColumnWidth = this.DefaultColumnWidth;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("cf1c7263-a410-4fd9-b8c8-7ea31f806915")))))
                dataObject.DefaultLazyLoading = this.DefaultLazyLoading;

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("4df312d2-d43c-4f6b-b417-ac04a9710000")))))
                dataObject.WidgetTypes = this.WidgetTypes?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList();

            if (tableView.NeedsDataFor(attributes.FirstOrDefault (x => Equals(x.Loid, Guid.Parse("d3e0a16e-7cfd-496d-a178-6f0382acab52")))))
                dataObject.SelectedWidgetType = this.SelectedWidgetType?.Loid;

            return dataObject;
            
        }

        /// <summary>
        /// Minimal form: the identity fields plus Name only.
        /// </summary>
        public DataObjects.AttributeType ToLightWeightDataObject()
        {
            return new DataObjects.AttributeType {
			    Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
                Name = this.Name
            };
        }

        /// <summary>
        /// Full form: all fields, with widget types and the selected widget type reduced to Loids.
        /// </summary>
        public DataObjects.AttributeType ToDataObject()
        {
            return new DataObjects.AttributeType {
			    Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
                Name = this.Name, TechnicalName = this.TechnicalName, CodeType = this.CodeType, DatabaseType = this.DatabaseType, LegacyLoid = this.LegacyLoid, Comment = this.Comment, DefaultFormatString = this.DefaultFormatString, DefaultColumnWidth = this.DefaultColumnWidth, DefaultLazyLoading = this.DefaultLazyLoading, WidgetTypes = this.WidgetTypes?.Where(x => x.Loid != null).Select(x => x.Loid!.Value).ToList(), SelectedWidgetType = this.SelectedWidgetType?.Loid
            };
        }

        /// <summary>
        /// Applies a data object to this record in batch mode. Loid, CreatedOn and UpdatedOn keep
        /// their current values when the incoming ones are null, while every other field is
        /// overwritten, with null if need be. Id, SortKey and the widget type list are not taken
        /// from it.
        /// </summary>
        public void UpdateFromDataObject(DataObjects.AttributeType from)
        {
            StartBatchMode ();
            try {
                this.Loid = from.Loid ?? this.Loid;
                this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
                this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
                this.Name = from.Name;
                this.TechnicalName = from.TechnicalName;
                this.CodeType = from.CodeType;
                this.DatabaseType = from.DatabaseType;
                this.LegacyLoid = from.LegacyLoid;
                this.Comment = from.Comment;
                this.DefaultFormatString = from.DefaultFormatString;
                this.DefaultColumnWidth = from.DefaultColumnWidth;
                this.DefaultLazyLoading = from.DefaultLazyLoading;
                // The selected widget type is resolved from its Loid by a lookup.
                this.SelectedWidgetType = Object.ObjectByLoid<WidgetType> (from.SelectedWidgetType);
            }
            finally
            {
                StopBatchMode ();
            }
        }

		/// <summary>
		/// Parses JSON into a data object; null or empty input returns null. Any exception during
		/// parsing is logged with the input text, and null is returned.
		/// </summary>
		public static DataObjects.AttributeType? Deserialize(string? json)
    	{
        	if (string.IsNullOrEmpty(json))
            	return null;
        	try {
				using var document = JsonDocument.Parse(json);
            	var root = document.RootElement;

            	return new DataObjects.AttributeType
            	{
                	Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
				    SortKey = root.GetIntegerValue("SortKey"),
                	Name = root.GetStringValue("Name"),
                	TechnicalName = root.GetStringValue("TechnicalName"),
                	CodeType = root.GetStringValue("CodeType"),
                	DatabaseType = root.GetStringValue("DatabaseType"),
                	LegacyLoid = root.GetGuidValue("LegacyLoid"),
                	Comment = root.GetStringValue("Comment"),
                	DefaultFormatString = root.GetStringValue("DefaultFormatString"),
                	DefaultColumnWidth = root.GetIntegerValue("DefaultColumnWidth"),
                	DefaultLazyLoading = root.GetBooleanValue("DefaultLazyLoading"),
                	SelectedWidgetType = root.GetGuidValue("SelectedWidgetTypeLoid")
            	};
            } catch (Exception ex) {
                Log.Error(ex, (System.Reflection.MethodBase.GetCurrentMethod()?.Fullname() + ", json: " + json));
                return null;
            }
		}

		/// <summary>
		/// Each of these properties looks up a fixed record by Loid in the model database on every
		/// access and returns null when it is not found.
		/// </summary>
		public static AttributeType? Boolean { get { return ObjectByLoid(Guid.Parse("cb03d18f-2818-4583-8278-4bf4a1727f02"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? Date { get { return ObjectByLoid(Guid.Parse("bb790045-e35a-4718-9504-93338058c754"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? EmailAddress { get { return ObjectByLoid(Guid.Parse("cb6517bf-1632-45a2-9352-00fc4bb90a9a"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? File { get { return ObjectByLoid(Guid.Parse("1f83bfc5-5e51-4c2e-8829-3a5da20ad51f"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? GUID { get { return ObjectByLoid(Guid.Parse("621b05ae-1e14-4992-86f8-388b9f23ba3d"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? Instant { get { return ObjectByLoid(Guid.Parse("7cb58241-cf88-4f22-9194-4c5144461fcb"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? IntegralNumber { get { return ObjectByLoid(Guid.Parse("5d0c4864-3dcf-40ce-909f-74da678d55e8"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? KeyboardShortcut { get { return ObjectByLoid(Guid.Parse("6224216c-0655-42f4-a7f0-35af74b57ae1"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? PhoneNumber { get { return ObjectByLoid(Guid.Parse("05e7201b-bfb9-4a3c-8f41-f9516818228b"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? RealNumber { get { return ObjectByLoid(Guid.Parse("cdccb54c-a556-40af-a709-4e91fb6c0ad0"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? ReferenceByID { get { return ObjectByLoid(Guid.Parse("f85fd349-dc52-42f7-b5cf-7ce6bdadf807"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? ReferenceByLOID { get { return ObjectByLoid(Guid.Parse("5681e2c9-c9f8-45ea-bd6a-ef59d77a823a"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? String { get { return ObjectByLoid(Guid.Parse("33590802-0ee4-4648-8846-2f09eba1d4f6"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? Time { get { return ObjectByLoid(Guid.Parse("ece2b8a1-337b-4937-b310-7a2780dbdead"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? URL { get { return ObjectByLoid(Guid.Parse("9731a61d-5da3-4f74-b67a-099d2fbdf3d0"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? Bytes { get { return ObjectByLoid(Guid.Parse("5170c3c1-6391-47c8-849f-00759c00339b"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? Memo { get { return ObjectByLoid(Guid.Parse("252df966-2b8d-46c1-bcd1-952b38a2c3f7"), DatabaseSettings.ModelDatabase); } }
		public static AttributeType? Geography { get { return ObjectByLoid(Guid.Parse("027c0694-0677-4619-982f-6b656d7ce60e"), DatabaseSettings.ModelDatabase); } }

        /// <summary>
        /// Display name and technical name of this entity.
        /// </summary>
        public override string EntityName => "attribute type";
        public override string EntityTechnicalName => "AttributeType";
        /// <summary>
        /// Marks records of this type as model data.
        /// </summary>
        public override bool IsModelData => true;

        public static readonly string TableName = "AttributeType";

		/// <summary>
		/// ColumnNames feeds GetColumnNamesAsString; AllColumnNames currently holds the same
		/// fourteen names.
		/// </summary>
		public static readonly string[] ColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "CodeType", "DatabaseType", "LegacyLoid", "Comment", "DefaultFormatString", "DefaultColumnWidth", "DefaultLazyLoading"];
		public static readonly string[] AllColumnNames = ["Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "TechnicalName", "CodeType", "DatabaseType", "LegacyLoid", "Comment", "DefaultFormatString", "DefaultColumnWidth", "DefaultLazyLoading"];
		/// <summary>
		/// WidgetTypes is the only composition property, matching the one name handled by
		/// AddObjectFor.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = ["WidgetTypes"];
		public static readonly string IdentifyingAttributeName = "Name";

        /// <summary>
        /// Prefixes each column name, so prefix "x" gives entries such as x.[Id] and x.[Loid],
        /// which are then joined by ToCommaSeparatedString.
        /// </summary>
        public static string GetColumnNamesAsString(string prefix)
    	{
        	return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
    	}

        /// <summary>
        /// Hides the base method so callers get an AttributeType without giving a type argument.
        /// </summary>
        public static new AttributeType NewObject()
        {
        	return NewObject<AttributeType>();
        }

        /// <summary>
        /// Maps display keys to Ids. Without inverseAttributeName it takes all records, otherwise
        /// only those whose named column equals the target's Id. Records without an Id are skipped.
        /// The key is the record's text, a space and its technical Id text. ToDictionary throws if
        /// two records give the same key.
        /// </summary>
        public static new IDictionary<string, int> KeyIdMap(string? inverseAttributeName = null, object? inverseAttributeTarget = null)
        {
            var inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
            return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue<AttributeType>(inverseAttributeName, inverseAttributeTargetId)).Where(x => x.Id.HasValue).ToDictionary(x => (string) $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Typed wrapper over the generic lookup; a null settings argument is passed on unchanged.
        /// </summary>
        public static new IList<AttributeType> AllObjects(DatabaseSettings? settings = null)
        {
            return AllObjects<AttributeType>(settings);
        }

        /// <summary>
        /// Returns at most ten records, ordered by UpdatedOn and then Id, both ascending. The joins
        /// and conditions are inserted into the SQL text as given, after a 1=1 that lets each
        /// condition be appended. The known-up-to condition comes from the base helper.
        /// </summary>
        public static new IList<AttributeType> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
        {
	        return ObjectsUsingSql<AttributeType>(
	            $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc"
                );
        }

        /// <summary>
        /// Typed wrappers over the base lookups by Id, by Loid and of the own object.
        /// </summary>
        public static new AttributeType? ObjectById(int? id, DatabaseSettings? settings = null)
        {
	        return ObjectById<AttributeType>(id, settings);
        }

        public static new AttributeType? ObjectByLoid(Guid? loid, DatabaseSettings? settings = null)
        {
	        return ObjectByLoid<AttributeType>(loid, settings);
        }

        public static new AttributeType? OwnObject()
        {
            return OwnObject<AttributeType>();
        }

        /// <summary>
        /// One overload per value type, each forwarding to the generic lookup for the given column.
        /// </summary>
        public static new IList<AttributeType> ObjectsByValue(string columnName, bool? value)
        {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static new IList<AttributeType> ObjectsByValue(string columnName, Guid? value)
        {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static new IList<AttributeType> ObjectsByValue(string columnName, DateTime? value)
        {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static new IList<AttributeType> ObjectsByValue(string columnName, int? value)
        {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static new IList<AttributeType> ObjectsByValue(string columnName, decimal? value)
        {
            return ObjectsByValue<AttributeType>(columnName, value);
        }
        public static new IList<AttributeType> ObjectsByValue(string columnName, string? value)
        {
            return ObjectsByValue<AttributeType>(columnName, value);
        }

        /// <summary>
        /// Runs the given SQL and maps the rows to AttributeType records.
        /// </summary>
        public static new IList<AttributeType> ObjectsUsingSql(string sql, DatabaseSettings? settings = null)
        {
	        return ObjectsUsingSql<AttributeType>(sql, settings);
        }

        /// <summary>
        /// The value is cast with as string, so a value that is not a string becomes null in the
        /// LIKE condition.
        /// </summary>
        public static new string BuildSelectStatementUsingLike(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AttributeType), new LikeCondition(columnName, value as string));
        }

        /// <summary>
        /// Builds an equality condition on one column.
        /// </summary>
        public static new String BuildSelectStatement(string columnName, object value)
        {
            return BuildSelectStatement(typeof(AttributeType), new EqualCondition(new EqualColumn(columnName), value));
        }

        public static new String BuildSelectStatement(SqlCondition condition)
        {
            return BuildSelectStatement(typeof(AttributeType), condition);
        }

        public static new String BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns)
        {
            return BuildSelectStatement(typeof(AttributeType), condition, orderByColumns);
        }

        public static new String BuildSelectStatement(SqlCondition condition, OrderByColumn? orderByColumns, string? name)
        {
            // A single order column is wrapped in a one-element list, and null stays null.
            return BuildSelectStatement(typeof(AttributeType), condition, orderByColumns == null? null : [orderByColumns], name);
        }

        public static new String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns)
        {
            return BuildSelectStatement(typeof(AttributeType), condition, orderByColumns);
        }

        /// <summary>
        /// Most general overload; the others forward to the same base helper with
        /// typeof(AttributeType).
        /// </summary>
        public static new String BuildSelectStatement(SqlCondition condition, IList<OrderByColumn>? orderByColumns, string? tableNameInSql)
        {
            return BuildSelectStatement(typeof(AttributeType), condition, orderByColumns, tableNameInSql);
        }

	}
}
