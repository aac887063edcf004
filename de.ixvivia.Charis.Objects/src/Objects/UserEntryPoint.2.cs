/*
 * Extends user entry points. It provides SQL queries for entry points with no privilege link,
 * entry points granted by a given privilege, and entry points of a form view. It keeps the English
 * name in step with translation strings. It resolves and caches the object that a form view opens
 * with. Setting an image or an image index clears the other, and a change of the Hidden flag moves
 * the sort key to the opposite end of the int range. Saving, deleting and deleting-completion all
 * touch the entity administration, and saving and deleting also refresh the linked form view.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;
using System.Drawing;
using de.ixvivia.Charis.Objects.Forms;
using de.ixvivia.Charis.Objects.Modules.Tasking;
using de.ixvivia.Charis.Objects.Names;


namespace de.ixvivia.Charis.Objects.Objects
{
    public class UserEntryPoint : UserEntryPointBase, IUserEntryPoint
    {
        public System.Drawing.Image ImageFile { get; set; }

        /// <summary>
        /// The first <see cref="Privilege"/> of this instance which is required to execute this entry point.
        /// </summary>
        public Privilege FirstPrivilege => GrantingPrivileges?.FirstOrDefault()?.Privilege;

        public static IList<UserEntryPoint> Get(bool modelData = false)
        {
            // The left join combined with "uep_p.Id is null" keeps only entry points that no
            // privilege link refers to, ordered by SortKey.
            string sql = $@"select
	{GetColumnNamesAsString("x")}
from
	{TableName} x
	left outer join {DatabaseTables.UserEntryPointPrivilege} uep_p on uep_p.{Names.Attributes.UserEntryPointPrivilege.UserEntryPoint}=x.Id
where
   uep_p.Id is null
   {getModelDataCondition(modelData)}
order by
   x.SortKey";
            return UserEntryPoint.ObjectsUsingSql(sql, DatabaseSettings.ModelDatabase);
        }

        public static IList<UserEntryPoint> Get(int? privilegeId, bool modelData = false)
        {
            // A missing privilege id returns null instead of an empty list. Otherwise the id is an
            // int and is written directly into the SQL text.
            if (!privilegeId.HasValue)
                return null;
            string sql = $@"select
	{GetColumnNamesAsString("x")}
from
	{TableName} x
	inner join {DatabaseTables.UserEntryPointPrivilege} uep_p on uep_p.{Names.Attributes.UserEntryPointPrivilege.UserEntryPoint}=x.Id
	inner join {DatabaseTables.Privilege} p on p.Id=uep_p.{Names.Attributes.UserEntryPointPrivilege.Privilege}
where
   p.Id={privilegeId}
   {getModelDataCondition(modelData)}
order by
   x.SortKey";

            return UserEntryPoint.ObjectsUsingSql(sql, DatabaseSettings.ModelDatabase);
        }

        private static string getModelDataCondition(bool modelData)
        {
            // When modelData is false, both a null and a 0 ModelData value count as not model
            // data.
            return modelData ? $"and x.{Names.Attributes.UserEntryPoint.ModelData}=1" :
                $@"and (
        x.{Names.Attributes.UserEntryPoint.ModelData} is null
        or x.{Names.Attributes.UserEntryPoint.ModelData}=0
    )";
        }
        public static IList<UserEntryPoint> GetObjects(FormView formView)
        {
            // A null form view returns null. Unlike Get, this query uses the ObjectsUsingSql
            // overload that takes no database settings.
            if (formView == null)
                return null;
            string sql = $@"select
    {GetColumnNamesAsString("x")}
from
    {TableName} x
where
    x.{Names.Attributes.UserEntryPoint.FormView}={formView.Id}";
            return Abstract.Object.ObjectsUsingSql<UserEntryPoint>(sql);
        }

        /// <summary>
        /// Updates all English translations for this entry point. Will search the database for a matching entry point, and
        /// replaces its english translation in this case.
        /// </summary>
        /// <param name="languageSpecificString">The string to update the English translation of a corresponding entry point 
        /// in the database for.</param>
        public static void UpdateLanguageSpecificString(LanguageSpecificString languageSpecificString)
        {
            // If no entry point has the string's ObjectId, nothing happens.
            UserEntryPoint.ObjectById(languageSpecificString.ObjectId)?.UpdateNameEn(languageSpecificString.English);
        }

        private void UpdateNameEn(string english)
        {
            // Null and empty are treated as the same, so changing one to the other never causes a
            // database write.
            if (string.IsNullOrEmpty(Name_en) && string.IsNullOrEmpty(english))
                return;
            if (Equals(Name_en, english))
                return;
            Name_en = english;
            WriteToDatabase(true);
        }

        public void AddLanguageSpecificStrings(IList<LanguageSpecificString> result, BackgroundWorker worker)
        {
            worker?.ReportProgress(0, GetType().Name + " \"" + Name + "\"");
            // Entry points without a name add no string, and an unsaved entry point is recorded
            // with ObjectId -1. The form view's strings are collected in either case.
            if (!string.IsNullOrEmpty(Name))
                result.Add(new LanguageSpecificString() { TypeName = GetType().Name, ObjectId = Id ?? -1, Value = Name, English = Name_en });
            FormView?.AddLanguageSpecificStrings(result, worker);
        }

        public override void ExecuteSubsequentTasks()
        {
            base.ExecuteSubsequentTasks();
            var fv = FormView;
            var entity = fv?.Entity;
            // After the base tasks, the form view is refreshed and the colour of its entity is
            // updated before the entity administration is touched.
            fv?.Refresh();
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
            // The form view reference is captured before the delete, so it is still at hand to
            // refresh once the entry point is gone.
            var fv = FormView;
            base.DeleteInDatabase();
            fv?.Refresh();
        }

        /// <summary>
        /// Activates this entry point.
        /// </summary>
        public void Activate()
        {
            // Throws before anything is shown when no starting object can be resolved. The title
            // addition stays null when DoNotUseNameInTitle is true.
            var startingObject = StartingObject();
            if(startingObject==null)
                throw new NoStartingObjectFoundException();
            FormView?.Refresh();
            string titleAddition = DoNotUseNameInTitle == true ? null : GetLanguageString(Names.Attributes.UserEntryPoint.Name);
            FormView?.Show(startingObject, titleAddition);
        }

        /// <summary>
        /// Returns the object to show for this entry point in its default shape.
        /// </summary>
        /// <returns>The object to show for this entry point.</returns>
        public Abstract.Object StartingObject()
        {
            // The result is cached in the startingObject field. A null result is not kept, so the
            // next call tries again.
            if (startingObject != null)
                return startingObject;
            var entity = FormView?.Entity;
            var codeType = entity?.CodeType;
            // For user-object entities, the static OwnObject method of the entity's code type is
            // called. Any other entity type goes through the generic AssureObject with that code
            // type.
            startingObject = (entity?.IsUserObject() == true) ? 
                codeType?.InvokeStaticMethod<Abstract.Object>("OwnObject") : 
                codeType?.InvokeGenericStaticMethod("AssureObject", codeType) as Abstract.Object;
            return startingObject;
        }

        /// <summary>
        ///  Returns the object to show for a passed username for this entry point in its default shape.
        ///  Only works for user-type entities.
        /// </summary>
        /// <param name="username">the username the object is assigned to</param>
        /// <returns>The object to show for this entry point and username.</returns>
        public Abstract.Object StartingObject(string username)
        {
            var entity = FormView?.Entity;
            var codeType = entity?.CodeType;
            // Not cached: each call resolves the object afresh. It calls the generic UserObject on
            // Abstract.Object with the username for user-object entities.
            return (entity?.IsUserObject() == true) ? 
                typeof(Abstract.Object).InvokeGenericStaticMethod("UserObject", codeType, username) as Abstract.Object : 
                codeType?.InvokeGenericStaticMethod("AssureObject", codeType) as Abstract.Object;
        }

        public void FormViewChanged(Abstract.Object oldValue, Abstract.Object newValue)
        {
            // The entry point's name follows the form view and becomes null when the form view is
            // cleared.
            Name = FormView?.Name;
        }

        public void ImageIndexChanged(int? previousValue, int? newValue)
        {
            // Image and ImageIndex exclude each other. Setting one clears the other, but clearing
            // one leaves the other as it was.
            if (!ImageIndex.HasValue)
                return;
            Image = null;
        }

        public void ImageChanged(File previousValue, File newValue)
        {
            if (Image == null)
                return;
            ImageIndex = null;
        }

        public void HiddenChanged(bool? previousValue, bool? newValue)
        {
            var sk = SortKey;
            // Mirrors the sort key within the int range. For example, 10 becomes 2147483637, and a
            // second change of Hidden turns it back into 10.
            SortKey = sk == null ? null : (int.MaxValue - (int)sk);
        }

        public override IList<FormView> GetEntityFormViews()
        {
            // Without an entity, every form view is offered.
            return Entity != null ? Entity.FormViews : AllObjects<FormView>();
        }

        public override IList<Attribute> GetIntegerAttributes()
        {
            var entity = Entity;
            if (entity == null)
                return new List<Attribute>();
            else
                return entity.Attributes.Where(x => Equals(x.AttributeType?.TechnicalName, "Integer")).ToList();
        }

        /// <summary>
        /// Guards UpdateQuantity against running again while it is still running, for example when
        /// setting Quantity leads back into it.
        /// </summary>
        private bool ongoing;
        private Abstract.Object startingObject;

        public void UpdateQuantity()
        {
            if (ongoing)
                return;
            ongoing = true;
            try
            {
                string technicalName = QuantityAttribute?.TechnicalName;
                if (string.IsNullOrWhiteSpace(technicalName))
                    return;
                // Uses only the cached starting object, so nothing is updated until StartingObject
                // has resolved one.
                if (startingObject == null)
                    return;
                startingObject.Refresh();
                // The attribute is read by its technical name. A value that is not an int gives
                // null.
                var newValue = Reflection.GetProperty(startingObject, technicalName) as int?;
                if (Equals(Quantity, newValue))
                {
                    Tracing.Log.Verbose($"{System.Reflection.MethodInfo.GetCurrentMethod()?.Fullname()}, same value: {startingObject}");
                    return;
                }
                Tracing.Log.Verbose($"{System.Reflection.MethodInfo.GetCurrentMethod()?.Fullname()}, new value: : {startingObject} - {newValue}");
                Quantity = newValue;
            } finally {
                // Runs on every exit, including the early returns above, so the guard is always
                // released.
                ongoing = false;
            }
        }
    }
}
