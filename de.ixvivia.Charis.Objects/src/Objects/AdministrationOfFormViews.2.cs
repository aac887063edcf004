/*
 * Runs form-view XML export and import as background work through IObjectAdministration.Await, and
 * supplies the filtered form-view list, the allowed privileges and a count message. The public
 * entry points check the selection, store the form view or file in fields, then hand a private
 * worker method to Await. The worker methods read those fields, so each field must be set before
 * Await is called, and each new call replaces the stored value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Web;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class AdministrationOfFormViews : AdministrationOfFormViewsBase, IAdministrationOfFormViews
    {
        private string userMessage;
        private FormView currentFormView;
        private File currentFile;

        public static void TouchOwn()
        {
            var own = OwnObject<AdministrationOfFormViews>();
            own?.Touch();
        }

        public override string ExportAsXml(IObjectAdministration admin)
        {
            // Returns a message instead of starting work when nothing is selected in the FormViews
            // table or the selection is not a FormView.
            if (!(admin.SelectedRow("FormViews") is FormView formView))
            {
                return "no selected form view";
            }
            
            currentFormView = formView;
            admin.Await(exportAsXml);
            return null;
        }

        public override string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter)
        {
            if (!(parameter?.File is File file))
            {
                return "no file selected";
            }

            currentFile = file;
            // Cleared so that an earlier import's result is not returned if this run ends without
            // assigning a new one.
            userMessage = null;
            admin.Await(importFromXml);
            return userMessage;
        }

        public override IList<Privilege> GetAllowedPrivileges()
        {
            return Privilege.GetObjects();
        }

        public override string GetUserMessage()
        {
            return FormViews?.Count.ToDisplayStringEn();
        }

        public override IList<FormView> GetFormViews()
        {
            return FormView.GetObjects(SearchString, Entity, Privilege);
        }

        private void exportAsXml(BackgroundWorker worker)
        {
            currentFormView?.OpenXmlFile(worker);
        }

        private void importFromXml(BackgroundWorker worker)
        {
            var targetFile = currentFile.GetLocalCopySync();
            userMessage = FormView.ImportFromCharisExport(targetFile, worker);
        }
    }
}
