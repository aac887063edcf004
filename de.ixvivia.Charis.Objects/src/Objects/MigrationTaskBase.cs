/*
 * Loads, stores and converts records of the MigrationTask table, which is flagged as model data.
 * Four string properties (Name, TechnicalName, ClassName, Description) each live in a StringValue
 * holder created in the constructor. Every override below calls its base first and then handles
 * those four. The same four names are used as column names, XML element names, persistent-value
 * keys and JSON properties, so adding a property means extending each of those paths. Data moves
 * between database rows, XML, JSON and DataObjects.MigrationTask instances. Static members look up
 * rows by Loid, Id or column value and build select statements for this table.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.Json;
using System.Linq;
using System.Reflection;
using System.Xml;

using de.ixvivia.Charis.Conf;

using de.ixvivia.Charis.Objects.DataObjects;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects;

public abstract partial class MigrationTaskBase : de.ixvivia.Charis.Objects.Abstract.Object
{
    /// <summary>
    /// Holds the same text as the static TableName and EntityTechnicalName; the three are separate
    /// literals.
    /// </summary>
    public override string DbTableName => "MigrationTask";

    /// <summary>
    /// Returns the string representation for this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="string"/> that represents the current <see cref="object"/>.
    /// </returns>
    public override string ToString()
    {
        // A task with a null Name falls back to the base text. This string also prefixes the keys
        // built in KeyIdMap and is the progress message in DeepCopyFrom.
        if (this.Name != null)
        {
            return this.Name.ToString();
        }
        return base.ToString();
    }

    /// <summary>
    /// Returns the number of objects that are directly composed into this instance.
    /// The Composite Pattern is required here, since instances of several classes
    /// (i.e. descendants of <see cref="de.ixvivia.Charis.Objects.Abstract.Object"/>)
    /// bay be composed into one reference attribute _(see 
    /// https://de.wikipedia.org/wiki/Kompositum_(Entwurfsmuster) _)).
    /// Using this pattern they can be regarded as uniformed instances 
    /// _(see https://stackoverflow.com/a/11112152/2967701 _)).
    /// </summary>
    /// <returns>The number of objects that are composed into this instance.</returns>
    public int GetCompositionObjectsCount()
    {
        // Constant: a task counts as one object with nothing composed into it, consistent with the
        // empty CompositionPropertyNames.
        return 1;
    }

    /// <summary>
    /// Copies the base state first, then the four own strings. The source is typed as the derived
    /// MigrationTask, not as this base class.
    /// </summary>
    public virtual void DeepCopyFrom(MigrationTask source, ProgressObserver progressObserver = null)
    {
        // The progress message is taken from the source before anything is copied; a null source
        // gives a null message.
        progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

        base.DeepCopyFrom(source);
        // Quiet mode starts only after the base copy, so only the four assignments below run
        // quietly. The finally block ends quiet mode even if an assignment throws.
        StartQuietMode();
        try
        {
                // With a null source, each property is set to null rather than left unchanged.
                Name = source?.Name;
                TechnicalName = source?.TechnicalName;
                ClassName = source?.ClassName;
                Description = source?.Description;
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Executes the database command for loading an instance's complete object hierarchy.
    /// </summary>
    /// <remarks>
    /// In addition to the base-method this contains loading the instance's directly
    /// composed values, and those of the single-valued reference attributes.
    /// </remarks>
    public override void DeepLoad()
    {
        // The time is taken before the base load, so the logged duration includes it.
        DateTime startedAt = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();

        try
        {
            // ReSharper disable AssignmentIsFullyDiscarded
            if (Id == null) { doNothing(); }
            if (Loid == null) { doNothing(); }
            if (CreatedOn == null) { doNothing(); }
            if (UpdatedOn == null) { doNothing(); }
            if (SortKey == null) { doNothing(); }
            if (Name == null) { doNothing(); }
            if (TechnicalName == null) { doNothing(); }
            if (ClassName == null) { doNothing(); }
            if (Description == null) { doNothing(); }
            // ReSharper restore AssignmentIsFullyDiscarded
        }
        finally
        {
            StopQuietMode();

            // GetCurrentMethod yields the running method, so the log entry names DeepLoad. Because
            // this sits in finally, the duration is logged even when loading throws.
            if (MethodBase.GetCurrentMethod() is {} currentMethod)
            {
                Log.LogDuration(currentMethod, startedAt, this.ToString());
            }
        }
    }

    /// <summary>
    /// Creates the four holders before any property can be used. Every getter and setter
    /// dereferences its holder, so the holders must exist for the object's whole life. Each holder
    /// gets this instance as owner and its property name as a string.
    /// </summary>
    protected MigrationTaskBase()
    {
            v_Name = new StringValue(this, "Name", false);
            v_TechnicalName = new StringValue(this, "TechnicalName", false);
            v_ClassName = new StringValue(this, "ClassName", false);
            v_Description = new StringValue(this, "Description", false);

    }


        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            // Reads and writes go straight to the holder's _Value. Any change tracking happens
            // inside StringValue, not here.
            get => v_Name._Value;
            set
            {
                v_Name._Value = value;
            }
        }
        /// <summary>
        /// Exposes the holder itself to code that needs more than the raw string, such as
        /// IsAmended, Reinit and AssignValueQuietly in this class.
        /// </summary>
        public StringValue v_Name { get; }

        /// <summary>
        /// TechnicalName
        /// </summary>
        public string TechnicalName
        {
            get => v_TechnicalName._Value;
            set
            {
                v_TechnicalName._Value = value;
            }
        }
        public StringValue v_TechnicalName { get; }

        /// <summary>
        /// ClassName
        /// </summary>
        public string ClassName
        {
            get => v_ClassName._Value;
            set
            {
                v_ClassName._Value = value;
            }
        }
        public StringValue v_ClassName { get; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get => v_Description._Value;
            set
            {
                v_Description._Value = value;
            }
        }
        public StringValue v_Description { get; }

    /// <summary>
    /// Adds nothing to the base; there is no task-specific reaction to an amendment.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Checks the base state first, then each holder in turn, and returns true at the first amended
    /// one; later holders are not queried after that. The result is false only when the base and
    /// all four holders report no change.
    /// </summary>
    public override bool IsAmended()
    {
        // NOTE: This may seem a bit of overkill, but if just called
        // methods.IsAmended() in if-expression it wouldn't necessarily call
        // the methods to treat all included values, because the expression
        // might be optimized while evaluating.
        // https://stackoverflow.com/questions/1977023/what-does-the-operator-mean#comment2864190_1977023
        if (base.IsAmended()) return true;

        if (v_Name.IsAmended()) return true;
        if (v_TechnicalName.IsAmended()) return true;
        if (v_ClassName.IsAmended()) return true;
        if (v_Description.IsAmended()) return true;

        return false;
    }

    /// <summary>
    /// Resets the base values first, then each of the four holders.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();

        v_Name.Reinit();
        v_TechnicalName.Reinit();
        v_ClassName.Reinit();
        v_Description.Reinit();
    }

    /// <summary>
    /// Adds nothing to the base, because this class declares no transient values of its own.
    /// </summary>
    public override void ResetTransientValues()
    {
        base.ResetTransientValues();
    }

    /// <summary>
    /// Writes this instances single-value compositions in the database
    /// by creating INSERT or UPDATE commands and adding them to the database transaction.
    /// </summary>
    protected override void WriteSingleValueCompositions()
    {
        // Only the base compositions are written; this class composes nothing of its own.
        base.WriteSingleValueCompositions();

    }

    /// <summary>
    /// Deletes the database rows representing the compositions' objects
    /// that are composed into this instance in the database.
    /// Reference attributes composed into this instance remain untouched!
    /// </summary>
    protected override void DeleteCompositions()
    {
        // Only the base deletion runs, since CompositionPropertyNames is empty.
        base.DeleteCompositions();


    }

    protected override void RefreshDynamicValues()
    {
        // Adds nothing to the base; none of the four strings is computed dynamically.
        base.RefreshDynamicValues();

    }

    /// <summary>
    /// Applies a row's column values to the holders without the normal setter path.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);

            // Keys missing from the dictionary leave the current value untouched. For example, a
            // dictionary holding only Name and Description updates those two and keeps
            // TechnicalName and ClassName. A null dictionary fails at the first ContainsKey.
            if (value.ContainsKey("Name"))
            {
                v_Name.AssignValueQuietly(value["Name"], "Name");
            }

            if (value.ContainsKey("TechnicalName"))
            {
                v_TechnicalName.AssignValueQuietly(value["TechnicalName"], "TechnicalName");
            }

            if (value.ContainsKey("ClassName"))
            {
                v_ClassName.AssignValueQuietly(value["ClassName"], "ClassName");
            }

            if (value.ContainsKey("Description"))
            {
                v_Description.AssignValueQuietly(value["Description"], "Description");
            }

    }

    /// <summary>
    /// Appends one assignment per own column after the base entries, in the order Name,
    /// TechnicalName, ClassName, Description.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);

            AddUpdateAssignment(assignments, "Name");
            AddUpdateAssignment(assignments, "TechnicalName");
            AddUpdateAssignment(assignments, "ClassName");
            AddUpdateAssignment(assignments, "Description");


    }

    /// <summary>
    /// Uses the same four names in the same order as AddUpdateAssignments. The values are the
    /// current property values, which may be null.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);

            AddDbParameter(parameters, "Name", Name);
            AddDbParameter(parameters, "TechnicalName", TechnicalName);
            AddDbParameter(parameters, "ClassName", ClassName);
            AddDbParameter(parameters, "Description", Description);
    }

    /// <summary>
    /// Applies the base XML first, then this class's own child elements, all in quiet mode.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();

        try
        {
            // Only direct children are read, and element names not listed below are ignored. If an
            // element name repeats, the later one overwrites the earlier.
            foreach (XmlNode childNode in node.ChildNodes)
            {
                var value = childNode.InnerText;

                switch(childNode.Name)
                {
                    case "Loid":
                        // Empty text gives a null Loid. Text that is not a valid GUID makes the
                        // Guid constructor throw, and that exception leaves the method after
                        // finally ends quiet mode. A valid Loid is written to the database at
                        // once, inside the loop, before the remaining elements are applied.
                        Loid = !string.IsNullOrEmpty(value)
                            ? new Guid(value)
                            : null;

                        // Now store it permanently
                        UpdateObjectInDatabase();
                        // Stops the switch so the Loid element does not fall into the next case.
                        break;

                    case "Name":
                        // The element text is assigned as is, so an empty element yields an empty
                        // string, not null.
                        Name = value;
                        break;

                    case "TechnicalName":
                        TechnicalName = value;
                        break;

                    case "ClassName":
                        ClassName = value;
                        break;

                    case "Description":
                        Description = value;
                        break;

                    default:
                        break;
                }
            }

            // Runs once, after all child elements are applied and while quiet mode is still on.
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Writes the base content first, then the four elements under the same names UpdateFromXml
    /// reads, so the output can be read back.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);

        writer.WriteElement("Name", Name);
        writer.WriteElement("TechnicalName", TechnicalName);
        writer.WriteElement("ClassName", ClassName);
        writer.WriteElement("Description", Description);
    }

    /// <summary>
    /// Builds a transfer object holding the five base fields, plus each own property the given form
    /// view needs.
    /// </summary>
    public DataObjects.MigrationTask ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // Looked up in the model database on every call.
        var formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

        var dataObject = new DataObjects.MigrationTask()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey
        };

        // Without a form view, only the five base fields are filled.
        if (formView == null) return dataObject;

        // The attribute list belongs to the entity with this fixed Loid. If the list is null or
        // empty, the result keeps only the base fields.
        var attributes = EntityBase.ObjectByLoid(Guid.Parse("dc5c3b3c-962b-44c2-8c56-2e3433d9fd32"), DatabaseSettings.ModelDatabase)?.Attributes;
        if (attributes == null || !attributes.Any()) return dataObject;

                // Each property is matched to an attribute by a fixed Loid. When no attribute
                // matches, FirstOrDefault yields null, and that null is passed to NeedsDataFor.
                // For example, a view needing only Name and Description gets those two, while
                // TechnicalName and ClassName stay unset.
                if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("3fed9218-0e83-4d15-8222-4294697513b4")))))
                {
                    dataObject.Name = Name;
                }

                if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("f9b06d03-1009-4dd0-a98b-0d80c28b5d37")))))
                {
                    dataObject.TechnicalName = TechnicalName;
                }

                if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("14bf4bfe-3eb6-4281-bba5-8989a7476328")))))
                {
                    dataObject.ClassName = ClassName;
                }

                if (formView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("7189f912-12c5-44c0-a949-6999fa027f07")))))
                {
                    dataObject.Description = Description;
                }

        return dataObject;
    }

    /// <summary>
    /// Uses the same selection logic as the form-view variant, but asks a table view which
    /// attributes it needs.
    /// </summary>
    public DataObjects.MigrationTask ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        var tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

        var dataObject = new DataObjects.MigrationTask()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey
        };

        // Without a table view, only the five base fields are filled.
        if (tableView == null) return dataObject;

        var attributes = EntityBase.ObjectByLoid(Guid.Parse("dc5c3b3c-962b-44c2-8c56-2e3433d9fd32"), DatabaseSettings.ModelDatabase)?.Attributes;
        // A null or empty attribute list gives a result with only the base fields.
        if (attributes == null || !attributes.Any()) return dataObject;

                // A property is copied only when the table view reports it needs the attribute
                // with the matching fixed Loid.
                if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("3fed9218-0e83-4d15-8222-4294697513b4")))))
                {
                    dataObject.Name = Name;
                }

                if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("f9b06d03-1009-4dd0-a98b-0d80c28b5d37")))))
                {
                    dataObject.TechnicalName = TechnicalName;
                }

                if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("14bf4bfe-3eb6-4281-bba5-8989a7476328")))))
                {
                    dataObject.ClassName = ClassName;
                }

                if (tableView.NeedsDataFor(attributes.FirstOrDefault(x => Equals(x.Loid, Guid.Parse("7189f912-12c5-44c0-a949-6999fa027f07")))))
                {
                    dataObject.Description = Description;
                }

        return dataObject;
    }

    /// <summary>
    /// Fills the base fields and Name only, without consulting any view.
    /// </summary>
    public DataObjects.MigrationTask ToLightWeightDataObject()
    {
        return new DataObjects.MigrationTask()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,

            Name = Name
        };
    }

    /// <summary>
    /// Copies every base field and all four strings.
    /// </summary>
    public DataObjects.MigrationTask ToDataObject()
    {
        return new DataObjects.MigrationTask()
        {
            Id = this.Id,
            Loid = this.Loid,
            CreatedOn = this.CreatedOn,
            UpdatedOn = this.UpdatedOn,
            SortKey = this.SortKey,

            Name = Name,
            TechnicalName = TechnicalName,
            ClassName = ClassName,
            Description = Description
        };
    }

    /// <summary>
    /// Applies a transfer object's values to this instance. A null argument fails at the first
    /// read.
    /// </summary>
    public void UpdateFromDataObject(DataObjects.MigrationTask from)
    {
        // Batch mode covers all seven assignments and is ended in finally, even if one of them
        // throws.
        StartBatchMode();

        try
        {
            // A null Loid, CreatedOn or UpdatedOn keeps the current value. For example, if
            // from.Loid is null, this.Loid stays as it was. Id and SortKey are never taken from
            // the argument.
            Loid = from.Loid ?? this.Loid;
            CreatedOn = from.CreatedOn ?? this.CreatedOn;
            UpdatedOn = from.UpdatedOn ?? this.UpdatedOn;
            // Unlike the fields above, the strings are overwritten even when the incoming value is
            // null.
            Name = from.Name;
            TechnicalName = from.TechnicalName;
            ClassName = from.ClassName;
            Description = from.Description;
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Null or empty input returns null without logging anything.
    /// </summary>
    public static DataObjects.MigrationTask Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json)) return null;

        try
        {
            using var document = JsonDocument.Parse(json);

            var root = document.RootElement;
            // Id is not read; only Loid, the two timestamps, SortKey and the four strings are.
            return new DataObjects.MigrationTask()
            {
                Loid = root.GetGuidValue("Loid"),
                CreatedOn = root.GetInstantValue("CreatedOn"),
                UpdatedOn = root.GetInstantValue("UpdatedOn"),
                SortKey = root.GetIntegerValue("SortKey"),

                Name = root.GetStringValue("Name"),
                TechnicalName = root.GetStringValue("TechnicalName"),
                ClassName = root.GetStringValue("ClassName"),
                Description = root.GetStringValue("Description")
            };
        }
        catch (Exception exception)
        {
            // Any failure is logged together with the full JSON text and turns into null. Callers
            // cannot tell a parse failure from empty input.
            Log.Error(exception, $"{MethodBase.GetCurrentMethod()?.Fullname()}, json: {json}");
            return null;
        }
    }

    /// <summary>
    /// Each static task property runs a fresh ObjectByLoid lookup in the model database every time
    /// it is read; the property stores nothing itself.
    /// </summary>
    public static MigrationTask MakeEntityUserSubclass => ObjectByLoid(Guid.Parse("58cf528d-f8a0-4a95-9ce8-c0a62e503635"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AddPasswordAttributesToEntityUser => ObjectByLoid(Guid.Parse("d2d44fb9-0257-41a9-8248-685e43f934e3"), DatabaseSettings.ModelDatabase);

    public static MigrationTask MakeUserAttributesInherited => ObjectByLoid(Guid.Parse("e8fc43b1-0b6f-4823-a42d-22e8abbc34c9"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AddAttributeFullnameToEntityUser => ObjectByLoid(Guid.Parse("65f51f58-aa0a-4125-849a-0f75695dae94"), DatabaseSettings.ModelDatabase);

    public static MigrationTask MakeEntityPrivilegeSubclass => ObjectByLoid(Guid.Parse("eb2899e1-7fb2-49a1-a42e-761db442596d"), DatabaseSettings.ModelDatabase);

    public static MigrationTask MakePrivilegeAttributesInherited => ObjectByLoid(Guid.Parse("8792d84f-fafd-4c48-ae3e-8db93c4f368c"), DatabaseSettings.ModelDatabase);

    public static MigrationTask InitializeEnablingFlagsOfAttribute => ObjectByLoid(Guid.Parse("e65b07e1-a601-4d6e-a32f-99a42c5e9897"), DatabaseSettings.ModelDatabase);

    public static MigrationTask InitializeCanHaveSuggestedValues => ObjectByLoid(Guid.Parse("a28ea7bd-6d09-4dca-9053-c1ec3e64a6e7"), DatabaseSettings.ModelDatabase);

    public static MigrationTask InitializeColorAttributesForTableViews => ObjectByLoid(Guid.Parse("b120713e-7479-45d1-9748-adb2ba4cfbe8"), DatabaseSettings.ModelDatabase);

    public static MigrationTask DataMigrationTaskReferenceByLoid => ObjectByLoid(Guid.Parse("48dd41d7-20fd-45ce-844c-9e6ba6c74fcf"), DatabaseSettings.ModelDatabase);

    public static MigrationTask MakeDataMigrationTaskDescriptionMultiline => ObjectByLoid(Guid.Parse("b2889b34-6926-466e-8e1c-1e1579ea587d"), DatabaseSettings.ModelDatabase);

    public static MigrationTask InitializeEnablingFlags => ObjectByLoid(Guid.Parse("0ba487bb-0a3f-44e4-9f3c-dc148b591dcb"), DatabaseSettings.ModelDatabase);

    public static MigrationTask EnabledFontProperties => ObjectByLoid(Guid.Parse("95e0d689-13a1-415e-a1ea-e5c04ded54f0"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AlterBehaviorsDeletingModelData => ObjectByLoid(Guid.Parse("ba3d74b4-d544-4b17-aa05-5ff7b8bd81a1"), DatabaseSettings.ModelDatabase);

    public static MigrationTask UpdateMultiValuedInAttributes => ObjectByLoid(Guid.Parse("441466b9-c425-43e3-9838-0d24347e0860"), DatabaseSettings.ModelDatabase);

    public static MigrationTask ReplaceCoreEntities => ObjectByLoid(Guid.Parse("ddb52b13-5653-49b4-bdcc-836d88462995"), DatabaseSettings.ModelDatabase);

    public static MigrationTask UpdateDisplayValueForWidgetTypes => ObjectByLoid(Guid.Parse("f6398522-0ef6-44a1-a76e-47dd6e95400d"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AssignBehaviorsToEntities => ObjectByLoid(Guid.Parse("2ed0d74e-645c-411e-82c4-af6ff6fb8f26"), DatabaseSettings.ModelDatabase);

    public static MigrationTask CreateViewBehaviorsFromBehaviors => ObjectByLoid(Guid.Parse("8cfba011-10ba-4679-bd0c-d49f6e962063"), DatabaseSettings.ModelDatabase);

    public static MigrationTask UpdateViewBehaviors => ObjectByLoid(Guid.Parse("c0faeaf8-4c09-42d5-89d0-b59a862472df"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AssureEntityColumnConfiguration => ObjectByLoid(Guid.Parse("6fdcc271-f629-4e3f-bd2c-df3fca6e81f2"), DatabaseSettings.ModelDatabase);

    public static MigrationTask UpdatePrivilegeAdministrator => ObjectByLoid(Guid.Parse("837bc096-cddc-4c3f-8475-34f354595805"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AssureEntityColumnConfiguration2 => ObjectByLoid(Guid.Parse("e3b79bc6-49db-48e4-8590-00bfb804a07c"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AssureEntityColumnConfiguration3 => ObjectByLoid(Guid.Parse("0f7f4721-21b3-4a50-b12e-a8ed4213b33e"), DatabaseSettings.ModelDatabase);

    public static MigrationTask DeleteDuplicatePrivileges => ObjectByLoid(Guid.Parse("f7298483-b256-46f9-8fff-a688a5b15aeb"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AddHiddenColumnsToAllTableViews => ObjectByLoid(Guid.Parse("fd3cb21d-fb7d-445b-b2f1-acc3f0fea6cb"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AssignDefaultViewBehaviorFromDefaultBehavior => ObjectByLoid(Guid.Parse("7e990ee8-d669-4ab3-8ddd-6cbcf56f9608"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AssureAdministratorPrivilege => ObjectByLoid(Guid.Parse("9b4d4396-d145-4bcc-899b-825963f3b379"), DatabaseSettings.ModelDatabase);

    public static MigrationTask DeleteInvalidUserEntryPointPrivileges => ObjectByLoid(Guid.Parse("68dd66a0-d074-4e93-a0e6-5a5d676da2cb"), DatabaseSettings.ModelDatabase);

    public static MigrationTask InitializeFullnameOfFormViews => ObjectByLoid(Guid.Parse("dcfefad8-50ff-401f-9920-ef583987201b"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AssureWidgetType => ObjectByLoid(Guid.Parse("26dfb3e4-a961-45ed-900e-286647de68e0"), DatabaseSettings.ModelDatabase);

    public static MigrationTask UpdateIsFontNameEnabledAndIsFontSizeEnabled => ObjectByLoid(Guid.Parse("32f369d4-c91f-41c0-911c-ebc82ef37c5a"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AddPropertyPrivilegeRefToUserPrivilege => ObjectByLoid(Guid.Parse("5914592a-12b6-4a23-9a2a-293e8006e060"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AssignPrivilegeRefUsingPrivilege => ObjectByLoid(Guid.Parse("acc6586e-52cc-48e6-9bf1-99e9bd466eae"), DatabaseSettings.ModelDatabase);

    public static MigrationTask ChangeTargetAttributeInFormViewWidgetPrivileges => ObjectByLoid(Guid.Parse("618a5ea6-9c07-4611-807c-c56046f76bec"), DatabaseSettings.ModelDatabase);

    public static MigrationTask UserEntryPointsAssignPrivilegeRefUsingPrivilege => ObjectByLoid(Guid.Parse("24b7c5d0-a099-4617-9e5b-b0f29e1357fb"), DatabaseSettings.ModelDatabase);

    public static MigrationTask AssignDefaultLanguageGerman => ObjectByLoid(Guid.Parse("5989d50e-612e-4126-b188-2188d8739b9a"), DatabaseSettings.ModelDatabase);

    public static MigrationTask MigrateToBehaviorsBasedOnFocusedRow => ObjectByLoid(Guid.Parse("72885afb-329a-4397-8ae9-8e73282c3c03"), DatabaseSettings.ModelDatabase);

    public static MigrationTask MigrateToBehaviorsBasedOnFocusedRow2 => ObjectByLoid(Guid.Parse("db444d7d-4953-477c-b152-f1daf02c8b9b"), DatabaseSettings.ModelDatabase);

    public static MigrationTask IntroduceAutomaticallyGenerateImplementation => ObjectByLoid(Guid.Parse("7c2b0659-0288-428e-8416-9a5ae7383f99"), DatabaseSettings.ModelDatabase);

    public static MigrationTask DeleteUnusedBehaviors => ObjectByLoid(Guid.Parse("558b0a89-7fe3-4215-8ebc-e4457d51e9e6"), DatabaseSettings.ModelDatabase);

    public static MigrationTask SetAttributesToInherited => ObjectByLoid(Guid.Parse("1ff4b4dc-ff1b-47f9-98ff-befe1ea65567"), DatabaseSettings.ModelDatabase);

    public static MigrationTask CodeGeneratorSettingsSelectApplicationTypes => ObjectByLoid(Guid.Parse("b928c08e-66fd-488e-95c6-bdbae9f2c88d"), DatabaseSettings.ModelDatabase);

    public static MigrationTask CorrectTyposInModel => ObjectByLoid(Guid.Parse("9cfe6672-5d99-45c6-bc19-c4cf9ee80c02"), DatabaseSettings.ModelDatabase);

    public static MigrationTask ColumnConfigurationMakeUserLoidAReference => ObjectByLoid(Guid.Parse("cdfb2d68-01a5-4ff0-adbb-de5d9d2838f4"), DatabaseSettings.ModelDatabase);

    public static MigrationTask PrivilegeEnableReferenceByLOID => ObjectByLoid(Guid.Parse("ddff6f2d-9b62-4d6a-90ae-1b26d356d32a"), DatabaseSettings.ModelDatabase);

    public static MigrationTask DataMigrationTaskExecutionAddMessage => ObjectByLoid(Guid.Parse("88b36fa4-49b7-48da-be6a-748a250493b5"), DatabaseSettings.ModelDatabase);


    /// <summary>
    /// Display name of the entity, distinct from the technical name below.
    /// </summary>
    public override string EntityName => "migration task";

    public override string EntityTechnicalName => "MigrationTask";

    /// <summary>
    /// Marks these rows as model data, matching the ModelDatabase lookups used throughout.
    /// </summary>
    public override bool IsModelData => true;
    public static readonly string TableName = "MigrationTask";

    /// <summary>
    /// Currently lists the same columns as AllColumnNames. Only this array feeds
    /// GetColumnNamesAsString.
    /// </summary>
    public static readonly string[] ColumnNames =
    [
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Name",
        "TechnicalName",
        "ClassName",
        "Description",
    ];

    public static readonly string[] AllColumnNames =
    [
        "Id",
        "Loid",
        "CreatedOn",
        "UpdatedOn",
        "SortKey",
        "Name",
        "TechnicalName",
        "ClassName",
        "Description"
    ];

    /// <summary>
    /// Empty: this entity composes no other objects.
    /// </summary>
    public static readonly string[] CompositionPropertyNames = [
    ];

    /// <summary>
    /// Name is the identifying attribute, the same property ToString returns.
    /// </summary>
    public static readonly string IdentifyingAttributeName = "Name";

    /// <summary>
    /// Qualifies each column with the prefix and joins them. For example, prefix x gives x.[Id],
    /// x.[Loid] and so on through x.[Description].
    /// </summary>
    public static string GetColumnNamesAsString(string prefix) => ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();

    /// <summary>
    /// Hides the base NewObject so callers get a typed MigrationTask from the generic factory.
    /// </summary>
    public static new MigrationTask NewObject()
    {
        return de.ixvivia.Charis.Objects.Abstract.Object.NewObject<MigrationTask>();
    }

    /// <summary>
    /// Maps a display key to each object's Id, optionally filtered by one column value.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        // The filter Id is null when the target is null or not a framework object.
        var id = (inverseAttributeTarget as de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
        // An empty attribute name returns all objects; otherwise, rows whose column equals the
        // target's Id are used. Objects without an Id are skipped. Keys combine ToString and the
        // technical Id text, and two objects producing the same key make ToDictionary throw.
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id))
            .Where(x => x.Id != null)
            .ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => x.Id.GetValueOrDefault());
    }
    
    public static IList<MigrationTask> AllObjects(DatabaseSettings settings = null) => AllObjects<MigrationTask>(settings);

    /// <summary>
    /// Returns at most ten rows ordered by UpdatedOn, then Id, ascending, so a caller can page by
    /// passing the last seen UpdatedOn and Id. The join and condition strings are inserted into the
    /// SQL text as given. Because of the 1=1, each additional condition must begin with a
    /// connective such as and.
    /// </summary>
    public static IList<MigrationTask> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId) => ObjectsUsingSql<MigrationTask>(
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
    x.Id asc");

    /// <summary>
    /// The wrappers from here on fix MigrationTask as the type argument of the generic base
    /// lookups.
    /// </summary>
    public static MigrationTask ObjectById(int? id, DatabaseSettings settings = null) => ObjectById<MigrationTask>(id, settings);

    public static MigrationTask ObjectByLoid(Guid? loid, DatabaseSettings settings = null) => ObjectByLoid<MigrationTask>(loid, settings);

    public static MigrationTask OwnObject() => OwnObject<MigrationTask>();

    /// <summary>
    /// Each overload hides a base member and forwards by the value's type, so the argument's static
    /// type chooses the generic overload.
    /// </summary>
    public new static IList<MigrationTask> ObjectsByValue(string columnName, bool? value) => ObjectsByValue<MigrationTask>(columnName, value);

    public new static IList<MigrationTask> ObjectsByValue(string columnName, Guid? value) => ObjectsByValue<MigrationTask>(columnName, value);

    public new static IList<MigrationTask> ObjectsByValue(string columnName, DateTime? value) => ObjectsByValue<MigrationTask>(columnName, value);

    public new static IList<MigrationTask> ObjectsByValue(string columnName, int? value) => ObjectsByValue<MigrationTask>(columnName, value);

    public new static IList<MigrationTask> ObjectsByValue(string columnName, decimal? value) => ObjectsByValue<MigrationTask>(columnName, value);

    public new static IList<MigrationTask> ObjectsByValue(string columnName, string value) => ObjectsByValue<MigrationTask>(columnName, value);

    /// <summary>
    /// Passes the SQL through unchanged; the select list must produce columns that fit
    /// MigrationTask.
    /// </summary>
    public static IList<MigrationTask> ObjectsUsingSql(string sql, DatabaseSettings settings = null) => ObjectsUsingSql<MigrationTask>(sql, settings);

    /// <summary>
    /// A value that is not a string becomes null in the LIKE condition.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value) => BuildSelectStatement(typeof(MigrationTask), new LikeCondition(columnName, value as string));

    /// <summary>
    /// Builds an equality condition on the named column.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value) => BuildSelectStatement(typeof(MigrationTask), new EqualCondition(new EqualColumn(columnName), value));

    public static string BuildSelectStatement(SqlCondition condition) => BuildSelectStatement(typeof(MigrationTask), condition, (OrderByColumn)null);

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns) => BuildSelectStatement(typeof(MigrationTask), condition, orderByColumns, (string)null);

    /// <summary>
    /// A single order column is wrapped in an array, and null stays null, before delegating to the
    /// list overload.
    /// </summary>
    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name) => BuildSelectStatement(typeof(MigrationTask), condition, orderByColumns == null ? null : new[] { orderByColumns }, name);

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns) => BuildSelectStatement(typeof(MigrationTask), condition, orderByColumns, (string)null);

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql) => BuildSelectStatement(typeof(MigrationTask), condition, orderByColumns, tableNameInSql);

}
