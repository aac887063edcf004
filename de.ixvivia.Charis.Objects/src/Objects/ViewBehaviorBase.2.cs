/*
 * Maps one row of the ViewBehavior table to an object whose sixteen persisted attributes each live
 * in a typed value holder built in the constructor, with a plain property in front of each holder.
 * Several overrides walk the same attribute list side by side: loading from a dictionary of
 * persistent values, building SQL update assignments and parameters, change detection,
 * reinitialisation, deep loading, copying, XML import and export, and conversion to and from a
 * flat data object. The two allowed-value lists come from abstract methods a subclass supplies and
 * are cached in fields until RefreshDynamicValues clears them. Image is the one attribute missing
 * from ColumnNames, so it is fetched only when the Image getter finds it empty. Static helpers
 * forward to the generic base-class queries with ViewBehavior as the type argument.
 */
using System;
using System.Collections.Generic;
using System.Data.Common; 
using System.Data.SqlClient; 
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Exceptions; 
using de.ixvivia.Charis.Objects.Values; 
using de.ixvivia.Charis.Objects.Helpers;
using de.ixvivia.Charis.Objects.Relations; 
using de.ixvivia.Charis.Objects.Interfaces; 
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.DataObjects;
namespace de.ixvivia.Charis.Objects.Objects
{
	public abstract class ViewBehaviorBase : de.ixvivia.Charis.Objects.Abstract.Object 
	{
		/// <summary>
		/// Cache for AllowedBehaviors, filled by GetAllowedBehaviors on first read;
		/// RefreshDynamicValues sets it back to null so the next read recomputes it.
		/// </summary>
		protected IList<Behavior> allowedBehaviors; 
		/// <summary>
		/// Cache for AllowedValuesForBooleanAttributes, filled and cleared the same way as
		/// allowedBehaviors.
		/// </summary>
		protected IList<Attribute> allowedValuesForBooleanAttributes; 
		
		/// <summary>
		/// Same text as the static TableName.
		/// </summary>
		public override string DbTableName { get { return "ViewBehavior"; } }
		
		/// <summary>
		/// The setter assigns only when object.Equals reports a difference, so setting an equal
		/// object leaves the holder untouched; the other reference properties follow this pattern.
		/// </summary>
		public FormView FormView
		{
			get { return v_FormView._Value; }
			set { if (!object.Equals(v_FormView._Value, value)) v_FormView._Value = value; }
		}

		/// <summary>
		/// Get-only holder, created once in the constructor; AddUpdateCommandParameters reads its
		/// Id rather than the FormView property.
		/// </summary>
		public ReferenceByIdValue<FormView> v_FormView
		{
			get;
		}
		
		public FormView AdditionalFormView
		{
			get { return v_AdditionalFormView._Value; }
			set { if (!object.Equals(v_AdditionalFormView._Value, value)) v_AdditionalFormView._Value = value; }
		}

		public ReferenceByIdValue<FormView> v_AdditionalFormView
		{
			get;
		}
		
		public FormView AutoStartFormView
		{
			get { return v_AutoStartFormView._Value; }
			set { if (!object.Equals(v_AutoStartFormView._Value, value)) v_AutoStartFormView._Value = value; }
		}

		public ReferenceByIdValue<FormView> v_AutoStartFormView
		{
			get;
		}
		
		public FormViewWidget FormViewWidget
		{
			get { return v_FormViewWidget._Value; }
			set { if (!object.Equals(v_FormViewWidget._Value, value)) v_FormViewWidget._Value = value; }
		}

		public ReferenceByIdValue<FormViewWidget> v_FormViewWidget
		{
			get;
		}
		
		/// <summary>
		/// Computed on first access and then served from allowedBehaviors until
		/// RefreshDynamicValues clears it.
		/// </summary>
		public IList<Behavior> AllowedBehaviors
		{
		    get { return allowedBehaviors ?? (allowedBehaviors = GetAllowedBehaviors()); }
		}
		
		public Behavior Behavior
		{
			get { return v_Behavior._Value; }
			set { if (!object.Equals(v_Behavior._Value, value)) v_Behavior._Value = value; }
		}

		public ReferenceByIdValue<Behavior> v_Behavior
		{
			get;
		}
		
		/// <summary>
		/// Unlike the reference properties, the string, integer and boolean setters assign without
		/// an equality check.
		/// </summary>
		public string ConfirmationQuestion
		{
			get { return v_ConfirmationQuestion._Value; }
			set { v_ConfirmationQuestion._Value = value; }
		}

		public StringValue v_ConfirmationQuestion
		{
			get;
		}
		
		public string Comment
		{
			get { return v_Comment._Value; }
			set { v_Comment._Value = value; }
		}

		public StringValue v_Comment
		{
			get;
		}
		
		public string KeyboardShortcut
		{
			get { return v_KeyboardShortcut._Value; }
			set { v_KeyboardShortcut._Value = value; }
		}

		public KeyboardShortcutValue v_KeyboardShortcut
		{
			get;
		}
		
		public int? ImageIndex
		{
			get { return v_ImageIndex._Value; }
			set { v_ImageIndex._Value = value; }
		}

		public IntegerValue v_ImageIndex
		{
			get;
		}
		
		/// <summary>
		/// The getter has three outcomes. A value already present is returned at once. If it is
		/// null and ReadAllColumns is already set, null is returned with no query. Otherwise it
		/// sets ReadAllColumns, calls ReadFromDatabase, then OnAmended, and returns whatever was
		/// read. Example: a row fetched with ColumnNames has no image, so the first read re-reads
		/// the row; if the column is still null, a second read takes the ReadAllColumns branch and
		/// returns null with no further query.
		/// </summary>
		public File Image
		{
			get 
			{
				if (v_Image._Value != null)
				{
					return v_Image._Value;
				}
				else if (ReadAllColumns)
				{
					return v_Image._Value;
				}
				else
				{
					ReadAllColumns = true;
					ReadFromDatabase();
					OnAmended();
					return v_Image._Value;
				}
			}
			// Null clears the holder. A non-null value is not stored itself: its contents are
			// copied into the holder's own File, which is then written straight away with
			// WriteToDatabase(true).
			set 
			{
                if (value == null)
                {
                    v_Image._Value = null;
                }
                else
                {
                    // An equal image is skipped, so it is neither copied nor written again.
                    if (v_Image._Value != null && object.Equals(v_Image._Value, value))
                    {
                        return;
                    }
                    // Reuses the File object already held, so a new image overwrites it in place
                    // instead of creating a second File.
                    v_Image._Value ??= NewObject<File>();
                    v_Image._Value.DeepCopyFrom(value);
                    v_Image._Value.WriteToDatabase(true);
                }
			}
		}

		/// <summary>
		/// Write-only; the path is handed to FileValue.ValueAsFilePath, which sets the image from
		/// it.
		/// </summary>
		public string Image_AsFilePath
		{			
			set { v_Image.ValueAsFilePath = value; }
        }

		public FileValue v_Image
		{
			get;
		}
		
		public bool? RequiresValidity
		{
			get { return v_RequiresValidity._Value; }
			set { v_RequiresValidity._Value = value; }
		}

		public BooleanValue v_RequiresValidity
		{
			get;
		}
		
		public bool? AlignRight
		{
			get { return v_AlignRight._Value; }
			set { v_AlignRight._Value = value; }
		}

		public BooleanValue v_AlignRight
		{
			get;
		}
		
		public string PreferredCaption
		{
			get { return v_PreferredCaption._Value; }
			set { v_PreferredCaption._Value = value; }
		}

		public StringValue v_PreferredCaption
		{
			get;
		}
		
		public bool? ShowCaption
		{
			get { return v_ShowCaption._Value; }
			set { v_ShowCaption._Value = value; }
		}

		public BooleanValue v_ShowCaption
		{
			get;
		}
		
		/// <summary>
		/// Cached in allowedValuesForBooleanAttributes; EnablingCondition is matched against this
		/// list when read from XML.
		/// </summary>
		public IList<Attribute> AllowedValuesForBooleanAttributes
		{
		    get { return allowedValuesForBooleanAttributes ?? (allowedValuesForBooleanAttributes = GetAllowedValuesForBooleanAttributes()); }
		}
		
		public Attribute EnablingCondition
		{
			get { return v_EnablingCondition._Value; }
			set { if (!object.Equals(v_EnablingCondition._Value, value)) v_EnablingCondition._Value = value; }
		}

		public ReferenceByIdValue<Attribute> v_EnablingCondition
		{
			get;
		}
		
		public string Name
		{
			get { return v_Name._Value; }
			set { v_Name._Value = value; }
		}

		public StringValue v_Name
		{
			get;
		}
		
		// abstract method for getting allowed values of the enum
		public abstract IList<Behavior> GetAllowedBehaviors();
		
		// abstract method for getting allowed values of the relation
		public abstract IList<Attribute> GetAllowedValuesForBooleanAttributes();
		

		/// <summary>
		/// Falls back to the base text when Name is null.
		/// </summary>
		public override string ToString()
		{
			return Name == null ?  base.ToString() : Name.ToString(); 
		}

		/// <summary>
		/// Supplies a new element for either of the two list attributes; any other name yields
		/// null.
		/// </summary>
		public override de.ixvivia.Charis.Objects.Abstract.Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "AllowedBehaviors": return NewObject<Behavior>();
				case "AllowedValuesForBooleanAttributes": return NewObject<Attribute>();
				default: return null;
			}
		}

		/// <summary>
		/// The result is always 1.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			int result = 1;

			return result;
		}
		
		/// <summary>
		/// Copies every attribute except FormView, AdditionalFormView, AutoStartFormView and
		/// FormViewWidget. The ?. operators turn a null source into null for each copied attribute.
		/// Assignments run in quiet mode, and finally ensures StopQuietMode runs even if a setter
		/// throws.
		/// </summary>
		public virtual void DeepCopyFrom(ViewBehavior source, ProgressObserver progressObserver = null)
		{
			progressObserver?.IncrementCountAndUpdateMessage($"{source}"); 
			
			// The base copy runs before quiet mode starts, so only this class's assignments are
			// quiet.
			base.DeepCopyFrom(source);
			StartQuietMode();
			try
			{			
				Behavior = source?.Behavior;
				ConfirmationQuestion = source?.ConfirmationQuestion;
				Comment = source?.Comment;
				KeyboardShortcut = source?.KeyboardShortcut;
				ImageIndex = source?.ImageIndex;
				// This goes through the Image setter, so the image is copied into a File owned by
				// this object and written to the database immediately; reading source.Image may
				// itself trigger a read of the source row.
				Image = source?.Image;
				RequiresValidity = source?.RequiresValidity;
				AlignRight = source?.AlignRight;
				PreferredCaption = source?.PreferredCaption;
				ShowCaption = source?.ShowCaption;
				EnablingCondition = source?.EnablingCondition;
				Name = source?.Name;
			}
			finally 
			{ 
				StopQuietMode();			
			}
		}

		/// <summary>
		/// Reads every property and discards the result, so each value is loaded while quiet mode
		/// is on. The elapsed time since start is logged in finally, even when a read throws.
		/// </summary>
		public override void DeepLoad()
		{
            var start = DateTime.Now;
            base.DeepLoad();
			StartQuietMode();
			try
			{			
				var dummy1 = this.Id;
				var dummy2 = this.Loid;
				var dummy3 = this.CreatedOn;
				var dummy4 = this.UpdatedOn;
				var dummy5 = this.SortKey;
				var dummy6 = this.FormView; 
				var dummy7 = this.AdditionalFormView; 
				var dummy8 = this.AutoStartFormView; 
				var dummy9 = this.FormViewWidget; 
				var dummy10 = this.Behavior; 
				var dummy11 = this.ConfirmationQuestion;
				var dummy12 = this.Comment;
				var dummy13 = this.KeyboardShortcut;
				var dummy14 = this.ImageIndex;
				// Reading Content also loads the file data, not just the File object; this line
				// triggers the lazy image read.
				var dummy15 = this.Image?.Content;
				var dummy16 = this.RequiresValidity;
				var dummy17 = this.AlignRight;
				var dummy18 = this.PreferredCaption;
				var dummy19 = this.ShowCaption;
				var dummy20 = this.EnablingCondition; 
				var dummy21 = this.Name;
			}
            finally
            {
                StopQuietMode();
                // GetCurrentMethod can return null, hence the check before logging.
                var method = MethodBase.GetCurrentMethod();
				if (method != null) Log.LogDuration(method, start, ToString(), null);
            }
		}

		/// <summary>
		/// Each holder is registered under a name that matches its column, the dictionary keys in
		/// UpdateObjectFromPersistentValues and the names in AddUpdateAssignments.
		/// </summary>
		protected ViewBehaviorBase()
		{
			v_FormView = new ReferenceByIdValue<FormView>(this, "FormView", false);
			v_AdditionalFormView = new ReferenceByIdValue<FormView>(this, "AdditionalFormView", false);
			v_AutoStartFormView = new ReferenceByIdValue<FormView>(this, "AutoStartFormView", false);
			v_FormViewWidget = new ReferenceByIdValue<FormViewWidget>(this, "FormViewWidget", false);
			v_Behavior = new ReferenceByIdValue<Behavior>(this, "Behavior", false);
			v_ConfirmationQuestion = new StringValue(this, "ConfirmationQuestion");
			v_Comment = new StringValue(this, "Comment");
			v_KeyboardShortcut = new KeyboardShortcutValue(this, "KeyboardShortcut");
			v_ImageIndex = new IntegerValue(this, "ImageIndex");
			v_Image = new FileValue(this, "Image");
			v_RequiresValidity = new BooleanValue(this, "RequiresValidity");
			v_AlignRight = new BooleanValue(this, "AlignRight");
			v_PreferredCaption = new StringValue(this, "PreferredCaption");
			v_ShowCaption = new BooleanValue(this, "ShowCaption");
			v_EnablingCondition = new ReferenceByIdValue<Attribute>(this, "EnablingCondition", false);
			v_Name = new StringValue(this, "Name");
		}
		
		/// <summary>
		/// Passes the notification on only to the four form-view references, not to Behavior or
		/// EnablingCondition.
		/// </summary>
		public override void OnAmended()
		{
			base.OnAmended();
			FormView?.OnAmended();
			AdditionalFormView?.OnAmended();
			AutoStartFormView?.OnAmended();
			FormViewWidget?.OnAmended();
		}
		
		/// <summary>
		/// Checks the base first, then each holder in declaration order, and stops at the first
		/// amended one.
		/// </summary>
		public override bool IsAmended()
		{
            if (base.IsAmended())
            {
                return true;
            }
			if (v_FormView.IsAmended())
			{
				return true;
			}
			if (v_AdditionalFormView.IsAmended())
			{
				return true;
			}
			if (v_AutoStartFormView.IsAmended())
			{
				return true;
			}
			if (v_FormViewWidget.IsAmended())
			{
				return true;
			}
			if (v_Behavior.IsAmended())
			{
				return true;
			}
			if (v_ConfirmationQuestion.IsAmended())
			{
				return true;
			}
			if (v_Comment.IsAmended())
			{
				return true;
			}
			if (v_KeyboardShortcut.IsAmended())
			{
				return true;
			}
			if (v_ImageIndex.IsAmended())
			{
				return true;
			}
			if (v_Image.IsAmended())
			{
				return true;
			}
			if (v_RequiresValidity.IsAmended())
			{
				return true;
			}
			if (v_AlignRight.IsAmended())
			{
				return true;
			}
			if (v_PreferredCaption.IsAmended())
			{
				return true;
			}
			if (v_ShowCaption.IsAmended())
			{
				return true;
			}
			if (v_EnablingCondition.IsAmended())
			{
				return true;
			}
			if (v_Name.IsAmended())
			{
				return true;
			}			
			return false;
		}

		/// <summary>
		/// Resets the base values first, then every holder declared here.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_FormView.Reinit();
			v_AdditionalFormView.Reinit();
			v_AutoStartFormView.Reinit();
			v_FormViewWidget.Reinit();
			v_Behavior.Reinit();
			v_ConfirmationQuestion.Reinit();
			v_Comment.Reinit();
			v_KeyboardShortcut.Reinit();
			v_ImageIndex.Reinit();
			v_Image.Reinit();
			v_RequiresValidity.Reinit();
			v_AlignRight.Reinit();
			v_PreferredCaption.Reinit();
			v_ShowCaption.Reinit();
			v_EnablingCondition.Reinit();
			v_Name.Reinit();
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
		/// Reading Image here goes through the lazy getter, so the image record is found even if it
		/// had not been loaded before the delete.
		/// </summary>
		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
			Image?.DeleteInDatabase();
		}

		/// <summary>
		/// Clearing both caches makes the next list read call the abstract getters again; the four
		/// form-view references are refreshed as well.
		/// </summary>
		protected override void RefreshDynamicValues()
		{
			base.RefreshDynamicValues();
			allowedBehaviors = null;
			allowedValuesForBooleanAttributes = null;
			FormView?.Refresh();
			AdditionalFormView?.Refresh();
			AutoStartFormView?.Refresh();
			FormViewWidget?.Refresh();
		}

		/// <summary>
		/// Only keys present in the dictionary are assigned, so a row read with ColumnNames, which
		/// lacks Image, leaves v_Image as it was. Values are assigned quietly under their attribute
		/// names.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			if (value.ContainsKey("FormView"))
			{
				v_FormView.AssignValueQuietly(value["FormView"], "FormView");
			}
			if (value.ContainsKey("AdditionalFormView"))
			{
				v_AdditionalFormView.AssignValueQuietly(value["AdditionalFormView"], "AdditionalFormView");
			}
			if (value.ContainsKey("AutoStartFormView"))
			{
				v_AutoStartFormView.AssignValueQuietly(value["AutoStartFormView"], "AutoStartFormView");
			}
			if (value.ContainsKey("FormViewWidget"))
			{
				v_FormViewWidget.AssignValueQuietly(value["FormViewWidget"], "FormViewWidget");
			}
			if (value.ContainsKey("Behavior"))
			{
				v_Behavior.AssignValueQuietly(value["Behavior"], "Behavior");
			}
			if (value.ContainsKey("ConfirmationQuestion"))
			{
				v_ConfirmationQuestion.AssignValueQuietly(value["ConfirmationQuestion"], "ConfirmationQuestion");
			}
			if (value.ContainsKey("Comment"))
			{
				v_Comment.AssignValueQuietly(value["Comment"], "Comment");
			}
			if (value.ContainsKey("KeyboardShortcut"))
			{
				v_KeyboardShortcut.AssignValueQuietly(value["KeyboardShortcut"], "KeyboardShortcut");
			}
			if (value.ContainsKey("ImageIndex"))
			{
				v_ImageIndex.AssignValueQuietly(value["ImageIndex"], "ImageIndex");
			}
			if (value.ContainsKey("Image"))
			{
				v_Image.AssignValueQuietly(value["Image"], "Image");
			}
			if (value.ContainsKey("RequiresValidity"))
			{
				v_RequiresValidity.AssignValueQuietly(value["RequiresValidity"], "RequiresValidity");
			}
			if (value.ContainsKey("AlignRight"))
			{
				v_AlignRight.AssignValueQuietly(value["AlignRight"], "AlignRight");
			}
			if (value.ContainsKey("PreferredCaption"))
			{
				v_PreferredCaption.AssignValueQuietly(value["PreferredCaption"], "PreferredCaption");
			}
			if (value.ContainsKey("ShowCaption"))
			{
				v_ShowCaption.AssignValueQuietly(value["ShowCaption"], "ShowCaption");
			}
			if (value.ContainsKey("EnablingCondition"))
			{
				v_EnablingCondition.AssignValueQuietly(value["EnablingCondition"], "EnablingCondition");
			}
			if (value.ContainsKey("Name"))
			{
				v_Name.AssignValueQuietly(value["Name"], "Name");
			}
		}

		/// <summary>
		/// Unlike ColumnNames, this list includes Image, so an update always writes the image
		/// column.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "FormView"); 
			AddUpdateAssignment(assignments, "AdditionalFormView"); 
			AddUpdateAssignment(assignments, "AutoStartFormView"); 
			AddUpdateAssignment(assignments, "FormViewWidget"); 
			AddUpdateAssignment(assignments, "Behavior"); 
			AddUpdateAssignment(assignments, "ConfirmationQuestion");
			AddUpdateAssignment(assignments, "Comment");
			AddUpdateAssignment(assignments, "KeyboardShortcut");
			AddUpdateAssignment(assignments, "ImageIndex");
			AddUpdateAssignment(assignments, "Image");
			AddUpdateAssignment(assignments, "RequiresValidity");
			AddUpdateAssignment(assignments, "AlignRight");
			AddUpdateAssignment(assignments, "PreferredCaption");
			AddUpdateAssignment(assignments, "ShowCaption");
			AddUpdateAssignment(assignments, "EnablingCondition"); 
			AddUpdateAssignment(assignments, "Name");
		}

		/// <summary>
		/// References are passed as holder ids, so the referenced objects need not be loaded. Image
		/// is read through its getter, which loads it first if it has not been read yet.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters,"FormView", v_FormView.Id); 
			AddDbParameter(parameters,"AdditionalFormView", v_AdditionalFormView.Id); 
			AddDbParameter(parameters,"AutoStartFormView", v_AutoStartFormView.Id); 
			AddDbParameter(parameters,"FormViewWidget", v_FormViewWidget.Id); 
			AddDbParameter(parameters,"Behavior", v_Behavior.Id); 
			AddDbParameter(parameters,"ConfirmationQuestion", ConfirmationQuestion);
			AddDbParameter(parameters,"Comment", Comment);
			AddDbParameter(parameters,"KeyboardShortcut", KeyboardShortcut);
			AddDbParameter(parameters,"ImageIndex", ImageIndex);
			AddDbParameter(parameters,"Image", Image);
			AddDbParameter(parameters,"RequiresValidity", RequiresValidity);
			AddDbParameter(parameters,"AlignRight", AlignRight);
			AddDbParameter(parameters,"PreferredCaption", PreferredCaption);
			AddDbParameter(parameters,"ShowCaption", ShowCaption);
			AddDbParameter(parameters,"EnablingCondition", v_EnablingCondition.Id); 
			AddDbParameter(parameters,"Name", Name);
		}

        /// <summary>
        /// Handles each child element by name and ignores unknown names. References are set only
        /// when a Loid attribute is present: the Loid is tried first, then the element text.
        /// Example: &lt;FormView Loid="g"&gt;X&lt;/FormView&gt; looks up Loid g, then Fullname X.
        /// &lt;FormView&gt;X&lt;/FormView&gt; with no attribute sets null.
        /// </summary>
        public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode childNode in node.ChildNodes)
				{
					var value = childNode.InnerText;
					var loidAttribute = childNode.Attributes?["Loid"]?.Value;

					switch (childNode.Name)
					{
						// The new Loid is saved to the database at once via
						// UpdateObjectInDatabase, not when the object is next written.
						case "Loid": Loid = string.IsNullOrEmpty(value) ? (Guid?)null : new Guid(value); UpdateObjectInDatabase(); break; 
						case "FormView": FormView = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<FormView>("Fullname", value) : null; break;
						case "AdditionalFormView": AdditionalFormView = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<FormView>("Fullname", value) : null; break;
						case "AutoStartFormView": AutoStartFormView = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<FormView>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<FormView>("Fullname", value) : null; break;
						case "FormViewWidget": FormViewWidget = !string.IsNullOrEmpty(loidAttribute) ? ObjectByValue<FormViewWidget>("Loid", Guid.Parse(loidAttribute)) ?? ObjectByValue<FormViewWidget>("DisplayValue", value) : null; break;
						// Behavior is chosen only from AllowedBehaviors, first by Loid, then by
						// Name; an invalid Loid string makes Guid.Parse throw.
						case "Behavior": Behavior = !string.IsNullOrEmpty(loidAttribute) ? AllowedBehaviors?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedBehaviors?.FirstOrDefault(x => object.Equals(x.Name, value)) : null; break;
						case "ConfirmationQuestion": ConfirmationQuestion = value; break;
						case "Comment": Comment = value; break;
						case "KeyboardShortcut": KeyboardShortcut = value; break;
						// Parsed with the invariant culture; empty text gives null and non-numeric
						// text throws.
						case "ImageIndex": ImageIndex = !string.IsNullOrEmpty(value) ? int.Parse(value, System.Globalization.CultureInfo.InvariantCulture) : (int?)null; break;
						case "Image": Image = File.FromXmlNode(childNode); break;
						// bool.Parse accepts only true or false in any letter case; any other
						// non-empty text throws.
						case "RequiresValidity": RequiresValidity = !string.IsNullOrEmpty(value) ? bool.Parse(value) : (bool?)null; break;
						case "AlignRight": AlignRight = !string.IsNullOrEmpty(value) ? bool.Parse(value) : (bool?)null; break;
						case "PreferredCaption": PreferredCaption = value; break;
						case "ShowCaption": ShowCaption = !string.IsNullOrEmpty(value) ? bool.Parse(value) : (bool?)null; break;
						// Matches only within AllowedValuesForBooleanAttributes, by Loid first and
						// then by Name.
						case "EnablingCondition": EnablingCondition = !string.IsNullOrEmpty(loidAttribute) ? AllowedValuesForBooleanAttributes?.FirstOrDefault(x => object.Equals(Guid.Parse(loidAttribute), x.Loid)) ?? AllowedValuesForBooleanAttributes?.FirstOrDefault(x => object.Equals(x.Name, value)) : null; break;
						case "Name": Name = value; break;
					}
				}
			}
			finally
			{
				StopQuietMode();
			}
		}

		/// <summary>
		/// Writes elements in a fixed order after the base elements; the two allowed lists are
		/// exported, but UpdateFromXml has no case for them and skips them on import.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			
			writer.WriteElement("FormView", this.FormView); 
			writer.WriteElement("AdditionalFormView", AdditionalFormView); 
			writer.WriteElement("AutoStartFormView", AutoStartFormView); 
			writer.WriteElement("FormViewWidget", this.FormViewWidget); 
			// The list is written as an array copy of the cached AllowedBehaviors.
			writer.WriteElement("AllowedBehaviors", AllowedBehaviors?.Select(x => x)?.ToArray()); 
			writer.WriteElement("Behavior", this.Behavior);
			writer.WriteElement("ConfirmationQuestion", ConfirmationQuestion);
			writer.WriteElement("Comment", Comment);
			writer.WriteElement("KeyboardShortcut", KeyboardShortcut);
			writer.WriteElement("ImageIndex", ImageIndex);
			writer.WriteElement("Image", Image);
			writer.WriteElement("RequiresValidity", RequiresValidity);
			writer.WriteElement("AlignRight", AlignRight);
			writer.WriteElement("PreferredCaption", PreferredCaption);
			writer.WriteElement("ShowCaption", ShowCaption);
			writer.WriteElement("AllowedValuesForBooleanAttributes", AllowedValuesForBooleanAttributes?.Select(x => x)?.ToArray()); 
			writer.WriteElement("EnablingCondition", EnablingCondition);
			writer.WriteElement("Name", Name);
		}

		/// <summary>
		/// References are reduced to their Loids; Image and the two allowed lists are left out,
		/// unlike ToDataObject.
		/// </summary>
		public DataObjects.ViewBehavior ToLightWeightDataObject()
		{
            return (new DataObjects.ViewBehavior() 
		    {
		        Id = Id,
				Loid = Loid,
				CreatedOn = CreatedOn,
				UpdatedOn = UpdatedOn,
				SortKey = SortKey,
				FormView = this.FormView?.Loid, 
				AdditionalFormView = AdditionalFormView?.Loid, 
				AutoStartFormView = AutoStartFormView?.Loid, 
				FormViewWidget = this.FormViewWidget?.Loid, 				
				Behavior = this.Behavior?.Loid, 
				ConfirmationQuestion = ConfirmationQuestion,
                Comment = Comment,
                KeyboardShortcut = KeyboardShortcut,
                ImageIndex = ImageIndex,
                RequiresValidity = RequiresValidity,
                AlignRight = AlignRight,
                PreferredCaption = PreferredCaption,
                ShowCaption = ShowCaption,
				EnablingCondition = EnablingCondition?.Loid, 
                Name = Name,
		    });
		}

		/// <summary>
		/// Includes the image as Base64 and both allowed lists as Loid lists; entries without a
		/// Loid are dropped from those lists.
		/// </summary>
		public DataObjects.ViewBehavior ToDataObject()
		{
            return (new DataObjects.ViewBehavior() 
		    {
		        Id = Id, Loid = Loid, CreatedOn = CreatedOn, UpdatedOn = UpdatedOn, SortKey = SortKey,
				FormView = this.FormView?.Loid, 
				AdditionalFormView = AdditionalFormView?.Loid, 
				AutoStartFormView = AutoStartFormView?.Loid, 
				FormViewWidget = this.FormViewWidget?.Loid, 
				AllowedBehaviors = AllowedBehaviors?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value)?.ToList(), 
				Behavior = this.Behavior?.Loid, 
				ConfirmationQuestion = ConfirmationQuestion,
                Comment = Comment,
                KeyboardShortcut = KeyboardShortcut,
                ImageIndex = ImageIndex,
				Image = Image?.ToBase64(),
                RequiresValidity = RequiresValidity,
                AlignRight = AlignRight,
                PreferredCaption = PreferredCaption,
                ShowCaption = ShowCaption,
				AllowedValuesForBooleanAttributes = AllowedValuesForBooleanAttributes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value)?.ToList(), 
				EnablingCondition = EnablingCondition?.Loid, 
                Name = Name,
		    });
		}

		/// <summary>
		/// Id and SortKey are not taken from the data object. References are resolved through
		/// ObjectByLoid.
		/// </summary>
		public void UpdateFromDataObject(DataObjects.ViewBehavior from)
		{
			Loid = from.Loid;
			CreatedOn = from.CreatedOn;
			UpdatedOn = from.UpdatedOn;
			FormView = ObjectByLoid<FormView>(from.FormView);
			AdditionalFormView = ObjectByLoid<FormView>(from.AdditionalFormView);
			AutoStartFormView = ObjectByLoid<FormView>(from.AutoStartFormView);
			FormViewWidget = ObjectByLoid<FormViewWidget>(from.FormViewWidget);
			Behavior = ObjectByLoid<Behavior>(from.Behavior);
			ConfirmationQuestion = from.ConfirmationQuestion;
			Comment = from.Comment;
			KeyboardShortcut = from.KeyboardShortcut;
			ImageIndex = from.ImageIndex;
			// An existing image is updated from the Base64 text and the result is assigned back
			// through the Image setter. Without one, a File is built from the string, and the
			// setter copies it into a new File owned by this object.
			Image = Image != null ? Image?.UpdateFromBase64(from.Image) : File.FromBase64String(from.Image);
			RequiresValidity = from.RequiresValidity;
			AlignRight = from.AlignRight;
			PreferredCaption = from.PreferredCaption;
			ShowCaption = from.ShowCaption;
			EnablingCondition = ObjectByLoid<Attribute>(from.EnablingCondition);
			Name = from.Name;
		}

		public override string EntityName{get { return "view behavior"; }} 

		/// <summary>
		/// Prefixes and brackets each name in ColumnNames, so prefix x gives x.[Id], x.[Loid] and
		/// so on; Image is not included.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString(); 
		}

		public static ViewBehavior NewObject()
		{
			return NewObject<ViewBehavior>();
		}

		/// <summary>
		/// Keys combine the object's text with its technical id, and values are the ids; objects
		/// without an Id are skipped. With an attribute name, only objects whose attribute holds
		/// the target's Id are included. ToDictionary throws if two objects produce the same key.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			int? inverseAttributeTargetId = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
			return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(
					x => $"{x} {x.v_Id.ToTechnicalString()}",
					x => x.Id.GetValueOrDefault()
				);
		}

		// all objects
		public static IList<ViewBehavior> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<ViewBehavior>(settings);
		}

		// first ten objects changed since a known date and id pair
		public static IList<ViewBehavior> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// Returns at most ten rows ordered by UpdatedOn, then Id. additionalJoins and
			// additionalConditions are inserted verbatim; because conditions follow 1=1, they must
			// begin with a connective such as and. Paging passes the last row's UpdatedOn and Id
			// as knownUpTo and knownUpToId.
			var sql = 
			$"""
			select top 10
			    {GetColumnNamesAsString("x")} 
			from 
			    {TableName} x
			    {additionalJoins}
			where
			    1=1
			    {additionalConditions}
			    {de.ixvivia.Charis.Objects.Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}
			order by
			    x.UpdatedOn asc,
			    x.Id asc
			""";
			return ObjectsUsingSql<ViewBehavior>(sql);
		}

		// object with id or null
		public static ViewBehavior ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<ViewBehavior>(id, settings);
		}

		// object with loid or null
		public static ViewBehavior ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<ViewBehavior>(loid, settings);
		}

		public static ViewBehavior OwnObject()
		{
			return OwnObject<ViewBehavior>();
		}

		// all objects of a certain type where an attribute has a certain value
		public static IList<ViewBehavior> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<ViewBehavior>(columnName, value);
		}

		// Guid? - e.g. ViewBehavior.ObjectsByValue("Loid", new Guid("9b010548ca75447288a53f317b497508"))
		public static IList<ViewBehavior> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<ViewBehavior>(columnName, value);
		}

		// DateTime? - e.g. ViewBehavior.ObjectsByValue("UpdatedOn", new DateTime(2014, 12, 1))
		public static IList<ViewBehavior> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<ViewBehavior>(columnName, value);
		}

		// int? - e.g. ViewBehavior.ObjectsByValue("Id", 503)
		public static IList<ViewBehavior> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<ViewBehavior>(columnName, value);
		}

		public static IList<ViewBehavior> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<ViewBehavior>(columnName, value);
		}

		// all objects of a certain type where an attribute has a certain value
		public static IList<ViewBehavior> ObjectsByValue(string columnName, string value) 
		{
			return ObjectsByValue<ViewBehavior>(columnName, value);
		}

		public static IList<ViewBehavior> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<ViewBehavior>(sql, settings);
		}

		/// <summary>
		/// A value that is not a string reaches LikeCondition as null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(ViewBehavior), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(ViewBehavior), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(ViewBehavior), condition, (OrderByColumn)null, false);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(ViewBehavior), condition, orderByColumns, null);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array; null stays null.
			return BuildSelectStatement(typeof(ViewBehavior), condition, orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(ViewBehavior), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(ViewBehavior), condition, orderByColumns, tableNameInSql );
		}

		public static readonly string TableName = "ViewBehavior";

		/// <summary>
		/// Default select columns; Image is absent here, which is why the Image getter may re-read
		/// the row.
		/// </summary>
		public static readonly string[] ColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FormView", "AdditionalFormView", "AutoStartFormView", "FormViewWidget", "Behavior", "ConfirmationQuestion", "Comment", "KeyboardShortcut", "ImageIndex", "RequiresValidity", "AlignRight", "PreferredCaption", "ShowCaption", "EnablingCondition", "Name" };

		/// <summary>
		/// Same as ColumnNames plus Image.
		/// </summary>
		public static readonly string[] AllColumnNames = new string[] {"Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "FormView", "AdditionalFormView", "AutoStartFormView", "FormViewWidget", "Behavior", "ConfirmationQuestion", "Comment", "KeyboardShortcut", "ImageIndex", "Image", "RequiresValidity", "AlignRight", "PreferredCaption", "ShowCaption", "EnablingCondition", "Name" };

		/// <summary>
		/// Holds no names.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[] {  };

		/// <summary>
		/// Name is also what ToString returns when it is set.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Name";
	}
}
