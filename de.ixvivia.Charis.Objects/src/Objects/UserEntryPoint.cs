/*
 * Models a user entry point: a stored record that opens a form view on a starting object. Static
 * SQL lookups find entry points that have no privilege rows, that belong to one privilege, or that
 * point to one form view, and both Get overloads share the model-data filter from
 * getModelDataCondition. Activate resolves the starting object through StartingObject, which
 * caches it in a field. UpdateQuantity later reads only that cached object, so it does nothing
 * until a starting object has been resolved. Change handlers keep Name, Image/ImageIndex and
 * SortKey consistent, and the save and delete hooks refresh the linked form view and touch the
 * entity administration.
 */
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Objects.Abstract;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using de.ixvivia.Charis.Objects.Names;
using de.ixvivia.Charis.Tools;
using System;
using System.ComponentModel;
using System.Reflection;
using Attributes = de.ixvivia.Charis.Objects.Names.Attributes;

namespace de.ixvivia.Charis.Objects.Objects;

public class UserEntryPoint : UserEntryPointBase, IUserEntryPoint
{
    /// <summary>
    /// Reentrancy flag for UpdateQuantity: it is true while an update runs, so a nested call
    /// returns at once, and it is reset in the finally block.
    /// </summary>
    bool ongoing;

    /// <summary>
    /// Cache filled by StartingObject(). A null result is not remembered, so the lookup is retried
    /// on the next call; UpdateQuantity only reads this field.
    /// </summary>
    Object? startingObject;

    /// <summary>
    /// Returns entry points that have no UserEntryPointPrivilege row at all: the left outer join
    /// plus "uep_p.Id is null" keeps only unmatched rows. Results are filtered by model data,
    /// ordered by SortKey and read from the model database.
    /// </summary>
    public static IList<UserEntryPoint>? Get(bool modelData = false)
    {
        return ObjectsUsingSql(
                               $"""
                                select
                                	{GetColumnNamesAsString("x")}
                                from
                                	{TableName} x
                                	left outer join {DatabaseTables.UserEntryPointPrivilege} uep_p on uep_p.{Attributes.UserEntryPointPrivilege.UserEntryPoint}=x.Id
                                where
                                   uep_p.Id is null
                                   {getModelDataCondition(modelData)}
                                order by
                                   x.SortKey
                                """
                             , DatabaseSettings.ModelDatabase);
    }

    /// <summary>
    /// Returns entry points granted through the privilege with this Loid, joined through
    /// UserEntryPointPrivilege to Privilege. A null Loid yields null rather than an empty list. The
    /// Guid is written in format D, the 36-character hyphenated form, inside quotes.
    /// </summary>
    public static IList<UserEntryPoint>? Get(Guid?   privilegeLoid
                                           , bool    modelData = false)
    {
        if (privilegeLoid == null)
        {
            return default;
        }

        return ObjectsUsingSql(
                               $"""
                                select
                                	{GetColumnNamesAsString("x")}
                                from
                                	{TableName} x
                                	inner join {DatabaseTables.UserEntryPointPrivilege} uep_p on uep_p.{Attributes.UserEntryPointPrivilege.UserEntryPoint}=x.Id
                                	inner join {DatabaseTables.Privilege} p on p.Loid=uep_p.{Attributes.UserEntryPointPrivilege.PrivilegeRef}
                                where
                                   p.Loid='{privilegeLoid:D}'
                                   {getModelDataCondition(modelData)}
                                order by
                                   x.SortKey
                                """
                             , DatabaseSettings.ModelDatabase);
    }

    /// <summary>
    /// Builds the trailing "and ..." clause for alias x. With false it matches rows whose ModelData
    /// is null or 0, so a null flag counts as not model data; with true it matches only ModelData =
    /// 1.
    /// </summary>
    static string getModelDataCondition(bool modelData)
    {
        if (!modelData)
        {
            return $"""
                    and (
                        x.{Attributes.UserEntryPoint.ModelData} is null
                        or x.{Attributes.UserEntryPoint.ModelData}=0
                    )
                    """;
        }

        return $"and x.{Attributes.UserEntryPoint.ModelData}=1";
    }

    public System.Drawing.Image? ImageFile { get; set; }

    /// <summary>
    /// Privilege of the first granting row; null when GrantingPrivileges is null or empty.
    /// </summary>
    public Privilege? FirstPrivilege
    {
        get
        {
            IList<UserEntryPointPrivilege>? privileges = GrantingPrivileges;

            if (privileges == null)
            {
                return default;
            }

            UserEntryPointPrivilege? result = privileges.FirstOrDefault();

            if (result == null)
            {
                return default;
            }

            return result.PrivilegeRef;
        }
    }

    /// <summary>
    /// Entry points whose FormView column equals the form view's Id, in no set order. Unlike Get,
    /// this passes null as database settings instead of DatabaseSettings.ModelDatabase.
    /// </summary>
    public static IList<UserEntryPoint>? GetObjects(FormView? formView)
    {
        if (formView == null)
        {
            return default;
        }

        return ObjectsUsingSql<UserEntryPoint>(
                                               $"""
                                                select
                                                    {GetColumnNamesAsString("x")}
                                                from
                                                    {TableName} x
                                                where
                                                    x.{Attributes.UserEntryPoint.FormView}={formView.Id}
                                                """
                                             , null);
    }

    /// <summary>
    /// Copies the German text of a translation entry onto the entry point with that ObjectId; an
    /// unknown id is ignored.
    /// </summary>
    public static void UpdateLanguageSpecificString(LanguageSpecificString languageSpecificString)
    {
        UserEntryPoint? userEntryPoint = ObjectById(languageSpecificString.ObjectId);

        userEntryPoint?.UpdateNameDe(languageSpecificString.German);
    }

    /// <summary>
    /// Null and empty count as the same value, and an unchanged name is skipped, so the database
    /// write happens only on a real change.
    /// </summary>
    void UpdateNameDe(string? german)
    {
        if (string.IsNullOrEmpty(Name_de)
         && string.IsNullOrEmpty(german))
        {
            return;
        }

        if (Object.Equals(Name_de, german))
        {
            return;
        }

        Name_de = german;
        WriteToDatabase(true);
    }

    /// <summary>
    /// Reports progress 0 with the type and name. It adds one entry for its own Name when that is
    /// non-empty, using ObjectId -1 when Id is null, then lets the form view add its strings to the
    /// same list.
    /// </summary>
    public void AddLanguageSpecificStrings(IList<LanguageSpecificString> result
                                         , BackgroundWorker?             worker)
    {
        worker?.ReportProgress(0, $"{GetType().Name} \"{Name}\"");

        if (!string.IsNullOrEmpty(Name))
        {
            result.Add(new()
                       {
                           TypeName = GetType().Name,
                           ObjectId = Id ?? -1,
                           Value    = Name,
                           German   = Name_de
                       });
        }

        FormView?.AddLanguageSpecificStrings(result, worker);
    }
    //------------------------------------------------------------------------------

    #region IUserEntryPoint

    public override void ExecuteSubsequentTasks()
    {
        base.ExecuteSubsequentTasks();

        // After the base tasks, this refreshes the linked form view, updates the color of its
        // entity and touches the entity administration for these database settings.
        FormView? formView = FormView;

        Entity? entity = formView?.Entity;

        formView?.Refresh();

        entity?.UpdateColor();
        AdministrationOfEntities.TouchOwn(DbSettings);
    }

    public override void ExecuteTasksAfterDeleting()
    {
        base.ExecuteTasksAfterDeleting();

        AdministrationOfEntities.TouchOwn(DbSettings);
    }

    public override void DeleteInDatabase()
    {
        // The form view is read before the base delete, so the refresh afterwards uses the
        // reference obtained while the record still existed.
        FormView? formView = FormView;

        base.DeleteInDatabase();
        formView?.Refresh();
    }

    public void Activate()
    {
        // This local hides the cached field. A null result raises NoStartingObjectFoundException
        // before anything is refreshed or shown.
        Object? startingObject = StartingObject();

        if (startingObject == null)
        {
            throw new NoStartingObjectFoundException();
        }

        FormView?.Refresh();

        // The title is null when DoNotUseNameInTitle is true; otherwise the language-specific Name
        // is used.
        string? title = DoNotUseNameInTitle == true
                            ? null
                            : GetLanguageString(Attributes.UserEntryPoint.Name);

        FormView?.Show(startingObject, title);
    }

    public Object? StartingObject()
    {
        if (startingObject != null)
        {
            return startingObject;
        }

        Entity?  entity   = FormView?.Entity;
        Type?    codeType = entity?.CodeType;

        // User-object entities get their object from the static OwnObject method of the code type.
        // Other entities call the generic static AssureObject with the code type as type argument.
        // The result is null when there is no form view, entity or code type.
        startingObject = entity?.IsUserObject() == true
                             ? codeType?.InvokeStaticMethod<Object>("OwnObject")
                             : codeType?.InvokeGenericStaticMethod("AssureObject", codeType) as Object;

        return startingObject;
    }

    /// <summary>
    /// Returns the \"username\" for user-objects, otherwise it just returns the object, like StartingObject()
    /// </summary>
    /// <param name="username"></param>
    /// <returns></returns>
    public Object? StartingObject(string username)
    {
        Entity?  entity   = FormView?.Entity;
        Type?    codeType = entity?.CodeType;

        if (codeType == null)
        {
            return default;
        }

        // Not cached, unlike StartingObject(). User objects go through Object.UserObject with the
        // code type as type argument and the given username.
        return entity?.IsUserObject() == true
                   ? typeof(Object).InvokeGenericStaticMethod("UserObject", codeType, username) as Object
                   : codeType.InvokeGenericStaticMethod("AssureObject", codeType) as Object;
    }

    public void FormViewChanged(Object? oldValue
                              , Object? newValue)
    {
        // Both arguments are ignored; the name follows the current form view's name and becomes
        // null when the form view is cleared.
        Name = FormView?.Name;
    }

    public void ImageIndexChanged(int? previousValue
                                , int? newValue)
    {
        // Image and ImageIndex exclude each other: setting an index clears the image, while
        // clearing the index leaves the image untouched.
        if (ImageIndex == null)
        {
            return;
        }

        Image = null;
    }

    public void ImageChanged(File? previousValue
                           , File? newValue)
    {
        if (Image == null)
        {
            return;
        }

        ImageIndex = null;
    }

    public void HiddenChanged(bool? previousValue
                            , bool? newValue)
    {
        int? sortKey = SortKey;

        // Mirrors the sort key around int.MaxValue on each toggle: 10 becomes 2147483637, and
        // toggling back gives 10 again. A null key stays null.
        SortKey = sortKey == null
                      ? null
                      : int.MaxValue - sortKey.Value;
    }

    public override IList<FormView>? GetEntityFormViews()
    {
        Entity? entity = Entity;

        // Without an entity, every form view in these database settings is offered; with one, only
        // that entity's form views are offered.
        if (entity == null)
        {
            return AllObjects<FormView>(DbSettings);
        }

        return entity.FormViews;
    }

    public override IList<Attribute>? GetIntegerAttributes()
    {
        Entity? entity = Entity;

        if (entity == null)
        {
            return [];
        }

        // Keeps attributes whose type has TechnicalName "Integer". The result is an empty list
        // without an entity, but null when the entity has no attribute list.
        return entity.Attributes?.Where(x => Object.Equals(x.AttributeType?.TechnicalName, "Integer"))
                     .ToList();
    }

    public void UpdateQuantity()
    {
        if (ongoing)
        {
            return;
        }

        ongoing = true;

        try
        {
            string? technicalNameOfQuantityAttribute = QuantityAttribute?.TechnicalName;

            if (string.IsNullOrWhiteSpace(technicalNameOfQuantityAttribute))
            {
                return;
            }

            // Only the cached starting object is used, so nothing happens until StartingObject()
            // or Activate has resolved it.
            if (startingObject == null)
            {
                return;
            }

            // Refreshed before reading, so the quantity reflects the stored state. A property that
            // is missing or not an int reads as null.
            startingObject.Refresh();

            int? quantity = Reflection.GetProperty(startingObject, technicalNameOfQuantityAttribute) as int?;

            // Quantity is assigned only when the value differs; both paths log at verbose level.
            if (Object.Equals(Quantity, quantity))
            {
                Log.Verbose($"{MethodBase.GetCurrentMethod()
                                         ?.Fullname()}, same value: {startingObject}");

                return;
            }

            Log.Verbose($"{MethodBase.GetCurrentMethod()
                                     ?.Fullname()}, new value: : {startingObject} - {quantity}");

            Quantity = quantity;
        }
        finally
        {
            ongoing = false;
        }
    }

    #endregion
    //------------------------------------------------------------------------------
}
