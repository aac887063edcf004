/*
 * Holds the stored state of an entity record and moves it between database rows, XML and data
 * objects. That state is a set of scalar settings, an optional HTML template file, and the
 * attributes, behaviors, form views, table views and document templates it owns. Each scalar lives
 * in a value wrapper built in the constructor. The plain properties read and write those wrappers,
 * and IsAmended, ReinitValues, UpdateObjectFromPersistentValues and the update-statement builders
 * walk the same wrappers by column name. Owned collections and derived values load lazily into
 * protected cache fields, which RefreshDynamicValues clears. Copy, import and load routines run
 * inside StartQuietMode/StopQuietMode and recurse into the owned components, while static helpers
 * build SQL and look up Entity instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Data.Common;
using System.Web;
using System.Xml;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Conf;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using EntityData = de.ixvivia.Charis.Objects.DataObjects.Entity;
using PropertyData = de.ixvivia.Charis.Objects.DataObjects.Property;
using UnitTestData = de.ixvivia.Charis.Objects.DataObjects.UnitTest;
namespace de.ixvivia.Charis.Objects.Objects
{
	public abstract partial class EntityBase : Object
	{
		/// <summary>
		/// Cache fields behind the lazy properties further down. Null means not yet computed; the
		/// property fills the field on first read, and RefreshDynamicValues sets every one of them
		/// back to null so the next read queries or recomputes.
		/// </summary>
		protected IList<Attribute> attributes;
		protected IList<Attribute> filteredAttributes;
		protected string filteredAttributesDisplayString;
		protected IList<Behavior> behaviors;
		protected IList<Behavior> filteredBehaviors;
		protected string filteredBehaviorsDisplayString;
		protected IList<FormView> formViews;
		protected IList<TableView> tableViews;
		/// <summary>
		/// Filled from GetAllowedValuesForIdentifyingAttribute. UpdateFromXml searches this list
		/// when it resolves an imported IdentifyingAttribute, so an attribute missing from it
		/// cannot be assigned that way.
		/// </summary>
		protected IList<Attribute> allowedValuesForIdentifyingAttribute;
		protected IList<DocumentTemplate> documentTemplates;
		/// <summary>
		/// Cached result of GetErrorMessageForTechnicalName. A null result is never cached, so the
		/// computation runs again on each read until it returns text.
		/// </summary>
		protected string errorMessageForTechnicalName;
		/// <summary>
		/// Subclasses supply these operations and the computations behind the FilteredAttributes,
		/// FilteredBehaviors, display-string, AllowedValuesForIdentifyingAttribute and
		/// ErrorMessageForTechnicalName properties. Each of those properties caches the result in
		/// the fields above.
		/// </summary>
		public abstract string AssureUsable(IObjectAdministration admin);
		public abstract string ExportAsXml(IObjectAdministration admin);
		public abstract string UpdateFromXml(IObjectAdministration admin, ParameterForFile parameter);
		public abstract string AddAttributesFromXml(IObjectAdministration admin, ParameterForFile parameter);
		public abstract IList<Attribute> GetFilteredAttributes();
		public abstract string GetFilteredAttributesDisplayString();
		public abstract IList<Behavior> GetFilteredBehaviors();
		public abstract string GetFilteredBehaviorsDisplayString();
		public abstract IList<Attribute> GetAllowedValuesForIdentifyingAttribute();
		public abstract string GetErrorMessageForTechnicalName();
		/// <summary>
		/// Returns the same text as the static TableName field at the end of the class.
		/// </summary>
		public override string DbTableName
		{
			get
			{
				return "Entity";
			}
		}
		/// <summary>
		/// Falls back to the base text while Name is null. KeyIdMap keys, the DeepCopyFrom progress
		/// message and the DeepLoad duration log all use this text.
		/// </summary>
		public override string ToString()
		{return this.Name == null ? base.ToString() : Name.ToString();}
		/// <summary>
		/// Creates an empty object for one of the named list properties. Composition lists get an
		/// object from NewComposition with "Entity" as the owner column. Unknown names reach the
		/// default branch and yield null, so callers must handle a null result.
		/// </summary>
		public override Object AddObjectFor(string attributeName)
		{
			switch (attributeName)
			{
				case "Attributes":
					return NewComposition<Attribute>("Entity");break;
				case "FilteredAttributes":
					return NewComposition<Attribute>("Entity");break;
				case "Behaviors":
					return NewComposition<Behavior>("Entity");break;
				case "FilteredBehaviors":
					return NewComposition<Behavior>("Entity");break;
				case "FormViews":
					return NewComposition<FormView>("Entity");break;
				case "TableViews":
					return NewComposition<TableView>("Entity");break;
				// The allowed-values list is a selection list and not an owned collection. It
				// therefore gets a free-standing Attribute from NewObject, not one created through
				// NewComposition.
				case "AllowedValuesForIdentifyingAttribute":
					return NewObject<Attribute>();break;
				case "DocumentTemplates":
					return NewComposition<DocumentTemplate>("Entity");break;
				default: 
				break;
			}
			return null;
		}
		/// <summary>
		/// The row commands from here on only forward to the administration object, naming the list
		/// they act on, and then return null. They change no state of this entity themselves.
		/// </summary>
		public virtual string OpenFormView(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("FormViews");
			return null;
		}
		public virtual string CreateFormView(IObjectAdministration admin)
		{
			admin.AddRow("FormViews", true);
			return null;
		}
		public virtual string DeleteFormView(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("FormViews");
			return null;
		}
		public virtual string MoveUpFormView(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("FormViews");
			return null;
		}
		public virtual string MoveDownFormView(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("FormViews");
			return null;
		}
		public virtual string OpenTableView(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("TableViews");
			return null;
		}
		public virtual string CreateTableView(IObjectAdministration admin)
		{
			admin.AddRow("TableViews", true);
			return null;
		}
		public virtual string DeleteTableView(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("TableViews");
			return null;
		}
		public virtual string MoveUpTableView(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("TableViews");
			return null;
		}
		public virtual string MoveDownTableView(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("TableViews");
			return null;
		}
		/// <summary>
		/// Attribute commands act on the FilteredAttributes list, not on Attributes. The selected
		/// row, the new row and any reordering therefore refer to the filtered list.
		/// </summary>
		public virtual string OpenAttribute(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("FilteredAttributes");
			return null;
		}
		public virtual string CreateAttribute(IObjectAdministration admin)
		{
			admin.AddRow("FilteredAttributes", true);
			return null;
		}
		public virtual string DeleteAttribute(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("FilteredAttributes");
			return null;
		}
		public virtual string MoveUpAttribute(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("FilteredAttributes");
			return null;
		}
		public virtual string MoveDownAttribute(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("FilteredAttributes");
			return null;
		}
		/// <summary>
		/// Like the attribute commands, the behavior commands act on FilteredBehaviors and not on
		/// the full Behaviors list.
		/// </summary>
		public virtual string OpenBehaviorFromFilteredBehaviors(IObjectAdministration admin)
		{
			admin.ActivateSelectedRow("FilteredBehaviors");
			return null;
		}
		public virtual string CreateBehaviorInFilteredBehaviors(IObjectAdministration admin)
		{
			admin.AddRow("FilteredBehaviors", true);
			return null;
		}
		public virtual string DeleteBehaviorFromFilteredBehaviors(IObjectAdministration admin)
		{
			admin.DeleteSelectedRow("FilteredBehaviors");
			return null;
		}
		public virtual string MoveUpBehaviorFromFilteredBehaviors(IObjectAdministration admin)
		{
			admin.MoveUpSelectedRow("FilteredBehaviors");
			return null;
		}
		public virtual string MoveDownBehaviorFromFilteredBehaviors(IObjectAdministration admin)
		{
			admin.MoveDownSelectedRow("FilteredBehaviors");
			return null;
		}
		/// <summary>
		/// Counts this object plus every object in its owned trees, by adding each component's own
		/// count. A null list adds 0 through the ?? fallback. Example: two attributes that count 1
		/// each and one behavior that counts 3 give 1 + 2 + 3 = 6. FilteredAttributes and
		/// FilteredBehaviors are not counted, nor is HtmlTemplate.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			var result = 1;
				result +=  this.Attributes?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
				result +=  this.Behaviors?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
				result +=  this.FormViews?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
				result +=  this.TableViews?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
				result +=  this.DocumentTemplates?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
			return result;
		}
		/// <summary>
		/// Makes this entity a deep copy of source. The base copy runs first, then the scalars,
		/// then each owned list is rebuilt. Every existing component is deleted before the source's
		/// components are copied in, so the result holds only the source's components and no
		/// leftovers.
		/// </summary>
		public virtual void DeepCopyFrom(Entity source, ProgressObserver progressObserver = null)
		{
			// The observer is advanced once for this entity here. Each component's own
			// DeepCopyFrom receives the same observer and can advance it further.
			progressObserver?.IncrementCountAndUpdateMessage($"{source}");
			base.DeepCopyFrom(source);
			// Quiet mode is ended in the finally block, so it stops even when a component copy or
			// database write throws part way through.
			StartQuietMode();
			try
			{
				// With a null source, every ?. yields null, so each scalar is cleared rather than
				// left unchanged. The Copy...From calls below then return at once on their null
				// lists.
				this.Name = source?.Name;
				this.NameForPlural = source?.NameForPlural;
				this.TechnicalName = source?.TechnicalName;
				this.DatabaseTableName = source?.DatabaseTableName;
				this.Comment = source?.Comment;
				this.ModelData = source?.ModelData;
				this.CopyModelData = source?.CopyModelData;
				this.Hidden = source?.Hidden;
				// Assigns the same Attribute object that the source refers to. It is not matched
				// to one of the attribute copies created further down.
				this.IdentifyingAttribute = source?.IdentifyingAttribute;
				this.AttributeSearchString = source?.AttributeSearchString;
				this.BehaviorSearchString = source?.BehaviorSearchString;
				this.IncludeBehaviorsWithImplementation = source?.IncludeBehaviorsWithImplementation;
				this.ForeColor = source?.ForeColor;
				this.BackColor = source?.BackColor;
				this.SuperClass = source?.SuperClass;
				this.LegacyLoid = source?.LegacyLoid;
				this.HtmlTemplate = source?.HtmlTemplate;
				// Each list is deleted and then copied before the next list is touched. A failure
				// part way leaves the earlier lists already replaced.
				DeleteAllAttributes();
				CopyAttributesFrom(source?.Attributes, progressObserver);
				DeleteAllBehaviors();
				CopyBehaviorsFrom(source?.Behaviors, progressObserver);
				DeleteAllFormViews();
				CopyFormViewsFrom(source?.FormViews, progressObserver);
				DeleteAllTableViews();
				CopyTableViewsFrom(source?.TableViews, progressObserver);
				DeleteAllDocumentTemplates();
				CopyDocumentTemplatesFrom(source?.DocumentTemplates, progressObserver);
			}
			finally
			{
				StopQuietMode();
			}
		}
		/// <summary>
		/// Deletes each component's database row. A null list is skipped, and no new list is
		/// loaded.
		/// </summary>
		public void DeleteAllAttributes()
		{
			if (this.Attributes == null)
			return;
			foreach (var component in this.Attributes)
			component.DeleteInDatabase();
		}
		public void DeleteAllBehaviors()
		{
			if (this.Behaviors == null)
			return;
			foreach (var component in this.Behaviors)
			component.DeleteInDatabase();
		}
		public void DeleteAllFormViews()
		{
			if (this.FormViews == null)
			return;
			foreach (var component in this.FormViews)
			component.DeleteInDatabase();
		}
		public void DeleteAllTableViews()
		{
			if (this.TableViews == null)
			return;
			foreach (var component in this.TableViews)
			component.DeleteInDatabase();
		}
		public void DeleteAllDocumentTemplates()
		{
			if (this.DocumentTemplates == null)
			return;
			foreach (var component in this.DocumentTemplates)
			component.DeleteInDatabase();
		}
		/// <summary>
		/// Each source attribute is deep-copied into a fresh composition, attached to this entity
		/// and written at once. An empty or null list copies nothing.
		/// </summary>
		public void CopyAttributesFrom(IList<Attribute> sourceComps, ProgressObserver progressObserver = null)
		{
			if (sourceComps == null)
			return;
			foreach (var sourceComp in sourceComps)
			{
				var tComp = NewComposition<Attribute>("Entity");
				tComp.DeepCopyFrom(sourceComp, progressObserver);
				// The owner is set after DeepCopyFrom, so whatever that copy assigned to Entity is
				// overwritten with this object. The as cast yields null if this instance is not an
				// Entity.
				tComp.Entity = this as Entity;
				tComp.WriteToDatabase(true);
			}
		}
		public void CopyBehaviorsFrom(IList<Behavior> sourceComps, ProgressObserver progressObserver = null)
		{
			if (sourceComps == null)
			return;
			foreach (var sourceComp in sourceComps)
			{
				var tComp = NewComposition<Behavior>("Entity");
				tComp.DeepCopyFrom(sourceComp, progressObserver);
				tComp.Entity = this as Entity;
				tComp.WriteToDatabase(true);
			}
		}
		public void CopyFormViewsFrom(IList<FormView> sourceComps, ProgressObserver progressObserver = null)
		{
			if (sourceComps == null)
			return;
			foreach (var sourceComp in sourceComps)
			{
				var tComp = NewComposition<FormView>("Entity");
				tComp.DeepCopyFrom(sourceComp, progressObserver);
				tComp.Entity = this as Entity;
				tComp.WriteToDatabase(true);
			}
		}
		public void CopyTableViewsFrom(IList<TableView> sourceComps, ProgressObserver progressObserver = null)
		{
			if (sourceComps == null)
			return;
			foreach (var sourceComp in sourceComps)
			{
				var tComp = NewComposition<TableView>("Entity");
				tComp.DeepCopyFrom(sourceComp, progressObserver);
				tComp.Entity = this as Entity;
				tComp.WriteToDatabase(true);
			}
		}
		public void CopyDocumentTemplatesFrom(IList<DocumentTemplate> sourceComps, ProgressObserver progressObserver = null)
		{
			if (sourceComps == null)
			return;
			foreach (var sourceComp in sourceComps)
			{
				var tComp = NewComposition<DocumentTemplate>("Entity");
				tComp.DeepCopyFrom(sourceComp, progressObserver);
				tComp.Entity = this as Entity;
				tComp.WriteToDatabase(true);
			}
		}
		/// <summary>
		/// Forces every stored value and every owned component into memory, so later reads need no
		/// database access. The start time is taken before base.DeepLoad so the logged duration
		/// covers the whole tree.
		/// </summary>
		public override void DeepLoad()
		{
			DateTime startTime = DateTime.Now;
			base.DeepLoad();
			StartQuietMode();
			try 
			{
				// Each discarded read runs the property getter only for its loading side effect.
				_ = this.Id;
				_ = this.Loid;
				_ = this.CreatedOn;
				_ = this.UpdatedOn;
				_ = this.SortKey;
				_ = this.Name;
				_ = this.NameForPlural;
				_ = this.TechnicalName;
				_ = this.DatabaseTableName;
				_ = this.Comment;
				_ = this.ModelData;
				_ = this.CopyModelData;
				_ = this.Hidden;
				_ = this.IdentifyingAttribute;
				_ = this.AttributeSearchString;
				_ = this.BehaviorSearchString;
				_ = this.IncludeBehaviorsWithImplementation;
				_ = this.ForeColor;
				_ = this.BackColor;
				_ = this.SuperClass;
				_ = this.LegacyLoid;
				// Reading HtmlTemplate runs its lazy getter, which can trigger a full-column
				// database read. Content is then touched on the loaded file.
				_ = this.HtmlTemplate?.Content;
				// Reading each list property loads and caches it, and each component loads its own
				// tree recursively. The filtered lists and the allowed-values list are not loaded
				// here.
				foreach (Attribute x in this.Attributes) 
				{
					x.DeepLoad();
				}
				foreach (Behavior x in this.Behaviors) 
				{
					x.DeepLoad();
				}
				foreach (FormView x in this.FormViews) 
				{
					x.DeepLoad();
				}
				foreach (TableView x in this.TableViews) 
				{
					x.DeepLoad();
				}
				foreach (DocumentTemplate x in this.DocumentTemplates) 
				{
					x.DeepLoad();
				}
			}
			finally 
			{
				StopQuietMode();
				// The duration is logged in the finally block, so a failed load is logged too,
				// tagged with this entity's ToString text.
				Log.LogDuration(MethodBase.GetCurrentMethod(), startTime, ToString());
			}
		}
		/// <summary>
		/// Every value wrapper is created here, bound to this object and to its column name. Nearly
		/// every property, IsAmended, ReinitValues and persistence method dereferences these
		/// wrappers, so they must exist before any of those run.
		/// </summary>
		protected EntityBase()
		{
			v_Name = new StringValue(this, $"Name");
			v_NameForPlural = new StringValue(this, $"NameForPlural");
			v_TechnicalName = new StringValue(this, $"TechnicalName");
			v_DatabaseTableName = new StringValue(this, $"DatabaseTableName");
			v_Comment = new StringValue(this, $"Comment");
			v_ModelData = new BooleanValue(this, $"ModelData");
			v_CopyModelData = new BooleanValue(this, $"CopyModelData");
			v_Hidden = new BooleanValue(this, $"Hidden");
			v_IdentifyingAttribute = new ReferenceByIdValue<Attribute>(this, $"IdentifyingAttribute", false);
			v_AttributeSearchString = new StringValue(this, $"AttributeSearchString");
			v_BehaviorSearchString = new StringValue(this, $"BehaviorSearchString");
			v_IncludeBehaviorsWithImplementation = new BooleanValue(this, $"IncludeBehaviorsWithImplementation");
			v_ForeColor = new StringValue(this, $"ForeColor");
			v_BackColor = new StringValue(this, $"BackColor");
			v_SuperClass = new StringValue(this, $"SuperClass");
			v_LegacyLoid = new GuidValue(this, $"LegacyLoid");
			// HtmlTemplate is held in a FileValue. Its content is handled through File objects and
			// not as a plain column value.
			v_HtmlTemplate = new FileValue(this, $"HtmlTemplate");
		}
		/// <summary>
		/// Scalar properties only pass _Value through to their wrapper. Because the wrapper holds
		/// the value, IsAmended, ReinitValues and the database writers see every change made
		/// through these properties.
		/// </summary>
		public string Name
		{
			get
			{
				return v_Name._Value;
			}
			set
			{
				v_Name._Value = value;
			}
		}
		public StringValue v_Name {get;}
		public string NameForPlural
		{
			get
			{
				return v_NameForPlural._Value;
			}
			set
			{
				v_NameForPlural._Value = value;
			}
		}
		public StringValue v_NameForPlural {get;}
		public string TechnicalName
		{
			get
			{
				return v_TechnicalName._Value;
			}
			set
			{
				v_TechnicalName._Value = value;
			}
		}
		public StringValue v_TechnicalName {get;}
		public string DatabaseTableName
		{
			get
			{
				return v_DatabaseTableName._Value;
			}
			set
			{
				v_DatabaseTableName._Value = value;
			}
		}
		public StringValue v_DatabaseTableName {get;}
		public string Comment
		{
			get
			{
				return v_Comment._Value;
			}
			set
			{
				v_Comment._Value = value;
			}
		}
		public StringValue v_Comment {get;}
		public bool? ModelData
		{
			get
			{
				return v_ModelData._Value;
			}
			set
			{
				v_ModelData._Value = value;
			}
		}
		public BooleanValue v_ModelData {get;}
		public bool? CopyModelData
		{
			get
			{
				return v_CopyModelData._Value;
			}
			set
			{
				v_CopyModelData._Value = value;
			}
		}
		public BooleanValue v_CopyModelData {get;}
		public bool? Hidden
		{
			get
			{
				return v_Hidden._Value;
			}
			set
			{
				v_Hidden._Value = value;
			}
		}
		public BooleanValue v_Hidden {get;}
		/// <summary>
		/// The owned attributes are fetched once through ObjectsByValue, using the "Entity" column
		/// and this object's Id, and then cached. Later reads return the same list until
		/// RefreshDynamicValues clears it.
		/// </summary>
		public IList<Attribute> Attributes
		{
			get
			{
				return attributes ?? (attributes = ObjectsByValue<Attribute>("Entity", Id, DbSettings) );
			}
		}
		/// <summary>
		/// Computed by the abstract GetFilteredAttributes on first read and cached. A null result
		/// is not cached and is recomputed on the next read.
		/// </summary>
		public IList<Attribute> FilteredAttributes
		{
			get
			{
				return filteredAttributes ?? (filteredAttributes = GetFilteredAttributes() );
			}
		}
		public Attribute IdentifyingAttribute
		{
			get
			{
				return v_IdentifyingAttribute._Value;
			}
			set
			{
				// The wrapper is written only when Equals reports a different attribute, so
				// assigning the current value again leaves the wrapper untouched.
				if ( !Equals( this.v_IdentifyingAttribute._Value, value ) ) v_IdentifyingAttribute._Value = value;
			}
		}
		public ReferenceByIdValue<Attribute> v_IdentifyingAttribute {get;}
		public string AttributeSearchString
		{
			get
			{
				return v_AttributeSearchString._Value;
			}
			set
			{
				v_AttributeSearchString._Value = value;
			}
		}
		public StringValue v_AttributeSearchString {get;}
		/// <summary>
		/// The text is cached only once it is non-null. If GetFilteredAttributesDisplayString
		/// returns null, every read calls it again.
		/// </summary>
		public string FilteredAttributesDisplayString
		{
			get
			{
				if (filteredAttributesDisplayString != null) return filteredAttributesDisplayString;
				filteredAttributesDisplayString = GetFilteredAttributesDisplayString();
				return filteredAttributesDisplayString;
			}
		}
		/// <summary>
		/// Loaded and cached the same way as Attributes, through the "Entity" column and this Id.
		/// </summary>
		public IList<Behavior> Behaviors
		{
			get
			{
				return behaviors ?? (behaviors = ObjectsByValue<Behavior>("Entity", Id, DbSettings) );
			}
		}
		/// <summary>
		/// Same caching rule as FilteredAttributes: a null result from GetFilteredBehaviors is
		/// fetched again on the next read.
		/// </summary>
		public IList<Behavior> FilteredBehaviors
		{
			get
			{
				return filteredBehaviors ?? (filteredBehaviors = GetFilteredBehaviors() );
			}
		}
		public string BehaviorSearchString
		{
			get
			{
				return v_BehaviorSearchString._Value;
			}
			set
			{
				v_BehaviorSearchString._Value = value;
			}
		}
		public StringValue v_BehaviorSearchString {get;}
		public bool? IncludeBehaviorsWithImplementation
		{
			get
			{
				return v_IncludeBehaviorsWithImplementation._Value;
			}
			set
			{
				v_IncludeBehaviorsWithImplementation._Value = value;
			}
		}
		public BooleanValue v_IncludeBehaviorsWithImplementation {get;}
		public string FilteredBehaviorsDisplayString
		{
			get
			{
				if (filteredBehaviorsDisplayString != null) return filteredBehaviorsDisplayString;
				filteredBehaviorsDisplayString = GetFilteredBehaviorsDisplayString();
				return filteredBehaviorsDisplayString;
			}
		}
		/// <summary>
		/// The form views and table views below use the same lazy ObjectsByValue load keyed on the
		/// "Entity" column.
		/// </summary>
		public IList<FormView> FormViews
		{
			get
			{
				return formViews ?? (formViews = ObjectsByValue<FormView>("Entity", Id, DbSettings) );
			}
		}
		public IList<TableView> TableViews
		{
			get
			{
				return tableViews ?? (tableViews = ObjectsByValue<TableView>("Entity", Id, DbSettings) );
			}
		}
		public string ForeColor
		{
			get
			{
				return v_ForeColor._Value;
			}
			set
			{
				v_ForeColor._Value = value;
			}
		}
		public StringValue v_ForeColor {get;}
		public string BackColor
		{
			get
			{
				return v_BackColor._Value;
			}
			set
			{
				v_BackColor._Value = value;
			}
		}
		public StringValue v_BackColor {get;}
		/// <summary>
		/// Cached after the first non-null result from GetAllowedValuesForIdentifyingAttribute.
		/// UpdateFromXml and ToDataObject both read it.
		/// </summary>
		public IList<Attribute> AllowedValuesForIdentifyingAttribute
		{
			get
			{
				return allowedValuesForIdentifyingAttribute ?? (allowedValuesForIdentifyingAttribute = GetAllowedValuesForIdentifyingAttribute() );
			}
		}
		public string SuperClass
		{
			get
			{
				return v_SuperClass._Value;
			}
			set
			{
				v_SuperClass._Value = value;
			}
		}
		public StringValue v_SuperClass {get;}
		public Guid? LegacyLoid
		{
			get
			{
				return v_LegacyLoid._Value;
			}
			set
			{
				v_LegacyLoid._Value = value;
			}
		}
		public GuidValue v_LegacyLoid {get;}
		/// <summary>
		/// Document templates are loaded lazily like the other owned lists.
		/// </summary>
		public IList<DocumentTemplate> DocumentTemplates
		{
			get
			{
				return documentTemplates ?? (documentTemplates = ObjectsByValue<DocumentTemplate>("Entity", Id, DbSettings) );
			}
		}
		/// <summary>
		/// HtmlTemplate is not among ColumnNames, so a normal read can leave it null. The getter
		/// then sets ReadAllColumns and reads the row again, and after that it returns whatever was
		/// loaded. Once ReadAllColumns is true, a template that is still null stays null without
		/// another query.
		/// </summary>
		public File HtmlTemplate
		{
			get
			{
				if ( v_HtmlTemplate._Value != null ) return v_HtmlTemplate._Value;
				if ( ReadAllColumns ) return v_HtmlTemplate._Value;
				ReadAllColumns = true;
				ReadFromDatabase();
				// Called after the re-read that fills the template.
				OnAmended();
				return v_HtmlTemplate._Value;
			}
			set
			{
				// Null clears the wrapper, and nothing is deleted in the database here.
				if ( value == null ) 
				{
					v_HtmlTemplate._Value = null;
					return;
				}
				// no need to assign (new) value if it is the same
				if ( this.v_HtmlTemplate._Value != null && Equals( this.v_HtmlTemplate._Value, value ) ) 
				{
					return;
				}
				// The entity keeps a File object of its own. When none exists one is created, and
				// the incoming file's content is deep-copied into it and written, so the object
				// passed in is not stored itself.
				this.v_HtmlTemplate._Value ??= NewObject<File>();
				v_HtmlTemplate._Value.DeepCopyFrom(value);
				v_HtmlTemplate._Value.WriteToDatabase(true);
			}
		}
		/// <summary>
		/// Write-only path that hands a file-system path to the wrapper. Reading the file is up to
		/// FileValue.
		/// </summary>
		public string HtmlTemplate_AsFilePath
		{
			set
			{
				v_HtmlTemplate.ValueAsFilePath = value;
			}
		}
		public FileValue v_HtmlTemplate {get;}
		/// <summary>
		/// The error message follows the same rule as the display strings: only a non-null result
		/// is cached.
		/// </summary>
		public string ErrorMessageForTechnicalName
		{
			get
			{
				if (errorMessageForTechnicalName != null) return errorMessageForTechnicalName;
				errorMessageForTechnicalName = GetErrorMessageForTechnicalName();
				return errorMessageForTechnicalName;
			}
		}
		public override void OnAmended()
		{
			base.OnAmended();
		}
		/// <summary>
		/// Returns true at the first amended value: first the base values, then each wrapper in
		/// constructor order. A new wrapper must be added here, or its changes go unreported.
		/// </summary>
		public override bool IsAmended()
		{
			if (base.IsAmended()) return true;
			if (v_Name.IsAmended()) return true;
			if (v_NameForPlural.IsAmended()) return true;
			if (v_TechnicalName.IsAmended()) return true;
			if (v_DatabaseTableName.IsAmended()) return true;
			if (v_Comment.IsAmended()) return true;
			if (v_ModelData.IsAmended()) return true;
			if (v_CopyModelData.IsAmended()) return true;
			if (v_Hidden.IsAmended()) return true;
			if (v_IdentifyingAttribute.IsAmended()) return true;
			if (v_AttributeSearchString.IsAmended()) return true;
			if (v_BehaviorSearchString.IsAmended()) return true;
			if (v_IncludeBehaviorsWithImplementation.IsAmended()) return true;
			if (v_ForeColor.IsAmended()) return true;
			if (v_BackColor.IsAmended()) return true;
			if (v_SuperClass.IsAmended()) return true;
			if (v_LegacyLoid.IsAmended()) return true;
			if (v_HtmlTemplate.IsAmended()) return true;
			return false;
		}
		/// <summary>
		/// Resets the base values and then every wrapper. This list must cover the same wrappers as
		/// IsAmended.
		/// </summary>
		public override void ReinitValues()
		{
			base.ReinitValues();
			v_Name.Reinit();
			v_NameForPlural.Reinit();
			v_TechnicalName.Reinit();
			v_DatabaseTableName.Reinit();
			v_Comment.Reinit();
			v_ModelData.Reinit();
			v_CopyModelData.Reinit();
			v_Hidden.Reinit();
			v_IdentifyingAttribute.Reinit();
			v_AttributeSearchString.Reinit();
			v_BehaviorSearchString.Reinit();
			v_IncludeBehaviorsWithImplementation.Reinit();
			v_ForeColor.Reinit();
			v_BackColor.Reinit();
			v_SuperClass.Reinit();
			v_LegacyLoid.Reinit();
			v_HtmlTemplate.Reinit();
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
		/// Deletes the HTML template and every row in each owned list. Reading these properties can
		/// first load them from the database. The filtered lists are deleted as well as the full
		/// ones.
		/// </summary>
		protected override void DeleteCompositions() 
		{
			base.DeleteCompositions();
			HtmlTemplate?.DeleteInDatabase();
			if (Attributes != null)
			{
				foreach (var c in Attributes) c.DeleteInDatabase();
			}
			if (FilteredAttributes != null)
			{
				foreach (var c in FilteredAttributes) c.DeleteInDatabase();
			}
			if (Behaviors != null)
			{
				foreach (var c in Behaviors) c.DeleteInDatabase();
			}
			if (FilteredBehaviors != null)
			{
				foreach (var c in FilteredBehaviors) c.DeleteInDatabase();
			}
			if (FormViews != null)
			{
				foreach (var c in FormViews) c.DeleteInDatabase();
			}
			if (TableViews != null)
			{
				foreach (var c in TableViews) c.DeleteInDatabase();
			}
			if (DocumentTemplates != null)
			{
				foreach (var c in DocumentTemplates) c.DeleteInDatabase();
			}
		}
		/// <summary>
		/// Drops every cached list and derived string, so the next read of each lazy property
		/// queries or recomputes it.
		/// </summary>
		protected override void RefreshDynamicValues() 
		{
			base.RefreshDynamicValues();
				attributes = null;
				filteredAttributes = null;
				filteredAttributesDisplayString = null;
				behaviors = null;
				filteredBehaviors = null;
				filteredBehaviorsDisplayString = null;
				formViews = null;
				tableViews = null;
				allowedValuesForIdentifyingAttribute = null;
				documentTemplates = null;
				errorMessageForTechnicalName = null;
		}
		/// <summary>
		/// Takes values from a column-name dictionary, such as a database row, without raising
		/// change notifications. Only keys that are present are applied; a dictionary without
		/// "HtmlTemplate", for example, leaves the current template wrapper as it was.
		/// </summary>
		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Name")) v_Name.AssignValueQuietly(value["Name"], $"Name");
			if (value.ContainsKey("NameForPlural")) v_NameForPlural.AssignValueQuietly(value["NameForPlural"], $"NameForPlural");
			if (value.ContainsKey("TechnicalName")) v_TechnicalName.AssignValueQuietly(value["TechnicalName"], $"TechnicalName");
			if (value.ContainsKey("DatabaseTableName")) v_DatabaseTableName.AssignValueQuietly(value["DatabaseTableName"], $"DatabaseTableName");
			if (value.ContainsKey("Comment")) v_Comment.AssignValueQuietly(value["Comment"], $"Comment");
			if (value.ContainsKey("ModelData")) v_ModelData.AssignValueQuietly(value["ModelData"], $"ModelData");
			if (value.ContainsKey("CopyModelData")) v_CopyModelData.AssignValueQuietly(value["CopyModelData"], $"CopyModelData");
			if (value.ContainsKey("Hidden")) v_Hidden.AssignValueQuietly(value["Hidden"], $"Hidden");
			if (value.ContainsKey("IdentifyingAttribute")) v_IdentifyingAttribute.AssignValueQuietly(value["IdentifyingAttribute"], $"IdentifyingAttribute");
			if (value.ContainsKey("AttributeSearchString")) v_AttributeSearchString.AssignValueQuietly(value["AttributeSearchString"], $"AttributeSearchString");
			if (value.ContainsKey("BehaviorSearchString")) v_BehaviorSearchString.AssignValueQuietly(value["BehaviorSearchString"], $"BehaviorSearchString");
			if (value.ContainsKey("IncludeBehaviorsWithImplementation")) v_IncludeBehaviorsWithImplementation.AssignValueQuietly(value["IncludeBehaviorsWithImplementation"], $"IncludeBehaviorsWithImplementation");
			if (value.ContainsKey("ForeColor")) v_ForeColor.AssignValueQuietly(value["ForeColor"], $"ForeColor");
			if (value.ContainsKey("BackColor")) v_BackColor.AssignValueQuietly(value["BackColor"], $"BackColor");
			if (value.ContainsKey("SuperClass")) v_SuperClass.AssignValueQuietly(value["SuperClass"], $"SuperClass");
			if (value.ContainsKey("LegacyLoid")) v_LegacyLoid.AssignValueQuietly(value["LegacyLoid"], $"LegacyLoid");
			if (value.ContainsKey("HtmlTemplate")) v_HtmlTemplate.AssignValueQuietly(value["HtmlTemplate"], $"HtmlTemplate");
		}
		/// <summary>
		/// Adds one assignment per persisted column, and these names must match the ones in
		/// AddUpdateCommandParameters. HtmlTemplate is included here even though it is missing from
		/// ColumnNames.
		/// </summary>
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			AddUpdateAssignment(assignments, "Name");
			AddUpdateAssignment(assignments, "NameForPlural");
			AddUpdateAssignment(assignments, "TechnicalName");
			AddUpdateAssignment(assignments, "DatabaseTableName");
			AddUpdateAssignment(assignments, "Comment");
			AddUpdateAssignment(assignments, "ModelData");
			AddUpdateAssignment(assignments, "CopyModelData");
			AddUpdateAssignment(assignments, "Hidden");
			AddUpdateAssignment(assignments, "IdentifyingAttribute");
			AddUpdateAssignment(assignments, "AttributeSearchString");
			AddUpdateAssignment(assignments, "BehaviorSearchString");
			AddUpdateAssignment(assignments, "IncludeBehaviorsWithImplementation");
			AddUpdateAssignment(assignments, "ForeColor");
			AddUpdateAssignment(assignments, "BackColor");
			AddUpdateAssignment(assignments, "SuperClass");
			AddUpdateAssignment(assignments, "LegacyLoid");
			AddUpdateAssignment(assignments, "HtmlTemplate");
		}
		/// <summary>
		/// Supplies one parameter value per column named in AddUpdateAssignments, under the same
		/// names.
		/// </summary>
		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
			AddDbParameter(parameters, "Name", Name);
			AddDbParameter(parameters, "NameForPlural", NameForPlural);
			AddDbParameter(parameters, "TechnicalName", TechnicalName);
			AddDbParameter(parameters, "DatabaseTableName", DatabaseTableName);
			AddDbParameter(parameters, "Comment", Comment);
			AddDbParameter(parameters, "ModelData", ModelData);
			AddDbParameter(parameters, "CopyModelData", CopyModelData);
			AddDbParameter(parameters, "Hidden", Hidden);
			// The reference is stored by the wrapper's Id, not by the Attribute object.
			AddDbParameter(parameters, "IdentifyingAttribute", v_IdentifyingAttribute.Id);
			AddDbParameter(parameters, "AttributeSearchString", AttributeSearchString);
			AddDbParameter(parameters, "BehaviorSearchString", BehaviorSearchString);
			AddDbParameter(parameters, "IncludeBehaviorsWithImplementation", IncludeBehaviorsWithImplementation);
			AddDbParameter(parameters, "ForeColor", ForeColor);
			AddDbParameter(parameters, "BackColor", BackColor);
			AddDbParameter(parameters, "SuperClass", SuperClass);
			AddDbParameter(parameters, "LegacyLoid", LegacyLoid);
			// Reading HtmlTemplate here can trigger its lazy full-column read before the parameter
			// is built.
			AddDbParameter(parameters, "HtmlTemplate", HtmlTemplate);
		}
		/// <summary>
		/// Applies an exported XML element to this entity, one child element at a time, in document
		/// order. Scalars are set directly. Each owned list is synchronised, so components are
		/// matched, updated, created or deleted to mirror the XML. Elements with unknown names are
		/// skipped.
		/// </summary>
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				foreach (XmlNode member in node.ChildNodes)
				{
					var value = member.InnerText;
					// Read from the member's "Loid" XML attribute. Only the IdentifyingAttribute
					// case uses it.
					var loidAttribute = member.Attributes?["Loid"]?.Value;
					switch (member.Name)
					{
						// A new Loid is saved at once through UpdateObjectInDatabase. An empty
						// value sets it to null, and any other text must be a valid Guid or the
						// constructor throws.
						case "Loid":
						
							this.Loid = string.IsNullOrEmpty(value) ? (Guid?) null : new Guid(value);
							UpdateObjectInDatabase();break;
						case "Name":
						
							this.Name = value;break;
						case "NameForPlural":
						
							this.NameForPlural = value;break;
						case "TechnicalName":
						
							this.TechnicalName = value;break;
						case "DatabaseTableName":
						
							this.DatabaseTableName = value;break;
						case "Comment":
						
							this.Comment = value;break;
						case "ModelData":
						
							// Empty text becomes null. Otherwise bool.Parse accepts only "true" or
							// "false" in any letter case and throws FormatException on anything
							// else.
							this.ModelData = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);break;
						case "CopyModelData":
						
							this.CopyModelData = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);break;
						case "Hidden":
						
							this.Hidden = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);break;
						// The entity is saved first, then its current attributes are snapshotted.
						// Each XML attribute is matched, updated, attached to this entity and
						// saved. Example: existing A, B and C against XML listing A and D updates
						// A, creates D, and deletes B and C.
						case "Attributes":
						{
							UpdateObjectInDatabase();
							var oldComps = Attributes.Cast<Object>().ToList();
							foreach (XmlNode compNode in member.ChildNodes)
							{
								var tLoid = compNode.GetChildNodeValue("Loid");
								var tName = compNode.GetChildNodeValue("Name");
								// Matching tries Loid first, then Name, then creates a new
								// composition. Every component node needs a parseable Loid child,
								// because Guid.Parse throws otherwise.
								var compObject = CompositionByValue<Attribute>("Entity", "Loid", Guid.Parse(tLoid))
									?? CompositionByValue<Attribute>("Entity", "Name", tName)
									?? NewComposition<Attribute>("Entity");
								
								oldComps.Remove(compObject);
								compObject.UpdateFromXml(compNode);
								compObject.Entity = this as Entity;
								compObject.UpdateObjectInDatabase();
							}
							// Components still in the snapshot had no match in the XML, so their
							// rows are deleted.
							foreach (var oldComp in oldComps) oldComp.DeleteInDatabase();
						}
						break;
						// Resolves the reference only when the member carries a Loid XML
						// attribute. It searches the allowed values by that Loid, then by the
						// element text as a name. Without the XML attribute the reference becomes
						// null even if a name is given, and no match also yields null.
						case "IdentifyingAttribute":
							this.IdentifyingAttribute = !string.IsNullOrEmpty(loidAttribute)
								? AllowedValuesForIdentifyingAttribute?.FirstOrDefault(x => Guid.Parse(loidAttribute).Equals(x.Loid)) 
								  ?? AllowedValuesForIdentifyingAttribute?.FirstOrDefault(x => Equals(x.Name, value))
								: null;
							break;
						case "AttributeSearchString":
						
							this.AttributeSearchString = value;break;
						case "Behaviors":
						{
							UpdateObjectInDatabase();
							var oldComps = Behaviors.Cast<Object>().ToList();
							foreach (XmlNode compNode in member.ChildNodes)
							{
								var tLoid = compNode.GetChildNodeValue("Loid");
								var tName = compNode.GetChildNodeValue("Name");
								var compObject = CompositionByValue<Behavior>("Entity", "Loid", Guid.Parse(tLoid))
									?? CompositionByValue<Behavior>("Entity", "Name", tName)
									?? NewComposition<Behavior>("Entity");
								
								oldComps.Remove(compObject);
								compObject.UpdateFromXml(compNode);
								compObject.Entity = this as Entity;
								compObject.UpdateObjectInDatabase();
							}
							foreach (var oldComp in oldComps) oldComp.DeleteInDatabase();
						}
						break;
						case "BehaviorSearchString":
						
							this.BehaviorSearchString = value;break;
						case "IncludeBehaviorsWithImplementation":
						
							this.IncludeBehaviorsWithImplementation = string.IsNullOrEmpty(value) ? (bool?) null : bool.Parse(value);break;
						// Same synchronisation as Attributes, except that form views are matched
						// by their "Fullname" value instead of "Name".
						case "FormViews":
						{
							UpdateObjectInDatabase();
							var oldComps = FormViews.Cast<Object>().ToList();
							foreach (XmlNode compNode in member.ChildNodes)
							{
								var tLoid = compNode.GetChildNodeValue("Loid");
								var tName = compNode.GetChildNodeValue("Fullname");
								var compObject = CompositionByValue<FormView>("Entity", "Loid", Guid.Parse(tLoid))
									?? CompositionByValue<FormView>("Entity", "Fullname", tName)
									?? NewComposition<FormView>("Entity");
								
								oldComps.Remove(compObject);
								compObject.UpdateFromXml(compNode);
								compObject.Entity = this as Entity;
								compObject.UpdateObjectInDatabase();
							}
							foreach (var oldComp in oldComps) oldComp.DeleteInDatabase();
						}
						break;
						case "TableViews":
						{
							UpdateObjectInDatabase();
							var oldComps = TableViews.Cast<Object>().ToList();
							foreach (XmlNode compNode in member.ChildNodes)
							{
								var tLoid = compNode.GetChildNodeValue("Loid");
								var tName = compNode.GetChildNodeValue("Name");
								var compObject = CompositionByValue<TableView>("Entity", "Loid", Guid.Parse(tLoid))
									?? CompositionByValue<TableView>("Entity", "Name", tName)
									?? NewComposition<TableView>("Entity");
								
								oldComps.Remove(compObject);
								compObject.UpdateFromXml(compNode);
								compObject.Entity = this as Entity;
								compObject.UpdateObjectInDatabase();
							}
							foreach (var oldComp in oldComps) oldComp.DeleteInDatabase();
						}
						break;
						case "ForeColor":
						
							this.ForeColor = value;break;
						case "BackColor":
						
							this.BackColor = value;break;
						case "SuperClass":
						
							this.SuperClass = value;break;
						case "LegacyLoid":
						
							// Empty text clears LegacyLoid, and any other text must be a valid
							// Guid.
							this.LegacyLoid = string.IsNullOrEmpty(value) ? (Guid?) null : new Guid(value);break;
						case "DocumentTemplates":
						{
							UpdateObjectInDatabase();
							var oldComps = DocumentTemplates.Cast<Object>().ToList();
							foreach (XmlNode compNode in member.ChildNodes)
							{
								var tLoid = compNode.GetChildNodeValue("Loid");
								var tName = compNode.GetChildNodeValue("Name");
								var compObject = CompositionByValue<DocumentTemplate>("Entity", "Loid", Guid.Parse(tLoid))
									?? CompositionByValue<DocumentTemplate>("Entity", "Name", tName)
									?? NewComposition<DocumentTemplate>("Entity");
								
								oldComps.Remove(compObject);
								compObject.UpdateFromXml(compNode);
								compObject.Entity = this as Entity;
								compObject.UpdateObjectInDatabase();
							}
							foreach (var oldComp in oldComps) oldComp.DeleteInDatabase();
						}
						break;
						case "HtmlTemplate":
						
							// The File built from the element goes through the HtmlTemplate
							// setter, which copies it into the entity's own file and writes that
							// file.
							this.HtmlTemplate = File.FromXmlNode(member);break;
						// This also catches elements that WriteXml emits but that are never read
						// back, such as FilteredAttributes, the display strings,
						// AllowedValuesForIdentifyingAttribute and ErrorMessageForTechnicalName.
						default:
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
		/// Writes the base elements and then one element per property. Computed values are written
		/// too: the filtered lists, display strings, allowed values and error message. Reading them
		/// here runs the lazy loaders and the abstract computations.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);
			writer.WriteElement("Name", Name);
			writer.WriteElement("NameForPlural", NameForPlural);
			writer.WriteElement("TechnicalName", TechnicalName);
			writer.WriteElement("DatabaseTableName", DatabaseTableName);
			writer.WriteElement("Comment", Comment);
			writer.WriteElement("ModelData", ModelData);
			writer.WriteElement("CopyModelData", CopyModelData);
			writer.WriteElement("Hidden", Hidden);
			writer.IncludeElement("Attributes", Attributes?.Select(x => (Object) x).ToArray());
			writer.IncludeElement("FilteredAttributes", FilteredAttributes?.Select(x => (Object) x).ToArray());
			// Not exported: Attribute "Entity" (Composition) because is composition container
			writer.WriteElement("IdentifyingAttribute", IdentifyingAttribute);
			writer.WriteElement("AttributeSearchString", AttributeSearchString);
			writer.WriteElement("FilteredAttributesDisplayString", FilteredAttributesDisplayString);
			writer.IncludeElement("Behaviors", Behaviors?.Select(x => (Object) x).ToArray());
			// Not exported: Attribute "Entity" (Composition) because is composition container
			writer.IncludeElement("FilteredBehaviors", FilteredBehaviors?.Select(x => (Object) x).ToArray());
			writer.WriteElement("BehaviorSearchString", BehaviorSearchString);
			writer.WriteElement("IncludeBehaviorsWithImplementation", IncludeBehaviorsWithImplementation);
			writer.WriteElement("FilteredBehaviorsDisplayString", FilteredBehaviorsDisplayString);
			writer.IncludeElement("FormViews", FormViews?.Select(x => (Object) x).ToArray());
			writer.IncludeElement("TableViews", TableViews?.Select(x => (Object) x).ToArray());
			// Not exported: Attribute "Entity" (Composition) because is composition container
			writer.WriteElement("ForeColor", ForeColor);
			writer.WriteElement("BackColor", BackColor);
			writer.WriteElement("AllowedValuesForIdentifyingAttribute", AllowedValuesForIdentifyingAttribute?.Select(x => (Object) x).ToArray());
			writer.WriteElement("SuperClass", SuperClass);
			writer.WriteElement("LegacyLoid", LegacyLoid);
			writer.IncludeElement("DocumentTemplates", DocumentTemplates?.Select(x => (Object) x).ToArray());
			writer.WriteElement("HtmlTemplate", HtmlTemplate);
			writer.WriteElement("ErrorMessageForTechnicalName", ErrorMessageForTechnicalName);
		}
		/// <summary>
		/// Builds a data object with scalars and derived strings only. No list is loaded and
		/// HtmlTemplate is left out, so the template's full-column read is not triggered. The
		/// reference is carried as the attribute's Loid.
		/// </summary>
		public EntityData ToLightWeightDataObject()
        {
            var result = new EntityData()
            {
              Id = this.Id,
              Loid = this.Loid,
              CreatedOn = this.CreatedOn,
              UpdatedOn = this.UpdatedOn,
              SortKey = this.SortKey, 
              Name = this.Name,
              NameForPlural = this.NameForPlural,
              TechnicalName = this.TechnicalName,
              DatabaseTableName = this.DatabaseTableName,
              Comment = this.Comment,
              ModelData = this.ModelData,
              CopyModelData = this.CopyModelData,
              Hidden = this.Hidden,
              IdentifyingAttribute = this.IdentifyingAttribute?.Loid,
              AttributeSearchString = this.AttributeSearchString,
              FilteredAttributesDisplayString = this.FilteredAttributesDisplayString,
              BehaviorSearchString = this.BehaviorSearchString,
              IncludeBehaviorsWithImplementation = this.IncludeBehaviorsWithImplementation,
              FilteredBehaviorsDisplayString = this.FilteredBehaviorsDisplayString,
              ForeColor = this.ForeColor,
              BackColor = this.BackColor,
              SuperClass = this.SuperClass,
              LegacyLoid = this.LegacyLoid,
              // no included collection Attributes
              // no included collection FilteredAttributes
              // no included collection Behaviors
              // no included collection FilteredBehaviors
              // no included collection FormViews
              // no included collection TableViews
              ErrorMessageForTechnicalName = ErrorMessageForTechnicalName
            };
            return result;
        }
		/// <summary>
		/// Builds the full data object. Each list becomes the Loids of its members, and members
		/// without a Loid are skipped. HtmlTemplate goes in as Base64 text, which can first trigger
		/// its lazy read.
		/// </summary>
		public EntityData ToDataObject()
        {
            var result = new EntityData()
            {
              Id = this.Id,
              Loid = this.Loid,
              CreatedOn = this.CreatedOn,
              UpdatedOn = this.UpdatedOn,
              SortKey = this.SortKey, 
              Name = this.Name,
              NameForPlural = this.NameForPlural,
              TechnicalName = this.TechnicalName,
              DatabaseTableName = this.DatabaseTableName,
              Comment = this.Comment,
              ModelData = this.ModelData,
              CopyModelData = this.CopyModelData,
              Hidden = this.Hidden,
              Attributes = this.Attributes?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
              FilteredAttributes = this.FilteredAttributes?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
              IdentifyingAttribute = this.IdentifyingAttribute?.Loid,
              AttributeSearchString = this.AttributeSearchString,
              FilteredAttributesDisplayString = this.FilteredAttributesDisplayString,
              Behaviors = this.Behaviors?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
              FilteredBehaviors = this.FilteredBehaviors?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
              BehaviorSearchString = this.BehaviorSearchString,
              IncludeBehaviorsWithImplementation = this.IncludeBehaviorsWithImplementation,
              FilteredBehaviorsDisplayString = this.FilteredBehaviorsDisplayString,
              FormViews = this.FormViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
              TableViews = this.TableViews?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
              ForeColor = this.ForeColor,
              BackColor = this.BackColor,
              AllowedValuesForIdentifyingAttribute = this.AllowedValuesForIdentifyingAttribute?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
              SuperClass = this.SuperClass,
              LegacyLoid = this.LegacyLoid,
              DocumentTemplates = this.DocumentTemplates?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
              HtmlTemplate = HtmlTemplate?.ToBase64(),
              ErrorMessageForTechnicalName = ErrorMessageForTechnicalName
            };
            return result;
        }
		/// <summary>
		/// Applies a data object's values. Id and SortKey are not taken over, and no list is
		/// rebuilt from the Loid lists.
		/// </summary>
		public void UpdateFromDataObject(EntityData from)
        {
            this.Loid = from.Loid;
            this.CreatedOn = from.CreatedOn;
            this.UpdatedOn = from.UpdatedOn;
            this.Name = from.Name;
            this.NameForPlural = from.NameForPlural;
            this.TechnicalName = from.TechnicalName;
            this.DatabaseTableName = from.DatabaseTableName;
            this.Comment = from.Comment;
            this.ModelData = from.ModelData;
            this.CopyModelData = from.CopyModelData;
            this.Hidden = from.Hidden;
            // no included collection Attribute.Entity
            // no included collection Attributes
            // no included collection Attribute.Entity
            // no included collection FilteredAttributes
            this.IdentifyingAttribute = ObjectByLoid<Attribute>(from.IdentifyingAttribute);
            this.AttributeSearchString = from.AttributeSearchString;
            // no included collection Behavior.Entity
            // no included collection Behaviors
            // no included collection Behavior.Entity
            // no included collection FilteredBehaviors
            this.BehaviorSearchString = from.BehaviorSearchString;
            this.IncludeBehaviorsWithImplementation = from.IncludeBehaviorsWithImplementation;
            // no included collection FormView.Entity
            // no included collection FormViews
            // no included collection TableView.Entity
            // no included collection TableViews
            this.ForeColor = from.ForeColor;
            this.BackColor = from.BackColor;
            // no included collection AllowedValuesForIdentifyingAttribute
            this.SuperClass = from.SuperClass;
            this.LegacyLoid = from.LegacyLoid;
            // no included collection DocumentTemplate.Entity
            // no included collection DocumentTemplates
            this.HtmlTemplate = this.HtmlTemplate != null 
			? this.HtmlTemplate?.UpdateFromBase64(from.HtmlTemplate) 
			: File.FromBase64String(from.HtmlTemplate);
        }
		public override string EntityName
		{
			get
			{
				return "entity";
			}
		}
		/// <summary>
		/// Prefixes and brackets each name from ColumnNames and joins them with
		/// ToCommaSeparatedString. With prefix "x" the list begins x.[Id] and x.[Loid].
		/// HtmlTemplate is not part of it.
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}
		public static Entity NewObject()
		{
			return NewObject<Entity>();
		}
		/// <summary>
		/// Maps a display key to each Id. Without an inverse attribute name it covers all entities;
		/// with one, only entities whose column holds the target object's Id. Objects without an Id
		/// are skipped, and a target that is not an Object filters on a null Id.
		/// </summary>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			var targetId = (inverseAttributeTarget as Object)?.Id;
			var objects = string.IsNullOrEmpty(inverseAttributeName)
				? AllObjects<Entity>()
				: ObjectsByValue<Entity>(inverseAttributeName, targetId);
			// The key joins ToString and the technical Id text, so two entities both named Order
			// stay distinct. A repeated key still makes ToDictionary throw.
			return objects
				.Where(x => x.Id != null)
				.ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}
		public static IList<Entity> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<Entity>(settings);
		}
		/// <summary>
		/// Pages through entities: at most 10 rows per call, ordered by UpdatedOn then Id.
		/// knownUpTo and knownUpToId pass the last row already seen to GetKnownUpToSqlCondition.
		/// </summary>
		public static IList<Entity> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// additionalJoins and additionalConditions are inserted into the SQL as written.
			// Conditions follow "1=1", so each must start with its own connective such as "and".
			var sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
			return ObjectsUsingSql<Entity>(sql);
		}
		/// <summary>
		/// These static helpers only pass Entity as the type argument to the generic lookups of the
		/// base class.
		/// </summary>
		public static Entity ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<Entity>(id, settings);
		}
		public static Entity ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<Entity>(loid, settings);
		}
		public static Entity OwnObject()
		{
			return OwnObject<Entity>();
		}
		public static IList<Entity> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<Entity>(columnName, value);
		}
		public static IList<Entity> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<Entity>(columnName, value);
		}
		public static IList<Entity> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<Entity>(columnName, value);
		}
		public static IList<Entity> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<Entity>(columnName, value);
		}
		public static IList<Entity> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<Entity>(columnName, value);
		}
		public static IList<Entity> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<Entity>(columnName, value);
		}
		public static IList<Entity> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<Entity>(sql, settings);
		}
		/// <summary>
		/// The value is cast with as string, so a value of any other type reaches LikeCondition as
		/// null.
		/// </summary>
		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Entity), new LikeCondition(columnName, value as string), false);
		}
		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(Entity), new EqualCondition(new EqualColumn(columnName), value), false);
		}
		/// <summary>
		/// The null is cast to OrderByColumn so that the call resolves to the overload that takes a
		/// single order column.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(Entity), condition, (OrderByColumn)null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(Entity), condition, orderByColumns, null, false);
		}
		/// <summary>
		/// A single order column is wrapped in an array, and null stays null rather than becoming
		/// an empty array.
		/// </summary>
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			return BuildSelectStatement(typeof(Entity), condition, orderByColumns == null ? null : new[] { orderByColumns }, name, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(Entity), condition, orderByColumns, null, false);
		}
		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(Entity), condition, orderByColumns, tableNameInSql, false);
		}
		public static readonly string TableName = "Entity";
		/// <summary>
		/// Columns read by a normal query. HtmlTemplate is left out here and only AllColumnNames
		/// adds it; the HtmlTemplate getter relies on this to load the file on demand.
		/// </summary>
		public static readonly string[] ColumnNames = new string[]{ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "NameForPlural", "TechnicalName", "DatabaseTableName", "Comment", "ModelData", "CopyModelData", "Hidden", "IdentifyingAttribute", "AttributeSearchString", "BehaviorSearchString", "IncludeBehaviorsWithImplementation", "ForeColor", "BackColor", "SuperClass", "LegacyLoid"};
		public static readonly string[] AllColumnNames = new string[]{ "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "Name", "NameForPlural", "TechnicalName", "DatabaseTableName", "Comment", "ModelData", "CopyModelData", "Hidden", "IdentifyingAttribute", "AttributeSearchString", "BehaviorSearchString", "IncludeBehaviorsWithImplementation", "ForeColor", "BackColor", "SuperClass", "LegacyLoid", "HtmlTemplate"};
		/// <summary>
		/// Names the seven composition properties, including the two filtered lists, in the same
		/// order as AddObjectFor handles them.
		/// </summary>
		public static readonly string[] CompositionPropertyNames = new string[]{ "Attributes", "FilteredAttributes", "Behaviors", "FilteredBehaviors", "FormViews", "TableViews", "DocumentTemplates"};

		/// <summary>
		/// Name is the identifying attribute, which matches ToString and the name-based matching in
		/// UpdateFromXml.
		/// </summary>
		public static readonly string IdentifyingAttributeName = "Name";
	}
}
