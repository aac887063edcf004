/*
 * Runs form view administration actions: exporting the selected form view to XML, importing form
 * views from an uploaded XML file, and migrating every listed form view. Each public action checks
 * its input, returns an error text or null, and hands a private worker method to admin.Await. The
 * private fields carry state from the action to its worker, so they must be set before Await is
 * called. The import returns whatever message the worker stored by the time Await returns.
 */
using System.Collections.Generic;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class AdministrationOfFormViews : AdministrationOfFormViewsBase, IAdministrationOfFormViews
    {
        /// <summary>
        /// Message produced by the last import worker, returned to the caller by ImportFromXml.
        /// </summary>
        private string userMessage;
        /// <summary>
        /// Form view chosen by ExportAsXml and read later by the export worker.
        /// </summary>
        private FormView currentFormView;
        private File currentFile;

        public static void TouchOwn()
        {
            // Does nothing when no own object exists, because of the null-conditional call.
            OwnObject<AdministrationOfFormViews>()?.Touch();
        }

        public override string ExportAsXml(IObjectAdministration admin)
        {
            var formView = admin.SelectedRow(nameof(FormViews)) as FormView;
            if (formView == null)
            {
                // A returned string is shown as an error; null means the action was started.
                return "no selected form view";
            }

            currentFormView = formView;
            admin.Await(exportAsXml);
            return null;
        }

        public override string ImportFromXml(IObjectAdministration admin, ParameterForFile parameter)
        {
            var file = parameter?.File;
            if (file == null)
            {
                return "no file selected";
            }

            currentFile = file;
            // Cleared first so a message left by an earlier import is not returned again.
            userMessage = null;
            admin.Await(importFromXml);
            return userMessage;
        }

        public override string MigrateToAttributeForFocusedRow(IObjectAdministration admin)
        {
            void backgroundMethod(System.ComponentModel.BackgroundWorker worker)
            {
                if (FormViews == null)
                {
                    return;
                }

                var count = FormViews.Count;
                var number = 0;
                foreach (var formView in FormViews)
                {
                    // Post-increment reports the index before counting the current item, so the
                    // first form view reports progress from zero.
                    worker?.ReportProgress(number++.PercentageFrom(count), formView.ToFullString());
                    formView.MigrateToAttributeForFocusedRow();
                }
            }

            admin.Await(backgroundMethod);

            return null;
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
            // Filters by the current search string, entity and privilege reference.
            return FormView.GetObjects(SearchString, Entity, PrivilegeRef);
        }

        private void exportAsXml(System.ComponentModel.BackgroundWorker worker)
        {
            currentFormView?.OpenXmlFile(worker);
        }

        private void importFromXml(System.ComponentModel.BackgroundWorker worker)
        {
            // The import works on a local copy of the file, not on the stored file itself.
            var xmlPath = currentFile.GetLocalCopySync();
            userMessage = FormView.ImportFromCharisExport(xmlPath, worker);
        }

    }
}
