/*
 * Maps one administration record for column configurations between its database row, XML, JSON and
 * lightweight data objects. The constructor creates one value holder per stored or transient
 * value, and the property getters and setters read and write those holders. Derived classes supply
 * the lists, the user message and the deletion action through abstract methods. The matching
 * properties compute each of these once and cache it, and RefreshDynamicValues clears the caches
 * so the next read asks the derived class again. The static members wrap the generic loaders of
 * the base object class, using this type's table name and column list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Data;
using System.Xml;
using System.Data.Common;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Text.Json;

namespace de.ixvivia.Charis.Objects.Objects
{
	/// <summary>
	/// Persistent base for the administration object. Owner, UserName, EntityNameOfTableView and
	/// TableViewName are stored in the table, while SelectedColumnConfiguration exists only in
	/// memory.
	/// </summary>
	public abstract class AdministrationOfColumnConfigurationBase
	:
		Abstract.Object
	{
		#region Static members

		// table name in database
		public static readonly string TableName = "AdministrationOfColumnConfiguration";

		// column names in database
		public static readonly string[] ColumnNames =
		{
			"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner","UserName","EntityNameOfTableView","TableViewName"
		};

		// all column names in database
		public static readonly string[] AllColumnNames =
		{
			"Id","Loid","CreatedOn","UpdatedOn","SortKey","Owner","UserName","EntityNameOfTableView","TableViewName"
		};

		// composition names in database
		public static readonly string[] CompositionPropertyNames =
		{
		};

		// identifying attribute's name
		public static readonly string IdentifyingAttributeName = "";


		#endregion

		// only for use in derived classes
		protected AdministrationOfColumnConfigurationBase()
		{
			// Each holder is bound to this object under a name that matches a column in
			// ColumnNames. The loaders, the update builders and the XML reader look values up by
			// these same strings, so renaming one here means renaming it in all of them.
			v_Owner = new ReferenceByIdValue<User>(this, "Owner", false, false);
			v_UserName = new StringValue(this, "UserName", false);
			v_EntityNameOfTableView = new StringValue(this, "EntityNameOfTableView", false);
			v_TableViewName = new StringValue(this, "TableViewName", false);
			// SelectedColumnConfiguration is the only holder created with true as the last
			// argument and is absent from ColumnNames. It is left out of IsAmended and of the
			// update statement, but ReinitValues and ResetTransientValues still touch it.
			v_SelectedColumnConfiguration = new ReferenceByIdValue<ColumnConfiguration>(this, "SelectedColumnConfiguration", false, true);
		}

		#region Abstract methods

		/// <summary>
		/// A derived class must implement these. The lazy properties AllowedUserNames,
		/// AllowedEntityNames, AllowedTableViewNames, UserMessage and ColumnConfigurations each
		/// call the matching getter, and DeleteAllColumnConfigurationEntries is an action that
		/// returns a string.
		/// </summary>
		public abstract string DeleteAllColumnConfigurationEntries(IObjectAdministration admin);
		public abstract IList<string> GetAllowedUserNames();
		public abstract IList<string> GetAllowedEntityNames();
		public abstract IList<string> GetAllowedTableViewNames();
		public abstract string GetUserMessage();
		public abstract IList<ColumnConfiguration> GetColumnConfigurations();

		#endregion

		public override string DbTableName => "AdministrationOfColumnConfiguration";

		/// <summary>
		/// Only the "ColumnConfigurations" attribute can get a new child object here. Any other
		/// name, including null, returns null, so callers must check the result.
		/// </summary>
		public override Abstract.Object AddObjectFor(string attributeName)
		{
			if (attributeName == "ColumnConfigurations") return NewObject<ColumnConfiguration>();
			return null;
		}

		#region Column configurations actions

		public virtual string OpenColumnConfigurationFromColumnConfigurations(IObjectAdministration admin, ColumnConfiguration targetObject)
		{
			// The ObjectList ties the opened form to this object's ColumnConfigurations list and
			// its SelectedColumnConfiguration attribute, so the form works against the same list
			// and selection. The method always returns null.
			admin.ShowObject(targetObject, Names.FormViews.ColumnConfiguration.ColumnConfiguration_, new ObjectList<ColumnConfiguration>(admin, this, Names.Attributes.AdministrationOfColumnConfiguration.ColumnConfigurations, Names.Attributes.AdministrationOfColumnConfiguration.SelectedColumnConfiguration, Names.FormViews.ColumnConfiguration.ColumnConfiguration_), null);
			return null;
		}

		public virtual string CreateColumnConfigurationInColumnConfigurations(IObjectAdministration admin)
		{
			ColumnConfiguration newObject = NewObject<ColumnConfiguration>();
			// The new object becomes the selection before the form opens, so the ObjectList passed
			// below already points at it.
			this.SelectedColumnConfiguration = newObject;
			admin.ShowObject(newObject, "column configuration", new ObjectList<ColumnConfiguration>(admin, this, Names.Attributes.AdministrationOfColumnConfiguration.ColumnConfigurations, Names.Attributes.AdministrationOfColumnConfiguration.SelectedColumnConfiguration, Names.FormViews.ColumnConfiguration.ColumnConfiguration_), null);
			return null;
		}

		public virtual string DeleteColumnConfigurationFromColumnConfigurations(IObjectAdministration admin, ColumnConfiguration targetObject)
		{
			// A null target is ignored. The object is deleted straight away in the database, and
			// the cached columnConfigurations list is left as it is until the next refresh.
			targetObject?.DeleteInDatabase();
			return null;
		}

		/// <summary>
		/// Returns the constant 1 regardless of how many configurations exist.
		/// </summary>
		public int GetCompositionObjectsCount()
		{
			return 1;
		}

		#endregion

		#region Simple properties

		#region Owner

		/// <summary>
		/// [SYSTEM] 
		/// </summary>
		public User Owner
		{
			get { return v_Owner._Value; }
			set
			{
				// The holder is written only when the new User differs by Object.Equals, so
				// assigning the same reference again changes nothing in the holder.
				if (!Object.Equals(this.v_Owner._Value, value))
				{
					v_Owner._Value = value;
				}
			}
		}
		public ReferenceByIdValue<User> v_Owner { get; }

		/// <summary>
		/// [SYSTEM] 
		/// </summary>
		public IList<string> AllowedUserNames
		{
			get
			{
				// A null field means "not yet computed". If GetAllowedUserNames itself returns
				// null, nothing is cached and every read calls it again.
				if (allowedUserNames != null) return allowedUserNames;
				{
					this.allowedUserNames = this.GetAllowedUserNames();
					return this.allowedUserNames;
				}
			}
		}
		protected IList<string> allowedUserNames = null;

		/// <summary>
		/// [SYSTEM] [Predefined values: enum] 
		/// </summary>
		public string UserName
		{
			get { return v_UserName._Value; }
			set
			{
				// Unlike the reference setters, this assigns without an equality check and passes
				// even null straight to the holder.
				v_UserName._Value = value;
			}
		}
		public StringValue v_UserName { get; }

		/// <summary>
		/// [SYSTEM] 
		/// </summary>
		public IList<string> AllowedEntityNames
		{
			get
			{
				// Same lazy cache as AllowedUserNames, filled from GetAllowedEntityNames on first
				// read.
				if (allowedEntityNames != null) return allowedEntityNames;
				{
					this.allowedEntityNames = this.GetAllowedEntityNames();
					return this.allowedEntityNames;
				}
			}
		}
		protected IList<string> allowedEntityNames = null;

		/// <summary>
		/// [SYSTEM] [Predefined values: enum] 
		/// </summary>
		public string EntityNameOfTableView
		{
			get { return v_EntityNameOfTableView._Value; }
			set
			{
				v_EntityNameOfTableView._Value = value;
			}
		}
		public StringValue v_EntityNameOfTableView { get; }

		/// <summary>
		/// [SYSTEM] 
		/// </summary>
		public IList<string> AllowedTableViewNames
		{
			get
			{
				// Same lazy cache, filled from GetAllowedTableViewNames. A null result is not
				// cached.
				if (allowedTableViewNames != null) return allowedTableViewNames;
				{
					this.allowedTableViewNames = this.GetAllowedTableViewNames();
					return this.allowedTableViewNames;
				}
			}
		}
		protected IList<string> allowedTableViewNames = null;

		/// <summary>
		/// [SYSTEM] [Predefined values: enum] 
		/// </summary>
		public string TableViewName
		{
			get { return v_TableViewName._Value; }
			set
			{
				v_TableViewName._Value = value;
			}
		}
		public StringValue v_TableViewName { get; }

		/// <summary>
		/// [SYSTEM] 
		/// </summary>
		public string UserMessage
		{
			get
			{
				// The message is computed on first read and reused until RefreshDynamicValues sets
				// the field back to null.
				if (userMessage != null) return userMessage;
				{
					this.userMessage = this.GetUserMessage();
					return this.userMessage;
				}
			}
		}
		protected string userMessage = null;

		#endregion

		#endregion

		#region Simple list properties

		/// <summary>
		/// [SYSTEM] 
		/// </summary>
		public IList<ColumnConfiguration> ColumnConfigurations
		{
			// The ?? assignment loads the list on first read only. A null from
			// GetColumnConfigurations leaves the field null, so the next read calls it again.
			get { return this.columnConfigurations ?? (this.columnConfigurations = this.GetColumnConfigurations()); }
		}
		protected IList<ColumnConfiguration> columnConfigurations = null;

		#endregion

		#region Temporary simple properties

		/// <summary>
		/// [SYSTEM] [Transient: this value is not saved to database while saving this object.] 
		/// </summary>
		public ColumnConfiguration SelectedColumnConfiguration
		{
			get { return v_SelectedColumnConfiguration._Value; }
			set
			{
				// Same equality guard as Owner. This value is transient, so the change does not
				// reach the database.
				if (!Object.Equals(this.v_SelectedColumnConfiguration._Value, value))
				{
					v_SelectedColumnConfiguration._Value = value;
				}
			}
		}
		public ReferenceByIdValue<ColumnConfiguration> v_SelectedColumnConfiguration { get; }

		#endregion

		public virtual void DeepCopyFrom(AdministrationOfColumnConfiguration source, ProgressObserver progressObserver = null)
		{
			// Progress is counted once per copied object, with the source's text as the message. A
			// null observer or a null source is tolerated.
			progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

			base.DeepCopyFrom(source);

			// Quiet mode wraps the assignments, and the finally block makes sure it is stopped
			// even if a setter throws.
			StartQuietMode();
			try
			{
				// A null source sets every value to null. The ?. operator keeps this from
				// throwing, although the base copy above also receives the null.
				this.Owner = source?.Owner;
				this.UserName = source?.UserName;
				this.EntityNameOfTableView = source?.EntityNameOfTableView;
				this.TableViewName = source?.TableViewName;
				this.SelectedColumnConfiguration = source?.SelectedColumnConfiguration;
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void DeepLoad()
		{
			DateTime methodStart = DateTime.Now;
			// The base load runs first. The checks below then run in quiet mode.
			base.DeepLoad();
			StartQuietMode();
			try
			{
				// Each condition exists only to read the property once, and the result goes no
				// further than the doNothing call. Reading the reference properties goes through
				// their value holders.
				if (!this.Id.HasValue) this.doNothing();
				if (!this.Loid.HasValue) this.doNothing();
				if (!this.CreatedOn.HasValue) this.doNothing();
				if (!this.UpdatedOn.HasValue) this.doNothing();
				if (!this.SortKey.HasValue) this.doNothing();
				if (this.Owner == null) this.doNothing();
				if (this.UserName == null) this.doNothing();
				if (this.EntityNameOfTableView == null) this.doNothing();
				if (this.TableViewName == null) this.doNothing();
				if (this.SelectedColumnConfiguration == null) this.doNothing();
			}
			finally
			{
				StopQuietMode();
				// The duration is logged inside finally, so the time is recorded even when loading
				// throws. When no current method is available, nothing is logged.
				var currentMethod = MethodBase.GetCurrentMethod();
				if (currentMethod != null) Log.LogDuration(currentMethod, methodStart, ToString());
			}
		}

		#region IsAmended

		public override void OnAmended()
		{
			base.OnAmended();
		}

		public override bool IsAmended()
		{
			// Only the persistent holders count as changes. SelectedColumnConfiguration is
			// transient and left out, so changing the selection alone does not make the object
			// amended.
			if (base.IsAmended()) return true;
			if (v_Owner.IsAmended()) return true;
			if (v_UserName.IsAmended()) return true;
			if (v_EntityNameOfTableView.IsAmended()) return true;
			if (v_TableViewName.IsAmended()) return true;

			return false;
		}


		#endregion

		#region IsTemporary

		public override void ReinitValues()
		{
			base.ReinitValues();

			// All holders are reset, including the transient selection, which IsAmended ignores.
			v_Owner.Reinit();
			v_UserName.Reinit();
			v_EntityNameOfTableView.Reinit();
			v_TableViewName.Reinit();

			v_SelectedColumnConfiguration.Reinit();
		}

		public override void ResetTransientValues()
		{
			base.ResetTransientValues();

			// The reset goes through the setter, so the equality guard applies and nothing is
			// written when the selection is already null.
			this.SelectedColumnConfiguration = null;
		}

		#endregion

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

			// Clearing the fields makes the next read of each lazy property call its abstract
			// getter again. The cached ColumnConfigurations list is dropped as well.
			this.allowedUserNames = null;
			this.allowedEntityNames = null;
			this.allowedTableViewNames = null;

			this.userMessage = null;

			this.columnConfigurations = null;
		}

		protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
		{
			base.UpdateObjectFromPersistentValues(value);

			// Only keys present in the dictionary are applied, so a partial row leaves the other
			// values unchanged. The values are assigned quietly through the holders under the
			// column name.
			if (value.ContainsKey("Owner")) v_Owner.AssignValueQuietly(value["Owner"], "Owner");
			if (value.ContainsKey("UserName")) v_UserName.AssignValueQuietly(value["UserName"], "UserName");
			if (value.ContainsKey("EntityNameOfTableView")) v_EntityNameOfTableView.AssignValueQuietly(value["EntityNameOfTableView"], "EntityNameOfTableView");
			if (value.ContainsKey("TableViewName")) v_TableViewName.AssignValueQuietly(value["TableViewName"], "TableViewName");
		}


		protected override void AddUpdateAssignments(List<string> assignments)
		{
			base.AddUpdateAssignments(assignments);

			// These four names must match the parameters added in AddUpdateCommandParameters,
			// because each assignment refers to a parameter of the same name.
			this.AddUpdateAssignment(assignments, "Owner");
			this.AddUpdateAssignment(assignments, "UserName");
			this.AddUpdateAssignment(assignments, "EntityNameOfTableView");
			this.AddUpdateAssignment(assignments, "TableViewName");
		}

		protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
		{
			base.AddUpdateCommandParameters(parameters);

			// Owner is stored by the referenced User's Id from the holder, not by the object
			// itself. The other three values are written as their plain strings.
			this.AddDbParameter(parameters, "Owner", this.v_Owner.Id);
			this.AddDbParameter(parameters, "UserName", this.UserName);
			this.AddDbParameter(parameters, "EntityNameOfTableView", this.EntityNameOfTableView);
			this.AddDbParameter(parameters, "TableViewName", this.TableViewName);
		}

		#region Xml

		public override void UpdateFromXml(XmlNode node)
		{
			base.UpdateFromXml(node);
			StartQuietMode();
			try
			{
				// Child elements are processed in document order. Element names with no case below
				// are skipped without error, and that includes every list and UserMessage element
				// that WriteXml writes.
				foreach (XmlNode childNode in node.ChildNodes)
				{
					string value = childNode.InnerText;
					// References carry the target's Loid in a "Loid" attribute, and the inner text
					// is kept as a fallback value.
					string reference = childNode.Attributes?["Loid"]?.Value;

					switch (childNode.Name)
					{
						case "Loid":
							// An empty Loid element clears the Loid. A malformed GUID makes new
							// Guid throw, and that leaves the method through finally.
							this.Loid = !String.IsNullOrEmpty(value) ? new Guid(value) : (Guid?)null;
							this.UpdateObjectInDatabase(); // to be able to identify after loading from xml
							break;

						// When the element has a Loid attribute, the User is found by Loid first
						// and then by Fullname using the inner text. When there is no attribute,
						// Owner becomes null even if the element has inner text.
						case "Owner": this.Owner = !String.IsNullOrEmpty(reference) ? ObjectByValue<User>("Loid", Guid.Parse(reference)) ?? ObjectByValue<User>("Fullname", value) : null; break;

						case "UserName": this.UserName = value; break;

						case "EntityNameOfTableView": this.EntityNameOfTableView = value; break;

						case "TableViewName": this.TableViewName = value; break;

						// The selection is looked up by Loid only. An unknown Loid gives null,
						// while a malformed one makes Guid.Parse throw.
						case "SelectedColumnConfiguration": this.SelectedColumnConfiguration = !String.IsNullOrEmpty(reference) ? ObjectByValue<ColumnConfiguration>("Loid", Guid.Parse(reference)) : null; break;
					}
				}

				// The subsequent tasks run once, after all children are applied and while still in
				// quiet mode.
				this.ExecuteSubsequentTasks();
			}
			finally
			{
				StopQuietMode();
			}
		}

		public override void WriteXml(XmlWriter writer)
		{
			base.WriteXml(writer);

			writer.WriteElement("Owner",  this.Owner);
			// Reading AllowedUserNames here fills its cache if needed. Null entries are dropped
			// and the rest are joined into one comma-separated element.
			writer.WriteElement("AllowedUserNames", this.AllowedUserNames?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
			writer.WriteElement("UserName", this.UserName);
			writer.WriteElement("AllowedEntityNames", this.AllowedEntityNames?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
			writer.WriteElement("EntityNameOfTableView", this.EntityNameOfTableView);
			writer.WriteElement("AllowedTableViewNames", this.AllowedTableViewNames?.Where(x => x != null).Select(x => x.ToString()).ToCommaSeparatedString());
			writer.WriteElement("TableViewName", this.TableViewName);
			writer.WriteElement("UserMessage", this.UserMessage);

			// The configurations are cast to the base object type so the array overload of
			// WriteElement can write them. Reading the property here may load the list.
			writer.WriteElement("ColumnConfigurations",  this.ColumnConfigurations?.Select(x => (Abstract.Object)x).ToArray());
			writer.WriteElement("SelectedColumnConfiguration",  this.SelectedColumnConfiguration);
		}

		#endregion

		public DataObjects.AdministrationOfColumnConfiguration ToLightWeightDataObjectForFormView(Guid formViewLoid)
		{
			// The form view is looked up in the model database. If it is not found, only the five
			// base fields are returned.
			var formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
			var dataObject = new DataObjects.AdministrationOfColumnConfiguration
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey
			};
			
			if(formView == null) return dataObject;

			// The attribute list comes from a fixed entity Loid in the model database. A missing
			// entity or an empty list also returns only the base fields.
			var attributes = EntityBase.ObjectByLoid(new Guid("616ecb7a-7377-4078-9e7a-64016ce63de1"), DatabaseSettings.ModelDatabase)?.Attributes;
			
			if(attributes == null || !attributes.Any()) return dataObject;
			
			// Each attribute is matched by its fixed Loid, and a value is copied only when the
			// form view says it needs that attribute. For example, a form that needs only UserName
			// gets the base fields plus UserName, and the lazy lists are never computed.
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("4b791780-e7b5-4a38-b182-747772a104bf"))))
			{
				dataObject.Owner = this.Owner?.Loid;
			}
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c73a4e27-4db3-4dc9-b2eb-08a020f704fd"))))
			{
				// Reading this property may call GetAllowedUserNames. Null entries are removed and
				// a new list is built.
				dataObject.AllowedUserNames = this.AllowedUserNames?.Where(x => x != null).Select(x => x).ToList();;
			}
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("bf2310c9-50b4-4b15-8f4d-9618e152b550"))))
			{
				dataObject.UserName = this.UserName;
			}
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("04bba856-f87c-4076-8fd0-c15bf959749c"))))
			{
				dataObject.AllowedEntityNames = this.AllowedEntityNames?.Where(x => x != null).Select(x => x).ToList();;
			}
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("552faf7d-30bb-4e15-b15a-36a3793ed77c"))))
			{
				dataObject.EntityNameOfTableView = this.EntityNameOfTableView;
			}
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("4e32fe88-a042-455d-b391-a6c2b5c2c31c"))))
			{
				dataObject.AllowedTableViewNames = this.AllowedTableViewNames?.Where(x => x != null).Select(x => x).ToList();;
			}
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("da370718-050f-4922-bada-7fabb47b0309"))))
			{
				dataObject.TableViewName = this.TableViewName;
			}
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d7992e2a-f700-4ff5-8716-9d8f0ca0e9f8"))))
			{
				dataObject.UserMessage = this.UserMessage;
			}
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8e16ef47-e6e6-4285-b633-50c9842bebb8"))))
			{
				// Configurations are sent as Loids only, and items without a Loid are skipped.
				dataObject.ColumnConfigurations = this.ColumnConfigurations?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();;
			}
			if(formView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b27aad1d-74bc-422d-ba63-9bae06eec5f6"))))
			{
				dataObject.SelectedColumnConfiguration = this.SelectedColumnConfiguration?.Loid;
			}
			return dataObject;
		}

		public DataObjects.AdministrationOfColumnConfiguration ToLightWeightDataObjectForTableView(Guid tableViewLoid)
		{
			// Mirrors the form view variant, but the decision to include each attribute comes from
			// the table view's NeedsDataFor.
			var tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
			var dataObject = new DataObjects.AdministrationOfColumnConfiguration
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey
			};
			
			if(tableView == null) return dataObject;

			// The same fixed entity Loid and attribute Loids as in the form view method select the
			// attributes.
			var attributes = EntityBase.ObjectByLoid(new Guid("616ecb7a-7377-4078-9e7a-64016ce63de1"), DatabaseSettings.ModelDatabase)?.Attributes;
			
			if(attributes == null || !attributes.Any()) return dataObject;
			
			// The Owner reference is reduced to its Loid, so a null Owner gives a null Loid.
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("4b791780-e7b5-4a38-b182-747772a104bf"))))
			{
				dataObject.Owner = this.Owner?.Loid;
			}
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("c73a4e27-4db3-4dc9-b2eb-08a020f704fd"))))
			{
				dataObject.AllowedUserNames = this.AllowedUserNames?.Where(x => x != null).Select(x => x).ToList();;
			}
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("bf2310c9-50b4-4b15-8f4d-9618e152b550"))))
			{
				dataObject.UserName = this.UserName;
			}
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("04bba856-f87c-4076-8fd0-c15bf959749c"))))
			{
				dataObject.AllowedEntityNames = this.AllowedEntityNames?.Where(x => x != null).Select(x => x).ToList();;
			}
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("552faf7d-30bb-4e15-b15a-36a3793ed77c"))))
			{
				dataObject.EntityNameOfTableView = this.EntityNameOfTableView;
			}
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("4e32fe88-a042-455d-b391-a6c2b5c2c31c"))))
			{
				dataObject.AllowedTableViewNames = this.AllowedTableViewNames?.Where(x => x != null).Select(x => x).ToList();;
			}
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("da370718-050f-4922-bada-7fabb47b0309"))))
			{
				dataObject.TableViewName = this.TableViewName;
			}
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("d7992e2a-f700-4ff5-8716-9d8f0ca0e9f8"))))
			{
				dataObject.UserMessage = this.UserMessage;
			}
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("8e16ef47-e6e6-4285-b633-50c9842bebb8"))))
			{
				// Only configurations that have a Loid are listed, in their cached order.
				dataObject.ColumnConfigurations = this.ColumnConfigurations?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();;
			}
			if(tableView.NeedsDataFor(attributes.FirstOrDefault(x => x.Loid == new Guid("b27aad1d-74bc-422d-ba63-9bae06eec5f6"))))
			{
				dataObject.SelectedColumnConfiguration = this.SelectedColumnConfiguration?.Loid;
			}
			return dataObject;
		}

		public DataObjects.AdministrationOfColumnConfiguration ToLightWeightDataObject()
		{
			// Carries only the identity and timestamp fields, and no computed property is read.
			return new()
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};

		}
		public DataObjects.AdministrationOfColumnConfiguration ToDataObject()
		{
			
			var dataObject = new DataObjects.AdministrationOfColumnConfiguration
			{
				Id = this.Id,
				Loid = this.Loid,
				CreatedOn = this.CreatedOn,
				UpdatedOn = this.UpdatedOn,
				SortKey = this.SortKey,
			};
			// Unlike the lightweight variants, this reads every lazy property and may call every
			// abstract getter.
			dataObject.Owner = this.Owner?.Loid;
			dataObject.AllowedUserNames = this.AllowedUserNames?.Where(x => x != null).Select(x => x).ToList();
			dataObject.UserName = this.UserName;
			dataObject.AllowedEntityNames = this.AllowedEntityNames?.Where(x => x != null).Select(x => x).ToList();
			dataObject.EntityNameOfTableView = this.EntityNameOfTableView;
			dataObject.AllowedTableViewNames = this.AllowedTableViewNames?.Where(x => x != null).Select(x => x).ToList();
			dataObject.TableViewName = this.TableViewName;
			dataObject.UserMessage = this.UserMessage;
			dataObject.ColumnConfigurations = this.ColumnConfigurations?.Where(x => x.Loid.HasValue).Select(x => x.Loid.Value).ToList();
			dataObject.SelectedColumnConfiguration = this.SelectedColumnConfiguration?.Loid;
			return dataObject;
		}

		public void UpdateFromDataObject(DataObjects.AdministrationOfColumnConfiguration from)
		{
			this.StartBatchMode();
			try
			{
				// Loid, CreatedOn and UpdatedOn keep their current values when the incoming one is
				// null. Id and SortKey are not taken from the data object at all.
				this.Loid = from.Loid ?? this.Loid;
				this.CreatedOn = from.CreatedOn ?? this.CreatedOn;
				this.UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
				// References are resolved by Loid, so a null or unknown Loid sets null. The string
				// values likewise overwrite even with null.
				this.Owner = ObjectByLoid<User>(from.Owner);
				this.UserName = from.UserName;
				this.EntityNameOfTableView = from.EntityNameOfTableView;
				this.TableViewName = from.TableViewName;
				this.SelectedColumnConfiguration = ObjectByLoid<ColumnConfiguration>(from.SelectedColumnConfiguration);
			}
			finally
			{
				// The batch mode started above is stopped inside finally, so an exception in a
				// setter still leaves batch mode.
				this.StopBatchMode();
			}
		}

		public static DataObjects.AdministrationOfColumnConfiguration? Deserialize(string? json)
		{
			// Null or empty input returns null without logging.
			if (string.IsNullOrEmpty(json)) return null;

			try
			{
				using var document = JsonDocument.Parse(json);
				JsonElement root = document.RootElement;

				// The JSON key names differ from the property names for references: Owner is read
				// from "OwnerLoid" and the selection from "SelectedColumnConfigurationLoid". Id
				// and the computed lists are not read.
				return new DataObjects.AdministrationOfColumnConfiguration
				{
					Loid = root.GetGuidValue("Loid"),
					CreatedOn = root.GetInstantValue("CreatedOn"),
					UpdatedOn = root.GetInstantValue("UpdatedOn"),
					SortKey = root.GetIntegerValue("SortKey"),
					Owner = root.GetGuidValue("OwnerLoid"),
					UserName = root.GetStringValue("UserName"),
					EntityNameOfTableView = root.GetStringValue("EntityNameOfTableView"),
					TableViewName = root.GetStringValue("TableViewName"),
					SelectedColumnConfiguration = root.GetGuidValue("SelectedColumnConfigurationLoid"),
				};
			}
			catch(Exception e)
			{
				// Any parse or read failure is logged together with the full JSON text and turned
				// into null, so callers see no exception.
				Log.Error(e, MethodInfo.GetCurrentMethod()?.Fullname()+", json: "+json);
				return null;
			}
		}

		public override string EntityName => "administration of column configuration";
		public override string EntityTechnicalName => "AdministrationOfColumnConfiguration";
		public override bool IsModelData => false;

		/// <summary>
		/// Get the table columns as string with a prefix for each column name. 
		/// </summary>
		public static string GetColumnNamesAsString(string prefix)
		{
			// Every stored column is prefixed and bracketed. With prefix "x" the parts are x.[Id],
			// x.[Loid] and so on, and they are joined through ToCommaSeparatedString.
			return ColumnNames.Select(name => prefix + ".[" + name + "]").ToCommaSeparatedString();
		}

		public static AdministrationOfColumnConfiguration NewObject()
		{
			return Object.NewObject<AdministrationOfColumnConfiguration>();
		}
		/// <summary>
		/// Maps each object's string identity to its Id, optionally restricted to objects referencing the given target.
		/// </summary>
		/// <returns>A dictionary with key values as string, containing an object's string identity as key and the object's Id as assigned value. </returns>
		public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
		{
			// A target that is not an Object gives a null Id, and that null is then passed to the
			// value filter.
			int? inverseAttributeTargetId = (inverseAttributeTarget as Object)?.Id;
			// With no attribute name all objects are used, otherwise only those whose column holds
			// the target's Id. Objects without an Id are dropped, and the key is the object's text
			// followed by its technical Id.
			return (string.IsNullOrEmpty(inverseAttributeName) 
				? AllObjects() 
				: ObjectsByValue(inverseAttributeName, inverseAttributeTargetId))
				.Where(x => x.Id.HasValue)
				.ToDictionary(x => (string)$"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
		}

		public static IList<AdministrationOfColumnConfiguration> AllObjects(DatabaseSettings settings = null)
		{
			return AllObjects<AdministrationOfColumnConfiguration>(settings);
		}

		public static IList<AdministrationOfColumnConfiguration> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
		{
			// At most ten rows are returned, ordered by UpdatedOn and then Id, and the known-up-to
			// condition is added to narrow the query. Because the where clause starts with 1=1,
			// additionalConditions must begin with a connective such as "and".
			return ObjectsUsingSql<AdministrationOfColumnConfiguration>
			(
				$"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {AdministrationOfColumnConfiguration.TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc"
			);
		}

		public static AdministrationOfColumnConfiguration ObjectById(int? id, DatabaseSettings settings = null)
		{
			return ObjectById<AdministrationOfColumnConfiguration>(id, settings);
		}

		public static AdministrationOfColumnConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
		{
			return ObjectByLoid<AdministrationOfColumnConfiguration>(loid, settings);
		}

		public static AdministrationOfColumnConfiguration OwnObject()
		{
			return OwnObject<AdministrationOfColumnConfiguration>();
		}

		/// <summary>
		/// These overloads only fix the value type and pass the call on to the generic query for
		/// this type.
		/// </summary>
		public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(string columnName, bool? value)
		{
			return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
		}

		public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(string columnName, Guid? value)
		{
			return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
		}

		public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(string columnName, DateTime? value)
		{
			return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
		}

		public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(string columnName, int? value)
		{
			return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
		}

		public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(string columnName, decimal? value)
		{
			return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
		}

		public static IList<AdministrationOfColumnConfiguration> ObjectsByValue(string columnName, string value)
		{
			return ObjectsByValue<AdministrationOfColumnConfiguration>(columnName, value);
		}

		public static IList<AdministrationOfColumnConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
		{
			return ObjectsUsingSql<AdministrationOfColumnConfiguration>(sql, settings);
		}

		public static string BuildSelectStatementUsingLike(string columnName, object value)
		{
			// The value is cast with as, so a non-string value becomes a null like pattern.
			return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), new LikeCondition(columnName, value as string));
		}

		public static string BuildSelectStatement(string columnName, object value)
		{
			return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), new EqualCondition(new EqualColumn(columnName), value));
		}

		public static string BuildSelectStatement(SqlCondition condition)
		{
			return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition);
		}

		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition, orderByColumns);
		}
		public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
		{
			// A single order column is wrapped in a one-element array. A null column gives null
			// rather than an array holding null.
			return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
		{
			return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition, orderByColumns);
		}

		public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
		{
			return BuildSelectStatement(typeof(AdministrationOfColumnConfiguration), condition, orderByColumns, tableNameInSql);
		}
	}
}
