/*
 * Represents one persisted column-configuration record and moves its values between the database,
 * XML, JSON and a separate data-object type. The constructor wraps each of the seven fields in a
 * typed value object, and every property reads and writes through its wrapper, so change tracking,
 * reinitialisation and loading all work on those wrappers. Row loading goes through
 * UpdateObjectFromPersistentValues, while updates are written from the matching column assignments
 * and parameters. Imports wrap their assignments in quiet or batch mode so the base class can hold
 * back per-field reactions until the whole object is set. The static members forward to the base
 * class's generic query helpers with this type filled in.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Xml;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Objects.SqlHelper;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Tools;
using Attribute = de.ixvivia.Charis.Objects.Objects.Attribute;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using DataObject = de.ixvivia.Share.Objects.DataObjects.ColumnConfiguration;

namespace de.ixvivia.Share.Objects.Objects;

/// <summary>
/// Abstract base for the column-configuration entity, holding the seven own fields on top of the
/// Id, Loid, CreatedOn, UpdatedOn and SortKey it inherits.
/// </summary>
public abstract class ColumnConfigurationBase : Object
{
    public override string DbTableName => "ColumnConfiguration";

    /// <summary>
    /// Returns the constant 1 without looking at any data.
    /// </summary>
    public int GetCompositionObjectsCount()
    {
        return 1;
    }

    /// <summary>
    /// Copies the base state first and then the seven own values from source. When source is null,
    /// each own value is set to null because every read uses the null-conditional operator.
    /// </summary>
    public virtual void DeepCopyFrom(ColumnConfiguration source, ProgressObserver progressObserver = null)
    {
        if (progressObserver != null)
        {
            // With a null source the message passed on is null, because ToString is reached
            // through the null-conditional operator.
            progressObserver.IncrementCountAndUpdateMessage(source?.ToString());
        }

        // The base copy runs before quiet mode starts, so only the own-field assignments below
        // happen in quiet mode.
        base.DeepCopyFrom((global::de.ixvivia.Charis.Objects.Abstract.Object)(object)source);
        // Quiet mode is opened right before the try block so that the finally block always closes
        // it, even when an assignment throws.
        StartQuietMode();
        try
        {
            // UserLoid takes the referenced User object itself, not its Loid.
            UserLoid = source?.UserLoid;
            TableLoid = source?.TableLoid;
            Fieldname = source?.Fieldname;
            Width = source?.Width;
            UserName = source?.UserName;
            EntityNameOfTableView = source?.EntityNameOfTableView;
            TableViewName = source?.TableViewName;
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Runs the base deep load, then checks each field inside quiet mode, and finally logs how long
    /// the whole call took, measured from the time taken before the base call.
    /// </summary>
    public override void DeepLoad()
    {
        // Taken before base.DeepLoad so that the logged duration includes the base work.
        DateTime now = DateTime.Now;
        base.DeepLoad();
        StartQuietMode();
        try
        {
            if (!base.Id.HasValue)
            {
                doNothing();
            }

            if (!base.Loid.HasValue)
            {
                doNothing();
            }

            if (!base.CreatedOn.HasValue)
            {
                doNothing();
            }

            if (!base.UpdatedOn.HasValue)
            {
                doNothing();
            }

            if (!base.SortKey.HasValue)
            {
                doNothing();
            }

            if (UserLoid == null)
            {
                doNothing();
            }

            if (!TableLoid.HasValue)
            {
                doNothing();
            }

            if (Fieldname == null)
            {
                doNothing();
            }

            if (!Width.HasValue)
            {
                doNothing();
            }

            if (UserName == null)
            {
                doNothing();
            }

            if (EntityNameOfTableView == null)
            {
                doNothing();
            }

            if (TableViewName == null)
            {
                doNothing();
            }
        }
        finally
        {
            StopQuietMode();
            // The duration is logged in the finally block, so it is also logged when the body
            // throws, and only when the current method can be resolved.
            System.Reflection.MethodBase methodBase = System.Reflection.MethodInfo.GetCurrentMethod();
            if (methodBase != null)
            {
                Log.LogDuration(methodBase, now, ToString());
            }
        }
    }

    /// <summary>
    /// Builds one wrapper per field, each bound to this object and to the name used as its column,
    /// XML element and persistent-dictionary key. No field is mandatory. The wrappers are created
    /// in the constructor because every property below reads them without a null check.
    /// </summary>
    protected ColumnConfigurationBase()
    {
        v_UserLoid = new ReferenceByLoidValue<User>(this, "UserLoid", isMandatory: false);
        v_TableLoid = new GuidValue(this, "TableLoid", isMandatory: false);
        v_Fieldname = new StringValue(this, "Fieldname", isMandatory: false);
        v_Width = new IntegerValue(this, "Width", isMandatory: false);
        v_UserName = new StringValue(this, "UserName", isMandatory: false);
        v_EntityNameOfTableView = new StringValue(this, "EntityNameOfTableView", isMandatory: false);
        v_TableViewName = new StringValue(this, "TableViewName", isMandatory: false);
    }

    /// <summary>
    /// Holds the referenced User object. When it is stored or sent as a parameter, only the user's
    /// Loid is used.
    /// </summary>
    public User UserLoid
    {
        get
        {
            return v_UserLoid._Value;
        }
        set
        {
            // Assigns only when the new user differs by object.Equals, so setting the same
            // reference again leaves the wrapper untouched. The other setters below assign without
            // this comparison.
            if (!object.Equals(v_UserLoid._Value, value))
            {
                v_UserLoid._Value = value;
            }
        }
    }

    /// <summary>
    /// Exposes the wrapper so that persistence code can reach its Loid, its change state and its
    /// quiet assignment.
    /// </summary>
    public ReferenceByLoidValue<User> v_UserLoid { get; }

    /// <summary>
    /// Setting the property forwards the value straight to the wrapper, and null clears it.
    /// </summary>
    public Guid? TableLoid
    {
        get
        {
            return v_TableLoid._Value;
        }
        set
        {
            v_TableLoid._Value = value;
        }
    }

    public GuidValue v_TableLoid { get; }

    public string Fieldname
    {
        get
        {
            return v_Fieldname._Value;
        }
        set
        {
            v_Fieldname._Value = value;
        }
    }

    public StringValue v_Fieldname { get; }

    /// <summary>
    /// Nullable, so a missing width stays null instead of becoming 0.
    /// </summary>
    public int? Width
    {
        get
        {
            return v_Width._Value;
        }
        set
        {
            v_Width._Value = value;
        }
    }

    public IntegerValue v_Width { get; }

    public string UserName
    {
        get
        {
            return v_UserName._Value;
        }
        set
        {
            v_UserName._Value = value;
        }
    }

    public StringValue v_UserName { get; }

    public string EntityNameOfTableView
    {
        get
        {
            return v_EntityNameOfTableView._Value;
        }
        set
        {
            v_EntityNameOfTableView._Value = value;
        }
    }

    public StringValue v_EntityNameOfTableView { get; }

    public string TableViewName
    {
        get
        {
            return v_TableViewName._Value;
        }
        set
        {
            v_TableViewName._Value = value;
        }
    }

    public StringValue v_TableViewName { get; }

    /// <summary>
    /// Adds nothing to the base behaviour.
    /// </summary>
    public override void OnAmended()
    {
        base.OnAmended();
    }

    /// <summary>
    /// Reports a change when the base state or any one of the seven wrappers is amended, and stops
    /// at the first one found. A new field needs its own check here, or its edits go unseen.
    /// </summary>
    public override bool IsAmended()
    {
        if (base.IsAmended())
        {
            return true;
        }

        if (((Value)(object)v_UserLoid).IsAmended())
        {
            return true;
        }

        if (((Value)(object)v_TableLoid).IsAmended())
        {
            return true;
        }

        if (((Value)(object)v_Fieldname).IsAmended())
        {
            return true;
        }

        if (((Value)(object)v_Width).IsAmended())
        {
            return true;
        }

        if (((Value)(object)v_UserName).IsAmended())
        {
            return true;
        }

        if (((Value)(object)v_EntityNameOfTableView).IsAmended())
        {
            return true;
        }

        if (((Value)(object)v_TableViewName).IsAmended())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Reinitialises the base values and then each of the seven wrappers. Every field added to the
    /// constructor must also be added here.
    /// </summary>
    public override void ReinitValues()
    {
        base.ReinitValues();
        ((Value)(object)v_UserLoid).Reinit();
        ((Value)(object)v_TableLoid).Reinit();
        ((Value)(object)v_Fieldname).Reinit();
        ((Value)(object)v_Width).Reinit();
        ((Value)(object)v_UserName).Reinit();
        ((Value)(object)v_EntityNameOfTableView).Reinit();
        ((Value)(object)v_TableViewName).Reinit();
    }

    /// <summary>
    /// Defers to the base, because this type has no transient values, no single-value compositions,
    /// no compositions to delete and no dynamic values of its own.
    /// </summary>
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
    /// Applies a loaded row, given as a column-to-value dictionary, after the base has taken its
    /// own columns. A key that is missing leaves that field unchanged rather than clearing it. Each
    /// assignment is quiet, so loading does not look like a user edit.
    /// </summary>
    protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
    {
        base.UpdateObjectFromPersistentValues(value);
        if (value.ContainsKey("UserLoid"))
        {
            v_UserLoid.AssignValueQuietly(value["UserLoid"], "UserLoid");
        }

        if (value.ContainsKey("TableLoid"))
        {
            v_TableLoid.AssignValueQuietly(value["TableLoid"], "TableLoid");
        }

        if (value.ContainsKey("Fieldname"))
        {
            v_Fieldname.AssignValueQuietly(value["Fieldname"], "Fieldname");
        }

        if (value.ContainsKey("Width"))
        {
            v_Width.AssignValueQuietly(value["Width"], "Width");
        }

        if (value.ContainsKey("UserName"))
        {
            v_UserName.AssignValueQuietly(value["UserName"], "UserName");
        }

        if (value.ContainsKey("EntityNameOfTableView"))
        {
            v_EntityNameOfTableView.AssignValueQuietly(value["EntityNameOfTableView"], "EntityNameOfTableView");
        }

        if (value.ContainsKey("TableViewName"))
        {
            v_TableViewName.AssignValueQuietly(value["TableViewName"], "TableViewName");
        }
    }

    /// <summary>
    /// Lists the seven own columns for the SQL update. The names must match those used in
    /// AddUpdateCommandParameters, or the statement and its parameters fall out of step.
    /// </summary>
    protected override void AddUpdateAssignments(List<string> assignments)
    {
        base.AddUpdateAssignments(assignments);
        AddUpdateAssignment(assignments, "UserLoid");
        AddUpdateAssignment(assignments, "TableLoid");
        AddUpdateAssignment(assignments, "Fieldname");
        AddUpdateAssignment(assignments, "Width");
        AddUpdateAssignment(assignments, "UserName");
        AddUpdateAssignment(assignments, "EntityNameOfTableView");
        AddUpdateAssignment(assignments, "TableViewName");
    }

    /// <summary>
    /// Supplies one parameter for each column named in AddUpdateAssignments, under the same names.
    /// </summary>
    protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
    {
        base.AddUpdateCommandParameters(parameters);
        // The user reference is stored by its Loid, taken from the wrapper, rather than by the
        // User object.
        AddDbParameter(parameters, "UserLoid", v_UserLoid.Loid);
        AddDbParameter(parameters, "TableLoid", TableLoid);
        AddDbParameter(parameters, "Fieldname", Fieldname);
        AddDbParameter(parameters, "Width", Width);
        AddDbParameter(parameters, "UserName", UserName);
        AddDbParameter(parameters, "EntityNameOfTableView", EntityNameOfTableView);
        AddDbParameter(parameters, "TableViewName", TableViewName);
    }

    /// <summary>
    /// Reads child elements by name after the base has processed the node, all inside quiet mode.
    /// Unknown element names are ignored, and a field with no element keeps its current value.
    /// </summary>
    public override void UpdateFromXml(XmlNode node)
    {
        base.UpdateFromXml(node);
        StartQuietMode();
        try
        {
            foreach (XmlNode childNode in node.ChildNodes)
            {
                // The element's text carries the scalar values, while references carry their key
                // in a Loid attribute instead.
                string text = childNode.InnerText;
                // A child with no attributes, or with no Loid attribute, yields null here.
                string text2 = childNode.Attributes?["Loid"]?.Value;
                switch (childNode.Name)
                {
                    case "Loid":
                        Guid? loid;
                        // Empty text sets the Loid to null. Text that is not a valid GUID makes
                        // new Guid throw FormatException, which leaves the rest of the node
                        // unread.
                        if (!string.IsNullOrEmpty(text))
                        {
                            loid = new Guid(text);
                        }
                        else
                        {
                            Guid? guid = null;
                            loid = guid;
                        }

                        base.Loid = loid;
                        // Runs as soon as the Loid element is read, so the effect depends on where
                        // that element sits among its siblings.
                        UpdateObjectInDatabase();
                        break;
                    case "UserLoid":
                        // Looks the user up by its Loid attribute. An empty attribute clears the
                        // reference, and a malformed one makes Guid.Parse throw.
                        UserLoid = (string.IsNullOrEmpty(text2) ? null : Object.ObjectByValue<User>("Loid", Guid.Parse(text2), null));
                        break;
                    case "TableLoid":
                        Guid? guid2;
                        if (!string.IsNullOrEmpty(text))
                        {
                            guid2 = new Guid(text);
                        }
                        else
                        {
                            Guid? guid = null;
                            guid2 = guid;
                        }

                        TableLoid = guid2;
                        break;
                    case "Fieldname":
                        Fieldname = text;
                        break;
                    case "Width":
                        int? width;
                        if (!string.IsNullOrEmpty(text))
                        {
                            // Parsed with the invariant culture, so "120" gives 120. Text such as
                            // "12,5" or "abc" throws FormatException, and empty text gives null.
                            width = int.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            int? num = null;
                            width = num;
                        }

                        Width = width;
                        break;
                    case "UserName":
                        UserName = text;
                        break;
                    case "EntityNameOfTableView":
                        EntityNameOfTableView = text;
                        break;
                    case "TableViewName":
                        TableViewName = text;
                        break;
                }
            }

            // Called once, after every child element has been applied, and still inside quiet
            // mode.
            ExecuteSubsequentTasks();
        }
        finally
        {
            StopQuietMode();
        }
    }

    /// <summary>
    /// Writes the seven own elements after the base ones, using the same names UpdateFromXml
    /// expects, so written output can be read back in.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {
        base.WriteXml(writer);
        writer.WriteElement("UserLoid", UserLoid);
        writer.WriteElement("TableLoid", TableLoid);
        writer.WriteElement("Fieldname", Fieldname);
        writer.WriteElement("Width", Width);
        writer.WriteElement("UserName", UserName);
        writer.WriteElement("EntityNameOfTableView", EntityNameOfTableView);
        writer.WriteElement("TableViewName", TableViewName);
    }

    /// <summary>
    /// Builds a data object that always carries the five base fields and copies each own field only
    /// when the given form view needs data for the matching attribute. Each attribute is found by a
    /// fixed Loid in the attribute list of an entity that is also found by a fixed Loid.
    /// </summary>
    public DataObject ToLightWeightDataObjectForFormView(Guid formViewLoid)
    {
        // The form view is read from the model database, not from the database that holds this
        // record.
        global::de.ixvivia.Charis.Objects.Objects.FormView formView = FormViewBase.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);
        DataObject dataObject = new DataObject
        {
            Id = base.Id,
            Loid = base.Loid,
            CreatedOn = base.CreatedOn,
            UpdatedOn = base.UpdatedOn,
            SortKey = base.SortKey
        };
        // With an unknown form view, only the base fields are returned and the own fields stay
        // unset.
        if (formView == null)
        {
            return dataObject;
        }

        IList<global::de.ixvivia.Charis.Objects.Objects.Attribute> attributes = EntityBase.ObjectByLoid(new Guid("47620271-5a86-4d9d-8bcc-f00b6e5fb263"), DatabaseSettings.ModelDatabase)?.Attributes;
        Attribute attribute;
        // If the entity is missing or has no attributes, only the base fields are filled in.
        if (attributes == null || !attributes.Any())
        {
            return dataObject;
        }

        // Each of the seven blocks repeats this pattern: find the attribute by its Loid, ask the
        // view whether it needs it, and copy one field if so.
        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("c81ec603-7ad2-4f83-b75e-7b563035ede0")));
        if (formView.NeedsDataFor(attribute))
        {
            // Only the user's Loid is copied, and it is null when no user is set.
            dataObject.UserLoid = ((Object)(object)UserLoid)?.Loid;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("0f67ff51-41d2-4cc0-9888-e9bfb5602244")));
        if (formView.NeedsDataFor(attribute))
        {
            dataObject.TableLoid = TableLoid;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("aba98dbf-c1ae-49a6-a9ea-edd9fe45403e")));
        if (formView.NeedsDataFor(attribute))
        {
            dataObject.Fieldname = Fieldname;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("c809b932-d1e1-46ec-ac22-5ed1130b1b29")));
        if (formView.NeedsDataFor(attribute))
        {
            dataObject.Width = Width;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("4c735cab-2ead-439a-b978-5e9216607e87")));
        if (formView.NeedsDataFor(attribute))
        {
            dataObject.UserName = UserName;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("ddb7ea5d-8c2c-4d96-9689-c0f4b7aa42a3")));
        if (formView.NeedsDataFor(attribute))
        {
            dataObject.EntityNameOfTableView = EntityNameOfTableView;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("9324e9b5-9b78-4f7e-a276-4ac852749d3f")));
        if (formView.NeedsDataFor(attribute))
        {
            dataObject.TableViewName = TableViewName;
        }

        return dataObject;
    }

    /// <summary>
    /// Works like ToLightWeightDataObjectForFormView, but asks a table view loaded from the model
    /// database which attributes it needs.
    /// </summary>
    public DataObject ToLightWeightDataObjectForTableView(Guid tableViewLoid)
    {
        TableView tableView = TableViewBase.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);
        DataObject dataObject = new DataObject
        {
            Id = base.Id,
            Loid = base.Loid,
            CreatedOn = base.CreatedOn,
            UpdatedOn = base.UpdatedOn,
            SortKey = base.SortKey
        };
        // With an unknown table view, only the base fields are returned.
        if (tableView == null)
        {
            return dataObject;
        }

        IList<global::de.ixvivia.Charis.Objects.Objects.Attribute> attributes = EntityBase.ObjectByLoid(new Guid("47620271-5a86-4d9d-8bcc-f00b6e5fb263"), DatabaseSettings.ModelDatabase)?.Attributes;
        Attribute attribute;
        if (attributes == null || !attributes.Any())
        {
            return dataObject;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("c81ec603-7ad2-4f83-b75e-7b563035ede0")));
        if (tableView.NeedsDataFor(attribute))
        {
            dataObject.UserLoid = ((Object)(object)UserLoid)?.Loid;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("0f67ff51-41d2-4cc0-9888-e9bfb5602244")));
        if (tableView.NeedsDataFor(attribute))
        {
            dataObject.TableLoid = TableLoid;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("aba98dbf-c1ae-49a6-a9ea-edd9fe45403e")));
        if (tableView.NeedsDataFor(attribute))
        {
            dataObject.Fieldname = Fieldname;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("c809b932-d1e1-46ec-ac22-5ed1130b1b29")));
        if (tableView.NeedsDataFor(attribute))
        {
            dataObject.Width = Width;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("4c735cab-2ead-439a-b978-5e9216607e87")));
        if (tableView.NeedsDataFor(attribute))
        {
            dataObject.UserName = UserName;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("ddb7ea5d-8c2c-4d96-9689-c0f4b7aa42a3")));
        if (tableView.NeedsDataFor(attribute))
        {
            dataObject.EntityNameOfTableView = EntityNameOfTableView;
        }

        attribute = attributes.FirstOrDefault((Attribute x) => object.Equals(((Object)(object)x).Loid, new Guid("9324e9b5-9b78-4f7e-a276-4ac852749d3f")));
        if (tableView.NeedsDataFor(attribute))
        {
            dataObject.TableViewName = TableViewName;
        }

        return dataObject;
    }

    /// <summary>
    /// Carries only the five base fields and leaves every own field unset.
    /// </summary>
    public DataObject ToLightWeightDataObject()
    {
        return new DataObject
        {
            Id = base.Id,
            Loid = base.Loid,
            CreatedOn = base.CreatedOn,
            UpdatedOn = base.UpdatedOn,
            SortKey = base.SortKey
        };
    }

    /// <summary>
    /// Full copy of the base and own fields. The user is reduced to its Loid, or null when none is
    /// set.
    /// </summary>
    public DataObject ToDataObject()
    {
        return new DataObject
        {
            Id = base.Id,
            Loid = base.Loid,
            CreatedOn = base.CreatedOn,
            UpdatedOn = base.UpdatedOn,
            SortKey = base.SortKey,
            UserLoid = ((Object)(object)UserLoid)?.Loid,
            TableLoid = TableLoid,
            Fieldname = Fieldname,
            Width = Width,
            UserName = UserName,
            EntityNameOfTableView = EntityNameOfTableView,
            TableViewName = TableViewName
        };
    }

    /// <summary>
    /// Applies a data object in batch mode, which ends in the finally block even when a lookup
    /// throws. Id and SortKey are not taken over.
    /// </summary>
    public void UpdateFromDataObject(DataObject from)
    {
        StartBatchMode();
        try
        {
            // For Loid, CreatedOn and UpdatedOn, a null in from keeps the current value. The own
            // fields below are overwritten even with null.
            base.Loid = from.Loid ?? base.Loid;
            base.CreatedOn = from.CreatedOn ?? base.CreatedOn;
            base.UpdatedOn = from.UpdatedOn ?? base.UpdatedOn;
            // Resolves the Loid back to a User object, so a Loid with no matching user leaves the
            // reference set to whatever the lookup returns.
            UserLoid = ObjectByLoid<User>(from.UserLoid);
            TableLoid = from.TableLoid;
            Fieldname = from.Fieldname;
            Width = from.Width;
            UserName = from.UserName;
            EntityNameOfTableView = from.EntityNameOfTableView;
            TableViewName = from.TableViewName;
        }
        finally
        {
            StopBatchMode();
        }
    }

    /// <summary>
    /// Turns JSON into a data object. Null or empty input, and any exception while parsing or
    /// reading, give null. Id is never read from the JSON.
    /// </summary>
    public static DataObject Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }

        try
        {
            using JsonDocument jsonDocument = JsonDocument.Parse(json);
            // The user reference is read from the key "UserLoidLoid". Every other value is read
            // under its own field name.
            return new DataObject
            {
                Loid = JsonExtension.GetGuidValue(jsonDocument.RootElement, "Loid"),
                CreatedOn = JsonExtension.GetInstantValue(jsonDocument.RootElement, "CreatedOn"),
                UpdatedOn = JsonExtension.GetInstantValue(jsonDocument.RootElement, "UpdatedOn"),
                SortKey = JsonExtension.GetIntegerValue(jsonDocument.RootElement, "SortKey"),
                UserLoid = JsonExtension.GetGuidValue(jsonDocument.RootElement, "UserLoidLoid"),
                TableLoid = JsonExtension.GetGuidValue(jsonDocument.RootElement, "TableLoid"),
                Fieldname = JsonExtension.GetStringValue(jsonDocument.RootElement, "Fieldname"),
                Width = JsonExtension.GetIntegerValue(jsonDocument.RootElement, "Width"),
                UserName = JsonExtension.GetStringValue(jsonDocument.RootElement, "UserName"),
                EntityNameOfTableView = JsonExtension.GetStringValue(jsonDocument.RootElement, "EntityNameOfTableView"),
                TableViewName = JsonExtension.GetStringValue(jsonDocument.RootElement, "TableViewName")
            };
        }
        catch (Exception e)
        {
            // The failing input is logged in full, together with the method's full name, before
            // null is returned.
            Log.Error(e, System.Reflection.MethodInfo.GetCurrentMethod()?.Fullname() + ", json: " + json);
            return null;
        }
    }

    public override string EntityName => "Spaltenkonfiguration (Core)";

    public override string EntityTechnicalName => "ColumnConfiguration";

    /// <summary>
    /// Marks these records as instance data, as opposed to the model data read from
    /// DatabaseSettings.ModelDatabase above.
    /// </summary>
    public override bool IsModelData => false;

    public static readonly string TableName = "ColumnConfiguration";

    /// <summary>
    /// The twelve columns read and selected, in table order. GetColumnNamesAsString builds its
    /// column list from this array.
    /// </summary>
    public static readonly string[] ColumnNames = new string[12]
    {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserLoid", "TableLoid", "Fieldname", "Width", "UserName",
        "EntityNameOfTableView", "TableViewName"
    };

    /// <summary>
    /// Holds the same twelve names as ColumnNames.
    /// </summary>
    public static readonly string[] AllColumnNames = new string[12]
    {
        "Id", "Loid", "CreatedOn", "UpdatedOn", "SortKey", "UserLoid", "TableLoid", "Fieldname", "Width", "UserName",
        "EntityNameOfTableView", "TableViewName"
    };

    public static readonly string[] CompositionPropertyNames = new string[0];
    public static readonly string IdentifyingAttributeName = "";

    /// <summary>
    /// Prefixes and brackets each column. For "x", Id becomes x.[Id] and Loid becomes x.[Loid], and
    /// the results are joined into one comma-separated list.
    /// </summary>
    public static string GetColumnNamesAsString(string prefix)
    {
        return ColumnNames.Select((string name) => prefix + ".[" + name + "]").ToCommaSeparatedString();
    }

    public static ColumnConfiguration NewObject()
    {
        return NewObject<ColumnConfiguration>();
    }

    /// <summary>
    /// Maps a display key to the Id of each stored record. With no attribute name, all records are
    /// used. Otherwise, records are filtered where that column equals the Id of the target object,
    /// or null when the target is not an Object.
    /// </summary>
    public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
    {
        int? id = (inverseAttributeTarget as global::de.ixvivia.Charis.Objects.Abstract.Object)?.Id;
        // Records without an Id are skipped. Each key is the record's ToString followed by its
        // technical Id string. Two records with the same key make ToDictionary throw
        // ArgumentException.
        return (string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, id)).Where((ColumnConfiguration x) => x.Id.HasValue).ToDictionary((ColumnConfiguration x) => $"{x} {x.v_Id.ToTechnicalString()}", (ColumnConfiguration x) => x.Id.GetValueOrDefault());
    }

    public static IList<ColumnConfiguration> AllObjects(DatabaseSettings settings = null)
    {
        return AllObjects<ColumnConfiguration>(settings);
    }

    /// <summary>
    /// Returns at most ten rows, sorted by UpdatedOn and then Id, above the point given by
    /// knownUpTo and knownUpToId, so callers can page forward by passing the last row they
    /// received.
    /// </summary>
    public static IList<ColumnConfiguration> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
    {
        // additionalJoins and additionalConditions are inserted as raw SQL text. Because the where
        // clause starts with 1=1, each condition must begin with a connective such as "and".
        return ObjectsUsingSql($"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x")}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc");
    }

    public static ColumnConfiguration ObjectById(int? id, DatabaseSettings settings = null)
    {
        return ObjectById<ColumnConfiguration>(id, settings);
    }

    public static ColumnConfiguration ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
    {
        return ObjectByLoid<ColumnConfiguration>(loid, settings);
    }

    public static ColumnConfiguration OwnObject()
    {
        return OwnObject<ColumnConfiguration>();
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, bool? value)
    {
        return ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, Guid? value)
    {
        return ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, DateTime? value)
    {
        return ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, int? value)
    {
        return ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, decimal? value)
    {
        return ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    public static IList<ColumnConfiguration> ObjectsByValue(string columnName, string value)
    {
        return ObjectsByValue<ColumnConfiguration>(columnName, value);
    }

    /// <summary>
    /// Runs the given SQL and maps the result rows to objects of this type. With no settings given,
    /// the base class chooses the database.
    /// </summary>
    public static IList<ColumnConfiguration> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
    {
        return ObjectsUsingSql<ColumnConfiguration>(sql, settings);
    }

    /// <summary>
    /// A value that is not a string is passed to the like condition as null.
    /// </summary>
    public static string BuildSelectStatementUsingLike(string columnName, object value)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), new LikeCondition(columnName, value as string), false);
    }

    /// <summary>
    /// Builds an equality condition on one column and passes false as the last argument, like every
    /// other overload here.
    /// </summary>
    public static string BuildSelectStatement(string columnName, object value)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), new EqualCondition(new EqualColumn(columnName), value), false);
    }

    public static string BuildSelectStatement(SqlCondition condition)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), condition, (OrderByColumn)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, (string)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
    {
        // A single order column is wrapped into a one-element array, and null stays null, so the
        // list-based overload of the base method can be used.
        return BuildSelectStatement(typeof(ColumnConfiguration), condition, (orderByColumns != null) ? new OrderByColumn[1] { orderByColumns } : ((IList<OrderByColumn>)null), name, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, (string)null, false);
    }

    public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
    {
        return BuildSelectStatement(typeof(ColumnConfiguration), condition, orderByColumns, tableNameInSql, false);
    }
}
