/*
 * Maps a user record in the "User" table to an object, and handles its persistence, XML import and
 * export, conversion to and from data objects, and the owned list of UserPrivilege rows. Each
 * scalar attribute is stored in a value object (the v_ properties) built in the constructor. The
 * override methods send these values through amendment checks, reinitialisation, quiet loading
 * from row dictionaries and the update statement, which takes names from AddUpdateAssignments and
 * values from AddUpdateCommandParameters. Privileges load lazily and are cached in a field until
 * RefreshDynamicValues clears it. Copy, load and XML import run between StartQuietMode and
 * StopQuietMode, with the stop call in a finally block.
 */
#nullable disable

using de.ixvivia.Charis.Tools;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Conf;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Xml;
using System.Security.Cryptography;
using de.ixvivia.Charis.Objects.Values;
using de.ixvivia.Charis.Objects.SqlHelper;
using System.Reflection;
using System.Data.Common;
using Tracing = de.ixvivia.Charis.Conf.Tracing;

namespace de.ixvivia.Charis.Objects.Objects
{
/// <summary>
/// Each overriding method calls its base implementation before it handles this class's own
/// attributes, so inherited columns are left to the base class.
/// </summary>
public abstract class UserBase: global::de.ixvivia.Charis.Objects.Abstract.Object
{
  // Compositions
  protected IList<UserPrivilege> privileges;

  #region Static Properties

  /// <summary>
  /// Returns the static TableName, so instance operations and the static SQL builders below use the
  /// same table.
  /// </summary>
  public override string DbTableName => TableName;
  public override string EntityName => "user";
  public override string EntityTechnicalName => "User";

  /// <summary>
  /// Falls back to the base text when Fullname is null. The result also labels progress messages,
  /// the DeepLoad duration log and the KeyIdMap keys.
  /// </summary>
  public override string ToString()
  {
    return Fullname != null ? Fullname.ToString() : base.ToString();
  }

  public override bool IsModelData => false;

  #region TableName
  public static readonly string TableName = "User";
  #endregion
  #region ColumnNames

  /// <summary>
  /// Column order used by GetColumnNamesAsString for selects. Password is not listed, so it is
  /// never read from the table through this list, while PasswordHash and PasswordSalt are.
  /// </summary>
  public static readonly string[] ColumnNames = new string[]
  {
    "Id",
    "Loid",
    "CreatedOn",
    "UpdatedOn",
    "SortKey",
    "FirstName",
    "LastName",
    "UserName",
    "Comment",
    "Fullname",
    "Hidden",
    "PasswordHash",
    "PasswordSalt",
    "Language"
  };
  #endregion
  #region AllColumnNames

  /// <summary>
  /// Holds the same fourteen names in the same order as ColumnNames; neither array is derived from
  /// the other.
  /// </summary>
  public static readonly string[] AllColumnNames = new string[]
  {
    "Id",
    "Loid",
    "CreatedOn",
    "UpdatedOn",
    "SortKey",
    "FirstName",
    "LastName",
    "UserName",
    "Comment",
    "Fullname",
    "Hidden",
    "PasswordHash",
    "PasswordSalt",
    "Language"
  };
  #endregion

  #region GetColumnNamesAsString

  /// <summary>
  /// Qualifies each column with the prefix and brackets, e.g. prefix "x" gives "x.[Id]", "x.[Loid]"
  /// and so on, and ToCommaSeparatedString joins them. The prefix is inserted unescaped.
  /// </summary>
  public static string GetColumnNamesAsString(string prefix)
  {
    return ColumnNames.Select(name => $"{prefix}.[{name}]").ToCommaSeparatedString();
  }

  #endregion GetColumnNamesAsString

  #region CompositionPropertyNames

  /// <summary>
  /// "Privileges" is also the only name AddObjectFor accepts.
  /// </summary>
  public static readonly string[] CompositionPropertyNames = new string[]
  {
    "Privileges"
  };

  #endregion CompositionPropertyNames

  /// <summary>
  /// Matches ToString and ToLightWeightDataObject, which both fall back on Fullname to name a user.
  /// </summary>
  public static readonly string IdentifyingAttributeName = "Fullname";
  #endregion Static Properties

  #region AddObjectFor
  /// <summary>
  /// The match is exact and case-sensitive. "Privileges" yields a new UserPrivilege linked through
  /// its "User" column, and any other name returns null.
  /// </summary>
  public override Abstract.Object AddObjectFor(string attributeName)
  {
    switch (attributeName)
    {
      case "Privileges":
        return NewComposition<UserPrivilege>("User");
      
    }
    return null;
  }
  #endregion AddObjectFor

  /// <summary>
  /// Counts this object as 1 plus each privilege's own count. For example, two privileges that each
  /// report 1 give 3. Reading Privileges may trigger the lazy load.
  /// </summary>
  public int GetCompositionObjectsCount()
  {
    int result = 1;
    result += Privileges?.Sum(x => x.GetCompositionObjectsCount()) ?? 0;
    return result;
  }

  #region DeepCopy

  /// <summary>
  /// Every attribute is read through ?., so a null source sets all of them to null. The owner's
  /// existing privileges are still deleted, while CopyPrivilegesFrom returns without adding any.
  /// The progress observer is notified before any copying.
  /// </summary>
  public virtual void DeepCopyFrom(User source, ProgressObserver progressObserver = null)
  {
    progressObserver?.IncrementCountAndUpdateMessage(source?.ToString());

    base.DeepCopyFrom(source);

    StartQuietMode();
    
    try
    {
      FirstName = source?.FirstName;
      LastName = source?.LastName;
      UserName = source?.UserName;
      Comment = source?.Comment;
      Fullname = source?.Fullname;
      Hidden = source?.Hidden;
      Password = source?.Password;
      PasswordHash = source?.PasswordHash;
      PasswordSalt = source?.PasswordSalt;
      Language = source?.Language;

      // Copying replaces rather than merges: each current privilege row is deleted, then one new
      // row is written per source privilege.
      DeleteAllPrivileges();
      CopyPrivilegesFrom(source?.Privileges, progressObserver);
    }
    finally
    {
      StopQuietMode();
    }
  }

  #region Compositions

  /// <summary>
  /// Reads Privileges, which may load the list first. It deletes each row in the database and does
  /// not touch the cached list itself.
  /// </summary>
  public void DeleteAllPrivileges()
  {
    if (Privileges == null) return;

    foreach (var comp in Privileges)
    {
      comp.DeleteInDatabase();
    }
  }

  /// <summary>
  /// Does nothing for a null list. Each copy gets its owner after DeepCopyFrom, so the final owner
  /// is this object whatever the copy assigned. It is then written at once. If the runtime type is
  /// not User, this as User yields null.
  /// </summary>
  public void CopyPrivilegesFrom(IList<UserPrivilege> sourceComps, ProgressObserver progressObserver = null)
  {
    if (sourceComps == null) return;

    foreach (var source in sourceComps)
    {
      var destination = NewComposition<UserPrivilege>("User");

      destination.DeepCopyFrom(source, progressObserver);
      destination.User = this as User;
      destination.WriteToDatabase(true);
    }
  }

  #endregion Compositions

  #endregion DeepCopy

  #region DeepLoad

  /// <summary>
  /// The start time is taken before base.DeepLoad, so the logged duration covers the base load, the
  /// attribute reads and every privilege load.
  /// </summary>
  public override void DeepLoad()
  {
    DateTime started = DateTime.Now;

    base.DeepLoad();

    StartQuietMode();
    
    try
    {
      if (Id is null) doNothing();
      if (Loid is null) doNothing();
      if (CreatedOn is null) doNothing();
      if (UpdatedOn is null) doNothing();
      if (SortKey is null) doNothing();
      if (FirstName is null) doNothing();
      if (LastName is null) doNothing();
      if (UserName is null) doNothing();
      if (Comment is null) doNothing();
      if (Fullname is null) doNothing();
      if (Hidden is null) doNothing();
      if (Password is null) doNothing();
      if (PasswordHash is null) doNothing();
      if (PasswordSalt is null) doNothing();
      if (Language is null) doNothing();

      // Reading Privileges may load the list. Each privilege then loads its own data recursively.
      if (Privileges != null)
      {
        foreach (var comp in Privileges)
        {
          comp.DeepLoad();
        }
      }
    }
    finally
    {
      StopQuietMode();

      // Runs in the finally block, so a duration is logged even when loading throws.
      Tracing.Log.LogDuration(MethodBase.GetCurrentMethod(), started, ToString());
    }
  }

  #endregion DeepLoad

  #region Standard Attributes

  #region FirstName
  /// <summary>
  /// Each attribute property reads and writes _Value on its value object, which is created once in
  /// the constructor and is get-only.
  /// </summary>
  public string FirstName 
  { 
    get => v_FirstName._Value;
    set { v_FirstName._Value = value;}
  }
  public StringValue v_FirstName {get;}
  #endregion FirstName

  #region LastName
  public string LastName 
  { 
    get => v_LastName._Value;
    set { v_LastName._Value = value;}
  }
  public StringValue v_LastName {get;}
  #endregion LastName

  #region UserName
  public string UserName 
  { 
    get => v_UserName._Value;
    set { v_UserName._Value = value;}
  }
  public StringValue v_UserName {get;}
  #endregion UserName

  #region Comment
  public string Comment 
  { 
    get => v_Comment._Value;
    set { v_Comment._Value = value;}
  }
  public StringValue v_Comment {get;}
  #endregion Comment

  #region Fullname
  public string Fullname 
  { 
    get => v_Fullname._Value;
    set { v_Fullname._Value = value;}
  }
  public StringValue v_Fullname {get;}
  #endregion Fullname

  #region Compositions

  #region Privileges

  /// <summary>
  /// Loads the UserPrivilege rows whose "User" column equals this object's Id, using this object's
  /// DbSettings. The list is kept until RefreshDynamicValues clears the field. There is no setter;
  /// changes go through the composition methods.
  /// </summary>
  public IList<UserPrivilege> Privileges 
  { 
    get => privileges ??= ObjectsByValue<UserPrivilege>("User", Id, DbSettings);
  }

  #endregion Privileges

  #endregion Compositions

  #region Hidden
  /// <summary>
  /// Three states. An empty XML element maps to null, and the data-object paths copy null through
  /// unchanged.
  /// </summary>
  public bool? Hidden 
  { 
    get => v_Hidden._Value;
    set { v_Hidden._Value = value;}
  }
  public BooleanValue v_Hidden {get;}
  #endregion Hidden

  #region Password
  /// <summary>
  /// Password is copied, imported, exported and reinitialised. It is absent from ColumnNames,
  /// IsAmended, UpdateObjectFromPersistentValues and both update lists, and ResetTransientValues
  /// clears it.
  /// </summary>
  public string Password 
  { 
    get => v_Password._Value;
    set { v_Password._Value = value;}
  }
  public StringValue v_Password {get;}
  #endregion Password

  #region PasswordHash
  public string PasswordHash 
  { 
    get => v_PasswordHash._Value;
    set { v_PasswordHash._Value = value;}
  }
  public StringValue v_PasswordHash {get;}
  #endregion PasswordHash

  #region PasswordSalt
  public string PasswordSalt 
  { 
    get => v_PasswordSalt._Value;
    set { v_PasswordSalt._Value = value;}
  }
  public StringValue v_PasswordSalt {get;}
  #endregion PasswordSalt

  #region Language
  /// <summary>
  /// The setter assigns only when the new reference differs by object.Equals, so setting the same
  /// language again leaves the value object untouched.
  /// </summary>
  public Language Language 
  { 
    get => v_Language._Value;
    set { if (!object.Equals(v_Language._Value, value)) {v_Language._Value = value;}}
  }
  /// <summary>
  /// Its Id is what AddUpdateCommandParameters stores in the "Language" column, whereas the data
  /// objects carry the referenced Loid.
  /// </summary>
  public ReferenceByIdValue<Language> v_Language {get;}
  #endregion Language

  #endregion Standard Attributes

  #region IsAmended
  public override void OnAmended()
  {
    base.OnAmended();
  }

  /// <summary>
  /// Stops at the first amended value. Password is not checked, so a change to Password alone does
  /// not make this return true.
  /// </summary>
  public override bool IsAmended ()
  {
    if (base.IsAmended ()) return true;
    if (v_FirstName.IsAmended()) return true;
    if (v_LastName.IsAmended()) return true;
    if (v_UserName.IsAmended()) return true;
    if (v_Comment.IsAmended()) return true;
    if (v_Fullname.IsAmended()) return true;
    if (v_Hidden.IsAmended()) return true;
    if (v_PasswordHash.IsAmended()) return true;
    if (v_PasswordSalt.IsAmended()) return true;
    if (v_Language.IsAmended()) return true;
    return false;
  }

  #endregion IsAmended

  #region Constructors

  /// <summary>
  /// Every value object receives this owner and its column name. Password is the only one built
  /// with true as the third argument.
  /// </summary>
  protected UserBase()
  {
    v_FirstName = new StringValue(this, "FirstName", false);
    v_LastName = new StringValue(this, "LastName", false);
    v_UserName = new StringValue(this, "UserName", false);
    v_Comment = new StringValue(this, "Comment", false);
    v_Fullname = new StringValue(this, "Fullname", false);
    v_Hidden = new BooleanValue(this, "Hidden", false);
    v_Password = new StringValue(this, "Password", true);
    v_PasswordHash = new StringValue(this, "PasswordHash", false);
    v_PasswordSalt = new StringValue(this, "PasswordSalt", false);
    v_Language = new ReferenceByIdValue<Language>(this, "Language", false, false);
  }

  #endregion Constructors

  #region ReinitValues

  /// <summary>
  /// Unlike IsAmended, this also reinitialises Password's value object.
  /// </summary>
  public override void ReinitValues ()
  {
    base.ReinitValues ();
    v_FirstName.Reinit();
    v_LastName.Reinit();
    v_UserName.Reinit();
    v_Comment.Reinit();
    v_Fullname.Reinit();
    v_Hidden.Reinit();
    v_Password.Reinit();
    v_PasswordHash.Reinit();
    v_PasswordSalt.Reinit();
    v_Language.Reinit();
  }

  /// <summary>
  /// Clears Password through its setter after the base reset.
  /// </summary>
  public override void ResetTransientValues()
  {
    base.ResetTransientValues();
    Password = null;
  }

  #endregion ReinitValues

  #region WriteSingleValueCompositions

  /// <summary>
  /// Only forwards to the base. Privileges are written by CopyPrivilegesFrom and UpdateFromXml, not
  /// here.
  /// </summary>
  protected override void WriteSingleValueCompositions()
  {
    base.WriteSingleValueCompositions();
  }

  #endregion WriteSingleValueCompositions

  #region DeleteInDatabase

  /// <summary>
  /// Reading Privileges may load the list first. Each owned privilege row is then deleted together
  /// with this object.
  /// </summary>
  protected override void DeleteCompositions()
  {
    base.DeleteCompositions();

    if (Privileges != null)
    {
      foreach (var comp in Privileges)
      {
        comp.DeleteInDatabase();
      }
    }

  }

  #endregion DeleteInDatabase

  #region RefreshDynamicValues

  /// <summary>
  /// Dropping the cache makes the next Privileges access query the database again.
  /// </summary>
  protected override void RefreshDynamicValues()
  {
    base.RefreshDynamicValues();

    privileges = null;
  }

  #endregion RefreshDynamicValues

  #region UpdateObjectFromPersistentValues

  /// <summary>
  /// Only keys present in the dictionary are assigned, so a missing key leaves that attribute
  /// unchanged. Password is never assigned from a row.
  /// </summary>
  protected override void UpdateObjectFromPersistentValues(IDictionary<string, object> value)
  {
    base.UpdateObjectFromPersistentValues(value);

    if (value.ContainsKey("FirstName")) v_FirstName.AssignValueQuietly(value["FirstName"], "FirstName");
    if (value.ContainsKey("LastName")) v_LastName.AssignValueQuietly(value["LastName"], "LastName");
    if (value.ContainsKey("UserName")) v_UserName.AssignValueQuietly(value["UserName"], "UserName");
    if (value.ContainsKey("Comment")) v_Comment.AssignValueQuietly(value["Comment"], "Comment");
    if (value.ContainsKey("Fullname")) v_Fullname.AssignValueQuietly(value["Fullname"], "Fullname");
    if (value.ContainsKey("Hidden")) v_Hidden.AssignValueQuietly(value["Hidden"], "Hidden");
    if (value.ContainsKey("PasswordHash")) v_PasswordHash.AssignValueQuietly(value["PasswordHash"], "PasswordHash");
    if (value.ContainsKey("PasswordSalt")) v_PasswordSalt.AssignValueQuietly(value["PasswordSalt"], "PasswordSalt");
    if (value.ContainsKey("Language")) v_Language.AssignValueQuietly(value["Language"], "Language");
  }

  #endregion UpdateObjectFromPersistentValues

  #region AddUpdateAssignments

  /// <summary>
  /// Each of these nine names has a matching parameter added in AddUpdateCommandParameters, so
  /// adding a column means extending both methods.
  /// </summary>
  protected override void AddUpdateAssignments(List<string> assignments)
  {
    base.AddUpdateAssignments(assignments);

    AddUpdateAssignment(assignments, "FirstName");
    AddUpdateAssignment(assignments, "LastName");
    AddUpdateAssignment(assignments, "UserName");
    AddUpdateAssignment(assignments, "Comment");
    AddUpdateAssignment(assignments, "Fullname");
    AddUpdateAssignment(assignments, "Hidden");
    AddUpdateAssignment(assignments, "PasswordHash");
    AddUpdateAssignment(assignments, "PasswordSalt");
    AddUpdateAssignment(assignments, "Language");
  }

  #endregion AddUpdateAssignments

  #region AddUpdateCommandParameters

  protected override void AddUpdateCommandParameters(List<DbParameter> parameters)
  {
    base.AddUpdateCommandParameters(parameters);

    AddDbParameter(parameters, "FirstName", FirstName);
    AddDbParameter(parameters, "LastName", LastName);
    AddDbParameter(parameters, "UserName", UserName);
    AddDbParameter(parameters, "Comment", Comment);
    AddDbParameter(parameters, "Fullname", Fullname);
    AddDbParameter(parameters, "Hidden", Hidden);
    AddDbParameter(parameters, "PasswordHash", PasswordHash);
    AddDbParameter(parameters, "PasswordSalt", PasswordSalt);
    // Stores the referenced row's Id, not the Language object or its Loid.
    AddDbParameter(parameters, "Language", v_Language.Id);
  }

  #endregion AddUpdateCommandParameters

  #region Xml

  #region UpdateFromXml

  /// <summary>
  /// Matches child elements by name and ignores unknown ones, so an absent element leaves its
  /// attribute unchanged. An empty string element sets "", but an empty Hidden becomes null.
  /// bool.Parse and the Guid constructor throw on malformed text, and StopQuietMode still runs.
  /// </summary>
  public override void UpdateFromXml(XmlNode node)
  {
    base.UpdateFromXml(node);

    StartQuietMode();

    try
    {
      foreach (XmlNode child in node.ChildNodes)
      {
        var text = child.InnerText;
        var loid = child.Attributes?["Loid"]?.Value;

        switch (child.Name)
        {
          case "Loid":
            // The object is saved as soon as its Loid is set.
            Loid = string.IsNullOrEmpty(text) ? null : new Guid(text);
            UpdateObjectInDatabase();
            break;
          case "FirstName":
            FirstName = text;
            break;
          case "LastName":
            LastName = text;
            break;
          case "UserName":
            UserName = text;
            break;
          case "Comment":
            Comment = text;
            break;
          case "Fullname":
            Fullname = text;
            break;
          case "Privileges":
            // Saves this object first, then links each privilege to it. A privilege found by Loid
            // is updated and one without a match is created. Any existing privilege not named in
            // the XML is then deleted. For example, with existing A and B and XML listing A plus
            // an entry without a Loid, A is updated, one privilege is created and B is deleted.
            UpdateObjectInDatabase();
            var privilegesToDelete = Privileges.ToList();
            foreach (XmlNode childNode in child.ChildNodes)
            {
              var childLoid = childNode.GetChildNodeValue("Loid");
              var childText = childNode.GetChildNodeValue("AsString");
              var privilege = (string.IsNullOrEmpty(childLoid) ? null : CompositionByValue<UserPrivilege>("User", "Loid", Guid.Parse(childLoid))) ?? NewComposition<UserPrivilege>("User");
              privilegesToDelete.Remove(privilege);
              privilege.UpdateFromXml(childNode);
              privilege.User = this as User;
              privilege.UpdateObjectInDatabase();
            }
            foreach (var toDelete in privilegesToDelete)
            {
              toDelete.DeleteInDatabase();
            }
            break;
          case "Hidden":
            Hidden = string.IsNullOrEmpty(text) ? null : bool.Parse(text);
            break;
          case "Password":
            Password = text;
            break;
          case "PasswordHash":
            PasswordHash = text;
            break;
          case "PasswordSalt":
            PasswordSalt = text;
            break;
          case "Language":
            // Without a Loid attribute the result is null, even if the text names a language. With
            // one, lookup by Loid comes first, and the text is tried as a Name only if that finds
            // nothing.
            Language = string.IsNullOrEmpty(loid) ? null : Abstract.Object.ObjectByValue<Language>("Loid", Guid.Parse(loid)) ?? Abstract.Object.ObjectByValue<Language>("Name", text);
            break;

        }
      }

      // Runs once after all elements have been applied, still in quiet mode.
      ExecuteSubsequentTasks();
    }
    finally
    {
      StopQuietMode();
    }
    
  }

  #endregion UpdateFromXml

  #region WriteXml

  /// <summary>
  /// Writes the base content, then elements in a fixed order. Privileges are written as nested
  /// objects, Language as a referenced object, and Password is included.
  /// </summary>
  public override void WriteXml(XmlWriter writer)
  {
    base.WriteXml(writer);

    writer.WriteElement("FirstName", FirstName);
    writer.WriteElement("LastName", LastName);
    writer.WriteElement("UserName", UserName);
    writer.WriteElement("Comment", Comment);
    writer.WriteElement("Fullname", Fullname);
    writer.IncludeElement("Privileges", Privileges?.Select(x => (Abstract.Object)x).ToArray());
    writer.WriteElement("Hidden", Hidden);
    writer.WriteElement("Password", Password);
    writer.WriteElement("PasswordHash", PasswordHash);
    writer.WriteElement("PasswordSalt", PasswordSalt);
    writer.WriteElement("Language", (Abstract.Object)Language);
  }

  #endregion WriteXml

  #endregion Xml

  #region Serialize

  #region FormView

  /// <summary>
  /// Identity and timestamps are always filled. If the form view or the entity's attribute list is
  /// missing or empty, only they are returned. Each further attribute is copied only if
  /// NeedsDataFor accepts the matching attribute found by its fixed Loid; FirstOrDefault passes
  /// null when it is not in the list.
  /// </summary>
  public DataObjects.User ToLightWeightDataObjectForFormView(Guid formViewLoid)
  {
    FormView formView = FormView.ObjectByLoid(formViewLoid, DatabaseSettings.ModelDatabase);

    DataObjects.User result = new DataObjects.User
    {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey
    };

    if (formView is null) return result;

    // The entity and its attributes are fetched from the model database on every call.
    var tableAttribute = Entity.ObjectByLoid(new Guid("9023864a-559f-4969-8a1d-5e075c89bd99"), DatabaseSettings.ModelDatabase)?.Attributes;
    if (tableAttribute is null || !tableAttribute.Any()) return result;

    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("77fedd84-a0d9-4f4d-82e6-af2a500a53cf")))))
    {
      result.FirstName = FirstName;
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("b5275d62-49aa-4434-a27e-e03beaea7f30")))))
    {
      result.LastName = LastName;
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("89e4c798-d319-4457-8945-102dca300924")))))
    {
      result.UserName = UserName;
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("5c80e359-7770-4615-b72d-6c15b0189978")))))
    {
      result.Comment = Comment;
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("08ca4046-f34d-4611-992f-2e57c714314c")))))
    {
      result.Fullname = Fullname;
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("a2d67279-9316-4363-9db4-708e7a43fecb")))))
    {
      // Privileges become a list of their Loids, and privileges without a Loid are skipped.
      result.Privileges = this.Privileges?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("89df8d12-88dc-4c68-9619-c1846af51d69")))))
    {
      result.Hidden = Hidden;
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("3cb26abb-95c6-4a1d-ab85-21cb95de47fd")))))
    {
      result.Password = Password;
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("f553cba4-d003-40fb-a1c8-834ab2e8361d")))))
    {
      result.PasswordHash = PasswordHash;
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("d7eeb256-e3c0-41b4-8e5e-79d50e5c1231")))))
    {
      result.PasswordSalt = PasswordSalt;
    }
    if (formView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("812d70da-dcf9-44b3-a88b-b702db1468b4")))))
    {
      result.Language = this.Language?.Loid;
    }

    return result;
  }

  #endregion FormView

  #region TableView

  /// <summary>
  /// Same selection as the form-view variant, with TableView.NeedsDataFor deciding each attribute.
  /// </summary>
  public DataObjects.User ToLightWeightDataObjectForTableView(Guid tableViewLoid)
  {
    TableView tableView = TableView.ObjectByLoid(tableViewLoid, DatabaseSettings.ModelDatabase);

    DataObjects.User result = new DataObjects.User
    {
      Id = Id,
      Loid = Loid,
      CreatedOn = CreatedOn,
      UpdatedOn = UpdatedOn,
      SortKey = SortKey
    };

    if (tableView is null) return result;

    var tableAttribute = Entity.ObjectByLoid(new Guid("9023864a-559f-4969-8a1d-5e075c89bd99"), DatabaseSettings.ModelDatabase)?.Attributes;
    if (tableAttribute is null || !tableAttribute.Any()) return result;

    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("77fedd84-a0d9-4f4d-82e6-af2a500a53cf")))))
    {
      result.FirstName = FirstName;
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("b5275d62-49aa-4434-a27e-e03beaea7f30")))))
    {
      result.LastName = LastName;
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("89e4c798-d319-4457-8945-102dca300924")))))
    {
      result.UserName = UserName;
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("5c80e359-7770-4615-b72d-6c15b0189978")))))
    {
      result.Comment = Comment;
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("08ca4046-f34d-4611-992f-2e57c714314c")))))
    {
      result.Fullname = Fullname;
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("a2d67279-9316-4363-9db4-708e7a43fecb")))))
    {
      result.Privileges = this.Privileges?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList();
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("89df8d12-88dc-4c68-9619-c1846af51d69")))))
    {
      result.Hidden = Hidden;
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("3cb26abb-95c6-4a1d-ab85-21cb95de47fd")))))
    {
      result.Password = Password;
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("f553cba4-d003-40fb-a1c8-834ab2e8361d")))))
    {
      result.PasswordHash = PasswordHash;
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("d7eeb256-e3c0-41b4-8e5e-79d50e5c1231")))))
    {
      result.PasswordSalt = PasswordSalt;
    }
    if (tableView.NeedsDataFor(tableAttribute.FirstOrDefault(x => object.Equals(x.Loid, new Guid("812d70da-dcf9-44b3-a88b-b702db1468b4")))))
    {
      result.Language = this.Language?.Loid;
    }

    return result;
  }

  #endregion TableView

  #region ToLightWeightDataObject

  /// <summary>
  /// Carries identity, timestamps, SortKey and Fullname only, leaving other attributes at their
  /// defaults.
  /// </summary>
  public DataObjects.User ToLightWeightDataObject()
  {
    var result = new DataObjects.User
    {
      Id = Id,
      
      Loid = Loid,
      
      CreatedOn = CreatedOn,
      
      UpdatedOn = UpdatedOn,
      
      SortKey = SortKey,
      
      Fullname = Fullname
      
    };

    return result;
  }
  #endregion ToLightWeightDataObject

  #region ToDataObject

  /// <summary>
  /// Copies every attribute. References become Loids, and privileges without a Loid are omitted.
  /// </summary>
  public DataObjects.User ToDataObject()
  {
    var result = new DataObjects.User
    {
      Id = Id,
      
      Loid = Loid,
      
      CreatedOn = CreatedOn,
      
      UpdatedOn = UpdatedOn,
      
      SortKey = SortKey,
      
      FirstName = FirstName,
      
      LastName = LastName,
      
      UserName = UserName,
      
      Comment = Comment,
      
      Fullname = Fullname,
      
      Privileges = Privileges?.Where(x => x.Loid != null).Select(x => x.Loid.Value).ToList(),
      
      Hidden = Hidden,
      
      Password = Password,
      
      PasswordHash = PasswordHash,
      
      PasswordSalt = PasswordSalt,
      
      Language = Language?.Loid
      
    };

    return result;
  }

  #endregion ToDataObject

  #region UpdateFromDataObject

  /// <summary>
  /// from must not be null. Loid, CreatedOn and UpdatedOn keep their current values when the
  /// incoming ones are null, while other attributes are overwritten even with null. Id, SortKey and
  /// Privileges are not taken. Batch mode ends in the finally block.
  /// </summary>
  public void UpdateFromDataObject(DataObjects.User from)
  {
    StartBatchMode();
    try
    {
      Loid = from.Loid ?? Loid;
      
      CreatedOn = from.CreatedOn ?? CreatedOn;
      
      UpdatedOn = from.UpdatedOn ?? UpdatedOn;
      
      FirstName = from.FirstName;
      
      LastName = from.LastName;
      
      UserName = from.UserName;
      
      Comment = from.Comment;
      
      Fullname = from.Fullname;
      
      Hidden = from.Hidden;
      
      Password = from.Password;
      
      PasswordHash = from.PasswordHash;
      
      PasswordSalt = from.PasswordSalt;
      
      // The Loid is resolved to a Language object, which becomes the reference stored by Id.
      Language = Abstract.Object.ObjectByLoid<Language>(from.Language);
      
    }
    finally
    {
      StopBatchMode();
    }
  }

  #endregion UpdateFromDataObject

  #region Deserialize

  /// <summary>
  /// Returns null for null or empty input, and also when parsing or any field read throws, after
  /// logging the error. Id and Privileges are not read. The language Loid comes from the
  /// "LanguageLoid" property, not "Language".
  /// </summary>
  public static DataObjects.User Deserialize(string json)
  {
    if (string.IsNullOrEmpty(json)) return null;

    try
    {
      using var document = System.Text.Json.JsonDocument.Parse(json);
      var root = document.RootElement;

      var item = new DataObjects.User
      {
        Loid = root.GetGuidValue("Loid"),
        CreatedOn = root.GetInstantValue("CreatedOn"),
        UpdatedOn = root.GetInstantValue("UpdatedOn"),
        SortKey = root.GetIntegerValue("SortKey"),
        FirstName = root.GetStringValue("FirstName"),
        LastName = root.GetStringValue("LastName"),
        UserName = root.GetStringValue("UserName"),
        Comment = root.GetStringValue("Comment"),
        Fullname = root.GetStringValue("Fullname"),
        Hidden = root.GetBooleanValue("Hidden"),
        Password = root.GetStringValue("Password"),
        PasswordHash = root.GetStringValue("PasswordHash"),
        PasswordSalt = root.GetStringValue("PasswordSalt"),
        Language = root.GetGuidValue("LanguageLoid")
      };

      return item;
    }
    catch (Exception ex)
    {
      Tracing.Log.Error(ex, MethodBase.GetCurrentMethod()?.Fullname());
      return null;
    }
  }

  #endregion Deserialize

  #endregion Serialize

  public static User NewObject()
  {
    return NewObject<User>();
  }

  #region keyIdMap

  /// <summary>
  /// Keys are a user's ToString text plus a space and its technical Id string, and values are the
  /// Ids; users with a null Id are skipped. Without an inverse name every user is included;
  /// otherwise only users whose column equals the target's Id. ToDictionary throws if two users
  /// produce the same key.
  /// </summary>
  public static IDictionary<string, int> KeyIdMap(string inverseAttributeName = null, object inverseAttributeTarget = null)
  {
    int? keyValue = (inverseAttributeTarget as Abstract.Object)?.Id;
    var objects = string.IsNullOrEmpty(inverseAttributeName) ? AllObjects() : ObjectsByValue(inverseAttributeName, keyValue);
    return objects.Where(x => x.Id != null).ToDictionary(x => $"{x} {x.v_Id.ToTechnicalString()}", x => (int)x.Id);
  }

  #endregion

  public static IList<User> AllObjects(DatabaseSettings settings = null)
  {
    return AllObjects<User>(settings);
  }

  /// <summary>
  /// Returns at most 10 users ordered by UpdatedOn, then Id. The last row's values can be passed
  /// back as knownUpTo and knownUpToId, which GetKnownUpToSqlCondition turns into a condition on
  /// alias x. The joins and conditions are inserted verbatim after "1=1", so the conditions must
  /// begin with a connector such as "and".
  /// </summary>
  public static IList<User> AllObjects(string additionalJoins, string additionalConditions, DateTime? knownUpTo, int? knownUpToId)
  {
    string knownUpToCondition = Abstract.Object.GetKnownUpToSqlCondition(knownUpTo, knownUpToId, "x");

    var sql = $"select top 10\r\n    {GetColumnNamesAsString("x")} \r\nfrom \r\n    {TableName} x\r\n    {additionalJoins}\r\nwhere\r\n    1=1\r\n    {additionalConditions}\r\n    {knownUpToCondition}\r\norder by\r\n    x.UpdatedOn asc,\r\n    x.Id asc";
    return ObjectsUsingSql<User>(sql);
  }

  /// <summary>
  /// These lookups hide the base statics with new and return results typed as User.
  /// </summary>
  public static new User ObjectById(int? id, DatabaseSettings settings = null)
  {
    return ObjectById<User>(id, settings);
  }

  public static new User ObjectByLoid(Guid? loid, DatabaseSettings settings = null)
  {
    return ObjectByLoid<User>(loid, settings);
  }

  public static User OwnObject()
  {
    return OwnObject<User>();
  }

  /// <summary>
  /// One overload per value type, so a call binds to a typed overload; each forwards to the generic
  /// lookup.
  /// </summary>
  public static IList<User> ObjectsByValue(string columnName, bool? value)
  {
    return ObjectsByValue<User>(columnName, value);
  }

  public static IList<User> ObjectsByValue(string columnName, Guid? value)
  {
    return ObjectsByValue<User>(columnName, value);
  }

  public static IList<User> ObjectsByValue(string columnName, DateTime? value)
  {
    return ObjectsByValue<User>(columnName, value);
  }

  public static IList<User> ObjectsByValue(string columnName, int? value)
  {
    return ObjectsByValue<User>(columnName, value);
  }

  public static IList<User> ObjectsByValue(string columnName, decimal? value)
  {
    return ObjectsByValue<User>(columnName, value);
  }

  public static IList<User> ObjectsByValue(string columnName, string value)
  {
    return ObjectsByValue<User>(columnName, value);
  }

  public static IList<User> ObjectsUsingSql(string sql, DatabaseSettings settings = null)
  {
    return ObjectsUsingSql<User>(sql, settings: settings);
  }

  /// <summary>
  /// Values that are not strings become null through the as cast.
  /// </summary>
  public static string BuildSelectStatementUsingLike(string columnName, object value)
  {
    return Abstract.Object.BuildSelectStatement(typeof(User), new LikeCondition(columnName, value as string));
  }

  public static string BuildSelectStatement(string columnName, object value)
  {
    return Abstract.Object.BuildSelectStatement(typeof(User), new EqualCondition(new EqualColumn(columnName), value));
  }

  public static string BuildSelectStatement(SqlCondition condition)
  {
    return Abstract.Object.BuildSelectStatement(typeof(User), condition);
  }

  public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns)
  {
    return Abstract.Object.BuildSelectStatement(typeof(User), condition, orderByColumns: orderByColumns);
  }

  /// <summary>
  /// A single order column is wrapped in an array, a null stays null, and name becomes the table
  /// name used in the SQL.
  /// </summary>
  public static string BuildSelectStatement(SqlCondition condition, OrderByColumn orderByColumns, string name)
  {
    return Abstract.Object.BuildSelectStatement(typeof(User), condition, orderByColumns: orderByColumns == null ? null : new OrderByColumn[] { orderByColumns }, tableNameInSql: name);
  }

  public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns)
  {
    return Abstract.Object.BuildSelectStatement(typeof(User), condition, orderByColumns: orderByColumns);
  }

  public static string BuildSelectStatement(SqlCondition condition, IList<OrderByColumn> orderByColumns, string tableNameInSql)
  {
    return Abstract.Object.BuildSelectStatement(typeof(User), condition, orderByColumns: orderByColumns, tableNameInSql: tableNameInSql);
  }

  #region GeneratePassword

  /// <summary>
  /// Each concrete subclass supplies the password generation.
  /// </summary>
  public abstract string GeneratePassword(IObjectAdministration admin);

  #endregion GeneratePassword
}

}
