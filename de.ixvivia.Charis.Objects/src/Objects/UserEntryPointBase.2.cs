/*
 * Stores user entry point objects in the UserEntryPoint table and moves their data in and out of
 * the database, XML and flat data objects. Each column lives in a typed value object created in
 * the constructor and exposed through a property. The load, change-tracking, SQL update, XML and
 * data-object methods each walk that same field set in parallel, so a new field has to be added to
 * every one of those lists. GrantingPrivileges is a composition loaded lazily by this object's Id
 * and belongs to this object, so copy, delete and XML sync cascade to it. EntityFormViews and
 * IntegerAttributes come from abstract methods a subclass supplies and only serve as lookup
 * candidates. Quantity and QuantityCalculationOngoing have no column, are skipped by IsAmended and
 * the update methods, and are cleared by ResetTransientValues.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;

namespace de.ixvivia.Charis.Objects.Objects
{
    /// <summary>
    /// Abstract so a subclass supplies the form-view and attribute lookups; several members cast
    /// this to UserEntryPoint, so that subclass is the expected runtime type and the casts yield
    /// null otherwise.
    /// </summary>
    public abstract class UserEntryPointBase : Object
    {
        public static readonly string TableName = "UserEntryPoint";
        /// <summary>
        /// Leaves out Image and the two transient values; it feeds GetColumnNamesAsString and so
        /// the select list of the paged AllObjects query, while the Image getter reloads with
        /// ReadAllColumns set when the image is wanted.
        /// </summary>
        public static readonly string[] ColumnNames = { Object.IdColumnName, Object.LoidColumnName, Object.CreatedOnColumnName, Object.UpdatedOnColumnName, Object.SortKeyColumnName,  "Entity",  "FormView", "Name_en", "Name", "DoNotUseNameInTitle", "Comment", "ImageName", "ImageIndex",  "ModelData", "Hidden",  "QuantityAttribute", "AutoStart" };
        /// <summary>
        /// Same list as ColumnNames with Image inserted after ImageIndex.
        /// </summary>
        public static readonly string[] AllColumnNames = { Object.IdColumnName, Object.LoidColumnName, Object.CreatedOnColumnName, Object.UpdatedOnColumnName, Object.SortKeyColumnName, "Entity",  "FormView", "Name_en", "Name", "DoNotUseNameInTitle", "Comment", "ImageName", "ImageIndex", "Image", "ModelData", "Hidden",  "QuantityAttribute", "AutoStart" };
        /// <summary>
        /// GrantingPrivileges is the only composition property; its children are copied, deleted
        /// and synchronised together with this object.
        /// </summary>
        public static readonly string[] CompositionPropertyNames = { "GrantingPrivileges" };
        public static readonly string IdentifyingAttributeName = "Name";

		/// <summary>
		/// Caches filled on first access by the list properties below and set back to null by
		/// RefreshDynamicValues, so the next access queries again.
		/// </summary>
		protected IList<FormView> entityFormViews;
		protected IList<UserEntryPointPrivilege> grantingPrivileges;
		protected IList<Attribute> integerAttributes;
		
		/// <summary>
		/// Subclass hooks called at most once per cache lifetime; their results are the only
		/// candidates UpdateFromXml searches when resolving FormView and QuantityAttribute.
		/// </summary>
		public abstract IList<FormView> GetEntityFormViews();
		public abstract IList<Attribute> GetIntegerAttributes();
		
		public override string DbTableName => "UserEntryPoint";

		/// <summary>
		/// Returns the <see cref="Object.Name"/> or the result of the base if that is <c>null</c>.
		/// </summary>

		public override string ToString()
		{
            // KeyIdMap keys and progress messages use this text, so an object without a Name falls
            // back to the base representation.
            return Name == null ? base.ToString() : Name.ToString();
		}

		/// <summary>
		/// Adds a new object for <paramref name="attributeName"/>.
		/// </summary>
		
		public override Object AddObjectFor(string attributeName)
		{
			// Maps a list property name to a fresh child; only GrantingPrivileges yields a
			// composition linked through its UserEntryPoint column, and unknown names return null.
			switch (attributeName)
			{
				case "EntityFormViews":
					return NewObject<FormView>();
				case "GrantingPrivileges":
					return NewComposition<UserEntryPointPrivilege>("UserEntryPoint");
				case "IntegerAttributes":
					return NewObject<Attribute>();
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Returns how many Objects are in all IList Attributes with IsCascading=true by one calculation Downwards.
		/// </summary>
		
		public int GetCompositionObjectsCount()
		{
			// Counts this object as 1 and adds each privilege's own count, so three privileges
			// returning 1 each give 4; a null list adds 0.
			var result = 1;

			result += GrantingPrivileges?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;

			return result;
		}
		

		
		/// <summary>
		/// Sets all values of this to the values of <paramref name="source"/>.
		/// Updates in database
		/// </summary>

		public virtual void DeepCopyFrom(UserEntryPoint source, ProgressObserver progressObserver = null)
		{
            // A null source still reports progress and then sets every value to null, because each
            // assignment below reads through source?.
            progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

            base.DeepCopyFrom(source);

            // Quiet mode is ended in finally, so an exception from any setter cannot leave the
            // object in quiet mode.
            StartQuietMode();

            try
            {
				Entity = source?.Entity;
				FormView = source?.FormView;
				Name_en = source?.Name_en;
				Name = source?.Name;
				DoNotUseNameInTitle = source?.DoNotUseNameInTitle;
				Comment = source?.Comment;
				ImageName = source?.ImageName;
				ImageIndex = source?.ImageIndex;
				// The Image setter copies the source file's content into this object's own File
				// and writes it at once; a null source image only clears the reference.
				Image = source?.Image;
				ModelData = source?.ModelData;
				Hidden = source?.Hidden;
				QuantityAttribute = source?.QuantityAttribute;
				// The transient values are copied too, although they are never written to the
				// table.
				QuantityCalculationOngoing = source?.QuantityCalculationOngoing;
				Quantity = source?.Quantity;
				AutoStart = source?.AutoStart;
            }
            finally
			{
				StopQuietMode();
			}


            // Existing privileges are removed from the database before copying, so afterwards only
            // copies of the source's privileges point here; a null source removes all and adds
            // none.
            DeleteAllGrantingPrivileges();

            CopyGrantingPrivilegesFrom(source?.GrantingPrivileges, progressObserver);
		}

		/// <summary>
        /// Deletes the <see cref="UserEntryPointPrivilege"/>s that are in the database, not in memory.
        /// </summary>

		public void DeleteAllGrantingPrivileges()
		{
			// A null list means there is nothing to delete.
			if (GrantingPrivileges == null)
                return;

            foreach (var grantingPrivilege in GrantingPrivileges)
			{
				grantingPrivilege.DeleteInDatabase();
			}
		}
		
		/// <summary>
		/// Adds a new <see cref="UserEntryPointPrivilege"/>s referencing to this <see cref="UserEntryPointPrivilege.UserEntryPoint"/> similiar to <paramref name="sourceComps"/>.
		/// </summary>

		public void CopyGrantingPrivilegesFrom(IList<UserEntryPointPrivilege> sourceComps, ProgressObserver progressObserver = null)
		{
			// A null source list is a no-op, so no privileges are created.
			if (sourceComps == null)
				return;

            foreach (var sourceComp in sourceComps)
			{
				// Each copy starts as a new composition owned by this object rather than reusing
				// the source child.
				var newComp = NewComposition<UserEntryPointPrivilege>("UserEntryPoint");
				newComp.DeepCopyFrom(sourceComp, progressObserver);

                // Set after DeepCopyFrom so the owner reference copied from the source child is
                // replaced by this object before writing.
                newComp.UserEntryPoint = this as UserEntryPoint;
                newComp.WriteToDatabase(true);
            }
		}
		
		/// <summary>
		/// Forces every lazily read value to load by touching its getter, recurses into each
		/// privilege, and logs the elapsed time.
		/// </summary>
		public override void DeepLoad()
		{
            var start = DateTime.Now;

			base.DeepLoad();

			StartQuietMode();

			try 
			{
				// The temporaries are discarded; only the getter calls matter, and Image?.Content
				// can trigger the extra database read in the Image getter.
				object temp = Id;
				temp = Loid;
				temp = CreatedOn;
				temp = UpdatedOn;
				temp = SortKey;
				temp = Entity;
				temp = FormView;
				temp = Name;
				var temp2 = DoNotUseNameInTitle;
				temp = Comment;
				temp = ImageName;
				temp = ImageIndex;
				temp = Image?.Content;
				temp2 = ModelData;
				temp2 = Hidden;
				temp = QuantityAttribute;
				temp2 = QuantityCalculationOngoing;
				temp = Quantity;
				temp2 = AutoStart;


				// Reading GrantingPrivileges first loads and caches the list, then each child
				// loads its own values the same way.
				foreach (var comp in GrantingPrivileges)
                {
					comp.DeepLoad();
                }
			}
			finally
			{
				StopQuietMode();

				// Logging sits in finally, so the duration is recorded even when loading throws.
				var method = System.Reflection.MethodBase.GetCurrentMethod();

				if (method != null)
					Conf.Tracing.Log.LogDuration(method, start, this.ToString());
			}
		}

		/// <summary>
		/// Every property reads and writes through these value objects, so they must exist before
		/// any property is touched; the name passed to each matches the column and XML element name
		/// used elsewhere.
		/// </summary>
		protected UserEntryPointBase()
		{
			v_Entity = new ReferenceByIdValue<Entity>(this, "Entity", false);
			v_FormView = new ReferenceByIdValue<FormView>(this, "FormView", false);
			v_Name_en = new StringValue(this, "Name_en");
			v_Name = new StringValue(this, "Name");
			v_DoNotUseNameInTitle = new BooleanValue(this, "DoNotUseNameInTitle");
			v_Comment = new StringValue(this, "Comment");
			v_ImageName = new StringValue(this, "ImageName");
			v_ImageIndex = new IntegerValue(this, "ImageIndex");
			v_Image = new FileValue(this, "Image");
			v_ModelData = new BooleanValue(this, "ModelData");
			v_Hidden = new BooleanValue(this, "Hidden");
			v_QuantityAttribute = new ReferenceByIdValue<Attribute>(this, "QuantityAttribute", false);
			v_QuantityCalculationOngoing = new BooleanValue(this, "QuantityCalculationOngoing");
			v_Quantity = new IntegerValue(this, "Quantity");
			v_AutoStart = new BooleanValue(this, "AutoStart");
		}

		public override string EntityName => "user entry point";

		/// <summary>
		/// Gets the names of the persistent Object columns as comma separated string preceded by the <paramref name="prefix"/>.
		/// </summary>

		public static new string GetColumnNamesAsString(string prefix)
		{
			// Prefixes and brackets each column, so prefix x turns Entity into x.[Entity], and the
			// parts are joined comma separated.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		#region public Objects

		/// <summary>
		/// Returns a new empty UserEntryPoint.
		/// </summary>

		public new static UserEntryPoint NewObject()
        {
            return Object.NewObject<UserEntryPoint>();
        }

		/// <summary>
		/// Returns the name of each UserEntryPoint in a dictionary with the key equal to the name and the value the Id for the Object.
        /// <param name="inverseAttributeName">Defaults to null; name of the attribute</param>
        /// <param name="inverseAttributeTarget">Defaults to null; value for the attribute</param>
		/// </summary>

		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
        {
            // A target that is not an Object, or is null, gives a null id for the column filter.
            var id = (inverseAttributeTarget as Object)?.Id;

            // An empty or null attribute name selects every object; otherwise only objects whose
            // column equals the target's id.
            var names = string.IsNullOrEmpty(inverseAttributeName)
                ? AllObjects()
                : ObjectsByValue(inverseAttributeName, id);

            // Objects without an Id are skipped; the key is the object's text, a space, then the
            // technical text of its Id, so two objects both named Orders still get different keys.
            return names.Where(x => x.Id.HasValue).ToDictionary(x => $"{x} {((IValue) x.v_Id).ToTechnicalString()}", x => x.Id.GetValueOrDefault());
        }

        /// <summary>
        /// Returns all UserEntryPoints
        /// </summary>

        public static IList<UserEntryPoint> AllObjects(DatabaseSettings settings = null)
        {
            return Object.AllObjects<UserEntryPoint>(settings);
        }

		/// <summary>
		/// Returns all UserEntryPoint by executing sql.
		/// </summary>

		public static new IList<UserEntryPoint> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			
			// Joins and conditions are pasted into the SQL as given; because the where clause
			// starts with 1=1, each added condition must begin with a connective such as and. At
			// most ten rows come back, ordered by UpdatedOn then Id.
			var script =

$@"select top 10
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

			return ObjectsUsingSql(script);

		}

		/// <summary>
		/// Returns the UserEntryPoint with <paramref name="id"/> or <c>null</c>.
		/// </summary>

		public static new UserEntryPoint ObjectById(int? id, DatabaseSettings settings = null)
		{
			return Object.ObjectById<UserEntryPoint>(id, settings);
		}

		/// <summary>
		/// Returns the UserEntryPoint with <paramref name="loid"/> or <c>null</c>.
		/// </summary>
		
		public static new UserEntryPoint ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return Object.ObjectByLoid<UserEntryPoint>(loid, settings);
		}
		
		/// <summary>
		/// Returns a clone of the own <see cref="UserEntryPoint"/>. 
		/// </summary>
		public new static UserEntryPoint OwnObject()
		{
			return Object.OwnObject<UserEntryPoint>();
		}
		
		/// <summary>
		/// Returns all UserEntryPoints where the <paramref name="columnName"/> has <paramref name="value"/>.
		/// </summary>
		
		public static new IList<UserEntryPoint> ObjectsByValue(string columnName, bool? value)
		{	
			return ObjectsByValue<UserEntryPoint>(columnName, value);	
		}
		
		/// <summary>
		/// Returns all UserEntryPoints where the <paramref name="columnName"/> has <paramref name="value"/>.
		/// </summary>
		
		public static new IList<UserEntryPoint> ObjectsByValue(string columnName, Guid? value)
		{	
			return ObjectsByValue<UserEntryPoint>(columnName, value);	
		}
		
		/// <summary>
		/// Returns all UserEntryPoints where the <paramref name="columnName"/> has <paramref name="value"/>.
		/// </summary>
		
		public static new IList<UserEntryPoint> ObjectsByValue(string columnName, DateTime? value)
		{	
			return ObjectsByValue<UserEntryPoint>(columnName, value);	
		}
		
		/// <summary>
		/// Returns all UserEntryPoints where the <paramref name="columnName"/> has <paramref name="value"/>.
		/// </summary>
		
		public static new IList<UserEntryPoint> ObjectsByValue(string columnName, int? value)
		{	
			return ObjectsByValue<UserEntryPoint>(columnName, value);	
		}
		
		/// <summary>
		/// Returns all UserEntryPoints where the <paramref name="columnName"/> has <paramref name="value"/>.
		/// </summary>
		
		public static new IList<UserEntryPoint> ObjectsByValue(string columnName, decimal? value)
		{	
			return ObjectsByValue<UserEntryPoint>(columnName, value);	
		}
		
		/// <summary>
		/// Returns all UserEntryPoints where the <paramref name="columnName"/> has <paramref name="value"/>.
		/// </summary>
		
		public static new IList<UserEntryPoint> ObjectsByValue(string columnName, string value)
		{	
			return ObjectsByValue<UserEntryPoint>(columnName, value);	
		}

		/// <summary>
		/// Returns all UserEntryPoint by executing sql.
		/// </summary>

		public static new IList<UserEntryPoint> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<UserEntryPoint>(sql, settings);
		}

		/// <summary>
		/// Builds a select statement for <see cref="UserEntryPoint"/> objects using LIKE conditions.
		/// </summary>
		
		public static new string BuildSelectStatementUsingLike(string columnName, object value)
		{		
			// A value that is not a string becomes null in the LIKE condition.
			return Object.BuildSelectStatement(typeof(UserEntryPoint), new LikeCondition(columnName, value as string));
		}

		/// <summary>
		/// Builds a select statement for <see cref="UserEntryPoint"/> objects as select with only the id column.
		/// </summary>

		public static new string BuildSelectStatement(string columnName, object value)
		{		
			// Builds a single equality condition on the named column.
			return Object.BuildSelectStatement(typeof(UserEntryPoint), new EqualCondition(new EqualColumn(columnName), value));
		}

		/// <summary>
		/// Builds a select statement for <see cref="UserEntryPoint"/> objects as select with only the id column.
		/// </summary>

		public static new string BuildSelectStatement(SqlCondition condition)
		{
            // The null is cast so the overload taking one OrderByColumn is chosen.
            return Object.BuildSelectStatement(typeof(UserEntryPoint), condition, (OrderByColumn)null);
		}

		/// <summary>
		/// Builds a select statement for <see cref="UserEntryPoint"/> objects as select with only the id column.
		/// </summary>

		public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
            return Object.BuildSelectStatement(typeof(UserEntryPoint), condition, orderByColumns, (string)null);
		}

		/// <summary>
		/// Builds a select statement for <see cref="UserEntryPoint"/> objects.
		/// </summary>

		public static new string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
            // A single order column is wrapped in an array; null stays null, meaning no ordering.
            return Object.BuildSelectStatement(typeof(UserEntryPoint), condition, orderByColumns != null ? new[] { orderByColumns } : null, name);
		}

		/// <summary>
		/// Builds a select statement for <see cref="UserEntryPoint"/> objects.
		/// </summary>

		public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
            return Object.BuildSelectStatement(typeof(UserEntryPoint), condition, orderByColumns);
		}

		/// <summary>
		/// Builds a select statement for <see cref="UserEntryPoint"/> objects.
		/// </summary>

		public static new string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
            return Object.BuildSelectStatement(typeof(UserEntryPoint), condition, orderByColumns, tableNameInSql);
		}

		#endregion

		#region public variables

		#region AutoStart

		public bool? AutoStart
		{
			get => v_AutoStart._Value;
			set => v_AutoStart._Value = value;
		}

		public BooleanValue v_AutoStart { get; }
		
		
		#endregion
		#region Comment

		public string Comment
		{
			get => v_Comment._Value;
			set => v_Comment._Value = value;
		}

		public StringValue v_Comment { get; }
		
		
		#endregion
		#region DoNotUseNameInTitle

		public bool? DoNotUseNameInTitle
		{
			get => v_DoNotUseNameInTitle._Value;
			set => v_DoNotUseNameInTitle._Value = value;
		}

		public BooleanValue v_DoNotUseNameInTitle { get; }
		
		
		#endregion
		#region Entity

		public Entity Entity
		{
			get => v_Entity._Value;
			set
			{
				// Assigns only when the new reference differs by Equals, so setting the same
				// entity again leaves the value object untouched.
				if (!Equals(v_Entity._Value, value))
					v_Entity._Value = value;
			}
		}

		public ReferenceByIdValue<Entity> v_Entity { get; }
		
		
		#endregion
		#region EntityFormViews

		/// <summary>
		/// Filled once from the subclass hook and cached until RefreshDynamicValues.
		/// </summary>
		public IList<FormView> EntityFormViews => entityFormViews ??= GetEntityFormViews();

		#endregion
		#region FormView

		public FormView FormView
		{
			get => v_FormView._Value;
			set
			{
				// Same guard as Entity: an equal form view is not reassigned.
				if (!Equals(v_FormView._Value, value))
					v_FormView._Value = value;
			}
		}

		public ReferenceByIdValue<FormView> v_FormView { get; }
		
		
		#endregion
		#region GrantingPrivileges

		/// <summary>
		/// Loads the privileges whose UserEntryPoint column equals this object's Id, using this
		/// object's database settings, and caches the list.
		/// </summary>
		public IList<UserEntryPointPrivilege> GrantingPrivileges => grantingPrivileges ??= ObjectsByValue<UserEntryPointPrivilege>("UserEntryPoint", Id, DbSettings);

		#endregion
		#region Hidden

		public bool? Hidden
		{
			get => v_Hidden._Value;
			set => v_Hidden._Value = value;
		}

		public BooleanValue v_Hidden { get; }
		
		
		#endregion
		#region Image

		
		public File Image
		{
			get
			{
				// A loaded image is returned directly; if all columns were already read, a null
				// value means there is no image.
				if (v_Image._Value != null)
					return v_Image._Value;
				
				if (ReadAllColumns) 
					return v_Image._Value;
					
				// Otherwise the row is read again with all columns, so the first access to a
				// missing image costs one read and later accesses return without reading.
				ReadAllColumns = true;
				ReadFromDatabase(); 
				OnAmended();
				
				return v_Image._Value;
			}
			set
			{
				// Null only drops the reference; the previously stored file object is not deleted
				// here.
				if (value == null)
				{
					v_Image._Value = null;
					return;
				}

				// An equal file is ignored, so assigning the current image back writes nothing.
				if (v_Image._Value != null && Equals(v_Image._Value, value))
				{
					return;
				}

				var fileValue = v_Image;

				// Reuses the existing File when there is one, copies the new content into it, and
				// writes that file to the database at once, independent of saving this object.
				fileValue._Value ??= NewObject<File>();
				fileValue._Value.DeepCopyFrom(value);
				fileValue._Value.WriteToDatabase(true);
			}
		}
		
		/// <summary>
		/// Write-only shortcut that hands a file path to the value object.
		/// </summary>
		public string Image_AsFilePath { set => v_Image.ValueAsFilePath = value; }

		public FileValue v_Image { get; }
		
		
		#endregion
		#region ImageIndex

		public int? ImageIndex
		{
			get => v_ImageIndex._Value;
			set => v_ImageIndex._Value = value;
		}

		public IntegerValue v_ImageIndex { get; }
		
		
		#endregion
		#region ImageName

		public string ImageName
		{
			get => v_ImageName._Value;
			set => v_ImageName._Value = value;
		}

		public StringValue v_ImageName { get; }
		
		
		#endregion
		#region IntegerAttributes

		public IList<Attribute> IntegerAttributes => integerAttributes ??= GetIntegerAttributes();

		#endregion
		#region ModelData

		public bool? ModelData
		{
			get => v_ModelData._Value;
			set => v_ModelData._Value = value;
		}

		public BooleanValue v_ModelData { get; }
		
		
		#endregion
		#region Name

		public string Name
		{
			get => v_Name._Value;
			set => v_Name._Value = value;
		}

		public StringValue v_Name { get; }
		
		
		#endregion
		#region Name_en

		public string Name_en
		{
			get => v_Name_en._Value;
			set => v_Name_en._Value = value;
		}

		public StringValue v_Name_en { get; }
		
		
		#endregion
		#region Quantity

		public int? Quantity
		{
			get => v_Quantity._Value;
			set => v_Quantity._Value = value;
		}

		public IntegerValue v_Quantity { get; }
		
		
		#endregion
		#region QuantityAttribute

		public Attribute QuantityAttribute
		{
			get => v_QuantityAttribute._Value;
			set
			{
				if (!Equals(v_QuantityAttribute._Value, value))
					v_QuantityAttribute._Value = value;
			}
		}

		public ReferenceByIdValue<Attribute> v_QuantityAttribute { get; }
		
		
		#endregion
		#region QuantityCalculationOngoing

		public bool? QuantityCalculationOngoing
		{
			get => v_QuantityCalculationOngoing._Value;
			set => v_QuantityCalculationOngoing._Value = value;
		}

		public BooleanValue v_QuantityCalculationOngoing { get; }
		
		
		#endregion

		#endregion

		#region Amendment

		public override void OnAmended()
		{
			base.OnAmended();
		}
		   
		/*
		 * <returns><c>true</c> if at least one Value isAmended</returns>
		 */

		public override bool IsAmended()
		{
			// Returns true at the first changed value; Quantity and QuantityCalculationOngoing are
			// not checked, so changing only them does not count as a change.
			if (base.IsAmended())
				return true;

			if (v_Entity.IsAmended())
				return true;

			if (v_FormView.IsAmended())
				return true;

			if (v_Name_en.IsAmended())
				return true;

			if (v_Name.IsAmended())
				return true;

			if (v_DoNotUseNameInTitle.IsAmended())
				return true;

			if (v_Comment.IsAmended())
				return true;

			if (v_ImageName.IsAmended())
				return true;

			if (v_ImageIndex.IsAmended())
				return true;

			if (v_Image.IsAmended())
				return true;

			if (v_ModelData.IsAmended())
				return true;

			if (v_Hidden.IsAmended())
				return true;

			if (v_QuantityAttribute.IsAmended())
				return true;

			if (v_AutoStart.IsAmended())
				return true;

			return false;
		}

        /// <summary>
        /// Amends all Values and Compositions with their originalValue
        /// </summary>
		public override void ReinitValues()
		{

			// Unlike IsAmended, this also reinitialises the two transient values.
			base.ReinitValues();
			v_Entity.Reinit();
			v_FormView.Reinit();
			v_Name_en.Reinit();
			v_Name.Reinit();
			v_DoNotUseNameInTitle.Reinit();
			v_Comment.Reinit();
			v_ImageName.Reinit();
			v_ImageIndex.Reinit();
			v_Image.Reinit();
			v_ModelData.Reinit();
			v_Hidden.Reinit();
			v_QuantityAttribute.Reinit();
			v_QuantityCalculationOngoing.Reinit();
			v_Quantity.Reinit();
			v_AutoStart.Reinit();
		}

		/// <summary>
		/// Resets all Transient Values and calls the method for all Compositions.
		/// </summary>
			
		public override void ResetTransientValues()
		{
			base.ResetTransientValues();

			// Clears the values that have no column, leaving every persisted value as it is.
			QuantityCalculationOngoing = default(bool?);
			Quantity = default(int?);
		}
		#endregion

		#region writeSynchronize & deleteInDatabase

		#region protected methods

		protected override void WriteSingleValueCompositions()
		{
			base.WriteSingleValueCompositions();
		}



		/// <summary>
		/// Deletes the compositions
		/// </summary>

		protected override void DeleteCompositions()
		{
			base.DeleteCompositions();
            
			// Reading Image here may first reload the row; the image file and every privilege are
			// deleted along with this object.
			Image?.DeleteInDatabase();
            
			if (GrantingPrivileges != null) {foreach (var comp in GrantingPrivileges) comp.DeleteInDatabase();}
		}

		#endregion

		#endregion

		#region Child Objects

        /// <summary>
        /// Fetches all joined Objects and resets the JoinObjects.
        /// </summary>

        protected override void RefreshDynamicValues()
        {
            base.RefreshDynamicValues();
			// Dropping the three caches makes the next access of each list property query again.
			entityFormViews = null;
			grantingPrivileges = null;
			integerAttributes = null;
		}

		#endregion

		#region DataManagement

		#region updateObjectFromPersistentValues

		/// <summary>
		/// Updates this <see cref="UserEntryPoint"/> with <c>value</c> from <c>reader</c>.
		/// Sets the <see cref="Object.QuietMode" /> to true.
		/// </summary>
		
		/// <param name="value"> with the current values from database </param>
	    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			// Only keys present in the row are assigned, so a row read without the Image column
			// leaves the current image untouched; the transient values are never read from the
			// table.
			base.UpdateObjectFromPersistentValues(value);
			if (value.ContainsKey("Entity"))
			v_Entity.AssignValueQuietly(value["Entity"], "Entity");
			
			if (value.ContainsKey("FormView"))
			v_FormView.AssignValueQuietly(value["FormView"], "FormView");
			
			if (value.ContainsKey("Name_en"))
			v_Name_en.AssignValueQuietly(value["Name_en"], "Name_en");
			
			if (value.ContainsKey("Name"))
			v_Name.AssignValueQuietly(value["Name"], "Name");
			
			if (value.ContainsKey("DoNotUseNameInTitle"))
			v_DoNotUseNameInTitle.AssignValueQuietly(value["DoNotUseNameInTitle"], "DoNotUseNameInTitle");
			
			if (value.ContainsKey("Comment"))
			v_Comment.AssignValueQuietly(value["Comment"], "Comment");
			
			if (value.ContainsKey("ImageName"))
			v_ImageName.AssignValueQuietly(value["ImageName"], "ImageName");
			
			if (value.ContainsKey("ImageIndex"))
			v_ImageIndex.AssignValueQuietly(value["ImageIndex"], "ImageIndex");
			
			if (value.ContainsKey("Image"))
			v_Image.AssignValueQuietly(value["Image"], "Image");
			
			if (value.ContainsKey("ModelData"))
			v_ModelData.AssignValueQuietly(value["ModelData"], "ModelData");
			
			if (value.ContainsKey("Hidden"))
			v_Hidden.AssignValueQuietly(value["Hidden"], "Hidden");
			
			if (value.ContainsKey("QuantityAttribute"))
			v_QuantityAttribute.AssignValueQuietly(value["QuantityAttribute"], "QuantityAttribute");
			
			if (value.ContainsKey("AutoStart"))
			v_AutoStart.AssignValueQuietly(value["AutoStart"], "AutoStart");
		}

		#endregion

		#region writeToDatabase

		/// <summary>
		/// Adds Assignments without leading "UPDATE xXx SET" for not empty Values of <c>c</c>.
		/// </summary>
		
		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);
			
            // Column names here must match the parameter names added in
            // AddUpdateCommandParameters, and the transient values are left out of both.
            AddUpdateAssignment(assignments, "Entity");
            AddUpdateAssignment(assignments, "FormView");
            AddUpdateAssignment(assignments, "Name_en");
            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "DoNotUseNameInTitle");
            AddUpdateAssignment(assignments, "Comment");
            AddUpdateAssignment(assignments, "ImageName");
            AddUpdateAssignment(assignments, "ImageIndex");
            AddUpdateAssignment(assignments, "Image");
            AddUpdateAssignment(assignments, "ModelData");
            AddUpdateAssignment(assignments, "Hidden");
            AddUpdateAssignment(assignments, "QuantityAttribute");
            AddUpdateAssignment(assignments, "AutoStart");
		}

		/// <summary>
		/// Adds the Parameters for Update to <c>Command.Parameters</c> for not empty Values of <param name="c"/>. 
		/// </summary>
		
        protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);
				
            // References pass the value object's Id, so the referenced object itself need not be
            // loaded.
            AddDbParameter(parameters, "Entity", v_Entity.Id);
            AddDbParameter(parameters, "FormView", v_FormView.Id);
            AddDbParameter(parameters, "Name_en", Name_en);
            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "DoNotUseNameInTitle", DoNotUseNameInTitle);
            AddDbParameter(parameters, "Comment", Comment);
            AddDbParameter(parameters, "ImageName", ImageName);
            AddDbParameter(parameters, "ImageIndex", ImageIndex);
            // Reading Image here can trigger the lazy database read of the image column.
            AddDbParameter(parameters, "Image", Image);
            AddDbParameter(parameters, "ModelData", ModelData);
            AddDbParameter(parameters, "Hidden", Hidden);
            AddDbParameter(parameters, "QuantityAttribute", v_QuantityAttribute.Id);
            AddDbParameter(parameters, "AutoStart", AutoStart);
		}

		#endregion

		#endregion

		#region XmlManagement

		/// <summary>
		/// Sets the <c>Value</c> evaluated from <paramref name="node"/> to the corresponding Object Property 
		/// Sets the <see cref="Object.QuietMode"/> to true.
		/// </summary>
		
		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);

			StartQuietMode();

			try
			{
                // Child elements with unknown names fall through the switch and are ignored.
                foreach (XmlNode cN in node.ChildNodes)
                {
                    var value = cN.InnerText;
                    // References are matched by a Loid attribute on the element, with the element
                    // text as fallback.
                    var loidAttrValue = cN.Attributes?["Loid"]?.Value;

                    switch (cN.Name)
                    {
                    	case "Loid":
                    		// The Loid is stored to the database immediately, before the remaining
                    		// elements are applied.
                    		Loid = string.IsNullOrEmpty(value) ? null : new Guid(value);
                    		UpdateObjectInDatabase();
                    		break;
                    	case "Entity":
							// Searches by the Loid attribute first, then by Name; without a Loid
							// attribute the entity becomes null even if text is present.
							Entity = !string.IsNullOrEmpty(loidAttrValue) ? ObjectByValue<Entity>("Loid", Guid.Parse(loidAttrValue)) ?? ObjectByValue<Entity>("Name", value) : null;
                    		break;
                    	case "FormView":
							// Only the subclass-supplied EntityFormViews are searched, first by
							// Loid then by Fullname; a form view outside that list resolves to
							// null.
							FormView = !string.IsNullOrEmpty(loidAttrValue) ? EntityFormViews?.FirstOrDefault(x => Equals(Guid.Parse(loidAttrValue), x.Loid)) ?? EntityFormViews?.FirstOrDefault(x => Equals(x.Fullname, value)) : null;
                    		break;
                    	case "Name_en":
                    		Name_en = value;
                    		break;
                    	case "Name":
                    		Name = value;
                    		break;
                    	case "DoNotUseNameInTitle":
                    		// Empty text gives null; bool.Parse accepts true or false in any
                    		// letter case and throws on other text.
                    		DoNotUseNameInTitle = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                    		break;
                    	case "Comment":
                    		Comment = value;
                    		break;
                    	case "ImageName":
                    		ImageName = value;
                    		break;
                    	case "ImageIndex":
                    		// Parsed with the invariant culture so the number does not depend on
                    		// the machine's locale.
                    		ImageIndex = string.IsNullOrEmpty(value) ? null : int.Parse(value, CultureInfo.InvariantCulture);
                    		break;
                    	case "Image":
                    		// Passing through the Image setter copies the parsed file into this
                    		// object's own File and writes it.
                    		Image = File.FromXmlNode(cN);
                    		break;
                    	case "ModelData":
                    		ModelData = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                    		break;
                    	case "Hidden":
                    		Hidden = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                    		break;
                    	case "GrantingPrivileges":
                    		// This object is stored before its children are matched and given this
                    		// object as owner.
                    		UpdateObjectInDatabase();
                    		// Snapshot of the current privileges; whatever remains after matching
                    		// the XML children is deleted, so existing A and B with XML holding A
                    		// and C update A, create C and delete B.
                    		var oldCompsList_GrantingPrivileges = GrantingPrivileges.Cast<Object>().ToList();

                    		foreach (XmlNode compNode in cN.ChildNodes)
                    		{
                    			var loid = compNode.GetChildNodeValue("Loid");
                    			var name = compNode.GetChildNodeValue("AsString");

                    			// A child whose Loid is found among this object's compositions is
                    			// updated in place; otherwise a new composition is created.
                    			var comp = CompositionByValue<UserEntryPointPrivilege>("UserEntryPoint", "Loid", Guid.Parse(loid)) ?? NewComposition<UserEntryPointPrivilege>("UserEntryPoint");

                    			oldCompsList_GrantingPrivileges.Remove(comp);

                    			comp.UpdateFromXml(compNode);
                    			comp.UserEntryPoint = this as UserEntryPoint; comp.UpdateObjectInDatabase();
                    		}

                    		foreach (var compValue in oldCompsList_GrantingPrivileges) compValue.DeleteInDatabase();
                    		break;
                    	case "QuantityAttribute":
							// Only the subclass-supplied IntegerAttributes are searched, first by
							// Loid then by Name.
							QuantityAttribute = !string.IsNullOrEmpty(loidAttrValue) ? IntegerAttributes?.FirstOrDefault(x => Equals(Guid.Parse(loidAttrValue), x.Loid)) ?? IntegerAttributes?.FirstOrDefault(x => Equals(x.Name, value)) : null;
                    		break;
                    	case "QuantityCalculationOngoing":
                    		QuantityCalculationOngoing = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
                    		break;
                    	case "Quantity":
                    		Quantity = string.IsNullOrEmpty(value) ? null : int.Parse(value, CultureInfo.InvariantCulture);
                    		break;
                    	case "AutoStart":
                    		AutoStart = string.IsNullOrEmpty(value) ? null : bool.Parse(value);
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
		/// Adds Values and Arrays for exchange of Data using XmlFiles.
		/// </summary>
		
		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			// The derived lists EntityFormViews and IntegerAttributes are written too, although
			// UpdateFromXml ignores them on reading.
			writer.WriteElement("Entity", Entity);
			writer.WriteElement("EntityFormViews", EntityFormViews?.Select(x => x as Object).ToArray());
			writer.WriteElement("FormView", FormView);
			writer.WriteElement("Name_en", Name_en);
			writer.WriteElement("Name", Name);
			writer.WriteElement("DoNotUseNameInTitle", DoNotUseNameInTitle);
			writer.WriteElement("Comment", Comment);
			writer.WriteElement("ImageName", ImageName);
			writer.WriteElement("ImageIndex", ImageIndex);
			writer.WriteElement("Image", Image);
			writer.WriteElement("ModelData", ModelData);
			writer.WriteElement("Hidden", Hidden);
			// Privileges go through IncludeElement, unlike the other lists; UpdateFromXml reads
			// each child's Loid and nested elements back.
			writer.IncludeElement("GrantingPrivileges", GrantingPrivileges?.Select(x => x as Object).ToArray());
			writer.WriteElement("IntegerAttributes", IntegerAttributes?.Select(x => x as Object).ToArray());
			writer.WriteElement("QuantityAttribute", QuantityAttribute);
			writer.WriteElement("QuantityCalculationOngoing", QuantityCalculationOngoing);
			writer.WriteElement("Quantity", Quantity);
			writer.WriteElement("AutoStart", AutoStart);
		}
		#endregion

	#region DataObjects

		/// <summary>
		/// Returns a small, flat <see cref="DataObjects.UserEntryPoint"/> object composed of primitive values and similiar objects.
		/// References to main/user objects are only included using its Loid.
		/// Types and CompositionValues are not included.
		/// </summary>
		
		public DataObjects.UserEntryPoint ToLightWeightDataObject()
			{

				// Leaves out Image and all lists, and turns references into their Loid, so nothing
				// beyond this row has to be loaded.
				return new DataObjects.UserEntryPoint()
				{
					Id = Id,

					Loid = Loid,

					CreatedOn = CreatedOn,

					UpdatedOn = UpdatedOn,

					SortKey = SortKey,



					Entity = Entity?.Loid,

					FormView = FormView?.Loid,

					Name_en = Name_en,

					Name = Name,

					DoNotUseNameInTitle = DoNotUseNameInTitle,

					Comment = Comment,

					ImageName = ImageName,

					ImageIndex = ImageIndex,


					ModelData = ModelData,

					Hidden = Hidden,



					QuantityAttribute = QuantityAttribute?.Loid,

					QuantityCalculationOngoing = QuantityCalculationOngoing,

					Quantity = Quantity,

					AutoStart = AutoStart,
				};
			}

		/// <summary>
		/// Returns a flat <see cref="DataObjects.UserEntryPoint"/> object composed of primitive values and similiar objects.
		/// References to main/user objects are only included using its Loid.
		/// Types and CompositionValues are not included.
		/// </summary>

		public DataObjects.UserEntryPoint ToDataObject()
			{

				// Adds the image as base64 and each list as Loids, skipping items without a Loid;
				// reading the list properties may query the database.
				return new DataObjects.UserEntryPoint()
				{
					Id = Id,

					Loid = Loid,

					CreatedOn = CreatedOn,

					UpdatedOn = UpdatedOn,

					SortKey = SortKey,



					Entity = Entity?.Loid,

					EntityFormViews = EntityFormViews?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),

					FormView = FormView?.Loid,

					Name_en = Name_en,

					Name = Name,

					DoNotUseNameInTitle = DoNotUseNameInTitle,

					Comment = Comment,

					ImageName = ImageName,

					ImageIndex = ImageIndex,

					Image = Image?.ToBase64(),

					ModelData = ModelData,

					Hidden = Hidden,

					GrantingPrivileges = GrantingPrivileges?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),

					IntegerAttributes = IntegerAttributes?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList(),

					QuantityAttribute = QuantityAttribute?.Loid,

					QuantityCalculationOngoing = QuantityCalculationOngoing,

					Quantity = Quantity,

					AutoStart = AutoStart,
				};
			}

		/// <summary>
		/// Copies the data from <paramref name="from"/> to its own values if target is not <c>null</c>.
		/// </summary>

		public void UpdateFromDataObject(DataObjects.UserEntryPoint from)
		{

				// from is dereferenced at once, so it must not be null; Id and SortKey are not
				// copied and the data object's lists are ignored.
				Loid = from.Loid;

				CreatedOn = from.CreatedOn;

				UpdatedOn = from.UpdatedOn;


				// References are looked up by Loid, so a Loid with no stored object gives null.
				Entity = ObjectByLoid<Entity>(from.Entity);

				FormView = ObjectByLoid<FormView>(from.FormView);

				Name_en = from.Name_en;

				Name = from.Name;

				DoNotUseNameInTitle = from.DoNotUseNameInTitle;

				Comment = from.Comment;

				ImageName = from.ImageName;

				ImageIndex = from.ImageIndex;

				// An existing image is updated from the base64 text, otherwise a new File is built
				// from it; either result passes through the Image setter and its equality check.
				Image = Image != null ? Image.UpdateFromBase64(from.Image) : File.FromBase64String(from.Image);

				ModelData = from.ModelData;

				Hidden = from.Hidden;


				QuantityAttribute = ObjectByLoid<Attribute>(from.QuantityAttribute);

				QuantityCalculationOngoing = from.QuantityCalculationOngoing;

				Quantity = from.Quantity;

				AutoStart = from.AutoStart;
		}

		#endregion
	}
}
